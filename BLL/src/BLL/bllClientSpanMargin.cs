/*
 * Serves the span margin screens and printouts. getClientSpanMargin and getSpanMarginDosFile both
 * read margin rows through dalClientSpanMargin and map them with FillClientSpanMargin, which falls
 * back to empty strings or zero for absent columns. getClientSpanClientList supplies the client
 * list for a filter and falls back to a single looked-up account when the list comes back empty;
 * getSettleDtls returns settlement numbers. The zip-returning methods pack their lists with
 * Compressor.Execute, except getSpanMarginDosFile, which prints a .rpt file through Ledger and
 * zips that file. The Dt variants return the DataTable unmapped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Model;
using DAL;
using static BLL.DosReports.QweryData.ClientWiseDetails.SpanMarginDOSPrint;

namespace BLL
{
    public class bllClientSpanMargin
    {
        /// <summary>
        /// modUser is a class, so this object is the caller's own instance. The temporary changes
        /// made in getClientSpanMargin are therefore visible outside this class until they are
        /// undone.
        /// </summary>
        modUser CurrUserObj = null;


        public bllClientSpanMargin(modUser vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        public clsZipFile getClientSpanMargin(DateTime Transactiondate, int Angleselection, string Clientfilter, string Scripfilter, string Mainstring, DateTime Previousdate, string tcPANNumber, string tcBranchCode, bool tlBrowsedata)
        {

            // When a PAN number is given, the query runs under tcBranchCode with an empty user
            // name and password. The original values are saved here and put back right after the
            // DAL call, so the swap lasts for that one query only.
            string _backupBranchId = string.Empty;
            string _backupUserName = "";
            string _backupPassword = "";
            if (!string.IsNullOrWhiteSpace(tcPANNumber))
            {
                _backupBranchId = CurrUserObj.BranchID;
                CurrUserObj.BranchID = tcBranchCode;
                _backupUserName = CurrUserObj.UserName;
                _backupPassword = CurrUserObj.Password;
                CurrUserObj.UserName = "";
                CurrUserObj.Password = "";
            }
            // The DAL object is built after the swap, so it is given the substituted branch and
            // the blanked credentials.
            DataTable dt = new dalClientSpanMargin(CurrUserObj).getClientSpanMargin(Transactiondate, Angleselection, Clientfilter, Scripfilter, Mainstring, Previousdate, tlBrowsedata);
            if (!string.IsNullOrWhiteSpace(tcPANNumber))
            {
                CurrUserObj.BranchID = _backupBranchId;
                CurrUserObj.UserName = _backupUserName;
                CurrUserObj.Password = _backupPassword;
            }
            return Compressor.Execute(FillClientSpanMargin(dt));
        }

        /// <summary>
        /// Maps each row to a ClientSpanMarginEntity, checking every column by name first, so a
        /// result that lacks a column yields an empty string or 0 for that field. Returns null, not
        /// an empty list, when dt is null. Column name lookup ignores case, so "cclientcode" and
        /// "cClientCode" name the same column. Only ClientCode keeps surrounding whitespace, via
        /// StringWithoutTrim, and getSpanMarginDosFile compares it with Equals against OOWNCODE, so
        /// that whitespace must match.
        /// </summary>
        public List<ClientSpanMarginEntity> FillClientSpanMargin(DataTable dt)
        {

            List<ClientSpanMarginEntity> objClientSpanMarginEntityList = null;
            if (dt != null)
                objClientSpanMarginEntityList = dt.Rows.Cast<DataRow>()
              .Select(row => new ClientSpanMarginEntity()
              {
                  ClientCode = dt.Columns.Contains("cclientcode") ? bllBase.StringWithoutTrim(row["cClientCode"]) : string.Empty,
                  ClientName = dt.Columns.Contains("account name") ? Convert.ToString(row["account name"]) : string.Empty,
                  ScripCode = dt.Columns.Contains("cscripcode") ? Convert.ToString(row["cscripcode"]) : string.Empty,
                  ScripName = dt.Columns.Contains("cScripname") ? Convert.ToString(row["cScripname"]) : string.Empty,
                  ExchangeName = dt.Columns.Contains("Cexchcode") ? Convert.ToString(row["Cexchcode"]) : string.Empty,
                  SpanMargin = dt.Columns.Contains("SpanMargin") ? Convert.ToDecimal(row["SpanMargin"]) : 0,
                  MVMMargin = dt.Columns.Contains("MVMMargin") ? Convert.ToDecimal(row["MVMMargin"]) : 0,
                  PrevSpan = dt.Columns.Contains("PrevSpan") ? Convert.ToDecimal(row["PrevSpan"]) : 0,
                  PrevMVM = dt.Columns.Contains("PrevMVM") ? Convert.ToDecimal(row["PrevMVM"]) : 0,
                  TotalMargin = dt.Columns.Contains("TotalMargin") ? Convert.ToDecimal(row["TotalMargin"]) : 0,
                  PrevTotal = dt.Columns.Contains("PrevTotal") ? Convert.ToDecimal(row["PrevTotal"]) : 0,
                  SpanDiff = dt.Columns.Contains("SpanDiff") ? Convert.ToDecimal(row["SpanDiff"]) : 0,
                  TotalDiff = dt.Columns.Contains("TotalDiff") ? Convert.ToDecimal(row["TotalDiff"]) : 0,
                  MVMDiff = dt.Columns.Contains("MVMDiff") ? Convert.ToDecimal(row["MVMDiff"]) : 0,

                  Cbranchname = dt.Columns.Contains("Cbranchname") ? bllBase.String(row["Cbranchname"]) : "",
                  Crocode = dt.Columns.Contains("Crocode") ? bllBase.String(row["Crocode"]) : "",
                  Croname = dt.Columns.Contains("Croname") ? bllBase.String(row["Croname"]) : "",
                  Czocode = dt.Columns.Contains("Czocode") ? bllBase.String(row["Czocode"]) : "",
                  Czoname = dt.Columns.Contains("Czoname") ? bllBase.String(row["Czoname"]) : "",
                  Cfamilyname = dt.Columns.Contains("Cfamilyname") ? bllBase.String(row["Cfamilyname"]) : "",
                  Csubfamilyname = dt.Columns.Contains("Csubfamilyname") ? bllBase.String(row["Csubfamilyname"]) : "",
                  Cdealername = dt.Columns.Contains("Cdealername") ? bllBase.String(row["Cdealername"]) : "",
                  Cteamleadername = dt.Columns.Contains("Cteamleadername") ? bllBase.String(row["Cteamleadername"]) : "",
                  Cintroducername = dt.Columns.Contains("Cintroducername") ? bllBase.String(row["Cintroducername"]) : "",
                  Crelationshipname = dt.Columns.Contains("Crelationshipname") ? bllBase.String(row["Crelationshipname"]) : "",
                  Cnationalheadcode = dt.Columns.Contains("Cnationalheadcode") ? bllBase.String(row["Cnationalheadcode"]) : "",
                  Cnationalheadname = dt.Columns.Contains("Cnationalheadname") ? bllBase.String(row["Cnationalheadname"]) : "",
                  Cregionalheadcode = dt.Columns.Contains("Cregionalheadcode") ? bllBase.String(row["Cregionalheadcode"]) : "",
                  Cregionalheadname = dt.Columns.Contains("Cregionalheadname") ? bllBase.String(row["Cregionalheadname"]) : "",
                  Cregionalmanagercode = dt.Columns.Contains("Cregionalmanagercode") ? bllBase.String(row["Cregionalmanagercode"]) : "",
                  Cregionalmanagername = dt.Columns.Contains("Cregionalmanagername") ? bllBase.String(row["Cregionalmanagername"]) : "",
                  Careamanagercode = dt.Columns.Contains("Careamanagercode") ? bllBase.String(row["Careamanagercode"]) : "",
                  Careamanagername = dt.Columns.Contains("Careamanagername") ? bllBase.String(row["Careamanagername"]) : "",
                  Cbranchmanagercode = dt.Columns.Contains("Cbranchmanagercode") ? bllBase.String(row["Cbranchmanagercode"]) : "",
                  Cbranchmanagername = dt.Columns.Contains("Cbranchmanagername") ? bllBase.String(row["Cbranchmanagername"]) : "",
                  Cclusterheadcode = dt.Columns.Contains("Cclusterheadcode") ? bllBase.String(row["Cclusterheadcode"]) : "",
                  Cclusterheadname = dt.Columns.Contains("Cclusterheadname") ? bllBase.String(row["Cclusterheadname"]) : "",
                  Cteammanagercode = dt.Columns.Contains("Cteammanagercode") ? bllBase.String(row["Cteammanagercode"]) : "",
                  Cteammanagername = dt.Columns.Contains("Cteammanagername") ? bllBase.String(row["Cteammanagername"]) : "",
                  TermCode = dt.Columns.Contains("TermCode") ? bllBase.String(row["TermCode"]) : "",
                  Family = dt.Columns.Contains("Family") ? bllBase.String(row["Family"]) : "",
                  BrCode = dt.Columns.Contains("BrCode") ? bllBase.String(row["brCode"]) : "",
                  SubFamily = dt.Columns.Contains("SubFamily") ? bllBase.String(row["SubFamily"]) : "",
                  DealerCode = dt.Columns.Contains("DealerCode") ? bllBase.String(row["DealerCode"]) : "",
                  TeamLeader = dt.Columns.Contains("TeamLeader") ? bllBase.String(row["TeamLeader"]) : "",
                  IntroCode = dt.Columns.Contains("IntroCode") ? bllBase.String(row["IntroCode"]) : "",
                  RelationCode = dt.Columns.Contains("RelationCode") ? bllBase.String(row["RelationCode"]) : "",
                  SubCode = dt.Columns.Contains("SubCode") ? bllBase.String(row["SubCode"]) : ""

              }).ToList();
            return objClientSpanMarginEntityList;
        }

        /// <summary>
        /// Returns the clients for a filter. When the DAL finds no rows, the leftover filter text
        /// is treated as one account code and looked up directly, except for index and stock
        /// futures.
        /// </summary>
        public clsZipFile getClientSpanClientList(int _Angleselection, string _MainString, string _ClientCode, string _ScripCode, string tcExchange, string tcOptiontype, bool _CheckLedgerBalance = false)
        {
            List<ClientEntity> objClientEntityList = new List<ClientEntity>();
            DataTable dt = new dalClientSpanMargin(CurrUserObj).getClientList(_Angleselection, _MainString, _ClientCode, _ScripCode);
            // Removes the ledger-balance condition from either position in the filter. Both
            // "ftables.miblbalsegment1=0 and X" and "X and ftables.miblbalsegment1=0" reduce to
            // "X".
            string _strMinLedger = _MainString.Replace(" and ftables.miblbalsegment1=0", "");

            _strMinLedger = _strMinLedger.Replace("ftables.miblbalsegment1=0 and ", "");
            // The fallback needs all three conditions: a non-blank remainder, a null or empty
            // client table, and an option type other than "INDEX FUTURE" or "STOCK FUTURE".
            // Otherwise the table is mapped as usual, even when it is empty.
            if (!string.IsNullOrWhiteSpace(_strMinLedger) && (dt == null || dt.Rows.Count == 0) && (tcOptiontype != "INDEX FUTURE" && tcOptiontype != "STOCK FUTURE"))
            {
                string _FIBSACCT = string.Empty;
                string _BRCODE = string.Empty;

                // getPanNo returns the account name and branch code through its out parameters.
                // The result is a one-entry list whose OOWNCODE is the remainder string itself.
                string _PANNumber = new dalReceiptRequest(CurrUserObj).getPanNo(_strMinLedger, out _FIBSACCT, out _BRCODE, _Angleselection);
                objClientEntityList.Add(new ClientEntity { PANNumber = _PANNumber, OOWNCODE = _strMinLedger, FIBSACCT = _FIBSACCT, BRCODE = _BRCODE });


            }
            else
            {
                // Rows are mapped here by bllCashSegmentCumulative.FillAccounts, while
                // getSpanMarginDosFile maps the same DAL call with
                // bllNotionalProfitLossDer.FillAccounts.
                objClientEntityList = new bllCashSegmentCumulative(CurrUserObj).FillAccounts(dt);
            }

            return Compressor.Execute(objClientEntityList);
        }


        /// <summary>
        /// This Method is for Span Margin Form Zip
        /// </summary>
        public clsZipFile getSpanMarginDosFile(string ClientCode, ClientSpanMarginCriteria objClientSpanMarginCriteria)
        {

            Ledger objLedger = null;

            List<ClientSpanMarginEntity> objClientSpanMarginEntityList = new List<ClientSpanMarginEntity>();
            List<ClientEntity> lstClientEntity = new List<ClientEntity>();
            dalClientSpanMargin objClientSpanMargin = new dalClientSpanMargin(CurrUserObj);
            DataTable dt = new DataTable();
            string strClientCode = string.Empty;
            string strScripCode = string.Empty;
            // The angle selection is 1 for the client form and 2 otherwise. The ClientCode
            // argument becomes either the client filter or the scrip filter, depending on the form
            // type; for any other form type both filters stay empty.
            int _angleSelection = (objClientSpanMarginCriteria.FormType == FormTypeName.ClientSpanMargin) ? 1 : 2;
            if (objClientSpanMarginCriteria.FormType == FormTypeName.ClientSpanMargin)
                strClientCode = ClientCode;
            else if (objClientSpanMarginCriteria.FormType == FormTypeName.ScripWiseSpanMargin)
                strScripCode = ClientCode;


            // The margin query gets an empty main string and DateTime.Now as its previous date. No
            // PAN-based branch swap is applied on this path.
            dt = objClientSpanMargin.getClientSpanMargin(objClientSpanMarginCriteria.TransactionDate,
                _angleSelection, strClientCode, strScripCode, String.Empty, DateTime.Now, objClientSpanMarginCriteria.tlBrowsedata);
            objClientSpanMarginEntityList = FillClientSpanMargin(dt);

            // The client list uses the criteria's own ClientAngleSelection rather than the angle
            // computed above, with the same client and scrip filters.
            dt = objClientSpanMargin.getClientList(objClientSpanMarginCriteria.ClientAngleSelection, string.Empty, strClientCode, strScripCode);
            lstClientEntity = new bllNotionalProfitLossDer(CurrUserObj).FillAccounts(dt);

            // For the client form, each margin row takes its name, branch code and term code from
            // the client list. First throws InvalidOperationException when a row's ClientCode has
            // no exactly equal OOWNCODE, so every margin row's client must appear in that list.
            if (objClientSpanMarginCriteria.FormType == FormTypeName.ClientSpanMargin)
                objClientSpanMarginEntityList.ForEach(cls =>
                 {
                     var LstCl = lstClientEntity.Where(cl => cl.OOWNCODE.Equals(cls.ClientCode)).First();
                     cls.ClientName = LstCl.FIBSACCT;
                     cls.BrCode = LstCl.BRCODE;
                     cls.TermCode = LstCl.CTERMCODE;
                 });


            // All Ledger settings are assigned before printing. The report file name is FileName
            // plus ".rpt", and that same path is zipped at the end.
            objLedger = new Ledger(CurrUserObj);
            objLedger.tcOutputfile = objClientSpanMarginCriteria.FileName + ".rpt";
            objLedger.tnTotcopies = objClientSpanMarginCriteria.NoOfCopies;
            objLedger.gcFinancialyear = CurrUserObj.FinancialYear;
            objLedger.gcFirmname = CurrUserObj.CompanyName;
            // Any report type other than "NSDL", including null, becomes "CDSL".
            objLedger.tcReportselect = (objClientSpanMarginCriteria.ReportType == "NSDL")
                ? objClientSpanMarginCriteria.ReportType : "CDSL";

            // For a form type other than these two, no print call is made.
            if (objClientSpanMarginCriteria.FormType == FormTypeName.ClientSpanMargin)
                objLedger.PrintBodyByClient(objClientSpanMarginEntityList, objClientSpanMarginCriteria, ClientCode);
            else if (objClientSpanMarginCriteria.FormType == FormTypeName.ScripWiseSpanMargin)
                objLedger.PrintBodyByScrip(objClientSpanMarginEntityList, objClientSpanMarginCriteria, ClientCode);


            return ServerZip.fnZipData(objLedger.tcOutputfile);


        }

        /// <summary>
        /// Returns the unmapped DAL table, without the PAN-based branch and credential swap done by
        /// getClientSpanMargin.
        /// </summary>
        public DataTable getClientSpanMarginDt(DateTime Transactiondate, int Angleselection, string Clientfilter, string Scripfilter, string Mainstring, DateTime Previousdate, bool tlBrowsedata)
        {
            return new dalClientSpanMargin(CurrUserObj).getClientSpanMargin(Transactiondate, Angleselection, Clientfilter, Scripfilter, Mainstring, Previousdate, tlBrowsedata);
        }

        /// <summary>
        /// Returns the client table as is, without the empty-result fallback or the account mapping
        /// of getClientSpanClientList.
        /// </summary>
        public DataTable getClientSpanClientListDt(int _Angleselection, string _MainString, string _ClientCode, string _ScripCode)
        {
            return new dalClientSpanMargin(CurrUserObj).getClientList(_Angleselection, _MainString, _ClientCode, _ScripCode);
        }

        public clsZipFile getSettleDtls(string tcExchange, DateTime tdTransactionDate)
        {
            DataTable dt = new DataTable();
            dt = new dalClientSpanMargin(CurrUserObj).getSettleDtls(tcExchange, tdTransactionDate);            
            return Compressor.Execute(FillSettleNo(dt));
        }
        /// <summary>
        /// Each row yields one SettleDtsSC. A result without a "settlement" column gives 0 for
        /// every row instead of throwing.
        /// </summary>
        private static List<SettleDtsSC> FillSettleNo(DataTable DN)
        {
            List<SettleDtsSC> ObjSettleNoList = null;
            ObjSettleNoList = DN.Rows.Cast<DataRow>().Select(row => new SettleDtsSC()
            {
                Settlement = DN.Columns.Contains("settlement") ? bllBase.Int32(row["settlement"]) : 0,
            }).ToList();
            return ObjSettleNoList;

        }
    }
}
