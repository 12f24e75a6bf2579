/*
 * Sends report and profile requests to a remote service through the WCF ClientBase channel and
 * hands back its replies, mostly as Model.clsZipFile values and as an int for the profile update.
 * Each operation here comes in up to three forms: a blocking call, a Begin/End pair built on
 * IAsyncResult, and an event-based ...Async method. The event-based form packs its arguments into
 * an object array and passes it to ClientBase.InvokeAsync along with three delegates cached on the
 * instance. A private OnBegin helper unpacks that array by position and calls Begin; when the call
 * finishes, OnEnd calls End and packs any out values and the result into a new array. OnCompleted
 * then raises the matching Completed event with those results, any error, the cancel flag and the
 * caller's user state. For each operation, the array positions used by the Async, OnBegin and
 * OnEnd methods must stay in step.
 */
namespace FenraTo.MainReportProxy {
    using System.ServiceModel;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using FenraTo;
    
    
    public partial class MainReportServiceClient : System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>, FenraTo.MainReportProxy.MainReportService {
        
        /// <summary>
        /// Starts getBrokerage on the channel and returns at once; the IAsyncResult must later be
        /// passed to EndgetBrokerage to collect the reply. The callback runs when the call
        /// completes, and asyncState comes back as the result's AsyncState. EditorBrowsable
        /// Advanced hides this member from IntelliSense under default editor settings, which steers
        /// callers toward getBrokerageAsync.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetBrokerage(System.Collections.Generic.List<Model.SettlementMasterEntity> _Settlement, System.DateTime tdStartdate, int tnAngleselection, string tcTransactiontype, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetBrokerage(_Settlement, tdStartdate, tnAngleselection, tcTransactiontype, callback, asyncState);
        }
        
