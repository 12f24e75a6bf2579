/*
 * Builds client turnover reports from rows fetched through DAL.DALTurnOver, in two output forms.
 * GetTurnover orders the rows by a requested sort key and maps each row to a ClientBiFurcationSC
 * record, either as per-client totals or as a twelve-month cross layout. It then hands the list to
 * Compressor to get a zip descriptor and also writes the sorted rows as an XML file named after
 * that zip. getTurnOverDosFile orders the same kind of rows and passes them to a
 * ClientBifurcation.Ledger printer, then zips the text file the ledger was told to write. Both
 * paths use SelectingSorting for sort keys and the user object given to the constructor.
 */
using Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.IO.Compression;
using ICSharpCode.SharpZipLib.Zip;
using DAL;

namespace BLL
{
    /// <summary>
    /// An instance carries the current user, so every DAL call and the ledger's financial year come
    /// from the same login context. The two row-mapping methods are static and can be called
    /// without an instance, for example on any table that already has the expected column names.
    /// </summary>
    public class BLLGetTurnOver
    {
        /// <summary>
        /// Set only by the constructor and read by both report methods. It is passed to each new
        /// DALTurnOver instance, and its FinancialYear is copied into the ledger header in
        /// getTurnOverDosFile. Nothing in this class replaces it after construction, so one
        /// instance always reports for one user.
        /// </summary>
        Model.modUser CurrUserObj;

