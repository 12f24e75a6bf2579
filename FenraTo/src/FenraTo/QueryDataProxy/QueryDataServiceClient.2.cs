/*
 * Forwards report and list requests from client code to a WCF service through the channel that
 * ClientBase manages, and each synchronous call returns its result as a Model.clsZipFile. Most
 * operations come in three forms: a blocking call on base.Channel, a Begin/End pair on the same
 * channel, and an event-style Async method that gives ClientBase.InvokeAsync a begin delegate, an
 * end delegate and a completion callback. On the event path, the caller's arguments are boxed into
 * an object array. A private begin adapter unboxes them by position and calls the public Begin
 * method. A private end adapter wraps the End result in a one-element array, and the completion
 * callback raises the operation's handler with typed event args. Each operation keeps its three
 * delegates in fields, builds them on first use and reuses them afterwards.
 */
namespace FenraTo.QueryDataProxy {
    public partial class QueryDataServiceClient : System.ServiceModel.ClientBase<QueryDataService>, QueryDataService {
        
        /// <summary>
        /// Completion callback for getBrokergeDetailsAsync. ClientBase.InvokeAsync posts it through
        /// the synchronization context captured when the call started, so a caller on a UI thread
        /// receives it on that same thread.
        /// </summary>
        private void OngetBrokergeDetailsCompleted(object state) {
            // If no handler is held in AJ, the outcome of the call, including any error, is
            // dropped here and nothing is thrown to the code that started it.
            if ((this.AJ != null)) {
                // InvokeAsync passes its own InvokeAsyncCompletedEventArgs as the state object, so
                // this cast holds for callbacks that were registered through InvokeAsync.
                System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs)(state));
                // Results, Error, Cancelled and UserState are copied unchanged into the typed
                // args. When Error is set, the call produced no usable result, so a handler should
                // test Error before it reads the result.
                this.AJ(this, new getBrokergeDetailsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload that starts the call with a null user state, so its completion cannot be told
        /// apart from other calls started the same way.
        /// </summary>
        public void getBrokergeDetailsAsync() {
            this.getBrokergeDetailsAsync(null);
        }
        
        /// <summary>
        /// Starts getBrokergeDetails without blocking. The operation takes no arguments, so null is
        /// passed as the input array and OnBegingetBrokergeDetails receives null instead of an
        /// array.
        /// </summary>
        public void getBrokergeDetailsAsync(object userState) {
            // The begin, end and completion delegates are built on the first call and stored in
            // UR, PR and TR. Later calls reuse those same instances instead of allocating new
            // ones.
            if ((this.UR == null)) {
                this.UR = new System.ServiceModel.ClientBase<QueryDataService>.BeginOperationDelegate(this.OnBegingetBrokergeDetails);
            }
            if ((this.PR == null)) {
                this.PR = new System.ServiceModel.ClientBase<QueryDataService>.EndOperationDelegate(this.OnEndgetBrokergeDetails);
            }
            if ((this.TR == null)) {
                this.TR = new System.Threading.SendOrPostCallback(this.OngetBrokergeDetailsCompleted);
            }
            // InvokeAsync calls the begin delegate with the input array. When the call completes,
            // it calls the end delegate to obtain the result array, then posts the TR callback
            // with those results, any captured error and userState.
            base.InvokeAsync(this.UR, null, this.PR, this.TR, userState);
        }
        
        /// <summary>
        /// Blocking form: the calling thread waits on base.Channel until the service replies or the
        /// channel faults or times out, and such a failure surfaces here as an exception.
        /// </summary>
        public Model.clsZipFile getBrokerage(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, string tcTransactiontype, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, int tnEntirebranch, string tcBranchfilter, string lcFirmFilter, string lcReportOutput, int tnEntireproduct, string tcProductfilter, string OptionType) {
            // All 27 arguments pass straight through in declared order, and no validation or
            // defaults are applied on the client side.
            return base.Channel.getBrokerage(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias, tcMainstring, tcSubstring, tcTransactiontype, tnEntireZone, tcZonefilter, tnEntireregion, tcRegionfilter, tnEntirebranch, tcBranchfilter, lcFirmFilter, lcReportOutput, tnEntireproduct, tcProductfilter, OptionType);
        }
        
        /// <summary>
        /// The Advanced browsable state keeps this Begin/End pair out of default IntelliSense
        /// listings. OnBegingetBrokerage below calls it to start the event-style call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetBrokerage(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, string tcTransactiontype, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, int tnEntirebranch, string tcBranchfilter, string lcFirmFilter, string lcReportOutput, int tnEntireproduct, string tcProductfilter, string OptionType, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetBrokerage(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias, tcMainstring, tcSubstring, tcTransactiontype, tnEntireZone, tcZonefilter, tnEntireregion, tcRegionfilter, tnEntirebranch, tcBranchfilter, lcFirmFilter, lcReportOutput, tnEntireproduct, tcProductfilter, OptionType, callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the IAsyncResult that BegingetBrokerage returned on this proxy. A failure
        /// of the remote call is rethrown here, not at Begin.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetBrokerage(System.IAsyncResult result) {
            return base.Channel.EndgetBrokerage(result);
        }
        
