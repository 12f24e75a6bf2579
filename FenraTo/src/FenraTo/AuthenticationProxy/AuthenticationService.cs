namespace FenraTo.AuthenticationProxy {
    
    
    [System.ServiceModel.ServiceContractAttribute(Namespace="", ConfigurationName="AuthenticationProxy.AuthenticationService")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface AuthenticationService {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:AuthenticationService/OptionHistory", ReplyAction="urn:AuthenticationService/OptionHistoryResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:AuthenticationService/OptionHistoryFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        void OptionHistory(string MainMenu, string MenuName, int nAspUniqueid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:AuthenticationService/OptionHistory", ReplyAction="urn:AuthenticationService/OptionHistoryResponse")]
        System.IAsyncResult BeginOptionHistory(string MainMenu, string MenuName, int nAspUniqueid, System.AsyncCallback callback, object asyncState);
        
        void EndOptionHistory(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:AuthenticationService/getMenuListWithVersionNo", ReplyAction="urn:AuthenticationService/getMenuListWithVersionNoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:AuthenticationService/getMenuListWithVersionNoFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        byte[] getMenuListWithVersionNo(out string ChatServiceUrl, string vApplicationName, string vVersionFolderName);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:AuthenticationService/getMenuListWithVersionNo", ReplyAction="urn:AuthenticationService/getMenuListWithVersionNoResponse")]
        System.IAsyncResult BegingetMenuListWithVersionNo(string vApplicationName, string vVersionFolderName, System.AsyncCallback callback, object asyncState);
        
        byte[] EndgetMenuListWithVersionNo(out string ChatServiceUrl, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:AuthenticationService/getpandetails", ReplyAction="urn:AuthenticationService/getpandetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:AuthenticationService/getpandetailsFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        string getpandetails(string PanNumber);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:AuthenticationService/getpandetails", ReplyAction="urn:AuthenticationService/getpandetailsResponse")]
        System.IAsyncResult Begingetpandetails(string PanNumber, System.AsyncCallback callback, object asyncState);
        
        string Endgetpandetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:AuthenticationService/GetFirmDetails", ReplyAction="urn:AuthenticationService/GetFirmDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:AuthenticationService/GetFirmDetailsFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        byte[] GetFirmDetails(out string DllVersion, out string ReportURI);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:AuthenticationService/GetFirmDetails", ReplyAction="urn:AuthenticationService/GetFirmDetailsResponse")]
        System.IAsyncResult BeginGetFirmDetails(System.AsyncCallback callback, object asyncState);
        
        byte[] EndGetFirmDetails(out string DllVersion, out string ReportURI, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:AuthenticationService/getFirmList", ReplyAction="urn:AuthenticationService/getFirmListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:AuthenticationService/getFirmListFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getFirmList(out string vNewVersionNo, out string vVersionZipName, out int vNoOfFilesInZip, bool IsSingleSignon, string vApplicationName, string vVersionFolderName);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:AuthenticationService/getFirmList", ReplyAction="urn:AuthenticationService/getFirmListResponse")]
        System.IAsyncResult BegingetFirmList(bool IsSingleSignon, string vApplicationName, string vVersionFolderName, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetFirmList(out string vNewVersionNo, out string vVersionZipName, out int vNoOfFilesInZip, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:AuthenticationService/getMenuList", ReplyAction="urn:AuthenticationService/getMenuListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:AuthenticationService/getMenuListFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        byte[] getMenuList(out string ChatServiceUrl);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:AuthenticationService/getMenuList", ReplyAction="urn:AuthenticationService/getMenuListResponse")]
        System.IAsyncResult BegingetMenuList(System.AsyncCallback callback, object asyncState);
        
        byte[] EndgetMenuList(out string ChatServiceUrl, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:AuthenticationService/SetQuickLaunch", ReplyAction="urn:AuthenticationService/SetQuickLaunchResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:AuthenticationService/SetQuickLaunchFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        void SetQuickLaunch(string UID, bool IsPined);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:AuthenticationService/SetQuickLaunch", ReplyAction="urn:AuthenticationService/SetQuickLaunchResponse")]
        System.IAsyncResult BeginSetQuickLaunch(string UID, bool IsPined, System.AsyncCallback callback, object asyncState);
        
        void EndSetQuickLaunch(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:AuthenticationService/getUserDetails", ReplyAction="urn:AuthenticationService/getUserDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:AuthenticationService/getUserDetailsFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        bool getUserDetails(out string NewUserName, out string NewPassword, string UserName, string Password, string NewUserID, string URL, string Domain);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:AuthenticationService/getUserDetails", ReplyAction="urn:AuthenticationService/getUserDetailsResponse")]
        System.IAsyncResult BegingetUserDetails(string UserName, string Password, string NewUserID, string URL, string Domain, System.AsyncCallback callback, object asyncState);
        
        bool EndgetUserDetails(out string NewUserName, out string NewPassword, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:AuthenticationService/CheckRakshakConnection", ReplyAction="urn:AuthenticationService/CheckRakshakConnectionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:AuthenticationService/CheckRakshakConnectionFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        bool CheckRakshakConnection(string UserName, string Password, string DataSource);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:AuthenticationService/CheckRakshakConnection", ReplyAction="urn:AuthenticationService/CheckRakshakConnectionResponse")]
        System.IAsyncResult BeginCheckRakshakConnection(string UserName, string Password, string DataSource, System.AsyncCallback callback, object asyncState);
        
        bool EndCheckRakshakConnection(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:AuthenticationService/InsertRefreshAudit", ReplyAction="urn:AuthenticationService/InsertRefreshAuditResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:AuthenticationService/InsertRefreshAuditFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        void InsertRefreshAudit(string LevelName, string MenuName);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:AuthenticationService/InsertRefreshAudit", ReplyAction="urn:AuthenticationService/InsertRefreshAuditResponse")]
        System.IAsyncResult BeginInsertRefreshAudit(string LevelName, string MenuName, System.AsyncCallback callback, object asyncState);
        
        void EndInsertRefreshAudit(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:AuthenticationService/SendErrorMail", ReplyAction="urn:AuthenticationService/SendErrorMailResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:AuthenticationService/SendErrorMailFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        void SendErrorMail(string vFilename, byte[] vContent);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:AuthenticationService/SendErrorMail", ReplyAction="urn:AuthenticationService/SendErrorMailResponse")]
        System.IAsyncResult BeginSendErrorMail(string vFilename, byte[] vContent, System.AsyncCallback callback, object asyncState);
        
        void EndSendErrorMail(System.IAsyncResult result);
    }
}
