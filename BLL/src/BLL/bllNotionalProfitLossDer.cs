/*
 * Business-layer operations for the notional profit/loss screen. The query methods each build a
 * dalNotionalProfitLossDer or dalReceiptRequest from the stored current user and run a query that
 * returns a DataTable. They either return that table as is or map its rows to ClientEntity or
 * NotionalProfitLossDerEntity lists through FillAccounts and FillNotionalPrtLoss. Most mapped
 * lists are handed to Compressor.Execute. The DOS-file path instead prints its list through a
 * Ledger to an output file and returns ServerZip.fnZipData of that file. The only shared state is
 * CurrUserObj, whose branch and login fields getNotionalProfitLoss changes around its query and
 * then restores.
 */
using A;
using DAL;
using Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace BLL
{
    /// <summary>
    /// One instance is tied to one modUser, and every DAL and Ledger object it creates receives
    /// that same user.
    /// </summary>
    public class bllNotionalProfitLossDer
    {
        /// <summary>
        /// Backing field for CurrUserObj. It is assigned only in the constructor, although
        /// getNotionalProfitLoss changes properties of the object it refers to.
        /// </summary>
        private modUser _CurrUserObj;

        /// <summary>
        /// No null check is made here. With a null user, the reads of CurrUserObj.BranchID on the
        /// PAN path and of CurrUserObj.FinancialYear in the DOS-file method throw
        /// NullReferenceException.
        /// </summary>
        public bllNotionalProfitLossDer(modUser vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Private wrapper around _CurrUserObj; the getter and setter add no logic.
        /// </summary>
        private modUser CurrUserObj
        {
            get { return _CurrUserObj; }
            set { _CurrUserObj = value; }
        }

        /// <summary>
        /// This method is to get client list for notional profit loss screen
        /// </summary>
        /// <param name="_Angleselection">select Client Range Selection Option</param>
        /// <param name="_Ordercriteria">select Client selection criteria</param>
        /// <param name="_Cashstring">Cash condition string</param>
        /// <param name="_Fostring">Fo condition string</param>
        /// <returns>Client dtls</returns>
        public clsZipFile getClientList(int _Angleselection, string _Ordercriteria, string _Cashstring, string _Fostring)
        {
            // An empty fifth argument is passed, so the DAL receives only the range option, the
            // order criteria and the two condition strings.
            dalNotionalProfitLossDer objdalnotional = new dalNotionalProfitLossDer(CurrUserObj);
            DataTable objDataTable = objdalnotional.getClientList(_Angleselection, _Ordercriteria, _Cashstring, _Fostring, "");
            // Rows are mapped with FillAccounts before Compressor.Execute. A null table reaches
            // Execute as a null list, not an empty one.
            return Compressor.Execute(FillAccounts(objDataTable));
        }

        /// <summary>
        /// This method is to get client list for notional profit loss screen
        /// </summary>
        /// <param name="_Angleselection">select Client Range Selection Option</param>
        /// <param name="_Ordercriteria">select Client selection criteria</param>
        /// <param name="_Cashstring">Cash condition string</param>
        /// <param name="_Fostring">Fo condition string</param>
        /// <returns>Client dtls</returns>
        public DataTable getClientList(int _Angleselection, string _Ordercriteria, string _Cashstring, string _Fostring, string _ClientFilter)
        {
            dalNotionalProfitLossDer objdalnotional = new dalNotionalProfitLossDer(CurrUserObj);
            // The client filter is not passed on its own here. It is appended to both the cash and
            // the FO condition strings, so cash "X" with filter "Y" becomes "XY", and the fifth
            // DAL argument stays empty. A null _ClientFilter concatenates as nothing. The raw
            // table is returned unmapped.
            return objdalnotional.getClientList(_Angleselection, _Ordercriteria, _Cashstring + _ClientFilter, _Fostring + _ClientFilter, "");
        }

        /// <summary>
        /// This is to fill account details
        /// </summary>
        /// <param name="vDataTable">source datatable</param>
        /// <returns> list of clients </returns>
        public List<ClientEntity> FillAccounts(DataTable vDataTable)
        {
            // A null table yields null, and a table with no rows yields an empty list. Each column
            // is looked up by name for every row, so any subset of the expected columns is
            // accepted. Absent text columns become empty strings and an absent TOTALRECORDS
            // becomes 0.
            return vDataTable == null
                ? null
                : (from DataRow dr in vDataTable.Rows
                   select new ClientEntity
                   {
                       // OOWNCODE prefers the OWNCODE column and falls back to OOWNCODE; FIBSACCT
                       // likewise prefers FIBSACCT over FIBSACCC. These two are read with
                       // StringWithoutTrim, while the other text columns use bllBase.String.
                       // RECORDNUMBER is the 1-based position from Rows.IndexOf, so the third row
                       // gets 3.
                       OOWNCODE = vDataTable.Columns.Contains("OWNCODE")
                                            ? bllBase.StringWithoutTrim(dr["OWNCODE"])
                                            : (vDataTable.Columns.Contains("OOWNCODE")
                                                ? bllBase.StringWithoutTrim(dr["OOWNCODE"])
                                                : string.Empty),
                       FIBSACCT = vDataTable.Columns.Contains("FIBSACCT")
                                            ? bllBase.StringWithoutTrim(dr["FIBSACCT"])
                                            : (vDataTable.Columns.Contains("FIBSACCC")
                                                ? bllBase.StringWithoutTrim(dr["FIBSACCC"])
                                                : string.Empty),
                       BRCODE = vDataTable.Columns.Contains("BRCODE")
                                                ? bllBase.String(dr["BRCODE"]) : "",
                       CTERMCODE = vDataTable.Columns.Contains("CTERMCODE")
                                                ? bllBase.String(dr["CTERMCODE"]) : "",
                       FIBSTYPE = vDataTable.Columns.Contains("FIBSTYPE")
                                                ? bllBase.String(dr["FIBSTYPE"]) : "",
                       CODE = vDataTable.Columns.Contains("CODE")
                                                ? bllBase.String(dr["CODE"]) : "",
                       FAMILY = vDataTable.Columns.Contains("FAMILY")
                                                ? bllBase.String(dr["FAMILY"]) : "",
                       SUBCODE = vDataTable.Columns.Contains("SUBCODE")
                                                ? bllBase.String(dr["SUBCODE"]) : "",
                       GROUPCODE = vDataTable.Columns.Contains("GROUPCODE")
                                                ? bllBase.String(dr["GROUPCODE"]) : "",
                       SUBFAMILY = vDataTable.Columns.Contains("SUBFAMILY")
                                                ? bllBase.String(dr["SUBFAMILY"]) : "",
                       CINTRODUCERCODE = vDataTable.Columns.Contains("CINTRODUCERCODE")
                                                ? bllBase.String(dr["CINTRODUCERCODE"]) : "",
                       CRELATIONSHIPCODE = vDataTable.Columns.Contains("CRELATIONSHIPCODE")
                                                ? bllBase.String(dr["CRELATIONSHIPCODE"]) : "",
                       DEALERCODE = vDataTable.Columns.Contains("DEALERCODE")
                                                ? bllBase.String(dr["DEALERCODE"]) : "",
                       TOTALRECORDS = vDataTable.Columns.Contains("TOTALRECORDS")
                                                ? bllBase.Int64(dr["TOTALRECORDS"]) : 0,
                       TOMailAddress = vDataTable.Columns.Contains("TOMailAddress")
                                              ? bllBase.String(dr["TOMailAddress"]) : "",
                       CCMailAddress = vDataTable.Columns.Contains("CCMailAddress")
                                              ? bllBase.String(dr["CCMailAddress"]) : "",
                       BCCMailAddress = vDataTable.Columns.Contains("BCCMailAddress")
                                              ? bllBase.String(dr["BCCMailAddress"]) : "",
                       RECORDNUMBER = vDataTable.Rows.IndexOf(dr) + 1,
                   }).ToList();
        }

        /// <summary>
        /// Converts each row of a notional profit/loss query result into a
        /// NotionalProfitLossDerEntity, in row order. Both getNotionalProfitLoss and
        /// getNotionalProfitLossDosFile run their tables through it before the data leaves this
        /// class.
        /// </summary>
        public List<NotionalProfitLossDerEntity> FillNotionalPrtLoss(DataTable dt)
        {
            // Returns null for a null table and an empty list for a table without rows. Every
            // property checks its column by name, so results from different query modes can carry
            // different column sets. A missing text column gives "", a missing numeric column
            // gives 0, and a missing TransactionDate or ExpiryDate gives DateTime.Now at the
            // moment of mapping.
            var notionalprofitloss = dt == null
                ? null
                : (from DataRow odr in dt.Rows
                   select new NotionalProfitLossDerEntity
                   {
                       // The ClientCode through ScripCode columns use StringWithoutTrim, except
                       // ClientName; every later text column, including the c-prefixed codes and
                       // names, uses String. PurchaseAverage, SalesAverage and NetAverage are
                       // rounded to 4 decimals and NetValue to 2, using Math.Round's default
                       // to-even rule. For example, an average of 12.345678 becomes 12.3457 and a
                       // NetValue of 100.126 becomes 100.13. Other amounts keep full precision.
                       // NBFQTY, NBFVALUE and NBFAVERAGE are read as Int64, so fractions in them
                       // are not kept.
                       ClientCode = dt.Columns.Contains("ClientCode")
                                                 ? bllBase.StringWithoutTrim(odr["ClientCode"])
                                                 : "",
                       ClientName = dt.Columns.Contains("ClientName")
                                                 ? bllBase.String(odr["ClientName"])
                                                 : "",
                       
                       TermCode = dt.Columns.Contains("TermCode")
                                                 ? bllBase.StringWithoutTrim(odr["TermCode"])
                                                 : "",
                       Family = dt.Columns.Contains("Family")
                                                 ? bllBase.StringWithoutTrim(odr["Family"])
                                                 : "",
                       SubCode = dt.Columns.Contains("SubCode")
                                                 ? bllBase.StringWithoutTrim(odr["SubCode"])
                                                 : "",
                       BrCode = dt.Columns.Contains("BrCode")
                                                 ? bllBase.StringWithoutTrim(odr["BrCode"])
                                                 : "",
                       SubFamily = dt.Columns.Contains("SubFamily")
                                                 ? bllBase.StringWithoutTrim(odr["SubFamily"])
                                                 : "",
                       DealerCode = dt.Columns.Contains("DealerCode")
                                                 ? bllBase.StringWithoutTrim(odr["DealerCode"])
                                                 : "",
                       TeamLeader = dt.Columns.Contains("TeamLeader")
                                                 ? bllBase.StringWithoutTrim(odr["TeamLeader"])
                                                 : "",
                       IntroCode = dt.Columns.Contains("IntroCode")
                                                 ? bllBase.StringWithoutTrim(odr["IntroCode"])
                                                 : "",
                       RelationCode = dt.Columns.Contains("RelationCode")
                                                 ? bllBase.StringWithoutTrim(odr["RelationCode"])
                                                 : "",
                       ScripCode = dt.Columns.Contains("ScripCode")
                                                 ? bllBase.StringWithoutTrim(odr["ScripCode"])
                                                 : "",
                       ScripName = dt.Columns.Contains("ScripName")
                                                 ? bllBase.String(odr["ScripName"])
                                                 : "",
                       ProductCode = dt.Columns.Contains("ProductCode")
                                                 ? bllBase.Int32(odr["ProductCode"])
                                                 : 0,
                       Multiplier = dt.Columns.Contains("Multiplier")
                                                 ? bllBase.Int32(odr["Multiplier"])
                                                 : 0,
                       ExchangeName = dt.Columns.Contains("ExchangeName")
                                                 ? bllBase.String(odr["ExchangeName"])
                                                 : "",
                       BookType = dt.Columns.Contains("BookType")
                                                 ? bllBase.String(odr["BookType"])
                                                 : "",
                       Settlement = dt.Columns.Contains("Settlement")
                                                 ? bllBase.Int32(odr["Settlement"])
                                                 : 0,
                       TransactionDate = dt.Columns.Contains("TransactionDate")
                                                 ? (Nullable<DateTime>)bllBase.DateTime(odr["TransactionDate"])
                                                 : DateTime.Now,
                       StrikePrice = dt.Columns.Contains("StrikePrice")
                                                 ? bllBase.Double(odr["StrikePrice"])
                                                 : 0,
                       Optiontype = dt.Columns.Contains("Optiontype")
                                                 ? bllBase.String(odr["Optiontype"])
                                                 : "",
                       InstructionType = dt.Columns.Contains("InstructionType")
                                                 ? bllBase.String(odr["InstructionType"])
                                                 : "",
                       BaseUnit = dt.Columns.Contains("BaseUnit")
                                                 ? bllBase.Double(odr["BaseUnit"])
                                                 : 0,
                       UnitOfMeasurement = dt.Columns.Contains("UnitOfMeasurement")
                                                 ? bllBase.String(odr["UnitOfMeasurement"])
                                                 : "",
                       UnitOfTrading = dt.Columns.Contains("UnitOfTrading")
                                                 ? bllBase.String(odr["UnitOfTrading"])
                                                 : "",
                       PriceNumerator = dt.Columns.Contains("PriceNumerator")
                                                 ? bllBase.Double(odr["PriceNumerator"])
                                                 : 0,
                       PriceDenominator = dt.Columns.Contains("PriceDenominator")
                                                 ? bllBase.Double(odr["PriceDenominator"])
                                                 : 0,
                       GeneralNumerator = dt.Columns.Contains("GeneralNumerator")
                                                 ? bllBase.Double(odr["GeneralNumerator"])
                                                 : 0,
                       GeneralDeNominator = dt.Columns.Contains("GeneralDeNominator")
                                                 ? bllBase.Double(odr["GeneralDeNominator"])
                                                 : 0,
                       ExpiryDate = dt.Columns.Contains("ExpiryDate")
                                                 ? bllBase.DateTime(odr["ExpiryDate"])
                                                 : DateTime.Now,
                       Operation = dt.Columns.Contains("Operation")
                                                 ? bllBase.String(odr["Operation"])
                                                 : "",
                       PurchaseQty = dt.Columns.Contains("PurchaseQty")
                                                 ? bllBase.Double(odr["PurchaseQty"])
                                                 : 0,
                       PurchaseValue = dt.Columns.Contains("PurchaseValue")
                                                 ? bllBase.Double(odr["PurchaseValue"])
                                                 : 0,
                       PurchaseAverage = dt.Columns.Contains("PurchaseAverage")
                                                 ? Math.Round(bllBase.Double(odr["PurchaseAverage"]), 4)
                                                 : 0,
                       SalesQty = dt.Columns.Contains("SalesQty")
                                                 ? bllBase.Double(odr["SalesQty"])
                                                 : 0,
                       SalesValue = dt.Columns.Contains("SalesValue")
                                                 ? bllBase.Double(odr["SalesValue"])
                                                 : 0,
                       SalesAverage = dt.Columns.Contains("SalesAverage")
                                                 ? Math.Round(bllBase.Double(odr["SalesAverage"]), 4)
                                                 : 0,
                       NetQty = dt.Columns.Contains("NetQty")
                                                 ? bllBase.Double(odr["NetQty"])
                                                 : 0,
                       NetValue = dt.Columns.Contains("NetValue")
                                                 ? Math.Round(bllBase.Double(odr["NetValue"]), 2)
                                                 : 0,
                       NetAverage = dt.Columns.Contains("NetAverage")
                                                 ? Math.Round(bllBase.Double(odr["NetAverage"]), 4)
                                                 : 0,
                       MarketRate = dt.Columns.Contains("MarketRate")
                                                 ? bllBase.Double(odr["MarketRate"])
                                                 : 0,
                       MarketValue = dt.Columns.Contains("MarketValue")
                                                 ? bllBase.Double(odr["MarketValue"])
                                                 : 0,
                       ProfitLoss = dt.Columns.Contains("ProfitLoss")
                                                 ? bllBase.Double(odr["ProfitLoss"])
                                                 : 0,
                       BookTypeCode = dt.Columns.Contains("BookTypeCode")
                                                 ? bllBase.String(odr["BookTypeCode"])
                                                 : "",
                       TradeablLot = dt.Columns.Contains("TradeablLot")
                                                 ? bllBase.Int32(odr["TradeablLot"])
                                                 : 0,
                       StockExchangeCode = dt.Columns.Contains("StockExchangeCode")
                                                 ? bllBase.Int32(odr["StockExchangeCode"])
                                                 : 0,
                       NBFQTY = dt.Columns.Contains("NBFQTY")
                                                 ? bllBase.Int64(odr["NBFQTY"])
                                                 : 0,
                       NBFVALUE = dt.Columns.Contains("NBFVALUE")
                                                 ? bllBase.Int64(odr["NBFVALUE"])
                                                 : 0,
                       NBFAVERAGE = dt.Columns.Contains("NBFAVERAGE")
                                                 ? bllBase.Int64(odr["NBFAVERAGE"])
                                                 : 0,
                       cSendSms = dt.Columns.Contains("cSendSms")
                                                 ? bllBase.String(odr["cSendSms"])
                                                 : "",
                       cIndicator = dt.Columns.Contains("cIndicator")
                                                 ? bllBase.String(odr["cIndicator"])
                                                 : "",
                       nValue = dt.Columns.Contains("nValue")
                                                 ? bllBase.Double(odr["nValue"])
                                                 : 0,
                       cSmsMessage = dt.Columns.Contains("cSmsMessage")
                                                 ? bllBase.String(odr["cSmsMessage"])
                                                 : "",
                       cBseStkCode = dt.Columns.Contains("cBseStkCode")
                                                 ? bllBase.String(odr["cBseStkCode"])
                                                 : "",
                       cNseSymbol = dt.Columns.Contains("cNseSymbol")
                                                 ? bllBase.String(odr["cNseSymbol"])
                                                 : "",
                       cbranchname = dt.Columns.Contains("cbranchname")
                                                 ? bllBase.String(odr["cbranchname"])
                                                 : "",
                       crocode = dt.Columns.Contains("crocode")
                                                 ? bllBase.String(odr["crocode"])
                                                 : "",
                       croname = dt.Columns.Contains("croname")
                                                 ? bllBase.String(odr["croname"])
                                                 : "",
                       czocode = dt.Columns.Contains("czocode")
                                                 ? bllBase.String(odr["czocode"])
                                                 : "",
                       czoname = dt.Columns.Contains("czoname")
                                                 ? bllBase.String(odr["czoname"])
                                                 : "",
                       cfamilyname = dt.Columns.Contains("cfamilyname")
                                                 ? bllBase.String(odr["cfamilyname"])
                                                 : "",
                       csubfamilyname = dt.Columns.Contains("csubfamilyname")
                                                 ? bllBase.String(odr["csubfamilyname"])
                                                 : "",
                       cdealername = dt.Columns.Contains("cdealername")
                                                 ? bllBase.String(odr["cdealername"])
                                                 : "",
                       cteamleadername = dt.Columns.Contains("cteamleadername")
                                                 ? bllBase.String(odr["cteamleadername"])
                                                 : "",
                       cintroducername = dt.Columns.Contains("cintroducername")
                                                 ? bllBase.String(odr["cintroducername"])
                                                 : "",
                       crelationshipname = dt.Columns.Contains("crelationshipname")
                                                 ? bllBase.String(odr["crelationshipname"])
                                                 : "",
                       cnationalheadcode = dt.Columns.Contains("cnationalheadcode")
                                                 ? bllBase.String(odr["cnationalheadcode"])
                                                 : "",
                       cnationalheadname = dt.Columns.Contains("cnationalheadname")
                                                 ? bllBase.String(odr["cnationalheadname"])
                                                 : "",
                       cregionalheadcode = dt.Columns.Contains("cregionalheadcode")
                                                 ? bllBase.String(odr["cregionalheadcode"])
                                                 : "",
                       cregionalheadname = dt.Columns.Contains("cregionalheadname")
                                                 ? bllBase.String(odr["cregionalheadname"])
                                                 : "",
                       cregionalmanagercode = dt.Columns.Contains("cregionalmanagercode")
                                                 ? bllBase.String(odr["cregionalmanagercode"])
                                                 : "",
                       cregionalmanagername = dt.Columns.Contains("cregionalmanagername")
                                                 ? bllBase.String(odr["cregionalmanagername"])
                                                 : "",
                       careamanagercode = dt.Columns.Contains("careamanagercode")
                                                 ? bllBase.String(odr["careamanagercode"])
                                                 : "",
                       careamanagername = dt.Columns.Contains("careamanagername")
                                                 ? bllBase.String(odr["careamanagername"])
                                                 : "",
                       cbranchmanagercode = dt.Columns.Contains("cbranchmanagercode")
                                                 ? bllBase.String(odr["cbranchmanagercode"])
                                                 : "",
                       cbranchmanagername = dt.Columns.Contains("cbranchmanagername")
                                                 ? bllBase.String(odr["cbranchmanagername"])
                                                 : "",
                       cclusterheadcode = dt.Columns.Contains("cclusterheadcode")
                                                 ? bllBase.String(odr["cclusterheadcode"])
                                                 : "",
                       cclusterheadname = dt.Columns.Contains("cclusterheadname")
                                                 ? bllBase.String(odr["cclusterheadname"])
                                                 : "",
                       cteammangercode = dt.Columns.Contains("cteammangercode")
                                                 ? bllBase.String(odr["cteammangercode"])
                                                 : "",
                       cteammanagername = dt.Columns.Contains("cteammanagername")
                                                 ? bllBase.String(odr["cteammanagername"])
                                                 : ""
                   }).ToList();
            // Null when dt was null; otherwise a list with one entity per row.
            return notionalprofitloss;
        }

        /// <summary>
        /// getNotionalProfitLoss
        /// </summary>
        /// <returns>getProfitLoss</returns>
        public clsZipFile getNotionalProfitLoss(int tnAngleselection, string tcClientfilter, string tcScripfilter, string tcCashhavingfilter, string tcFohavingfilter, string tcCashTransactiontype, string tcFoTransactiontype, string tcCashsettlementfilter, string tcFosettlementfilter, string tcPANNo, string tcBranchCode, bool tlBrowsedata)
        {
            // BrCode, UserName and Password keep the user's own values while the PAN branch below
            // overwrites them on CurrUserObj. UserName and Password start as a table string, and
            // that value is replaced only when tcPANNo is non-blank.
            string BrCode = string.Empty;

            string UserName = StringTable.Get(10270);
            string Password = StringTable.Get(10270);

            // A non-blank tcPANNo sets CurrUserObj.BranchID to tcBranchCode and its UserName and
            // Password to a fixed table string. The PAN value itself is only tested for blankness
            // and is never passed on.
            if (!string.IsNullOrWhiteSpace(tcPANNo))
            {
                // Each field is saved before it is overwritten, so the block after the query can
                // put it back.
                BrCode = CurrUserObj.BranchID;
                CurrUserObj.BranchID = tcBranchCode;

                UserName = CurrUserObj.UserName;
                Password = CurrUserObj.Password;

                CurrUserObj.UserName = StringTable.Get(10270);
                CurrUserObj.Password = StringTable.Get(10270);
            }

            // The DAL object is built after the swap, so it receives the modified user. tcPANNo
            // and tcBranchCode reach the query only through that user.
            DataTable objDataTable = new dalNotionalProfitLossDer(CurrUserObj).getNotionalProfitLoss(tnAngleselection, tcClientfilter, tcScripfilter, tcCashhavingfilter, tcFohavingfilter, tcCashTransactiontype, tcFoTransactiontype, tcCashsettlementfilter, tcFosettlementfilter, tlBrowsedata);

            // This uses the same test as the swap, so the restore runs exactly when the swap ran.
            // A whitespace-only tcPANNo such as "  " counts as blank in both tests and skips both.
            if (!string.IsNullOrWhiteSpace(tcPANNo))
            {
                CurrUserObj.BranchID = BrCode;
                CurrUserObj.UserName = UserName;
                CurrUserObj.Password = Password;
            }

            // Mapped with FillNotionalPrtLoss and then passed to Compressor.Execute; a null table
            // arrives there as a null list.
            return Compressor.Execute(FillNotionalPrtLoss(objDataTable));
        }

        /// <summary>
        /// getNotionalProfitLoss
        /// </summary>
        /// <returns>getProfitLoss</returns>
        public DataTable getNotionalProfitLoss(int tnAngleselection, string tcClientfilter, string tcScripfilter, string tcCashhavingfilter, string tcFohavingfilter, string tcCashTransactiontype, string tcFoTransactiontype, string tcCashsettlementfilter, string tcFosettlementfilter, int EntireClients, bool tlBrowsedata)
        {
            string ClientCode = string.Empty;
            DataTable objDataTable = new DataTable();
            // An EntireClients of 1 drops the client filter by sending an empty string. Any other
            // value, such as 0 or 2, sends tcClientfilter unchanged.
            if (EntireClients == 1)
                ClientCode = "";
            else
                ClientCode = tcClientfilter;
            // Unlike the clsZipFile overload, this one swaps no user fields and returns the raw
            // table without mapping.
            objDataTable = new dalNotionalProfitLossDer(CurrUserObj).getNotionalProfitLoss(tnAngleselection, ClientCode, tcScripfilter, tcCashhavingfilter, tcFohavingfilter, tcCashTransactiontype, tcFoTransactiontype, tcCashsettlementfilter, tcFosettlementfilter, tlBrowsedata);
            return objDataTable;
        }

        /// <summary>
        /// Builds a printed report file for one client or scrip. It picks a query mode and filter
        /// placement from FormType, maps the rows, prints them through a Ledger and returns
        /// ServerZip.fnZipData of the output file path. Depending on FormType, ClientCode carries
        /// either a client code or a scrip code.
        /// </summary>
        public clsZipFile getNotionalProfitLossDosFile(string ClientCode, NotionalPrfLossFilterCriteria objNotionalPrfLossFilterCriteria)
        {
            List<NotionalProfitLossDerEntity> objList = new List<NotionalProfitLossDerEntity>();

            // This stays a table with no columns or rows when FormType matches none of the three
            // branches. The mapping then yields an empty list and no body is printed.
            DataTable objDataTable = new DataTable();

            // Notionalprofitloss and notionalprofitloss are separate FormTypeName members that
            // differ only in case. The first puts ClientCode in the client filter, the second in
            // the scrip filter.
            if (objNotionalPrfLossFilterCriteria.FormType == FormTypeName.Notionalprofitloss || objNotionalPrfLossFilterCriteria.FormType == FormTypeName.notionalprofitloss)
            {
                string tcClientfilter = string.Empty, tcScripfilter = string.Empty;

                int SettlementWiseorNot = 0;
                // The first DAL argument depends on OperatorCriteria and FormType. When the
                // criteria equal table string 16485, Notionalprofitloss gives 2 and
                // notionalprofitloss gives 5; otherwise they give 1 and 4. For example,
                // notionalprofitloss with any other criteria gives 4.
                if (objNotionalPrfLossFilterCriteria.OperatorCriteria == StringTable.Get(16485))
                    SettlementWiseorNot = objNotionalPrfLossFilterCriteria.FormType == FormTypeName.Notionalprofitloss ? 2 : 5;
                else
                    SettlementWiseorNot = objNotionalPrfLossFilterCriteria.FormType == FormTypeName.Notionalprofitloss ? 1 : 4;

                // ClientCode goes into exactly one of the two filters, and the other stays empty.
                if (objNotionalPrfLossFilterCriteria.FormType == FormTypeName.Notionalprofitloss)
                    tcClientfilter = ClientCode;
                else if (objNotionalPrfLossFilterCriteria.FormType == FormTypeName.notionalprofitloss)
                    tcScripfilter = ClientCode;

                // The having filters and transaction types are sent empty. The settlement slots
                // receive the criteria's CashString and FoString.
                objDataTable = new dalNotionalProfitLossDer(CurrUserObj).getNotionalProfitLoss(SettlementWiseorNot, tcClientfilter, tcScripfilter, "", "", "", "", objNotionalPrfLossFilterCriteria.CashString, objNotionalPrfLossFilterCriteria.FoString, objNotionalPrfLossFilterCriteria.tlBrowsedata);
            }
            else if (objNotionalPrfLossFilterCriteria.FormType == FormTypeName.ScriptWiseNotionalprofitloss)
            {
                // Script-wise reports use the fixed mode 3 and pass ClientCode as the client
                // filter, not the scrip filter.
                objDataTable = new dalNotionalProfitLossDer(CurrUserObj).getNotionalProfitLoss(3, ClientCode, "", "", "", "", "", objNotionalPrfLossFilterCriteria.CashString, objNotionalPrfLossFilterCriteria.FoString, objNotionalPrfLossFilterCriteria.tlBrowsedata);
            }

            objList = FillNotionalPrtLoss(objDataTable);

            // The ledger gets the same user. Its output path, copy count, financial year and firm
            // name are all set before any print call.
            WELVAVEX.BLL.DosReports.QweryData.ClientWiseDetails.NotionalProfitLoss.NotionalProfitLossDosPrint.Ledger objLedger = new WELVAVEX.BLL.DosReports.QweryData.ClientWiseDetails.NotionalProfitLoss.NotionalProfitLossDosPrint.Ledger(CurrUserObj);

            // The output path is the criteria's FileName followed by a fixed table suffix; the
            // same path is zipped at the end.
            objLedger.tcOutputfile = objNotionalPrfLossFilterCriteria.FileName + StringTable.Get(7623);
            objLedger.tnTotcopies = objNotionalPrfLossFilterCriteria.NoOfCopies;
            objLedger.gcFinancialyear = CurrUserObj.FinancialYear;
            objLedger.gcFirmname = CurrUserObj.CompanyName;

            // Only two report-select values reach the ledger. It gets the criteria's ReportType
            // when that equals table string 7589, and table string 7612 for anything else,
            // including null.
            if (objNotionalPrfLossFilterCriteria.ReportType == StringTable.Get(7589))
                objLedger.tcReportselect = objNotionalPrfLossFilterCriteria.ReportType;
            else
                objLedger.tcReportselect = StringTable.Get(7612);

            // ScriptWiseNotionalprofitloss prints by client, like Notionalprofitloss, even though
            // its query used mode 3. Only notionalprofitloss prints by scrip.
            if (objNotionalPrfLossFilterCriteria.FormType == FormTypeName.Notionalprofitloss || objNotionalPrfLossFilterCriteria.FormType == FormTypeName.ScriptWiseNotionalprofitloss)
                objLedger.PrintBodyByClient(objList, objNotionalPrfLossFilterCriteria, ClientCode);

            else if (objNotionalPrfLossFilterCriteria.FormType == FormTypeName.notionalprofitloss)
                objLedger.PrintBodyByScrip(objList, objNotionalPrfLossFilterCriteria, ClientCode);

            // The file written by the ledger is zipped and returned. This runs even when no print
            // call was made.
            return ServerZip.fnZipData(objLedger.tcOutputfile);
        }

        /// <summary>
        /// Looks up client details for a filter. When the query finds nothing, it still returns one
        /// entity built from a PAN lookup on the code left after stripping two table strings from
        /// _ClientFilter.
        /// </summary>
        public clsZipFile getClientDtls(int _Angleselection, string _Ordercriteria, string _Cashstring, string _Fostring, string _ClientFilter)
        {
            dalNotionalProfitLossDer objdalnotional = new dalNotionalProfitLossDer(CurrUserObj);
            // _ClientFilter is passed as its own fifth argument here, not appended to the
            // condition strings as in the DataTable getClientList overload.
            DataTable objDataTable = objdalnotional.getClientList(_Angleselection, _Ordercriteria, _Cashstring, _Fostring, _ClientFilter);

            List<ClientEntity> oLClientEntity = new List<ClientEntity>();
            // A null table and an empty one take the same fallback path.
            if (objDataTable == null || objDataTable.Rows.Count == 0)
            {
                // _ClientFilter must be non-null on this path, because Replace is called on it.
                // Every occurrence of the first table string is removed, then every occurrence of
                // the second, and the remainder is used as the client code.
                string ClientCode = _ClientFilter.Replace(StringTable.Get(16512), "");
                ClientCode = ClientCode.Replace(StringTable.Get(14154), "");
                string Cmplsnflag = string.Empty;
                string BrCode = string.Empty;
                // getPanNo also fills Cmplsnflag and BrCode through out parameters; 0 is passed as
                // its last argument.
                string PANNo = new dalReceiptRequest(CurrUserObj).getPanNo(ClientCode, out Cmplsnflag, out BrCode, 0);

                // The fallback list always holds exactly one entity. Cmplsnflag is stored in
                // FIBSACCT, and fields other than these four are not set here.
                oLClientEntity = new List<ClientEntity>
                                 {
                                     new ClientEntity
                                     {
                                         PANNumber = PANNo,
                                         OOWNCODE = ClientCode,
                                         FIBSACCT = Cmplsnflag,
                                         BRCODE = BrCode
                                     }
                                 };
            }
            else
                oLClientEntity = FillAccounts(objDataTable);

            // Both paths end in Compressor.Execute. On the rows-found path the list from
            // FillAccounts is non-null, because the table was non-null.
            return Compressor.Execute(oLClientEntity);
        }
    }
}
