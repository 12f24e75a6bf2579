namespace FenraTo.UploadProxy {
    using System;
    
    
    /// <remarks/>
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LdUploadServiceUploadFile[]))]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    public partial class LdUploadServiceUploadFile : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string fileNameField;
        
        private byte[] contentField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FileName {
            get {
                return this.fileNameField;
            }
            set {
                this.fileNameField = value;
                this.RaisePropertyChanged("FileName");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FileNameSpecified {
            get {
                return (this.fileNameField != null);
            }
            set {
                if ((value == true)) {
                    this.fileNameField = "";
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary")]
        public byte[] Content {
            get {
                return this.contentField;
            }
            set {
                this.contentField = value;
                this.RaisePropertyChanged("Content");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ContentSpecified {
            get {
                return (this.contentField != null);
            }
            set {
                if ((value == true)) {
                    this.contentField = new byte[0];
                }
            }
        }
    }
}

namespace FenraTo.UploadProxy {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class LdUploadServiceClient : System.ServiceModel.ClientBase<LdUploadService>, LdUploadService {

        private System.ServiceModel.ClientBase<LdUploadService>.BeginOperationDelegate onBeginDoUploadDelegate;

        private System.ServiceModel.ClientBase<LdUploadService>.EndOperationDelegate onEndDoUploadDelegate;

        private System.Threading.SendOrPostCallback onDoUploadCompletedDelegate;

        public LdUploadServiceClient() {
        }
        
        public LdUploadServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public LdUploadServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LdUploadServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LdUploadServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        public event System.EventHandler<DoUploadCompletedEventArgs> DoUploadCompleted;

        public LdUploadServiceUploadFile DoUpload(out string vErrorSC, string vFilename, byte[] vContent, bool vAppend) {
            return base.Channel.DoUpload(out vErrorSC, vFilename, vContent, vAppend);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDoUpload(string vFilename, byte[] vContent, bool vAppend, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDoUpload(vFilename, vContent, vAppend, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public LdUploadServiceUploadFile EndDoUpload(out string vErrorSC, System.IAsyncResult result) {
            return base.Channel.EndDoUpload(out vErrorSC, result);
        }
        
        private System.IAsyncResult OnBeginDoUpload(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string vFilename = ((string)(inValues[0]));
            byte[] vContent = ((byte[])(inValues[1]));
            bool vAppend = ((bool)(inValues[2]));
            return this.BeginDoUpload(vFilename, vContent, vAppend, callback, asyncState);
        }
        
        private object[] OnEndDoUpload(System.IAsyncResult result) {
            string vErrorSC = base.GetDefaultValueForInitialization<string>();
            LdUploadServiceUploadFile retVal = this.EndDoUpload(out vErrorSC, result);
            return new object[] {
                    vErrorSC,
                    retVal};
        }
        
        private void OnDoUploadCompleted(object state) {
            if ((this.DoUploadCompleted != null)) {
                System.ServiceModel.ClientBase<LdUploadService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<LdUploadService>.InvokeAsyncCompletedEventArgs)(state));
                this.DoUploadCompleted(this, new DoUploadCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DoUploadAsync(string vFilename, byte[] vContent, bool vAppend) {
            this.DoUploadAsync(vFilename, vContent, vAppend, null);
        }
        
        public void DoUploadAsync(string vFilename, byte[] vContent, bool vAppend, object userState) {
            if ((this.onBeginDoUploadDelegate == null)) {
                this.onBeginDoUploadDelegate = new System.ServiceModel.ClientBase<LdUploadService>.BeginOperationDelegate(this.OnBeginDoUpload);
            }
            if ((this.onEndDoUploadDelegate == null)) {
                this.onEndDoUploadDelegate = new System.ServiceModel.ClientBase<LdUploadService>.EndOperationDelegate(this.OnEndDoUpload);
            }
            if ((this.onDoUploadCompletedDelegate == null)) {
                this.onDoUploadCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDoUploadCompleted);
            }
            base.InvokeAsync(this.onBeginDoUploadDelegate, new object[] {
                        vFilename,
                        vContent,
                        vAppend}, this.onEndDoUploadDelegate, this.onDoUploadCompletedDelegate, userState);
        }
    }
}
