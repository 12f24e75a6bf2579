/*
 * Serves a finance screen's data needs: it loads ledger and statement rows, lookup lists, account
 * lists and opening-balance totals through the DAL classes, maps the returned DataTables into
 * model entities with the static Fill helpers, and hands the lists to Compressor.Execute as
 * clsZipFile results, or returns raw DataTables and DataSets to other callers. Every DAL and BLL
 * object it creates is built from the one CurrUserObj held by the instance, and
 * getFinancialstatement changes that object's branch and login fields for the length of one DAL
 * call. Filter text is built by concatenating formatted fragments, and several methods append it
 * to the caller's FinancialGridFilter strMain and strSub, so those objects come back changed.
 * GetFinancialReportName goes a step further and writes one XML DataSet file per batch of clients,
 * zipping them when the print mode asks for it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DAL;
using Model;
using Model.Authentication;
using System.Configuration;
using static BLL.DosReports.FinancialStatementDOSPrint;
using A;

namespace BLL
{
    /// <summary>
    /// Business-layer object with one piece of state, the current user, which every method passes
    /// on to each DAL or BLL object it builds; a new instance is expected per user context.
    /// </summary>
    public class bllFinanceScreen
    {
        #region Constructor
        /// <summary>
        /// Only stores the user; nothing is fetched here, so a null user is only noticed on the
        /// first method that reads it.
        /// </summary>
        public bllFinanceScreen(modUser vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }
        #endregion
        #region Properties
        /// <summary>
        /// Read by every method and passed to each new DAL object; getFinancialstatement also
        /// writes BranchID, UserName and Password on it and then puts the old values back, so
        /// callers sharing this object see those values change during that call.
        /// </summary>
        private modUser CurrUserObj { get; set; }
        #endregion
        #region Methods
        /// <summary>
        /// Builds the filter, runs the statement query, and packs the first result table as a list
        /// of FinancialStatementEntity; the filter objects passed in are changed by it.
        /// </summary>
        public clsZipFile getFinancialstatement(FinanceFilterCriteria objFinanceFilterCriteria, FinancialGridFilter objFinancialGridFilter, bool IsLedgerTableUsed)
        {
            var lodtgetaccountsledger = new DataSet();

            var BranchCodeSelectedOld = string.Empty;
            // These defaults are replaced before use: the restore step runs only when PanNo is
            // non-blank, and in that case the swap step has already overwritten them with the real
            // values.
            var UserNameOld = A.QW.NN(10270);
            var PasswordOld = A.QW.NN(10270);
            var lstTempStorage = new List<FinancialStatementEntity>();

            // An EntireAccounts value of 0 means a narrowed selection, so the segment, product,
            // margin and firm fragments from getFilterString are appended to the caller's strMain;
            // calling twice with the same filter object appends them twice.
            if (objFinanceFilterCriteria.EntireAccounts == 0)
                objFinancialGridFilter.strMain += getFilterString(objFinanceFilterCriteria, objFinancialGridFilter.OOWNCODE, IsLedgerTableUsed);

            // With a PAN number present, the user's branch is switched to the filter's BranchCode
            // and the login fields are replaced before the DAL object is built, so that object is
            // created from the substituted values; the originals are kept to put back afterwards.
            if (!string.IsNullOrWhiteSpace(objFinancialGridFilter.PanNo))
            {
                BranchCodeSelectedOld = CurrUserObj.BranchID;
                CurrUserObj.BranchID = objFinancialGridFilter.BranchCode;
                UserNameOld = CurrUserObj.UserName;
                PasswordOld = CurrUserObj.Password;
                CurrUserObj.UserName = A.QW.NN(10270);
                CurrUserObj.Password = A.QW.NN(10270);
            }

            // The DAL object is built after the swap on purpose, so the order here must stay swap,
            // construct and query, then restore.
            lodtgetaccountsledger = new dalFinanceScreen(CurrUserObj).GetFinancialstatement(objFinancialGridFilter.StartDate,
                objFinancialGridFilter.EndDate, objFinancialGridFilter.IgnoreFirmNumber, objFinancialGridFilter.AngleSelection, objFinancialGridFilter.DataSessionID,
                objFinancialGridFilter.strBackEnd, objFinancialGridFilter.strDbFalias, objFinancialGridFilter.strMain, objFinancialGridFilter.strSub, objFinancialGridFilter.IgnoreStartDate,
                objFinancialGridFilter.IgnoreExchange, objFinancialGridFilter.PerticularExchange, objFinancialGridFilter.ExchangeName, objFinancialGridFilter.PerticularBranch,
                 objFinancialGridFilter.BranchCode, objFinancialGridFilter.FirmCodes, 0, objFinanceFilterCriteria.PrintWithoutTxn, objFinancialGridFilter.PreFinancialYear, 0);

            // Uses the same test as the swap step and PanNo is not changed in between, so values
            // are restored exactly when they were replaced.
            if (!string.IsNullOrWhiteSpace(objFinancialGridFilter.PanNo))
            {
                CurrUserObj.BranchID = BranchCodeSelectedOld;
                CurrUserObj.UserName = UserNameOld;
                CurrUserObj.Password = PasswordOld;
            }
            // Only the first table of the result is mapped; FillFinancialGrid needs its fixed set
            // of columns there or the row indexer throws.
            lstTempStorage = FillFinancialGrid(lodtgetaccountsledger.Tables[0]);
            return Compressor.Execute(lstTempStorage);
        }
        /// <summary>
        /// Variant for callers that already have every query parameter: there is no filter building
        /// and no user swap, only the query, mapping of the first table, and compression.
        /// </summary>
        public clsZipFile getFinancialstatement(DateTime tdStartdate, DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, int tnIgnorestartdate, int tnIgnoreExchange, int tnParticularexchange, string tcExchangecode, int tnParticularbranch, string tcBranchcode, string tcFirmFilter, int tnEconfirmFlag, int tnPrintacctwithouttran, string tcPreFinYear)
        {
            var lodtgetaccountsledger = new DataSet();
            lodtgetaccountsledger = new dalFinanceScreen(CurrUserObj).GetFinancialstatement(tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid,
                 tcBackend, tcDbfalias, tcMainstring, tcSubstring, tnIgnorestartdate, tnIgnoreExchange, tnParticularexchange, tcExchangecode, tnParticularbranch,
                 tcBranchcode, tcFirmFilter, 0, tnPrintacctwithouttran, tcPreFinYear, 0);

            List<FinancialStatementEntity> lstTempStorage = FillFinancialGrid(lodtgetaccountsledger.Tables[0]);
            return Compressor.Execute(lstTempStorage);
        }
        /// <summary>
        /// Collects every lookup list the selection screen needs and returns them as one compressed
        /// collection whose entry positions are fixed by the array built at the end.
        /// </summary>
        public clsZipFile getSelectionDetails()
        {
            DataTable _Temp = null;
            DataSet lodset = null;

            // The early values are overwritten straight away: branch, product and group are
            // queried with angle selection 1, and the later calls with 2, as set just before each
            // of them.
            int tnAngleselection = 2;
            int tnDatasessionid = 0;
            string tcDbfalias = string.Empty;
            string OrderCriteria = string.Empty;
            string tcMainstring = string.Empty;
            string tcSubstring = string.Empty;

            tnAngleselection = 1;
            tcDbfalias = string.Empty;
            OrderCriteria = string.Empty;
            tcMainstring = string.Empty;
            tcSubstring = string.Empty;
            // The same cQuote value is passed to the branch, exchange and family queries.
            string cQuote = A.QW.NN(3385);
            _Temp = new dalLDClassLibrary(CurrUserObj).GetBranchMaster(tnAngleselection, tnDatasessionid, tcMainstring, tcDbfalias, OrderCriteria, cQuote);
            var branchInformation = bllCommon.FillGetBranchMasterSC(_Temp);
            _Temp = new dalLDClassLibrary(CurrUserObj).GetProductMaster(tnAngleselection, tnDatasessionid, A.QW.NN(20393), "", "");
            var productMaster = bllCommon.FillProductMaster(_Temp);
            _Temp = new dalLDClassLibrary(CurrUserObj).getGroupDetails(tnAngleselection, tnDatasessionid, tcMainstring, OrderCriteria, tcSubstring);
            var listGroup = FillGroupDetalis(_Temp);
            tnAngleselection = 2;
            // Exchange parameters are fetched with literal 1 and 0 instead of the local variables,
            // so changing tnAngleselection has no effect on this call.
            _Temp = new dalLDClassLibrary(CurrUserObj).getExchangeparameter(1, 0, A.QW.NN(2753), A.QW.NN(2753), A.QW.NN(2753), cQuote, A.QW.NN(2753), A.QW.NN(2753));
            var listExchange = FillExchangemaster(_Temp);
            tnAngleselection = 2;
            // GetFamilyMaster takes the session id before the angle selection, the reverse of the
            // other DAL calls here.
            _Temp = new dalLDClassLibrary(CurrUserObj).GetFamilyMaster(tnDatasessionid, tnAngleselection, cQuote);
            var listFamilyMaster = bllCommon.FillGetFamilyMasterSC(_Temp);
            tnAngleselection = 2;
            // tnDatasessionid is passed twice, in the second and last positions, so any change to
            // it reaches both.
            _Temp = new dalLDClassLibrary(CurrUserObj).GetSubfamily(tnAngleselection, tnDatasessionid, tcMainstring, OrderCriteria, tcSubstring, tnDatasessionid);
            var listSubFamilyMaster = bllCommon.FillGetSubfamilySC(_Temp);
            // The firm list comes as a DataSet and the company list as a DataTable, but both go
            // through the same FillCompanies mapper, so they come back as the same entity type.
            lodset = new dalFinanceScreen(CurrUserObj).getFirmWithoutCurrent();
            var firmCompanies = new bllBeneficiaryPOAStock(CurrUserObj).FillCompanies(lodset.Tables[0]);
            _Temp = new dalBeneficiaryPOAStocks(CurrUserObj).getCompanies();
            var firmBranches = new bllBeneficiaryPOAStock(CurrUserObj).FillCompanies(_Temp);
            _Temp = new dalLDClassLibrary(CurrUserObj).GetIntroducerMaster(tnAngleselection, tnDatasessionid, tcMainstring, OrderCriteria, tcSubstring);
            var introducers = bllCommon.FillGetIntroducerMasterSC(_Temp);
            _Temp = new dalLDClassLibrary(CurrUserObj).GetDealerMaster(tnAngleselection, tnDatasessionid, tcMainstring, OrderCriteria, tcSubstring, 0);
            var dealers = bllCommon.FillGetDealerMasterSC(_Temp);
            // An empty table with no columns gives an empty, non-null account list, which keeps
            // the exchange-bank slot in place in the result array.
            _Temp = new DataTable();
            var exchangebank = FillAccounts_1(_Temp);
            DataTable dtfinancialyearlist = new dalLDClassLibrary(CurrUserObj).getFinancialyearlist(CurrUserObj.FirmNumber);
            var lstFinancialYr = bllCommon.FillGetFinancialyear(dtfinancialyearlist);

            var lstresult = new List<ListContainer>();

            // Compressor.AddCollection gets the twelve byte arrays in this order, so adding,
            // removing or reordering an entry moves every later list to a different position in
            // the result.
            var lstFinal = new byte[][] { Compressor.ExeByte(branchInformation), Compressor.ExeByte(productMaster), Compressor.ExeByte(listExchange), Compressor.ExeByte(listGroup),
                    Compressor.ExeByte(listFamilyMaster), Compressor.ExeByte(listSubFamilyMaster), Compressor.ExeByte(firmCompanies), Compressor.ExeByte(firmBranches), Compressor.ExeByte(introducers),
                    Compressor.ExeByte(dealers),  Compressor.ExeByte(exchangebank), Compressor.ExeByte(lstFinancialYr) };
            lstresult = Compressor.AddCollection(lstFinal);
            return Compressor.Execute(lstresult);
        }
        /// <summary>
        /// Smaller print-screen version: only products, exchanges and companies, packed in that
        /// order as three entries.
        /// </summary>
        public clsZipFile getSelectionDetailsForPrint()
        {
            DataTable _Temp = null;

            int tnAngleselection = 2;
            int tnDatasessionid = 0;
            string tcDbfalias = string.Empty;
            string OrderCriteria = string.Empty;
            string tcMainstring = string.Empty;

            // After these lines the product query runs with angle selection 1 and the exchange
            // query with 2, because the value is changed again between them.
            tnAngleselection = 1;
            tcDbfalias = string.Empty;
            OrderCriteria = string.Empty;
            tcMainstring = string.Empty;

            _Temp = new dalLDClassLibrary(CurrUserObj).GetProductMaster(tnAngleselection, tnDatasessionid, A.QW.NN(20393), "", "");
            var productMaster = bllCommon.FillProductMaster(_Temp);
            tnAngleselection = 2;
            // Unlike getSelectionDetails, this exchange call passes the variables, which at this
            // point hold 2 and 0.
            _Temp = new dalLDClassLibrary(CurrUserObj).getExchangeparameter(tnAngleselection, tnDatasessionid, A.QW.NN(2753), A.QW.NN(2753), A.QW.NN(2753), A.QW.NN(3385), A.QW.NN(2753), A.QW.NN(2753));
            var listExchange = FillExchangemaster(_Temp);
            _Temp = new dalBeneficiaryPOAStocks(CurrUserObj).getCompanies();
            var firmCompanies = new bllBeneficiaryPOAStock(CurrUserObj).FillCompanies(_Temp);

            var lstresult = new List<ListContainer>();

            // Three entries only; their order here is what decides each list's position in the
            // packed result.
            var lstFinal = new byte[][] { Compressor.ExeByte(productMaster), Compressor.ExeByte(listExchange),Compressor.ExeByte(firmCompanies)};
            lstresult = Compressor.AddCollection(lstFinal);
            return Compressor.Execute(lstresult);
            
        }

        /// <summary>
        /// Maps each row to a GroupMaster from three fixed columns; a missing column makes the
        /// DataRow indexer throw ArgumentException, and a null table throws before any row is read.
        /// </summary>
        public static List<GroupMaster> FillGroupDetalis(DataTable dt)
        {
            List<GroupMaster> retgrps = null;
            retgrps = dt.Rows.Cast<DataRow>().Select(DN =>
                new GroupMaster
                {
                    AcctCode = DN[A.QW.NN(71074)].String(),
                    AcctType = DN[A.QW.NN(71091)].String(),
                    AcctGroup = DN[A.QW.NN(71108)].String()
                }).ToList();
            return retgrps;
        }
        /// <summary>
        /// Same three columns and same mapping as FillExchangemaster_1, but into ExchangeMaster;
        /// getSelectionDetails uses this one and getSelectionDetailsList the other.
        /// </summary>
        public static List<ExchangeMaster> FillExchangemaster(DataTable vDataTable)
        {
            List<ExchangeMaster> retlist = null;

            retlist = vDataTable.Rows.Cast<DataRow>().Select(DN =>
                   new ExchangeMaster
                   {
                       CODE = DN[A.QW.NN(63832)].String(),
                       OPERATION = DN[A.QW.NN(16683)].String(),
                       SEBINO = DN[A.QW.NN(71127)].String()
                   }).ToList();
            return retlist;
        }
        /// <summary>
        /// The empty finally block adds nothing, so any exception from a missing column reaches the
        /// caller unchanged.
        /// </summary>
        public static List<getExchangemaster> FillExchangemaster_1(DataTable vDataTable)
        {
            List<getExchangemaster> retlist = null;
            try
            {
                retlist = vDataTable.Rows.Cast<DataRow>().Select(DN =>
                      new getExchangemaster
                      {
                          CODE = DN[A.QW.NN(63832)].String(),
                          OPERATION = DN[A.QW.NN(16683)].String(),
                          SEBINO = DN[A.QW.NN(71127)].String()
                      }).ToList();
            }
            finally { }

            return retlist;
        }
        /// <summary>
        /// Tolerant mapper: a null table gives null rather than an empty list, and each field is
        /// read only if its column exists, defaulting to an empty string or to 0 for TOTALRECORDS.
        /// </summary>
        public static List<ClientEntity> FillAccounts_1(DataTable vDataTable)
        {
            List<ClientEntity> lstclientclient = null;
            if (vDataTable != null)
            {
                // RECORDNUMBER is the row's 1-based position in the table, found with
                // Rows.IndexOf; for example, the third row gets 3.
                lstclientclient = vDataTable.Rows.Cast<DataRow>().Select(DN =>
    new ClientEntity
    {
        OOWNCODE = vDataTable.Columns.Contains(A.QW.NN(7201)) ? DN[A.QW.NN(7201)].String() : "",
        FIBSACCT = vDataTable.Columns.Contains(A.QW.NN(7218)) ? DN[A.QW.NN(7218)].String() : "",
        BRCODE = vDataTable.Columns.Contains(A.QW.NN(7049)) ? DN[A.QW.NN(7049)].String() : "",
        FAMILY = vDataTable.Columns.Contains(A.QW.NN(66438)) ? DN[A.QW.NN(66438)].String() : "",
        SUBCODE = vDataTable.Columns.Contains(A.QW.NN(66470)) ? DN[A.QW.NN(66470)].String() : "",
        SUBFAMILY = vDataTable.Columns.Contains(A.QW.NN(66451)) ? DN[A.QW.NN(66451)].String() : "",
        CTERMCODE = vDataTable.Columns.Contains(A.QW.NN(8374)) ? DN[A.QW.NN(8374)].String() : "",
        FIBSTYPE = vDataTable.Columns.Contains(A.QW.NN(7235)) ? DN[A.QW.NN(7235)].String() : "",
        CODE = vDataTable.Columns.Contains(A.QW.NN(7252)) ? DN[A.QW.NN(7252)].String() : "",
        GROUPCODE = vDataTable.Columns.Contains(A.QW.NN(7278)) ? DN[A.QW.NN(7278)].String() : "",
        DEALERCODE = vDataTable.Columns.Contains(A.QW.NN(66485)) ? DN[A.QW.NN(66485)].String() : "",
        CINTRODUCERCODE = vDataTable.Columns.Contains(A.QW.NN(8492)) ? DN[A.QW.NN(8492)].String() : "",
        CRELATIONSHIPCODE = vDataTable.Columns.Contains(A.QW.NN(8523)) ? DN[A.QW.NN(8523)].String() : "",
        TOTALRECORDS = vDataTable.Columns.Contains(A.QW.NN(97201)) ? DN[A.QW.NN(97201)].Int64() : 0,
        TOMailAddress = vDataTable.Columns.Contains(A.QW.NN(2813)) ? DN[A.QW.NN(2813)].String() : "",
        CCMailAddress = vDataTable.Columns.Contains(A.QW.NN(116546)) ? DN[A.QW.NN(116546)].String() : "",
        BCCMailAddress = vDataTable.Columns.Contains(A.QW.NN(116563)) ? DN[A.QW.NN(116563)].String() : "",
        RECORDNUMBER = vDataTable.Rows.IndexOf(DN) + 1
    }).ToList();
            }
            return lstclientclient;
        }
        /// <summary>
        /// Like FillAccounts_1, but into getClientlisttable: OOWNCODE and FIBSACCT go through
        /// StringWithoutTrim, CODE comes from a different column, and it adds a mail fallback and a
        /// StockExchange flag.
        /// </summary>
        public static List<getClientlisttable> FillAccounts(DataTable vDataTable)
        {
            List<getClientlisttable> lstclientclientaccount = null;
            try
            {
                // A null table gives null; an empty table gives an empty list.
                lstclientclientaccount = vDataTable != null ? vDataTable.Rows.Cast<DataRow>().Select(DN =>
                    new getClientlisttable
                    {
                        OOWNCODE = vDataTable.Columns.Contains(A.QW.NN(7201)) ? DN[A.QW.NN(7201)].StringWithoutTrim() : "",
                        FIBSACCT = vDataTable.Columns.Contains(A.QW.NN(7218)) ? DN[A.QW.NN(7218)].StringWithoutTrim() : "",
                        BRCODE = vDataTable.Columns.Contains(A.QW.NN(7049)) ? DN[A.QW.NN(7049)].String() : "",
                        CTERMCODE = vDataTable.Columns.Contains(A.QW.NN(8374)) ? DN[A.QW.NN(8374)].String() : "",
                        FIBSTYPE = vDataTable.Columns.Contains(A.QW.NN(7235)) ? DN[A.QW.NN(7235)].String() : "",
                        CODE = vDataTable.Columns.Contains(A.QW.NN(85693)) ? DN[A.QW.NN(85693)].String() : "",
                        FAMILY = vDataTable.Columns.Contains(A.QW.NN(66438)) ? DN[A.QW.NN(66438)].String() : "",
                        SUBCODE = vDataTable.Columns.Contains(A.QW.NN(66470)) ? DN[A.QW.NN(66470)].String() : "",
                        GROUPCODE = vDataTable.Columns.Contains(A.QW.NN(7278)) ? DN[A.QW.NN(7278)].String() : "",
                        SUBFAMILY = vDataTable.Columns.Contains(A.QW.NN(66451)) ? DN[A.QW.NN(66451)].String() : "",
                        CINTRODUCERCODE = vDataTable.Columns.Contains(A.QW.NN(8492)) ? DN[A.QW.NN(8492)].String() : "",
                        CRELATIONSHIPCODE = vDataTable.Columns.Contains(A.QW.NN(8523)) ? DN[A.QW.NN(8523)].String() : "",
                        DEALERCODE = vDataTable.Columns.Contains(A.QW.NN(66485)) ? DN[A.QW.NN(66485)].String() : "",
                        TOTALRECORDS = vDataTable.Columns.Contains(A.QW.NN(97201)) ? DN[A.QW.NN(97201)].Int64() : 0,
                        TOMailAddress = vDataTable.Columns.Contains(A.QW.NN(2813)) ? DN[A.QW.NN(2813)].String() : (vDataTable.Columns.Contains(A.QW.NN(116580)) ? DN[A.QW.NN(116580)].String() : ""),
                        CCMailAddress = vDataTable.Columns.Contains(A.QW.NN(116546)) ? DN[A.QW.NN(116546)].String() : "",
                        BCCMailAddress = vDataTable.Columns.Contains(A.QW.NN(116563)) ? DN[A.QW.NN(116563)].String() : "",
                        StockExchange = (vDataTable.Columns.Contains(A.QW.NN(9164)) && DN[A.QW.NN(9164)].String() == A.QW.NN(9193)) ? true : false,
                        RECORDNUMBER = vDataTable.Rows.IndexOf(DN) + 1
                    }).ToList() : null;
            }
            finally { }
            return lstclientclientaccount;
        }
        /// <summary>
        /// Passes an empty criteria string to the DAL and maps whatever rows come back with the
        /// tolerant FillAccounts_1 mapper.
        /// </summary>
        public clsZipFile getAccounts()
        {
            DataTable dt = new dalFinanceScreen(CurrUserObj).getAccounts("");
            var lstclientclient = FillAccounts_1(dt);
            return Compressor.Execute(lstclientclient);
        }
        /// <summary>
        /// The caller's query text goes to the DAL as given; only the first table of the result is
        /// mapped.
        /// </summary>
        public clsZipFile getAccountsAccCriteria(string strQuery)
        {
            DataSet lstds = new dalFinanceScreen(CurrUserObj).getAccountsAccCriteria(strQuery);
            var lstclientclient = FillAccounts_1(lstds.Tables[0]);
            return Compressor.Execute(lstclientclient);
        }
        /// <summary>
        /// Returns the client list for the given criteria, or, when nothing matches, one entry
        /// built from a PAN lookup on the code taken from the filter.
        /// </summary>
        public clsZipFile getClientlisttable(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string OrderCriteria, string tcMainstring, string tcSubstring, string tcBackend)
        {
            DataTable _Temp = new dalFinanceScreen(CurrUserObj).getClientlisttable(tnAngleselection, tnDatasessionid, tcDbfalias, OrderCriteria, tcMainstring, tcSubstring, tcBackend);
            List<ClientEntity> lstclientclientaccount = new List<ClientEntity>();
            // The fallback covers both a null table and one with no rows, so the caller always
            // gets a list with at least one element.
            if (_Temp == null || _Temp.Rows.Count == 0)
            {
                // The bare code is what is left after every occurrence of the two A.QW.NN texts is
                // removed from tcMainstring; anything else in the filter stays in constVal.
                string constVal = tcMainstring.Replace(A.QW.NN(16512), "");
                constVal = constVal.Replace(A.QW.NN(14154), "");
                string bankCode = string.Empty;
                string branchCode = string.Empty;
                // The return value fills PANNumber, while the two out values fill FIBSACCT and
                // BRCODE.
                string FISBAcct = new dalReceiptRequest(CurrUserObj).getPanNo(constVal, out bankCode, out branchCode, 0);
                lstclientclientaccount.Add(new ClientEntity
                {
                    PANNumber = FISBAcct,
                    OOWNCODE = constVal,
                    FIBSACCT = bankCode,
                    BRCODE = branchCode
                });
            }
            else
                lstclientclientaccount = FillAccounts_1(_Temp);
            return Compressor.Execute(lstclientclientaccount);
        }

        /// <summary>
        /// Same DAL query as getClientlisttable but with a fixed backend argument, and the raw
        /// DataTable is returned without mapping or compression.
        /// </summary>
        public DataTable ClientEntity(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string OrderCriteria, string tcMainstring, string tcSubstring)
        {
            DataTable _Temp = new dalFinanceScreen(CurrUserObj).getClientlisttable(tnAngleselection, tnDatasessionid, tcDbfalias, OrderCriteria, tcMainstring, tcSubstring, A.QW.NN(3385));
            return _Temp;
        }
        /// <summary>
        /// Maps with FillSubAccounts, which does not check for null, so a null table from the DAL
        /// throws here.
        /// </summary>
        public clsZipFile getClientSubInfo(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring, string tcBackend)
        {
            DataTable _Temp = new dalFinanceScreen(CurrUserObj).getClientSubInfo(tnAngleselection, tnDatasessionid, tcDbfalias, tcMainstring, tcSubstring, tcBackend);
            var lstclientclientaccount = FillSubAccounts(_Temp);
            return Compressor.Execute(lstclientclientaccount);
        }
        /// <summary>
        /// Computes a client's opening balance: it builds a condition string from the filter and
        /// the user context, sums through getFinalSumAccCriteria, and, when other firms count, adds
        /// their totals into the first result row.
        /// </summary>
        public clsZipFile getOpeningBalance(int tnAngleselection, FinanceFilterCriteria objFinanceFilterCriteria, string _ClientCode, List<AllCompanies> listFirmsWithoutCurrent, DateTime _StartDate)
        {
            DataSet _Temp = new DataSet();
            DataTable _dtTemp = new DataTable();
            string firmClientCode = string.Empty;

            var lstSubInfo = new List<ClientSubInfo>();
            var lstFinancialAccountsTotal = new List<FinancialStatementTotals>();
            var lstFinancialAccountsTotalAnd = new List<FinancialStatementTotals>();
            string addtionalString = string.Empty;
            var strAdditionalString = string.Empty;
            // Each fragment is added only when its option narrows the selection: a single
            // exchange, a single branch, or a chosen product.
            if (objFinanceFilterCriteria.EntireExchange == 0)
                strAdditionalString = string.Format(A.QW.NN(66599), objFinanceFilterCriteria.ExchangeName);
            if (objFinanceFilterCriteria.EntireBranch == 0)
                strAdditionalString += string.Format(A.QW.NN(66656), objFinanceFilterCriteria.BranchCode);
            if (objFinanceFilterCriteria.ProductSelection == 1)
                strAdditionalString += string.Format(A.QW.NN(66717), objFinanceFilterCriteria.ProductCode);
            // The segment name is compared in upper case against two values; any other name adds
            // nothing, and a null SegmentName throws here.
            if (objFinanceFilterCriteria.SegmentName.ToUpperInvariant() == A.QW.NN(66784))
                strAdditionalString += A.QW.NN(66793);
            else if (objFinanceFilterCriteria.SegmentName.ToUpperInvariant() == A.QW.NN(66848))
                strAdditionalString += A.QW.NN(66871);

            // Used only as the main filter of the margin sub-account lookup below, never in the
            // balance query itself.
            string newfmarac = string.Format(A.QW.NN(66924), _ClientCode);

            // The condition is built in a fixed order, and strAdditionalString must be complete
            // before the firm fragment, because it is formatted into that fragment.
            addtionalString = A.QW.NN(66997);
            addtionalString += string.Format(A.QW.NN(67143), _StartDate.ToString(A.QW.NN(20460)));
            // Takes the first four characters of FinancialYear, so a shorter value makes Substring
            // throw ArgumentOutOfRangeException.
            addtionalString += string.Format(A.QW.NN(67252), CurrUserObj.FinancialYear.Substring(0, 4));
            addtionalString += string.Format(A.QW.NN(67319), CurrUserObj.FirmNumber, strAdditionalString);
            if (objFinanceFilterCriteria.IncludeMargin == 1)                          // Check whether margin is checked
            {
                // The sub-account lookup returns the client's margin codes; their presence decides
                // which client condition is appended.
                _dtTemp = new dalFinanceScreen(CurrUserObj).getClientSubInfo(tnAngleselection, 1, string.Empty, newfmarac, string.Empty, string.Empty);
                lstSubInfo = FillSubAccounts(_dtTemp);                     // Find any margin account is associated with client account
                // If margin code is there then
                if (lstSubInfo.Count > 0)
                {
                    // FillSubAccounts turns a missing column into an empty string, so this test
                    // treats a missing column and a blank code the same way and falls back to the
                    // client-only condition.
                    if (lstSubInfo[0].ClientFOMarac != string.Empty)
                    {
                        addtionalString += string.Format(A.QW.NN(67386), _ClientCode, lstSubInfo[0].ClientFOMarac);
                        _Temp = new dalFinanceScreen(CurrUserObj).getFinalSumAccCriteria(addtionalString);
                        lstFinancialAccountsTotal = FillFinalTotal(_Temp.Tables[0]);
                    }
                    else
                    {
                        // With IncludeMargin set but no sub-account rows, neither branch runs, no
                        // query is made and an empty list is returned; the DataTable overload
                        // below uses the client-only condition in that case.
                        addtionalString += string.Format(A.QW.NN(67501), _ClientCode);
                        _Temp = new dalFinanceScreen(CurrUserObj).getFinalSumAccCriteria(addtionalString);
                        lstFinancialAccountsTotal = FillFinalTotal(_Temp.Tables[0]);
                    }
                }
            }
            else
            {
                addtionalString += string.Format(A.QW.NN(67501), _ClientCode);
                _Temp = new dalFinanceScreen(CurrUserObj).getFinalSumAccCriteria(addtionalString);
                lstFinancialAccountsTotal = FillFinalTotal(_Temp.Tables[0]);                                         // Fill FinTotal collection
            }
            // Removing the current firm's fragment only works if that exact formatted text occurs
            // in the condition built above; otherwise Replace leaves the string unchanged.
            if (objFinanceFilterCriteria.IgnoreFirmNumber == 1)
            {
                firmClientCode = string.Format(A.QW.NN(67560), CurrUserObj.FirmNumber);

                addtionalString = addtionalString.Replace(firmClientCode, A.QW.NN(2753));
                if (listFirmsWithoutCurrent.Count > 0)
                {

                    // Each firm's fragment is appended, queried and removed again before the next
                    // one, so every query holds exactly one extra firm rather than a growing list
                    // of them.
                    foreach (AllCompanies items in listFirmsWithoutCurrent)
                    {
                        addtionalString += string.Format(A.QW.NN(67560), items.Firmnumber);
                        _Temp = new dalFinanceScreen(CurrUserObj).getFinalSumAccCriteria(addtionalString);
                        lstFinancialAccountsTotalAnd = FillFinalTotal(_Temp.Tables[0]);
                        addtionalString = addtionalString.Replace(string.Format(A.QW.NN(67560), items.Firmnumber), A.QW.NN(2753));
                        // Totals are accumulated only when both lists have a row; for example, a
                        // base of 1000 with other firms returning 250 and -50 ends as 1200, while
                        // a firm with no rows adds nothing.
                        if (lstFinancialAccountsTotalAnd.Count > 0 && lstFinancialAccountsTotal.Count > 0)
                            lstFinancialAccountsTotal[0].FinalTotal += lstFinancialAccountsTotalAnd[0].FinalTotal;
                    }
                }
            }
            return Compressor.Execute(lstFinancialAccountsTotal);
        }
        #region FillFinancialStatement
        /// <summary>
        /// Instance method, unlike the other mappers; each of the three codes is read only if its
        /// column exists and otherwise becomes an empty string.
        /// </summary>
        public List<ClientSubInfo> FillSubAccounts(DataTable vDataTable)
        {
            List<ClientSubInfo> lstclientclient = null;

            lstclientclient =  vDataTable.Rows.Cast<DataRow>().Select(DN =>
                new ClientSubInfo
                {
                    ClientSubOwnCode = vDataTable.Columns.Contains(A.QW.NN(7201)) ? DN[A.QW.NN(7201)].String() : "",
                    ClientFOMarac = vDataTable.Columns.Contains(A.QW.NN(68060)) ? DN[A.QW.NN(68060)].String() : "",
                    ClientMarac = vDataTable.Columns.Contains(A.QW.NN(68043)) ? DN[A.QW.NN(68043)].String() : ""
                }).ToList();
            return lstclientclient;
        }
        /// <summary>
        /// Looks up the firms linked to a client and maps the first table through the shared
        /// FillCompanies mapper.
        /// </summary>
        public clsZipFile getFirmNumbers(string ClientCode)
        {
            DataSet lstds = new dalFinanceScreen(CurrUserObj).getFirmNumbers(ClientCode);
            var lstFirms = new bllBeneficiaryPOAStock(CurrUserObj).FillCompanies(lstds.Tables[0]);
            return Compressor.Execute(lstFirms);
        }
        /// <summary>
        /// Strict mapper: apart from the debit, name and mode columns, every column must exist or
        /// the DataRow indexer throws ArgumentException.
        /// </summary>
        public static List<FinancialStatementEntity> FillFinancialGrid(DataTable dt)
        {
            List<FinancialStatementEntity> retList = null;

            retList = dt.Rows.Cast<DataRow>().Select(DN =>
           new FinancialStatementEntity
           {
               EntryDate = DN[A.QW.NN(69991)].DateTime(),
               Voucher = DN[A.QW.NN(70010)].String(),
               Description = DN[A.QW.NN(70091)].String(),
               DrAmt = dt.Columns.Contains(A.QW.NN(70027)) ? DN[A.QW.NN(70027)].Double() : DN[A.QW.NN(116593)].Double(),
               CrAmt = DN[A.QW.NN(70059)].Double(),
               FinalAmt = DN[A.QW.NN(101860)].Double(),
               BankName = DN[A.QW.NN(50115)].String(),
               ChequeName = DN[A.QW.NN(70174)].String(),
               ExchangeName = DN[A.QW.NN(55004)].String(),
               BookType = DN[A.QW.NN(8684)].String(),
               SpecialString = DN[A.QW.NN(70142)].String(),
               Settlement = DN[A.QW.NN(70127)].Int32(),
               ClientCode = DN[A.QW.NN(14575)].StringWithoutTrim(),
               ClientName = dt.Columns.Contains(A.QW.NN(14200)) ? DN[A.QW.NN(14200)].String() : "",
               BankReco = DN[A.QW.NN(70202)].Int32(),
               RecoVocher = DN[A.QW.NN(70202)].Int32() + A.QW.NN(3728) + DN[A.QW.NN(70010)].String(),
               ModeType = dt.Columns.Contains(A.QW.NN(116610)) ? DN[A.QW.NN(116610)].String() : "",
               DrRunning = DN[A.QW.NN(101860)].Double() > 0 ? DN[A.QW.NN(101860)].Double() : 0,
               CrRunning = DN[A.QW.NN(101860)].Double() < 0 ? DN[A.QW.NN(101860)].Double() : 0,
               BookTypeCode = DN[A.QW.NN(8703)].String(),
               TransactionDate = DN[A.QW.NN(97291)].DateTime(),
               ProductCode = DN[A.QW.NN(8558)].Int32(),
               DescriptType = DN[A.QW.NN(101975)].Int32(),
           }).ToList();
            return retList;
        }
        /// <summary>
        /// Produces a printed ledger file: client rows are fetched, a Ledger is set up with output
        /// file name, copies, year and firm name, PrintBody writes the file, and that file is
        /// zipped for return.
        /// </summary>
        public clsZipFile getClientListDOS(int tnAngleselection, string tcMainstring, FileDetailsFinStatement objFileDetailsFinStatement, FinancialGridFilter objFinancialGridFilter, FinanceFilterCriteria objFinanceFilterCriteria)
        {
            DataTable _Temp = new DataTable();
            var lstclientclientaccount = new List<ClientEntity>();
            // The sort flag is 1 when SortingBy equals the A.QW.NN(67619) text and 0 otherwise,
            // whereas the report methods further down use 1 and 2.
            _Temp = new dalLDClassLibrary(CurrUserObj).getClientprintinformation(tcMainstring, objFinanceFilterCriteria.SortingBy == A.QW.NN(67619) ? 1 : 0,
                    objFinancialGridFilter.StartDate, objFinancialGridFilter.EndDate, objFinanceFilterCriteria.OnlyClient, objFinanceFilterCriteria.AngleSelectionClient,
                    0, objFinanceFilterCriteria.PrintWithoutTxn, objFinanceFilterCriteria.nOnlyActiveClients);
            lstclientclientaccount = bllCommon.FillgetClientListTablePrint(_Temp);
            // Despite its name, startDate is the Ledger printer; its properties must be set before
            // PrintBody, which writes to tcOutputfile.
            var startDate = new Ledger(lstclientclientaccount, objFinancialGridFilter, CurrUserObj, objFinanceFilterCriteria);
            startDate.tcReportselect = "";
            startDate.tcOutputfile = objFileDetailsFinStatement.FileName + A.QW.NN(7623);
            startDate.tnTotcopies = objFileDetailsFinStatement.NoOfCopies;
            startDate.gcFinancialyear = CurrUserObj.FinancialYear;
            startDate.gcFirmname = CurrUserObj.CompanyName;
            startDate.PrintBody(_Temp);
            // The zip is made from the path held in tcOutputfile, so that path must not change
            // between printing and zipping.
            return ServerZip.fnZipData(startDate.tcOutputfile);
        }
        /// <summary>
        /// Same printing steps but with an empty client list and an empty table given to PrintBody,
        /// and with tcReportselect set to the A.QW.NN(2753) text instead of an empty string.
        /// </summary>
        public clsZipFile getClientListDOS(string tcMainstring, FileDetailsFinStatement objFileDetailsFinStatement, FinancialGridFilter objFinancialGridFilter, FinanceFilterCriteria objFinanceFilterCriteria)
        {
            DataTable _Temp = new DataTable();
            var lstclientclientaccount = new List<ClientEntity>();
            var objLedger = new Ledger(lstclientclientaccount, objFinancialGridFilter, CurrUserObj, objFinanceFilterCriteria);
            objLedger.tcReportselect = A.QW.NN(2753);
            objLedger.tcOutputfile = objFileDetailsFinStatement.FileName + A.QW.NN(7623);
            objLedger.tnTotcopies = objFileDetailsFinStatement.NoOfCopies;
            objLedger.gcFinancialyear = CurrUserObj.FinancialYear;
            objLedger.gcFirmname = CurrUserObj.CompanyName;
            objLedger.PrintBody(_Temp);
            return ServerZip.fnZipData(objLedger.tcOutputfile);
        }
        /// <summary>
        /// Runs a caller-built sum condition and returns the first table's totals compressed; the
        /// same DAL call backs both getOpeningBalance overloads.
        /// </summary>
        public clsZipFile getFinalSumAccCriteria(string strQuery)
        {
            DataSet lstds = new dalFinanceScreen(CurrUserObj).getFinalSumAccCriteria(strQuery);
            var lstclientclient = FillFinalTotal(lstds.Tables[0]);
            return Compressor.Execute(lstclientclient);
        }
        /// <summary>
        /// One total per row; a DBNull value becomes 0, so an empty sum still yields a row with 0,
        /// while a missing column throws.
        /// </summary>
        public static List<FinancialStatementTotals> FillFinalTotal(DataTable vDataTable)
        {
            List<FinancialStatementTotals> lstclientclient = null;
            lstclientclient = vDataTable.Rows.Cast<DataRow>().Select(DN =>
                new FinancialStatementTotals
                {
                    FinalTotal = DN[A.QW.NN(71140)] == DBNull.Value ? 0 : DN[A.QW.NN(71140)].Double()
                }).ToList();
            return lstclientclient;
        }

        /// <summary>
        /// Same DAL call that getSelectionDetails uses, returned on its own as a compressed company
        /// list.
        /// </summary>
        public clsZipFile getFirmWithoutCurrent()
        {
            DataSet lstds = new dalFinanceScreen(CurrUserObj).getFirmWithoutCurrent();
            var lstFirmWithoutcur = new bllBeneficiaryPOAStock(CurrUserObj).FillCompanies(lstds.Tables[0]);
            return Compressor.Execute(lstFirmWithoutcur);
        }
        /// <summary>
        /// Returns the raw statement DataSet, with no mapping, for callers that rename columns or
        /// serialise it, as GetFinancialReportName does.
        /// </summary>
        public DataSet getFinstatementWindow(DateTime tdStartdate, DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, int tnIgnorestartdate, int tnIgnoreExchange, int tnParticularexchange, string tcExchangecode, int tnParticularbranch, string tcBranchcode, string tcFirmFilter, int tnEconfirmFlag, int tnPrintacctwithouttran, string tcPreFinYear)
        {
            var lstds = new DataSet();
            lstds = new dalFinanceScreen(CurrUserObj).GetFinancialstatement(tdStartdate, tdEnddate, tnIgnorefirmnumber,
                tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias, tcMainstring, tcSubstring, tnIgnorestartdate, tnIgnoreExchange,
                 tnParticularexchange, tcExchangecode, tnParticularbranch, tcBranchcode, tcFirmFilter, 0, tnPrintacctwithouttran, tcPreFinYear, 0);
            return lstds;

        }
        /// <summary>
        /// Plain pass-through that returns the DAL's table as is.
        /// </summary>
        public DataTable getclientsegactivate(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring, string tcBackend, DateTime tdStartdate, DateTime tdEnddate, int tnParticularExchange, string tcExchange, int tnEconfirmFlag, int tnPrintacctwithouttran, int tnOnlyactiveclients)
        {
            DataTable _Temp = new DataTable();
            _Temp = new dalFinanceScreen(CurrUserObj).getclientsegactivate(tnAngleselection, tnDatasessionid, tcDbfalias, tcMainstring, tcSubstring, tcBackend, tdStartdate, tdEnddate, tnEconfirmFlag, tnPrintacctwithouttran, tnOnlyactiveclients);
            return _Temp;
        }
        /// <summary>
        /// Each date is formatted and parsed back with the same format and culture, which drops any
        /// part of the value the format does not carry; ParseExact throws FormatException if the
        /// round trip fails.
        /// </summary>
        public DataTable getClientprintinformation(string tcClientFilter, int _SortOrder, DateTime tdStartdate, DateTime tdEnddate, int tnOnlyclients, int tnAngleSelction, int tnEconfirmFlag, int tnPrintacctwithouttran, int tnOnlyactiveclients)
        {
            tdStartdate = DateTime.ParseExact(tdStartdate.ToString(A.QW.NN(20460)), A.QW.NN(20460), new System.Globalization.CultureInfo(A.QW.NN(44668)));
            tdEnddate = DateTime.ParseExact(tdEnddate.ToString(A.QW.NN(20460)), A.QW.NN(20460), new System.Globalization.CultureInfo(A.QW.NN(44668)));
            var lstds = new DataTable();
            lstds = new dalLDClassLibrary(CurrUserObj).getClientprintinformation(tcClientFilter, _SortOrder, tdStartdate, tdEnddate, tnOnlyclients, tnAngleSelction, 0, tnPrintacctwithouttran, tnOnlyactiveclients);
            return lstds;
        }

        /// <summary>
        /// DataTable version of the opening balance: the caller supplies the extra filter and the
        /// main filter for the margin lookup, and there is no other-firm accumulation.
        /// </summary>
        public DataTable getOpeningBalance(string tcMainstring, int _isIncludeMargin, string _ClientCode, string _AdditionalFilter, DateTime _StartDate)
        {
            DataSet lstds = new DataSet();
            DataTable _dtTemp = new DataTable();
            var lstSubInfo = new List<ClientSubInfo>();

            string addtionalString = string.Empty;
            addtionalString = A.QW.NN(66997);
            addtionalString += string.Format(A.QW.NN(67143), _StartDate.ToString(A.QW.NN(20460)));
            addtionalString += string.Format(A.QW.NN(67252), CurrUserObj.FinancialYear.Substring(0, 4));
            addtionalString += string.Format(A.QW.NN(67319), CurrUserObj.FirmNumber, _AdditionalFilter);
            if (_isIncludeMargin == 1)                          // Check whether margin is checked
            {
                // Uses fixed angle selection 6 and session 1 with the caller's tcMainstring as the
                // lookup filter.
                _dtTemp = new dalFinanceScreen(CurrUserObj).getClientSubInfo(6, 1, A.QW.NN(2753), tcMainstring, A.QW.NN(2753), A.QW.NN(3385));
                lstSubInfo = FillSubAccounts(_dtTemp);                     // Find any margin account is associated with client account
                // If margin code is there then
                if (lstSubInfo.Count > 0)
                {
                    if (lstSubInfo[0].ClientFOMarac != string.Empty)
                    {
                        addtionalString += string.Format(A.QW.NN(67386), _ClientCode, lstSubInfo[0].ClientFOMarac);
                        lstds = new dalFinanceScreen(CurrUserObj).getFinalSumAccCriteria(addtionalString);
                    }
                    else
                    {
                        addtionalString += string.Format(A.QW.NN(67501), _ClientCode);
                        lstds = new dalFinanceScreen(CurrUserObj).getFinalSumAccCriteria(addtionalString);
                    }
                }
                else
                {
                    // Unlike the zip overload, a client with no sub-account rows still gets the
                    // client-only query, so a table is always returned.
                    addtionalString += string.Format(A.QW.NN(67501), _ClientCode);
                    lstds = new dalFinanceScreen(CurrUserObj).getFinalSumAccCriteria(addtionalString);
                }
            }
            else
            {
                addtionalString += string.Format(A.QW.NN(67501), _ClientCode);
                lstds = new dalFinanceScreen(CurrUserObj).getFinalSumAccCriteria(addtionalString);
            }
            // Only the first table is returned; any later tables in the result are dropped.
            return lstds.Tables[0];
        }

        /// <summary>
        /// Builds per-client statement groups for clients that pass the print filters, pairing each
        /// client code with its name and its ledger rows.
        /// </summary>
        public List<FinancialReportEntity> getReportWithoutConfirm(FinancialGridFilter objFinancialGridFilter, FinanceFilterCriteria objFinanceFilterCriteria, int tnEconfirmFlag)
        {
            var reportWithoutconfirm = new List<FinancialReportEntity>();
            #region Fill Data
            // Trims the caller's strSub in place, so the filter object keeps the trimmed value
            // after the call.
            objFinancialGridFilter.strSub = objFinancialGridFilter.strSub.Trim();
            var tblClient = getClientprintinformation(objFinancialGridFilter.strSub, objFinanceFilterCriteria.SortingBy == A.QW.NN(67619) ? 1 : 2, objFinanceFilterCriteria.StartDate,
                      objFinanceFilterCriteria.EndDate, objFinanceFilterCriteria.OnlyClient, objFinanceFilterCriteria.AngleSelectionClient, tnEconfirmFlag, objFinanceFilterCriteria.PrintWithoutTxn,
                      objFinanceFilterCriteria.nOnlyActiveClients);
            // Clients are mapped once here and searched per ledger code below; when no rows come
            // back, the method returns an empty list.
            var clients = bllCommon.FillgetClientListTablePrint(tblClient);
            if (tblClient.Rows.Count > 0)
            {
                // Entire accounts clears strMain; otherwise a code list is appended only for range
                // or alphabetical selections, and other selections leave strMain as the caller set
                // it.
                if (objFinanceFilterCriteria.EntireAccounts == 1)
                    objFinancialGridFilter.strMain = "";
                else
                {
                    // If single range Filter
                    if ((objFinanceFilterCriteria.EntireRange == 1 || objFinanceFilterCriteria.EntireAlphabeticalSelect == 1))
                    {
                        // For Collecting Client/scrip code
                        string tempMain = string.Empty;
                        // Each code is trimmed and formatted into a fragment; the joined text
                        // loses its last two characters before it is wrapped by the A.QW.NN(67693)
                        // format, so at least one row is needed and the Length check keeps Remove
                        // from running on empty text.
                        foreach (DataRow dr in tblClient.Rows)
                            tempMain += string.Format(A.QW.NN(67642), Convert.ToString(dr[A.QW.NN(14575)]).Trim());
                        if (tempMain.Length > 0)
                            tempMain = string.Format(A.QW.NN(67693), tempMain.Remove(tempMain.Length - 2, 2));
                        objFinancialGridFilter.strMain += tempMain;
                    }
                }
                // The substring argument is the A.QW.NN(2753) text, not strSub, so the client
                // narrowing reaches this query only through strMain.
                var objDs = getFinstatementWindow(objFinancialGridFilter.StartDate, objFinancialGridFilter.EndDate, objFinancialGridFilter.IgnoreFirmNumber, objFinancialGridFilter.AngleSelection, objFinancialGridFilter.DataSessionID, objFinancialGridFilter.strBackEnd, objFinancialGridFilter.strDbFalias, objFinancialGridFilter.strMain, A.QW.NN(2753), objFinancialGridFilter.IgnoreStartDate, objFinancialGridFilter.IgnoreExchange, objFinancialGridFilter.PerticularExchange, objFinancialGridFilter.ExchangeName, objFinancialGridFilter.PerticularBranch, objFinancialGridFilter.BranchCode, objFinancialGridFilter.FirmCodes, objFinancialGridFilter.tnEconfirmFlag, objFinanceFilterCriteria.PrintWithoutTxn, objFinancialGridFilter.PreFinancialYear);
                var listLedger = FillFinancialGrid(objDs.Tables[0]);
                // GroupBy keeps each code in the order it first appears in the ledger, so the
                // report follows the query's row order; codes not found among the printed clients
                // are left out.
                listLedger.GroupBy(ledger => new { ledger.ClientCode }).Select(group => group.Key).ToList().ForEach(code =>
                {
                    if (clients.Any(client => client.OOWNCODE == code.ClientCode))
                        reportWithoutconfirm.Add(new FinancialReportEntity
                        {
                            CCLIENTCODE = code.ClientCode,
                            CCLIENTNAME = Convert.ToString(clients.Where(client => client.OOWNCODE == code.ClientCode).FirstOrDefault().FIBSACCT),
                            ListLedger = listLedger.Where(Ledger => Ledger.ClientCode.Equals(code.ClientCode)).ToList(),
                        });
                });
            }
            #endregion
            return reportWithoutconfirm;
        }
        /// <summary>
        /// Builds the extra condition text for a statement query from segment, product, margin and
        /// firm options; the two table modes differ in the segment formats and in whether margin
        /// codes are added.
        /// </summary>
        public string getFilterString(FinanceFilterCriteria objFinanceFilterCriteria, string _ClientCode, bool IsLedgerTableUsed)
        {
            string retval = string.Empty;
            // Passed only into the segment formats, so the product, client and firm fragments are
            // the same whichever table is used.
            string tblName = A.QW.NN(67718);
            if (IsLedgerTableUsed)
            {
                if (objFinanceFilterCriteria.SegmentName.ToUpperInvariant() == A.QW.NN(66784))
                    retval += string.Format(A.QW.NN(67727), tblName);
                else if (objFinanceFilterCriteria.SegmentName.ToUpperInvariant() == A.QW.NN(66848))
                    retval += string.Format(A.QW.NN(67780), tblName);
            }
            else
            {
                if (objFinanceFilterCriteria.SegmentName.ToUpperInvariant() == A.QW.NN(66784))
                    retval += string.Format(A.QW.NN(67831), tblName);
                else if (objFinanceFilterCriteria.SegmentName.ToUpperInvariant() == A.QW.NN(66848))
                    retval += string.Format(A.QW.NN(67870), tblName);
            }
            // Both branches append the same product fragment, so the table mode makes no
            // difference to this step.
            if (IsLedgerTableUsed)
            {
                if (objFinanceFilterCriteria.ProductSelection == 1)
                    retval += string.Format(A.QW.NN(67907), objFinanceFilterCriteria.ProductCode);
            }
            else
            {
                if (objFinanceFilterCriteria.ProductSelection == 1)
                    retval += string.Format(A.QW.NN(67907), objFinanceFilterCriteria.ProductCode);
            }
            // With margin included, only the ledger-table mode adds a condition, and only when the
            // sub-account row has at least one non-empty code; otherwise no client condition is
            // added at all.
            if (objFinanceFilterCriteria.IncludeMargin == 1)
            {
                DataTable dtsubinfo = null;
                var getdetails = string.Format(A.QW.NN(67972), _ClientCode);
                dtsubinfo = new dalFinanceScreen(CurrUserObj).getClientSubInfo(6, 1, string.Empty, getdetails, string.Empty, string.Empty);
                if (dtsubinfo != null)
                {
                    if (IsLedgerTableUsed)
                    {
                        if (dtsubinfo.Rows.Count > 0)
                        {
                            if (!string.IsNullOrEmpty(Convert.ToString(dtsubinfo.Rows[0][A.QW.NN(68043)])) || !string.IsNullOrEmpty(Convert.ToString(dtsubinfo.Rows[0][A.QW.NN(68060)])))
                            {
                                // Both codes are trimmed before formatting; one of them may be
                                // empty when only the other is set.
                                retval += string.Format(A.QW.NN(68081), _ClientCode, Convert.ToString(dtsubinfo.Rows[0][A.QW.NN(68043)]).Trim(), Convert.ToString(dtsubinfo.Rows[0][A.QW.NN(68060)]).Trim());
                            }
                        }
                    }
                }
            }
            else
            {
                // Without margin, the same single-client fragment is added in both modes.
                if (IsLedgerTableUsed)
                    retval += string.Format(A.QW.NN(68241), _ClientCode);
                else
                    retval += string.Format(A.QW.NN(68241), _ClientCode);
            }
            // Lists every firm linked to the client: it starts with the A.QW.NN(68296) text, adds
            // one formatted entry per firm row, removes the last two characters and closes with
            // the A.QW.NN(68362) text.
            if (objFinanceFilterCriteria.IgnoreFirmNumber == 1)
            {
                var getdetails = new DataSet();
                // Only the first table is read; the null and row-count checks below guard the
                // Substring, which needs at least one formatted entry to cut back.
                getdetails = new dalFinanceScreen(CurrUserObj).getFirmNumbers(_ClientCode);
                DataTable dtfirmno = getdetails.Tables[0];
                {
                    if (dtfirmno != null)
                    {
                        if (dtfirmno.Rows.Count > 0)
                        {
                            string firmsnos = A.QW.NN(68296);
                            if (IsLedgerTableUsed)
                            {
                                for (int i = 0; i < dtfirmno.Rows.Count; i++)
                                {
                                    firmsnos += string.Format(A.QW.NN(68307), dtfirmno.Rows[i][A.QW.NN(7804)]);
                                }
                            }
                            else
                                for (int i = 0; i < dtfirmno.Rows.Count; i++)
                                {
                                    firmsnos += string.Format(A.QW.NN(68307), dtfirmno.Rows[i][A.QW.NN(7804)]);
                                }

                            firmsnos = firmsnos.Substring(0, firmsnos.Length - 2) + A.QW.NN(68362);
                            retval += firmsnos;
                        }
                    }
                }
            }
            return retval;
        }
        /// <summary>
        /// Writes statement XML files, each a DataSet of clients, ledger rows, segment rows, firm
        /// and setup tables linked by relations, and returns their paths; loOutData holds a zip of
        /// them only in the matching print mode.
        /// </summary>
        public List<string> GetFinancialReportName(FinanceFilterCriteria objFinanceFilterCriteria, FinancialGridFilter objFinanceGridCriteria, out clsZipFile loOutData)
        {
            try
            {
                string lcTempZipFolderPath = string.Format(A.QW.NN(68369), Guid.NewGuid());
                string newfilterstr = string.Empty;
                loOutData = new clsZipFile();
                List<DataSet> objReportSets = new List<DataSet>();
                List<string> files = new List<string>();
                List<DataTable> listLedger = new List<DataTable>();
                List<DataTable> listFinImage = new List<DataTable>();
                List<DataTable> listFinSegClient = new List<DataTable>();
                List<DataTable> firmDetails = new List<DataTable>();
                List<DataTable> setuparamDetails = new List<DataTable>();

                // All five lists are filled with nine empty entries so that the loop below can
                // assign to index i for every pass from 0 to 8.
                for (int i = 0; i <= 8; i++)
                {
                    objReportSets.Add(new DataSet());
                    listLedger.Add(new DataTable());
                    listFinImage.Add(new DataTable());
                    listFinSegClient.Add(new DataTable());
                    firmDetails.Add(new DataTable());
                    setuparamDetails.Add(new DataTable());
                }
                // Firm and setup tables are fetched once and copied into each pass, because a
                // DataTable can belong to only one DataSet and adding it to a second one throws.
                var firmTable = new bllLDClassLibrary(CurrUserObj).getFirmCreationMaster();

                var setupparamsTable = new bllLDClassLibrary(CurrUserObj).getsetupparameters(0, 1);

                var lcBranchFilter = new dalLDClassLibrary(CurrUserObj).BranchFilter();

                for (int i = 0; i <= 8; i++)
                {
                    DataTable tempDataTable = new DataTable();
                    DataTable tempFilter2 = new DataTable();
                    DataSet lodataset = new DataSet();
                    DataTable firmDataTable = new DataTable();
                    // Each pass covers a band of three letters starting at reportrownumber: pass 0
                    // gives 'A', 'B', 'C', pass 1 gives 'D', 'E', 'F', and pass 8 gives 'Y' and
                    // 'Z' with a different closing text, since no third letter follows.
                    int reportrownumber = i * 3;
                    string tempFilter1 = A.QW.NN(68414) + (char)(reportrownumber + 65) + A.QW.NN(7797);
                    tempFilter1 += A.QW.NN(68471) + (char)(reportrownumber + 66) + A.QW.NN(7797);
                    if (i != 8)
                        tempFilter1 += A.QW.NN(68471) + (char)(reportrownumber + 67) + A.QW.NN(68524);
                    else
                        tempFilter1 += A.QW.NN(68533);
                    // When not all accounts are selected, the letter band is dropped and the
                    // caller's trimmed strSub is used, so every pass runs the same query until one
                    // returns rows and the break further down ends the loop.
                    if (objFinanceFilterCriteria.EntireAccounts != 1)
                    {
                        tempFilter1 = objFinanceGridCriteria.strSub.Trim();
                        objFinanceGridCriteria.strSub = tempFilter1;
                    }
                    else
                    {
                        objFinanceGridCriteria.strSub = tempFilter1;
                    }

                    tempDataTable = new bllFinanceScreen(CurrUserObj).getClientprintinformation(objFinanceGridCriteria.strSub, objFinanceFilterCriteria.SortingBy == A.QW.NN(67619) ? 1 : 2, objFinanceFilterCriteria.StartDate,
                            objFinanceFilterCriteria.EndDate, objFinanceFilterCriteria.OnlyClient, objFinanceFilterCriteria.AngleSelectionClient, objFinanceGridCriteria.tnEconfirmFlag, objFinanceFilterCriteria.PrintWithoutTxn,
                            objFinanceFilterCriteria.nOnlyActiveClients);
                    // Passes whose client query returns no rows write no file and leave their list
                    // entries empty.
                    if (tempDataTable.Rows.Count > 0)
                    {
                        if (objFinanceFilterCriteria.EntireAccounts == 1)
                            objFinanceGridCriteria.strMain = string.Empty;
                        else
                        {

                            // For Collecting Client/scrip code
                            string tempMain = string.Empty;
                            // Same code-list construction as in getReportWithoutConfirm, but
                            // applied to every non-entire selection and appended to the caller's
                            // strMain.
                            foreach (DataRow dr in tempDataTable.Rows)
                                tempMain += string.Format(A.QW.NN(67642), Convert.ToString(dr[A.QW.NN(14575)]).Trim());
                            if (tempMain.Length > 0)
                                tempMain = string.Format(A.QW.NN(67693), tempMain.Remove(tempMain.Length - 2, 2));
                            objFinanceGridCriteria.strMain += tempMain;
                        }

                        // For entire accounts the main filter is rebuilt from scratch for each
                        // pass, combining fixed fragments with the firm number, the pass's band
                        // filter in strSub and the branch filter fetched once above.
                        if (objFinanceFilterCriteria.EntireAccounts == 1)
                        {
                            tempFilter1 = A.QW.NN(68739);
                            tempFilter1 += A.QW.NN(68790);
                            tempFilter1 += A.QW.NN(68839);
                            tempFilter1 += A.QW.NN(68914);
                            tempFilter1 += A.QW.NN(69003);
                            tempFilter1 += A.QW.NN(69106);
                            tempFilter1 += A.QW.NN(69189) + CurrUserObj.FirmNumber + A.QW.NN(48468);
                            tempFilter1 += objFinanceGridCriteria.strSub;
                            tempFilter1 += lcBranchFilter;
                            tempFilter1 += A.QW.NN(69248);
                            tempFilter1 += A.QW.NN(69369);
                            tempFilter1 += A.QW.NN(69482);
                            tempFilter1 += A.QW.NN(69589);
                            tempFilter1 += A.QW.NN(69688);
                            tempFilter1 += A.QW.NN(69789);
                            tempFilter1 += A.QW.NN(69894);
                            tempFilter1 += A.QW.NN(68362);
                            objFinanceGridCriteria.strMain = tempFilter1;
                        }
                        lodataset = new bllFinanceScreen(CurrUserObj).getFinstatementWindow(objFinanceGridCriteria.StartDate, objFinanceGridCriteria.EndDate, objFinanceGridCriteria.IgnoreFirmNumber,
                            objFinanceGridCriteria.AngleSelection, objFinanceGridCriteria.DataSessionID, objFinanceGridCriteria.strBackEnd, objFinanceGridCriteria.strDbFalias, objFinanceGridCriteria.strMain, A.QW.NN(2753),
                            objFinanceGridCriteria.IgnoreStartDate, objFinanceGridCriteria.IgnoreExchange, objFinanceGridCriteria.PerticularExchange, objFinanceGridCriteria.ExchangeName,
                         objFinanceGridCriteria.PerticularBranch, objFinanceGridCriteria.BranchCode, objFinanceGridCriteria.FirmCodes, objFinanceGridCriteria.tnEconfirmFlag, objFinanceFilterCriteria.PrintWithoutTxn, objFinanceGridCriteria.PreFinancialYear);

                        // The statement columns are renamed for the XML output; after this,
                        // FillFinancialGrid could no longer read the table, and the client-code
                        // column now carries the name used by the distinct check and by the first
                        // relation.
                        lodataset.Tables[0].Columns[A.QW.NN(69991)].ColumnName = A.QW.NN(15620);
                        lodataset.Tables[0].Columns[A.QW.NN(70010)].ColumnName = A.QW.NN(51323);
                        lodataset.Tables[0].Columns[A.QW.NN(70027)].ColumnName = A.QW.NN(70044);
                        lodataset.Tables[0].Columns[A.QW.NN(70059)].ColumnName = A.QW.NN(70076);
                        lodataset.Tables[0].Columns[A.QW.NN(70091)].ColumnName = A.QW.NN(70110);
                        lodataset.Tables[0].Columns[A.QW.NN(55004)].ColumnName = A.QW.NN(63832);
                        lodataset.Tables[0].Columns[A.QW.NN(8684)].ColumnName = A.QW.NN(7261);
                        lodataset.Tables[0].Columns[A.QW.NN(70127)].ColumnName = A.QW.NN(16670);
                        lodataset.Tables[0].Columns[A.QW.NN(70142)].ColumnName = A.QW.NN(70159);
                        lodataset.Tables[0].Columns[A.QW.NN(70174)].ColumnName = A.QW.NN(70189);
                        lodataset.Tables[0].Columns[A.QW.NN(50115)].ColumnName = A.QW.NN(7184);
                        lodataset.Tables[0].Columns[A.QW.NN(70202)].ColumnName = A.QW.NN(70221);
                        lodataset.Tables[0].Columns[A.QW.NN(14575)].ColumnName = A.QW.NN(7201);

                        // Taken after the renames so the ledger copy carries the new names.
                        tempFilter2 = lodataset.Tables[0].Copy();
                        // The client-code column gets the name used as the parent key by the
                        // primary key and both relations below.
                        tempDataTable.Columns[A.QW.NN(14575)].ColumnName = A.QW.NN(70238);
                        tempDataTable.Columns[A.QW.NN(14200)].ColumnName = A.QW.NN(70259);
                        tempDataTable.Columns[A.QW.NN(8374)].ColumnName = A.QW.NN(70280);
                        tempDataTable.Columns[A.QW.NN(70297)].ColumnName = A.QW.NN(70314);
                        tempDataTable.Columns[A.QW.NN(70331)].ColumnName = A.QW.NN(70348);
                        tempDataTable.Columns[A.QW.NN(70365)].ColumnName = A.QW.NN(70382);

                        listLedger[i] = tempDataTable.Copy();
                        listLedger[i].TableName = A.QW.NN(70399);

                        listFinImage[i] = tempFilter2.Copy();
                        listFinImage[i].TableName = A.QW.NN(70420);

                        firmDetails[i] = firmTable.Copy();
                        firmDetails[i].TableName = A.QW.NN(70433);

                        setuparamDetails[i] = setupparamsTable.Copy();
                        setuparamDetails[i].TableName = A.QW.NN(70468);
                        // With confirmation on, the segment activation query runs on the current
                        // strMain after one text substitution; otherwise an empty table built from
                        // ClientSegmentSC fills the third slot under the same table name.
                        if (Convert.ToInt16(objFinanceFilterCriteria.FinConfirmation) == 1)
                        {
                            tempFilter1 = string.Empty;
                            if (newfilterstr.Length > 0)
                                tempFilter1 = objFinanceGridCriteria.strMain.Replace(newfilterstr, A.QW.NN(2753));
                            else
                                tempFilter1 = objFinanceGridCriteria.strMain;

                            tempFilter1 = tempFilter1.Replace(A.QW.NN(70493), A.QW.NN(70524));
                            tempFilter2 = new bllFinanceScreen(CurrUserObj).getclientsegactivate(2, 0, A.QW.NN(2753), tempFilter1, A.QW.NN(2753),
                                A.QW.NN(3385), objFinanceFilterCriteria.StartDate, objFinanceFilterCriteria.EndDate, objFinanceFilterCriteria.tnParticularExchange,
                                objFinanceFilterCriteria.ExchangeName, objFinanceGridCriteria.tnEconfirmFlag, objFinanceFilterCriteria.PrintWithoutTxn,
                               objFinanceFilterCriteria.nOnlyActiveClients);
                            listFinSegClient[i] = tempFilter2.Copy();
                            listFinSegClient[i].TableName = A.QW.NN(70583);
                        }
                        else
                        {
                            var listSegClient = new List<ClientSegmentSC>();
                            var tableSegClient = XmlFileWriter.ListToDataTable(listSegClient);
                            listFinSegClient[i] = tableSegClient.Copy();
                            listFinSegClient[i].TableName = A.QW.NN(70583);
                        }

                        // Table order matters: the relations below use index 0 for clients, 1 for
                        // ledger rows and 2 for segment rows.
                        DataSet lodsFinOutStd = new DataSet();
                        lodsFinOutStd.Tables.Add(listLedger[i]);
                        lodsFinOutStd.Tables.Add(listFinImage[i]);
                        lodsFinOutStd.Tables.Add(listFinSegClient[i]);
                        lodsFinOutStd.Tables.Add(firmDetails[i]);
                        lodsFinOutStd.Tables.Add(setuparamDetails[i]);

                        // Ledger codes are made distinct so that each code is checked once for a
                        // matching client row; a code with no client row is passed to
                        // XmlFileWriter.FileWrite and the loop continues.
                        DataView lodv1 = new DataView(lodsFinOutStd.Tables[1]);
                        // Getting each client info only once
                        var result = lodv1.ToTable(true, A.QW.NN(7201));

                        var lodrows1 = result.AsEnumerable();
                        var lodrows2 = lodsFinOutStd.Tables[0].AsEnumerable();
                        foreach (var dataRow1 in lodrows1)
                        {
                            var headerRow = lodrows2.Where(myRow => myRow.Field<string>(A.QW.NN(70238)) == dataRow1.Field<string>(A.QW.NN(7201))).FirstOrDefault();
                            // Check that there is a child in the top table for the top row in the nested table
                            if (headerRow == null)
                            {
                                XmlFileWriter.FileWrite(A.QW.NN(70610), dataRow1.Field<string>(A.QW.NN(7201)));
                            }
                        }
                        //Added Primary key for In CLient level
                        lodsFinOutStd.Tables[A.QW.NN(70399)].PrimaryKey = new DataColumn[] { lodsFinOutStd.Tables[A.QW.NN(70399)].Columns[A.QW.NN(70238)] };

                        // Links each client row to its ledger rows through the renamed code
                        // columns.
                        var lchild1RowParentColumn = new DataRelation(A.QW.NN(70635), lodsFinOutStd.Tables[0].Columns[A.QW.NN(70238)],
                                        lodsFinOutStd.Tables[1].Columns[A.QW.NN(7201)]);
                        lodsFinOutStd.Relations.Add(lchild1RowParentColumn);

                        // Links each client row to its segment rows; the segment table must have
                        // the A.QW.NN(14575) column, including the empty table used when
                        // confirmation is off.
                        var lchild2RowParentColumn = new DataRelation(A.QW.NN(70666), lodsFinOutStd.Tables[0].Columns[A.QW.NN(70238)],
                                        lodsFinOutStd.Tables[2].Columns[A.QW.NN(14575)]);

                        lodsFinOutStd.Relations.Add(lchild2RowParentColumn);

                        // The name uses the band's first letter and a new Guid, so, for example,
                        // pass 0 gives a name with 'A' and repeated runs never overwrite each
                        // other's files in the base directory.
                        string strFile = string.Format(A.QW.NN(70699), (char)(reportrownumber + 65), Guid.NewGuid());
                        string FilePath = string.Format(A.QW.NN(70736), AppDomain.CurrentDomain.BaseDirectory, strFile);
                        // WriteSchema puts the schema into the file, so tables, keys and relations
                        // come back when the file is read into a DataSet.
                        lodsFinOutStd.WriteXml(FilePath, XmlWriteMode.WriteSchema);
                        files.Add(FilePath);
                        // For a non-entire selection a single file is enough, so the loop stops
                        // after the first pass that produced one.
                        if (objFinanceFilterCriteria.EntireAccounts != 1) break;
                    }
                }

                // In any other print mode loOutData stays the empty clsZipFile created at the
                // start, and only the file paths are returned.
                if (objFinanceFilterCriteria.PrintOUtMode == A.QW.NN(70767))
                {
                    loOutData = Compressor.createZip(bllBase.getFileName(), files.ToArray());
                }
                return files;

            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Collects the list-screen lookups and the debit and credit colour settings, returning the
        /// list collection without compressing it; its fourteen entries differ in order and content
        /// from getSelectionDetails.
        /// </summary>
        public List<ListContainer> getSelectionDetailsList(out string lcDrColorIndicator, out string lcCrColorIndicator)
        {
            DataTable _Temp = new DataTable();

            DataSet lodset = null;

            int tnAngleselection = 2;
            int tnDatasessionid = 0;
            string tcDbfalias = string.Empty;
            string OrderCriteria = string.Empty;
            string tcMainstring = string.Empty;
            string tcSubstring = string.Empty;
            tnAngleselection = 1;
            tcDbfalias = string.Empty;
            OrderCriteria = string.Empty;
            tcMainstring = string.Empty;
            tcSubstring = string.Empty;
            // Defaults hold unless the colour query returns a row; a returned blank value becomes
            // an empty string, not the default.
            lcDrColorIndicator = A.QW.NN(70796);
            lcCrColorIndicator = A.QW.NN(70811);
            // Colours come from the first two columns of the first row of a query built by
            // concatenating text around the firm number.
            var dtFetchLDClassColours = new dalLDClassLibrary(CurrUserObj).LD_DataTable(A.QW.NN(70826) + CurrUserObj.FirmNumber + A.QW.NN(14154));
            if (dtFetchLDClassColours != null && dtFetchLDClassColours.Rows.Count > 0)
            {
                lcDrColorIndicator = !string.IsNullOrWhiteSpace(dtFetchLDClassColours.Rows[0][0].ToString()) ? dtFetchLDClassColours.Rows[0][0].ToString() : "";
                lcCrColorIndicator = !string.IsNullOrWhiteSpace(dtFetchLDClassColours.Rows[0][1].ToString()) ? dtFetchLDClassColours.Rows[0][1].ToString() : "";
            }
            // These five lists are mapped from the empty _Temp created at the start of the method,
            // not from any query.
            var branchInformation = bllCommon.FillGetBranchMasterSC(_Temp);
            tnAngleselection = 2;
            var listFamilyMaster = bllCommon.FillGetFamilyMasterSC(_Temp);
            tnAngleselection = 2;
            var listSubFamilyMaster = bllCommon.FillGetSubfamilySC(_Temp);
            var listIntroducerDetails = bllCommon.FillGetIntroducerMasterSC(_Temp);
            var listDealerDetails = bllCommon.FillGetDealerMasterSC(_Temp);
            // tnAngleselection is 2 by this point, so the product and group queries here use 2,
            // whereas getSelectionDetails uses 1.
            _Temp = new dalLDClassLibrary(CurrUserObj).GetProductMaster(tnAngleselection, tnDatasessionid, A.QW.NN(20393), "", "");
            var productMaster = bllCommon.FillProductMaster(_Temp);
            _Temp = new dalLDClassLibrary(CurrUserObj).getGroupDetails(tnAngleselection, tnDatasessionid, tcMainstring, OrderCriteria, tcSubstring);
            var listGroup = FillGroupDetalis(_Temp);
            tnAngleselection = 2;
            _Temp = new dalLDClassLibrary(CurrUserObj).getExchangeparameter(1, 0, A.QW.NN(2753), A.QW.NN(2753), A.QW.NN(2753), A.QW.NN(3385), A.QW.NN(2753), A.QW.NN(2753));
            var listExchange = FillExchangemaster_1(_Temp);
            lodset = new dalLDClassLibrary(CurrUserObj).GetExchangeDetails(0, 2);
            // The second table is sorted through its DefaultView and ToTable() copies every row in
            // that order; it removes no duplicates.
            lodset.Tables[1].DefaultView.Sort = A.QW.NN(7261);
            var distbookTypeExch = lodset.Tables[1].DefaultView.ToTable();
            var lstResBooktype = bllCommon.FillBooktypeSC(distbookTypeExch);
            lodset = new dalFinanceScreen(CurrUserObj).getFirmWithoutCurrent();
            var firmComapnies = new bllBeneficiaryPOAStock(CurrUserObj).FillCompanies(lodset.Tables[0]);
            _Temp = new dalBeneficiaryPOAStocks(CurrUserObj).getCompanies();
            var firmBranches = new bllBeneficiaryPOAStock(CurrUserObj).FillCompanies(_Temp);
            // An empty list keeps the exchange-bank slot, so the later entries stay in their
            // positions.
            var exchangeBanks = new List<getClientlisttable>();
            DataTable dtfinancialyearlist = new dalLDClassLibrary(CurrUserObj).getFinancialyearlist(CurrUserObj.FirmNumber);
            var lstFinancialYr = bllCommon.FillGetFinancialyear(dtfinancialyearlist);
            var lstltEmailModelName = new List<tblld>();
            // Each flag is the A.QW.NN(3365) text only on an exact match with that setting's
            // value; a missing, blank or different value gives the A.QW.NN(3674) text.
            if (ConfigurationSettings.AppSettings[A.QW.NN(71024)] != null && !string.IsNullOrWhiteSpace(ConfigurationSettings.AppSettings[A.QW.NN(71024)])
                && Convert.ToString(ConfigurationSettings.AppSettings[A.QW.NN(71024)]) == A.QW.NN(3365))
            {
                lstltEmailModelName.Add(new tblld
                {
                    Str1 = A.QW.NN(3365)
                });
            }
            else
            {
                lstltEmailModelName.Add(new tblld
                {
                    Str1 = A.QW.NN(3674)
                });
            }
            // Str2 is set on the element added just above, so that element must be added first.
            if (ConfigurationSettings.AppSettings[A.QW.NN(71049)] != null && !string.IsNullOrWhiteSpace(ConfigurationSettings.AppSettings[A.QW.NN(71049)])
                && Convert.ToString(ConfigurationSettings.AppSettings[A.QW.NN(71049)]) == A.QW.NN(3365))
                lstltEmailModelName[0].Str2 = A.QW.NN(3365);
            else
                lstltEmailModelName[0].Str2 = A.QW.NN(3674);

            var lstresult = new List<ListContainer>();
            // Book types, financial years and the email flags take the last three positions, so
            // inserting an entry before them moves those lists.
            var lstFinal = new byte[][] { Compressor.ExeByte(branchInformation), Compressor.ExeByte(productMaster), Compressor.ExeByte(listExchange), Compressor.ExeByte(listGroup),
                    Compressor.ExeByte(listFamilyMaster), Compressor.ExeByte(listSubFamilyMaster), Compressor.ExeByte(firmComapnies), Compressor.ExeByte(firmBranches), Compressor.ExeByte(listIntroducerDetails),
                    Compressor.ExeByte(listDealerDetails),  Compressor.ExeByte(exchangeBanks),
                    Compressor.ExeByte(lstResBooktype), Compressor.ExeByte(lstFinancialYr), Compressor.ExeByte(lstltEmailModelName) };
            lstresult = Compressor.AddCollection(lstFinal);
            return lstresult;
        }
        #endregion
        #endregion
    }
}
