// Written for the build in the generated style of the proxy files beside it: the members of DayToDayServiceClient that the service interface or its callers need and no proxy file held (operations, delegate fields, events).
namespace FenraTo.DayToDayProxy {
    
    
    public partial class DayToDayServiceClient : System.ServiceModel.ClientBase<FenraTo.DayToDayProxy.DayToDayService>, FenraTo.DayToDayProxy.DayToDayService {
        
        /// <summary>
        /// Each operation keeps three cached delegates for ClientBase.InvokeAsync: begin, end and
        /// completion. They are created on the first Async call and reused by every later call on
        /// the same client instance, so repeated calls do not allocate new delegates.
        /// </summary>
        private System.ServiceModel.ClientBase<FenraTo.DayToDayProxy.DayToDayService>.BeginOperationDelegate onBeginGetPledgeeDetailsDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.DayToDayProxy.DayToDayService>.EndOperationDelegate onEndGetPledgeeDetailsDelegate;
        
        /// <summary>
        /// InvokeAsync posts this callback through the synchronization context captured when the
        /// call started. The matching Completed event therefore fires on that context, for example
        /// on the UI thread that began the call, and not on the thread that received the reply.
        /// </summary>
        private System.Threading.SendOrPostCallback onGetPledgeeDetailsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.DayToDayProxy.DayToDayService>.BeginOperationDelegate onBeginSearchCashCompanyMasterDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.DayToDayProxy.DayToDayService>.EndOperationDelegate onEndSearchCashCompanyMasterDelegate;
        
        private System.Threading.SendOrPostCallback onSearchCashCompanyMasterCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.DayToDayProxy.DayToDayService>.BeginOperationDelegate onBeginUpdatePoatoMarginPledgeDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.DayToDayProxy.DayToDayService>.EndOperationDelegate onEndUpdatePoatoMarginPledgeDelegate;
        
        private System.Threading.SendOrPostCallback onUpdatePoatoMarginPledgeCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.DayToDayProxy.DayToDayService>.BeginOperationDelegate onBegingetPoatoMarginPledgeDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.DayToDayProxy.DayToDayService>.EndOperationDelegate onEndgetPoatoMarginPledgeDelegate;
        
        private System.Threading.SendOrPostCallback ongetPoatoMarginPledgeCompletedDelegate;
        
        /// <summary>
        /// A Completed event fires for success, fault and cancellation alike. A handler should
        /// check Error and Cancelled before relying on Results, because a failed call carries no
        /// service value.
        /// </summary>
        public event System.EventHandler<GetPledgeeDetailsCompletedEventArgs> GetPledgeeDetailsCompleted;
        
        public event System.EventHandler<SearchCashCompanyMasterCompletedEventArgs> SearchCashCompanyMasterCompleted;
        
        public event System.EventHandler<UpdatePoatoMarginPledgeCompletedEventArgs> UpdatePoatoMarginPledgeCompleted;
        
        public event System.EventHandler<getPoatoMarginPledgeCompletedEventArgs> getPoatoMarginPledgeCompleted;
        
        /// <summary>
        /// The synchronous form blocks the calling thread until the reply arrives. A fault or
        /// communication failure comes back here as an exception, not through an event.
        /// </summary>
        public Model.clsZipFile GetPledgeeDetails(string tcMainstring) {
            return base.Channel.GetPledgeeDetails(tcMainstring);
        }
        
        /// <summary>
        /// Begin and End form an APM pair. Pass each IAsyncResult returned here to
        /// EndGetPledgeeDetails once, on this client, to collect either the result or the
        /// exception.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetPledgeeDetails(string tcMainstring, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPledgeeDetails(tcMainstring, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndGetPledgeeDetails(System.IAsyncResult result) {
            return base.Channel.EndGetPledgeeDetails(result);
        }
        
        /// <summary>
        /// InvokeAsync hands the arguments over as an object array. Index 0 here must match the
        /// position used when GetPledgeeDetailsAsync builds that array.
        /// </summary>
        private System.IAsyncResult OnBeginGetPledgeeDetails(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string tcMainstring = ((string)(inValues[0]));
            return this.BeginGetPledgeeDetails(tcMainstring, callback, asyncState);
        }
        
