namespace FenraTo.DayToDayProxy {
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class DayToDayServiceClient : System.ServiceModel.ClientBase<DayToDayService>, DayToDayService {
        #region getProfileAddSearchDetails
        private void OngetProfileAddSearchDetailsCompleted(object state) {
            if ((this.getProfileAddSearchDetailsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.getProfileAddSearchDetailsCompleted(this, new getProfileAddSearchDetailsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getProfileAddSearchDetailsAsync(string tcClientCode, string tcOptionCalled) {
            this.getProfileAddSearchDetailsAsync(tcClientCode, tcOptionCalled, null);
        }
        
        public void getProfileAddSearchDetailsAsync(string tcClientCode, string tcOptionCalled, object userState) {
            if ((this.onBegingetProfileAddSearchDetailsDelegate == null)) {
                this.onBegingetProfileAddSearchDetailsDelegate = new BeginOperationDelegate(this.OnBegingetProfileAddSearchDetails);
            }
            if ((this.onEndgetProfileAddSearchDetailsDelegate == null)) {
                this.onEndgetProfileAddSearchDetailsDelegate = new EndOperationDelegate(this.OnEndgetProfileAddSearchDetails);
            }
            if ((this.ongetProfileAddSearchDetailsCompletedDelegate == null)) {
                this.ongetProfileAddSearchDetailsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetProfileAddSearchDetailsCompleted);
            }
            base.InvokeAsync(this.onBegingetProfileAddSearchDetailsDelegate, new object[] {
                        tcClientCode,
                        tcOptionCalled}, this.onEndgetProfileAddSearchDetailsDelegate, this.ongetProfileAddSearchDetailsCompletedDelegate, userState);
        }
        #endregion
        #region getClientAddStatus
        public Model.clsZipFile getClientAddStatus(int CommonNumber, string FirmNumber, string CurrCRUDState, string PanNumber) {
            return base.Channel.getClientAddStatus(CommonNumber, FirmNumber, CurrCRUDState, PanNumber);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetClientAddStatus(int CommonNumber, string FirmNumber, string CurrCRUDState, string PanNumber, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetClientAddStatus(CommonNumber, FirmNumber, CurrCRUDState, PanNumber, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetClientAddStatus(System.IAsyncResult result) {
            return base.Channel.EndgetClientAddStatus(result);
        }
        
        private System.IAsyncResult OnBegingetClientAddStatus(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int CommonNumber = ((int)(inValues[0]));
            string FirmNumber = ((string)(inValues[1]));
            string CurrCRUDState = ((string)(inValues[2]));
            string PanNumber = ((string)(inValues[3]));
            return this.BegingetClientAddStatus(CommonNumber, FirmNumber, CurrCRUDState, PanNumber, callback, asyncState);
        }
        
        private object[] OnEndgetClientAddStatus(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetClientAddStatus(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetClientAddStatusCompleted(object state) {
            if ((this.getClientAddStatusCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.getClientAddStatusCompleted(this, new getClientAddStatusCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getClientAddStatusAsync(int CommonNumber, string FirmNumber, string CurrCRUDState, string PanNumber) {
            this.getClientAddStatusAsync(CommonNumber, FirmNumber, CurrCRUDState, PanNumber, null);
        }
        
        public void getClientAddStatusAsync(int CommonNumber, string FirmNumber, string CurrCRUDState, string PanNumber, object userState) {
            if ((this.onBegingetClientAddStatusDelegate == null)) {
                this.onBegingetClientAddStatusDelegate = new BeginOperationDelegate(this.OnBegingetClientAddStatus);
            }
            if ((this.onEndgetClientAddStatusDelegate == null)) {
                this.onEndgetClientAddStatusDelegate = new EndOperationDelegate(this.OnEndgetClientAddStatus);
            }
            if ((this.ongetClientAddStatusCompletedDelegate == null)) {
                this.ongetClientAddStatusCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetClientAddStatusCompleted);
            }
            base.InvokeAsync(this.onBegingetClientAddStatusDelegate, new object[] {
                        CommonNumber,
                        FirmNumber,
                        CurrCRUDState,
                        PanNumber}, this.onEndgetClientAddStatusDelegate, this.ongetClientAddStatusCompletedDelegate, userState);
        }
        #endregion
        #region getccmClientDetailView
        public Model.clsZipFile getccmClientDetailView(Model.modCCMClientlist cmclietnlist, string View, string CrudState) {
            return base.Channel.getccmClientDetailView(cmclietnlist, View, CrudState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetccmClientDetailView(Model.modCCMClientlist cmclietnlist, string View, string CrudState, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetccmClientDetailView(cmclietnlist, View, CrudState, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetccmClientDetailView(System.IAsyncResult result) {
            return base.Channel.EndgetccmClientDetailView(result);
        }
        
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
        
        private void OngetccmClientDetailViewCompleted(object state) {
            if ((this.getccmClientDetailViewCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.getccmClientDetailViewCompleted(this, new getccmClientDetailViewCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getccmClientDetailViewAsync(Model.modCCMClientlist cmclietnlist, string View, string CrudState) {
            this.getccmClientDetailViewAsync(cmclietnlist, View, CrudState, null);
        }
        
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
        
        private System.IAsyncResult OnBeginDPBenCheck(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string DPCode = ((string)(inValues[0]));
            string DPId = ((string)(inValues[1]));
            string ClientCode = ((string)(inValues[2]));
            int CommonNo = ((int)(inValues[3]));
            return this.BeginDPBenCheck(DPCode, DPId, ClientCode, CommonNo, callback, asyncState);
        }
        
        private object[] OnEndDPBenCheck(System.IAsyncResult result) {
            string ErrorMessage = this.GetDefaultValueForInitialization<string>();
            bool retVal = this.EndDPBenCheck(out ErrorMessage, result);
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
        public string SaveRecord(string SaveFileName, string AddEditState) {
            return base.Channel.SaveRecord(SaveFileName, AddEditState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSaveRecord(string SaveFileName, string AddEditState, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveRecord(SaveFileName, AddEditState, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndSaveRecord(System.IAsyncResult result) {
            return base.Channel.EndSaveRecord(result);
        }
        
        private System.IAsyncResult OnBeginSaveRecord(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string SaveFileName = ((string)(inValues[0]));
            string AddEditState = ((string)(inValues[1]));
            return this.BeginSaveRecord(SaveFileName, AddEditState, callback, asyncState);
        }
        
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
        
        public void SaveRecordAsync(string SaveFileName, string AddEditState) {
            this.SaveRecordAsync(SaveFileName, AddEditState, null);
        }
        
        public void SaveRecordAsync(string SaveFileName, string AddEditState, object userState) {
            if ((this.onBeginSaveRecordDelegate == null)) {
                this.onBeginSaveRecordDelegate = new BeginOperationDelegate(this.OnBeginSaveRecord);
            }
            if ((this.onEndSaveRecordDelegate == null)) {
                this.onEndSaveRecordDelegate = new EndOperationDelegate(this.OnEndSaveRecord);
            }
            if ((this.onSaveRecordCompletedDelegate == null)) {
                this.onSaveRecordCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveRecordCompleted);
            }
            base.InvokeAsync(this.onBeginSaveRecordDelegate, new object[] {
                        SaveFileName,
                        AddEditState}, this.onEndSaveRecordDelegate, this.onSaveRecordCompletedDelegate, userState);
        }
        #endregion
        #region SendEmail
        public void SendEmail(Model.EmailParameter _EmailParam, System.Collections.Generic.List<string> PCRFormTypeUpload) {
            base.Channel.SendEmail(_EmailParam, PCRFormTypeUpload);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSendEmail(Model.EmailParameter _EmailParam, System.Collections.Generic.List<string> PCRFormTypeUpload, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSendEmail(_EmailParam, PCRFormTypeUpload, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndSendEmail(System.IAsyncResult result) {
            base.Channel.EndSendEmail(result);
        }
        
        private System.IAsyncResult OnBeginSendEmail(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Model.EmailParameter _EmailParam = ((Model.EmailParameter)(inValues[0]));
            System.Collections.Generic.List<string> PCRFormTypeUpload = ((System.Collections.Generic.List<string>)(inValues[1]));
            return this.BeginSendEmail(_EmailParam, PCRFormTypeUpload, callback, asyncState);
        }
        
        private object[] OnEndSendEmail(System.IAsyncResult result) {
            this.EndSendEmail(result);
            return null;
        }
        
        private void OnSendEmailCompleted(object state) {
            if ((this.SendEmailCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SendEmailCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SendEmailAsync(Model.EmailParameter _EmailParam, System.Collections.Generic.List<string> PCRFormTypeUpload) {
            this.SendEmailAsync(_EmailParam, PCRFormTypeUpload, null);
        }
        
        public void SendEmailAsync(Model.EmailParameter _EmailParam, System.Collections.Generic.List<string> PCRFormTypeUpload, object userState) {
            if ((this.onBeginSendEmailDelegate == null)) {
                this.onBeginSendEmailDelegate = new BeginOperationDelegate(this.OnBeginSendEmail);
            }
            if ((this.onEndSendEmailDelegate == null)) {
                this.onEndSendEmailDelegate = new EndOperationDelegate(this.OnEndSendEmail);
            }
            if ((this.onSendEmailCompletedDelegate == null)) {
                this.onSendEmailCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSendEmailCompleted);
            }
            base.InvokeAsync(this.onBeginSendEmailDelegate, new object[] {
                        _EmailParam,
                        PCRFormTypeUpload}, this.onEndSendEmailDelegate, this.onSendEmailCompletedDelegate, userState);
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
        
        public void ProfileMastDPIDAsync(int Accttype, string Ndpid) {
            this.ProfileMastDPIDAsync(Accttype, Ndpid, null);
        }
        #endregion
    }
}
