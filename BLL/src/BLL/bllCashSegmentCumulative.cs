 /*
  * Fetches cash-segment and derivatives cumulative, transaction and cost-basis data through the
  * DAL layer and shapes it for transport. The query methods each build a fresh DAL object around
  * CurrUserObj, pass the caller's filter arguments to one query, map the returned DataTable rows
  * into model lists through the Fill methods, and hand the result to Compressor. Several of them
  * temporarily overwrite the shared user object's branch and login when a PAN number is given,
  * then put the saved values back straight after the query. The two Dos methods produce print
  * files: one re-queries transactions, the other reloads a compressed result saved earlier in the
  * download folder and joins in client or scrip names, and both return the print output zipped.
  */
 using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq;
using Model;
using System.Net.Mail;
using System.Data;
using System.IO;
using DAL;
using BLL;
using BLL.DosReports;

namespace BLL
{
    /// <summary>
    /// Holds a single user context that all its methods share. Each query method constructs a new
    /// DAL object from CurrUserObj, so the branch and login that object carries at that moment are
    /// the ones the query runs under. The PAN-driven branch switch mutates this same field, so
    /// calls that overlap on one instance of this class see each other's temporary branch and login
    /// values until the restore step runs.
    /// </summary>
    public class bllCashSegmentCumulative
    {
        /// <summary>
        /// User context handed to every DAL constructor and to one of the two print ledgers. Its
        /// BranchID, UserName and Password are overwritten during a PAN query and restored
        /// afterwards, and its FinancialYear is copied into every print header built here.
        /// </summary>
        Model.modUser CurrUserObj;
        public string _OptionType = string.Empty;

        /// <summary>
        /// Keeps the user context that every later DAL call and print header in this class reads.
        /// </summary>
        public bllCashSegmentCumulative(Model.modUser vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Builds four lookup lists (exchanges, book types, products, firms) and returns them
        /// packed into one compressed payload. _OptType only decides which exchange rows survive;
        /// book types, products and firms are returned as the queries deliver them, with book types
        /// sorted by exchange. One exchange query yields two tables, followed by separate product
        /// and firm queries.
        /// </summary>
        public clsZipFile getCashSegmentFill(string _OptType)
        {
            DataTable dt = null;
            DataSet ds = null;
            bllCommon bllCommonObj = new bllCommon();
            // nOption and nIncludenotapplicable are passed unchanged to both the exchange and the
            // product query, so changing either value here changes both lookups at once.
            Int32 nOption = 2;
            int nIncludenotapplicable = 0;

            List<Model.ExchangeMaster> lstExchDetails = null;
            //For find Multiple Exchg
            ds = new DAL.dalLDClassLibrary(CurrUserObj).GetExchangeDetails(nIncludenotapplicable, nOption);

            // For the three transaction option types no RowFilter is set, so the first table is
            // copied as fetched; any other option type gets either the F&O exchange filter or the
            // cash exchange filter.
            DataTable dtExch = new DataTable();
            if (_OptType.ToString() != Captions.CashPlusTransDayWiseSeg && _OptType.ToString() != Captions.CashPlusTransScripWiseSeg && _OptType.ToString() != Captions.OPTCashwithSubTransDayWise)
            {
                // Future, FIFO trade download and Derivatives take the F&O filter. Every other
                // value, including option types this method does not otherwise know, falls to the
                // cash filter, so a new F&O option type gets cash exchanges until it is added to
                // this test.
                if (_OptType == Captions.Future || _OptType == Captions.OpDownloadTrdFIFO || _OptType == Captions.Derivatives)
                {
                    ds.Tables[0].DefaultView.RowFilter = Captions.FnOExchFilter;
                }
                else
                {
                    ds.Tables[0].DefaultView.RowFilter = Captions.CashExchFilter;
                }
            }
            // ToTable copies only the rows visible through the filtered view into a new table, and
            // that copy is what gets mapped. The filter stays set on ds.Tables[0], but ds is local
            // and nothing else reads it afterwards.
            dtExch = ds.Tables[0].DefaultView.ToTable();
            // FillgetExchangemasterSC is static on bllCommon, so the bllCommonObj instance created
            // above plays no part in this mapping.
            lstExchDetails = bllCommon.FillgetExchangemasterSC(dtExch);

            DataTable dtBookType = new DataTable();
            // The second table of the same result set holds book types. Sorting its view by the
            // exchange column before ToTable makes the mapped list come out grouped by exchange,
            // for example every row of exchange A before any row of exchange B.
            ds.Tables[1].DefaultView.Sort = Captions.EXCHANGE;
            dtBookType = ds.Tables[1].DefaultView.ToTable();
            List<Model.Booktype> lstBookType = bllCommon.FillBooktypeSC(dtBookType);

            //For find Product Code
            dt = new DAL.dalLDClassLibrary(CurrUserObj).GetProductMaster(nOption, nIncludenotapplicable, "", "", "");
            // The product master query takes the same two flags plus three empty string filters.
            // dt is reused for the firm query on the next line, so the product table has to be
            // mapped before that reassignment.
            List<Model.ProductMaster> lstProduct = bllCommon.FillGetProductMasterSC(dt);
            dt = new DAL.dalLDClassLibrary(CurrUserObj).GetFirmMaster();
            List<Model.FirmMasterEntity> lstFirmDetail = new List<Model.FirmMasterEntity>();
            // The firm list is created empty and then replaced by the mapped result, so its
            // content comes from GetFirmMaster alone.
            lstFirmDetail = bllCommon.FillGetFirmMasterSC(dt);
            List<ListContainer> objList = new List<ListContainer>();
            // Each list is turned into bytes separately, and the four byte arrays are passed to
            // AddCollection in the order exchanges, book types, products, firms. Keep that order
            // in step with whatever unpacks this payload.
            objList = Compressor.AddCollection(Compressor.ExeByte(lstExchDetails), Compressor.ExeByte(lstBookType), Compressor.ExeByte(lstProduct), Compressor.ExeByte(lstFirmDetail));
            // The container list is compressed as a whole and returned as one clsZipFile.
            return Compressor.Execute(objList);
        }

        /// <summary>
        /// Runs the cumulative position query for cash or derivatives and returns the mapped rows
        /// compressed. The steps are: an optional switch of CurrUserObj to the PAN client's branch
        /// and fixed login, optional clearing of the client and scrip filters, one DAL query chosen
        /// by OptType, restoring the user context, then mapping. Derivatives results are chunked,
        /// serialized and also written out as XML; every other option type is mapped through
        /// FillCashSegment and compressed in one piece.
        /// </summary>
        public clsZipFile getCashCumulativeDetails(int tnEntireExchange, string tcEXchangeCode,
                                          int tnEntirebooktype, string tcBooktypeCode,
                                          int tnStartsettlement, int tnEndsettlement,
                                          DateTime tdStartdate, DateTime tdEnddate,
                                          int tnIgnorefirmnumber, int tnAngleselection,
                                          int tnDatasessionid, string tcBackend,
                                          string tcMainstring, string tcSubstring,
                                          int tnIgnoreexchange, string tchavingfilter,
                                          string tcTransactiontype, bool tlIgnorebroughtforward,
                                          string tcClientfilter, int tnIgnoreExtra,
                                          int tnMarkethistory, DateTime tdMarketdate,
                                          string tcFirmFilter, string tcProductfilter, string tcScripFilter,
                                          string OptType, int EntireClients, string tcPANNumber, string tcBranchCode,
                                          string OptionType, bool chkIncludeCharges, int tnExcludeOptionsbf , bool tlBrowsedata)
        {
            DataTable dt = new DataTable();
            // Receives data only on the Derivatives path, where it holds the serialized chunks.
            List<clsZipFile> lstDervBillBreakup = new List<clsZipFile>();
            string CurBranchCode = string.Empty;
            // CurUserName and CurPassword start with the same literal that the switch writes in,
            // and they are overwritten only when the switch runs. The restore block tests the
            // identical condition on unchanged inputs, so these initial values are never written
            // back to CurrUserObj.
            string CurUserName = "<service-login>";
            string CurPassword = "<service-login>";
            // The switch applies to six option types and only when a PAN number is present. The
            // restore step repeats this condition verbatim, and the two must stay identical. If
            // they drift apart, the user context is either changed and never put back, or
            // overwritten with values that were never saved.
            if (OptType == Captions.OpDownloadDataTrdFIFO40 || OptType == Captions.OpDownloadTrdFIFO || OptType == Captions.OpDownloadDataTrdFIFO4000 
                    || OptType == Captions.Derivatives || OptType == Captions.Cash || OptType == Captions.CashPlusTransDayWiseSeg)
            {
                if (!string.IsNullOrWhiteSpace(tcPANNumber))
                {
                    // Each property is saved before it is overwritten. This save-then-overwrite
                    // order is what lets the restore step return the user's own branch and login.
                    CurBranchCode = CurrUserObj.BranchID;
                    CurrUserObj.BranchID = tcBranchCode;
                    CurUserName = CurrUserObj.UserName;
                    CurPassword = CurrUserObj.Password;
                    // From here until the restore, DAL objects built from CurrUserObj run under
                    // the branch passed in tcBranchCode and the fixed login literal, not the
                    // signed-in user's own.
                    CurrUserObj.UserName = "<service-login>";
                    CurrUserObj.Password = "<service-login>";
                }
            }
            // An EntireClients value of 1 blanks both the client and the scrip filter before the
            // query. A call with EntireClients = 1 and tcClientfilter = "C001" therefore still
            // passes an empty client filter to the DAL.
            if (EntireClients == 1)
            {
                tcClientfilter = string.Empty;
                tcScripFilter = string.Empty;
            }
            // Derivatives use the bill-breakup query, which takes tnExcludeOptionsbf but not
            // OptionType, chkIncludeCharges or tlBrowsedata. Every other OptType uses the cash
            // cumulative query, which takes those three but not tnExcludeOptionsbf.
            if (OptType == Captions.Derivatives)
            {
                dt = new DAL.dalCashSegmentCumulative(CurrUserObj).getDerBillBreakup(tnEntireExchange, tcEXchangeCode, tnEntirebooktype, tcBooktypeCode,
                                                                                         tnStartsettlement, tnEndsettlement, tdStartdate, tdEnddate,
                                                                                         tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend,
                                                                                         tcMainstring, tcSubstring, tnIgnoreexchange, tchavingfilter,
                                                                                         tcTransactiontype, tlIgnorebroughtforward, tcClientfilter, tnIgnoreExtra,
                                                                                         tnMarkethistory, tdMarketdate, tcFirmFilter, tcProductfilter, tcScripFilter, tnExcludeOptionsbf);
            }
            else
            {
                // The separate OptionType argument, not OptType, is what the cash query receives
                // in its option slot.
                dt = new DAL.dalCashSegmentCumulative(CurrUserObj).getCashSegmentCumulative(tnEntireExchange, tcEXchangeCode, tnEntirebooktype, tcBooktypeCode,
                                                                                        tnStartsettlement, tnEndsettlement, tdStartdate, tdEnddate,
                                                                                        tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend,
                                                                                        tcMainstring, tcSubstring, tnIgnoreexchange, tchavingfilter,
                                                                                        tcTransactiontype, tlIgnorebroughtforward, tcClientfilter, tnIgnoreExtra,
                                                                                        tnMarkethistory, tdMarketdate, tcFirmFilter, tcProductfilter, tcScripFilter,
                                                                                        OptionType, chkIncludeCharges, tlBrowsedata);
            }

            // The restore runs straight after the query and before mapping, so everything after
            // it, and any later call on this instance, sees the user's own branch and login again.
            if (OptType == Captions.OpDownloadDataTrdFIFO40 || OptType == Captions.OpDownloadTrdFIFO || OptType == Captions.OpDownloadDataTrdFIFO4000 
                    || OptType == Captions.Derivatives || OptType == Captions.Cash || OptType == Captions.CashPlusTransDayWiseSeg)
            {
                if (!string.IsNullOrWhiteSpace(tcPANNumber))
                {
                    // Writes back exactly the three properties that were saved. Any other
                    // CurrUserObj property changed during the query stays as it is.
                    CurrUserObj.BranchID = CurBranchCode;
                    CurrUserObj.UserName = CurUserName;
                    CurrUserObj.Password = CurPassword;
                }
            }
            if (OptType == Captions.Derivatives)
            {
                // Rows become NotionalProfitLossDerEntity items, which are then split with a chunk
                // size of 50000. A large derivatives result is therefore serialized in pieces
                // rather than as one list.
                List<NotionalProfitLossDerEntity> lstDervBillBreakup1 = FillDerBillBreakup(dt);
                List<List<NotionalProfitLossDerEntity>> listOfListOfDervBillBreakup = Compressor.SplitIntoChunks(lstDervBillBreakup1, 50000);
                // SerializeLargeData takes the chunk list by ref and returns a list of clsZipFile.
                // getCashSegmentDosFile reads this same shape back through
                // DecompExecute<List<clsZipFile>> and DeSerializeLarge.
                lstDervBillBreakup = Compressor.SerializeLargeData(ref listOfListOfDervBillBreakup);
                // Separately writes the raw derivatives table as XML under the
                // DerBillBreakupDetails caption. The returned payload does not depend on this
                // file.
                XmlFileWriter.DataTableToXml(dt, Captions.DerBillBreakupDetails);
                // The serialized chunks are compressed once more as a list and returned.
                return Compressor.Execute(lstDervBillBreakup);
            }
            else
            {
                // Non-derivative rows are mapped into a single list and compressed without
                // chunking.
                return Compressor.Execute(FillCashSegment(dt));
            }
        }

        /// <summary>
        /// Runs the same query selection as getCashCumulativeDetails but returns the raw DataTable.
        /// It does no PAN-driven user switch and no mapping or compression, and it fixes
        /// tlBrowsedata to false. In the cash branch it passes OptType in the position where
        /// getCashCumulativeDetails passes its separate OptionType argument.
        /// </summary>
        public DataTable getCashCumulativeReport(int tnEntireExchange, string tcEXchangeCode,
                                                int tnEntirebooktype, string tcBooktypeCode,
                                                int tnStartsettlement, int tnEndsettlement,
                                                DateTime tdStartdate, DateTime tdEnddate,
                                                int tnIgnorefirmnumber, int tnAngleselection,
                                                int tnDatasessionid, string tcBackend,
                                                string tcMainstring, string tcSubstring,
                                                int tnIgnoreexchange, string tchavingfilter,
                                                string tcTransactiontype, bool tlIgnorebroughtforward,
                                                string tcClientfilter, int tnIgnoreExtra,
                                                int tnMarkethistory, DateTime tdMarketdate,
                                                string tcFirmFilter, string tcProductfilter, string tcScripFilter,
                                                string OptType, int EntireClients, string tnReportOutType, bool chkIncludeCharges, int tnExcludeOptionsbf)
        {
            string nClientFilter = string.Empty;
            string tnScripFilter = string.Empty;
            // Browse mode is fixed off for this report path, whatever the caller wants.
            bool tlBrowsedata = false;
            DataTable dt = new DataTable();
            // The filters are copied into locals instead of being cleared in place. With
            // EntireClients = 1 both are empty; otherwise the caller's client and scrip filters
            // pass through unchanged.
            if (EntireClients == 1)
            {
                nClientFilter = "";
                tnScripFilter = "";
            }
            else
            {
                nClientFilter = tcClientfilter;
                tnScripFilter = tcScripFilter;
            }
            // Same split as in getCashCumulativeDetails: Derivatives go to the bill-breakup query
            // with tnExcludeOptionsbf, and everything else goes to the cash cumulative query.
            if (OptType == Captions.Derivatives)
            {
                dt = new DAL.dalCashSegmentCumulative(CurrUserObj).getDerBillBreakup(tnEntireExchange, tcEXchangeCode, tnEntirebooktype, tcBooktypeCode,
                                                                                        tnStartsettlement, tnEndsettlement, tdStartdate, tdEnddate,
                                                                                        tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend,
                                                                                        tcMainstring, tcSubstring, tnIgnoreexchange, tchavingfilter,
                                                                                        tcTransactiontype, tlIgnorebroughtforward, nClientFilter, tnIgnoreExtra,
                                                                                        tnMarkethistory, tdMarketdate, tcFirmFilter, tcProductfilter, tnScripFilter, tnExcludeOptionsbf);
            }
            else
            {
                dt = new DAL.dalCashSegmentCumulative(CurrUserObj).getCashSegmentCumulative(tnEntireExchange, tcEXchangeCode, tnEntirebooktype, tcBooktypeCode,
                                                                                       tnStartsettlement, tnEndsettlement, tdStartdate, tdEnddate,
                                                                                       tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend,
                                                                                       tcMainstring, tcSubstring, tnIgnoreexchange, tchavingfilter,
                                                                                       tcTransactiontype, tlIgnorebroughtforward, nClientFilter, tnIgnoreExtra,
                                                                                       tnMarkethistory, tdMarketdate, tcFirmFilter, tcProductfilter, tnScripFilter,
                                                                                       OptType, chkIncludeCharges, tlBrowsedata);
            }
            // The table is returned exactly as the DAL produced it.
            return dt;
        }


        /// <summary>
        /// Runs the cash-plus-transaction query and returns either a zipped CSV file or the mapped
        /// rows compressed in chunks. CsvFileName is set only on the CSV route and is empty
        /// otherwise, so a caller can tell the two result kinds apart by checking it. Cash and
        /// F&amp;O transaction types go to the single DAL query as separate arguments.
        /// </summary>
        public clsZipFile getCashPlustTransDetails(int tnEntireExchange, string tcEXchangeCode,
                                                    int tnEntirebooktype, string tcBooktypeCode,
                                                    int tnStartsettlement, int tnEndsettlement,
                                                    DateTime tdStartdate, DateTime tdEnddate,
                                                    int tnIgnorefirmnumber, int tnAngleselection,
                                                    int tnDatasessionid, string tcBackend,
                                                    string tcMainstring, string tcSubstring,
                                                    int tnIgnoreexchange, string tchavingfilter,
                                                    string tcCashTransactiontype, string tcFoTransactiontype, bool tlIgnorebroughtforward,
                                                    string tcClientfilter, string tcFirmFilter, string tcProductfilter, string tcScripFilter,
                                                    string OptType, int EntireClients, string tcPANNumber, string tcBranchCode, bool tlBrowsedata, out string CsvFileName)
        {
            // An out parameter has to be assigned on every return path, so it is emptied first.
            // Only the CSV branch gives it a name.
            CsvFileName = string.Empty;
            List<Model.ListContainer> objList = new List<ListContainer>();
            string CurBranchCode = string.Empty;

            string CurUserName = "<service-login>";
            string CurPassword = "<service-login>";
            // Same six-option, PAN-present switch as in getCashCumulativeDetails, and again it is
            // mirrored exactly by the restore condition further down.
            if (OptType == Captions.OpDownloadDataTrdFIFO40 || OptType == Captions.OpDownloadTrdFIFO || OptType == Captions.OpDownloadDataTrdFIFO4000 
                    || OptType == Captions.Derivatives || OptType == Captions.Cash || OptType == Captions.CashPlusTransDayWiseSeg)
            {
                if (!string.IsNullOrWhiteSpace(tcPANNumber))
                {
                    CurBranchCode = CurrUserObj.BranchID;
                    CurrUserObj.BranchID = tcBranchCode;
                    CurUserName = CurrUserObj.UserName;
                    CurPassword = CurrUserObj.Password;
                    CurrUserObj.UserName = "<service-login>";
                    CurrUserObj.Password = "<service-login>";
                }
            }

            // Unlike the cumulative query, this one takes separate cash and F&O transaction types
            // and has no market-history, charges or bought-forward-exclusion arguments. The client
            // and scrip filters are passed exactly as received.
            DataTable dt = new DAL.dalCashSegmentCumulative(CurrUserObj).getCashPlusTransaction(tnEntireExchange, tcEXchangeCode, tnEntirebooktype, tcBooktypeCode,
                                                                                         tnStartsettlement, tnEndsettlement, tdStartdate, tdEnddate,
                                                                                         tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend,
                                                                                         tcMainstring, tcSubstring, tnIgnoreexchange, tchavingfilter,
                                                                                         tcCashTransactiontype, tcFoTransactiontype, tlIgnorebroughtforward, tcClientfilter, 
                                                                                         tcFirmFilter, tcProductfilter, tcScripFilter, tlBrowsedata);

            // Puts back the saved branch and login before mapping, under the same condition as the
            // switch.
            if (OptType == Captions.OpDownloadDataTrdFIFO40 || OptType == Captions.OpDownloadTrdFIFO || OptType == Captions.OpDownloadDataTrdFIFO4000 
                    || OptType == Captions.Derivatives || OptType == Captions.Cash || OptType == Captions.CashPlusTransDayWiseSeg)
            {
                if (!string.IsNullOrWhiteSpace(tcPANNumber))
                {
                    CurrUserObj.BranchID = CurBranchCode;
                    CurrUserObj.UserName = CurUserName;
                    CurrUserObj.Password = CurPassword;
                }
            }
            List<CashTransactionSegSC> lstCashTransSeg = new List<CashTransactionSegSC>();
            // Every returned row is mapped to CashTransactionSegSC and split with a chunk size of
            // 50000. This happens before the CSV decision, so it runs on both routes.
            lstCashTransSeg = FillTransactionCashSegment(dt);
            List<List<CashTransactionSegSC>> listOfListOfCashSeg = Compressor.SplitIntoChunks(lstCashTransSeg, 50000);
            // The CSV route is taken only for the day-wise option with a blank client filter and
            // at least one row. For example, a day-wise call with no client filter and 3 rows
            // returns a CSV zip, while the same call with 0 rows, or with a client filter, falls
            // through to the compressed list.
            if (OptType == Captions.CashPlusTransDayWiseSeg && string.IsNullOrWhiteSpace(tcClientfilter))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    // The file is named with a new GUID plus the CSV extension, so exports written
                    // into the shared download folder do not overwrite one another. The same name
                    // is handed back through CsvFileName.
                    string guid = Guid.NewGuid().ToString() + Captions.CsvFileExtn;
                    CsvFileName = guid;
                    BackgroundWorker bgWorker = new BackgroundWorker();
                    // WriteCSVFile puts the file into the download folder before the zip is built.
                    // That order matters because createZip reads the file from that folder by
                    // name.
                    WriteCSVFile(dt, guid);
                    // The zip is named after the GUID alone, obtained by removing the CSV
                    // extension from the file name. Its source path is the download folder plus
                    // the full CSV name that was just written.
                    string zip = CsvFileName.Replace(Captions.CsvFileExtn, "");
                    return Compressor.createZip(zip, bllBase.getDownloadPath() + CsvFileName);
                }
            }
            // The chunk list is passed by ref as SerializeLargeData requires, and the result is
            // stored as the byte contents of one ListContainer. That gives the same container
            // shape as getCashSegmentFill, with one entry instead of four.
            List<clsZipFile> Seg = Compressor.SerializeLargeData(ref listOfListOfCashSeg);
            objList.Add(new ListContainer() { ListItem = Compressor.ExeByte(Seg) });
            return Compressor.Execute(objList);
        }

