/*
 * Exposes service operations that return Model.clsZipFile objects, a report name string and
 * transaction data, each in three forms: a blocking call, a Begin/End pair and an event-based
 * XxxAsync call. The blocking and Begin/End methods forward straight to base.Channel. For the
 * event-based form, XxxAsync packs its arguments into an object[] and hands three delegates to
 * ClientBase.InvokeAsync. The OnBeginXxx delegate unpacks the array by index and calls BeginXxx,
 * OnEndXxx calls EndXxx and boxes the outputs into an object[], and OnXxxCompleted raises the
 * XxxCompleted event. The three delegates for each operation are cached in instance fields on
 * first use. The position of each argument in the packed array must match the index its OnBegin
 * helper reads.
 */
namespace FenraTo.QueryDataProxy {
    
    
    public partial class QueryDataServiceClient : System.ServiceModel.ClientBase<QueryDataService>, QueryDataService {
        
        /// <summary>
        /// Begin delegate that InvokeAsync calls with the array built in getUltimateDosFileAsync.
        /// It rebuilds the typed arguments and starts the channel call.
        /// </summary>
        private System.IAsyncResult OnBegingetUltimateDosFile(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Index 0 holds the client code. A null element casts to a null string without error,
            // so a missing code is passed on to the service as null.
            string ClientCode = ((string)(inValues[0]));
            // Index 1 holds the criteria object. A reference-type cast fails only when the element
            // is some other type, not when it is null.
            Model.UltimateStatusDeliveryCriteria objUltimateStatusDeliveryCriteria = ((Model.UltimateStatusDeliveryCriteria)(inValues[1]));
            // The callback and asyncState supplied by InvokeAsync are passed through unchanged, so
            // the channel can signal InvokeAsync when the call finishes. InvokeAsync then runs the
            // end delegate.
            return this.BegingetUltimateDosFile(ClientCode, objUltimateStatusDeliveryCriteria, callback, asyncState);
        }
        
