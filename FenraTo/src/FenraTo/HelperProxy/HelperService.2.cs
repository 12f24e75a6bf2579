#pragma warning disable 1591

namespace FenraTo.HelperProxy {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="", ConfigurationName="HelperProxy.HelperService")]
    public interface HelperService {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:HelperService/SendSMS", ReplyAction="urn:HelperService/SendSMSResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:HelperService/SendSMSFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile SendSMS(out string Errorlist, int ReportCode, string FileName);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:HelperService/SendSMS", ReplyAction="urn:HelperService/SendSMSResponse")]
        System.IAsyncResult BeginSendSMS(int ReportCode, string FileName, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndSendSMS(out string Errorlist, System.IAsyncResult result);
    }
}