        /// <summary>
        /// Adapter between the object-array shape used by InvokeAsync and the typed
        /// BegingetBrokerage signature. It reads the boxed arguments at fixed positions 0 through
        /// 26.
        /// </summary>
        private System.IAsyncResult OnBegingetBrokerage(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Each cast is an unboxing conversion that needs the exact boxed type. A boxed long at
            // index 0 throws InvalidCastException, and a null there throws NullReferenceException,
            // whereas a null in a string slot simply comes through as null.
            int tnEntireexchange = ((int)(inValues[0]));
            string tcExchangecode = ((string)(inValues[1]));
            int tnEntirebooktype = ((int)(inValues[2]));
            string tcBooktypecode = ((string)(inValues[3]));
            int tnStartsettlement = ((int)(inValues[4]));
            int tnEndSettlement = ((int)(inValues[5]));
            // Indexes 6 and 7 hold DateTime values that were boxed whole, so their ticks and Kind
            // arrive exactly as the caller passed them.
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
            string lcReportOutput = ((string)(inValues[23]));
            int tnEntireproduct = ((int)(inValues[24]));
            string tcProductfilter = ((string)(inValues[25]));
            // Index 26 is the last slot read, so the array built in getBrokerageAsync must hold
            // these 27 items in this order. A shorter array throws IndexOutOfRangeException here.
            string OptionType = ((string)(inValues[26]));
            // callback and asyncState come from InvokeAsync and are passed on untouched, because
            // ClientBase uses them to complete the pending call when the channel finishes.
            return this.BegingetBrokerage(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias, tcMainstring, tcSubstring, tcTransactiontype, tnEntireZone, tcZonefilter, tnEntireregion, tcRegionfilter, tnEntirebranch, tcBranchfilter, lcFirmFilter, lcReportOutput, tnEntireproduct, tcProductfilter, OptionType, callback, asyncState);
        }
        
