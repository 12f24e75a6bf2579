/*
 * Builds the data behind transaction-book reports for one user: settlements, demat registers,
 * brokerage, sauda registers, chat messages, client lists and pledge confirmations. Most public
 * methods take the same path. A DAL object built with the held user returns a DataTable, a Fill
 * method maps each row to a model object, and the list goes through Compressor.ExeByte,
 * AddCollection and Execute to become the returned clsZipFile. The sauda register, chat and pledge
 * outputs can instead write an XML or text file and return ServerZip.fnZipData of it, passing the
 * generated name back through an out parameter. The only shared state is the user object given to
 * the constructor, and no method needs another to run first.
 */
using Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using System.Xml;
namespace BLL
{
    /// <summary>
    /// Each public get method is independent: it creates its own DAL objects from CurrUserObj and
    /// keeps no result between calls, so one instance can serve several reports in any order.
    /// </summary>
    public class bllTransactionBook
    {
        #region Private Property
        /// <summary>
        /// Set once by the constructor and never reassigned. Every DAL object created here receives
        /// it, and FirmNumber, FinancialYear and CompanyName are read from it directly, so a null
        /// user fails with NullReferenceException at the first direct member read.
        /// </summary>
        private modUser CurrUserObj { get; set; }
        #endregion
        #region Constructor
        /// <summary>
        /// Only stores the caller's user. Every query builds its own DAL object, so nothing from
        /// one call carries over to the next.
        /// </summary>
        public bllTransactionBook(modUser vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion

        #region Transaction Book

        /// <summary>
        /// Loads settlements for one transaction date through dalLDClassLibrary.getSettlementmaster
        /// and maps them with FillSettlement. The literal arguments are passed as they stand, and
        /// only the date varies per call. The list is turned into one byte array by
        /// Compressor.ExeByte, AddCollection wraps that array into a ListContainer list, and
        /// Execute turns the list into the returned clsZipFile. Every packing method in this class
        /// uses these same three steps.
        /// </summary>
        public clsZipFile getTransactionDetails(DateTime tdTransactiondate)
        {
            DataTable loDatatable = null;
            loDatatable = new DAL.dalLDClassLibrary(CurrUserObj).getSettlementmaster(0,9,string.Empty,string.Empty,0,tdTransactiondate,true);
            List<SettlementMasterEntity> _Settlement = FillSettlement(loDatatable);
            List<ListContainer> lstComp = new List<ListContainer>();
            lstComp = Compressor.AddCollection(new byte[][] { Compressor.ExeByte(_Settlement) });
            return Compressor.Execute<List<ListContainer>>(lstComp);
        }
        /// <summary>
        /// Passes every filter and both dates unchanged to dalTransactionBook.getDematregister with
        /// the operation fixed at 1, then packs the FillDematShare list. An empty table gives an
        /// empty list, which is still packed and returned rather than null.
        /// </summary>
        public clsZipFile getDematregister(string tcSettlementfilter, string tcTransactiontype, DateTime tdStartdate, DateTime tdEnddate, string tcScripfilter, string tcClientfilter, bool IsZoom)
        {
            DataTable loDatatable = null;
            loDatatable = new DAL.dalTransactionBook(CurrUserObj).getDematregister(1, tcSettlementfilter, tcTransactiontype, tdStartdate, tdEnddate, tcScripfilter, tcClientfilter, IsZoom);
            List<DematSharesSC> lst = FillDematShare(loDatatable);
            List<ListContainer> lstComp = new List<ListContainer>();
            lstComp = Compressor.AddCollection(new byte[][] { Compressor.ExeByte(lst) });
            return Compressor.Execute<List<ListContainer>>(lstComp);
        }
        /// <summary>
        /// Runs one brokerage query per settlement in _Settlement and concatenates the rows in list
        /// order, so two settlements returning 3 and 5 rows give 8 entries. Each query uses
        /// tdStartdate as both start and end date and the settlement's VALLAN as both range bounds,
        /// always for the client record type. An empty list makes no DAL call and packs an empty
        /// result. A null list throws at the foreach.
        /// </summary>
        public clsZipFile getBrokerage(List<SettlementMasterEntity> _Settlement,DateTime tdStartdate, int tnAngleselection, string tcTransactiontype)
        {
            DataTable loDatatable = null;
            // These values stay fixed for every query in the loop. Only the exchange code, group
            // code and VALLAN change between iterations.
            int tnDatasessionid = 0;
            string tcDbfalias = Constants.RecordType.CLIENT;
            string tcMainstring = string.Empty;
            string tcSubstring = string.Empty;
            string tcBackend = string.Empty;
            List<getClientBrokerage> result = new List<getClientBrokerage>();
            foreach (var item in _Settlement)
            {
                // A new DAL object is built for every settlement. The firm number comes from the
                // held user, and the literal flags and empty strings are passed unchanged on each
                // call.
                loDatatable = new DAL.dalTransactionBook(CurrUserObj).getBrokerage(0, item.EXCHCODE, 0, item.GROUPCODE, item.VALLAN, item.VALLAN, tdStartdate, tdStartdate, 0, tnAngleselection, tnDatasessionid, tcDbfalias, tcMainstring, tcSubstring, tcBackend, tcTransactiontype, 1, string.Empty, 1, string.Empty, 1, string.Empty, CurrUserObj.FirmNumber, string.Empty,"");
                // Each mapped row is tagged with the settlement it came from: the exchange code,
                // the group name as BookType, and VALLAN as NVallan. This keeps rows from
                // different settlements distinguishable after AddRange merges them.
                result.AddRange(FillClientWiseBrok(loDatatable,item.EXCHCODE,item.GROUPNAME,item.VALLAN));
            }
            List<ListContainer> lstComp = new List<ListContainer>();
            lstComp = Compressor.AddCollection(new byte[][] { Compressor.ExeByte(result) });
            return Compressor.Execute<List<ListContainer>>(lstComp);
        }
        /// <summary>
        /// Fetches demat requests between the two dates with operation 1, maps them through
        /// FillDematReq and packs the list. Both dates go to the DAL exactly as given.
        /// </summary>
        public clsZipFile getDematRequestRegister(DateTime tdStartdate, DateTime tdEnddate)
        {
            DataTable loDatatable = null;
            int tnOperation = 1;
            loDatatable = new DAL.dalTransactionBook(CurrUserObj).getDematRequestRegister(tnOperation, tdStartdate, tdEnddate);
            List<DematRequestSC> lst = FillDematReq(loDatatable);
            List<ListContainer> lstComp = new List<ListContainer>();
            lstComp = Compressor.AddCollection(new byte[][] { Compressor.ExeByte(lst) });
            return Compressor.Execute<List<ListContainer>>(lstComp);
        }
        /// <summary>
        /// Maps each row to a DematRequestSC. The columns read by plain indexing, up to
        /// nQuantityTGiven, must exist, because the DataRow indexer throws ArgumentException for an
        /// unknown column name. The region, zonal and hierarchy columns after them are optional and
        /// become an empty string when the table lacks them. A table with no rows never touches any
        /// column and gives an empty list.
        /// </summary>
        public List<DematRequestSC> FillDematReq(DataTable vDataTable)
        {
            List<DematRequestSC> ent = null;
            ent = (from DataRow row in vDataTable.Rows
                   select new DematRequestSC
                   {
                       // Codes go through bllBase.StringWithoutTrim, while names, DP details and
                       // audit text use bllBase.String. Dates use bllBase.DateTime, and counts and
                       // quantities use Int32 or Double, column by column as listed.
                       CCLIENTCODE = bllBase.StringWithoutTrim(row["cClientCode"]),
                       CCLIENTNAME = bllBase.String(row["cClientname"]),
                       CBRANCHCODE = bllBase.StringWithoutTrim(row["cBranchCode"]),
                       CTERMCODE = bllBase.StringWithoutTrim(row["cTermCode"]),
                       CDEALERCODE = bllBase.StringWithoutTrim(row["cDealerCode"]),
                       CSUBFAMILY = bllBase.StringWithoutTrim(row["cSubFamily"]),
                       CTEAMLEADER = bllBase.StringWithoutTrim(row["cTeamLeader"]),
                       CINTRODUCERCODE = bllBase.StringWithoutTrim(row["cIntroducerCode"]),
                       CRELATIONSHIPCODE = bllBase.StringWithoutTrim(row["cRelationshipCode"]),
                       DREQUESTDATE = bllBase.DateTime(row["dRequestDate"]),
                       NTOKENNUMBER = bllBase.Int32(row["nTokenNumber"]),
                       CSCRIPCODE = bllBase.StringWithoutTrim(row["cScripCode"]),
                       CSCRIPNAME = bllBase.String(row["cScripname"]),
                       NPRODUCTCODE = bllBase.Int32(row["nProductCode"]),
                       NBENQTY = bllBase.Double(row["nBenQty"]),
                       NREQUESTEDQTY = bllBase.Double(row["nRequestedQty"]),
                       NMARKETRATE = bllBase.Double(row["nMarketRate"]),
                       CBENDPCODE = bllBase.String(row["cBenDPCode"]),
                       CBENDPID = bllBase.String(row["cBenDPId"]),
                       CCLIENTDPCODE = bllBase.String(row["cClientDPCode"]),
                       CCLIENTDPID = bllBase.String(row["cClientDPId"]),
                       CMAKERCHEQUER = bllBase.String(row["cMakerChequer"]),
                       CENTRYDONEBY = bllBase.String(row["cEntrydoneBy"]),
                       DENTRYDONEON = bllBase.DateTime(row["dEntrydoneOn"]),
                       CENTRYMACHINEIP = bllBase.String(row["cEntryMachineIP"]),
                       CCHECKEDBY = bllBase.String(row["cCheckedby"]),
                       DCHECKEDON = bllBase.DateTime(row["dCheckedOn"]),
                       CCHECKEDMACHINEIP = bllBase.String(row["cCheckedMachineIP"]),
                       CREMARK = bllBase.String(row["cRemark"]),
                       CSTATUS = bllBase.String(row["cStatus"]),
                       NINACTIVE = bllBase.Int32(row["nInActive"]),
                       NQUANTITYTGIVEN = bllBase.Double(row["nQuantityTGiven"]),
                       Cregioncode = vDataTable.Columns.Contains("cregioncode") ? bllBase.String(row["cregioncode"]) ?? string.Empty : string.Empty,
                       Czonalcode = vDataTable.Columns.Contains("czonalcode") ? bllBase.String(row["czonalcode"]) ?? string.Empty : string.Empty,
                       Cregionname = vDataTable.Columns.Contains("cregionname") ? bllBase.String(row["cregionname"]) ?? string.Empty : string.Empty,
                       Czonalname = vDataTable.Columns.Contains("czonalname") ? bllBase.String(row["czonalname"]) ?? string.Empty : string.Empty,
                       Cbranchname = vDataTable.Columns.Contains("cbranchname") ? bllBase.String(row["cbranchname"]) ?? string.Empty : string.Empty,
                       Cfamilyname = vDataTable.Columns.Contains("cfamilyname") ? bllBase.String(row["cfamilyname"]) ?? string.Empty : string.Empty,
                       Csubfamilyname = vDataTable.Columns.Contains("csubfamilyname") ? bllBase.String(row["csubfamilyname"]) ?? string.Empty : string.Empty,
                       Cteamleadername = vDataTable.Columns.Contains("cteamleadername") ? bllBase.String(row["cteamleadername"]) ?? string.Empty : string.Empty,
                       Cintroducername = vDataTable.Columns.Contains("cintroducername") ? bllBase.String(row["cintroducername"]) ?? string.Empty : string.Empty,
                       Crelationshipname = vDataTable.Columns.Contains("crelationshipname") ? bllBase.String(row["crelationshipname"]) ?? string.Empty : string.Empty,
                       Cdealername = vDataTable.Columns.Contains("cdealername") ? bllBase.String(row["cdealername"]) ?? string.Empty : string.Empty,
                       Cnationalheadcode = vDataTable.Columns.Contains("cnationalheadcode") ? bllBase.String(row["cnationalheadcode"]) : "",
                       Cnationalheadname = vDataTable.Columns.Contains("cnationalheadname") ? bllBase.String(row["cnationalheadname"]) : "",
                       Cregionalheadcode = vDataTable.Columns.Contains("cregionalheadcode") ? bllBase.String(row["cregionalheadcode"]) : "",
                       Cregionalheadname = vDataTable.Columns.Contains("cregionalheadname") ? bllBase.String(row["cregionalheadname"]) : "",
                       Cregionalmanagercode = vDataTable.Columns.Contains("cregionalmanagercode") ? bllBase.String(row["cregionalmanagercode"]) : "",
                       Cregionalmanagername = vDataTable.Columns.Contains("cregionalmanagername") ? bllBase.String(row["cregionalmanagername"]) : "",
                       Careamanagercode = vDataTable.Columns.Contains("careamanagercode") ? bllBase.String(row["careamanagercode"]) : "",
                       Careamanagername = vDataTable.Columns.Contains("careamanagername") ? bllBase.String(row["careamanagername"]) : "",
                       Cbranchmanagercode = vDataTable.Columns.Contains("cbranchmanagercode") ? bllBase.String(row["cbranchmanagercode"]) : "",
                       Cbranchmanagername = vDataTable.Columns.Contains("cbranchmanagername") ? bllBase.String(row["cbranchmanagername"]) : "",
                       Cclusterheadcode = vDataTable.Columns.Contains("cclusterheadcode") ? bllBase.String(row["cclusterheadcode"]) : "",
                       Cclusterheadname = vDataTable.Columns.Contains("cclusterheadname") ? bllBase.String(row["cclusterheadname"]) : "",
                       Cteammanagercode = vDataTable.Columns.Contains("cteammanagercode") ? bllBase.String(row["cteammanagercode"]) : "",
                       Cteammanagername = vDataTable.Columns.Contains("cteammanagername") ? bllBase.String(row["cteammanagername"]) : ""
                   }).ToList();

            // Returns a new list holding the same DematRequestSC objects that the query produced.
            return ent.ToList();

        }
        /// <summary>
        /// Rounds to two decimal places by formatting with the fixed-point F2 pattern and reading
        /// the string back through bllBase.Double. For example, 1234.5678 formats as 1234.57 and
        /// comes back as 1234.57. The formatting follows the current culture's decimal separator.
        /// </summary>
        public static double FormatNumber(double value, int Digit)
        {
            return bllBase.Double(value.ToString("F2"));
        }
        /// <summary>
        /// Maps brokerage rows and stamps each with the exchange, book type and settlement passed
        /// in, since the rows are grouped per settlement by getBrokerage. Every column is optional:
        /// a missing text column becomes an empty string and a missing amount becomes 0. An amount
        /// that is present passes through bllBase.Double and then FormatNumber, so a stored 250.456
        /// arrives as 250.46.
        /// </summary>
        public List<getClientBrokerage> FillClientWiseBrok(DataTable loDataTable,string _Exchange,string _BookType,int _Settle)
        {
            var ent = new List<getClientBrokerage>();
            ent = (from dr in loDataTable.Rows.Cast<DataRow>()
                   select new getClientBrokerage
                   {
                       // Each brokerage amount has a matching refund column, and every amount is
                       // rounded on its own. As a result, a sum of the rounded fields can differ
                       // by a cent from the rounded total in nBrokerage.
                       AccountCode = loDataTable.Columns.Contains("cCode") ? bllBase.StringWithoutTrim(dr["cCode"]) : "",
                       AccountName = loDataTable.Columns.Contains("cName") ? bllBase.String(dr["cName"]) : "",
                       NorBrok = loDataTable.Columns.Contains("nNorBrok") ? FormatNumber(bllBase.Double(dr["nNorBrok"]), 2) : 0,
                       Nnorrefund = loDataTable.Columns.Contains("nnorrefund") ? FormatNumber(bllBase.Double(dr["nnorrefund"]), 2) : 0,
                       DelBrok = loDataTable.Columns.Contains("nDelBrok") ? FormatNumber(bllBase.Double(dr["nDelBrok"]), 2) : 0,
                       Ndelrefund = loDataTable.Columns.Contains("ndelrefund") ? FormatNumber(bllBase.Double(dr["ndelrefund"]), 2) : 0,
                       FutBrok = loDataTable.Columns.Contains("nFutBrok") ? FormatNumber(bllBase.Double(dr["nFutBrok"]), 2) : 0,
                       Nfutrefund = loDataTable.Columns.Contains("nfutrefund") ? FormatNumber(bllBase.Double(dr["nfutrefund"]), 2) : 0,
                       OptBrok = loDataTable.Columns.Contains("nOptBrok") ? FormatNumber(bllBase.Double(dr["nOptBrok"]), 2) : 0,
                       Noptrefund = loDataTable.Columns.Contains("noptrefund") ? FormatNumber(bllBase.Double(dr["noptrefund"]), 2) : 0,
                       Brokerage = loDataTable.Columns.Contains("nBrokerage") ? FormatNumber(bllBase.Double(dr["nBrokerage"]), 2) : 0,
                       BalanceBrok = loDataTable.Columns.Contains("nBalanceBrok") ? FormatNumber(bllBase.Double(dr["nBalanceBrok"]), 2) : 0,
                       CtermCode = loDataTable.Columns.Contains("ctermCode") ? bllBase.StringWithoutTrim(dr["ctermCode"]) : string.Empty,
                       STerminal = loDataTable.Columns.Contains("cTerminal") ? bllBase.String(dr["cTerminal"]) : "",
                       BookType = _BookType,
                       NVallan = _Settle,
                       ExchCode = _Exchange

                   }).ToList();
            return ent;
        }

        /// <summary>
        /// Maps demat share rows to DematSharesSC with no Contains checks, so every listed column
        /// from nTransaction through cTrfBookType must be present once the table has rows. The
        /// fields follow the row layout: transaction and scrip details, the receiving side, the
        /// giving side, each side's hierarchy codes, then the book types and depository names. An
        /// empty table returns an empty list without reading any column.
        /// </summary>
        public List<DematSharesSC> FillDematShare(DataTable vDataTable)
        {
            List<DematSharesSC> ent = null;
            ent = (from DataRow row in vDataTable.Rows
                   select new DematSharesSC
                   {
                       // Transaction, settlement, VALLAN and cheque numbers are all read as double
                       // through bllBase.Double, even where the stored value is whole.
                       NTRANSACTION = bllBase.Double(row["nTransaction"]),
                       DDEMATDATE = bllBase.DateTime(row["dDematDate"]),
                       CSCRIPCODE = bllBase.StringWithoutTrim(row["cScripCode"]),
                       CEXCHCODE = bllBase.String(row["cExchCode"]),
                       CBOOKTYPECODE = bllBase.String(row["cBookTypeCode"]),
                       NSETTLEMENT = bllBase.Double(row["nSettlement"]),
                       CSCRIPNAME = bllBase.String(row["cScripname"]),
                       CISINCODE = bllBase.String(row["cIsinCode"]),

                       CRECCLIENTCODE = bllBase.StringWithoutTrim(row["cRecClientCode"]),
                       CRECCLIENTNAME = bllBase.String(row["cRecClientName"]),
                       CRECDEPOSITORY = bllBase.String(row["cRecDepository"]),
                       CRECDPCODE = bllBase.String(row["cRecDPCode"]),
                       CRECDPID = bllBase.String(row["cRecDPId"]),
                       NRECDEMATTRANSACT = bllBase.Double(row["nRecDematTransact"]),
                       RGROUP = bllBase.String(row["rGroup"]),
                       RVALLAN = bllBase.Double(row["rVallan"]),
                       NRECQTY = bllBase.Double(row["nRecQty"]),

                       CGIVCLIENTCODE = bllBase.StringWithoutTrim(row["cGivClientCode"]),
                       CGIVCLIENTNAME = bllBase.String(row["cGivClientName"]),
                       CGIVDEPOSITORY = bllBase.String(row["cGivDepository"]),
                       NGIVQTY = bllBase.Double(row["nGivQty"]),
                       CGIVDPCODE = bllBase.String(row["cGivDPCode"]),
                       CGIVDPID = bllBase.String(row["cGivDPId"]),
                       CTRANSFERFLAG = bllBase.String(row["cTransferFlag"]),
                       DTRANSFERDATE = bllBase.DateTime(row["dTransferDate"]),
                       NCHEQUENO = bllBase.Double(row["nChequeNo"]),
                       NGIVDEMATTRANSACT = bllBase.Double(row["nGivDematTransact"]),
                       GGROUP = bllBase.String(row["gGroup"]),
                       NTRFVALLAN = bllBase.Double(row["nTrfVallan"]),

                       CGIVBRANCHCODE = bllBase.String(row["cGivBranchCode"]),
                       CGIVDEALERCODE = bllBase.StringWithoutTrim(row["cGivDealerCode"]),
                       CGIVFAMILY = bllBase.String(row["cGivFamily"]),
                       CGIVINTRODUCERCODE = bllBase.StringWithoutTrim(row["cGivIntroducerCode"]),
                       CGIVRELATIONSHIPCODE = bllBase.StringWithoutTrim(row["cGivRelationshipCode"]),
                       CGIVSUBFAMILY = bllBase.String(row["cGivSubFamily"]),
                       CGIVTEAMLEADER = bllBase.String(row["cGivTeamLeader"]),

                       CRECBRANCHCODE = bllBase.StringWithoutTrim(row["cRecBranchCode"]),
                       CRECDEALERCODE = bllBase.StringWithoutTrim(row["cRecDealerCode"]),
                       CRECFAMILY = bllBase.String(row["cRecFamily"]),
                       CRECINTRODUCERCODE = bllBase.StringWithoutTrim(row["cRecIntroducerCode"]),
                       CRECRELATIONSHIPCODE = bllBase.StringWithoutTrim(row["cRecRelationshipCode"]),
                       CRECSUBFAMILY = bllBase.String(row["cRecSubFamily"]),
                       CRECTEAMLEADER = bllBase.String(row["cRecTeamLeader"]),

                       CBOOKTYPE = bllBase.String(row["cBookType"]),
                       CGIVDEPOSITORYNAME = bllBase.String(row["cGivDepositoryname"]),

                       CRECBOOKTYPE = bllBase.String(row["cRecBookType"]),
                       CRECDEPOSITORYNAME = bllBase.String(row["cRecDepositoryname"]),
                       CTRFBOOKTYPE = bllBase.String(row["cTrfBookType"])

                   }).ToList();
            return ent.ToList();
        }

        /// <summary>
        /// Loads sauda register rows from SaudaRegister.xml in the download folder when that file
        /// exists, otherwise from the database. It then sorts them by scrip code and transaction
        /// number and packs the mapped list. Start time, row count and end time are logged through
        /// XmlFileWriter.FileWrite under the SaudaRegister key. Each call also saves the loaded
        /// table, schema included, to a new GUID-named XML file; this method never writes
        /// SaudaRegister.xml itself.
        /// </summary>
        public clsZipFile getSaudaregisterRefresh(int tnAngleselection, string tcCashsettlementfilter, string tcFosettlementfilter, DateTime tdTransactiondate)
        {
            DataTable loDatatable = new DataTable();
            // The start entry is written before the data source is chosen, so the logged span
            // covers either the file read or the database query.
            XmlFileWriter.FileWrite("SaudaRegister", string.Format("Start Time : {0}", DateTime.Now));
            string lcCachedFile = string.Format("{0}\\SaudaRegister.xml", bllBase.getDownloadPath());
            // The file is checked before the database. While it exists, the angle, settlement
            // filters and date passed in have no effect on the rows returned.
            if (File.Exists(lcCachedFile))
            {
                // With DtdProcessing.Prohibit, a file containing a DOCTYPE makes the reader throw
                // XmlException instead of loading, and a null XmlResolver stops any external
                // resource lookup. DataTable.ReadXml builds its columns from an inline schema, the
                // form that XmlWriteMode.WriteSchema produces below.
                using (XmlReader loReader = XmlReader.Create(lcCachedFile, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                {
                    loDatatable.ReadXml(loReader);
                }
            }
            else
            {
                loDatatable = new DAL.dalTransactionBook(CurrUserObj).getSaudaregister(tnAngleselection, tcCashsettlementfilter, tcFosettlementfilter, tdTransactiondate);
            }
            // The count is taken after loading from either source and before sorting, so the log
            // records the full size of what was loaded.
            XmlFileWriter.FileWrite("SaudaRegister", string.Format("Rows : {0} End Time : {1}", loDatatable.Rows.Count, DateTime.Now));
            // DataTable.WriteXml throws when TableName is empty, so the name is set first; it also
            // becomes the element name for each row in the written file.
            loDatatable.TableName = "SaudaRegister";
            // Guid.NewGuid gives each call its own file name, so repeated calls never overwrite
            // one another's copy.
            loDatatable.WriteXml(string.Format("{0}\\{1}.xml", bllBase.getDownloadPath(), Guid.NewGuid()), XmlWriteMode.WriteSchema);
            // The sort is applied through DefaultView and made concrete by ToTable, which copies
            // the rows in view order, so FillTrnasaction sees them ordered by cScripCode and then
            // nTransaction. Both columns must exist, or setting Sort throws.
            loDatatable.DefaultView.Sort = "cScripCode,nTransaction";
            List<TransactionBookSC> lst = FillTrnasaction(loDatatable.DefaultView.ToTable());
            List<ListContainer> lstComp = new List<ListContainer>();
            lstComp = Compressor.AddCollection(new byte[][] { Compressor.ExeByte(lst) });
            return Compressor.Execute<List<ListContainer>>(lstComp);
        }

        /// <summary>
        /// Produces a sauda register or, when OptionType is PLEDGE, a pledge confirmation, as a
        /// zipped file. Sauda rows come from getSaudaregister, sorted by exchange, book type,
        /// settlement and scrip. Pledge rows come from getOTPPledgeConfitmaton, with tcExchBooktyp
        /// carrying the end date as text. File type 2 writes XML under a GUID name returned through
        /// p_OutputType; other types render text through TransactionBookDos. A null or empty table
        /// returns null with p_OutputType empty.
        /// </summary>
        public clsZipFile getDosSaudaregister(int tnAngleselection, string tcCashsettlementfilter, string tcFosettlementfilter, DateTime tdTransactiondate, string tcExchBooktyp, string tcTrnsactionType, int tnFileType, int tncopies, string tcfilename, out string p_OutputType, string OptionType, int tnZeroBrokerage)
        {
            DataTable loDatatable = null;
            // String.Equals on the instance compares ordinally and case-sensitively, so "pledge"
            // in lower case takes the sauda register path, and a null OptionType throws
            // NullReferenceException here.
            if (OptionType.Equals("PLEDGE"))
            {
                // Convert.ToDateTime parses with the current culture and throws FormatException
                // when tcExchBooktyp is not a date, so PLEDGE callers must place the end date in
                // this parameter. A null string gives DateTime.MinValue.
                DateTime ldEnddate = Convert.ToDateTime(tcExchBooktyp);
                DataTable loEmailData = new DataTable();
                // A tnZeroBrokerage of 1 becomes true for the DAL's boolean argument and any other
                // value becomes false. The path argument is an empty string, and the email table
                // returned through the out parameter is not read afterwards.
                loDatatable = new DAL.dalTransactionBook(CurrUserObj).getOTPPledgeConfitmaton(tnAngleselection, tcCashsettlementfilter, tcFosettlementfilter, tdTransactiondate, ldEnddate, tcTrnsactionType, tnZeroBrokerage == 1, "", out loEmailData);
            }
            else
            {
                loDatatable = new DAL.dalTransactionBook(CurrUserObj).getSaudaregister(tnAngleselection, tcCashsettlementfilter, tcFosettlementfilter, tdTransactiondate);
                // Only this branch sets a sort. In the PLEDGE branch, DefaultView.ToTable below
                // keeps the order the DAL returned.
                loDatatable.DefaultView.Sort = "cExchCode,cBookType,nSettlement,cScripCode";
            }
            // A null table and a table with no rows are handled the same way: no file is written,
            // and the method returns null.
            if (loDatatable != null && loDatatable.Rows.Count > 0)
            {
                // File type 2 skips the text renderer entirely. The view copy is written as XML,
                // and its GUID name is both zipped and handed back through p_OutputType so the
                // caller can locate the output.
                if (tnFileType == 2)
                {
                    string tcOutputfile = string.Empty;
                    tcOutputfile = Guid.NewGuid().ToString();
                    XmlFileWriter.DataTableToXml(loDatatable.DefaultView.ToTable(), tcOutputfile);
                    p_OutputType = tcOutputfile;
                    return ServerZip.fnZipData(tcOutputfile);
                }
                else
                {
                    bool llSetUpRunDate = true;
                    bool llSetUpRunTime = true;
                    // A new renderer is created per call with the held user, and all its settings
                    // are assigned before PrintBody runs.
                    TransactionBookDos loTransactionBookDos = new TransactionBookDos(CurrUserObj);
                    string lcReportselect = string.Empty;
                    // 0, 1 and 3 select DOS, WINDOWS and EXCEL. Any other value that is not 2
                    // leaves lcReportselect empty, and PrintBody is still called with that empty
                    // mode.
                    switch (tnFileType)
                    {
                        case 0: lcReportselect = "DOS"; break;
                        case 1: lcReportselect = "WINDOWS"; break;
                        case 3: lcReportselect = "EXCEL"; break;
                    }
                    loTransactionBookDos.tcReportselect = lcReportselect;
                    loTransactionBookDos.gcFinancialyear = CurrUserObj.FinancialYear;
                    // The PLEDGE setup repeats the end-date parse from above and fills the date
                    // range. The output defaults to PledgeConfirmation.txt; otherwise it is the
                    // given name plus .txt, so Register1 becomes Register1.txt.
                    if (OptionType.Equals("PLEDGE"))
                    {
                        DateTime ldEnddate = Convert.ToDateTime(tcExchBooktyp);
                        loTransactionBookDos.tcOutputfile = tcfilename == string.Empty ? "PledgeConfirmation.txt" : tcfilename + ".txt";
                        loTransactionBookDos.tdStartdate = tdTransactiondate;
                        loTransactionBookDos.tdEnddate = ldEnddate;
                    }
                    else
                    {
                        // An empty tcfilename gives SaudaRegister.txt; any other name gets .txt
                        // appended.
                        loTransactionBookDos.tcOutputfile = tcfilename == string.Empty ? "SaudaRegister.txt" : tcfilename + ".txt";
                    }
                    loTransactionBookDos.tnTotcopies = tncopies;
                    // The transaction date is used as the market date in both modes, and in PLEDGE
                    // mode it is also the start date set above.
                    loTransactionBookDos.tdMarketdate = tdTransactiondate;
                    loTransactionBookDos.tcTransactioncode = tcTrnsactionType;
                    loTransactionBookDos.gcFirmname = CurrUserObj.CompanyName;
                    // Both flags are true on every call, so every rendered report is set up with
                    // the run date and run time.
                    loTransactionBookDos.gcSetUpRunDate = llSetUpRunDate;
                    loTransactionBookDos.gcSetUpRunTime = llSetUpRunTime;
                    // PrintBody gets the view copy, which is sorted only in the sauda path,
                    // together with OptionType. The zip afterwards uses tcOutputfile, the same
                    // name given to the renderer above.
                    loTransactionBookDos.PrintBody(loDatatable.DefaultView.ToTable(), OptionType);
                    // Text output leaves the out parameter empty; only the XML path reports a file
                    // name through it.
                    p_OutputType = string.Empty;
                    return ServerZip.fnZipData(loTransactionBookDos.tcOutputfile);
                }
            }
            else
            {
                p_OutputType = string.Empty;
                return null;
            }
        }

        #endregion

        #region Brokerage Register

        /// <summary>
        /// Maps settlement master rows, and every listed column must be present once the table has
        /// rows. SELECTOPDATE and SELECTCLDATE read the same columns as OP_DATE and PAYIN_DATE_S,
        /// so each settlement starts with its selected range equal to its operation and pay-in
        /// dates. getTransactionDetails packs this list, and getBrokerage runs one query per entry
        /// of a list of this type.
        /// </summary>
        public List<SettlementMasterEntity> FillSettlement(DataTable vDataTable)
        {
            List<SettlementMasterEntity> ent = null;
            ent = (from DataRow row in vDataTable.Rows
                   select new SettlementMasterEntity
                   {
                       // VALLAN is read as a 32-bit integer. getBrokerage passes it as both range
                       // bounds, and FillClientWiseBrok stores it as NVallan.
                       EXCHCODE = bllBase.String(row["cExchCode"]),
                       GROUPCODE = bllBase.String(row["cGroupCode"]),
                       VALLAN = bllBase.Int32(row["nVallan"]),
                       OPERATION = bllBase.String(row["cOperation"]),
                       GROUPNAME = bllBase.String(row["cGroupName"]),
                       SEGMENTPERMITTED = bllBase.String(row["cSegmentPermitted"]),

                       OP_DATE = bllBase.DateTime(row["dOP_DATE"]),
                       PAYIN_DATE_S = bllBase.DateTime(row["dPAYIN_DATE_S"]),
                       SELECTOPDATE = bllBase.DateTime(row["dOP_DATE"]),
                       SELECTCLDATE = bllBase.DateTime(row["dPAYIN_DATE_S"])
                   }).ToList();
            return ent.ToList();
        }

        /// <summary>
        /// Maps sauda register rows to TransactionBookSC for getSaudaregisterRefresh. The columns
        /// read by plain indexing, from nSellFinal_Rat1 through nSellIndicator, are required. The
        /// hierarchy, unit and pricing columns after them are optional and give an empty string or
        /// 0 when absent. Row order is kept, so the caller's sort by scrip and transaction carries
        /// into the list.
        /// </summary>
        public List<TransactionBookSC> FillTrnasaction(DataTable vDataTable)
        {
            List<TransactionBookSC> ent = null;
            ent = (from DataRow row in vDataTable.Rows
                   select new TransactionBookSC
                   {
                       // Seller and buyer codes such as branch, dealer, team leader and introducer
                       // go through StringWithoutTrim. Names, terminal and order details use
                       // String, and quantities, rates and brokerage amounts are doubles.
                       NSELLFINAL_RAT1 = bllBase.Double(row["nSellFinal_Rat1"]),
                       NSELLQUANTITY = bllBase.Double(row["nSellQuantity"]),
                       CSELLERCODE = bllBase.StringWithoutTrim(row["cSellerCode"]),
                       CSELLERCLIENTNAME = bllBase.String(row["cSellerClientName"]),
                       CSELLERFAMILY = bllBase.String(row["cSellerFamily"]),
                       CSELLERBRANCHCODE = bllBase.StringWithoutTrim(row["cSellerBranchCode"]),
                       CSELLERSUBFAMILY = bllBase.StringWithoutTrim(row["cSellerSubFamily"]),
                       CSELLERDEALERCODE = bllBase.StringWithoutTrim(row["cSellerDealerCode"]),
                       CSELLERTEAMLEADER = bllBase.StringWithoutTrim(row["cSellerTeamLeader"]),
                       CSELLERINTRODUCERCODE = bllBase.StringWithoutTrim(row["cSellerIntroducerCode"]),
                       CSELLERRELATIONSHIPCODE = bllBase.StringWithoutTrim(row["cSellerRelationshipCode"]),
                       CSELLERCTCLTERMINALID = bllBase.String(row["cSellerCtclTerminalId"]),
                       CSELLERCTCLORDERNUMBER = bllBase.String(row["cSellerCtclOrderNumber"]),
                       CSELLERTERMINAL = bllBase.String(row["cSellerTerminal"]),
                       NTRANSACTION = bllBase.Double(row["nTransaction"]),
                       CSCRIPCODE = bllBase.StringWithoutTrim(row["cScripCode"]),
                       NSTRIKEPRICE = bllBase.Double(row["nStrikePrice"]),
                       COPTIONTYPE = bllBase.String(row["cOptionType"]),
                       DEXPIRYDATE = bllBase.DateTime(row["dExpiryDate"]),
                       NMARKETRATE = bllBase.Double(row["nMarketRate"]),
                       CEXCHCODE = bllBase.String(row["cExchCode"]),
                       CBOOKTYPE = bllBase.String(row["cBookType"]),
                       NSETTLEMENT = bllBase.Double(row["nSettlement"]),
                       CSCRIPNAME = bllBase.String(row["cScripname"]),
                       CORDERNUMBER = bllBase.String(row["cOrderNumber"]),
                       CTRADENUMBER = bllBase.String(row["cTradeNumber"]),
                       CTRADETIME = bllBase.String(row["cTradeTime"]),
                       CORDERTIME = bllBase.String(row["cOrderTime"]),
                       CBUYERCODE = bllBase.StringWithoutTrim(row["cBuyerCode"]),
                       CBUYERCLIENTNAME = bllBase.String(row["cBuyerClientName"]),
                       CBUYERFAMILY = bllBase.String(row["cBuyerFamily"]),
                       CBUYERBRANCHCODE = bllBase.StringWithoutTrim(row["cBuyerBranchCode"]),
                       CBUYERSUBFAMILY = bllBase.StringWithoutTrim(row["cBuyerSubFamily"]),
                       CBUYERDEALERCODE = bllBase.StringWithoutTrim(row["cBuyerDealerCode"]),
                       CBUYERTEAMLEADER = bllBase.StringWithoutTrim(row["cBuyerTeamLeader"]),
                       CBUYERINTRODUCERCODE = bllBase.StringWithoutTrim(row["cBuyerIntroducerCode"]),
                       CBUYERRELATIONSHIPCODE = bllBase.StringWithoutTrim(row["cBuyerRelationshipCode"]),
                       CBUYERCTCLTERMINALID = bllBase.String(row["cBuyerCtclTerminalId"]),
                       CBUYERTERMINAL = bllBase.String(row["cBuyerTerminal"]),
                       CBUYERCTCLORDERNUMBER = bllBase.String(row["cBuyerCtclOrderNumber"]),
                       NBUYQUANTITY = bllBase.Double(row["nBuyQuantity"]),
                       NBUYFINAL_RAT1 = bllBase.Double(row["nBuyFinal_Rat1"]),
                       NBROKERAGE = bllBase.Double(row["nbrokerage"]),
                       NBROKPERCONTRACT = bllBase.Double(row["nBrokPerContract"]),
                       NVALUEBROKERAGE = bllBase.Double(row["nValueBrokerage"]),
                       CSAUDATYPE = bllBase.String(row["cSaudaType"]),
                       NBUYINDICATOR = bllBase.Double(row["nBuyIndicator"]),
                       NSELLINDICATOR = bllBase.Double(row["nSellIndicator"]),
                       CSELLERREGIONCODE = vDataTable.Columns.Contains("cSellerRegionCode") ? bllBase.String(row["cSellerRegionCode"]) : "",
                       CSELLERREGIONNAME = vDataTable.Columns.Contains("cSellerRegionName") ? bllBase.String(row["cSellerRegionName"]) : "",
                       CSELLERZONALCODE = vDataTable.Columns.Contains("cSellerZonalCode") ? bllBase.String(row["cSellerZonalCode"]) : "",
                       CSELLERZONALNAME = vDataTable.Columns.Contains("cSellerZonalName") ? bllBase.String(row["cSellerZonalName"]) : "",
                       CSELLERBRANCHNAME = vDataTable.Columns.Contains("cSellerBranchName") ? bllBase.String(row["cSellerBranchName"]) : "",
                       CSELLERFAMILYNAME = vDataTable.Columns.Contains("cSellerFamilyName") ? bllBase.String(row["cSellerFamilyName"]) : "",
                       CSELLERSUBFAMILYNAME = vDataTable.Columns.Contains("cSellerSubFamilyName") ? bllBase.String(row["cSellerSubFamilyName"]) : "",
                       CSELLERDEALERNAME = vDataTable.Columns.Contains("cSellerDealerName") ? bllBase.String(row["cSellerDealerName"]) : "",
                       CSELLERTEAMLEADERNAME = vDataTable.Columns.Contains("cSellerTeamLeaderName") ? bllBase.String(row["cSellerTeamLeaderName"]) : "",
                       CSELLERINTRODUCERNAME = vDataTable.Columns.Contains("cSellerIntroducerName") ? bllBase.String(row["cSellerIntroducerName"]) : "",
                       CSELLERRELATIONSHIPNAME = vDataTable.Columns.Contains("cSellerRelationshipName") ? bllBase.String(row["cSellerRelationshipName"]) : "",
                       CSELLERNATIONALHEADCODE = vDataTable.Columns.Contains("cSellerNationalHeadCode") ? bllBase.String(row["cSellerNationalHeadCode"]) : "",
                       CSELLERNATIONALHEADNAME = vDataTable.Columns.Contains("cSellerNationalHeadName") ? bllBase.String(row["cSellerNationalHeadName"]) : "",
                       CSELLERREGIONALHEADCODE = vDataTable.Columns.Contains("cSellerRegionalHeadCode") ? bllBase.String(row["cSellerRegionalHeadCode"]) : "",
                       CSELLERREGIONALHEADNAME = vDataTable.Columns.Contains("cSellerRegionalHeadName") ? bllBase.String(row["cSellerRegionalHeadName"]) : "",
                       CSELLERREGIONALMANAGERCODE = vDataTable.Columns.Contains("cSellerRegionalManagerCode") ? bllBase.String(row["cSellerRegionalManagerCode"]) : "",
                       CSELLERREGIONALMANAGERNAME = vDataTable.Columns.Contains("cSellerRegionalManagerName") ? bllBase.String(row["cSellerRegionalManagerName"]) : "",
                       CSELLERAREAMANAGERCODE = vDataTable.Columns.Contains("cSellerAreaManagerCode") ? bllBase.String(row["cSellerAreaManagerCode"]) : "",
                       CSELLERAREAMANAGERNAME = vDataTable.Columns.Contains("cSellerAreaManagerName") ? bllBase.String(row["cSellerAreaManagerName"]) : "",
                       CSELLERBRANCHMANAGERCODE = vDataTable.Columns.Contains("cSellerBranchManagerCode") ? bllBase.String(row["cSellerBranchManagerCode"]) : "",
                       CSELLERBRANCHMANAGERNAME = vDataTable.Columns.Contains("cSellerBranchManagerName") ? bllBase.String(row["cSellerBranchManagerName"]) : "",
                       CSELLERCLUSTERHEADCODE = vDataTable.Columns.Contains("cSellerClusterHeadCode") ? bllBase.String(row["cSellerClusterHeadCode"]) : "",
                       CSELLERCLUSTERHEADNAME = vDataTable.Columns.Contains("cSellerClusterHeadName") ? bllBase.String(row["cSellerClusterHeadName"]) : "",
                       CSELLERTEAMMANAGERCODE = vDataTable.Columns.Contains("cSellerTeamManagerCode") ? bllBase.String(row["cSellerTeamManagerCode"]) : "",
                       CSELLERTEAMMANAGERNAME = vDataTable.Columns.Contains("cSellerTeamManagerName") ? bllBase.String(row["cSellerTeamManagerName"]) : "",
                       CSELLERSPECIALIND = vDataTable.Columns.Contains("cSellerSpecialInd") ? bllBase.String(row["cSellerSpecialInd"]) : "",
                       CBUYSELL = vDataTable.Columns.Contains("cBuySell") ? bllBase.String(row["cBuySell"]) : "",
                       CMULTIPLIER = vDataTable.Columns.Contains("cMultiplier") ? bllBase.String(row["cMultiplier"]) : "",
                       CBOOKTYPECODE = vDataTable.Columns.Contains("cBookTypeCode") ? bllBase.String(row["cBookTypeCode"]) : "",
                       NBASEUNIT = vDataTable.Columns.Contains("nBaseUnit") ? bllBase.Double(row["nBaseUnit"]) : 0,
                       CUNITOFMEASUREMENT = vDataTable.Columns.Contains("cUnitOfMeasurement") ? bllBase.String(row["cUnitOfMeasurement"]) : "",
                       CUNITOFTRADING = vDataTable.Columns.Contains("cUnitOfTrading") ? bllBase.String(row["cUnitOfTrading"]) : "",
                       NTRADEABLELOT = vDataTable.Columns.Contains("nTradeableLot") ? bllBase.Double(row["nTradeableLot"]) : 0,
                       NPRICENUMERATOR = vDataTable.Columns.Contains("nPriceNumerator") ? bllBase.Double(row["nPriceNumerator"]) : 0,
                       NPRICEDENOMINATOR = vDataTable.Columns.Contains("nPriceDenominator") ? bllBase.Double(row["nPriceDenominator"]) : 0,
                       NGENERALNUMERATOR = vDataTable.Columns.Contains("nGeneralNumerator") ? bllBase.Double(row["nGeneralNumerator"]) : 0,
                       NGENERALDENOMINATOR = vDataTable.Columns.Contains("nGeneralDenominator") ? bllBase.Double(row["nGeneralDenominator"]) : 0,
                       CINTERNALBOOKCODE = vDataTable.Columns.Contains("cInternalBookCode") ? bllBase.String(row["cInternalBookCode"]) : "",
                       CBUYERREGIONCODE = vDataTable.Columns.Contains("cBuyerRegionCode") ? bllBase.String(row["cBuyerRegionCode"]) : "",
                       CBUYERREGIONNAME = vDataTable.Columns.Contains("cBuyerRegionName") ? bllBase.String(row["cBuyerRegionName"]) : "",
                       CBUYERZONALCODE = vDataTable.Columns.Contains("cBuyerZonalCode") ? bllBase.String(row["cBuyerZonalCode"]) : "",
                       CBUYERZONALNAME = vDataTable.Columns.Contains("cBuyerZonalName") ? bllBase.String(row["cBuyerZonalName"]) : "",
                       CBUYERBRANCHNAME = vDataTable.Columns.Contains("cBuyerBranchName") ? bllBase.String(row["cBuyerBranchName"]) : "",
                       CBUYERFAMILYNAME = vDataTable.Columns.Contains("cBuyerFamilyName") ? bllBase.String(row["cBuyerFamilyName"]) : "",
                       CBUYERSUBFAMILYNAME = vDataTable.Columns.Contains("cBuyerSubFamilyName") ? bllBase.String(row["cBuyerSubFamilyName"]) : "",
                       CBUYERDEALERNAME = vDataTable.Columns.Contains("cBuyerDealerName") ? bllBase.String(row["cBuyerDealerName"]) : "",
                       CBUYERTEAMLEADERNAME = vDataTable.Columns.Contains("cBuyerTeamLeaderName") ? bllBase.String(row["cBuyerTeamLeaderName"]) : "",
                       CBUYERINTRODUCERNAME = vDataTable.Columns.Contains("cBuyerIntroducerName") ? bllBase.String(row["cBuyerIntroducerName"]) : "",
                       CBUYERRELATIONSHIPNAME = vDataTable.Columns.Contains("cBuyerRelationshipName") ? bllBase.String(row["cBuyerRelationshipName"]) : "",
                       CBUYERNATIONALHEADCODE = vDataTable.Columns.Contains("cBuyerNationalHeadCode") ? bllBase.String(row["cBuyerNationalHeadCode"]) : "",
                       CBUYERNATIONALHEADNAME = vDataTable.Columns.Contains("cBuyerNationalHeadName") ? bllBase.String(row["cBuyerNationalHeadName"]) : "",
                       CBUYERREGIONALHEADCODE = vDataTable.Columns.Contains("cBuyerRegionalHeadCode") ? bllBase.String(row["cBuyerRegionalHeadCode"]) : "",
                       CBUYERREGIONALHEADNAME = vDataTable.Columns.Contains("cBuyerRegionalHeadName") ? bllBase.String(row["cBuyerRegionalHeadName"]) : "",
                       CBUYERREGIONALMANAGERCODE = vDataTable.Columns.Contains("cBuyerRegionalManagerCode") ? bllBase.String(row["cBuyerRegionalManagerCode"]) : "",
                       CBUYERREGIONALMANAGERNAME = vDataTable.Columns.Contains("cBuyerRegionalManagerName") ? bllBase.String(row["cBuyerRegionalManagerName"]) : "",
                       CBUYERAREAMANAGERCODE = vDataTable.Columns.Contains("cBuyerAreaManagerCode") ? bllBase.String(row["cBuyerAreaManagerCode"]) : "",
                       CBUYERAREAMANAGERNAME = vDataTable.Columns.Contains("cBuyerAreaManagerName") ? bllBase.String(row["cBuyerAreaManagerName"]) : "",
                       CBUYERBRANCHMANAGERCODE = vDataTable.Columns.Contains("cBuyerBranchManagerCode") ? bllBase.String(row["cBuyerBranchManagerCode"]) : "",
                       CBUYERBRANCHMANAGERNAME = vDataTable.Columns.Contains("cBuyerBranchManagerName") ? bllBase.String(row["cBuyerBranchManagerName"]) : "",
                       CBUYERCLUSTERHEADCODE = vDataTable.Columns.Contains("cBuyerClusterHeadCode") ? bllBase.String(row["cBuyerClusterHeadCode"]) : "",
                       CBUYERCLUSTERHEADNAME = vDataTable.Columns.Contains("cBuyerClusterHeadName") ? bllBase.String(row["cBuyerClusterHeadName"]) : "",
                       CBUYERTEAMMANAGERCODE = vDataTable.Columns.Contains("cBuyerTeamManagerCode") ? bllBase.String(row["cBuyerTeamManagerCode"]) : "",
                       CBUYERTEAMMANAGERNAME = vDataTable.Columns.Contains("cBuyerTeamManagerName") ? bllBase.String(row["cBuyerTeamManagerName"]) : "",
                       CBUYERSPECIALIND = vDataTable.Columns.Contains("cBuyerSpecialInd") ? bllBase.String(row["cBuyerSpecialInd"]) : "",
                       COPERATION = vDataTable.Columns.Contains("coperation") ? bllBase.String(row["coperation"]) : "",
                       NMARKETVALUE = vDataTable.Columns.Contains("nMarketValue") ? bllBase.Double(row["nMarketValue"]) : 0
                   }).ToList();
            return ent;
        }

        #endregion Brokerage Register

        #region Chat Winnow

        /// <summary>
        /// Maps message rows to ModChatMessage. All four columns (dSendOnDate, cMessageDetails,
        /// cSendByUser and cSendTo) are required once the table has rows.
        /// </summary>
        public List<Model.ModChatMessage> FillChat(DataTable vDataTable)
        {
            List<Model.ModChatMessage> ent = null;
            ent = (from DataRow row in vDataTable.Rows
                   select new Model.ModChatMessage
                   {
                       DSENDONDATE = bllBase.DateTime(row["dSendOnDate"]),
                       CMESSAGEDETAILS = bllBase.String(row["cMessageDetails"]),
                       CSENDBYUSER = bllBase.String(row["cSendByUser"]),
                       CSENDTO = bllBase.String(row["cSendTo"]),
                   }).ToList();
            return ent.ToList();
        }
        /// <summary>
        /// Gets a string for the date range from dalTransactionBook.getMessagesdetails and hands it
        /// to LD_DataTable, the same method getClientScripCompany passes its built command text to.
        /// The rows are then mapped and packed, and an empty table still returns a packed empty
        /// list.
        /// </summary>
        public clsZipFile getChatMessageDetails(DateTime DtFrom, DateTime DtTo)
        {
            DataTable loDatatable = new DataTable();
            DAL.dalTransactionBook _dal = new DAL.dalTransactionBook(CurrUserObj);
            string messagedetails = _dal.getMessagesdetails(DtFrom, DtTo);
            loDatatable = new DAL.dalLDClassLibrary(CurrUserObj).LD_DataTable(messagedetails);
            List<ModChatMessage> lst = FillChat(loDatatable);
            List<ListContainer> lstComp = new List<ListContainer>();
            lstComp = Compressor.AddCollection(new byte[][] { Compressor.ExeByte(lst) });
            return Compressor.Execute<List<ListContainer>>(lstComp);
        }

        /// <summary>
        /// Uses the same fetch as getChatMessageDetails but returns the raw table as a zipped XML
        /// file instead of a packed list, so FillChat's mapping is not applied. The GUID file name
        /// is set on p_OutputType before writing. With no rows, nothing is written, null is
        /// returned and p_OutputType is empty.
        /// </summary>
        public clsZipFile getChatWinRep(DateTime DtFrom, DateTime DtTo, out string p_OutputType)
        {
            DataTable loDatatable = new DataTable();
            DAL.dalTransactionBook _dal = new DAL.dalTransactionBook(CurrUserObj);
            string messagedetails = _dal.getMessagesdetails(DtFrom, DtTo);
            loDatatable = new DAL.dalLDClassLibrary(CurrUserObj).LD_DataTable(messagedetails);
            if (loDatatable.Rows.Count>0)
            {
                string tcOutputfile = string.Empty;
                tcOutputfile = Guid.NewGuid().ToString();
                p_OutputType = tcOutputfile;
                XmlFileWriter.DataTableToXml(loDatatable.DefaultView.ToTable(), tcOutputfile);
                return ServerZip.fnZipData(tcOutputfile);
            }
            else
            {
                p_OutputType = string.Empty;
                return null;
            }            
        }
        #endregion Chat Winnow

        #region "LD Compliance"
        /// <summary>
        /// Builds a query joining compMast, clientReg and DemogMast on fIbsAcct, limited to the
        /// current firm's terminal code and type C, and maps the rows through FillClientScripSC.
        /// Every value placed inside quotes first passes through EscapeSql. DISTINCT keeps one row
        /// per unique combination of the selected columns, so an account with several matching
        /// clientReg rows appears once when its other columns agree.
        /// </summary>
        public clsZipFile getClientScripCompany(string lcSearchstring, string lcSubString)
        {
            DataTable loDatatable = null;
            string lcCommand = "";
            // oOwnCode joins terminal code, account and type as text, so a terminal code T1 with
            // account 100 and type C gives T1100C.
            lcCommand += "SELECT DISTINCT c.cTermCode+c.fIbsAcct+c.cType oOwnCode,c.fIbsAcct,c.DEMAT,c.CITY,c.STATE,c.COUNTRY,d.CATEGORY FROM MASTERS.compMast c,MASTERS.clientReg R,MASTERS.DemogMast D";
            // The firm number is converted to text and escaped before quoting, so a quote inside
            // it is doubled instead of ending the literal.
            lcCommand +=  " WHERE c.cTermCode='"+EscapeSql(CurrUserObj.FirmNumber)+ "' AND c.cType='C' AND c.fIbsAcct=r.fIbsAcct and c.fIbsAcct=d.fIbsAcct";
            // The account filter is added only when a search string is given, so a blank search
            // returns all accounts.
            if (!string.IsNullOrWhiteSpace(lcSearchstring))
            {
                // The search value is escaped the same way and must equal fIbsAcct exactly, with
                // no wildcard matching.
                lcCommand += " AND C.fIbsAcct='" + EscapeSql(lcSearchstring) + "' ";
            }
            // This test is the exact opposite of the one above, so exactly one extra condition is
            // appended: a given search narrows to that account, and a blank one restricts the rows
            // by nRecordtypes instead.
            if (string.IsNullOrWhiteSpace(lcSearchstring))
            {
                lcCommand += " AND nRecordtypes IN (5,6,29)";
            }
            // LD_DataTable receives the finished command text. All filtering happens in the query,
            // and FillClientScripSC does none.
            loDatatable = new DAL.dalLDClassLibrary(CurrUserObj).LD_DataTable(lcCommand);
            List<GetClientScripCompany> lst = FillClientScripSC(loDatatable);
            List<ListContainer> lstComp = new List<ListContainer>();
            lstComp = Compressor.AddCollection(new byte[][] { Compressor.ExeByte(lst) });
            return Compressor.Execute<List<ListContainer>>(lstComp);
        }
        /// <summary>
        /// Converts any value to text and doubles each single quote so the value can sit inside a
        /// quoted SQL literal: AB'C becomes AB''C. Convert.ToString of a null object gives an empty
        /// string, and the ?? covers a null result, so a null input becomes an empty literal.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return (Convert.ToString(value) ?? string.Empty).Replace("'", "''");
        }
        /// <summary>
        /// Every column is optional and falls back to an empty string. DataTable column lookups
        /// ignore case when only one column matches, which is how fIbsacct here finds the fIbsAcct
        /// column selected by getClientScripCompany.
        /// </summary>
        private List<GetClientScripCompany> FillClientScripSC(DataTable vDataTable)
        {
            List<GetClientScripCompany> Enth = null;
            Enth = (from DataRow row in vDataTable.Rows
                    select new GetClientScripCompany
                    {
                        OOWNCODE = vDataTable.Columns.Contains("oOwnCode") ? bllBase.String(row["oOwnCode"]) : "",
                        FIBSACCT = vDataTable.Columns.Contains("fIbsacct") ? bllBase.String(row["fIbsacct"]) : "",
                        DEMAT = vDataTable.Columns.Contains("DEMAT") ? bllBase.String(row["DEMAT"]) : "",
                        CITY = vDataTable.Columns.Contains("CITY") ? bllBase.String(row["CITY"]) : "",
                        STATE = vDataTable.Columns.Contains("STATE") ? bllBase.String(row["STATE"]) : "",
                        COUNTRY = vDataTable.Columns.Contains("COUNTRY") ? bllBase.String(row["COUNTRY"]) : "",
                        CATEGORY = vDataTable.Columns.Contains("CATEGORY") ? bllBase.String(row["CATEGORY"]) : ""

                    }).ToList();
            return Enth;
        }
        /// <summary>
        /// Sends the search type and code unchanged to dalTransactionBook.GetClientScripName and
        /// packs the FillClientScripNameSC result.
        /// </summary>
        public clsZipFile GetClientScripnName(string tcSearchType, string tcSearchCode)
        {
            DataTable loDatatable = null;
            loDatatable = new DAL.dalTransactionBook(CurrUserObj).GetClientScripName(tcSearchType, tcSearchCode);
            List<GetClientScripName> lst = FillClientScripNameSC(loDatatable);
            List<ListContainer> lstComp = new List<ListContainer>();
            lstComp = Compressor.AddCollection(new byte[][] { Compressor.ExeByte(lst) });
            return Compressor.Execute<List<ListContainer>>(lstComp);
        }
        /// <summary>
        /// SearchCode and SearchName are read without a Contains check, so they are required. The
        /// branch code and branch name are optional and default to an empty string, so result sets
        /// with or without branch columns both map.
        /// </summary>
        private List<GetClientScripName> FillClientScripNameSC(DataTable vDataTable)
        {
            List<GetClientScripName> Enth = null;
            Enth = (from DataRow row in vDataTable.Rows
                    select new GetClientScripName
                    {
                        SEARCHCODE = bllBase.String(row["SearchCode"]),
                        SEARCHNAME = bllBase.String(row["SearchName"]),
                        SEARCHBRANCH = vDataTable.Columns.Contains("SearchBranch") ? bllBase.String(row["SearchBranch"]) : "",
                        SEARCHBRANCHNAME = vDataTable.Columns.Contains("SearchBranchName") ? bllBase.String(row["SearchBranchName"]) : ""
                    }).ToList();
            return Enth;
        }
        #endregion
        #region Client Category Register

        /// <summary>
        /// Fetches the client list with every parameter passed unchanged, maps it, and sorts by
        /// FIBSACCT before packing. OrderBy is stable, so entries sharing an account keep the DAL's
        /// order. Strings compare as text, so account 10 sorts before 9.
        /// </summary>
        public clsZipFile getClientlisttable(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcOrdercriteria, string tcMainstring, string tcSubstring, string tcBackend)
        {
            DataTable loDatatable = null;
            loDatatable = new DAL.dalLDClassLibrary(CurrUserObj).getClientlisttable(tnAngleselection, tnDatasessionid, tcDbfalias, tcOrdercriteria, tcMainstring, tcSubstring, tcBackend);
            List<getClientlisttable> lst_All = FillgetClientListTableSC(loDatatable);
            List<getClientlisttable> lst = lst_All.OrderBy(x=> x.FIBSACCT).ToList();
            List<ListContainer> lstComp = new List<ListContainer>();
            lstComp = Compressor.AddCollection(new byte[][] { Compressor.ExeByte(lst) });
            return Compressor.Execute<List<ListContainer>>(lstComp);
        }
        /// <summary>
        /// All columns are optional: missing text columns become empty strings, and a missing
        /// nTotalRecords becomes 0, read as a 64-bit integer through bllBase.Int64. oOwnCode goes
        /// through StringWithoutTrim, and the rest use String.
        /// </summary>
        public List<getClientlisttable> FillgetClientListTableSC(DataTable vDataTable)
        {
            List<getClientlisttable> Enth = null;
            Enth = (from DataRow row in vDataTable.Rows
                    select new getClientlisttable
                    {
                        OOWNCODE = vDataTable.Columns.Contains("oOwnCode") ? bllBase.StringWithoutTrim(row["oOwnCode"]) : "",
                        FIBSACCT = vDataTable.Columns.Contains("fIbsacct") ? bllBase.String(row["fIbsacct"]) : "",
                        BRCODE = vDataTable.Columns.Contains("BRCODE") ? bllBase.String(row["BRCODE"]) : "",
                        CTERMCODE = vDataTable.Columns.Contains("cTermCode") ? bllBase.String(row["cTermCode"]) : "",
                        FIBSTYPE = vDataTable.Columns.Contains("FIBSTYPE") ? bllBase.String(row["FIBSTYPE"]) : "",
                        CODE = vDataTable.Columns.Contains("CODE") ? bllBase.String(row["CODE"]) : "",
                        FAMILY = vDataTable.Columns.Contains("FAMILY") ? bllBase.String(row["FAMILY"]) : "",
                        SUBCODE = vDataTable.Columns.Contains("SUBCODE") ? bllBase.String(row["SUBCODE"]) : "",
                        GROUPCODE = vDataTable.Columns.Contains("GROUPCODE") ? bllBase.String(row["GROUPCODE"]) : "",
                        SUBFAMILY = vDataTable.Columns.Contains("SUBFAMILY") ? bllBase.String(row["SUBFAMILY"]) : "",
                        DEALERCODE = vDataTable.Columns.Contains("DEALERCODE") ? bllBase.String(row["DEALERCODE"]) : "",
                        TEAMLEADER = vDataTable.Columns.Contains("TEAMLEADER") ? bllBase.String(row["TEAMLEADER"]) : "",
                        CINTRODUCERCODE = vDataTable.Columns.Contains("cIntroducercode") ? bllBase.String(row["cIntroducercode"]) : "",
                        CRELATIONSHIPCODE = vDataTable.Columns.Contains("cRelationshipCode") ? bllBase.String(row["cRelationshipCode"]) : "",
                        TOTALRECORDS = vDataTable.Columns.Contains("nTotalRecords") ? bllBase.Int64(row["nTotalRecords"]) : 0,
                        CINTERNALCODE = vDataTable.Columns.Contains("cInternalCode") ? bllBase.String(row["cInternalCode"]) : ""
                    }).ToList();
            return Enth;
        }
        #endregion


        #region "ONE TIME PLEDGE CONFIRMATION"

        /// <summary>
        /// Handles only the OTP option. It chooses a transaction type from tnZeroBrokerage, fetches
        /// pledge rows for DtStartDate to DtEndDate, and packs two parts: the mapped list and a zip
        /// of the files named in the returned email table. For any other Option the switch does
        /// nothing, and the empty lstComp created at the top is passed to Execute.
        /// </summary>
        public clsZipFile getOTPPledgeConfitmaton(int tnAngleselection,string tcCashsettlementfilter,string tcFosettlementfilter,DateTime tdTransactiondate, string Option, int tnZeroBrokerage, DateTime DtStartDate, DateTime DtEndDate, bool tlIgnoreDate, int tcselection, int tnIgnoreLMS, int tnIgnoreNRI, int tnIgnoreSEBIMTF)
        {
            DataTable loDatatable = null;
            List<ModPledgeReplLdgebalanceSC> lst = new List<ModPledgeReplLdgebalanceSC>();
            List<ListContainer> lstComp = new List<ListContainer>();
            string CashSettlefilter = string.Empty;
            string FOSettlefilter = string.Empty;
            string TrnsType = string.Empty;
            string tcScripLine = string.Empty;
            DataTable EmialData;
            clsZipFile zipData;
            switch (Option)
            {
                case "OTP":
                    CashSettlefilter = tcCashsettlementfilter;
                    FOSettlefilter = tcFosettlementfilter;
                    // Values 0 to 4 pick the BUY, SALE, BUYBACK, DELIVERYOUT and DELIVERYIN
                    // constants in that order. 5 and every other value, negatives included, select
                    // ALLTRANSACTION, so a tnZeroBrokerage of 3 sends DELIVERYOUT.
                    switch (tnZeroBrokerage)
                    {
                        case 0: TrnsType = Constants.TrnasactionType.BUY; break;
                        case 1: TrnsType = Constants.TrnasactionType.SALE; break;
                        case 2: TrnsType = Constants.TrnasactionType.BUYBACK; break;
                        case 3: TrnsType = Constants.TrnasactionType.DELIVERYOUT; break;
                        case 4: TrnsType = Constants.TrnasactionType.DELIVERYIN; break;
                        case 5: TrnsType = Constants.TrnasactionType.ALLTRANSACTION; break;
                        default: TrnsType = Constants.TrnasactionType.ALLTRANSACTION; break;
                    }
                    tcScripLine = TrnsType;

                    EmialData = new DataTable();
                    // Unlike the PLEDGE call in getDosSaudaregister, this call passes the download
                    // path and keeps the email table returned through the out parameter. The
                    // ignore-date flag goes through as given.
                    loDatatable = new DAL.dalTransactionBook(CurrUserObj).getOTPPledgeConfitmaton(tnAngleselection, CashSettlefilter, FOSettlefilter, DtStartDate, DtEndDate, tcScripLine, tlIgnoreDate, bllBase.getDownloadPath(),out EmialData);
                    // A new clsZipFile is created first, so zipData is never null when its
                    // ZipStream is read below, even when no email rows come back.
                    zipData = new clsZipFile();
                    if (EmialData!=null && EmialData.Rows.Count>0)
                    {
                        // Each FileName value is cast straight to string, so a DBNull in that
                        // column throws InvalidCastException. The archive is named by
                        // bllBase.getFileName.
                        zipData = Compressor.createZip(bllBase.getFileName(), EmialData.AsEnumerable().Select(r => (string)r["FileName"]).ToArray());
                    }
                    lst = FillDPTPSC(loDatatable);
                    // The mapped pledge list is the first byte array in the collection and the zip
                    // stream is the second.
                    lstComp = Compressor.AddCollection(new byte[][] { Compressor.ExeByte(lst), zipData.ZipStream });
                    break;
            }
            return Compressor.Execute<List<ListContainer>>(lstComp);
        }

        /// <summary>
        /// Maps pledge rows to ModPledgeReplLdgebalanceSC. Most columns are optional through
        /// Contains checks and default to an empty string or 0. The request and entry dates and the
        /// last few fields use BLLConverter helpers that take the row and a column name.
        /// nDpTransacitonNo and nDpTransctionNo are separate column names feeding two separate
        /// fields, each 0 when absent.
        /// </summary>
        private List<ModPledgeReplLdgebalanceSC> FillDPTPSC(DataTable vDataTable)
        {
            List<ModPledgeReplLdgebalanceSC> Ent = null;
            Ent = (from DataRow row in vDataTable.Rows
                   select new ModPledgeReplLdgebalanceSC
                   {
                       // Mixed-case names such as CRegionname and CSubFamilyNAme still find
                       // columns spelled with different case, because DataTable column lookups
                       // ignore case when only one column matches.
                       CCLIENTCODE = vDataTable.Columns.Contains("cClientCode") ? bllBase.String(row["cClientCode"]) : string.Empty,
                       CCLIENTNAME = vDataTable.Columns.Contains("cClientname") ? bllBase.String(row["cClientname"]) : string.Empty,
                       CSCRIPCODE = vDataTable.Columns.Contains("cScripCode") ? bllBase.String(row["cScripCode"]) : string.Empty,
                       CSCRIPNAME = vDataTable.Columns.Contains("cScripname") ? bllBase.String(row["cScripname"]) : string.Empty,
                       CTERMCODE = vDataTable.Columns.Contains("cTermCode") ? bllBase.String(row["cTermCode"]) : string.Empty,
                       CFAMILY = vDataTable.Columns.Contains("cFamily") ? bllBase.String(row["cFamily"]) : string.Empty,
                       CSUBCODE = vDataTable.Columns.Contains("cSubCode") ? bllBase.String(row["cSubCode"]) : string.Empty,
                       CBRANCHCODE = vDataTable.Columns.Contains("cBranchCode") ? bllBase.String(row["cBranchCode"]) : string.Empty,
                       CSUBFAMILY = vDataTable.Columns.Contains("cSubFamily") ? bllBase.String(row["cSubFamily"]) : string.Empty,
                       CDEALERCODE = vDataTable.Columns.Contains("cDealerCode") ? bllBase.String(row["cDealerCode"]) : string.Empty,
                       CTEAMLEADER = vDataTable.Columns.Contains("cTeamLeader") ? bllBase.String(row["cTeamLeader"]) : string.Empty,
                       CINTRODUCERCODE = vDataTable.Columns.Contains("cIntroducerCode") ? bllBase.String(row["cIntroducerCode"]) : string.Empty,
                       CRELATIONSHIPCODE = vDataTable.Columns.Contains("cRelationshipCode") ? bllBase.String(row["cRelationshipCode"]) : string.Empty,
                       CREGIONCODE = vDataTable.Columns.Contains("cRegionCode") ? bllBase.String(row["cRegionCode"]) : string.Empty,
                       CREGIONNAME = vDataTable.Columns.Contains("CRegionname") ? bllBase.String(row["CRegionname"]) : string.Empty,
                       CZONALCODE = vDataTable.Columns.Contains("cZonalCode") ? bllBase.String(row["cZonalCode"]) : string.Empty,
                       CZONALNAME = vDataTable.Columns.Contains("CZonalname") ? bllBase.String(row["CZonalname"]) : string.Empty,
                       CBRANCHNAME = vDataTable.Columns.Contains("CBranchname") ? bllBase.String(row["CBranchname"]) : string.Empty,
                       CFAMILYNAME = vDataTable.Columns.Contains("CFamilyname") ? bllBase.String(row["CFamilyname"]) : string.Empty,
                       CSUBFAMILYNAME = vDataTable.Columns.Contains("CSubFamilyNAme") ? bllBase.String(row["CSubFamilyNAme"]) : string.Empty,
                       CDEALERNAME = vDataTable.Columns.Contains("CDealerName") ? bllBase.String(row["CDealerName"]) : string.Empty,
                       CTEAMLEADERNAME = vDataTable.Columns.Contains("CTeamLeaderName") ? bllBase.String(row["CTeamLeaderName"]) : string.Empty,
                       CINTRODUCERNAME = vDataTable.Columns.Contains("CIntroducername") ? bllBase.String(row["CIntroducername"]) : string.Empty,
                       CRELATIONSHIPNAME = vDataTable.Columns.Contains("CRelationshipname") ? bllBase.String(row["CRelationshipname"]) : string.Empty,
                       CNATIONALHEADCODE = vDataTable.Columns.Contains("cnationalheadcode") ? bllBase.String(row["cnationalheadcode"]) : string.Empty,
                       CNATIONALHEADNAME = vDataTable.Columns.Contains("cnationalheadname") ? bllBase.String(row["cnationalheadname"]) : string.Empty,
                       CREGIONALHEADCODE = vDataTable.Columns.Contains("cregionalheadcode") ? bllBase.String(row["cregionalheadcode"]) : string.Empty,
                       CREGIONALHEADNAME = vDataTable.Columns.Contains("cregionalheadname") ? bllBase.String(row["cregionalheadname"]) : string.Empty,
                       CREGIONALMANAGERCODE = vDataTable.Columns.Contains("cregionalmanagercode") ? bllBase.String(row["cregionalmanagercode"]) : string.Empty,
                       CREGIONALMANAGERNAME = vDataTable.Columns.Contains("cregionalmanagername") ? bllBase.String(row["cregionalmanagername"]) : string.Empty,
                       CAREAMANAGERCODE = vDataTable.Columns.Contains("careamanagercode") ? bllBase.String(row["careamanagercode"]) : string.Empty,
                       CAREAMANAGERNAME = vDataTable.Columns.Contains("careamanagername") ? bllBase.String(row["careamanagername"]) : string.Empty,
                       CBRANCHMANAGERCODE = vDataTable.Columns.Contains("cbranchmanagercode") ? bllBase.String(row["cbranchmanagercode"]) : string.Empty,
                       CBRANCHMANAGERNAME = vDataTable.Columns.Contains("cbranchmanagername") ? bllBase.String(row["cbranchmanagername"]) : string.Empty,
                       CCLUSTERHEADCODE = vDataTable.Columns.Contains("cclusterheadcode") ? bllBase.String(row["cclusterheadcode"]) : string.Empty,
                       CCLUSTERHEADNAME = vDataTable.Columns.Contains("cclusterheadname") ? bllBase.String(row["cclusterheadname"]) : string.Empty,
                       CTEAMMANAGERCODE = vDataTable.Columns.Contains("cteammanagercode") ? bllBase.String(row["cteammanagercode"]) : string.Empty,
                       CTEAMMANAGERNAME = vDataTable.Columns.Contains("cteammanagername") ? bllBase.String(row["cteammanagername"]) : string.Empty,
                       CISINCODE = vDataTable.Columns.Contains("cIsinCode") ? bllBase.String(row["cIsinCode"]) : string.Empty,
                       CPRFNUMBER = vDataTable.Columns.Contains("cPRFNumber") ? bllBase.String(row["cPRFNumber"]) : string.Empty,
                       NDPTRANSACITONNO = vDataTable.Columns.Contains("nDpTransacitonNo") ? bllBase.Double(row["nDpTransacitonNo"]) : 0,
                       NREQUESTEDQTY = vDataTable.Columns.Contains("nRequestedQty") ? bllBase.Double(row["nRequestedQty"]) : 0,
                       NACCEPTEDQTY = vDataTable.Columns.Contains("nAcceptedQty") ? bllBase.Double(row["nAcceptedQty"]) : 0,
                       NRETURNEDQTY = vDataTable.Columns.Contains("nReturnedQty") ? bllBase.Double(row["nReturnedQty"]) : 0,
                       NBALANCEQTY = vDataTable.Columns.Contains("nBalanceQty") ? bllBase.Double(row["nBalanceQty"]) : 0,
                       NREPLEDGEREQUESTEDQTY = vDataTable.Columns.Contains("nRePledgeRequestedQty") ? bllBase.Double(row["nRePledgeRequestedQty"]) : 0,
                       NREPLEDGEACCEPTEDQTY = vDataTable.Columns.Contains("nRePledgeAcceptedQty") ? bllBase.Double(row["nRePledgeAcceptedQty"]) : 0,
                       NREPLEDGERETURNEDQTY = vDataTable.Columns.Contains("nRePledgeReturnedQty") ? bllBase.Double(row["nRePledgeReturnedQty"]) : 0,
                       NREPLEDGEBALANCEQTY = vDataTable.Columns.Contains("nRePledgeBalanceQty") ? bllBase.Double(row["nRePledgeBalanceQty"]) : 0,
                       NMARGINQTY = vDataTable.Columns.Contains("nMarginQty") ? bllBase.Double(row["nMarginQty"]) : 0,
                       NFINALBALANCE = vDataTable.Columns.Contains("nFinalBalance") ? bllBase.Double(row["nFinalBalance"]) : 0,
                       COTPREQUIRED = vDataTable.Columns.Contains("cOTPrequired") ? bllBase.String(row["cOTPrequired"]) : string.Empty,
                       CMOBILE = vDataTable.Columns.Contains("cMobile") ? bllBase.String(row["cMobile"]) : string.Empty,
                       DREQUESTDATE = BLLConverter.GetDateTime(row, "dRequestDate"),
                       DENTRYDONEDATE = BLLConverter.GetDateTime(row, "dEntryDoneDate"),
                       CRECORDTYPE = vDataTable.Columns.Contains("cRecordType") ? bllBase.String(row["cRecordType"]) : string.Empty,
                       NDPTRANSCTIONNO = vDataTable.Columns.Contains("nDpTransctionNo") ? bllBase.Double(row["nDpTransctionNo"]) : 0,
                       CSTATUS = vDataTable.Columns.Contains("cStatus") ? bllBase.String(row["cStatus"]) : string.Empty,
                       CSENDSMS = vDataTable.Columns.Contains("cSendSMS") ? bllBase.String(row["cSendSMS"]) : string.Empty,
                       CINDICATOR = vDataTable.Columns.Contains("CIndicator") ? bllBase.String(row["CIndicator"]) : string.Empty,
                       NVALUE = vDataTable.Columns.Contains("nvalue") ? bllBase.Double(row["nvalue"]) : 0,
                       CSMSMESSAGE = vDataTable.Columns.Contains("cSMSMessage") ? bllBase.String(row["cSMSMessage"]) : string.Empty,
                       CENTRYDONEAT = vDataTable.Columns.Contains("cEntryDoneAt") ? bllBase.String(row["cEntryDoneAt"]) : string.Empty,
                       CMACHINEIP = vDataTable.Columns.Contains("cMachineIP") ? bllBase.String(row["cMachineIP"]) : string.Empty,
                       CUSERNAME = vDataTable.Columns.Contains("CUserName") ? bllBase.String(row["CUserName"]) : string.Empty,
                       CPLEDGORDPID = vDataTable.Columns.Contains("cPledgorDPId") ? bllBase.String(row["cPledgorDPId"]) : string.Empty,
                       CPLEDGORDPCODE = vDataTable.Columns.Contains("cPledgorDpCode") ? bllBase.String(row["cPledgorDpCode"]) : string.Empty,
                       CPLEDGEEDPID = vDataTable.Columns.Contains("cPledgeeDPid") ? bllBase.String(row["cPledgeeDPid"]) : string.Empty,
                       CPLEDGEEDPCODE = vDataTable.Columns.Contains("cPledgeeDPCode") ? bllBase.String(row["cPledgeeDPCode"]) : string.Empty,
                       NSEBIMTFREQUESTEDQTY = vDataTable.Columns.Contains("nseBimtfRequestedQty") ? bllBase.Double(row["nseBimtfRequestedQty"]) : 0,
                       NSEBIMTFACCEPTEDQTY = vDataTable.Columns.Contains("nseBimtfAcceptedQty") ? bllBase.Double(row["nseBimtfAcceptedQty"]) : 0,
                       NSEBIMTFRETURNEDQTY = vDataTable.Columns.Contains("nseBimtfReturnedQty") ? bllBase.Double(row["nseBimtfReturnedQty"]) : 0,
                       NSEBIMTFBALANCEQTY = vDataTable.Columns.Contains("nseBimtfBalanceQty") ? bllBase.Double(row["nseBimtfBalanceQty"]) : 0,
                       NOTPCONFIRMED = BLLConverter.GetDouble(row, "ntpconfirmed"),

                       CEXCHCODE = BLLConverter.GetString(row, "cExchCode"),
                       CBOOKTYPE = BLLConverter.GetString(row, "cBookType"),
                       NVALLAN = BLLConverter.GetDouble(row, "nVallan"),
                   }).ToList();

            return Ent;
        }
        #endregion
    }
}
