// Written for the build in the generated style of the proxy files beside it: the members of MainReportServiceClient that the service interface or its callers need and no proxy file held (operations, delegate fields, events, constructors).
namespace FenraTo.MainReportProxy {
    
    
    public partial class MainReportServiceClient : System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>, FenraTo.MainReportProxy.MainReportService {
        
        /// <summary>
        /// Each operation's asynchronous path uses three cached delegates. InvokeAsync calls the
        /// BeginOperationDelegate on the calling thread and the EndOperationDelegate from the
        /// completion callback. It posts the SendOrPostCallback to raise the Completed event. All
        /// three start null and are set on the first Async call of their operation.
        /// </summary>
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate onBegingetSettlementmasterDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate onEndgetSettlementmasterDelegate;
        
        /// <summary>
        /// Posted through the AsyncOperation that InvokeAsync creates for each call. This is what
        /// moves the Completed event onto the context that was current when
        /// getSettlementmasterAsync was called.
        /// </summary>
        private System.Threading.SendOrPostCallback ongetSettlementmasterCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate onBegingetTrialBalanceDetailsDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate onEndgetTrialBalanceDetailsDelegate;
        
        private System.Threading.SendOrPostCallback ongetTrialBalanceDetailsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate onBegingetFinancialsummaryDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate onEndgetFinancialsummaryDelegate;
        
        private System.Threading.SendOrPostCallback ongetFinancialsummaryCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate onBegingetMultiFirmTrialDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate onEndgetMultiFirmTrialDelegate;
        
        private System.Threading.SendOrPostCallback ongetMultiFirmTrialCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate onBegingetClientScripCompanyDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate onEndgetClientScripCompanyDelegate;
        
        private System.Threading.SendOrPostCallback ongetClientScripCompanyCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate onBeginGetClientScripnNameDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate onEndGetClientScripnNameDelegate;
        
        private System.Threading.SendOrPostCallback onGetClientScripnNameCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate onBegingetClientlisttableOTPDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate onEndgetClientlisttableOTPDelegate;
        
        private System.Threading.SendOrPostCallback ongetClientlisttableOTPCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate onBegingetOTPPledgeConfitmatonDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate onEndgetOTPPledgeConfitmatonDelegate;
        
        private System.Threading.SendOrPostCallback ongetOTPPledgeConfitmatonCompletedDelegate;
        
        /// <summary>
        /// The fields from here on follow the same three-per-operation pattern, but are grouped by
        /// kind instead of by operation. An operation's Begin, End and Completed fields therefore
        /// sit in three separate blocks.
        /// </summary>
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate onBeginGetClientBillDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate onBeginGetFinancialReportNameDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate onBeginSendEmailDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate onBeginUpdateProfileSettingDetailsDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate onBegingetAccountsAccCriteriaDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate onBegingetAccountsDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate onBegingetBrokerageDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate onBegingetCashBankRecPayZoomDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate onBegingetChatMessageDetailsDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate onBegingetClientBillDosPrintDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate onBegingetClientBillListDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate onBegingetClientListDOSDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate onBegingetClientSubInfoDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate onBegingetClientlisttableDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate onBegingetDOSFinConfirmDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate onBegingetDematRequestRegisterDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate onBegingetDematregisterDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate onBegingetDosFileDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate onBegingetDosSaudaregisterDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate onBegingetFinalSumAccCriteriaDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate onBegingetFinanceGridDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate onBegingetFinancialStatementGridDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate onBegingetFinancialstatementZoomDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate onBegingetFirmNumbersAccCodeDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate onBegingetFirmWithoutCurrentDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate onBegingetMultiTrialDosFileDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate onBegingetOpeningBalanceDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate onBegingetProfileSettingDetailsDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate onBegingetSaudaregisterRefreshDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate onBegingetSelectionDetailsDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate onBegingetSelectionDetailsForPrintDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate onBegingetTransactionDetailsDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate onBegingetoleBilldisplayDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate onEndGetClientBillDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate onEndGetFinancialReportNameDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate onEndSendEmailDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate onEndUpdateProfileSettingDetailsDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate onEndgetAccountsAccCriteriaDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate onEndgetAccountsDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate onEndgetBrokerageDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate onEndgetCashBankRecPayZoomDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate onEndgetChatMessageDetailsDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate onEndgetClientBillDosPrintDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate onEndgetClientBillListDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate onEndgetClientListDOSDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate onEndgetClientSubInfoDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate onEndgetClientlisttableDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate onEndgetDOSFinConfirmDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate onEndgetDematRequestRegisterDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate onEndgetDematregisterDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate onEndgetDosFileDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate onEndgetDosSaudaregisterDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate onEndgetFinalSumAccCriteriaDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate onEndgetFinanceGridDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate onEndgetFinancialStatementGridDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate onEndgetFinancialstatementZoomDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate onEndgetFirmNumbersAccCodeDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate onEndgetFirmWithoutCurrentDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate onEndgetMultiTrialDosFileDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate onEndgetOpeningBalanceDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate onEndgetProfileSettingDetailsDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate onEndgetSaudaregisterRefreshDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate onEndgetSelectionDetailsDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate onEndgetSelectionDetailsForPrintDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate onEndgetTransactionDetailsDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate onEndgetoleBilldisplayDelegate;
        
        private System.Threading.SendOrPostCallback onGetClientBillCompletedDelegate;
        
        private System.Threading.SendOrPostCallback onGetFinancialReportNameCompletedDelegate;
        
        private System.Threading.SendOrPostCallback onSendEmailCompletedDelegate;
        
        private System.Threading.SendOrPostCallback onUpdateProfileSettingDetailsCompletedDelegate;
        
        private System.Threading.SendOrPostCallback ongetAccountsAccCriteriaCompletedDelegate;
        
        private System.Threading.SendOrPostCallback ongetAccountsCompletedDelegate;
        
        private System.Threading.SendOrPostCallback ongetBrokerageCompletedDelegate;
        
        private System.Threading.SendOrPostCallback ongetCashBankRecPayZoomCompletedDelegate;
        
        private System.Threading.SendOrPostCallback ongetChatMessageDetailsCompletedDelegate;
        
        private System.Threading.SendOrPostCallback ongetClientBillDosPrintCompletedDelegate;
        
        private System.Threading.SendOrPostCallback ongetClientBillListCompletedDelegate;
        
        private System.Threading.SendOrPostCallback ongetClientListDOSCompletedDelegate;
        
        private System.Threading.SendOrPostCallback ongetClientSubInfoCompletedDelegate;
        
        private System.Threading.SendOrPostCallback ongetClientlisttableCompletedDelegate;
        
        private System.Threading.SendOrPostCallback ongetDOSFinConfirmCompletedDelegate;
        
        private System.Threading.SendOrPostCallback ongetDematRequestRegisterCompletedDelegate;
        
        private System.Threading.SendOrPostCallback ongetDematregisterCompletedDelegate;
        
        private System.Threading.SendOrPostCallback ongetDosFileCompletedDelegate;
        
        private System.Threading.SendOrPostCallback ongetDosSaudaregisterCompletedDelegate;
        
        private System.Threading.SendOrPostCallback ongetFinalSumAccCriteriaCompletedDelegate;
        
        private System.Threading.SendOrPostCallback ongetFinanceGridCompletedDelegate;
        
        private System.Threading.SendOrPostCallback ongetFinancialStatementGridCompletedDelegate;
        
        private System.Threading.SendOrPostCallback ongetFinancialstatementZoomCompletedDelegate;
        
