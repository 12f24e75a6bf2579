/*
 * Adapts each remote operation of the service contract to the client's three calling styles: a
 * blocking call through the channel, a Begin/End pair, and an event-based Async method. For the
 * event-based form, an Async method packs its arguments into an object array and hands them to
 * ClientBase.InvokeAsync. InvokeAsync calls an On<Op> adapter that unpacks the array into a Begin
 * call, then an OnEnd<Op> adapter that wraps the End result in an array. Finally it posts an
 * On<Op>Completed callback that raises the public Completed event. The cached delegate fields are
 * shared by every call made on one client instance.
 */
namespace FenraTo.DayToDayProxy {
    using System;


    public partial class DayToDayServiceClient : System.ServiceModel.ClientBase<DayToDayService>, DayToDayService {
        /// <summary>
        /// The three GetBankcodeVerification delegates are built on the first
        /// GetBankcodeVerificationAsync call and reused afterwards, so repeated calls do not
        /// allocate new delegates.
        /// </summary>
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate OnGetBankcodeVerificationBeginOperationDelegate;
        
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate OnEndGetBankcodeVerificationDelegate;
        
        private System.Threading.SendOrPostCallback OnGetBankcodeVerificationCompletedDelegate;
        
        /// <summary>
        /// Cached begin, end and completion delegates for SaveRecordAsync, filled lazily the same
        /// way as the other operation groups.
        /// </summary>
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate OnSaveRecordBeginOperationDelegate;
        
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate OnEndSaveRecordDelegate;
        
        private System.Threading.SendOrPostCallback OnSaveRecordCompletedDelegate;
        
        /// <summary>
        /// Cached delegates for SendEmailAsync, created on its first call and kept for the life of
        /// the client.
        /// </summary>
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate OnSendEmailBeginOperationDelegate;
        
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate OnEndSendEmailDelegate;
        
        private System.Threading.SendOrPostCallback OnSendEmailCompletedDelegate;
        
        /// <summary>
        /// Cached delegates for checkIncomedateAsync; each stays null until that method first runs.
        /// </summary>
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate OncheckIncomedateBeginOperationDelegate;
        
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate OnEndcheckIncomedateDelegate;
        
