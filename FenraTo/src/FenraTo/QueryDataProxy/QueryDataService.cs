namespace FenraTo.QueryDataProxy {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="", ConfigurationName="QueryDataProxy.QueryDataService")]
    public interface QueryDataService {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getGeneralUltimateStatusDetails", ReplyAction="urn:QueryDataService/getGeneralUltimateStatusDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:QueryDataService/getGeneralUltimateStatusDetailsFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getGeneralUltimateStatusDetails();
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getGeneralUltimateStatusDetails", AsyncPattern=true, ReplyAction="urn:QueryDataService/getGeneralUltimateStatusDetailsResponse")]
        System.IAsyncResult BegingetGeneralUltimateStatusDetails(System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetGeneralUltimateStatusDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getNetFinalDelivery", ReplyAction="urn:QueryDataService/getNetFinalDeliveryResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:QueryDataService/getNetFinalDeliveryFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getNetFinalDelivery(int tnAngleselection, string tcFirmFilter, System.DateTime tdStartdate, int tnProductgroup, string tcClientfilter, string tcScripfilter, int tnLoginfirm, string _ProductFilter, string tcPANNo, string tcBranchCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getNetFinalDelivery", AsyncPattern=true, ReplyAction="urn:QueryDataService/getNetFinalDeliveryResponse")]
        System.IAsyncResult BegingetNetFinalDelivery(int tnAngleselection, string tcFirmFilter, System.DateTime tdStartdate, int tnProductgroup, string tcClientfilter, string tcScripfilter, int tnLoginfirm, string _ProductFilter, string tcPANNo, string tcBranchCode, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetNetFinalDelivery(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getNetFinalClientList", ReplyAction="urn:QueryDataService/getNetFinalClientListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:QueryDataService/getNetFinalClientListFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getNetFinalClientList(int _Angleselection, string _Ordercriteria, string _MainString, string FirmNumber, System.DateTime tdPoadate);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getNetFinalClientList", AsyncPattern=true, ReplyAction="urn:QueryDataService/getNetFinalClientListResponse")]
        System.IAsyncResult BegingetNetFinalClientList(int _Angleselection, string _Ordercriteria, string _MainString, string FirmNumber, System.DateTime tdPoadate, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetNetFinalClientList(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getUltimateDosFile", ReplyAction="urn:QueryDataService/getUltimateDosFileResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:QueryDataService/getUltimateDosFileFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getUltimateDosFile(string ClientCode, Model.UltimateStatusDeliveryCriteria objUltimateStatusDeliveryCriteria);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getUltimateDosFile", AsyncPattern=true, ReplyAction="urn:QueryDataService/getUltimateDosFileResponse")]
        System.IAsyncResult BegingetUltimateDosFile(string ClientCode, Model.UltimateStatusDeliveryCriteria objUltimateStatusDeliveryCriteria, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetUltimateDosFile(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/GetUltimateReportAllClient", ReplyAction="urn:QueryDataService/GetUltimateReportAllClientResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:QueryDataService/GetUltimateReportAllClientFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile GetUltimateReportAllClient(Model.UltimateStatusDeliveryCriteria objUltimateStatus);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/GetUltimateReportAllClient", AsyncPattern=true, ReplyAction="urn:QueryDataService/GetUltimateReportAllClientResponse")]
        System.IAsyncResult BeginGetUltimateReportAllClient(Model.UltimateStatusDeliveryCriteria objUltimateStatus, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndGetUltimateReportAllClient(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getStockLimitDetails", ReplyAction="urn:QueryDataService/getStockLimitDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:QueryDataService/getStockLimitDetailsFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getStockLimitDetails(out string tcXmlFileName, System.DateTime tdTransactionDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getStockLimitDetails", AsyncPattern=true, ReplyAction="urn:QueryDataService/getStockLimitDetailsResponse")]
        System.IAsyncResult BegingetStockLimitDetails(System.DateTime tdTransactionDate, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetStockLimitDetails(out string tcXmlFileName, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action = "urn:QueryDataService/getSettlementDetails", ReplyAction = "urn:QueryDataService/getSettlementDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action = "urn:QueryDataService/getSettlementDetailsFaultDetailFault", Name = "FaultDetail", Namespace = "http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getSettlementDetails(int tnDatasessionid, int tnAngleselection, string tcExchangecode, string tcBooktypecode, int tnSettlement, System.DateTime tdTransactiondate);

        [System.ServiceModel.OperationContractAttribute(Action = "urn:QueryDataService/getSettlementDetails", AsyncPattern = true, ReplyAction = "urn:QueryDataService/getSettlementDetailsResponse")]
        System.IAsyncResult BegingetSettlementDetails(int tnDatasessionid, int tnAngleselection, string tcExchangecode, string tcBooktypecode, int tnSettlement, System.DateTime tdTransactiondate, System.AsyncCallback callback, object asyncState);

        Model.clsZipFile EndgetSettlementDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getShortageDelivery", ReplyAction="urn:QueryDataService/getShortageDeliveryResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:QueryDataService/getShortageDeliveryFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getShortageDelivery(int tnAngleselection, int tnDatasessionid, string tcBackEnd, string tcMainstring, string tcSubstring, string tcExchangecode, string tcBooktypecode, int tnStartsettlement, string tcNodelfilter, string tcPhysicalfilter, string tcDematfilter, string tcSettlementfilter, string tcProductfilter, System.DateTime tdTransferdate, System.DateTime tdPayoutdate, int tnIncludemarginqty);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getShortageDelivery", AsyncPattern=true, ReplyAction="urn:QueryDataService/getShortageDeliveryResponse")]
        System.IAsyncResult BegingetShortageDelivery(int tnAngleselection, int tnDatasessionid, string tcBackEnd, string tcMainstring, string tcSubstring, string tcExchangecode, string tcBooktypecode, int tnStartsettlement, string tcNodelfilter, string tcPhysicalfilter, string tcDematfilter, string tcSettlementfilter, string tcProductfilter, System.DateTime tdTransferdate, System.DateTime tdPayoutdate, int tnIncludemarginqty, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetShortageDelivery(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getShortDeliveryDosFile", ReplyAction="urn:QueryDataService/getShortDeliveryDosFileResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:QueryDataService/getShortDeliveryDosFileFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getShortDeliveryDosFile(Model.ShortageDeliveryEntity objShortageDeliveryEntity);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getShortDeliveryDosFile", AsyncPattern=true, ReplyAction="urn:QueryDataService/getShortDeliveryDosFileResponse")]
        System.IAsyncResult BegingetShortDeliveryDosFile(Model.ShortageDeliveryEntity objShortageDeliveryEntity, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetShortDeliveryDosFile(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/GetShortageReportName", ReplyAction="urn:QueryDataService/GetShortageReportNameResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:QueryDataService/GetShortageReportNameFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        string GetShortageReportName(Model.ShortageDeliveryEntity objShortageDeliveryEntity);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/GetShortageReportName", AsyncPattern=true, ReplyAction="urn:QueryDataService/GetShortageReportNameResponse")]
        System.IAsyncResult BeginGetShortageReportName(Model.ShortageDeliveryEntity objShortageDeliveryEntity, System.AsyncCallback callback, object asyncState);
        
        string EndGetShortageReportName(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getTransactions", ReplyAction="urn:QueryDataService/getTransactionsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:QueryDataService/getTransactionsFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getTransactions(int tnAngleselection, string tcClientfilter, string tcScripfilter, string tcCashhavingfilter, string tcFohavingfilter, string tcCashTransactiontype, string tcFoTransactiontype, string tcCashsettlementfilter, string tcFosettlementfilter, int tnStockExchangeCode, string tcStartclientcode, string tcEndclientcode, string tcStartclientname, string tcEndclientname, bool tlBrowseData);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getTransactions", AsyncPattern=true, ReplyAction="urn:QueryDataService/getTransactionsResponse")]
        System.IAsyncResult BegingetTransactions(int tnAngleselection, string tcClientfilter, string tcScripfilter, string tcCashhavingfilter, string tcFohavingfilter, string tcCashTransactiontype, string tcFoTransactiontype, string tcCashsettlementfilter, string tcFosettlementfilter, int tnStockExchangeCode, string tcStartclientcode, string tcEndclientcode, string tcStartclientname, string tcEndclientname, bool tlBrowseData, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetTransactions(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getTransactionDosFile", ReplyAction="urn:QueryDataService/getTransactionDosFileResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:QueryDataService/getTransactionDosFileFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getTransactionDosFile(string ClientCode, Model.NotionalPrfLossFilterCriteria objNotionalPrfLossFilterCriteria);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getTransactionDosFile", AsyncPattern=true, ReplyAction="urn:QueryDataService/getTransactionDosFileResponse")]
        System.IAsyncResult BegingetTransactionDosFile(string ClientCode, Model.NotionalPrfLossFilterCriteria objNotionalPrfLossFilterCriteria, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetTransactionDosFile(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/GetTxnReportName", ReplyAction="urn:QueryDataService/GetTxnReportNameResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:QueryDataService/GetTxnReportNameFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        string GetTxnReportName(Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/GetTxnReportName", AsyncPattern=true, ReplyAction="urn:QueryDataService/GetTxnReportNameResponse")]
        System.IAsyncResult BeginGetTxnReportName(Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss, System.AsyncCallback callback, object asyncState);
        
        string EndGetTxnReportName(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getClientList", ReplyAction="urn:QueryDataService/getClientListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:QueryDataService/getClientListFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getClientList(int _Angleselection, string _Ordercriteria, string _Cashstring, string _Fostring);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getClientList", AsyncPattern=true, ReplyAction="urn:QueryDataService/getClientListResponse")]
        System.IAsyncResult BegingetClientList(int _Angleselection, string _Ordercriteria, string _Cashstring, string _Fostring, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetClientList(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getClientDtls", ReplyAction="urn:QueryDataService/getClientDtlsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:QueryDataService/getClientDtlsFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getClientDtls(int _Angleselection, string _Ordercriteria, string _Cashstring, string _Fostring, string _ClientFilter);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getClientDtls", AsyncPattern=true, ReplyAction="urn:QueryDataService/getClientDtlsResponse")]
        System.IAsyncResult BegingetClientDtls(int _Angleselection, string _Ordercriteria, string _Cashstring, string _Fostring, string _ClientFilter, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetClientDtls(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getNotionalProfitLoss", ReplyAction="urn:QueryDataService/getNotionalProfitLossResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:QueryDataService/getNotionalProfitLossFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getNotionalProfitLoss(int tnAngleselection, string tcClientfilter, string tcScripfilter, string tcCashhavingfilter, string tcFohavingfilter, string tcCashTransactiontype, string tcFoTransactiontype, string tcCashsettlementfilter, string tcFosettlementfilter, string tcPANNo, string tcBranchCode, bool tlBrowsedata);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getNotionalProfitLoss", AsyncPattern=true, ReplyAction="urn:QueryDataService/getNotionalProfitLossResponse")]
        System.IAsyncResult BegingetNotionalProfitLoss(int tnAngleselection, string tcClientfilter, string tcScripfilter, string tcCashhavingfilter, string tcFohavingfilter, string tcCashTransactiontype, string tcFoTransactiontype, string tcCashsettlementfilter, string tcFosettlementfilter, string tcPANNo, string tcBranchCode, bool tlBrowsedata, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetNotionalProfitLoss(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getNotionalProfitLossDosFile", ReplyAction="urn:QueryDataService/getNotionalProfitLossDosFileResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:QueryDataService/getNotionalProfitLossDosFileFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getNotionalProfitLossDosFile(string Clientcodes, Model.NotionalPrfLossFilterCriteria objNotionalPrfLossFilterCriteria);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getNotionalProfitLossDosFile", AsyncPattern=true, ReplyAction="urn:QueryDataService/getNotionalProfitLossDosFileResponse")]
        System.IAsyncResult BegingetNotionalProfitLossDosFile(string Clientcodes, Model.NotionalPrfLossFilterCriteria objNotionalPrfLossFilterCriteria, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetNotionalProfitLossDosFile(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/GetNotionalAllClientDtls", ReplyAction="urn:QueryDataService/GetNotionalAllClientDtlsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:QueryDataService/GetNotionalAllClientDtlsFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile GetNotionalAllClientDtls(int tnAngleselection, string tcClientfilter, string tcScripfilter, string tcCashhavingfilter, string tcFohavingfilter, string tcCashTransactiontype, string tcFoTransactiontype, string tcCashsettlementfilter, string tcFosettlementfilter, string tcPANNo, string tcBranchCode, bool tlBrowsedata);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/GetNotionalAllClientDtls", AsyncPattern=true, ReplyAction="urn:QueryDataService/GetNotionalAllClientDtlsResponse")]
        System.IAsyncResult BeginGetNotionalAllClientDtls(int tnAngleselection, string tcClientfilter, string tcScripfilter, string tcCashhavingfilter, string tcFohavingfilter, string tcCashTransactiontype, string tcFoTransactiontype, string tcCashsettlementfilter, string tcFosettlementfilter, string tcPANNo, string tcBranchCode, bool tlBrowsedata, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndGetNotionalAllClientDtls(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/GetSubBrokStatementAllClients", ReplyAction="urn:QueryDataService/GetSubBrokStatementAllClientsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:QueryDataService/GetSubBrokStatementAllClientsFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile GetSubBrokStatementAllClients(out string CsvFileName, Model.CashSegmentClientEntitySC objCashSegmentFilterCriteria, Model.CashSegListParam _listParam);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/GetSubBrokStatementAllClients", AsyncPattern=true, ReplyAction="urn:QueryDataService/GetSubBrokStatementAllClientsResponse")]
        System.IAsyncResult BeginGetSubBrokStatementAllClients(Model.CashSegmentClientEntitySC objCashSegmentFilterCriteria, Model.CashSegListParam _listParam, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndGetSubBrokStatementAllClients(out string CsvFileName, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/SendEmail", ReplyAction="urn:QueryDataService/SendEmailResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:QueryDataService/SendEmailFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        string SendEmail(Model.EmailParameter _EmailParam);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/SendEmail", AsyncPattern=true, ReplyAction="urn:QueryDataService/SendEmailResponse")]
        System.IAsyncResult BeginSendEmail(Model.EmailParameter _EmailParam, System.AsyncCallback callback, object asyncState);
        
        string EndSendEmail(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/GetNotionalReportName", ReplyAction="urn:QueryDataService/GetNotionalReportNameResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:QueryDataService/GetNotionalReportNameFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        string GetNotionalReportName(Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/GetNotionalReportName", AsyncPattern=true, ReplyAction="urn:QueryDataService/GetNotionalReportNameResponse")]
        System.IAsyncResult BeginGetNotionalReportName(Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss, System.AsyncCallback callback, object asyncState);
        
        string EndGetNotionalReportName(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action = "urn:QueryDataService/BillSummary", ReplyAction = "urn:QueryDataService/BillSummaryResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action = "urn:QueryDataService/BillSummaryFaultDetailFault", Name = "FaultDetail", Namespace = "http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile BillSummary(string tcBackend, int tnDatasessionid, string tcDbfalias, int tnIncludejv, int tnAngleselection, string tcBillsumfilter, string tcLedgersumfilter, System.DateTime tdLedgerdate, int tnClearbalance, System.DateTime tdTransactiondate);

        [System.ServiceModel.OperationContractAttribute(Action = "urn:QueryDataService/BillSummary", AsyncPattern = true, ReplyAction = "urn:QueryDataService/BillSummaryResponse")]
        System.IAsyncResult BeginBillSummary(string tcBackend, int tnDatasessionid, string tcDbfalias, int tnIncludejv, int tnAngleselection, string tcBillsumfilter, string tcLedgersumfilter, System.DateTime tdLedgerdate, int tnClearbalance, System.DateTime tdTransactiondate, System.AsyncCallback callback, object asyncState);

        Model.clsZipFile EndBillSummary(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action = "urn:QueryDataService/DosBillSumFileCreation", ReplyAction = "urn:QueryDataService/DosBillSumFileCreationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action = "urn:QueryDataService/DosBillSumFileCreationFaultDetailFault", Name = "FaultDetail", Namespace = "http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile DosBillSumFileCreation(string cZipFileName, string calledFor, int tnCopies, string CompName, string TranDate, string LedgerDate);

        [System.ServiceModel.OperationContractAttribute(Action = "urn:QueryDataService/DosBillSumFileCreation", AsyncPattern = true, ReplyAction = "urn:QueryDataService/DosBillSumFileCreationResponse")]
        System.IAsyncResult BeginDosBillSumFileCreation(string cZipFileName, string calledFor, int tnCopies, string CompName, string TranDate, string LedgerDate, System.AsyncCallback callback, object asyncState);

        Model.clsZipFile EndDosBillSumFileCreation(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getBrokergeDetails", ReplyAction="urn:QueryDataService/getBrokergeDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:QueryDataService/getBrokergeDetailsFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getBrokergeDetails();
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getBrokergeDetails", AsyncPattern=true, ReplyAction="urn:QueryDataService/getBrokergeDetailsResponse")]
        System.IAsyncResult BegingetBrokergeDetails(System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetBrokergeDetails(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action = "urn:QueryDataService/getBrokerage", ReplyAction = "urn:QueryDataService/getBrokerageResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action = "urn:QueryDataService/getBrokerageFaultDetailFault", Name = "FaultDetail", Namespace = "http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getBrokerage(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, string tcTransactiontype, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, int tnEntirebranch, string tcBranchfilter, string lcFirmFilter, string lcReportOutput, int tnEntireproduct, string tcProductfilter, string OptionType);

        [System.ServiceModel.OperationContractAttribute(Action = "urn:QueryDataService/getBrokerage", AsyncPattern = true, ReplyAction = "urn:QueryDataService/getBrokerageResponse")]
        System.IAsyncResult BegingetBrokerage(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, string tcTransactiontype, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, int tnEntirebranch, string tcBranchfilter, string lcFirmFilter, string lcReportOutput, int tnEntireproduct, string tcProductfilter, string OptionType, System.AsyncCallback callback, object asyncState);

        Model.clsZipFile EndgetBrokerage(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getDosFile", ReplyAction="urn:QueryDataService/getDosFileResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:QueryDataService/getDosFileFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getDosFile(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, string tcTransactiontype, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, int tnEntirebranch, string tcBranchfilter, string lcFirmFilter, string lcProductFilter, string ctxtFileName, int tnCopies, string gcCompanyName, string lcReportOutput, bool gcSetupDate, bool gcSetupTime, string lcReportNo, string lcReportSelect, int tnEntireproduct, string tcProductfilter, string OptionType);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getDosFile", AsyncPattern=true, ReplyAction="urn:QueryDataService/getDosFileResponse")]
        System.IAsyncResult BegingetDosFile(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, string tcTransactiontype, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, int tnEntirebranch, string tcBranchfilter, string lcFirmFilter, string lcProductFilter, string ctxtFileName, int tnCopies, string gcCompanyName, string lcReportOutput, bool gcSetupDate, bool gcSetupTime, string lcReportNo, string lcReportSelect, int tnEntireproduct, string tcProductfilter, string OptionType, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetDosFile(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getCompanylisttable", ReplyAction="urn:QueryDataService/getCompanylisttableResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:QueryDataService/getCompanylisttableFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getCompanylisttable(int tnAngleselection, string lcFilter);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getCompanylisttable", AsyncPattern=true, ReplyAction="urn:QueryDataService/getCompanylisttableResponse")]
        System.IAsyncResult BegingetCompanylisttable(int tnAngleselection, string lcFilter, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetCompanylisttable(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getClientlisttable", ReplyAction="urn:QueryDataService/getClientlisttableResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:QueryDataService/getClientlisttableFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getClientlisttable(int tnAngleselection, string lcFilter);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getClientlisttable", AsyncPattern=true, ReplyAction="urn:QueryDataService/getClientlisttableResponse")]
        System.IAsyncResult BegingetClientlisttable(int tnAngleselection, string lcFilter, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetClientlisttable(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getCashSegmentCumul", ReplyAction="urn:QueryDataService/getCashSegmentCumulResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:QueryDataService/getCashSegmentCumulFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getCashSegmentCumul(string _OptionType);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getCashSegmentCumul", AsyncPattern=true, ReplyAction="urn:QueryDataService/getCashSegmentCumulResponse")]
        System.IAsyncResult BegingetCashSegmentCumul(string _OptionType, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetCashSegmentCumul(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action = "urn:QueryDataService/getCashSegmentDetails", ReplyAction = "urn:QueryDataService/getCashSegmentDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action = "urn:QueryDataService/getCashSegmentDetailsFaultDetailFault", Name = "FaultDetail", Namespace = "http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getCashSegmentDetails(int tnEntireExchange, string tcEXchangeCode, int tnEntirebooktype, string tcBooktypeCode, int tnStartsettlement, int tnEndsettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, string tchavingfilter, string tcTransactiontype, bool tlIgnorebroughtforward, string tcClientfilter, int tnIgnoreExtra, int tnMarkethistory, System.DateTime tdMarketdate, string tcFirmFilter, string tcProductfilter, string tcScripFilter, string OptType, int EntireClients, string OutputType, string tcPANNumber, string tcBranchCode, string tnReportOutType, bool IncludeCharges, int tnExcludeOptionsbf, bool tlBrowseData);

        [System.ServiceModel.OperationContractAttribute(Action = "urn:QueryDataService/getCashSegmentDetails", AsyncPattern = true, ReplyAction = "urn:QueryDataService/getCashSegmentDetailsResponse")]
        System.IAsyncResult BegingetCashSegmentDetails(int tnEntireExchange, string tcEXchangeCode, int tnEntirebooktype, string tcBooktypeCode, int tnStartsettlement, int tnEndsettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, string tchavingfilter, string tcTransactiontype, bool tlIgnorebroughtforward, string tcClientfilter, int tnIgnoreExtra, int tnMarkethistory, System.DateTime tdMarketdate, string tcFirmFilter, string tcProductfilter, string tcScripFilter, string OptType, int EntireClients, string OutputType, string tcPANNumber, string tcBranchCode, string tnReportOutType, bool IncludeCharges, int tnExcludeOptionsbf, bool tlBrowseData, System.AsyncCallback callback, object asyncState);

        Model.clsZipFile EndgetCashSegmentDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getCashPlustTransaction", ReplyAction="urn:QueryDataService/getCashPlustTransactionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:QueryDataService/getCashPlustTransactionFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getCashPlustTransaction(out string CsvFileName, int tnEntireExchange, string tcEXchangeCode, int tnEntirebooktype, string tcBooktypeCode, int tnStartsettlement, int tnEndsettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, string tchavingfilter, string tcCashTransactiontype, string tcFoTransactiontype, bool tlIgnorebroughtforward, string tcClientfilter, string tcFirmFilter, string tcProductfilter, string tcScripFilter, string OptType, int EntireClients, string tcPANNumber, string tcBranchCode, bool tlBrowseData);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getCashPlustTransaction", AsyncPattern=true, ReplyAction="urn:QueryDataService/getCashPlustTransactionResponse")]
        System.IAsyncResult BegingetCashPlustTransaction(int tnEntireExchange, string tcEXchangeCode, int tnEntirebooktype, string tcBooktypeCode, int tnStartsettlement, int tnEndsettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, string tchavingfilter, string tcCashTransactiontype, string tcFoTransactiontype, bool tlIgnorebroughtforward, string tcClientfilter, string tcFirmFilter, string tcProductfilter, string tcScripFilter, string OptType, int EntireClients, string tcPANNumber, string tcBranchCode, bool tlBrowseData, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetCashPlustTransaction(out string CsvFileName, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getCashSegClientList", ReplyAction="urn:QueryDataService/getCashSegClientListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:QueryDataService/getCashSegClientListFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getCashSegClientList(int _Angleselection, string _Ordercriteria, string _MainString, string tcFirmFilter, string tcOptionType);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getCashSegClientList", AsyncPattern=true, ReplyAction="urn:QueryDataService/getCashSegClientListResponse")]
        System.IAsyncResult BegingetCashSegClientList(int _Angleselection, string _Ordercriteria, string _MainString, string tcFirmFilter, string tcOptionType, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetCashSegClientList(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getGlobalNetPostionDosReport", ReplyAction="urn:QueryDataService/getGlobalNetPostionDosReportResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:QueryDataService/getGlobalNetPostionDosReportFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getGlobalNetPostionDosReport(string ClientCode, Model.CashSegmentClientEntitySC objCashPlusFilterCriteria, Model.CashSegListParam _listParam);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getGlobalNetPostionDosReport", AsyncPattern=true, ReplyAction="urn:QueryDataService/getGlobalNetPostionDosReportResponse")]
        System.IAsyncResult BegingetGlobalNetPostionDosReport(string ClientCode, Model.CashSegmentClientEntitySC objCashPlusFilterCriteria, Model.CashSegListParam _listParam, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetGlobalNetPostionDosReport(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action = "urn:QueryDataService/getCashSegmentDosReport", ReplyAction = "urn:QueryDataService/getCashSegmentDosReportResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action = "urn:QueryDataService/getCashSegmentDosReportFaultDetailFault", Name = "FaultDetail", Namespace = "http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getCashSegmentDosReport(string ClientCode, Model.CashSegmentClientEntitySC objCashSegmentFilterCriteria, Model.CashSegListParam _listParam);

        [System.ServiceModel.OperationContractAttribute(Action = "urn:QueryDataService/getCashSegmentDosReport", AsyncPattern = true, ReplyAction = "urn:QueryDataService/getCashSegmentDosReportResponse")]
        System.IAsyncResult BegingetCashSegmentDosReport(string ClientCode, Model.CashSegmentClientEntitySC objCashSegmentFilterCriteria, Model.CashSegListParam _listParam, System.AsyncCallback callback, object asyncState);

        Model.clsZipFile EndgetCashSegmentDosReport(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getClientSpanMargin", ReplyAction="urn:QueryDataService/getClientSpanMarginResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:QueryDataService/getClientSpanMarginFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getClientSpanMargin(System.DateTime Transactiondate, int Angleselection, string Clientfilter, string Scripfilter, string Mainstring, System.DateTime Previousdate, string tcPANNumber, string tcBranchCode, bool tlBrowsedata);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getClientSpanMargin", AsyncPattern=true, ReplyAction="urn:QueryDataService/getClientSpanMarginResponse")]
        System.IAsyncResult BegingetClientSpanMargin(System.DateTime Transactiondate, int Angleselection, string Clientfilter, string Scripfilter, string Mainstring, System.DateTime Previousdate, string tcPANNumber, string tcBranchCode, bool tlBrowsedata, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetClientSpanMargin(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getClientSpanClientList", ReplyAction="urn:QueryDataService/getClientSpanClientListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:QueryDataService/getClientSpanClientListFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getClientSpanClientList(int _Angleselection, string _MainString, string _ClientCode, string _ScripCode, string tcExchange, string tcOptiontype, bool _CheckLedgerBalance);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getClientSpanClientList", AsyncPattern=true, ReplyAction="urn:QueryDataService/getClientSpanClientListResponse")]
        System.IAsyncResult BegingetClientSpanClientList(int _Angleselection, string _MainString, string _ClientCode, string _ScripCode, string tcExchange, string tcOptiontype, bool _CheckLedgerBalance, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetClientSpanClientList(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action = "urn:QueryDataService/getSpanMarginDosFile", ReplyAction = "urn:QueryDataService/getSpanMarginDosFileResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action = "urn:QueryDataService/getSpanMarginDosFileFaultDetailFault", Name = "FaultDetail", Namespace = "http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getSpanMarginDosFile(string ClientCode, Model.ClientSpanMarginCriteria objClientSpanMarginCriteria);

        [System.ServiceModel.OperationContractAttribute(Action = "urn:QueryDataService/getSpanMarginDosFile", AsyncPattern = true, ReplyAction = "urn:QueryDataService/getSpanMarginDosFileResponse")]
        System.IAsyncResult BegingetSpanMarginDosFile(string ClientCode, Model.ClientSpanMarginCriteria objClientSpanMarginCriteria, System.AsyncCallback callback, object asyncState);

        Model.clsZipFile EndgetSpanMarginDosFile(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getSettleDtls", ReplyAction="urn:QueryDataService/getSettleDtlsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:QueryDataService/getSettleDtlsFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getSettleDtls(string tcExchange, System.DateTime tdTransactiondate);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getSettleDtls", AsyncPattern=true, ReplyAction="urn:QueryDataService/getSettleDtlsResponse")]
        System.IAsyncResult BegingetSettleDtls(string tcExchange, System.DateTime tdTransactiondate, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetSettleDtls(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getGlobalDelSharesDemat", ReplyAction="urn:QueryDataService/getGlobalDelSharesDematResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(string), Action="urn:QueryDataService/getGlobalDelSharesDematStringFault", Name="string", Namespace="http://schemas.microsoft.com/2003/10/Serialization/")]
        Model.clsZipFile getGlobalDelSharesDemat(int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnOnlymismatch, string tcShortagecriteria, string tcExchangecode, string tcBooktypecode, int tnStartsettlement, string tcNodelfilter, string tcPhysicalfilter, string tcDematfilter, string tcSettlementfilter, string tcClientfilter, string tcScripfilter, int tnDematAngleSelection, string tcFirmFilter);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getGlobalDelSharesDemat", AsyncPattern=true, ReplyAction="urn:QueryDataService/getGlobalDelSharesDematResponse")]
        System.IAsyncResult BegingetGlobalDelSharesDemat(int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnOnlymismatch, string tcShortagecriteria, string tcExchangecode, string tcBooktypecode, int tnStartsettlement, string tcNodelfilter, string tcPhysicalfilter, string tcDematfilter, string tcSettlementfilter, string tcClientfilter, string tcScripfilter, int tnDematAngleSelection, string tcFirmFilter, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetGlobalDelSharesDemat(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getGlobalDelSharesClList", ReplyAction="urn:QueryDataService/getGlobalDelSharesClListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(string), Action="urn:QueryDataService/getGlobalDelSharesClListStringFault", Name="string", Namespace="http://schemas.microsoft.com/2003/10/Serialization/")]
        Model.clsZipFile getGlobalDelSharesClList(int _Angleselection, string _Ordercriteria, string _Cashstring, string _Fostring, System.DateTime tdPoadate);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getGlobalDelSharesClList", AsyncPattern=true, ReplyAction="urn:QueryDataService/getGlobalDelSharesClListResponse")]
        System.IAsyncResult BegingetGlobalDelSharesClList(int _Angleselection, string _Ordercriteria, string _Cashstring, string _Fostring, System.DateTime tdPoadate, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetGlobalDelSharesClList(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getSettleDate", ReplyAction="urn:QueryDataService/getSettleDateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(string), Action="urn:QueryDataService/getSettleDateStringFault", Name="string", Namespace="http://schemas.microsoft.com/2003/10/Serialization/")]
        Model.clsZipFile getSettleDate(string tcExchange, string tcBooktype, int tnSettlement);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getSettleDate", AsyncPattern=true, ReplyAction="urn:QueryDataService/getSettleDateResponse")]
        System.IAsyncResult BegingetSettleDate(string tcExchange, string tcBooktype, int tnSettlement, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetSettleDate(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getDematClientLst", ReplyAction="urn:QueryDataService/getDematClientLstResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:QueryDataService/getDematClientLstFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getDematClientLst(int _Angleselection, string _Ordercriteria, string _Mainstring, string _Substring);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getDematClientLst", AsyncPattern=true, ReplyAction="urn:QueryDataService/getDematClientLstResponse")]
        System.IAsyncResult BegingetDematClientLst(int _Angleselection, string _Ordercriteria, string _Mainstring, string _Substring, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetDematClientLst(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getDematpluspledgeholding", ReplyAction="urn:QueryDataService/getDematpluspledgeholdingResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:QueryDataService/getDematpluspledgeholdingFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getDematpluspledgeholding(int tnAngleselection, System.DateTime tdStartdate, System.DateTime tdEnddate, string tcClientfilter, string tcStartclientnamefilter, string tcEndclientnamefilter, string tcStartclientcode, string tcEndclientcode, int tnPickupLtp, System.DateTime tdMarketdate);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getDematpluspledgeholding", AsyncPattern=true, ReplyAction="urn:QueryDataService/getDematpluspledgeholdingResponse")]
        System.IAsyncResult BegingetDematpluspledgeholding(int tnAngleselection, System.DateTime tdStartdate, System.DateTime tdEnddate, string tcClientfilter, string tcStartclientnamefilter, string tcEndclientnamefilter, string tcStartclientcode, string tcEndclientcode, int tnPickupLtp, System.DateTime tdMarketdate, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetDematpluspledgeholding(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getShareIODematDosFile", ReplyAction="urn:QueryDataService/getShareIODematDosFileResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:QueryDataService/getShareIODematDosFileFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getShareIODematDosFile(string ClientCode, Model.NotionalPrfLossFilterCriteria objNotionalPrfLossFilterCriteria);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getShareIODematDosFile", AsyncPattern=true, ReplyAction="urn:QueryDataService/getShareIODematDosFileResponse")]
        System.IAsyncResult BegingetShareIODematDosFile(string ClientCode, Model.NotionalPrfLossFilterCriteria objNotionalPrfLossFilterCriteria, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetShareIODematDosFile(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action = "urn:QueryDataService/getDerBillBreakup", ReplyAction = "urn:QueryDataService/getDerBillBreakupResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action = "urn:QueryDataService/getDerBillBreakupFaultDetailFault", Name = "FaultDetail", Namespace = "http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getDerBillBreakup(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, string tchavingfilter, string tcTransactiontype, bool tlIgnorebroughtforward, string tcClientfilter, int tnIgnoreExtra, int tnMarkethistory, System.DateTime tdMarketdate, string tcFirmfilter, string tcProductfilter, string tcScripfilter, int tnExcludeOptionsbf);

        [System.ServiceModel.OperationContractAttribute(Action = "urn:QueryDataService/getDerBillBreakup", AsyncPattern = true, ReplyAction = "urn:QueryDataService/getDerBillBreakupResponse")]
        System.IAsyncResult BegingetDerBillBreakup(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, string tchavingfilter, string tcTransactiontype, bool tlIgnorebroughtforward, string tcClientfilter, int tnIgnoreExtra, int tnMarkethistory, System.DateTime tdMarketdate, string tcFirmfilter, string tcProductfilter, string tcScripfilter, int tnExcludeOptionsbf, System.AsyncCallback callback, object asyncState);

        Model.clsZipFile EndgetDerBillBreakup(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getCashSegmentCostBasisDetails", ReplyAction="urn:QueryDataService/getCashSegmentCostBasisDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(string), Action="urn:QueryDataService/getCashSegmentCostBasisDetailsStringFault", Name="string", Namespace="http://schemas.microsoft.com/2003/10/Serialization/")]
        Model.clsZipFile getCashSegmentCostBasisDetails(int tnEntireExchange, string tcEXchangeCode, int tnEntirebooktype, string tcBooktypeCode, int tnStartsettlement, int tnEndsettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcClientfilter, string tcSubstring, string tchavingfilter, string tcFirmFilter, int tnMarkethistory, System.DateTime tdMarketdate, string tcProductfilter, int tnShowpendingtrades);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/getCashSegmentCostBasisDetails", AsyncPattern=true, ReplyAction="urn:QueryDataService/getCashSegmentCostBasisDetailsResponse")]
        System.IAsyncResult BegingetCashSegmentCostBasisDetails(int tnEntireExchange, string tcEXchangeCode, int tnEntirebooktype, string tcBooktypeCode, int tnStartsettlement, int tnEndsettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcClientfilter, string tcSubstring, string tchavingfilter, string tcFirmFilter, int tnMarkethistory, System.DateTime tdMarketdate, string tcProductfilter, int tnShowpendingtrades, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetCashSegmentCostBasisDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/GetManualSpanJVDet", ReplyAction="urn:QueryDataService/GetManualSpanJVDetResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(string), Action="urn:QueryDataService/GetManualSpanJVDetStringFault", Name="string", Namespace="http://schemas.microsoft.com/2003/10/Serialization/")]
        Model.clsZipFile GetManualSpanJVDet(System.Collections.Generic.List<Model.getExchangemaster> lstExchange, System.DateTime ldStartDate, System.DateTime ldEndDate, string OptionName);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:QueryDataService/GetManualSpanJVDet", AsyncPattern=true, ReplyAction="urn:QueryDataService/GetManualSpanJVDetResponse")]
        System.IAsyncResult BeginGetManualSpanJVDet(System.Collections.Generic.List<Model.getExchangemaster> lstExchange, System.DateTime ldStartDate, System.DateTime ldEndDate, string OptionName, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndGetManualSpanJVDet(System.IAsyncResult result);
    }
}