        /// <summary>
        /// Writes dt as a delimited text file named CSVFilename in the download folder. The field
        /// separator, record separator and field wrap come from Captions, and the BBODate and
        /// BBOTime captions are also passed to the writer.
        /// </summary>
        private void WriteCSVFile(DataTable dt, string CSVFilename)
        {
            // The folder is read from bllBase.getDownloadPath(), the same call
            // getCashPlustTransDetails uses to locate the file when zipping it.
            string PathName = bllBase.getDownloadPath();
            string CSVFilePath = string.Empty;
            string gcFieldsep = Captions.FieldSeparator;
            string gcRecordSep = Captions.RecordSeparator;
            string gcFieldWrap = Captions.FieldWrap;

            CSVFilePath = bllCommon.CreateCSVFile(dt, string.Empty, PathName + CSVFilename, gcFieldsep, gcRecordSep, gcFieldWrap, CaptionClosingBalance.BBODate, CaptionClosingBalance.BBOTime);
        }

        /// <summary>
        /// Returns the raw cash-plus-transaction table. It blanks the client and scrip filters when
        /// EntireClients is 1 and passes the caller's tlBrowsedata through. There is no
        /// user-context switch, mapping or compression.
        /// </summary>
        public DataTable getCashPlustTransReport(int tnEntireExchange, string tcEXchangeCode,
                                                int tnEntirebooktype, string tcBooktypeCode,
                                                int tnStartsettlement, int tnEndsettlement,
                                                DateTime tdStartdate, DateTime tdEnddate,
                                                int tnIgnorefirmnumber, int tnAngleselection,
                                                int tnDatasessionid, string tcBackend,
                                                string tcMainstring, string tcSubstring,
                                                int tnIgnoreexchange, string tchavingfilter,
                                                string tcCashTransactiontype, string tcFoTransactiontype, bool tlIgnorebroughtforward,
                                                string tcClientfilter, string tcFirmFilter, string tcProductfilter, string tcScripFilter,
                                                string OptType, int EntireClients, bool tlBrowsedata)
        {
            string nClientFilter = string.Empty;
            string tnScripFilter = string.Empty;
            DataTable dt = new DataTable();
            // With EntireClients = 1 both local filters are empty; otherwise they carry the
            // caller's client and scrip filters unchanged.
            if (EntireClients == 1)
            {
                nClientFilter = "";
                tnScripFilter = "";
            }
            else
            {
                nClientFilter = tcClientfilter;
                tnScripFilter = tcScripFilter;
            }
            // Cash and F&O transaction types are forwarded separately, just as in
            // getCashPlustTransDetails.
            dt = new DAL.dalCashSegmentCumulative(CurrUserObj).getCashPlusTransaction(tnEntireExchange, tcEXchangeCode, tnEntirebooktype, tcBooktypeCode,
                                                                                        tnStartsettlement, tnEndsettlement, tdStartdate, tdEnddate,
                                                                                        tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend,
                                                                                        tcMainstring, tcSubstring, tnIgnoreexchange, tchavingfilter,
                                                                                        tcCashTransactiontype, tcFoTransactiontype, tlIgnorebroughtforward, nClientFilter, 
                                                                                        tcFirmFilter, tcProductfilter, tnScripFilter, tlBrowsedata);
            return dt;
        }

        /// <summary>
        /// Returns the compressed client list for a search. For five cash-style option types with a
        /// non-blank search string, it first checks the code through getWithoutBrClient. No rows
        /// there sends the ClientNotFor message. Rows there but none from getClient produce a
        /// single entry built from the PAN lookup. Otherwise, and for every other case, it returns
        /// the normal client list mapped through FillAccounts.
        /// </summary>
        public clsZipFile getCashSegmentClientList(int _Angleselection, string _Ordercriteria, string _MainString, string tcFirmFilter, string tcOptionType)
        {
            // Starts as an empty list rather than null, so the not-found path compresses an empty
            // list if control returns from SendMessage.
            List<Model.ClientEntity> lstAccounts = new List<Model.ClientEntity>();

            // Derivatives is not in this list, although the credential-switch condition elsewhere
            // in the class includes it, so a derivatives search goes straight to the plain client
            // list.
            if (!string.IsNullOrWhiteSpace(_MainString) && (tcOptionType == Captions.OpDownloadDataTrdFIFO40
                || tcOptionType == Captions.OpDownloadTrdFIFO || tcOptionType == Captions.OpDownloadDataTrdFIFO4000
                    || tcOptionType == Captions.Cash || tcOptionType == Captions.CashPlusTransDayWiseSeg))
            {
                // Strips the LEFT and RIGHT caption markers so the lookups receive the bare code;
                // a search string of LEFT + C001 + RIGHT becomes C001. The fallback getClientList
                // calls still receive the unstripped _MainString.
                string _MainString1 = _MainString.Replace(Captions.LEFT, "");
                _MainString1 = _MainString1.Replace(Captions.RIGHT, "");
                DataTable dtWithoutBr = new DAL.dalDigitalContract(CurrUserObj).getWithoutBrClient(_MainString1);
                if (dtWithoutBr != null && dtWithoutBr.Rows.Count > 0)
                {
                    // A second lookup on the stripped code decides between the PAN-built entry and
                    // the full client list.
                    DataTable dt = new DAL.dalDigitalContract(CurrUserObj).getClient(_MainString1);
                    if (dt == null || dt.Rows.Count == 0)
                    {
                        string CLTACCOUNT = string.Empty;
                        string BrCode = string.Empty;
                        // getPanNo returns the PAN and fills the account name and branch code
                        // through out parameters. The trailing 0 is passed as it stands.
                        string PanNumber = new DAL.dalReceiptRequest(CurrUserObj).getPanNo(_MainString1, out CLTACCOUNT, out BrCode, 0);
                        // This one-entry list carries only PAN, code, account name and branch.
                        // Every other ClientEntity field keeps its default, and RECORDNUMBER stays
                        // unset because FillAccounts does not run here.
                        lstAccounts.Add(new Model.ClientEntity() { PANNumber = PanNumber, OOWNCODE = _MainString1, FIBSACCT = CLTACCOUNT, BRCODE = BrCode });

                    }
                    else
                    {
                        // The full search string, markers included, goes to getClientList here.
                        DataTable dtClient = new DAL.dalCashSegmentCumulative(CurrUserObj).getClientList(_Angleselection, _Ordercriteria, _MainString, tcFirmFilter);
                        lstAccounts = new bllCashSegmentCumulative(CurrUserObj).FillAccounts(dtClient);
                    }
                }
                else
                {
                    // No list is built on this path; lstAccounts remains the empty list created
                    // above.
                    DAL.DALException.SendMessage(Captions.ClientNotFor);
                }
            }
            else
            {
                // Default path for a blank search string or any option type outside the five. The
                // search string reaches the DAL unmodified.
                DataTable dtClient = new DAL.dalCashSegmentCumulative(CurrUserObj).getClientList(_Angleselection, _Ordercriteria, _MainString, tcFirmFilter);
                lstAccounts = new bllCashSegmentCumulative(CurrUserObj).FillAccounts(dtClient);
            }
            // Whichever branch ran, its list is compressed as it is: empty, one PAN-built entry,
            // or the full mapped client list.
            return Compressor.Execute(lstAccounts);
        }

        /// <summary>
        /// Returns the raw client table from the DAL. Unlike getCashSegmentClientList, there is no
        /// PAN lookup, marker stripping or compression.
        /// </summary>
        public DataTable getClientList(int _Angleselection, string _Ordercriteria, string _MainString, string tcFirmFilter)
        {
            DataTable dtClient = new DAL.dalCashSegmentCumulative(CurrUserObj).getClientList(_Angleselection, _Ordercriteria, _MainString, tcFirmFilter);
            List<Model.ClientEntity> lstAccounts = new bllCashSegmentCumulative(CurrUserObj).FillAccounts(dtClient);
            return dtClient;
        }

