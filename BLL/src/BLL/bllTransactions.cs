/*
 * Loads derivative trade transactions through dalNotionalProfitLossDer and turns each returned
 * DataTable row into a TransactionEntity. The public methods then hand the result back as a raw
 * table, a compressed list, a zipped print file, or per-client groups. Only the confirmation path
 * uses threads. getConfirmation stores its filters in instance fields, starts getFillTransaction
 * and getFillNotional on two threads, and waits on the readerDone events. It then pairs each
 * client's transactions with that client's notional profit and loss rows. Those fields belong to
 * the instance and each getConfirmation call overwrites them, while the other public methods build
 * their queries only from their arguments and the current user.
 */
using static BLL.DosReports.QweryData.ClientWiseDetails.Transactions.TransactionDOSPrint;
using DAL;
using Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;

namespace BLL
{
    /// <summary>
    /// Every data access and helper object this class creates is given the modUser passed to the
    /// constructor.
    /// </summary>
    public class bllTransactions
    {
        /// <summary>
        /// Two events that getConfirmation recreates on each call: index 0 is set by
        /// getFillTransaction and index 1 by getFillNotional.
        /// </summary>
        private ManualResetEvent[] readerDone;
        /// <summary>
        /// Client and scrip filters written by getConfirmation before the loader threads start;
        /// both loaders read them, and both are empty when EntireClients is 1.
        /// </summary>
        private string _ClientCode = string.Empty;
        private string _ScripCode = string.Empty;
        private modUser _CurrUserObj;
        /// <summary>
        /// Criteria shared with the loader threads. getConfirmation sets only the angle, cash and
        /// FO strings, so its other properties keep whatever they already held, which starts as the
        /// values of a new NotionalPrfLossFilterCriteria.
        /// </summary>
        private NotionalPrfLossFilterCriteria objNotionalPrfLossFilterCriteria = new NotionalPrfLossFilterCriteria();
        /// <summary>
        /// Result slots filled by the two loader threads and read by getConfirmation only after
        /// WaitAll returns.
        /// </summary>
        private List<NotionalProfitLossDerEntity> lstNotionalPrfLoss = new List<NotionalProfitLossDerEntity>();
        private List<TransactionEntity> lstTransactions = new List<TransactionEntity>();
        private List<ConfirmStatementEntity> lstConfirmation = new List<ConfirmStatementEntity>();
        /// <summary>
        /// Taken by both loaders for the whole of their work, so their queries and their writes to
        /// the shared fields happen one after the other, not at the same time.
        /// </summary>
        private object tempLock = new object();
        /// <summary>
        /// First failure seen by either loader; getConfirmation clears it before starting the
        /// threads so a failure from an earlier call is not raised again.
        /// </summary>
        private Exception loadError;
        public bllTransactions(modUser vCurrUserObj)
        {
            _CurrUserObj = vCurrUserObj;
        }

        private modUser CurrUserObj
        {
            get { return _CurrUserObj; }
            set { _CurrUserObj = value; }
        }

