namespace FenraTo.LiveMarginReportProxy {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="", ConfigurationName="LiveMarginReportProxy.LiveMarginReportService")]
    public interface LiveMarginReportService {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:LiveMarginReportService/getUnderlyingDashBoard", ReplyAction="urn:LiveMarginReportService/getUnderlyingDashBoardResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:LiveMarginReportService/getUnderlyingDashBoardFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getUnderlyingDashBoard(string _UserID, string _PassWord, string _DatString, System.DateTime _TransactionDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:LiveMarginReportService/getUnderlyingDashBoard", ReplyAction="urn:LiveMarginReportService/getUnderlyingDashBoardResponse", AsyncPattern=true)]
        System.IAsyncResult BegingetUnderlyingDashBoard(string _UserID, string _PassWord, string _DatString, System.DateTime _TransactionDate, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetUnderlyingDashBoard(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:LiveMarginReportService/getExchangeturnover", ReplyAction="urn:LiveMarginReportService/getExchangeturnoverResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:LiveMarginReportService/getExchangeturnoverFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getExchangeturnover(string _UserID, string _PassWord, string _DatString, System.DateTime _TransactionDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:LiveMarginReportService/getExchangeturnover", ReplyAction="urn:LiveMarginReportService/getExchangeturnoverResponse", AsyncPattern=true)]
        System.IAsyncResult BegingetExchangeturnover(string _UserID, string _PassWord, string _DatString, System.DateTime _TransactionDate, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetExchangeturnover(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:LiveMarginReportService/getCapitalMTM", ReplyAction="urn:LiveMarginReportService/getCapitalMTMResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:LiveMarginReportService/getCapitalMTMFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getCapitalMTM(string _UserID, string _PassWord, string _DatString);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:LiveMarginReportService/getCapitalMTM", ReplyAction="urn:LiveMarginReportService/getCapitalMTMResponse", AsyncPattern=true)]
        System.IAsyncResult BegingetCapitalMTM(string _UserID, string _PassWord, string _DatString, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetCapitalMTM(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:LiveMarginReportService/getTurnoverDashBoard", ReplyAction="urn:LiveMarginReportService/getTurnoverDashBoardResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:LiveMarginReportService/getTurnoverDashBoardFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getTurnoverDashBoard(string _UserID, string _PassWord, string _DatString, System.DateTime _TxnDate, bool StrikePremium, int IsDealer);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:LiveMarginReportService/getTurnoverDashBoard", ReplyAction="urn:LiveMarginReportService/getTurnoverDashBoardResponse", AsyncPattern=true)]
        System.IAsyncResult BegingetTurnoverDashBoard(string _UserID, string _PassWord, string _DatString, System.DateTime _TxnDate, bool StrikePremium, int IsDealer, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetTurnoverDashBoard(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:LiveMarginReportService/getDashBoardRecord", ReplyAction="urn:LiveMarginReportService/getDashBoardRecordResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:LiveMarginReportService/getDashBoardRecordFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getDashBoardRecord(string UserID, string Pass, string DatString, bool IsTradeClient, Model.DashboardType dashboardType, string passExchange, bool IsMTMLoss);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:LiveMarginReportService/getDashBoardRecord", ReplyAction="urn:LiveMarginReportService/getDashBoardRecordResponse", AsyncPattern=true)]
        System.IAsyncResult BegingetDashBoardRecord(string UserID, string Pass, string DatString, bool IsTradeClient, Model.DashboardType dashboardType, string passExchange, bool IsMTMLoss, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetDashBoardRecord(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:LiveMarginReportService/getMinimumSpanMargin", ReplyAction="urn:LiveMarginReportService/getMinimumSpanMarginResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:LiveMarginReportService/getMinimumSpanMarginFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getMinimumSpanMargin(string UserID, string Password, string DataString, string Exchange, System.DateTime TransactionDate, bool EntireExpiry, string BranchCode, string ComputerName, string Called, string LocalOutputDirectory);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:LiveMarginReportService/getMinimumSpanMargin", ReplyAction="urn:LiveMarginReportService/getMinimumSpanMarginResponse", AsyncPattern=true)]
        System.IAsyncResult BegingetMinimumSpanMargin(string UserID, string Password, string DataString, string Exchange, System.DateTime TransactionDate, bool EntireExpiry, string BranchCode, string ComputerName, string Called, string LocalOutputDirectory, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetMinimumSpanMargin(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:LiveMarginReportService/getAllExchange", ReplyAction="urn:LiveMarginReportService/getAllExchangeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:LiveMarginReportService/getAllExchangeFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getAllExchange();
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:LiveMarginReportService/getAllExchange", ReplyAction="urn:LiveMarginReportService/getAllExchangeResponse", AsyncPattern=true)]
        System.IAsyncResult BegingetAllExchange(System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetAllExchange(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:LiveMarginReportService/GetMarginCalculatorNetPosition", ReplyAction="urn:LiveMarginReportService/GetMarginCalculatorNetPositionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:LiveMarginReportService/GetMarginCalculatorNetPositionFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile GetMarginCalculatorNetPosition(string UserId, string UserPass, string DataString, System.DateTime TransactionDate, string ClientCode, string Exchange, string BranchCode, bool blrevereseentry);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:LiveMarginReportService/GetMarginCalculatorNetPosition", ReplyAction="urn:LiveMarginReportService/GetMarginCalculatorNetPositionResponse", AsyncPattern=true)]
        System.IAsyncResult BeginGetMarginCalculatorNetPosition(string UserId, string UserPass, string DataString, System.DateTime TransactionDate, string ClientCode, string Exchange, string BranchCode, bool blrevereseentry, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndGetMarginCalculatorNetPosition(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:LiveMarginReportService/GetSPanVariables", ReplyAction="urn:LiveMarginReportService/GetSPanVariablesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:LiveMarginReportService/GetSPanVariablesFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile GetSPanVariables(string UserName, string Password, string DataString, string ExchangeCode, string ScripCOde, System.DateTime Tranate);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:LiveMarginReportService/GetSPanVariables", ReplyAction="urn:LiveMarginReportService/GetSPanVariablesResponse", AsyncPattern=true)]
        System.IAsyncResult BeginGetSPanVariables(string UserName, string Password, string DataString, string ExchangeCode, string ScripCOde, System.DateTime Tranate, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndGetSPanVariables(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:LiveMarginReportService/GetRakshakExpiryDates", ReplyAction="urn:LiveMarginReportService/GetRakshakExpiryDatesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.modException), Action="urn:LiveMarginReportService/GetRakshakExpiryDatesmodExceptionFault", Name="modException", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile GetRakshakExpiryDates(out string vError, string UserName, string Password, string DataString, string vExchangeCode, System.DateTime vTransactionDate, string vScripCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:LiveMarginReportService/GetRakshakExpiryDates", ReplyAction="urn:LiveMarginReportService/GetRakshakExpiryDatesResponse", AsyncPattern=true)]
        System.IAsyncResult BeginGetRakshakExpiryDates(string UserName, string Password, string DataString, string vExchangeCode, System.DateTime vTransactionDate, string vScripCode, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndGetRakshakExpiryDates(out string vError, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:LiveMarginReportService/GetRakshakStrikePrice", ReplyAction="urn:LiveMarginReportService/GetRakshakStrikePriceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.modException), Action="urn:LiveMarginReportService/GetRakshakStrikePricemodExceptionFault", Name="modException", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile GetRakshakStrikePrice(out string vError, string UserName, string Password, string DataString, string vExchangeCode, System.DateTime vTransactionDate, System.DateTime vExpiryDate, string vOptionType, string vScripCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:LiveMarginReportService/GetRakshakStrikePrice", ReplyAction="urn:LiveMarginReportService/GetRakshakStrikePriceResponse", AsyncPattern=true)]
        System.IAsyncResult BeginGetRakshakStrikePrice(string UserName, string Password, string DataString, string vExchangeCode, System.DateTime vTransactionDate, System.DateTime vExpiryDate, string vOptionType, string vScripCode, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndGetRakshakStrikePrice(out string vError, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:LiveMarginReportService/GetRakshakMarketLot", ReplyAction="urn:LiveMarginReportService/GetRakshakMarketLotResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.modException), Action="urn:LiveMarginReportService/GetRakshakMarketLotmodExceptionFault", Name="modException", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile GetRakshakMarketLot(out string vError, string UserName, string Password, string DataString, string vExchangeCode, System.DateTime vExpiryDate, string vScripCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:LiveMarginReportService/GetRakshakMarketLot", ReplyAction="urn:LiveMarginReportService/GetRakshakMarketLotResponse", AsyncPattern=true)]
        System.IAsyncResult BeginGetRakshakMarketLot(string UserName, string Password, string DataString, string vExchangeCode, System.DateTime vExpiryDate, string vScripCode, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndGetRakshakMarketLot(out string vError, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:LiveMarginReportService/SLMarginReCalculate", ReplyAction="urn:LiveMarginReportService/SLMarginReCalculateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:LiveMarginReportService/SLMarginReCalculateFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile SLMarginReCalculate(string p_UserId, string p_UserPass, string p_DataString, System.DateTime p_TransactionDate, string p_Query, string p_ClientCode, string p_CalledType, string p_Exchange, string p_BranchCode, string ComputerName, string p_Called, bool IsReCall, bool ConsideredComQty);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:LiveMarginReportService/SLMarginReCalculate", ReplyAction="urn:LiveMarginReportService/SLMarginReCalculateResponse", AsyncPattern=true)]
        System.IAsyncResult BeginSLMarginReCalculate(string p_UserId, string p_UserPass, string p_DataString, System.DateTime p_TransactionDate, string p_Query, string p_ClientCode, string p_CalledType, string p_Exchange, string p_BranchCode, string ComputerName, string p_Called, bool IsReCall, bool ConsideredComQty, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndSLMarginReCalculate(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:LiveMarginReportService/getClientSnapShot", ReplyAction="urn:LiveMarginReportService/getClientSnapShotResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Model.FaultDetail), Action="urn:LiveMarginReportService/getClientSnapShotFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Model")]
        Model.clsZipFile getClientSnapShot(string UserID, string Password, string DataString, string ClientCode, System.DateTime TransactionDate, string BranchCode, string ComputerName, string Called, bool IncludeSpan, bool useFoQuery);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:LiveMarginReportService/getClientSnapShot", ReplyAction="urn:LiveMarginReportService/getClientSnapShotResponse", AsyncPattern=true)]
        System.IAsyncResult BegingetClientSnapShot(string UserID, string Password, string DataString, string ClientCode, System.DateTime TransactionDate, string BranchCode, string ComputerName, string Called, bool IncludeSpan, bool useFoQuery, System.AsyncCallback callback, object asyncState);
        
        Model.clsZipFile EndgetClientSnapShot(System.IAsyncResult result);
    }
}
