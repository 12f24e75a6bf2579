// Written for the build in the generated style of the proxy files beside it: the *CompletedEventArgs of LdUploadService that the code uses and no file defined; each Result/out property reads the results array in the order the OnEnd method packs it (out values first, return value last).
namespace FenraTo.UploadProxy {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class DoUploadCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public DoUploadCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string vErrorSC {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
        
        public FenraTo.UploadProxy.LdUploadServiceUploadFile Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((FenraTo.UploadProxy.LdUploadServiceUploadFile)(this.results[1]));
            }
        }
    }
}
