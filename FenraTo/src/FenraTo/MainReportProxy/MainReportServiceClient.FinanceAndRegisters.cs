namespace FenraTo.MainReportProxy {
    
    
    public partial class MainReportServiceClient : System.ServiceModel.ClientBase<MainReportService>, MainReportService {
        
        /// <summary>
        /// Each slot in inValues must match the order of the array built in
        /// getClientlisttableAsync. Five of these slots are strings, so swapping two of them on one
        /// side only throws nothing: the wrong text just reaches the service.
        /// </summary>
        private System.IAsyncResult OnBegingetClientlisttable(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Unboxing needs the boxed value to be exactly an int. The array built below only ever
            // boxes an int parameter, so this slot is never null and the cast cannot fail.
            int tnAngleselection = ((int)(inValues[0]));
            int tnDatasessionid = ((int)(inValues[1]));
            string tcDbfalias = ((string)(inValues[2]));
            string OrderCriteria = ((string)(inValues[3]));
            string tcMainstring = ((string)(inValues[4]));
            string tcSubstring = ((string)(inValues[5]));
            string tcBackend = ((string)(inValues[6]));
            return this.BegingetClientlisttable(tnAngleselection, tnDatasessionid, tcDbfalias, OrderCriteria, tcMainstring, tcSubstring, tcBackend, callback, asyncState);
        }
        
        /// <summary>
        /// The return value must go in position 0, because this array becomes e.Results for the
        /// completed event args built in OngetClientlisttableCompleted.
        /// </summary>
        private object[] OnEndgetClientlisttable(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetClientlisttable(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// ClientBase passes its own InvokeAsyncCompletedEventArgs as state, so this cast matches
        /// what InvokeAsync posts. With no subscriber, the result and any error, e.Error, are
        /// thrown away without notice.
        /// </summary>
        private void OngetClientlisttableCompleted(object state) {
            if ((this.getClientlisttableCompleted != null)) {
                System.ServiceModel.ClientBase<MainReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MainReportService>.InvokeAsyncCompletedEventArgs)(state));
                // e.Error and e.Cancelled are passed through unchanged, so handlers must check
                // them before reading the result.
                this.getClientlisttableCompleted(this, new getClientlisttableCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getClientlisttableAsync(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string OrderCriteria, string tcMainstring, string tcSubstring, string tcBackend) {
            // A null userState means the completed handler cannot tell overlapping calls of this
            // operation apart. Pass a distinct userState when several calls may run at once.
            this.getClientlisttableAsync(tnAngleselection, tnDatasessionid, tcDbfalias, OrderCriteria, tcMainstring, tcSubstring, tcBackend, null);
        }
        
        public void getClientlisttableAsync(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string OrderCriteria, string tcMainstring, string tcSubstring, string tcBackend, object userState) {
            // The three delegates are created on first use and then reused by every later call.
            // The checks take no lock, so two first calls racing may each build one, and either
            // instance works because both wrap the same method.
            if ((this.onBegingetClientlisttableDelegate == null)) {
                this.onBegingetClientlisttableDelegate = new System.ServiceModel.ClientBase<MainReportService>.BeginOperationDelegate(this.OnBegingetClientlisttable);
            }
            if ((this.onEndgetClientlisttableDelegate == null)) {
                this.onEndgetClientlisttableDelegate = new System.ServiceModel.ClientBase<MainReportService>.EndOperationDelegate(this.OnEndgetClientlisttable);
            }
            if ((this.ongetClientlisttableCompletedDelegate == null)) {
                this.ongetClientlisttableCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetClientlisttableCompleted);
            }
            // InvokeAsync captures the synchronization context of the calling thread. The
            // completed callback is posted back to that context, so a call started on a UI thread
            // raises its event on that UI thread.
            this.InvokeAsync(this.onBegingetClientlisttableDelegate, new object[] {
                        tnAngleselection,
                        tnDatasessionid,
                        tcDbfalias,
                        OrderCriteria,
                        tcMainstring,
                        tcSubstring,
                        tcBackend}, this.onEndgetClientlisttableDelegate, this.ongetClientlisttableCompletedDelegate, userState);
        }
        
        /// <summary>
        /// This call is synchronous and blocks the caller until the reply arrives. A service fault,
        /// a communication failure or a timeout surfaces here as an exception.
        /// </summary>
        public Model.clsZipFile getClientListDOS(int tnAngleselection, string tcMainstring, Model.FileDetailsFinStatement objFileDetailsFinStatement, Model.FinancialGridFilter objFinancialGridFilter, Model.FinanceFilterCriteria objFinanceFilterCriteria) {
            return base.Channel.getClientListDOS(tnAngleselection, tcMainstring, objFileDetailsFinStatement, objFinancialGridFilter, objFinanceFilterCriteria);
        }
        
        /// <summary>
        /// EditorBrowsable Advanced hides this member from IntelliSense under default settings.
        /// Each Begin call must be paired with exactly one End call on the same IAsyncResult, which
        /// returns the result or throws the fault.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetClientListDOS(int tnAngleselection, string tcMainstring, Model.FileDetailsFinStatement objFileDetailsFinStatement, Model.FinancialGridFilter objFinancialGridFilter, Model.FinanceFilterCriteria objFinanceFilterCriteria, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetClientListDOS(tnAngleselection, tcMainstring, objFileDetailsFinStatement, objFinancialGridFilter, objFinanceFilterCriteria, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetClientListDOS(System.IAsyncResult result) {
            return base.Channel.EndgetClientListDOS(result);
        }
        
        /// <summary>
        /// The slot order is int, string, then three model objects, matching the array in
        /// getClientListDOSAsync. The reference types are cast with a plain cast, so a null in
        /// their slots passes through to the service unchanged.
        /// </summary>
        private System.IAsyncResult OnBegingetClientListDOS(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int tnAngleselection = ((int)(inValues[0]));
            string tcMainstring = ((string)(inValues[1]));
            Model.FileDetailsFinStatement objFileDetailsFinStatement = ((Model.FileDetailsFinStatement)(inValues[2]));
            Model.FinancialGridFilter objFinancialGridFilter = ((Model.FinancialGridFilter)(inValues[3]));
            Model.FinanceFilterCriteria objFinanceFilterCriteria = ((Model.FinanceFilterCriteria)(inValues[4]));
            return this.BegingetClientListDOS(tnAngleselection, tcMainstring, objFileDetailsFinStatement, objFinancialGridFilter, objFinanceFilterCriteria, callback, asyncState);
        }
        
        /// <summary>
        /// Position 0 carries the clsZipFile, which becomes e.Results for
        /// getClientListDOSCompletedEventArgs.
        /// </summary>
        private object[] OnEndgetClientListDOS(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetClientListDOS(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetClientListDOSCompleted(object state) {
            if ((this.getClientListDOSCompleted != null)) {
                System.ServiceModel.ClientBase<MainReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MainReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.getClientListDOSCompleted(this, new getClientListDOSCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getClientListDOSAsync(int tnAngleselection, string tcMainstring, Model.FileDetailsFinStatement objFileDetailsFinStatement, Model.FinancialGridFilter objFinancialGridFilter, Model.FinanceFilterCriteria objFinanceFilterCriteria) {
            this.getClientListDOSAsync(tnAngleselection, tcMainstring, objFileDetailsFinStatement, objFinancialGridFilter, objFinanceFilterCriteria, null);
        }
        
        public void getClientListDOSAsync(int tnAngleselection, string tcMainstring, Model.FileDetailsFinStatement objFileDetailsFinStatement, Model.FinancialGridFilter objFinancialGridFilter, Model.FinanceFilterCriteria objFinanceFilterCriteria, object userState) {
            if ((this.onBegingetClientListDOSDelegate == null)) {
                this.onBegingetClientListDOSDelegate = new System.ServiceModel.ClientBase<MainReportService>.BeginOperationDelegate(this.OnBegingetClientListDOS);
            }
            if ((this.onEndgetClientListDOSDelegate == null)) {
                this.onEndgetClientListDOSDelegate = new System.ServiceModel.ClientBase<MainReportService>.EndOperationDelegate(this.OnEndgetClientListDOS);
            }
            if ((this.ongetClientListDOSCompletedDelegate == null)) {
                this.ongetClientListDOSCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetClientListDOSCompleted);
            }
            // The argument order here defines the inValues indexes read in
            // OnBegingetClientListDOS. Both places must change together.
            this.InvokeAsync(this.onBegingetClientListDOSDelegate, new object[] {
                        tnAngleselection,
                        tcMainstring,
                        objFileDetailsFinStatement,
                        objFinancialGridFilter,
                        objFinanceFilterCriteria}, this.onEndgetClientListDOSDelegate, this.ongetClientListDOSCompletedDelegate, userState);
        }
        
        /// <summary>
        /// This operation takes no tnAngleselection, unlike getClientListDOS, so tcMainstring is
        /// the first argument here.
        /// </summary>
        public Model.clsZipFile getDOSFinConfirm(string tcMainstring, Model.FileDetailsFinStatement objFileDetailsFinStatement, Model.FinancialGridFilter objFinancialGridFilter, Model.FinanceFilterCriteria objFinanceFilterCriteria) {
            return base.Channel.getDOSFinConfirm(tcMainstring, objFileDetailsFinStatement, objFinancialGridFilter, objFinanceFilterCriteria);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetDOSFinConfirm(string tcMainstring, Model.FileDetailsFinStatement objFileDetailsFinStatement, Model.FinancialGridFilter objFinancialGridFilter, Model.FinanceFilterCriteria objFinanceFilterCriteria, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetDOSFinConfirm(tcMainstring, objFileDetailsFinStatement, objFinancialGridFilter, objFinanceFilterCriteria, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetDOSFinConfirm(System.IAsyncResult result) {
            return base.Channel.EndgetDOSFinConfirm(result);
        }
        
        /// <summary>
        /// Here index 0 is the string, not an int as in the neighbouring operations. Copying slot
        /// indexes from another operation would shift every cast by one.
        /// </summary>
        private System.IAsyncResult OnBegingetDOSFinConfirm(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string tcMainstring = ((string)(inValues[0]));
            Model.FileDetailsFinStatement objFileDetailsFinStatement = ((Model.FileDetailsFinStatement)(inValues[1]));
            Model.FinancialGridFilter objFinancialGridFilter = ((Model.FinancialGridFilter)(inValues[2]));
            Model.FinanceFilterCriteria objFinanceFilterCriteria = ((Model.FinanceFilterCriteria)(inValues[3]));
            return this.BegingetDOSFinConfirm(tcMainstring, objFileDetailsFinStatement, objFinancialGridFilter, objFinanceFilterCriteria, callback, asyncState);
        }
        
        private object[] OnEndgetDOSFinConfirm(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetDOSFinConfirm(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetDOSFinConfirmCompleted(object state) {
            if ((this.getDOSFinConfirmCompleted != null)) {
                System.ServiceModel.ClientBase<MainReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MainReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.getDOSFinConfirmCompleted(this, new getDOSFinConfirmCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getDOSFinConfirmAsync(string tcMainstring, Model.FileDetailsFinStatement objFileDetailsFinStatement, Model.FinancialGridFilter objFinancialGridFilter, Model.FinanceFilterCriteria objFinanceFilterCriteria) {
            this.getDOSFinConfirmAsync(tcMainstring, objFileDetailsFinStatement, objFinancialGridFilter, objFinanceFilterCriteria, null);
        }
        
        public void getDOSFinConfirmAsync(string tcMainstring, Model.FileDetailsFinStatement objFileDetailsFinStatement, Model.FinancialGridFilter objFinancialGridFilter, Model.FinanceFilterCriteria objFinanceFilterCriteria, object userState) {
            if ((this.onBegingetDOSFinConfirmDelegate == null)) {
                this.onBegingetDOSFinConfirmDelegate = new System.ServiceModel.ClientBase<MainReportService>.BeginOperationDelegate(this.OnBegingetDOSFinConfirm);
            }
            if ((this.onEndgetDOSFinConfirmDelegate == null)) {
                this.onEndgetDOSFinConfirmDelegate = new System.ServiceModel.ClientBase<MainReportService>.EndOperationDelegate(this.OnEndgetDOSFinConfirm);
            }
            if ((this.ongetDOSFinConfirmCompletedDelegate == null)) {
                this.ongetDOSFinConfirmCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetDOSFinConfirmCompleted);
            }
            this.InvokeAsync(this.onBegingetDOSFinConfirmDelegate, new object[] {
                        tcMainstring,
                        objFileDetailsFinStatement,
                        objFinancialGridFilter,
                        objFinanceFilterCriteria}, this.onEndgetDOSFinConfirmDelegate, this.ongetDOSFinConfirmCompletedDelegate, userState);
        }
        
        /// <summary>
        /// The list, filter object and date are serialized into the request. Changes the service
        /// makes to them are never reflected in the caller's objects.
        /// </summary>
        public Model.clsZipFile getOpeningBalance(int tnAngleselection, Model.FinanceFilterCriteria objFinanceFilterCriteria, string _ClientCode, System.Collections.Generic.List<Model.AllCompanies> listFirmsWithoutCurrent, System.DateTime _StartDate) {
            return base.Channel.getOpeningBalance(tnAngleselection, objFinanceFilterCriteria, _ClientCode, listFirmsWithoutCurrent, _StartDate);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetOpeningBalance(int tnAngleselection, Model.FinanceFilterCriteria objFinanceFilterCriteria, string _ClientCode, System.Collections.Generic.List<Model.AllCompanies> listFirmsWithoutCurrent, System.DateTime _StartDate, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetOpeningBalance(tnAngleselection, objFinanceFilterCriteria, _ClientCode, listFirmsWithoutCurrent, _StartDate, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetOpeningBalance(System.IAsyncResult result) {
            return base.Channel.EndgetOpeningBalance(result);
        }
        
        private System.IAsyncResult OnBegingetOpeningBalance(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int tnAngleselection = ((int)(inValues[0]));
            Model.FinanceFilterCriteria objFinanceFilterCriteria = ((Model.FinanceFilterCriteria)(inValues[1]));
            string _ClientCode = ((string)(inValues[2]));
            // The list is cast by reference from the slot, so a null list reaches the service as
            // null.
            System.Collections.Generic.List<Model.AllCompanies> listFirmsWithoutCurrent = ((System.Collections.Generic.List<Model.AllCompanies>)(inValues[3]));
            // DateTime is a value type, so the boxed slot built in getOpeningBalanceAsync is never
            // null. A Kind mismatch is not checked here.
            System.DateTime _StartDate = ((System.DateTime)(inValues[4]));
            return this.BegingetOpeningBalance(tnAngleselection, objFinanceFilterCriteria, _ClientCode, listFirmsWithoutCurrent, _StartDate, callback, asyncState);
        }
        
        private object[] OnEndgetOpeningBalance(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetOpeningBalance(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetOpeningBalanceCompleted(object state) {
            if ((this.getOpeningBalanceCompleted != null)) {
                System.ServiceModel.ClientBase<MainReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MainReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.getOpeningBalanceCompleted(this, new getOpeningBalanceCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getOpeningBalanceAsync(int tnAngleselection, Model.FinanceFilterCriteria objFinanceFilterCriteria, string _ClientCode, System.Collections.Generic.List<Model.AllCompanies> listFirmsWithoutCurrent, System.DateTime _StartDate) {
            this.getOpeningBalanceAsync(tnAngleselection, objFinanceFilterCriteria, _ClientCode, listFirmsWithoutCurrent, _StartDate, null);
        }
        
        public void getOpeningBalanceAsync(int tnAngleselection, Model.FinanceFilterCriteria objFinanceFilterCriteria, string _ClientCode, System.Collections.Generic.List<Model.AllCompanies> listFirmsWithoutCurrent, System.DateTime _StartDate, object userState) {
            if ((this.onBegingetOpeningBalanceDelegate == null)) {
                this.onBegingetOpeningBalanceDelegate = new System.ServiceModel.ClientBase<MainReportService>.BeginOperationDelegate(this.OnBegingetOpeningBalance);
            }
            if ((this.onEndgetOpeningBalanceDelegate == null)) {
                this.onEndgetOpeningBalanceDelegate = new System.ServiceModel.ClientBase<MainReportService>.EndOperationDelegate(this.OnEndgetOpeningBalance);
            }
            if ((this.ongetOpeningBalanceCompletedDelegate == null)) {
                this.ongetOpeningBalanceCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetOpeningBalanceCompleted);
            }
            // The order here must stay in step with the casts in OnBegingetOpeningBalance. Moving
            // _ClientCode past the list would raise an InvalidCastException at run time, not a
            // compile error.
            this.InvokeAsync(this.onBegingetOpeningBalanceDelegate, new object[] {
                        tnAngleselection,
                        objFinanceFilterCriteria,
                        _ClientCode,
                        listFirmsWithoutCurrent,
                        _StartDate}, this.onEndgetOpeningBalanceDelegate, this.ongetOpeningBalanceCompletedDelegate, userState);
        }
        
        /// <summary>
        /// This is a void operation. It still blocks until the service replies, and faults are
        /// thrown here.
        /// </summary>
        public void SendEmail(Model.EmailParameter _EmailParam) {
            base.Channel.SendEmail(_EmailParam);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSendEmail(Model.EmailParameter _EmailParam, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSendEmail(_EmailParam, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndSendEmail(System.IAsyncResult result) {
            base.Channel.EndSendEmail(result);
        }
        
        /// <summary>
        /// This operation has a single slot, so inValues holds only the email parameter at index 0.
        /// </summary>
        private System.IAsyncResult OnBeginSendEmail(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Model.EmailParameter _EmailParam = ((Model.EmailParameter)(inValues[0]));
            return this.BeginSendEmail(_EmailParam, callback, asyncState);
        }
        
        /// <summary>
        /// Null is returned because this void operation has no result. The completed handler below
        /// therefore builds event args without Results.
        /// </summary>
        private object[] OnEndSendEmail(System.IAsyncResult result) {
            // EndSendEmail must still be called even though it returns nothing, so that a fault
            // from the service is raised and ends up in e.Error.
            this.EndSendEmail(result);
            return null;
        }
        
        private void OnSendEmailCompleted(object state) {
            if ((this.SendEmailCompleted != null)) {
                System.ServiceModel.ClientBase<MainReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MainReportService>.InvokeAsyncCompletedEventArgs)(state));
                // Plain AsyncCompletedEventArgs is used because there is no result to expose. Only
                // Error, Cancelled and UserState reach the handler.
                this.SendEmailCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SendEmailAsync(Model.EmailParameter _EmailParam) {
            this.SendEmailAsync(_EmailParam, null);
        }
        
        public void SendEmailAsync(Model.EmailParameter _EmailParam, object userState) {
            if ((this.onBeginSendEmailDelegate == null)) {
                this.onBeginSendEmailDelegate = new System.ServiceModel.ClientBase<MainReportService>.BeginOperationDelegate(this.OnBeginSendEmail);
            }
            if ((this.onEndSendEmailDelegate == null)) {
                this.onEndSendEmailDelegate = new System.ServiceModel.ClientBase<MainReportService>.EndOperationDelegate(this.OnEndSendEmail);
            }
            if ((this.onSendEmailCompletedDelegate == null)) {
                this.onSendEmailCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSendEmailCompleted);
            }
            this.InvokeAsync(this.onBeginSendEmailDelegate, new object[] {
                        _EmailParam}, this.onEndSendEmailDelegate, this.onSendEmailCompletedDelegate, userState);
        }
        
        /// <summary>
        /// This operation returns a string instead of a clsZipFile, so its event args wrap a string
        /// in Results.
        /// </summary>
        public string GetFinancialReportName(Model.FinanceFilterCriteria objFinanceFilterCriteria, Model.FinancialGridFilter objFinanceGridCriteria) {
            return base.Channel.GetFinancialReportName(objFinanceFilterCriteria, objFinanceGridCriteria);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetFinancialReportName(Model.FinanceFilterCriteria objFinanceFilterCriteria, Model.FinancialGridFilter objFinanceGridCriteria, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetFinancialReportName(objFinanceFilterCriteria, objFinanceGridCriteria, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndGetFinancialReportName(System.IAsyncResult result) {
            return base.Channel.EndGetFinancialReportName(result);
        }
        
        private System.IAsyncResult OnBeginGetFinancialReportName(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Model.FinanceFilterCriteria objFinanceFilterCriteria = ((Model.FinanceFilterCriteria)(inValues[0]));
            Model.FinancialGridFilter objFinanceGridCriteria = ((Model.FinancialGridFilter)(inValues[1]));
            return this.BeginGetFinancialReportName(objFinanceFilterCriteria, objFinanceGridCriteria, callback, asyncState);
        }
        
        /// <summary>
        /// Position 0 holds the report name string, which GetFinancialReportNameCompletedEventArgs
        /// receives through e.Results.
        /// </summary>
        private object[] OnEndGetFinancialReportName(System.IAsyncResult result) {
            string retVal = this.EndGetFinancialReportName(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// With no subscriber, the name and any error are dropped.
        /// </summary>
        private void OnGetFinancialReportNameCompleted(object state) {
            if ((this.GetFinancialReportNameCompleted != null)) {
                System.ServiceModel.ClientBase<MainReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MainReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetFinancialReportNameCompleted(this, new GetFinancialReportNameCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetFinancialReportNameAsync(Model.FinanceFilterCriteria objFinanceFilterCriteria, Model.FinancialGridFilter objFinanceGridCriteria) {
            this.GetFinancialReportNameAsync(objFinanceFilterCriteria, objFinanceGridCriteria, null);
        }
        
        public void GetFinancialReportNameAsync(Model.FinanceFilterCriteria objFinanceFilterCriteria, Model.FinancialGridFilter objFinanceGridCriteria, object userState) {
            if ((this.onBeginGetFinancialReportNameDelegate == null)) {
                this.onBeginGetFinancialReportNameDelegate = new System.ServiceModel.ClientBase<MainReportService>.BeginOperationDelegate(this.OnBeginGetFinancialReportName);
            }
            if ((this.onEndGetFinancialReportNameDelegate == null)) {
                this.onEndGetFinancialReportNameDelegate = new System.ServiceModel.ClientBase<MainReportService>.EndOperationDelegate(this.OnEndGetFinancialReportName);
            }
            if ((this.onGetFinancialReportNameCompletedDelegate == null)) {
                this.onGetFinancialReportNameCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetFinancialReportNameCompleted);
            }
            this.InvokeAsync(this.onBeginGetFinancialReportNameDelegate, new object[] {
                        objFinanceFilterCriteria,
                        objFinanceGridCriteria}, this.onEndGetFinancialReportNameDelegate, this.onGetFinancialReportNameCompletedDelegate, userState);
        }
        
        public Model.clsZipFile getTransactionDetails(System.DateTime tdTransactiondate) {
            return base.Channel.getTransactionDetails(tdTransactiondate);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetTransactionDetails(System.DateTime tdTransactiondate, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetTransactionDetails(tdTransactiondate, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetTransactionDetails(System.IAsyncResult result) {
            return base.Channel.EndgetTransactionDetails(result);
        }
        
        /// <summary>
        /// The single slot must hold a boxed DateTime. Unboxing throws InvalidCastException for any
        /// other type.
        /// </summary>
        private System.IAsyncResult OnBegingetTransactionDetails(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.DateTime tdTransactiondate = ((System.DateTime)(inValues[0]));
            return this.BegingetTransactionDetails(tdTransactiondate, callback, asyncState);
        }
        
        private object[] OnEndgetTransactionDetails(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetTransactionDetails(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetTransactionDetailsCompleted(object state) {
            if ((this.getTransactionDetailsCompleted != null)) {
                System.ServiceModel.ClientBase<MainReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MainReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.getTransactionDetailsCompleted(this, new getTransactionDetailsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getTransactionDetailsAsync(System.DateTime tdTransactiondate) {
            this.getTransactionDetailsAsync(tdTransactiondate, null);
        }
        
        public void getTransactionDetailsAsync(System.DateTime tdTransactiondate, object userState) {
            if ((this.onBegingetTransactionDetailsDelegate == null)) {
                this.onBegingetTransactionDetailsDelegate = new System.ServiceModel.ClientBase<MainReportService>.BeginOperationDelegate(this.OnBegingetTransactionDetails);
            }
            if ((this.onEndgetTransactionDetailsDelegate == null)) {
                this.onEndgetTransactionDetailsDelegate = new System.ServiceModel.ClientBase<MainReportService>.EndOperationDelegate(this.OnEndgetTransactionDetails);
            }
            if ((this.ongetTransactionDetailsCompletedDelegate == null)) {
                this.ongetTransactionDetailsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetTransactionDetailsCompleted);
            }
            this.InvokeAsync(this.onBegingetTransactionDetailsDelegate, new object[] {
                        tdTransactiondate}, this.onEndgetTransactionDetailsDelegate, this.ongetTransactionDetailsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// The two filter strings sit next to each other and share a type. Swapping them compiles
        /// without complaint and sends each filter in the other's place.
        /// </summary>
        public Model.clsZipFile getSaudaregisterRefresh(int tnAngleselection, string tcCashsettlementfilter, string tcFosettlementfilter, System.DateTime tdTransactiondate) {
            return base.Channel.getSaudaregisterRefresh(tnAngleselection, tcCashsettlementfilter, tcFosettlementfilter, tdTransactiondate);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetSaudaregisterRefresh(int tnAngleselection, string tcCashsettlementfilter, string tcFosettlementfilter, System.DateTime tdTransactiondate, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetSaudaregisterRefresh(tnAngleselection, tcCashsettlementfilter, tcFosettlementfilter, tdTransactiondate, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetSaudaregisterRefresh(System.IAsyncResult result) {
            return base.Channel.EndgetSaudaregisterRefresh(result);
        }
        
        /// <summary>
        /// Slots 1 and 2 are the cash and FO filter strings. Their order must match the array in
        /// getSaudaregisterRefreshAsync, because a swap is not caught by the casts.
        /// </summary>
        private System.IAsyncResult OnBegingetSaudaregisterRefresh(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int tnAngleselection = ((int)(inValues[0]));
            string tcCashsettlementfilter = ((string)(inValues[1]));
            string tcFosettlementfilter = ((string)(inValues[2]));
            System.DateTime tdTransactiondate = ((System.DateTime)(inValues[3]));
            return this.BegingetSaudaregisterRefresh(tnAngleselection, tcCashsettlementfilter, tcFosettlementfilter, tdTransactiondate, callback, asyncState);
        }
        
        private object[] OnEndgetSaudaregisterRefresh(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetSaudaregisterRefresh(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetSaudaregisterRefreshCompleted(object state) {
            if ((this.getSaudaregisterRefreshCompleted != null)) {
                System.ServiceModel.ClientBase<MainReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MainReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.getSaudaregisterRefreshCompleted(this, new getSaudaregisterRefreshCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getSaudaregisterRefreshAsync(int tnAngleselection, string tcCashsettlementfilter, string tcFosettlementfilter, System.DateTime tdTransactiondate) {
            this.getSaudaregisterRefreshAsync(tnAngleselection, tcCashsettlementfilter, tcFosettlementfilter, tdTransactiondate, null);
        }
        
        public void getSaudaregisterRefreshAsync(int tnAngleselection, string tcCashsettlementfilter, string tcFosettlementfilter, System.DateTime tdTransactiondate, object userState) {
            if ((this.onBegingetSaudaregisterRefreshDelegate == null)) {
                this.onBegingetSaudaregisterRefreshDelegate = new System.ServiceModel.ClientBase<MainReportService>.BeginOperationDelegate(this.OnBegingetSaudaregisterRefresh);
            }
            if ((this.onEndgetSaudaregisterRefreshDelegate == null)) {
                this.onEndgetSaudaregisterRefreshDelegate = new System.ServiceModel.ClientBase<MainReportService>.EndOperationDelegate(this.OnEndgetSaudaregisterRefresh);
            }
            if ((this.ongetSaudaregisterRefreshCompletedDelegate == null)) {
                this.ongetSaudaregisterRefreshCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetSaudaregisterRefreshCompleted);
            }
            // The order here fixes the indexes read in OnBegingetSaudaregisterRefresh. Change both
            // places together.
            this.InvokeAsync(this.onBegingetSaudaregisterRefreshDelegate, new object[] {
                        tnAngleselection,
                        tcCashsettlementfilter,
                        tcFosettlementfilter,
                        tdTransactiondate}, this.onEndgetSaudaregisterRefreshDelegate, this.ongetSaudaregisterRefreshCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Four of the seven parameters are strings and two are dates. Misordered arguments of the
        /// same type are accepted by the compiler and reach the service swapped.
        /// </summary>
        public Model.clsZipFile getDematregister(string tcSettlementfilter, string tcTransactiontype, System.DateTime tdStartdate, System.DateTime tdEnddate, string tcScripfilter, string tcClientfilter, bool IsZoom) {
            return base.Channel.getDematregister(tcSettlementfilter, tcTransactiontype, tdStartdate, tdEnddate, tcScripfilter, tcClientfilter, IsZoom);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetDematregister(string tcSettlementfilter, string tcTransactiontype, System.DateTime tdStartdate, System.DateTime tdEnddate, string tcScripfilter, string tcClientfilter, bool IsZoom, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetDematregister(tcSettlementfilter, tcTransactiontype, tdStartdate, tdEnddate, tcScripfilter, tcClientfilter, IsZoom, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetDematregister(System.IAsyncResult result) {
            return base.Channel.EndgetDematregister(result);
        }
        
        /// <summary>
        /// The start date is at index 2 and the end date at index 3. Reversing them in only one
        /// place sends an inverted range without any error. The string slots 0, 1, 4 and 5 carry
        /// the same risk.
        /// </summary>
        private System.IAsyncResult OnBegingetDematregister(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string tcSettlementfilter = ((string)(inValues[0]));
            string tcTransactiontype = ((string)(inValues[1]));
            System.DateTime tdStartdate = ((System.DateTime)(inValues[2]));
            System.DateTime tdEnddate = ((System.DateTime)(inValues[3]));
            string tcScripfilter = ((string)(inValues[4]));
            string tcClientfilter = ((string)(inValues[5]));
            // The bool slot is always a boxed bool from getDematregisterAsync, so the unboxing
            // cannot fail as long as the array keeps IsZoom last.
            bool IsZoom = ((bool)(inValues[6]));
            return this.BegingetDematregister(tcSettlementfilter, tcTransactiontype, tdStartdate, tdEnddate, tcScripfilter, tcClientfilter, IsZoom, callback, asyncState);
        }
        
        /// <summary>
        /// Position 0 holds the clsZipFile for getDematregisterCompletedEventArgs.
        /// </summary>
        private object[] OnEndgetDematregister(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetDematregister(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetDematregisterCompleted(object state) {
            if ((this.getDematregisterCompleted != null)) {
                System.ServiceModel.ClientBase<MainReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MainReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.getDematregisterCompleted(this, new getDematregisterCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getDematregisterAsync(string tcSettlementfilter, string tcTransactiontype, System.DateTime tdStartdate, System.DateTime tdEnddate, string tcScripfilter, string tcClientfilter, bool IsZoom) {
            this.getDematregisterAsync(tcSettlementfilter, tcTransactiontype, tdStartdate, tdEnddate, tcScripfilter, tcClientfilter, IsZoom, null);
        }
        
        public void getDematregisterAsync(string tcSettlementfilter, string tcTransactiontype, System.DateTime tdStartdate, System.DateTime tdEnddate, string tcScripfilter, string tcClientfilter, bool IsZoom, object userState) {
            if ((this.onBegingetDematregisterDelegate == null)) {
                this.onBegingetDematregisterDelegate = new System.ServiceModel.ClientBase<MainReportService>.BeginOperationDelegate(this.OnBegingetDematregister);
            }
            if ((this.onEndgetDematregisterDelegate == null)) {
                this.onEndgetDematregisterDelegate = new System.ServiceModel.ClientBase<MainReportService>.EndOperationDelegate(this.OnEndgetDematregister);
            }
            if ((this.ongetDematregisterCompletedDelegate == null)) {
                this.ongetDematregisterCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetDematregisterCompleted);
            }
            // This array's order defines every index read in OnBegingetDematregister. Adding a
            // parameter means extending both places and the Begin call in the same order.
            this.InvokeAsync(this.onBegingetDematregisterDelegate, new object[] {
                        tcSettlementfilter,
                        tcTransactiontype,
                        tdStartdate,
                        tdEnddate,
                        tcScripfilter,
                        tcClientfilter,
                        IsZoom}, this.onEndgetDematregisterDelegate, this.ongetDematregisterCompletedDelegate, userState);
        }
        
        /// <summary>
        /// This is a synchronous call that blocks until the service replies. The settlement list is
        /// sent by value, so the service's changes to it are never visible to the caller.
        /// </summary>
        public Model.clsZipFile getBrokerage(System.Collections.Generic.List<Model.SettlementMasterEntity> _Settlement, System.DateTime tdStartdate, int tnAngleselection, string tcTransactiontype) {
            return base.Channel.getBrokerage(_Settlement, tdStartdate, tnAngleselection, tcTransactiontype);
        }
    }
}
