namespace FenraTo.MainReportProxy {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class MainReportServiceClient : System.ServiceModel.ClientBase<MainReportService>, MainReportService {
        
        public event System.EventHandler<getAccountsCompletedEventArgs> getAccountsCompleted;
        
        public event System.EventHandler<getAccountsAccCriteriaCompletedEventArgs> getAccountsAccCriteriaCompleted;
        
        public event System.EventHandler<getFinanceGridCompletedEventArgs> getFinanceGridCompleted;
        
        public event System.EventHandler<getFinancialStatementGridCompletedEventArgs> getFinancialStatementGridCompleted;
        
        public event System.EventHandler<getClientSubInfoCompletedEventArgs> getClientSubInfoCompleted;
        
        public event System.EventHandler<getFirmNumbersAccCodeCompletedEventArgs> getFirmNumbersAccCodeCompleted;
        
        public event System.EventHandler<getFinalSumAccCriteriaCompletedEventArgs> getFinalSumAccCriteriaCompleted;
        
        public event System.EventHandler<getFirmWithoutCurrentCompletedEventArgs> getFirmWithoutCurrentCompleted;
        
        public event System.EventHandler<getClientlisttableCompletedEventArgs> getClientlisttableCompleted;
        
        public event System.EventHandler<getClientListDOSCompletedEventArgs> getClientListDOSCompleted;
        
        public event System.EventHandler<getDOSFinConfirmCompletedEventArgs> getDOSFinConfirmCompleted;
        
        public event System.EventHandler<getOpeningBalanceCompletedEventArgs> getOpeningBalanceCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SendEmailCompleted;
        
        public event System.EventHandler<GetFinancialReportNameCompletedEventArgs> GetFinancialReportNameCompleted;
        
        public event System.EventHandler<getTransactionDetailsCompletedEventArgs> getTransactionDetailsCompleted;
        
        public event System.EventHandler<getSaudaregisterRefreshCompletedEventArgs> getSaudaregisterRefreshCompleted;
        
        public event System.EventHandler<getDematregisterCompletedEventArgs> getDematregisterCompleted;
        
        public event System.EventHandler<getBrokerageCompletedEventArgs> getBrokerageCompleted;
        
        public event System.EventHandler<getDosSaudaregisterCompletedEventArgs> getDosSaudaregisterCompleted;
        
        public event System.EventHandler<getProfileSettingDetailsCompletedEventArgs> getProfileSettingDetailsCompleted;
        
        public event System.EventHandler<UpdateProfileSettingDetailsCompletedEventArgs> UpdateProfileSettingDetailsCompleted;
        
        public event System.EventHandler<getDematRequestRegisterCompletedEventArgs> getDematRequestRegisterCompleted;
        