        /// <summary>
        /// Thread body for the transaction half of getConfirmation; the counter argument is not
        /// used. It queries with the angle and settlement strings from the shared criteria, empty
        /// having and transaction-type filters and browse mode off, then converts the rows.
        /// </summary>
        public void getFillTransaction(object counter)
        {

            // Both loaders lock the same object, so whichever thread gets here second waits until
            // the first one has finished its query.
            lock (tempLock)
            {
                try
                {
                    DataTable dt = new DataTable();
                    bool tlBrowsedata = false;
                    dt = new dalNotionalProfitLossDer(CurrUserObj).getTransactions(
                        objNotionalPrfLossFilterCriteria.NotationalAngleSelection, _ClientCode, _ScripCode, "", "",
                        "", "", objNotionalPrfLossFilterCriteria.CashString,
                         objNotionalPrfLossFilterCriteria.FoString, objNotionalPrfLossFilterCriteria.StockExchangeCode,
                        objNotionalPrfLossFilterCriteria.tcStartclientcode, objNotionalPrfLossFilterCriteria.tcEndclientcode,
                        objNotionalPrfLossFilterCriteria.tcStartclientname, objNotionalPrfLossFilterCriteria.tcEndclientname, tlBrowsedata);
                    // Replaces the shared list only on success; if the query throws,
                    // lstTransactions keeps its earlier contents, but the stored error stops
                    // getConfirmation before it reads them.
                    lstTransactions = FillTransactions(dt, true);
                }
                catch (Exception ex)
                {
                    // Signals completion after a failure so getConfirmation is not left waiting.
                    // The exception is kept for getConfirmation to raise.
                    loadError = ex;
                    readerDone[0].Set();
                }
            }
            // Reached after both success and failure. On failure the event is set twice, which is
            // harmless because a ManualResetEvent simply stays signalled.
            readerDone[0].Set();
        }
        /// <summary>
        /// Thread body for the notional profit and loss half of getConfirmation; the counter
        /// argument is not used. Unlike getFillTransaction it passes a fixed selection of 1 and
        /// takes the browse flag from the criteria, not a local false.
        /// </summary>
        public void getFillNotional(object counter)
        {
            lock (tempLock)
            {
                try
                {
                    DataTable dt = new DataTable();
                    // The query runs inside the lock, so it starts only after getFillTransaction
                    // has released it, or runs before it, depending on which thread takes the lock
                    // first.
                    dt = new dalNotionalProfitLossDer(CurrUserObj).getNotionalProfitLoss(1, _ClientCode, _ScripCode,
                        "", "", "", "", objNotionalPrfLossFilterCriteria.CashString,
                         objNotionalPrfLossFilterCriteria.FoString, objNotionalPrfLossFilterCriteria.tlBrowsedata);
                    // Row-to-entity conversion for this half is done by bllNotionalProfitLossDer,
                    // not by FillTransactions.
                    lstNotionalPrfLoss = new bllNotionalProfitLossDer(CurrUserObj).FillNotionalPrtLoss(dt);
                }
                catch (Exception ex)
                {
                    // Signals completion after a failure so getConfirmation is not left waiting.
                    // The exception is kept for getConfirmation to raise.
                    loadError = ex;
                    readerDone[1].Set();
                }
            }
            // Signals the waiting getConfirmation after a successful load.
            readerDone[1].Set();
        }

        #region

        /// <summary>
        /// Builds one ConfirmStatementEntity per client found in the transactions. It does this by
        /// loading transactions and notional rows on two threads and joining them on ClientCode.
        /// Only the angle, client, scrip and the two settlement filters reach the queries; the
        /// having and transaction-type arguments are not passed on.
        /// </summary>
        public List<ConfirmStatementEntity> getConfirmation(int tnAngleselection, string tcClientfilter, string tcScripfilter, string tcCashhavingfilter, string tcFohavingfilter,
            string tcCashTransactiontype, string tcFoTransactiontype, string tcCashsettlementfilter, string tcFosettlementfilter, int EntireClients)
        {
            // With EntireClients equal to 1 the client and scrip filters are cleared, so the
            // loaders query without them; any other value uses the given filters.
            if (EntireClients == 1)
            {
                _ClientCode = "";
                _ScripCode = "";
            }
            else
            {
                _ClientCode = tcClientfilter;
                _ScripCode = tcScripfilter;
            }
            // These three values, together with the client and scrip codes above, must be stored
            // before the threads start because the loaders read them from fields, not from
            // arguments.
            objNotionalPrfLossFilterCriteria.NotationalAngleSelection = tnAngleselection;
            objNotionalPrfLossFilterCriteria.CashString = tcCashsettlementfilter;
            objNotionalPrfLossFilterCriteria.FoString = tcFosettlementfilter;


            // The event array and loadError are reset before either thread starts. Each event is
            // created before the thread that sets it is started, so a loader never touches an
            // event that is missing.
            Thread tr = new Thread(getFillTransaction);
            loadError = null;
            readerDone = new ManualResetEvent[2];
            readerDone[0] = new ManualResetEvent(false);
            tr.Start(0);

            tr = new Thread(getFillNotional);
            readerDone[1] = new ManualResetEvent(false);
            tr.Start(1);

            // Blocks until both loader threads have set their events. Each loader sets its event
            // after a failure as well as after success, so this wait ends even when a query
            // throws; the failure is then raised to the caller.
            bool bDone = WaitHandle.WaitAll(readerDone);
            // A loader failure is rethrown here, wrapped, with the original exception as
            // InnerException.
            if (loadError != null)
                throw new InvalidOperationException("Loading the confirmation data failed.", loadError);
            lstConfirmation = new List<ConfirmStatementEntity>();

            // Distinct client codes in order of first appearance in the transactions. For example,
            // transactions for A, B, A give A then B.
            var lstclientCode = (from x in lstTransactions group x by new { x.ClientCode } into g select g.Key).ToList();
            // Each client gets the transactions and notional rows whose ClientCode matches
            // exactly. Notional rows for a client with no transactions are left out, because the
            // clients come only from lstTransactions.
            lstclientCode.ForEach(clientCode =>
            {
                // Appends to the field lstConfirmation, which is replaced with a new list on
                // each call.
                lstConfirmation.Add(new ConfirmStatementEntity
                {
                    ClientCode = clientCode.ClientCode,
                    ListOfTransactionEntity = lstTransactions.Where(x => x.ClientCode.Equals(clientCode.ClientCode)).ToList(),
                    ListOfNotionalProfitLoss = lstNotionalPrfLoss.Where(x => x.ClientCode.Equals(clientCode.ClientCode)).ToList()
                });

            });

            // Returns the same list object the field holds, so a later getConfirmation call on
            // this instance replaces the field but not a list already returned.
            return lstConfirmation;
        }