        /// <summary>
        /// Maps client-list rows to ClientEntity, returning null for a null table and an empty list
        /// for a table with no rows. Every field takes the first candidate column that exists in
        /// the table, otherwise a blank or zero default. That lets one method serve client and
        /// scrip lists whose result sets have different columns.
        /// </summary>
        public List<Model.ClientEntity> FillAccounts(DataTable vDataTable)
        {
            List<Model.ClientEntity> vInverview = null;
            if (vDataTable != null)
                vInverview = (from DataRow dr in vDataTable.Rows
                              select new Model.ClientEntity()
                              {
                                  // OOWNCODE comes from BOOWNCODE, or else BOOWNCODE1, with
                                  // padding kept by StringWithoutTrim. FIBSACCT comes from
                                  // CLTACCOUNT1, or else SCRIPNAME, so in a scrip list FIBSACCT
                                  // carries the scrip name. getCashSegmentDosFile relies on both:
                                  // it compares OOWNCODE exactly against codes and copies FIBSACCT
                                  // into names. RECORDNUMBER is the row's 1-based position; the
                                  // third row gets 3.
                                  OOWNCODE = vDataTable.Columns.Contains(Captions.BOOWNCODE) == true ? bllBase.StringWithoutTrim(dr[Captions.BOOWNCODE]) : vDataTable.Columns.Contains(Captions.BOOWNCODE1) == true ? bllBase.StringWithoutTrim(dr[Captions.BOOWNCODE1]) : string.Empty,
                                  FIBSACCT = vDataTable.Columns.Contains(Captions.CLTACCOUNT1) == true ? bllBase.String(dr[Captions.CLTACCOUNT1]) : vDataTable.Columns.Contains(Captions.SCRIPNAME) == true ? bllBase.String(dr[Captions.SCRIPNAME]) :  string.Empty,
                                  BRCODE = vDataTable.Columns.Contains(Captions.BRCODE) == true ? bllBase.String(dr[Captions.BRCODE]) :  "",
                                  CTERMCODE = vDataTable.Columns.Contains(Captions.CTERMCODE) == true ? bllBase.String(dr[Captions.CTERMCODE]) :  "",
                                  FIBSTYPE = vDataTable.Columns.Contains(Captions.FIBSTYPE) == true ? bllBase.String(dr[Captions.FIBSTYPE]) :  "",
                                  CODE = vDataTable.Columns.Contains(Captions.OSBCODE) == true ? bllBase.String(dr[Captions.OSBCODE]) :  "",
                                  FAMILY = vDataTable.Columns.Contains(Captions.FAMILY) == true ? bllBase.String(dr[Captions.FAMILY]) :  "",
                                  SUBCODE = vDataTable.Columns.Contains(Captions.SUBCODE) == true ? bllBase.String(dr[Captions.SUBCODE]) :  "",
                                  GROUPCODE = vDataTable.Columns.Contains(Captions.MARKET1) == true ? bllBase.String(dr[Captions.MARKET1]) :  "",
                                  SUBFAMILY = vDataTable.Columns.Contains(Captions.SUBFAMILY) == true ? bllBase.String(dr[Captions.SUBFAMILY]) :  "",
                                  CINTRODUCERCODE = vDataTable.Columns.Contains(Captions.CINTRODUCERCODE) == true ? bllBase.String(dr[Captions.CINTRODUCERCODE]) :  "",
                                  CRELATIONSHIPCODE = vDataTable.Columns.Contains(Captions.CRELATIONSHIPCODE) == true ? bllBase.String(dr[Captions.CRELATIONSHIPCODE]) :  "",
                                  DEALERCODE = vDataTable.Columns.Contains(Captions.DEALER) == true ? bllBase.String(dr[Captions.DEALER]) :  "",

                                  TOTALRECORDS = vDataTable.Columns.Contains(Captions.GRIDROWSCOUNT) == true ? bllBase.Int64(dr[Captions.GRIDROWSCOUNT]) :  0,
                                  TOMailAddress = vDataTable.Columns.Contains(Captions.CTOADDR) == true ? bllBase.String(dr[Captions.CTOADDR]) :  "",
                                  CCMailAddress = vDataTable.Columns.Contains(Captions.CCCADDR) == true ? bllBase.String(dr[Captions.CCCADDR]) :  "",
                                  BCCMailAddress = vDataTable.Columns.Contains(Captions.CBCCADDR) == true ? bllBase.String(dr[Captions.CBCCADDR]) :  "",
                                  RECORDNUMBER = vDataTable.Rows.IndexOf(dr) + 1
                              }).ToList<Model.ClientEntity>();
            return vInverview;
        }
        /// <summary>
        /// Maps cumulative-position rows into CashSegmentCumulativeSC and returns null for a null
        /// table. A missing column gives an empty string or 0. NPAVERAGE reads NCBPAVERAGE, while
        /// NPURCHAVG reads NCPAVERAGE, and the sales pair works the same way. NNETAVERAGE prefers
        /// NCPNETAVERAGE over NCNETAVERAGE, NMARKETVALUE prefers NMARKETVALUE1 over NMARKETVALUE,
        /// and NSTRIKEPRICE is read from the NMULTIPLIERVALUE column.
        /// </summary>
        public List<Model.CashSegmentCumulativeSC> FillCashSegment(DataTable loDataTable)
        {

            List<Model.CashSegmentCumulativeSC> vInverview = null;
            // This local is never given a value, so it is null when the query runs. When DDTOFTRAN
            // or TRANSACTIONDATE is missing, or converts to DateTime.MinValue, EXPIRYDATE or
            // DLASTUPDATEDATE ends up null; a row whose DDTOFTRAN converts to MinValue gets
            // EXPIRYDATE = null.
            DateTime? LastTransactionDate = null;
            // DTRANSACTIONDATE falls back to DateTime.Now when the FIRSTTRANSACTIONDATE column is
            // absent, so such rows carry the time of mapping. CCLIENTNAME comes from FillName, and
            // the ?? operators turn a null from the bllBase string helpers into an empty string.
            if (loDataTable != null)
                vInverview = (from DataRow dr in loDataTable.Rows
                              select new Model.CashSegmentCumulativeSC()
                              {
                                  //get mapping 
                                  CCLIENTCODE = loDataTable.Columns.Contains(Captions.ACCCODE) == true
                                  ? bllBase.StringWithoutTrim(dr[Captions.ACCCODE]) ?? string.Empty
                                  : string.Empty,
                                  CCLIENTNAME = FillName(loDataTable, dr),
                                  CSCRIPCODE = loDataTable.Columns.Contains(Captions.SCRIPCODE) == true
                                  ? bllBase.StringWithoutTrim(dr[Captions.SCRIPCODE]) ?? string.Empty
                                  : string.Empty,
                                  CEXCHCODE = loDataTable.Columns.Contains(Captions.CEXCHCODE) == true
                                  ? bllBase.String(dr[Captions.CEXCHCODE]) ?? string.Empty
                                  : string.Empty,
                                  CBOOKTYPE = loDataTable.Columns.Contains(Captions.CBOOKTYPE) == true
                                  ? bllBase.String(dr[Captions.CBOOKTYPE]) ?? string.Empty
                                  : string.Empty,
                                  CBOOKTYPECODE = loDataTable.Columns.Contains(Captions.BOOKTYPE) == true
                                  ? bllBase.String(dr[Captions.BOOKTYPE]) ?? string.Empty
                                  : string.Empty,
                                  CSCRIPNAME = loDataTable.Columns.Contains(Captions.SCRIPNAME1) == true
                                  ? bllBase.String(dr[Captions.SCRIPNAME1]) ?? string.Empty
                                  : string.Empty,
                                  CBRANCHCODE = loDataTable.Columns.Contains(Captions.CBRANCHCODE) == true
                                  ? bllBase.String(dr[Captions.CBRANCHCODE]) ?? string.Empty
                                  : string.Empty,
                                  CDEALERCODE = loDataTable.Columns.Contains(Captions.CDEALERCODE) == true
                                  ? bllBase.String(dr[Captions.CDEALERCODE]) ?? string.Empty
                                   : string.Empty,
                                  CFAMILYCODE = loDataTable.Columns.Contains(Captions.CFAMILYCODE) == true
                                  ? bllBase.String(dr[Captions.CFAMILYCODE]) ?? string.Empty
                                  : string.Empty,
                                  CSUBCODE = loDataTable.Columns.Contains(Captions.CSUBCODE) == true
                                  ? bllBase.StringWithoutTrim(dr[Captions.CSUBCODE]) ?? string.Empty
                                   : string.Empty,
                                  NSETTLEMENT = loDataTable.Columns.Contains(Captions.NSETTLEMENT) == true
                                  ? bllBase.Int32(dr[Captions.NSETTLEMENT]) : 0,
                                  DTRANSACTIONDATE = loDataTable.Columns.Contains(Captions.FIRSTTRANSACTIONDATE) == true
                                  ? bllBase.DateTime(dr[Captions.FIRSTTRANSACTIONDATE]) : DateTime.Now,
                                  EXPIRYDATE = loDataTable.Columns.Contains(Captions.DDTOFTRAN) == true
                                  ? bllBase.DateTime(dr[Captions.DDTOFTRAN]) != DateTime.MinValue ? bllBase.DateTime(dr[Captions.DDTOFTRAN]) : LastTransactionDate : LastTransactionDate,
                                  CTEAMLEADERCODE = loDataTable.Columns.Contains(Captions.CTEAMLEADERCODE) == true
                                  ? bllBase.String(dr[Captions.CTEAMLEADERCODE]) ?? string.Empty
                                   : string.Empty,
                                  CINTRODUCERCODE = loDataTable.Columns.Contains(Captions.CINTRODUCERCODE) == true
                                  ? bllBase.String(dr[Captions.CINTRODUCERCODE]) ?? string.Empty
                                  : string.Empty,
                                  NPURCHQTY = loDataTable.Columns.Contains(Captions.QTY) == true
                                  ? bllBase.Double(dr[Captions.QTY]) : 0,
                                  NPURCHVALUE = loDataTable.Columns.Contains(Captions.VALUE) == true
                                  ? bllBase.Double(dr[Captions.VALUE]) : 0,
                                  NSALESQTY = loDataTable.Columns.Contains(Captions.QTY1) == true
                                  ? bllBase.Double(dr[Captions.QTY1]) : 0,
                                  NSALESVALUE = loDataTable.Columns.Contains(Captions.VALUE1) == true
                                  ? bllBase.Double(dr[Captions.VALUE1]) : 0,
                                  NNETQTY = loDataTable.Columns.Contains(Captions.NCLOSEQTY) == true
                                  ? bllBase.Double(dr[Captions.NCLOSEQTY]) : 0,
                                  NNETVALUE = loDataTable.Columns.Contains(Captions.NCLOSEVALUE) == true
                                  ? bllBase.Double(dr[Captions.NCLOSEVALUE]) : 0,
                                  NPAVERAGE = loDataTable.Columns.Contains(Captions.NCBPAVERAGE) == true
                                  ? bllBase.Double(dr[Captions.NCBPAVERAGE]) : 0,
                                  NSAVERAGE = loDataTable.Columns.Contains(Captions.NCSLAVERAGE) == true
                                  ? bllBase.Double(dr[Captions.NCSLAVERAGE]) : 0,
                                  NPURCHAVG = loDataTable.Columns.Contains(Captions.NCPAVERAGE) == true
                                  ? bllBase.Double(dr[Captions.NCPAVERAGE]) : 0,
                                  NSALESAVG = loDataTable.Columns.Contains(Captions.NCSAVERAGE) == true
                                  ? bllBase.Double(dr[Captions.NCSAVERAGE]) : 0,
                                  NNETAVERAGE = loDataTable.Columns.Contains(Captions.NCPNETAVERAGE) == true
                                  ? bllBase.Double(dr[Captions.NCPNETAVERAGE]) : loDataTable.Columns.Contains(Captions.NCNETAVERAGE) == true
                                  ? bllBase.Double(dr[Captions.NCNETAVERAGE]) : 0, 
                                  NMARKET = loDataTable.Columns.Contains(Captions.NSCRIPMARKETRATE) == true
                                  ? bllBase.Double(dr[Captions.NSCRIPMARKETRATE]) : 0,
                                  NPRVCLOSEPRICE = loDataTable.Columns.Contains(Captions.NSCRIPPRVCLOSEPRICE) == true
                                  ? bllBase.Double(dr[Captions.NSCRIPPRVCLOSEPRICE]) : 0,
                                  NHIGHPRICE = loDataTable.Columns.Contains(Captions.NSCRIPHIGHPRICE) == true
                                  ? bllBase.Double(dr[Captions.NSCRIPHIGHPRICE]) : 0,
                                  NLOWPRICE = loDataTable.Columns.Contains(Captions.NSCRIPLOWPRICE) == true
                                  ? bllBase.Double(dr[Captions.NSCRIPLOWPRICE]) : 0,
                                  NOPENPRICE = loDataTable.Columns.Contains(Captions.NSCRIPOPENPRICE) == true
                                  ? bllBase.Double(dr[Captions.NSCRIPOPENPRICE]) : 0,
                                  NLOWERCIRCUITLIMIT = loDataTable.Columns.Contains(Captions.NLOWERCIRCUITLIMIT) == true
                                  ? bllBase.Double(dr[Captions.NLOWERCIRCUITLIMIT]) : 0,
                                  NUPPERCIRCUITLIMIT = loDataTable.Columns.Contains(Captions.NUPPERCIRCUITLIMIT) == true
                                  ? bllBase.Double(dr[Captions.NUPPERCIRCUITLIMIT]) : 0,
                                  NNOOFTRADES = loDataTable.Columns.Contains(Captions.NNOOFTRADES) == true
                                  ? bllBase.Double(dr[Captions.NNOOFTRADES]) : 0,
                                  NVOLTRADEDTODAY = loDataTable.Columns.Contains(Captions.NNOOFSHARESTRADED) == true
                                  ? bllBase.Double(dr[Captions.NNOOFSHARESTRADED]) : 0,
                                  NVOLQUANTITY = loDataTable.Columns.Contains(Captions.NSCRIPVOLUMEQTY) == true
                                  ? bllBase.Double(dr[Captions.NSCRIPVOLUMEQTY]) : 0,
                                  NSTRIKEPRICE = loDataTable.Columns.Contains(Captions.NMULTIPLIERVALUE) == true
                                  ? bllBase.Double(dr[Captions.NMULTIPLIERVALUE]) : 0,
                                  OPTIONTYPE = loDataTable.Columns.Contains(Captions.OPTIONTYPE) == true
                                   ? bllBase.String(dr[Captions.OPTIONTYPE]) ?? string.Empty
                                   : string.Empty,
                                  NMULTIPLIER = loDataTable.Columns.Contains(Captions.NMULTIPLIER) == true
                                  ? bllBase.Int32(dr[Captions.NMULTIPLIER]) : 0,
                                  DLASTUPDATEDATE = loDataTable.Columns.Contains(Captions.TRANSACTIONDATE) == true
                                  ? bllBase.DateTime(dr[Captions.TRANSACTIONDATE]) != DateTime.MinValue ? bllBase.DateTime(dr[Captions.TRANSACTIONDATE]) : LastTransactionDate : LastTransactionDate,
                                  N52WEEKLOW = loDataTable.Columns.Contains(Captions.N52WEEKLOW) == true
                                  ? bllBase.Double(dr[Captions.N52WEEKLOW]) : 0,
                                  N52WEEKHIGH = loDataTable.Columns.Contains(Captions.N52WEEKHIGH) == true
                                  ? bllBase.Double(dr[Captions.N52WEEKHIGH]) : 0,
                                  NMARKETVALUE = loDataTable.Columns.Contains(Captions.NMARKETVALUE1) == true
                                  ? bllBase.Double(dr[Captions.NMARKETVALUE1]) : loDataTable.Columns.Contains(Captions.NMARKETVALUE) == true ? bllBase.Double(dr[Captions.NMARKETVALUE]) : 0,
                                  NPROLOSS = loDataTable.Columns.Contains(Captions.NPROFITLOSS) == true
                                  ? bllBase.Double(dr[Captions.NPROFITLOSS]) : 0,
                              }).ToList<Model.CashSegmentCumulativeSC>();
            return vInverview;
        }
        /// <summary>
        /// Returns the client name from CLTACCOUNT1 when that column exists, otherwise from
        /// CLTACCOUNT, otherwise an empty string. Only the table's columns are checked, so a null
        /// cell in an existing column goes to bllBase.String as it is.
        /// </summary>
        private string FillName(DataTable loDataTable, DataRow dr)
        {
            if (loDataTable.Columns.Contains(Captions.CLTACCOUNT1) == true)
                return bllBase.String(dr[Captions.CLTACCOUNT1]);
            else if(loDataTable.Columns.Contains(Captions.CLTACCOUNT) == true)
                return bllBase.String(dr[Captions.CLTACCOUNT]);

            return string.Empty;
        }
        /// <summary>
        /// Rounds through text: the value is formatted with Captions.FormatS and parsed back with
        /// bllBase.Double, so the resulting precision is whatever that format string yields.
        /// FillTransactionCashSegment applies it to sub-brokerage.
        /// </summary>
        public static double FormatNumber(double value, int Digit)
        {
            return bllBase.Double(value.ToString(Captions.FormatS));
        }
        /// <summary>
        /// Maps transaction rows into CashTransactionSegSC and returns null for a null table and an
        /// empty list for an empty one. NNETQUANTITY is read from CPAIDREC, and both BROKERAGE and
        /// TOTALBROK come from CCTCLBROK. The two dates go through BLLConverter.GetNullableDateTime
        /// with the row and column name, so no column check is made for them here.
        /// </summary>
        public List<Model.CashTransactionSegSC> FillTransactionCashSegment(DataTable loDataTable)
        {
            List<Model.CashTransactionSegSC> vInverview = null;
            // The direction comes from the sign of NQUANTITY: negative means SELL, zero or
            // positive means BUY. For NQUANTITY = -25, NFINALRATE = 102.5 and NAMOUNT = -2562.5,
            // the row gets SQUANTITY = 25, SNETRATE = 102.5 and SAMOUNT = 2562.5, while the buy
            // side is all 0. The amount split follows the sign of NAMOUNT, not NQUANTITY. PSTOTAL
            // adds the buy and sell volumes, so 300 + 200 gives 500.
            if (loDataTable != null)
                vInverview = (from DataRow dr in loDataTable.Rows
                              select new Model.CashTransactionSegSC()
                              {
                                  //get mapping 
                                  CCLIENTCODE = loDataTable.Columns.Contains(Captions.ACCCODE) == true ? bllBase.StringWithoutTrim(dr[Captions.ACCCODE]) ?? string.Empty : string.Empty,
                                  CCLIENTNAME = loDataTable.Columns.Contains(Captions.CLTACCOUNT) == true ? bllBase.String(dr[Captions.CLTACCOUNT]) ?? string.Empty : string.Empty,
                                  CTERMCODE = loDataTable.Columns.Contains(Captions.CTERMCODE) == true ? bllBase.StringWithoutTrim(dr[Captions.CTERMCODE]) ?? string.Empty : string.Empty,
                                  CFAMILY = loDataTable.Columns.Contains(Captions.CFAMILY) == true ? bllBase.StringWithoutTrim(dr[Captions.CFAMILY]) ?? string.Empty : string.Empty,
                                  CSUBBROKERNAME = loDataTable.Columns.Contains(Captions.SUBBRANAME) == true ? bllBase.StringWithoutTrim(dr[Captions.SUBBRANAME]) ?? string.Empty : string.Empty,
                                  CSUBCODE = loDataTable.Columns.Contains(Captions.CSUBCODE) == true ? bllBase.StringWithoutTrim(dr[Captions.CSUBCODE]) ?? string.Empty : string.Empty,
                                  CBRANCHCODE = loDataTable.Columns.Contains(Captions.CBRANCHCODE) == true ? bllBase.StringWithoutTrim(dr[Captions.CBRANCHCODE]) ?? string.Empty : string.Empty,
                                  CSUBFAMILY = loDataTable.Columns.Contains(Captions.CSUBFAMILY) == true ? bllBase.StringWithoutTrim(dr[Captions.CSUBFAMILY]) ?? string.Empty : string.Empty,
                                  CDEALERCODE = loDataTable.Columns.Contains(Captions.CDEALERCODE) == true ? bllBase.StringWithoutTrim(dr[Captions.CDEALERCODE]) ?? string.Empty : string.Empty,
                                  CTEAMLEADER = loDataTable.Columns.Contains(Captions.CTEAMLEADER) == true ? bllBase.StringWithoutTrim(dr[Captions.CTEAMLEADER]) ?? string.Empty : string.Empty,
                                  CINTRODUCERCODE = loDataTable.Columns.Contains(Captions.CINTRODUCERCODE) == true ? bllBase.StringWithoutTrim(dr[Captions.CINTRODUCERCODE]) ?? string.Empty : string.Empty,
                                  CRELATIONSHIPCODE = loDataTable.Columns.Contains(Captions.CRELATIONSHIPCODE) == true ? bllBase.StringWithoutTrim(dr[Captions.CRELATIONSHIPCODE]) ?? string.Empty : string.Empty,
                                  CSCRIPCODE = loDataTable.Columns.Contains(Captions.SCRIPCODE) == true ? bllBase.StringWithoutTrim(dr[Captions.SCRIPCODE]) ?? string.Empty : string.Empty,
                                  NPRODUCTCODE = loDataTable.Columns.Contains(Captions.CPRODUCTCODE) == true ? bllBase.Int32(dr[Captions.CPRODUCTCODE]) : 0,
                                  NMULTIPLIER = loDataTable.Columns.Contains(Captions.CMULTIPLIER) == true ? bllBase.Int32(dr[Captions.CMULTIPLIER]) : 0,
                                  CEXCHCODE = loDataTable.Columns.Contains(Captions.CEXCHCODE) == true ? bllBase.String(dr[Captions.CEXCHCODE]) ?? string.Empty : string.Empty,
                                  CBOOKTYPE = loDataTable.Columns.Contains(Captions.CBOOKTYPE) == true ? bllBase.String(dr[Captions.CBOOKTYPE]) ?? string.Empty : string.Empty,
                                  CBOOKTYPECODE = loDataTable.Columns.Contains(Captions.BOOKTYPE) == true ? bllBase.String(dr[Captions.BOOKTYPE]) ?? string.Empty : string.Empty,
                                  NVALLAN = loDataTable.Columns.Contains(Captions.NVALLAN) == true ? bllBase.Int32(dr[Captions.NVALLAN]) : 0,
                                  DDTOFTRAN = BLLConverter.GetNullableDateTime(dr, Captions.DATEOFTRAN),
                                  NSTRIKEPRICE = loDataTable.Columns.Contains(Captions.DSTRIKEPRICE) == true ? bllBase.Double(dr[Captions.DSTRIKEPRICE]) : 0,
                                  OPTIONTYPE = loDataTable.Columns.Contains(Captions.DOPTIONTYPE) == true ? bllBase.String(dr[Captions.DOPTIONTYPE]) ?? string.Empty : string.Empty,
                                  CSCRIPNAME = loDataTable.Columns.Contains(Captions.SCRIPNAME) == true ? bllBase.String(dr[Captions.SCRIPNAME]) ?? string.Empty : string.Empty,
                                 CINSTRUTYP = loDataTable.Columns.Contains(Captions.CINSTRUTYP) == true ? bllBase.String(dr[Captions.CINSTRUTYP]) ?? string.Empty : string.Empty,
                                  NBASEUNIT = loDataTable.Columns.Contains(Captions.NBASEUNIT) == true ? bllBase.Double(dr[Captions.NBASEUNIT]) :  0,
                                  CUNITOFMEASUREMENT = loDataTable.Columns.Contains(Captions.CUNITOFMEASUREMENT) == true ? bllBase.String(dr[Captions.CUNITOFMEASUREMENT]) ?? string.Empty : string.Empty,
                                  CUNITOFTRADING = loDataTable.Columns.Contains(Captions.CUNITOFTRADING) == true ? bllBase.String(dr[Captions.CUNITOFTRADING]) ?? string.Empty : string.Empty,
                                  NTRADEABLELOT = loDataTable.Columns.Contains(Captions.NTRADEABLELOT) == true ? bllBase.Double(dr[Captions.NTRADEABLELOT]) : 0,
                                  NPRICENUMERATOR = loDataTable.Columns.Contains(Captions.NPRICENUMERATOR) == true ? bllBase.Double(dr[Captions.NPRICENUMERATOR]) : 0,
                                  NPRICDENOMINATOR = loDataTable.Columns.Contains(Captions.NPRICDENOMINATOR) == true ? bllBase.Double(dr[Captions.NPRICDENOMINATOR]) : 0,
                                  NGENERALNUMERATOR = loDataTable.Columns.Contains(Captions.NGENERALNUMERATOR) == true ? bllBase.Double(dr[Captions.NGENERALNUMERATOR]) : 0,
                                  NGENERALDENOMINATOR = loDataTable.Columns.Contains(Captions.NGENERALDENOMINATOR) == true ? bllBase.Double(dr[Captions.NGENERALDENOMINATOR]) : 0,
                                  EXPIRYDATE = BLLConverter.GetNullableDateTime(dr, Captions.DEXPIRYDATE),
                                  COPERATION = loDataTable.Columns.Contains(Captions.COPERATION) == true ? bllBase.String(dr[Captions.COPERATION]) ?? string.Empty : string.Empty,
                                  NFOPOSITION = loDataTable.Columns.Contains(Captions.NFOPOSITION) == true ? bllBase.Double(dr[Captions.NFOPOSITION]) : 0,
                                  NQUANTITY = loDataTable.Columns.Contains(Captions.NQUANTITY) == true ? bllBase.Double(dr[Captions.NQUANTITY]) : 0,
                                  NAMOUNT = loDataTable.Columns.Contains(Captions.NAMOUNT) == true ? bllBase.Double(dr[Captions.NAMOUNT]) : 0,
                                  NMARKETRATE = loDataTable.Columns.Contains(Captions.NMARKETRATE) == true ? bllBase.Double(dr[Captions.NMARKETRATE]) : 0,
                                  NFINALRATE = loDataTable.Columns.Contains(Captions.NFINALRATE) == true ? bllBase.Double(dr[Captions.NFINALRATE]) : 0,
                                  NFUTTURNOVER = loDataTable.Columns.Contains(Captions.NFUTTURNOVER) == true ? bllBase.Double(dr[Captions.NFUTTURNOVER]) : 0,
                                  NOPTTURNOVER = loDataTable.Columns.Contains(Captions.NOPTTURNOVER) == true ? bllBase.Double(dr[Captions.NOPTTURNOVER]) : 0,
                                  NDERTURNOVER = loDataTable.Columns.Contains(Captions.DERTURNOVER) == true ? bllBase.Double(dr[Captions.DERTURNOVER]) : 0,
                                  NBUYQUANTITY = loDataTable.Columns.Contains(Captions.NBUYQUANTITY) == true ? bllBase.Double(dr[Captions.NBUYQUANTITY]) : 0,
                                  NSELLQUANTITY = loDataTable.Columns.Contains(Captions.NSELLQUANTITY) == true ? bllBase.Double(dr[Captions.NSELLQUANTITY]) : 0,
                                  NTOTALQUANTITY = loDataTable.Columns.Contains(Captions.NTOTALQUANTITY) == true ? bllBase.Double(dr[Captions.NTOTALQUANTITY]) : 0,
                                  NNETQUANTITY = loDataTable.Columns.Contains(Captions.CPAIDREC) == true ? bllBase.Double(dr[Captions.CPAIDREC]) : 0,
                                  NSCRIPBUYVOLUME = loDataTable.Columns.Contains(Captions.NSCRIPBUYVOLUME) == true ? bllBase.Double(dr[Captions.NSCRIPBUYVOLUME]) : 0,
                                  NSCRIPSELLVOLUME = loDataTable.Columns.Contains(Captions.NSCRIPSELLVOLUME) == true ? bllBase.Double(dr[Captions.NSCRIPSELLVOLUME]) : 0,
                                  NSCRIPBUYAVERAGE = loDataTable.Columns.Contains(Captions.NSCRIPBUYAVERAGE) == true ? bllBase.Double(dr[Captions.NSCRIPBUYAVERAGE]) : 0,
                                  NSCRIPSELLAVERAGE = loDataTable.Columns.Contains(Captions.NSCRIPSELLAVERAGE) == true ? bllBase.Double(dr[Captions.NSCRIPSELLAVERAGE]) : 0,
                                  NSCRIPNETAVERAGE = loDataTable.Columns.Contains(Captions.NSCRIPNETAVERAGE) == true ? bllBase.Double(dr[Captions.NSCRIPNETAVERAGE]) : 0,
                                  BROKERAGE = loDataTable.Columns.Contains(Captions.CCTCLBROK) == true ? bllBase.Double(dr[Captions.CCTCLBROK]) : 0,
                                  NSUBBROK = loDataTable.Columns.Contains(Captions.CSUBBROK) == true ? bllCashSegmentCumulative.FormatNumber(bllBase.Double(dr[Captions.CSUBBROK]), 2) : 0,
                                  NCASHTURNOVER = loDataTable.Columns.Contains(Captions.NCASHTURNOVER) == true ? bllBase.Double(dr[Captions.NCASHTURNOVER]) : 0,
                                  STERMINAL = loDataTable.Columns.Contains(Captions.STERMINAL) == true ? bllBase.String(dr[Captions.STERMINAL]) ?? string.Empty : string.Empty,
                                  CSAUDATYPE = loDataTable.Columns.Contains(Captions.CSAUDATYPE) == true ? bllBase.String(dr[Captions.CSAUDATYPE]) ?? string.Empty : string.Empty,
                                  CSPECIALIND = loDataTable.Columns.Contains(Captions.CSPECIALIND) == true ? bllBase.String(dr[Captions.CSPECIALIND]) ?? string.Empty : string.Empty,
                                  NBROKPERCONTRACT = loDataTable.Columns.Contains(Captions.NBROKPERCONTRACT) == true ? bllBase.Double(dr[Captions.NBROKPERCONTRACT]) : 0,
                                  NVALUEBROKERAGE = loDataTable.Columns.Contains(Captions.NVALUEBROKERAGE) == true ? bllBase.Double(dr[Captions.NVALUEBROKERAGE]) : 0,
                                  CORDERNUMBER = loDataTable.Columns.Contains(Captions.CORDERNO) == true ? bllBase.String(dr[Captions.CORDERNO]) ?? string.Empty : string.Empty,
                                  CTRADENUMBER = loDataTable.Columns.Contains(Captions.CTRADENO) == true ? bllBase.String(dr[Captions.CTRADENO]) ?? string.Empty : string.Empty,
                                  CORDERTIME = loDataTable.Columns.Contains(Captions.CORDERTIME) == true ? bllBase.String(dr[Captions.CORDERTIME]) ?? string.Empty : string.Empty,
                                  CTRADETIME = loDataTable.Columns.Contains(Captions.CTRADETIME) == true ? bllBase.String(dr[Captions.CTRADETIME]) ?? string.Empty : string.Empty,
                                  CTRADINGMEMBERCODE = loDataTable.Columns.Contains(Captions.CTRADINGMEMBERCODE) == true ? bllBase.String(dr[Captions.CTRADINGMEMBERCODE]) ?? string.Empty : string.Empty,
                                  CCTCLTERMINALID = loDataTable.Columns.Contains(Captions.TERMINALID) == true ? bllBase.String(dr[Captions.TERMINALID]) ?? string.Empty : string.Empty,
                                  CCTCLORDERNUMBER = loDataTable.Columns.Contains(Captions.CCTCLORDERNUMBER) == true ? bllBase.String(dr[Captions.CCTCLORDERNUMBER]) ?? string.Empty : string.Empty,
                                  TOTALBROK = loDataTable.Columns.Contains(Captions.CCTCLBROK) == true ? bllBase.Double(dr[Captions.CCTCLBROK]) : 0,
                                  PSTOTAL = (loDataTable.Columns.Contains(Captions.NSCRIPBUYVOLUME) == true ? bllBase.Double(dr[Captions.NSCRIPBUYVOLUME]) : 0) + (loDataTable.Columns.Contains(Captions.NSCRIPSELLVOLUME) == true ? bllBase.Double(dr[Captions.NSCRIPSELLVOLUME]) : 0),
                                  BQUANTITY = loDataTable.Columns.Contains(Captions.NQUANTITY) == true ? bllBase.Double(dr[Captions.NQUANTITY]) > 0 ? bllBase.Double(dr[Captions.NQUANTITY]) : 0 : 0,
                                  BUYSELL = bllBase.Double(dr[Captions.NQUANTITY]) < 0 ? Captions.SELL : Captions.BUY,
                                  BNETRATE = loDataTable.Columns.Contains(Captions.NFINALRATE) == true ? bllBase.Double(dr[Captions.NQUANTITY]) > 0 ? bllBase.Double(dr[Captions.NFINALRATE]) : 0 : 0,
                                  SQUANTITY = loDataTable.Columns.Contains(Captions.NQUANTITY) == true ? bllBase.Double(dr[Captions.NQUANTITY]) < 0 ? bllBase.Double(dr[Captions.NQUANTITY]) * -1 : 0 : 0,
                                  SNETRATE = loDataTable.Columns.Contains(Captions.NFINALRATE) == true ? bllBase.Double(dr[Captions.NQUANTITY]) < 0 ? bllBase.Double(dr[Captions.NFINALRATE]) : 0 : 0,
                                  BAMOUNT = loDataTable.Columns.Contains(Captions.NAMOUNT) == true ? bllBase.Double(dr[Captions.NAMOUNT]) > 0 ? bllBase.Double(dr[Captions.NAMOUNT]) : 0 : 0,
                                  SAMOUNT = loDataTable.Columns.Contains(Captions.NAMOUNT) == true ? bllBase.Double(dr[Captions.NAMOUNT]) < 0 ? bllBase.Double(dr[Captions.NAMOUNT]) * -1 : 0 : 0
                              }).ToList<Model.CashTransactionSegSC>();
            return vInverview;
        }

