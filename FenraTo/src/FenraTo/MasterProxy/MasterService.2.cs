namespace FenraTo.MasterProxy {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="", ConfigurationName="MasterProxy.MasterService")]
    public interface MasterService {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MasterService/getClientView", ReplyAction="urn:MasterService/getClientViewResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MasterService/getClientViewFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getClientView();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:MasterService/getClientView", ReplyAction="urn:MasterService/getClientViewResponse")]
        System.IAsyncResult BegingetClientView(System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetClientView(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MasterService/getClientsCount", ReplyAction="urn:MasterService/getClientsCountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MasterService/getClientsCountFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        int getClientsCount();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:MasterService/getClientsCount", ReplyAction="urn:MasterService/getClientsCountResponse")]
        System.IAsyncResult BegingetClientsCount(System.AsyncCallback callback, object asyncState);
        
        int EndgetClientsCount(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MasterService/getClientCode", ReplyAction="urn:MasterService/getClientCodeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MasterService/getClientCodeFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getClientCode(int CurrentRecord);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:MasterService/getClientCode", ReplyAction="urn:MasterService/getClientCodeResponse")]
        System.IAsyncResult BegingetClientCode(int CurrentRecord, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetClientCode(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MasterService/getClientViewUDSwise", ReplyAction="urn:MasterService/getClientViewUDSwiseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MasterService/getClientViewUDSwiseFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getClientViewUDSwise(string character);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:MasterService/getClientViewUDSwise", ReplyAction="urn:MasterService/getClientViewUDSwiseResponse")]
        System.IAsyncResult BegingetClientViewUDSwise(string character, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetClientViewUDSwise(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MasterService/getIndiClientView", ReplyAction="urn:MasterService/getIndiClientViewResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MasterService/getIndiClientViewFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getIndiClientView(string ClientCode);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:MasterService/getIndiClientView", ReplyAction="urn:MasterService/getIndiClientViewResponse")]
        System.IAsyncResult BegingetIndiClientView(string ClientCode, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetIndiClientView(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MasterService/getClientDetailView", ReplyAction="urn:MasterService/getClientDetailViewResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MasterService/getClientDetailViewFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getClientDetailView(Model.ModClient client, string view);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:MasterService/getClientDetailView", ReplyAction="urn:MasterService/getClientDetailViewResponse")]
        System.IAsyncResult BegingetClientDetailView(Model.ModClient client, string view, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetClientDetailView(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MasterService/getBrokerageView", ReplyAction="urn:MasterService/getBrokerageViewResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MasterService/getBrokerageViewFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getBrokerageView(Model.ModClient client);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:MasterService/getBrokerageView", ReplyAction="urn:MasterService/getBrokerageViewResponse")]
        System.IAsyncResult BegingetBrokerageView(Model.ModClient client, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetBrokerageView(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="urn:MasterService/getDigitalContract", ReplyAction="urn:MasterService/getDigitalContractResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MasterService/getDigitalContractFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getDigitalContract(string Clientcode, System.DateTime StartDate, System.DateTime EndDate);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:MasterService/getDigitalContract", ReplyAction="urn:MasterService/getDigitalContractResponse")]
        System.IAsyncResult BegingetDigitalContract(string Clientcode, System.DateTime StartDate, System.DateTime EndDate, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetDigitalContract(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="urn:MasterService/getDigitalContractClient", ReplyAction="urn:MasterService/getDigitalContractClientResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MasterService/getDigitalContractClientFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getDigitalContractClient(string tcClientCode, System.DateTime StartDate, System.DateTime EndDate);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:MasterService/getDigitalContractClient", ReplyAction="urn:MasterService/getDigitalContractClientResponse")]
        System.IAsyncResult BegingetDigitalContractClient(string tcClientCode, System.DateTime StartDate, System.DateTime EndDate, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetDigitalContractClient(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="urn:MasterService/DigtalContract", ReplyAction="urn:MasterService/DigtalContractResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MasterService/DigtalContractFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile DigtalContract(System.Collections.Generic.List<Model.DigitalContract> _DigCont);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:MasterService/DigtalContract", ReplyAction="urn:MasterService/DigtalContractResponse")]
        System.IAsyncResult BeginDigtalContract(System.Collections.Generic.List<Model.DigitalContract> _DigCont, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndDigtalContract(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="urn:MasterService/DigtalContractSave", ReplyAction="urn:MasterService/DigtalContractSaveResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MasterService/DigtalContractSaveFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile DigtalContractSave(string _DigCont);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:MasterService/DigtalContractSave", ReplyAction="urn:MasterService/DigtalContractSaveResponse")]
        System.IAsyncResult BeginDigtalContractSave(string _DigCont, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndDigtalContractSave(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MasterService/getDigitalContractUpmappedClient", ReplyAction="urn:MasterService/getDigitalContractUpmappedClientResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MasterService/getDigitalContractUpmappedClientFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getDigitalContractUpmappedClient(string tcClientCode, System.DateTime StartDate, System.DateTime EndDate);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:MasterService/getDigitalContractUpmappedClient", ReplyAction="urn:MasterService/getDigitalContractUpmappedClientResponse")]
        System.IAsyncResult BegingetDigitalContractUpmappedClient(string tcClientCode, System.DateTime StartDate, System.DateTime EndDate, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetDigitalContractUpmappedClient(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MasterService/getDigitalContractUpmapped", ReplyAction="urn:MasterService/getDigitalContractUpmappedResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MasterService/getDigitalContractUpmappedFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getDigitalContractUpmapped(string tcClientCode, System.DateTime StartDate, System.DateTime EndDate, string tcPANNumber, string tcBranchCode);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:MasterService/getDigitalContractUpmapped", ReplyAction="urn:MasterService/getDigitalContractUpmappedResponse")]
        System.IAsyncResult BegingetDigitalContractUpmapped(string tcClientCode, System.DateTime StartDate, System.DateTime EndDate, string tcPANNumber, string tcBranchCode, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetDigitalContractUpmapped(System.IAsyncResult result);
    }
}
