namespace FenraTo.DayToDayProxy {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="", ConfigurationName="DayToDayProxy.DayToDayService")]
    public interface DayToDayService {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DayToDayService/FillBeneficaryCharges", ReplyAction="urn:DayToDayService/FillBeneficaryChargesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:DayToDayService/FillBeneficaryChargesFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile FillBeneficaryCharges(string pOptionName);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DayToDayService/FillBeneficaryCharges", ReplyAction="urn:DayToDayService/FillBeneficaryChargesResponse")]
        System.IAsyncResult BeginFillBeneficaryCharges(string pOptionName, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndFillBeneficaryCharges(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DayToDayService/BookTypeCode", ReplyAction="urn:DayToDayService/BookTypeCodeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:DayToDayService/BookTypeCodeFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile BookTypeCode(string ExchCode, string FirmNumber);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DayToDayService/BookTypeCode", ReplyAction="urn:DayToDayService/BookTypeCodeResponse")]
        System.IAsyncResult BeginBookTypeCode(string ExchCode, string FirmNumber, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndBookTypeCode(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DayToDayService/FillBranchBeneficaryCharges", ReplyAction="urn:DayToDayService/FillBranchBeneficaryChargesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:DayToDayService/FillBranchBeneficaryChargesFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile FillBranchBeneficaryCharges();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DayToDayService/FillBranchBeneficaryCharges", ReplyAction="urn:DayToDayService/FillBranchBeneficaryChargesResponse")]
        System.IAsyncResult BeginFillBranchBeneficaryCharges(System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndFillBranchBeneficaryCharges(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DayToDayService/getSettlementmaster", ReplyAction="urn:DayToDayService/getSettlementmasterResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:DayToDayService/getSettlementmasterFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getSettlementmaster(int tnAngleSelection, string tcExchangecode, string tcBooktypecode, int tnSettlement, System.DateTime tdTranDate, string lcOptionName);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DayToDayService/getSettlementmaster", ReplyAction="urn:DayToDayService/getSettlementmasterResponse")]
        System.IAsyncResult BegingetSettlementmaster(int tnAngleSelection, string tcExchangecode, string tcBooktypecode, int tnSettlement, System.DateTime tdTranDate, string lcOptionName, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetSettlementmaster(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DayToDayService/NoDeliveryInfo", ReplyAction="urn:DayToDayService/NoDeliveryInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:DayToDayService/NoDeliveryInfoFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile NoDeliveryInfo(string ExchBookTypeSettle, int tnAngleSelection, string tcOptionName);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DayToDayService/NoDeliveryInfo", ReplyAction="urn:DayToDayService/NoDeliveryInfoResponse")]
        System.IAsyncResult BeginNoDeliveryInfo(string ExchBookTypeSettle, int tnAngleSelection, string tcOptionName, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndNoDeliveryInfo(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DayToDayService/UpdateDelMarking", ReplyAction="urn:DayToDayService/UpdateDelMarkingResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:DayToDayService/UpdateDelMarkingFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        string UpdateDelMarking(string NoDelivery, string tcOptionName);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DayToDayService/UpdateDelMarking", ReplyAction="urn:DayToDayService/UpdateDelMarkingResponse")]
        System.IAsyncResult BeginUpdateDelMarking(string NoDelivery, string tcOptionName, System.AsyncCallback callback, object asyncState);
        
        string EndUpdateDelMarking(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DayToDayService/getBranchList", ReplyAction="urn:DayToDayService/getBranchListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:DayToDayService/getBranchListFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getBranchList();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DayToDayService/getBranchList", ReplyAction="urn:DayToDayService/getBranchListResponse")]
        System.IAsyncResult BegingetBranchList(System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetBranchList(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DayToDayService/getClientList", ReplyAction="urn:DayToDayService/getClientListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:DayToDayService/getClientListFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getClientList(string ClientName, string BranchCode);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DayToDayService/getClientList", ReplyAction="urn:DayToDayService/getClientListResponse")]
        System.IAsyncResult BegingetClientList(string ClientName, string BranchCode, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetClientList(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DayToDayService/getClient", ReplyAction="urn:DayToDayService/getClientResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:DayToDayService/getClientFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getClient(out string ClientExistMessage, out string TransDateCheck, string ClientCode, string BranchCode, string OptionCalled);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DayToDayService/getClient", ReplyAction="urn:DayToDayService/getClientResponse")]
        System.IAsyncResult BegingetClient(string ClientCode, string BranchCode, string OptionCalled, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetClient(out string ClientExistMessage, out string TransDateCheck, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DayToDayService/getDPCodes", ReplyAction="urn:DayToDayService/getDPCodesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:DayToDayService/getDPCodesFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getDPCodes(string ClientCode);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DayToDayService/getDPCodes", ReplyAction="urn:DayToDayService/getDPCodesResponse")]
        System.IAsyncResult BegingetDPCodes(string ClientCode, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetDPCodes(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DayToDayService/getDeliveryRequest", ReplyAction="urn:DayToDayService/getDeliveryRequestResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:DayToDayService/getDeliveryRequestFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getDeliveryRequest(string ClientCode, System.DateTime transactiondate, string PanNumber, int tnEntirerefno, string tcReferencenumber);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DayToDayService/getDeliveryRequest", ReplyAction="urn:DayToDayService/getDeliveryRequestResponse")]
        System.IAsyncResult BegingetDeliveryRequest(string ClientCode, System.DateTime transactiondate, string PanNumber, int tnEntirerefno, string tcReferencenumber, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetDeliveryRequest(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DayToDayService/GetBankAccount", ReplyAction="urn:DayToDayService/GetBankAccountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:DayToDayService/GetBankAccountFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile GetBankAccount(out string ClientName, out string PanNo, out string Branchcode, string ClientCode);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DayToDayService/GetBankAccount", ReplyAction="urn:DayToDayService/GetBankAccountResponse")]
        System.IAsyncResult BeginGetBankAccount(string ClientCode, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndGetBankAccount(out string ClientName, out string PanNo, out string Branchcode, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DayToDayService/GetReceiptRequest", ReplyAction="urn:DayToDayService/GetReceiptRequestResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:DayToDayService/GetReceiptRequestFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile GetReceiptRequest(System.DateTime fromdate, System.DateTime todate, string tcReceiptstatus, string tcMainString, int tnEntirerefno, string tcReferencenumber);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DayToDayService/GetReceiptRequest", ReplyAction="urn:DayToDayService/GetReceiptRequestResponse")]
        System.IAsyncResult BeginGetReceiptRequest(System.DateTime fromdate, System.DateTime todate, string tcReceiptstatus, string tcMainString, int tnEntirerefno, string tcReferencenumber, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndGetReceiptRequest(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DayToDayService/GetClientReceiptRequestDetails", ReplyAction="urn:DayToDayService/GetClientReceiptRequestDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:DayToDayService/GetClientReceiptRequestDetailsFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile GetClientReceiptRequestDetails(string ClientCode, int token);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DayToDayService/GetClientReceiptRequestDetails", ReplyAction="urn:DayToDayService/GetClientReceiptRequestDetailsResponse")]
        System.IAsyncResult BeginGetClientReceiptRequestDetails(string ClientCode, int token, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndGetClientReceiptRequestDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DayToDayService/GetReceiptRequestInitialData", ReplyAction="urn:DayToDayService/GetReceiptRequestInitialDataResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:DayToDayService/GetReceiptRequestInitialDataFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile GetReceiptRequestInitialData(System.DateTime From, System.DateTime To, string tcReceiptstatus, string tcMainString);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DayToDayService/GetReceiptRequestInitialData", ReplyAction="urn:DayToDayService/GetReceiptRequestInitialDataResponse")]
        System.IAsyncResult BeginGetReceiptRequestInitialData(System.DateTime From, System.DateTime To, string tcReceiptstatus, string tcMainString, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndGetReceiptRequestInitialData(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DayToDayService/SetReceiptRequest", ReplyAction="urn:DayToDayService/SetReceiptRequestResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:DayToDayService/SetReceiptRequestFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        int SetReceiptRequest(out string EntryDate, string FileName);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DayToDayService/SetReceiptRequest", ReplyAction="urn:DayToDayService/SetReceiptRequestResponse")]
        System.IAsyncResult BeginSetReceiptRequest(string FileName, System.AsyncCallback callback, object asyncState);
        
        int EndSetReceiptRequest(out string EntryDate, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DayToDayService/UpdateStatus", ReplyAction="urn:DayToDayService/UpdateStatusResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:DayToDayService/UpdateStatusFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        void UpdateStatus(string StatusCond, string StatusUpdate, string Clientcode, int TokenNo);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DayToDayService/UpdateStatus", ReplyAction="urn:DayToDayService/UpdateStatusResponse")]
        System.IAsyncResult BeginUpdateStatus(string StatusCond, string StatusUpdate, string Clientcode, int TokenNo, System.AsyncCallback callback, object asyncState);
        
        void EndUpdateStatus(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DayToDayService/getImage", ReplyAction="urn:DayToDayService/getImageResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:DayToDayService/getImageFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getImage(string ClientCode, System.DateTime Requestdate, int token);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DayToDayService/getImage", ReplyAction="urn:DayToDayService/getImageResponse")]
        System.IAsyncResult BegingetImage(string ClientCode, System.DateTime Requestdate, int token, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetImage(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DayToDayService/InsertUpdateDeliveryRequest", ReplyAction="urn:DayToDayService/InsertUpdateDeliveryRequestResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:DayToDayService/InsertUpdateDeliveryRequestFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        string InsertUpdateDeliveryRequest(byte[] deliveryParameter, Model.DeliveryRequestEntity deliveryRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DayToDayService/InsertUpdateDeliveryRequest", ReplyAction="urn:DayToDayService/InsertUpdateDeliveryRequestResponse")]
        System.IAsyncResult BeginInsertUpdateDeliveryRequest(byte[] deliveryParameter, Model.DeliveryRequestEntity deliveryRequest, System.AsyncCallback callback, object asyncState);
        
        string EndInsertUpdateDeliveryRequest(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DayToDayService/getCCMClientList", ReplyAction="urn:DayToDayService/getCCMClientListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:DayToDayService/getCCMClientListFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getCCMClientList(out string PanCheckUrl, string crudState, int tnCommonClientNum, string tcMainString, string tcOptionType);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DayToDayService/getCCMClientList", ReplyAction="urn:DayToDayService/getCCMClientListResponse")]
        System.IAsyncResult BegingetCCMClientList(string crudState, int tnCommonClientNum, string tcMainString, string tcOptionType, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetCCMClientList(out string PanCheckUrl, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DayToDayService/getProfileAddSearchDetails", ReplyAction="urn:DayToDayService/getProfileAddSearchDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:DayToDayService/getProfileAddSearchDetailsFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getProfileAddSearchDetails(string tcClientCode, string tcOptionCalled);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DayToDayService/getProfileAddSearchDetails", ReplyAction="urn:DayToDayService/getProfileAddSearchDetailsResponse")]
        System.IAsyncResult BegingetProfileAddSearchDetails(string tcClientCode, string tcOptionCalled, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetProfileAddSearchDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DayToDayService/getClientAddStatus", ReplyAction="urn:DayToDayService/getClientAddStatusResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:DayToDayService/getClientAddStatusFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getClientAddStatus(int CommonNumber, string FirmNumber, string CurrCRUDState, string PanNumber);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DayToDayService/getClientAddStatus", ReplyAction="urn:DayToDayService/getClientAddStatusResponse")]
        System.IAsyncResult BegingetClientAddStatus(int CommonNumber, string FirmNumber, string CurrCRUDState, string PanNumber, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetClientAddStatus(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DayToDayService/getccmClientDetailView", ReplyAction="urn:DayToDayService/getccmClientDetailViewResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:DayToDayService/getccmClientDetailViewFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getccmClientDetailView(Model.modCCMClientlist cmclietnlist, string View, string CrudState);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DayToDayService/getccmClientDetailView", ReplyAction="urn:DayToDayService/getccmClientDetailViewResponse")]
        System.IAsyncResult BegingetccmClientDetailView(Model.modCCMClientlist cmclietnlist, string View, string CrudState, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetccmClientDetailView(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DayToDayService/getAddCountryStateAddProof", ReplyAction="urn:DayToDayService/getAddCountryStateAddProofResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:DayToDayService/getAddCountryStateAddProofFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getAddCountryStateAddProof(int tnCommonclientNumber);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DayToDayService/getAddCountryStateAddProof", ReplyAction="urn:DayToDayService/getAddCountryStateAddProofResponse")]
        System.IAsyncResult BegingetAddCountryStateAddProof(int tnCommonclientNumber, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetAddCountryStateAddProof(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DayToDayService/getUccServReq", ReplyAction="urn:DayToDayService/getUccServReqResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:DayToDayService/getUccServReqFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getUccServReq();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DayToDayService/getUccServReq", ReplyAction="urn:DayToDayService/getUccServReqResponse")]
        System.IAsyncResult BegingetUccServReq(System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetUccServReq(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DayToDayService/BankMast", ReplyAction="urn:DayToDayService/BankMastResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:DayToDayService/BankMastFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile BankMast();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DayToDayService/BankMast", ReplyAction="urn:DayToDayService/BankMastResponse")]
        System.IAsyncResult BeginBankMast(System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndBankMast(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DayToDayService/LedgBalCheck", ReplyAction="urn:DayToDayService/LedgBalCheckResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:DayToDayService/LedgBalCheckFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        string LedgBalCheck(string cClientCode);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DayToDayService/LedgBalCheck", ReplyAction="urn:DayToDayService/LedgBalCheckResponse")]
        System.IAsyncResult BeginLedgBalCheck(string cClientCode, System.AsyncCallback callback, object asyncState);
        
        string EndLedgBalCheck(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DayToDayService/DPBenCheck", ReplyAction="urn:DayToDayService/DPBenCheckResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:DayToDayService/DPBenCheckFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        bool DPBenCheck(out string ErrorMessage, string DPCode, string DPId, string ClientCode, int CommonNo);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DayToDayService/DPBenCheck", ReplyAction="urn:DayToDayService/DPBenCheckResponse")]
        System.IAsyncResult BeginDPBenCheck(string DPCode, string DPId, string ClientCode, int CommonNo, System.AsyncCallback callback, object asyncState);
        
        bool EndDPBenCheck(out string ErrorMessage, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DayToDayService/GetBankDetails", ReplyAction="urn:DayToDayService/GetBankDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:DayToDayService/GetBankDetailsFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile GetBankDetails(string OptionType);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DayToDayService/GetBankDetails", ReplyAction="urn:DayToDayService/GetBankDetailsResponse")]
        System.IAsyncResult BeginGetBankDetails(string OptionType, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndGetBankDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DayToDayService/SaveRecord", ReplyAction="urn:DayToDayService/SaveRecordResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:DayToDayService/SaveRecordFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        string SaveRecord(string SaveFileName, string AddEditState);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DayToDayService/SaveRecord", ReplyAction="urn:DayToDayService/SaveRecordResponse")]
        System.IAsyncResult BeginSaveRecord(string SaveFileName, string AddEditState, System.AsyncCallback callback, object asyncState);
        
        string EndSaveRecord(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DayToDayService/SendEmail", ReplyAction="urn:DayToDayService/SendEmailResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:DayToDayService/SendEmailFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        void SendEmail(Model.EmailParameter _EmailParam, System.Collections.Generic.List<string> PCRFormTypeUpload);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DayToDayService/SendEmail", ReplyAction="urn:DayToDayService/SendEmailResponse")]
        System.IAsyncResult BeginSendEmail(Model.EmailParameter _EmailParam, System.Collections.Generic.List<string> PCRFormTypeUpload, System.AsyncCallback callback, object asyncState);
        
        void EndSendEmail(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DayToDayService/ProfileMastDPID", ReplyAction="urn:DayToDayService/ProfileMastDPIDResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:DayToDayService/ProfileMastDPIDFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile ProfileMastDPID(int Accttype, string Ndpid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DayToDayService/ProfileMastDPID", ReplyAction="urn:DayToDayService/ProfileMastDPIDResponse")]
        System.IAsyncResult BeginProfileMastDPID(int Accttype, string Ndpid, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndProfileMastDPID(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DayToDayService/ProfileRejectionReason", ReplyAction="urn:DayToDayService/ProfileRejectionReasonResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:DayToDayService/ProfileRejectionReasonFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile ProfileRejectionReason(Model.modCCMClientlist ccmclientlist, string CrudState);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DayToDayService/ProfileRejectionReason", ReplyAction="urn:DayToDayService/ProfileRejectionReasonResponse")]
        System.IAsyncResult BeginProfileRejectionReason(Model.modCCMClientlist ccmclientlist, string CrudState, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndProfileRejectionReason(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DayToDayService/LDDispatch", ReplyAction="urn:DayToDayService/LDDispatchResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:DayToDayService/LDDispatchFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        string LDDispatch(string SaveFileName);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DayToDayService/LDDispatch", ReplyAction="urn:DayToDayService/LDDispatchResponse")]
        System.IAsyncResult BeginLDDispatch(string SaveFileName, System.AsyncCallback callback, object asyncState);
        
        string EndLDDispatch(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DayToDayService/RelationSelfActiveCheck", ReplyAction="urn:DayToDayService/RelationSelfActiveCheckResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:DayToDayService/RelationSelfActiveCheckFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        bool RelationSelfActiveCheck(out string ClientCode, string tcEmailMobilValue, int tnCommonclientNumber, string tcOption);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DayToDayService/RelationSelfActiveCheck", ReplyAction="urn:DayToDayService/RelationSelfActiveCheckResponse")]
        System.IAsyncResult BeginRelationSelfActiveCheck(string tcEmailMobilValue, int tnCommonclientNumber, string tcOption, System.AsyncCallback callback, object asyncState);
        
        bool EndRelationSelfActiveCheck(out string ClientCode, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DayToDayService/EmailMonileDuplicate", ReplyAction="urn:DayToDayService/EmailMonileDuplicateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:DayToDayService/EmailMonileDuplicateFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        bool EmailMonileDuplicate(out string ErrorMessage, string tcEmailMobilValue, int tnCommonclientNumber, string tcOwnCode, int RelationCode, string tcOption);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DayToDayService/EmailMonileDuplicate", ReplyAction="urn:DayToDayService/EmailMonileDuplicateResponse")]
        System.IAsyncResult BeginEmailMonileDuplicate(string tcEmailMobilValue, int tnCommonclientNumber, string tcOwnCode, int RelationCode, string tcOption, System.AsyncCallback callback, object asyncState);
        
        bool EndEmailMonileDuplicate(out string ErrorMessage, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DayToDayService/getUploadedDoc", ReplyAction="urn:DayToDayService/getUploadedDocResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:DayToDayService/getUploadedDocFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getUploadedDoc(string tcClientCode, int vTransNo, string tcFormNumber);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DayToDayService/getUploadedDoc", ReplyAction="urn:DayToDayService/getUploadedDocResponse")]
        System.IAsyncResult BegingetUploadedDoc(string tcClientCode, int vTransNo, string tcFormNumber, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetUploadedDoc(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DayToDayService/GetDocDetailsData", ReplyAction="urn:DayToDayService/GetDocDetailsDataResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:DayToDayService/GetDocDetailsDataFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile GetDocDetailsData(Model.modUploadedDataParam vmodUploadedDataParam);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DayToDayService/GetDocDetailsData", ReplyAction="urn:DayToDayService/GetDocDetailsDataResponse")]
        System.IAsyncResult BeginGetDocDetailsData(Model.modUploadedDataParam vmodUploadedDataParam, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndGetDocDetailsData(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DayToDayService/GetFormTypeDetails", ReplyAction="urn:DayToDayService/GetFormTypeDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:DayToDayService/GetFormTypeDetailsFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile GetFormTypeDetails();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DayToDayService/GetFormTypeDetails", ReplyAction="urn:DayToDayService/GetFormTypeDetailsResponse")]
        System.IAsyncResult BeginGetFormTypeDetails(System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndGetFormTypeDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DayToDayService/GetAnnualIncomecomboDetails", ReplyAction="urn:DayToDayService/GetAnnualIncomecomboDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:DayToDayService/GetAnnualIncomecomboDetailsFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile GetAnnualIncomecomboDetails(string tcBranchCode);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DayToDayService/GetAnnualIncomecomboDetails", ReplyAction="urn:DayToDayService/GetAnnualIncomecomboDetailsResponse")]
        System.IAsyncResult BeginGetAnnualIncomecomboDetails(string tcBranchCode, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndGetAnnualIncomecomboDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DayToDayService/getDuplicatePANNo", ReplyAction="urn:DayToDayService/getDuplicatePANNoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:DayToDayService/getDuplicatePANNoFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getDuplicatePANNo(double tnCommonClientNo, string tcPANNo);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DayToDayService/getDuplicatePANNo", ReplyAction="urn:DayToDayService/getDuplicatePANNoResponse")]
        System.IAsyncResult BegingetDuplicatePANNo(double tnCommonClientNo, string tcPANNo, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetDuplicatePANNo(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DayToDayService/getServiceBrGSTNo", ReplyAction="urn:DayToDayService/getServiceBrGSTNoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:DayToDayService/getServiceBrGSTNoFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getServiceBrGSTNo(string tcServiceBranch);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DayToDayService/getServiceBrGSTNo", ReplyAction="urn:DayToDayService/getServiceBrGSTNoResponse")]
        System.IAsyncResult BegingetServiceBrGSTNo(string tcServiceBranch, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetServiceBrGSTNo(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DayToDayService/getPaymentRequest", ReplyAction="urn:DayToDayService/getPaymentRequestResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:DayToDayService/getPaymentRequestFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getPaymentRequest(string tcClientcode, string tcPannumber, string tcFormStatus);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DayToDayService/getPaymentRequest", ReplyAction="urn:DayToDayService/getPaymentRequestResponse")]
        System.IAsyncResult BegingetPaymentRequest(string tcClientcode, string tcPannumber, string tcFormStatus, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetPaymentRequest(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DayToDayService/SetPaymentRequest", ReplyAction="urn:DayToDayService/SetPaymentRequestResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:DayToDayService/SetPaymentRequestFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        string SetPaymentRequest(byte[] Data);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DayToDayService/SetPaymentRequest", ReplyAction="urn:DayToDayService/SetPaymentRequestResponse")]
        System.IAsyncResult BeginSetPaymentRequest(byte[] Data, System.AsyncCallback callback, object asyncState);
        
        string EndSetPaymentRequest(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DayToDayService/LDClientDebarred", ReplyAction="urn:DayToDayService/LDClientDebarredResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:DayToDayService/LDClientDebarredFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile LDClientDebarred(out bool ReplyMessage, out bool ClinetinSameBr, string tcClientcode);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DayToDayService/LDClientDebarred", ReplyAction="urn:DayToDayService/LDClientDebarredResponse")]
        System.IAsyncResult BeginLDClientDebarred(string tcClientcode, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndLDClientDebarred(out bool ReplyMessage, out bool ClinetinSameBr, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DayToDayService/LDGridData", ReplyAction="urn:DayToDayService/LDGridDataResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:DayToDayService/LDGridDataFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile LDGridData(System.DateTime FrmDate, System.DateTime ToDate, string PendingStatus, string tcMainString, int tnEntirerefno, string tcReferencenumber);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DayToDayService/LDGridData", ReplyAction="urn:DayToDayService/LDGridDataResponse")]
        System.IAsyncResult BeginLDGridData(System.DateTime FrmDate, System.DateTime ToDate, string PendingStatus, string tcMainString, int tnEntirerefno, string tcReferencenumber, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndLDGridData(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DayToDayService/LDUpdateQuery", ReplyAction="urn:DayToDayService/LDUpdateQueryResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:DayToDayService/LDUpdateQueryFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile LDUpdateQuery(string tcClientCode);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DayToDayService/LDUpdateQuery", ReplyAction="urn:DayToDayService/LDUpdateQueryResponse")]
        System.IAsyncResult BeginLDUpdateQuery(string tcClientCode, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndLDUpdateQuery(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DayToDayService/getCompanyList", ReplyAction="urn:DayToDayService/getCompanyListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:DayToDayService/getCompanyListFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getCompanyList(int tnAngleselection, string tcMainstring, string tcSubstring, System.DateTime tdTransactiondate);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DayToDayService/getCompanyList", ReplyAction="urn:DayToDayService/getCompanyListResponse")]
        System.IAsyncResult BegingetCompanyList(int tnAngleselection, string tcMainstring, string tcSubstring, System.DateTime tdTransactiondate, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetCompanyList(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DayToDayService/getCustodialTradesPOARequest", ReplyAction="urn:DayToDayService/getCustodialTradesPOARequestResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:DayToDayService/getCustodialTradesPOARequestFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getCustodialTradesPOARequest(System.DateTime dPOADate, string cScripfilter, System.DateTime tdFinancedate, string cCutOffTime, string OptionName, string vExchangeCode);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DayToDayService/getCustodialTradesPOARequest", ReplyAction="urn:DayToDayService/getCustodialTradesPOARequestResponse")]
        System.IAsyncResult BegingetCustodialTradesPOARequest(System.DateTime dPOADate, string cScripfilter, System.DateTime tdFinancedate, string cCutOffTime, string OptionName, string vExchangeCode, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetCustodialTradesPOARequest(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DayToDayService/setCustodialTradesPOARequest", ReplyAction="urn:DayToDayService/setCustodialTradesPOARequestResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:DayToDayService/setCustodialTradesPOARequestFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        string setCustodialTradesPOARequest(string tcPoaxmlfile, System.DateTime tdPoadate);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DayToDayService/setCustodialTradesPOARequest", ReplyAction="urn:DayToDayService/setCustodialTradesPOARequestResponse")]
        System.IAsyncResult BeginsetCustodialTradesPOARequest(string tcPoaxmlfile, System.DateTime tdPoadate, System.AsyncCallback callback, object asyncState);
        
        string EndsetCustodialTradesPOARequest(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DayToDayService/OfferForSellExport", ReplyAction="urn:DayToDayService/OfferForSellExportResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:DayToDayService/OfferForSellExportFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile OfferForSellExport(out Model.clsZipFile ExportDataView, System.DateTime dPOADate, string cScripfilter, string vExchangeCode, string vExchangeOperation);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DayToDayService/OfferForSellExport", ReplyAction="urn:DayToDayService/OfferForSellExportResponse")]
        System.IAsyncResult BeginOfferForSellExport(System.DateTime dPOADate, string cScripfilter, string vExchangeCode, string vExchangeOperation, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndOfferForSellExport(out Model.clsZipFile ExportDataView, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DayToDayService/setOfferForSaleRequest", ReplyAction="urn:DayToDayService/setOfferForSaleRequestResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:DayToDayService/setOfferForSaleRequestFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile setOfferForSaleRequest(string tcPoaxmlfile, System.DateTime tdPoadate, string vExchangeCode, string vOptionType);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DayToDayService/setOfferForSaleRequest", ReplyAction="urn:DayToDayService/setOfferForSaleRequestResponse")]
        System.IAsyncResult BeginsetOfferForSaleRequest(string tcPoaxmlfile, System.DateTime tdPoadate, string vExchangeCode, string vOptionType, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndsetOfferForSaleRequest(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DayToDayService/GetExchangeList", ReplyAction="urn:DayToDayService/GetExchangeListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:DayToDayService/GetExchangeListFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile GetExchangeList(string mFilterString, string vOptionType);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DayToDayService/GetExchangeList", ReplyAction="urn:DayToDayService/GetExchangeListResponse")]
        System.IAsyncResult BeginGetExchangeList(string mFilterString, string vOptionType, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndGetExchangeList(System.IAsyncResult result);
    }
}