        /// <summary>
        /// This array becomes Results on the completed-event arguments. Its single element, at
        /// index 0, is the clsZipFile from the service.
        /// </summary>
        private object[] OnEndGetPledgeeDetails(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndGetPledgeeDetails(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetPledgeeDetailsCompleted(object state) {
            // With no subscriber attached, the outcome, including any error, is dropped without
            // notice.
            if ((this.GetPledgeeDetailsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetPledgeeDetailsCompleted(this, new GetPledgeeDetailsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetPledgeeDetailsAsync(string tcMainstring) {
            this.GetPledgeeDetailsAsync(tcMainstring, null);
        }
        
        /// <summary>
        /// The shorter overload passes null as userState. Callers that run several calls at once
        /// and need to tell the completions apart should pass their own userState, which comes back
        /// on the event arguments.
        /// </summary>
        public void GetPledgeeDetailsAsync(string tcMainstring, object userState) {
            if ((this.onBeginGetPledgeeDetailsDelegate == null)) {
                this.onBeginGetPledgeeDetailsDelegate = new BeginOperationDelegate(this.OnBeginGetPledgeeDetails);
            }
            if ((this.onEndGetPledgeeDetailsDelegate == null)) {
                this.onEndGetPledgeeDetailsDelegate = new EndOperationDelegate(this.OnEndGetPledgeeDetails);
            }
            if ((this.onGetPledgeeDetailsCompletedDelegate == null)) {
                this.onGetPledgeeDetailsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPledgeeDetailsCompleted);
            }
            base.InvokeAsync(this.onBeginGetPledgeeDetailsDelegate, new object[] {
                        tcMainstring}, this.onEndGetPledgeeDetailsDelegate, this.onGetPledgeeDetailsCompletedDelegate, userState);
        }
        
        public Model.clsZipFile SearchCashCompanyMaster(string lcSearchstring, string lcSubString) {
            return base.Channel.SearchCashCompanyMaster(lcSearchstring, lcSubString);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSearchCashCompanyMaster(string lcSearchstring, string lcSubString, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSearchCashCompanyMaster(lcSearchstring, lcSubString, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndSearchCashCompanyMaster(System.IAsyncResult result) {
            return base.Channel.EndSearchCashCompanyMaster(result);
        }
        
        private System.IAsyncResult OnBeginSearchCashCompanyMaster(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Index 0 is the search string and index 1 the sub string, as packed in
            // SearchCashCompanyMasterAsync. Both are strings, so if the two sites drift apart the
            // values swap silently and no cast fails.
            string lcSearchstring = ((string)(inValues[0]));
            string lcSubString = ((string)(inValues[1]));
            return this.BeginSearchCashCompanyMaster(lcSearchstring, lcSubString, callback, asyncState);
        }
        
        private object[] OnEndSearchCashCompanyMaster(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndSearchCashCompanyMaster(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSearchCashCompanyMasterCompleted(object state) {
            if ((this.SearchCashCompanyMasterCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SearchCashCompanyMasterCompleted(this, new SearchCashCompanyMasterCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SearchCashCompanyMasterAsync(string lcSearchstring, string lcSubString) {
            this.SearchCashCompanyMasterAsync(lcSearchstring, lcSubString, null);
        }
        
        public void SearchCashCompanyMasterAsync(string lcSearchstring, string lcSubString, object userState) {
            if ((this.onBeginSearchCashCompanyMasterDelegate == null)) {
                this.onBeginSearchCashCompanyMasterDelegate = new BeginOperationDelegate(this.OnBeginSearchCashCompanyMaster);
            }
            if ((this.onEndSearchCashCompanyMasterDelegate == null)) {
                this.onEndSearchCashCompanyMasterDelegate = new EndOperationDelegate(this.OnEndSearchCashCompanyMaster);
            }
            if ((this.onSearchCashCompanyMasterCompletedDelegate == null)) {
                this.onSearchCashCompanyMasterCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSearchCashCompanyMasterCompleted);
            }
            base.InvokeAsync(this.onBeginSearchCashCompanyMasterDelegate, new object[] {
                        lcSearchstring,
                        lcSubString}, this.onEndSearchCashCompanyMasterDelegate, this.onSearchCashCompanyMasterCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Unlike the other operations in this file, this one returns a plain string, so its
        /// completion array holds a string at index 0.
        /// </summary>
        public string UpdatePoatoMarginPledge(string tcPledgeeDpcode, string tcPledgeeDpid, string tcMarginreqfile, string tcMachinIP, string tcEntryDoneAt, System.DateTime tdExecutiondate) {
            return base.Channel.UpdatePoatoMarginPledge(tcPledgeeDpcode, tcPledgeeDpid, tcMarginreqfile, tcMachinIP, tcEntryDoneAt, tdExecutiondate);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginUpdatePoatoMarginPledge(string tcPledgeeDpcode, string tcPledgeeDpid, string tcMarginreqfile, string tcMachinIP, string tcEntryDoneAt, System.DateTime tdExecutiondate, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdatePoatoMarginPledge(tcPledgeeDpcode, tcPledgeeDpid, tcMarginreqfile, tcMachinIP, tcEntryDoneAt, tdExecutiondate, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndUpdatePoatoMarginPledge(System.IAsyncResult result) {
            return base.Channel.EndUpdatePoatoMarginPledge(result);
        }
        
        private System.IAsyncResult OnBeginUpdatePoatoMarginPledge(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Six values are read by position. Indices 0 to 4 are all strings and would swap
            // silently if the order drifted. Index 5 must hold a boxed DateTime, or the cast
            // throws InvalidCastException.
            string tcPledgeeDpcode = ((string)(inValues[0]));
            string tcPledgeeDpid = ((string)(inValues[1]));
            string tcMarginreqfile = ((string)(inValues[2]));
            string tcMachinIP = ((string)(inValues[3]));
            string tcEntryDoneAt = ((string)(inValues[4]));
            System.DateTime tdExecutiondate = ((System.DateTime)(inValues[5]));
            return this.BeginUpdatePoatoMarginPledge(tcPledgeeDpcode, tcPledgeeDpid, tcMarginreqfile, tcMachinIP, tcEntryDoneAt, tdExecutiondate, callback, asyncState);
        }
        
        private object[] OnEndUpdatePoatoMarginPledge(System.IAsyncResult result) {
            string retVal = this.EndUpdatePoatoMarginPledge(result);
            return new object[] {
                    retVal};
        }
        
        private void OnUpdatePoatoMarginPledgeCompleted(object state) {
            if ((this.UpdatePoatoMarginPledgeCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.UpdatePoatoMarginPledgeCompleted(this, new UpdatePoatoMarginPledgeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UpdatePoatoMarginPledgeAsync(string tcPledgeeDpcode, string tcPledgeeDpid, string tcMarginreqfile, string tcMachinIP, string tcEntryDoneAt, System.DateTime tdExecutiondate) {
            this.UpdatePoatoMarginPledgeAsync(tcPledgeeDpcode, tcPledgeeDpid, tcMarginreqfile, tcMachinIP, tcEntryDoneAt, tdExecutiondate, null);
        }
        
        /// <summary>
        /// The array built below must keep the same six-value order that
        /// OnBeginUpdatePoatoMarginPledge reads. tdExecutiondate is boxed when it goes into the
        /// array.
        /// </summary>
        public void UpdatePoatoMarginPledgeAsync(string tcPledgeeDpcode, string tcPledgeeDpid, string tcMarginreqfile, string tcMachinIP, string tcEntryDoneAt, System.DateTime tdExecutiondate, object userState) {
            if ((this.onBeginUpdatePoatoMarginPledgeDelegate == null)) {
                this.onBeginUpdatePoatoMarginPledgeDelegate = new BeginOperationDelegate(this.OnBeginUpdatePoatoMarginPledge);
            }
            if ((this.onEndUpdatePoatoMarginPledgeDelegate == null)) {
                this.onEndUpdatePoatoMarginPledgeDelegate = new EndOperationDelegate(this.OnEndUpdatePoatoMarginPledge);
            }
            if ((this.onUpdatePoatoMarginPledgeCompletedDelegate == null)) {
                this.onUpdatePoatoMarginPledgeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdatePoatoMarginPledgeCompleted);
            }
            base.InvokeAsync(this.onBeginUpdatePoatoMarginPledgeDelegate, new object[] {
                        tcPledgeeDpcode,
                        tcPledgeeDpid,
                        tcMarginreqfile,
                        tcMachinIP,
                        tcEntryDoneAt,
                        tdExecutiondate}, this.onEndUpdatePoatoMarginPledgeDelegate, this.onUpdatePoatoMarginPledgeCompletedDelegate, userState);
        }
        
        public Model.clsZipFile getPoatoMarginPledge(System.DateTime tdPoadate, string tcScripfilter, string tcClientfilter, System.DateTime tdMarketdate, string tcPledgeedpcode, string tcPledgeedpid, int tnAngleselection, string tcOptiontype, string tcBranchCode, string tcPanNumber) {
            return base.Channel.getPoatoMarginPledge(tdPoadate, tcScripfilter, tcClientfilter, tdMarketdate, tcPledgeedpcode, tcPledgeedpid, tnAngleselection, tcOptiontype, tcBranchCode, tcPanNumber);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetPoatoMarginPledge(System.DateTime tdPoadate, string tcScripfilter, string tcClientfilter, System.DateTime tdMarketdate, string tcPledgeedpcode, string tcPledgeedpid, int tnAngleselection, string tcOptiontype, string tcBranchCode, string tcPanNumber, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetPoatoMarginPledge(tdPoadate, tcScripfilter, tcClientfilter, tdMarketdate, tcPledgeedpcode, tcPledgeedpid, tnAngleselection, tcOptiontype, tcBranchCode, tcPanNumber, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetPoatoMarginPledge(System.IAsyncResult result) {
            return base.Channel.EndgetPoatoMarginPledge(result);
        }
        
        /// <summary>
        /// DateTime values sit at indices 0 and 3 and an int at index 6, each unboxed with an
        /// exact-type cast. A boxed long at index 6, for example, would throw InvalidCastException
        /// rather than convert. The typed parameters of getPoatoMarginPledgeAsync keep this true.
        /// </summary>
        private System.IAsyncResult OnBegingetPoatoMarginPledge(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.DateTime tdPoadate = ((System.DateTime)(inValues[0]));
            string tcScripfilter = ((string)(inValues[1]));
            string tcClientfilter = ((string)(inValues[2]));
            System.DateTime tdMarketdate = ((System.DateTime)(inValues[3]));
            string tcPledgeedpcode = ((string)(inValues[4]));
            string tcPledgeedpid = ((string)(inValues[5]));
            int tnAngleselection = ((int)(inValues[6]));
            string tcOptiontype = ((string)(inValues[7]));
            string tcBranchCode = ((string)(inValues[8]));
            string tcPanNumber = ((string)(inValues[9]));
            return this.BegingetPoatoMarginPledge(tdPoadate, tcScripfilter, tcClientfilter, tdMarketdate, tcPledgeedpcode, tcPledgeedpid, tnAngleselection, tcOptiontype, tcBranchCode, tcPanNumber, callback, asyncState);
        }
        
        private object[] OnEndgetPoatoMarginPledge(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetPoatoMarginPledge(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetPoatoMarginPledgeCompleted(object state) {
            if ((this.getPoatoMarginPledgeCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.getPoatoMarginPledgeCompleted(this, new getPoatoMarginPledgeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getPoatoMarginPledgeAsync(System.DateTime tdPoadate, string tcScripfilter, string tcClientfilter, System.DateTime tdMarketdate, string tcPledgeedpcode, string tcPledgeedpid, int tnAngleselection, string tcOptiontype, string tcBranchCode, string tcPanNumber) {
            this.getPoatoMarginPledgeAsync(tdPoadate, tcScripfilter, tcClientfilter, tdMarketdate, tcPledgeedpcode, tcPledgeedpid, tnAngleselection, tcOptiontype, tcBranchCode, tcPanNumber, null);
        }
        
        public void getPoatoMarginPledgeAsync(System.DateTime tdPoadate, string tcScripfilter, string tcClientfilter, System.DateTime tdMarketdate, string tcPledgeedpcode, string tcPledgeedpid, int tnAngleselection, string tcOptiontype, string tcBranchCode, string tcPanNumber, object userState) {
            if ((this.onBegingetPoatoMarginPledgeDelegate == null)) {
                this.onBegingetPoatoMarginPledgeDelegate = new BeginOperationDelegate(this.OnBegingetPoatoMarginPledge);
            }
            if ((this.onEndgetPoatoMarginPledgeDelegate == null)) {
                this.onEndgetPoatoMarginPledgeDelegate = new EndOperationDelegate(this.OnEndgetPoatoMarginPledge);
            }
            if ((this.ongetPoatoMarginPledgeCompletedDelegate == null)) {
                this.ongetPoatoMarginPledgeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetPoatoMarginPledgeCompleted);
            }
            // These ten values must stay in the order OnBegingetPoatoMarginPledge reads them, and
            // seven of them are strings. A reordering among the strings compiles and runs, but it
            // sends the wrong filter to the wrong parameter.
            base.InvokeAsync(this.onBegingetPoatoMarginPledgeDelegate, new object[] {
                        tdPoadate,
                        tcScripfilter,
                        tcClientfilter,
                        tdMarketdate,
                        tcPledgeedpcode,
                        tcPledgeedpid,
                        tnAngleselection,
                        tcOptiontype,
                        tcBranchCode,
                        tcPanNumber}, this.onEndgetPoatoMarginPledgeDelegate, this.ongetPoatoMarginPledgeCompletedDelegate, userState);
        }
    }
}