        private System.Threading.SendOrPostCallback ongetFirmNumbersAccCodeCompletedDelegate;
        
        private System.Threading.SendOrPostCallback ongetFirmWithoutCurrentCompletedDelegate;
        
        private System.Threading.SendOrPostCallback ongetMultiTrialDosFileCompletedDelegate;
        
        private System.Threading.SendOrPostCallback ongetOpeningBalanceCompletedDelegate;
        
        private System.Threading.SendOrPostCallback ongetProfileSettingDetailsCompletedDelegate;
        
        private System.Threading.SendOrPostCallback ongetSaudaregisterRefreshCompletedDelegate;
        
        private System.Threading.SendOrPostCallback ongetSelectionDetailsCompletedDelegate;
        
        private System.Threading.SendOrPostCallback ongetSelectionDetailsForPrintCompletedDelegate;
        
        private System.Threading.SendOrPostCallback ongetTransactionDetailsCompletedDelegate;
        
        private System.Threading.SendOrPostCallback ongetoleBilldisplayCompletedDelegate;
        
        /// <summary>
        /// Takes the endpoint for the MainReportService contract from the application
        /// configuration. ClientBase throws if no endpoint there serves the contract, or if several
        /// do, since it cannot pick one without a name.
        /// </summary>
        public MainReportServiceClient() {
        }
        
        /// <summary>
        /// Picks a client endpoint from configuration by its name attribute. This is needed once
        /// more than one endpoint serves this contract.
        /// </summary>
        public MainReportServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <summary>
        /// Uses the named configured endpoint, but sends to remoteAddress instead of the address
        /// given in configuration. The string must be an absolute URI, or building the
        /// EndpointAddress fails.
        /// </summary>
        public MainReportServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Like the string form, but the EndpointAddress can also carry an identity and headers
        /// that a plain URI cannot.
        /// </summary>
        public MainReportServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Builds the client entirely from code, with no configuration lookup. Every binding
        /// setting then comes only from the binding passed in, and it must be compatible with the
        /// binding the service exposes.
        /// </summary>
        public MainReportServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <summary>
        /// Raised once per getSettlementmasterAsync call, on the context of the caller that started
        /// it. All calls in flight share this one event, so a handler that starts overlapping calls
        /// must pair replies with requests through e.UserState. Handlers should check e.Error
        /// before reading the result.
        /// </summary>
        public event System.EventHandler<getSettlementmasterCompletedEventArgs> getSettlementmasterCompleted;
        
        /// <summary>
        /// Raised once per getTrialBalanceDetailsAsync call, on the caller's context. Overlapping
        /// calls share it, so they must be paired through e.UserState.
        /// </summary>
        public event System.EventHandler<getTrialBalanceDetailsCompletedEventArgs> getTrialBalanceDetailsCompleted;
        
        /// <summary>
        /// Raised once per getFinancialsummaryAsync call. Handlers should check e.Error before
        /// reading the result.
        /// </summary>
        public event System.EventHandler<getFinancialsummaryCompletedEventArgs> getFinancialsummaryCompleted;
        
        /// <summary>
        /// Raised once per getMultiFirmTrialAsync call, on the context captured when that call
        /// started.
        /// </summary>
        public event System.EventHandler<getMultiFirmTrialCompletedEventArgs> getMultiFirmTrialCompleted;
        
        /// <summary>
        /// Raised from OngetMultiTrialDosFileCompleted, on the context captured when the call
        /// started.
        /// </summary>
        public event System.EventHandler<getMultiTrialDosFileCompletedEventArgs> getMultiTrialDosFileCompleted;
        
        public event System.EventHandler<getDosFileCompletedEventArgs> getDosFileCompleted;
        
        public event System.EventHandler<getFinancialstatementZoomCompletedEventArgs> getFinancialstatementZoomCompleted;
        
        public event System.EventHandler<getCashBankRecPayZoomCompletedEventArgs> getCashBankRecPayZoomCompleted;
        
        public event System.EventHandler<getoleBilldisplayCompletedEventArgs> getoleBilldisplayCompleted;
        
        public event System.EventHandler<getSelectionDetailsCompletedEventArgs> getSelectionDetailsCompleted;
        
        public event System.EventHandler<getSelectionDetailsForPrintCompletedEventArgs> getSelectionDetailsForPrintCompleted;
        
        public event System.EventHandler<getClientBillListCompletedEventArgs> getClientBillListCompleted;
        
        public event System.EventHandler<GetClientBillCompletedEventArgs> GetClientBillCompleted;
        
        public event System.EventHandler<getClientBillDosPrintCompletedEventArgs> getClientBillDosPrintCompleted;
        
        /// <summary>
        /// Raised once per getClientScripCompanyAsync call. Overlapping calls share it.
        /// </summary>
        public event System.EventHandler<getClientScripCompanyCompletedEventArgs> getClientScripCompanyCompleted;
        
        /// <summary>
        /// Raised once per GetClientScripnNameAsync call, on the caller's context.
        /// </summary>
        public event System.EventHandler<GetClientScripnNameCompletedEventArgs> GetClientScripnNameCompleted;
        
        /// <summary>
        /// Raised once per getClientlisttableOTPAsync call. Handlers should check e.Error first.
        /// </summary>
        public event System.EventHandler<getClientlisttableOTPCompletedEventArgs> getClientlisttableOTPCompleted;
        
        /// <summary>
        /// Raised once per getOTPPledgeConfitmatonAsync call, on the context captured at its start.
        /// </summary>
        public event System.EventHandler<getOTPPledgeConfitmatonCompletedEventArgs> getOTPPledgeConfitmatonCompleted;
        
        /// <summary>
        /// Blocks the calling thread until the reply arrives. Service faults and transport errors
        /// surface here as exceptions, whereas the Async form reports them in the event args. The
        /// first call through Channel opens the client if it has not been opened.
        /// </summary>
        public Model.clsZipFile getSettlementmaster(int tnAngleSelection, string tcExchangecode, string tcBooktypecode, int tnSettlement, System.DateTime tdTranDate) {
            return base.Channel.getSettlementmaster(tnAngleSelection, tcExchangecode, tcBooktypecode, tnSettlement, tdTranDate);
        }
        
        /// <summary>
        /// The Advanced browsable state hides this from IntelliSense by default. Each Begin must be
        /// matched by one End call with the IAsyncResult it returned, or the result and any fault
        /// are never collected.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetSettlementmaster(int tnAngleSelection, string tcExchangecode, string tcBooktypecode, int tnSettlement, System.DateTime tdTranDate, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetSettlementmaster(tnAngleSelection, tcExchangecode, tcBooktypecode, tnSettlement, tdTranDate, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the call if it has not finished. A fault from the service is thrown here, not
        /// from Begin, so callers of the Begin/End pair must guard this call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetSettlementmaster(System.IAsyncResult result) {
            return base.Channel.EndgetSettlementmaster(result);
        }
        