        /// <summary>
        /// Collects the clsZipFile for a call started by BegingetBrokerage, waiting for it to
        /// finish if needed. A fault or communication error from that call is raised as an
        /// exception here, so callers of the Begin/End pair must catch it around this call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetBrokerage(System.IAsyncResult result) {
            return base.Channel.EndgetBrokerage(result);
        }
        
        /// <summary>
        /// Serves as the begin delegate that InvokeAsync calls. It reads inValues in the order
        /// getBrokerageAsync built it: 0 the settlement list, 1 the start date, 2 the int
        /// selection, 3 the transaction type. If the order drifts, the casts fail at run time; for
        /// example, reading index 1 as int would unbox a DateTime and throw InvalidCastException.
        /// </summary>
        private System.IAsyncResult OnBegingetBrokerage(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.Generic.List<Model.SettlementMasterEntity> _Settlement = ((System.Collections.Generic.List<Model.SettlementMasterEntity>)(inValues[0]));
            System.DateTime tdStartdate = ((System.DateTime)(inValues[1]));
            int tnAngleselection = ((int)(inValues[2]));
            string tcTransactiontype = ((string)(inValues[3]));
            return this.BegingetBrokerage(_Settlement, tdStartdate, tnAngleselection, tcTransactiontype, callback, asyncState);
        }
        
        /// <summary>
        /// Serves as the end delegate for InvokeAsync. It finishes the call and wraps the single
        /// return value in a one-element array, which ClientBase passes on as e.Results to
        /// OngetBrokerageCompleted.
        /// </summary>
        private object[] OnEndgetBrokerage(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetBrokerage(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Serves as the completion callback that ClientBase posts through the AsyncOperation
        /// captured when InvokeAsync started, so a caller on a UI thread is called back on that
        /// thread. With no subscriber, the results and any error are dropped and nothing is thrown.
        /// </summary>
        private void OngetBrokerageCompleted(object state) {
            if ((this.getBrokerageCompleted != null)) {
                // The cast relies on ClientBase always passing its own
                // InvokeAsyncCompletedEventArgs as the state; Results, Error, Cancelled and
                // UserState are copied from it into the typed event args.
                System.ServiceModel.ClientBase<MainReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MainReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.getBrokerageCompleted(this, new getBrokerageCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// This overload passes a null userState, so handlers of getBrokerageCompleted cannot use
        /// UserState to tell overlapping calls apart.
        /// </summary>
        public void getBrokerageAsync(System.Collections.Generic.List<Model.SettlementMasterEntity> _Settlement, System.DateTime tdStartdate, int tnAngleselection, string tcTransactiontype) {
            this.getBrokerageAsync(_Settlement, tdStartdate, tnAngleselection, tcTransactiontype, null);
        }
        
        public void getBrokerageAsync(System.Collections.Generic.List<Model.SettlementMasterEntity> _Settlement, System.DateTime tdStartdate, int tnAngleselection, string tcTransactiontype, object userState) {
            // Each delegate is created on first use and kept on the instance, so later calls reuse
            // the same three delegates instead of allocating new ones.
            if ((this.onBegingetBrokerageDelegate == null)) {
                this.onBegingetBrokerageDelegate = new System.ServiceModel.ClientBase<MainReportService>.BeginOperationDelegate(this.OnBegingetBrokerage);
            }
            if ((this.onEndgetBrokerageDelegate == null)) {
                this.onEndgetBrokerageDelegate = new System.ServiceModel.ClientBase<MainReportService>.EndOperationDelegate(this.OnEndgetBrokerage);
            }
            if ((this.ongetBrokerageCompletedDelegate == null)) {
                this.ongetBrokerageCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetBrokerageCompleted);
            }
            // The position of each element in this array is the index that OnBegingetBrokerage
            // reads. The method returns before the service replies; the outcome, including any
            // error, arrives only through the getBrokerageCompleted event.
            base.InvokeAsync(this.onBegingetBrokerageDelegate, new object[] {
                        _Settlement,
                        tdStartdate,
                        tnAngleselection,
                        tcTransactiontype}, this.onEndgetBrokerageDelegate, this.ongetBrokerageCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocks until the service replies. p_OutputType is filled from the same reply as the
        /// returned clsZipFile; if the call throws, the caller's variable is not assigned by it.
        /// </summary>
        public Model.clsZipFile getDosSaudaregister(out string p_OutputType, int tnAngleselection, string tcCashsettlementfilter, string tcFosettlementfilter, System.DateTime tdTransactiondate, string tcExchBooktyp, string tcTrnsactionType, int tnFileType, int tncopies, string tcfilename, string OptionType, int tnZeroBrokerage) {
            return base.Channel.getDosSaudaregister(out p_OutputType, tnAngleselection, tcCashsettlementfilter, tcFosettlementfilter, tdTransactiondate, tcExchBooktyp, tcTrnsactionType, tnFileType, tncopies, tcfilename, OptionType, tnZeroBrokerage);
        }
        
        /// <summary>
        /// Unlike the blocking form, Begin takes no out parameter; the output type is delivered
        /// only when EndgetDosSaudaregister is called with the returned IAsyncResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetDosSaudaregister(int tnAngleselection, string tcCashsettlementfilter, string tcFosettlementfilter, System.DateTime tdTransactiondate, string tcExchBooktyp, string tcTrnsactionType, int tnFileType, int tncopies, string tcfilename, string OptionType, int tnZeroBrokerage, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetDosSaudaregister(tnAngleselection, tcCashsettlementfilter, tcFosettlementfilter, tdTransactiondate, tcExchBooktyp, tcTrnsactionType, tnFileType, tncopies, tcfilename, OptionType, tnZeroBrokerage, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the clsZipFile and sets p_OutputType for the call identified by result. Errors
        /// from the call are raised here.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetDosSaudaregister(out string p_OutputType, System.IAsyncResult result) {
            return base.Channel.EndgetDosSaudaregister(out p_OutputType, result);
        }
        
        /// <summary>
        /// inValues holds 11 entries, at indices 0 to 10, in the order getDosSaudaregisterAsync
        /// adds them; for example tnZeroBrokerage is index 10 and tcfilename index 8. Adding or
        /// reordering a parameter means changing both that array and these indices.
        /// </summary>
        private System.IAsyncResult OnBegingetDosSaudaregister(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int tnAngleselection = ((int)(inValues[0]));
            string tcCashsettlementfilter = ((string)(inValues[1]));
            string tcFosettlementfilter = ((string)(inValues[2]));
            System.DateTime tdTransactiondate = ((System.DateTime)(inValues[3]));
            string tcExchBooktyp = ((string)(inValues[4]));
            string tcTrnsactionType = ((string)(inValues[5]));
            int tnFileType = ((int)(inValues[6]));
            int tncopies = ((int)(inValues[7]));
            string tcfilename = ((string)(inValues[8]));
            string OptionType = ((string)(inValues[9]));
            int tnZeroBrokerage = ((int)(inValues[10]));
            return this.BegingetDosSaudaregister(tnAngleselection, tcCashsettlementfilter, tcFosettlementfilter, tdTransactiondate, tcExchBooktyp, tcTrnsactionType, tnFileType, tncopies, tcfilename, OptionType, tnZeroBrokerage, callback, asyncState);
        }
        
        private object[] OnEndgetDosSaudaregister(System.IAsyncResult result) {
            // GetDefaultValueForInitialization gives default(string), which is null. It exists
            // only so the local is assigned before the out call, and EndgetDosSaudaregister
            // overwrites it.
            string p_OutputType = this.GetDefaultValueForInitialization<string>();
            Model.clsZipFile retVal = this.EndgetDosSaudaregister(out p_OutputType, result);
            // The results array puts the out value first and the return value second: results[0]
            // is p_OutputType and results[1] is the clsZipFile.
            // getDosSaudaregisterCompletedEventArgs receives the array in this order.
            return new object[] {
                    p_OutputType,
                    retVal};
        }
        
        /// <summary>
        /// Raises getDosSaudaregisterCompleted on the captured context with the two-element results
        /// array. With no handler attached, the output type, the file and any error are discarded.
        /// </summary>
        private void OngetDosSaudaregisterCompleted(object state) {
            if ((this.getDosSaudaregisterCompleted != null)) {
                System.ServiceModel.ClientBase<MainReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MainReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.getDosSaudaregisterCompleted(this, new getDosSaudaregisterCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes null as userState to the full overload; every other argument is forwarded
        /// unchanged.
        /// </summary>
        public void getDosSaudaregisterAsync(int tnAngleselection, string tcCashsettlementfilter, string tcFosettlementfilter, System.DateTime tdTransactiondate, string tcExchBooktyp, string tcTrnsactionType, int tnFileType, int tncopies, string tcfilename, string OptionType, int tnZeroBrokerage) {
            this.getDosSaudaregisterAsync(tnAngleselection, tcCashsettlementfilter, tcFosettlementfilter, tdTransactiondate, tcExchBooktyp, tcTrnsactionType, tnFileType, tncopies, tcfilename, OptionType, tnZeroBrokerage, null);
        }
        
        public void getDosSaudaregisterAsync(int tnAngleselection, string tcCashsettlementfilter, string tcFosettlementfilter, System.DateTime tdTransactiondate, string tcExchBooktyp, string tcTrnsactionType, int tnFileType, int tncopies, string tcfilename, string OptionType, int tnZeroBrokerage, object userState) {
            // These fields are separate from the getBrokerage ones, so each operation keeps its
            // own begin, end and completion delegates, created once per client instance.
            if ((this.onBegingetDosSaudaregisterDelegate == null)) {
                this.onBegingetDosSaudaregisterDelegate = new System.ServiceModel.ClientBase<MainReportService>.BeginOperationDelegate(this.OnBegingetDosSaudaregister);
            }
            if ((this.onEndgetDosSaudaregisterDelegate == null)) {
                this.onEndgetDosSaudaregisterDelegate = new System.ServiceModel.ClientBase<MainReportService>.EndOperationDelegate(this.OnEndgetDosSaudaregister);
            }
            if ((this.ongetDosSaudaregisterCompletedDelegate == null)) {
                this.ongetDosSaudaregisterCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetDosSaudaregisterCompleted);
            }
            // The order of these 11 values must match the indices read in
            // OnBegingetDosSaudaregister. The int and DateTime values are boxed into the array and
            // unboxed there.
            base.InvokeAsync(this.onBegingetDosSaudaregisterDelegate, new object[] {
                        tnAngleselection,
                        tcCashsettlementfilter,
                        tcFosettlementfilter,
                        tdTransactiondate,
                        tcExchBooktyp,
                        tcTrnsactionType,
                        tnFileType,
                        tncopies,
                        tcfilename,
                        OptionType,
                        tnZeroBrokerage}, this.onEndgetDosSaudaregisterDelegate, this.ongetDosSaudaregisterCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call with no arguments that returns the service's clsZipFile reply directly.
        /// </summary>
        public Model.clsZipFile getProfileSettingDetails() {
            return base.Channel.getProfileSettingDetails();
        }
        
        /// <summary>
        /// Starts the parameterless call; the callback and asyncState are passed straight through
        /// to the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetProfileSettingDetails(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetProfileSettingDetails(callback, asyncState);
        }
        
        /// <summary>
        /// Collects the clsZipFile for a call begun by BegingetProfileSettingDetails and raises any
        /// error from it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetProfileSettingDetails(System.IAsyncResult result) {
            return base.Channel.EndgetProfileSettingDetails(result);
        }
        
        /// <summary>
        /// Ignores inValues, because getProfileSettingDetailsAsync passes null for it; indexing the
        /// array here would throw NullReferenceException.
        /// </summary>
        private System.IAsyncResult OnBegingetProfileSettingDetails(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BegingetProfileSettingDetails(callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the reply in a one-element array, so e.Results[0] is the clsZipFile when
        /// getProfileSettingDetailsCompleted is raised.
        /// </summary>
        private object[] OnEndgetProfileSettingDetails(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetProfileSettingDetails(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Builds getProfileSettingDetailsCompletedEventArgs from the ClientBase state only when a
        /// handler is attached.
        /// </summary>
        private void OngetProfileSettingDetailsCompleted(object state) {
            if ((this.getProfileSettingDetailsCompleted != null)) {
                System.ServiceModel.ClientBase<MainReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MainReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.getProfileSettingDetailsCompleted(this, new getProfileSettingDetailsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null userState to the overload below.
        /// </summary>
        public void getProfileSettingDetailsAsync() {
            this.getProfileSettingDetailsAsync(null);
        }
        
        /// <summary>
        /// The delegates are created on first use, then InvokeAsync is given null for the argument
        /// array because the operation takes no parameters.
        /// </summary>
        public void getProfileSettingDetailsAsync(object userState) {
            if ((this.onBegingetProfileSettingDetailsDelegate == null)) {
                this.onBegingetProfileSettingDetailsDelegate = new System.ServiceModel.ClientBase<MainReportService>.BeginOperationDelegate(this.OnBegingetProfileSettingDetails);
            }
            if ((this.onEndgetProfileSettingDetailsDelegate == null)) {
                this.onEndgetProfileSettingDetailsDelegate = new System.ServiceModel.ClientBase<MainReportService>.EndOperationDelegate(this.OnEndgetProfileSettingDetails);
            }
            if ((this.ongetProfileSettingDetailsCompletedDelegate == null)) {
                this.ongetProfileSettingDetailsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetProfileSettingDetailsCompleted);
            }
            base.InvokeAsync(this.onBegingetProfileSettingDetailsDelegate, null, this.onEndgetProfileSettingDetailsDelegate, this.ongetProfileSettingDetailsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocks until the service returns an int. The three strings are forwarded as given, and
        /// what the int means is decided by the service.
        /// </summary>
        public int UpdateProfileSettingDetails(string tcGlobalosonly, string tcGlobalonmarket, string tcemail) {
            return base.Channel.UpdateProfileSettingDetails(tcGlobalosonly, tcGlobalonmarket, tcemail);
        }
        
        /// <summary>
        /// Begins the update with the three strings in the same order as the blocking form; no
        /// value comes back until EndUpdateProfileSettingDetails is called.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginUpdateProfileSettingDetails(string tcGlobalosonly, string tcGlobalonmarket, string tcemail, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateProfileSettingDetails(tcGlobalosonly, tcGlobalonmarket, tcemail, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the service's int for the update begun with result and raises any error from the
        /// call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public int EndUpdateProfileSettingDetails(System.IAsyncResult result) {
            return base.Channel.EndUpdateProfileSettingDetails(result);
        }
        
        /// <summary>
        /// Reads three strings at indices 0 to 2, matching the array built in
        /// UpdateProfileSettingDetailsAsync. A null string passes through the cast unchanged.
        /// </summary>
        private System.IAsyncResult OnBeginUpdateProfileSettingDetails(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string tcGlobalosonly = ((string)(inValues[0]));
            string tcGlobalonmarket = ((string)(inValues[1]));
            string tcemail = ((string)(inValues[2]));
            return this.BeginUpdateProfileSettingDetails(tcGlobalosonly, tcGlobalonmarket, tcemail, callback, asyncState);
        }
        
        /// <summary>
        /// The int return value is boxed into a one-element array, so handlers get it as
        /// e.Results[0] and must unbox it as int.
        /// </summary>
        private object[] OnEndUpdateProfileSettingDetails(System.IAsyncResult result) {
            int retVal = this.EndUpdateProfileSettingDetails(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises UpdateProfileSettingDetailsCompleted with the boxed int, or with Error set if the
        /// call failed; without a handler the outcome is not seen.
        /// </summary>
        private void OnUpdateProfileSettingDetailsCompleted(object state) {
            if ((this.UpdateProfileSettingDetailsCompleted != null)) {
                System.ServiceModel.ClientBase<MainReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MainReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.UpdateProfileSettingDetailsCompleted(this, new UpdateProfileSettingDetailsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null userState to the full overload.
        /// </summary>
        public void UpdateProfileSettingDetailsAsync(string tcGlobalosonly, string tcGlobalonmarket, string tcemail) {
            this.UpdateProfileSettingDetailsAsync(tcGlobalosonly, tcGlobalonmarket, tcemail, null);
        }
        
        /// <summary>
        /// Delegates are created once per instance. The argument order here (osonly, onmarket,
        /// email) fixes the indices read by OnBeginUpdateProfileSettingDetails.
        /// </summary>
        public void UpdateProfileSettingDetailsAsync(string tcGlobalosonly, string tcGlobalonmarket, string tcemail, object userState) {
            if ((this.onBeginUpdateProfileSettingDetailsDelegate == null)) {
                this.onBeginUpdateProfileSettingDetailsDelegate = new System.ServiceModel.ClientBase<MainReportService>.BeginOperationDelegate(this.OnBeginUpdateProfileSettingDetails);
            }
            if ((this.onEndUpdateProfileSettingDetailsDelegate == null)) {
                this.onEndUpdateProfileSettingDetailsDelegate = new System.ServiceModel.ClientBase<MainReportService>.EndOperationDelegate(this.OnEndUpdateProfileSettingDetails);
            }
            if ((this.onUpdateProfileSettingDetailsCompletedDelegate == null)) {
                this.onUpdateProfileSettingDetailsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdateProfileSettingDetailsCompleted);
            }
            base.InvokeAsync(this.onBeginUpdateProfileSettingDetailsDelegate, new object[] {
                        tcGlobalosonly,
                        tcGlobalonmarket,
                        tcemail}, this.onEndUpdateProfileSettingDetailsDelegate, this.onUpdateProfileSettingDetailsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call over the given date range. Both dates are passed as given, and nothing
        /// here checks that the start comes before the end.
        /// </summary>
        public Model.clsZipFile getDematRequestRegister(System.DateTime tdStartdate, System.DateTime tdEnddate) {
            return base.Channel.getDematRequestRegister(tdStartdate, tdEnddate);
        }
        
        /// <summary>
        /// Begins the same request without blocking; the dates go to the channel unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetDematRequestRegister(System.DateTime tdStartdate, System.DateTime tdEnddate, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetDematRequestRegister(tdStartdate, tdEnddate, callback, asyncState);
        }
        
        /// <summary>
        /// Collects the clsZipFile for the request begun with result.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetDematRequestRegister(System.IAsyncResult result) {
            return base.Channel.EndgetDematRequestRegister(result);
        }
        
        /// <summary>
        /// Unboxes index 0 as the start date and index 1 as the end date. Swapping the two in
        /// getDatRequestRegisterAsync would not fail a cast, since both are DateTime, but would
        /// silently send the range reversed.
        /// </summary>
        private System.IAsyncResult OnBegingetDematRequestRegister(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.DateTime tdStartdate = ((System.DateTime)(inValues[0]));
            System.DateTime tdEnddate = ((System.DateTime)(inValues[1]));
            return this.BegingetDematRequestRegister(tdStartdate, tdEnddate, callback, asyncState);
        }
        
        /// <summary>
        /// Places the single reply at e.Results[0].
        /// </summary>
        private object[] OnEndgetDematRequestRegister(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetDematRequestRegister(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises getDematRequestRegisterCompleted with the reply, any error, the cancel flag and
        /// the user state.
        /// </summary>
        private void OngetDematRequestRegisterCompleted(object state) {
            if ((this.getDematRequestRegisterCompleted != null)) {
                System.ServiceModel.ClientBase<MainReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MainReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.getDematRequestRegisterCompleted(this, new getDematRequestRegisterCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null userState to the overload below.
        /// </summary>
        public void getDematRequestRegisterAsync(System.DateTime tdStartdate, System.DateTime tdEnddate) {
            this.getDematRequestRegisterAsync(tdStartdate, tdEnddate, null);
        }
        
        /// <summary>
        /// Delegates are created on first use; the two dates are boxed in start-then-end order for
        /// OnBegingetDematRequestRegister.
        /// </summary>
        public void getDematRequestRegisterAsync(System.DateTime tdStartdate, System.DateTime tdEnddate, object userState) {
            if ((this.onBegingetDematRequestRegisterDelegate == null)) {
                this.onBegingetDematRequestRegisterDelegate = new System.ServiceModel.ClientBase<MainReportService>.BeginOperationDelegate(this.OnBegingetDematRequestRegister);
            }
            if ((this.onEndgetDematRequestRegisterDelegate == null)) {
                this.onEndgetDematRequestRegisterDelegate = new System.ServiceModel.ClientBase<MainReportService>.EndOperationDelegate(this.OnEndgetDematRequestRegister);
            }
            if ((this.ongetDematRequestRegisterCompletedDelegate == null)) {
                this.ongetDematRequestRegisterCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetDematRequestRegisterCompleted);
            }
            base.InvokeAsync(this.onBegingetDematRequestRegisterDelegate, new object[] {
                        tdStartdate,
                        tdEnddate}, this.onEndgetDematRequestRegisterDelegate, this.ongetDematRequestRegisterCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call for the DtFrom to DtTo range; it returns the clsZipFile produced by the
        /// service.
        /// </summary>
        public Model.clsZipFile getChatMessageDetails(System.DateTime DtFrom, System.DateTime DtTo) {
            return base.Channel.getChatMessageDetails(DtFrom, DtTo);
        }
        
        /// <summary>
        /// Begins the same request; both dates go to the channel unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetChatMessageDetails(System.DateTime DtFrom, System.DateTime DtTo, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetChatMessageDetails(DtFrom, DtTo, callback, asyncState);
        }
        
        /// <summary>
        /// Collects the reply for the call begun with result and raises any error from it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetChatMessageDetails(System.IAsyncResult result) {
            return base.Channel.EndgetChatMessageDetails(result);
        }
        
        /// <summary>
        /// Index 0 is DtFrom and index 1 is DtTo. As with the demat register, both are DateTime, so
        /// a swapped order would not throw and would only reverse the range.
        /// </summary>
        private System.IAsyncResult OnBegingetChatMessageDetails(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.DateTime DtFrom = ((System.DateTime)(inValues[0]));
            System.DateTime DtTo = ((System.DateTime)(inValues[1]));
            return this.BegingetChatMessageDetails(DtFrom, DtTo, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the reply as the only element of e.Results.
        /// </summary>
        private object[] OnEndgetChatMessageDetails(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetChatMessageDetails(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises getChatMessageDetailsCompleted only if a handler is attached.
        /// </summary>
        private void OngetChatMessageDetailsCompleted(object state) {
            if ((this.getChatMessageDetailsCompleted != null)) {
                System.ServiceModel.ClientBase<MainReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MainReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.getChatMessageDetailsCompleted(this, new getChatMessageDetailsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null userState to the full overload.
        /// </summary>
        public void getChatMessageDetailsAsync(System.DateTime DtFrom, System.DateTime DtTo) {
            this.getChatMessageDetailsAsync(DtFrom, DtTo, null);
        }
        
        /// <summary>
        /// Delegates are created once; the dates are packed in From-then-To order for
        /// OnBegingetChatMessageDetails.
        /// </summary>
        public void getChatMessageDetailsAsync(System.DateTime DtFrom, System.DateTime DtTo, object userState) {
            if ((this.onBegingetChatMessageDetailsDelegate == null)) {
                this.onBegingetChatMessageDetailsDelegate = new System.ServiceModel.ClientBase<MainReportService>.BeginOperationDelegate(this.OnBegingetChatMessageDetails);
            }
            if ((this.onEndgetChatMessageDetailsDelegate == null)) {
                this.onEndgetChatMessageDetailsDelegate = new System.ServiceModel.ClientBase<MainReportService>.EndOperationDelegate(this.OnEndgetChatMessageDetails);
            }
            if ((this.ongetChatMessageDetailsCompletedDelegate == null)) {
                this.ongetChatMessageDetailsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetChatMessageDetailsCompleted);
            }
            base.InvokeAsync(this.onBegingetChatMessageDetailsDelegate, new object[] {
                        DtFrom,
                        DtTo}, this.onEndgetChatMessageDetailsDelegate, this.ongetChatMessageDetailsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call with eight filter arguments: one int followed by seven strings, forwarded
        /// in the same order.
        /// </summary>
        public Model.clsZipFile getClientBillList(int _Angleselection, string _Ordercriteria, string tcBillFilter, string tcStartclientcode, string tcEndclientcode, string tcStartclientname, string tcEndclientname, string tcClientfilter) {
            return base.Channel.getClientBillList(_Angleselection, _Ordercriteria, tcBillFilter, tcStartclientcode, tcEndclientcode, tcStartclientname, tcEndclientname, tcClientfilter);
        }
        
        /// <summary>
        /// Begins the same eight-argument request without blocking.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetClientBillList(int _Angleselection, string _Ordercriteria, string tcBillFilter, string tcStartclientcode, string tcEndclientcode, string tcStartclientname, string tcEndclientname, string tcClientfilter, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetClientBillList(_Angleselection, _Ordercriteria, tcBillFilter, tcStartclientcode, tcEndclientcode, tcStartclientname, tcEndclientname, tcClientfilter, callback, asyncState);
        }
        
        /// <summary>
        /// Collects the clsZipFile for the request begun with result.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetClientBillList(System.IAsyncResult result) {
            return base.Channel.EndgetClientBillList(result);
        }
        
        /// <summary>
        /// Reads 8 entries at indices 0 to 7: index 0 is unboxed as int and indices 1 to 7 are cast
        /// as strings. Because seven neighbouring values are all strings, a reordering in
        /// getClientBillListAsync would not throw and would send filters in the wrong positions.
        /// </summary>
        private System.IAsyncResult OnBegingetClientBillList(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int _Angleselection = ((int)(inValues[0]));
            string _Ordercriteria = ((string)(inValues[1]));
            string tcBillFilter = ((string)(inValues[2]));
            string tcStartclientcode = ((string)(inValues[3]));
            string tcEndclientcode = ((string)(inValues[4]));
            string tcStartclientname = ((string)(inValues[5]));
            string tcEndclientname = ((string)(inValues[6]));
            string tcClientfilter = ((string)(inValues[7]));
            return this.BegingetClientBillList(_Angleselection, _Ordercriteria, tcBillFilter, tcStartclientcode, tcEndclientcode, tcStartclientname, tcEndclientname, tcClientfilter, callback, asyncState);
        }
        
        /// <summary>
        /// Puts the single clsZipFile at e.Results[0].
        /// </summary>
        private object[] OnEndgetClientBillList(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetClientBillList(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises getClientBillListCompleted with the results array built by
        /// OnEndgetClientBillList.
        /// </summary>
        private void OngetClientBillListCompleted(object state) {
            if ((this.getClientBillListCompleted != null)) {
                System.ServiceModel.ClientBase<MainReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MainReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.getClientBillListCompleted(this, new getClientBillListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null userState to the overload below.
        /// </summary>
        public void getClientBillListAsync(int _Angleselection, string _Ordercriteria, string tcBillFilter, string tcStartclientcode, string tcEndclientcode, string tcStartclientname, string tcEndclientname, string tcClientfilter) {
            this.getClientBillListAsync(_Angleselection, _Ordercriteria, tcBillFilter, tcStartclientcode, tcEndclientcode, tcStartclientname, tcEndclientname, tcClientfilter, null);
        }
        
        /// <summary>
        /// Delegates are created on first use; the order of the eight values below must match
        /// indices 0 to 7 in OnBegingetClientBillList.
        /// </summary>
        public void getClientBillListAsync(int _Angleselection, string _Ordercriteria, string tcBillFilter, string tcStartclientcode, string tcEndclientcode, string tcStartclientname, string tcEndclientname, string tcClientfilter, object userState) {
            if ((this.onBegingetClientBillListDelegate == null)) {
                this.onBegingetClientBillListDelegate = new System.ServiceModel.ClientBase<MainReportService>.BeginOperationDelegate(this.OnBegingetClientBillList);
            }
            if ((this.onEndgetClientBillListDelegate == null)) {
                this.onEndgetClientBillListDelegate = new System.ServiceModel.ClientBase<MainReportService>.EndOperationDelegate(this.OnEndgetClientBillList);
            }
            if ((this.ongetClientBillListCompletedDelegate == null)) {
                this.ongetClientBillListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetClientBillListCompleted);
            }
            base.InvokeAsync(this.onBegingetClientBillListDelegate, new object[] {
                        _Angleselection,
                        _Ordercriteria,
                        tcBillFilter,
                        tcStartclientcode,
                        tcEndclientcode,
                        tcStartclientname,
                        tcEndclientname,
                        tcClientfilter}, this.onEndgetClientBillListDelegate, this.ongetClientBillListCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call with 24 inputs that returns a clsZipFile and also fills lstSebiRegino from
        /// the same reply. The list is set only if the call returns normally.
        /// </summary>
        public Model.clsZipFile GetClientBill(out System.Collections.Generic.List<Model.GetSebiRegJurisdiction> lstSebiRegino, int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcClientcode, string tcClientFilter, string tcStartclientname, string tcEndclientname, bool tlStockexchange, string tcDbillCashsettlementfilter, string tcDbillFosettlementfilter, string tcCbillCashsettlementfilter, string tcCbillFosettlementfilter, int tnEntireDates, System.DateTime tdStartDate, System.DateTime tdEndDate, string tcPANNo, string tcBranchCode, bool tlBrowseData) {
            return base.Channel.GetClientBill(out lstSebiRegino, tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcClientcode, tcClientFilter, tcStartclientname, tcEndclientname, tlStockexchange, tcDbillCashsettlementfilter, tcDbillFosettlementfilter, tcCbillCashsettlementfilter, tcCbillFosettlementfilter, tnEntireDates, tdStartDate, tdEndDate, tcPANNo, tcBranchCode, tlBrowseData);
        }
        
        /// <summary>
        /// Begins the 24-argument request. The list comes back only through EndGetClientBill's out
        /// parameter.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetClientBill(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcClientcode, string tcClientFilter, string tcStartclientname, string tcEndclientname, bool tlStockexchange, string tcDbillCashsettlementfilter, string tcDbillFosettlementfilter, string tcCbillCashsettlementfilter, string tcCbillFosettlementfilter, int tnEntireDates, System.DateTime tdStartDate, System.DateTime tdEndDate, string tcPANNo, string tcBranchCode, bool tlBrowseData, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetClientBill(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcClientcode, tcClientFilter, tcStartclientname, tcEndclientname, tlStockexchange, tcDbillCashsettlementfilter, tcDbillFosettlementfilter, tcCbillCashsettlementfilter, tcCbillFosettlementfilter, tnEntireDates, tdStartDate, tdEndDate, tcPANNo, tcBranchCode, tlBrowseData, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the clsZipFile and sets lstSebiRegino for the call begun with result; errors
        /// from the call are raised here.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndGetClientBill(out System.Collections.Generic.List<Model.GetSebiRegJurisdiction> lstSebiRegino, System.IAsyncResult result) {
            return base.Channel.EndGetClientBill(out lstSebiRegino, result);
        }
        
        /// <summary>
        /// Reads 24 entries at indices 0 to 23, mixing int, string, bool and DateTime values; for
        /// example tlStockexchange is index 13, tdStartDate index 19 and tlBrowseData index 23. Any
        /// change to the parameter list must be made in the same order both here and in the array
        /// built by the GetClientBillAsync overload that packs the values.
        /// </summary>
        private System.IAsyncResult OnBeginGetClientBill(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int tnEntireexchange = ((int)(inValues[0]));
            string tcExchangecode = ((string)(inValues[1]));
            int tnEntirebooktype = ((int)(inValues[2]));
            string tcBooktypecode = ((string)(inValues[3]));
            int tnStartsettlement = ((int)(inValues[4]));
            int tnEndSettlement = ((int)(inValues[5]));
            int tnIgnorefirmnumber = ((int)(inValues[6]));
            int tnAngleselection = ((int)(inValues[7]));
            int tnDatasessionid = ((int)(inValues[8]));
            string tcClientcode = ((string)(inValues[9]));
            string tcClientFilter = ((string)(inValues[10]));
            string tcStartclientname = ((string)(inValues[11]));
            string tcEndclientname = ((string)(inValues[12]));
            bool tlStockexchange = ((bool)(inValues[13]));
            string tcDbillCashsettlementfilter = ((string)(inValues[14]));
            string tcDbillFosettlementfilter = ((string)(inValues[15]));
            string tcCbillCashsettlementfilter = ((string)(inValues[16]));
            string tcCbillFosettlementfilter = ((string)(inValues[17]));
            int tnEntireDates = ((int)(inValues[18]));
            System.DateTime tdStartDate = ((System.DateTime)(inValues[19]));
            System.DateTime tdEndDate = ((System.DateTime)(inValues[20]));
            string tcPANNo = ((string)(inValues[21]));
            string tcBranchCode = ((string)(inValues[22]));
            bool tlBrowseData = ((bool)(inValues[23]));
            return this.BeginGetClientBill(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcClientcode, tcClientFilter, tcStartclientname, tcEndclientname, tlStockexchange, tcDbillCashsettlementfilter, tcDbillFosettlementfilter, tcCbillCashsettlementfilter, tcCbillFosettlementfilter, tnEntireDates, tdStartDate, tdEndDate, tcPANNo, tcBranchCode, tlBrowseData, callback, asyncState);
        }
        
        /// <summary>
        /// The list local starts as default, which is null, only so it is assigned before the out
        /// call; EndGetClientBill replaces it with the service's list.
        /// </summary>
        private object[] OnEndGetClientBill(System.IAsyncResult result) {
            System.Collections.Generic.List<Model.GetSebiRegJurisdiction> lstSebiRegino = this.GetDefaultValueForInitialization<System.Collections.Generic.List<Model.GetSebiRegJurisdiction>>();
            Model.clsZipFile retVal = this.EndGetClientBill(out lstSebiRegino, result);
            // Results are ordered out value first and return value second: results[0] is the
            // GetSebiRegJurisdiction list and results[1] is the clsZipFile.
            return new object[] {
                    lstSebiRegino,
                    retVal};
        }
        
        /// <summary>
        /// Raises GetClientBillCompleted with the two-element results, any error, the cancel flag
        /// and the user state; nothing is raised if no handler is attached.
        /// </summary>
        private void OnGetClientBillCompleted(object state) {
            if ((this.GetClientBillCompleted != null)) {
                System.ServiceModel.ClientBase<MainReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MainReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetClientBillCompleted(this, new FenraTo.MainReportProxy.GetClientBillCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards all 24 arguments unchanged with a null userState to the overload that takes a
        /// user state.
        /// </summary>
        public void GetClientBillAsync(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcClientcode, string tcClientFilter, string tcStartclientname, string tcEndclientname, bool tlStockexchange, string tcDbillCashsettlementfilter, string tcDbillFosettlementfilter, string tcCbillCashsettlementfilter, string tcCbillFosettlementfilter, int tnEntireDates, System.DateTime tdStartDate, System.DateTime tdEndDate, string tcPANNo, string tcBranchCode, bool tlBrowseData) {
            this.GetClientBillAsync(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcClientcode, tcClientFilter, tcStartclientname, tcEndclientname, tlStockexchange, tcDbillCashsettlementfilter, tcDbillFosettlementfilter, tcCbillCashsettlementfilter, tcCbillFosettlementfilter, tnEntireDates, tdStartDate, tdEndDate, tcPANNo, tcBranchCode, tlBrowseData, null);
        }
    }
}