        /// <summary>
        /// Re-runs the cash-plus-transaction query for one client or scrip, prints the rows with
        /// the transaction ledger printer and returns the zipped print file. The criteria's
        /// OptionType decides whether the query runs and which print routine is used, and
        /// _listParam.OptType decides how the client or scrip filter is built.
        /// </summary>
        public clsZipFile getTransactionDetailsDosFile(string ClientCode, Model.CashSegmentClientEntitySC objCashPlusTransCriteria, Model.CashSegListParam _listParam)
        {
            List<Model.CashTransactionSegSC> lstTraCash = new List<CashTransactionSegSC>();
            DataTable dtTrans = new DataTable();
            // Print output always queries with browse mode off.
            bool tlBrowsedata = false;
            // The query runs only for the three transaction option types. For any other
            // OptionType, dtTrans stays the empty table created above and the printer receives an
            // empty list.
            if (objCashPlusTransCriteria.OptionType == Captions.CashPlusTransDayWiseSeg || objCashPlusTransCriteria.OptionType == Captions.CashPlusTransScripWiseSeg || objCashPlusTransCriteria.OptionType == Captions.OPTCashwithSubTransDayWise)
            {
                int EntireAccounts = 0;
                string OOWNCODE = string.Empty;
                string scripcode = string.Empty;
                // Day-wise builds the client filter as code + COLON + branch + SPASE, so OOWNCODE
                // C001 and BrCode B1 give C001 + COLON + B1 + SPASE. Scrip-wise moves the code
                // into the scrip filter, and the sub-broker day-wise and turnover types pass the
                // bare code as the client filter.
                if (_listParam.OptType == Captions.CashPlusTransDayWiseSeg)
                {
                    EntireAccounts = 1;
                    OOWNCODE = objCashPlusTransCriteria.OOWNCODE + Captions.COLON + objCashPlusTransCriteria.BrCode + Captions.SPASE;
                }
                else if (_listParam.OptType == Captions.CashPlusTransScripWiseSeg)
                {
                    EntireAccounts = 3;
                    scripcode = objCashPlusTransCriteria.OOWNCODE;
                }
                else if (_listParam.OptType == Captions.OPTCashwithSubTransDayWise)
                {
                    EntireAccounts = 4;
                    OOWNCODE = objCashPlusTransCriteria.OOWNCODE;
                }
                else if (_listParam.OptType == Captions.OPTTurnOverTransWise)
                {
                    EntireAccounts = 2;
                    OOWNCODE = objCashPlusTransCriteria.OOWNCODE;
                }
                // When the criteria select all accounts (EntireAccounts == 1), both filters are
                // blanked after the choice above, overriding it.
                if (objCashPlusTransCriteria.EntireAccounts == 1)
                    OOWNCODE = scripcode = string.Empty;
                // Every query argument comes from _listParam except the two filters computed above
                // and the fixed browse flag.
                dtTrans = new DAL.dalCashSegmentCumulative(CurrUserObj).getCashPlusTransaction(_listParam.tnEntireExchange, _listParam.tcEXchangeCode, _listParam.tnEntirebooktype, _listParam.tcBooktypeCode,
                                                                                             _listParam.tnStartsettlement, _listParam.tnEndsettlement, _listParam.tdStartdate, _listParam.tdEnddate,
                                                                                             _listParam.tnIgnorefirmnumber, _listParam.tnAngleselection, _listParam.tnDatasessionid, _listParam.tcBackend,
                                                                                             _listParam.tcMainstring, _listParam.tcSubstring, _listParam.tnIgnoreexchange, _listParam.tchavingfilter,
                                                                                              _listParam.tcCashTransactiontype, _listParam.tcFoTransactiontype, _listParam.tlIgnorebroughtforward, OOWNCODE, _listParam.tcFirmFilter, _listParam.tcProductfilter, scripcode, tlBrowsedata);
            }
            // An empty table maps to an empty list, so the printer always receives a list, never
            // null.
            lstTraCash = FillTransactionCashSegment(dtTrans);
            DosReports.CashPlusTransactionDosPrint.Ledger objLedger = new BLL.DosReports.CashPlusTransactionDosPrint.Ledger(CurrUserObj);
            // The output name is the file-name part of the criteria's FileName plus PRINTFORMAT,
            // and it is the same name passed to the zip call at the end.
            objLedger.tcOutputfile = Path.GetFileName(objCashPlusTransCriteria.FileName) + Captions.PRINTFORMAT;
            objLedger.tnTotcopies = objCashPlusTransCriteria.NoOfCopies;
            // The header fields (copies, financial year, firm name, period, layout) are all
            // assigned before any PrintBody call.
            objLedger.gcFinancialyear = CurrUserObj.FinancialYear;
            objLedger.gcFirmname = _listParam.tcCompanyName;
            objLedger.tdStartdate = _listParam.tdStartdate;
            objLedger.tdEnddate = _listParam.tdEnddate;
            // Only Serialnowise is passed through; any other ReportType prints in the BILWISE
            // layout.
            if (objCashPlusTransCriteria.ReportType == Captions.Serialnowise)
            {
                objLedger.tcReportselect = objCashPlusTransCriteria.ReportType;
            }
            else
            {
                objLedger.tcReportselect = Captions.BILWISE;
            }
            // Day-wise, sub-broker day-wise and turnover go to PrintBodyByClient, and scrip-wise
            // goes to PrintBodyByScrip. For any other OptionType no PrintBody call is made before
            // zipping.
            if (objCashPlusTransCriteria.OptionType == Captions.CashPlusTransDayWiseSeg || objCashPlusTransCriteria.OptionType == Captions.OPTCashwithSubTransDayWise)
                objLedger.PrintBodyByClient(lstTraCash, objCashPlusTransCriteria, ClientCode);
            else if (objCashPlusTransCriteria.OptionType == Captions.CashPlusTransScripWiseSeg)
                objLedger.PrintBodyByScrip(lstTraCash, objCashPlusTransCriteria, ClientCode);
            else if (objCashPlusTransCriteria.OptionType == Captions.OPTTurnOverTransWise)
                objLedger.PrintBodyByClient(lstTraCash, objCashPlusTransCriteria, ClientCode);
            // The print file is zipped by name through ServerZip.fnZipData and returned.
            return ServerZip.fnZipData(objLedger.tcOutputfile);
        }