        /// <summary>
        /// This is the adapter InvokeAsync calls with the array built in getSettlementmasterAsync.
        /// It spreads the array back into typed arguments and starts the call through the public
        /// Begin method. The callback and asyncState it receives belong to ClientBase and must be
        /// passed through unchanged, or the completion never reaches OnEndgetSettlementmaster.
        /// </summary>
        private System.IAsyncResult OnBegingetSettlementmaster(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The indices here must match the order in which getSettlementmasterAsync fills the
            // object array: five values, 0 to 4. The ints and the DateTime arrive boxed, and
            // unboxing needs the exact type. So moving or retyping an entry on one side only
            // throws InvalidCastException on the async path, while the synchronous call still
            // works. Swapping tcExchangecode and tcBooktypecode compiles and runs, but sends each
            // string to the other parameter.
            int tnAngleSelection = ((int)(inValues[0]));
            string tcExchangecode = ((string)(inValues[1]));
            string tcBooktypecode = ((string)(inValues[2]));
            int tnSettlement = ((int)(inValues[3]));
            System.DateTime tdTranDate = ((System.DateTime)(inValues[4]));
            return this.BegingetSettlementmaster(tnAngleSelection, tcExchangecode, tcBooktypecode, tnSettlement, tdTranDate, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the single return value in a one-element array. InvokeAsync passes that array on
        /// as e.Results, and the completed event args are built from it, so the clsZipFile sits at
        /// index 0. A service fault is thrown by the End call here, and InvokeAsync catches it and
        /// delivers it to the handler as e.Error instead of to the caller.
        /// </summary>
        private object[] OnEndgetSettlementmaster(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetSettlementmaster(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs when InvokeAsync posts it to the synchronization context captured at the start of
        /// the call. With a UI context, the handler therefore runs on the UI thread, not on the
        /// thread where the reply arrived. When no handler is attached, the result and any error
        /// are dropped without a trace.
        /// </summary>
        private void OngetSettlementmasterCompleted(object state) {
            if ((this.getSettlementmasterCompleted != null)) {
                // The state is the InvokeAsyncCompletedEventArgs that ClientBase built for this
                // call. Its Error is set when either the Begin or the End step threw, and its
                // Results then do not hold a usable clsZipFile.
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.getSettlementmasterCompleted(this, new getSettlementmasterCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes null as userState, so overlapping calls of this operation cannot be told apart by
        /// e.UserState. Use the overload below when more than one call may be in flight.
        /// </summary>
        public void getSettlementmasterAsync(int tnAngleSelection, string tcExchangecode, string tcBooktypecode, int tnSettlement, System.DateTime tdTranDate) {
            this.getSettlementmasterAsync(tnAngleSelection, tcExchangecode, tcBooktypecode, tnSettlement, tdTranDate, null);
        }
        
        /// <summary>
        /// The three adapters are created on the first call and kept in fields, so later calls
        /// reuse them instead of allocating new delegates. InvokeAsync needs all three, so none of
        /// the checks can go. The method returns at once. The result, or an exception thrown while
        /// starting or ending the call, reaches the caller only through
        /// getSettlementmasterCompleted.
        /// </summary>
        public void getSettlementmasterAsync(int tnAngleSelection, string tcExchangecode, string tcBooktypecode, int tnSettlement, System.DateTime tdTranDate, object userState) {
            if ((this.onBegingetSettlementmasterDelegate == null)) {
                this.onBegingetSettlementmasterDelegate = new BeginOperationDelegate(this.OnBegingetSettlementmaster);
            }
            if ((this.onEndgetSettlementmasterDelegate == null)) {
                this.onEndgetSettlementmasterDelegate = new EndOperationDelegate(this.OnEndgetSettlementmaster);
            }
            if ((this.ongetSettlementmasterCompletedDelegate == null)) {
                this.ongetSettlementmasterCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetSettlementmasterCompleted);
            }
            // This array's order is the contract with OnBegingetSettlementmaster: element n is
            // read back as inValues[n]. userState is not part of the request. ClientBase keeps it
            // with the call and hands it back unchanged as e.UserState.
            base.InvokeAsync(this.onBegingetSettlementmasterDelegate, new object[] {
                        tnAngleSelection,
                        tcExchangecode,
                        tcBooktypecode,
                        tnSettlement,
                        tdTranDate}, this.onEndgetSettlementmasterDelegate, this.ongetSettlementmasterCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocks until the reply arrives. Service faults are thrown here, not reported in event
        /// args.
        /// </summary>
        public Model.clsZipFile getTrialBalanceDetails(string OptionType) {
            return base.Channel.getTrialBalanceDetails(OptionType);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetTrialBalanceDetails(string OptionType, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetTrialBalanceDetails(OptionType, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetTrialBalanceDetails(System.IAsyncResult result) {
            return base.Channel.EndgetTrialBalanceDetails(result);
        }
        
        private System.IAsyncResult OnBegingetTrialBalanceDetails(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The only value sits at index 0. A null OptionType passes through the array and the
            // cast unchanged.
            string OptionType = ((string)(inValues[0]));
            return this.BegingetTrialBalanceDetails(OptionType, callback, asyncState);
        }
        
        /// <summary>
        /// Puts the clsZipFile at index 0 of the results array. A fault thrown by the End call goes
        /// to e.Error.
        /// </summary>
        private object[] OnEndgetTrialBalanceDetails(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetTrialBalanceDetails(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs on the captured context. With no subscriber, the result and any error are
        /// discarded.
        /// </summary>
        private void OngetTrialBalanceDetailsCompleted(object state) {
            if ((this.getTrialBalanceDetailsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.getTrialBalanceDetailsCompleted(this, new getTrialBalanceDetailsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes null as userState, so overlapping calls cannot be told apart by e.UserState.
        /// </summary>
        public void getTrialBalanceDetailsAsync(string OptionType) {
            this.getTrialBalanceDetailsAsync(OptionType, null);
        }
        
        /// <summary>
        /// Caches the three adapters on first use and returns at once. The reply arrives only
        /// through getTrialBalanceDetailsCompleted.
        /// </summary>
        public void getTrialBalanceDetailsAsync(string OptionType, object userState) {
            if ((this.onBegingetTrialBalanceDetailsDelegate == null)) {
                this.onBegingetTrialBalanceDetailsDelegate = new BeginOperationDelegate(this.OnBegingetTrialBalanceDetails);
            }
            if ((this.onEndgetTrialBalanceDetailsDelegate == null)) {
                this.onEndgetTrialBalanceDetailsDelegate = new EndOperationDelegate(this.OnEndgetTrialBalanceDetails);
            }
            if ((this.ongetTrialBalanceDetailsCompletedDelegate == null)) {
                this.ongetTrialBalanceDetailsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetTrialBalanceDetailsCompleted);
            }
            // The one-element array is read back by OnBegingetTrialBalanceDetails at index 0.
            base.InvokeAsync(this.onBegingetTrialBalanceDetailsDelegate, new object[] {
                        OptionType}, this.onEndgetTrialBalanceDetailsDelegate, this.ongetTrialBalanceDetailsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocks until the reply arrives and throws on a fault. The two DateTime parameters cannot
        /// be null, while any of the thirteen strings may be passed as null.
        /// </summary>
        public Model.clsZipFile getFinancialsummary(System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, int tnIgnorestartdate, int tnIgnoreExchange, string tcExchangecode, int tnEntirebranch, string tcBranchcode, string tcFirmFilter, int tnEntireZone, string tcZoneFilter, int tnEntireRegion, string tcRegionFilter, string gcCompanyName, string lcReportSelect, string lcBalCheck, string OptType) {
            return base.Channel.getFinancialsummary(tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias, tcMainstring, tcSubstring, tnIgnorestartdate, tnIgnoreExchange, tcExchangecode, tnEntirebranch, tcBranchcode, tcFirmFilter, tnEntireZone, tcZoneFilter, tnEntireRegion, tcRegionFilter, gcCompanyName, lcReportSelect, lcBalCheck, OptType);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetFinancialsummary(System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, int tnIgnorestartdate, int tnIgnoreExchange, string tcExchangecode, int tnEntirebranch, string tcBranchcode, string tcFirmFilter, int tnEntireZone, string tcZoneFilter, int tnEntireRegion, string tcRegionFilter, string gcCompanyName, string lcReportSelect, string lcBalCheck, string OptType, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetFinancialsummary(tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias, tcMainstring, tcSubstring, tnIgnorestartdate, tnIgnoreExchange, tcExchangecode, tnEntirebranch, tcBranchcode, tcFirmFilter, tnEntireZone, tcZoneFilter, tnEntireRegion, tcRegionFilter, gcCompanyName, lcReportSelect, lcBalCheck, OptType, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetFinancialsummary(System.IAsyncResult result) {
            return base.Channel.EndgetFinancialsummary(result);
        }
        
        private System.IAsyncResult OnBegingetFinancialsummary(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Twenty-three values, indices 0 to 22, in the order getFinancialsummaryAsync builds
            // them, with OptType last at 22. Thirteen slots hold strings, eight hold ints and two
            // hold DateTimes. A cast catches only a mix-up across those types; a swap among the
            // strings or among the ints goes through silently.
            System.DateTime tdStartdate = ((System.DateTime)(inValues[0]));
            System.DateTime tdEnddate = ((System.DateTime)(inValues[1]));
            int tnIgnorefirmnumber = ((int)(inValues[2]));
            int tnAngleselection = ((int)(inValues[3]));
            int tnDatasessionid = ((int)(inValues[4]));
            string tcBackend = ((string)(inValues[5]));
            string tcDbfalias = ((string)(inValues[6]));
            string tcMainstring = ((string)(inValues[7]));
            string tcSubstring = ((string)(inValues[8]));
            int tnIgnorestartdate = ((int)(inValues[9]));
            int tnIgnoreExchange = ((int)(inValues[10]));
            string tcExchangecode = ((string)(inValues[11]));
            int tnEntirebranch = ((int)(inValues[12]));
            string tcBranchcode = ((string)(inValues[13]));
            string tcFirmFilter = ((string)(inValues[14]));
            int tnEntireZone = ((int)(inValues[15]));
            string tcZoneFilter = ((string)(inValues[16]));
            int tnEntireRegion = ((int)(inValues[17]));
            string tcRegionFilter = ((string)(inValues[18]));
            string gcCompanyName = ((string)(inValues[19]));
            string lcReportSelect = ((string)(inValues[20]));
            string lcBalCheck = ((string)(inValues[21]));
            string OptType = ((string)(inValues[22]));
            return this.BegingetFinancialsummary(tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias, tcMainstring, tcSubstring, tnIgnorestartdate, tnIgnoreExchange, tcExchangecode, tnEntirebranch, tcBranchcode, tcFirmFilter, tnEntireZone, tcZoneFilter, tnEntireRegion, tcRegionFilter, gcCompanyName, lcReportSelect, lcBalCheck, OptType, callback, asyncState);
        }
        
        /// <summary>
        /// Puts the clsZipFile at index 0 of e.Results. A fault thrown by EndgetFinancialsummary is
        /// carried to e.Error.
        /// </summary>
        private object[] OnEndgetFinancialsummary(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetFinancialsummary(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// With no handler on getFinancialsummaryCompleted, the result and any error are dropped.
        /// </summary>
        private void OngetFinancialsummaryCompleted(object state) {
            if ((this.getFinancialsummaryCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.getFinancialsummaryCompleted(this, new getFinancialsummaryCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes null as userState, so handlers cannot tell overlapping calls apart by
        /// e.UserState.
        /// </summary>
        public void getFinancialsummaryAsync(System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, int tnIgnorestartdate, int tnIgnoreExchange, string tcExchangecode, int tnEntirebranch, string tcBranchcode, string tcFirmFilter, int tnEntireZone, string tcZoneFilter, int tnEntireRegion, string tcRegionFilter, string gcCompanyName, string lcReportSelect, string lcBalCheck, string OptType) {
            this.getFinancialsummaryAsync(tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias, tcMainstring, tcSubstring, tnIgnorestartdate, tnIgnoreExchange, tcExchangecode, tnEntirebranch, tcBranchcode, tcFirmFilter, tnEntireZone, tcZoneFilter, tnEntireRegion, tcRegionFilter, gcCompanyName, lcReportSelect, lcBalCheck, OptType, null);
        }
        
        /// <summary>
        /// The first call creates the three adapters and later calls reuse them. The call returns
        /// before the service replies.
        /// </summary>
        public void getFinancialsummaryAsync(System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, int tnIgnorestartdate, int tnIgnoreExchange, string tcExchangecode, int tnEntirebranch, string tcBranchcode, string tcFirmFilter, int tnEntireZone, string tcZoneFilter, int tnEntireRegion, string tcRegionFilter, string gcCompanyName, string lcReportSelect, string lcBalCheck, string OptType, object userState) {
            if ((this.onBegingetFinancialsummaryDelegate == null)) {
                this.onBegingetFinancialsummaryDelegate = new BeginOperationDelegate(this.OnBegingetFinancialsummary);
            }
            if ((this.onEndgetFinancialsummaryDelegate == null)) {
                this.onEndgetFinancialsummaryDelegate = new EndOperationDelegate(this.OnEndgetFinancialsummary);
            }
            if ((this.ongetFinancialsummaryCompletedDelegate == null)) {
                this.ongetFinancialsummaryCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetFinancialsummaryCompleted);
            }
            // The order of these 23 values must stay in step with the reads in
            // OnBegingetFinancialsummary. Adding a parameter means adding it here, there and in
            // every signature, at the same position.
            base.InvokeAsync(this.onBegingetFinancialsummaryDelegate, new object[] {
                        tdStartdate,
                        tdEnddate,
                        tnIgnorefirmnumber,
                        tnAngleselection,
                        tnDatasessionid,
                        tcBackend,
                        tcDbfalias,
                        tcMainstring,
                        tcSubstring,
                        tnIgnorestartdate,
                        tnIgnoreExchange,
                        tcExchangecode,
                        tnEntirebranch,
                        tcBranchcode,
                        tcFirmFilter,
                        tnEntireZone,
                        tcZoneFilter,
                        tnEntireRegion,
                        tcRegionFilter,
                        gcCompanyName,
                        lcReportSelect,
                        lcBalCheck,
                        OptType}, this.onEndgetFinancialsummaryDelegate, this.ongetFinancialsummaryCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocks until the reply arrives and throws on a fault. The parameter order here is the
        /// one the async array and OnBegingetMultiFirmTrial copy.
        /// </summary>
        public Model.clsZipFile getMultiFirmTrial(int tnDatasessionid, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnAngleselection, string tcDbfalias, string tcBackend, string tcHavingfilter, int tnGreaterthanzero, string tcMainstring, string tcSubstring, string tcProductfilter, string tcFirmFilter, int tnEntireZone, string tcZoneFilter, int tnEntireRegion, string tcRegionFilter, int tnEntirebranch, string tcBranchFilter, string tnReportOutput, string lcBalCheck) {
            return base.Channel.getMultiFirmTrial(tnDatasessionid, tdStartdate, tdEnddate, tnAngleselection, tcDbfalias, tcBackend, tcHavingfilter, tnGreaterthanzero, tcMainstring, tcSubstring, tcProductfilter, tcFirmFilter, tnEntireZone, tcZoneFilter, tnEntireRegion, tcRegionFilter, tnEntirebranch, tcBranchFilter, tnReportOutput, lcBalCheck);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetMultiFirmTrial(int tnDatasessionid, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnAngleselection, string tcDbfalias, string tcBackend, string tcHavingfilter, int tnGreaterthanzero, string tcMainstring, string tcSubstring, string tcProductfilter, string tcFirmFilter, int tnEntireZone, string tcZoneFilter, int tnEntireRegion, string tcRegionFilter, int tnEntirebranch, string tcBranchFilter, string tnReportOutput, string lcBalCheck, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetMultiFirmTrial(tnDatasessionid, tdStartdate, tdEnddate, tnAngleselection, tcDbfalias, tcBackend, tcHavingfilter, tnGreaterthanzero, tcMainstring, tcSubstring, tcProductfilter, tcFirmFilter, tnEntireZone, tcZoneFilter, tnEntireRegion, tcRegionFilter, tnEntirebranch, tcBranchFilter, tnReportOutput, lcBalCheck, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetMultiFirmTrial(System.IAsyncResult result) {
            return base.Channel.EndgetMultiFirmTrial(result);
        }
        
        private System.IAsyncResult OnBegingetMultiFirmTrial(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Twenty values, indices 0 to 19. The order differs from getFinancialsummary even
            // where the names are shared: tnDatasessionid comes first here and tcDbfalias comes
            // before tcBackend. Copying an index list between operations would therefore misroute
            // values.
            int tnDatasessionid = ((int)(inValues[0]));
            System.DateTime tdStartdate = ((System.DateTime)(inValues[1]));
            System.DateTime tdEnddate = ((System.DateTime)(inValues[2]));
            int tnAngleselection = ((int)(inValues[3]));
            string tcDbfalias = ((string)(inValues[4]));
            string tcBackend = ((string)(inValues[5]));
            string tcHavingfilter = ((string)(inValues[6]));
            int tnGreaterthanzero = ((int)(inValues[7]));
            string tcMainstring = ((string)(inValues[8]));
            string tcSubstring = ((string)(inValues[9]));
            string tcProductfilter = ((string)(inValues[10]));
            string tcFirmFilter = ((string)(inValues[11]));
            int tnEntireZone = ((int)(inValues[12]));
            string tcZoneFilter = ((string)(inValues[13]));
            int tnEntireRegion = ((int)(inValues[14]));
            string tcRegionFilter = ((string)(inValues[15]));
            int tnEntirebranch = ((int)(inValues[16]));
            string tcBranchFilter = ((string)(inValues[17]));
            // tnReportOutput is declared string in every signature of this operation, so it
            // travels as a string and must be cast as one. An int cast here would throw at
            // runtime.
            string tnReportOutput = ((string)(inValues[18]));
            string lcBalCheck = ((string)(inValues[19]));
            return this.BegingetMultiFirmTrial(tnDatasessionid, tdStartdate, tdEnddate, tnAngleselection, tcDbfalias, tcBackend, tcHavingfilter, tnGreaterthanzero, tcMainstring, tcSubstring, tcProductfilter, tcFirmFilter, tnEntireZone, tcZoneFilter, tnEntireRegion, tcRegionFilter, tnEntirebranch, tcBranchFilter, tnReportOutput, lcBalCheck, callback, asyncState);
        }
        
        /// <summary>
        /// Puts the clsZipFile at index 0. A fault surfaces as e.Error, not as an exception to the
        /// caller.
        /// </summary>
        private object[] OnEndgetMultiFirmTrial(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetMultiFirmTrial(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs on the context captured when getMultiFirmTrialAsync was called. With no subscriber
        /// the outcome is lost.
        /// </summary>
        private void OngetMultiFirmTrialCompleted(object state) {
            if ((this.getMultiFirmTrialCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.getMultiFirmTrialCompleted(this, new getMultiFirmTrialCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes null as userState, so handlers cannot tell overlapping calls apart by
        /// e.UserState.
        /// </summary>
        public void getMultiFirmTrialAsync(int tnDatasessionid, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnAngleselection, string tcDbfalias, string tcBackend, string tcHavingfilter, int tnGreaterthanzero, string tcMainstring, string tcSubstring, string tcProductfilter, string tcFirmFilter, int tnEntireZone, string tcZoneFilter, int tnEntireRegion, string tcRegionFilter, int tnEntirebranch, string tcBranchFilter, string tnReportOutput, string lcBalCheck) {
            this.getMultiFirmTrialAsync(tnDatasessionid, tdStartdate, tdEnddate, tnAngleselection, tcDbfalias, tcBackend, tcHavingfilter, tnGreaterthanzero, tcMainstring, tcSubstring, tcProductfilter, tcFirmFilter, tnEntireZone, tcZoneFilter, tnEntireRegion, tcRegionFilter, tnEntirebranch, tcBranchFilter, tnReportOutput, lcBalCheck, null);
        }
        
        /// <summary>
        /// Caches the three adapters on first use. The result comes back only through
        /// getMultiFirmTrialCompleted.
        /// </summary>
        public void getMultiFirmTrialAsync(int tnDatasessionid, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnAngleselection, string tcDbfalias, string tcBackend, string tcHavingfilter, int tnGreaterthanzero, string tcMainstring, string tcSubstring, string tcProductfilter, string tcFirmFilter, int tnEntireZone, string tcZoneFilter, int tnEntireRegion, string tcRegionFilter, int tnEntirebranch, string tcBranchFilter, string tnReportOutput, string lcBalCheck, object userState) {
            if ((this.onBegingetMultiFirmTrialDelegate == null)) {
                this.onBegingetMultiFirmTrialDelegate = new BeginOperationDelegate(this.OnBegingetMultiFirmTrial);
            }
            if ((this.onEndgetMultiFirmTrialDelegate == null)) {
                this.onEndgetMultiFirmTrialDelegate = new EndOperationDelegate(this.OnEndgetMultiFirmTrial);
            }
            if ((this.ongetMultiFirmTrialCompletedDelegate == null)) {
                this.ongetMultiFirmTrialCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetMultiFirmTrialCompleted);
            }
            // These 20 values are read back by position in OnBegingetMultiFirmTrial, so the two
            // lists must change together.
            base.InvokeAsync(this.onBegingetMultiFirmTrialDelegate, new object[] {
                        tnDatasessionid,
                        tdStartdate,
                        tdEnddate,
                        tnAngleselection,
                        tcDbfalias,
                        tcBackend,
                        tcHavingfilter,
                        tnGreaterthanzero,
                        tcMainstring,
                        tcSubstring,
                        tcProductfilter,
                        tcFirmFilter,
                        tnEntireZone,
                        tcZoneFilter,
                        tnEntireRegion,
                        tcRegionFilter,
                        tnEntirebranch,
                        tcBranchFilter,
                        tnReportOutput,
                        lcBalCheck}, this.onEndgetMultiFirmTrialDelegate, this.ongetMultiFirmTrialCompletedDelegate, userState);
        }
        
        /// <summary>
        /// This is the widest operation in the client, with 28 parameters. The synchronous form
        /// sends them straight through the channel, so the position rules of the async adapter do
        /// not apply to it.
        /// </summary>
        public Model.clsZipFile getMultiTrialDosFile(int tnDatasessionid, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnAngleselection, string tcDbfalias, string tcBackend, string tcHavingfilter, int tnGreaterthanzero, string tcMainstring, string tcSubstring, string tcProductfilter, string tcFirmFilter, int tnEntireZone, string tcZoneFilter, int tnEntireRegion, string tcRegionFilter, int tnEntirebranch, string tcBranchFilter, string ctxtFilename, int tnCopies, string gcCompanyName, string lcReportSelect, string BalanceCheck, bool gcSetupDate, bool gcSetupTime, string lcReportNo, string _ChkBreakup, string lcReportType) {
            return base.Channel.getMultiTrialDosFile(tnDatasessionid, tdStartdate, tdEnddate, tnAngleselection, tcDbfalias, tcBackend, tcHavingfilter, tnGreaterthanzero, tcMainstring, tcSubstring, tcProductfilter, tcFirmFilter, tnEntireZone, tcZoneFilter, tnEntireRegion, tcRegionFilter, tnEntirebranch, tcBranchFilter, ctxtFilename, tnCopies, gcCompanyName, lcReportSelect, BalanceCheck, gcSetupDate, gcSetupTime, lcReportNo, _ChkBreakup, lcReportType);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetMultiTrialDosFile(int tnDatasessionid, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnAngleselection, string tcDbfalias, string tcBackend, string tcHavingfilter, int tnGreaterthanzero, string tcMainstring, string tcSubstring, string tcProductfilter, string tcFirmFilter, int tnEntireZone, string tcZoneFilter, int tnEntireRegion, string tcRegionFilter, int tnEntirebranch, string tcBranchFilter, string ctxtFilename, int tnCopies, string gcCompanyName, string lcReportSelect, string BalanceCheck, bool gcSetupDate, bool gcSetupTime, string lcReportNo, string _ChkBreakup, string lcReportType, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetMultiTrialDosFile(tnDatasessionid, tdStartdate, tdEnddate, tnAngleselection, tcDbfalias, tcBackend, tcHavingfilter, tnGreaterthanzero, tcMainstring, tcSubstring, tcProductfilter, tcFirmFilter, tnEntireZone, tcZoneFilter, tnEntireRegion, tcRegionFilter, tnEntirebranch, tcBranchFilter, ctxtFilename, tnCopies, gcCompanyName, lcReportSelect, BalanceCheck, gcSetupDate, gcSetupTime, lcReportNo, _ChkBreakup, lcReportType, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetMultiTrialDosFile(System.IAsyncResult result) {
            return base.Channel.EndgetMultiTrialDosFile(result);
        }
        
        /// <summary>
        /// Spreads the 28 boxed arguments back into typed values and starts the call. Reads that go
        /// out of step with the array the caller built fail either with InvalidCastException or
        /// silently, depending on whether the types around the shift differ.
        /// </summary>
        private System.IAsyncResult OnBegingetMultiTrialDosFile(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Twenty-eight values, indices 0 to 27. Indices 0 to 17 hold the same parameters in
            // the same order as getMultiFirmTrial. From 18 on they diverge: ctxtFilename takes
            // slot 18, where getMultiFirmTrial has tnReportOutput.
            int tnDatasessionid = ((int)(inValues[0]));
            System.DateTime tdStartdate = ((System.DateTime)(inValues[1]));
            System.DateTime tdEnddate = ((System.DateTime)(inValues[2]));
            int tnAngleselection = ((int)(inValues[3]));
            string tcDbfalias = ((string)(inValues[4]));
            string tcBackend = ((string)(inValues[5]));
            string tcHavingfilter = ((string)(inValues[6]));
            int tnGreaterthanzero = ((int)(inValues[7]));
            string tcMainstring = ((string)(inValues[8]));
            string tcSubstring = ((string)(inValues[9]));
            string tcProductfilter = ((string)(inValues[10]));
            string tcFirmFilter = ((string)(inValues[11]));
            int tnEntireZone = ((int)(inValues[12]));
            string tcZoneFilter = ((string)(inValues[13]));
            int tnEntireRegion = ((int)(inValues[14]));
            string tcRegionFilter = ((string)(inValues[15]));
            int tnEntirebranch = ((int)(inValues[16]));
            string tcBranchFilter = ((string)(inValues[17]));
            string ctxtFilename = ((string)(inValues[18]));
            int tnCopies = ((int)(inValues[19]));
            string gcCompanyName = ((string)(inValues[20]));
            string lcReportSelect = ((string)(inValues[21]));
            string BalanceCheck = ((string)(inValues[22]));
            // gcSetupDate and gcSetupTime at 23 and 24 are the only bool slots in this operation.
            // They must be unboxed as bool, so passing a flag as an int anywhere in the chain
            // would throw here.
            bool gcSetupDate = ((bool)(inValues[23]));
            bool gcSetupTime = ((bool)(inValues[24]));
            string lcReportNo = ((string)(inValues[25]));
            string _ChkBreakup = ((string)(inValues[26]));
            string lcReportType = ((string)(inValues[27]));
            return this.BegingetMultiTrialDosFile(tnDatasessionid, tdStartdate, tdEnddate, tnAngleselection, tcDbfalias, tcBackend, tcHavingfilter, tnGreaterthanzero, tcMainstring, tcSubstring, tcProductfilter, tcFirmFilter, tnEntireZone, tcZoneFilter, tnEntireRegion, tcRegionFilter, tnEntirebranch, tcBranchFilter, ctxtFilename, tnCopies, gcCompanyName, lcReportSelect, BalanceCheck, gcSetupDate, gcSetupTime, lcReportNo, _ChkBreakup, lcReportType, callback, asyncState);
        }
        
        /// <summary>
        /// The single clsZipFile goes into index 0 of the results array, and a fault from the End
        /// call goes to e.Error.
        /// </summary>
        private object[] OnEndgetMultiTrialDosFile(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetMultiTrialDosFile(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// With no handler on getMultiTrialDosFileCompleted, the result and any error are dropped.
        /// </summary>
        private void OngetMultiTrialDosFileCompleted(object state) {
            if ((this.getMultiTrialDosFileCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.getMultiTrialDosFileCompleted(this, new getMultiTrialDosFileCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes null as userState, so overlapping calls of this operation cannot be told apart by
        /// e.UserState in getMultiTrialDosFileCompleted.
        /// </summary>
        public void getMultiTrialDosFileAsync(int tnDatasessionid, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnAngleselection, string tcDbfalias, string tcBackend, string tcHavingfilter, int tnGreaterthanzero, string tcMainstring, string tcSubstring, string tcProductfilter, string tcFirmFilter, int tnEntireZone, string tcZoneFilter, int tnEntireRegion, string tcRegionFilter, int tnEntirebranch, string tcBranchFilter, string ctxtFilename, int tnCopies, string gcCompanyName, string lcReportSelect, string BalanceCheck, bool gcSetupDate, bool gcSetupTime, string lcReportNo, string _ChkBreakup, string lcReportType) {
            this.getMultiTrialDosFileAsync(tnDatasessionid, tdStartdate, tdEnddate, tnAngleselection, tcDbfalias, tcBackend, tcHavingfilter, tnGreaterthanzero, tcMainstring, tcSubstring, tcProductfilter, tcFirmFilter, tnEntireZone, tcZoneFilter, tnEntireRegion, tcRegionFilter, tnEntirebranch, tcBranchFilter, ctxtFilename, tnCopies, gcCompanyName, lcReportSelect, BalanceCheck, gcSetupDate, gcSetupTime, lcReportNo, _ChkBreakup, lcReportType, null);
        }
        
        /// <summary>
        /// Blocks until the reply arrives. Service faults are thrown here, not reported in event
        /// args.
        /// </summary>
        public Model.clsZipFile getClientScripCompany(string lcSearchstring, string lcSubString) {
            return base.Channel.getClientScripCompany(lcSearchstring, lcSubString);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetClientScripCompany(string lcSearchstring, string lcSubString, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetClientScripCompany(lcSearchstring, lcSubString, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetClientScripCompany(System.IAsyncResult result) {
            return base.Channel.EndgetClientScripCompany(result);
        }
        
        private System.IAsyncResult OnBegingetClientScripCompany(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Two strings at 0 and 1. A swap compiles and runs, sending each to the other
            // parameter. A null string passes through the array and the cast unchanged.
            string lcSearchstring = ((string)(inValues[0]));
            string lcSubString = ((string)(inValues[1]));
            return this.BegingetClientScripCompany(lcSearchstring, lcSubString, callback, asyncState);
        }
        
        /// <summary>
        /// Puts the clsZipFile at index 0. A fault from the End call is delivered as e.Error.
        /// </summary>
        private object[] OnEndgetClientScripCompany(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetClientScripCompany(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs on the captured context. The outcome is dropped when nothing is subscribed.
        /// </summary>
        private void OngetClientScripCompanyCompleted(object state) {
            if ((this.getClientScripCompanyCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.getClientScripCompanyCompleted(this, new getClientScripCompanyCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes null as userState, so overlapping calls share one indistinct event.
        /// </summary>
        public void getClientScripCompanyAsync(string lcSearchstring, string lcSubString) {
            this.getClientScripCompanyAsync(lcSearchstring, lcSubString, null);
        }
        
        /// <summary>
        /// Caches the three adapters on first use and returns before the reply.
        /// </summary>
        public void getClientScripCompanyAsync(string lcSearchstring, string lcSubString, object userState) {
            if ((this.onBegingetClientScripCompanyDelegate == null)) {
                this.onBegingetClientScripCompanyDelegate = new BeginOperationDelegate(this.OnBegingetClientScripCompany);
            }
            if ((this.onEndgetClientScripCompanyDelegate == null)) {
                this.onEndgetClientScripCompanyDelegate = new EndOperationDelegate(this.OnEndgetClientScripCompany);
            }
            if ((this.ongetClientScripCompanyCompletedDelegate == null)) {
                this.ongetClientScripCompanyCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetClientScripCompanyCompleted);
            }
            // The order of these two values is the contract with OnBegingetClientScripCompany.
            base.InvokeAsync(this.onBegingetClientScripCompanyDelegate, new object[] {
                        lcSearchstring,
                        lcSubString}, this.onEndgetClientScripCompanyDelegate, this.ongetClientScripCompanyCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocks until the reply arrives. Service faults are thrown here, not reported in event
        /// args.
        /// </summary>
        public Model.clsZipFile GetClientScripnName(string tcSearchType, string tcSearchCode) {
            return base.Channel.GetClientScripnName(tcSearchType, tcSearchCode);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetClientScripnName(string tcSearchType, string tcSearchCode, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetClientScripnName(tcSearchType, tcSearchCode, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndGetClientScripnName(System.IAsyncResult result) {
            return base.Channel.EndGetClientScripnName(result);
        }
        
        private System.IAsyncResult OnBeginGetClientScripnName(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Two strings at 0 and 1. A swap between tcSearchType and tcSearchCode is not caught
            // by either cast.
            string tcSearchType = ((string)(inValues[0]));
            string tcSearchCode = ((string)(inValues[1]));
            return this.BeginGetClientScripnName(tcSearchType, tcSearchCode, callback, asyncState);
        }
        
        /// <summary>
        /// Puts the clsZipFile at index 0. A fault from EndGetClientScripnName goes to e.Error.
        /// </summary>
        private object[] OnEndGetClientScripnName(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndGetClientScripnName(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// With no handler on GetClientScripnNameCompleted, the result and any error are dropped.
        /// </summary>
        private void OnGetClientScripnNameCompleted(object state) {
            if ((this.GetClientScripnNameCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetClientScripnNameCompleted(this, new GetClientScripnNameCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes null as userState, so overlapping calls share one indistinct event.
        /// </summary>
        public void GetClientScripnNameAsync(string tcSearchType, string tcSearchCode) {
            this.GetClientScripnNameAsync(tcSearchType, tcSearchCode, null);
        }
        
        /// <summary>
        /// Caches the three adapters on first use. The reply is reported only through
        /// GetClientScripnNameCompleted.
        /// </summary>
        public void GetClientScripnNameAsync(string tcSearchType, string tcSearchCode, object userState) {
            if ((this.onBeginGetClientScripnNameDelegate == null)) {
                this.onBeginGetClientScripnNameDelegate = new BeginOperationDelegate(this.OnBeginGetClientScripnName);
            }
            if ((this.onEndGetClientScripnNameDelegate == null)) {
                this.onEndGetClientScripnNameDelegate = new EndOperationDelegate(this.OnEndGetClientScripnName);
            }
            if ((this.onGetClientScripnNameCompletedDelegate == null)) {
                this.onGetClientScripnNameCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetClientScripnNameCompleted);
            }
            // The order of these two values is the contract with OnBeginGetClientScripnName.
            base.InvokeAsync(this.onBeginGetClientScripnNameDelegate, new object[] {
                        tcSearchType,
                        tcSearchCode}, this.onEndGetClientScripnNameDelegate, this.onGetClientScripnNameCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocks until the reply arrives. Service faults are thrown here, not reported in event
        /// args.
        /// </summary>
        public Model.clsZipFile getClientlisttableOTP(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcOrdercriteria, string tcMainstring, string tcSubstring, string tcBackend) {
            return base.Channel.getClientlisttableOTP(tnAngleselection, tnDatasessionid, tcDbfalias, tcOrdercriteria, tcMainstring, tcSubstring, tcBackend);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetClientlisttableOTP(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcOrdercriteria, string tcMainstring, string tcSubstring, string tcBackend, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetClientlisttableOTP(tnAngleselection, tnDatasessionid, tcDbfalias, tcOrdercriteria, tcMainstring, tcSubstring, tcBackend, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetClientlisttableOTP(System.IAsyncResult result) {
            return base.Channel.EndgetClientlisttableOTP(result);
        }
        
        private System.IAsyncResult OnBegingetClientlisttableOTP(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Seven values, indices 0 to 6. Only the first two are ints, so an order change among
            // the five strings from 2 to 6 is not caught.
            int tnAngleselection = ((int)(inValues[0]));
            int tnDatasessionid = ((int)(inValues[1]));
            string tcDbfalias = ((string)(inValues[2]));
            string tcOrdercriteria = ((string)(inValues[3]));
            string tcMainstring = ((string)(inValues[4]));
            string tcSubstring = ((string)(inValues[5]));
            string tcBackend = ((string)(inValues[6]));
            return this.BegingetClientlisttableOTP(tnAngleselection, tnDatasessionid, tcDbfalias, tcOrdercriteria, tcMainstring, tcSubstring, tcBackend, callback, asyncState);
        }
        
        /// <summary>
        /// Puts the clsZipFile at index 0. A fault from the End call goes to e.Error.
        /// </summary>
        private object[] OnEndgetClientlisttableOTP(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetClientlisttableOTP(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs on the captured context. The outcome is lost when nothing is subscribed.
        /// </summary>
        private void OngetClientlisttableOTPCompleted(object state) {
            if ((this.getClientlisttableOTPCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.getClientlisttableOTPCompleted(this, new getClientlisttableOTPCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes null as userState, so overlapping calls cannot be told apart by e.UserState.
        /// </summary>
        public void getClientlisttableOTPAsync(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcOrdercriteria, string tcMainstring, string tcSubstring, string tcBackend) {
            this.getClientlisttableOTPAsync(tnAngleselection, tnDatasessionid, tcDbfalias, tcOrdercriteria, tcMainstring, tcSubstring, tcBackend, null);
        }
        
        /// <summary>
        /// Caches the three adapters on first use and returns at once.
        /// </summary>
        public void getClientlisttableOTPAsync(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcOrdercriteria, string tcMainstring, string tcSubstring, string tcBackend, object userState) {
            if ((this.onBegingetClientlisttableOTPDelegate == null)) {
                this.onBegingetClientlisttableOTPDelegate = new BeginOperationDelegate(this.OnBegingetClientlisttableOTP);
            }
            if ((this.onEndgetClientlisttableOTPDelegate == null)) {
                this.onEndgetClientlisttableOTPDelegate = new EndOperationDelegate(this.OnEndgetClientlisttableOTP);
            }
            if ((this.ongetClientlisttableOTPCompletedDelegate == null)) {
                this.ongetClientlisttableOTPCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetClientlisttableOTPCompleted);
            }
            // The array order must match OnBegingetClientlisttableOTP.
            base.InvokeAsync(this.onBegingetClientlisttableOTPDelegate, new object[] {
                        tnAngleselection,
                        tnDatasessionid,
                        tcDbfalias,
                        tcOrdercriteria,
                        tcMainstring,
                        tcSubstring,
                        tcBackend}, this.onEndgetClientlisttableOTPDelegate, this.ongetClientlisttableOTPCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocks until the reply arrives and throws on a fault. tdTransactiondate, DtStartDate and
        /// DtEndDate are DateTime values, so none can be null, and callers that mean "no date" must
        /// still pass some value.
        /// </summary>
        public Model.clsZipFile getOTPPledgeConfitmaton(int tnAngleselection, string tcCashsettlementfilter, string tcFosettlementfilter, System.DateTime tdTransactiondate, string Option, int tnZeroBrokerage, System.DateTime DtStartDate, System.DateTime DtEndDate, bool tlIgnoreDate, int tcselection, int tnIgnoreLMS, int tnIgnoreNRI, int tnIgnoreSEBIMTF) {
            return base.Channel.getOTPPledgeConfitmaton(tnAngleselection, tcCashsettlementfilter, tcFosettlementfilter, tdTransactiondate, Option, tnZeroBrokerage, DtStartDate, DtEndDate, tlIgnoreDate, tcselection, tnIgnoreLMS, tnIgnoreNRI, tnIgnoreSEBIMTF);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetOTPPledgeConfitmaton(int tnAngleselection, string tcCashsettlementfilter, string tcFosettlementfilter, System.DateTime tdTransactiondate, string Option, int tnZeroBrokerage, System.DateTime DtStartDate, System.DateTime DtEndDate, bool tlIgnoreDate, int tcselection, int tnIgnoreLMS, int tnIgnoreNRI, int tnIgnoreSEBIMTF, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetOTPPledgeConfitmaton(tnAngleselection, tcCashsettlementfilter, tcFosettlementfilter, tdTransactiondate, Option, tnZeroBrokerage, DtStartDate, DtEndDate, tlIgnoreDate, tcselection, tnIgnoreLMS, tnIgnoreNRI, tnIgnoreSEBIMTF, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetOTPPledgeConfitmaton(System.IAsyncResult result) {
            return base.Channel.EndgetOTPPledgeConfitmaton(result);
        }
        
        private System.IAsyncResult OnBegingetOTPPledgeConfitmaton(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Thirteen values, indices 0 to 12. tlIgnoreDate at 8 is a bool and tcselection at 9
            // is an int, and each must be unboxed as its declared type. The three DateTimes sit at
            // 3, 6 and 7, so swapping DtStartDate and DtEndDate would not be caught.
            int tnAngleselection = ((int)(inValues[0]));
            string tcCashsettlementfilter = ((string)(inValues[1]));
            string tcFosettlementfilter = ((string)(inValues[2]));
            System.DateTime tdTransactiondate = ((System.DateTime)(inValues[3]));
            string Option = ((string)(inValues[4]));
            int tnZeroBrokerage = ((int)(inValues[5]));
            System.DateTime DtStartDate = ((System.DateTime)(inValues[6]));
            System.DateTime DtEndDate = ((System.DateTime)(inValues[7]));
            bool tlIgnoreDate = ((bool)(inValues[8]));
            int tcselection = ((int)(inValues[9]));
            int tnIgnoreLMS = ((int)(inValues[10]));
            int tnIgnoreNRI = ((int)(inValues[11]));
            int tnIgnoreSEBIMTF = ((int)(inValues[12]));
            return this.BegingetOTPPledgeConfitmaton(tnAngleselection, tcCashsettlementfilter, tcFosettlementfilter, tdTransactiondate, Option, tnZeroBrokerage, DtStartDate, DtEndDate, tlIgnoreDate, tcselection, tnIgnoreLMS, tnIgnoreNRI, tnIgnoreSEBIMTF, callback, asyncState);
        }
        
        /// <summary>
        /// Puts the clsZipFile at index 0. A fault from the End call is carried to e.Error.
        /// </summary>
        private object[] OnEndgetOTPPledgeConfitmaton(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetOTPPledgeConfitmaton(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// With no handler on getOTPPledgeConfitmatonCompleted, the result and any error are
        /// dropped.
        /// </summary>
        private void OngetOTPPledgeConfitmatonCompleted(object state) {
            if ((this.getOTPPledgeConfitmatonCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.getOTPPledgeConfitmatonCompleted(this, new getOTPPledgeConfitmatonCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes null as userState, so overlapping calls cannot be told apart by e.UserState.
        /// </summary>
        public void getOTPPledgeConfitmatonAsync(int tnAngleselection, string tcCashsettlementfilter, string tcFosettlementfilter, System.DateTime tdTransactiondate, string Option, int tnZeroBrokerage, System.DateTime DtStartDate, System.DateTime DtEndDate, bool tlIgnoreDate, int tcselection, int tnIgnoreLMS, int tnIgnoreNRI, int tnIgnoreSEBIMTF) {
            this.getOTPPledgeConfitmatonAsync(tnAngleselection, tcCashsettlementfilter, tcFosettlementfilter, tdTransactiondate, Option, tnZeroBrokerage, DtStartDate, DtEndDate, tlIgnoreDate, tcselection, tnIgnoreLMS, tnIgnoreNRI, tnIgnoreSEBIMTF, null);
        }
        
        /// <summary>
        /// Caches the three adapters on first use. The result comes only through
        /// getOTPPledgeConfitmatonCompleted.
        /// </summary>
        public void getOTPPledgeConfitmatonAsync(int tnAngleselection, string tcCashsettlementfilter, string tcFosettlementfilter, System.DateTime tdTransactiondate, string Option, int tnZeroBrokerage, System.DateTime DtStartDate, System.DateTime DtEndDate, bool tlIgnoreDate, int tcselection, int tnIgnoreLMS, int tnIgnoreNRI, int tnIgnoreSEBIMTF, object userState) {
            if ((this.onBegingetOTPPledgeConfitmatonDelegate == null)) {
                this.onBegingetOTPPledgeConfitmatonDelegate = new BeginOperationDelegate(this.OnBegingetOTPPledgeConfitmaton);
            }
            if ((this.onEndgetOTPPledgeConfitmatonDelegate == null)) {
                this.onEndgetOTPPledgeConfitmatonDelegate = new EndOperationDelegate(this.OnEndgetOTPPledgeConfitmaton);
            }
            if ((this.ongetOTPPledgeConfitmatonCompletedDelegate == null)) {
                this.ongetOTPPledgeConfitmatonCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetOTPPledgeConfitmatonCompleted);
            }
            // The order of these 13 values must match the reads in OnBegingetOTPPledgeConfitmaton.
            base.InvokeAsync(this.onBegingetOTPPledgeConfitmatonDelegate, new object[] {
                        tnAngleselection,
                        tcCashsettlementfilter,
                        tcFosettlementfilter,
                        tdTransactiondate,
                        Option,
                        tnZeroBrokerage,
                        DtStartDate,
                        DtEndDate,
                        tlIgnoreDate,
                        tcselection,
                        tnIgnoreLMS,
                        tnIgnoreNRI,
                        tnIgnoreSEBIMTF}, this.onEndgetOTPPledgeConfitmatonDelegate, this.ongetOTPPledgeConfitmatonCompletedDelegate, userState);
        }
    }
}