        /// <summary>
        /// Maps each DataTable row to a TransactionEntity. It tolerates tables that lack most
        /// columns, and IsHalfOrderName does not change the mapping.
        /// </summary>
        public List<TransactionEntity> FillTransactions(DataTable dt, bool IsHalfOrderName = false)
        {
            // Stays null when no table is given, so callers get null rather than an empty list for
            // a null table.
            List<TransactionEntity> lsttransaction = null;
            // A table with zero rows gives an empty list.
            if (dt != null)
                lsttransaction = (from DataRow row in dt.Rows
                                  select new TransactionEntity
                                  {
                                      // Each guarded column falls back to "" for strings, 0 for
                                      // numbers, DateTime.Now for dates and "NA" for the regional
                                      // names when it is absent. BuySell reads quantity without a
                                      // guard, so every table passed in needs that column. The
                                      // buy/sell split uses the sign of quantity for the quantity
                                      // and rate and the sign of amount for the amount. For
                                      // quantity -50, netrate 10 and amount -500 this gives
                                      // SQuantity 50, SNetRate 10, SAmount 500, all B fields 0,
                                      // and BuySell SELL. Quantity 0 gives all B and S fields 0
                                      // and BuySell BUY. PSTotal adds BuyVlmuae and SellVlmuae, so
                                      // 1000 and 400 give 1400, with a missing column counting as
                                      // 0.
                                      ClientCode = dt.Columns.Contains("clientcode") ? bllBase.StringWithoutTrim(row["clientcode"]) : "",
                                      ClientName = dt.Columns.Contains("clientname") ? bllBase.String(row["clientname"]) : "",
                                      TermCode = dt.Columns.Contains("termcode") ? bllBase.String(row["termcode"]) : "",
                                      Family = dt.Columns.Contains("family") ? bllBase.String(row["family"]) : "",
                                      SubCode = dt.Columns.Contains("subcode") ? bllBase.String(row["subcode"]) : "",
                                      BrCode = dt.Columns.Contains("brcode") ? bllBase.String(row["brcode"]) : "",
                                      SubFamily = dt.Columns.Contains("subfamily") ? bllBase.String(row["subfamily"]) : "",
                                      DealerCode = dt.Columns.Contains("dealercode") ? bllBase.String(row["dealercode"]) : "",
                                      TeamLeader = dt.Columns.Contains("teamleader") ? bllBase.String(row["teamleader"]) : "",
                                      IntroCode = dt.Columns.Contains("introcode") ? bllBase.String(row["introcode"]) : "",
                                      RelationCode = dt.Columns.Contains("relationcode") ? bllBase.String(row["relationcode"]) : "",
                                      ScripName = dt.Columns.Contains("scripname") ? bllBase.String(row["scripname"]) : "",
                                      ProductCode = dt.Columns.Contains("productcode") ? bllBase.Int32(row["productcode"]) : 0,
                                      Multiplier = dt.Columns.Contains("multiplier") ? bllBase.Int32(row["multiplier"]) : 0,
                                      ExchangeName = dt.Columns.Contains("exchangename") ? bllBase.String(row["exchangename"]) : "",
                                      BookType = dt.Columns.Contains("booktype") ? bllBase.String(row["booktype"]) : "",
                                      Settlement = dt.Columns.Contains("settlement") ? bllBase.Int32(row["settlement"]) : 0,
                                      TransactionDate = dt.Columns.Contains("transactiondate") ? bllBase.DateTime(row["transactiondate"]) : DateTime.Now,
                                      StrikePrice = dt.Columns.Contains("strikeprice") ? bllBase.Double(row["strikeprice"]) : 0,
                                      Optiontype = dt.Columns.Contains("optiontype") ? bllBase.String(row["optiontype"]) : "",
                                      InstructionType = dt.Columns.Contains("instructtyp") ? bllBase.String(row["instructtyp"]) : "",
                                      BaseUnit = dt.Columns.Contains("baseunit") ? bllBase.Double(row["baseunit"]) : 0,
                                      UnitOfMeasurement = dt.Columns.Contains("unitofmeas") ? bllBase.String(row["unitofmeas"]) : "",
                                      UnitOfTrading = dt.Columns.Contains("unitoftrade") ? bllBase.String(row["unitoftrade"]) : "",
                                      PriceNumerator = dt.Columns.Contains("pricenume") ? bllBase.Double(row["pricenume"]) : 0,
                                      PriceDenominator = dt.Columns.Contains("priceddeno") ? bllBase.Double(row["priceddeno"]) : 0,
                                      GeneralNumerator = dt.Columns.Contains("generalnume") ? bllBase.Double(row["generalnume"]) : 0,
                                      GeneralDeNominator = dt.Columns.Contains("generailddeno") ? bllBase.Double(row["generailddeno"]) : 0,
                                      ExpiryDate = dt.Columns.Contains("expirydate") ? bllBase.DateTime(row["expirydate"]) : DateTime.Now,
                                      Operation = dt.Columns.Contains("operation") ? bllBase.String(row["operation"]) : "",
                                      MarketRate = dt.Columns.Contains("marketrate") ? bllBase.Double(row["marketrate"]) : 0,
                                      MarketValue = dt.Columns.Contains("marketvalue") ? bllBase.Double(row["marketvalue"]) : 0,
                                      ProfitLoss = dt.Columns.Contains("profitloss") ? bllBase.Double(row["profitloss"]) : 0,
                                      ScripCode = dt.Columns.Contains("scripcode") ? bllBase.String(row["scripcode"]) : "",
                                      Saudatype = dt.Columns.Contains("saudatype") ? bllBase.String(row["saudatype"]) : "",
                                      Specialind = dt.Columns.Contains("specialind") ? bllBase.String(row["specialind"]) : "",
                                      BrokPerContarct = dt.Columns.Contains("brokpercont") ? bllBase.Double(row["brokpercont"]) : 0,
                                      ValueBrokerage = dt.Columns.Contains("valuebrok") ? bllBase.Double(row["valuebrok"]) : 0,
                                      OrderNumber = dt.Columns.Contains("ordernumbe") ? bllBase.String(row["ordernumbe"]) : "",
                                      TradeNumber = dt.Columns.Contains("tradenumbe") ? bllBase.String(row["tradenumbe"]) : "",
                                      OrderTime = dt.Columns.Contains("ordertime") ? bllBase.String(row["ordertime"]) : "",
                                      TradeTime = dt.Columns.Contains("tradetime") ? bllBase.String(row["tradetime"]) : "",
                                      TradingMemberCode = dt.Columns.Contains("tradingmem") ? bllBase.String(row["tradingmem"]) : "",
                                      CtclTerminalID = dt.Columns.Contains("ctclterminalID") ? bllBase.String(row["ctclterminalID"]) : "",
                                      CtclOrderNumber = dt.Columns.Contains("CtclOrderNumber") ? bllBase.String(row["CtclOrderNumber"]) : "",
                                      Quantity = dt.Columns.Contains("quantity") ? bllBase.Double(row["quantity"]) : 0,
                                      NetRate = dt.Columns.Contains("netrate") ? bllBase.Double(row["netrate"]) : 0,
                                      Amount = dt.Columns.Contains("amount") ? bllBase.Double(row["amount"]) : 0,
                                      STerminal = dt.Columns.Contains("sterminal") ? bllBase.String(row["sterminal"]) : "",
                                      BookTypeCode = dt.Columns.Contains("booktypecod") ? bllBase.String(row["booktypecod"]) : "",
                                      FutureTurnOver = dt.Columns.Contains("furtureturn") ? bllBase.Double(row["furtureturn"]) : 0,
                                      OptTurnOver = dt.Columns.Contains("opttunover") ? bllBase.Double(row["opttunover"]) : 0,
                                      DerTurnOver = dt.Columns.Contains("dertunover") ? bllBase.Double(row["dertunover"]) : 0,
                                      BuyQty = dt.Columns.Contains("BuyQty") ? bllBase.Double(row["BuyQty"]) : 0,
                                      SellQty = dt.Columns.Contains("SellQty") ? bllBase.Double(row["SellQty"]) : 0,
                                      TotalQty = dt.Columns.Contains("TotalQty") ? bllBase.Double(row["TotalQty"]) : 0,
                                      NetQty = dt.Columns.Contains("NetQty") ? bllBase.Double(row["NetQty"]) : 0,
                                      BuyVolume = dt.Columns.Contains("BuyVlmuae") ? bllBase.Double(row["BuyVlmuae"]) : 0,
                                      SellVolume = dt.Columns.Contains("SellVlmuae") ? bllBase.Double(row["SellVlmuae"]) : 0,
                                      PSTotal = (dt.Columns.Contains("BuyVlmuae") ? bllBase.Double(row["BuyVlmuae"]) : 0) + (dt.Columns.Contains("SellVlmuae") ? bllBase.Double(row["SellVlmuae"]) : 0),
                                      BuyAvg = dt.Columns.Contains("BuyAvg") ? bllBase.Double(row["BuyAvg"]) : 0,
                                      SellAvg = dt.Columns.Contains("SellAvg") ? bllBase.Double(row["SellAvg"]) : 0,
                                      NetAvg = dt.Columns.Contains("NetAvg") ? bllBase.Double(row["NetAvg"]) : 0,
                                      CashTurnOver = dt.Columns.Contains("CashTotal") ? bllBase.Double(row["CashTotal"]) : 0,
                                      TotalBrok = dt.Columns.Contains("TotalBrok") ? bllBase.Double(row["TotalBrok"]) : 0,
                                      BQuantity = dt.Columns.Contains("quantity") ? ((bllBase.Double(row["quantity"]) > 0) ? bllBase.Double(row["quantity"]) : 0) : 0,
                                      BNetRate = dt.Columns.Contains("netrate") ? ((bllBase.Double(row["quantity"]) > 0) ? bllBase.Double(row["netrate"]) : 0) : 0,
                                      BAmount = dt.Columns.Contains("amount") ? ((bllBase.Double(row["amount"]) > 0) ? bllBase.Double(row["amount"]) : 0) : 0,
                                      SQuantity = dt.Columns.Contains("quantity") ? ((bllBase.Double(row["quantity"]) < 0) ? bllBase.Double(row["quantity"]) * -1 : 0) : 0,
                                      SNetRate = dt.Columns.Contains("netrate") ? ((bllBase.Double(row["quantity"]) < 0) ? bllBase.Double(row["netrate"]) : 0) : 0,
                                      SAmount = dt.Columns.Contains("amount") ? ((bllBase.Double(row["amount"]) < 0) ? bllBase.Double(row["amount"]) * -1 : 0) : 0,
                                      BuySell = bllBase.Double(row["quantity"]) < 0 ? "SELL" : "BUY",

                                      Cregioncode = dt.Columns.Contains("cregioncode") ? (bllBase.String(row["cregioncode"]) ?? "NA") : "NA",
                                      Cregionname = dt.Columns.Contains("cregionname") ? (bllBase.String(row["cregionname"]) ?? "NA") : "NA",
                                      Czonalcode = dt.Columns.Contains("czonalcode") ? (bllBase.String(row["czonalcode"]) ?? "NA") : "NA",
                                      Czonalname = dt.Columns.Contains("czonalname") ? (bllBase.String(row["czonalname"]) ?? "NA") : "NA",
                                      Cbranchname = dt.Columns.Contains("cbranchname") ? (bllBase.String(row["cbranchname"]) ?? "NA") : "NA",
                                      Cfamilyname = dt.Columns.Contains("cfamilyname") ? (bllBase.String(row["cfamilyname"]) ?? "NA") : "NA",
                                      Csubfamilyname = dt.Columns.Contains("csubfamilyname") ? (bllBase.String(row["csubfamilyname"]) ?? "NA") : "NA",
                                      Cteamleadername = dt.Columns.Contains("cteamleadername") ? (bllBase.String(row["cteamleadername"]) ?? "NA") : "NA",
                                      Cintroducername = dt.Columns.Contains("cintroducername") ? (bllBase.String(row["cintroducername"]) ?? "NA") : "NA",
                                      Crelationshipname = dt.Columns.Contains("crelationshipname") ? (bllBase.String(row["crelationshipname"]) ?? "NA") : "NA",
                                      Cdealername = dt.Columns.Contains("cdealername") ? (bllBase.String(row["cdealername"]) ?? "NA") : "NA",

                                      Cnationalheadcode = dt.Columns.Contains("cnationalheadcode") ? bllBase.String(row["cnationalheadcode"]) : "",
                                      Cnationalheadname = dt.Columns.Contains("cnationalheadname") ? bllBase.String(row["cnationalheadname"]) : "",
                                      Cregionalheadcode = dt.Columns.Contains("cregionalheadcode") ? bllBase.String(row["cregionalheadcode"]) : "",
                                      Cregionalheadname = dt.Columns.Contains("cregionalheadname") ? bllBase.String(row["cregionalheadname"]) : "",
                                      Cregionalmanagercode = dt.Columns.Contains("cregionalmanagercode") ? bllBase.String(row["cregionalmanagercode"]) : "",
                                      Cregionalmanagername = dt.Columns.Contains("cregionalmanagername") ? bllBase.String(row["cregionalmanagername"]) : "",
                                      Careamanagercode = dt.Columns.Contains("careamanagercode") ? bllBase.String(row["careamanagercode"]) : "",
                                      Careamanagername = dt.Columns.Contains("careamanagername") ? bllBase.String(row["careamanagername"]) : "",
                                      Cbranchmanagercode = dt.Columns.Contains("cbranchmanagercode") ? bllBase.String(row["cbranchmanagercode"]) : "",
                                      Cbranchmanagername = dt.Columns.Contains("cbranchmanagername") ? bllBase.String(row["cbranchmanagername"]) : "",
                                      Cclusterheadcode = dt.Columns.Contains("cclusterheadcode") ? bllBase.String(row["cclusterheadcode"]) : "",
                                      Cclusterheadname = dt.Columns.Contains("cclusterheadname") ? bllBase.String(row["cclusterheadname"]) : "",
                                      Cteammanagercode = dt.Columns.Contains("cteammanagercode") ? bllBase.String(row["cteammanagercode"]) : "",
                                      Cteammanagername = dt.Columns.Contains("cteammanagername") ? bllBase.String(row["cteammanagername"]) : ""
                                  }).ToList();

            // For a null table this is still the null set above.
            return lsttransaction;
        }

