namespace FenraTo.ReportDataProxy {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="", ConfigurationName="ReportDataProxy.ReportDataService")]
    public interface ReportDataService {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/Test", ReplyAction="urn:ReportDataService/TestResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:ReportDataService/TestFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        string Test();
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/Test", ReplyAction="urn:ReportDataService/TestResponse", AsyncPattern=true)]
        System.IAsyncResult BeginTest(System.AsyncCallback callback, object asyncState);
        
        string EndTest(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/GetCashEquivalents", ReplyAction="urn:ReportDataService/GetCashEquivalentsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:ReportDataService/GetCashEquivalentsFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile GetCashEquivalents(int tdAngleSelection, string tcCollateralstatus, int EntireDates, System.DateTime StartDate, System.DateTime EndDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/GetCashEquivalents", ReplyAction="urn:ReportDataService/GetCashEquivalentsResponse", AsyncPattern=true)]
        System.IAsyncResult BeginGetCashEquivalents(int tdAngleSelection, string tcCollateralstatus, int EntireDates, System.DateTime StartDate, System.DateTime EndDate, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndGetCashEquivalents(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/getCollateralRegisterPrint", ReplyAction="urn:ReportDataService/getCollateralRegisterPrintResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:ReportDataService/getCollateralRegisterPrintFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getCollateralRegisterPrint(string cOutputFileName, int tnNoOfCopies, string tcAction, string OptionName, string FileName, string StatusSelection);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/getCollateralRegisterPrint", ReplyAction="urn:ReportDataService/getCollateralRegisterPrintResponse", AsyncPattern=true)]
        System.IAsyncResult BegingetCollateralRegisterPrint(string cOutputFileName, int tnNoOfCopies, string tcAction, string OptionName, string FileName, string StatusSelection, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetCollateralRegisterPrint(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/GetTxnReportName", ReplyAction="urn:ReportDataService/GetTxnReportNameResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:ReportDataService/GetTxnReportNameFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        string GetTxnReportName(string _ClientCode, Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/GetTxnReportName", ReplyAction="urn:ReportDataService/GetTxnReportNameResponse", AsyncPattern=true)]
        System.IAsyncResult BeginGetTxnReportName(string _ClientCode, Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss, System.AsyncCallback callback, object asyncState);
        
        string EndGetTxnReportName(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/ExporttransactionRpt", ReplyAction="urn:ReportDataService/ExporttransactionRptResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:ReportDataService/ExporttransactionRptFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        string ExporttransactionRpt(Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/ExporttransactionRpt", ReplyAction="urn:ReportDataService/ExporttransactionRptResponse", AsyncPattern=true)]
        System.IAsyncResult BeginExporttransactionRpt(Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss, System.AsyncCallback callback, object asyncState);
        
        string EndExporttransactionRpt(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/GetNotionalReportName", ReplyAction="urn:ReportDataService/GetNotionalReportNameResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:ReportDataService/GetNotionalReportNameFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        string GetNotionalReportName(Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/GetNotionalReportName", ReplyAction="urn:ReportDataService/GetNotionalReportNameResponse", AsyncPattern=true)]
        System.IAsyncResult BeginGetNotionalReportName(Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss, System.AsyncCallback callback, object asyncState);
        
        string EndGetNotionalReportName(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/ExportNotionalProfitLossRpt", ReplyAction="urn:ReportDataService/ExportNotionalProfitLossRptResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(string), Action="urn:ReportDataService/ExportNotionalProfitLossRptStringFault", Name="string", Namespace="http://schemas.microsoft.com/2003/10/Serialization/")]
        string ExportNotionalProfitLossRpt(Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/ExportNotionalProfitLossRpt", ReplyAction="urn:ReportDataService/ExportNotionalProfitLossRptResponse", AsyncPattern=true)]
        System.IAsyncResult BeginExportNotionalProfitLossRpt(Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss, System.AsyncCallback callback, object asyncState);
        
        string EndExportNotionalProfitLossRpt(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/GetShortageReportName", ReplyAction="urn:ReportDataService/GetShortageReportNameResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:ReportDataService/GetShortageReportNameFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        string GetShortageReportName(Model.ShortageDeliveryEntity objShortageDeliveryEntity);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/GetShortageReportName", ReplyAction="urn:ReportDataService/GetShortageReportNameResponse", AsyncPattern=true)]
        System.IAsyncResult BeginGetShortageReportName(Model.ShortageDeliveryEntity objShortageDeliveryEntity, System.AsyncCallback callback, object asyncState);
        
        string EndGetShortageReportName(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/GetUltimateReportName", ReplyAction="urn:ReportDataService/GetUltimateReportNameResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:ReportDataService/GetUltimateReportNameFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        string GetUltimateReportName(Model.UltimateStatusDeliveryCriteria objUltimateStatus);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/GetUltimateReportName", ReplyAction="urn:ReportDataService/GetUltimateReportNameResponse", AsyncPattern=true)]
        System.IAsyncResult BeginGetUltimateReportName(Model.UltimateStatusDeliveryCriteria objUltimateStatus, System.AsyncCallback callback, object asyncState);
        
        string EndGetUltimateReportName(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/ExportUltimateRpt", ReplyAction="urn:ReportDataService/ExportUltimateRptResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:ReportDataService/ExportUltimateRptFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        string ExportUltimateRpt(Model.UltimateStatusDeliveryCriteria objUltimate);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/ExportUltimateRpt", ReplyAction="urn:ReportDataService/ExportUltimateRptResponse", AsyncPattern=true)]
        System.IAsyncResult BeginExportUltimateRpt(Model.UltimateStatusDeliveryCriteria objUltimate, System.AsyncCallback callback, object asyncState);
        
        string EndExportUltimateRpt(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/GetFinancialReportName", ReplyAction="urn:ReportDataService/GetFinancialReportNameResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:ReportDataService/GetFinancialReportNameFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        System.Collections.Generic.List<string> GetFinancialReportName(Model.FinanceFilterCriteria objFinanceFilterCriteria, Model.FinancialGridFilter objFinanceGridCriteria);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/GetFinancialReportName", ReplyAction="urn:ReportDataService/GetFinancialReportNameResponse", AsyncPattern=true)]
        System.IAsyncResult BeginGetFinancialReportName(Model.FinanceFilterCriteria objFinanceFilterCriteria, Model.FinancialGridFilter objFinanceGridCriteria, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<string> EndGetFinancialReportName(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/ExportFinancialReport", ReplyAction="urn:ReportDataService/ExportFinancialReportResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:ReportDataService/ExportFinancialReportFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        string ExportFinancialReport(Model.FinanceFilterCriteria objFinanceFilterCriteria, Model.FinancialGridFilter objFinancialGridFilter);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/ExportFinancialReport", ReplyAction="urn:ReportDataService/ExportFinancialReportResponse", AsyncPattern=true)]
        System.IAsyncResult BeginExportFinancialReport(Model.FinanceFilterCriteria objFinanceFilterCriteria, Model.FinancialGridFilter objFinancialGridFilter, System.AsyncCallback callback, object asyncState);
        
        string EndExportFinancialReport(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/getDosSaudaregister", ReplyAction="urn:ReportDataService/getDosSaudaregisterResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:ReportDataService/getDosSaudaregisterFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getDosSaudaregister(out string p_OutputType, int tnAngleselection, string tcCashsettlementfilter, string tcFosettlementfilter, System.DateTime tdTransactiondate, string tcExchBooktyp, string tcTrnsactionType, int tnFileType, int tncopies, string tcfilename, string OptionType, int tnZeroBrokerage);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/getDosSaudaregister", ReplyAction="urn:ReportDataService/getDosSaudaregisterResponse", AsyncPattern=true)]
        System.IAsyncResult BegingetDosSaudaregister(int tnAngleselection, string tcCashsettlementfilter, string tcFosettlementfilter, System.DateTime tdTransactiondate, string tcExchBooktyp, string tcTrnsactionType, int tnFileType, int tncopies, string tcfilename, string OptionType, int tnZeroBrokerage, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetDosSaudaregister(out string p_OutputType, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/GetCashSegmentReport", ReplyAction="urn:ReportDataService/GetCashSegmentReportResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:ReportDataService/GetCashSegmentReportFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        string GetCashSegmentReport(Model.CashSegmentClientEntitySC objCashSegmentFilterCriteria, Model.CashSegListParam _listParam, string tnReportOutput);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/GetCashSegmentReport", ReplyAction="urn:ReportDataService/GetCashSegmentReportResponse", AsyncPattern=true)]
        System.IAsyncResult BeginGetCashSegmentReport(Model.CashSegmentClientEntitySC objCashSegmentFilterCriteria, Model.CashSegListParam _listParam, string tnReportOutput, System.AsyncCallback callback, object asyncState);
        
        string EndGetCashSegmentReport(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/getCashSegmentDetails", ReplyAction="urn:ReportDataService/getCashSegmentDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:ReportDataService/getCashSegmentDetailsFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        string getCashSegmentDetails(
                    int tnEntireExchange, 
                    string tcEXchangeCode, 
                    int tnEntirebooktype, 
                    string tcBooktypeCode, 
                    int tnStartsettlement, 
                    int tnEndsettlement, 
                    System.DateTime tdStartdate, 
                    System.DateTime tdEnddate, 
                    int tnIgnorefirmnumber, 
                    int tnAngleselection, 
                    int tnDatasessionid, 
                    string tcBackend, 
                    string tcMainstring, 
                    string tcSubstring, 
                    int tnIgnoreexchange, 
                    string tchavingfilter, 
                    string tcTransactiontype, 
                    bool tlIgnorebroughtforward, 
                    string tcClientfilter, 
                    int tnIgnoreExtra, 
                    int tnMarkethistory, 
                    System.DateTime tdMarketdate, 
                    string tcFirmFilter, 
                    string tcProductfilter, 
                    string tcScripFilter, 
                    string OptType, 
                    int EntireClients, 
                    string tnReportOutType, 
                    bool chkIncludeCharges, 
                    int tnExcludeOptionsbf);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/getCashSegmentDetails", ReplyAction="urn:ReportDataService/getCashSegmentDetailsResponse", AsyncPattern=true)]
        System.IAsyncResult BegingetCashSegmentDetails(int tnEntireExchange, string tcEXchangeCode, int tnEntirebooktype, string tcBooktypeCode, int tnStartsettlement, int tnEndsettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, string tchavingfilter, string tcTransactiontype, bool tlIgnorebroughtforward, string tcClientfilter, int tnIgnoreExtra, int tnMarkethistory, System.DateTime tdMarketdate, string tcFirmFilter, string tcProductfilter, string tcScripFilter, string OptType, int EntireClients, string tnReportOutType, bool chkIncludeCharges, int tnExcludeOptionsbf, System.AsyncCallback callback, object asyncState);
        
        string EndgetCashSegmentDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/ExportNetPositionRpt", ReplyAction="urn:ReportDataService/ExportNetPositionRptResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:ReportDataService/ExportNetPositionRptFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        string ExportNetPositionRpt(Model.CashSegmentClientEntitySC objGlobalReport, Model.CashSegListParam _listParam, string tnReportOutput, bool IncludeCharges, int tnExcludeOptionsbf);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/ExportNetPositionRpt", ReplyAction="urn:ReportDataService/ExportNetPositionRptResponse", AsyncPattern=true)]
        System.IAsyncResult BeginExportNetPositionRpt(Model.CashSegmentClientEntitySC objGlobalReport, Model.CashSegListParam _listParam, string tnReportOutput, bool IncludeCharges, int tnExcludeOptionsbf, System.AsyncCallback callback, object asyncState);
        
        string EndExportNetPositionRpt(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/GetCashSegmentReportAllClients", ReplyAction="urn:ReportDataService/GetCashSegmentReportAllClientsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:ReportDataService/GetCashSegmentReportAllClientsFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile GetCashSegmentReportAllClients(out string CsvFileName, Model.CashSegmentClientEntitySC objCashSegmentFilterCriteria, Model.CashSegListParam _listParam);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/GetCashSegmentReportAllClients", ReplyAction="urn:ReportDataService/GetCashSegmentReportAllClientsResponse", AsyncPattern=true)]
        System.IAsyncResult BeginGetCashSegmentReportAllClients(Model.CashSegmentClientEntitySC objCashSegmentFilterCriteria, Model.CashSegListParam _listParam, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndGetCashSegmentReportAllClients(out string CsvFileName, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/getCashSegmentAllClients", ReplyAction="urn:ReportDataService/getCashSegmentAllClientsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:ReportDataService/getCashSegmentAllClientsFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getCashSegmentAllClients(
                    int tnEntireExchange, 
                    string tcEXchangeCode, 
                    int tnEntirebooktype, 
                    string tcBooktypeCode, 
                    int tnStartsettlement, 
                    int tnEndsettlement, 
                    System.DateTime tdStartdate, 
                    System.DateTime tdEnddate, 
                    int tnIgnorefirmnumber, 
                    int tnAngleselection, 
                    int tnDatasessionid, 
                    string tcBackend, 
                    string tcMainstring, 
                    string tcSubstring, 
                    int tnIgnoreexchange, 
                    string tchavingfilter, 
                    string tcTransactiontype, 
                    bool tlIgnorebroughtforward, 
                    string tcClientfilter, 
                    int tnIgnoreExtra, 
                    int tnMarkethistory, 
                    System.DateTime tdMarketdate, 
                    string tcFirmFilter, 
                    string tcProductfilter, 
                    string tcScripFilter, 
                    string OptType, 
                    int EntireClients, 
                    string tcPANNumber, 
                    string tcBranchCode, 
                    string tnReportOutput, 
                    bool IncludeCharges, 
                    int tnExcludeOptionsbf);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/getCashSegmentAllClients", ReplyAction="urn:ReportDataService/getCashSegmentAllClientsResponse", AsyncPattern=true)]
        System.IAsyncResult BegingetCashSegmentAllClients(int tnEntireExchange, string tcEXchangeCode, int tnEntirebooktype, string tcBooktypeCode, int tnStartsettlement, int tnEndsettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, string tchavingfilter, string tcTransactiontype, bool tlIgnorebroughtforward, string tcClientfilter, int tnIgnoreExtra, int tnMarkethistory, System.DateTime tdMarketdate, string tcFirmFilter, string tcProductfilter, string tcScripFilter, string OptType, int EntireClients, string tcPANNumber, string tcBranchCode, string tnReportOutput, bool IncludeCharges, int tnExcludeOptionsbf, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetCashSegmentAllClients(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/getDerBillBreakupAllClients", ReplyAction="urn:ReportDataService/getDerBillBreakupAllClientsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:ReportDataService/getDerBillBreakupAllClientsFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getDerBillBreakupAllClients(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, string tchavingfilter, string tcTransactiontype, bool tlIgnorebroughtforward, string tcClientfilter, int tnIgnoreExtra, int tnMarkethistory, System.DateTime tdMarketdate, string tcFirmfilter, string tcProductfilter, string tcScripfilter, int tnExcludeOptionsbf);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/getDerBillBreakupAllClients", ReplyAction="urn:ReportDataService/getDerBillBreakupAllClientsResponse", AsyncPattern=true)]
        System.IAsyncResult BegingetDerBillBreakupAllClients(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, string tchavingfilter, string tcTransactiontype, bool tlIgnorebroughtforward, string tcClientfilter, int tnIgnoreExtra, int tnMarkethistory, System.DateTime tdMarketdate, string tcFirmfilter, string tcProductfilter, string tcScripfilter, int tnExcludeOptionsbf, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetDerBillBreakupAllClients(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/BillSummary", ReplyAction="urn:ReportDataService/BillSummaryResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:ReportDataService/BillSummaryFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile BillSummary(string tcBackend, int tnDatasessionid, string tcDbfalias, int tnIncludejv, int tnAngleselection, string tcBillsumfilter, string tcLedgersumfilter, System.DateTime tdLedgerdate, int tnClearbalance, System.DateTime tdTransactiondate);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/BillSummary", ReplyAction="urn:ReportDataService/BillSummaryResponse", AsyncPattern=true)]
        System.IAsyncResult BeginBillSummary(string tcBackend, int tnDatasessionid, string tcDbfalias, int tnIncludejv, int tnAngleselection, string tcBillsumfilter, string tcLedgersumfilter, System.DateTime tdLedgerdate, int tnClearbalance, System.DateTime tdTransactiondate, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndBillSummary(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/GetSpanMarginReportName", ReplyAction="urn:ReportDataService/GetSpanMarginReportNameResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:ReportDataService/GetSpanMarginReportNameFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        string GetSpanMarginReportName(string ClientCode, Model.ClientSpanMarginCriteria objClientSpanMarginCriteria);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/GetSpanMarginReportName", ReplyAction="urn:ReportDataService/GetSpanMarginReportNameResponse", AsyncPattern=true)]
        System.IAsyncResult BeginGetSpanMarginReportName(string ClientCode, Model.ClientSpanMarginCriteria objClientSpanMarginCriteria, System.AsyncCallback callback, object asyncState);
        
        string EndGetSpanMarginReportName(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/ExportSpanMarginRpt", ReplyAction="urn:ReportDataService/ExportSpanMarginRptResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:ReportDataService/ExportSpanMarginRptFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        string ExportSpanMarginRpt(Model.ClientSpanMarginCriteria objClientSpanMarginCriteria);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/ExportSpanMarginRpt", ReplyAction="urn:ReportDataService/ExportSpanMarginRptResponse", AsyncPattern=true)]
        System.IAsyncResult BeginExportSpanMarginRpt(Model.ClientSpanMarginCriteria objClientSpanMarginCriteria, System.AsyncCallback callback, object asyncState);
        
        string EndExportSpanMarginRpt(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/RefreshBenChgParam", ReplyAction="urn:ReportDataService/RefreshBenChgParamResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:ReportDataService/RefreshBenChgParamFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile RefreshBenChgParam(out string tcOutputfile, out Model.clsZipFile SaveFile, out string jvSaveFileMsg, out string dpSaveFileMsg, out string CsvFileName, Model.BenCharParam vBenCharParam, string cOptionName, string BriroRexBranch);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/RefreshBenChgParam", ReplyAction="urn:ReportDataService/RefreshBenChgParamResponse", AsyncPattern=true)]
        System.IAsyncResult BeginRefreshBenChgParam(Model.BenCharParam vBenCharParam, string cOptionName, string BriroRexBranch, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndRefreshBenChgParam(out string tcOutputfile, out Model.clsZipFile SaveFile, out string jvSaveFileMsg, out string dpSaveFileMsg, out string CsvFileName, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/BenChgCSV", ReplyAction="urn:ReportDataService/BenChgCSVResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:ReportDataService/BenChgCSVFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile BenChgCSV(string CsvFileName, string OptionName);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/BenChgCSV", ReplyAction="urn:ReportDataService/BenChgCSVResponse", AsyncPattern=true)]
        System.IAsyncResult BeginBenChgCSV(string CsvFileName, string OptionName, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndBenChgCSV(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/GetBenificiaryClientPDF", ReplyAction="urn:ReportDataService/GetBenificiaryClientPDFResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:ReportDataService/GetBenificiaryClientPDFFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile GetBenificiaryClientPDF(System.DateTime tdStartdate, System.DateTime tdEnddate, string companyName, string filename, int clientWise, string Address1, string address2, string cBothSide, bool bBenToPool, bool bOffMkt, bool bIntSettle, System.DateTime tdEntryDate, System.Collections.Generic.List<Model.dpChargesOffSet> ListCode, string RangeType, bool isBranch);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/GetBenificiaryClientPDF", ReplyAction="urn:ReportDataService/GetBenificiaryClientPDFResponse", AsyncPattern=true)]
        System.IAsyncResult BeginGetBenificiaryClientPDF(System.DateTime tdStartdate, System.DateTime tdEnddate, string companyName, string filename, int clientWise, string Address1, string address2, string cBothSide, bool bBenToPool, bool bOffMkt, bool bIntSettle, System.DateTime tdEntryDate, System.Collections.Generic.List<Model.dpChargesOffSet> ListCode, string RangeType, bool isBranch, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndGetBenificiaryClientPDF(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/getBrokerage", ReplyAction="urn:ReportDataService/getBrokerageResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:ReportDataService/getBrokerageFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getBrokerage(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, string tcTransactiontype, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, int tnEntirebranch, string tcBranchfilter, string lcFirmFilter, string lcReportOutput, int tnEntireproduct, string tcProductfilter, string OptionType);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/getBrokerage", ReplyAction="urn:ReportDataService/getBrokerageResponse", AsyncPattern=true)]
        System.IAsyncResult BegingetBrokerage(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, string tcTransactiontype, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, int tnEntirebranch, string tcBranchfilter, string lcFirmFilter, string lcReportOutput, int tnEntireproduct, string tcProductfilter, string OptionType, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetBrokerage(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/getFinancialsummary", ReplyAction="urn:ReportDataService/getFinancialsummaryResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:ReportDataService/getFinancialsummaryFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getFinancialsummary(System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, int tnIgnorestartdate, int tnIgnoreExchange, string tcExchangecode, int tnEntirebranch, string tcBranchcode, string tcFirmFilter, int tnEntireZone, string tcZoneFilter, int tnEntireRegion, string tcRegionFilter, string gcCompanyName, string lcReportSelect, string lcBalCheck, string OptType);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/getFinancialsummary", ReplyAction="urn:ReportDataService/getFinancialsummaryResponse", AsyncPattern=true)]
        System.IAsyncResult BegingetFinancialsummary(System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, int tnIgnorestartdate, int tnIgnoreExchange, string tcExchangecode, int tnEntirebranch, string tcBranchcode, string tcFirmFilter, int tnEntireZone, string tcZoneFilter, int tnEntireRegion, string tcRegionFilter, string gcCompanyName, string lcReportSelect, string lcBalCheck, string OptType, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetFinancialsummary(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/getMultiFirmTrial", ReplyAction="urn:ReportDataService/getMultiFirmTrialResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(string), Action="urn:ReportDataService/getMultiFirmTrialStringFault", Name="string", Namespace="http://schemas.microsoft.com/2003/10/Serialization/")]
        Model.clsZipFile getMultiFirmTrial(int tnDatasessionid, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnAngleselection, string tcDbfalias, string tcBackend, string tcHavingfilter, int tnGreaterthanzero, string tcMainstring, string tcSubstring, string tcProductfilter, string tcFirmFilter, int tnEntireZone, string tcZoneFilter, int tnEntireRegion, string tcRegionFilter, int tnEntirebranch, string tcBranchFilter, string tnReportOutput, string lcBalCheck);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/getMultiFirmTrial", ReplyAction="urn:ReportDataService/getMultiFirmTrialResponse", AsyncPattern=true)]
        System.IAsyncResult BegingetMultiFirmTrial(int tnDatasessionid, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnAngleselection, string tcDbfalias, string tcBackend, string tcHavingfilter, int tnGreaterthanzero, string tcMainstring, string tcSubstring, string tcProductfilter, string tcFirmFilter, int tnEntireZone, string tcZoneFilter, int tnEntireRegion, string tcRegionFilter, int tnEntirebranch, string tcBranchFilter, string tnReportOutput, string lcBalCheck, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetMultiFirmTrial(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/GetTurnover", ReplyAction="urn:ReportDataService/GetTurnoverResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:ReportDataService/GetTurnoverFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile GetTurnover(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, int tnSebiturnover, int tnAdjustrefund, string tcFirmFilter, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, int tnEntirebranch, string tcBranchFilter, string tcDbfalias, string tcTransactiontype, string OptType, string tcSorting, int tnEntireProduct, string tcProductFilter, int tnInclstkprice);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/GetTurnover", ReplyAction="urn:ReportDataService/GetTurnoverResponse", AsyncPattern=true)]
        System.IAsyncResult BeginGetTurnover(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, int tnSebiturnover, int tnAdjustrefund, string tcFirmFilter, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, int tnEntirebranch, string tcBranchFilter, string tcDbfalias, string tcTransactiontype, string OptType, string tcSorting, int tnEntireProduct, string tcProductFilter, int tnInclstkprice, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndGetTurnover(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/Spaninterestcalculation", ReplyAction="urn:ReportDataService/SpaninterestcalculationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:ReportDataService/SpaninterestcalculationFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile Spaninterestcalculation(out string CsvFileName, string tcfirmnumber, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnCreditInterest, int tnExcludefo, int tnSetoff, string tcExchangecode, int tnIncludemargin, double tnChargeabove, int tnAngleSelection, Model.SpanInterest Options, string tcClientfilter, string tcBranchCode, string tcPanNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/Spaninterestcalculation", ReplyAction="urn:ReportDataService/SpaninterestcalculationResponse", AsyncPattern=true)]
        System.IAsyncResult BeginSpaninterestcalculation(string tcfirmnumber, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnCreditInterest, int tnExcludefo, int tnSetoff, string tcExchangecode, int tnIncludemargin, double tnChargeabove, int tnAngleSelection, Model.SpanInterest Options, string tcClientfilter, string tcBranchCode, string tcPanNumber, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndSpaninterestcalculation(out string CsvFileName, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/SpaninterestcalculationCSV", ReplyAction="urn:ReportDataService/SpaninterestcalculationCSVResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:ReportDataService/SpaninterestcalculationCSVFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile SpaninterestcalculationCSV(string CsvFileName);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/SpaninterestcalculationCSV", ReplyAction="urn:ReportDataService/SpaninterestcalculationCSVResponse", AsyncPattern=true)]
        System.IAsyncResult BeginSpaninterestcalculationCSV(string CsvFileName, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndSpaninterestcalculationCSV(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/GetSpaninterestcalculationPDF", ReplyAction="urn:ReportDataService/GetSpaninterestcalculationPDFResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:ReportDataService/GetSpaninterestcalculationPDFFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile GetSpaninterestcalculationPDF(string firm, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnCreditInterest, int tnExcludefo, int tnSetoff, string tcExchangecode, int tnIncludemargin, double tnChargeabove, string companyName, string filename, int clientWise, string Address1, string address2);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/GetSpaninterestcalculationPDF", ReplyAction="urn:ReportDataService/GetSpaninterestcalculationPDFResponse", AsyncPattern=true)]
        System.IAsyncResult BeginGetSpaninterestcalculationPDF(string firm, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnCreditInterest, int tnExcludefo, int tnSetoff, string tcExchangecode, int tnIncludemargin, double tnChargeabove, string companyName, string filename, int clientWise, string Address1, string address2, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndGetSpaninterestcalculationPDF(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/MessageBoardReport", ReplyAction="urn:ReportDataService/MessageBoardReportResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:ReportDataService/MessageBoardReportFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile MessageBoardReport(out string p_OutputType, System.DateTime tdStartdate, System.DateTime tdEnddate);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/MessageBoardReport", ReplyAction="urn:ReportDataService/MessageBoardReportResponse", AsyncPattern=true)]
        System.IAsyncResult BeginMessageBoardReport(System.DateTime tdStartdate, System.DateTime tdEnddate, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndMessageBoardReport(out string p_OutputType, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/getClientBillRpt", ReplyAction="urn:ReportDataService/getClientBillRptResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:ReportDataService/getClientBillRptFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        string getClientBillRpt(
                    out string tcRecordCount, 
                    out System.Collections.Generic.List<Model.GetSebiRegJurisdiction> lstSebiRegNo, 
                    int tnEntireexchange, 
                    string tcExchangecode, 
                    int tnEntirebooktype, 
                    string tcBooktypecode, 
                    int tnStartsettlement, 
                    int tnEndSettlement, 
                    int tnIgnorefirmnumber, 
                    int tnAngleselection, 
                    int tnDatasessionid, 
                    string tcClientcode, 
                    string tcClientFilter, 
                    string tcStartclientname, 
                    string tcEndclientname, 
                    bool tlStockexchange, 
                    string tcDbillCashsettlementfilter, 
                    string tcDbillFosettlementfilter, 
                    string tcCbillCashsettlementfilter, 
                    string tcCbillFosettlementfilter, 
                    string BillFilterString, 
                    string SortingBy, 
                    int tnEntireDates, 
                    System.DateTime tdStartDate, 
                    System.DateTime tdEndDate, 
                    int tnClearbalance, 
                    System.DateTime tdTransactiondate, 
                    Model.NotionalPrfLossFilterCriteria objClientBillFilterCriteria);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/getClientBillRpt", ReplyAction="urn:ReportDataService/getClientBillRptResponse", AsyncPattern=true)]
        System.IAsyncResult BegingetClientBillRpt(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcClientcode, string tcClientFilter, string tcStartclientname, string tcEndclientname, bool tlStockexchange, string tcDbillCashsettlementfilter, string tcDbillFosettlementfilter, string tcCbillCashsettlementfilter, string tcCbillFosettlementfilter, string BillFilterString, string SortingBy, int tnEntireDates, System.DateTime tdStartDate, System.DateTime tdEndDate, int tnClearbalance, System.DateTime tdTransactiondate, Model.NotionalPrfLossFilterCriteria objClientBillFilterCriteria, System.AsyncCallback callback, object asyncState);
        
        string EndgetClientBillRpt(out string tcRecordCount, out System.Collections.Generic.List<Model.GetSebiRegJurisdiction> lstSebiRegNo, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/ExportClientBillRpt", ReplyAction="urn:ReportDataService/ExportClientBillRptResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:ReportDataService/ExportClientBillRptFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        string ExportClientBillRpt(out System.Collections.Generic.List<Model.GetSebiRegJurisdiction> lstSebiRegNo, Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/ExportClientBillRpt", ReplyAction="urn:ReportDataService/ExportClientBillRptResponse", AsyncPattern=true)]
        System.IAsyncResult BeginExportClientBillRpt(Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss, System.AsyncCallback callback, object asyncState);
        
        string EndExportClientBillRpt(out System.Collections.Generic.List<Model.GetSebiRegJurisdiction> lstSebiRegNo, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/GetShareIOReportName", ReplyAction="urn:ReportDataService/GetShareIOReportNameResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(string), Action="urn:ReportDataService/GetShareIOReportNameStringFault", Name="string", Namespace="http://schemas.microsoft.com/2003/10/Serialization/")]
        string GetShareIOReportName(Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/GetShareIOReportName", ReplyAction="urn:ReportDataService/GetShareIOReportNameResponse", AsyncPattern=true)]
        System.IAsyncResult BeginGetShareIOReportName(Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss, System.AsyncCallback callback, object asyncState);
        
        string EndGetShareIOReportName(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/ExportShareIOReportName", ReplyAction="urn:ReportDataService/ExportShareIOReportNameResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(string), Action="urn:ReportDataService/ExportShareIOReportNameStringFault", Name="string", Namespace="http://schemas.microsoft.com/2003/10/Serialization/")]
        string ExportShareIOReportName(Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/ExportShareIOReportName", ReplyAction="urn:ReportDataService/ExportShareIOReportNameResponse", AsyncPattern=true)]
        System.IAsyncResult BeginExportShareIOReportName(Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss, System.AsyncCallback callback, object asyncState);
        
        string EndExportShareIOReportName(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/FOGetExchList", ReplyAction="urn:ReportDataService/FOGetExchListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:ReportDataService/FOGetExchListFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile FOGetExchList();
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ReportDataService/FOGetExchList", ReplyAction="urn:ReportDataService/FOGetExchListResponse", AsyncPattern=true)]
        System.IAsyncResult BeginFOGetExchList(System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndFOGetExchList(System.IAsyncResult result);
    }
}
