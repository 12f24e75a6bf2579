namespace FenraTo.DayToDayProxy {
    using System;


    public partial class DayToDayServiceClient : System.ServiceModel.ClientBase<DayToDayService>, DayToDayService {
        
        /// <summary>
        /// EditorBrowsable Advanced hides the Begin/End pair from default IntelliSense listings,
        /// leaving the event-based Async methods in view.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetccmClientDetailView(System.IAsyncResult result) {
            // End must receive the IAsyncResult from the matching Begin call. It waits for the
            // reply if the reply has not arrived yet and rethrows any fault from the call.
            return base.Channel.EndgetccmClientDetailView(result);
        }
        
        private System.IAsyncResult OngetccmClientDetailView(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The indexes must match the array built in getccmClientDetailViewAsync: 0 is the
            // client list, 1 is View and 2 is CrudState. View and CrudState are both strings, so a
            // swap is not caught at run time and simply sends the values in the wrong roles.
            Model.modCCMClientlist cmclietnlist = ((Model.modCCMClientlist)(inValues[0]));
            string View = ((string)(inValues[1]));
            string CrudState = ((string)(inValues[2]));
            return this.BegingetccmClientDetailView(cmclietnlist, View, CrudState, callback, asyncState);
        }
        
        private object[] OnEndgetccmClientDetailView(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetccmClientDetailView(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetccmClientDetailViewCompleted(object state) {
            // With no subscriber, the result and any error from the call are dropped without
            // notice.
            if ((this.getccmClientDetailViewCompleted != null)) {
                // InvokeAsync hands its completion callback an InvokeAsyncCompletedEventArgs,
                // which is what lets this cast hold.
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                // When the End call failed, e.Error holds the exception and e.Results carries no
                // result.
                this.getccmClientDetailViewCompleted(this, new getccmClientDetailViewCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Null user state means handlers see e.UserState as null and cannot use it to tell
        /// overlapping calls apart.
        /// </summary>
        public void getccmClientDetailViewAsync(Model.modCCMClientlist cmclietnlist, string View, string CrudState) {
            this.getccmClientDetailViewAsync(cmclietnlist, View, CrudState, null);
        }
        
        /// <summary>
        /// userState is returned unchanged as e.UserState to the Completed handler.
        /// </summary>
        public void getccmClientDetailViewAsync(Model.modCCMClientlist cmclietnlist, string View, string CrudState, object userState) {
            // The three delegates are created on the first call and kept in fields. Later calls on
            // this client reuse the same instances.
            if ((this.OngetccmClientDetailViewBeginOperationDelegate == null)) {
                this.OngetccmClientDetailViewBeginOperationDelegate = new BeginOperationDelegate(this.OngetccmClientDetailView);
            }
            if ((this.OnEndgetccmClientDetailViewDelegate == null)) {
                this.OnEndgetccmClientDetailViewDelegate = new EndOperationDelegate(this.OnEndgetccmClientDetailView);
            }
            if ((this.OngetccmClientDetailViewCompletedDelegate == null)) {
                this.OngetccmClientDetailViewCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetccmClientDetailViewCompleted);
            }
            // InvokeAsync runs the Begin delegate with this array and calls the End delegate when
            // the reply arrives. It then posts the completed callback through the synchronization
            // context captured at this call, so a call made on the WPF UI thread raises the
            // Completed event on that thread. An exception thrown by the End call is caught and
            // reaches subscribers as e.Error, not at this call.
            base.InvokeAsync(this.OngetccmClientDetailViewBeginOperationDelegate, new object[] {
                        cmclietnlist,
                        View,
                        CrudState}, this.OnEndgetccmClientDetailViewDelegate, this.OngetccmClientDetailViewCompletedDelegate, userState);
        }
        
        /// <summary>
        /// This blocks the calling thread until the reply arrives or the binding's send timeout
        /// expires. On the UI thread it freezes the window for that time.
        /// </summary>
        public Model.clsZipFile checkIncomedate(Model.modCCMClientlist cmclietnlist, string View, string CrudState) {
            return base.Channel.checkIncomedate(cmclietnlist, View, CrudState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegincheckIncomedate(Model.modCCMClientlist cmclietnlist, string View, string CrudState, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegincheckIncomedate(cmclietnlist, View, CrudState, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndcheckIncomedate(System.IAsyncResult result) {
            return base.Channel.EndcheckIncomedate(result);
        }
        
        private System.IAsyncResult OncheckIncomedate(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Same layout as the detail-view call: 0 is the client list, 1 is View and 2 is
            // CrudState. The two strings can be swapped without any cast failing.
            Model.modCCMClientlist cmclietnlist = ((Model.modCCMClientlist)(inValues[0]));
            string View = ((string)(inValues[1]));
            string CrudState = ((string)(inValues[2]));
            return this.BegincheckIncomedate(cmclietnlist, View, CrudState, callback, asyncState);
        }
        
        private object[] OnEndcheckIncomedate(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndcheckIncomedate(result);
            return new object[] {
                    retVal};
        }
        
        private void OncheckIncomedateCompleted(object state) {
            if ((this.checkIncomedateCompleted != null)) {
                // The state comes from InvokeAsync as InvokeAsyncCompletedEventArgs. Without a
                // subscriber the outcome is discarded.
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.checkIncomedateCompleted(this, new checkIncomedateCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void checkIncomedateAsync(Model.modCCMClientlist cmclietnlist, string View, string CrudState) {
            this.checkIncomedateAsync(cmclietnlist, View, CrudState, null);
        }
        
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
            // Array order must match the indexes read in OncheckIncomedate. The completion is
            // posted to the context current at this call.
            base.InvokeAsync(this.OncheckIncomedateBeginOperationDelegate, new object[] {
                        cmclietnlist,
                        View,
                        CrudState}, this.OnEndcheckIncomedateDelegate, this.OncheckIncomedateCompletedDelegate, userState);
        }
        
        /// <summary>
        /// This is a synchronous call, so faults surface as exceptions to the caller.
        /// </summary>
        public Model.clsZipFile getAddCountryStateAddProof(int tnCommonclientNumber) {
            return base.Channel.getAddCountryStateAddProof(tnCommonclientNumber);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetAddCountryStateAddProof(int tnCommonclientNumber, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetAddCountryStateAddProof(tnCommonclientNumber, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetAddCountryStateAddProof(System.IAsyncResult result) {
            return base.Channel.EndgetAddCountryStateAddProof(result);
        }
        
        private System.IAsyncResult OngetAddCountryStateAddProof(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // This is an unboxing cast, so the slot must hold a boxed int exactly. A boxed long or
            // short throws InvalidCastException even when the value fits.
            int tnCommonclientNumber = ((int)(inValues[0]));
            return this.BegingetAddCountryStateAddProof(tnCommonclientNumber, callback, asyncState);
        }
        
        private object[] OnEndgetAddCountryStateAddProof(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetAddCountryStateAddProof(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetAddCountryStateAddProofCompleted(object state) {
            // No subscriber means the reply and any failure are ignored.
            if ((this.getAddCountryStateAddProofCompleted != null)) {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.getAddCountryStateAddProofCompleted(this, new getAddCountryStateAddProofCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getAddCountryStateAddProofAsync(int tnCommonclientNumber) {
            this.getAddCountryStateAddProofAsync(tnCommonclientNumber, null);
        }
        
        public void getAddCountryStateAddProofAsync(int tnCommonclientNumber, object userState) {
            if ((this.OngetAddCountryStateAddProofBeginOperationDelegate == null)) {
                this.OngetAddCountryStateAddProofBeginOperationDelegate = new BeginOperationDelegate(this.OngetAddCountryStateAddProof);
            }
            if ((this.OnEndgetAddCountryStateAddProofDelegate == null)) {
                this.OnEndgetAddCountryStateAddProofDelegate = new EndOperationDelegate(this.OnEndgetAddCountryStateAddProof);
            }
            if ((this.OngetAddCountryStateAddProofCompletedDelegate == null)) {
                this.OngetAddCountryStateAddProofCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetAddCountryStateAddProofCompleted);
            }
            // The int is boxed into the array here, which is why OngetAddCountryStateAddProof
            // unboxes it with an int cast.
            base.InvokeAsync(this.OngetAddCountryStateAddProofBeginOperationDelegate, new object[] {
                        tnCommonclientNumber}, this.OnEndgetAddCountryStateAddProofDelegate, this.OngetAddCountryStateAddProofCompletedDelegate, userState);
        }
        
        /// <summary>
        /// This blocks until the service replies, and it takes no arguments.
        /// </summary>
        public Model.clsZipFile getUccServReq() {
            return base.Channel.getUccServReq();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetUccServReq(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetUccServReq(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetUccServReq(System.IAsyncResult result) {
            return base.Channel.EndgetUccServReq(result);
        }
        
        private System.IAsyncResult OngetUccServReq(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // inValues is not read, because the operation takes no arguments.
            return this.BegingetUccServReq(callback, asyncState);
        }
        
        private object[] OnEndgetUccServReq(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetUccServReq(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetUccServReqCompleted(object state) {
            // Results and errors are dropped when nothing is subscribed.
            if ((this.getUccServReqCompleted != null)) {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.getUccServReqCompleted(this, new getUccServReqCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getUccServReqAsync() {
            this.getUccServReqAsync(null);
        }
        
        public void getUccServReqAsync(object userState) {
            if ((this.OngetUccServReqBeginOperationDelegate == null)) {
                this.OngetUccServReqBeginOperationDelegate = new BeginOperationDelegate(this.OngetUccServReq);
            }
            if ((this.OnEndgetUccServReqDelegate == null)) {
                this.OnEndgetUccServReqDelegate = new EndOperationDelegate(this.OnEndgetUccServReq);
            }
            if ((this.OngetUccServReqCompletedDelegate == null)) {
                this.OngetUccServReqCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetUccServReqCompleted);
            }
            // OngetUccServReq never reads inValues, so null serves as the argument array. If a
            // parameter is ever added, pass an array whose order matches the indexes read in the
            // Begin delegate.
            base.InvokeAsync(this.OngetUccServReqBeginOperationDelegate, null, this.OnEndgetUccServReqDelegate, this.OngetUccServReqCompletedDelegate, userState);
        }
        
        /// <summary>
        /// A blocking call with no arguments. Any fault is thrown here.
        /// </summary>
        public Model.clsZipFile BankMast() {
            return base.Channel.BankMast();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginBankMast(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginBankMast(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndBankMast(System.IAsyncResult result) {
            return base.Channel.EndBankMast(result);
        }
        
        private System.IAsyncResult OnBankMast(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // inValues is not read, because BankMast takes no arguments.
            return this.BeginBankMast(callback, asyncState);
        }
        
        private object[] OnEndBankMast(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndBankMast(result);
            return new object[] {
                    retVal};
        }
        
        private void OnBankMastCompleted(object state) {
            // BankMast results are discarded if nothing is subscribed.
            if ((this.BankMastCompleted != null)) {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.BankMastCompleted(this, new BankMastCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void BankMastAsync() {
            this.BankMastAsync(null);
        }
        
        public void BankMastAsync(object userState) {
            if ((this.OnBankMastBeginOperationDelegate == null)) {
                this.OnBankMastBeginOperationDelegate = new BeginOperationDelegate(this.OnBankMast);
            }
            if ((this.OnEndBankMastDelegate == null)) {
                this.OnEndBankMastDelegate = new EndOperationDelegate(this.OnEndBankMast);
            }
            if ((this.OnBankMastCompletedDelegate == null)) {
                this.OnBankMastCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnBankMastCompleted);
            }
            // OnBankMast never reads inValues, so null is passed. Any future argument needs an
            // array built in the order the Begin delegate unpacks it.
            base.InvokeAsync(this.OnBankMastBeginOperationDelegate, null, this.OnEndBankMastDelegate, this.OnBankMastCompletedDelegate, userState);
        }
        
        /// <summary>
        /// This waits for the reply. The result is a string, not a zip model.
        /// </summary>
        public string LedgBalCheck(string cClientCode) {
            return base.Channel.LedgBalCheck(cClientCode);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginLedgBalCheck(string cClientCode, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginLedgBalCheck(cClientCode, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndLedgBalCheck(System.IAsyncResult result) {
            return base.Channel.EndLedgBalCheck(result);
        }
        
        private System.IAsyncResult OnLedgBalCheck(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string cClientCode = ((string)(inValues[0]));
            return this.BeginLedgBalCheck(cClientCode, callback, asyncState);
        }
        
        private object[] OnEndLedgBalCheck(System.IAsyncResult result) {
            string retVal = this.EndLedgBalCheck(result);
            return new object[] {
                    retVal};
        }
        
        private void OnLedgBalCheckCompleted(object state) {
            // With no subscriber the returned string and any error are discarded.
            if ((this.LedgBalCheckCompleted != null)) {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.LedgBalCheckCompleted(this, new LedgBalCheckCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void LedgBalCheckAsync(string cClientCode) {
            this.LedgBalCheckAsync(cClientCode, null);
        }
        
        public void LedgBalCheckAsync(string cClientCode, object userState) {
            if ((this.OnLedgBalCheckBeginOperationDelegate == null)) {
                this.OnLedgBalCheckBeginOperationDelegate = new BeginOperationDelegate(this.OnLedgBalCheck);
            }
            if ((this.OnEndLedgBalCheckDelegate == null)) {
                this.OnEndLedgBalCheckDelegate = new EndOperationDelegate(this.OnEndLedgBalCheck);
            }
            if ((this.OnLedgBalCheckCompletedDelegate == null)) {
                this.OnLedgBalCheckCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLedgBalCheckCompleted);
            }
            // The array's single slot is read back as string at index 0 in OnLedgBalCheck.
            base.InvokeAsync(this.OnLedgBalCheckBeginOperationDelegate, new object[] {
                        cClientCode}, this.OnEndLedgBalCheckDelegate, this.OnLedgBalCheckCompletedDelegate, userState);
        }
        
        /// <summary>
        /// The bool and ErrorMessage come from the same reply. ErrorMessage is assigned even when
        /// the call returns true.
        /// </summary>
        public bool DPBenCheck(out string ErrorMessage, string DPCode, string DPId, string ClientCode, int CommonNo) {
            return base.Channel.DPBenCheck(out ErrorMessage, DPCode, DPId, ClientCode, CommonNo);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDPBenCheck(string DPCode, string DPId, string ClientCode, int CommonNo, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDPBenCheck(DPCode, DPId, ClientCode, CommonNo, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndDPBenCheck(out string ErrorMessage, System.IAsyncResult result) {
            return base.Channel.EndDPBenCheck(out ErrorMessage, result);
        }
        
        private System.IAsyncResult OnDPBenCheck(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Slots 0 to 3 follow the order built in DPBenCheckAsync. DPCode, DPId and ClientCode
            // are all strings, so misplacing one of them is not detected here. CommonNo must be a
            // boxed int.
            string DPCode = ((string)(inValues[0]));
            string DPId = ((string)(inValues[1]));
            string ClientCode = ((string)(inValues[2]));
            int CommonNo = ((int)(inValues[3]));
            return this.BeginDPBenCheck(DPCode, DPId, ClientCode, CommonNo, callback, asyncState);
        }
        
        private object[] OnEndDPBenCheck(System.IAsyncResult result) {
            // EndDPBenCheck must assign the out argument before it returns normally. The value
            // that reaches subscribers is the one written there, not this seed.
            string ErrorMessage = this.GetDefaultValueForInitialization<string>();
            bool retVal = this.EndDPBenCheck(out ErrorMessage, result);
            // The array becomes e.Results in DPBenCheckCompletedEventArgs, so its order is fixed:
            // the out ErrorMessage sits at index 0 and the bool result at index 1. Swapping the
            // two entries hands each value to whatever reads the other index.
            return new object[] {
                    ErrorMessage,
                    retVal};
        }
        
        private void OnDPBenCheckCompleted(object state) {
            // e.Results holds both the out message and the bool, in the order built by
            // OnEndDPBenCheck.
            if ((this.DPBenCheckCompleted != null)) {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.DPBenCheckCompleted(this, new DPBenCheckCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DPBenCheckAsync(string DPCode, string DPId, string ClientCode, int CommonNo) {
            this.DPBenCheckAsync(DPCode, DPId, ClientCode, CommonNo, null);
        }
        
        public void DPBenCheckAsync(string DPCode, string DPId, string ClientCode, int CommonNo, object userState) {
            if ((this.OnDPBenCheckBeginOperationDelegate == null)) {
                this.OnDPBenCheckBeginOperationDelegate = new BeginOperationDelegate(this.OnDPBenCheck);
            }
            if ((this.OnEndDPBenCheckDelegate == null)) {
                this.OnEndDPBenCheckDelegate = new EndOperationDelegate(this.OnEndDPBenCheck);
            }
            if ((this.OnDPBenCheckCompletedDelegate == null)) {
                this.OnDPBenCheckCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDPBenCheckCompleted);
            }
            // Array order must match the four indexes read in OnDPBenCheck. Results arrive later
            // as out value first, bool second.
            base.InvokeAsync(this.OnDPBenCheckBeginOperationDelegate, new object[] {
                        DPCode,
                        DPId,
                        ClientCode,
                        CommonNo}, this.OnEndDPBenCheckDelegate, this.OnDPBenCheckCompletedDelegate, userState);
        }
        
        /// <summary>
        /// This blocks the caller until the reply arrives or the call times out.
        /// </summary>
        public Model.clsZipFile GetBankDetails(string OptionType) {
            return base.Channel.GetBankDetails(OptionType);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetBankDetails(string OptionType, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetBankDetails(OptionType, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndGetBankDetails(System.IAsyncResult result) {
            return base.Channel.EndGetBankDetails(result);
        }
        
        private System.IAsyncResult OnGetBankDetails(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string OptionType = ((string)(inValues[0]));
            return this.BeginGetBankDetails(OptionType, callback, asyncState);
        }
        
        private object[] OnEndGetBankDetails(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndGetBankDetails(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetBankDetailsCompleted(object state) {
            // The reply is lost when no handler is attached.
            if ((this.GetBankDetailsCompleted != null)) {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetBankDetailsCompleted(this, new GetBankDetailsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetBankDetailsAsync(string OptionType) {
            this.GetBankDetailsAsync(OptionType, null);
        }
        
        public void GetBankDetailsAsync(string OptionType, object userState) {
            if ((this.OnGetBankDetailsBeginOperationDelegate == null)) {
                this.OnGetBankDetailsBeginOperationDelegate = new BeginOperationDelegate(this.OnGetBankDetails);
            }
            if ((this.OnEndGetBankDetailsDelegate == null)) {
                this.OnEndGetBankDetailsDelegate = new EndOperationDelegate(this.OnEndGetBankDetails);
            }
            if ((this.OnGetBankDetailsCompletedDelegate == null)) {
                this.OnGetBankDetailsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBankDetailsCompleted);
            }
            base.InvokeAsync(this.OnGetBankDetailsBeginOperationDelegate, new object[] {
                        OptionType}, this.OnEndGetBankDetailsDelegate, this.OnGetBankDetailsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Both arguments are passed as strings, so any formatting is preserved as given.
        /// </summary>
        public Model.clsZipFile GetBankcodeVerification(string cBankcode, string nAccnumber) {
            return base.Channel.GetBankcodeVerification(cBankcode, nAccnumber);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetBankcodeVerification(string cBankcode, string nAccnumber, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetBankcodeVerification(cBankcode, nAccnumber, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndGetBankcodeVerification(System.IAsyncResult result) {
            return base.Channel.EndGetBankcodeVerification(result);
        }
        
        private System.IAsyncResult OnGetBankcodeVerification(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Both slots are strings, so cBankcode and nAccnumber in the wrong order pass the
            // casts unnoticed.
            string cBankcode = ((string)(inValues[0]));
            string nAccnumber = ((string)(inValues[1]));
            return this.BeginGetBankcodeVerification(cBankcode, nAccnumber, callback, asyncState);
        }
        
        private object[] OnEndGetBankcodeVerification(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndGetBankcodeVerification(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetBankcodeVerificationCompleted(object state) {
            // A failure reaches handlers as e.Error. Without handlers it is not seen at all.
            if ((this.GetBankcodeVerificationCompleted != null)) {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetBankcodeVerificationCompleted(this, new GetBankcodeVerificationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetBankcodeVerificationAsync(string cBankcode, string nAccnumber) {
            this.GetBankcodeVerificationAsync(cBankcode, nAccnumber, null);
        }
        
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
            // The two strings must keep this order, since OnGetBankcodeVerification reads them by
            // position only.
            base.InvokeAsync(this.OnGetBankcodeVerificationBeginOperationDelegate, new object[] {
                        cBankcode,
                        nAccnumber}, this.OnEndGetBankcodeVerificationDelegate, this.OnGetBankcodeVerificationCompletedDelegate, userState);
        }
        
        /// <summary>
        /// The caller's thread is held until the service returns the string result.
        /// </summary>
        public string SaveRecord(string SaveFileName, int tnCommonclientNumber, string AddEditState) {
            return base.Channel.SaveRecord(SaveFileName, tnCommonclientNumber, AddEditState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSaveRecord(string SaveFileName, int tnCommonclientNumber, string AddEditState, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveRecord(SaveFileName, tnCommonclientNumber, AddEditState, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndSaveRecord(System.IAsyncResult result) {
            return base.Channel.EndSaveRecord(result);
        }
        
        private System.IAsyncResult OnSaveRecord(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The order is SaveFileName, then a boxed int, then AddEditState. Only the middle slot
            // would fail its cast if the order shifted.
            string SaveFileName = ((string)(inValues[0]));
            int tnCommonclientNumber = ((int)(inValues[1]));
            string AddEditState = ((string)(inValues[2]));
            return this.BeginSaveRecord(SaveFileName, tnCommonclientNumber, AddEditState, callback, asyncState);
        }
        
        private object[] OnEndSaveRecord(System.IAsyncResult result) {
            string retVal = this.EndSaveRecord(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSaveRecordCompleted(object state) {
            // The string returned by SaveRecord is visible only to subscribers of this event.
            if ((this.SaveRecordCompleted != null)) {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.SaveRecordCompleted(this, new SaveRecordCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SaveRecordAsync(string SaveFileName, int tnCommonclientNumber, string AddEditState) {
            this.SaveRecordAsync(SaveFileName, tnCommonclientNumber, AddEditState, null);
        }
        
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
            // The int in the middle is boxed here and unboxed at index 1 in OnSaveRecord.
            base.InvokeAsync(this.OnSaveRecordBeginOperationDelegate, new object[] {
                        SaveFileName,
                        tnCommonclientNumber,
                        AddEditState}, this.OnEndSaveRecordDelegate, this.OnSaveRecordCompletedDelegate, userState);
        }
        
        /// <summary>
        /// No value comes back. Failure can show only as an exception.
        /// </summary>
        public void SendEmail(Model.EmailParameter _EmailParam, int tnCommonclientnumber, System.Collections.Generic.List<string> PCRFormTypeUpload) {
            base.Channel.SendEmail(_EmailParam, tnCommonclientnumber, PCRFormTypeUpload);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSendEmail(Model.EmailParameter _EmailParam, int tnCommonclientnumber, System.Collections.Generic.List<string> PCRFormTypeUpload, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSendEmail(_EmailParam, tnCommonclientnumber, PCRFormTypeUpload, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndSendEmail(System.IAsyncResult result) {
            base.Channel.EndSendEmail(result);
        }
        
        private System.IAsyncResult OnSendEmail(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The order is the parameter object, a boxed int, then the list. A null list passes
            // the cast and is sent as null.
            Model.EmailParameter _EmailParam = ((Model.EmailParameter)(inValues[0]));
            int tnCommonclientnumber = ((int)(inValues[1]));
            System.Collections.Generic.List<string> PCRFormTypeUpload = ((System.Collections.Generic.List<string>)(inValues[2]));
            return this.BeginSendEmail(_EmailParam, tnCommonclientnumber, PCRFormTypeUpload, callback, asyncState);
        }
        
        private object[] OnEndSendEmail(System.IAsyncResult result) {
            this.EndSendEmail(result);
            // SendEmail returns void, so there is no result array. OnSendEmailCompleted never
            // reads e.Results, which is what makes null acceptable here.
            return null;
        }
        
        private void OnSendEmailCompleted(object state) {
            // Only completion, error and user state are reported, because SendEmail has no return
            // value.
            if ((this.SendEmailCompleted != null)) {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                // Plain AsyncCompletedEventArgs carries only the error, the cancel flag and the
                // user state, because the operation returns nothing.
                this.SendEmailCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SendEmailAsync(Model.EmailParameter _EmailParam, int tnCommonclientnumber, System.Collections.Generic.List<string> PCRFormTypeUpload) {
            this.SendEmailAsync(_EmailParam, tnCommonclientnumber, PCRFormTypeUpload, null);
        }
        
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
            // The list reference goes into the array as is. It is read back by index 2 in
            // OnSendEmail.
            base.InvokeAsync(this.OnSendEmailBeginOperationDelegate, new object[] {
                        _EmailParam,
                        tnCommonclientnumber,
                        PCRFormTypeUpload}, this.OnEndSendEmailDelegate, this.OnSendEmailCompletedDelegate, userState);
        }
        
        /// <summary>
        /// This waits for the reply, which comes back as a clsZipFile.
        /// </summary>
        public Model.clsZipFile ProfileMastDPID(int Accttype, string Ndpid) {
            return base.Channel.ProfileMastDPID(Accttype, Ndpid);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginProfileMastDPID(int Accttype, string Ndpid, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginProfileMastDPID(Accttype, Ndpid, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndProfileMastDPID(System.IAsyncResult result) {
            return base.Channel.EndProfileMastDPID(result);
        }
        
        private System.IAsyncResult OnProfileMastDPID(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Slot 0 must be a boxed int, and slot 1 is the string Ndpid.
            int Accttype = ((int)(inValues[0]));
            string Ndpid = ((string)(inValues[1]));
            return this.BeginProfileMastDPID(Accttype, Ndpid, callback, asyncState);
        }
        
        private object[] OnEndProfileMastDPID(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndProfileMastDPID(result);
            return new object[] {
                    retVal};
        }
        
        private void OnProfileMastDPIDCompleted(object state) {
            // Without a subscriber the reply is discarded.
            if ((this.ProfileMastDPIDCompleted != null)) {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.ProfileMastDPIDCompleted(this, new ProfileMastDPIDCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ProfileMastDPIDAsync(int Accttype, string Ndpid) {
            this.ProfileMastDPIDAsync(Accttype, Ndpid, null);
        }
        
        public void ProfileMastDPIDAsync(int Accttype, string Ndpid, object userState) {
            if ((this.OnProfileMastDPIDBeginOperationDelegate == null)) {
                this.OnProfileMastDPIDBeginOperationDelegate = new BeginOperationDelegate(this.OnProfileMastDPID);
            }
            if ((this.OnEndProfileMastDPIDDelegate == null)) {
                this.OnEndProfileMastDPIDDelegate = new EndOperationDelegate(this.OnEndProfileMastDPID);
            }
            if ((this.OnProfileMastDPIDCompletedDelegate == null)) {
                this.OnProfileMastDPIDCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnProfileMastDPIDCompleted);
            }
            // Accttype is boxed here and must stay at index 0 for the int cast in
            // OnProfileMastDPID.
            base.InvokeAsync(this.OnProfileMastDPIDBeginOperationDelegate, new object[] {
                        Accttype,
                        Ndpid}, this.OnEndProfileMastDPIDDelegate, this.OnProfileMastDPIDCompletedDelegate, userState);
        }
        
        /// <summary>
        /// The client list object is serialized into the request as it stands at the time of the
        /// call.
        /// </summary>
        public Model.clsZipFile ProfileRejectionReason(Model.modCCMClientlist ccmclientlist, string CrudState) {
            return base.Channel.ProfileRejectionReason(ccmclientlist, CrudState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginProfileRejectionReason(Model.modCCMClientlist ccmclientlist, string CrudState, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginProfileRejectionReason(ccmclientlist, CrudState, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndProfileRejectionReason(System.IAsyncResult result) {
            return base.Channel.EndProfileRejectionReason(result);
        }
        
        private System.IAsyncResult OnProfileRejectionReason(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Slot 0 is the client list and slot 1 is CrudState, matching the array built in
            // ProfileRejectionReasonAsync.
            Model.modCCMClientlist ccmclientlist = ((Model.modCCMClientlist)(inValues[0]));
            string CrudState = ((string)(inValues[1]));
            return this.BeginProfileRejectionReason(ccmclientlist, CrudState, callback, asyncState);
        }
        
        private object[] OnEndProfileRejectionReason(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndProfileRejectionReason(result);
            return new object[] {
                    retVal};
        }
        
        private void OnProfileRejectionReasonCompleted(object state) {
            // Without a subscriber the reply and any error are discarded.
            if ((this.ProfileRejectionReasonCompleted != null)) {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.ProfileRejectionReasonCompleted(this, new ProfileRejectionReasonCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ProfileRejectionReasonAsync(Model.modCCMClientlist ccmclientlist, string CrudState) {
            this.ProfileRejectionReasonAsync(ccmclientlist, CrudState, null);
        }
        
        public void ProfileRejectionReasonAsync(Model.modCCMClientlist ccmclientlist, string CrudState, object userState) {
            if ((this.OnProfileRejectionReasonBeginOperationDelegate == null)) {
                this.OnProfileRejectionReasonBeginOperationDelegate = new BeginOperationDelegate(this.OnProfileRejectionReason);
            }
            if ((this.OnEndProfileRejectionReasonDelegate == null)) {
                this.OnEndProfileRejectionReasonDelegate = new EndOperationDelegate(this.OnEndProfileRejectionReason);
            }
            if ((this.OnProfileRejectionReasonCompletedDelegate == null)) {
                this.OnProfileRejectionReasonCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnProfileRejectionReasonCompleted);
            }
            // The order must match OnProfileRejectionReason: client list, then CrudState.
            base.InvokeAsync(this.OnProfileRejectionReasonBeginOperationDelegate, new object[] {
                        ccmclientlist,
                        CrudState}, this.OnEndProfileRejectionReasonDelegate, this.OnProfileRejectionReasonCompletedDelegate, userState);
        }
        
        /// <summary>
        /// This blocks until the service returns the string result.
        /// </summary>
        public string LDDispatch(string SaveFileName) {
            return base.Channel.LDDispatch(SaveFileName);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginLDDispatch(string SaveFileName, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginLDDispatch(SaveFileName, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndLDDispatch(System.IAsyncResult result) {
            return base.Channel.EndLDDispatch(result);
        }
        
        private System.IAsyncResult OnLDDispatch(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The only slot holds SaveFileName.
            string SaveFileName = ((string)(inValues[0]));
            return this.BeginLDDispatch(SaveFileName, callback, asyncState);
        }
        
        private object[] OnEndLDDispatch(System.IAsyncResult result) {
            string retVal = this.EndLDDispatch(result);
            return new object[] {
                    retVal};
        }
        
        private void OnLDDispatchCompleted(object state) {
            // The state is the InvokeAsyncCompletedEventArgs from ClientBase. A missing subscriber
            // drops the string result.
            if ((this.LDDispatchCompleted != null)) {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.LDDispatchCompleted(this, new LDDispatchCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
    }
}