        /// <summary>
        /// Runs the transaction query with every filter passed through unchanged, including the
        /// browse flag, and returns the converted rows compressed by Compressor.Execute.
        /// </summary>
        public clsZipFile getTransactions(int tnAngleselection, string tcClientfilter, string tcScripfilter, string tcCashhavingfilter,
           string tcFohavingfilter, string tcCashTransactiontype, string tcFoTransactiontype, string tcCashsettlementfilter,
           string tcFosettlementfilter, int tnStockExchangeCode, string tcStartclientcode, string tcEndclientcode, string tcStartclientname,
            string tcEndclientname, bool tlBrowsedata)
        {
            DataTable dt = new dalNotionalProfitLossDer(CurrUserObj).getTransactions(tnAngleselection, tcClientfilter,
                tcScripfilter, tcCashhavingfilter, tcFohavingfilter, tcCashTransactiontype, tcFoTransactiontype,
                tcCashsettlementfilter, tcFosettlementfilter, tnStockExchangeCode, tcStartclientcode, tcEndclientcode,
                tcStartclientname, tcEndclientname, tlBrowsedata);

            // FillTransactions is called without the second argument here, so the default is used.
            return Compressor.Execute(FillTransactions(dt));
        }

        /// <summary>
        /// Writes a printable transaction report for one code to a temporary file and returns that
        /// file zipped. The query and the print layout are picked by FormType in the criteria
        /// passed in, which here shadows the instance field of the same name.
        /// </summary>
        public clsZipFile getTransactionDosFile(string ClientCode,
            NotionalPrfLossFilterCriteria objNotionalPrfLossFilterCriteria)
        {
            List<TransactionEntity> lsttransaction = new List<TransactionEntity>();
            DataTable dt = new DataTable();
            // Browse mode is always off for report files.
            bool tlBrowsedata = false;
            // Both transaction report forms share one query and differ only in the selection
            // number and which filter receives the code.
            if ((objNotionalPrfLossFilterCriteria.FormType == FormTypeName.TransactionTp1) || (objNotionalPrfLossFilterCriteria.FormType == FormTypeName.TransactionTp2))
            {
                var tcStartClientCode = string.Empty;
                var tcStartScripCode = string.Empty;
                int tnSelection = 0;
                // TransactionTp1 uses selection 1 and TransactionTp2 uses selection 3.
                tnSelection = objNotionalPrfLossFilterCriteria.FormType == FormTypeName.TransactionTp1 ? 1 : 3;
                // The ClientCode parameter is the client filter for TransactionTp1 but the scrip
                // filter for TransactionTp2, so for that form callers pass a scrip code in it.
                if (objNotionalPrfLossFilterCriteria.FormType == FormTypeName.TransactionTp1)
                    tcStartClientCode = ClientCode;
                else if (objNotionalPrfLossFilterCriteria.FormType == FormTypeName.TransactionTp2)
                    tcStartScripCode = ClientCode;

                dt = new dalNotionalProfitLossDer(CurrUserObj).getTransactions(
                    tnSelection, tcStartClientCode, tcStartScripCode, "", "",
                    "", "", objNotionalPrfLossFilterCriteria.CashString,
                     objNotionalPrfLossFilterCriteria.FoString, objNotionalPrfLossFilterCriteria.StockExchangeCode,
                    objNotionalPrfLossFilterCriteria.tcStartclientcode, objNotionalPrfLossFilterCriteria.tcEndclientcode,
                    objNotionalPrfLossFilterCriteria.tcStartclientname, objNotionalPrfLossFilterCriteria.tcEndclientname, tlBrowsedata);
            }
            else if (objNotionalPrfLossFilterCriteria.FormType == FormTypeName.TranascationConfirmation)
            {
                // The confirmation form queries with selection 2 and the code as the client
                // filter.
                dt = new dalNotionalProfitLossDer(CurrUserObj).getTransactions(
                                2, ClientCode, "", "", "",
                                "", "", objNotionalPrfLossFilterCriteria.CashString,
                                 objNotionalPrfLossFilterCriteria.FoString, objNotionalPrfLossFilterCriteria.StockExchangeCode,
                                objNotionalPrfLossFilterCriteria.tcStartclientcode, objNotionalPrfLossFilterCriteria.tcEndclientcode,
                                objNotionalPrfLossFilterCriteria.tcStartclientname,
                                objNotionalPrfLossFilterCriteria.tcEndclientname,
                                tlBrowsedata);
            }
            // For a FormType outside the three handled above, dt is still the empty table created
            // earlier, so this yields an empty list.
            lsttransaction = FillTransactions(dt);

            // Print settings come from the criteria and from the current user's financial year and
            // company name.
            var objprintAck = new Ledger(CurrUserObj);
            // The report is written to the criteria's FileName with .tmp appended, and this path
            // is what gets zipped below.
            objprintAck.tcOutputfile = objNotionalPrfLossFilterCriteria.FileName + ".tmp";
            objprintAck.tnTotcopies = objNotionalPrfLossFilterCriteria.NoOfCopies;
            objprintAck.gcFinancialyear = CurrUserObj.FinancialYear;
            objprintAck.gcFirmname = CurrUserObj.CompanyName;

            // The comparison is exact and case-sensitive: only the string Standard is kept, and
            // every other value, including null, prints the Detailed layout.
            if (objNotionalPrfLossFilterCriteria.ReportType == "Standard")
                objprintAck.tcReportselect = objNotionalPrfLossFilterCriteria.ReportType;
            else objprintAck.tcReportselect = "Detailed";

            // TransactionTp1 and the confirmation form print grouped by client, and TransactionTp2
            // by scrip. Any other form prints no body, but the output file is still zipped and
            // returned.
            if ((objNotionalPrfLossFilterCriteria.FormType == FormTypeName.TransactionTp1) ||
                (objNotionalPrfLossFilterCriteria.FormType == FormTypeName.TranascationConfirmation))
                objprintAck.PrintBodyByClient(lsttransaction, objNotionalPrfLossFilterCriteria, ClientCode);
            else if (objNotionalPrfLossFilterCriteria.FormType == FormTypeName.TransactionTp2)
                objprintAck.PrintBodyByScrip(lsttransaction, objNotionalPrfLossFilterCriteria, ClientCode);

            return ServerZip.fnZipData(objprintAck.tcOutputfile);
        }