        /// <summary>
        /// Produces a print file from a cumulative result that was computed and saved earlier. It
        /// reloads the compressed payload from the download folder, fills client or scrip names and
        /// branches from the current client list, prints with either the derivatives or the cash
        /// ledger printer, and returns the zipped output. FileName must have the form first + DOT +
        /// second: the first part names the saved payload and the second, when not blank, names the
        /// print output.
        /// </summary>
        public clsZipFile getCashSegmentDosFile(string ClientCode, Model.CashSegmentClientEntitySC objCashSegCriteria, Model.CashSegListParam _listParam)
        {
            string OOWNCODE = string.Empty;
            string scripcode = string.Empty;
            // For the client-wise option types, ClientCode becomes the OOWNCODE passed to
            // PrintBody unless all accounts are selected. The settlement-wise and closing-rate
            // types put it in scripcode instead, and for any other type both stay empty.
            if (objCashSegCriteria.OptionType == Captions.BillBrokageCharges || objCashSegCriteria.OptionType == Captions.DerBillBrok || objCashSegCriteria.OptionType == Captions.CIEReport || objCashSegCriteria.OptionType == Captions.CashPositionWise || objCashSegCriteria.OptionType == Captions.BillBrokagewithSubSeg)
            {
                if (objCashSegCriteria.EntireAccounts == 1)
                {
                    OOWNCODE = string.Empty;
                }
                else
                {
                    OOWNCODE = ClientCode;
                }
            }
            else if (objCashSegCriteria.OptionType == Captions.CashPositionSettWise || objCashSegCriteria.OptionType == Captions.ClosingRateReport)
            {
                if (objCashSegCriteria.EntireAccounts == 1)
                {
                    scripcode = string.Empty;
                }
                else
                {
                    scripcode = ClientCode;
                }
            }
            // Splits on Captions.DOT and keeps empty parts. Index 0 locates the saved payload and
            // index 1 names the print output, so FileName needs at least one DOT; without one,
            // reading index 1 throws IndexOutOfRangeException.
            string[] _arrFilename = objCashSegCriteria.FileName.Split(new string[] { Captions.DOT }, StringSplitOptions.None);
            // Only the file-name part of the first segment is kept and given to getDownloadPath,
            // which builds the full path of the saved payload.
            string path = bllBase.getDownloadPath(Path.GetFileName(_arrFilename[0]));

            // The whole saved payload is read into memory once, and both decompressions below work
            // on these same bytes.
            byte[] bytesPathNameinByte = File.ReadAllBytes(path);
            // This decompression into a CashSegmentCumulativeSC list runs for every option type.
            List<Model.CashSegmentCumulativeSC> lstCashSeg = Compressor.DecompExecute<List<Model.CashSegmentCumulativeSC>>(bytesPathNameinByte);
            List<Model.NotionalProfitLossDerEntity> lstDervBillBreakup = null;
            // For DerBillBrok the bytes are read a second time as the chunked clsZipFile list that
            // the Derivatives path of getCashCumulativeDetails produces, then reassembled into
            // bill-breakup entities.
            if (objCashSegCriteria.OptionType == Captions.DerBillBrok)
            {
                List<Model.clsZipFile> lstZipped = Compressor.DecompExecute<List<Model.clsZipFile>>(bytesPathNameinByte);
                lstDervBillBreakup = Compressor.DeSerializeLarge<Model.NotionalProfitLossDerEntity>(lstZipped);
            }
            List<Model.ClientEntity> lstAccounts = new List<Model.ClientEntity>();
            // The client list is fetched with CLTACCOUNT1 as the order criterion, plus the search
            // string and firm filter from _listParam. It is mapped through FillAccounts so codes
            // can be joined to names below.
            DataTable dtClient = new DAL.dalCashSegmentCumulative(CurrUserObj).getClientList(objCashSegCriteria.ClientAngleSelection, Captions.CLTACCOUNT1, _listParam.tcMainstring, _listParam.tcFirmFilter);
            lstAccounts = new bllCashSegmentCumulative(CurrUserObj).FillAccounts(dtClient);
            // Writes the current time as text to DS.txt in the download folder, replacing any
            // earlier content on each call.
            System.IO.File.WriteAllText(bllBase.getDownloadPath() + @"\DS.txt", DateTime.Now.ToString());
            if (objCashSegCriteria.OptionType == Captions.BillBrokageCharges || objCashSegCriteria.OptionType == Captions.CIEReport
                || objCashSegCriteria.OptionType == Captions.CashPositionWise || objCashSegCriteria.OptionType == Captions.BillBrokagewithSubSeg)
            {
                foreach (var item in lstCashSeg)
                {
                    // Client-wise types join on exact equality between OOWNCODE and CCLIENTCODE.
                    // Both are read without trimming, so padding must match. The first matching
                    // account supplies FIBSACCT as the client name and BRCODE as the branch; rows
                    // with no match keep their saved values.
                    var objLinq = lstAccounts.Where(x => x.OOWNCODE.Equals(item.CCLIENTCODE)).FirstOrDefault();
                    if (objLinq != null)
                    {
                        item.CCLIENTNAME = objLinq.FIBSACCT;
                        item.CBRANCHCODE = objLinq.BRCODE;
                    }
                }
            }
            else if (objCashSegCriteria.OptionType == Captions.CashPositionSettWise || objCashSegCriteria.OptionType == Captions.ClosingRateReport
                || objCashSegCriteria.OptionType == Captions.CashPositionScripWise)
            {
                foreach (var item in lstCashSeg)
                {
                    // Scrip-wise types compare OOWNCODE against CSCRIPCODE. FillAccounts puts
                    // SCRIPNAME into FIBSACCT when CLTACCOUNT1 is absent, and that is how a scrip
                    // name reaches CSCRIPNAME here.
                    var objLinq = lstAccounts.Where(x => x.OOWNCODE.Equals(item.CSCRIPCODE)).FirstOrDefault();
                    if (objLinq != null)
                    {
                        item.CSCRIPNAME = objLinq.FIBSACCT;
                        item.CBRANCHCODE = objLinq.BRCODE;
                    }
                }
            }
            else if (objCashSegCriteria.OptionType == Captions.DerBillBrok)
            {
                foreach (var item in lstDervBillBreakup)
                {
                    // Derivative rows trim both codes before comparing, so a space-padded C001
                    // still matches C001. ClientName and BrCode are overwritten only on a match.
                    var objLinq = lstAccounts.Where(x => x.OOWNCODE.Trim().Equals(item.ClientCode.Trim())).FirstOrDefault();
                    if (objLinq != null)
                    {
                        item.ClientName = objLinq.FIBSACCT;
                        item.BrCode = objLinq.BRCODE;
                    }
                }
            }
            // DerBillBrok prints the reassembled derivatives list with the derivatives ledger
            // printer; every other option type prints the cash list.
            if (objCashSegCriteria.OptionType == Captions.DerBillBrok)
            {
                DosReports.DervBillBrokDosPrint.Ledger objDosReport = new BLL.DosReports.DervBillBrokDosPrint.Ledger(CurrUserObj);
                // When the second part of FileName is blank, a generated name from
                // bllBase.getFileName is used; FileName first + DOT alone gives an empty second
                // part and therefore a generated output name. PRINTFORMAT is appended either way.
                objDosReport.tcOutputfile = (string.IsNullOrWhiteSpace(_arrFilename[1]) ? bllBase.getFileName() : Path.GetFileName(_arrFilename[1])) + Captions.PRINTFORMAT;
                objDosReport.tnTotcopies = objCashSegCriteria.NoOfCopies;
                objDosReport.gcFinancialyear = CurrUserObj.FinancialYear;
                objDosReport.tcReportselect = objCashSegCriteria.ReportType;
                objDosReport.tdStartdate = _listParam.tdStartdate;
                objDosReport.tdEnddate = _listParam.tdEnddate;
                objDosReport.tdMarketdate = _listParam.tdMarketDate;
                objDosReport.gcFirmname = _listParam.tcCompanyName;
                // OOWNCODE is the client code chosen at the top, or empty when all accounts were
                // selected.
                objDosReport.PrintBody(lstDervBillBreakup, objCashSegCriteria, OOWNCODE);
                return ServerZip.fnZipData(objDosReport.tcOutputfile);
            }
            else
            {
                // The cash ledger printer is created without the user context. Its header fields
                // are set the same way as the derivatives printer's before PrintBody receives the
                // name-filled cash list.
                var objDosReport = new BLL.DosReports.QweryData.ClientWiseDetails.GlobalReports.NetPostion.CashSegmentDosPrint.Ledger();
                objDosReport.tcOutputfile = (string.IsNullOrWhiteSpace(_arrFilename[1]) ? bllBase.getFileName() : Path.GetFileName(_arrFilename[1])) + Captions.PRINTFORMAT;
                objDosReport.tnTotcopies = objCashSegCriteria.NoOfCopies;
                objDosReport.tcReportselect = objCashSegCriteria.ReportType;
                objDosReport.gcFinancialyear = CurrUserObj.FinancialYear;
                objDosReport.tdStartdate = _listParam.tdStartdate;
                objDosReport.tdEnddate = _listParam.tdEnddate;
                objDosReport.tdMarketdate = _listParam.tdMarketDate;
                objDosReport.gcFirmname = _listParam.tcCompanyName;
                // The cash list goes to PrintBody after the name join, so the names printed are
                // the ones taken from the current client list wherever a code matched.
                objDosReport.PrintBody(lstCashSeg, objCashSegCriteria, OOWNCODE);
                return ServerZip.fnZipData(objDosReport.tcOutputfile);
            }
        }

