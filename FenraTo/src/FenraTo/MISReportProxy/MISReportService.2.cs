#pragma warning disable 1591

namespace FenraTo.MISReportProxy {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="", ConfigurationName="MISReportProxy.MISReportService")]
    public interface MISReportService {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MISReportService/SpanIntCalFillDetails", ReplyAction="urn:MISReportService/SpanIntCalFillDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MISReportService/SpanIntCalFillDetailsFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile SpanIntCalFillDetails();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:MISReportService/SpanIntCalFillDetails", ReplyAction="urn:MISReportService/SpanIntCalFillDetailsResponse")]
        System.IAsyncResult BeginSpanIntCalFillDetails(System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndSpanIntCalFillDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MISReportService/Arbitrageinterest", ReplyAction="urn:MISReportService/ArbitrageinterestResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MISReportService/ArbitrageinterestFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile Arbitrageinterest(int tnCreditInterest, System.DateTime tdIntstartdate, System.DateTime tdIntenddate, int tnExcludefo, int tnSetoff, string tcExchangecode, int tnIncludemargin, string tcFirmFilter, string tcClientfilter);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:MISReportService/Arbitrageinterest", ReplyAction="urn:MISReportService/ArbitrageinterestResponse")]
        System.IAsyncResult BeginArbitrageinterest(int tnCreditInterest, System.DateTime tdIntstartdate, System.DateTime tdIntenddate, int tnExcludefo, int tnSetoff, string tcExchangecode, int tnIncludemargin, string tcFirmFilter, string tcClientfilter, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndArbitrageinterest(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MISReportService/GetLayoutGrid", ReplyAction="urn:MISReportService/GetLayoutGridResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MISReportService/GetLayoutGridFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile GetLayoutGrid(string reportCode, string reportName);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:MISReportService/GetLayoutGrid", ReplyAction="urn:MISReportService/GetLayoutGridResponse")]
        System.IAsyncResult BeginGetLayoutGrid(string reportCode, string reportName, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndGetLayoutGrid(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MISReportService/SaveLayoutGrid", ReplyAction="urn:MISReportService/SaveLayoutGridResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MISReportService/SaveLayoutGridFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        string SaveLayoutGrid(string fileName, Model.LayoutSC mParam);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:MISReportService/SaveLayoutGrid", ReplyAction="urn:MISReportService/SaveLayoutGridResponse")]
        System.IAsyncResult BeginSaveLayoutGrid(string fileName, Model.LayoutSC mParam, System.AsyncCallback callback, object asyncState);
        
        string EndSaveLayoutGrid(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MISReportService/DeleteLayoutGrid", ReplyAction="urn:MISReportService/DeleteLayoutGridResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MISReportService/DeleteLayoutGridFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        string DeleteLayoutGrid(string fileName);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:MISReportService/DeleteLayoutGrid", ReplyAction="urn:MISReportService/DeleteLayoutGridResponse")]
        System.IAsyncResult BeginDeleteLayoutGrid(string fileName, System.AsyncCallback callback, object asyncState);
        
        string EndDeleteLayoutGrid(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MISReportService/GetLayoutStreamGrid", ReplyAction="urn:MISReportService/GetLayoutStreamGridResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MISReportService/GetLayoutStreamGridFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        byte[] GetLayoutStreamGrid(string reportCode, string reportName);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:MISReportService/GetLayoutStreamGrid", ReplyAction="urn:MISReportService/GetLayoutStreamGridResponse")]
        System.IAsyncResult BeginGetLayoutStreamGrid(string reportCode, string reportName, System.AsyncCallback callback, object asyncState);
        
        byte[] EndGetLayoutStreamGrid(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MISReportService/GetTurnover", ReplyAction="urn:MISReportService/GetTurnoverResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MISReportService/GetTurnoverFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile GetTurnover(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, int tnSebiturnover, int tnAdjustrefund, string tcFirmFilter, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, int tnEntirebranch, string tcBranchFilter, string tcDbfalias, string tcTransactiontype, string OptType, string tcSorting, int tnEntireProduct, string tcProductFilter, int tnInclstkprice);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:MISReportService/GetTurnover", ReplyAction="urn:MISReportService/GetTurnoverResponse")]
        System.IAsyncResult BeginGetTurnover(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, int tnSebiturnover, int tnAdjustrefund, string tcFirmFilter, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, int tnEntirebranch, string tcBranchFilter, string tcDbfalias, string tcTransactiontype, string OptType, string tcSorting, int tnEntireProduct, string tcProductFilter, int tnInclstkprice, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndGetTurnover(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MISReportService/getTurnOverDosFile", ReplyAction="urn:MISReportService/getTurnOverDosFileResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MISReportService/getTurnOverDosFileFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getTurnOverDosFile(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, int tnSebiturnover, int tnAdjustrefund, string p_XmlFileName, string ctxtFileName, int tnCopies, int lnOption, string gcCompanyName, bool gcSetupDate, bool gcSetupTime, string tcFirmFilter, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, int tnEntirebranch, string tcBranchFilter, string OptType, string tnReportOutput, string lcStrikeOption, int tnEntireProduct, string tcProductFilter, int tnInclstkprice);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:MISReportService/getTurnOverDosFile", ReplyAction="urn:MISReportService/getTurnOverDosFileResponse")]
        System.IAsyncResult BegingetTurnOverDosFile(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, int tnSebiturnover, int tnAdjustrefund, string p_XmlFileName, string ctxtFileName, int tnCopies, int lnOption, string gcCompanyName, bool gcSetupDate, bool gcSetupTime, string tcFirmFilter, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, int tnEntirebranch, string tcBranchFilter, string OptType, string tnReportOutput, string lcStrikeOption, int tnEntireProduct, string tcProductFilter, int tnInclstkprice, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetTurnOverDosFile(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MISReportService/getCrossMonthDetails", ReplyAction="urn:MISReportService/getCrossMonthDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MISReportService/getCrossMonthDetailsFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getCrossMonthDetails(string _OptionType);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:MISReportService/getCrossMonthDetails", ReplyAction="urn:MISReportService/getCrossMonthDetailsResponse")]
        System.IAsyncResult BegingetCrossMonthDetails(string _OptionType, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetCrossMonthDetails(System.IAsyncResult result);
    }
}
