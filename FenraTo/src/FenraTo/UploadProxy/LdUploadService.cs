namespace FenraTo.UploadProxy {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="", ConfigurationName="UploadProxy.LdUploadService")]
    public interface LdUploadService {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:LdUploadService/DoUpload", ReplyAction="urn:LdUploadService/DoUploadResponse")]
        FenraTo.UploadProxy.LdUploadServiceUploadFile DoUpload(out string vErrorSC, string vFilename, byte[] vContent, bool vAppend);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:LdUploadService/DoUpload", ReplyAction="urn:LdUploadService/DoUploadResponse")]
        System.IAsyncResult BeginDoUpload(string vFilename, byte[] vContent, bool vAppend, System.AsyncCallback callback, object asyncState);
        
        FenraTo.UploadProxy.LdUploadServiceUploadFile EndDoUpload(out string vErrorSC, System.IAsyncResult result);
    }
}