        /// <summary>
        /// End adapter for InvokeAsync: turns the typed result into the object array that later
        /// reaches the handler as e.Results.
        /// </summary>
        private object[] OnEndgetBrokerage(System.IAsyncResult result) {
            // If the remote call failed, EndgetBrokerage throws here. InvokeAsync catches the
            // exception and reports it through the Error property of the completed args, so it
            // does not escape.
            Model.clsZipFile retVal = this.EndgetBrokerage(result);
            // The array has exactly one element, the clsZipFile at index 0, which may be null if
            // the service returned none.
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Completion callback for getBrokerageAsync. It builds getBrokerageCompletedEventArgs and
        /// invokes LJ only when LJ is not null.
        /// </summary>
        private void OngetBrokerageCompleted(object state) {
            if ((this.LJ != null)) {
                System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.LJ(this, new getBrokerageCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload without a user state: it forwards every argument unchanged and supplies null
        /// for userState.
        /// </summary>
        public void getBrokerageAsync(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, string tcTransactiontype, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, int tnEntirebranch, string tcBranchfilter, string lcFirmFilter, string lcReportOutput, int tnEntireproduct, string tcProductfilter, string OptionType) {
            this.getBrokerageAsync(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias, tcMainstring, tcSubstring, tcTransactiontype, tnEntireZone, tcZonefilter, tnEntireregion, tcRegionfilter, tnEntirebranch, tcBranchfilter, lcFirmFilter, lcReportOutput, tnEntireproduct, tcProductfilter, OptionType, null);
        }
        
        /// <summary>
        /// Event-style counterpart of getBrokerage. It returns at once, and the clsZipFile arrives
        /// later through the OR callback instead of as a return value.
        /// </summary>
        public void getBrokerageAsync(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, string tcTransactiontype, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, int tnEntirebranch, string tcBranchfilter, string lcFirmFilter, string lcReportOutput, int tnEntireproduct, string tcProductfilter, string OptionType, object userState) {
            // VR, BR and OR are filled on the first call and reused afterwards, the same scheme
            // that UR, PR and TR use.
            if ((this.VR == null)) {
                this.VR = new System.ServiceModel.ClientBase<QueryDataService>.BeginOperationDelegate(this.OnBegingetBrokerage);
            }
            if ((this.BR == null)) {
                this.BR = new System.ServiceModel.ClientBase<QueryDataService>.EndOperationDelegate(this.OnEndgetBrokerage);
            }
            if ((this.OR == null)) {
                this.OR = new System.Threading.SendOrPostCallback(this.OngetBrokerageCompleted);
            }
            // This element order is the contract with OnBegingetBrokerage: position 0 is
            // tnEntireexchange and position 26 is OptionType. Adding or moving an argument means
            // changing both places together. Otherwise an unboxing cast fails or, for neighbours
            // of the same type such as tcBackend at 11 and tcDbfalias at 12, the values swap
            // without any error.
            base.InvokeAsync(this.VR, new object[] {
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
                        OptionType}, this.BR, this.OR, userState);
        }
        
        /// <summary>
        /// Blocking request whose first 23 arguments, tnEntireexchange through lcFirmFilter, match
        /// getBrokerage. It then takes lcProductFilter, ctxtFileName, tnCopies, gcCompanyName,
        /// lcReportOutput, gcSetupDate, gcSetupTime, lcReportNo and lcReportSelect, followed by the
        /// same product and OptionType tail, 35 arguments in all.
        /// </summary>
        public Model.clsZipFile getDosFile(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, string tcTransactiontype, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, int tnEntirebranch, string tcBranchfilter, string lcFirmFilter, string lcProductFilter, string ctxtFileName, int tnCopies, string gcCompanyName, string lcReportOutput, bool gcSetupDate, bool gcSetupTime, string lcReportNo, string lcReportSelect, int tnEntireproduct, string tcProductfilter, string OptionType) {
            return base.Channel.getDosFile(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias, tcMainstring, tcSubstring, tcTransactiontype, tnEntireZone, tcZonefilter, tnEntireregion, tcRegionfilter, tnEntirebranch, tcBranchfilter, lcFirmFilter, lcProductFilter, ctxtFileName, tnCopies, gcCompanyName, lcReportOutput, gcSetupDate, gcSetupTime, lcReportNo, lcReportSelect, tnEntireproduct, tcProductfilter, OptionType);
        }
        
        /// <summary>
        /// Hidden APM start for getDosFile. callback and asyncState come from the direct caller or
        /// from OnBegingetDosFile when the call runs through InvokeAsync.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetDosFile(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, string tcTransactiontype, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, int tnEntirebranch, string tcBranchfilter, string lcFirmFilter, string lcProductFilter, string ctxtFileName, int tnCopies, string gcCompanyName, string lcReportOutput, bool gcSetupDate, bool gcSetupTime, string lcReportNo, string lcReportSelect, int tnEntireproduct, string tcProductfilter, string OptionType, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetDosFile(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias, tcMainstring, tcSubstring, tcTransactiontype, tnEntireZone, tcZonefilter, tnEntireregion, tcRegionfilter, tnEntirebranch, tcBranchfilter, lcFirmFilter, lcProductFilter, ctxtFileName, tnCopies, gcCompanyName, lcReportOutput, gcSetupDate, gcSetupTime, lcReportNo, lcReportSelect, tnEntireproduct, tcProductfilter, OptionType, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes a BegingetDosFile call on this proxy. A failure of the remote call is rethrown
        /// here.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetDosFile(System.IAsyncResult result) {
            return base.Channel.EndgetDosFile(result);
        }
        
        /// <summary>
        /// Unpacks the 35-slot array built by getDosFileAsync. Its positions match the brokerage
        /// adapter up to index 22 and differ after that.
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
            // Index 23 holds lcProductFilter here but lcReportOutput in OnBegingetBrokerage. An
            // array built for one operation and passed to the other would therefore fill the wrong
            // parameters with no cast failure, because both slots are strings.
            string lcProductFilter = ((string)(inValues[23]));
            string ctxtFileName = ((string)(inValues[24]));
            int tnCopies = ((int)(inValues[25]));
            string gcCompanyName = ((string)(inValues[26]));
            string lcReportOutput = ((string)(inValues[27]));
            // Indexes 28 and 29 must hold boxed bool values. An int such as 1 throws
            // InvalidCastException here instead of being converted.
            bool gcSetupDate = ((bool)(inValues[28]));
            bool gcSetupTime = ((bool)(inValues[29]));
            string lcReportNo = ((string)(inValues[30]));
            string lcReportSelect = ((string)(inValues[31]));
            int tnEntireproduct = ((int)(inValues[32]));
            string tcProductfilter = ((string)(inValues[33]));
            // Index 34 is the last slot read, which matches the 35 items that getDosFileAsync
            // packs.
            string OptionType = ((string)(inValues[34]));
            return this.BegingetDosFile(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias, tcMainstring, tcSubstring, tcTransactiontype, tnEntireZone, tcZonefilter, tnEntireregion, tcRegionfilter, tnEntirebranch, tcBranchfilter, lcFirmFilter, lcProductFilter, ctxtFileName, tnCopies, gcCompanyName, lcReportOutput, gcSetupDate, gcSetupTime, lcReportNo, lcReportSelect, tnEntireproduct, tcProductfilter, OptionType, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the EndgetDosFile result as the single element of the results array. An exception
        /// from EndgetDosFile is caught by InvokeAsync and delivered as e.Error.
        /// </summary>
        private object[] OnEndgetDosFile(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetDosFile(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Completion callback for getDosFileAsync. It raises CJ, if set, with
        /// getDosFileCompletedEventArgs carrying the results, error, cancel flag and user state.
        /// </summary>
        private void OngetDosFileCompleted(object state) {
            if ((this.CJ != null)) {
                System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.CJ(this, new getDosFileCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload that forwards all 35 arguments and passes null as userState.
        /// </summary>
        public void getDosFileAsync(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, string tcTransactiontype, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, int tnEntirebranch, string tcBranchfilter, string lcFirmFilter, string lcProductFilter, string ctxtFileName, int tnCopies, string gcCompanyName, string lcReportOutput, bool gcSetupDate, bool gcSetupTime, string lcReportNo, string lcReportSelect, int tnEntireproduct, string tcProductfilter, string OptionType) {
            this.getDosFileAsync(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias, tcMainstring, tcSubstring, tcTransactiontype, tnEntireZone, tcZonefilter, tnEntireregion, tcRegionfilter, tnEntirebranch, tcBranchfilter, lcFirmFilter, lcProductFilter, ctxtFileName, tnCopies, gcCompanyName, lcReportOutput, gcSetupDate, gcSetupTime, lcReportNo, lcReportSelect, tnEntireproduct, tcProductfilter, OptionType, null);
        }
        
        /// <summary>
        /// Starts getDosFile without blocking. Its begin, end and completion delegates live in SR,
        /// GD and ZD, are built on the first call and are reused afterwards.
        /// </summary>
        public void getDosFileAsync(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, string tcTransactiontype, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, int tnEntirebranch, string tcBranchfilter, string lcFirmFilter, string lcProductFilter, string ctxtFileName, int tnCopies, string gcCompanyName, string lcReportOutput, bool gcSetupDate, bool gcSetupTime, string lcReportNo, string lcReportSelect, int tnEntireproduct, string tcProductfilter, string OptionType, object userState) {
            if ((this.SR == null)) {
                this.SR = new System.ServiceModel.ClientBase<QueryDataService>.BeginOperationDelegate(this.OnBegingetDosFile);
            }
            if ((this.GD == null)) {
                this.GD = new System.ServiceModel.ClientBase<QueryDataService>.EndOperationDelegate(this.OnEndgetDosFile);
            }
            if ((this.ZD == null)) {
                this.ZD = new System.Threading.SendOrPostCallback(this.OngetDosFileCompleted);
            }
            // The array lists the 35 arguments in exactly the order OnBegingetDosFile reads them.
            // For example, tnCopies sits at index 25 and is unboxed there as an int, and
            // gcSetupDate and gcSetupTime sit at 28 and 29 as bools.
            base.InvokeAsync(this.SR, new object[] {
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
                        OptionType}, this.GD, this.ZD, userState);
        }
        
        /// <summary>
        /// Blocking request with just two arguments, tnAngleselection and lcFilter, which returns
        /// the service's clsZipFile directly.
        /// </summary>
        public Model.clsZipFile getCompanylisttable(int tnAngleselection, string lcFilter) {
            return base.Channel.getCompanylisttable(tnAngleselection, lcFilter);
        }
        
        /// <summary>
        /// Low-level start of getCompanylisttable. Each call must be paired with
        /// EndgetCompanylisttable on the IAsyncResult it returns.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetCompanylisttable(int tnAngleselection, string lcFilter, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetCompanylisttable(tnAngleselection, lcFilter, callback, asyncState);
        }
        
        /// <summary>
        /// Completes a BegingetCompanylisttable call and rethrows any failure of the remote call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetCompanylisttable(System.IAsyncResult result) {
            return base.Channel.EndgetCompanylisttable(result);
        }
        
        /// <summary>
        /// Two-slot adapter: index 0 must be a boxed int, and index 1 may be a string or null.
        /// </summary>
        private System.IAsyncResult OnBegingetCompanylisttable(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int tnAngleselection = ((int)(inValues[0]));
            string lcFilter = ((string)(inValues[1]));
            return this.BegingetCompanylisttable(tnAngleselection, lcFilter, callback, asyncState);
        }
        
        /// <summary>
        /// Places the result at index 0 of a one-element array for InvokeAsync to hand to the
        /// completion callback.
        /// </summary>
        private object[] OnEndgetCompanylisttable(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetCompanylisttable(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Completion callback for getCompanylisttableAsync, which raises XJ only when a handler is
        /// present.
        /// </summary>
        private void OngetCompanylisttableCompleted(object state) {
            if ((this.XJ != null)) {
                System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.XJ(this, new getCompanylisttableCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload that passes a null userState.
        /// </summary>
        public void getCompanylisttableAsync(int tnAngleselection, string lcFilter) {
            this.getCompanylisttableAsync(tnAngleselection, lcFilter, null);
        }
        
        /// <summary>
        /// Starts getCompanylisttable without blocking. YD, RD and FD hold its delegates after the
        /// first call.
        /// </summary>
        public void getCompanylisttableAsync(int tnAngleselection, string lcFilter, object userState) {
            if ((this.YD == null)) {
                this.YD = new System.ServiceModel.ClientBase<QueryDataService>.BeginOperationDelegate(this.OnBegingetCompanylisttable);
            }
            if ((this.RD == null)) {
                this.RD = new System.ServiceModel.ClientBase<QueryDataService>.EndOperationDelegate(this.OnEndgetCompanylisttable);
            }
            if ((this.FD == null)) {
                this.FD = new System.Threading.SendOrPostCallback(this.OngetCompanylisttableCompleted);
            }
            // The order tnAngleselection then lcFilter must match the indexes that
            // OnBegingetCompanylisttable reads.
            base.InvokeAsync(this.YD, new object[] {
                        tnAngleselection,
                        lcFilter}, this.RD, this.FD, userState);
        }
        
        /// <summary>
        /// Same parameters and return type as getCompanylisttable but calls a different service
        /// operation. Swapping the two still compiles, yet it sends the request to the other
        /// operation.
        /// </summary>
        public Model.clsZipFile getClientlisttable(int tnAngleselection, string lcFilter) {
            return base.Channel.getClientlisttable(tnAngleselection, lcFilter);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetClientlisttable(int tnAngleselection, string lcFilter, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetClientlisttable(tnAngleselection, lcFilter, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetClientlisttable(System.IAsyncResult result) {
            return base.Channel.EndgetClientlisttable(result);
        }
        
        /// <summary>
        /// Same two-slot layout as the company-list adapter: a boxed int at index 0 and a string or
        /// null at index 1.
        /// </summary>
        private System.IAsyncResult OnBegingetClientlisttable(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int tnAngleselection = ((int)(inValues[0]));
            string lcFilter = ((string)(inValues[1]));
            return this.BegingetClientlisttable(tnAngleselection, lcFilter, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps EndgetClientlisttable's result in the one-element array that becomes e.Results.
        /// </summary>
        private object[] OnEndgetClientlisttable(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetClientlisttable(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Completion callback for getClientlisttableAsync, which invokes UJ only when it is not
        /// null.
        /// </summary>
        private void OngetClientlisttableCompleted(object state) {
            if ((this.UJ != null)) {
                System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.UJ(this, new getClientlisttableCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getClientlisttableAsync(int tnAngleselection, string lcFilter) {
            this.getClientlisttableAsync(tnAngleselection, lcFilter, null);
        }
        
        /// <summary>
        /// Starts getClientlisttable without blocking. WD, JD and KD are created once and reused.
        /// </summary>
        public void getClientlisttableAsync(int tnAngleselection, string lcFilter, object userState) {
            if ((this.WD == null)) {
                this.WD = new System.ServiceModel.ClientBase<QueryDataService>.BeginOperationDelegate(this.OnBegingetClientlisttable);
            }
            if ((this.JD == null)) {
                this.JD = new System.ServiceModel.ClientBase<QueryDataService>.EndOperationDelegate(this.OnEndgetClientlisttable);
            }
            if ((this.KD == null)) {
                this.KD = new System.Threading.SendOrPostCallback(this.OngetClientlisttableCompleted);
            }
            // Argument order must match the indexes that OnBegingetClientlisttable reads.
            base.InvokeAsync(this.WD, new object[] {
                        tnAngleselection,
                        lcFilter}, this.JD, this.KD, userState);
        }
        
        /// <summary>
        /// Blocking request taking a single string, which is forwarded unchanged, null included.
        /// </summary>
        public Model.clsZipFile getCashSegmentCumul(string _OptionType) {
            return base.Channel.getCashSegmentCumul(_OptionType);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetCashSegmentCumul(string _OptionType, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetCashSegmentCumul(_OptionType, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetCashSegmentCumul(System.IAsyncResult result) {
            return base.Channel.EndgetCashSegmentCumul(result);
        }
        
        /// <summary>
        /// Index 0 is cast to string, so a null element passes through as null, while any
        /// non-string value throws InvalidCastException.
        /// </summary>
        private System.IAsyncResult OnBegingetCashSegmentCumul(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string _OptionType = ((string)(inValues[0]));
            return this.BegingetCashSegmentCumul(_OptionType, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the clsZipFile result in a one-element array for InvokeAsync.
        /// </summary>
        private object[] OnEndgetCashSegmentCumul(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetCashSegmentCumul(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Completion callback for getCashSegmentCumulAsync, which raises PJ only if a handler is
        /// set.
        /// </summary>
        private void OngetCashSegmentCumulCompleted(object state) {
            if ((this.PJ != null)) {
                System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.PJ(this, new getCashSegmentCumulCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getCashSegmentCumulAsync(string _OptionType) {
            this.getCashSegmentCumulAsync(_OptionType, null);
        }
        
        /// <summary>
        /// Starts getCashSegmentCumul without blocking, reusing the delegates in HD, ED and QD once
        /// they exist.
        /// </summary>
        public void getCashSegmentCumulAsync(string _OptionType, object userState) {
            if ((this.HD == null)) {
                this.HD = new System.ServiceModel.ClientBase<QueryDataService>.BeginOperationDelegate(this.OnBegingetCashSegmentCumul);
            }
            if ((this.ED == null)) {
                this.ED = new System.ServiceModel.ClientBase<QueryDataService>.EndOperationDelegate(this.OnEndgetCashSegmentCumul);
            }
            if ((this.QD == null)) {
                this.QD = new System.Threading.SendOrPostCallback(this.OngetCashSegmentCumulCompleted);
            }
            // A one-element argument array, read back at index 0 by OnBegingetCashSegmentCumul.
            base.InvokeAsync(this.HD, new object[] {
                        _OptionType}, this.ED, this.QD, userState);
        }
        
        /// <summary>
        /// Blocking request with 34 arguments whose order differs from getBrokerage's. It takes no
        /// tcDbfalias and adds its own set of int, bool, string and DateTime options, so a value
        /// list copied from the brokerage call lands in the wrong slots.
        /// </summary>
        public Model.clsZipFile getCashSegmentDetails(int tnEntireExchange, string tcEXchangeCode, int tnEntirebooktype, string tcBooktypeCode, int tnStartsettlement, int tnEndsettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, string tchavingfilter, string tcTransactiontype, bool tlIgnorebroughtforward, string tcClientfilter, int tnIgnoreExtra, int tnMarkethistory, System.DateTime tdMarketdate, string tcFirmFilter, string tcProductfilter, string tcScripFilter, string OptType, int EntireClients, string OutputType, string tcPANNumber, string tcBranchCode, string tnReportOutType, bool IncludeCharges, int tnExcludeOptionsbf, bool tlBrowseData) {
            return base.Channel.getCashSegmentDetails(tnEntireExchange, tcEXchangeCode, tnEntirebooktype, tcBooktypeCode, tnStartsettlement, tnEndsettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcMainstring, tcSubstring, tnIgnoreexchange, tchavingfilter, tcTransactiontype, tlIgnorebroughtforward, tcClientfilter, tnIgnoreExtra, tnMarkethistory, tdMarketdate, tcFirmFilter, tcProductfilter, tcScripFilter, OptType, EntireClients, OutputType, tcPANNumber, tcBranchCode, tnReportOutType, IncludeCharges, tnExcludeOptionsbf, tlBrowseData);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetCashSegmentDetails(int tnEntireExchange, string tcEXchangeCode, int tnEntirebooktype, string tcBooktypeCode, int tnStartsettlement, int tnEndsettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, string tchavingfilter, string tcTransactiontype, bool tlIgnorebroughtforward, string tcClientfilter, int tnIgnoreExtra, int tnMarkethistory, System.DateTime tdMarketdate, string tcFirmFilter, string tcProductfilter, string tcScripFilter, string OptType, int EntireClients, string OutputType, string tcPANNumber, string tcBranchCode, string tnReportOutType, bool IncludeCharges, int tnExcludeOptionsbf, bool tlBrowseData, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetCashSegmentDetails(tnEntireExchange, tcEXchangeCode, tnEntirebooktype, tcBooktypeCode, tnStartsettlement, tnEndsettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcMainstring, tcSubstring, tnIgnoreexchange, tchavingfilter, tcTransactiontype, tlIgnorebroughtforward, tcClientfilter, tnIgnoreExtra, tnMarkethistory, tdMarketdate, tcFirmFilter, tcProductfilter, tcScripFilter, OptType, EntireClients, OutputType, tcPANNumber, tcBranchCode, tnReportOutType, IncludeCharges, tnExcludeOptionsbf, tlBrowseData, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetCashSegmentDetails(System.IAsyncResult result) {
            return base.Channel.EndgetCashSegmentDetails(result);
        }
        
        /// <summary>
        /// Unpacks the 34-slot input array. Because tcDbfalias is absent, tcMainstring sits at
        /// index 12 here but at 13 in the brokerage and DOS-file adapters.
        /// </summary>
        private System.IAsyncResult OnBegingetCashSegmentDetails(object[] inValues, System.AsyncCallback callback, object asyncState) {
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
            string tcTransactiontype = ((string)(inValues[16]));
            // Index 17 must be a boxed bool, even though the flags at 14, 19 and 20 next to it are
            // ints. Packing a 0 or 1 here throws InvalidCastException.
            bool tlIgnorebroughtforward = ((bool)(inValues[17]));
            string tcClientfilter = ((string)(inValues[18]));
            int tnIgnoreExtra = ((int)(inValues[19]));
            int tnMarkethistory = ((int)(inValues[20]));
            // Index 21 is a third DateTime, after the pair at indexes 6 and 7.
            System.DateTime tdMarketdate = ((System.DateTime)(inValues[21]));
            string tcFirmFilter = ((string)(inValues[22]));
            string tcProductfilter = ((string)(inValues[23]));
            string tcScripFilter = ((string)(inValues[24]));
            string OptType = ((string)(inValues[25]));
            int EntireClients = ((int)(inValues[26]));
            string OutputType = ((string)(inValues[27]));
            string tcPANNumber = ((string)(inValues[28]));
            string tcBranchCode = ((string)(inValues[29]));
            // Index 30 is unboxed as a string, so a boxed int placed there throws
            // InvalidCastException.
            string tnReportOutType = ((string)(inValues[30]));
            bool IncludeCharges = ((bool)(inValues[31]));
            int tnExcludeOptionsbf = ((int)(inValues[32]));
            // Index 33 is the last slot read, so the array supplied through InvokeAsync must hold
            // at least 34 items in this order.
            bool tlBrowseData = ((bool)(inValues[33]));
            return this.BegingetCashSegmentDetails(tnEntireExchange, tcEXchangeCode, tnEntirebooktype, tcBooktypeCode, tnStartsettlement, tnEndsettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcMainstring, tcSubstring, tnIgnoreexchange, tchavingfilter, tcTransactiontype, tlIgnorebroughtforward, tcClientfilter, tnIgnoreExtra, tnMarkethistory, tdMarketdate, tcFirmFilter, tcProductfilter, tcScripFilter, OptType, EntireClients, OutputType, tcPANNumber, tcBranchCode, tnReportOutType, IncludeCharges, tnExcludeOptionsbf, tlBrowseData, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps EndgetCashSegmentDetails's result as the single element of the results array. An
        /// exception thrown by EndgetCashSegmentDetails is reported through e.Error instead.
        /// </summary>
        private object[] OnEndgetCashSegmentDetails(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetCashSegmentDetails(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Completion callback for the event-style getCashSegmentDetails call, posted back on the
        /// caller's synchronization context.
        /// </summary>
        private void OngetCashSegmentDetailsCompleted(object state) {
            // When NJ is null the completion is ignored, including any error the call produced.
            if ((this.NJ != null)) {
                System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs)(state));
                // Copies the results, error, cancel flag and user state into
                // getCashSegmentDetailsCompletedEventArgs before invoking NJ with this proxy as
                // sender.
                this.NJ(this, new getCashSegmentDetailsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
    }
}