        private System.Threading.SendOrPostCallback OncheckIncomedateCompletedDelegate;
        
        
        /// <summary>
        /// Begin adapter for getccmClientDetailView: the array order is client list, view, crud
        /// state, and any other order or type fails with an InvalidCastException when cast.
        /// </summary>
        private System.IAsyncResult OngetccmClientDetailView(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Model.modCCMClientlist cmclietnlist = ((Model.modCCMClientlist)(inValues[0]));
            string View = ((string)(inValues[1]));
            string CrudState = ((string)(inValues[2]));
            return this.BegingetccmClientDetailView(cmclietnlist, View, CrudState, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks the caller until the service replies; faults and communication errors surface as
        /// exceptions here rather than through an event.
        /// </summary>
        public Model.clsZipFile checkIncomedate(Model.modCCMClientlist cmclietnlist, string View, string CrudState) {
            return base.Channel.checkIncomedate(cmclietnlist, View, CrudState);
        }
        
        /// <summary>
        /// Starts the call on the channel and returns at once; the result must be collected by
        /// passing the returned IAsyncResult to EndcheckIncomedate.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegincheckIncomedate(Model.modCCMClientlist cmclietnlist, string View, string CrudState, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegincheckIncomedate(cmclietnlist, View, CrudState, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the call started by BegincheckIncomedate finishes, and rethrows any fault
        /// from that call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndcheckIncomedate(System.IAsyncResult result) {
            return base.Channel.EndcheckIncomedate(result);
        }
        
        /// <summary>
        /// Called by InvokeAsync with the array built in checkIncomedateAsync, so index 0 is the
        /// client list, 1 the view and 2 the crud state.
        /// </summary>
        private System.IAsyncResult OncheckIncomedate(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Model.modCCMClientlist cmclietnlist = ((Model.modCCMClientlist)(inValues[0]));
            string View = ((string)(inValues[1]));
            string CrudState = ((string)(inValues[2]));
            return this.BegincheckIncomedate(cmclietnlist, View, CrudState, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the single return value in a one-element array because InvokeAsync expects the end
        /// step to return all results as an object array, which reaches the completion handler as
        /// Results.
        /// </summary>
        private object[] OnEndcheckIncomedate(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndcheckIncomedate(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs through the synchronization context captured when the Async call began. If no
        /// handler is attached, the result, including any error, is dropped. Otherwise Error,
        /// Cancelled and UserState are copied from the InvokeAsync arguments.
        /// </summary>
        private void OncheckIncomedateCompleted(object state) {
            if ((this.checkIncomedateCompleted != null)) {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.checkIncomedateCompleted(this, new checkIncomedateCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Convenience overload with a null user state, so completions from concurrent calls cannot
        /// be told apart by state.
        /// </summary>
        public void checkIncomedateAsync(Model.modCCMClientlist cmclietnlist, string View, string CrudState) {
            this.checkIncomedateAsync(cmclietnlist, View, CrudState, null);
        }
        
        /// <summary>
        /// The three delegates must exist before InvokeAsync runs. The array passed below must keep
        /// the same order OncheckIncomedate reads back.
        /// </summary>
        public void checkIncomedateAsync(Model.modCCMClientlist cmclietnlist, string View, string CrudState, object userState) {
            if ((this.OncheckIncomedateBeginOperationDelegate == null)) {
                this.OncheckIncomedateBeginOperationDelegate = new BeginOperationDelegate(this.OncheckIncomedate);
            }
            if ((this.OnEndcheckIncomedateDelegate == null)) {
                this.OnEndcheckIncomedateDelegate = new EndOperationDelegate(this.OnEndcheckIncomedate);
            }
            if ((this.OncheckIncomedateCompletedDelegate == null)) {
                this.OncheckIncomedateCompletedDelegate = new System.Threading.SendOrPostCallback(this.OncheckIncomedateCompleted);
            }
            // Starts the operation without blocking; success and failure both arrive later through
            // checkIncomedateCompleted.
            base.InvokeAsync(this.OncheckIncomedateBeginOperationDelegate, new object[] {
                        cmclietnlist,
                        View,
                        CrudState}, this.OnEndcheckIncomedateDelegate, this.OncheckIncomedateCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Unboxes index 0 as int, so a null or non-int entry throws before the Begin call is made.
        /// </summary>
        private System.IAsyncResult OngetAddCountryStateAddProof(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int tnCommonclientNumber = ((int)(inValues[0]));
            return this.BegingetAddCountryStateAddProof(tnCommonclientNumber, callback, asyncState);
        }
        
        /// <summary>
        /// The operation takes no arguments, so the incoming array is ignored.
        /// </summary>
        private System.IAsyncResult OngetUccServReq(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BegingetUccServReq(callback, asyncState);
        }
        
        /// <summary>
        /// Ignores the array and only forwards the callback and state.
        /// </summary>
        private System.IAsyncResult OnBankMast(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginBankMast(callback, asyncState);
        }
        
        /// <summary>
        /// Reads the client code from index 0; a null entry passes through as a null string.
        /// </summary>
        private System.IAsyncResult OnLedgBalCheck(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string cClientCode = ((string)(inValues[0]));
            return this.BeginLedgBalCheck(cClientCode, callback, asyncState);
        }
        
        /// <summary>
        /// Four values are expected in order: DP code, DP id, client code and a boxed int at index
        /// 3, which throws if missing or null.
        /// </summary>
        private System.IAsyncResult OnDPBenCheck(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string DPCode = ((string)(inValues[0]));
            string DPId = ((string)(inValues[1]));
            string ClientCode = ((string)(inValues[2]));
            int CommonNo = ((int)(inValues[3]));
            return this.BeginDPBenCheck(DPCode, DPId, ClientCode, CommonNo, callback, asyncState);
        }
        
        /// <summary>
        /// Forwards the single option string at index 0 to BeginGetBankDetails.
        /// </summary>
        private System.IAsyncResult OnGetBankDetails(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string OptionType = ((string)(inValues[0]));
            return this.BeginGetBankDetails(OptionType, callback, asyncState);
        }
        
        /// <summary>
        /// Blocking bank-code check; both the code and the account number travel as strings.
        /// </summary>
        public Model.clsZipFile GetBankcodeVerification(string cBankcode, string nAccnumber) {
            return base.Channel.GetBankcodeVerification(cBankcode, nAccnumber);
        }
        
        /// <summary>
        /// Asynchronous start of the bank-code check; pair each call with exactly one
        /// EndGetBankcodeVerification.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetBankcodeVerification(string cBankcode, string nAccnumber, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetBankcodeVerification(cBankcode, nAccnumber, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the bank-code check and returns its zip result, throwing any fault raised
        /// during the call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndGetBankcodeVerification(System.IAsyncResult result) {
            return base.Channel.EndGetBankcodeVerification(result);
        }
        
        /// <summary>
        /// Index 0 holds the bank code and index 1 the account number, matching the array built in
        /// GetBankcodeVerificationAsync.
        /// </summary>
        private System.IAsyncResult OnGetBankcodeVerification(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string cBankcode = ((string)(inValues[0]));
            string nAccnumber = ((string)(inValues[1]));
            return this.BeginGetBankcodeVerification(cBankcode, nAccnumber, callback, asyncState);
        }
        
        /// <summary>
        /// Packs the single result into an array so InvokeAsync can hand it to the completion
        /// callback.
        /// </summary>
        private object[] OnEndGetBankcodeVerification(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndGetBankcodeVerification(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetBankcodeVerificationCompleted only when a handler is attached; a failed call
        /// still arrives here with Error set.
        /// </summary>
        private void OnGetBankcodeVerificationCompleted(object state) {
            if ((this.GetBankcodeVerificationCompleted != null)) {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetBankcodeVerificationCompleted(this, new GetBankcodeVerificationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null user state to the full overload.
        /// </summary>
        public void GetBankcodeVerificationAsync(string cBankcode, string nAccnumber) {
            this.GetBankcodeVerificationAsync(cBankcode, nAccnumber, null);
        }
        
        /// <summary>
        /// Builds missing delegates first, since InvokeAsync needs all three before the call
        /// starts.
        /// </summary>
        public void GetBankcodeVerificationAsync(string cBankcode, string nAccnumber, object userState) {
            if ((this.OnGetBankcodeVerificationBeginOperationDelegate == null)) {
                this.OnGetBankcodeVerificationBeginOperationDelegate = new BeginOperationDelegate(this.OnGetBankcodeVerification);
            }
            if ((this.OnEndGetBankcodeVerificationDelegate == null)) {
                this.OnEndGetBankcodeVerificationDelegate = new EndOperationDelegate(this.OnEndGetBankcodeVerification);
            }
            if ((this.OnGetBankcodeVerificationCompletedDelegate == null)) {
                this.OnGetBankcodeVerificationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBankcodeVerificationCompleted);
            }
            // The argument order here, bank code then account number, is the order
            // OnGetBankcodeVerification unpacks.
            base.InvokeAsync(this.OnGetBankcodeVerificationBeginOperationDelegate, new object[] {
                        cBankcode,
                        nAccnumber}, this.OnEndGetBankcodeVerificationDelegate, this.OnGetBankcodeVerificationCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking save that returns the service's string reply for the given file name, client
        /// number and add/edit state.
        /// </summary>
        public string SaveRecord(string SaveFileName, int tnCommonclientNumber, string AddEditState) {
            return base.Channel.SaveRecord(SaveFileName, tnCommonclientNumber, AddEditState);
        }
        
        /// <summary>
        /// Starts the save on the channel; the string result comes from the matching End call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSaveRecord(string SaveFileName, int tnCommonclientNumber, string AddEditState, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveRecord(SaveFileName, tnCommonclientNumber, AddEditState, callback, asyncState);
        }
        
        /// <summary>
        /// The client number at index 1 is unboxed, so it must be a boxed int and not null.
        /// </summary>
        private System.IAsyncResult OnSaveRecord(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string SaveFileName = ((string)(inValues[0]));
            int tnCommonclientNumber = ((int)(inValues[1]));
            string AddEditState = ((string)(inValues[2]));
            return this.BeginSaveRecord(SaveFileName, tnCommonclientNumber, AddEditState, callback, asyncState);
        }
        
        /// <summary>
        /// Overload that forwards a null user state.
        /// </summary>
        public void SaveRecordAsync(string SaveFileName, int tnCommonclientNumber, string AddEditState) {
            this.SaveRecordAsync(SaveFileName, tnCommonclientNumber, AddEditState, null);
        }
        
        /// <summary>
        /// Lazily creates the save delegates. The end and completion handlers are named here, and
        /// the begin step is OnSaveRecord.
        /// </summary>
        public void SaveRecordAsync(string SaveFileName, int tnCommonclientNumber, string AddEditState, object userState) {
            if ((this.OnSaveRecordBeginOperationDelegate == null)) {
                this.OnSaveRecordBeginOperationDelegate = new BeginOperationDelegate(this.OnSaveRecord);
            }
            if ((this.OnEndSaveRecordDelegate == null)) {
                this.OnEndSaveRecordDelegate = new EndOperationDelegate(this.OnEndSaveRecord);
            }
            if ((this.OnSaveRecordCompletedDelegate == null)) {
                this.OnSaveRecordCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveRecordCompleted);
            }
            // Array order must stay file name, client number, add/edit state to match
            // OnSaveRecord.
            base.InvokeAsync(this.OnSaveRecordBeginOperationDelegate, new object[] {
                        SaveFileName,
                        tnCommonclientNumber,
                        AddEditState}, this.OnEndSaveRecordDelegate, this.OnSaveRecordCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call that returns nothing; failures reach the caller only as exceptions.
        /// </summary>
        public void SendEmail(Model.EmailParameter _EmailParam, int tnCommonclientnumber, System.Collections.Generic.List<string> PCRFormTypeUpload) {
            base.Channel.SendEmail(_EmailParam, tnCommonclientnumber, PCRFormTypeUpload);
        }
        
        /// <summary>
        /// Starts the email call; the list is passed as the same reference, not copied here.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSendEmail(Model.EmailParameter _EmailParam, int tnCommonclientnumber, System.Collections.Generic.List<string> PCRFormTypeUpload, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSendEmail(_EmailParam, tnCommonclientnumber, PCRFormTypeUpload, callback, asyncState);
        }
        
        /// <summary>
        /// Index 2 is cast to List of string; a null list passes through unchanged.
        /// </summary>
        private System.IAsyncResult OnSendEmail(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Model.EmailParameter _EmailParam = ((Model.EmailParameter)(inValues[0]));
            int tnCommonclientnumber = ((int)(inValues[1]));
            System.Collections.Generic.List<string> PCRFormTypeUpload = ((System.Collections.Generic.List<string>)(inValues[2]));
            return this.BeginSendEmail(_EmailParam, tnCommonclientnumber, PCRFormTypeUpload, callback, asyncState);
        }
        
        /// <summary>
        /// Null user-state overload of SendEmailAsync.
        /// </summary>
        public void SendEmailAsync(Model.EmailParameter _EmailParam, int tnCommonclientnumber, System.Collections.Generic.List<string> PCRFormTypeUpload) {
            this.SendEmailAsync(_EmailParam, tnCommonclientnumber, PCRFormTypeUpload, null);
        }
        
        /// <summary>
        /// Creates each SendEmail delegate once per client instance before the call is dispatched.
        /// </summary>
        public void SendEmailAsync(Model.EmailParameter _EmailParam, int tnCommonclientnumber, System.Collections.Generic.List<string> PCRFormTypeUpload, object userState) {
            if ((this.OnSendEmailBeginOperationDelegate == null)) {
                this.OnSendEmailBeginOperationDelegate = new BeginOperationDelegate(this.OnSendEmail);
            }
            if ((this.OnEndSendEmailDelegate == null)) {
                this.OnEndSendEmailDelegate = new EndOperationDelegate(this.OnEndSendEmail);
            }
            if ((this.OnSendEmailCompletedDelegate == null)) {
                this.OnSendEmailCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSendEmailCompleted);
            }
            // Completion, with no return value, is reported through the callback held in
            // OnSendEmailCompletedDelegate.
            base.InvokeAsync(this.OnSendEmailBeginOperationDelegate, new object[] {
                        _EmailParam,
                        tnCommonclientnumber,
                        PCRFormTypeUpload}, this.OnEndSendEmailDelegate, this.OnSendEmailCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Index 0 is unboxed as the int account type and index 1 read as the DP id string.
        /// </summary>
        private System.IAsyncResult OnProfileMastDPID(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int Accttype = ((int)(inValues[0]));
            string Ndpid = ((string)(inValues[1]));
            return this.BeginProfileMastDPID(Accttype, Ndpid, callback, asyncState);
        }
        
        /// <summary>
        /// Expects the client list at index 0 and the crud state string at index 1.
        /// </summary>
        private System.IAsyncResult OnProfileRejectionReason(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Model.modCCMClientlist ccmclientlist = ((Model.modCCMClientlist)(inValues[0]));
            string CrudState = ((string)(inValues[1]));
            return this.BeginProfileRejectionReason(ccmclientlist, CrudState, callback, asyncState);
        }
        
        /// <summary>
        /// Reads only the file name at index 0 and starts the dispatch call.
        /// </summary>
        private System.IAsyncResult OnLDDispatch(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string SaveFileName = ((string)(inValues[0]));
            return this.BeginLDDispatch(SaveFileName, callback, asyncState);
        }
    }
}
