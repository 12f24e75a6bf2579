namespace FenraTo.DayToDayProxy {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.ServiceModel.ServiceContractAttribute(ConfigurationName="DayToDayProxy.DayToDayService")]
    public interface DayToDayService {
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DayToDayService/getDPCodes", ReplyAction="http://tempuri.org/DayToDayService/getDPCodesResponse")]
        System.Data.DataSet getDPCodes();
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DayToDayService/getDPCodes", ReplyAction="http://tempuri.org/DayToDayService/getDPCodesResponse")]
        System.Threading.Tasks.Task<System.Data.DataSet> getDPCodesAsync();
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DayToDayService/getDeliveryRequest", ReplyAction="http://tempuri.org/DayToDayService/getDeliveryRequestResponse")]
        System.Data.DataSet getDeliveryRequest();
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DayToDayService/getDeliveryRequest", ReplyAction="http://tempuri.org/DayToDayService/getDeliveryRequestResponse")]
        System.Threading.Tasks.Task<System.Data.DataSet> getDeliveryRequestAsync();
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DayToDayService/GetBankAccount", ReplyAction="http://tempuri.org/DayToDayService/GetBankAccountResponse")]
        System.Data.DataSet GetBankAccount(string Bankcode, string AccType, string BranchCode, string BranchIFSC);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DayToDayService/GetBankAccount", ReplyAction="http://tempuri.org/DayToDayService/GetBankAccountResponse")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetBankAccountAsync(string Bankcode, string AccType, string BranchCode, string BranchIFSC);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DayToDayService/GetReceiptRequest", ReplyAction="http://tempuri.org/DayToDayService/GetReceiptRequestResponse")]
        System.Data.DataSet GetReceiptRequest();
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DayToDayService/GetReceiptRequest", ReplyAction="http://tempuri.org/DayToDayService/GetReceiptRequestResponse")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetReceiptRequestAsync();
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DayToDayService/GetClientReceiptRequestDetails", ReplyAction="http://tempuri.org/DayToDayService/GetClientReceiptRequestDetailsResponse")]
        System.Data.DataSet GetClientReceiptRequestDetails(int BarcodeReceiptNo);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DayToDayService/GetClientReceiptRequestDetails", ReplyAction="http://tempuri.org/DayToDayService/GetClientReceiptRequestDetailsResponse")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetClientReceiptRequestDetailsAsync(int BarcodeReceiptNo);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DayToDayService/GetReceiptRequestInitialData", ReplyAction="http://tempuri.org/DayToDayService/GetReceiptRequestInitialDataResponse")]
        System.Data.DataSet GetReceiptRequestInitialData(int ReceiptRequestNo);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DayToDayService/GetReceiptRequestInitialData", ReplyAction="http://tempuri.org/DayToDayService/GetReceiptRequestInitialDataResponse")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetReceiptRequestInitialDataAsync(int ReceiptRequestNo);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DayToDayService/SetReceiptRequest", ReplyAction="http://tempuri.org/DayToDayService/SetReceiptRequestResponse")]
        System.Data.DataSet SetReceiptRequest(int CompanyCode, int Regional_CC, int BranchCode, int BarcodeRNo, string ClientCode, decimal ReceiptAmt, string PaymentType, int PType, string ChequeNo, System.DateTime ChqDate, string BankCode, string BankName, string BranchName, string PaymentDD, decimal DisAmt, string Status, string Entryby, string PayInBankCode, string PayInBranchCode, string PayInBankBranchName, string PayInAccNo, System.DateTime PayInPOD);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DayToDayService/SetReceiptRequest", ReplyAction="http://tempuri.org/DayToDayService/SetReceiptRequestResponse")]
        System.Threading.Tasks.Task<System.Data.DataSet> SetReceiptRequestAsync(int CompanyCode, int Regional_CC, int BranchCode, int BarcodeRNo, string ClientCode, decimal ReceiptAmt, string PaymentType, int PType, string ChequeNo, System.DateTime ChqDate, string BankCode, string BankName, string BranchName, string PaymentDD, decimal DisAmt, string Status, string Entryby, string PayInBankCode, string PayInBranchCode, string PayInBankBranchName, string PayInAccNo, System.DateTime PayInPOD);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DayToDayService/UpdateStatus", ReplyAction="http://tempuri.org/DayToDayService/UpdateStatusResponse")]
        void UpdateStatus(int ReceiptRequestNo, int BranchCode, int CompanyCode, string ClientCode, System.DateTime MobAppApprovedDateTime, int MobAppApprovedSource);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DayToDayService/UpdateStatus", ReplyAction="http://tempuri.org/DayToDayService/UpdateStatusResponse")]
        System.Threading.Tasks.Task UpdateStatusAsync(int ReceiptRequestNo, int BranchCode, int CompanyCode, string ClientCode, System.DateTime MobAppApprovedDateTime, int MobAppApprovedSource);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DayToDayService/getImage", ReplyAction="http://tempuri.org/DayToDayService/getImageResponse")]
        byte[] getImage(int Reseverd, string FolderName, string FileName);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DayToDayService/getImage", ReplyAction="http://tempuri.org/DayToDayService/getImageResponse")]
        System.Threading.Tasks.Task<byte[]> getImageAsync(int Reseverd, string FolderName, string FileName);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DayToDayService/InsertUpdateDeliveryRequest", ReplyAction="http://tempuri.org/DayToDayService/InsertUpdateDeliveryRequestResponse")]
        System.Data.DataSet InsertUpdateDeliveryRequest(string DrNo, string CompanyCode, string Regional_CC, string BranchCode, string Entitylogin, string KYCType, string ClientInstruction, string ClientCode, string Member_Code, string DP_ID, string BenAccNo, string RMKS, string Survellance_Source, string Survellance_Status, string client_name, string Email, string Mobile, string DPType, string request_from, string ToDate, string Document_Submitted, string CheckerCode, string HOApproveStatus, string Payin_Date, string Payin_Time, string DrDet, string Dis_Qty, string tlg_div, string KYCUpload);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DayToDayService/InsertUpdateDeliveryRequest", ReplyAction="http://tempuri.org/DayToDayService/InsertUpdateDeliveryRequestResponse")]
        System.Threading.Tasks.Task<System.Data.DataSet> InsertUpdateDeliveryRequestAsync(string DrNo, string CompanyCode, string Regional_CC, string BranchCode, string Entitylogin, string KYCType, string ClientInstruction, string ClientCode, string Member_Code, string DP_ID, string BenAccNo, string RMKS, string Survellance_Source, string Survellance_Status, string client_name, string Email, string Mobile, string DPType, string request_from, string ToDate, string Document_Submitted, string CheckerCode, string HOApproveStatus, string Payin_Date, string Payin_Time, string DrDet, string Dis_Qty, string tlg_div, string KYCUpload);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DayToDayService/getCCMClientList", ReplyAction="http://tempuri.org/DayToDayService/getCCMClientListResponse")]
        System.Data.DataSet getCCMClientList(out string HOAprStatus);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DayToDayService/getCCMClientList", ReplyAction="http://tempuri.org/DayToDayService/getCCMClientListResponse")]
        System.Threading.Tasks.Task<getCCMClientListResponse> getCCMClientListAsync(getCCMClientListRequest request);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DayToDayService/getProfileAddSearchDetails", ReplyAction="http://tempuri.org/DayToDayService/getProfileAddSearchDetailsResponse")]
        System.Data.DataSet getProfileAddSearchDetails();
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DayToDayService/getProfileAddSearchDetails", ReplyAction="http://tempuri.org/DayToDayService/getProfileAddSearchDetailsResponse")]
        System.Threading.Tasks.Task<System.Data.DataSet> getProfileAddSearchDetailsAsync();
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DayToDayService/getClientAddStatus", ReplyAction="http://tempuri.org/DayToDayService/getClientAddStatusResponse")]
        System.Data.DataSet getClientAddStatus(string strCCM, string strLEntity, string FromDt, string ToDt);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DayToDayService/getClientAddStatus", ReplyAction="http://tempuri.org/DayToDayService/getClientAddStatusResponse")]
        System.Threading.Tasks.Task<System.Data.DataSet> getClientAddStatusAsync(string strCCM, string strLEntity, string FromDt, string ToDt);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DayToDayService/getccmClientDetailView", ReplyAction="http://tempuri.org/DayToDayService/getccmClientDetailViewResponse")]
        System.Data.DataSet getccmClientDetailView(string strCCM, string strCmpy);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DayToDayService/getccmClientDetailView", ReplyAction="http://tempuri.org/DayToDayService/getccmClientDetailViewResponse")]
        System.Threading.Tasks.Task<System.Data.DataSet> getccmClientDetailViewAsync(string strCCM, string strCmpy);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DayToDayService/checkIncomedate", ReplyAction="http://tempuri.org/DayToDayService/checkIncomedateResponse")]
        System.Data.DataSet checkIncomedate();
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DayToDayService/checkIncomedate", ReplyAction="http://tempuri.org/DayToDayService/checkIncomedateResponse")]
        System.Threading.Tasks.Task<System.Data.DataSet> checkIncomedateAsync();
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DayToDayService/getAddCountryStateAddProof", ReplyAction="http://tempuri.org/DayToDayService/getAddCountryStateAddProofResponse")]
        System.Data.DataSet getAddCountryStateAddProof(string strAddType);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DayToDayService/getAddCountryStateAddProof", ReplyAction="http://tempuri.org/DayToDayService/getAddCountryStateAddProofResponse")]
        System.Threading.Tasks.Task<System.Data.DataSet> getAddCountryStateAddProofAsync(string strAddType);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DayToDayService/getUccServReq", ReplyAction="http://tempuri.org/DayToDayService/getUccServReqResponse")]
        System.Data.DataSet getUccServReq();
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DayToDayService/getUccServReq", ReplyAction="http://tempuri.org/DayToDayService/getUccServReqResponse")]
        System.Threading.Tasks.Task<System.Data.DataSet> getUccServReqAsync();
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DayToDayService/BankMast", ReplyAction="http://tempuri.org/DayToDayService/BankMastResponse")]
        System.Data.DataSet BankMast();
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DayToDayService/BankMast", ReplyAction="http://tempuri.org/DayToDayService/BankMastResponse")]
        System.Threading.Tasks.Task<System.Data.DataSet> BankMastAsync();
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DayToDayService/LedgBalCheck", ReplyAction="http://tempuri.org/DayToDayService/LedgBalCheckResponse")]
        System.Data.DataSet LedgBalCheck(string BankCode, string BranchCode, string AccNo);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DayToDayService/LedgBalCheck", ReplyAction="http://tempuri.org/DayToDayService/LedgBalCheckResponse")]
        System.Threading.Tasks.Task<System.Data.DataSet> LedgBalCheckAsync(string BankCode, string BranchCode, string AccNo);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DayToDayService/DPBenCheck", ReplyAction="http://tempuri.org/DayToDayService/DPBenCheckResponse")]
        System.Data.DataSet DPBenCheck(string BenAccNo);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DayToDayService/DPBenCheck", ReplyAction="http://tempuri.org/DayToDayService/DPBenCheckResponse")]
        System.Threading.Tasks.Task<System.Data.DataSet> DPBenCheckAsync(string BenAccNo);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DayToDayService/GetBankDetails", ReplyAction="http://tempuri.org/DayToDayService/GetBankDetailsResponse")]
        System.Data.DataSet GetBankDetails(string Bankcode, string BranchCode);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DayToDayService/GetBankDetails", ReplyAction="http://tempuri.org/DayToDayService/GetBankDetailsResponse")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetBankDetailsAsync(string Bankcode, string BranchCode);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DayToDayService/GetBankcodeVerification", ReplyAction="http://tempuri.org/DayToDayService/GetBankcodeVerificationResponse")]
        System.Data.DataSet GetBankcodeVerification(string BankCode);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DayToDayService/GetBankcodeVerification", ReplyAction="http://tempuri.org/DayToDayService/GetBankcodeVerificationResponse")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetBankcodeVerificationAsync(string BankCode);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DayToDayService/SaveRecord", ReplyAction="http://tempuri.org/DayToDayService/SaveRecordResponse")]
        object SaveRecord(string UITblNameStr, string UIFieldsList, string UIFormTag, string CondExpr, bool EditWthPK, bool GetScopeIdRequired, out string ScopeIdStr, out string ErrorStr, string UIRptInfoStr);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DayToDayService/SaveRecord", ReplyAction="http://tempuri.org/DayToDayService/SaveRecordResponse")]
        System.Threading.Tasks.Task<SaveRecordResponse> SaveRecordAsync(SaveRecordRequest request);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getCCMClientListRequest {
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Name="getCCMClientList", Namespace="http://tempuri.org/", Order=0)]
        [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public FenraTo.DayToDayProxy.getCCMClientListRequestBody Body;
        
        public getCCMClientListRequest() {
        }
        
        public getCCMClientListRequest(FenraTo.DayToDayProxy.getCCMClientListRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class getCCMClientListRequestBody {
        
        public getCCMClientListRequestBody() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getCCMClientListResponse {
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Name="getCCMClientListResponse", Namespace="http://tempuri.org/", Order=0)]
        [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public FenraTo.DayToDayProxy.getCCMClientListResponseBody Body;
        
        public getCCMClientListResponse() {
        }
        
        public getCCMClientListResponse(FenraTo.DayToDayProxy.getCCMClientListResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class getCCMClientListResponseBody {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Data.DataSet getCCMClientListResult;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HOAprStatus;
        
        public getCCMClientListResponseBody() {
        }
        
        public getCCMClientListResponseBody(System.Data.DataSet getCCMClientListResult, string HOAprStatus) {
            this.getCCMClientListResult = getCCMClientListResult;
            this.HOAprStatus = HOAprStatus;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SaveRecordRequest {
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Name="SaveRecord", Namespace="http://tempuri.org/", Order=0)]
        [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public FenraTo.DayToDayProxy.SaveRecordRequestBody Body;
        
        public SaveRecordRequest() {
        }
        
        public SaveRecordRequest(FenraTo.DayToDayProxy.SaveRecordRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class SaveRecordRequestBody {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UITblNameStr;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UIFieldsList;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UIFormTag;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CondExpr;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool EditWthPK;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool GetScopeIdRequired;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ScopeIdStr;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ErrorStr;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UIRptInfoStr;
        
        public SaveRecordRequestBody() {
        }
        
        public SaveRecordRequestBody(string UITblNameStr, string UIFieldsList, string UIFormTag, string CondExpr, bool EditWthPK, bool GetScopeIdRequired, string ScopeIdStr, string ErrorStr, string UIRptInfoStr) {
            this.UITblNameStr = UITblNameStr;
            this.UIFieldsList = UIFieldsList;
            this.UIFormTag = UIFormTag;
            this.CondExpr = CondExpr;
            this.EditWthPK = EditWthPK;
            this.GetScopeIdRequired = GetScopeIdRequired;
            this.ScopeIdStr = ScopeIdStr;
            this.ErrorStr = ErrorStr;
            this.UIRptInfoStr = UIRptInfoStr;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SaveRecordResponse {
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Name="SaveRecordResponse", Namespace="http://tempuri.org/", Order=0)]
        [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public FenraTo.DayToDayProxy.SaveRecordResponseBody Body;
        
        public SaveRecordResponse() {
        }
        
        public SaveRecordResponse(FenraTo.DayToDayProxy.SaveRecordResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class SaveRecordResponseBody {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public object SaveRecordResult;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ScopeIdStr;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ErrorStr;
        
        public SaveRecordResponseBody() {
        }
        
        public SaveRecordResponseBody(object SaveRecordResult, string ScopeIdStr, string ErrorStr) {
            this.SaveRecordResult = SaveRecordResult;
            this.ScopeIdStr = ScopeIdStr;
            this.ErrorStr = ErrorStr;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface DayToDayServiceChannel : FenraTo.DayToDayProxy.DayToDayService, System.ServiceModel.IClientChannel {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class DayToDayServiceClient : System.ServiceModel.ClientBase<FenraTo.DayToDayProxy.DayToDayService>, FenraTo.DayToDayProxy.DayToDayService {
        public event System.EventHandler<getDPCodesCompletedEventArgs> getDPCodesCompleted;

        public event System.EventHandler<getDeliveryRequestCompletedEventArgs> getDeliveryRequestCompleted;

        public event System.EventHandler<GetBankAccountCompletedEventArgs> GetBankAccountCompleted;

        public event System.EventHandler<GetReceiptRequestCompletedEventArgs> GetReceiptRequestCompleted;

        public event System.EventHandler<GetClientReceiptRequestDetailsCompletedEventArgs> GetClientReceiptRequestDetailsCompleted;

        public event System.EventHandler<GetReceiptRequestInitialDataCompletedEventArgs> GetReceiptRequestInitialDataCompleted;

        public event System.EventHandler<SetReceiptRequestCompletedEventArgs> SetReceiptRequestCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> UpdateStatusCompleted;

        public event System.EventHandler<getImageCompletedEventArgs> getImageCompleted;

        public event System.EventHandler<InsertUpdateDeliveryRequestCompletedEventArgs> InsertUpdateDeliveryRequestCompleted;

        public event System.EventHandler<getCCMClientListCompletedEventArgs> getCCMClientListCompleted;

        public event System.EventHandler<getProfileAddSearchDetailsCompletedEventArgs> getProfileAddSearchDetailsCompleted;

        public event System.EventHandler<getClientAddStatusCompletedEventArgs> getClientAddStatusCompleted;

        public event System.EventHandler<getccmClientDetailViewCompletedEventArgs> getccmClientDetailViewCompleted;

        public event System.EventHandler<checkIncomedateCompletedEventArgs> checkIncomedateCompleted;

        public event System.EventHandler<getAddCountryStateAddProofCompletedEventArgs> getAddCountryStateAddProofCompleted;

        public event System.EventHandler<getUccServReqCompletedEventArgs> getUccServReqCompleted;

        public event System.EventHandler<BankMastCompletedEventArgs> BankMastCompleted;

        public event System.EventHandler<LedgBalCheckCompletedEventArgs> LedgBalCheckCompleted;

        public event System.EventHandler<DPBenCheckCompletedEventArgs> DPBenCheckCompleted;

        public event System.EventHandler<GetBankDetailsCompletedEventArgs> GetBankDetailsCompleted;

        public event System.EventHandler<GetBankcodeVerificationCompletedEventArgs> GetBankcodeVerificationCompleted;

        public event System.EventHandler<SaveRecordCompletedEventArgs> SaveRecordCompleted;
    }
}
