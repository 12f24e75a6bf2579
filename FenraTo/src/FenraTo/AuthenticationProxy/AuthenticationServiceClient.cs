// Written for the build in the generated style of the proxy files beside it: the client of AuthenticationService (no file held it), written from the service interface and its callers.
namespace FenraTo.AuthenticationProxy {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AuthenticationServiceClient : System.ServiceModel.ClientBase<FenraTo.AuthenticationProxy.AuthenticationService>, FenraTo.AuthenticationProxy.AuthenticationService {
        
        private System.ServiceModel.ClientBase<FenraTo.AuthenticationProxy.AuthenticationService>.BeginOperationDelegate onBeginOptionHistoryDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.AuthenticationProxy.AuthenticationService>.EndOperationDelegate onEndOptionHistoryDelegate;
        
        private System.Threading.SendOrPostCallback onOptionHistoryCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.AuthenticationProxy.AuthenticationService>.BeginOperationDelegate onBegingetMenuListWithVersionNoDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.AuthenticationProxy.AuthenticationService>.EndOperationDelegate onEndgetMenuListWithVersionNoDelegate;
        
        private System.Threading.SendOrPostCallback ongetMenuListWithVersionNoCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.AuthenticationProxy.AuthenticationService>.BeginOperationDelegate onBegingetpandetailsDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.AuthenticationProxy.AuthenticationService>.EndOperationDelegate onEndgetpandetailsDelegate;
        
        private System.Threading.SendOrPostCallback ongetpandetailsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.AuthenticationProxy.AuthenticationService>.BeginOperationDelegate onBeginGetFirmDetailsDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.AuthenticationProxy.AuthenticationService>.EndOperationDelegate onEndGetFirmDetailsDelegate;
        
        private System.Threading.SendOrPostCallback onGetFirmDetailsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.AuthenticationProxy.AuthenticationService>.BeginOperationDelegate onBegingetFirmListDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.AuthenticationProxy.AuthenticationService>.EndOperationDelegate onEndgetFirmListDelegate;
        
        private System.Threading.SendOrPostCallback ongetFirmListCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.AuthenticationProxy.AuthenticationService>.BeginOperationDelegate onBegingetMenuListDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.AuthenticationProxy.AuthenticationService>.EndOperationDelegate onEndgetMenuListDelegate;
        
        private System.Threading.SendOrPostCallback ongetMenuListCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.AuthenticationProxy.AuthenticationService>.BeginOperationDelegate onBeginSetQuickLaunchDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.AuthenticationProxy.AuthenticationService>.EndOperationDelegate onEndSetQuickLaunchDelegate;
        
        private System.Threading.SendOrPostCallback onSetQuickLaunchCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.AuthenticationProxy.AuthenticationService>.BeginOperationDelegate onBegingetUserDetailsDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.AuthenticationProxy.AuthenticationService>.EndOperationDelegate onEndgetUserDetailsDelegate;
        
        private System.Threading.SendOrPostCallback ongetUserDetailsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.AuthenticationProxy.AuthenticationService>.BeginOperationDelegate onBeginCheckRakshakConnectionDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.AuthenticationProxy.AuthenticationService>.EndOperationDelegate onEndCheckRakshakConnectionDelegate;
        
        private System.Threading.SendOrPostCallback onCheckRakshakConnectionCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.AuthenticationProxy.AuthenticationService>.BeginOperationDelegate onBeginSendErrorMailDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.AuthenticationProxy.AuthenticationService>.EndOperationDelegate onEndSendErrorMailDelegate;
        
        private System.Threading.SendOrPostCallback onSendErrorMailCompletedDelegate;
        
        public AuthenticationServiceClient() {
        }
        
        public AuthenticationServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public AuthenticationServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AuthenticationServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AuthenticationServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OptionHistoryCompleted;
        
        public event System.EventHandler<getMenuListWithVersionNoCompletedEventArgs> getMenuListWithVersionNoCompleted;
        