        /// <summary>
        /// Runs the derivatives bill-breakup query directly with the caller's filters and returns
        /// the mapped list compressed in one piece. Unlike the Derivatives path of
        /// getCashCumulativeDetails, there is no chunking, XML copy, filter clearing or
        /// user-context switch.
        /// </summary>
        public clsZipFile getDerBillBreakup(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement,
                                                int tnEndSettlement, DateTime tdStartdate, DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection,
                                                int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange,
                                                string tchavingfilter, string tcTransactiontype, bool tlIgnorebroughtforward, string tcClientfilter,
                                                int tnIgnoreExtra, int tnMarkethistory, DateTime tdMarketdate, string tcFirmfilter, string tcProductfilter,
                                                string tcScripfilter, int tnExcludeOptionsbf)
        {
            DataTable dt = new DataTable();
            dt = new DAL.dalCashSegmentCumulative(CurrUserObj).getDerBillBreakup(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement,
                                                                                tnEndSettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection,
                                                                                tnDatasessionid, tcBackend, tcMainstring, tcSubstring, tnIgnoreexchange,
                                                                                tchavingfilter, tcTransactiontype, tlIgnorebroughtforward, tcClientfilter,
                                                                                tnIgnoreExtra, tnMarkethistory, tdMarketdate, tcFirmfilter, tcProductfilter,
                                                                                tcScripfilter, tnExcludeOptionsbf);

            // The whole mapped list is compressed in one call, with no chunk split.
            return Compressor.Execute(FillDerBillBreakup(dt));
        }
        /// <summary>
        /// Maps bill-breakup rows into NotionalProfitLossDerEntity. Averages are rounded to 4
        /// decimals and NetValue to 2, so a net average of 123.456789 becomes 123.4568 and a net
        /// value of 2500.4567 becomes 2500.46. Missing date columns fall back to DateTime.Now.
        /// BookTypeCode reads BOOKTYPE12, Settlement reads NVALLAN and ExpiryDate reads DDTOFTRAN.
        /// </summary>
        public List<Model.NotionalProfitLossDerEntity> FillDerBillBreakup(DataTable loDataTable)
        {
            // The result starts as an empty list, so a null table returns an empty list here,
            // unlike the other Fill methods in this class, which return null.
            List<Model.NotionalProfitLossDerEntity> vInverview = new List<NotionalProfitLossDerEntity>();
            if (loDataTable != null)
                vInverview = (from DataRow dr in loDataTable.Rows
                              select new Model.NotionalProfitLossDerEntity()
                              {
                                  //get mapping 

                                  ClientCode = loDataTable.Columns.Contains(Captions.ACCCODE) == true
                                  ? bllBase.StringWithoutTrim(dr[Captions.ACCCODE]) ?? string.Empty
                                  : string.Empty,

                                  ClientName = loDataTable.Columns.Contains(Captions.CLTACCOUNT) == true
                                  ? bllBase.String(dr[Captions.CLTACCOUNT]) ?? string.Empty
                                  : string.Empty,

                                  TermCode = loDataTable.Columns.Contains(Captions.CTERMCODE) == true
                                  ? bllBase.String(dr[Captions.CTERMCODE]) ?? string.Empty
                                  : string.Empty,

                                  Family = loDataTable.Columns.Contains(Captions.CFAMILY) == true
                                  ? bllBase.StringWithoutTrim(dr[Captions.CFAMILY]) ?? string.Empty
                                  : string.Empty,

                                  SubCode = loDataTable.Columns.Contains(Captions.CSUBCODE) == true
                                  ? bllBase.StringWithoutTrim(dr[Captions.CSUBCODE]) ?? string.Empty
                                  : string.Empty,

                                  BrCode = loDataTable.Columns.Contains(Captions.CBRANCHCODE) == true
                                  ? bllBase.String(dr[Captions.CBRANCHCODE]) ?? string.Empty
                                  : string.Empty,

                                  SubFamily = loDataTable.Columns.Contains(Captions.CSUBFAMILY) == true
                                  ? bllBase.String(dr[Captions.CSUBFAMILY]) ?? string.Empty
                                  : string.Empty,

                                  DealerCode = loDataTable.Columns.Contains(Captions.CDEALERCODE) == true
                                  ? bllBase.String(dr[Captions.CDEALERCODE]) ?? string.Empty
                                  : string.Empty,

                                  TeamLeader = loDataTable.Columns.Contains(Captions.CTEAMLEADER) == true
                                  ? bllBase.String(dr[Captions.CTEAMLEADER]) ?? string.Empty
                                  : string.Empty,

                                  IntroCode = loDataTable.Columns.Contains(Captions.CINTRODUCERCODE) == true
                                  ? bllBase.String(dr[Captions.CINTRODUCERCODE]) ?? string.Empty
                                  : string.Empty,

                                  RelationCode = loDataTable.Columns.Contains(Captions.CRELATIONSHIPCODE) == true
                                  ? bllBase.String(dr[Captions.CRELATIONSHIPCODE]) ?? string.Empty
                                  : string.Empty,

                                  ScripCode = loDataTable.Columns.Contains(Captions.CSCRIPCODE) == true
                                  ? bllBase.StringWithoutTrim(dr[Captions.CSCRIPCODE]) ?? string.Empty
                                  : string.Empty,

                                  ScripName = loDataTable.Columns.Contains(Captions.CSCRIPNAME) == true
                                  ? bllBase.String(dr[Captions.CSCRIPNAME]) ?? string.Empty
                                  : string.Empty,

                                  ProductCode = loDataTable.Columns.Contains(Captions.CPRODUCTCODE) == true
                                  ? bllBase.Int32(dr[Captions.CPRODUCTCODE]) : 0,

                                  Multiplier = loDataTable.Columns.Contains(Captions.NMULTIPLIER) == true
                                  ? bllBase.Int32(dr[Captions.NMULTIPLIER]) : 0,

                                  ExchangeName = loDataTable.Columns.Contains(Captions.CEXCHCODE) == true
                                  ? bllBase.String(dr[Captions.CEXCHCODE]) ?? string.Empty
                                  : string.Empty,

                                  BookType = loDataTable.Columns.Contains(Captions.CBOOKTYPE) == true
                                  ? bllBase.String(dr[Captions.CBOOKTYPE]) ?? string.Empty
                                  : string.Empty,

                                  BookTypeCode = loDataTable.Columns.Contains(Captions.BOOKTYPE12) == true
                                  ? bllBase.String(dr[Captions.BOOKTYPE12]) ?? string.Empty
                                  : string.Empty,

                                  Settlement = loDataTable.Columns.Contains(Captions.NVALLAN) == true
                                  ? bllBase.Int32(dr[Captions.NVALLAN]) : 0,

                                  TransactionDate = loDataTable.Columns.Contains(Captions.DATEOFTRAN) == true
                                  ? bllBase.DateTime(dr[Captions.DATEOFTRAN]) : DateTime.Now,

                                  StrikePrice = loDataTable.Columns.Contains(Captions.DSTRIKEPRICE) == true
                                  ? bllBase.Double(dr[Captions.DSTRIKEPRICE]) : 0,

                                  Optiontype = loDataTable.Columns.Contains(Captions.OPTIONTYPE) == true
                                  ? bllBase.String(dr[Captions.OPTIONTYPE])
                                  : "",

                                  InstructionType = loDataTable.Columns.Contains(Captions.CINSTRUTYP) == true
                                  ? bllBase.String(dr[Captions.CINSTRUTYP])
                                  : "",

                                  BaseUnit = loDataTable.Columns.Contains(Captions.DOPTBASEUNIT) == true
                                  ? bllBase.Double(dr[Captions.DOPTBASEUNIT]) : 0,

                                  UnitOfMeasurement = loDataTable.Columns.Contains(Captions.CUNITOFMEASUREMENT) == true
                                  ? bllBase.String(dr[Captions.CUNITOFMEASUREMENT])
                                  : "",

                                  UnitOfTrading = loDataTable.Columns.Contains(Captions.CUNITOFTRADING) == true
                                  ? bllBase.String(dr[Captions.CUNITOFTRADING])
                                  : "",

                                  TradeablLot = loDataTable.Columns.Contains(Captions.NTRADEABLELOT) == true
                                  ? bllBase.Int32(dr[Captions.NTRADEABLELOT]) : 0,

                                  PriceNumerator = loDataTable.Columns.Contains(Captions.DPTPRICENUMERATOR) == true
                                  ? bllBase.Double(dr[Captions.DPTPRICENUMERATOR]) : 0,

                                  PriceDenominator = loDataTable.Columns.Contains(Captions.NDPTPRICDENOMINATOR) == true
                                  ? bllBase.Double(dr[Captions.NDPTPRICDENOMINATOR]) : 0,

                                  GeneralNumerator = loDataTable.Columns.Contains(Captions.DPTGENERALNUMERATOR) == true
                                  ? bllBase.Double(dr[Captions.DPTGENERALNUMERATOR]) : 0,

                                  GeneralDeNominator = loDataTable.Columns.Contains(Captions.DPTGENERALDENOMINATOR) == true
                                  ? bllBase.Double(dr[Captions.DPTGENERALDENOMINATOR]) : 0,

                                  ExpiryDate = loDataTable.Columns.Contains(Captions.DDTOFTRAN) == true
                                  ? bllBase.DateTime(dr[Captions.DDTOFTRAN]) : DateTime.Now,

                                  Operation = loDataTable.Columns.Contains(Captions.COPERATION) == true
                                  ? bllBase.String(dr[Captions.COPERATION]) : "",

                                  NBFQTY = loDataTable.Columns.Contains(Captions.NBFSTKQTY) == true
                                  ? bllBase.Double(dr[Captions.NBFSTKQTY]) : 0,
                                  NBFVALUE = loDataTable.Columns.Contains(Captions.NBFSTKVALUE) == true
                                  ? bllBase.Double(dr[Captions.NBFSTKVALUE]) : 0,
                                  NBFAVERAGE = loDataTable.Columns.Contains(Captions.NBFAVERAGE) == true
                                  ? bllBase.Double(dr[Captions.NBFAVERAGE]) : 0,
                                  PurchaseQty = loDataTable.Columns.Contains(Captions.QTY) == true
                                  ? bllBase.Double(dr[Captions.QTY]) : 0,
                                  PurchaseValue = loDataTable.Columns.Contains(Captions.VALUE) == true
                                  ? bllBase.Double(dr[Captions.VALUE]) : 0,
                                  PurchaseAverage = loDataTable.Columns.Contains(Captions.NPAVERAGE) == true
                                  ? Math.Round(bllBase.Double(dr[Captions.NPAVERAGE]), 4) : 0,
                                  SalesQty = loDataTable.Columns.Contains(Captions.QTY1) == true
                                  ? bllBase.Double(dr[Captions.QTY1]) : 0,
                                  SalesValue = loDataTable.Columns.Contains(Captions.VALUE1) == true
                                  ? bllBase.Double(dr[Captions.VALUE1]) : 0,
                                  SalesAverage = loDataTable.Columns.Contains(Captions.NSAVERAGE) == true
                                  ? Math.Round(bllBase.Double(dr[Captions.NSAVERAGE]), 4) : 0,
                                  NetQty = loDataTable.Columns.Contains(Captions.NCLOSEQTY) == true
                                  ? bllBase.Double(dr[Captions.NCLOSEQTY]) : 0,
                                  NetValue = loDataTable.Columns.Contains(Captions.NCLOSEVALUE) == true
                                  ? Math.Round(bllBase.Double(dr[Captions.NCLOSEVALUE]), 2) : 0,
                                  NetAverage = loDataTable.Columns.Contains(Captions.NNETAVERAGE) == true
                                  ? Math.Round(bllBase.Double(dr[Captions.NNETAVERAGE]), 4) : 0,
                                  MarketRate = loDataTable.Columns.Contains(Captions.NMARKETRATE) == true
                                  ? bllBase.Double(dr[Captions.NMARKETRATE]) : 0,
                                  MarketValue = loDataTable.Columns.Contains(Captions.NMARKETVALUE1) == true
                                  ? bllBase.Double(dr[Captions.NMARKETVALUE1]) : 0,
                                  TotalInward = loDataTable.Columns.Contains(Captions.TOTALINWARD) == true
                                  ? bllBase.Double(dr[Captions.TOTALINWARD]) : 0,
                                  Value = loDataTable.Columns.Contains(Captions.NAMOUNTAL) == true
                                  ? bllBase.Double(dr[Captions.NAMOUNTAL]) : 0,
                                  Mobile = loDataTable.Columns.Contains(Captions.CMOBILE1) == true
                                  ? bllBase.String(dr[Captions.CMOBILE1]) : "",
                                  SendSMS = loDataTable.Columns.Contains(Captions.LSENDSMS) == true
                                  ? bllBase.String(dr[Captions.LSENDSMS]) : "",
                                  Indicator = loDataTable.Columns.Contains(Captions.CIND) == true
                                  ? bllBase.String(dr[Captions.CIND]) : "",
                                  SMSMessage = loDataTable.Columns.Contains(Captions.CDDMESSAGE) == true
                                  ? bllBase.String(dr[Captions.CDDMESSAGE]) : "",
                                  CBSESTKCODE = loDataTable.Columns.Contains(Captions.CBSESTKCODE) == true
                                  ? bllBase.String(dr[Captions.CBSESTKCODE]) : "",
                                  CNSESYMBOL = loDataTable.Columns.Contains(Captions.CNSESYMBOL) == true
                                  ? bllBase.String(dr[Captions.CNSESYMBOL]) : "",
                                  ProfitLoss = loDataTable.Columns.Contains(Captions.NPROFITLOSS) == true
                                  ? bllBase.Double(dr[Captions.NPROFITLOSS]) : 0,
                              }).ToList<Model.NotionalProfitLossDerEntity>();
            return vInverview;
        }
        /// <summary>
        /// Runs the cost-basis query, saves the raw table as XML with schema in the download area,
        /// and returns the rows mapped by one of two Fill methods chosen by angle selection. A
        /// tnAngleselection of 40 or 4000 uses the reduced FillCashSegmentCostPrice40 mapping, and
        /// any other value, such as 41, uses the full FillCashSegmentCostPrice mapping.
        /// </summary>
        public clsZipFile getCashSegmentCostBasis(int tnEntireExchange, string tcEXchangeCode,
                                                int tnEntirebooktype, string tcBooktypeCode,
                                                int tnStartsettlement, int tnEndsettlement,
                                                DateTime tdStartdate, DateTime tdEnddate,
                                                int tnIgnorefirmnumber, int tnAngleselection,
                                                int tnDatasessionid, string tcBackend, string tcClientfilter,
                                                string tcSubstring, string tchavingfilter, string tcFirmFilter,
                                                int tnMarkethistory, DateTime tdMarketdate,
                                                string tcProductfilter, int tnShowpendingtrades)
        {
            DataTable dt = new DataTable();
            dt = new DAL.dalCashSegmentCumulative(CurrUserObj).getCashSegmentCostBasis(tnEntireExchange, tcEXchangeCode, tnEntirebooktype, tcBooktypeCode,
                                                                                        tnStartsettlement, tnEndsettlement, tdStartdate, tdEnddate,
                                                                                        tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend,
                                                                                        tcClientfilter, tcSubstring, tchavingfilter,
                                                                                        tcFirmFilter, tnMarkethistory, tdMarketdate, tcProductfilter,
                                                                                        tnShowpendingtrades);
            // DataTable.WriteXml refuses to serialize a table without a name, so TableName is set
            // first; the caption also becomes the row element name in the XML.
            dt.TableName = Captions.CostBasisDetails;
            // WriteSchema stores the column definitions alongside the data so the file can be read
            // back with its types. The file name comes from bllBase.getFileName() and is not
            // returned to the caller.
            dt.WriteXml(bllBase.getDownloadPath() + Captions.DownloadPath + bllBase.getFileName() + Captions.XmlFileExtn, System.Data.XmlWriteMode.WriteSchema);

            // Both branches compress the mapped list directly, without chunking.
            return (tnAngleselection == 40 || tnAngleselection == 4000) ? Compressor.Execute(FillCashSegmentCostPrice40(dt)) : Compressor.Execute(FillCashSegmentCostPrice(dt));
        }

