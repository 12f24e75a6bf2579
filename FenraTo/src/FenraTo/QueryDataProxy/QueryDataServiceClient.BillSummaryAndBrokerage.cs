/*
 * Client-side proxy members that forward report and email requests to a remote service through the
 * channel held by ClientBase, returning most results as a Model.clsZipFile. Operations are exposed
 * three ways: a blocking call on base.Channel, a Begin/End pair over the channel's IAsyncResult
 * pattern, and an event-based XxxAsync method. The event-based path packs the arguments into an
 * object array and hands it to ClientBase.InvokeAsync with three lazily created delegates; the
 * OnBegin helper unpacks that array by position before calling Begin. When the End helper
 * finishes, its one-element result array travels inside InvokeAsyncCompletedEventArgs to the
 * OnCompleted helper, which raises the matching Completed event with typed args. The delegate
 * fields are kept per operation on this client instance, so each is built once and reused by later
 * calls.
 */
namespace FenraTo.QueryDataProxy
{
    using System;
    using System.ServiceModel;
    
    
    public partial class QueryDataServiceClient : System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>, FenraTo.QueryDataProxy.QueryDataService {
        
        /// <summary>
        /// Starts the email operation without blocking the caller. The outcome is reported only
        /// through OnSendEmailCompleted, and userState comes back in the completion args so that
        /// several outstanding sends can be told apart.
        /// </summary>
        public void SendEmailAsync(Model.EmailParameter _EmailParam, object userState) {
            // Each delegate is created only while its field is still null, so repeated calls reuse
            // one instance rather than allocating new delegates per request.
            if ((this.onBeginSendEmailDelegate == null)) {
                this.onBeginSendEmailDelegate = new BeginOperationDelegate(this.OnBeginSendEmail);
            }
            if ((this.onEndSendEmailDelegate == null)) {
                this.onEndSendEmailDelegate = new EndOperationDelegate(this.OnEndSendEmail);
            }
            if ((this.onSendEmailCompletedDelegate == null)) {
                this.onSendEmailCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSendEmailCompleted);
            }
            // InvokeAsync runs the begin delegate with the packed argument array, runs the end
            // delegate when the channel completes, and then posts the completion callback through
            // the synchronization context captured at this call. A caller on a UI thread therefore
            // receives its handler on that same thread.
            base.InvokeAsync(this.onBeginSendEmailDelegate, new object[] {
                        _EmailParam}, this.onEndSendEmailDelegate, this.onSendEmailCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call: the calling thread waits until the service returns the report name, and
        /// any fault or communication exception from the channel propagates straight to the caller.
        /// </summary>
        public string GetNotionalReportName(Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss) {
            return base.Channel.GetNotionalReportName(objNotionalProfitLoss);
        }
        
        /// <summary>
        /// EditorBrowsable Advanced only hides this Begin/End pair from default IntelliSense
        /// listings; the methods stay public and callable.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetNotionalReportName(Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss, System.AsyncCallback callback, object asyncState) {
            // Returns the channel's IAsyncResult at once. The callback fires when the reply
            // arrives, and that same result must then be passed to EndGetNotionalReportName to
            // obtain the string.
            return base.Channel.BeginGetNotionalReportName(objNotionalProfitLoss, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndGetNotionalReportName(System.IAsyncResult result) {
            // Ending the call rethrows any failure from the operation. On the event-based path
            // InvokeAsync catches that exception and delivers it as e.Error instead of throwing.
            return base.Channel.EndGetNotionalReportName(result);
        }
        
        /// <summary>
        /// Adapter with the BeginOperationDelegate shape; the single filter object is read from
        /// inValues[0] because GetNotionalReportNameAsync packs it there.
        /// </summary>
        private System.IAsyncResult OnBeginGetNotionalReportName(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The cast is to a reference type, so a null filter passes through this line and is
            // sent on as null.
            Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss = ((Model.NotionalPrfLossFilterCriteria)(inValues[0]));
            return this.BeginGetNotionalReportName(objNotionalProfitLoss, callback, asyncState);
        }
        
        /// <summary>
        /// The string is wrapped in a one-element array because EndOperationDelegate must return
        /// object[]; InvokeAsync stores that array as the Results of the completion args.
        /// </summary>
        private object[] OnEndGetNotionalReportName(System.IAsyncResult result) {
            string retVal = this.EndGetNotionalReportName(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs as the posted completion callback. If nothing is subscribed, the result, including
        /// any error, is dropped without notice.
        /// </summary>
        private void OnGetNotionalReportNameCompleted(object state) {
            if ((this.GetNotionalReportNameCompleted != null)) {
                // ClientBase supplies InvokeAsyncCompletedEventArgs as the state; its Results,
                // Error, Cancelled and UserState are handed to the typed args that subscribers
                // read.
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetNotionalReportNameCompleted(this, new GetNotionalReportNameCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Convenience overload with a null userState. Handlers then cannot tell overlapping
        /// requests apart, so it suits one outstanding call at a time.
        /// </summary>
        public void GetNotionalReportNameAsync(Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss) {
            this.GetNotionalReportNameAsync(objNotionalProfitLoss, null);
        }
        
        /// <summary>
        /// Event-based entry point: the caller subscribes to GetNotionalReportNameCompleted before
        /// calling and reads the string from the event args rather than from a return value.
        /// </summary>
        public void GetNotionalReportNameAsync(Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss, object userState) {
            if ((this.onBeginGetNotionalReportNameDelegate == null)) {
                this.onBeginGetNotionalReportNameDelegate = new BeginOperationDelegate(this.OnBeginGetNotionalReportName);
            }
            if ((this.onEndGetNotionalReportNameDelegate == null)) {
                this.onEndGetNotionalReportNameDelegate = new EndOperationDelegate(this.OnEndGetNotionalReportName);
            }
            if ((this.onGetNotionalReportNameCompletedDelegate == null)) {
                this.onGetNotionalReportNameCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetNotionalReportNameCompleted);
            }
            // The order of this array must match the index reads in OnBeginGetNotionalReportName;
            // here it holds only the filter at index 0.
            base.InvokeAsync(this.onBeginGetNotionalReportNameDelegate, new object[] {
                        objNotionalProfitLoss}, this.onEndGetNotionalReportNameDelegate, this.onGetNotionalReportNameCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Forwards all ten parameters unchanged and in order. Nothing is validated or defaulted on
        /// the client, so a DateTime left at its default is sent as DateTime.MinValue.
        /// </summary>
        public Model.clsZipFile BillSummary(string tcBackend, int tnDatasessionid, string tcDbfalias, int tnIncludejv, int tnAngleselection, string tcBillsumfilter, string tcLedgersumfilter, System.DateTime tdLedgerdate, int tnClearbalance, System.DateTime tdTransactiondate) {
            return base.Channel.BillSummary(tcBackend, tnDatasessionid, tcDbfalias, tnIncludejv, tnAngleselection, tcBillsumfilter, tcLedgersumfilter, tdLedgerdate, tnClearbalance, tdTransactiondate);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginBillSummary(string tcBackend, int tnDatasessionid, string tcDbfalias, int tnIncludejv, int tnAngleselection, string tcBillsumfilter, string tcLedgersumfilter, System.DateTime tdLedgerdate, int tnClearbalance, System.DateTime tdTransactiondate, System.AsyncCallback callback, object asyncState) {
            // Same ten arguments as the blocking call plus callback and asyncState; the result
            // must be collected with EndBillSummary.
            return base.Channel.BeginBillSummary(tcBackend, tnDatasessionid, tcDbfalias, tnIncludejv, tnAngleselection, tcBillsumfilter, tcLedgersumfilter, tdLedgerdate, tnClearbalance, tdTransactiondate, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndBillSummary(System.IAsyncResult result) {
            // Blocks until the call completes if it has not finished yet, then returns the zip
            // result or rethrows the failure.
            return base.Channel.EndBillSummary(result);
        }
        
        /// <summary>
        /// Unpacks by fixed position, so indices 0 to 9 must line up with the array in
        /// BillSummaryAsync. Index 7 holds tdLedgerdate: if it were swapped with tnClearbalance at
        /// 8, unboxing a boxed int as DateTime would throw InvalidCastException, while swapping the
        /// two filter strings at 5 and 6 would pass silently with the filters exchanged.
        /// </summary>
        private System.IAsyncResult OnBeginBillSummary(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string tcBackend = ((string)(inValues[0]));
            // Unboxing needs the exact value type: a boxed int succeeds, a boxed long throws, and
            // a null element throws NullReferenceException.
            int tnDatasessionid = ((int)(inValues[1]));
            string tcDbfalias = ((string)(inValues[2]));
            int tnIncludejv = ((int)(inValues[3]));
            int tnAngleselection = ((int)(inValues[4]));
            string tcBillsumfilter = ((string)(inValues[5]));
            string tcLedgersumfilter = ((string)(inValues[6]));
            // Both DateTime arguments travel boxed, keeping their Kind and ticks as the caller set
            // them.
            System.DateTime tdLedgerdate = ((System.DateTime)(inValues[7]));
            int tnClearbalance = ((int)(inValues[8]));
            System.DateTime tdTransactiondate = ((System.DateTime)(inValues[9]));
            return this.BeginBillSummary(tcBackend, tnDatasessionid, tcDbfalias, tnIncludejv, tnAngleselection, tcBillsumfilter, tcLedgersumfilter, tdLedgerdate, tnClearbalance, tdTransactiondate, callback, asyncState);
        }
        
        /// <summary>
        /// One-element array so the zip result can ride in the completion args' Results.
        /// </summary>
        private object[] OnEndBillSummary(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndBillSummary(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises BillSummaryCompleted only when a handler is attached; a failed call reaches the
        /// handler as e.Error, never as a thrown exception.
        /// </summary>
        private void OnBillSummaryCompleted(object state) {
            if ((this.BillSummaryCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.BillSummaryCompleted(this, new BillSummaryCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null userState to the overload below.
        /// </summary>
        public void BillSummaryAsync(string tcBackend, int tnDatasessionid, string tcDbfalias, int tnIncludejv, int tnAngleselection, string tcBillsumfilter, string tcLedgersumfilter, System.DateTime tdLedgerdate, int tnClearbalance, System.DateTime tdTransactiondate) {
            this.BillSummaryAsync(tcBackend, tnDatasessionid, tcDbfalias, tnIncludejv, tnAngleselection, tcBillsumfilter, tcLedgersumfilter, tdLedgerdate, tnClearbalance, tdTransactiondate, null);
        }
        
        /// <summary>
        /// Lazily creates the three delegates for this operation, then queues the call; the method
        /// returns before the service has responded.
        /// </summary>
        public void BillSummaryAsync(string tcBackend, int tnDatasessionid, string tcDbfalias, int tnIncludejv, int tnAngleselection, string tcBillsumfilter, string tcLedgersumfilter, System.DateTime tdLedgerdate, int tnClearbalance, System.DateTime tdTransactiondate, object userState) {
            if ((this.onBeginBillSummaryDelegate == null)) {
                this.onBeginBillSummaryDelegate = new BeginOperationDelegate(this.OnBeginBillSummary);
            }
            if ((this.onEndBillSummaryDelegate == null)) {
                this.onEndBillSummaryDelegate = new EndOperationDelegate(this.OnEndBillSummary);
            }
            if ((this.onBillSummaryCompletedDelegate == null)) {
                this.onBillSummaryCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnBillSummaryCompleted);
            }
            // The ints and DateTimes are boxed into this array, and the strings go in as
            // references; the positions here are what OnBeginBillSummary reads back.
            base.InvokeAsync(this.onBeginBillSummaryDelegate, new object[] {
                        tcBackend,
                        tnDatasessionid,
                        tcDbfalias,
                        tnIncludejv,
                        tnAngleselection,
                        tcBillsumfilter,
                        tcLedgersumfilter,
                        tdLedgerdate,
                        tnClearbalance,
                        tdTransactiondate}, this.onEndBillSummaryDelegate, this.onBillSummaryCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Unlike BillSummary, the dates travel as strings (TranDate, LedgerDate), so their format
        /// is whatever the caller builds; the client passes them through untouched.
        /// </summary>
        public Model.clsZipFile DosBillSumFileCreation(string cZipFileName, string calledFor, int tnCopies, string CompName, string TranDate, string LedgerDate) {
            return base.Channel.DosBillSumFileCreation(cZipFileName, calledFor, tnCopies, CompName, TranDate, LedgerDate);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDosBillSumFileCreation(string cZipFileName, string calledFor, int tnCopies, string CompName, string TranDate, string LedgerDate, System.AsyncCallback callback, object asyncState) {
            // Channel-level start of the asynchronous call; pairs with EndDosBillSumFileCreation.
            return base.Channel.BeginDosBillSumFileCreation(cZipFileName, calledFor, tnCopies, CompName, TranDate, LedgerDate, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndDosBillSumFileCreation(System.IAsyncResult result) {
            // Returns the zip result or rethrows the operation's failure.
            return base.Channel.EndDosBillSumFileCreation(result);
        }
        
        /// <summary>
        /// Reads positions 0 to 5 in the same order DosBillSumFileCreationAsync packs them.
        /// </summary>
        private System.IAsyncResult OnBeginDosBillSumFileCreation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string cZipFileName = ((string)(inValues[0]));
            string calledFor = ((string)(inValues[1]));
            // tnCopies at index 2 is the only value type here; a misordered array would throw only
            // if a string landed in this slot, whereas swapping any two strings would go
            // unnoticed.
            int tnCopies = ((int)(inValues[2]));
            string CompName = ((string)(inValues[3]));
            string TranDate = ((string)(inValues[4]));
            string LedgerDate = ((string)(inValues[5]));
            return this.BeginDosBillSumFileCreation(cZipFileName, calledFor, tnCopies, CompName, TranDate, LedgerDate, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the zip result for the completion args.
        /// </summary>
        private object[] OnEndDosBillSumFileCreation(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndDosBillSumFileCreation(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises DosBillSumFileCreationCompleted with typed args when a handler is attached;
        /// otherwise the result is discarded.
        /// </summary>
        private void OnDosBillSumFileCreationCompleted(object state) {
            if ((this.DosBillSumFileCreationCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.DosBillSumFileCreationCompleted(this, new DosBillSumFileCreationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void DosBillSumFileCreationAsync(string cZipFileName, string calledFor, int tnCopies, string CompName, string TranDate, string LedgerDate) {
            this.DosBillSumFileCreationAsync(cZipFileName, calledFor, tnCopies, CompName, TranDate, LedgerDate, null);
        }
        
        /// <summary>
        /// Creates this operation's delegates on first use and reuses them on later calls.
        /// </summary>
        public void DosBillSumFileCreationAsync(string cZipFileName, string calledFor, int tnCopies, string CompName, string TranDate, string LedgerDate, object userState) {
            if ((this.onBeginDosBillSumFileCreationDelegate == null)) {
                this.onBeginDosBillSumFileCreationDelegate = new BeginOperationDelegate(this.OnBeginDosBillSumFileCreation);
            }
            if ((this.onEndDosBillSumFileCreationDelegate == null)) {
                this.onEndDosBillSumFileCreationDelegate = new EndOperationDelegate(this.OnEndDosBillSumFileCreation);
            }
            if ((this.onDosBillSumFileCreationCompletedDelegate == null)) {
                this.onDosBillSumFileCreationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDosBillSumFileCreationCompleted);
            }
            // Six-element array; positions must match OnBeginDosBillSumFileCreation.
            base.InvokeAsync(this.onBeginDosBillSumFileCreationDelegate, new object[] {
                        cZipFileName,
                        calledFor,
                        tnCopies,
                        CompName,
                        TranDate,
                        LedgerDate}, this.onEndDosBillSumFileCreationDelegate, this.onDosBillSumFileCreationCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Parameterless request; the blocking call returns the zip result or propagates the
        /// channel's exception.
        /// </summary>
        public Model.clsZipFile getBrokergeDetails() {
            return base.Channel.getBrokergeDetails();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetBrokergeDetails(System.AsyncCallback callback, object asyncState) {
            // Starts the parameterless call; only callback and asyncState are passed.
            return base.Channel.BegingetBrokergeDetails(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetBrokergeDetails(System.IAsyncResult result) {
            // Returns the zip result or rethrows the failure.
            return base.Channel.EndgetBrokergeDetails(result);
        }
        
        /// <summary>
        /// inValues is never read, which is why getBrokergeDetailsAsync can pass null in place of
        /// an argument array.
        /// </summary>
        private System.IAsyncResult OnBegingetBrokergeDetails(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BegingetBrokergeDetails(callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the zip result in the one-element array InvokeAsync expects.
        /// </summary>
        private object[] OnEndgetBrokergeDetails(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetBrokergeDetails(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises getBrokergeDetailsCompleted only when a handler is attached.
        /// </summary>
        private void OngetBrokergeDetailsCompleted(object state) {
            if ((this.getBrokergeDetailsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.getBrokergeDetailsCompleted(this, new getBrokergeDetailsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void getBrokergeDetailsAsync() {
            this.getBrokergeDetailsAsync(null);
        }
        
        /// <summary>
        /// Builds the three delegates on first use, then queues the call.
        /// </summary>
        public void getBrokergeDetailsAsync(object userState) {
            if ((this.onBegingetBrokergeDetailsDelegate == null)) {
                this.onBegingetBrokergeDetailsDelegate = new BeginOperationDelegate(this.OnBegingetBrokergeDetails);
            }
            if ((this.onEndgetBrokergeDetailsDelegate == null)) {
                this.onEndgetBrokergeDetailsDelegate = new EndOperationDelegate(this.OnEndgetBrokergeDetails);
            }
            if ((this.ongetBrokergeDetailsCompletedDelegate == null)) {
                this.ongetBrokergeDetailsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetBrokergeDetailsCompleted);
            }
            // Passing null for the arguments works only because OnBegingetBrokergeDetails ignores
            // them.
            base.InvokeAsync(this.onBegingetBrokergeDetailsDelegate, null, this.onEndgetBrokergeDetailsDelegate, this.ongetBrokergeDetailsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Forwards all 27 parameters unchanged and in order; int flags, filter strings and both
        /// dates go to the service exactly as supplied.
        /// </summary>
        public Model.clsZipFile getBrokerage(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, string tcTransactiontype, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, int tnEntirebranch, string tcBranchfilter, string lcFirmFilter, string lcReportOutput, int tnEntireproduct, string tcProductfilter, string OptionType) {
            return base.Channel.getBrokerage(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias, tcMainstring, tcSubstring, tcTransactiontype, tnEntireZone, tcZonefilter, tnEntireregion, tcRegionfilter, tnEntirebranch, tcBranchfilter, lcFirmFilter, lcReportOutput, tnEntireproduct, tcProductfilter, OptionType);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetBrokerage(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, string tcTransactiontype, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, int tnEntirebranch, string tcBranchfilter, string lcFirmFilter, string lcReportOutput, int tnEntireproduct, string tcProductfilter, string OptionType, System.AsyncCallback callback, object asyncState) {
            // Same 27 arguments followed by callback and asyncState.
            return base.Channel.BegingetBrokerage(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias, tcMainstring, tcSubstring, tcTransactiontype, tnEntireZone, tcZonefilter, tnEntireregion, tcRegionfilter, tnEntirebranch, tcBranchfilter, lcFirmFilter, lcReportOutput, tnEntireproduct, tcProductfilter, OptionType, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetBrokerage(System.IAsyncResult result) {
            // Returns the zip result or rethrows the failure.
            return base.Channel.EndgetBrokerage(result);
        }
        
        /// <summary>
        /// Unpacks indices 0 to 26 in the order of getBrokerageAsync. The layout differs from
        /// BillSummary: tnDatasessionid sits at 10 and tcBackend at 11 here, whereas BillSummary
        /// puts tcBackend at 0, so an array built for one operation cannot be reused for the other.
        /// </summary>
        private System.IAsyncResult OnBegingetBrokerage(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int tnEntireexchange = ((int)(inValues[0]));
            string tcExchangecode = ((string)(inValues[1]));
            int tnEntirebooktype = ((int)(inValues[2]));
            string tcBooktypecode = ((string)(inValues[3]));
            int tnStartsettlement = ((int)(inValues[4]));
            int tnEndSettlement = ((int)(inValues[5]));
            // The two dates sit at indices 6 and 7; an int boxed into either slot would throw
            // InvalidCastException when unboxed here.
            System.DateTime tdStartdate = ((System.DateTime)(inValues[6]));
            System.DateTime tdEnddate = ((System.DateTime)(inValues[7]));
            int tnIgnorefirmnumber = ((int)(inValues[8]));
            int tnAngleselection = ((int)(inValues[9]));
            int tnDatasessionid = ((int)(inValues[10]));
            string tcBackend = ((string)(inValues[11]));
            string tcDbfalias = ((string)(inValues[12]));
            string tcMainstring = ((string)(inValues[13]));
            string tcSubstring = ((string)(inValues[14]));
            string tcTransactiontype = ((string)(inValues[15]));
            int tnEntireZone = ((int)(inValues[16]));
            string tcZonefilter = ((string)(inValues[17]));
            int tnEntireregion = ((int)(inValues[18]));
            string tcRegionfilter = ((string)(inValues[19]));
            int tnEntirebranch = ((int)(inValues[20]));
            string tcBranchfilter = ((string)(inValues[21]));
            // Indices 22 to 26 are the tail that getDosFile lays out differently: here
            // lcReportOutput is at 23 and tnEntireproduct at 24.
            string lcFirmFilter = ((string)(inValues[22]));
            string lcReportOutput = ((string)(inValues[23]));
            int tnEntireproduct = ((int)(inValues[24]));
            string tcProductfilter = ((string)(inValues[25]));
            string OptionType = ((string)(inValues[26]));
            return this.BegingetBrokerage(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias, tcMainstring, tcSubstring, tcTransactiontype, tnEntireZone, tcZonefilter, tnEntireregion, tcRegionfilter, tnEntirebranch, tcBranchfilter, lcFirmFilter, lcReportOutput, tnEntireproduct, tcProductfilter, OptionType, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the zip result for the completion args.
        /// </summary>
        private object[] OnEndgetBrokerage(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetBrokerage(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises getBrokerageCompleted with typed args when a handler is attached; errors arrive
        /// in e.Error.
        /// </summary>
        private void OngetBrokerageCompleted(object state) {
            if ((this.getBrokerageCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.getBrokerageCompleted(this, new getBrokerageCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards all 27 arguments with a null userState.
        /// </summary>
        public void getBrokerageAsync(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, string tcTransactiontype, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, int tnEntirebranch, string tcBranchfilter, string lcFirmFilter, string lcReportOutput, int tnEntireproduct, string tcProductfilter, string OptionType) {
            this.getBrokerageAsync(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias, tcMainstring, tcSubstring, tcTransactiontype, tnEntireZone, tcZonefilter, tnEntireregion, tcRegionfilter, tnEntirebranch, tcBranchfilter, lcFirmFilter, lcReportOutput, tnEntireproduct, tcProductfilter, OptionType, null);
        }
        
        /// <summary>
        /// Creates this operation's delegates on first use, then queues the 27-argument call.
        /// </summary>
        public void getBrokerageAsync(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, string tcTransactiontype, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, int tnEntirebranch, string tcBranchfilter, string lcFirmFilter, string lcReportOutput, int tnEntireproduct, string tcProductfilter, string OptionType, object userState) {
            if ((this.onBegingetBrokerageDelegate == null)) {
                this.onBegingetBrokerageDelegate = new BeginOperationDelegate(this.OnBegingetBrokerage);
            }
            if ((this.onEndgetBrokerageDelegate == null)) {
                this.onEndgetBrokerageDelegate = new EndOperationDelegate(this.OnEndgetBrokerage);
            }
            if ((this.ongetBrokerageCompletedDelegate == null)) {
                this.ongetBrokerageCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetBrokerageCompleted);
            }
            // Boxes the value-type arguments into a 27-element array; each position must match the
            // index read in OnBegingetBrokerage.
            base.InvokeAsync(this.onBegingetBrokerageDelegate, new object[] {
                        tnEntireexchange,
                        tcExchangecode,
                        tnEntirebooktype,
                        tcBooktypecode,
                        tnStartsettlement,
                        tnEndSettlement,
                        tdStartdate,
                        tdEnddate,
                        tnIgnorefirmnumber,
                        tnAngleselection,
                        tnDatasessionid,
                        tcBackend,
                        tcDbfalias,
                        tcMainstring,
                        tcSubstring,
                        tcTransactiontype,
                        tnEntireZone,
                        tcZonefilter,
                        tnEntireregion,
                        tcRegionfilter,
                        tnEntirebranch,
                        tcBranchfilter,
                        lcFirmFilter,
                        lcReportOutput,
                        tnEntireproduct,
                        tcProductfilter,
                        OptionType}, this.onEndgetBrokerageDelegate, this.ongetBrokerageCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Forwards 35 parameters unchanged. Both lcProductFilter and tcProductfilter are passed as
        /// separate arguments, along with the two bools gcSetupDate and gcSetupTime.
        /// </summary>
        public Model.clsZipFile getDosFile(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, string tcTransactiontype, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, int tnEntirebranch, string tcBranchfilter, string lcFirmFilter, string lcProductFilter, string ctxtFileName, int tnCopies, string gcCompanyName, string lcReportOutput, bool gcSetupDate, bool gcSetupTime, string lcReportNo, string lcReportSelect, int tnEntireproduct, string tcProductfilter, string OptionType) {
            return base.Channel.getDosFile(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias, tcMainstring, tcSubstring, tcTransactiontype, tnEntireZone, tcZonefilter, tnEntireregion, tcRegionfilter, tnEntirebranch, tcBranchfilter, lcFirmFilter, lcProductFilter, ctxtFileName, tnCopies, gcCompanyName, lcReportOutput, gcSetupDate, gcSetupTime, lcReportNo, lcReportSelect, tnEntireproduct, tcProductfilter, OptionType);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetDosFile(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, string tcTransactiontype, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, int tnEntirebranch, string tcBranchfilter, string lcFirmFilter, string lcProductFilter, string ctxtFileName, int tnCopies, string gcCompanyName, string lcReportOutput, bool gcSetupDate, bool gcSetupTime, string lcReportNo, string lcReportSelect, int tnEntireproduct, string tcProductfilter, string OptionType, System.AsyncCallback callback, object asyncState) {
            // Same 35 arguments plus callback and asyncState; pairs with EndgetDosFile.
            return base.Channel.BegingetDosFile(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias, tcMainstring, tcSubstring, tcTransactiontype, tnEntireZone, tcZonefilter, tnEntireregion, tcRegionfilter, tnEntirebranch, tcBranchfilter, lcFirmFilter, lcProductFilter, ctxtFileName, tnCopies, gcCompanyName, lcReportOutput, gcSetupDate, gcSetupTime, lcReportNo, lcReportSelect, tnEntireproduct, tcProductfilter, OptionType, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetDosFile(System.IAsyncResult result) {
            // Returns the zip result or rethrows the operation's failure.
            return base.Channel.EndgetDosFile(result);
        }
        
        /// <summary>
        /// Reads indices 0 to 34. The first 23 match getBrokerage, but from index 23 they differ:
        /// lcProductFilter is at 23, ctxtFileName at 24, tnCopies at 25, lcReportOutput at 27, and
        /// tnEntireproduct moves to 32.
        /// </summary>
        private System.IAsyncResult OnBegingetDosFile(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int tnEntireexchange = ((int)(inValues[0]));
            string tcExchangecode = ((string)(inValues[1]));
            int tnEntirebooktype = ((int)(inValues[2]));
            string tcBooktypecode = ((string)(inValues[3]));
            int tnStartsettlement = ((int)(inValues[4]));
            int tnEndSettlement = ((int)(inValues[5]));
            System.DateTime tdStartdate = ((System.DateTime)(inValues[6]));
            System.DateTime tdEnddate = ((System.DateTime)(inValues[7]));
            int tnIgnorefirmnumber = ((int)(inValues[8]));
            int tnAngleselection = ((int)(inValues[9]));
            int tnDatasessionid = ((int)(inValues[10]));
            string tcBackend = ((string)(inValues[11]));
            string tcDbfalias = ((string)(inValues[12]));
            string tcMainstring = ((string)(inValues[13]));
            string tcSubstring = ((string)(inValues[14]));
            string tcTransactiontype = ((string)(inValues[15]));
            int tnEntireZone = ((int)(inValues[16]));
            string tcZonefilter = ((string)(inValues[17]));
            int tnEntireregion = ((int)(inValues[18]));
            string tcRegionfilter = ((string)(inValues[19]));
            int tnEntirebranch = ((int)(inValues[20]));
            string tcBranchfilter = ((string)(inValues[21]));
            string lcFirmFilter = ((string)(inValues[22]));
            string lcProductFilter = ((string)(inValues[23]));
            string ctxtFileName = ((string)(inValues[24]));
            // tnCopies at 25 is an int between strings; a one-slot shift in the packed array would
            // try to unbox a string here and throw.
            int tnCopies = ((int)(inValues[25]));
            string gcCompanyName = ((string)(inValues[26]));
            string lcReportOutput = ((string)(inValues[27]));
            // Indices 28 and 29 must hold boxed bools; a boxed int such as 1 would throw
            // InvalidCastException rather than be read as true.
            bool gcSetupDate = ((bool)(inValues[28]));
            bool gcSetupTime = ((bool)(inValues[29]));
            string lcReportNo = ((string)(inValues[30]));
            string lcReportSelect = ((string)(inValues[31]));
            int tnEntireproduct = ((int)(inValues[32]));
            string tcProductfilter = ((string)(inValues[33]));
            string OptionType = ((string)(inValues[34]));
            return this.BegingetDosFile(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias, tcMainstring, tcSubstring, tcTransactiontype, tnEntireZone, tcZonefilter, tnEntireregion, tcRegionfilter, tnEntirebranch, tcBranchfilter, lcFirmFilter, lcProductFilter, ctxtFileName, tnCopies, gcCompanyName, lcReportOutput, gcSetupDate, gcSetupTime, lcReportNo, lcReportSelect, tnEntireproduct, tcProductfilter, OptionType, callback, asyncState);
        }
        
        /// <summary>
        /// One-element array carrying the zip result into the completion args.
        /// </summary>
        private object[] OnEndgetDosFile(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetDosFile(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises getDosFileCompleted only when a handler is attached; otherwise the result and any
        /// error are dropped.
        /// </summary>
        private void OngetDosFileCompleted(object state) {
            if ((this.getDosFileCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.getDosFileCompleted(this, new getDosFileCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Convenience overload that passes a null userState as the final argument of the fuller
        /// getDosFileAsync overload.
        /// </summary>
        public void getDosFileAsync(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, string tcTransactiontype, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, int tnEntirebranch, string tcBranchfilter, string lcFirmFilter, string lcProductFilter, string ctxtFileName, int tnCopies, string gcCompanyName, string lcReportOutput, bool gcSetupDate, bool gcSetupTime, string lcReportNo, string lcReportSelect, int tnEntireproduct, string tcProductfilter, string OptionType) {
            this.getDosFileAsync(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias, tcMainstring, tcSubstring, tcTransactiontype, tnEntireZone, tcZonefilter, tnEntireregion, tcRegionfilter, tnEntirebranch, tcBranchfilter, lcFirmFilter, lcProductFilter, ctxtFileName, tnCopies, gcCompanyName, lcReportOutput, gcSetupDate, gcSetupTime, lcReportNo, lcReportSelect, tnEntireproduct, tcProductfilter, OptionType, null);
        }
    }
}