        public event System.EventHandler<getpandetailsCompletedEventArgs> getpandetailsCompleted;
        
        public event System.EventHandler<GetFirmDetailsCompletedEventArgs> GetFirmDetailsCompleted;
        
        public event System.EventHandler<getFirmListCompletedEventArgs> getFirmListCompleted;
        
        public event System.EventHandler<getMenuListCompletedEventArgs> getMenuListCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SetQuickLaunchCompleted;
        
        public event System.EventHandler<getUserDetailsCompletedEventArgs> getUserDetailsCompleted;
        
        public event System.EventHandler<CheckRakshakConnectionCompletedEventArgs> CheckRakshakConnectionCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SendErrorMailCompleted;
        
        public void OptionHistory(string MainMenu, string MenuName, int nAspUniqueid) {
            base.Channel.OptionHistory(MainMenu, MenuName, nAspUniqueid);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginOptionHistory(string MainMenu, string MenuName, int nAspUniqueid, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginOptionHistory(MainMenu, MenuName, nAspUniqueid, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndOptionHistory(System.IAsyncResult result) {
            base.Channel.EndOptionHistory(result);
        }
        
        private System.IAsyncResult OnBeginOptionHistory(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string MainMenu = ((string)(inValues[0]));
            string MenuName = ((string)(inValues[1]));
            int nAspUniqueid = ((int)(inValues[2]));
            return this.BeginOptionHistory(MainMenu, MenuName, nAspUniqueid, callback, asyncState);
        }
        
        private object[] OnEndOptionHistory(System.IAsyncResult result) {
            this.EndOptionHistory(result);
            return null;
        }
        
        private void OnOptionHistoryCompleted(object state) {
            if ((this.OptionHistoryCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.OptionHistoryCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OptionHistoryAsync(string MainMenu, string MenuName, int nAspUniqueid) {
            this.OptionHistoryAsync(MainMenu, MenuName, nAspUniqueid, null);
        }
        
        public void OptionHistoryAsync(string MainMenu, string MenuName, int nAspUniqueid, object userState) {
            if ((this.onBeginOptionHistoryDelegate == null)) {
                this.onBeginOptionHistoryDelegate = new BeginOperationDelegate(this.OnBeginOptionHistory);
            }
            if ((this.onEndOptionHistoryDelegate == null)) {
                this.onEndOptionHistoryDelegate = new EndOperationDelegate(this.OnEndOptionHistory);
            }
            if ((this.onOptionHistoryCompletedDelegate == null)) {
                this.onOptionHistoryCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOptionHistoryCompleted);
            }
            base.InvokeAsync(this.onBeginOptionHistoryDelegate, new object[] {
                        MainMenu,
                        MenuName,
                        nAspUniqueid}, this.onEndOptionHistoryDelegate, this.onOptionHistoryCompletedDelegate, userState);
        }
        
        public byte[] getMenuListWithVersionNo(out string ChatServiceUrl, string vApplicationName, string vVersionFolderName) {
            return base.Channel.getMenuListWithVersionNo(out ChatServiceUrl, vApplicationName, vVersionFolderName);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetMenuListWithVersionNo(string vApplicationName, string vVersionFolderName, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetMenuListWithVersionNo(vApplicationName, vVersionFolderName, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public byte[] EndgetMenuListWithVersionNo(out string ChatServiceUrl, System.IAsyncResult result) {
            return base.Channel.EndgetMenuListWithVersionNo(out ChatServiceUrl, result);
        }
        
        private System.IAsyncResult OnBegingetMenuListWithVersionNo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string vApplicationName = ((string)(inValues[0]));
            string vVersionFolderName = ((string)(inValues[1]));
            return this.BegingetMenuListWithVersionNo(vApplicationName, vVersionFolderName, callback, asyncState);
        }
        
        private object[] OnEndgetMenuListWithVersionNo(System.IAsyncResult result) {
            string ChatServiceUrl = this.GetDefaultValueForInitialization<string>();
            byte[] retVal = this.EndgetMenuListWithVersionNo(out ChatServiceUrl, result);
            return new object[] {
                    ChatServiceUrl,
                    retVal};
        }
        
        private void OngetMenuListWithVersionNoCompleted(object state) {
            if ((this.getMenuListWithVersionNoCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.getMenuListWithVersionNoCompleted(this, new getMenuListWithVersionNoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getMenuListWithVersionNoAsync(string vApplicationName, string vVersionFolderName) {
            this.getMenuListWithVersionNoAsync(vApplicationName, vVersionFolderName, null);
        }
        
        public void getMenuListWithVersionNoAsync(string vApplicationName, string vVersionFolderName, object userState) {
            if ((this.onBegingetMenuListWithVersionNoDelegate == null)) {
                this.onBegingetMenuListWithVersionNoDelegate = new BeginOperationDelegate(this.OnBegingetMenuListWithVersionNo);
            }
            if ((this.onEndgetMenuListWithVersionNoDelegate == null)) {
                this.onEndgetMenuListWithVersionNoDelegate = new EndOperationDelegate(this.OnEndgetMenuListWithVersionNo);
            }
            if ((this.ongetMenuListWithVersionNoCompletedDelegate == null)) {
                this.ongetMenuListWithVersionNoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetMenuListWithVersionNoCompleted);
            }
            base.InvokeAsync(this.onBegingetMenuListWithVersionNoDelegate, new object[] {
                        vApplicationName,
                        vVersionFolderName}, this.onEndgetMenuListWithVersionNoDelegate, this.ongetMenuListWithVersionNoCompletedDelegate, userState);
        }
        
        public string getpandetails(string PanNumber) {
            return base.Channel.getpandetails(PanNumber);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult Begingetpandetails(string PanNumber, System.AsyncCallback callback, object asyncState) {
            return base.Channel.Begingetpandetails(PanNumber, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string Endgetpandetails(System.IAsyncResult result) {
            return base.Channel.Endgetpandetails(result);
        }
        
        private System.IAsyncResult OnBegingetpandetails(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string PanNumber = ((string)(inValues[0]));
            return this.Begingetpandetails(PanNumber, callback, asyncState);
        }
        
        private object[] OnEndgetpandetails(System.IAsyncResult result) {
            string retVal = this.Endgetpandetails(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetpandetailsCompleted(object state) {
            if ((this.getpandetailsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.getpandetailsCompleted(this, new getpandetailsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getpandetailsAsync(string PanNumber) {
            this.getpandetailsAsync(PanNumber, null);
        }
        
        public void getpandetailsAsync(string PanNumber, object userState) {
            if ((this.onBegingetpandetailsDelegate == null)) {
                this.onBegingetpandetailsDelegate = new BeginOperationDelegate(this.OnBegingetpandetails);
            }
            if ((this.onEndgetpandetailsDelegate == null)) {
                this.onEndgetpandetailsDelegate = new EndOperationDelegate(this.OnEndgetpandetails);
            }
            if ((this.ongetpandetailsCompletedDelegate == null)) {
                this.ongetpandetailsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetpandetailsCompleted);
            }
            base.InvokeAsync(this.onBegingetpandetailsDelegate, new object[] {
                        PanNumber}, this.onEndgetpandetailsDelegate, this.ongetpandetailsCompletedDelegate, userState);
        }
        
        public byte[] GetFirmDetails(out string DllVersion, out string ReportURI) {
            return base.Channel.GetFirmDetails(out DllVersion, out ReportURI);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetFirmDetails(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetFirmDetails(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public byte[] EndGetFirmDetails(out string DllVersion, out string ReportURI, System.IAsyncResult result) {
            return base.Channel.EndGetFirmDetails(out DllVersion, out ReportURI, result);
        }
        
        private System.IAsyncResult OnBeginGetFirmDetails(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetFirmDetails(callback, asyncState);
        }
        
        private object[] OnEndGetFirmDetails(System.IAsyncResult result) {
            string DllVersion = this.GetDefaultValueForInitialization<string>();
            string ReportURI = this.GetDefaultValueForInitialization<string>();
            byte[] retVal = this.EndGetFirmDetails(out DllVersion, out ReportURI, result);
            return new object[] {
                    DllVersion,
                    ReportURI,
                    retVal};
        }
        
        private void OnGetFirmDetailsCompleted(object state) {
            if ((this.GetFirmDetailsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetFirmDetailsCompleted(this, new GetFirmDetailsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetFirmDetailsAsync() {
            this.GetFirmDetailsAsync(null);
        }
        
        public void GetFirmDetailsAsync(object userState) {
            if ((this.onBeginGetFirmDetailsDelegate == null)) {
                this.onBeginGetFirmDetailsDelegate = new BeginOperationDelegate(this.OnBeginGetFirmDetails);
            }
            if ((this.onEndGetFirmDetailsDelegate == null)) {
                this.onEndGetFirmDetailsDelegate = new EndOperationDelegate(this.OnEndGetFirmDetails);
            }
            if ((this.onGetFirmDetailsCompletedDelegate == null)) {
                this.onGetFirmDetailsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetFirmDetailsCompleted);
            }
            base.InvokeAsync(this.onBeginGetFirmDetailsDelegate, null, this.onEndGetFirmDetailsDelegate, this.onGetFirmDetailsCompletedDelegate, userState);
        }
        
        public Model.clsZipFile getFirmList(out string vNewVersionNo, out string vVersionZipName, out int vNoOfFilesInZip, bool IsSingleSignon, string vApplicationName, string vVersionFolderName) {
            return base.Channel.getFirmList(out vNewVersionNo, out vVersionZipName, out vNoOfFilesInZip, IsSingleSignon, vApplicationName, vVersionFolderName);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetFirmList(bool IsSingleSignon, string vApplicationName, string vVersionFolderName, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetFirmList(IsSingleSignon, vApplicationName, vVersionFolderName, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetFirmList(out string vNewVersionNo, out string vVersionZipName, out int vNoOfFilesInZip, System.IAsyncResult result) {
            return base.Channel.EndgetFirmList(out vNewVersionNo, out vVersionZipName, out vNoOfFilesInZip, result);
        }
        
        private System.IAsyncResult OnBegingetFirmList(object[] inValues, System.AsyncCallback callback, object asyncState) {
            bool IsSingleSignon = ((bool)(inValues[0]));
            string vApplicationName = ((string)(inValues[1]));
            string vVersionFolderName = ((string)(inValues[2]));
            return this.BegingetFirmList(IsSingleSignon, vApplicationName, vVersionFolderName, callback, asyncState);
        }
        
        private object[] OnEndgetFirmList(System.IAsyncResult result) {
            string vNewVersionNo = this.GetDefaultValueForInitialization<string>();
            string vVersionZipName = this.GetDefaultValueForInitialization<string>();
            int vNoOfFilesInZip = this.GetDefaultValueForInitialization<int>();
            Model.clsZipFile retVal = this.EndgetFirmList(out vNewVersionNo, out vVersionZipName, out vNoOfFilesInZip, result);
            return new object[] {
                    vNewVersionNo,
                    vVersionZipName,
                    vNoOfFilesInZip,
                    retVal};
        }
        
        private void OngetFirmListCompleted(object state) {
            if ((this.getFirmListCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.getFirmListCompleted(this, new getFirmListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getFirmListAsync(bool IsSingleSignon, string vApplicationName, string vVersionFolderName) {
            this.getFirmListAsync(IsSingleSignon, vApplicationName, vVersionFolderName, null);
        }
        
        public void getFirmListAsync(bool IsSingleSignon, string vApplicationName, string vVersionFolderName, object userState) {
            if ((this.onBegingetFirmListDelegate == null)) {
                this.onBegingetFirmListDelegate = new BeginOperationDelegate(this.OnBegingetFirmList);
            }
            if ((this.onEndgetFirmListDelegate == null)) {
                this.onEndgetFirmListDelegate = new EndOperationDelegate(this.OnEndgetFirmList);
            }
            if ((this.ongetFirmListCompletedDelegate == null)) {
                this.ongetFirmListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetFirmListCompleted);
            }
            base.InvokeAsync(this.onBegingetFirmListDelegate, new object[] {
                        IsSingleSignon,
                        vApplicationName,
                        vVersionFolderName}, this.onEndgetFirmListDelegate, this.ongetFirmListCompletedDelegate, userState);
        }
        
        public byte[] getMenuList(out string ChatServiceUrl) {
            return base.Channel.getMenuList(out ChatServiceUrl);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetMenuList(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetMenuList(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public byte[] EndgetMenuList(out string ChatServiceUrl, System.IAsyncResult result) {
            return base.Channel.EndgetMenuList(out ChatServiceUrl, result);
        }
        
        private System.IAsyncResult OnBegingetMenuList(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BegingetMenuList(callback, asyncState);
        }
        
        private object[] OnEndgetMenuList(System.IAsyncResult result) {
            string ChatServiceUrl = this.GetDefaultValueForInitialization<string>();
            byte[] retVal = this.EndgetMenuList(out ChatServiceUrl, result);
            return new object[] {
                    ChatServiceUrl,
                    retVal};
        }
        
        private void OngetMenuListCompleted(object state) {
            if ((this.getMenuListCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.getMenuListCompleted(this, new getMenuListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getMenuListAsync() {
            this.getMenuListAsync(null);
        }
        
        public void getMenuListAsync(object userState) {
            if ((this.onBegingetMenuListDelegate == null)) {
                this.onBegingetMenuListDelegate = new BeginOperationDelegate(this.OnBegingetMenuList);
            }
            if ((this.onEndgetMenuListDelegate == null)) {
                this.onEndgetMenuListDelegate = new EndOperationDelegate(this.OnEndgetMenuList);
            }
            if ((this.ongetMenuListCompletedDelegate == null)) {
                this.ongetMenuListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetMenuListCompleted);
            }
            base.InvokeAsync(this.onBegingetMenuListDelegate, null, this.onEndgetMenuListDelegate, this.ongetMenuListCompletedDelegate, userState);
        }
        
        public void SetQuickLaunch(string UID, bool IsPined) {
            base.Channel.SetQuickLaunch(UID, IsPined);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetQuickLaunch(string UID, bool IsPined, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetQuickLaunch(UID, IsPined, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndSetQuickLaunch(System.IAsyncResult result) {
            base.Channel.EndSetQuickLaunch(result);
        }
        
        private System.IAsyncResult OnBeginSetQuickLaunch(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string UID = ((string)(inValues[0]));
            bool IsPined = ((bool)(inValues[1]));
            return this.BeginSetQuickLaunch(UID, IsPined, callback, asyncState);
        }
        
        private object[] OnEndSetQuickLaunch(System.IAsyncResult result) {
            this.EndSetQuickLaunch(result);
            return null;
        }
        
        private void OnSetQuickLaunchCompleted(object state) {
            if ((this.SetQuickLaunchCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SetQuickLaunchCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SetQuickLaunchAsync(string UID, bool IsPined) {
            this.SetQuickLaunchAsync(UID, IsPined, null);
        }
        
        public void SetQuickLaunchAsync(string UID, bool IsPined, object userState) {
            if ((this.onBeginSetQuickLaunchDelegate == null)) {
                this.onBeginSetQuickLaunchDelegate = new BeginOperationDelegate(this.OnBeginSetQuickLaunch);
            }
            if ((this.onEndSetQuickLaunchDelegate == null)) {
                this.onEndSetQuickLaunchDelegate = new EndOperationDelegate(this.OnEndSetQuickLaunch);
            }
            if ((this.onSetQuickLaunchCompletedDelegate == null)) {
                this.onSetQuickLaunchCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetQuickLaunchCompleted);
            }
            base.InvokeAsync(this.onBeginSetQuickLaunchDelegate, new object[] {
                        UID,
                        IsPined}, this.onEndSetQuickLaunchDelegate, this.onSetQuickLaunchCompletedDelegate, userState);
        }
        
        public bool getUserDetails(out string NewUserName, out string NewPassword, string UserName, string Password, string NewUserID, string URL, string Domain) {
            return base.Channel.getUserDetails(out NewUserName, out NewPassword, UserName, Password, NewUserID, URL, Domain);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetUserDetails(string UserName, string Password, string NewUserID, string URL, string Domain, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetUserDetails(UserName, Password, NewUserID, URL, Domain, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndgetUserDetails(out string NewUserName, out string NewPassword, System.IAsyncResult result) {
            return base.Channel.EndgetUserDetails(out NewUserName, out NewPassword, result);
        }
        
        private System.IAsyncResult OnBegingetUserDetails(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string UserName = ((string)(inValues[0]));
            string Password = ((string)(inValues[1]));
            string NewUserID = ((string)(inValues[2]));
            string URL = ((string)(inValues[3]));
            string Domain = ((string)(inValues[4]));
            return this.BegingetUserDetails(UserName, Password, NewUserID, URL, Domain, callback, asyncState);
        }
        
        private object[] OnEndgetUserDetails(System.IAsyncResult result) {
            string NewUserName = this.GetDefaultValueForInitialization<string>();
            string NewPassword = this.GetDefaultValueForInitialization<string>();
            bool retVal = this.EndgetUserDetails(out NewUserName, out NewPassword, result);
            return new object[] {
                    NewUserName,
                    NewPassword,
                    retVal};
        }
        
        private void OngetUserDetailsCompleted(object state) {
            if ((this.getUserDetailsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.getUserDetailsCompleted(this, new getUserDetailsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getUserDetailsAsync(string UserName, string Password, string NewUserID, string URL, string Domain) {
            this.getUserDetailsAsync(UserName, Password, NewUserID, URL, Domain, null);
        }
        
        public void getUserDetailsAsync(string UserName, string Password, string NewUserID, string URL, string Domain, object userState) {
            if ((this.onBegingetUserDetailsDelegate == null)) {
                this.onBegingetUserDetailsDelegate = new BeginOperationDelegate(this.OnBegingetUserDetails);
            }
            if ((this.onEndgetUserDetailsDelegate == null)) {
                this.onEndgetUserDetailsDelegate = new EndOperationDelegate(this.OnEndgetUserDetails);
            }
            if ((this.ongetUserDetailsCompletedDelegate == null)) {
                this.ongetUserDetailsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetUserDetailsCompleted);
            }
            base.InvokeAsync(this.onBegingetUserDetailsDelegate, new object[] {
                        UserName,
                        Password,
                        NewUserID,
                        URL,
                        Domain}, this.onEndgetUserDetailsDelegate, this.ongetUserDetailsCompletedDelegate, userState);
        }
        
        public bool CheckRakshakConnection(string UserName, string Password, string DataSource) {
            return base.Channel.CheckRakshakConnection(UserName, Password, DataSource);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCheckRakshakConnection(string UserName, string Password, string DataSource, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCheckRakshakConnection(UserName, Password, DataSource, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndCheckRakshakConnection(System.IAsyncResult result) {
            return base.Channel.EndCheckRakshakConnection(result);
        }
        
        private System.IAsyncResult OnBeginCheckRakshakConnection(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string UserName = ((string)(inValues[0]));
            string Password = ((string)(inValues[1]));
            string DataSource = ((string)(inValues[2]));
            return this.BeginCheckRakshakConnection(UserName, Password, DataSource, callback, asyncState);
        }
        
        private object[] OnEndCheckRakshakConnection(System.IAsyncResult result) {
            bool retVal = this.EndCheckRakshakConnection(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCheckRakshakConnectionCompleted(object state) {
            if ((this.CheckRakshakConnectionCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CheckRakshakConnectionCompleted(this, new CheckRakshakConnectionCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CheckRakshakConnectionAsync(string UserName, string Password, string DataSource) {
            this.CheckRakshakConnectionAsync(UserName, Password, DataSource, null);
        }
        
        public void CheckRakshakConnectionAsync(string UserName, string Password, string DataSource, object userState) {
            if ((this.onBeginCheckRakshakConnectionDelegate == null)) {
                this.onBeginCheckRakshakConnectionDelegate = new BeginOperationDelegate(this.OnBeginCheckRakshakConnection);
            }
            if ((this.onEndCheckRakshakConnectionDelegate == null)) {
                this.onEndCheckRakshakConnectionDelegate = new EndOperationDelegate(this.OnEndCheckRakshakConnection);
            }
            if ((this.onCheckRakshakConnectionCompletedDelegate == null)) {
                this.onCheckRakshakConnectionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCheckRakshakConnectionCompleted);
            }
            base.InvokeAsync(this.onBeginCheckRakshakConnectionDelegate, new object[] {
                        UserName,
                        Password,
                        DataSource}, this.onEndCheckRakshakConnectionDelegate, this.onCheckRakshakConnectionCompletedDelegate, userState);
        }
        
        public void InsertRefreshAudit(string LevelName, string MenuName) {
            base.Channel.InsertRefreshAudit(LevelName, MenuName);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginInsertRefreshAudit(string LevelName, string MenuName, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginInsertRefreshAudit(LevelName, MenuName, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndInsertRefreshAudit(System.IAsyncResult result) {
            base.Channel.EndInsertRefreshAudit(result);
        }
        
        public void SendErrorMail(string vFilename, byte[] vContent) {
            base.Channel.SendErrorMail(vFilename, vContent);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSendErrorMail(string vFilename, byte[] vContent, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSendErrorMail(vFilename, vContent, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndSendErrorMail(System.IAsyncResult result) {
            base.Channel.EndSendErrorMail(result);
        }
        
        private System.IAsyncResult OnBeginSendErrorMail(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string vFilename = ((string)(inValues[0]));
            byte[] vContent = ((byte[])(inValues[1]));
            return this.BeginSendErrorMail(vFilename, vContent, callback, asyncState);
        }
        
        private object[] OnEndSendErrorMail(System.IAsyncResult result) {
            this.EndSendErrorMail(result);
            return null;
        }
        
        private void OnSendErrorMailCompleted(object state) {
            if ((this.SendErrorMailCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SendErrorMailCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SendErrorMailAsync(string vFilename, byte[] vContent) {
            this.SendErrorMailAsync(vFilename, vContent, null);
        }
        
        public void SendErrorMailAsync(string vFilename, byte[] vContent, object userState) {
            if ((this.onBeginSendErrorMailDelegate == null)) {
                this.onBeginSendErrorMailDelegate = new BeginOperationDelegate(this.OnBeginSendErrorMail);
            }
            if ((this.onEndSendErrorMailDelegate == null)) {
                this.onEndSendErrorMailDelegate = new EndOperationDelegate(this.OnEndSendErrorMail);
            }
            if ((this.onSendErrorMailCompletedDelegate == null)) {
                this.onSendErrorMailCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSendErrorMailCompleted);
            }
            base.InvokeAsync(this.onBeginSendErrorMailDelegate, new object[] {
                        vFilename,
                        vContent}, this.onEndSendErrorMailDelegate, this.onSendErrorMailCompletedDelegate, userState);
        }
    }
}
