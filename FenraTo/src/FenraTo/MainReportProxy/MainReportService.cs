#pragma warning disable 1591

namespace FenraTo.MainReportProxy {
    [System.ServiceModel.ServiceContractAttribute(Namespace="", ConfigurationName="MainReportProxy.MainReportService")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface MainReportService {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getSettlementmaster", ReplyAction="urn:MainReportService/getSettlementmasterResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MainReportService/getSettlementmasterFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getSettlementmaster(int tnAngleSelection, string tcExchangecode, string tcBooktypecode, int tnSettlement, System.DateTime tdTranDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getSettlementmaster", AsyncPattern=true, ReplyAction="urn:MainReportService/getSettlementmasterResponse")]
        System.IAsyncResult BegingetSettlementmaster(int tnAngleSelection, string tcExchangecode, string tcBooktypecode, int tnSettlement, System.DateTime tdTranDate, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetSettlementmaster(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getTrialBalanceDetails", ReplyAction="urn:MainReportService/getTrialBalanceDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MainReportService/getTrialBalanceDetailsFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getTrialBalanceDetails(string OptionType);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getTrialBalanceDetails", AsyncPattern=true, ReplyAction="urn:MainReportService/getTrialBalanceDetailsResponse")]
        System.IAsyncResult BegingetTrialBalanceDetails(string OptionType, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetTrialBalanceDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getFinancialsummary", ReplyAction="urn:MainReportService/getFinancialsummaryResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MainReportService/getFinancialsummaryFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getFinancialsummary(System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, int tnIgnorestartdate, int tnIgnoreExchange, string tcExchangecode, int tnEntirebranch, string tcBranchcode, string tcFirmFilter, int tnEntireZone, string tcZoneFilter, int tnEntireRegion, string tcRegionFilter, string gcCompanyName, string lcReportSelect, string lcBalCheck, string OptType);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getFinancialsummary", AsyncPattern=true, ReplyAction="urn:MainReportService/getFinancialsummaryResponse")]
        System.IAsyncResult BegingetFinancialsummary(System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, int tnIgnorestartdate, int tnIgnoreExchange, string tcExchangecode, int tnEntirebranch, string tcBranchcode, string tcFirmFilter, int tnEntireZone, string tcZoneFilter, int tnEntireRegion, string tcRegionFilter, string gcCompanyName, string lcReportSelect, string lcBalCheck, string OptType, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetFinancialsummary(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getMultiFirmTrial", ReplyAction="urn:MainReportService/getMultiFirmTrialResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(string), Action="urn:MainReportService/getMultiFirmTrialStringFault", Name="string", Namespace="http://schemas.microsoft.com/2003/10/Serialization/")]
        Model.clsZipFile getMultiFirmTrial(int tnDatasessionid, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnAngleselection, string tcDbfalias, string tcBackend, string tcHavingfilter, int tnGreaterthanzero, string tcMainstring, string tcSubstring, string tcProductfilter, string tcFirmFilter, int tnEntireZone, string tcZoneFilter, int tnEntireRegion, string tcRegionFilter, int tnEntirebranch, string tcBranchFilter, string tnReportOutput, string lcBalCheck);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getMultiFirmTrial", AsyncPattern=true, ReplyAction="urn:MainReportService/getMultiFirmTrialResponse")]
        System.IAsyncResult BegingetMultiFirmTrial(int tnDatasessionid, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnAngleselection, string tcDbfalias, string tcBackend, string tcHavingfilter, int tnGreaterthanzero, string tcMainstring, string tcSubstring, string tcProductfilter, string tcFirmFilter, int tnEntireZone, string tcZoneFilter, int tnEntireRegion, string tcRegionFilter, int tnEntirebranch, string tcBranchFilter, string tnReportOutput, string lcBalCheck, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetMultiFirmTrial(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getMultiTrialDosFile", ReplyAction="urn:MainReportService/getMultiTrialDosFileResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(string), Action="urn:MainReportService/getMultiTrialDosFileStringFault", Name="string", Namespace="http://schemas.microsoft.com/2003/10/Serialization/")]
        Model.clsZipFile getMultiTrialDosFile(int tnDatasessionid, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnAngleselection, string tcDbfalias, string tcBackend, string tcHavingfilter, int tnGreaterthanzero, string tcMainstring, string tcSubstring, string tcProductfilter, string tcFirmFilter, int tnEntireZone, string tcZoneFilter, int tnEntireRegion, string tcRegionFilter, int tnEntirebranch, string tcBranchFilter, string ctxtFilename, int tnCopies, string gcCompanyName, string lcReportSelect, string BalanceCheck, bool gcSetupDate, bool gcSetupTime, string lcReportNo, string _ChkBreakup, string lcReportType);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getMultiTrialDosFile", AsyncPattern=true, ReplyAction="urn:MainReportService/getMultiTrialDosFileResponse")]
        System.IAsyncResult BegingetMultiTrialDosFile(int tnDatasessionid, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnAngleselection, string tcDbfalias, string tcBackend, string tcHavingfilter, int tnGreaterthanzero, string tcMainstring, string tcSubstring, string tcProductfilter, string tcFirmFilter, int tnEntireZone, string tcZoneFilter, int tnEntireRegion, string tcRegionFilter, int tnEntirebranch, string tcBranchFilter, string ctxtFilename, int tnCopies, string gcCompanyName, string lcReportSelect, string BalanceCheck, bool gcSetupDate, bool gcSetupTime, string lcReportNo, string _ChkBreakup, string lcReportType, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetMultiTrialDosFile(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getDosFile", ReplyAction="urn:MainReportService/getDosFileResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MainReportService/getDosFileFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getDosFile(System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, int tnIgnorestartdate, int tnIgnoreExchange, string tcExchangecode, int tnEntirebranch, string tcBranchcode, string tcFirmFilter, int tnEntireZone, string tcZoneFilter, int tnEntireRegion, string tcRegionFilter, string tcProductcode, string ctxtFilename, int tnCopies, string gcCompanyName, string lcReportSelect, string BalanceCheck, bool gcSetupDate, bool gcSetupTime, string lcReportNo, string ChkBreakup, string lcReportType);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getDosFile", AsyncPattern=true, ReplyAction="urn:MainReportService/getDosFileResponse")]
        System.IAsyncResult BegingetDosFile(System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, int tnIgnorestartdate, int tnIgnoreExchange, string tcExchangecode, int tnEntirebranch, string tcBranchcode, string tcFirmFilter, int tnEntireZone, string tcZoneFilter, int tnEntireRegion, string tcRegionFilter, string tcProductcode, string ctxtFilename, int tnCopies, string gcCompanyName, string lcReportSelect, string BalanceCheck, bool gcSetupDate, bool gcSetupTime, string lcReportNo, string ChkBreakup, string lcReportType, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetDosFile(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getFinancialstatementZoom", ReplyAction="urn:MainReportService/getFinancialstatementZoomResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MainReportService/getFinancialstatementZoomFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getFinancialstatementZoom(System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, int tnIgnorestartdate, int tnIgnoreExchange, int tnParticularexchange, string tcExchangecode, int tnParticularbranch, string tcBranchcode, double netdebitTotal, double netCreditTotal, string AccountCode, string AccountName, string ProductValue, string FirmNumber, int tnEconfirmFlag, int tnPrintacctwithouttran, string tcPreFinYear);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getFinancialstatementZoom", AsyncPattern=true, ReplyAction="urn:MainReportService/getFinancialstatementZoomResponse")]
        System.IAsyncResult BegingetFinancialstatementZoom(System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, int tnIgnorestartdate, int tnIgnoreExchange, int tnParticularexchange, string tcExchangecode, int tnParticularbranch, string tcBranchcode, double netdebitTotal, double netCreditTotal, string AccountCode, string AccountName, string ProductValue, string FirmNumber, int tnEconfirmFlag, int tnPrintacctwithouttran, string tcPreFinYear, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetFinancialstatementZoom(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getCashBankRecPayZoom", ReplyAction="urn:MainReportService/getCashBankRecPayZoomResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MainReportService/getCashBankRecPayZoomFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getCashBankRecPayZoom(string tcVoucherNo, string tcOptionName);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getCashBankRecPayZoom", AsyncPattern=true, ReplyAction="urn:MainReportService/getCashBankRecPayZoomResponse")]
        System.IAsyncResult BegingetCashBankRecPayZoom(string tcVoucherNo, string tcOptionName, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetCashBankRecPayZoom(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getoleBilldisplay", ReplyAction="urn:MainReportService/getoleBilldisplayResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MainReportService/getoleBilldisplayFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getoleBilldisplay(out double BillZoomTotalDr, out double BillZoomTotalCr, out string BillZoomTotalNet, out string BookTypeName, out System.DateTime SettlementDate, int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, int tnIgnoreexchange, bool tlJustdownload, bool tlFullscripname, string tcClientcode, string tcOperationtype, string tcFirmValue);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getoleBilldisplay", AsyncPattern=true, ReplyAction="urn:MainReportService/getoleBilldisplayResponse")]
        System.IAsyncResult BegingetoleBilldisplay(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, int tnIgnoreexchange, bool tlJustdownload, bool tlFullscripname, string tcClientcode, string tcOperationtype, string tcFirmValue, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetoleBilldisplay(out double BillZoomTotalDr, out double BillZoomTotalCr, out string BillZoomTotalNet, out string BookTypeName, out System.DateTime SettlementDate, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getSelectionDetails", ReplyAction="urn:MainReportService/getSelectionDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MainReportService/getSelectionDetailsFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getSelectionDetails();
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getSelectionDetailsForPrint", ReplyAction="urn:MainReportService/getSelectionDetailsForPrintResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MainReportService/getSelectionDetailsForPrintFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getSelectionDetailsForPrint();
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getSelectionDetails", AsyncPattern=true, ReplyAction="urn:MainReportService/getSelectionDetailsResponse")]
        System.IAsyncResult BegingetSelectionDetails(System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetSelectionDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getSelectionDetailsForPrint", AsyncPattern=true, ReplyAction="urn:MainReportService/getSelectionDetailsForPrintResponse")]
        System.IAsyncResult BegingetSelectionDetailsForPrint(System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetSelectionDetailsForPrint(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getAccounts", ReplyAction="urn:MainReportService/getAccountsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MainReportService/getAccountsFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getAccounts();
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getAccounts", AsyncPattern=true, ReplyAction="urn:MainReportService/getAccountsResponse")]
        System.IAsyncResult BegingetAccounts(System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetAccounts(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getAccountsAccCriteria", ReplyAction="urn:MainReportService/getAccountsAccCriteriaResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MainReportService/getAccountsAccCriteriaFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getAccountsAccCriteria(string strQuery);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getAccountsAccCriteria", AsyncPattern=true, ReplyAction="urn:MainReportService/getAccountsAccCriteriaResponse")]
        System.IAsyncResult BegingetAccountsAccCriteria(string strQuery, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetAccountsAccCriteria(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getFinanceGrid", ReplyAction="urn:MainReportService/getFinanceGridResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MainReportService/getFinanceGridFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getFinanceGrid(Model.FinanceFilterCriteria objFinanceFilterCriteria, Model.FinancialGridFilter objFinancialGridFilter, bool IsLedgerTableUsed);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getFinanceGrid", AsyncPattern=true, ReplyAction="urn:MainReportService/getFinanceGridResponse")]
        System.IAsyncResult BegingetFinanceGrid(Model.FinanceFilterCriteria objFinanceFilterCriteria, Model.FinancialGridFilter objFinancialGridFilter, bool IsLedgerTableUsed, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetFinanceGrid(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getFinancialStatementGrid", ReplyAction="urn:MainReportService/getFinancialStatementGridResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MainReportService/getFinancialStatementGridFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getFinancialStatementGrid(System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, int tnIgnorestartdate, int tnIgnoreExchange, int tnParticularexchange, string tcExchangecode, int tnParticularbranch, string tcBranchcode, string tcFirmFilter, int tnEconfirmFlag, int tnPrintacctwithouttran, string tcPreFinYear);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getFinancialStatementGrid", AsyncPattern=true, ReplyAction="urn:MainReportService/getFinancialStatementGridResponse")]
        System.IAsyncResult BegingetFinancialStatementGrid(System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, int tnIgnorestartdate, int tnIgnoreExchange, int tnParticularexchange, string tcExchangecode, int tnParticularbranch, string tcBranchcode, string tcFirmFilter, int tnEconfirmFlag, int tnPrintacctwithouttran, string tcPreFinYear, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetFinancialStatementGrid(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getClientSubInfo", ReplyAction="urn:MainReportService/getClientSubInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MainReportService/getClientSubInfoFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getClientSubInfo(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring, string tcBackend);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getClientSubInfo", AsyncPattern=true, ReplyAction="urn:MainReportService/getClientSubInfoResponse")]
        System.IAsyncResult BegingetClientSubInfo(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring, string tcBackend, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetClientSubInfo(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getFirmNumbersAccCode", ReplyAction="urn:MainReportService/getFirmNumbersAccCodeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MainReportService/getFirmNumbersAccCodeFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getFirmNumbersAccCode(string ClientCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getFirmNumbersAccCode", AsyncPattern=true, ReplyAction="urn:MainReportService/getFirmNumbersAccCodeResponse")]
        System.IAsyncResult BegingetFirmNumbersAccCode(string ClientCode, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetFirmNumbersAccCode(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getFinalSumAccCriteria", ReplyAction="urn:MainReportService/getFinalSumAccCriteriaResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MainReportService/getFinalSumAccCriteriaFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getFinalSumAccCriteria(string strQuery);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getFinalSumAccCriteria", AsyncPattern=true, ReplyAction="urn:MainReportService/getFinalSumAccCriteriaResponse")]
        System.IAsyncResult BegingetFinalSumAccCriteria(string strQuery, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetFinalSumAccCriteria(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getFirmWithoutCurrent", ReplyAction="urn:MainReportService/getFirmWithoutCurrentResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MainReportService/getFirmWithoutCurrentFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getFirmWithoutCurrent();
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getFirmWithoutCurrent", AsyncPattern=true, ReplyAction="urn:MainReportService/getFirmWithoutCurrentResponse")]
        System.IAsyncResult BegingetFirmWithoutCurrent(System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetFirmWithoutCurrent(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getClientlisttable", ReplyAction="urn:MainReportService/getClientlisttableResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MainReportService/getClientlisttableFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getClientlisttable(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string OrderCriteria, string tcMainstring, string tcSubstring, string tcBackend);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getClientlisttable", AsyncPattern=true, ReplyAction="urn:MainReportService/getClientlisttableResponse")]
        System.IAsyncResult BegingetClientlisttable(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string OrderCriteria, string tcMainstring, string tcSubstring, string tcBackend, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetClientlisttable(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getClientListDOS", ReplyAction="urn:MainReportService/getClientListDOSResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MainReportService/getClientListDOSFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getClientListDOS(int tnAngleselection, string tcMainstring, Model.FileDetailsFinStatement objFileDetailsFinStatement, Model.FinancialGridFilter objFinancialGridFilter, Model.FinanceFilterCriteria objFinanceFilterCriteria);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getClientListDOS", AsyncPattern=true, ReplyAction="urn:MainReportService/getClientListDOSResponse")]
        System.IAsyncResult BegingetClientListDOS(int tnAngleselection, string tcMainstring, Model.FileDetailsFinStatement objFileDetailsFinStatement, Model.FinancialGridFilter objFinancialGridFilter, Model.FinanceFilterCriteria objFinanceFilterCriteria, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetClientListDOS(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getDOSFinConfirm", ReplyAction="urn:MainReportService/getDOSFinConfirmResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MainReportService/getDOSFinConfirmFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getDOSFinConfirm(string tcMainstring, Model.FileDetailsFinStatement objFileDetailsFinStatement, Model.FinancialGridFilter objFinancialGridFilter, Model.FinanceFilterCriteria objFinanceFilterCriteria);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getDOSFinConfirm", AsyncPattern=true, ReplyAction="urn:MainReportService/getDOSFinConfirmResponse")]
        System.IAsyncResult BegingetDOSFinConfirm(string tcMainstring, Model.FileDetailsFinStatement objFileDetailsFinStatement, Model.FinancialGridFilter objFinancialGridFilter, Model.FinanceFilterCriteria objFinanceFilterCriteria, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetDOSFinConfirm(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getOpeningBalance", ReplyAction="urn:MainReportService/getOpeningBalanceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MainReportService/getOpeningBalanceFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getOpeningBalance(int tnAngleselection, Model.FinanceFilterCriteria objFinanceFilterCriteria, string _ClientCode, System.Collections.Generic.List<Model.AllCompanies> listFirmsWithoutCurrent, System.DateTime _StartDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getOpeningBalance", AsyncPattern=true, ReplyAction="urn:MainReportService/getOpeningBalanceResponse")]
        System.IAsyncResult BegingetOpeningBalance(int tnAngleselection, Model.FinanceFilterCriteria objFinanceFilterCriteria, string _ClientCode, System.Collections.Generic.List<Model.AllCompanies> listFirmsWithoutCurrent, System.DateTime _StartDate, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetOpeningBalance(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/SendEmail", ReplyAction="urn:MainReportService/SendEmailResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MainReportService/SendEmailFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        void SendEmail(Model.EmailParameter _EmailParam);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/SendEmail", AsyncPattern=true, ReplyAction="urn:MainReportService/SendEmailResponse")]
        System.IAsyncResult BeginSendEmail(Model.EmailParameter _EmailParam, System.AsyncCallback callback, object asyncState);
        
        void EndSendEmail(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/GetFinancialReportName", ReplyAction="urn:MainReportService/GetFinancialReportNameResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MainReportService/GetFinancialReportNameFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        string GetFinancialReportName(Model.FinanceFilterCriteria objFinanceFilterCriteria, Model.FinancialGridFilter objFinanceGridCriteria);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/GetFinancialReportName", AsyncPattern=true, ReplyAction="urn:MainReportService/GetFinancialReportNameResponse")]
        System.IAsyncResult BeginGetFinancialReportName(Model.FinanceFilterCriteria objFinanceFilterCriteria, Model.FinancialGridFilter objFinanceGridCriteria, System.AsyncCallback callback, object asyncState);
        
        string EndGetFinancialReportName(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getTransactionDetails", ReplyAction="urn:MainReportService/getTransactionDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MainReportService/getTransactionDetailsFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getTransactionDetails(System.DateTime tdTransactiondate);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getTransactionDetails", AsyncPattern=true, ReplyAction="urn:MainReportService/getTransactionDetailsResponse")]
        System.IAsyncResult BegingetTransactionDetails(System.DateTime tdTransactiondate, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetTransactionDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getSaudaregisterRefresh", ReplyAction="urn:MainReportService/getSaudaregisterRefreshResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MainReportService/getSaudaregisterRefreshFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getSaudaregisterRefresh(int tnAngleselection, string tcCashsettlementfilter, string tcFosettlementfilter, System.DateTime tdTransactiondate);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getSaudaregisterRefresh", AsyncPattern=true, ReplyAction="urn:MainReportService/getSaudaregisterRefreshResponse")]
        System.IAsyncResult BegingetSaudaregisterRefresh(int tnAngleselection, string tcCashsettlementfilter, string tcFosettlementfilter, System.DateTime tdTransactiondate, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetSaudaregisterRefresh(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getDematregister", ReplyAction="urn:MainReportService/getDematregisterResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MainReportService/getDematregisterFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getDematregister(string tcSettlementfilter, string tcTransactiontype, System.DateTime tdStartdate, System.DateTime tdEnddate, string tcScripfilter, string tcClientfilter, bool IsZoom);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getDematregister", AsyncPattern=true, ReplyAction="urn:MainReportService/getDematregisterResponse")]
        System.IAsyncResult BegingetDematregister(string tcSettlementfilter, string tcTransactiontype, System.DateTime tdStartdate, System.DateTime tdEnddate, string tcScripfilter, string tcClientfilter, bool IsZoom, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetDematregister(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getBrokerage", ReplyAction="urn:MainReportService/getBrokerageResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MainReportService/getBrokerageFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getBrokerage(System.Collections.Generic.List<Model.SettlementMasterEntity> _Settlement, System.DateTime tdStartdate, int tnAngleselection, string tcTransactiontype);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getBrokerage", AsyncPattern=true, ReplyAction="urn:MainReportService/getBrokerageResponse")]
        System.IAsyncResult BegingetBrokerage(System.Collections.Generic.List<Model.SettlementMasterEntity> _Settlement, System.DateTime tdStartdate, int tnAngleselection, string tcTransactiontype, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetBrokerage(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getDosSaudaregister", ReplyAction="urn:MainReportService/getDosSaudaregisterResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MainReportService/getDosSaudaregisterFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getDosSaudaregister(out string p_OutputType, int tnAngleselection, string tcCashsettlementfilter, string tcFosettlementfilter, System.DateTime tdTransactiondate, string tcExchBooktyp, string tcTrnsactionType, int tnFileType, int tncopies, string tcfilename, string OptionType, int tnZeroBrokerage);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getDosSaudaregister", AsyncPattern=true, ReplyAction="urn:MainReportService/getDosSaudaregisterResponse")]
        System.IAsyncResult BegingetDosSaudaregister(int tnAngleselection, string tcCashsettlementfilter, string tcFosettlementfilter, System.DateTime tdTransactiondate, string tcExchBooktyp, string tcTrnsactionType, int tnFileType, int tncopies, string tcfilename, string OptionType, int tnZeroBrokerage, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetDosSaudaregister(out string p_OutputType, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getProfileSettingDetails", ReplyAction="urn:MainReportService/getProfileSettingDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MainReportService/getProfileSettingDetailsFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getProfileSettingDetails();
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getProfileSettingDetails", AsyncPattern=true, ReplyAction="urn:MainReportService/getProfileSettingDetailsResponse")]
        System.IAsyncResult BegingetProfileSettingDetails(System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetProfileSettingDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/UpdateProfileSettingDetails", ReplyAction="urn:MainReportService/UpdateProfileSettingDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MainReportService/UpdateProfileSettingDetailsFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        int UpdateProfileSettingDetails(string tcGlobalosonly, string tcGlobalonmarket, string tcemail);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/UpdateProfileSettingDetails", AsyncPattern=true, ReplyAction="urn:MainReportService/UpdateProfileSettingDetailsResponse")]
        System.IAsyncResult BeginUpdateProfileSettingDetails(string tcGlobalosonly, string tcGlobalonmarket, string tcemail, System.AsyncCallback callback, object asyncState);
        
        int EndUpdateProfileSettingDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getDematRequestRegister", ReplyAction="urn:MainReportService/getDematRequestRegisterResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MainReportService/getDematRequestRegisterFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getDematRequestRegister(System.DateTime tdStartdate, System.DateTime tdEnddate);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getDematRequestRegister", AsyncPattern=true, ReplyAction="urn:MainReportService/getDematRequestRegisterResponse")]
        System.IAsyncResult BegingetDematRequestRegister(System.DateTime tdStartdate, System.DateTime tdEnddate, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetDematRequestRegister(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getChatMessageDetails", ReplyAction="urn:MainReportService/getChatMessageDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MainReportService/getChatMessageDetailsFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getChatMessageDetails(System.DateTime DtFrom, System.DateTime DtTo);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getChatMessageDetails", AsyncPattern=true, ReplyAction="urn:MainReportService/getChatMessageDetailsResponse")]
        System.IAsyncResult BegingetChatMessageDetails(System.DateTime DtFrom, System.DateTime DtTo, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetChatMessageDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getClientBillList", ReplyAction="urn:MainReportService/getClientBillListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MainReportService/getClientBillListFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getClientBillList(int _Angleselection, string _Ordercriteria, string tcBillFilter, string tcStartclientcode, string tcEndclientcode, string tcStartclientname, string tcEndclientname, string tcClientfilter);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getClientBillList", AsyncPattern=true, ReplyAction="urn:MainReportService/getClientBillListResponse")]
        System.IAsyncResult BegingetClientBillList(int _Angleselection, string _Ordercriteria, string tcBillFilter, string tcStartclientcode, string tcEndclientcode, string tcStartclientname, string tcEndclientname, string tcClientfilter, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetClientBillList(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/GetClientBill", ReplyAction="urn:MainReportService/GetClientBillResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MainReportService/GetClientBillFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile GetClientBill(out System.Collections.Generic.List<Model.GetSebiRegJurisdiction> lstSebiRegino, int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcClientcode, string tcClientFilter, string tcStartclientname, string tcEndclientname, bool tlStockexchange, string tcDbillCashsettlementfilter, string tcDbillFosettlementfilter, string tcCbillCashsettlementfilter, string tcCbillFosettlementfilter, int tnEntireDates, System.DateTime tdStartDate, System.DateTime tdEndDate, string tcPANNo, string tcBranchCode, bool tlBrowseData);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/GetClientBill", AsyncPattern=true, ReplyAction="urn:MainReportService/GetClientBillResponse")]
        System.IAsyncResult BeginGetClientBill(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcClientcode, string tcClientFilter, string tcStartclientname, string tcEndclientname, bool tlStockexchange, string tcDbillCashsettlementfilter, string tcDbillFosettlementfilter, string tcCbillCashsettlementfilter, string tcCbillFosettlementfilter, int tnEntireDates, System.DateTime tdStartDate, System.DateTime tdEndDate, string tcPANNo, string tcBranchCode, bool tlBrowseData, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndGetClientBill(out System.Collections.Generic.List<Model.GetSebiRegJurisdiction> lstSebiRegino, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getClientBillDosPrint", ReplyAction="urn:MainReportService/getClientBillDosPrintResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MainReportService/getClientBillDosPrintFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getClientBillDosPrint(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcClientcode, string tcClientFilter, string tcStartclientname, string tcEndclientname, bool tlStockexchange, string tcBillFilter, string tcDbillCashsettlementfilter, string tcDbillFosettlementfilter, string tcCbillCashsettlementfilter, string tcCbillFosettlementfilter, string ctxtFilename, int tnCopies, string gcCompanyName, string lcReportSelect, bool gcSetupDate, bool gcSetupTime, string lcReportNo, string lcReportType, System.Collections.Generic.List<Model.NotionalProfitLossDerEntity> _listGetClientBillDerEntity, Model.NotionalPrfLossFilterCriteria objClientBillFilterCriteria, int tnEntireDates, System.DateTime tdStartDate, System.DateTime tdEndDate, int tnEntireAccounts, int tnClearbalance, System.DateTime tdTransactiondate);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getClientBillDosPrint", AsyncPattern=true, ReplyAction="urn:MainReportService/getClientBillDosPrintResponse")]
        System.IAsyncResult BegingetClientBillDosPrint(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcClientcode, string tcClientFilter, string tcStartclientname, string tcEndclientname, bool tlStockexchange, string tcBillFilter, string tcDbillCashsettlementfilter, string tcDbillFosettlementfilter, string tcCbillCashsettlementfilter, string tcCbillFosettlementfilter, string ctxtFilename, int tnCopies, string gcCompanyName, string lcReportSelect, bool gcSetupDate, bool gcSetupTime, string lcReportNo, string lcReportType, System.Collections.Generic.List<Model.NotionalProfitLossDerEntity> _listGetClientBillDerEntity, Model.NotionalPrfLossFilterCriteria objClientBillFilterCriteria, int tnEntireDates, System.DateTime tdStartDate, System.DateTime tdEndDate, int tnEntireAccounts, int tnClearbalance, System.DateTime tdTransactiondate, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetClientBillDosPrint(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getClientScripCompany", ReplyAction="urn:MainReportService/getClientScripCompanyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(string), Action="urn:MainReportService/getClientScripCompanyStringFault", Name="string", Namespace="http://schemas.microsoft.com/2003/10/Serialization/")]
        Model.clsZipFile getClientScripCompany(string lcSearchstring, string lcSubString);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getClientScripCompany", AsyncPattern=true, ReplyAction="urn:MainReportService/getClientScripCompanyResponse")]
        System.IAsyncResult BegingetClientScripCompany(string lcSearchstring, string lcSubString, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetClientScripCompany(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/GetClientScripnName", ReplyAction="urn:MainReportService/GetClientScripnNameResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(string), Action="urn:MainReportService/GetClientScripnNameStringFault", Name="string", Namespace="http://schemas.microsoft.com/2003/10/Serialization/")]
        Model.clsZipFile GetClientScripnName(string tcSearchType, string tcSearchCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/GetClientScripnName", AsyncPattern=true, ReplyAction="urn:MainReportService/GetClientScripnNameResponse")]
        System.IAsyncResult BeginGetClientScripnName(string tcSearchType, string tcSearchCode, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndGetClientScripnName(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getClientlisttableOTP", ReplyAction="urn:MainReportService/getClientlisttableOTPResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(string), Action="urn:MainReportService/getClientlisttableOTPStringFault", Name="string", Namespace="http://schemas.microsoft.com/2003/10/Serialization/")]
        Model.clsZipFile getClientlisttableOTP(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcOrdercriteria, string tcMainstring, string tcSubstring, string tcBackend);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getClientlisttableOTP", AsyncPattern=true, ReplyAction="urn:MainReportService/getClientlisttableOTPResponse")]
        System.IAsyncResult BegingetClientlisttableOTP(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcOrdercriteria, string tcMainstring, string tcSubstring, string tcBackend, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetClientlisttableOTP(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getOTPPledgeConfitmaton", ReplyAction="urn:MainReportService/getOTPPledgeConfitmatonResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:MainReportService/getOTPPledgeConfitmatonFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getOTPPledgeConfitmaton(int tnAngleselection, string tcCashsettlementfilter, string tcFosettlementfilter, System.DateTime tdTransactiondate, string Option, int tnZeroBrokerage, System.DateTime DtStartDate, System.DateTime DtEndDate, bool tlIgnoreDate, int tcselection, int tnIgnoreLMS, int tnIgnoreNRI, int tnIgnoreSEBIMTF);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MainReportService/getOTPPledgeConfitmaton", AsyncPattern=true, ReplyAction="urn:MainReportService/getOTPPledgeConfitmatonResponse")]
        System.IAsyncResult BegingetOTPPledgeConfitmaton(int tnAngleselection, string tcCashsettlementfilter, string tcFosettlementfilter, System.DateTime tdTransactiondate, string Option, int tnZeroBrokerage, System.DateTime DtStartDate, System.DateTime DtEndDate, bool tlIgnoreDate, int tcselection, int tnIgnoreLMS, int tnIgnoreNRI, int tnIgnoreSEBIMTF, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetOTPPledgeConfitmaton(System.IAsyncResult result);
    }
}
#pragma warning restore 1591