        /// <summary>
        /// Returns the raw DataTable from the transaction query, without converting or compressing
        /// it, after applying the same EntireClients rule as getConfirmation.
        /// </summary>
        public DataTable getTransactions(int tnAngleselection, string tcClientfilter, string tcScripfilter,
          string tcCashhavingfilter, string tcFohavingfilter, string tcCashTransactiontype,
          string tcFoTransactiontype, string tcCashsettlementfilter, string tcFosettlementfilter, int EntireClients,
           int tnStockExchangeCode, string tcStartclientcode, string tcEndclientcode, string tcStartclientname,
            string tcEndclientname, bool tlBrowseData)
        {
            string ClientCode = string.Empty;
            string ScripCode = string.Empty;
            DataTable dt = new DataTable();
            // EntireClients equal to 1 drops the client and scrip filters; any other value passes
            // them through as given.
            if (EntireClients == 1)
            {
                ClientCode = "";
                ScripCode = "";
            }
            else
            {
                ClientCode = tcClientfilter;
                ScripCode = tcScripfilter;
            }
            // Apart from the two filters above, every argument goes to the data layer unchanged,
            // in the same order.
            dt = new dalNotionalProfitLossDer(CurrUserObj).getTransactions(
                tnAngleselection, ClientCode,
                ScripCode, tcCashhavingfilter, tcFohavingfilter, tcCashTransactiontype, tcFoTransactiontype,
                tcCashsettlementfilter, tcFosettlementfilter, tnStockExchangeCode, tcStartclientcode, tcEndclientcode,
                tcStartclientname, tcEndclientname, tlBrowseData);

            return dt;
        }
        #endregion
    }
}
