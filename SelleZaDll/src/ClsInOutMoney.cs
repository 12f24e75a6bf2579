/*
 * Computes a net debit-minus-credit amount per client account head for one transaction date and
 * returns it as a table shaped for a report. InOutMoney copies its inputs into fields and calls
 * the inherited LoginAndDataValidate. If that check fails, it returns null. Otherwise it builds
 * one SQL string, runs it through GetDataTable, checks the returned status text, and adds display
 * columns to the result. Every exit sets InOutMoneyError, which callers read when they get null.
 */
using System.Data;
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace SelleZaDll.Apex.SelleZa.Dll
{
    public sealed class ClsInOutMoney : ApexClass
    {
        /// <summary>
        /// Holds "Ok" on success, or the validation message, the query status text or the exception
        /// text on failure.
        /// </summary>
        public string InOutMoneyError;

        private DataTable resultTable;
        private string loginId;
        private string password;
        private string dataStringCode;
        private DateTime transactionDate;
        private string localOutputDirectory;
        private string exchangeCode;
        private bool entireExchange;

        public ClsInOutMoney()
        {
            this.resultTable = new DataTable();
        }
        public DataTable InOutMoney(string LoginId, string Password, string DataString, DateTime TransactionDate, string LocalOutPutDirectory, string CalledFrom, string BranchCode, bool EntireExchange, string ExchangeCode, bool ShowAllQty, string ComputerName, bool IncludeFuture)
        {
            this.loginId = LoginId;
            this.password = Password;
            ClsInOutMoney clsInOutMoney = this;
            string text = DataString;
            char[] separators = new char[1];
            separators[0] = '\x0015';
            // Takes the fourth field of DataString, split on U+0015, parses it with Val and rounds
            // it to an integer string. For example, "12.6" becomes "13", and "12.5" becomes "12"
            // because Math.Round rounds halves to even. This runs before the try block, so a
            // string with fewer than four fields throws to the caller.
            clsInOutMoney.dataStringCode = StringType.FromInteger((int)Math.Round(Conversion.Val(text.Split(separators)[3])));
            this.localOutputDirectory = LocalOutPutDirectory;
            this.transactionDate = TransactionDate;
            this.entireExchange = EntireExchange;
            this.exchangeCode = ExchangeCode;
            // A true result from LoginAndDataValidate means the request was rejected.
            if (this.LoginAndDataValidate(this.loginId, this.password, DataString, this.localOutputDirectory, CalledFrom, BranchCode, ComputerName))
            {
                this.InOutMoneyError = this.errorMessage;
                return null;
            }
            string scriptFile = string.Empty;
            // Doubles single quotes in the inherited appPath, which is then prefixed to the
            // Scrip_Mast table name.
            scriptFile = this.appPath.Replace("'", "''");
            try
            {
                string script = "";
                // Debit rows ('D' or 'd') add and all others subtract, so D 500 plus C 200 gives
                // 300. The date is formatted with the invariant culture both for Tran() and for
                // the Tran_Date filter.
                script = script + "Select 1 Fl,C.Account_Head,Sum(Case When D_C = 'D' Or D_C = 'd' Then Amount Else Amount * -1 End) Amount " + "From Tran('" + this.transactionDate.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture) + "')  T Inner join Client_Master C On T.Scripcode = C.Client_Code Where T.Trans Between '3100' And '3300' " + " And Save_Flag = 0 And Tran_Date = " + " '" + this.transactionDate.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture) + "'";
                script = script + " And T.Trans Not In (3170,3171,3270,3271,3290,3291)";
                script = script + " And T.Scripcode In (Select Scripcode From " + scriptFile + "Scrip_Mast Where Category = 5 )";
                // Filters on the inherited appNo for a whole exchange, otherwise on ExchangeCode.
                // Null becomes empty, and quotes are doubled.
                if (EntireExchange)
                    script = script + " And App_No = '" + (appNo ?? string.Empty).Replace("'", "''") + "'";
                else
                    script = script + " And Exchange = '" + (ExchangeCode ?? string.Empty).Replace("'", "''") + "'";
                script = script + " Group By C.Account_Head ";
                // Zero-sum account heads are dropped only when IncludeFuture is set.
                if (IncludeFuture)
                    script += " Having Sum(Amount) <> 0";
                // The union adds zero-amount rows with Fl = 2 for stock items that have no
                // 'Opening' 3190 entry. Fl separates them from the Fl = 1 sums. ShowAllQty removes
                // the Qty > 0 test.
                if (ShowAllQty)
                    script = script + " Union Select 2 Fl,Item_Name Account_Head, 0 Amount From Stock_Master Where Scripcode Not In ";
                else
                    script = script + " Union Select 2 Fl,Item_Name Account_Head, 0 Amount From Stock_Master Where Qty > 0 And Scripcode Not In ";
                script = script + " (Select Distinct Client_Code From Tran Where Trans = 3190 And Remarks = 'Opening' And " + openingFilter + ")";
                this.resultTable = new DataTable();
                string queryString = string.Empty;
                this.resultTable = this.GetDataTable(script, this.loginId, this.password, this.dataStringCode, ref queryString);
                // GetDataTable reports success through queryString starting with "Ok"; any other
                // text is passed back as the error.
                if (Operators.CompareString(queryString.Substring(0, 2), "Ok", false) != 0)
                {
                    this.InOutMoneyError = queryString;
                    return null;
                }
                // After these two moves, the order is Fl, Account_Head, Opening, Amount. Closing,
                // Description and Narration are appended after that. Nothing here fills the new
                // columns.
                DataColumn column1 = this.resultTable.Columns.Add("Opening", Type.GetType("System.Double"));
                this.resultTable.Columns["Opening"].SetOrdinal(this.resultTable.Columns["Account_Head"].Ordinal + 1);
                this.resultTable.Columns["Amount"].SetOrdinal(this.resultTable.Columns["Account_Head"].Ordinal + 2);
                DataColumn column2 = this.resultTable.Columns.Add("Closing", Type.GetType("System.Double"));
                DataColumn column3 = this.resultTable.Columns.Add("Description");
                DataColumn column4 = this.resultTable.Columns.Add("Narration");
                this.resultTable.Columns["Opening"].Caption = "";
                this.resultTable.Columns["Closing"].Caption = "Net Amt.";
                this.resultTable.Columns["Narration"].Caption = "Narration";
                this.resultTable.Columns["Description"].Caption = "";
                this.InOutMoneyError = "Ok";
                return this.resultTable;
            }
            catch (Exception ex)
            {
                // Records the exception in the Visual Basic Err state, builds the message from it,
                // then clears that state before returning null.
                ProjectData.SetProjectError(ex);
                Exception exception = ex;
                this.InOutMoneyError = "Error while executing InOutMoneyReport function." + exception.ToString();
                DataTable dataTable = null;
                ProjectData.ClearProjectError();
                return dataTable;
            }
        }
    }
}