        /// <summary>
        /// Reduced cost-price mapping used for angle selections 40 and 4000. Compared with
        /// FillCashSegmentCostPrice, it reads the branch only from BRANCH, the family from CFAMILY
        /// and the team leader from CTEAMLEADER, and it adds sub-family and relationship codes. It
        /// omits the day count, per-side charges, outstanding buy and sell, cutoff, totals,
        /// error-flag and ISIN fields. A null table returns null.
        /// </summary>
        public List<Model.CashSegmentCostPriceSC> FillCashSegmentCostPrice40(DataTable loDataTable)
        {
            List<Model.CashSegmentCostPriceSC> loInterview = null;
            try
            {
                if (loDataTable != null)
                    loInterview = (from DataRow dr in loDataTable.Rows
                                   select new Model.CashSegmentCostPriceSC()
                                   {
                                       // NPROLOSS and NPROFITLOSS are both filled from the
                                       // PROFITLOSS column. EXPIRYDATE prefers DEXPIRYDATE over
                                       // DDTOFTRAN and otherwise falls back to DateTime.Now, as do
                                       // the buy, sell and last-update dates. BrokPlusPL is
                                       // PROFITLOSS minus NBROKERAGE, computed by PNL.
                                       CCLIENTCODE = loDataTable.Columns.Contains(Captions.ACCCODE) == true
                                       ? bllBase.StringWithoutTrim((dr[Captions.ACCCODE])) ?? string.Empty
                                       : string.Empty,
                                       CSCRIPCODE = loDataTable.Columns.Contains(Captions.SCRIPCODE) == true
                                       ? bllBase.StringWithoutTrim(dr[Captions.SCRIPCODE]) ?? string.Empty
                                       : string.Empty,
                                       CSCRIPNAME = loDataTable.Columns.Contains(Captions.SCRIPNAME) == true
                                       ? bllBase.StringWithoutTrim(dr[Captions.SCRIPNAME]) ?? string.Empty
                                       : string.Empty,
                                       NPURCHQTY = loDataTable.Columns.Contains(Captions.QTY) == true
                                       ? bllBase.Double(dr[Captions.QTY]) : 0,
                                       NPURCHVALUE = loDataTable.Columns.Contains(Captions.VALUE) == true
                                       ? bllBase.Double(dr[Captions.VALUE]) : 0,
                                       NPURCHAVG = loDataTable.Columns.Contains(Captions.AVERAGE) == true
                                       ? bllBase.Double(dr[Captions.AVERAGE]) : 0,
                                       NSALESQTY = loDataTable.Columns.Contains(Captions.QTY1) == true
                                       ? bllBase.Double(dr[Captions.QTY1]) : 0,
                                       NSALESVALUE = loDataTable.Columns.Contains(Captions.VALUE1) == true
                                       ? bllBase.Double(dr[Captions.VALUE1]) : 0,
                                       NSALESAVG = loDataTable.Columns.Contains(Captions.AVERAGE1) == true
                                       ? bllBase.Double(dr[Captions.AVERAGE1]) : 0,
                                       NOSSTOCK = loDataTable.Columns.Contains(Captions.NOSSTOCK) == true
                                       ? bllBase.Double(dr[Captions.NOSSTOCK]) : 0,
                                       NOSSTOCKAVG = loDataTable.Columns.Contains(Captions.NOSSTOCKAVG) == true
                                       ? bllBase.Double(dr[Captions.NOSSTOCKAVG]) : 0,
                                       NOSSTOCKVALUE = loDataTable.Columns.Contains(Captions.NOSSTOCKVALUE) == true
                                       ? bllBase.Double(dr[Captions.NOSSTOCKVALUE]) : 0,
                                       NPROLOSS = loDataTable.Columns.Contains(Captions.PROFITLOSS) == true
                                       ? bllBase.Double(dr[Captions.PROFITLOSS]) : 0,
                                       NMARKETRATE = loDataTable.Columns.Contains(Captions.NMARKETRATE) == true
                                       ? bllBase.Double(dr[Captions.NMARKETRATE]) : 0,
                                       NMARKETVALUE = loDataTable.Columns.Contains(Captions.NMARKETVALUE1) == true
                                       ? bllBase.Double(dr[Captions.NMARKETVALUE1]) : 0,
                                       NUNREALPRLO = loDataTable.Columns.Contains(Captions.NUNREALPRLO) == true
                                       ? bllBase.Double(dr[Captions.NUNREALPRLO]) : 0,
                                       NPROFITLOSS1 = loDataTable.Columns.Contains(Captions.NPROFITLOSS1) == true
                                       ? bllBase.Double(dr[Captions.NPROFITLOSS1]) : 0,
                                       NOVERALLPRLO = loDataTable.Columns.Contains(Captions.NOVERALLPRLO) == true
                                       ? bllBase.Double(dr[Captions.NOVERALLPRLO]) : 0,
                                       NPRVCLOSEPRICE = loDataTable.Columns.Contains(Captions.NSCRIPPRVCLOSEPRICE) == true
                                       ? bllBase.Double(dr[Captions.NSCRIPPRVCLOSEPRICE]) : 0,
                                       NHIGHPRICE = loDataTable.Columns.Contains(Captions.NSCRIPHIGHPRICE) == true
                                       ? bllBase.Double(dr[Captions.NSCRIPHIGHPRICE]) : 0,
                                       NLOWPRICE = loDataTable.Columns.Contains(Captions.NSCRIPLOWPRICE) == true
                                       ? bllBase.Double(dr[Captions.NSCRIPLOWPRICE]) : 0,
                                       NLOWERCIRCUITLIMIT = loDataTable.Columns.Contains(Captions.NLOWERCIRCUITLIMIT) == true
                                       ? bllBase.Double(dr[Captions.NLOWERCIRCUITLIMIT]) : 0,
                                       NOPENPRICE = loDataTable.Columns.Contains(Captions.NSCRIPOPENPRICE) == true
                                       ? bllBase.Double(dr[Captions.NSCRIPOPENPRICE]) : 0,
                                       NUPPERCIRCUITLIMIT = loDataTable.Columns.Contains(Captions.NUPPERCIRCUITLIMIT) == true
                                       ? bllBase.Double(dr[Captions.NUPPERCIRCUITLIMIT]) : 0,
                                       NNOOFTRADES = loDataTable.Columns.Contains(Captions.NNOOFTRADES) == true
                                       ? bllBase.Double(dr[Captions.NNOOFTRADES]) : 0,
                                       NVOLTRADEDTODAY = loDataTable.Columns.Contains(Captions.NNOOFSHARESTRADED) == true
                                       ? bllBase.Double(dr[Captions.NNOOFSHARESTRADED]) : 0,
                                       NVOLQUANTITY = loDataTable.Columns.Contains(Captions.NSCRIPVOLUMEQTY) == true
                                       ? bllBase.Double(dr[Captions.NSCRIPVOLUMEQTY]) : 0,
                                       DLASTUPDATEDATE = loDataTable.Columns.Contains(Captions.TRANSACTIONTIME) == true
                                       ? bllBase.DateTime(dr[Captions.TRANSACTIONTIME]) : DateTime.Now,
                                       N52WEEKLOW = loDataTable.Columns.Contains(Captions.N52WEEKLOW) == true
                                       ? bllBase.Double(dr[Captions.N52WEEKLOW]) : 0,
                                       N52WEEKHIGH = loDataTable.Columns.Contains(Captions.N52WEEKHIGH) == true
                                       ? bllBase.Double(dr[Captions.N52WEEKHIGH]) : 0,
                                       CCLIENTNAME = loDataTable.Columns.Contains(Captions.CLTACCOUNT) == true
                                       ? bllBase.String(dr[Captions.CLTACCOUNT]) ?? string.Empty
                                       : string.Empty,
                                       CEXCHCODE = loDataTable.Columns.Contains(Captions.CEXCHCODE) == true
                                       ? bllBase.String(dr[Captions.CEXCHCODE]) ?? string.Empty
                                       : string.Empty,
                                       CBOOKTYPE = loDataTable.Columns.Contains(Captions.CBOOKTYPE) == true
                                       ? bllBase.String(dr[Captions.CBOOKTYPE]) ?? string.Empty
                                       : string.Empty,
                                       CBOOKTYPECODE = loDataTable.Columns.Contains(Captions.BOOKTYPE) == true
                                       ? bllBase.String(dr[Captions.BOOKTYPE]) ?? string.Empty
                                       : string.Empty,
                                       NSETTLEMENT = loDataTable.Columns.Contains(Captions.NSETTLEMENT) == true
                                       ? bllBase.Int32(dr[Captions.NSETTLEMENT]) : 0,
                                       NSTRIKEPRICE = loDataTable.Columns.Contains(Captions.DSTRIKEPRICE) == true
                                       ? bllBase.Double(dr[Captions.DSTRIKEPRICE]) : 0,
                                       OPTIONTYPE = loDataTable.Columns.Contains(Captions.OPTIONTYPE) == true
                                       ? bllBase.String(dr[Captions.OPTIONTYPE]) ?? string.Empty
                                       : string.Empty,
                                       EXPIRYDATE = loDataTable.Columns.Contains(Captions.DEXPIRYDATE) == true
                                       ? bllBase.DateTime(dr[Captions.DEXPIRYDATE]) :
                                        loDataTable.Columns.Contains(Captions.DDTOFTRAN) == true
                                       ? bllBase.DateTime(dr[Captions.DDTOFTRAN]) : DateTime.Now,
                                       DBUYDATE = loDataTable.Columns.Contains(Captions.NPTDATE) == true
                                       ? bllBase.DateTime(dr[Captions.NPTDATE]) : DateTime.Now,
                                       DSELLDATE = loDataTable.Columns.Contains(Captions.NSLDATE) == true
                                       ? bllBase.DateTime(dr[Captions.NSLDATE]) : DateTime.Now,
                                       NBUYQUANTITY = loDataTable.Columns.Contains(Captions.NBUYQUANTITY) == true
                                       ? bllBase.Double(dr[Captions.NBUYQUANTITY]) : 0,
                                       NBUYNETRATE = loDataTable.Columns.Contains(Captions.NPNETRATE) == true
                                       ? bllBase.Double(dr[Captions.NPNETRATE]) : 0,
                                       NBOUGHTAMT = loDataTable.Columns.Contains(Captions.NBOUGHTAMT) == true
                                       ? bllBase.Double(dr[Captions.NBOUGHTAMT]) : 0,
                                       NSELLQUANTITY = loDataTable.Columns.Contains(Captions.NSELLQUANTITY) == true
                                       ? bllBase.Double(dr[Captions.NSELLQUANTITY]) : 0,
                                       NSELLNETRATE = loDataTable.Columns.Contains(Captions.NSNETRATE) == true
                                       ? bllBase.Double(dr[Captions.NSNETRATE]) : 0,
                                       NSALESAMT = loDataTable.Columns.Contains(Captions.NSOLDAMT) == true
                                       ? bllBase.Double(dr[Captions.NSOLDAMT]) : 0,
                                       NPROFITLOSS = loDataTable.Columns.Contains(Captions.PROFITLOSS) == true
                                       ? bllBase.Double(dr[Captions.PROFITLOSS]) : 0,
                                       NSTOCKQUANTITY = loDataTable.Columns.Contains(Captions.NSTOCKQUANTITY) == true
                                       ? bllBase.Double(dr[Captions.NSTOCKQUANTITY]) : 0,
                                       NSHORTPRLO = loDataTable.Columns.Contains(Captions.NSHORTPRLO) == true
                                       ? bllBase.Double(dr[Captions.NSHORTPRLO]) : 0,
                                       NLONGPRLO = loDataTable.Columns.Contains(Captions.NLONGPRLO) == true
                                       ? bllBase.Double(dr[Captions.NLONGPRLO]) : 0,
                                       NSPECPRLO = loDataTable.Columns.Contains(Captions.NSPECPRLO) == true
                                       ? bllBase.Double(dr[Captions.NSPECPRLO]) : 0,

                                       COPERATION = loDataTable.Columns.Contains(Captions.COPERATION) == true ? bllBase.String(dr[Captions.COPERATION]) : String.Empty,
                                       CINSTRUTYP = loDataTable.Columns.Contains(Captions.CINSTRUTYP) == true ? bllBase.String(dr[Captions.CINSTRUTYP]) : String.Empty,

                                       CUNITOFMEASUREMENT = loDataTable.Columns.Contains(Captions.CUNITOFMEASUREMENT) == true ? bllBase.String(dr[Captions.CUNITOFMEASUREMENT]) : String.Empty,
                                       CUNITOFTRADING = loDataTable.Columns.Contains(Captions.CUNITOFTRADING) == true ? bllBase.String(dr[Captions.CUNITOFTRADING]) : String.Empty,

                                       NBASEUNIT = loDataTable.Columns.Contains(Captions.NBASEUNIT) == true ? bllBase.Double(dr[Captions.NBASEUNIT]) : 0,
                                       NGENERALDENOMINATOR = loDataTable.Columns.Contains(Captions.NGENERALDENOMINATOR) == true ? bllBase.Double(dr[Captions.NGENERALDENOMINATOR]) : 0,
                                       NGENERALNUMERATOR = loDataTable.Columns.Contains(Captions.NGENERALNUMERATOR) == true ? bllBase.Double(dr[Captions.NGENERALNUMERATOR]) : 0,

                                       NPRICEDENOMINATOR = loDataTable.Columns.Contains(Captions.NDPTPRICDENOMINATOR) == true ? bllBase.Double(dr[Captions.NDPTPRICDENOMINATOR]) : 0,
                                       NTRADEABLELOT = loDataTable.Columns.Contains(Captions.NTRADEABLELOT) == true ? bllBase.Double(dr[Captions.NTRADEABLELOT]) : 0,
                                       NPRICENUMERATOR = loDataTable.Columns.Contains(Captions.NPRICENUMERATOR) == true ? bllBase.Double(dr[Captions.NPRICENUMERATOR]) : 0,


                                       NCHARGES = loDataTable.Columns.Contains(Captions.NTOTALCHARGETKN) == true ? bllBase.Double(dr[Captions.NTOTALCHARGETKN]) : 0,
                                       NGROSSBOOKEDPROFIT = loDataTable.Columns.Contains(Captions.NGBPPNL) == true ? bllBase.Double(dr[Captions.NGBPPNL]) : 0,
                                       NGROSSBOOKEDLOSS = loDataTable.Columns.Contains(Captions.NGBPPNLTKN) == true ? bllBase.Double(dr[Captions.NGBPPNLTKN]) : 0,
                                       NGROSSMTM = loDataTable.Columns.Contains(Captions.NGMTMPNL) == true ? bllBase.Double(dr[Captions.NGMTMPNL]) : 0,
                                       NGROSSRETURN = loDataTable.Columns.Contains(Captions.NGROSSRETURN) == true ? bllBase.Double(dr[Captions.NGROSSRETURN]) : 0,

                                       NBROKERAGE = loDataTable.Columns.Contains(Captions.NBROKERAGE) == true ? bllBase.Double(dr[Captions.NBROKERAGE]) : 0,
                                       NSTTCHARGES = loDataTable.Columns.Contains(Captions.NSTTCHARGES) == true ? bllBase.Double(dr[Captions.NSTTCHARGES]) : 0,
                                       NOTHERCHARGES = loDataTable.Columns.Contains(Captions.NOTHEREXPENCESTKN) == true ? bllBase.Double(dr[Captions.NOTHEREXPENCESTKN]) : 0,
                                       NNETRETURN = loDataTable.Columns.Contains(Captions.NNETRETURN) == true ? bllBase.Double(dr[Captions.NNETRETURN]) : 0,

                                       CTERMCODE = loDataTable.Columns.Contains(Captions.CTERMCODE) == true ? bllBase.String(dr[Captions.CTERMCODE]) : String.Empty,
                                       CBRANCHCODE = loDataTable.Columns.Contains(Captions.BRANCH) == true ? bllBase.String(dr[Captions.BRANCH]) : String.Empty,
                                       CDEALERCODE = loDataTable.Columns.Contains(Captions.CDEALERCODE) == true ? bllBase.String(dr[Captions.CDEALERCODE]) : String.Empty,
                                       CFAMILYCODE = loDataTable.Columns.Contains(Captions.CFAMILY) == true ? bllBase.String(dr[Captions.CFAMILY]) : String.Empty,
                                       CSUBCODE = loDataTable.Columns.Contains(Captions.CSUBCODE) == true ? bllBase.String(dr[Captions.CSUBCODE]) : String.Empty,
                                       CTEAMLEADERCODE = loDataTable.Columns.Contains(Captions.CTEAMLEADER) == true ? bllBase.String(dr[Captions.CTEAMLEADER]) : String.Empty,
                                       CINTRODUCERCODE = loDataTable.Columns.Contains(Captions.CINTRODUCERCODE) == true ? bllBase.String(dr[Captions.CINTRODUCERCODE]) : String.Empty,
                                       CSUBFAMILYCODE = loDataTable.Columns.Contains(Captions.CSUBFAMILY) == true ? bllBase.String(dr[Captions.CSUBFAMILY]) : String.Empty,
                                       CRELATIONSHIPCODE = loDataTable.Columns.Contains(Captions.CRELATIONSHIPCODE) == true ? bllBase.String(dr[Captions.CRELATIONSHIPCODE]) : String.Empty,

                                       BrokPlusPL = PNL(dr, loDataTable, Captions.PROFITLOSS, Captions.NBROKERAGE)
                                   }).ToList<Model.CashSegmentCostPriceSC>();
            }
            finally
            {
            }
            return loInterview;
        }

