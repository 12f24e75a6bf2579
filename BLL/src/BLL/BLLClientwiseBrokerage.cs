/*
 * Builds brokerage reports for one user. Rows are fetched from the data layer through
 * DALGetBrokerage, sorted through the table's DefaultView by a report option string, mapped to
 * model lists by the static Fill methods, and packed into a clsZipFile through Compressor.
 * getBrokerage returns the packed lists and also writes the sorted table as XML under the download
 * path. getDosFile sends the same kind of rows to a ledger printer and zips the printed file.
 * getBrokerageDetails, getClientlisttable and getcompanylisttable supply filter data for the
 * report screen, and every data-layer object is created with the user stored by the constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Model;
using DAL;
using WELVAVEX.DalveZo.BLL;

namespace BLL
{
    /// <summary>
    /// The only state is the user object, and each public method creates its own data-layer objects
    /// and tables. Calls therefore share nothing except that user.
    /// </summary>
    public class BLLClientwiseBrokerage
    {
        #region "Function"

        /// <summary>
        /// The user handed to every data-layer object this class creates. getDosFile also reads its
        /// FinancialYear for the printed header. In this class only the constructor assigns it.
        /// </summary>
        private modUser CurrUserObj { get; set; }

        /// <summary>
        /// The user is stored without any check. A null user is kept as is, and getDosFile would
        /// then throw NullReferenceException when it reads CurrUserObj.FinancialYear.
        /// </summary>
        public BLLClientwiseBrokerage(modUser vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Fetches brokerage rows for one report kind named by OptType, sorts them by
        /// lcReportOutput, and maps them to the matching list. It also writes the sorted table as
        /// an XML file beside the download. Only one branch runs per call, because OptType holds a
        /// single value.
        /// </summary>
        public clsZipFile getBrokerage(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, DateTime tdStartdate, DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, string tcTransactiontype, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, int tnEntirebranch, string tcBranchfilter, string lcFirmFilter, int tnEntireproduct, string tcProductfilter, string lcReportOutput, string OptType)
        {
            // In whichever branch runs, dtbrok is replaced by the data layer's table. The initial
            // empty table survives only when OptType matches no branch.
            DataTable dtbrok = new DataTable();
            // All six lists start empty rather than null, because every one of them is serialized
            // further down whether or not its branch filled it.
            List<getClientBrokerage> lstgetClientBrokerage = new List<getClientBrokerage>();
            List<getClientBrokerage> lstgetScripwiseBrokerage = new List<getClientBrokerage>();
            List<getClientBrokerage> lstgetTerminalwiseBrokerage = new List<getClientBrokerage>();
            List<getClientBrokerage> lstgetSettlementwiseBrokerage = new List<getClientBrokerage>();
            List<getClientBrokerage> lstgetDailyBrokerage = new List<getClientBrokerage>();
            // The level list uses its own model, LevelBrokSC. The other five share
            // getClientBrokerage, and each mapping fills a different subset of its fields.
            List<LevelBrokSC> lstgetLevelBreokrage = new List<LevelBrokSC>();
            string[] lcBooktype;
            // Only the part before the first '|' goes to the data layer. getDosFile also reads the
            // part after it as the printed label. A code with no '|' leaves a one-element array.
            lcBooktype = tcBooktypecode.Split('|');

            // The sorted copy is held in its own variable, so the Fill call and the XML export
            // below read the same rows in the same order.
            DataTable lodtCursor1 = new DataTable();

            // Level-wise rows have their own model and their own sort columns, so this test stands
            // apart from the if/else chain below.
            if (OptType == "getLevelwiseBrokerage")
            {
                // OptType is passed on as the data layer's report selector, so one call shape
                // returns a differently shaped table per report. Every fetch in this method passes
                // the same filters and an empty final string.
                dtbrok = new DAL.DALGetBrokerage(CurrUserObj).getBrokerage(tnEntireexchange, tcExchangecode, tnEntirebooktype, lcBooktype[0], tnStartsettlement, tnEndSettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias, tcMainstring, tcSubstring, tcTransactiontype, tnEntireZone, tcZonefilter, tnEntireregion, tcRegionfilter, tnEntirebranch, tcBranchfilter, lcFirmFilter, tnEntireproduct, tcProductfilter, OptType, "");
                if (lcReportOutput == "Voucher Type wise")
                {
                    // The sort column names must exist in the table the data layer returns for
                    // this OptType. DataView throws IndexOutOfRangeException on an unknown column.
                    // Any other lcReportOutput value keeps the data layer's row order.
                    dtbrok.DefaultView.Sort = "Vallan";
                }
                // This report shares its option labels with the client report, but maps them to
                // other columns. Here "Account wise" sorts by Level, while the client branch sorts
                // by cClientCode.
                if (lcReportOutput == "Account wise")
                {
                    dtbrok.DefaultView.Sort = "Level";

                }
                // ToTable copies the rows into a new table in the view's current sort order. The
                // Fill method then reads plain sorted rows and needs no knowledge of the sort.
                lodtCursor1 = dtbrok.DefaultView.ToTable();
                // On this path only lstgetLevelBreokrage is filled. It goes into the last slot of
                // the packed container.
                lstgetLevelBreokrage = FillLeveleBrok(lodtCursor1);

            }
            // This chain starts a fresh if, so it is tested even after the level branch ran.
            // "getLevelwiseBrokerage" matches none of its values, so at most one branch fills a
            // list.
            if (OptType == "getClientwiseBrokerage")
            {

                // The client-wise and scrip-wise branches sort on the same two columns,
                // cClientName or cClientCode, but map with different Fill methods.
                dtbrok = new DAL.DALGetBrokerage(CurrUserObj).getBrokerage(tnEntireexchange, tcExchangecode, tnEntirebooktype, lcBooktype[0], tnStartsettlement, tnEndSettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias, tcMainstring, tcSubstring, tcTransactiontype, tnEntireZone, tcZonefilter, tnEntireregion, tcRegionfilter, tnEntirebranch, tcBranchfilter, lcFirmFilter, tnEntireproduct, tcProductfilter, OptType, "");
                // Both label tests run. The labels differ, so at most one of them sets a sort.
                // With neither matched, the view keeps the data layer's row order.
                if (lcReportOutput == "Voucher Type wise")
                {
                    dtbrok.DefaultView.Sort = "cClientName";
                }
                if (lcReportOutput == "Account wise")
                {
                    dtbrok.DefaultView.Sort = "cClientCode";
                }
                lodtCursor1 = dtbrok.DefaultView.ToTable();
                // FillClientWiseBrok reads several hierarchy columns without testing for them, so
                // the table returned for this OptType must include them or mapping throws. The
                // list goes into the first slot.
                lstgetClientBrokerage = FillClientWiseBrok(lodtCursor1);

            }
            else if (OptType == "getScripwiseBrokerage")
            {
                // The scrip table is sorted by client columns, so it must contain cClientName or
                // cClientCode whenever one of those labels is chosen.
                dtbrok = new DAL.DALGetBrokerage(CurrUserObj).getBrokerage(tnEntireexchange, tcExchangecode, tnEntirebooktype, lcBooktype[0], tnStartsettlement, tnEndSettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias, tcMainstring, tcSubstring, tcTransactiontype, tnEntireZone, tcZonefilter, tnEntireregion, tcRegionfilter, tnEntirebranch, tcBranchfilter, lcFirmFilter, tnEntireproduct, tcProductfilter, OptType, "");
                if (lcReportOutput == "Voucher Type wise")
                {
                    dtbrok.DefaultView.Sort = "cClientName";
                }
                if (lcReportOutput == "Account wise")
                {
                    dtbrok.DefaultView.Sort = "cClientCode";
                }
                lodtCursor1 = dtbrok.DefaultView.ToTable();
                // Scrip rows share the getClientBrokerage model with the client list but fill only
                // code, name and amounts. They take the second slot.
                lstgetScripwiseBrokerage = FillScripWiseBrok(lodtCursor1);

            }
            else if (OptType == "getTerminalwiseBrokerage")
            {
                dtbrok = new DAL.DALGetBrokerage(CurrUserObj).getBrokerage(tnEntireexchange, tcExchangecode, tnEntirebooktype, lcBooktype[0], tnStartsettlement, tnEndSettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias, tcMainstring, tcSubstring, tcTransactiontype, tnEntireZone, tcZonefilter, tnEntireregion, tcRegionfilter, tnEntirebranch, tcBranchfilter, lcFirmFilter, tnEntireproduct, tcProductfilter, OptType, "");
                // A default sort is set first, so an unrecognised lcReportOutput still yields
                // terminal order. Each later matching test replaces it. The choices are distinct
                // strings, so at most one of them applies.
                dtbrok.DefaultView.Sort = "Sterminal";
                // The terminal pair and the brokerage pair are tested one after the other. For
                // "Brokerage Descending" the first pair matches nothing, so the default
                // "Sterminal" stands until the second pair replaces it with "nBrokerage desc".
                if (lcReportOutput == "Terminal Descending")
                {
                    dtbrok.DefaultView.Sort = "Sterminal desc";
                }
                else if (lcReportOutput == "Terminal Ascending")
                {
                    // This sets the same value as the default, so "Terminal Ascending" gives the
                    // same order as no label at all.
                    dtbrok.DefaultView.Sort = "Sterminal";
                }
                if (lcReportOutput == "Brokerage Descending")
                {
                    // A "desc" suffix in a DataView sort expression reverses the order for that
                    // column only.
                    dtbrok.DefaultView.Sort = "nBrokerage desc";
                }
                else if (lcReportOutput == "Brokerage Ascending")
                {
                    dtbrok.DefaultView.Sort = "nBrokerage";
                }
                lodtCursor1 = dtbrok.DefaultView.ToTable();
                // Terminal rows fill lstgetTerminalwiseBrokerage, the third slot of the container.
                lstgetTerminalwiseBrokerage = FillTerminalWiseBrok(lodtCursor1);
            }
            else if (OptType == "getSettlementwiseBrokerage")
            {
                dtbrok = new DAL.DALGetBrokerage(CurrUserObj).getBrokerage(tnEntireexchange, tcExchangecode, tnEntirebooktype, lcBooktype[0], tnStartsettlement, tnEndSettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias, tcMainstring, tcSubstring, tcTransactiontype, tnEntireZone, tcZonefilter, tnEntireregion, tcRegionfilter, tnEntirebranch, tcBranchfilter, lcFirmFilter, tnEntireproduct, tcProductfilter, OptType, "");
                // The default is settlement ascending. Each option pair below names a different
                // column, and only the one matching lcReportOutput replaces the default.
                dtbrok.DefaultView.Sort = "nVallan";
                // Example trace: for "Booktype Ascending" the sort starts as nVallan, the first
                // two pairs match nothing, the booktype pair sets "cBookType asc", and no later
                // pair changes it.
                if (lcReportOutput == "Settlement Descending")
                {
                    dtbrok.DefaultView.Sort = "nVallan desc";
                }
                else if (lcReportOutput == "Settlement Ascending")
                {
                    dtbrok.DefaultView.Sort = "nVallan";
                }
                if (lcReportOutput == "Exchange Descending")
                {
                    dtbrok.DefaultView.Sort = "cExchCode desc";
                }
                else if (lcReportOutput == "Exchange Ascending")
                {
                    // In a DataView sort expression, "asc" behaves the same as giving no
                    // direction, so "cExchCode asc" and "cExchCode" sort alike.
                    dtbrok.DefaultView.Sort = "cExchCode asc";
                }
                if (lcReportOutput == "Booktype Descending")
                {
                    dtbrok.DefaultView.Sort = "cBookType desc";
                }
                else if (lcReportOutput == "Booktype Ascending")
                {
                    dtbrok.DefaultView.Sort = "cBookType asc";
                }
                if (lcReportOutput == "Brokerage Descending")
                {
                    dtbrok.DefaultView.Sort = "nBrokerage desc";
                }
                else if (lcReportOutput == "Brokerage Ascending")
                {
                    dtbrok.DefaultView.Sort = "nBrokerage";
                }
                // Normal and delivery brokerage are separate columns, nNormalBrok and
                // nDeliveryBrok, and each is also mapped into its own field by the Fill method.
                if (lcReportOutput == "Normal Brokerage Descending")
                {
                    dtbrok.DefaultView.Sort = "nNormalBrok desc";
                }
                else if (lcReportOutput == "Normal Brokerage Ascending")
                {
                    dtbrok.DefaultView.Sort = "nNormalBrok";
                }
                if (lcReportOutput == "Delivery Brokerage Descending")
                {
                    dtbrok.DefaultView.Sort = "nDeliveryBrok desc";
                }
                else if (lcReportOutput == "Delivery Brokerage Ascending")
                {
                    dtbrok.DefaultView.Sort = "nDeliveryBrok";
                }
                lodtCursor1 = dtbrok.DefaultView.ToTable();
                // The settlement mapping is the only one that reads its key, nVallan, as an
                // integer. It fills the fourth slot.
                lstgetSettlementwiseBrokerage = FillSettlementWiseBrok(lodtCursor1);
            }
            else if (OptType == "getDailywiseBrokerage")
            {
                dtbrok = new DAL.DALGetBrokerage(CurrUserObj).getBrokerage(tnEntireexchange, tcExchangecode, tnEntirebooktype, lcBooktype[0], tnStartsettlement, tnEndSettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias, tcMainstring, tcSubstring, tcTransactiontype, tnEntireZone, tcZonefilter, tnEntireregion, tcRegionfilter, tnEntirebranch, tcBranchfilter, lcFirmFilter, tnEntireproduct, tcProductfilter, OptType, "");
                // The default is date ascending. "Brokerage ..." options replace it with a
                // brokerage sort.
                dtbrok.DefaultView.Sort = "dTrdate";
                // Labels from the settlement or terminal reports match nothing here, so they leave
                // the date default in place.
                if (lcReportOutput == "Date Descending")
                {
                    dtbrok.DefaultView.Sort = "dTrdate desc";
                }
                else if (lcReportOutput == "Date Ascending")
                {
                    dtbrok.DefaultView.Sort = "dTrdate";
                }
                // A "Brokerage ..." label is tested after the date pair and replaces whatever sort
                // that pair or the default set.
                if (lcReportOutput == "Brokerage Descending")
                {
                    dtbrok.DefaultView.Sort = "nBrokerage desc";
                }
                else if (lcReportOutput == "Brokerage Ascending")
                {
                    dtbrok.DefaultView.Sort = "nBrokerage";
                }
                lodtCursor1 = dtbrok.DefaultView.ToTable();
                // The sort above already names dTrdate. A table without that column therefore
                // fails when Sort is assigned, before FillDailyWiseBrok is reached. Daily rows
                // take the fifth slot.
                lstgetDailyBrokerage = FillDailyWiseBrok(lodtCursor1);

            }
            // This empty list is replaced on the next statement by the container that
            // AddCollection returns.
            List<ListContainer> lstlistContainer = new List<ListContainer>();
            // The six serialized lists are packed in a fixed order: client, scrip, terminal,
            // settlement, daily, level. The receiver can only tell them apart by position, so that
            // order must not change. All six are always packed. Those the chosen OptType did not
            // fill go out as empty lists, which keeps every slot present.
            lstlistContainer = Compressor.AddCollection(new byte[][] { Compressor.ExeByte<List<getClientBrokerage>>(lstgetClientBrokerage),   Compressor.ExeByte<List<getClientBrokerage>>(lstgetScripwiseBrokerage),
                                                                                                                                                        Compressor.ExeByte<List<getClientBrokerage>>(lstgetTerminalwiseBrokerage),
                                                                                                                                                        Compressor.ExeByte<List<getClientBrokerage>>(lstgetSettlementwiseBrokerage),
                                                                                                                                                        Compressor.ExeByte<List<getClientBrokerage>>(lstgetDailyBrokerage),
                                                                                                                                                        Compressor.ExeByte<List<LevelBrokSC>>(lstgetLevelBreokrage)});


            // This instance is also replaced, by the result of Execute. That result is what the
            // caller receives, and its ZipName also names the XML export.
            clsZipFile obj = new clsZipFile();
            // Execute receives the container holding all six packed lists. The clsZipFile it
            // returns carries the ZipName that the XML file name is derived from.
            obj = Compressor.Execute<List<ListContainer>>(lstlistContainer);
            // This is the sorted table of whichever branch ran. If OptType matched no branch, it
            // is still the empty table from the start of the method, and an empty XML file with
            // only the table name is written.
            lodtCursor1.TableName = "xsdBrokerageLedger";
            // The XML file takes the zip's name up to its first '.', so "abc.zip" becomes
            // "abc.xml". If ZipName has no '.', IndexOf returns -1 and Remove throws
            // ArgumentOutOfRangeException. The schema is written with the data so the file can be
            // read back with its column types.
            lodtCursor1.WriteXml(bllBase.getDownloadPath() + obj.ZipName.Remove(obj.ZipName.IndexOf('.')) + ".xml", XmlWriteMode.WriteSchema);
            // The caller gets only the zip description. The XML file is written under the download
            // path as a side effect.
            return obj;



        }

        /// <summary>
        /// Rounds to two decimals by formatting with "0.00" and parsing back, so 10.126 becomes
        /// "10.13" and then 10.13. The result is always two places, whatever Digit holds.
        /// </summary>
        public static double FormatNumber(double value, int Digit)
        {
            // Trailing zeros are not kept in the double. For example 2.5 formats as "2.50" and
            // comes back as 2.5. ToString with "0.00" formats in the current culture, so a culture
            // with a comma separator gives "2,50", and the value round-trips only if
            // bllBase.Double reads that same form.
            return bllBase.Double(value.ToString("0.00"));
        }
        /// <summary>
        /// Maps client-wise rows. The amount and name columns are tested with Columns.Contains
        /// because the data layer's column set varies. A missing amount becomes 0 and a missing
        /// name becomes "". The hierarchy code columns from CDEALERCODE to CBRANCHCODE are read
        /// with no test, so a table without any one of them throws ArgumentException.
        /// </summary>
        public static List<getClientBrokerage> FillClientWiseBrok(DataTable loDataTable)
        {

            // The query replaces this list. An empty table gives an empty list, not null.
            List<getClientBrokerage> items = new List<getClientBrokerage>();


            // There is no catch, and the finally block is empty. An exception from a missing
            // column or a failed conversion therefore reaches getBrokerage's caller unchanged.
            try
            {
                // Each row becomes one getClientBrokerage, in row order. Columns.Contains is
                // evaluated again for every row, but its answer depends only on the table, so
                // every row takes the same branch for each field.
                items = (from DataRow dr in loDataTable.Rows
                         select new getClientBrokerage()
                         {
                             // Codes and names here keep their surrounding spaces through
                             // StringWithoutTrim, unlike the other string fields, which go through
                             // bllBase.String.
                             AccountCode = loDataTable.Columns.Contains("cClientCode") ? bllBase.StringWithoutTrim(dr["cClientCode"]) : "",
                             AccountName = loDataTable.Columns.Contains("cClientName") ? bllBase.StringWithoutTrim(dr["cClientName"]) : "",
                             NorBrok = loDataTable.Columns.Contains("nNormalBrok") ? FormatNumber(bllBase.Double(dr["nNormalBrok"]), 2) : 0,
                             Nnorrefund = loDataTable.Columns.Contains("NetNBrokerage") ? FormatNumber(bllBase.Double(dr["NetNBrokerage"]), 2) : 0,
                             DelBrok = loDataTable.Columns.Contains("nDeliveryBrok") ? FormatNumber(bllBase.Double(dr["nDeliveryBrok"]), 2) : 0,
                             Ndelrefund = loDataTable.Columns.Contains("NetdBrokerage") ? FormatNumber(bllBase.Double(dr["NetdBrokerage"]), 2) : 0,
                             FutBrok = loDataTable.Columns.Contains("nFutBrok") ? FormatNumber(bllBase.Double(dr["nFutBrok"]), 2) : 0,
                             Nfutrefund = loDataTable.Columns.Contains("NetFBrokerage") ? FormatNumber(bllBase.Double(dr["NetFBrokerage"]), 2) : 0,
                             OptBrok = loDataTable.Columns.Contains("nOptBrok") ? FormatNumber(bllBase.Double(dr["nOptBrok"]), 2) : 0,
                             Noptrefund = loDataTable.Columns.Contains("NetOBrokerage") ? FormatNumber(bllBase.Double(dr["NetOBrokerage"]), 2) : 0,
                             Brokerage = loDataTable.Columns.Contains("nBrokerage") ? FormatNumber(bllBase.Double(dr["nBrokerage"]), 2) : 0,
                             Refund = loDataTable.Columns.Contains("nRefund") ? FormatNumber(bllBase.Double(dr["nRefund"]), 2) : 0,
                             BalanceBrok = loDataTable.Columns.Contains("nBalbrok") ? FormatNumber(bllBase.Double(dr["nBalbrok"]), 2) : 0,
                             InclTax = loDataTable.Columns.Contains("ninclTax") ? FormatNumber(bllBase.Double(dr["ninclTax"]), 2) : 0,
                             FamilyCode = bllBase.String(dr["cFamily"]),
                             SubCode = bllBase.String(dr["CSUBFAMILY"]),
                             SubFamily = bllBase.String(dr["CGROUPCODE"]),
                             CtermCode = bllBase.String(dr["cTermCode"]),
                             CDealerCode = bllBase.String(dr["CDEALERCODE"]),
                             Teamleadercode = bllBase.String(dr["CTEAMLEADER"]),
                             IntroCode = bllBase.String(dr["CINTRODUCERCODE"]),
                             RelationshipCode = bllBase.String(dr["CRELATIONSHIPCODE"]),
                             BranchCode = bllBase.String(dr["CBRANCHCODE"]),
                             RegionCode = loDataTable.Columns.Contains("CROCODE") ? bllBase.String(dr["CROCODE"]) : "",
                             RegionName = loDataTable.Columns.Contains("CRONAME") ? bllBase.String(dr["CRONAME"]) : "",
                             ZonalCode = loDataTable.Columns.Contains("CZOCODE") ? bllBase.String(dr["CZOCODE"]) : "",
                             ZonalName = loDataTable.Columns.Contains("CZONAME") ? bllBase.String(dr["CZONAME"]) : "",
                             BranchName = loDataTable.Columns.Contains("CBRANCHNAME") ? bllBase.String(dr["CBRANCHNAME"]) : "",
                             CexchLevel = loDataTable.Columns.Contains("CEXCHCODE") ? bllBase.String(dr["CEXCHCODE"]) : "",


                             Cfamilyname = loDataTable.Columns.Contains("cFamilyname") ? bllBase.String(dr["cFamilyname"]) : "",
                             Csubfamilyname = loDataTable.Columns.Contains("CSubfamilyname") ? bllBase.String(dr["CSubfamilyname"]) : "",
                             Cdealername = loDataTable.Columns.Contains("CDealername") ? bllBase.String(dr["CDealername"]) : "",
                             Cteamleadername = loDataTable.Columns.Contains("CTeamleadername") ? bllBase.String(dr["CTeamleadername"]) : "",
                             Cintroducername = loDataTable.Columns.Contains("CIntroducername") ? bllBase.String(dr["CIntroducername"]) : "",
                             Crelationshipname = loDataTable.Columns.Contains("CRelationshipname") ? bllBase.String(dr["CRelationshipname"]) : "",
                             Cnationalheadcode = loDataTable.Columns.Contains("CNationalheadCode") ? bllBase.String(dr["CNationalheadCode"]) : "",
                             Cnationalheadname = loDataTable.Columns.Contains("CNationalheadName") ? bllBase.String(dr["CNationalheadName"]) : "",
                             Cregionalheadcode = loDataTable.Columns.Contains("CRegionalheadCode") ? bllBase.String(dr["CRegionalheadCode"]) : "",
                             Cregionalheadname = loDataTable.Columns.Contains("CRegionalheadName") ? bllBase.String(dr["CRegionalheadName"]) : "",
                             Cregionalmanagercode = loDataTable.Columns.Contains("cRegionalmanagerCode") ? bllBase.String(dr["cRegionalmanagerCode"]) : "",
                             Cregionalmanagername = loDataTable.Columns.Contains("cRegionalmanagerName") ? bllBase.String(dr["cRegionalmanagerName"]) : "",
                             Careamanagercode = loDataTable.Columns.Contains("cAreamanagerCode") ? bllBase.String(dr["cAreamanagerCode"]) : "",
                             Careamanagername = loDataTable.Columns.Contains("cAreamanagerName") ? bllBase.String(dr["cAreamanagerName"]) : "",
                             Cbranchmanagercode = loDataTable.Columns.Contains("cBranchmanagerCode") ? bllBase.String(dr["cBranchmanagerCode"]) : "",
                             Cbranchmanagername = loDataTable.Columns.Contains("cBranchmanagerName") ? bllBase.String(dr["cBranchmanagerName"]) : "",
                             Cclusterheadcode = loDataTable.Columns.Contains("cClusterheadCode") ? bllBase.String(dr["cClusterheadCode"]) : "",
                             Cclusterheadname = loDataTable.Columns.Contains("cClusterheadName") ? bllBase.String(dr["cClusterheadName"]) : "",
                             Cteammanagercode = loDataTable.Columns.Contains("cTeammanagerCode") ? bllBase.String(dr["cTeammanagerCode"]) : "",
                             Cteammanagername = loDataTable.Columns.Contains("cTeammanagerName") ? bllBase.String(dr["cTeammanagerName"]) : "",

                         }).ToList();
            }
            finally
            {
            }
            // The list keeps the table's row order, which is the sort the caller set on the view.
            // getBrokerage puts it in the first container slot.
            return items;
        }

        /// <summary>
        /// Maps level-wise rows. Unlike the other Fill methods, amounts are passed through
        /// unrounded. Every column is optional: a missing amount is 0 and a missing string is "".
        /// </summary>
        public static List<LevelBrokSC> FillLeveleBrok(DataTable loDataTable)
        {
            // The query result replaces this list, so an empty table yields an empty list.
            List<LevelBrokSC> items = new List<LevelBrokSC>();

            // Some column names differ only in case from those in the other mappings, such as
            // nNormalbrok against nNormalBrok. DataTable name lookup ignores case when only one
            // column matches, so both spellings find the same column.
            items = (from DataRow dr in loDataTable.Rows
                     select new LevelBrokSC()
                     {
                         // Six of the name fields further down add ?? "" after bllBase.String, so
                         // a null from it still becomes an empty string. The other string fields
                         // take whatever bllBase.String returns.
                         Cclientcode = loDataTable.Columns.Contains("cClientCode") ? bllBase.String(dr["cClientCode"]) : "",
                         Cclientname = loDataTable.Columns.Contains("Cclientname") ? bllBase.String(dr["Cclientname"]) : "",
                         Cexchcode = loDataTable.Columns.Contains("CEXCHCODE") ? bllBase.String(dr["CEXCHCODE"]) : "",
                         Cbranchcode = loDataTable.Columns.Contains("CBRANCHCODE") ? bllBase.String(dr["CBRANCHCODE"]) : "",
                         Ctermcode = loDataTable.Columns.Contains("CTERMCODE") ? bllBase.String(dr["CTERMCODE"]) : "",
                         Cfamily = loDataTable.Columns.Contains("cFamily") ? bllBase.String(dr["cFamily"]) : "",
                         Cmainsubcode = loDataTable.Columns.Contains("CMAINSUBCODE") ? bllBase.String(dr["CMAINSUBCODE"]) : "",
                         Csubfamily = loDataTable.Columns.Contains("CSUBFAMILY") ? bllBase.String(dr["CSUBFAMILY"]) : "",
                         Cdealercode = loDataTable.Columns.Contains("CDEALERCODE") ? bllBase.String(dr["CDEALERCODE"]) : "",
                         Cteamleader = loDataTable.Columns.Contains("CTEAMLEADER") ? bllBase.String(dr["CTEAMLEADER"]) : "",
                         Cintroducercode = loDataTable.Columns.Contains("CINTRODUCERCODE") ? bllBase.String(dr["CINTRODUCERCODE"]) : "",
                         Crelationshipcode = loDataTable.Columns.Contains("CRELATIONSHIPCODE") ? bllBase.String(dr["CRELATIONSHIPCODE"]) : "",
                         Cbranchname = loDataTable.Columns.Contains("cBranchname") ? bllBase.String(dr["cBranchname"]) : "",
                         Crocode = loDataTable.Columns.Contains("CROCODE") ? bllBase.String(dr["CROCODE"]) : "",
                         Croname = loDataTable.Columns.Contains("CRONAME") ? bllBase.String(dr["CRONAME"]) : "",
                         Czocode = loDataTable.Columns.Contains("CZOCODE") ? bllBase.String(dr["CZOCODE"]) : "",
                         Czoname = loDataTable.Columns.Contains("CZONAME") ? bllBase.String(dr["CZONAME"]) : "",
                         Nnormalbrok = loDataTable.Columns.Contains("nNormalbrok") ? bllBase.Double(dr["nNormalbrok"]) : 0,
                         Nnormalrefund = loDataTable.Columns.Contains("nNormalRefund") ? bllBase.Double(dr["nNormalRefund"]) : 0,
                         Ndeliverybrok = loDataTable.Columns.Contains("nDeliverybrok") ? bllBase.Double(dr["nDeliverybrok"]) : 0,
                         Ndelrefund = loDataTable.Columns.Contains("nDelrefund") ? bllBase.Double(dr["nDelrefund"]) : 0,
                         Nfutbrok = loDataTable.Columns.Contains("nFutbrok") ? bllBase.Double(dr["nFutbrok"]) : 0,
                         Nfutrefund = loDataTable.Columns.Contains("nFutrefund") ? bllBase.Double(dr["nFutrefund"]) : 0,
                         Noptbrok = loDataTable.Columns.Contains("nOptbrok") ? bllBase.Double(dr["nOptbrok"]) : 0,
                         Noptrefund = loDataTable.Columns.Contains("nOptrefund") ? bllBase.Double(dr["nOptrefund"]) : 0,
                         Ncurrfutbrok = loDataTable.Columns.Contains("nCurrfutbrok") ? bllBase.Double(dr["nCurrfutbrok"]) : 0,
                         Ncurrfutrefund = loDataTable.Columns.Contains("nCurrfutrefund") ? bllBase.Double(dr["nCurrfutrefund"]) : 0,
                         Ncurroptbrok = loDataTable.Columns.Contains("nCurroptbrok") ? bllBase.Double(dr["nCurroptbrok"]) : 0,
                         Ncurroptrefund = loDataTable.Columns.Contains("nCurroptrefund") ? bllBase.Double(dr["nCurroptrefund"]) : 0,
                         Ngrossbrok = loDataTable.Columns.Contains("nGrossbrok") ? bllBase.Double(dr["nGrossbrok"]) : 0,
                         Nlevel1Subbrok = loDataTable.Columns.Contains("nLevel1Subbrok") ? bllBase.Double(dr["nLevel1Subbrok"]) : 0,
                         Nlevel2Subbrok = loDataTable.Columns.Contains("nLevel2Subbrok") ? bllBase.Double(dr["nLevel2Subbrok"]) : 0,
                         Nlevel3Subbrok = loDataTable.Columns.Contains("nLevel3Subbrok") ? bllBase.Double(dr["nLevel3Subbrok"]) : 0,
                         Nlevel4Subbrok = loDataTable.Columns.Contains("nLevel4Subbrok") ? bllBase.Double(dr["nLevel4Subbrok"]) : 0,
                         Ntotalsubbrokerage = loDataTable.Columns.Contains("nTotalsubbrokerage") ? bllBase.Double(dr["nTotalsubbrokerage"]) : 0,
                         Nnetbrokerage = loDataTable.Columns.Contains("nNetbrokerage") ? bllBase.Double(dr["nNetbrokerage"]) : 0,
                         Cfamilyname = loDataTable.Columns.Contains("CFamilyname") ? bllBase.String(dr["CFamilyname"]) ?? "" : "",
                         Csubfamilyname = loDataTable.Columns.Contains("CSubfamilyname") ? bllBase.String(dr["CSubfamilyname"]) ?? "" : "",
                         Cteamleadername = loDataTable.Columns.Contains("CTeamleadername") ? bllBase.String(dr["CTeamleadername"]) ?? "" : "",
                         Cintroducername = loDataTable.Columns.Contains("CIntroducername") ? bllBase.String(dr["CIntroducername"]) ?? "" : "",
                         Crelationshipname = loDataTable.Columns.Contains("CRelationshipname") ? bllBase.String(dr["CRelationshipname"]) ?? "" : "",
                         Cdealername = loDataTable.Columns.Contains("Cdealername") ? bllBase.String(dr["Cdealername"]) ?? "" : "",

                         Cnationalheadcode = loDataTable.Columns.Contains("CNationalheadCode") ? bllBase.String(dr["CNationalheadCode"]) : "",
                         Cnationalheadname = loDataTable.Columns.Contains("CNationalheadName") ? bllBase.String(dr["CNationalheadName"]) : "",
                         Cregionalheadcode = loDataTable.Columns.Contains("CRegionalheadCode") ? bllBase.String(dr["CRegionalheadCode"]) : "",
                         Cregionalheadname = loDataTable.Columns.Contains("CRegionalheadName") ? bllBase.String(dr["CRegionalheadName"]) : "",
                         Cregionalmanagercode = loDataTable.Columns.Contains("cRegionalmanagerCode") ? bllBase.String(dr["cRegionalmanagerCode"]) : "",
                         Cregionalmanagername = loDataTable.Columns.Contains("cRegionalmanagerName") ? bllBase.String(dr["cRegionalmanagerName"]) : "",
                         Careamanagercode = loDataTable.Columns.Contains("cAreamanagerCode") ? bllBase.String(dr["cAreamanagerCode"]) : "",
                         Careamanagername = loDataTable.Columns.Contains("cAreamanagerName") ? bllBase.String(dr["cAreamanagerName"]) : "",
                         Cbranchmanagercode = loDataTable.Columns.Contains("cBranchmanagerCode") ? bllBase.String(dr["cBranchmanagerCode"]) : "",
                         Cbranchmanagername = loDataTable.Columns.Contains("cBranchmanagerName") ? bllBase.String(dr["cBranchmanagerName"]) : "",
                         Cclusterheadcode = loDataTable.Columns.Contains("cClusterheadCode") ? bllBase.String(dr["cClusterheadCode"]) : "",
                         Cclusterheadname = loDataTable.Columns.Contains("cClusterheadName") ? bllBase.String(dr["cClusterheadName"]) : "",
                         Cteammanagercode = loDataTable.Columns.Contains("cTeammanagerCode") ? bllBase.String(dr["cTeammanagerCode"]) : "",
                         Cteammanagername = loDataTable.Columns.Contains("cTeammanagerName") ? bllBase.String(dr["cTeammanagerName"]) : "",


                     }).ToList();

            // The level list is stored in the last of the six container slots.
            return items;
        }

        /// <summary>
        /// Scrip-wise rows carry only client code, name and the rounded amounts. Every column is
        /// optional, so an unexpected table yields rows of zeros and blanks rather than an error.
        /// </summary>
        public static List<getClientBrokerage> FillScripWiseBrok(DataTable loDataTable)
        {

            // The query result replaces this list, so an empty table gives an empty list.
            List<getClientBrokerage> items = new List<getClientBrokerage>();

            items = (from DataRow dr in loDataTable.Rows
                     select new getClientBrokerage()
                     {
                         // Unlike FillClientWiseBrok, code and name go through bllBase.String
                         // here, not StringWithoutTrim. The same client code may therefore arrive
                         // differently in the two lists.
                         AccountCode = loDataTable.Columns.Contains("cClientCode") ? bllBase.String(dr["cClientCode"]) : "",
                         AccountName = loDataTable.Columns.Contains("cClientName") ? bllBase.String(dr["cClientName"]) : "",
                         NorBrok = loDataTable.Columns.Contains("nNormalBrok") ? FormatNumber(bllBase.Double(dr["nNormalBrok"]), 2) : 0,
                         Nnorrefund = loDataTable.Columns.Contains("NetNBrokerage") ? FormatNumber(bllBase.Double(dr["NetNBrokerage"]), 2) : 0,
                         DelBrok = loDataTable.Columns.Contains("nDeliveryBrok") ? FormatNumber(bllBase.Double(dr["nDeliveryBrok"]), 2) : 0,
                         Ndelrefund = loDataTable.Columns.Contains("NetdBrokerage") ? FormatNumber(bllBase.Double(dr["NetdBrokerage"]), 2) : 0,
                         FutBrok = loDataTable.Columns.Contains("nFutBrok") ? FormatNumber(bllBase.Double(dr["nFutBrok"]), 2) : 0,
                         Nfutrefund = loDataTable.Columns.Contains("NetFBrokerage") ? FormatNumber(bllBase.Double(dr["NetFBrokerage"]), 2) : 0,
                         OptBrok = loDataTable.Columns.Contains("nOptBrok") ? FormatNumber(bllBase.Double(dr["nOptBrok"]), 2) : 0,
                         Noptrefund = loDataTable.Columns.Contains("NetOBrokerage") ? FormatNumber(bllBase.Double(dr["NetOBrokerage"]), 2) : 0,
                         Brokerage = loDataTable.Columns.Contains("nBrokerage") ? FormatNumber(bllBase.Double(dr["nBrokerage"]), 2) : 0,
                         Refund = loDataTable.Columns.Contains("nRefund") ? FormatNumber(bllBase.Double(dr["nRefund"]), 2) : 0,
                         BalanceBrok = loDataTable.Columns.Contains("nBalbrok") ? FormatNumber(bllBase.Double(dr["nBalbrok"]), 2) : 0,
                         InclTax = loDataTable.Columns.Contains("ninclTax") ? FormatNumber(bllBase.Double(dr["ninclTax"]), 2) : 0,

                     }).ToList();

            // Returned in the view's sort order. getBrokerage stores it in the second slot.
            return items;
        }

        /// <summary>
        /// Terminal-wise rows carry the terminal plus the rounded amounts. Missing columns fall
        /// back to "" or 0.
        /// </summary>
        public static List<getClientBrokerage> FillTerminalWiseBrok(DataTable loDataTable)
        {

            // The query result replaces this list, and an empty table gives an empty list.
            List<getClientBrokerage> items = new List<getClientBrokerage>();

            items = (from DataRow dr in loDataTable.Rows
                     select new getClientBrokerage()
                     {
                         // Sterminal is the column getBrokerage sorts on for this report. Apart
                         // from the terminal field, every amount field matches the other
                         // getClientBrokerage mappings one for one.
                         STerminal = loDataTable.Columns.Contains("Sterminal") ? bllBase.String(dr["Sterminal"]) : "",
                         NorBrok = loDataTable.Columns.Contains("nNormalBrok") ? FormatNumber(bllBase.Double(dr["nNormalBrok"]), 2) : 0,
                         Nnorrefund = loDataTable.Columns.Contains("NetNBrokerage") ? FormatNumber(bllBase.Double(dr["NetNBrokerage"]), 2) : 0,
                         DelBrok = loDataTable.Columns.Contains("nDeliveryBrok") ? FormatNumber(bllBase.Double(dr["nDeliveryBrok"]), 2) : 0,
                         Ndelrefund = loDataTable.Columns.Contains("NetdBrokerage") ? FormatNumber(bllBase.Double(dr["NetdBrokerage"]), 2) : 0,
                         FutBrok = loDataTable.Columns.Contains("nFutBrok") ? FormatNumber(bllBase.Double(dr["nFutBrok"]), 2) : 0,
                         Nfutrefund = loDataTable.Columns.Contains("NetFBrokerage") ? FormatNumber(bllBase.Double(dr["NetFBrokerage"]), 2) : 0,
                         OptBrok = loDataTable.Columns.Contains("nOptBrok") ? FormatNumber(bllBase.Double(dr["nOptBrok"]), 2) : 0,
                         Noptrefund = loDataTable.Columns.Contains("NetOBrokerage") ? FormatNumber(bllBase.Double(dr["NetOBrokerage"]), 2) : 0,
                         Brokerage = loDataTable.Columns.Contains("nBrokerage") ? FormatNumber(bllBase.Double(dr["nBrokerage"]), 2) : 0,
                         Refund = loDataTable.Columns.Contains("nRefund") ? FormatNumber(bllBase.Double(dr["nRefund"]), 2) : 0,
                         BalanceBrok = loDataTable.Columns.Contains("nBalbrok") ? FormatNumber(bllBase.Double(dr["nBalbrok"]), 2) : 0,
                         InclTax = loDataTable.Columns.Contains("ninclTax") ? FormatNumber(bllBase.Double(dr["ninclTax"]), 2) : 0,

                     }).ToList();
            // The list keeps the row order of the table it was built from, so the sort the caller
            // set on the view is what the returned order follows.
            return items;
        }

        /// <summary>
        /// Settlement-wise rows add settlement number, exchange, group and book type to the
        /// amounts. A missing nVallan becomes 0.
        /// </summary>
        public static List<getClientBrokerage> FillSettlementWiseBrok(DataTable loDataTable)
        {

            // The query result replaces this list, and an empty table gives an empty list.
            List<getClientBrokerage> items = new List<getClientBrokerage>();

            items = (from DataRow dr in loDataTable.Rows
                     select new getClientBrokerage()
                     {
                         // NVallan is read through bllBase.Int32, while exchange, Egroup and book
                         // type are read as strings. The same columns serve as sort keys upstream,
                         // so the list arrives ordered by one of them.
                         NVallan = loDataTable.Columns.Contains("nVallan") ? bllBase.Int32(dr["nVallan"]) : 0,
                         ExchCode = loDataTable.Columns.Contains("cExchCode") ? bllBase.String(dr["cExchCode"]) : "",
                         Egroup = loDataTable.Columns.Contains("Egroup") ? bllBase.String(dr["Egroup"]) : "",
                         BookType = loDataTable.Columns.Contains("cBookType") ? bllBase.String(dr["cBookType"]) : "",
                         NorBrok = loDataTable.Columns.Contains("nNormalBrok") ? FormatNumber(bllBase.Double(dr["nNormalBrok"]), 2) : 0,
                         Nnorrefund = loDataTable.Columns.Contains("NetNBrokerage") ? FormatNumber(bllBase.Double(dr["NetNBrokerage"]), 2) : 0,
                         DelBrok = loDataTable.Columns.Contains("nDeliveryBrok") ? FormatNumber(bllBase.Double(dr["nDeliveryBrok"]), 2) : 0,
                         Ndelrefund = loDataTable.Columns.Contains("NetdBrokerage") ? FormatNumber(bllBase.Double(dr["NetdBrokerage"]), 2) : 0,
                         FutBrok = loDataTable.Columns.Contains("nFutBrok") ? FormatNumber(bllBase.Double(dr["nFutBrok"]), 2) : 0,
                         Nfutrefund = loDataTable.Columns.Contains("NetFBrokerage") ? FormatNumber(bllBase.Double(dr["NetFBrokerage"]), 2) : 0,
                         OptBrok = loDataTable.Columns.Contains("nOptBrok") ? FormatNumber(bllBase.Double(dr["nOptBrok"]), 2) : 0,
                         Noptrefund = loDataTable.Columns.Contains("NetOBrokerage") ? FormatNumber(bllBase.Double(dr["NetOBrokerage"]), 2) : 0,
                         Brokerage = loDataTable.Columns.Contains("nBrokerage") ? FormatNumber(bllBase.Double(dr["nBrokerage"]), 2) : 0,
                         Refund = loDataTable.Columns.Contains("nRefund") ? FormatNumber(bllBase.Double(dr["nRefund"]), 2) : 0,
                         BalanceBrok = loDataTable.Columns.Contains("nBalbrok") ? FormatNumber(bllBase.Double(dr["nBalbrok"]), 2) : 0,
                         InclTax = loDataTable.Columns.Contains("ninclTax") ? FormatNumber(bllBase.Double(dr["ninclTax"]), 2) : 0,

                     }).ToList();

            // Returned in the sorted order. getBrokerage stores it in the fourth slot.
            return items;
        }

        /// <summary>
        /// Daily rows require dTrdate. It is read with no column test, so a table without it throws
        /// ArgumentException. The amounts stay optional.
        /// </summary>
        public static List<getClientBrokerage> FillDailyWiseBrok(DataTable loDataTable)
        {

            // The query result replaces this list, and an empty table gives an empty list.
            List<getClientBrokerage> items = new List<getClientBrokerage>();

            // Apart from dTrdate, each field falls back to 0 when its column is absent. A missing
            // dTrdate, by contrast, throws for the first row.
            items = (from DataRow dr in loDataTable.Rows
                     select new getClientBrokerage()
                     {
                         // dTrdate is the one column this mapping requires, as the method comment
                         // explains.
                         TxnDate = bllBase.DateTime(dr["dTrdate"]),
                         NorBrok = loDataTable.Columns.Contains("nNormalBrok") ? FormatNumber(bllBase.Double(dr["nNormalBrok"]), 2) : 0,
                         Nnorrefund = loDataTable.Columns.Contains("NetNBrokerage") ? FormatNumber(bllBase.Double(dr["NetNBrokerage"]), 2) : 0,
                         DelBrok = loDataTable.Columns.Contains("nDeliveryBrok") ? FormatNumber(bllBase.Double(dr["nDeliveryBrok"]), 2) : 0,
                         Ndelrefund = loDataTable.Columns.Contains("NetdBrokerage") ? FormatNumber(bllBase.Double(dr["NetdBrokerage"]), 2) : 0,
                         FutBrok = loDataTable.Columns.Contains("nFutBrok") ? FormatNumber(bllBase.Double(dr["nFutBrok"]), 2) : 0,
                         Nfutrefund = loDataTable.Columns.Contains("NetFBrokerage") ? FormatNumber(bllBase.Double(dr["NetFBrokerage"]), 2) : 0,
                         OptBrok = loDataTable.Columns.Contains("nOptBrok") ? FormatNumber(bllBase.Double(dr["nOptBrok"]), 2) : 0,
                         Noptrefund = loDataTable.Columns.Contains("NetOBrokerage") ? FormatNumber(bllBase.Double(dr["NetOBrokerage"]), 2) : 0,
                         Brokerage = loDataTable.Columns.Contains("nBrokerage") ? FormatNumber(bllBase.Double(dr["nBrokerage"]), 2) : 0,
                         Refund = loDataTable.Columns.Contains("nRefund") ? FormatNumber(bllBase.Double(dr["nRefund"]), 2) : 0,
                         BalanceBrok = loDataTable.Columns.Contains("nBalbrok") ? FormatNumber(bllBase.Double(dr["nBalbrok"]), 2) : 0,
                         InclTax = loDataTable.Columns.Contains("ninclTax") ? FormatNumber(bllBase.Double(dr["ninclTax"]), 2) : 0,

                     }).ToList();

            // Returned in date or brokerage order, as set upstream. getBrokerage stores it in the
            // fifth slot.
            return items;
        }

        /// <summary>
        /// Supplies the filter lists for the report screen: exchanges, book types, products, firms,
        /// branches, regions and zones. They are packed in that order, and the receiver relies on
        /// the position of each list.
        /// </summary>
        public clsZipFile getBrokerageDetails()
        {
            // Datatable1 is reused for each single-table master below. Each result is mapped
            // before the next request overwrites the variable, so the map-then-fetch order must be
            // kept.
            DataTable Datatable1 = null;

            // The exchange request is the only one here that returns a DataSet instead of a single
            // table.
            DataSet Dataset1 = null;
            bllCommon _objBllcommon = new bllCommon();
            // This value goes as the first argument of the exchange, product, region and zone
            // requests.
            int tnAngleselection = 2;
            // tiConid stays 0 for every request made in this method.
            int tiConid = 0;
            Dataset1 = new DAL.dalLDClassLibrary(CurrUserObj).GetExchangeDetails(tiConid, tnAngleselection);

            // GetExchangeDetails returns exchanges in table 0 and book types in table 1. Both
            // tables must be present, or the indexer throws.
            List<ExchangeMaster> lstExchange = bllCommon.FillgetExchangemasterSC(Dataset1.Tables[0]);
            // This mapping reads table 1 of the same DataSet as the exchange list, so the DataSet
            // must hold at least two tables.
            List<Booktype> lstBooktype = bllCommon.FillBooktypeSC(Dataset1.Tables[1]);

            // The product, region and zone requests each pass three empty strings after the two
            // numbers.
            Datatable1 = new DAL.dalLDClassLibrary(CurrUserObj).GetProductMaster(tnAngleselection, tiConid, "", "", "");
            List<ProductMaster> lstProductmaster = bllCommon.FillGetProductMasterSC(Datatable1);

            // The firm master is requested with no arguments, so every caller gets the same firm
            // list.
            Datatable1 = new DAL.dalLDClassLibrary(CurrUserObj).GetFirmMaster();
            List<FirmMasterEntity> lstFirmmaster = bllCommon.FillGetFirmMasterSC(Datatable1);

            // The branch list is requested with 1 in the first argument, where the other masters
            // get tnAngleselection.
            Datatable1 = new DAL.dalLDClassLibrary(CurrUserObj).GetBranchMaster(1, tiConid, "", "", "", "");
            // This mapping must run before Datatable1 is replaced by the region request.
            List<GetBranchMaster> lstBranch = bllCommon.FillGetBranchMasterSC(Datatable1);

            tnAngleselection = 2;
            // The region and zone requests use the same argument pattern as the product request.
            Datatable1 = new DAL.dalLDClassLibrary(CurrUserObj).GetRegionmaster(tnAngleselection, tiConid, "", "", "");
            List<GetRegionMaster> lstRegion = bllCommon.FillGetRegionMasterSC(Datatable1);

            Datatable1 = new DAL.dalLDClassLibrary(CurrUserObj).GetZonalMaster(tnAngleselection, tiConid, "", "", "");
            // After this line all seven lists exist and are packed in the order the summary gives.
            List<GetZonalMaster> lstZone = bllCommon.FillGetZonalMasterSC(Datatable1);

            // This empty list is replaced by the result of AddCollection.
            List<ListContainer> lstlistContainer = new List<ListContainer>();

            // There are seven slots in a fixed order. Adding or moving a master list shifts every
            // later slot for the receiver.
            lstlistContainer = Compressor.AddCollection(new byte[][] { Compressor.ExeByte<List<ExchangeMaster>>(lstExchange),
                                                                                                                                                        Compressor.ExeByte<List<Booktype>>(lstBooktype),
                                                                                                                                                        Compressor.ExeByte<List<ProductMaster>>(lstProductmaster),
                                                                                                                                                        Compressor.ExeByte<List<FirmMasterEntity>>(lstFirmmaster),
                                                                                                                                                        Compressor.ExeByte<List<GetBranchMaster>>(lstBranch),
                                                                                                                                                        Compressor.ExeByte<List<GetRegionMaster>>(lstRegion),
                                                                                                                                                        Compressor.ExeByte<List<GetZonalMaster>>(lstZone)});

            // Only the zip description is returned. Unlike getBrokerage, no XML copy is written
            // here.
            return Compressor.Execute<List<ListContainer>>(lstlistContainer);

        }

        /// <summary>
        /// Prints a text report to a .frx file and returns it zipped. The level report goes through
        /// LevelBrok.Ledger; every other OptionType goes through ClientBrok.Ledger. The rows are
        /// fetched once, before the branch, with the same filters as getBrokerage.
        /// </summary>
        public clsZipFile getDosFile(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, DateTime tdStartdate, DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, string tcTransactiontype, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, int tnEntirebranch, string tcBranchfilter, string lcFirmFilter, string lcProductFilter, string ctxtFileName, int tnCopies, string gcCompanyName, string lcReportOutput, bool gcSetupDate, bool gcSetupTime, string lcReportNo, string lcReportSelect, int tnEntireproduct, string tcProductfilter, string OptionType)
        {
            // This empty table is replaced by the fetch below. Every sort in this method acts on
            // the fetched table's DefaultView.
            DataTable lodtCursor1 = new DataTable();

            string[] lcBooktype;
            // Both halves of the split are used here. lcBooktype[0] is the code sent to the data
            // layer, and lcBooktype[1] is the text handed to the ledger.
            lcBooktype = tcBooktypecode.Split('|');

            // OptionType is passed as the report selector, just as OptType is in getBrokerage. The
            // table's columns therefore depend on it before any branch is chosen.
            lodtCursor1 = new DAL.DALGetBrokerage(CurrUserObj).getBrokerage(tnEntireexchange, tcExchangecode, tnEntirebooktype, lcBooktype[0], tnStartsettlement, tnEndSettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias, tcMainstring, tcSubstring, tcTransactiontype, tnEntireZone, tcZonefilter, tnEntireregion, tcRegionfilter, tnEntirebranch, tcBranchfilter, lcFirmFilter, tnEntireproduct, tcProductfilter, OptionType, "");

            // Only this exact string selects the level ledger. Any other value, including one the
            // data layer does not know, falls through to the client ledger.
            if (OptionType == "getLevelwiseBrokerage")
            {
                // The ledger's filter and header fields are assigned first. PrintBody is called
                // last and is the only call that receives rows.
                LevelBrok.Ledger obj = new LevelBrok.Ledger();
                // Report_label is a copy of lcReportOutput and drives only the sort choice below.
                string Report_label = lcReportOutput;
                // The report number and selection are handed to the ledger unchanged.
                obj.lcReportNo = lcReportNo;
                obj.tcReportselect = lcReportSelect;
                // Path.GetFileName drops any directory part of the name given, so the report is
                // written under the bare file name with ".frx" added.
                obj.tcOutputfile = Path.GetFileName(ctxtFileName) + ".frx";
                // tnCopies is passed through as the ledger's total copies, with no range check.
                obj.tnTotcopies = tnCopies;
                // The zone, region and branch filter strings given to the data layer are handed to
                // the ledger unchanged.
                obj.tcZonecode = tcZonefilter;
                obj.tcRegioncode = tcRegionfilter;
                obj.tcBranchcode = tcBranchfilter;
                // A non-empty book type code without a '|' makes lcBooktype[1] throw
                // IndexOutOfRangeException. An empty code skips the index and prints nothing.
                obj.tcBooktypecode = tcBooktypecode != "" ? lcBooktype[1] : "";
                // The settlement range given to the fetch is copied into the ledger as well.
                obj.tnSettleFrom = tnStartsettlement;
                obj.tnSettleTo = tnEndSettlement;
                obj.tcTransactioncode = tcTransactiontype;
                obj.tcFirmCode = lcFirmFilter;
                obj.tcExchangecode = tcExchangecode;
                // The ledger receives lcProductFilter, while the fetch used tcProductfilter. These
                // are separate parameters, and nothing here makes them agree.
                obj.tcProductcode = lcProductFilter;
                obj.gcSetUpRunDate = gcSetupDate;
                obj.gcSetUpRunTime = gcSetupTime;
                // The financial year comes from the stored user, so a null user throws here.
                obj.gcFinancialyear = CurrUserObj.FinancialYear;
                // gcCompanyName is stored as the ledger's firm name.
                obj.gcFirmname = gcCompanyName;
                // The dates sent to the fetch are also copied into the ledger.
                obj.tdStartdate = tdStartdate;
                obj.tdEnddate = tdEnddate;

                // This uses the same label-to-column mapping as the level branch of getBrokerage,
                // so printed and downloaded level reports share the same order.
                if (Report_label == "Voucher Type wise")
                {
                    lodtCursor1.DefaultView.Sort = "Vallan";
                }
                if (Report_label == "Account wise")
                {
                    lodtCursor1.DefaultView.Sort = "Level";
                }
                // ToTable gives the ledger a sorted copy. lodtCursor1 itself keeps the data
                // layer's row order.
                obj.PrintBody(lodtCursor1.DefaultView.ToTable());

                // fnZipData is given the same bare .frx name that was set on the ledger before
                // printing.
                return ServerZip.fnZipData(obj.tcOutputfile);

            }
            else
            {
                // The setup below mirrors the level ledger field for field, on the client ledger
                // type.
                ClientBrok.Ledger obj = new ClientBrok.Ledger();
                string Report_label = lcReportOutput;
                obj.lcReportNo = lcReportNo;
                obj.tcReportselect = lcReportSelect;
                // Path.GetFileName again drops any directory part of the given name before ".frx"
                // is added.
                obj.tcOutputfile = Path.GetFileName(ctxtFileName) + ".frx";
                obj.tnTotcopies = tnCopies;
                obj.tcZonecode = tcZonefilter;
                obj.tcRegioncode = tcRegionfilter;
                obj.tcBranchcode = tcBranchfilter;
                // Same rule as the level ledger: a non-empty code must carry a '|' and a label
                // after it.
                obj.tcBooktypecode = tcBooktypecode != "" ? lcBooktype[1] : "";
                // The settlement range, transaction type, firm, exchange and product values are
                // copied just as for the level ledger.
                obj.tnSettleFrom = tnStartsettlement;
                obj.tnSettleTo = tnEndSettlement;
                obj.tcTransactioncode = tcTransactiontype;
                obj.tcFirmCode = lcFirmFilter;
                obj.tcExchangecode = tcExchangecode;
                obj.tcProductcode = lcProductFilter;
                obj.gcSetUpRunDate = gcSetupDate;
                obj.gcSetUpRunTime = gcSetupTime;
                // As in the level branch, a null user throws here.
                obj.gcFinancialyear = CurrUserObj.FinancialYear;
                obj.gcFirmname = gcCompanyName;
                obj.tdStartdate = tdStartdate;
                obj.tdEnddate = tdEnddate;

                // Here the sort depends on the report number rather than on OptionType. A report
                // number not listed below prints in the data layer's order.
                if (lcReportNo == "brqry01" || lcReportNo == "brqry02")
                {
                    // These two report numbers share the client name or code sort. Any other label
                    // leaves the data layer's order.
                    if (Report_label == "Voucher Type wise")
                    {
                        lodtCursor1.DefaultView.Sort = "cClientName";
                    }
                    if (Report_label == "Account wise")
                    {
                        lodtCursor1.DefaultView.Sort = "cClientCode";
                    }
                }
                else if (lcReportNo == "brqry06")
                {
                    // Unlike getBrokerage, this branch sets no default sort. An unmatched label
                    // prints the rows unsorted by the view.
                    if (Report_label == "Date Descending")
                    {
                        // Example: "Date Descending" sets "dTrdate desc", and the brokerage pair
                        // then matches nothing and leaves it.
                        lodtCursor1.DefaultView.Sort = "dTrdate desc";
                    }
                    else if (Report_label == "Date Ascending")
                    {
                        lodtCursor1.DefaultView.Sort = "dTrdate";
                    }
                    // A brokerage label is tested after the date pair and replaces any date sort
                    // already set.
                    if (Report_label == "Brokerage Descending")
                    {
                        lodtCursor1.DefaultView.Sort = "nBrokerage desc";
                    }
                    else if (Report_label == "Brokerage Ascending")
                    {
                        lodtCursor1.DefaultView.Sort = "nBrokerage";
                    }
                }
                else if (lcReportNo == "brqry05")
                {
                    // These are the six pairs of the settlement branch of getBrokerage, without
                    // the nVallan default. For "Exchange Ascending" only the exchange pair
                    // matches, and the sort becomes "cExchCode asc".
                    if (Report_label == "Settlement Descending")
                    {
                        lodtCursor1.DefaultView.Sort = "nVallan desc";
                    }
                    else if (Report_label == "Settlement Ascending")
                    {
                        lodtCursor1.DefaultView.Sort = "nVallan";
                    }
                    if (Report_label == "Exchange Descending")
                    {
                        lodtCursor1.DefaultView.Sort = "cExchCode desc";
                    }
                    else if (Report_label == "Exchange Ascending")
                    {
                        lodtCursor1.DefaultView.Sort = "cExchCode asc";
                    }
                    if (Report_label == "Booktype Descending")
                    {
                        lodtCursor1.DefaultView.Sort = "cBookType desc";
                    }
                    else if (Report_label == "Booktype Ascending")
                    {
                        lodtCursor1.DefaultView.Sort = "cBookType asc";
                    }
                    if (Report_label == "Brokerage Descending")
                    {
                        lodtCursor1.DefaultView.Sort = "nBrokerage desc";
                    }
                    else if (Report_label == "Brokerage Ascending")
                    {
                        lodtCursor1.DefaultView.Sort = "nBrokerage";
                    }
                    if (Report_label == "Normal Brokerage Descending")
                    {
                        lodtCursor1.DefaultView.Sort = "nNormalBrok desc";
                    }
                    else if (Report_label == "Normal Brokerage Ascending")
                    {
                        lodtCursor1.DefaultView.Sort = "nNormalBrok";
                    }
                    if (Report_label == "Delivery Brokerage Descending")
                    {
                        lodtCursor1.DefaultView.Sort = "nDeliveryBrok desc";
                    }
                    else if (Report_label == "Delivery Brokerage Ascending")
                    {
                        lodtCursor1.DefaultView.Sort = "nDeliveryBrok";
                    }
                }
                else if (lcReportNo == "brqry04")
                {
                    // These are the terminal and brokerage pairs of getBrokerage, without the
                    // Sterminal default.
                    if (Report_label == "Terminal Descending")
                    {
                        lodtCursor1.DefaultView.Sort = "Sterminal desc";
                    }
                    else if (Report_label == "Terminal Ascending")
                    {
                        lodtCursor1.DefaultView.Sort = "Sterminal";
                    }
                    if (Report_label == "Brokerage Descending")
                    {
                        lodtCursor1.DefaultView.Sort = "nBrokerage desc";
                    }
                    else if (Report_label == "Brokerage Ascending")
                    {
                        lodtCursor1.DefaultView.Sort = "nBrokerage";
                    }
                }

                // The sort is applied by copying the view into a new table. The ledger prints rows
                // in that copied order.
                obj.PrintBody(lodtCursor1.DefaultView.ToTable());

                // The client ledger's output is zipped under its bare .frx name, as in the level
                // branch.
                return ServerZip.fnZipData(obj.tcOutputfile);

            }

        }

        /// <summary>
        /// Returns the client list for the report filters. "All" means no filter, and "" also
        /// leaves the filter empty. "Non-Debit" keeps FIBSTYPE F, G or S. Any other value is taken
        /// as an exchange code.
        /// </summary>
        public clsZipFile getClientlisttable(int tnAngleselection, string lcFilter)
        {
            // This empty table is replaced by the data layer's result below.
            DataTable lodtCursor1 = new DataTable();
            bllCommon objBllcommon = new bllCommon();
            // tcClientfilter stays empty for "All" and for "", so no client condition is sent in
            // either case.
            string tcClientfilter = string.Empty;
            // tcFamily is empty on every call.
            string tcFamily = string.Empty;

            // nFromAccountNumber, AngleType and nToAccountNumber are fixed values passed unchanged
            // to the data layer on every call.
            int nFromAccountNumber = 0;
            string nToAccountNumber = "fibsacct";
            string AngleType = "fibsacct";
            // For lcFilter "AB" the filter becomes " (CEXCHCODE='AB') ". A null lcFilter is
            // neither "All" nor "", so it reaches the last branch, where ?? "" turns it into
            // CEXCHCODE=''.
            if (lcFilter == "All")
            {
                tcClientfilter = "";
            }
            else if (lcFilter == "Non-Debit")
            {
                // Like the exchange clause below, this clause has leading and trailing spaces and
                // its own parentheses.
                tcClientfilter = " (FIBSTYPE in('F','G','S')) ";
            }
            else if (lcFilter != "")
            {
                // Single quotes are doubled so that an exchange code containing one stays inside
                // the SQL string literal.
                tcClientfilter = " (CEXCHCODE='" + (lcFilter ?? "").Replace("'", "''") + "') ";
            }
            // The final argument is always an empty string.
            lodtCursor1 = new DAL.dalLDClassLibrary(CurrUserObj).getClientlisttable(tnAngleselection, nFromAccountNumber, AngleType, nToAccountNumber, tcClientfilter, tcFamily, "");
            // This uses the shared FillgetClientListSC mapping, which the company list also uses.
            List<ClientEntity> lstclientList = FillgetClientListSC(lodtCursor1);
            // The list is packed on its own, not in a ListContainer, so the receiver gets a single
            // List<ClientEntity>.
            return Compressor.Execute<List<ClientEntity>>(lstclientList);
        }

        /// <summary>
        /// Returns the company list. "Non-Debit" here keeps FIBSTYPE C, D or B, the opposite set
        /// from the client list. Any other value, including "", becomes an exchange clause, so ""
        /// yields CEXCHCODE=''.
        /// </summary>
        public clsZipFile getcompanylisttable(int tnAngleselection, string lcFilter)
        {
            // This empty table is replaced by the data layer's result below.
            DataTable lodtCursor1 = new DataTable();
            bllCommon objBllcommon = new bllCommon();
            string tcClientfilter = string.Empty;
            // tcFamily is empty on every call.
            string tcFamily = "";

            // The account range and AngleType are the same fixed values the client list sends.
            int nFromAccountNumber = 0;
            string nToAccountNumber = "fibsacct";
            string AngleType = "fibsacct";
            // For lcFilter "AB" the filter becomes " AND (CEXCHCODE='AB') ". A null lcFilter gives
            // " AND (CEXCHCODE='') ".
            if (lcFilter == "All")
            {
                tcClientfilter = "";
            }
            else if (lcFilter == "Non-Debit")
            {
                // This clause has no leading AND and no trailing space, while the exchange clause
                // below has both. The data layer receives each form exactly as written.
                tcClientfilter = " (FIBSTYPE in('C','D','B'))";
            }
            else
            {
                // Unlike the client list, this fragment starts with AND. It is built for a
                // condition that follows another one rather than standing alone.
                tcClientfilter = " AND (CEXCHCODE='" + (lcFilter ?? "").Replace("'", "''") + "') ";
            }
            // The company list comes from DALGetBrokerage, while the client list comes from
            // dalLDClassLibrary. This call passes no trailing empty-string argument.
            lodtCursor1 = new DAL.DALGetBrokerage(CurrUserObj).getcompanylisttable(tnAngleselection, nFromAccountNumber, AngleType, nToAccountNumber, tcClientfilter, tcFamily);
            List<ClientEntity> lstclientList = FillgetClientListSC(lodtCursor1);
            // As with the client list, a single List<ClientEntity> is packed without a container.
            return Compressor.Execute<List<ClientEntity>>(lstclientList);
        }

        /// <summary>
        /// Maps the client list rows. Every column is optional, with "" or 0 as the fallback.
        /// TOTALRECORDS is read as Int64.
        /// </summary>
        public static List<ClientEntity> FillgetClientListSC(DataTable vDataTable)
        {
            // The variable starts null but is assigned the query result at once, so the method
            // never returns null. An empty table gives an empty list.
            List<ClientEntity> lstClientEntity = null;
            lstClientEntity = (from DataRow dr in vDataTable.Rows
                               select new ClientEntity()
                               {

                                   // Each row yields one ClientEntity. Columns such as fibsacct
                                   // and brcode are named in lower case here, and DataTable lookup
                                   // still finds them when only one column matches ignoring case.
                                   OOWNCODE = vDataTable.Columns.Contains("OOWNCODE") ? bllBase.String(dr["OOWNCODE"]) : "",
                                   FIBSACCT = vDataTable.Columns.Contains("fibsacct") ? bllBase.String(dr["fibsacct"]) : "",
                                   BRCODE = vDataTable.Columns.Contains("brcode") ? bllBase.String(dr["brcode"]) : "",
                                   CTERMCODE = vDataTable.Columns.Contains("cTermCode") ? bllBase.String(dr["cTermCode"]) : "",
                                   FIBSTYPE = vDataTable.Columns.Contains("FIBSTYPE") ? bllBase.String(dr["FIBSTYPE"]) : "",
                                   CODE = vDataTable.Columns.Contains("Code") ? bllBase.String(dr["Code"]) : "",
                                   FAMILY = vDataTable.Columns.Contains("FAMILY") ? bllBase.String(dr["FAMILY"]) : "",
                                   SUBCODE = vDataTable.Columns.Contains("SUBCODE") ? bllBase.String(dr["SUBCODE"]) : "",
                                   GROUPCODE = vDataTable.Columns.Contains("GROUPCODE") ? bllBase.String(dr["GROUPCODE"]) : "",
                                   SUBFAMILY = vDataTable.Columns.Contains("SUBFAMILY") ? bllBase.String(dr["SUBFAMILY"]) : "",
                                   DEALERCODE = vDataTable.Columns.Contains("DEALERCODE") ? bllBase.String(dr["DEALERCODE"]) : "",
                                   TOTALRECORDS = vDataTable.Columns.Contains("TOTALRECORDS") ? bllBase.Int64(dr["TOTALRECORDS"]) : 0,
                               }).ToList();
            // The list is in the data layer's row order, because no sort is applied on this path.
            return lstClientEntity;
        }
        #endregion
    }
}