        /// <summary>
        /// End delegate: completes the channel call and boxes its return value into a one-element
        /// array. InvokeAsync hands that array on as the Results of the completion arguments. If
        /// EndgetUltimateDosFile throws, the exception becomes their Error instead.
        /// </summary>
        private object[] OnEndgetUltimateDosFile(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetUltimateDosFile(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Completion callback that InvokeAsync posts through the AsyncOperation it created when
        /// the call started. The event is raised on the SynchronizationContext that was current
        /// then, such as a UI thread, rather than on the I/O thread.
        /// </summary>
        private void OngetUltimateDosFileCompleted(object state) {
            // With no subscriber, the finished result and any error are dropped silently. Nothing
            // else observes the outcome of the event-based call.
            if ((this.getUltimateDosFileCompleted != null)) {
                // The state object is always the InvokeAsyncCompletedEventArgs that InvokeAsync
                // builds, so the cast holds for calls started through getUltimateDosFileAsync.
                System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs)(state));
                // Results, Error, Cancelled and UserState are copied unchanged into the
                // operation-specific event arguments. Results is the array returned by
                // OnEndgetUltimateDosFile.
                this.getUltimateDosFileCompleted(this, new getUltimateDosFileCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Convenience overload that passes a null userState. Callers running several overlapping
        /// calls should use the other overload so each completion can be matched to its request.
        /// </summary>
        public void getUltimateDosFileAsync(string ClientCode, Model.UltimateStatusDeliveryCriteria objUltimateStatusDeliveryCriteria) {
            this.getUltimateDosFileAsync(ClientCode, objUltimateStatusDeliveryCriteria, null);
        }
        
        /// <summary>
        /// The event-based entry point returns at once. The reply arrives later through the
        /// getUltimateDosFileCompleted event.
        /// </summary>
        public void getUltimateDosFileAsync(string ClientCode, Model.UltimateStatusDeliveryCriteria objUltimateStatusDeliveryCriteria, object userState) {
            // Each delegate is created only on the first call and kept in a field, so later calls
            // on the same client reuse the same three instances.
            if ((this.onBegingetUltimateDosFileDelegate == null)) {
                this.onBegingetUltimateDosFileDelegate = new System.ServiceModel.ClientBase<QueryDataService>.BeginOperationDelegate(this.OnBegingetUltimateDosFile);
            }
            if ((this.onEndgetUltimateDosFileDelegate == null)) {
                this.onEndgetUltimateDosFileDelegate = new System.ServiceModel.ClientBase<QueryDataService>.EndOperationDelegate(this.OnEndgetUltimateDosFile);
            }
            if ((this.ongetUltimateDosFileCompletedDelegate == null)) {
                this.ongetUltimateDosFileCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetUltimateDosFileCompleted);
            }
            // The order of this array defines the indexes read in OnBegingetUltimateDosFile:
            // ClientCode at 0 and the criteria at 1. Reordering one side without the other breaks
            // the casts.
            this.InvokeAsync(this.onBegingetUltimateDosFileDelegate, new object[] {
                        ClientCode,
                        objUltimateStatusDeliveryCriteria}, this.onEndgetUltimateDosFileDelegate, this.ongetUltimateDosFileCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call: waits for the reply on the calling thread. Faults and communication
        /// errors from the channel surface here as exceptions.
        /// </summary>
        public Model.clsZipFile GetUltimateReportAllClient(Model.UltimateStatusDeliveryCriteria objUltimateStatus) {
            return base.Channel.GetUltimateReportAllClient(objUltimateStatus);
        }
        
        /// <summary>
        /// EditorBrowsable Advanced hides the method from default IntelliSense listings only. It
        /// stays public and is the Begin half used by OnBeginGetUltimateReportAllClient.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetUltimateReportAllClient(Model.UltimateStatusDeliveryCriteria objUltimateStatus, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetUltimateReportAllClient(objUltimateStatus, callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the IAsyncResult returned by the matching Begin call. It yields the reply,
        /// or rethrows whatever made the call fail.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndGetUltimateReportAllClient(System.IAsyncResult result) {
            return base.Channel.EndGetUltimateReportAllClient(result);
        }
        
        /// <summary>
        /// Only the criteria object is carried through the array, at index 0.
        /// </summary>
        private System.IAsyncResult OnBeginGetUltimateReportAllClient(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Model.UltimateStatusDeliveryCriteria objUltimateStatus = ((Model.UltimateStatusDeliveryCriteria)(inValues[0]));
            return this.BeginGetUltimateReportAllClient(objUltimateStatus, callback, asyncState);
        }
        
        /// <summary>
        /// Single-result end delegate, so Results[0] holds the zip object, or null if the service
        /// returned none.
        /// </summary>
        private object[] OnEndGetUltimateReportAllClient(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndGetUltimateReportAllClient(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetUltimateReportAllClientCompleted with the copied completion data. It has no
        /// effect when no handler is attached.
        /// </summary>
        private void OnGetUltimateReportAllClientCompleted(object state) {
            if ((this.GetUltimateReportAllClientCompleted != null)) {
                System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetUltimateReportAllClientCompleted(this, new GetUltimateReportAllClientCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Starts the call with a null userState, so completion arguments for overlapping calls
        /// cannot be told apart by state.
        /// </summary>
        public void GetUltimateReportAllClientAsync(Model.UltimateStatusDeliveryCriteria objUltimateStatus) {
            this.GetUltimateReportAllClientAsync(objUltimateStatus, null);
        }
        
        /// <summary>
        /// Caches the begin, end and completion delegates on first use, then starts the call
        /// through InvokeAsync.
        /// </summary>
        public void GetUltimateReportAllClientAsync(Model.UltimateStatusDeliveryCriteria objUltimateStatus, object userState) {
            if ((this.onBeginGetUltimateReportAllClientDelegate == null)) {
                this.onBeginGetUltimateReportAllClientDelegate = new System.ServiceModel.ClientBase<QueryDataService>.BeginOperationDelegate(this.OnBeginGetUltimateReportAllClient);
            }
            if ((this.onEndGetUltimateReportAllClientDelegate == null)) {
                this.onEndGetUltimateReportAllClientDelegate = new System.ServiceModel.ClientBase<QueryDataService>.EndOperationDelegate(this.OnEndGetUltimateReportAllClient);
            }
            if ((this.onGetUltimateReportAllClientCompletedDelegate == null)) {
                this.onGetUltimateReportAllClientCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUltimateReportAllClientCompleted);
            }
            // A one-element argument array whose single entry must match index 0 in
            // OnBeginGetUltimateReportAllClient.
            this.InvokeAsync(this.onBeginGetUltimateReportAllClientDelegate, new object[] {
                        objUltimateStatus}, this.onEndGetUltimateReportAllClientDelegate, this.onGetUltimateReportAllClientCompletedDelegate, userState);
        }
        
        /// <summary>
        /// The call returns two outputs: the zip object as its return value and a file name string
        /// through the out parameter. Only the transaction date is sent.
        /// </summary>
        public Model.clsZipFile getStockLimitDetails(out string tcXmlFileName, System.DateTime tdTransactionDate) {
            return base.Channel.getStockLimitDetails(out tcXmlFileName, tdTransactionDate);
        }
        
        /// <summary>
        /// The Begin half takes only the input date. The out file name exists only once the End
        /// half completes.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetStockLimitDetails(System.DateTime tdTransactionDate, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetStockLimitDetails(tdTransactionDate, callback, asyncState);
        }
        
        /// <summary>
        /// Both outputs are produced here: tcXmlFileName through out and the zip object as the
        /// return value. Both come from the same completed call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetStockLimitDetails(out string tcXmlFileName, System.IAsyncResult result) {
            return base.Channel.EndgetStockLimitDetails(out tcXmlFileName, result);
        }
        
        /// <summary>
        /// The DateTime at index 0 is unboxed. A null or non-DateTime element throws here, before
        /// any request is sent.
        /// </summary>
        private System.IAsyncResult OnBegingetStockLimitDetails(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.DateTime tdTransactionDate = ((System.DateTime)(inValues[0]));
            return this.BegingetStockLimitDetails(tdTransactionDate, callback, asyncState);
        }
        
        /// <summary>
        /// Unlike the single-result operations, this end delegate returns two entries: the out file
        /// name at index 0 and the zip object at index 1. The completion arguments receive Results
        /// in that order, so anything reading them must use those positions.
        /// </summary>
        private object[] OnEndgetStockLimitDetails(System.IAsyncResult result) {
            // GetDefaultValueForInitialization<string>() yields default(string), which is null. It
            // only satisfies definite assignment before the out argument below overwrites it.
            string tcXmlFileName = this.GetDefaultValueForInitialization<string>();
            Model.clsZipFile retVal = this.EndgetStockLimitDetails(out tcXmlFileName, result);
            return new object[] {
                    tcXmlFileName,
                    retVal};
        }
        
        /// <summary>
        /// Raises getStockLimitDetailsCompleted. The two-entry Results array from
        /// OnEndgetStockLimitDetails is passed through as is.
        /// </summary>
        private void OngetStockLimitDetailsCompleted(object state) {
            if ((this.getStockLimitDetailsCompleted != null)) {
                System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.getStockLimitDetailsCompleted(this, new getStockLimitDetailsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload with a null userState for callers that do not need to correlate completions.
        /// </summary>
        public void getStockLimitDetailsAsync(System.DateTime tdTransactionDate) {
            this.getStockLimitDetailsAsync(tdTransactionDate, null);
        }
        
        /// <summary>
        /// Only the transaction date goes into the array. The out file name is not an input and has
        /// no slot here.
        /// </summary>
        public void getStockLimitDetailsAsync(System.DateTime tdTransactionDate, object userState) {
            if ((this.onBegingetStockLimitDetailsDelegate == null)) {
                this.onBegingetStockLimitDetailsDelegate = new System.ServiceModel.ClientBase<QueryDataService>.BeginOperationDelegate(this.OnBegingetStockLimitDetails);
            }
            if ((this.onEndgetStockLimitDetailsDelegate == null)) {
                this.onEndgetStockLimitDetailsDelegate = new System.ServiceModel.ClientBase<QueryDataService>.EndOperationDelegate(this.OnEndgetStockLimitDetails);
            }
            if ((this.ongetStockLimitDetailsCompletedDelegate == null)) {
                this.ongetStockLimitDetailsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetStockLimitDetailsCompleted);
            }
            // The single DateTime is boxed into index 0 and later unboxed by
            // OnBegingetStockLimitDetails.
            this.InvokeAsync(this.onBegingetStockLimitDetailsDelegate, new object[] {
                        tdTransactionDate}, this.onEndgetStockLimitDetailsDelegate, this.ongetStockLimitDetailsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call with six inputs, sent in this order: session id, angle selection, exchange
        /// code, book type code, settlement number and transaction date.
        /// </summary>
        public Model.clsZipFile getSettlementDetails(int tnDatasessionid, int tnAngleselection, string tcExchangecode, string tcBooktypecode, int tnSettlement, System.DateTime tdTransactiondate) {
            return base.Channel.getSettlementDetails(tnDatasessionid, tnAngleselection, tcExchangecode, tcBooktypecode, tnSettlement, tdTransactiondate);
        }
        
        /// <summary>
        /// The argument order matches the blocking method, with callback and asyncState appended at
        /// the end.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetSettlementDetails(int tnDatasessionid, int tnAngleselection, string tcExchangecode, string tcBooktypecode, int tnSettlement, System.DateTime tdTransactiondate, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetSettlementDetails(tnDatasessionid, tnAngleselection, tcExchangecode, tcBooktypecode, tnSettlement, tdTransactiondate, callback, asyncState);
        }
        
        /// <summary>
        /// Pairs with BegingetSettlementDetails and returns its zip object or rethrows its failure.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetSettlementDetails(System.IAsyncResult result) {
            return base.Channel.EndgetSettlementDetails(result);
        }
        
        /// <summary>
        /// Reads six values by position. The three int values and the DateTime are unboxed, so a
        /// null or wrongly typed element at index 0, 1, 4 or 5 throws at once, while the strings at
        /// 2 and 3 may be null.
        /// </summary>
        private System.IAsyncResult OnBegingetSettlementDetails(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int tnDatasessionid = ((int)(inValues[0]));
            int tnAngleselection = ((int)(inValues[1]));
            string tcExchangecode = ((string)(inValues[2]));
            string tcBooktypecode = ((string)(inValues[3]));
            int tnSettlement = ((int)(inValues[4]));
            System.DateTime tdTransactiondate = ((System.DateTime)(inValues[5]));
            // The unpacked values are forwarded in the same order they were read, ahead of the
            // InvokeAsync callback and state.
            return this.BegingetSettlementDetails(tnDatasessionid, tnAngleselection, tcExchangecode, tcBooktypecode, tnSettlement, tdTransactiondate, callback, asyncState);
        }
        
        /// <summary>
        /// Single-result end delegate; Results[0] is the zip object.
        /// </summary>
        private object[] OnEndgetSettlementDetails(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetSettlementDetails(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises getSettlementDetailsCompleted on the captured context when a handler is attached.
        /// </summary>
        private void OngetSettlementDetailsCompleted(object state) {
            if ((this.getSettlementDetailsCompleted != null)) {
                System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.getSettlementDetailsCompleted(this, new getSettlementDetailsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload that fills in a null userState and delegates to the full overload.
        /// </summary>
        public void getSettlementDetailsAsync(int tnDatasessionid, int tnAngleselection, string tcExchangecode, string tcBooktypecode, int tnSettlement, System.DateTime tdTransactiondate) {
            this.getSettlementDetailsAsync(tnDatasessionid, tnAngleselection, tcExchangecode, tcBooktypecode, tnSettlement, tdTransactiondate, null);
        }
        
        /// <summary>
        /// Caches the three settlement delegates on first use, then starts the call.
        /// </summary>
        public void getSettlementDetailsAsync(int tnDatasessionid, int tnAngleselection, string tcExchangecode, string tcBooktypecode, int tnSettlement, System.DateTime tdTransactiondate, object userState) {
            if ((this.onBegingetSettlementDetailsDelegate == null)) {
                this.onBegingetSettlementDetailsDelegate = new System.ServiceModel.ClientBase<QueryDataService>.BeginOperationDelegate(this.OnBegingetSettlementDetails);
            }
            if ((this.onEndgetSettlementDetailsDelegate == null)) {
                this.onEndgetSettlementDetailsDelegate = new System.ServiceModel.ClientBase<QueryDataService>.EndOperationDelegate(this.OnEndgetSettlementDetails);
            }
            if ((this.ongetSettlementDetailsCompletedDelegate == null)) {
                this.ongetSettlementDetailsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetSettlementDetailsCompleted);
            }
            // This order must match the indexes in OnBegingetSettlementDetails. Here
            // tnDatasessionid comes before tnAngleselection, the reverse of getShortageDelivery,
            // so the two arrays must not be copied from each other.
            this.InvokeAsync(this.onBegingetSettlementDetailsDelegate, new object[] {
                        tnDatasessionid,
                        tnAngleselection,
                        tcExchangecode,
                        tcBooktypecode,
                        tnSettlement,
                        tdTransactiondate}, this.onEndgetSettlementDetailsDelegate, this.ongetSettlementDetailsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call with sixteen inputs: angle selection first, then session id, several
        /// filter and code strings, a start settlement number, two DateTime values and the int
        /// tnIncludemarginqty.
        /// </summary>
        public Model.clsZipFile getShortageDelivery(int tnAngleselection, int tnDatasessionid, string tcBackEnd, string tcMainstring, string tcSubstring, string tcExchangecode, string tcBooktypecode, int tnStartsettlement, string tcNodelfilter, string tcPhysicalfilter, string tcDematfilter, string tcSettlementfilter, string tcProductfilter, System.DateTime tdTransferdate, System.DateTime tdPayoutdate, int tnIncludemarginqty) {
            return base.Channel.getShortageDelivery(tnAngleselection, tnDatasessionid, tcBackEnd, tcMainstring, tcSubstring, tcExchangecode, tcBooktypecode, tnStartsettlement, tcNodelfilter, tcPhysicalfilter, tcDematfilter, tcSettlementfilter, tcProductfilter, tdTransferdate, tdPayoutdate, tnIncludemarginqty);
        }
        
        /// <summary>
        /// Same sixteen inputs as the blocking call, followed by the callback and state that
        /// InvokeAsync supplies.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetShortageDelivery(int tnAngleselection, int tnDatasessionid, string tcBackEnd, string tcMainstring, string tcSubstring, string tcExchangecode, string tcBooktypecode, int tnStartsettlement, string tcNodelfilter, string tcPhysicalfilter, string tcDematfilter, string tcSettlementfilter, string tcProductfilter, System.DateTime tdTransferdate, System.DateTime tdPayoutdate, int tnIncludemarginqty, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetShortageDelivery(tnAngleselection, tnDatasessionid, tcBackEnd, tcMainstring, tcSubstring, tcExchangecode, tcBooktypecode, tnStartsettlement, tcNodelfilter, tcPhysicalfilter, tcDematfilter, tcSettlementfilter, tcProductfilter, tdTransferdate, tdPayoutdate, tnIncludemarginqty, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the shortage delivery call started by BegingetShortageDelivery.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetShortageDelivery(System.IAsyncResult result) {
            return base.Channel.EndgetShortageDelivery(result);
        }
        
        /// <summary>
        /// Sixteen positional reads. For a call with tnAngleselection = 1 and tnDatasessionid = 5,
        /// the array holds 1 at index 0 and 5 at index 1, and these lines read them back in that
        /// order. Shifting one element moves every later read onto the wrong value or makes an int
        /// or DateTime unbox throw.
        /// </summary>
        private System.IAsyncResult OnBegingetShortageDelivery(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int tnAngleselection = ((int)(inValues[0]));
            int tnDatasessionid = ((int)(inValues[1]));
            string tcBackEnd = ((string)(inValues[2]));
            string tcMainstring = ((string)(inValues[3]));
            string tcSubstring = ((string)(inValues[4]));
            string tcExchangecode = ((string)(inValues[5]));
            string tcBooktypecode = ((string)(inValues[6]));
            int tnStartsettlement = ((int)(inValues[7]));
            string tcNodelfilter = ((string)(inValues[8]));
            string tcPhysicalfilter = ((string)(inValues[9]));
            string tcDematfilter = ((string)(inValues[10]));
            string tcSettlementfilter = ((string)(inValues[11]));
            string tcProductfilter = ((string)(inValues[12]));
            // Indexes 13 and 14 are both DateTime, so swapping the transfer and payout dates in
            // the packing array would not throw and would go unnoticed here.
            System.DateTime tdTransferdate = ((System.DateTime)(inValues[13]));
            System.DateTime tdPayoutdate = ((System.DateTime)(inValues[14]));
            // The last element, index 15, is unboxed as int.
            int tnIncludemarginqty = ((int)(inValues[15]));
            return this.BegingetShortageDelivery(tnAngleselection, tnDatasessionid, tcBackEnd, tcMainstring, tcSubstring, tcExchangecode, tcBooktypecode, tnStartsettlement, tcNodelfilter, tcPhysicalfilter, tcDematfilter, tcSettlementfilter, tcProductfilter, tdTransferdate, tdPayoutdate, tnIncludemarginqty, callback, asyncState);
        }
        
        /// <summary>
        /// Boxes the single zip result for the completion arguments.
        /// </summary>
        private object[] OnEndgetShortageDelivery(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetShortageDelivery(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises getShortageDeliveryCompleted with the copied results, error, cancellation flag
        /// and user state.
        /// </summary>
        private void OngetShortageDeliveryCompleted(object state) {
            if ((this.getShortageDeliveryCompleted != null)) {
                System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.getShortageDeliveryCompleted(this, new getShortageDeliveryCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload with a null userState that forwards all sixteen inputs unchanged.
        /// </summary>
        public void getShortageDeliveryAsync(int tnAngleselection, int tnDatasessionid, string tcBackEnd, string tcMainstring, string tcSubstring, string tcExchangecode, string tcBooktypecode, int tnStartsettlement, string tcNodelfilter, string tcPhysicalfilter, string tcDematfilter, string tcSettlementfilter, string tcProductfilter, System.DateTime tdTransferdate, System.DateTime tdPayoutdate, int tnIncludemarginqty) {
            this.getShortageDeliveryAsync(tnAngleselection, tnDatasessionid, tcBackEnd, tcMainstring, tcSubstring, tcExchangecode, tcBooktypecode, tnStartsettlement, tcNodelfilter, tcPhysicalfilter, tcDematfilter, tcSettlementfilter, tcProductfilter, tdTransferdate, tdPayoutdate, tnIncludemarginqty, null);
        }
        
        /// <summary>
        /// Caches the shortage delivery delegates on first use, then starts the call.
        /// </summary>
        public void getShortageDeliveryAsync(int tnAngleselection, int tnDatasessionid, string tcBackEnd, string tcMainstring, string tcSubstring, string tcExchangecode, string tcBooktypecode, int tnStartsettlement, string tcNodelfilter, string tcPhysicalfilter, string tcDematfilter, string tcSettlementfilter, string tcProductfilter, System.DateTime tdTransferdate, System.DateTime tdPayoutdate, int tnIncludemarginqty, object userState) {
            if ((this.onBegingetShortageDeliveryDelegate == null)) {
                this.onBegingetShortageDeliveryDelegate = new System.ServiceModel.ClientBase<QueryDataService>.BeginOperationDelegate(this.OnBegingetShortageDelivery);
            }
            if ((this.onEndgetShortageDeliveryDelegate == null)) {
                this.onEndgetShortageDeliveryDelegate = new System.ServiceModel.ClientBase<QueryDataService>.EndOperationDelegate(this.OnEndgetShortageDelivery);
            }
            if ((this.ongetShortageDeliveryCompletedDelegate == null)) {
                this.ongetShortageDeliveryCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetShortageDeliveryCompleted);
            }
            // Packing order that OnBegingetShortageDelivery reads back from index 0 to 15. Any
            // added or removed parameter must be changed in both places at the same position.
            this.InvokeAsync(this.onBegingetShortageDeliveryDelegate, new object[] {
                        tnAngleselection,
                        tnDatasessionid,
                        tcBackEnd,
                        tcMainstring,
                        tcSubstring,
                        tcExchangecode,
                        tcBooktypecode,
                        tnStartsettlement,
                        tcNodelfilter,
                        tcPhysicalfilter,
                        tcDematfilter,
                        tcSettlementfilter,
                        tcProductfilter,
                        tdTransferdate,
                        tdPayoutdate,
                        tnIncludemarginqty}, this.onEndgetShortageDeliveryDelegate, this.ongetShortageDeliveryCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends the whole entity object as its only input and returns a zip object.
        /// </summary>
        public Model.clsZipFile getShortDeliveryDosFile(Model.ShortageDeliveryEntity objShortageDeliveryEntity) {
            return base.Channel.getShortDeliveryDosFile(objShortageDeliveryEntity);
        }
        
        /// <summary>
        /// The entity is passed through to the channel's Begin call together with the InvokeAsync
        /// callback and state.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetShortDeliveryDosFile(Model.ShortageDeliveryEntity objShortageDeliveryEntity, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetShortDeliveryDosFile(objShortageDeliveryEntity, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetShortDeliveryDosFile(System.IAsyncResult result) {
            return base.Channel.EndgetShortDeliveryDosFile(result);
        }
        
        /// <summary>
        /// The entity is read from index 0. A null element stays null and is forwarded as is.
        /// </summary>
        private System.IAsyncResult OnBegingetShortDeliveryDosFile(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Model.ShortageDeliveryEntity objShortageDeliveryEntity = ((Model.ShortageDeliveryEntity)(inValues[0]));
            return this.BegingetShortDeliveryDosFile(objShortageDeliveryEntity, callback, asyncState);
        }
        
        /// <summary>
        /// Single-result end delegate for the short delivery file call.
        /// </summary>
        private object[] OnEndgetShortDeliveryDosFile(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetShortDeliveryDosFile(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises getShortDeliveryDosFileCompleted when a handler is attached. Otherwise the result
        /// is discarded.
        /// </summary>
        private void OngetShortDeliveryDosFileCompleted(object state) {
            if ((this.getShortDeliveryDosFileCompleted != null)) {
                System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.getShortDeliveryDosFileCompleted(this, new getShortDeliveryDosFileCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload with a null userState.
        /// </summary>
        public void getShortDeliveryDosFileAsync(Model.ShortageDeliveryEntity objShortageDeliveryEntity) {
            this.getShortDeliveryDosFileAsync(objShortageDeliveryEntity, null);
        }
        
        /// <summary>
        /// Caches this operation's delegates on first use, then starts the call.
        /// </summary>
        public void getShortDeliveryDosFileAsync(Model.ShortageDeliveryEntity objShortageDeliveryEntity, object userState) {
            if ((this.onBegingetShortDeliveryDosFileDelegate == null)) {
                this.onBegingetShortDeliveryDosFileDelegate = new System.ServiceModel.ClientBase<QueryDataService>.BeginOperationDelegate(this.OnBegingetShortDeliveryDosFile);
            }
            if ((this.onEndgetShortDeliveryDosFileDelegate == null)) {
                this.onEndgetShortDeliveryDosFileDelegate = new System.ServiceModel.ClientBase<QueryDataService>.EndOperationDelegate(this.OnEndgetShortDeliveryDosFile);
            }
            if ((this.ongetShortDeliveryDosFileCompletedDelegate == null)) {
                this.ongetShortDeliveryDosFileCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetShortDeliveryDosFileCompleted);
            }
            // The one-element array must line up with index 0 in OnBegingetShortDeliveryDosFile.
            this.InvokeAsync(this.onBegingetShortDeliveryDosFileDelegate, new object[] {
                        objShortageDeliveryEntity}, this.onEndgetShortDeliveryDosFileDelegate, this.ongetShortDeliveryDosFileCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Takes the same entity type as getShortDeliveryDosFile but returns a string rather than a
        /// zip object.
        /// </summary>
        public string GetShortageReportName(Model.ShortageDeliveryEntity objShortageDeliveryEntity) {
            return base.Channel.GetShortageReportName(objShortageDeliveryEntity);
        }
        
        /// <summary>
        /// Begin half of the report name call. It forwards the entity and the InvokeAsync callback
        /// and state.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetShortageReportName(Model.ShortageDeliveryEntity objShortageDeliveryEntity, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetShortageReportName(objShortageDeliveryEntity, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndGetShortageReportName(System.IAsyncResult result) {
            return base.Channel.EndGetShortageReportName(result);
        }
        
        /// <summary>
        /// Reads the entity from index 0 and starts the channel call.
        /// </summary>
        private System.IAsyncResult OnBeginGetShortageReportName(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Model.ShortageDeliveryEntity objShortageDeliveryEntity = ((Model.ShortageDeliveryEntity)(inValues[0]));
            return this.BeginGetShortageReportName(objShortageDeliveryEntity, callback, asyncState);
        }
        
        /// <summary>
        /// The string reply is boxed as Results[0]. A null reply from the service stays null there.
        /// </summary>
        private object[] OnEndGetShortageReportName(System.IAsyncResult result) {
            string retVal = this.EndGetShortageReportName(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetShortageReportNameCompleted with the copied completion data.
        /// </summary>
        private void OnGetShortageReportNameCompleted(object state) {
            if ((this.GetShortageReportNameCompleted != null)) {
                System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetShortageReportNameCompleted(this, new GetShortageReportNameCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload with a null userState.
        /// </summary>
        public void GetShortageReportNameAsync(Model.ShortageDeliveryEntity objShortageDeliveryEntity) {
            this.GetShortageReportNameAsync(objShortageDeliveryEntity, null);
        }
        
        /// <summary>
        /// Caches the report name delegates on first use, then starts the call.
        /// </summary>
        public void GetShortageReportNameAsync(Model.ShortageDeliveryEntity objShortageDeliveryEntity, object userState) {
            if ((this.onBeginGetShortageReportNameDelegate == null)) {
                this.onBeginGetShortageReportNameDelegate = new System.ServiceModel.ClientBase<QueryDataService>.BeginOperationDelegate(this.OnBeginGetShortageReportName);
            }
            if ((this.onEndGetShortageReportNameDelegate == null)) {
                this.onEndGetShortageReportNameDelegate = new System.ServiceModel.ClientBase<QueryDataService>.EndOperationDelegate(this.OnEndGetShortageReportName);
            }
            if ((this.onGetShortageReportNameCompletedDelegate == null)) {
                this.onGetShortageReportNameCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetShortageReportNameCompleted);
            }
            // A single entity at index 0, matching OnBeginGetShortageReportName.
            this.InvokeAsync(this.onBeginGetShortageReportNameDelegate, new object[] {
                        objShortageDeliveryEntity}, this.onEndGetShortageReportNameDelegate, this.onGetShortageReportNameCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call with fifteen inputs: int tnAngleselection, eight filter and type strings,
        /// int tnStockExchangeCode, four client code and name range strings, and the bool
        /// tlBrowseData last.
        /// </summary>
        public Model.clsZipFile getTransactions(int tnAngleselection, string tcClientfilter, string tcScripfilter, string tcCashhavingfilter, string tcFohavingfilter, string tcCashTransactiontype, string tcFoTransactiontype, string tcCashsettlementfilter, string tcFosettlementfilter, int tnStockExchangeCode, string tcStartclientcode, string tcEndclientcode, string tcStartclientname, string tcEndclientname, bool tlBrowseData) {
            return base.Channel.getTransactions(tnAngleselection, tcClientfilter, tcScripfilter, tcCashhavingfilter, tcFohavingfilter, tcCashTransactiontype, tcFoTransactiontype, tcCashsettlementfilter, tcFosettlementfilter, tnStockExchangeCode, tcStartclientcode, tcEndclientcode, tcStartclientname, tcEndclientname, tlBrowseData);
        }
        
        /// <summary>
        /// Begin half with the same fifteen inputs, then the callback and state.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetTransactions(int tnAngleselection, string tcClientfilter, string tcScripfilter, string tcCashhavingfilter, string tcFohavingfilter, string tcCashTransactiontype, string tcFoTransactiontype, string tcCashsettlementfilter, string tcFosettlementfilter, int tnStockExchangeCode, string tcStartclientcode, string tcEndclientcode, string tcStartclientname, string tcEndclientname, bool tlBrowseData, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetTransactions(tnAngleselection, tcClientfilter, tcScripfilter, tcCashhavingfilter, tcFohavingfilter, tcCashTransactiontype, tcFoTransactiontype, tcCashsettlementfilter, tcFosettlementfilter, tnStockExchangeCode, tcStartclientcode, tcEndclientcode, tcStartclientname, tcEndclientname, tlBrowseData, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetTransactions(System.IAsyncResult result) {
            return base.Channel.EndgetTransactions(result);
        }
        
        /// <summary>
        /// Fifteen positional reads. Index 0 and index 9 are unboxed as int and index 14 as bool,
        /// so a null or wrongly typed element at those positions throws here.
        /// </summary>
        private System.IAsyncResult OnBegingetTransactions(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int tnAngleselection = ((int)(inValues[0]));
            string tcClientfilter = ((string)(inValues[1]));
            string tcScripfilter = ((string)(inValues[2]));
            string tcCashhavingfilter = ((string)(inValues[3]));
            string tcFohavingfilter = ((string)(inValues[4]));
            string tcCashTransactiontype = ((string)(inValues[5]));
            string tcFoTransactiontype = ((string)(inValues[6]));
            string tcCashsettlementfilter = ((string)(inValues[7]));
            string tcFosettlementfilter = ((string)(inValues[8]));
            int tnStockExchangeCode = ((int)(inValues[9]));
            // Indexes 10 to 13 are four consecutive strings, so mixing up the start and end client
            // codes or names in the packing array would not throw.
            string tcStartclientcode = ((string)(inValues[10]));
            string tcEndclientcode = ((string)(inValues[11]));
            string tcStartclientname = ((string)(inValues[12]));
            string tcEndclientname = ((string)(inValues[13]));
            bool tlBrowseData = ((bool)(inValues[14]));
            return this.BegingetTransactions(tnAngleselection, tcClientfilter, tcScripfilter, tcCashhavingfilter, tcFohavingfilter, tcCashTransactiontype, tcFoTransactiontype, tcCashsettlementfilter, tcFosettlementfilter, tnStockExchangeCode, tcStartclientcode, tcEndclientcode, tcStartclientname, tcEndclientname, tlBrowseData, callback, asyncState);
        }
        
        /// <summary>
        /// Boxes the single zip result for the completion arguments.
        /// </summary>
        private object[] OnEndgetTransactions(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetTransactions(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises getTransactionsCompleted on the captured context when a handler is attached.
        /// </summary>
        private void OngetTransactionsCompleted(object state) {
            if ((this.getTransactionsCompleted != null)) {
                System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.getTransactionsCompleted(this, new getTransactionsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload with a null userState that forwards all fifteen inputs.
        /// </summary>
        public void getTransactionsAsync(int tnAngleselection, string tcClientfilter, string tcScripfilter, string tcCashhavingfilter, string tcFohavingfilter, string tcCashTransactiontype, string tcFoTransactiontype, string tcCashsettlementfilter, string tcFosettlementfilter, int tnStockExchangeCode, string tcStartclientcode, string tcEndclientcode, string tcStartclientname, string tcEndclientname, bool tlBrowseData) {
            this.getTransactionsAsync(tnAngleselection, tcClientfilter, tcScripfilter, tcCashhavingfilter, tcFohavingfilter, tcCashTransactiontype, tcFoTransactiontype, tcCashsettlementfilter, tcFosettlementfilter, tnStockExchangeCode, tcStartclientcode, tcEndclientcode, tcStartclientname, tcEndclientname, tlBrowseData, null);
        }
        
        /// <summary>
        /// Caches the transactions delegates on first use, then starts the call.
        /// </summary>
        public void getTransactionsAsync(int tnAngleselection, string tcClientfilter, string tcScripfilter, string tcCashhavingfilter, string tcFohavingfilter, string tcCashTransactiontype, string tcFoTransactiontype, string tcCashsettlementfilter, string tcFosettlementfilter, int tnStockExchangeCode, string tcStartclientcode, string tcEndclientcode, string tcStartclientname, string tcEndclientname, bool tlBrowseData, object userState) {
            if ((this.onBegingetTransactionsDelegate == null)) {
                this.onBegingetTransactionsDelegate = new System.ServiceModel.ClientBase<QueryDataService>.BeginOperationDelegate(this.OnBegingetTransactions);
            }
            if ((this.onEndgetTransactionsDelegate == null)) {
                this.onEndgetTransactionsDelegate = new System.ServiceModel.ClientBase<QueryDataService>.EndOperationDelegate(this.OnEndgetTransactions);
            }
            if ((this.ongetTransactionsCompletedDelegate == null)) {
                this.ongetTransactionsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetTransactionsCompleted);
            }
            // Packing order read back by OnBegingetTransactions from index 0 to 14. Both sides
            // must change together.
            this.InvokeAsync(this.onBegingetTransactionsDelegate, new object[] {
                        tnAngleselection,
                        tcClientfilter,
                        tcScripfilter,
                        tcCashhavingfilter,
                        tcFohavingfilter,
                        tcCashTransactiontype,
                        tcFoTransactiontype,
                        tcCashsettlementfilter,
                        tcFosettlementfilter,
                        tnStockExchangeCode,
                        tcStartclientcode,
                        tcEndclientcode,
                        tcStartclientname,
                        tcEndclientname,
                        tlBrowseData}, this.onEndgetTransactionsDelegate, this.ongetTransactionsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends a client code and a criteria object and returns a zip object. The parameter shape
        /// matches getUltimateDosFile, but the criteria type differs.
        /// </summary>
        public Model.clsZipFile getTransactionDosFile(string ClientCode, Model.NotionalPrfLossFilterCriteria objNotionalPrfLossFilterCriteria) {
            return base.Channel.getTransactionDosFile(ClientCode, objNotionalPrfLossFilterCriteria);
        }
        
        /// <summary>
        /// Begin half: forwards both inputs and the callback and state to the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetTransactionDosFile(string ClientCode, Model.NotionalPrfLossFilterCriteria objNotionalPrfLossFilterCriteria, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetTransactionDosFile(ClientCode, objNotionalPrfLossFilterCriteria, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the call started by BegingetTransactionDosFile.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetTransactionDosFile(System.IAsyncResult result) {
            return base.Channel.EndgetTransactionDosFile(result);
        }
        
        /// <summary>
        /// Reads the client code from index 0 and the criteria object from index 1. Both are
        /// reference casts, so null elements pass through to the Begin call.
        /// </summary>
        private System.IAsyncResult OnBegingetTransactionDosFile(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string ClientCode = ((string)(inValues[0]));
            Model.NotionalPrfLossFilterCriteria objNotionalPrfLossFilterCriteria = ((Model.NotionalPrfLossFilterCriteria)(inValues[1]));
            return this.BegingetTransactionDosFile(ClientCode, objNotionalPrfLossFilterCriteria, callback, asyncState);
        }
    }
}