        public event System.EventHandler<getChatMessageDetailsCompletedEventArgs> getChatMessageDetailsCompleted;
        
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetSelectionDetailsForPrint(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetSelectionDetailsForPrint(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetSelectionDetailsForPrint(System.IAsyncResult result) {
            return base.Channel.EndgetSelectionDetailsForPrint(result);
        }
        
        private System.IAsyncResult OnBegingetSelectionDetailsForPrint(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BegingetSelectionDetailsForPrint(callback, asyncState);
        }
        
        private object[] OnEndgetSelectionDetailsForPrint(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetSelectionDetailsForPrint(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetSelectionDetailsForPrintCompleted(object state) {
            if ((this.getSelectionDetailsForPrintCompleted != null)) {
                System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.getSelectionDetailsForPrintCompleted(this, new getSelectionDetailsForPrintCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getSelectionDetailsForPrintAsync() {
            this.getSelectionDetailsForPrintAsync(null);
        }
        
        public void getSelectionDetailsForPrintAsync(object userState) {
            if ((this.onBegingetSelectionDetailsForPrintDelegate == null)) {
                this.onBegingetSelectionDetailsForPrintDelegate = new System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate(this.OnBegingetSelectionDetailsForPrint);
            }
            if ((this.onEndgetSelectionDetailsForPrintDelegate == null)) {
                this.onEndgetSelectionDetailsForPrintDelegate = new System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate(this.OnEndgetSelectionDetailsForPrint);
            }
            if ((this.ongetSelectionDetailsForPrintCompletedDelegate == null)) {
                this.ongetSelectionDetailsForPrintCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetSelectionDetailsForPrintCompleted);
            }
            base.InvokeAsync(this.onBegingetSelectionDetailsForPrintDelegate, null, this.onEndgetSelectionDetailsForPrintDelegate, this.ongetSelectionDetailsForPrintCompletedDelegate, userState);
        }
        
        public Model.clsZipFile getAccounts() {
            return base.Channel.getAccounts();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetAccounts(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetAccounts(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetAccounts(System.IAsyncResult result) {
            return base.Channel.EndgetAccounts(result);
        }
        
        private System.IAsyncResult OnBegingetAccounts(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BegingetAccounts(callback, asyncState);
        }
        
        private object[] OnEndgetAccounts(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetAccounts(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetAccountsCompleted(object state) {
            if ((this.getAccountsCompleted != null)) {
                System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.getAccountsCompleted(this, new getAccountsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getAccountsAsync() {
            this.getAccountsAsync(null);
        }
        
        public void getAccountsAsync(object userState) {
            if ((this.onBegingetAccountsDelegate == null)) {
                this.onBegingetAccountsDelegate = new System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate(this.OnBegingetAccounts);
            }
            if ((this.onEndgetAccountsDelegate == null)) {
                this.onEndgetAccountsDelegate = new System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate(this.OnEndgetAccounts);
            }
            if ((this.ongetAccountsCompletedDelegate == null)) {
                this.ongetAccountsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetAccountsCompleted);
            }
            base.InvokeAsync(this.onBegingetAccountsDelegate, null, this.onEndgetAccountsDelegate, this.ongetAccountsCompletedDelegate, userState);
        }
        
        public Model.clsZipFile getAccountsAccCriteria(string strQuery) {
            return base.Channel.getAccountsAccCriteria(strQuery);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetAccountsAccCriteria(string strQuery, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetAccountsAccCriteria(strQuery, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetAccountsAccCriteria(System.IAsyncResult result) {
            return base.Channel.EndgetAccountsAccCriteria(result);
        }
        
        private System.IAsyncResult OnBegingetAccountsAccCriteria(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string strQuery = ((string)(inValues[0]));
            return this.BegingetAccountsAccCriteria(strQuery, callback, asyncState);
        }
        
        private object[] OnEndgetAccountsAccCriteria(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetAccountsAccCriteria(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetAccountsAccCriteriaCompleted(object state) {
            if ((this.getAccountsAccCriteriaCompleted != null)) {
                System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.getAccountsAccCriteriaCompleted(this, new getAccountsAccCriteriaCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getAccountsAccCriteriaAsync(string strQuery) {
            this.getAccountsAccCriteriaAsync(strQuery, null);
        }
        
        public void getAccountsAccCriteriaAsync(string strQuery, object userState) {
            if ((this.onBegingetAccountsAccCriteriaDelegate == null)) {
                this.onBegingetAccountsAccCriteriaDelegate = new System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate(this.OnBegingetAccountsAccCriteria);
            }
            if ((this.onEndgetAccountsAccCriteriaDelegate == null)) {
                this.onEndgetAccountsAccCriteriaDelegate = new System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate(this.OnEndgetAccountsAccCriteria);
            }
            if ((this.ongetAccountsAccCriteriaCompletedDelegate == null)) {
                this.ongetAccountsAccCriteriaCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetAccountsAccCriteriaCompleted);
            }
            base.InvokeAsync(this.onBegingetAccountsAccCriteriaDelegate, new object[] {
                        strQuery}, this.onEndgetAccountsAccCriteriaDelegate, this.ongetAccountsAccCriteriaCompletedDelegate, userState);
        }
        
        public Model.clsZipFile getFinanceGrid(Model.FinanceFilterCriteria objFinanceFilterCriteria, Model.FinancialGridFilter objFinancialGridFilter, bool IsLedgerTableUsed) {
            return base.Channel.getFinanceGrid(objFinanceFilterCriteria, objFinancialGridFilter, IsLedgerTableUsed);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetFinanceGrid(Model.FinanceFilterCriteria objFinanceFilterCriteria, Model.FinancialGridFilter objFinancialGridFilter, bool IsLedgerTableUsed, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetFinanceGrid(objFinanceFilterCriteria, objFinancialGridFilter, IsLedgerTableUsed, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetFinanceGrid(System.IAsyncResult result) {
            return base.Channel.EndgetFinanceGrid(result);
        }
        
        private System.IAsyncResult OnBegingetFinanceGrid(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Model.FinanceFilterCriteria objFinanceFilterCriteria = ((Model.FinanceFilterCriteria)(inValues[0]));
            Model.FinancialGridFilter objFinancialGridFilter = ((Model.FinancialGridFilter)(inValues[1]));
            bool IsLedgerTableUsed = ((bool)(inValues[2]));
            return this.BegingetFinanceGrid(objFinanceFilterCriteria, objFinancialGridFilter, IsLedgerTableUsed, callback, asyncState);
        }
        
        private object[] OnEndgetFinanceGrid(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetFinanceGrid(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetFinanceGridCompleted(object state) {
            if ((this.getFinanceGridCompleted != null)) {
                System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.getFinanceGridCompleted(this, new getFinanceGridCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getFinanceGridAsync(Model.FinanceFilterCriteria objFinanceFilterCriteria, Model.FinancialGridFilter objFinancialGridFilter, bool IsLedgerTableUsed) {
            this.getFinanceGridAsync(objFinanceFilterCriteria, objFinancialGridFilter, IsLedgerTableUsed, null);
        }
        
        public void getFinanceGridAsync(Model.FinanceFilterCriteria objFinanceFilterCriteria, Model.FinancialGridFilter objFinancialGridFilter, bool IsLedgerTableUsed, object userState) {
            if ((this.onBegingetFinanceGridDelegate == null)) {
                this.onBegingetFinanceGridDelegate = new System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate(this.OnBegingetFinanceGrid);
            }
            if ((this.onEndgetFinanceGridDelegate == null)) {
                this.onEndgetFinanceGridDelegate = new System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate(this.OnEndgetFinanceGrid);
            }
            if ((this.ongetFinanceGridCompletedDelegate == null)) {
                this.ongetFinanceGridCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetFinanceGridCompleted);
            }
            base.InvokeAsync(this.onBegingetFinanceGridDelegate, new object[] {
                        objFinanceFilterCriteria,
                        objFinancialGridFilter,
                        IsLedgerTableUsed}, this.onEndgetFinanceGridDelegate, this.ongetFinanceGridCompletedDelegate, userState);
        }
        
        public Model.clsZipFile getFinancialStatementGrid(System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, int tnIgnorestartdate, int tnIgnoreExchange, int tnParticularexchange, string tcExchangecode, int tnParticularbranch, string tcBranchcode, string tcFirmFilter, int tnEconfirmFlag, int tnPrintacctwithouttran, string tcPreFinYear) {
            return base.Channel.getFinancialStatementGrid(tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias, tcMainstring, tcSubstring, tnIgnorestartdate, tnIgnoreExchange, tnParticularexchange, tcExchangecode, tnParticularbranch, tcBranchcode, tcFirmFilter, tnEconfirmFlag, tnPrintacctwithouttran, tcPreFinYear);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetFinancialStatementGrid(System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, int tnIgnorestartdate, int tnIgnoreExchange, int tnParticularexchange, string tcExchangecode, int tnParticularbranch, string tcBranchcode, string tcFirmFilter, int tnEconfirmFlag, int tnPrintacctwithouttran, string tcPreFinYear, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetFinancialStatementGrid(tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias, tcMainstring, tcSubstring, tnIgnorestartdate, tnIgnoreExchange, tnParticularexchange, tcExchangecode, tnParticularbranch, tcBranchcode, tcFirmFilter, tnEconfirmFlag, tnPrintacctwithouttran, tcPreFinYear, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetFinancialStatementGrid(System.IAsyncResult result) {
            return base.Channel.EndgetFinancialStatementGrid(result);
        }
        
        private System.IAsyncResult OnBegingetFinancialStatementGrid(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.DateTime tdStartdate = ((System.DateTime)(inValues[0]));
            System.DateTime tdEnddate = ((System.DateTime)(inValues[1]));
            int tnIgnorefirmnumber = ((int)(inValues[2]));
            int tnAngleselection = ((int)(inValues[3]));
            int tnDatasessionid = ((int)(inValues[4]));
            string tcBackend = ((string)(inValues[5]));
            string tcDbfalias = ((string)(inValues[6]));
            string tcMainstring = ((string)(inValues[7]));
            string tcSubstring = ((string)(inValues[8]));
            int tnIgnorestartdate = ((int)(inValues[9]));
            int tnIgnoreExchange = ((int)(inValues[10]));
            int tnParticularexchange = ((int)(inValues[11]));
            string tcExchangecode = ((string)(inValues[12]));
            int tnParticularbranch = ((int)(inValues[13]));
            string tcBranchcode = ((string)(inValues[14]));
            string tcFirmFilter = ((string)(inValues[15]));
            int tnEconfirmFlag = ((int)(inValues[16]));
            int tnPrintacctwithouttran = ((int)(inValues[17]));
            string tcPreFinYear = ((string)(inValues[18]));
            return this.BegingetFinancialStatementGrid(tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias, tcMainstring, tcSubstring, tnIgnorestartdate, tnIgnoreExchange, tnParticularexchange, tcExchangecode, tnParticularbranch, tcBranchcode, tcFirmFilter, tnEconfirmFlag, tnPrintacctwithouttran, tcPreFinYear, callback, asyncState);
        }
        
        private object[] OnEndgetFinancialStatementGrid(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetFinancialStatementGrid(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetFinancialStatementGridCompleted(object state) {
            if ((this.getFinancialStatementGridCompleted != null)) {
                System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.getFinancialStatementGridCompleted(this, new getFinancialStatementGridCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getFinancialStatementGridAsync(System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, int tnIgnorestartdate, int tnIgnoreExchange, int tnParticularexchange, string tcExchangecode, int tnParticularbranch, string tcBranchcode, string tcFirmFilter, int tnEconfirmFlag, int tnPrintacctwithouttran, string tcPreFinYear) {
            this.getFinancialStatementGridAsync(tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias, tcMainstring, tcSubstring, tnIgnorestartdate, tnIgnoreExchange, tnParticularexchange, tcExchangecode, tnParticularbranch, tcBranchcode, tcFirmFilter, tnEconfirmFlag, tnPrintacctwithouttran, tcPreFinYear, null);
        }
        
        public void getFinancialStatementGridAsync(System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, int tnIgnorestartdate, int tnIgnoreExchange, int tnParticularexchange, string tcExchangecode, int tnParticularbranch, string tcBranchcode, string tcFirmFilter, int tnEconfirmFlag, int tnPrintacctwithouttran, string tcPreFinYear, object userState) {
            if ((this.onBegingetFinancialStatementGridDelegate == null)) {
                this.onBegingetFinancialStatementGridDelegate = new System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate(this.OnBegingetFinancialStatementGrid);
            }
            if ((this.onEndgetFinancialStatementGridDelegate == null)) {
                this.onEndgetFinancialStatementGridDelegate = new System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate(this.OnEndgetFinancialStatementGrid);
            }
            if ((this.ongetFinancialStatementGridCompletedDelegate == null)) {
                this.ongetFinancialStatementGridCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetFinancialStatementGridCompleted);
            }
            base.InvokeAsync(this.onBegingetFinancialStatementGridDelegate, new object[] {
                        tdStartdate,
                        tdEnddate,
                        tnIgnorefirmnumber,
                        tnAngleselection,
                        tnDatasessionid,
                        tcBackend,
                        tcDbfalias,
                        tcMainstring,
                        tcSubstring,
                        tnIgnorestartdate,
                        tnIgnoreExchange,
                        tnParticularexchange,
                        tcExchangecode,
                        tnParticularbranch,
                        tcBranchcode,
                        tcFirmFilter,
                        tnEconfirmFlag,
                        tnPrintacctwithouttran,
                        tcPreFinYear}, this.onEndgetFinancialStatementGridDelegate, this.ongetFinancialStatementGridCompletedDelegate, userState);
        }
        
        public Model.clsZipFile getClientSubInfo(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring, string tcBackend) {
            return base.Channel.getClientSubInfo(tnAngleselection, tnDatasessionid, tcDbfalias, tcMainstring, tcSubstring, tcBackend);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetClientSubInfo(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring, string tcBackend, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetClientSubInfo(tnAngleselection, tnDatasessionid, tcDbfalias, tcMainstring, tcSubstring, tcBackend, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetClientSubInfo(System.IAsyncResult result) {
            return base.Channel.EndgetClientSubInfo(result);
        }
        
        private System.IAsyncResult OnBegingetClientSubInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int tnAngleselection = ((int)(inValues[0]));
            int tnDatasessionid = ((int)(inValues[1]));
            string tcDbfalias = ((string)(inValues[2]));
            string tcMainstring = ((string)(inValues[3]));
            string tcSubstring = ((string)(inValues[4]));
            string tcBackend = ((string)(inValues[5]));
            return this.BegingetClientSubInfo(tnAngleselection, tnDatasessionid, tcDbfalias, tcMainstring, tcSubstring, tcBackend, callback, asyncState);
        }
        
        private object[] OnEndgetClientSubInfo(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetClientSubInfo(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetClientSubInfoCompleted(object state) {
            if ((this.getClientSubInfoCompleted != null)) {
                System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.getClientSubInfoCompleted(this, new getClientSubInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getClientSubInfoAsync(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring, string tcBackend) {
            this.getClientSubInfoAsync(tnAngleselection, tnDatasessionid, tcDbfalias, tcMainstring, tcSubstring, tcBackend, null);
        }
        
        public void getClientSubInfoAsync(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring, string tcBackend, object userState) {
            if ((this.onBegingetClientSubInfoDelegate == null)) {
                this.onBegingetClientSubInfoDelegate = new System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate(this.OnBegingetClientSubInfo);
            }
            if ((this.onEndgetClientSubInfoDelegate == null)) {
                this.onEndgetClientSubInfoDelegate = new System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate(this.OnEndgetClientSubInfo);
            }
            if ((this.ongetClientSubInfoCompletedDelegate == null)) {
                this.ongetClientSubInfoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetClientSubInfoCompleted);
            }
            base.InvokeAsync(this.onBegingetClientSubInfoDelegate, new object[] {
                        tnAngleselection,
                        tnDatasessionid,
                        tcDbfalias,
                        tcMainstring,
                        tcSubstring,
                        tcBackend}, this.onEndgetClientSubInfoDelegate, this.ongetClientSubInfoCompletedDelegate, userState);
        }
        
        public Model.clsZipFile getFirmNumbersAccCode(string ClientCode) {
            return base.Channel.getFirmNumbersAccCode(ClientCode);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetFirmNumbersAccCode(string ClientCode, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetFirmNumbersAccCode(ClientCode, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetFirmNumbersAccCode(System.IAsyncResult result) {
            return base.Channel.EndgetFirmNumbersAccCode(result);
        }
        
        private System.IAsyncResult OnBegingetFirmNumbersAccCode(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string ClientCode = ((string)(inValues[0]));
            return this.BegingetFirmNumbersAccCode(ClientCode, callback, asyncState);
        }
        
        private object[] OnEndgetFirmNumbersAccCode(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetFirmNumbersAccCode(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetFirmNumbersAccCodeCompleted(object state) {
            if ((this.getFirmNumbersAccCodeCompleted != null)) {
                System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.getFirmNumbersAccCodeCompleted(this, new getFirmNumbersAccCodeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getFirmNumbersAccCodeAsync(string ClientCode) {
            this.getFirmNumbersAccCodeAsync(ClientCode, null);
        }
        
        public void getFirmNumbersAccCodeAsync(string ClientCode, object userState) {
            if ((this.onBegingetFirmNumbersAccCodeDelegate == null)) {
                this.onBegingetFirmNumbersAccCodeDelegate = new System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate(this.OnBegingetFirmNumbersAccCode);
            }
            if ((this.onEndgetFirmNumbersAccCodeDelegate == null)) {
                this.onEndgetFirmNumbersAccCodeDelegate = new System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate(this.OnEndgetFirmNumbersAccCode);
            }
            if ((this.ongetFirmNumbersAccCodeCompletedDelegate == null)) {
                this.ongetFirmNumbersAccCodeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetFirmNumbersAccCodeCompleted);
            }
            base.InvokeAsync(this.onBegingetFirmNumbersAccCodeDelegate, new object[] {
                        ClientCode}, this.onEndgetFirmNumbersAccCodeDelegate, this.ongetFirmNumbersAccCodeCompletedDelegate, userState);
        }
        
        public Model.clsZipFile getFinalSumAccCriteria(string strQuery) {
            return base.Channel.getFinalSumAccCriteria(strQuery);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetFinalSumAccCriteria(string strQuery, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetFinalSumAccCriteria(strQuery, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetFinalSumAccCriteria(System.IAsyncResult result) {
            return base.Channel.EndgetFinalSumAccCriteria(result);
        }
        
        private System.IAsyncResult OnBegingetFinalSumAccCriteria(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string strQuery = ((string)(inValues[0]));
            return this.BegingetFinalSumAccCriteria(strQuery, callback, asyncState);
        }
        
        private object[] OnEndgetFinalSumAccCriteria(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetFinalSumAccCriteria(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetFinalSumAccCriteriaCompleted(object state) {
            if ((this.getFinalSumAccCriteriaCompleted != null)) {
                System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.getFinalSumAccCriteriaCompleted(this, new getFinalSumAccCriteriaCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getFinalSumAccCriteriaAsync(string strQuery) {
            this.getFinalSumAccCriteriaAsync(strQuery, null);
        }
        
        public void getFinalSumAccCriteriaAsync(string strQuery, object userState) {
            if ((this.onBegingetFinalSumAccCriteriaDelegate == null)) {
                this.onBegingetFinalSumAccCriteriaDelegate = new System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate(this.OnBegingetFinalSumAccCriteria);
            }
            if ((this.onEndgetFinalSumAccCriteriaDelegate == null)) {
                this.onEndgetFinalSumAccCriteriaDelegate = new System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate(this.OnEndgetFinalSumAccCriteria);
            }
            if ((this.ongetFinalSumAccCriteriaCompletedDelegate == null)) {
                this.ongetFinalSumAccCriteriaCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetFinalSumAccCriteriaCompleted);
            }
            base.InvokeAsync(this.onBegingetFinalSumAccCriteriaDelegate, new object[] {
                        strQuery}, this.onEndgetFinalSumAccCriteriaDelegate, this.ongetFinalSumAccCriteriaCompletedDelegate, userState);
        }
        
        public Model.clsZipFile getFirmWithoutCurrent() {
            return base.Channel.getFirmWithoutCurrent();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetFirmWithoutCurrent(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetFirmWithoutCurrent(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetFirmWithoutCurrent(System.IAsyncResult result) {
            return base.Channel.EndgetFirmWithoutCurrent(result);
        }
        
        private System.IAsyncResult OnBegingetFirmWithoutCurrent(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BegingetFirmWithoutCurrent(callback, asyncState);
        }
        
        private object[] OnEndgetFirmWithoutCurrent(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetFirmWithoutCurrent(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetFirmWithoutCurrentCompleted(object state) {
            if ((this.getFirmWithoutCurrentCompleted != null)) {
                System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.getFirmWithoutCurrentCompleted(this, new getFirmWithoutCurrentCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getFirmWithoutCurrentAsync() {
            this.getFirmWithoutCurrentAsync(null);
        }
        
        public void getFirmWithoutCurrentAsync(object userState) {
            if ((this.onBegingetFirmWithoutCurrentDelegate == null)) {
                this.onBegingetFirmWithoutCurrentDelegate = new System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate(this.OnBegingetFirmWithoutCurrent);
            }
            if ((this.onEndgetFirmWithoutCurrentDelegate == null)) {
                this.onEndgetFirmWithoutCurrentDelegate = new System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate(this.OnEndgetFirmWithoutCurrent);
            }
            if ((this.ongetFirmWithoutCurrentCompletedDelegate == null)) {
                this.ongetFirmWithoutCurrentCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetFirmWithoutCurrentCompleted);
            }
            base.InvokeAsync(this.onBegingetFirmWithoutCurrentDelegate, null, this.onEndgetFirmWithoutCurrentDelegate, this.ongetFirmWithoutCurrentCompletedDelegate, userState);
        }
        
        public Model.clsZipFile getClientlisttable(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string OrderCriteria, string tcMainstring, string tcSubstring, string tcBackend) {
            return base.Channel.getClientlisttable(tnAngleselection, tnDatasessionid, tcDbfalias, OrderCriteria, tcMainstring, tcSubstring, tcBackend);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetClientlisttable(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string OrderCriteria, string tcMainstring, string tcSubstring, string tcBackend, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetClientlisttable(tnAngleselection, tnDatasessionid, tcDbfalias, OrderCriteria, tcMainstring, tcSubstring, tcBackend, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetClientlisttable(System.IAsyncResult result) {
            return base.Channel.EndgetClientlisttable(result);
        }
    }
}
