namespace FenraTo.DayToDayProxy {
    using System.ServiceModel;
    
    
    public partial class DayToDayServiceClient : System.ServiceModel.ClientBase<DayToDayService>, DayToDayService {
        #region getccmClientDetailView
        
        /// <summary>
        /// This is the End half of getccmClientDetailView. The IAsyncResult must come from
        /// BegingetccmClientDetailView on this same client. A fault raised by the service is thrown
        /// here, not at Begin.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetccmClientDetailView(System.IAsyncResult result) {
            return base.Channel.EndgetccmClientDetailView(result);
        }
        
        /// <summary>
        /// Index 0 must hold a modCCMClientlist or null, because any other type makes the cast
        /// throw InvalidCastException. Indices 1 and 2 are both strings, so swapping View and
        /// CrudState where the array is built would pass unnoticed.
        /// </summary>
        private System.IAsyncResult OnBegingetccmClientDetailView(object[] inValues, System.AsyncCallback callback, object asyncState) {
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
        
        /// <summary>
        /// The event arguments are built from e.Results as passed by InvokeAsync, which is the
        /// array from OnEndgetccmClientDetailView, or no service value when Error is set.
        /// </summary>
        private void OngetccmClientDetailViewCompleted(object state) {
            if ((this.getccmClientDetailViewCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.getccmClientDetailViewCompleted(this, new getccmClientDetailViewCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getccmClientDetailViewAsync(Model.modCCMClientlist cmclietnlist, string View, string CrudState) {
            this.getccmClientDetailViewAsync(cmclietnlist, View, CrudState, null);
        }
        
        /// <summary>
        /// The three delegates are created once per client and then reused. The array below is read
        /// back by index in OnBegingetccmClientDetailView, so the order of cmclietnlist, View and
        /// CrudState is fixed.
        /// </summary>
        public void getccmClientDetailViewAsync(Model.modCCMClientlist cmclietnlist, string View, string CrudState, object userState) {
            if ((this.onBegingetccmClientDetailViewDelegate == null)) {
                this.onBegingetccmClientDetailViewDelegate = new BeginOperationDelegate(this.OnBegingetccmClientDetailView);
            }
            if ((this.onEndgetccmClientDetailViewDelegate == null)) {
                this.onEndgetccmClientDetailViewDelegate = new EndOperationDelegate(this.OnEndgetccmClientDetailView);
            }
            if ((this.ongetccmClientDetailViewCompletedDelegate == null)) {
                this.ongetccmClientDetailViewCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetccmClientDetailViewCompleted);
            }
            base.InvokeAsync(this.onBegingetccmClientDetailViewDelegate, new object[] {
                        cmclietnlist,
                        View,
                        CrudState}, this.onEndgetccmClientDetailViewDelegate, this.ongetccmClientDetailViewCompletedDelegate, userState);
        }
        #endregion
        #region getAddCountryStateAddProof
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
        
        private System.IAsyncResult OnBegingetAddCountryStateAddProof(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Unboxing index 0 to int needs a boxed Int32. A null element would throw
            // NullReferenceException here. The array built in getAddCountryStateAddProofAsync from
            // an int parameter always supplies a boxed Int32.
            int tnCommonclientNumber = ((int)(inValues[0]));
            return this.BegingetAddCountryStateAddProof(tnCommonclientNumber, callback, asyncState);
        }
        
        private object[] OnEndgetAddCountryStateAddProof(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetAddCountryStateAddProof(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetAddCountryStateAddProofCompleted(object state) {
            if ((this.getAddCountryStateAddProofCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.getAddCountryStateAddProofCompleted(this, new getAddCountryStateAddProofCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getAddCountryStateAddProofAsync(int tnCommonclientNumber) {
            this.getAddCountryStateAddProofAsync(tnCommonclientNumber, null);
        }
        
        public void getAddCountryStateAddProofAsync(int tnCommonclientNumber, object userState) {
            if ((this.onBegingetAddCountryStateAddProofDelegate == null)) {
                this.onBegingetAddCountryStateAddProofDelegate = new BeginOperationDelegate(this.OnBegingetAddCountryStateAddProof);
            }
            if ((this.onEndgetAddCountryStateAddProofDelegate == null)) {
                this.onEndgetAddCountryStateAddProofDelegate = new EndOperationDelegate(this.OnEndgetAddCountryStateAddProof);
            }
            if ((this.ongetAddCountryStateAddProofCompletedDelegate == null)) {
                this.ongetAddCountryStateAddProofCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetAddCountryStateAddProofCompleted);
            }
            base.InvokeAsync(this.onBegingetAddCountryStateAddProofDelegate, new object[] {
                        tnCommonclientNumber}, this.onEndgetAddCountryStateAddProofDelegate, this.ongetAddCountryStateAddProofCompletedDelegate, userState);
        }
        #endregion
        #region getUccServReq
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
        
        /// <summary>
        /// This operation takes no arguments. InvokeAsync is given null for inValues, and this
        /// method never reads the array.
        /// </summary>
        private System.IAsyncResult OnBegingetUccServReq(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BegingetUccServReq(callback, asyncState);
        }
        
        private object[] OnEndgetUccServReq(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetUccServReq(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetUccServReqCompleted(object state) {
            if ((this.getUccServReqCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.getUccServReqCompleted(this, new getUccServReqCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getUccServReqAsync() {
            this.getUccServReqAsync(null);
        }
        
        public void getUccServReqAsync(object userState) {
            if ((this.onBegingetUccServReqDelegate == null)) {
                this.onBegingetUccServReqDelegate = new BeginOperationDelegate(this.OnBegingetUccServReq);
            }
            if ((this.onEndgetUccServReqDelegate == null)) {
                this.onEndgetUccServReqDelegate = new EndOperationDelegate(this.OnEndgetUccServReq);
            }
            if ((this.ongetUccServReqCompletedDelegate == null)) {
                this.ongetUccServReqCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetUccServReqCompleted);
            }
            // Passing null instead of an empty array works because OnBegingetUccServReq ignores
            // inValues.
            base.InvokeAsync(this.onBegingetUccServReqDelegate, null, this.onEndgetUccServReqDelegate, this.ongetUccServReqCompletedDelegate, userState);
        }
        #endregion
        #region BankMast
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
        
        /// <summary>
        /// As with getUccServReq, BankMastAsync passes null for the arguments and nothing here
        /// reads them.
        /// </summary>
        private System.IAsyncResult OnBeginBankMast(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginBankMast(callback, asyncState);
        }
        
        private object[] OnEndBankMast(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndBankMast(result);
            return new object[] {
                    retVal};
        }
        
        private void OnBankMastCompleted(object state) {
            if ((this.BankMastCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.BankMastCompleted(this, new BankMastCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void BankMastAsync() {
            this.BankMastAsync(null);
        }
        
        public void BankMastAsync(object userState) {
            if ((this.onBeginBankMastDelegate == null)) {
                this.onBeginBankMastDelegate = new BeginOperationDelegate(this.OnBeginBankMast);
            }
            if ((this.onEndBankMastDelegate == null)) {
                this.onEndBankMastDelegate = new EndOperationDelegate(this.OnEndBankMast);
            }
            if ((this.onBankMastCompletedDelegate == null)) {
                this.onBankMastCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnBankMastCompleted);
            }
            base.InvokeAsync(this.onBeginBankMastDelegate, null, this.onEndBankMastDelegate, this.onBankMastCompletedDelegate, userState);
        }
        #endregion
        #region LedgBalCheck
        /// <summary>
        /// The result is a string, not a clsZipFile, so LedgBalCheckCompletedEventArgs receives a
        /// string at index 0 of Results.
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
        
        private System.IAsyncResult OnBeginLedgBalCheck(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string cClientCode = ((string)(inValues[0]));
            return this.BeginLedgBalCheck(cClientCode, callback, asyncState);
        }
        
        private object[] OnEndLedgBalCheck(System.IAsyncResult result) {
            string retVal = this.EndLedgBalCheck(result);
            return new object[] {
                    retVal};
        }
        
        private void OnLedgBalCheckCompleted(object state) {
            if ((this.LedgBalCheckCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.LedgBalCheckCompleted(this, new LedgBalCheckCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void LedgBalCheckAsync(string cClientCode) {
            this.LedgBalCheckAsync(cClientCode, null);
        }
        
        public void LedgBalCheckAsync(string cClientCode, object userState) {
            if ((this.onBeginLedgBalCheckDelegate == null)) {
                this.onBeginLedgBalCheckDelegate = new BeginOperationDelegate(this.OnBeginLedgBalCheck);
            }
            if ((this.onEndLedgBalCheckDelegate == null)) {
                this.onEndLedgBalCheckDelegate = new EndOperationDelegate(this.OnEndLedgBalCheck);
            }
            if ((this.onLedgBalCheckCompletedDelegate == null)) {
                this.onLedgBalCheckCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLedgBalCheckCompleted);
            }
            base.InvokeAsync(this.onBeginLedgBalCheckDelegate, new object[] {
                        cClientCode}, this.onEndLedgBalCheckDelegate, this.onLedgBalCheckCompletedDelegate, userState);
        }
        #endregion
        #region DPBenCheck
        /// <summary>
        /// ErrorMessage is an out parameter returned together with the bool. In the APM pair it
        /// moves to EndDPBenCheck, because Begin cannot hand back outputs before the reply exists.
        /// </summary>
        public bool DPBenCheck(out string ErrorMessage, string DPCode, string DPId, string ClientCode, int CommonNo) {
            return base.Channel.DPBenCheck(out ErrorMessage, DPCode, DPId, ClientCode, CommonNo);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDPBenCheck(string DPCode, string DPId, string ClientCode, int CommonNo, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDPBenCheck(DPCode, DPId, ClientCode, CommonNo, callback, asyncState);
        }
        
        /// <summary>
        /// The out parameter comes back only from End, ahead of the IAsyncResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndDPBenCheck(out string ErrorMessage, System.IAsyncResult result) {
            return base.Channel.EndDPBenCheck(out ErrorMessage, result);
        }
        
        private System.IAsyncResult OnBeginDPBenCheck(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string DPCode = ((string)(inValues[0]));
            string DPId = ((string)(inValues[1]));
            string ClientCode = ((string)(inValues[2]));
            // CommonNo must arrive as a boxed int. DPCode, DPId and ClientCode are all strings
            // read by position, so their order must match DPBenCheckAsync.
            int CommonNo = ((int)(inValues[3]));
            return this.BeginDPBenCheck(DPCode, DPId, ClientCode, CommonNo, callback, asyncState);
        }
        
        private object[] OnEndDPBenCheck(System.IAsyncResult result) {
            // This initial value only satisfies definite assignment for the out argument.
            // EndDPBenCheck always overwrites it before it is used.
            string ErrorMessage = this.GetDefaultValueForInitialization<string>();
            bool retVal = this.EndDPBenCheck(out ErrorMessage, result);
            // The order is fixed: ErrorMessage at index 0 and the bool at index 1.
            // DPBenCheckCompletedEventArgs receives this array as Results, so swapping the two
            // changes what its readers see.
            return new object[] {
                    ErrorMessage,
                    retVal};
        }
        
        private void OnDPBenCheckCompleted(object state) {
            if ((this.DPBenCheckCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.DPBenCheckCompleted(this, new DPBenCheckCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DPBenCheckAsync(string DPCode, string DPId, string ClientCode, int CommonNo) {
            this.DPBenCheckAsync(DPCode, DPId, ClientCode, CommonNo, null);
        }
        
        public void DPBenCheckAsync(string DPCode, string DPId, string ClientCode, int CommonNo, object userState) {
            if ((this.onBeginDPBenCheckDelegate == null)) {
                this.onBeginDPBenCheckDelegate = new BeginOperationDelegate(this.OnBeginDPBenCheck);
            }
            if ((this.onEndDPBenCheckDelegate == null)) {
                this.onEndDPBenCheckDelegate = new EndOperationDelegate(this.OnEndDPBenCheck);
            }
            if ((this.onDPBenCheckCompletedDelegate == null)) {
                this.onDPBenCheckCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDPBenCheckCompleted);
            }
            base.InvokeAsync(this.onBeginDPBenCheckDelegate, new object[] {
                        DPCode,
                        DPId,
                        ClientCode,
                        CommonNo}, this.onEndDPBenCheckDelegate, this.onDPBenCheckCompletedDelegate, userState);
        }
        #endregion
        #region GetBankDetails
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
        
        private System.IAsyncResult OnBeginGetBankDetails(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string OptionType = ((string)(inValues[0]));
            return this.BeginGetBankDetails(OptionType, callback, asyncState);
        }
        
        private object[] OnEndGetBankDetails(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndGetBankDetails(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetBankDetailsCompleted(object state) {
            if ((this.GetBankDetailsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetBankDetailsCompleted(this, new GetBankDetailsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetBankDetailsAsync(string OptionType) {
            this.GetBankDetailsAsync(OptionType, null);
        }
        
        public void GetBankDetailsAsync(string OptionType, object userState) {
            if ((this.onBeginGetBankDetailsDelegate == null)) {
                this.onBeginGetBankDetailsDelegate = new BeginOperationDelegate(this.OnBeginGetBankDetails);
            }
            if ((this.onEndGetBankDetailsDelegate == null)) {
                this.onEndGetBankDetailsDelegate = new EndOperationDelegate(this.OnEndGetBankDetails);
            }
            if ((this.onGetBankDetailsCompletedDelegate == null)) {
                this.onGetBankDetailsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBankDetailsCompleted);
            }
            base.InvokeAsync(this.onBeginGetBankDetailsDelegate, new object[] {
                        OptionType}, this.onEndGetBankDetailsDelegate, this.onGetBankDetailsCompletedDelegate, userState);
        }
        #endregion
        #region SaveRecord
        
        /// <summary>
        /// SaveRecord yields a string from End. A fault from the service is thrown here.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndSaveRecord(System.IAsyncResult result) {
            return base.Channel.EndSaveRecord(result);
        }
        
        /// <summary>
        /// The single string result sits at index 0 of the Results handed to
        /// SaveRecordCompletedEventArgs.
        /// </summary>
        private object[] OnEndSaveRecord(System.IAsyncResult result) {
            string retVal = this.EndSaveRecord(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSaveRecordCompleted(object state) {
            if ((this.SaveRecordCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SaveRecordCompleted(this, new SaveRecordCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        #endregion
        #region SendEmail
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndSendEmail(System.IAsyncResult result) {
            base.Channel.EndSendEmail(result);
        }
        
        /// <summary>
        /// SendEmail returns nothing, so there is no result array. Returning null is expected here,
        /// and the completion handler does not read Results.
        /// </summary>
        private object[] OnEndSendEmail(System.IAsyncResult result) {
            this.EndSendEmail(result);
            return null;
        }
        
        private void OnSendEmailCompleted(object state) {
            if ((this.SendEmailCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                // SendEmail uses plain AsyncCompletedEventArgs, so handlers get only Error,
                // Cancelled and UserState, with no result to read.
                this.SendEmailCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        #endregion
        #region ProfileMastDPID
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
        
        /// <summary>
        /// Accttype is unboxed from index 0 as an int and Ndpid is read from index 1 as a string.
        /// An element of any other type at either index makes the cast throw.
        /// </summary>
        private System.IAsyncResult OnBeginProfileMastDPID(object[] inValues, System.AsyncCallback callback, object asyncState) {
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
            if ((this.ProfileMastDPIDCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ProfileMastDPIDCompleted(this, new ProfileMastDPIDCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// This overload forwards to the overload that takes a userState, passing null, so
        /// completions from several concurrent calls cannot be told apart by state.
        /// </summary>
        public void ProfileMastDPIDAsync(int Accttype, string Ndpid) {
            this.ProfileMastDPIDAsync(Accttype, Ndpid, null);
        }
        #endregion
    }
}