        /// <summary>
        /// Only stores the user. No data is fetched and no file is written until GetTurnover or
        /// getTurnOverDosFile is called, so creating an instance has no side effects.
        /// </summary>
        public BLLGetTurnOver(Model.modUser vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Produces the zipped record list for the download path. The steps run in order: fetch
        /// rows, set the DefaultView sort, copy the sorted view into a new table, map that table to
        /// records, compress, and then write the sorted rows as XML. The sort must be set before
        /// either ToTable call, because ToTable copies rows in the view's current order. The caller
        /// gets the clsZipFile from Compressor.Execute, and the XML file is a side effect on disk
        /// whose name is derived from that zip.
        /// </summary>
        public clsZipFile GetTurnover(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, DateTime tdStartdate, DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, int tnSebiturnover, int tnAdjustrefund, string tcFirmFilter, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, int tnEntirebranch, string tcBranchFilter, string tcDbfalias, string tcTransactiontype, string OptType, string tcSorting, int tnEntireProduct, string tcProductFilter, int tnInclstkprice)
        {
            DataTable ldtTurnover = new DataTable();
            List<ClientBiFurcationSC> loClient = new List<ClientBiFurcationSC>();
            // The arguments follow the DAL method's own positional order, which differs from this
            // method's signature: the zone, region and branch filters come before the product
            // arguments, and the option type is passed last. Because the match is by position,
            // adding or reordering a DAL parameter means this call and the one in
            // getTurnOverDosFile must both be changed. Both calls send identical arguments, so the
            // two reports fetch the same rows for the same filters.
            ldtTurnover = new DAL.DALTurnOver(CurrUserObj).GetTurnover(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcMainstring, tcSubstring, tnIgnoreexchange, tnSebiturnover, tnAdjustrefund, tcFirmFilter, tnEntireZone, tcZonefilter, tnEntireregion, tcRegionfilter, tnEntirebranch, tcBranchFilter, tnEntireProduct, tcProductFilter, tnInclstkprice, OptType);
            #region sorting
            // Four sort requests are handled directly here, and any other string goes to
            // SelectingSorting. The comparisons are exact and case-sensitive. "Client Name"
            // matches here, but "CLIENT NAME" falls through to SelectingSorting, matches none of
            // its cases either, and so leaves the rows in the order the DAL returned them.
            if (tcSorting == "NONE,NONE,NONE,NONE,NONE")
            {
                // The five-part key whose parts are all NONE orders rows by owner code alone. The
                // order is ascending because a DataView sort column with no ASC or DESC suffix
                // defaults to ascending.
                ldtTurnover.DefaultView.Sort = "oownCODE";
            }
            else if (tcSorting == "SETTLEMENT")
            {
                // Sorts by settlement number first and then by scrip code within each settlement.
                // For example, rows (settlement 2, scrip B), (1, C) and (1, A) come out as (1, A),
                // (1, C), (2, B).
                ldtTurnover.DefaultView.Sort = "csettno,sscripcode";
            }
            else if (tcSorting == "Client Name")
            {
                // A single-column sort on the client name, ascending, as the name-ordered
                // alternative to the owner-code order used for the all-NONE key.
                ldtTurnover.DefaultView.Sort = "clientname";
            }
            else if (tcSorting == "Zonal,Regional,Branch,Family,SubFamily")
            {
                // A five-level nested sort: rows are grouped by zone name, then region, branch
                // code, family code and sub-group code. Every column named here must exist in the
                // fetched table, because DataView throws when Sort names a column it cannot find.
                ldtTurnover.DefaultView.Sort = "CZONAME,CREGIONAME,CBRANCHCODE,CFAMILYCODE,CSUBGROUPCODE";
            }
            else
            {
                // Handles every other key, including the many five-part keys. If the string
                // matches none of its cases, the view keeps the Sort it already had. For a freshly
                // fetched table that Sort is empty, so the rows stay in the DAL's order.
                SelectingSorting(ldtTurnover, tcSorting);
            }
            #endregion
            #region InclCross
            // Only the exact value "MONTHWISECROSS" selects the month-by-month layout. Any other
            // option type, including null (which string equality simply treats as unequal), uses
            // the per-client bifurcation mapping.
            if (OptType == "MONTHWISECROSS")
            {
                // ToTable copies the view into a new table in its sorted order, so the record list
                // follows the sort chosen above, while ldtTurnover's own rows stay where they
                // were. This mapper reads cross-month column names such as cownercode and
                // may_fut_brok.
                loClient = FillValtavoCrossMonth(ldtTurnover.DefaultView.ToTable());
            }
            else
            {
                // Follows the same ordering rule as the cross-month branch. This mapper reads
                // per-client column names such as oownCODE, clientname and delvol instead of the
                // monthly ones.
                loClient = FillClientBiFurcationTurnOver(ldtTurnover.DefaultView.ToTable());
            }
            #endregion
            // AllCollection is the list of entries that Execute zips. Here it is filled from
            // exactly one byte array, so the zip for this report always holds a single collection
            // built from loClient.
            List<ListContainer> AllCollection = new List<ListContainer>();
            // Compressor.ExeByte turns the record list into a byte array, which is wrapped in a
            // one-element array before AddCollection sees it. A report with several record lists
            // would need more elements in this array.
            AllCollection = Compressor.AddCollection(new byte[][] { Compressor.ExeByte(loClient) });
            clsZipFile zipFile = new Model.clsZipFile();
            // Execute builds the zip from that collection and returns the descriptor that is sent
            // back to the caller. Its ZipName is reused just below to name the XML copy, so the
            // two files share a base name.
            zipFile = Compressor.Execute(AllCollection);
            // A second ToTable call makes another copy of the view in the same sorted order. It is
            // separate from the table given to the mapper, so renaming it below does not touch the
            // rows used for the records.
            DataTable ldt = ldtTurnover.DefaultView.ToTable();
            // WriteXml needs a table name and uses it as the element name of every row, so each
            // row in the file appears as a TurnOverResult element.
            ldt.TableName = "TurnOverResult";
            // The XML file goes in the download folder and is named from the zip name cut at its
            // first dot, plus ".xml". A zip named "r123.zip" gives "r123.xml", and "a.b.zip" gives
            // "a.xml". The zip name must contain a dot, because IndexOf returns -1 otherwise and
            // Remove(-1) throws. WriteSchema embeds the column schema, so reading the file back
            // restores column names and types.
            ldt.WriteXml(bllBase.getDownloadPath() + zipFile.ZipName.Remove(zipFile.ZipName.IndexOf('.')) + ".xml", XmlWriteMode.WriteSchema);
            // Only the zip descriptor is returned. The XML path is not returned and can only be
            // derived from ZipName by the same first-dot rule.
            return zipFile;
        }

        /// <summary>
        /// Maps each row of the per-client turnover table to a ClientBiFurcationSC, one record per
        /// row and in table order. Each field first checks that its source column exists, so the
        /// same mapper serves tables with different column sets: a missing text column gives "" and
        /// a missing numeric column gives 0. An empty table gives an empty list, not null.
        /// </summary>
        public static List<ClientBiFurcationSC> FillClientBiFurcationTurnOver(DataTable loDataTable)
        {
            List<ClientBiFurcationSC> loClient = new List<ClientBiFurcationSC>();
            // The query runs once per row, and each field's Columns.Contains test is evaluated
            // again for every row even though its answer is the same for the whole table. ToList
            // forces every row to be read here, so later changes to the table do not affect the
            // returned records.
            loClient = (from DataRow dr in loDataTable.Rows
                        select new Model.ClientBiFurcationSC()
                        {
                            // For these upper-case text fields, a present column goes through
                            // bllBase.String and a null result becomes "", so each field ends
                            // non-null. Because ?: binds more loosely than ??, the expression
                            // reads as missing ? "" : (String(value) ?? ""). Numeric fields use
                            // bllBase.Double, with 0 for a missing column. NBROKERAGE is read from
                            // GROSS_BROKERAGE. The lower-case hierarchy fields at the end,
                            // Cnationalheadcode onward, have no ?? step, so they hold whatever
                            // bllBase.String returns.
                            OOWNCODE = !loDataTable.Columns.Contains("oownCODE") ? "" : bllBase.String(dr["oownCODE"]) ?? "",
                            CLIENTNAME = !loDataTable.Columns.Contains("clientname") ? "" : bllBase.String(dr["clientname"]) ?? "",
                            CEXCHLEVEL = !loDataTable.Columns.Contains("Cexchlevel") ? "" : bllBase.String(dr["Cexchlevel"]) ?? "",
                            CBRANCHCODE = !loDataTable.Columns.Contains("CBRANCHCODE") ? "" : bllBase.String(dr["CBRANCHCODE"]) ?? "",
                            CFAMILYCODE = !loDataTable.Columns.Contains("CFAMILYCODE") ? "" : bllBase.String(dr["CFAMILYCODE"]) ?? "",
                            CSUBGROUPCODE = !loDataTable.Columns.Contains("CSUBGROUPCODE") ? "" : bllBase.String(dr["CSUBGROUPCODE"]) ?? "",
                            CTERMINALCODE = !loDataTable.Columns.Contains("CTERMINALCODE") ? "" : bllBase.String(dr["CTERMINALCODE"]) ?? "",
                            CSUBFAMILY = !loDataTable.Columns.Contains("CSUBFAMILY") ? "" : bllBase.String(dr["CSUBFAMILY"]) ?? "",
                            CDEALERCODE = !loDataTable.Columns.Contains("CDEALERCODE") ? "" : bllBase.String(dr["CDEALERCODE"]) ?? "",
                            CTEAMLEADERCODE = !loDataTable.Columns.Contains("CTEAMLEADERCODE") ? "" : bllBase.String(dr["CTEAMLEADERCODE"]) ?? "",
                            CINTRODUCERCODE = !loDataTable.Columns.Contains("CINTRODUCERCODE") ? "" : bllBase.String(dr["CINTRODUCERCODE"]) ?? "",
                            CRELATIONSHIPCODE = !loDataTable.Columns.Contains("CRELATIONSHIPCODE") ? "" : bllBase.String(dr["CRELATIONSHIPCODE"]) ?? "",
                            NDELVOL = loDataTable.Columns.Contains("delvol") ? bllBase.Double(dr["delvol"]) : 0,
                            NTOTALVOL = loDataTable.Columns.Contains("totalVol") ? bllBase.Double(dr["totalVol"]) : 0,
                            NBROKERAGE = loDataTable.Columns.Contains("GROSS_BROKERAGE") ? bllBase.Double(dr["GROSS_BROKERAGE"]) : 0,
                            NDELBROK = loDataTable.Columns.Contains("delbrok") ? bllBase.Double(dr["delbrok"]) : 0,
                            NJOBVOL = loDataTable.Columns.Contains("jobvol") ? bllBase.Double(dr["jobvol"]) : 0,
                            NFUTVOL = loDataTable.Columns.Contains("futvol") ? bllBase.Double(dr["futvol"]) : 0,
                            NOPTVOL = loDataTable.Columns.Contains("optvol") ? bllBase.Double(dr["optvol"]) : 0,
                            NCURFUTVOL = loDataTable.Columns.Contains("curfutvol") ? bllBase.Double(dr["curfutvol"]) : 0,
                            NCUROPTVOL = loDataTable.Columns.Contains("curoptvol") ? bllBase.Double(dr["curoptvol"]) : 0,
                            NCURFUTBROK = loDataTable.Columns.Contains("curfutbrok") ? bllBase.Double(dr["curfutbrok"]) : 0,
                            NCUROPTBROK = loDataTable.Columns.Contains("curoptbrok") ? bllBase.Double(dr["curoptbrok"]) : 0,
                            NFUTBROK = loDataTable.Columns.Contains("futbrok") ? bllBase.Double(dr["futbrok"]) : 0,
                            NOPTBROK = loDataTable.Columns.Contains("optbrok") ? bllBase.Double(dr["optbrok"]) : 0,
                            NJOBBROK = loDataTable.Columns.Contains("jobbrok") ? bllBase.Double(dr["jobbrok"]) : 0,
                            NCURFUTNETBROK = loDataTable.Columns.Contains("curfutnetbrok") ? bllBase.Double(dr["curfutnetbrok"]) : 0,
                            NCUROPTNETBROK = loDataTable.Columns.Contains("curoptnetbrok") ? bllBase.Double(dr["curoptnetbrok"]) : 0,
                            NFUTNETBROK = loDataTable.Columns.Contains("futnetbrok") ? bllBase.Double(dr["futnetbrok"]) : 0,
                            NOPTNETBROK = loDataTable.Columns.Contains("optnetbrok") ? bllBase.Double(dr["optnetbrok"]) : 0,
                            NJOBNETBROK = loDataTable.Columns.Contains("jobnetbrok") ? bllBase.Double(dr["jobnetbrok"]) : 0,
                            NDELNETBROK = loDataTable.Columns.Contains("delnetbrok") ? bllBase.Double(dr["delnetbrok"]) : 0,
                            NJOBPER = loDataTable.Columns.Contains("jobper") ? bllBase.Double(dr["jobper"]) : 0,
                            NDELPER = loDataTable.Columns.Contains("delper") ? bllBase.Double(dr["delper"]) : 0,
                            NFUTPER = loDataTable.Columns.Contains("futper") ? bllBase.Double(dr["futper"]) : 0,
                            NOPTPER = loDataTable.Columns.Contains("optper") ? bllBase.Double(dr["optper"]) : 0,
                            NTOTPER = loDataTable.Columns.Contains("totalper") ? bllBase.Double(dr["totalper"]) : 0,
                            NCURFUTPER = loDataTable.Columns.Contains("curfutper") ? bllBase.Double(dr["curfutper"]) : 0,
                            NCUROPTPER = loDataTable.Columns.Contains("curoptper") ? bllBase.Double(dr["curoptper"]) : 0,
                            NINCLBROK = loDataTable.Columns.Contains("INCLBROK") ? bllBase.Double(dr["INCLBROK"]) : 0,
                            NREFUND = loDataTable.Columns.Contains("REFUND") ? bllBase.Double(dr["REFUND"]) : 0,
                            NJOBREFUND = loDataTable.Columns.Contains("jobrefund") ? bllBase.Double(dr["jobrefund"]) : 0,
                            NDELREFUND = loDataTable.Columns.Contains("delrefund") ? bllBase.Double(dr["delrefund"]) : 0,
                            NFUTREFUND = loDataTable.Columns.Contains("futrefund") ? bllBase.Double(dr["futrefund"]) : 0,
                            NOPTREFUND = loDataTable.Columns.Contains("optrefund") ? bllBase.Double(dr["optrefund"]) : 0,
                            NCURFUTREFUND = loDataTable.Columns.Contains("curfutrefund") ? bllBase.Double(dr["curfutrefund"]) : 0,
                            NCUROPTREFUND = loDataTable.Columns.Contains("curoptrefund") ? bllBase.Double(dr["curoptrefund"]) : 0,
                            NNETBROKERAGE = loDataTable.Columns.Contains("NET_BROKERAGE") ? bllBase.Double(dr["NET_BROKERAGE"]) : 0,
                            CROCODE = !loDataTable.Columns.Contains("CROCODE") ? "" : bllBase.String(dr["CROCODE"]) ?? "",
                            CZOCODE = !loDataTable.Columns.Contains("CZOCODE") ? "" : bllBase.String(dr["CZOCODE"]) ?? "",
                            CRONAME = !loDataTable.Columns.Contains("CRONAME") ? "" : bllBase.String(dr["CRONAME"]) ?? "",
                            CZONAME = !loDataTable.Columns.Contains("CZONAME") ? "" : bllBase.String(dr["CZONAME"]) ?? "",
                            CBRANCHNAME = !loDataTable.Columns.Contains("CBRANCHNAME") ? "" : bllBase.String(dr["CBRANCHNAME"]) ?? "",
                            CFAMILYNAME = !loDataTable.Columns.Contains("CFAMILYNAME") ? "" : bllBase.String(dr["CFAMILYNAME"]) ?? "",
                            CSUBFAMILYNAME = !loDataTable.Columns.Contains("CSUBFAMILYNAME") ? "" : bllBase.String(dr["CSUBFAMILYNAME"]) ?? "",
                            CTEAMLEADERNAME = !loDataTable.Columns.Contains("CTEAMLEADERNAME") ? "" : bllBase.String(dr["CTEAMLEADERNAME"]) ?? "",
                            CINTRODUCERNAME = !loDataTable.Columns.Contains("CINTRODUCERNAME") ? "" : bllBase.String(dr["CINTRODUCERNAME"]) ?? "",
                            CRELATIONSHIPNAME = !loDataTable.Columns.Contains("CRELATIONSHIPNAME") ? "" : bllBase.String(dr["CRELATIONSHIPNAME"]) ?? "",
                            CDEALERNAME = !loDataTable.Columns.Contains("CDEALERNAME") ? "" : bllBase.String(dr["CDEALERNAME"]) ?? "",
                            Cnationalheadcode = loDataTable.Columns.Contains("cnationalheadcode") ? bllBase.String(dr["cnationalheadcode"]) : "",
                            Cnationalheadname = loDataTable.Columns.Contains("cnationalheadname") ? bllBase.String(dr["cnationalheadname"]) : "",
                            Cregionalheadcode = loDataTable.Columns.Contains("cregionalheadcode") ? bllBase.String(dr["cregionalheadcode"]) : "",
                            Cregionalheadname = loDataTable.Columns.Contains("cregionalheadname") ? bllBase.String(dr["cregionalheadname"]) : "",
                            Cregionalmanagercode = loDataTable.Columns.Contains("cregionalmanagercode") ? bllBase.String(dr["cregionalmanagercode"]) : "",
                            Cregionalmanagername = loDataTable.Columns.Contains("cregionalmanagername") ? bllBase.String(dr["cregionalmanagername"]) : "",
                            Careamanagercode = loDataTable.Columns.Contains("careamanagercode") ? bllBase.String(dr["careamanagercode"]) : "",
                            Careamanagername = loDataTable.Columns.Contains("careamanagername") ? bllBase.String(dr["careamanagername"]) : "",
                            Cbranchmanagercode = loDataTable.Columns.Contains("cbranchmanagercode") ? bllBase.String(dr["cbranchmanagercode"]) : "",
                            Cbranchmanagername = loDataTable.Columns.Contains("cbranchmanagername") ? bllBase.String(dr["cbranchmanagername"]) : "",
                            Cclusterheadcode = loDataTable.Columns.Contains("cclusterheadcode") ? bllBase.String(dr["cclusterheadcode"]) : "",
                            Cclusterheadname = loDataTable.Columns.Contains("cclusterheadname") ? bllBase.String(dr["cclusterheadname"]) : "",
                            Cteammanagercode = loDataTable.Columns.Contains("cteammanagercode") ? bllBase.String(dr["cteammanagercode"]) : "",
                            Cteammanagername = loDataTable.Columns.Contains("cteammanagername") ? bllBase.String(dr["cteammanagername"]) : ""
                        }).ToList();

            // The list order matches the row order of the table passed in, which GetTurnover has
            // already sorted, so anything that pages or groups this list sees the chosen sort.
            return loClient;
        }

        /// <summary>
        /// Maps the cross-month table, where each client row carries one set of figures per month,
        /// April through March, followed by whole-period totals. Each month has 22 numeric fields:
        /// brok, turnover and refund for normal, delivery, fut, opt, curr_fut and curr_opt (18
        /// fields), then gross brok, gross turnover, sub brokerage and net brokerage. As in the
        /// other mapper, a table that lacks a month's columns leaves those fields at 0 instead of
        /// failing.
        /// </summary>
        public static List<ClientBiFurcationSC> FillValtavoCrossMonth(DataTable loDataTable)
        {
            List<ClientBiFurcationSC> loClient = new List<ClientBiFurcationSC>();
            // Uses the same row-by-row projection as FillClientBiFurcationTurnOver, but the
            // identity columns have different source names. Owner code comes from cownercode,
            // client name from cclientname, and the region and zone fields from crocode, croname,
            // czocode and czoname. Only the source names differ; the target fields are shared, so
            // code that reads OOWNCODE or CLIENTNAME works for both layouts.
            loClient = (from DataRow dr in loDataTable.Rows
                        select new Model.ClientBiFurcationSC()
                        {
                            // Each text field ends as a non-null string: "" when its column is
                            // absent, otherwise bllBase.String's result with null turned into "".
                            // The April source columns carry a "napr_" prefix, while every other
                            // month uses its plain three-letter prefix, for example
                            // "may_fut_brok". Renaming a month's columns in the query means
                            // changing both the column name here and keeping it matched to its
                            // property.
                            OOWNCODE = !loDataTable.Columns.Contains("cownercode") ? "" : bllBase.String(dr["cownercode"]) ?? "",
                            CLIENTNAME = !loDataTable.Columns.Contains("cclientname") ? "" : bllBase.String(dr["cclientname"]) ?? "",
                            CBRANCHCODE = !loDataTable.Columns.Contains("CBRANCHCODE") ? "" : bllBase.String(dr["CBRANCHCODE"]) ?? "",
                            CBRANCHNAME = !loDataTable.Columns.Contains("CBRANCHNAME") ? "" : bllBase.String(dr["CBRANCHNAME"]) ?? "",
                            CSUBGROUPCODE = !loDataTable.Columns.Contains("csubgroupcode") ? "" : bllBase.String(dr["csubgroupcode"]) ?? "",
                            CFAMILYCODE = !loDataTable.Columns.Contains("cfamilycode") ? "" : bllBase.String(dr["cfamilycode"]) ?? "",
                            CFAMILYNAME = !loDataTable.Columns.Contains("CFAMILYNAME") ? "" : bllBase.String(dr["CFAMILYNAME"]) ?? "",
                            CDEALERCODE = !loDataTable.Columns.Contains("CDEALERCODE") ? "" : bllBase.String(dr["CDEALERCODE"]) ?? "",
                            CDEALERNAME = !loDataTable.Columns.Contains("CDEALERNAME") ? "" : bllBase.String(dr["CDEALERNAME"]) ?? "",
                            CTEAMLEADERCODE = !loDataTable.Columns.Contains("cteamleadercode") ? "" : bllBase.String(dr["cteamleadercode"]) ?? "",
                            CTEAMLEADERNAME = !loDataTable.Columns.Contains("CTEAMLEADERNAME") ? "" : bllBase.String(dr["CTEAMLEADERNAME"]) ?? "",
                            CINTRODUCERCODE = !loDataTable.Columns.Contains("CINTRODUCERCODE") ? "" : bllBase.String(dr["CINTRODUCERCODE"]) ?? "",
                            CINTRODUCERNAME = !loDataTable.Columns.Contains("CINTRODUCERNAME") ? "" : bllBase.String(dr["CINTRODUCERNAME"]) ?? "",
                            CSUBFAMILYNAME = !loDataTable.Columns.Contains("CSUBFAMILYNAME") ? "" : bllBase.String(dr["CSUBFAMILYNAME"]) ?? "",
                            CRELATIONSHIPCODE = !loDataTable.Columns.Contains("CRELATIONSHIPCODE") ? "" : bllBase.String(dr["CRELATIONSHIPCODE"]) ?? "",
                            CROCODE = !loDataTable.Columns.Contains("crocode") ? "" : bllBase.String(dr["crocode"]) ?? "",
                            CRONAME = !loDataTable.Columns.Contains("croname") ? "" : bllBase.String(dr["croname"]) ?? "",
                            CZOCODE = !loDataTable.Columns.Contains("czocode") ? "" : bllBase.String(dr["czocode"]) ?? "",
                            CZONAME = !loDataTable.Columns.Contains("czoname") ? "" : bllBase.String(dr["czoname"]) ?? "",
                            NAPRNORMALBROK = loDataTable.Columns.Contains("napr_normal_brok") ? bllBase.Double(dr["napr_normal_brok"]) : 0,
                            NAPRNORMALTURNOVER = loDataTable.Columns.Contains("napr_normal_turnover") ? bllBase.Double(dr["napr_normal_turnover"]) : 0,
                            NAPRNORMALREFUND = loDataTable.Columns.Contains("napr_normal_refund") ? bllBase.Double(dr["napr_normal_refund"]) : 0,
                            NAPRDELIVERYBROK = loDataTable.Columns.Contains("napr_delivery_brok") ? bllBase.Double(dr["napr_delivery_brok"]) : 0,
                            NAPRDELIVERYTURNOVER = loDataTable.Columns.Contains("napr_delivery_turnover") ? bllBase.Double(dr["napr_delivery_turnover"]) : 0,
                            NAPRDELREFUND = loDataTable.Columns.Contains("napr_del_refund") ? bllBase.Double(dr["napr_del_refund"]) : 0,
                            NAPRFUTBROK = loDataTable.Columns.Contains("napr_fut_brok") ? bllBase.Double(dr["napr_fut_brok"]) : 0,
                            NAPRFUTTURNOVER = loDataTable.Columns.Contains("napr_fut_turnover") ? bllBase.Double(dr["napr_fut_turnover"]) : 0,
                            NAPRFUTREFUND = loDataTable.Columns.Contains("napr_fut_refund") ? bllBase.Double(dr["napr_fut_refund"]) : 0,
                            NAPROPTBROK = loDataTable.Columns.Contains("napr_opt_brok") ? bllBase.Double(dr["napr_opt_brok"]) : 0,
                            NAPROPTTURNOVER = loDataTable.Columns.Contains("napr_opt_turnover") ? bllBase.Double(dr["napr_opt_turnover"]) : 0,
                            NAPROPTREFUND = loDataTable.Columns.Contains("napr_opt_refund") ? bllBase.Double(dr["napr_opt_refund"]) : 0,
                            NAPRCURRFUTBROK = loDataTable.Columns.Contains("napr_curr_fut_brok") ? bllBase.Double(dr["napr_curr_fut_brok"]) : 0,
                            NAPRCURRFUTTURNOVER = loDataTable.Columns.Contains("napr_curr_fut_turnover") ? bllBase.Double(dr["napr_curr_fut_turnover"]) : 0,
                            NAPRCURRFUTREFUND = loDataTable.Columns.Contains("napr_curr_fut_refund") ? bllBase.Double(dr["napr_curr_fut_refund"]) : 0,
                            NAPRCURROPTBROK = loDataTable.Columns.Contains("napr_curr_opt_brok") ? bllBase.Double(dr["napr_curr_opt_brok"]) : 0,
                            NAPRCURROPTTURNOVER = loDataTable.Columns.Contains("napr_curr_opt_turnover") ? bllBase.Double(dr["napr_curr_opt_turnover"]) : 0,
                            NAPRCURROPTREFUND = loDataTable.Columns.Contains("napr_curr_opt_refund") ? bllBase.Double(dr["napr_curr_opt_refund"]) : 0,
                            NAPRGROSSBROK = loDataTable.Columns.Contains("napr_gross_brok") ? bllBase.Double(dr["napr_gross_brok"]) : 0,
                            NAPRGROSSTURNOVER = loDataTable.Columns.Contains("napr_gross_turnover") ? bllBase.Double(dr["napr_gross_turnover"]) : 0,
                            NAPRSUBBROKERAGE = loDataTable.Columns.Contains("napr_sub_brokerage") ? bllBase.Double(dr["napr_sub_brokerage"]) : 0,
                            NAPRNETBROKERAGE = loDataTable.Columns.Contains("napr_net_brokerage") ? bllBase.Double(dr["napr_net_brokerage"]) : 0,
                            NMAYNORMALBROK = loDataTable.Columns.Contains("may_normal_brok") ? bllBase.Double(dr["may_normal_brok"]) : 0,
                            NMAYNORMALTURNOVER = loDataTable.Columns.Contains("may_normal_turnover") ? bllBase.Double(dr["may_normal_turnover"]) : 0,
                            NMAYNORMALREFUND = loDataTable.Columns.Contains("may_normal_refund") ? bllBase.Double(dr["may_normal_refund"]) : 0,
                            NMAYDELIVERYBROK = loDataTable.Columns.Contains("may_delivery_brok") ? bllBase.Double(dr["may_delivery_brok"]) : 0,
                            NMAYDELIVERYTURNOVER = loDataTable.Columns.Contains("may_delivery_turnover") ? bllBase.Double(dr["may_delivery_turnover"]) : 0,
                            NMAYDELREFUND = loDataTable.Columns.Contains("may_del_refund") ? bllBase.Double(dr["may_del_refund"]) : 0,
                            NMAYFUTBROK = loDataTable.Columns.Contains("may_fut_brok") ? bllBase.Double(dr["may_fut_brok"]) : 0,
                            NMAYFUTTURNOVER = loDataTable.Columns.Contains("may_fut_turnover") ? bllBase.Double(dr["may_fut_turnover"]) : 0,
                            NMAYFUTREFUND = loDataTable.Columns.Contains("may_fut_refund") ? bllBase.Double(dr["may_fut_refund"]) : 0,
                            NMAYOPTBROK = loDataTable.Columns.Contains("may_opt_brok") ? bllBase.Double(dr["may_opt_brok"]) : 0,
                            NMAYOPTTURNOVER = loDataTable.Columns.Contains("may_opt_turnover") ? bllBase.Double(dr["may_opt_turnover"]) : 0,
                            NMAYOPTREFUND = loDataTable.Columns.Contains("may_opt_refund") ? bllBase.Double(dr["may_opt_refund"]) : 0,
                            NMAYCURRFUTBROK = loDataTable.Columns.Contains("may_curr_fut_brok") ? bllBase.Double(dr["may_curr_fut_brok"]) : 0,
                            NMAYCURRFUTTURNOVER = loDataTable.Columns.Contains("may_curr_fut_turnover") ? bllBase.Double(dr["may_curr_fut_turnover"]) : 0,
                            NMAYCURRFUTREFUND = loDataTable.Columns.Contains("may_curr_fut_refund") ? bllBase.Double(dr["may_curr_fut_refund"]) : 0,
                            NMAYCURROPTBROK = loDataTable.Columns.Contains("may_curr_opt_brok") ? bllBase.Double(dr["may_curr_opt_brok"]) : 0,
                            NMAYCURROPTTURNOVER = loDataTable.Columns.Contains("may_curr_opt_turnover") ? bllBase.Double(dr["may_curr_opt_turnover"]) : 0,
                            NMAYCURROPTREFUND = loDataTable.Columns.Contains("may_curr_opt_refund") ? bllBase.Double(dr["may_curr_opt_refund"]) : 0,
                            NMAYGROSSBROK = loDataTable.Columns.Contains("may_gross_brok") ? bllBase.Double(dr["may_gross_brok"]) : 0,
                            NMAYGROSSTURNOVER = loDataTable.Columns.Contains("may_gross_turnover") ? bllBase.Double(dr["may_gross_turnover"]) : 0,
                            NMAYSUBBROKERAGE = loDataTable.Columns.Contains("may_sub_brokerage") ? bllBase.Double(dr["may_sub_brokerage"]) : 0,
                            NMAYNETBROKERAGE = loDataTable.Columns.Contains("may_net_brokerage") ? bllBase.Double(dr["may_net_brokerage"]) : 0,
                            NJUNNORMALBROK = loDataTable.Columns.Contains("jun_normal_brok") ? bllBase.Double(dr["jun_normal_brok"]) : 0,
                            NJUNNORMALTURNOVER = loDataTable.Columns.Contains("jun_normal_turnover") ? bllBase.Double(dr["jun_normal_turnover"]) : 0,
                            NJUNNORMALREFUND = loDataTable.Columns.Contains("jun_normal_refund") ? bllBase.Double(dr["jun_normal_refund"]) : 0,
                            NJUNDELIVERYBROK = loDataTable.Columns.Contains("jun_delivery_brok") ? bllBase.Double(dr["jun_delivery_brok"]) : 0,
                            NJUNDELIVERYTURNOVER = loDataTable.Columns.Contains("jun_delivery_turnover") ? bllBase.Double(dr["jun_delivery_turnover"]) : 0,
                            NJUNDELREFUND = loDataTable.Columns.Contains("jun_del_refund") ? bllBase.Double(dr["jun_del_refund"]) : 0,
                            NJUNFUTBROK = loDataTable.Columns.Contains("jun_fut_brok") ? bllBase.Double(dr["jun_fut_brok"]) : 0,
                            NJUNFUTTURNOVER = loDataTable.Columns.Contains("jun_fut_turnover") ? bllBase.Double(dr["jun_fut_turnover"]) : 0,
                            NJUNFUTREFUND = loDataTable.Columns.Contains("jun_fut_refund") ? bllBase.Double(dr["jun_fut_refund"]) : 0,
                            NJUNOPTBROK = loDataTable.Columns.Contains("jun_opt_brok") ? bllBase.Double(dr["jun_opt_brok"]) : 0,
                            NJUNOPTTURNOVER = loDataTable.Columns.Contains("jun_opt_turnover") ? bllBase.Double(dr["jun_opt_turnover"]) : 0,
                            NJUNOPTREFUND = loDataTable.Columns.Contains("jun_opt_refund") ? bllBase.Double(dr["jun_opt_refund"]) : 0,
                            NJUNCURRFUTBROK = loDataTable.Columns.Contains("jun_curr_fut_brok") ? bllBase.Double(dr["jun_curr_fut_brok"]) : 0,
                            NJUNCURRFUTTURNOVER = loDataTable.Columns.Contains("jun_curr_fut_turnover") ? bllBase.Double(dr["jun_curr_fut_turnover"]) : 0,
                            NJUNCURRFUTREFUND = loDataTable.Columns.Contains("jun_curr_fut_refund") ? bllBase.Double(dr["jun_curr_fut_refund"]) : 0,
                            NJUNCURROPTBROK = loDataTable.Columns.Contains("jun_curr_opt_brok") ? bllBase.Double(dr["jun_curr_opt_brok"]) : 0,
                            NJUNCURROPTTURNOVER = loDataTable.Columns.Contains("jun_curr_opt_turnover") ? bllBase.Double(dr["jun_curr_opt_turnover"]) : 0,
                            NJUNCURROPTREFUND = loDataTable.Columns.Contains("jun_curr_opt_refund") ? bllBase.Double(dr["jun_curr_opt_refund"]) : 0,
                            NJUNGROSSBROK = loDataTable.Columns.Contains("jun_gross_brok") ? bllBase.Double(dr["jun_gross_brok"]) : 0,
                            NJUNGROSSTURNOVER = loDataTable.Columns.Contains("jun_gross_turnover") ? bllBase.Double(dr["jun_gross_turnover"]) : 0,
                            NJUNSUBBROKERAGE = loDataTable.Columns.Contains("jun_sub_brokerage") ? bllBase.Double(dr["jun_sub_brokerage"]) : 0,
                            NJUNNETBROKERAGE = loDataTable.Columns.Contains("jun_net_brokerage") ? bllBase.Double(dr["jun_net_brokerage"]) : 0,

                            NJULNORMALBROK = loDataTable.Columns.Contains("jul_normal_brok") ? bllBase.Double(dr["jul_normal_brok"]) : 0,
                            NJULNORMALTURNOVER = loDataTable.Columns.Contains("jul_normal_turnover") ? bllBase.Double(dr["jul_normal_turnover"]) : 0,
                            NJULNORMALREFUND = loDataTable.Columns.Contains("jul_normal_refund") ? bllBase.Double(dr["jul_normal_refund"]) : 0,
                            NJULDELIVERYBROK = loDataTable.Columns.Contains("jul_delivery_brok") ? bllBase.Double(dr["jul_delivery_brok"]) : 0,
                            NJULDELIVERYTURNOVER = loDataTable.Columns.Contains("jul_delivery_turnover") ? bllBase.Double(dr["jul_delivery_turnover"]) : 0,
                            NJULDELREFUND = loDataTable.Columns.Contains("jul_del_refund") ? bllBase.Double(dr["jul_del_refund"]) : 0,
                            NJULFUTBROK = loDataTable.Columns.Contains("jul_fut_brok") ? bllBase.Double(dr["jul_fut_brok"]) : 0,
                            NJULFUTTURNOVER = loDataTable.Columns.Contains("jul_fut_turnover") ? bllBase.Double(dr["jul_fut_turnover"]) : 0,
                            NJULFUTREFUND = loDataTable.Columns.Contains("jul_fut_refund") ? bllBase.Double(dr["jul_fut_refund"]) : 0,
                            NJULOPTBROK = loDataTable.Columns.Contains("jul_opt_brok") ? bllBase.Double(dr["jul_opt_brok"]) : 0,
                            NJULOPTTURNOVER = loDataTable.Columns.Contains("jul_opt_turnover") ? bllBase.Double(dr["jul_opt_turnover"]) : 0,
                            NJULOPTREFUND = loDataTable.Columns.Contains("jul_opt_refund") ? bllBase.Double(dr["jul_opt_refund"]) : 0,
                            NJULCURRFUTBROK = loDataTable.Columns.Contains("jul_curr_fut_brok") ? bllBase.Double(dr["jul_curr_fut_brok"]) : 0,
                            NJULCURRFUTTURNOVER = loDataTable.Columns.Contains("jul_curr_fut_turnover") ? bllBase.Double(dr["jul_curr_fut_turnover"]) : 0,
                            NJULCURRFUTREFUND = loDataTable.Columns.Contains("jul_curr_fut_refund") ? bllBase.Double(dr["jul_curr_fut_refund"]) : 0,
                            NJULCURROPTBROK = loDataTable.Columns.Contains("jul_curr_opt_brok") ? bllBase.Double(dr["jul_curr_opt_brok"]) : 0,
                            NJULCURROPTTURNOVER = loDataTable.Columns.Contains("jul_curr_opt_turnover") ? bllBase.Double(dr["jul_curr_opt_turnover"]) : 0,
                            NJULCURROPTREFUND = loDataTable.Columns.Contains("jul_curr_opt_refund") ? bllBase.Double(dr["jul_curr_opt_refund"]) : 0,
                            NJULGROSSBROK = loDataTable.Columns.Contains("jul_gross_brok") ? bllBase.Double(dr["jul_gross_brok"]) : 0,
                            NJULGROSSTURNOVER = loDataTable.Columns.Contains("jul_gross_turnover") ? bllBase.Double(dr["jul_gross_turnover"]) : 0,
                            NJULSUBBROKERAGE = loDataTable.Columns.Contains("jul_sub_brokerage") ? bllBase.Double(dr["jul_sub_brokerage"]) : 0,
                            NJULNETBROKERAGE = loDataTable.Columns.Contains("jul_net_brokerage") ? bllBase.Double(dr["jul_net_brokerage"]) : 0,

                            NAUGNORMALBROK = loDataTable.Columns.Contains("aug_normal_brok") ? bllBase.Double(dr["aug_normal_brok"]) : 0,
                            NAUGNORMALTURNOVER = loDataTable.Columns.Contains("aug_normal_turnover") ? bllBase.Double(dr["aug_normal_turnover"]) : 0,
                            NAUGNORMALREFUND = loDataTable.Columns.Contains("aug_normal_refund") ? bllBase.Double(dr["aug_normal_refund"]) : 0,
                            NAUGDELIVERYBROK = loDataTable.Columns.Contains("aug_delivery_brok") ? bllBase.Double(dr["aug_delivery_brok"]) : 0,
                            NAUGDELIVERYTURNOVER = loDataTable.Columns.Contains("aug_delivery_turnover") ? bllBase.Double(dr["aug_delivery_turnover"]) : 0,
                            NAUGDELREFUND = loDataTable.Columns.Contains("aug_del_refund") ? bllBase.Double(dr["aug_del_refund"]) : 0,
                            NAUGFUTBROK = loDataTable.Columns.Contains("aug_fut_brok") ? bllBase.Double(dr["aug_fut_brok"]) : 0,
                            NAUGFUTTURNOVER = loDataTable.Columns.Contains("aug_fut_turnover") ? bllBase.Double(dr["aug_fut_turnover"]) : 0,
                            NAUGFUTREFUND = loDataTable.Columns.Contains("aug_fut_refund") ? bllBase.Double(dr["aug_fut_refund"]) : 0,
                            NAUGOPTBROK = loDataTable.Columns.Contains("aug_opt_brok") ? bllBase.Double(dr["aug_opt_brok"]) : 0,
                            NAUGOPTTURNOVER = loDataTable.Columns.Contains("aug_opt_turnover") ? bllBase.Double(dr["aug_opt_turnover"]) : 0,
                            NAUGOPTREFUND = loDataTable.Columns.Contains("aug_opt_refund") ? bllBase.Double(dr["aug_opt_refund"]) : 0,
                            NAUGCURRFUTBROK = loDataTable.Columns.Contains("aug_curr_fut_brok") ? bllBase.Double(dr["aug_curr_fut_brok"]) : 0,
                            NAUGCURRFUTTURNOVER = loDataTable.Columns.Contains("aug_curr_fut_turnover") ? bllBase.Double(dr["aug_curr_fut_turnover"]) : 0,
                            NAUGCURRFUTREFUND = loDataTable.Columns.Contains("aug_curr_fut_refund") ? bllBase.Double(dr["aug_curr_fut_refund"]) : 0,
                            NAUGCURROPTBROK = loDataTable.Columns.Contains("aug_curr_opt_brok") ? bllBase.Double(dr["aug_curr_opt_brok"]) : 0,
                            NAUGCURROPTTURNOVER = loDataTable.Columns.Contains("aug_curr_opt_turnover") ? bllBase.Double(dr["aug_curr_opt_turnover"]) : 0,
                            NAUGCURROPTREFUND = loDataTable.Columns.Contains("aug_curr_opt_refund") ? bllBase.Double(dr["aug_curr_opt_refund"]) : 0,
                            NAUGGROSSBROK = loDataTable.Columns.Contains("aug_gross_brok") ? bllBase.Double(dr["aug_gross_brok"]) : 0,
                            NAUGGROSSTURNOVER = loDataTable.Columns.Contains("aug_gross_turnover") ? bllBase.Double(dr["aug_gross_turnover"]) : 0,
                            NAUGSUBBROKERAGE = loDataTable.Columns.Contains("aug_sub_brokerage") ? bllBase.Double(dr["aug_sub_brokerage"]) : 0,
                            NAUGNETBROKERAGE = loDataTable.Columns.Contains("aug_net_brokerage") ? bllBase.Double(dr["aug_net_brokerage"]) : 0,

                            NSEPNORMALBROK = loDataTable.Columns.Contains("sep_normal_brok") ? bllBase.Double(dr["sep_normal_brok"]) : 0,
                            NSEPNORMALTURNOVER = loDataTable.Columns.Contains("sep_normal_turnover") ? bllBase.Double(dr["sep_normal_turnover"]) : 0,
                            NSEPNORMALREFUND = loDataTable.Columns.Contains("sep_normal_refund") ? bllBase.Double(dr["sep_normal_refund"]) : 0,
                            NSEPDELIVERYBROK = loDataTable.Columns.Contains("sep_delivery_brok") ? bllBase.Double(dr["sep_delivery_brok"]) : 0,
                            NSEPDELIVERYTURNOVER = loDataTable.Columns.Contains("sep_delivery_turnover") ? bllBase.Double(dr["sep_delivery_turnover"]) : 0,
                            NSEPDELREFUND = loDataTable.Columns.Contains("sep_del_refund") ? bllBase.Double(dr["sep_del_refund"]) : 0,
                            NSEPFUTBROK = loDataTable.Columns.Contains("sep_fut_brok") ? bllBase.Double(dr["sep_fut_brok"]) : 0,
                            NSEPFUTTURNOVER = loDataTable.Columns.Contains("sep_fut_turnover") ? bllBase.Double(dr["sep_fut_turnover"]) : 0,
                            NSEPFUTREFUND = loDataTable.Columns.Contains("sep_fut_refund") ? bllBase.Double(dr["sep_fut_refund"]) : 0,
                            NSEPOPTBROK = loDataTable.Columns.Contains("sep_opt_brok") ? bllBase.Double(dr["sep_opt_brok"]) : 0,
                            NSEPOPTTURNOVER = loDataTable.Columns.Contains("sep_opt_turnover") ? bllBase.Double(dr["sep_opt_turnover"]) : 0,
                            NSEPOPTREFUND = loDataTable.Columns.Contains("sep_opt_refund") ? bllBase.Double(dr["sep_opt_refund"]) : 0,
                            NSEPCURRFUTBROK = loDataTable.Columns.Contains("sep_curr_fut_brok") ? bllBase.Double(dr["sep_curr_fut_brok"]) : 0,
                            NSEPCURRFUTTURNOVER = loDataTable.Columns.Contains("sep_curr_fut_turnover") ? bllBase.Double(dr["sep_curr_fut_turnover"]) : 0,
                            NSEPCURRFUTREFUND = loDataTable.Columns.Contains("sep_curr_fut_refund") ? bllBase.Double(dr["sep_curr_fut_refund"]) : 0,
                            NSEPCURROPTBROK = loDataTable.Columns.Contains("sep_curr_opt_brok") ? bllBase.Double(dr["sep_curr_opt_brok"]) : 0,
                            NSEPCURROPTTURNOVER = loDataTable.Columns.Contains("sep_curr_opt_turnover") ? bllBase.Double(dr["sep_curr_opt_turnover"]) : 0,
                            NSEPCURROPTREFUND = loDataTable.Columns.Contains("sep_curr_opt_refund") ? bllBase.Double(dr["sep_curr_opt_refund"]) : 0,
                            NSEPGROSSBROK = loDataTable.Columns.Contains("sep_gross_brok") ? bllBase.Double(dr["sep_gross_brok"]) : 0,
                            NSEPGROSSTURNOVER = loDataTable.Columns.Contains("sep_gross_turnover") ? bllBase.Double(dr["sep_gross_turnover"]) : 0,
                            NSEPSUBBROKERAGE = loDataTable.Columns.Contains("sep_sub_brokerage") ? bllBase.Double(dr["sep_sub_brokerage"]) : 0,
                            NSEPNETBROKERAGE = loDataTable.Columns.Contains("sep_net_brokerage") ? bllBase.Double(dr["sep_net_brokerage"]) : 0,

                            NOCTNORMALBROK = loDataTable.Columns.Contains("oct_normal_brok") ? bllBase.Double(dr["oct_normal_brok"]) : 0,
                            NOCTNORMALTURNOVER = loDataTable.Columns.Contains("oct_normal_turnover") ? bllBase.Double(dr["oct_normal_turnover"]) : 0,
                            NOCTNORMALREFUND = loDataTable.Columns.Contains("oct_normal_refund") ? bllBase.Double(dr["oct_normal_refund"]) : 0,
                            NOCTDELIVERYBROK = loDataTable.Columns.Contains("oct_delivery_brok") ? bllBase.Double(dr["oct_delivery_brok"]) : 0,
                            NOCTDELIVERYTURNOVER = loDataTable.Columns.Contains("oct_delivery_turnover") ? bllBase.Double(dr["oct_delivery_turnover"]) : 0,
                            NOCTDELREFUND = loDataTable.Columns.Contains("oct_del_refund") ? bllBase.Double(dr["oct_del_refund"]) : 0,
                            NOCTFUTBROK = loDataTable.Columns.Contains("oct_fut_brok") ? bllBase.Double(dr["oct_fut_brok"]) : 0,
                            NOCTFUTTURNOVER = loDataTable.Columns.Contains("oct_fut_turnover") ? bllBase.Double(dr["oct_fut_turnover"]) : 0,
                            NOCTFUTREFUND = loDataTable.Columns.Contains("oct_fut_refund") ? bllBase.Double(dr["oct_fut_refund"]) : 0,
                            NOCTOPTBROK = loDataTable.Columns.Contains("oct_opt_brok") ? bllBase.Double(dr["oct_opt_brok"]) : 0,
                            NOCTOPTTURNOVER = loDataTable.Columns.Contains("oct_opt_turnover") ? bllBase.Double(dr["oct_opt_turnover"]) : 0,
                            NOCTOPTREFUND = loDataTable.Columns.Contains("oct_opt_refund") ? bllBase.Double(dr["oct_opt_refund"]) : 0,
                            NOCTCURRFUTBROK = loDataTable.Columns.Contains("oct_curr_fut_brok") ? bllBase.Double(dr["oct_curr_fut_brok"]) : 0,
                            NOCTCURRFUTTURNOVER = loDataTable.Columns.Contains("oct_curr_fut_turnover") ? bllBase.Double(dr["oct_curr_fut_turnover"]) : 0,
                            NOCTCURRFUTREFUND = loDataTable.Columns.Contains("oct_curr_fut_refund") ? bllBase.Double(dr["oct_curr_fut_refund"]) : 0,
                            NOCTCURROPTBROK = loDataTable.Columns.Contains("oct_curr_opt_brok") ? bllBase.Double(dr["oct_curr_opt_brok"]) : 0,
                            NOCTCURROPTTURNOVER = loDataTable.Columns.Contains("oct_curr_opt_turnover") ? bllBase.Double(dr["oct_curr_opt_turnover"]) : 0,
                            NOCTCURROPTREFUND = loDataTable.Columns.Contains("oct_curr_opt_refund") ? bllBase.Double(dr["oct_curr_opt_refund"]) : 0,
                            NOCTGROSSBROK = loDataTable.Columns.Contains("oct_gross_brok") ? bllBase.Double(dr["oct_gross_brok"]) : 0,
                            NOCTGROSSTURNOVER = loDataTable.Columns.Contains("oct_gross_turnover") ? bllBase.Double(dr["oct_gross_turnover"]) : 0,
                            NOCTSUBBROKERAGE = loDataTable.Columns.Contains("oct_sub_brokerage") ? bllBase.Double(dr["oct_sub_brokerage"]) : 0,
                            NOCTNETBROKERAGE = loDataTable.Columns.Contains("oct_net_brokerage") ? bllBase.Double(dr["oct_net_brokerage"]) : 0,

                            NNOVNORMALBROK = loDataTable.Columns.Contains("nov_normal_brok") ? bllBase.Double(dr["nov_normal_brok"]) : 0,
                            NNOVNORMALTURNOVER = loDataTable.Columns.Contains("nov_normal_turnover") ? bllBase.Double(dr["nov_normal_turnover"]) : 0,
                            NNOVNORMALREFUND = loDataTable.Columns.Contains("nov_normal_refund") ? bllBase.Double(dr["nov_normal_refund"]) : 0,
                            NNOVDELIVERYBROK = loDataTable.Columns.Contains("nov_delivery_brok") ? bllBase.Double(dr["nov_delivery_brok"]) : 0,
                            NNOVDELIVERYTURNOVER = loDataTable.Columns.Contains("nov_delivery_turnover") ? bllBase.Double(dr["nov_delivery_turnover"]) : 0,
                            NNOVDELREFUND = loDataTable.Columns.Contains("nov_del_refund") ? bllBase.Double(dr["nov_del_refund"]) : 0,
                            NNOVFUTBROK = loDataTable.Columns.Contains("nov_fut_brok") ? bllBase.Double(dr["nov_fut_brok"]) : 0,
                            NNOVFUTTURNOVER = loDataTable.Columns.Contains("nov_fut_turnover") ? bllBase.Double(dr["nov_fut_turnover"]) : 0,
                            NNOVFUTREFUND = loDataTable.Columns.Contains("nov_fut_refund") ? bllBase.Double(dr["nov_fut_refund"]) : 0,
                            NNOVOPTBROK = loDataTable.Columns.Contains("nov_opt_brok") ? bllBase.Double(dr["nov_opt_brok"]) : 0,
                            NNOVOPTTURNOVER = loDataTable.Columns.Contains("nov_opt_turnover") ? bllBase.Double(dr["nov_opt_turnover"]) : 0,
                            NNOVOPTREFUND = loDataTable.Columns.Contains("nov_opt_refund") ? bllBase.Double(dr["nov_opt_refund"]) : 0,
                            NNOVCURRFUTBROK = loDataTable.Columns.Contains("nov_curr_fut_brok") ? bllBase.Double(dr["nov_curr_fut_brok"]) : 0,
                            NNOVCURRFUTTURNOVER = loDataTable.Columns.Contains("nov_curr_fut_turnover") ? bllBase.Double(dr["nov_curr_fut_turnover"]) : 0,
                            NNOVCURRFUTREFUND = loDataTable.Columns.Contains("nov_curr_fut_refund") ? bllBase.Double(dr["nov_curr_fut_refund"]) : 0,
                            NNOVCURROPTBROK = loDataTable.Columns.Contains("nov_curr_opt_brok") ? bllBase.Double(dr["nov_curr_opt_brok"]) : 0,
                            NNOVCURROPTTURNOVER = loDataTable.Columns.Contains("nov_curr_opt_turnover") ? bllBase.Double(dr["nov_curr_opt_turnover"]) : 0,
                            NNOVCURROPTREFUND = loDataTable.Columns.Contains("nov_curr_opt_refund") ? bllBase.Double(dr["nov_curr_opt_refund"]) : 0,
                            NNOVGROSSBROK = loDataTable.Columns.Contains("nov_gross_brok") ? bllBase.Double(dr["nov_gross_brok"]) : 0,
                            NNOVGROSSTURNOVER = loDataTable.Columns.Contains("nov_gross_turnover") ? bllBase.Double(dr["nov_gross_turnover"]) : 0,
                            NNOVSUBBROKERAGE = loDataTable.Columns.Contains("nov_sub_brokerage") ? bllBase.Double(dr["nov_sub_brokerage"]) : 0,
                            NNOVNETBROKERAGE = loDataTable.Columns.Contains("nov_net_brokerage") ? bllBase.Double(dr["nov_net_brokerage"]) : 0,

                            NDECNORMALBROK = loDataTable.Columns.Contains("dec_normal_brok") ? bllBase.Double(dr["dec_normal_brok"]) : 0,
                            NDECNORMALTURNOVER = loDataTable.Columns.Contains("dec_normal_turnover") ? bllBase.Double(dr["dec_normal_turnover"]) : 0,
                            NDECNORMALREFUND = loDataTable.Columns.Contains("dec_normal_refund") ? bllBase.Double(dr["dec_normal_refund"]) : 0,
                            NDECDELIVERYBROK = loDataTable.Columns.Contains("dec_delivery_brok") ? bllBase.Double(dr["dec_delivery_brok"]) : 0,
                            NDECDELIVERYTURNOVER = loDataTable.Columns.Contains("dec_delivery_turnover") ? bllBase.Double(dr["dec_delivery_turnover"]) : 0,
                            NDECDELREFUND = loDataTable.Columns.Contains("dec_del_refund") ? bllBase.Double(dr["dec_del_refund"]) : 0,
                            NDECFUTBROK = loDataTable.Columns.Contains("dec_fut_brok") ? bllBase.Double(dr["dec_fut_brok"]) : 0,
                            NDECFUTTURNOVER = loDataTable.Columns.Contains("dec_fut_turnover") ? bllBase.Double(dr["dec_fut_turnover"]) : 0,
                            NDECFUTREFUND = loDataTable.Columns.Contains("dec_fut_refund") ? bllBase.Double(dr["dec_fut_refund"]) : 0,
                            NDECOPTBROK = loDataTable.Columns.Contains("dec_opt_brok") ? bllBase.Double(dr["dec_opt_brok"]) : 0,
                            NDECOPTTURNOVER = loDataTable.Columns.Contains("dec_opt_turnover") ? bllBase.Double(dr["dec_opt_turnover"]) : 0,
                            NDECOPTREFUND = loDataTable.Columns.Contains("dec_opt_refund") ? bllBase.Double(dr["dec_opt_refund"]) : 0,
                            NDECCURRFUTBROK = loDataTable.Columns.Contains("dec_curr_fut_brok") ? bllBase.Double(dr["dec_curr_fut_brok"]) : 0,
                            NDECCURRFUTTURNOVER = loDataTable.Columns.Contains("dec_curr_fut_turnover") ? bllBase.Double(dr["dec_curr_fut_turnover"]) : 0,
                            NDECCURRFUTREFUND = loDataTable.Columns.Contains("dec_curr_fut_refund") ? bllBase.Double(dr["dec_curr_fut_refund"]) : 0,
                            NDECCURROPTBROK = loDataTable.Columns.Contains("dec_curr_opt_brok") ? bllBase.Double(dr["dec_curr_opt_brok"]) : 0,
                            NDECCURROPTTURNOVER = loDataTable.Columns.Contains("dec_curr_opt_turnover") ? bllBase.Double(dr["dec_curr_opt_turnover"]) : 0,
                            NDECCURROPTREFUND = loDataTable.Columns.Contains("dec_curr_opt_refund") ? bllBase.Double(dr["dec_curr_opt_refund"]) : 0,
                            NDECGROSSBROK = loDataTable.Columns.Contains("dec_gross_brok") ? bllBase.Double(dr["dec_gross_brok"]) : 0,
                            NDECGROSSTURNOVER = loDataTable.Columns.Contains("dec_gross_turnover") ? bllBase.Double(dr["dec_gross_turnover"]) : 0,
                            NDECSUBBROKERAGE = loDataTable.Columns.Contains("dec_sub_brokerage") ? bllBase.Double(dr["dec_sub_brokerage"]) : 0,
                            NDECNETBROKERAGE = loDataTable.Columns.Contains("dec_net_brokerage") ? bllBase.Double(dr["dec_net_brokerage"]) : 0,

                            NJANNORMALBROK = loDataTable.Columns.Contains("jan_normal_brok") ? bllBase.Double(dr["jan_normal_brok"]) : 0,
                            NJANNORMALTURNOVER = loDataTable.Columns.Contains("jan_normal_turnover") ? bllBase.Double(dr["jan_normal_turnover"]) : 0,
                            NJANNORMALREFUND = loDataTable.Columns.Contains("jan_normal_refund") ? bllBase.Double(dr["jan_normal_refund"]) : 0,
                            NJANDELIVERYBROK = loDataTable.Columns.Contains("jan_delivery_brok") ? bllBase.Double(dr["jan_delivery_brok"]) : 0,
                            NJANDELIVERYTURNOVER = loDataTable.Columns.Contains("jan_delivery_turnover") ? bllBase.Double(dr["jan_delivery_turnover"]) : 0,
                            NJANDELREFUND = loDataTable.Columns.Contains("jan_del_refund") ? bllBase.Double(dr["jan_del_refund"]) : 0,
                            NJANFUTBROK = loDataTable.Columns.Contains("jan_fut_brok") ? bllBase.Double(dr["jan_fut_brok"]) : 0,
                            NJANFUTTURNOVER = loDataTable.Columns.Contains("jan_fut_turnover") ? bllBase.Double(dr["jan_fut_turnover"]) : 0,
                            NJANFUTREFUND = loDataTable.Columns.Contains("jan_fut_refund") ? bllBase.Double(dr["jan_fut_refund"]) : 0,
                            NJANOPTBROK = loDataTable.Columns.Contains("jan_opt_brok") ? bllBase.Double(dr["jan_opt_brok"]) : 0,
                            NJANOPTTURNOVER = loDataTable.Columns.Contains("jan_opt_turnover") ? bllBase.Double(dr["jan_opt_turnover"]) : 0,
                            NJANOPTREFUND = loDataTable.Columns.Contains("jan_opt_refund") ? bllBase.Double(dr["jan_opt_refund"]) : 0,
                            NJANCURRFUTBROK = loDataTable.Columns.Contains("jan_curr_fut_brok") ? bllBase.Double(dr["jan_curr_fut_brok"]) : 0,
                            NJANCURRFUTTURNOVER = loDataTable.Columns.Contains("jan_curr_fut_turnover") ? bllBase.Double(dr["jan_curr_fut_turnover"]) : 0,
                            NJANCURRFUTREFUND = loDataTable.Columns.Contains("jan_curr_fut_refund") ? bllBase.Double(dr["jan_curr_fut_refund"]) : 0,
                            NJANCURROPTBROK = loDataTable.Columns.Contains("jan_curr_opt_brok") ? bllBase.Double(dr["jan_curr_opt_brok"]) : 0,
                            NJANCURROPTTURNOVER = loDataTable.Columns.Contains("jan_curr_opt_turnover") ? bllBase.Double(dr["jan_curr_opt_turnover"]) : 0,
                            NJANCURROPTREFUND = loDataTable.Columns.Contains("jan_curr_opt_refund") ? bllBase.Double(dr["jan_curr_opt_refund"]) : 0,
                            NJANGROSSBROK = loDataTable.Columns.Contains("jan_gross_brok") ? bllBase.Double(dr["jan_gross_brok"]) : 0,
                            NJANGROSSTURNOVER = loDataTable.Columns.Contains("jan_gross_turnover") ? bllBase.Double(dr["jan_gross_turnover"]) : 0,
                            NJANSUBBROKERAGE = loDataTable.Columns.Contains("jan_sub_brokerage") ? bllBase.Double(dr["jan_sub_brokerage"]) : 0,
                            NJANNETBROKERAGE = loDataTable.Columns.Contains("jan_net_brokerage") ? bllBase.Double(dr["jan_net_brokerage"]) : 0,

                            NFEBNORMALBROK = loDataTable.Columns.Contains("feb_normal_brok") ? bllBase.Double(dr["feb_normal_brok"]) : 0,
                            NFEBNORMALTURNOVER = loDataTable.Columns.Contains("feb_normal_turnover") ? bllBase.Double(dr["feb_normal_turnover"]) : 0,
                            NFEBNORMALREFUND = loDataTable.Columns.Contains("feb_normal_refund") ? bllBase.Double(dr["feb_normal_refund"]) : 0,
                            NFEBDELIVERYBROK = loDataTable.Columns.Contains("feb_delivery_brok") ? bllBase.Double(dr["feb_delivery_brok"]) : 0,
                            NFEBDELIVERYTURNOVER = loDataTable.Columns.Contains("feb_delivery_turnover") ? bllBase.Double(dr["feb_delivery_turnover"]) : 0,
                            NFEBDELREFUND = loDataTable.Columns.Contains("feb_del_refund") ? bllBase.Double(dr["feb_del_refund"]) : 0,
                            NFEBFUTBROK = loDataTable.Columns.Contains("feb_fut_brok") ? bllBase.Double(dr["feb_fut_brok"]) : 0,
                            NFEBFUTTURNOVER = loDataTable.Columns.Contains("feb_fut_turnover") ? bllBase.Double(dr["feb_fut_turnover"]) : 0,
                            NFEBFUTREFUND = loDataTable.Columns.Contains("feb_fut_refund") ? bllBase.Double(dr["feb_fut_refund"]) : 0,
                            NFEBOPTBROK = loDataTable.Columns.Contains("feb_opt_brok") ? bllBase.Double(dr["feb_opt_brok"]) : 0,
                            NFEBOPTTURNOVER = loDataTable.Columns.Contains("feb_opt_turnover") ? bllBase.Double(dr["feb_opt_turnover"]) : 0,
                            NFEBOPTREFUND = loDataTable.Columns.Contains("feb_opt_refund") ? bllBase.Double(dr["feb_opt_refund"]) : 0,
                            NFEBCURRFUTBROK = loDataTable.Columns.Contains("feb_curr_fut_brok") ? bllBase.Double(dr["feb_curr_fut_brok"]) : 0,
                            NFEBCURRFUTTURNOVER = loDataTable.Columns.Contains("feb_curr_fut_turnover") ? bllBase.Double(dr["feb_curr_fut_turnover"]) : 0,
                            NFEBCURRFUTREFUND = loDataTable.Columns.Contains("feb_curr_fut_refund") ? bllBase.Double(dr["feb_curr_fut_refund"]) : 0,
                            NFEBCURROPTBROK = loDataTable.Columns.Contains("feb_curr_opt_brok") ? bllBase.Double(dr["feb_curr_opt_brok"]) : 0,
                            NFEBCURROPTTURNOVER = loDataTable.Columns.Contains("feb_curr_opt_turnover") ? bllBase.Double(dr["feb_curr_opt_turnover"]) : 0,
                            NFEBCURROPTREFUND = loDataTable.Columns.Contains("feb_curr_opt_refund") ? bllBase.Double(dr["feb_curr_opt_refund"]) : 0,
                            NFEBGROSSBROK = loDataTable.Columns.Contains("feb_gross_brok") ? bllBase.Double(dr["feb_gross_brok"]) : 0,
                            NFEBGROSSTURNOVER = loDataTable.Columns.Contains("feb_gross_turnover") ? bllBase.Double(dr["feb_gross_turnover"]) : 0,
                            NFEBSUBBROKERAGE = loDataTable.Columns.Contains("feb_sub_brokerage") ? bllBase.Double(dr["feb_sub_brokerage"]) : 0,
                            NFEBNETBROKERAGE = loDataTable.Columns.Contains("feb_net_brokerage") ? bllBase.Double(dr["feb_net_brokerage"]) : 0,

                            NMARNORMALBROK = loDataTable.Columns.Contains("mar_normal_brok") ? bllBase.Double(dr["mar_normal_brok"]) : 0,
                            NMARNORMALTURNOVER = loDataTable.Columns.Contains("mar_normal_turnover") ? bllBase.Double(dr["mar_normal_turnover"]) : 0,
                            NMARNORMALREFUND = loDataTable.Columns.Contains("mar_normal_refund") ? bllBase.Double(dr["mar_normal_refund"]) : 0,
                            NMARDELIVERYBROK = loDataTable.Columns.Contains("mar_delivery_brok") ? bllBase.Double(dr["mar_delivery_brok"]) : 0,
                            NMARDELIVERYTURNOVER = loDataTable.Columns.Contains("mar_delivery_turnover") ? bllBase.Double(dr["mar_delivery_turnover"]) : 0,
                            NMARDELREFUND = loDataTable.Columns.Contains("mar_del_refund") ? bllBase.Double(dr["mar_del_refund"]) : 0,
                            NMARFUTBROK = loDataTable.Columns.Contains("mar_fut_brok") ? bllBase.Double(dr["mar_fut_brok"]) : 0,
                            NMARFUTTURNOVER = loDataTable.Columns.Contains("mar_fut_turnover") ? bllBase.Double(dr["mar_fut_turnover"]) : 0,
                            NMARFUTREFUND = loDataTable.Columns.Contains("mar_fut_refund") ? bllBase.Double(dr["mar_fut_refund"]) : 0,
                            NMAROPTBROK = loDataTable.Columns.Contains("mar_opt_brok") ? bllBase.Double(dr["mar_opt_brok"]) : 0,
                            NMAROPTTURNOVER = loDataTable.Columns.Contains("mar_opt_turnover") ? bllBase.Double(dr["mar_opt_turnover"]) : 0,
                            NMAROPTREFUND = loDataTable.Columns.Contains("mar_opt_refund") ? bllBase.Double(dr["mar_opt_refund"]) : 0,
                            NMARCURRFUTBROK = loDataTable.Columns.Contains("mar_curr_fut_brok") ? bllBase.Double(dr["mar_curr_fut_brok"]) : 0,
                            NMARCURRFUTTURNOVER = loDataTable.Columns.Contains("mar_curr_fut_turnover") ? bllBase.Double(dr["mar_curr_fut_turnover"]) : 0,
                            NMARCURRFUTREFUND = loDataTable.Columns.Contains("mar_curr_fut_refund") ? bllBase.Double(dr["mar_curr_fut_refund"]) : 0,
                            NMARCURROPTBROK = loDataTable.Columns.Contains("mar_curr_opt_brok") ? bllBase.Double(dr["mar_curr_opt_brok"]) : 0,
                            NMARCURROPTTURNOVER = loDataTable.Columns.Contains("mar_curr_opt_turnover") ? bllBase.Double(dr["mar_curr_opt_turnover"]) : 0,
                            NMARCURROPTREFUND = loDataTable.Columns.Contains("mar_curr_opt_refund") ? bllBase.Double(dr["mar_curr_opt_refund"]) : 0,
                            NMARGROSSBROK = loDataTable.Columns.Contains("mar_gross_brok") ? bllBase.Double(dr["mar_gross_brok"]) : 0,
                            NMARGROSSTURNOVER = loDataTable.Columns.Contains("mar_gross_turnover") ? bllBase.Double(dr["mar_gross_turnover"]) : 0,
                            NMARSUBBROKERAGE = loDataTable.Columns.Contains("mar_sub_brokerage") ? bllBase.Double(dr["mar_sub_brokerage"]) : 0,
                            NMARNETBROKERAGE = loDataTable.Columns.Contains("mar_net_brokerage") ? bllBase.Double(dr["mar_net_brokerage"]) : 0,
                            NGROSSTURNOVER = loDataTable.Columns.Contains("gross_turnover") ? bllBase.Double(dr["gross_turnover"]) : 0,
                            NGROSSBROK = loDataTable.Columns.Contains("GROSS_BROKERAGE") ? bllBase.Double(dr["GROSS_BROKERAGE"]) : 0,
                            NSUBBROKERAGE = loDataTable.Columns.Contains("SUB_BROKERAGE") ? bllBase.Double(dr["SUB_BROKERAGE"]) : 0,
                            NNETBROKERAGE = loDataTable.Columns.Contains("NET_BROKERAGE") ? bllBase.Double(dr["NET_BROKERAGE"]) : 0

                        }).ToList();

            // Records come back in the sorted row order. The monthly and total fields are copied
            // exactly as read, with no sums computed here, so whether the twelve months agree with
            // gross_turnover or NET_BROKERAGE depends only on the query.
            return loClient;
        }
        /// <summary>
        /// Produces the printed-text variant of the report. It fetches rows with the same DAL call
        /// as GetTurnover, copies the header values into a Ledger, sorts the rows by
        /// tnReportOutput, prints the body and zips the output file. Every ledger field must be set
        /// before PrintBody, and the zip step reads the same tcOutputfile the ledger was given, so
        /// it runs last. Unlike GetTurnover, this method writes no XML copy and takes its sort key
        /// from tnReportOutput.
        /// </summary>
        public clsZipFile getTurnOverDosFile(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, DateTime tdStartdate, DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, int tnSebiturnover, int tnAdjustrefund, string p_XmlFileName, string ctxtFileName, int tnCopies, int lnOption, string gcCompanyName, bool gcSetupDate, bool gcSetupTime, string tcFirmFilter, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, int tnEntirebranch, string tcBranchFilter, string OptType, string tnReportOutput, string lcStrikeOption, int tnEntireProduct, string tcProductFilter, int tnInclstkprice)
        {
            DataTable ldtTurnover = new DataTable();
            // This call passes the same arguments in the same order as the call in GetTurnover, so
            // for equal filters both reports work from the same rows. A change to the DAL
            // parameter list needs both calls updated together.
            ldtTurnover = new DAL.DALTurnOver(CurrUserObj).GetTurnover(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcMainstring, tcSubstring, tnIgnoreexchange, tnSebiturnover, tnAdjustrefund, tcFirmFilter, tnEntireZone, tcZonefilter, tnEntireregion, tcRegionfilter, tnEntirebranch, tcBranchFilter, tnEntireProduct, tcProductFilter, tnInclstkprice, OptType);

            // The ledger object holds the report header and output settings. Each assignment below
            // copies one request value into it, and the ledger is not asked to produce anything
            // until PrintBody.
            ClientBifurcation.Ledger lobj = new ClientBifurcation.Ledger();

            // The XML file name argument becomes the ledger's report selection value. This method
            // does not open or write a file under that name.
            lobj.tcReportselect = p_XmlFileName;
            // Joins the exchange code and the strike option with a single space: "X" and "Y" give
            // "X Y", and an empty strike option leaves a trailing space, "X ".
            lobj.tcExchangecode = tcExchangecode + " " + lcStrikeOption;
            // The zone, region, branch, firm and product filters are copied as the same raw
            // strings already sent to the DAL, so the header describes exactly the filters the
            // rows were fetched with.
            lobj.tcZonecode = tcZonefilter;
            lobj.tcRegioncode = tcRegionfilter;
            lobj.tcBranchcode = tcBranchFilter;
            lobj.tcFirmCode = tcFirmFilter;
            lobj.tcProductcode = tcProductFilter;
            lobj.tcBooktypecode = tcBooktypecode;
            // The option number is passed through unchanged. What each value selects is decided
            // inside the ledger.
            lobj.tnOptionselect = lnOption;
            // The suffix "tlr" is appended directly and no dot is added: "out" becomes "outtlr",
            // while "out." becomes "out.tlr". This exact path is handed to the zip step at the
            // end, so both uses must keep the same value.
            lobj.tcOutputfile = ctxtFileName + "tlr";
            // The copy count is passed unchanged; any repetition of the output happens inside the
            // ledger.
            lobj.tnTotcopies = tnCopies;
            // Gives the ledger the same exchange flag the rows were fetched with, so the header
            // and the data agree.
            lobj.tnEntireexchange = tnEntireexchange;
            // The financial year comes from the logged-in user object, not from the request, so it
            // depends on the user given to the constructor.
            lobj.gcFinancialyear = this.CurrUserObj.FinancialYear;
            lobj.gcFirmname = gcCompanyName;
            // The date range and the settlement range below are copied as given for the header.
            // The DAL already received the same values, so they match the fetched rows.
            lobj.tdStartdate = tdStartdate;
            lobj.tdEnddate = tdEnddate;
            lobj.tnSettleFrom = tnStartsettlement;
            lobj.tnSettleTo = tnEndSettlement;
            // The two setup flags are passed exactly as given. Whether the run date and time
            // appear in the output is decided by the ledger.
            lobj.gcSetUpRunDate = gcSetupDate;
            lobj.gcSetUpRunTime = gcSetupTime;

            #region selecting sorting XTradeSort

            // Only the "IMPEXPSHORTAGE" option type uses the short list of keys below; every other
            // option type sends tnReportOutput straight to SelectingSorting. So "CLIENT" sorts by
            // owner code under IMPEXPSHORTAGE, but for any other option type it matches nothing in
            // SelectingSorting and leaves the DAL's order.
            if (OptType == "IMPEXPSHORTAGE")
            {
                // These keys are exact strings. "CLIENT" sorts by owner code, "SCRIPWISE" by
                // settlement and then scrip code, "Client Name" by client name, and the five-part
                // zonal key by the five hierarchy columns. Anything else falls through to
                // SelectingSorting.
                if (tnReportOutput == "CLIENT")
                    ldtTurnover.DefaultView.Sort = "oownCODE";
                else if (tnReportOutput == "SCRIPWISE")
                    ldtTurnover.DefaultView.Sort = "csettno,sscripcode";
                else if (tnReportOutput == "Client Name")
                    ldtTurnover.DefaultView.Sort = "clientname";
                else if (tnReportOutput == "Zonal,Regional,Branch,Family,SubFamily")
                    ldtTurnover.DefaultView.Sort = "CZONAME,CREGIONAME,CBRANCHCODE,CFAMILYCODE,CSUBGROUPCODE";
                else
                    SelectingSorting(ldtTurnover, tnReportOutput);
            }
            else
            {
                // All other option types rely entirely on SelectingSorting. An unknown key leaves
                // the rows unsorted rather than raising an error.
                SelectingSorting(ldtTurnover, tnReportOutput);
            }
            #endregion

            // PrintBody receives a copy made by ToTable, so the printed order is the sort chosen
            // above, while ldtTurnover keeps its fetched order.
            lobj.PrintBody(ldtTurnover.DefaultView.ToTable());
            
            // The zip is built from the path in lobj.tcOutputfile, the name set above with "tlr"
            // appended. The returned clsZipFile is whatever ServerZip.fnZipData produces for that
            // path.
            return ServerZip.fnZipData(lobj.tcOutputfile);
        }
       
        /// <summary>
        /// Turns a sort request string into a DataView sort expression and returns nothing. It
        /// works by changing loDataTable.DefaultView.Sort in place, so callers must read
        /// DefaultView or call ToTable afterwards to see the order. Most keys have five
        /// comma-separated parts, with only the first part set and the rest NONE. Matching is exact
        /// and case-sensitive, and an unmatched string leaves Sort unchanged. Each named column
        /// must exist in the table, because DataView throws when a Sort column cannot be found.
        /// </summary>
        public void SelectingSorting(DataTable loDataTable, string tnReportOutput)
        {
            // The cases are spread over four separate if chains. No string appears in more than
            // one chain, so at most one assignment runs for any input. A new case whose string
            // already appears in a later chain would be overwritten by that later chain.
            // "BRANCH,CLIENT,DEALER" gives a three-level sort: branch, then owner code within the
            // branch, then dealer code.
            if (tnReportOutput == "BRANCH,CLIENT,DEALER,NONE,NONE")
                loDataTable.DefaultView.Sort = "CBRANCHCODE,OOWNCODE,CDEALERCODE";
            else if (tnReportOutput == "RELATION SHIP,NONE,NONE,NONE,NONE")
                loDataTable.DefaultView.Sort = "CRELATIONSHIPCODE";

            // The introducer and dealer keys each sort on a single code column. "DEALER WISE" puts
            // dealer code first, while the "BRANCH,CLIENT,DEALER" key above uses dealer only as
            // its third level.
            if (tnReportOutput == "INTRODUCER WISE,NONE,NONE,NONE,NONE")
                loDataTable.DefaultView.Sort = "CINTRODUCERCODE";
            else if (tnReportOutput == "DEALER WISE,NONE,NONE,NONE,NONE")
                loDataTable.DefaultView.Sort = "CDEALERCODE";

            // The team leader and family keys each sort on one code column. "FAMILY" uses
            // CFAMILYCODE, while "SUBFAMILY" in the next chain uses CSUBGROUPCODE.
            if (tnReportOutput == "TEAM LEADER,NONE,NONE,NONE,NONE")
                loDataTable.DefaultView.Sort = "CTEAMLEADERCODE";
            else if (tnReportOutput == "FAMILY,NONE,NONE,NONE,NONE")
                loDataTable.DefaultView.Sort = "CFAMILYCODE";

            // Several keys in this chain share an expression: "HR" and "HR MODULE" both sort on
            // CHRCODE, "XTrade SORT" and "RESUME INVESTOR" on branch and then owner code, and
            // "SCHEMEWISE STAMP CHARGES" and "STAMP DETAILS" on CSCHEME. "SUBFAMILY" sorts on
            // CSUBGROUPCODE, but "SUB FAMILY" with a space sorts on CSUBFAMILY. "Client Name" and
            // "SETTLEMENT" are plain strings rather than five-part keys, and they match here when
            // callers pass them straight through.
            if (tnReportOutput == "SUBFAMILY,NONE,NONE,NONE,NONE")
                loDataTable.DefaultView.Sort = "CSUBGROUPCODE";
            else if (tnReportOutput == "TERMINAL CODE,NONE,NONE,NONE,NONE")
                loDataTable.DefaultView.Sort = "CTERMINALCODE";
            else if (tnReportOutput == "SUB FAMILY,NONE,NONE,NONE,NONE")
                loDataTable.DefaultView.Sort = "CSUBFAMILY";
            else if (tnReportOutput == "REGIONAL HEAD,NONE,NONE,NONE,NONE")
                loDataTable.DefaultView.Sort = "CREGIONALHEADCODE";
            else if (tnReportOutput == "Client Name")
                loDataTable.DefaultView.Sort = "CLIENTNAME";
            else if (tnReportOutput == "Zonal,Regional,Branch,Family,SubFamily")
                loDataTable.DefaultView.Sort = "CZONAME,CREGIONAME,CBRANCHCODE,CFAMILYCODE,CSUBGROUPCODE";
            else if (tnReportOutput == "ZONAL HEAD,NONE,NONE,NONE,NONE")
                loDataTable.DefaultView.Sort = "CZONALHEADCODE";
            else if (tnReportOutput == "REGIONAL MANAGER,NONE,NONE,NONE,NONE")
                loDataTable.DefaultView.Sort = "CREGIONALMANAGERCODE";
            else if (tnReportOutput == "CLUSTER HEAD,NONE,NONE,NONE,NONE")
                loDataTable.DefaultView.Sort = "CCLUSTERHEADCODE";
            else if (tnReportOutput == "AREA MANAGER,NONE,NONE,NONE,NONE")
                loDataTable.DefaultView.Sort = "CAREAMANAGERCODE";
            else if (tnReportOutput == "BRANCH MANAGER,NONE,NONE,NONE,NONE")
                loDataTable.DefaultView.Sort = "CBRANCHMANAGERCODE";
            else if (tnReportOutput == "TEAM MANAGER,NONE,NONE,NONE,NONE")
                loDataTable.DefaultView.Sort = "CTEAMMANAGERCODE";
            else if (tnReportOutput == "HR,NONE,NONE,NONE,NONE")
                loDataTable.DefaultView.Sort = "CHRCODE";
            else if (tnReportOutput == "XTrade SORT,NONE,NONE,NONE,NONE")
                loDataTable.DefaultView.Sort = "CBRANCHCODE,OOWNCODE";
            else if (tnReportOutput == "SCHEMEWISE STAMP CHARGES,NONE,NONE,NONE,NONE")
                loDataTable.DefaultView.Sort = "CSCHEME";
            else if (tnReportOutput == "CLIENT tNONEpc,NONE,NONE,NONE,NONE")
                loDataTable.DefaultView.Sort = "oownCODE,trandate";
            else if (tnReportOutput == "NONE,NONE,NONE,NONE,NONE")
                loDataTable.DefaultView.Sort = "OOWNCODE";
            else if (tnReportOutput == "SETTLEMENT")
                loDataTable.DefaultView.Sort = "csettno,sscripcode";
            else if (tnReportOutput == "SOURCE SPD RELATIONSHIP,NONE,NONE,NONE,NONE")
                loDataTable.DefaultView.Sort = "CSrcSPDRELATIONSHIPCODE";
            else if (tnReportOutput == "SOURCE SPD INTRODUCER,NONE,NONE,NONE,NONE")
                loDataTable.DefaultView.Sort = "CSrcSPDINTRODUCERCODE";
            else if (tnReportOutput == "SOURCE SPD DEALER,NONE,NONE,NONE,NONE")
                loDataTable.DefaultView.Sort = "CSrcSPDDEALERCODE";
            else if (tnReportOutput == "SOURCE SPD TEAM LEADER,NONE,NONE,NONE,NONE")
                loDataTable.DefaultView.Sort = "CSrcSPDTEAMLEADERCODE";
            else if (tnReportOutput == "SOURCE SPD FAMILY,NONE,NONE,NONE,NONE")
                loDataTable.DefaultView.Sort = "CSrcSPDFAMILYCODE";
            else if (tnReportOutput == "SOURCE SPD SUB FAMILY,NONE,NONE,NONE,NONE")
                loDataTable.DefaultView.Sort = "CSrcSPDSUBGROUPCODE";
            else if (tnReportOutput == "SOURCE SPD TERMINAL CODE,NONE,NONE,NONE,NONE")
                loDataTable.DefaultView.Sort = "CSrcSPDTERMINALCODE";
            else if (tnReportOutput == "SOURCE SPD REGIONAL HEAD,NONE,NONE,NONE,NONE")
                loDataTable.DefaultView.Sort = "CSrcSPDREGIONALHEADCODE";
            else if (tnReportOutput == "SOURCE SPD ZONAL HEAD,NONE,NONE,NONE,NONE")
                loDataTable.DefaultView.Sort = "CSrcSPDZONALHEADCODE";
            else if (tnReportOutput == "SOURCE SPD REGIONAL MANAGER,NONE,NONE,NONE,NONE")
                loDataTable.DefaultView.Sort = "CSrcSPDREGIONALMANAGERCODE";
            else if (tnReportOutput == "SOURCE SPD CLUSTER HEAD,NONE,NONE,NONE,NONE")
                loDataTable.DefaultView.Sort = "CSrcSPDCLUSTERHEADCODE";
            else if (tnReportOutput == "SOURCE SPD AREA MANAGER,NONE,NONE,NONE,NONE")
                loDataTable.DefaultView.Sort = "CSrcSPDAREAMANAGERCODE";
            else if (tnReportOutput == "SOURCE SPD BRANCH MANAGER,NONE,NONE,NONE,NONE")
                loDataTable.DefaultView.Sort = "CSrcSPDBRANCHMANAGERCODE";
            else if (tnReportOutput == "SOURCE SPD TEAM MANAGER,NONE,NONE,NONE,NONE")
                loDataTable.DefaultView.Sort = "CSrcSPDTEAMMANAGERCODE";
            else if (tnReportOutput == "SOURCE SPD HR,NONE,NONE,NONE,NONE")
                loDataTable.DefaultView.Sort = "CSrcSPDHRCODE";
            else if (tnReportOutput == "SETTLEMENT,CLIENT,NONE,NONE,NONE")
                loDataTable.DefaultView.Sort = "csettno,oownCODE";
            else if (tnReportOutput == "HR MODULE,NONE,NONE,NONE,NONE")
                loDataTable.DefaultView.Sort = "CHRCODE";
            else if (tnReportOutput == "RESUME INVESTOR,NONE,NONE,NONE,NONE")
                loDataTable.DefaultView.Sort = "CBRANCHCODE,OOWNCODE";
            else if (tnReportOutput == "STAMP DETAILS,NONE,NONE,NONE,NONE")
                loDataTable.DefaultView.Sort = "CSCHEME";
            else if (tnReportOutput == "DRVR,NONE,NONE,NONE,NONE")
                loDataTable.DefaultView.Sort = "oownCODE,trandate";
            else if (tnReportOutput == "SETTLEMENT SCRIP CLIENT,NONE,NONE,NONE,NONE")
                loDataTable.DefaultView.Sort = "csettno,sscripcode,cownercode";
            else if (tnReportOutput == "TRANS SLIP TRAN DATE,NONE,NONE,NONE,NONE")
                loDataTable.DefaultView.Sort = "ctrnslipno,dttran_date";
            else if (tnReportOutput == "TRANDATE CLIENTNAME,NONE,NONE,NONE,NONE")
                loDataTable.DefaultView.Sort = "dttran_date,uufullname";
            else if (tnReportOutput == "EXCHANGEWISE FLOOR AVERAGE,NONE,NONE,NONE,NONE")
                loDataTable.DefaultView.Sort = "cexchange";
            else if (tnReportOutput == "GROUPING,NONE,NONE,NONE,NONE")
                loDataTable.DefaultView.Sort = "cno";
            else if (tnReportOutput == "ZONE,NONE,NONE,NONE,NONE")
                loDataTable.DefaultView.Sort = "CZONCODE";
            else if (tnReportOutput == "R,NONE,NONE,NONE,NONE")
                loDataTable.DefaultView.Sort = "CREGIONCODE";
            else if (tnReportOutput == "CLIENTWISE FIRST LAST,NONE,NONE,NONE,NONE")
                loDataTable.DefaultView.Sort = "ownercode";
            else if (tnReportOutput == "FDBR,NONE,NONE,NONE,NONE")
                loDataTable.DefaultView.Sort = "CBRANCHCODE,trandate";
            else if (tnReportOutput == "CLIENTWISE IDWISE CASH,NONE,NONE,NONE,NONE")
                loDataTable.DefaultView.Sort = "cownercode,cpaytype,cdocno,cscheme";
        }

    }
}
