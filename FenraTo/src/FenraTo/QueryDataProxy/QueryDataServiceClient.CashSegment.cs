/*
 * Exposes the query service's operations in three forms, all of which end at base.Channel.
 * Blocking methods forward their arguments straight to the channel, and Begin/End pairs forward to
 * the channel's asynchronous contract. The XAsync methods start a call without blocking and report
 * through a completion event. Each XAsync call caches three delegates in instance fields, boxes
 * its arguments into an object array and hands both to ClientBase.InvokeAsync. InvokeAsync passes
 * that array to the matching OnBegin method, which unboxes it by index into a Begin call, then
 * runs OnEnd to wrap the End result and posts OnCompleted to raise the typed event. The order each
 * XAsync method writes, each OnBegin reads and each OnEnd returns is a positional contract all
 * three must keep in step.
 */
namespace FenraTo.QueryDataProxy {
    public partial class QueryDataServiceClient : System.ServiceModel.ClientBase<QueryDataService>, QueryDataService {
        /// <summary>
        /// Starts getDosFile without blocking and returns before the service replies; the outcome
        /// arrives through the completion callback with userState attached. The 35 values are boxed
        /// in parameter order, and InvokeAsync hands this exact array to OnBegingetDosFile as
        /// inValues. Adding, removing or reordering a parameter therefore means changing that
        /// method's index reads the same way. A mismatch on an int or bool slot fails at unboxing
        /// with InvalidCastException. Swapping adjacent strings such as lcFirmFilter and
        /// lcProductFilter, or lcReportNo and lcReportSelect, compiles and runs but sends each
        /// value under the other's name.
        /// </summary>
        public void getDosFileAsync(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, string tcTransactiontype, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, int tnEntirebranch, string tcBranchfilter, string lcFirmFilter, string lcProductFilter, string ctxtFileName, int tnCopies, string gcCompanyName, string lcReportOutput, bool gcSetupDate, bool gcSetupTime, string lcReportNo, string lcReportSelect, int tnEntireproduct, string tcProductfilter, string OptionType, object userState) {
            // The three delegates are built on the first call and kept in fields, so later calls
            // on the same client reuse them instead of allocating new ones. Each null check is
            // independent, so only a delegate that is still null gets created.
            if ((this.onBegingetDosFileDelegate == null)) {
                // The begin delegate is the first thing InvokeAsync calls, receiving the packed
                // argument array together with the callback and state that InvokeAsync supplies.
                this.onBegingetDosFileDelegate = new System.ServiceModel.ClientBase<QueryDataService>.BeginOperationDelegate(this.OnBegingetDosFile);
            }
            if ((this.onEndgetDosFileDelegate == null)) {
                // The end delegate runs once the channel reports completion; its returned array
                // becomes the Results of the completion arguments.
                this.onEndgetDosFileDelegate = new System.ServiceModel.ClientBase<QueryDataService>.EndOperationDelegate(this.OnEndgetDosFile);
            }
            if ((this.ongetDosFileCompletedDelegate == null)) {
                // This callback is posted back to the synchronization context that InvokeAsync
                // captured, so the completed event is raised there rather than on the I/O thread.
                this.ongetDosFileCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetDosFileCompleted);
            }
            // InvokeAsync captures the current synchronization context and begins the call through
            // the begin delegate. When the channel completes, it runs the end delegate and posts
            // the completed delegate to the captured context, carrying userState unchanged.
            // userState is the only value the caller gets back to match a reply to its request.
            base.InvokeAsync(this.onBegingetDosFileDelegate, new object[] {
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
                        lcProductFilter,
                        ctxtFileName,
                        tnCopies,
                        gcCompanyName,
                        lcReportOutput,
                        gcSetupDate,
                        gcSetupTime,
                        lcReportNo,
                        lcReportSelect,
                        tnEntireproduct,
                        tcProductfilter,
                        OptionType}, this.onEndgetDosFileDelegate, this.ongetDosFileCompletedDelegate, userState);
        }
        /// <summary>
        /// Blocking call that forwards both arguments to the channel and returns the service's
        /// Model.clsZipFile on the calling thread. Communication errors and service faults surface
        /// as exceptions from this call.
        /// </summary>
        public Model.clsZipFile getCompanylisttable(int tnAngleselection, string lcFilter) {
            return base.Channel.getCompanylisttable(tnAngleselection, lcFilter);
        }
        /// <summary>
        /// Starts the same operation on the channel's asynchronous contract and returns at once.
        /// The caller must pass the returned IAsyncResult to EndgetCompanylisttable to get the
        /// result or the error. The attribute only hides the method from default code-completion
        /// lists; it does not restrict access.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetCompanylisttable(int tnAngleselection, string lcFilter, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetCompanylisttable(tnAngleselection, lcFilter, callback, asyncState);
        }
        /// <summary>
        /// Completes a call started by BegingetCompanylisttable and must receive that call's
        /// IAsyncResult. Any error from the service call is thrown here rather than from Begin.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetCompanylisttable(System.IAsyncResult result) {
            return base.Channel.EndgetCompanylisttable(result);
        }
        /// <summary>
        /// Begin callback for InvokeAsync, which unboxes inValues in the order
        /// getCompanylisttableAsync packed them. For getCompanylisttableAsync(2, "A") the array is
        /// {2, "A"}, so index 0 unboxes to 2 and index 1 casts to "A" before
        /// BegingetCompanylisttable is called with the supplied callback and state.
        /// </summary>
        private System.IAsyncResult OnBegingetCompanylisttable(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Unboxing an object that is not a boxed int throws InvalidCastException, so the
            // packing in getCompanylisttableAsync must keep the int at index 0.
            int tnAngleselection = ((int)(inValues[0]));
            string lcFilter = ((string)(inValues[1]));
            return this.BegingetCompanylisttable(tnAngleselection, lcFilter, callback, asyncState);
        }
        /// <summary>
        /// Wraps the single return value in a one-element array. InvokeAsync stores this array as
        /// the Results of its completion arguments, so the Model.clsZipFile sits at index 0 for the
        /// typed event arguments to read.
        /// </summary>
        private object[] OnEndgetCompanylisttable(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetCompanylisttable(result);
            return new object[] {
                    retVal};
        }
        /// <summary>
        /// Runs on the context captured by InvokeAsync. When no handler is attached to
        /// getCompanylisttableCompleted, the outcome, including any error, is dropped without
        /// notice.
        /// </summary>
        private void OngetCompanylisttableCompleted(object state) {
            if ((this.getCompanylisttableCompleted != null)) {
                // The state posted by InvokeAsync is its InvokeAsyncCompletedEventArgs. On success
                // Results holds the array from OnEndgetCompanylisttable; on failure Error carries
                // the exception, and both are passed through together with Cancelled and
                // UserState.
                System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.getCompanylisttableCompleted(this, new getCompanylisttableCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        /// <summary>
        ///     用于异步呼叫 getCompanylisttable(int tnAngleselection, string lcFilter) 操作。
        /// </summary>
        public void getCompanylisttableAsync(int tnAngleselection, string lcFilter) {
            // Passes null as userState, so handlers see a null UserState and cannot use that value
            // to tell apart overlapping calls made through this overload.
            this.getCompanylisttableAsync(tnAngleselection, lcFilter, null);
        }
        /// <summary>
        ///     用于异步呼叫 getCompanylisttable(int tnAngleselection, string lcFilter) 操作。
        /// </summary>
        public void getCompanylisttableAsync(int tnAngleselection, string lcFilter, object userState) {
            // Creates each of the three delegates only when its field is still null, so the first
            // call pays for the allocation and every later call on this client reuses them.
            if ((this.onBegingetCompanylisttableDelegate == null)) {
                this.onBegingetCompanylisttableDelegate = new System.ServiceModel.ClientBase<QueryDataService>.BeginOperationDelegate(this.OnBegingetCompanylisttable);
            }
            if ((this.onEndgetCompanylisttableDelegate == null)) {
                this.onEndgetCompanylisttableDelegate = new System.ServiceModel.ClientBase<QueryDataService>.EndOperationDelegate(this.OnEndgetCompanylisttable);
            }
            if ((this.ongetCompanylisttableCompletedDelegate == null)) {
                this.ongetCompanylisttableCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetCompanylisttableCompleted);
            }
            // The two values are boxed in the order OnBegingetCompanylisttable reads them, the int
            // first and the filter string second. The method returns at once, and the result
            // arrives through getCompanylisttableCompleted.
            base.InvokeAsync(this.onBegingetCompanylisttableDelegate, new object[] {
                        tnAngleselection,
                        lcFilter}, this.onEndgetCompanylisttableDelegate, this.ongetCompanylisttableCompletedDelegate, userState);
        }
        /// <summary>
        /// Blocking call with the same argument shape as getCompanylisttable but a separate service
        /// operation; it returns whatever Model.clsZipFile the channel delivers and throws on
        /// communication failure or fault.
        /// </summary>
        public Model.clsZipFile getClientlisttable(int tnAngleselection, string lcFilter) {
            return base.Channel.getClientlisttable(tnAngleselection, lcFilter);
        }
        /// <summary>
        /// First half of the asynchronous pair; the returned IAsyncResult must later be handed to
        /// EndgetClientlisttable, which is also the point where the callback should collect the
        /// result.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetClientlisttable(int tnAngleselection, string lcFilter, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetClientlisttable(tnAngleselection, lcFilter, callback, asyncState);
        }
        /// <summary>
        /// Collects the result of a BegingetClientlisttable call; service faults and transport
        /// errors are rethrown from here.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetClientlisttable(System.IAsyncResult result) {
            return base.Channel.EndgetClientlisttable(result);
        }
        /// <summary>
        /// Unpacks the two-slot array written by getClientlisttableAsync: the int at index 0 and
        /// the string at index 1. A null filter string passes through the cast unchanged, while a
        /// null at index 0 would fail to unbox.
        /// </summary>
        private System.IAsyncResult OnBegingetClientlisttable(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int tnAngleselection = ((int)(inValues[0]));
            string lcFilter = ((string)(inValues[1]));
            return this.BegingetClientlisttable(tnAngleselection, lcFilter, callback, asyncState);
        }
        /// <summary>
        /// Produces the one-element Results array that getClientlisttableCompletedEventArgs is
        /// built from, with the service result at position 0.
        /// </summary>
        private object[] OnEndgetClientlisttable(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetClientlisttable(result);
            return new object[] {
                    retVal};
        }
        /// <summary>
        /// Raises getClientlisttableCompleted only when at least one handler is attached; otherwise
        /// the result or error of the call is lost.
        /// </summary>
        private void OngetClientlisttableCompleted(object state) {
            if ((this.getClientlisttableCompleted != null)) {
                // The cast relies on InvokeAsync posting its own completion-arguments type as the
                // callback state.
                System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.getClientlisttableCompleted(this, new getClientlisttableCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        /// <summary>
        ///     用于异步呼叫 getClientlisttable(int tnAngleselection, string lcFilter) 操作。
        /// </summary>
        public void getClientlisttableAsync(int tnAngleselection, string lcFilter) {
            // Convenience overload that supplies a null userState, so its completions carry no
            // caller-specific marker.
            this.getClientlisttableAsync(tnAngleselection, lcFilter, null);
        }
        /// <summary>
        ///     用于异步呼叫 getClientlisttable(int tnAngleselection, string lcFilter) 操作。
        /// </summary>
        public void getClientlisttableAsync(int tnAngleselection, string lcFilter, object userState) {
            // Lazily builds and caches the begin, end and completion delegates for this operation
            // in their instance fields.
            if ((this.onBegingetClientlisttableDelegate == null)) {
                this.onBegingetClientlisttableDelegate = new System.ServiceModel.ClientBase<QueryDataService>.BeginOperationDelegate(this.OnBegingetClientlisttable);
            }
            if ((this.onEndgetClientlisttableDelegate == null)) {
                this.onEndgetClientlisttableDelegate = new System.ServiceModel.ClientBase<QueryDataService>.EndOperationDelegate(this.OnEndgetClientlisttable);
            }
            if ((this.ongetClientlisttableCompletedDelegate == null)) {
                this.ongetClientlisttableCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetClientlisttableCompleted);
            }
            // Packs tnAngleselection and lcFilter in that order, matching the index reads in
            // OnBegingetClientlisttable, then returns without waiting.
            base.InvokeAsync(this.onBegingetClientlisttableDelegate, new object[] {
                        tnAngleselection,
                        lcFilter}, this.onEndgetClientlisttableDelegate, this.ongetClientlisttableCompletedDelegate, userState);
        }
        /// <summary>
        /// Blocking call that takes one string and returns the channel's Model.clsZipFile result,
        /// throwing on communication failure or fault.
        /// </summary>
        public Model.clsZipFile getCashSegmentCumul(string _OptionType) {
            return base.Channel.getCashSegmentCumul(_OptionType);
        }
        /// <summary>
        /// Starts getCashSegmentCumul asynchronously on the channel; completion is signalled
        /// through callback, and asyncState is handed back on the IAsyncResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetCashSegmentCumul(string _OptionType, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetCashSegmentCumul(_OptionType, callback, asyncState);
        }
        /// <summary>
        /// Must be called with the IAsyncResult from BegingetCashSegmentCumul; this is where the
        /// result is returned or the call's exception is thrown.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetCashSegmentCumul(System.IAsyncResult result) {
            return base.Channel.EndgetCashSegmentCumul(result);
        }
        /// <summary>
        /// The array has a single element, so the option string is always read from index 0; a null
        /// value casts to a null string without error.
        /// </summary>
        private System.IAsyncResult OnBegingetCashSegmentCumul(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string _OptionType = ((string)(inValues[0]));
            return this.BegingetCashSegmentCumul(_OptionType, callback, asyncState);
        }
        /// <summary>
        /// Wraps the return value in a one-element array so InvokeAsync can expose it as
        /// Results[0].
        /// </summary>
        private object[] OnEndgetCashSegmentCumul(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetCashSegmentCumul(result);
            return new object[] {
                    retVal};
        }
        /// <summary>
        /// Posted on the captured context when the call ends; with no handler attached to
        /// getCashSegmentCumulCompleted nothing happens.
        /// </summary>
        private void OngetCashSegmentCumulCompleted(object state) {
            if ((this.getCashSegmentCumulCompleted != null)) {
                // Reads the completion arguments InvokeAsync posted; Results is filled from
                // OnEndgetCashSegmentCumul only on success, while Error is set on failure.
                System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.getCashSegmentCumulCompleted(this, new getCashSegmentCumulCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        /// <summary>
        ///     用于异步呼叫 getCashSegmentCumul(string _OptionType) 操作。
        /// </summary>
        public void getCashSegmentCumulAsync(string _OptionType) {
            // Delegates to the full overload with a null userState.
            this.getCashSegmentCumulAsync(_OptionType, null);
        }
        /// <summary>
        ///     用于异步呼叫 getCashSegmentCumul(string _OptionType) 操作。
        /// </summary>
        public void getCashSegmentCumulAsync(string _OptionType, object userState) {
            // The three delegate fields are filled on first use; later calls skip creation and
            // reuse them.
            if ((this.onBegingetCashSegmentCumulDelegate == null)) {
                this.onBegingetCashSegmentCumulDelegate = new System.ServiceModel.ClientBase<QueryDataService>.BeginOperationDelegate(this.OnBegingetCashSegmentCumul);
            }
            if ((this.onEndgetCashSegmentCumulDelegate == null)) {
                this.onEndgetCashSegmentCumulDelegate = new System.ServiceModel.ClientBase<QueryDataService>.EndOperationDelegate(this.OnEndgetCashSegmentCumul);
            }
            if ((this.ongetCashSegmentCumulCompletedDelegate == null)) {
                this.ongetCashSegmentCumulCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetCashSegmentCumulCompleted);
            }
            // A one-element array carrying the option string; OnBegingetCashSegmentCumul reads it
            // back from index 0.
            base.InvokeAsync(this.onBegingetCashSegmentCumulDelegate, new object[] {
                        _OptionType}, this.onEndgetCashSegmentCumulDelegate, this.ongetCashSegmentCumulCompletedDelegate, userState);
        }
        /// <summary>
        /// Blocking call that forwards all 34 arguments to the channel in declaration order and
        /// returns the resulting Model.clsZipFile. Exceptions from the service or transport
        /// propagate to the caller.
        /// </summary>
        public Model.clsZipFile getCashSegmentDetails(int tnEntireExchange, string tcEXchangeCode, int tnEntirebooktype, string tcBooktypeCode, int tnStartsettlement, int tnEndsettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, string tchavingfilter, string tcTransactiontype, bool tlIgnorebroughtforward, string tcClientfilter, int tnIgnoreExtra, int tnMarkethistory, System.DateTime tdMarketdate, string tcFirmFilter, string tcProductfilter, string tcScripFilter, string OptType, int EntireClients, string OutputType, string tcPANNumber, string tcBranchCode, string tnReportOutType, bool IncludeCharges, int tnExcludeOptionsbf, bool tlBrowseData) {
            return base.Channel.getCashSegmentDetails(tnEntireExchange, tcEXchangeCode, tnEntirebooktype, tcBooktypeCode, tnStartsettlement, tnEndsettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcMainstring, tcSubstring, tnIgnoreexchange, tchavingfilter, tcTransactiontype, tlIgnorebroughtforward, tcClientfilter, tnIgnoreExtra, tnMarkethistory, tdMarketdate, tcFirmFilter, tcProductfilter, tcScripFilter, OptType, EntireClients, OutputType, tcPANNumber, tcBranchCode, tnReportOutType, IncludeCharges, tnExcludeOptionsbf, tlBrowseData);
        }
        /// <summary>
        /// Asynchronous start of getCashSegmentDetails, taking the same 34 values followed by
        /// callback and asyncState. The result must be collected by passing the returned
        /// IAsyncResult to EndgetCashSegmentDetails.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetCashSegmentDetails(int tnEntireExchange, string tcEXchangeCode, int tnEntirebooktype, string tcBooktypeCode, int tnStartsettlement, int tnEndsettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, string tchavingfilter, string tcTransactiontype, bool tlIgnorebroughtforward, string tcClientfilter, int tnIgnoreExtra, int tnMarkethistory, System.DateTime tdMarketdate, string tcFirmFilter, string tcProductfilter, string tcScripFilter, string OptType, int EntireClients, string OutputType, string tcPANNumber, string tcBranchCode, string tnReportOutType, bool IncludeCharges, int tnExcludeOptionsbf, bool tlBrowseData, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetCashSegmentDetails(tnEntireExchange, tcEXchangeCode, tnEntirebooktype, tcBooktypeCode, tnStartsettlement, tnEndsettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcMainstring, tcSubstring, tnIgnoreexchange, tchavingfilter, tcTransactiontype, tlIgnorebroughtforward, tcClientfilter, tnIgnoreExtra, tnMarkethistory, tdMarketdate, tcFirmFilter, tcProductfilter, tcScripFilter, OptType, EntireClients, OutputType, tcPANNumber, tcBranchCode, tnReportOutType, IncludeCharges, tnExcludeOptionsbf, tlBrowseData, callback, asyncState);
        }
        /// <summary>
        /// Completes a BegingetCashSegmentDetails call with its IAsyncResult and returns the
        /// service result, or throws the error the call produced.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetCashSegmentDetails(System.IAsyncResult result) {
            return base.Channel.EndgetCashSegmentDetails(result);
        }
        /// <summary>
        /// Unboxes the 34-slot array written by getCashSegmentDetailsAsync, index 0 through 33, in
        /// parameter order. Every int, bool and DateTime slot must hold a boxed value of exactly
        /// that type, or the cast throws. String slots accept null, which is passed on unchanged to
        /// BegingetCashSegmentDetails.
        /// </summary>
        private System.IAsyncResult OnBegingetCashSegmentDetails(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int tnEntireExchange = ((int)(inValues[0]));
            string tcEXchangeCode = ((string)(inValues[1]));
            int tnEntirebooktype = ((int)(inValues[2]));
            string tcBooktypeCode = ((string)(inValues[3]));
            int tnStartsettlement = ((int)(inValues[4]));
            int tnEndsettlement = ((int)(inValues[5]));
            // DateTime is a value type, so slots 6 and 7 must hold boxed DateTime values; neither
            // a string nor null will unbox here.
            System.DateTime tdStartdate = ((System.DateTime)(inValues[6]));
            System.DateTime tdEnddate = ((System.DateTime)(inValues[7]));
            int tnIgnorefirmnumber = ((int)(inValues[8]));
            int tnAngleselection = ((int)(inValues[9]));
            int tnDatasessionid = ((int)(inValues[10]));
            string tcBackend = ((string)(inValues[11]));
            string tcMainstring = ((string)(inValues[12]));
            string tcSubstring = ((string)(inValues[13]));
            // Index 14 is an int slot placed between strings; a reordering in the packing array
            // that moves a string here fails at runtime, not at compile time.
            int tnIgnoreexchange = ((int)(inValues[14]));
            string tchavingfilter = ((string)(inValues[15]));
            string tcTransactiontype = ((string)(inValues[16]));
            // Slot 17 is the first bool; it unboxes only from a boxed bool, so an int 0 or 1
            // placed here throws InvalidCastException.
            bool tlIgnorebroughtforward = ((bool)(inValues[17]));
            string tcClientfilter = ((string)(inValues[18]));
            int tnIgnoreExtra = ((int)(inValues[19]));
            int tnMarkethistory = ((int)(inValues[20]));
            System.DateTime tdMarketdate = ((System.DateTime)(inValues[21]));
            // Slots 22 to 24 are three consecutive strings. If their order in
            // getCashSegmentDetailsAsync changes, the casts still succeed and the values silently
            // reach the wrong parameters.
            string tcFirmFilter = ((string)(inValues[22]));
            string tcProductfilter = ((string)(inValues[23]));
            string tcScripFilter = ((string)(inValues[24]));
            string OptType = ((string)(inValues[25]));
            int EntireClients = ((int)(inValues[26]));
            string OutputType = ((string)(inValues[27]));
            string tcPANNumber = ((string)(inValues[28]));
            string tcBranchCode = ((string)(inValues[29]));
            // Despite its tn prefix, this value is declared and cast as a string, so the packing
            // array must supply a string or null here.
            string tnReportOutType = ((string)(inValues[30]));
            bool IncludeCharges = ((bool)(inValues[31]));
            int tnExcludeOptionsbf = ((int)(inValues[32]));
            // Index 33 is the last input slot, so the array written by getCashSegmentDetailsAsync
            // must hold exactly 34 elements or this read goes out of range.
            bool tlBrowseData = ((bool)(inValues[33]));
            return this.BegingetCashSegmentDetails(tnEntireExchange, tcEXchangeCode, tnEntirebooktype, tcBooktypeCode, tnStartsettlement, tnEndsettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcMainstring, tcSubstring, tnIgnoreexchange, tchavingfilter, tcTransactiontype, tlIgnorebroughtforward, tcClientfilter, tnIgnoreExtra, tnMarkethistory, tdMarketdate, tcFirmFilter, tcProductfilter, tcScripFilter, OptType, EntireClients, OutputType, tcPANNumber, tcBranchCode, tnReportOutType, IncludeCharges, tnExcludeOptionsbf, tlBrowseData, callback, asyncState);
        }
        /// <summary>
        /// Wraps the details result as the single element of the Results array.
        /// </summary>
        private object[] OnEndgetCashSegmentDetails(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetCashSegmentDetails(result);
            return new object[] {
                    retVal};
        }
        /// <summary>
        /// Raises getCashSegmentDetailsCompleted on the captured context; when no handler is
        /// attached, the outcome is not observed.
        /// </summary>
        private void OngetCashSegmentDetailsCompleted(object state) {
            if ((this.getCashSegmentDetailsCompleted != null)) {
                // Converts InvokeAsync's completion state into the typed event arguments, passing
                // Results, Error, Cancelled and UserState unchanged.
                System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.getCashSegmentDetailsCompleted(this, new getCashSegmentDetailsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        /// <summary>
        ///     用于异步呼叫 getCashSegmentDetails(int tnEntireExchange, string tcEXchangeCode, int tnEntirebooktype, string tcBooktypeCode, int tnStartsettlement, int tnEndsettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, string tchavingfilter, string tcTransactiontype, bool tlIgnorebroughtforward, string tcClientfilter, int tnIgnoreExtra, int tnMarkethistory, System.DateTime tdMarketdate, string tcFirmFilter, string tcProductfilter, string tcScripFilter, string OptType, int EntireClients, string OutputType, string
        ///     tcPANNumber, string tcBranchCode, string tnReportOutType, bool IncludeCharges, int tnExcludeOptionsbf, bool tlBrowseData) 操作。
        /// </summary>
        public void getCashSegmentDetailsAsync(int tnEntireExchange, string tcEXchangeCode, int tnEntirebooktype, string tcBooktypeCode, int tnStartsettlement, int tnEndsettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, string tchavingfilter, string tcTransactiontype, bool tlIgnorebroughtforward, string tcClientfilter, int tnIgnoreExtra, int tnMarkethistory, System.DateTime tdMarketdate, string tcFirmFilter, string tcProductfilter, string tcScripFilter, string OptType, int EntireClients, string OutputType, string tcPANNumber, string tcBranchCode, string tnReportOutType, bool IncludeCharges, int tnExcludeOptionsbf, bool tlBrowseData) {
            // Forwards all 34 values to the overload that takes userState, supplying null for it.
            this.getCashSegmentDetailsAsync(tnEntireExchange, tcEXchangeCode, tnEntirebooktype, tcBooktypeCode, tnStartsettlement, tnEndsettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcMainstring, tcSubstring, tnIgnoreexchange, tchavingfilter, tcTransactiontype, tlIgnorebroughtforward, tcClientfilter, tnIgnoreExtra, tnMarkethistory, tdMarketdate, tcFirmFilter, tcProductfilter, tcScripFilter, OptType, EntireClients, OutputType, tcPANNumber, tcBranchCode, tnReportOutType, IncludeCharges, tnExcludeOptionsbf, tlBrowseData, null);
        }
        /// <summary>
        ///     用于异步呼叫 getCashSegmentDetails(int tnEntireExchange, string tcEXchangeCode, int tnEntirebooktype, string tcBooktypeCode, int tnStartsettlement, int tnEndsettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, string tchavingfilter, string tcTransactiontype, bool tlIgnorebroughtforward, string tcClientfilter, int tnIgnoreExtra, int tnMarkethistory, System.DateTime tdMarketdate, string tcFirmFilter, string tcProductfilter, string tcScripFilter, string OptType, int EntireClients, string OutputType, string
        ///     tcPANNumber, string tcBranchCode, string tnReportOutType, bool IncludeCharges, int tnExcludeOptionsbf, bool tlBrowseData) 操作。
        /// </summary>
        public void getCashSegmentDetailsAsync(int tnEntireExchange, string tcEXchangeCode, int tnEntirebooktype, string tcBooktypeCode, int tnStartsettlement, int tnEndsettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, string tchavingfilter, string tcTransactiontype, bool tlIgnorebroughtforward, string tcClientfilter, int tnIgnoreExtra, int tnMarkethistory, System.DateTime tdMarketdate, string tcFirmFilter, string tcProductfilter, string tcScripFilter, string OptType, int EntireClients, string OutputType, string tcPANNumber, string tcBranchCode, string tnReportOutType, bool IncludeCharges, int tnExcludeOptionsbf, bool tlBrowseData, object userState) {
            // Each delegate is constructed once and cached in its field for reuse by later calls
            // on this client.
            if ((this.onBegingetCashSegmentDetailsDelegate == null)) {
                this.onBegingetCashSegmentDetailsDelegate = new System.ServiceModel.ClientBase<QueryDataService>.BeginOperationDelegate(this.OnBegingetCashSegmentDetails);
            }
            if ((this.onEndgetCashSegmentDetailsDelegate == null)) {
                this.onEndgetCashSegmentDetailsDelegate = new System.ServiceModel.ClientBase<QueryDataService>.EndOperationDelegate(this.OnEndgetCashSegmentDetails);
            }
            if ((this.ongetCashSegmentDetailsCompletedDelegate == null)) {
                this.ongetCashSegmentDetailsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetCashSegmentDetailsCompleted);
            }
            // The 34 values are boxed in the order OnBegingetCashSegmentDetails reads them, from
            // index 0 at tnEntireExchange to 33 at tlBrowseData. Any change to this parameter list
            // must be mirrored in that method's index reads and in its call to
            // BegingetCashSegmentDetails.
            base.InvokeAsync(this.onBegingetCashSegmentDetailsDelegate, new object[] {
                        tnEntireExchange,
                        tcEXchangeCode,
                        tnEntirebooktype,
                        tcBooktypeCode,
                        tnStartsettlement,
                        tnEndsettlement,
                        tdStartdate,
                        tdEnddate,
                        tnIgnorefirmnumber,
                        tnAngleselection,
                        tnDatasessionid,
                        tcBackend,
                        tcMainstring,
                        tcSubstring,
                        tnIgnoreexchange,
                        tchavingfilter,
                        tcTransactiontype,
                        tlIgnorebroughtforward,
                        tcClientfilter,
                        tnIgnoreExtra,
                        tnMarkethistory,
                        tdMarketdate,
                        tcFirmFilter,
                        tcProductfilter,
                        tcScripFilter,
                        OptType,
                        EntireClients,
                        OutputType,
                        tcPANNumber,
                        tcBranchCode,
                        tnReportOutType,
                        IncludeCharges,
                        tnExcludeOptionsbf,
                        tlBrowseData}, this.onEndgetCashSegmentDetailsDelegate, this.ongetCashSegmentDetailsCompletedDelegate, userState);
        }
        /// <summary>
        /// Blocking call whose CsvFileName is returned as an out value alongside the
        /// Model.clsZipFile return value. CsvFileName is listed first but is not an input: all 28
        /// remaining parameters are forwarded to the channel, which assigns CsvFileName.
        /// </summary>
        public Model.clsZipFile getCashPlustTransaction(out string CsvFileName, int tnEntireExchange, string tcEXchangeCode, int tnEntirebooktype, string tcBooktypeCode, int tnStartsettlement, int tnEndsettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, string tchavingfilter, string tcCashTransactiontype, string tcFoTransactiontype, bool tlIgnorebroughtforward, string tcClientfilter, string tcFirmFilter, string tcProductfilter, string tcScripFilter, string OptType, int EntireClients, string tcPANNumber, string tcBranchCode, bool tlBrowseData) {
            return base.Channel.getCashPlustTransaction(out CsvFileName, tnEntireExchange, tcEXchangeCode, tnEntirebooktype, tcBooktypeCode, tnStartsettlement, tnEndsettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcMainstring, tcSubstring, tnIgnoreexchange, tchavingfilter, tcCashTransactiontype, tcFoTransactiontype, tlIgnorebroughtforward, tcClientfilter, tcFirmFilter, tcProductfilter, tcScripFilter, OptType, EntireClients, tcPANNumber, tcBranchCode, tlBrowseData);
        }
        /// <summary>
        /// The asynchronous start omits CsvFileName because an out value cannot exist until the
        /// call completes. Only the 28 inputs plus callback and asyncState are sent.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetCashPlustTransaction(int tnEntireExchange, string tcEXchangeCode, int tnEntirebooktype, string tcBooktypeCode, int tnStartsettlement, int tnEndsettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, string tchavingfilter, string tcCashTransactiontype, string tcFoTransactiontype, bool tlIgnorebroughtforward, string tcClientfilter, string tcFirmFilter, string tcProductfilter, string tcScripFilter, string OptType, int EntireClients, string tcPANNumber, string tcBranchCode, bool tlBrowseData, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetCashPlustTransaction(tnEntireExchange, tcEXchangeCode, tnEntirebooktype, tcBooktypeCode, tnStartsettlement, tnEndsettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcMainstring, tcSubstring, tnIgnoreexchange, tchavingfilter, tcCashTransactiontype, tcFoTransactiontype, tlIgnorebroughtforward, tcClientfilter, tcFirmFilter, tcProductfilter, tcScripFilter, OptType, EntireClients, tcPANNumber, tcBranchCode, tlBrowseData, callback, asyncState);
        }
        /// <summary>
        /// Returns both results of the call: the out CsvFileName and the Model.clsZipFile return
        /// value. It must receive the IAsyncResult from BegingetCashPlustTransaction and throws the
        /// call's error if it failed.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetCashPlustTransaction(out string CsvFileName, System.IAsyncResult result) {
            return base.Channel.EndgetCashPlustTransaction(out CsvFileName, result);
        }
        /// <summary>
        /// Unboxes the 28-slot array written by getCashPlustTransactionAsync, index 0 through 27.
        /// The out CsvFileName has no slot here, so index 0 is tnEntireExchange, not the file name.
        /// </summary>
        private System.IAsyncResult OnBegingetCashPlustTransaction(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int tnEntireExchange = ((int)(inValues[0]));
            string tcEXchangeCode = ((string)(inValues[1]));
            int tnEntirebooktype = ((int)(inValues[2]));
            string tcBooktypeCode = ((string)(inValues[3]));
            int tnStartsettlement = ((int)(inValues[4]));
            int tnEndsettlement = ((int)(inValues[5]));
            System.DateTime tdStartdate = ((System.DateTime)(inValues[6]));
            System.DateTime tdEnddate = ((System.DateTime)(inValues[7]));
            int tnIgnorefirmnumber = ((int)(inValues[8]));
            int tnAngleselection = ((int)(inValues[9]));
            int tnDatasessionid = ((int)(inValues[10]));
            string tcBackend = ((string)(inValues[11]));
            string tcMainstring = ((string)(inValues[12]));
            string tcSubstring = ((string)(inValues[13]));
            int tnIgnoreexchange = ((int)(inValues[14]));
            string tchavingfilter = ((string)(inValues[15]));
            // Slots 16 and 17 are adjacent strings of the same type; exchanging them in the
            // packing array would not fail any cast and would pass each transaction type in the
            // other's place.
            string tcCashTransactiontype = ((string)(inValues[16]));
            string tcFoTransactiontype = ((string)(inValues[17]));
            bool tlIgnorebroughtforward = ((bool)(inValues[18]));
            string tcClientfilter = ((string)(inValues[19]));
            string tcFirmFilter = ((string)(inValues[20]));
            string tcProductfilter = ((string)(inValues[21]));
            string tcScripFilter = ((string)(inValues[22]));
            string OptType = ((string)(inValues[23]));
            int EntireClients = ((int)(inValues[24]));
            string tcPANNumber = ((string)(inValues[25]));
            string tcBranchCode = ((string)(inValues[26]));
            // Index 27 is the last slot, so the packing array must hold exactly 28 elements.
            bool tlBrowseData = ((bool)(inValues[27]));
            return this.BegingetCashPlustTransaction(tnEntireExchange, tcEXchangeCode, tnEntirebooktype, tcBooktypeCode, tnStartsettlement, tnEndsettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcMainstring, tcSubstring, tnIgnoreexchange, tchavingfilter, tcCashTransactiontype, tcFoTransactiontype, tlIgnorebroughtforward, tcClientfilter, tcFirmFilter, tcProductfilter, tcScripFilter, OptType, EntireClients, tcPANNumber, tcBranchCode, tlBrowseData, callback, asyncState);
        }
        /// <summary>
        /// Builds a two-element Results array: the out CsvFileName at index 0 and the
        /// Model.clsZipFile at index 1. The typed completion arguments read these positions, so the
        /// order must not change.
        /// </summary>
        private object[] OnEndgetCashPlustTransaction(System.IAsyncResult result) {
            // GetDefaultValueForInitialization returns default(T), which is null for string; the
            // value is replaced by the out argument of EndgetCashPlustTransaction on the next
            // line.
            string CsvFileName = this.GetDefaultValueForInitialization<string>();
            Model.clsZipFile retVal = this.EndgetCashPlustTransaction(out CsvFileName, result);
            return new object[] {
                    CsvFileName,
                    retVal};
        }
        /// <summary>
        /// Raises getCashPlustTransactionCompleted when a handler is attached, so both the file
        /// name and the result reach the handler together.
        /// </summary>
        private void OngetCashPlustTransactionCompleted(object state) {
            if ((this.getCashPlustTransactionCompleted != null)) {
                // On success Results is the two-element array from OnEndgetCashPlustTransaction;
                // on failure Error is set instead.
                System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.getCashPlustTransactionCompleted(this, new getCashPlustTransactionCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        /// <summary>
        ///     用于异步呼叫 getCashPlustTransaction(out string CsvFileName, int tnEntireExchange, string tcEXchangeCode, int tnEntirebooktype, string tcBooktypeCode, int tnStartsettlement, int tnEndsettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, string tchavingfilter, string tcCashTransactiontype, string tcFoTransactiontype, bool tlIgnorebroughtforward, string tcClientfilter, string tcFirmFilter, string tcProductfilter, string tcScripFilter, string OptType, int EntireClients, string tcPANNumber, string tcBranchCode, bool tlBrowseData) 操作。
        /// </summary>
        public void getCashPlustTransactionAsync(int tnEntireExchange, string tcEXchangeCode, int tnEntirebooktype, string tcBooktypeCode, int tnStartsettlement, int tnEndsettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, string tchavingfilter, string tcCashTransactiontype, string tcFoTransactiontype, bool tlIgnorebroughtforward, string tcClientfilter, string tcFirmFilter, string tcProductfilter, string tcScripFilter, string OptType, int EntireClients, string tcPANNumber, string tcBranchCode, bool tlBrowseData) {
            // Supplies a null userState to the full overload; the out value is not a parameter
            // here because it comes back through the completed event.
            this.getCashPlustTransactionAsync(tnEntireExchange, tcEXchangeCode, tnEntirebooktype, tcBooktypeCode, tnStartsettlement, tnEndsettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcMainstring, tcSubstring, tnIgnoreexchange, tchavingfilter, tcCashTransactiontype, tcFoTransactiontype, tlIgnorebroughtforward, tcClientfilter, tcFirmFilter, tcProductfilter, tcScripFilter, OptType, EntireClients, tcPANNumber, tcBranchCode, tlBrowseData, null);
        }
        /// <summary>
        ///     用于异步呼叫 getCashPlustTransaction(out string CsvFileName, int tnEntireExchange, string tcEXchangeCode, int tnEntirebooktype, string tcBooktypeCode, int tnStartsettlement, int tnEndsettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, string tchavingfilter, string tcCashTransactiontype, string tcFoTransactiontype, bool tlIgnorebroughtforward, string tcClientfilter, string tcFirmFilter, string tcProductfilter, string tcScripFilter, string OptType, int EntireClients, string tcPANNumber, string tcBranchCode, bool tlBrowseData) 操作。
        /// </summary>
        public void getCashPlustTransactionAsync(int tnEntireExchange, string tcEXchangeCode, int tnEntirebooktype, string tcBooktypeCode, int tnStartsettlement, int tnEndsettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, string tchavingfilter, string tcCashTransactiontype, string tcFoTransactiontype, bool tlIgnorebroughtforward, string tcClientfilter, string tcFirmFilter, string tcProductfilter, string tcScripFilter, string OptType, int EntireClients, string tcPANNumber, string tcBranchCode, bool tlBrowseData, object userState) {
            // Caches the three delegates for this operation on first use.
            if ((this.onBegingetCashPlustTransactionDelegate == null)) {
                this.onBegingetCashPlustTransactionDelegate = new System.ServiceModel.ClientBase<QueryDataService>.BeginOperationDelegate(this.OnBegingetCashPlustTransaction);
            }
            if ((this.onEndgetCashPlustTransactionDelegate == null)) {
                this.onEndgetCashPlustTransactionDelegate = new System.ServiceModel.ClientBase<QueryDataService>.EndOperationDelegate(this.OnEndgetCashPlustTransaction);
            }
            if ((this.ongetCashPlustTransactionCompletedDelegate == null)) {
                this.ongetCashPlustTransactionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetCashPlustTransactionCompleted);
            }
            // Packs the 28 inputs in the order OnBegingetCashPlustTransaction unboxes them.
            // CsvFileName is left out because it only comes back in the Results array.
            base.InvokeAsync(this.onBegingetCashPlustTransactionDelegate, new object[] {
                        tnEntireExchange,
                        tcEXchangeCode,
                        tnEntirebooktype,
                        tcBooktypeCode,
                        tnStartsettlement,
                        tnEndsettlement,
                        tdStartdate,
                        tdEnddate,
                        tnIgnorefirmnumber,
                        tnAngleselection,
                        tnDatasessionid,
                        tcBackend,
                        tcMainstring,
                        tcSubstring,
                        tnIgnoreexchange,
                        tchavingfilter,
                        tcCashTransactiontype,
                        tcFoTransactiontype,
                        tlIgnorebroughtforward,
                        tcClientfilter,
                        tcFirmFilter,
                        tcProductfilter,
                        tcScripFilter,
                        OptType,
                        EntireClients,
                        tcPANNumber,
                        tcBranchCode,
                        tlBrowseData}, this.onEndgetCashPlustTransactionDelegate, this.ongetCashPlustTransactionCompletedDelegate, userState);
        }
        /// <summary>
        /// Blocking call that forwards five arguments, an int followed by four strings, to the
        /// channel and returns its Model.clsZipFile result.
        /// </summary>
        public Model.clsZipFile getCashSegClientList(int _Angleselection, string _Ordercriteria, string _MainString, string tcFirmFilter, string tcOptionType) {
            return base.Channel.getCashSegClientList(_Angleselection, _Ordercriteria, _MainString, tcFirmFilter, tcOptionType);
        }
        /// <summary>
        /// Starts getCashSegClientList on the channel's asynchronous contract; the returned
        /// IAsyncResult must be passed to EndgetCashSegClientList.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetCashSegClientList(int _Angleselection, string _Ordercriteria, string _MainString, string tcFirmFilter, string tcOptionType, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetCashSegClientList(_Angleselection, _Ordercriteria, _MainString, tcFirmFilter, tcOptionType, callback, asyncState);
        }
        /// <summary>
        /// Returns the result of a BegingetCashSegClientList call or throws the exception that call
        /// produced.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetCashSegClientList(System.IAsyncResult result) {
            return base.Channel.EndgetCashSegClientList(result);
        }
        /// <summary>
        /// Reads the int from index 0 and four strings from indices 1 to 4. Only the first slot can
        /// fail its cast, so reordered strings would pass through unnoticed.
        /// </summary>
        private System.IAsyncResult OnBegingetCashSegClientList(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int _Angleselection = ((int)(inValues[0]));
            string _Ordercriteria = ((string)(inValues[1]));
            string _MainString = ((string)(inValues[2]));
            string tcFirmFilter = ((string)(inValues[3]));
            string tcOptionType = ((string)(inValues[4]));
            return this.BegingetCashSegClientList(_Angleselection, _Ordercriteria, _MainString, tcFirmFilter, tcOptionType, callback, asyncState);
        }
        /// <summary>
        /// Wraps the client list result as Results[0] for InvokeAsync.
        /// </summary>
        private object[] OnEndgetCashSegClientList(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetCashSegClientList(result);
            return new object[] {
                    retVal};
        }
    }
}
