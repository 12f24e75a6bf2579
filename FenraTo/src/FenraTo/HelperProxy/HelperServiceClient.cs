namespace FenraTo.HelperProxy {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class HelperServiceClient : System.ServiceModel.ClientBase<FenraTo.HelperProxy.HelperService>, FenraTo.HelperProxy.HelperService {
        
        private BeginOperationDelegate onBeginSendSMSDelegate;
        
        private EndOperationDelegate onEndSendSMSDelegate;
        
        private System.Threading.SendOrPostCallback onSendSMSCompletedDelegate;
        
        public HelperServiceClient() {
        }
        
        public HelperServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public HelperServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public HelperServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public HelperServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public event System.EventHandler<SendSMSCompletedEventArgs> SendSMSCompleted;
        
        public Model.clsZipFile SendSMS(out string Errorlist, int ReportCode, string FileName) {
            return base.Channel.SendSMS(out Errorlist, ReportCode, FileName);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSendSMS(int ReportCode, string FileName, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSendSMS(ReportCode, FileName, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndSendSMS(out string Errorlist, System.IAsyncResult result) {
            return base.Channel.EndSendSMS(out Errorlist, result);
        }
        
        private System.IAsyncResult OnBeginSendSMS(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int ReportCode = ((int)(inValues[0]));
            string FileName = ((string)(inValues[1]));
            return this.BeginSendSMS(ReportCode, FileName, callback, asyncState);
        }
        
        private object[] OnEndSendSMS(System.IAsyncResult result) {
            string Errorlist = this.GetDefaultValueForInitialization<string>();
            Model.clsZipFile retVal = this.EndSendSMS(out Errorlist, result);
            return new object[] {
                    Errorlist,
                    retVal};
        }
        
        private void OnSendSMSCompleted(object state) {
            if ((this.SendSMSCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SendSMSCompleted(this, new SendSMSCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SendSMSAsync(int ReportCode, string FileName) {
            this.SendSMSAsync(ReportCode, FileName, null);
        }
        
        public void SendSMSAsync(int ReportCode, string FileName, object userState) {
            if ((this.onBeginSendSMSDelegate == null)) {
                this.onBeginSendSMSDelegate = new BeginOperationDelegate(this.OnBeginSendSMS);
            }
            if ((this.onEndSendSMSDelegate == null)) {
                this.onEndSendSMSDelegate = new EndOperationDelegate(this.OnEndSendSMS);
            }
            if ((this.onSendSMSCompletedDelegate == null)) {
                this.onSendSMSCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSendSMSCompleted);
            }
            base.InvokeAsync(this.onBeginSendSMSDelegate, new object[] {
                        ReportCode,
                        FileName}, this.onEndSendSMSDelegate, this.onSendSMSCompletedDelegate, userState);
        }
    }
}