        /// <summary>
        /// Full cost-price mapping for every angle selection other than 40 and 4000. The fields it
        /// shares with the 40 variant follow the same rules, except the branch, which comes from
        /// CBRANCHCODE with BRANCH as fallback. It also adds the day count, buy and sell charges,
        /// outstanding, cutoff, total profit and loss, error-flag and ISIN fields. A null table
        /// returns null.
        /// </summary>
        public List<Model.CashSegmentCostPriceSC> FillCashSegmentCostPrice(DataTable loDataTable)
        {
            List<Model.CashSegmentCostPriceSC> loInterview = null;
            try
            {
                if (loDataTable != null)
                    loInterview = (from DataRow dr in loDataTable.Rows
                                   select new Model.CashSegmentCostPriceSC()
                                   {
                                       // NPROLOSS and NPROFITLOSS both come from PROFITLOSS here
                                       // as well. NBOUGHTQTY and NBOUGHTAMOUNT read the NCBP
                                       // columns and NSOLDQTY and NSOLDAMOUNT read the NCSL
                                       // columns, while NBUYQUANTITY and NSELLQUANTITY read their
                                       // own columns, so the two sets of quantities can differ.
                                       CCLIENTCODE = loDataTable.Columns.Contains(Captions.ACCCODE) == true
                                       ? bllBase.StringWithoutTrim(dr[Captions.ACCCODE]) ?? string.Empty
                                       : string.Empty,
                                       CSCRIPCODE = loDataTable.Columns.Contains(Captions.SCRIPCODE) == true
                                       ? bllBase.StringWithoutTrim(dr[Captions.SCRIPCODE]) ?? string.Empty
                                       : string.Empty,
                                       CSCRIPNAME = loDataTable.Columns.Contains(Captions.SCRIPNAME) == true
                                       ? bllBase.StringWithoutTrim(dr[Captions.SCRIPNAME]) ?? string.Empty
                                       : string.Empty,
                                       NPURCHQTY = loDataTable.Columns.Contains(Captions.QTY) == true
                                       ? bllBase.Double(dr[Captions.QTY]) : 0,
                                       NPURCHVALUE = loDataTable.Columns.Contains(Captions.VALUE) == true
                                       ? bllBase.Double(dr[Captions.VALUE]) : 0,
                                       NPURCHAVG = loDataTable.Columns.Contains(Captions.AVERAGE) == true
                                       ? bllBase.Double(dr[Captions.AVERAGE]) : 0,
                                       NSALESQTY = loDataTable.Columns.Contains(Captions.QTY1) == true
                                       ? bllBase.Double(dr[Captions.QTY1]) : 0,
                                       NSALESVALUE = loDataTable.Columns.Contains(Captions.VALUE1) == true
                                       ? bllBase.Double(dr[Captions.VALUE1]) : 0,
                                       NSALESAVG = loDataTable.Columns.Contains(Captions.AVERAGE1) == true
                                       ? bllBase.Double(dr[Captions.AVERAGE1]) : 0,
                                       NOSSTOCK = loDataTable.Columns.Contains(Captions.NOSSTOCK) == true
                                       ? bllBase.Double(dr[Captions.NOSSTOCK]) : 0,
                                       NOSSTOCKAVG = loDataTable.Columns.Contains(Captions.NOSSTOCKAVG) == true
                                       ? bllBase.Double(dr[Captions.NOSSTOCKAVG]) : 0,
                                       NOSSTOCKVALUE = loDataTable.Columns.Contains(Captions.NOSSTOCKVALUE) == true
                                       ? bllBase.Double(dr[Captions.NOSSTOCKVALUE]) : 0,
                                       NPROLOSS = loDataTable.Columns.Contains(Captions.PROFITLOSS) == true
                                       ? bllBase.Double(dr[Captions.PROFITLOSS]) : 0,
                                       NMARKETRATE = loDataTable.Columns.Contains(Captions.NMARKETRATE) == true
                                       ? bllBase.Double(dr[Captions.NMARKETRATE]) : 0,
                                       NMARKETVALUE = loDataTable.Columns.Contains(Captions.NMARKETVALUE1) == true
                                       ? bllBase.Double(dr[Captions.NMARKETVALUE1]) : 0,
                                       NUNREALPRLO = loDataTable.Columns.Contains(Captions.NUNREALPRLO) == true
                                       ? bllBase.Double(dr[Captions.NUNREALPRLO]) : 0,
                                       NPROFITLOSS1 = loDataTable.Columns.Contains(Captions.NPROFITLOSS1) == true
                                       ? bllBase.Double(dr[Captions.NPROFITLOSS1]) : 0,
                                       NOVERALLPRLO = loDataTable.Columns.Contains(Captions.NOVERALLPRLO) == true
                                       ? bllBase.Double(dr[Captions.NOVERALLPRLO]) : 0,
                                       NPRVCLOSEPRICE = loDataTable.Columns.Contains(Captions.NSCRIPPRVCLOSEPRICE) == true
                                       ? bllBase.Double(dr[Captions.NSCRIPPRVCLOSEPRICE]) : 0,
                                       NHIGHPRICE = loDataTable.Columns.Contains(Captions.NSCRIPHIGHPRICE) == true
                                       ? bllBase.Double(dr[Captions.NSCRIPHIGHPRICE]) : 0,
                                       NLOWPRICE = loDataTable.Columns.Contains(Captions.NSCRIPLOWPRICE) == true
                                       ? bllBase.Double(dr[Captions.NSCRIPLOWPRICE]) : 0,
                                       NLOWERCIRCUITLIMIT = loDataTable.Columns.Contains(Captions.NLOWERCIRCUITLIMIT) == true
                                       ? bllBase.Double(dr[Captions.NLOWERCIRCUITLIMIT]) : 0,
                                       NOPENPRICE = loDataTable.Columns.Contains(Captions.NSCRIPOPENPRICE) == true
                                       ? bllBase.Double(dr[Captions.NSCRIPOPENPRICE]) : 0,
                                       NUPPERCIRCUITLIMIT = loDataTable.Columns.Contains(Captions.NUPPERCIRCUITLIMIT) == true
                                       ? bllBase.Double(dr[Captions.NUPPERCIRCUITLIMIT]) : 0,
                                       NNOOFTRADES = loDataTable.Columns.Contains(Captions.NNOOFTRADES) == true
                                       ? bllBase.Double(dr[Captions.NNOOFTRADES]) : 0,
                                       NVOLTRADEDTODAY = loDataTable.Columns.Contains(Captions.NNOOFSHARESTRADED) == true
                                       ? bllBase.Double(dr[Captions.NNOOFSHARESTRADED]) : 0,
                                       NVOLQUANTITY = loDataTable.Columns.Contains(Captions.NSCRIPVOLUMEQTY) == true
                                       ? bllBase.Double(dr[Captions.NSCRIPVOLUMEQTY]) : 0,
                                       DLASTUPDATEDATE = loDataTable.Columns.Contains(Captions.TRANSACTIONTIME) == true
                                       ? bllBase.DateTime(dr[Captions.TRANSACTIONTIME]) : DateTime.Now,
                                       N52WEEKLOW = loDataTable.Columns.Contains(Captions.N52WEEKLOW) == true
                                       ? bllBase.Double(dr[Captions.N52WEEKLOW]) : 0,
                                       N52WEEKHIGH = loDataTable.Columns.Contains(Captions.N52WEEKHIGH) == true
                                       ? bllBase.Double(dr[Captions.N52WEEKHIGH]) : 0,
                                       CCLIENTNAME = loDataTable.Columns.Contains(Captions.CLTACCOUNT) == true
                                       ? bllBase.String(dr[Captions.CLTACCOUNT]) ?? string.Empty
                                       : string.Empty,
                                       CEXCHCODE = loDataTable.Columns.Contains(Captions.CEXCHCODE) == true
                                       ? bllBase.String(dr[Captions.CEXCHCODE]) ?? string.Empty
                                       : string.Empty,
                                       CBOOKTYPE = loDataTable.Columns.Contains(Captions.CBOOKTYPE) == true
                                       ? bllBase.String(dr[Captions.CBOOKTYPE]) ?? string.Empty
                                       : string.Empty,
                                       CBOOKTYPECODE = loDataTable.Columns.Contains(Captions.BOOKTYPE) == true
                                       ? bllBase.String(dr[Captions.BOOKTYPE]) ?? string.Empty
                                       : string.Empty,
                                       NSETTLEMENT = loDataTable.Columns.Contains(Captions.NSETTLEMENT) == true
                                       ? bllBase.Int32(dr[Captions.NSETTLEMENT]) : 0,
                                       NSTRIKEPRICE = loDataTable.Columns.Contains(Captions.DSTRIKEPRICE) == true
                                       ? bllBase.Double(dr[Captions.DSTRIKEPRICE]) : 0,
                                       OPTIONTYPE = loDataTable.Columns.Contains(Captions.OPTIONTYPE) == true
                                       ? bllBase.String(dr[Captions.OPTIONTYPE]) ?? string.Empty
                                       : string.Empty,
                                       EXPIRYDATE = loDataTable.Columns.Contains(Captions.DEXPIRYDATE) == true
                                       ? bllBase.DateTime(dr[Captions.DEXPIRYDATE]) :
                                        loDataTable.Columns.Contains(Captions.DDTOFTRAN) == true
                                       ? bllBase.DateTime(dr[Captions.DDTOFTRAN]) : DateTime.Now,
                                       DBUYDATE = loDataTable.Columns.Contains(Captions.NPTDATE) == true
                                       ? bllBase.DateTime(dr[Captions.NPTDATE]) : DateTime.Now,
                                       DSELLDATE = loDataTable.Columns.Contains(Captions.NSLDATE) == true
                                       ? bllBase.DateTime(dr[Captions.NSLDATE]) : DateTime.Now,
                                       NBUYQUANTITY = loDataTable.Columns.Contains(Captions.NBUYQUANTITY) == true
                                       ? bllBase.Double(dr[Captions.NBUYQUANTITY]) : 0,
                                       NBUYNETRATE = loDataTable.Columns.Contains(Captions.NPNETRATE) == true
                                       ? bllBase.Double(dr[Captions.NPNETRATE]) : 0,
                                       NBOUGHTAMT = loDataTable.Columns.Contains(Captions.NBOUGHTAMT) == true
                                       ? bllBase.Double(dr[Captions.NBOUGHTAMT]) : 0,
                                       NSELLQUANTITY = loDataTable.Columns.Contains(Captions.NSELLQUANTITY) == true
                                       ? bllBase.Double(dr[Captions.NSELLQUANTITY]) : 0,
                                       NSELLNETRATE = loDataTable.Columns.Contains(Captions.NSNETRATE) == true
                                       ? bllBase.Double(dr[Captions.NSNETRATE]) : 0,
                                       NSALESAMT = loDataTable.Columns.Contains(Captions.NSOLDAMT) == true
                                       ? bllBase.Double(dr[Captions.NSOLDAMT]) : 0,
                                       NPROFITLOSS = loDataTable.Columns.Contains(Captions.PROFITLOSS) == true
                                       ? bllBase.Double(dr[Captions.PROFITLOSS]) : 0,
                                       NSTOCKQUANTITY = loDataTable.Columns.Contains(Captions.NSTOCKQUANTITY) == true
                                       ? bllBase.Double(dr[Captions.NSTOCKQUANTITY]) : 0,
                                       NSHORTPRLO = loDataTable.Columns.Contains(Captions.NSHORTPRLO) == true
                                       ? bllBase.Double(dr[Captions.NSHORTPRLO]) : 0,
                                       NLONGPRLO = loDataTable.Columns.Contains(Captions.NLONGPRLO) == true
                                       ? bllBase.Double(dr[Captions.NLONGPRLO]) : 0,
                                       NSPECPRLO = loDataTable.Columns.Contains(Captions.NSPECPRLO) == true
                                       ? bllBase.Double(dr[Captions.NSPECPRLO]) : 0,

                                       COPERATION = loDataTable.Columns.Contains(Captions.COPERATION) == true ? bllBase.String(dr[Captions.COPERATION]) : String.Empty,
                                       CINSTRUTYP = loDataTable.Columns.Contains(Captions.CINSTRUTYP) == true ? bllBase.String(dr[Captions.CINSTRUTYP]) : String.Empty,

                                       CUNITOFMEASUREMENT = loDataTable.Columns.Contains(Captions.CUNITOFMEASUREMENT) == true ? bllBase.String(dr[Captions.CUNITOFMEASUREMENT]) : String.Empty,
                                       CUNITOFTRADING = loDataTable.Columns.Contains(Captions.CUNITOFTRADING) == true ? bllBase.String(dr[Captions.CUNITOFTRADING]) : String.Empty,

                                       NBASEUNIT = loDataTable.Columns.Contains(Captions.NBASEUNIT) == true ? bllBase.Double(dr[Captions.NBASEUNIT]) : 0,
                                       NGENERALDENOMINATOR = loDataTable.Columns.Contains(Captions.NGENERALDENOMINATOR) == true ? bllBase.Double(dr[Captions.NGENERALDENOMINATOR]) : 0,
                                       NGENERALNUMERATOR = loDataTable.Columns.Contains(Captions.NGENERALNUMERATOR) == true ? bllBase.Double(dr[Captions.NGENERALNUMERATOR]) : 0,

                                       NPRICEDENOMINATOR = loDataTable.Columns.Contains(Captions.NDPTPRICDENOMINATOR) == true ? bllBase.Double(dr[Captions.NDPTPRICDENOMINATOR]) : 0,
                                       NTRADEABLELOT = loDataTable.Columns.Contains(Captions.NTRADEABLELOT) == true ? bllBase.Double(dr[Captions.NTRADEABLELOT]) : 0,
                                       NPRICENUMERATOR = loDataTable.Columns.Contains(Captions.NPRICENUMERATOR) == true ? bllBase.Double(dr[Captions.NPRICENUMERATOR]) : 0,


                                       NCHARGES = loDataTable.Columns.Contains(Captions.NTOTALCHARGETKN) == true ? bllBase.Double(dr[Captions.NTOTALCHARGETKN]) : 0,
                                       NGROSSBOOKEDPROFIT = loDataTable.Columns.Contains(Captions.NGBPPNL) == true ? bllBase.Double(dr[Captions.NGBPPNL]) : 0,
                                       NGROSSBOOKEDLOSS = loDataTable.Columns.Contains(Captions.NGBPPNLTKN) == true ? bllBase.Double(dr[Captions.NGBPPNLTKN]) : 0,
                                       NGROSSMTM = loDataTable.Columns.Contains(Captions.NGMTMPNL) == true ? bllBase.Double(dr[Captions.NGMTMPNL]) : 0,
                                       NGROSSRETURN = loDataTable.Columns.Contains(Captions.NGROSSRETURN) == true ? bllBase.Double(dr[Captions.NGROSSRETURN]) : 0,

                                       NBROKERAGE = loDataTable.Columns.Contains(Captions.NBROKERAGE) == true ? bllBase.Double(dr[Captions.NBROKERAGE]) : 0,
                                       NSTTCHARGES = loDataTable.Columns.Contains(Captions.NSTTCHARGES) == true ? bllBase.Double(dr[Captions.NSTTCHARGES]) : 0,
                                       NOTHERCHARGES = loDataTable.Columns.Contains(Captions.NOTHEREXPENCESTKN) == true ? bllBase.Double(dr[Captions.NOTHEREXPENCESTKN]) : 0,
                                       NNETRETURN = loDataTable.Columns.Contains(Captions.NNETRETURN) == true ? bllBase.Double(dr[Captions.NNETRETURN]) : 0,

                                       CTERMCODE = loDataTable.Columns.Contains(Captions.CTERMCODE) == true ? bllBase.String(dr[Captions.CTERMCODE]) : String.Empty,
                                       CBRANCHCODE = loDataTable.Columns.Contains(Captions.CBRANCHCODE) == true ? bllBase.String(dr[Captions.CBRANCHCODE]) : loDataTable.Columns.Contains(Captions.BRANCH) == true ? bllBase.String(dr[Captions.BRANCH]) : String.Empty,
                                       CDEALERCODE = loDataTable.Columns.Contains(Captions.CDEALERCODE) == true ? bllBase.String(dr[Captions.CDEALERCODE]) : String.Empty,
                                       CFAMILYCODE = loDataTable.Columns.Contains(Captions.CFAMILYCODE) == true ? bllBase.String(dr[Captions.CFAMILYCODE]) : String.Empty,
                                       CSUBCODE = loDataTable.Columns.Contains(Captions.CSUBCODE) == true ? bllBase.String(dr[Captions.CSUBCODE]) : String.Empty,
                                       CTEAMLEADERCODE = loDataTable.Columns.Contains(Captions.CTEAMLEADERCODE) == true ? bllBase.String(dr[Captions.CTEAMLEADERCODE]) : String.Empty,
                                       CINTRODUCERCODE = loDataTable.Columns.Contains(Captions.CINTRODUCERCODE) == true ? bllBase.String(dr[Captions.CINTRODUCERCODE]) : String.Empty,

                                       NNOOFDAYS = loDataTable.Columns.Contains(Captions.NNOOFDAYS) == true ? bllBase.Double(dr[Captions.NNOOFDAYS]) : 0,
                                       NBUYCHARGES = loDataTable.Columns.Contains(Captions.NBUYCHARGES) == true ? bllBase.Double(dr[Captions.NBUYCHARGES]) : 0,
                                       NSELLCHARGES = loDataTable.Columns.Contains(Captions.NSELLCHARGES) == true ? bllBase.Double(dr[Captions.NSELLCHARGES]) : 0,

                                       NOSBUYQUANTITY = loDataTable.Columns.Contains(Captions.NBOSBUYQUANTITY) == true ? bllBase.Double(dr[Captions.NBOSBUYQUANTITY]) : 0,
                                       NOSBOUGHTAMT = loDataTable.Columns.Contains(Captions.NOSBOUGHTAMT) == true ? bllBase.Double(dr[Captions.NOSBOUGHTAMT]) : 0,

                                       NOSSELLQUANTITY = loDataTable.Columns.Contains(Captions.NBOSSELLQUANTITY) == true ? bllBase.Double(dr[Captions.NBOSSELLQUANTITY]) : 0,
                                       NOSSALESAMT = loDataTable.Columns.Contains(Captions.NOSOLDAMT) == true ? bllBase.Double(dr[Captions.NOSOLDAMT]) : 0,

                                       BrokPlusPL = PNL(dr, loDataTable, Captions.PROFITLOSS, Captions.NBROKERAGE),

                                       NBOUGHTQTY = loDataTable.Columns.Contains(Captions.NCBPQTY) == true ? bllBase.Double(dr[Captions.NCBPQTY]) : 0,
                                       NBOUGHTAMOUNT = loDataTable.Columns.Contains(Captions.NCBPVALUE) == true ? bllBase.Double(dr[Captions.NCBPVALUE]) : 0,

                                       NSOLDQTY = loDataTable.Columns.Contains(Captions.NCSLQTY) == true ? bllBase.Double(dr[Captions.NCSLQTY]) : 0,
                                       NSOLDAMOUNT = loDataTable.Columns.Contains(Captions.NCSLVALUE) == true ? bllBase.Double(dr[Captions.NCSLVALUE]) : 0,

                                       NSHORTPRLOTOTAL = loDataTable.Columns.Contains(Captions.NSHORTPRLOTOTAL) == true ? bllBase.Double(dr[Captions.NSHORTPRLOTOTAL]) : 0,
                                       NLONGPRLOTOTAL = loDataTable.Columns.Contains(Captions.NLONGPRLOTOTAL) == true ? bllBase.Double(dr[Captions.NLONGPRLOTOTAL]) : 0,
                                       NSPECPRLOTOTAL = loDataTable.Columns.Contains(Captions.NSPECPRLOTOTAL) == true ? bllBase.Double(dr[Captions.NSPECPRLOTOTAL]) : 0,

                                       NOSPURCHQTY = loDataTable.Columns.Contains(Captions.NOSPURCHQTY) == true ? bllBase.Double(dr[Captions.NOSPURCHQTY]) : 0,
                                       NOSPURCHVALUE = loDataTable.Columns.Contains(Captions.NOSPURCHVALUE) == true ? bllBase.Double(dr[Captions.NOSPURCHVALUE]) : 0,

                                       NOSSALESQTY = loDataTable.Columns.Contains(Captions.NOSSALESQTY) == true ? bllBase.Double(dr[Captions.NOSSALESQTY]) : 0,
                                       NOSSALESVALUE = loDataTable.Columns.Contains(Captions.NOSSALESVALUE) == true ? bllBase.Double(dr[Captions.NOSSALESVALUE]) : 0,

                                       nCutoffrate = loDataTable.Columns.Contains(Captions.NSCRIPCUTOFFPRICERATE) == true ? bllBase.Double(dr[Captions.NSCRIPCUTOFFPRICERATE]) : 0,
                                       nCutofflongprlo = loDataTable.Columns.Contains(Captions.NCUTOFFLONGPRLO) == true ? bllBase.Double(dr[Captions.NCUTOFFLONGPRLO]) : 0,

                                       NCUTOFFLONGPRLOTOTAL = loDataTable.Columns.Contains(Captions.NCUTOFFLONGPRLOTOTAL) == true ? bllBase.Double(dr[Captions.NCUTOFFLONGPRLOTOTAL]) : 0,

                                       NERRORFLAG = loDataTable.Columns.Contains(Captions.NERRORFLAG) == true ? bllBase.Double(dr[Captions.NERRORFLAG]) : 0,

                                       cIsincode = loDataTable.Columns.Contains(Captions.lsin) == true ? bllBase.String(dr[Captions.lsin]) : string.Empty
                                   }).ToList<Model.CashSegmentCostPriceSC>();
            }
            finally
            {
            }
            return loInterview;
        }

        /// <summary>
        /// Returns dr[FN] minus dr[PN] when both columns exist, otherwise 0. PROFITLOSS 1500 and
        /// NBROKERAGE 120 give 1380, while a table without NBROKERAGE gives 0 even when PROFITLOSS
        /// is present.
        /// </summary>
        private double PNL(DataRow dr, DataTable loDataTable, string FN, string PN)
        {
            if (loDataTable.Columns.Contains(PN) && loDataTable.Columns.Contains(FN))
                return bllBase.Double(dr[FN]) - bllBase.Double(dr[PN]);
            return 0;
        }
    }
}
