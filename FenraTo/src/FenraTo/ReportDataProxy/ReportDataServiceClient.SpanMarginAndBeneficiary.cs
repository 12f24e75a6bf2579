/*
 * Extends the report service client with span margin export, beneficiary charge refresh and CSV,
 * beneficiary client PDF, brokerage and financial summary operations, each of which reaches the
 * service through base.Channel. An operation can appear as a blocking call, as a Begin/End pair
 * passed straight to the channel, and as an event-based Async method that packs its arguments into
 * an object array for ClientBase.InvokeAsync. InvokeAsync calls the private OnBegin handler, which
 * unpacks that array by index. It then calls the OnEnd handler, which packs the return value and
 * any out values into a new array. Finally it posts the OnCompleted handler, which wraps the array
 * in typed event args and raises the operation's Completed event. The begin, end and completed
 * delegates of each operation live in fields and are created on first use.
 */
namespace FenraTo.ReportDataProxy {
    using System;
    
    
    public partial class ReportDataServiceClient : System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>, FenraTo.ReportDataProxy.ReportDataService {
        
        /// <remarks/>
        public void GetSpanMarginReportNameAsync(string ClientCode, Model.ClientSpanMarginCriteria objClientSpanMarginCriteria, object userState)
        {
            // The three delegates are built only on the first Async call and kept in their fields,
            // so every later call of this operation reuses the same delegate objects instead of
            // allocating new ones.
            if ((this.onBeginGetSpanMarginReportNameDelegate == null))
            {
                // A BeginOperationDelegate is the ClientBase shape for starting a call from an
                // object array of inputs plus a callback and state.
                this.onBeginGetSpanMarginReportNameDelegate = new System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.BeginOperationDelegate(this.OnBeginGetSpanMarginReportName);
            }
            if ((this.onEndGetSpanMarginReportNameDelegate == null))
            {
                this.onEndGetSpanMarginReportNameDelegate = new System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.EndOperationDelegate(this.OnEndGetSpanMarginReportName);
            }
            if ((this.onGetSpanMarginReportNameCompletedDelegate == null))
            {
                // A SendOrPostCallback is needed because InvokeAsync posts the completion through
                // a synchronization context instead of calling it directly.
                this.onGetSpanMarginReportNameCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSpanMarginReportNameCompleted);
            }
            // InvokeAsync starts the call and returns without waiting for the reply. ClientCode
            // must stay at index 0 and the criteria at index 1, because the begin handler reads
            // them back by position. userState passes through untouched and comes back as
            // UserState on the completion.
            base.InvokeAsync(this.onBeginGetSpanMarginReportNameDelegate, new object[] {
                        ClientCode,
                        objClientSpanMarginCriteria}, this.onEndGetSpanMarginReportNameDelegate, this.onGetSpanMarginReportNameCompletedDelegate, userState);
        }

        /// <remarks/>
        public string ExportSpanMarginRpt(Model.ClientSpanMarginCriteria objClientSpanMarginCriteria) {
            // Blocks the calling thread until the service replies and returns the channel's
            // string. A fault or communication failure surfaces here as an exception rather than
            // as a return value.
            return base.Channel.ExportSpanMarginRpt(objClientSpanMarginCriteria);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginExportSpanMarginRpt(Model.ClientSpanMarginCriteria objClientSpanMarginCriteria, System.AsyncCallback callback, object asyncState)
        {
            // Starts the call on the channel and returns at once. The channel invokes callback
            // when the reply arrives, and asyncState rides on the returned IAsyncResult.
            return base.Channel.BeginExportSpanMarginRpt(objClientSpanMarginCriteria, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndExportSpanMarginRpt(System.IAsyncResult result) {
            // Needs the IAsyncResult returned by BeginExportSpanMarginRpt. It waits if the reply
            // has not yet arrived, and it rethrows any error raised by the call.
            return base.Channel.EndExportSpanMarginRpt(result);
        }
        
        /// <summary>
        /// InvokeAsync calls this with the array built in ExportSpanMarginRptAsync. The criteria
        /// sits at index 0, and any other type in that slot fails the cast with
        /// InvalidCastException.
        /// </summary>
        private System.IAsyncResult OnBeginExportSpanMarginRpt(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            Model.ClientSpanMarginCriteria objClientSpanMarginCriteria = ((Model.ClientSpanMarginCriteria)(inValues[0]));
            return this.BeginExportSpanMarginRpt(objClientSpanMarginCriteria, callback, asyncState);
        }
        
        /// <summary>
        /// InvokeAsync calls this after the channel completes. The string result goes to index 0 of
        /// the array that later becomes Results in the completed event args.
        /// </summary>
        private object[] OnEndExportSpanMarginRpt(System.IAsyncResult result)
        {
            // If the service call failed, this End call throws. InvokeAsync then records that
            // exception as the completion's Error, and no result array is produced.
            string retVal = this.EndExportSpanMarginRpt(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs on the synchronization context that was current when InvokeAsync was called, so a
        /// caller on a UI thread gets its handlers back on that thread.
        /// </summary>
        private void OnExportSpanMarginRptCompleted(object state)
        {
            // With no subscriber, the outcome is dropped silently, and that includes any Error.
            if ((this.ExportSpanMarginRptCompleted != null))
            {
                // The posted state is the InvokeAsyncCompletedEventArgs built by InvokeAsync; its
                // four parts are handed on to the operation-specific args type.
                System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.InvokeAsyncCompletedEventArgs)(state));
                // Results here is the one-element array from OnEndExportSpanMarginRpt, so the
                // exported string is at index 0.
                this.ExportSpanMarginRptCompleted(this, new ExportSpanMarginRptCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void ExportSpanMarginRptAsync(Model.ClientSpanMarginCriteria objClientSpanMarginCriteria) {
            // A null userState means handlers cannot tell overlapping calls of this operation
            // apart by UserState.
            this.ExportSpanMarginRptAsync(objClientSpanMarginCriteria, null);
        }
        
        /// <remarks/>
        public void ExportSpanMarginRptAsync(Model.ClientSpanMarginCriteria objClientSpanMarginCriteria, object userState)
        {
            // Same lazy creation as the other operations: each delegate is built once and then
            // reused from its field.
            if ((this.onBeginExportSpanMarginRptDelegate == null))
            {
                this.onBeginExportSpanMarginRptDelegate = new System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.BeginOperationDelegate(this.OnBeginExportSpanMarginRpt);
            }
            if ((this.onEndExportSpanMarginRptDelegate == null))
            {
                this.onEndExportSpanMarginRptDelegate = new System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.EndOperationDelegate(this.OnEndExportSpanMarginRpt);
            }
            if ((this.onExportSpanMarginRptCompletedDelegate == null))
            {
                this.onExportSpanMarginRptCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnExportSpanMarginRptCompleted);
            }
            // The criteria is the only input, at index 0, which is where
            // OnBeginExportSpanMarginRpt reads it.
            base.InvokeAsync(this.onBeginExportSpanMarginRptDelegate, new object[] {
                        objClientSpanMarginCriteria}, this.onEndExportSpanMarginRptDelegate, this.onExportSpanMarginRptCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public Model.clsZipFile RefreshBenChgParam(out string tcOutputfile, out Model.clsZipFile SaveFile, out string jvSaveFileMsg, out string dpSaveFileMsg, out string CsvFileName, Model.BenCharParam vBenCharParam, string cOptionName, string BriroRexBranch) {
            // Blocking call that returns a clsZipFile and sets five out values from the channel's
            // reply: tcOutputfile, SaveFile, jvSaveFileMsg, dpSaveFileMsg and CsvFileName.
            return base.Channel.RefreshBenChgParam(out tcOutputfile, out SaveFile, out jvSaveFileMsg, out dpSaveFileMsg, out CsvFileName, vBenCharParam, cOptionName, BriroRexBranch);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRefreshBenChgParam(Model.BenCharParam vBenCharParam, string cOptionName, string BriroRexBranch, System.AsyncCallback callback, object asyncState)
        {
            // Only the three inputs go to the Begin call. The five out values are not available
            // until EndRefreshBenChgParam runs on the completed result.
            return base.Channel.BeginRefreshBenChgParam(vBenCharParam, cOptionName, BriroRexBranch, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndRefreshBenChgParam(out string tcOutputfile, out Model.clsZipFile SaveFile, out string jvSaveFileMsg, out string dpSaveFileMsg, out string CsvFileName, System.IAsyncResult result) {
            // Returns the zip file and assigns all five out values from the call identified by
            // result. It throws if that call failed.
            return base.Channel.EndRefreshBenChgParam(out tcOutputfile, out SaveFile, out jvSaveFileMsg, out dpSaveFileMsg, out CsvFileName, result);
        }
        
        /// <summary>
        /// Turns the object array from InvokeAsync back into typed arguments and starts the channel
        /// call through BeginRefreshBenChgParam.
        /// </summary>
        private System.IAsyncResult OnBeginRefreshBenChgParam(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            // The indexes here must match the order of the array built in RefreshBenChgParamAsync:
            // 0 is vBenCharParam, 1 is cOptionName, 2 is BriroRexBranch. A reorder on either
            // side alone makes these casts fail or swap values at run time.
            Model.BenCharParam vBenCharParam = ((Model.BenCharParam)(inValues[0]));
            string cOptionName = ((string)(inValues[1]));
            string BriroRexBranch = ((string)(inValues[2]));
            return this.BeginRefreshBenChgParam(vBenCharParam, cOptionName, BriroRexBranch, callback, asyncState);
        }
        
        /// <summary>
        /// The event-based path can report out parameters only through Results, so every out value
        /// and the return value are collected into one object array here.
        /// </summary>
        private object[] OnEndRefreshBenChgParam(System.IAsyncResult result)
        {
            // Each local starts as default(T), which is null for the string locals.
            // EndRefreshBenChgParam overwrites every one of them through its out arguments.
            string tcOutputfile = this.GetDefaultValueForInitialization<string>();
            Model.clsZipFile SaveFile = this.GetDefaultValueForInitialization<Model.clsZipFile>();
            string jvSaveFileMsg = this.GetDefaultValueForInitialization<string>();
            string dpSaveFileMsg = this.GetDefaultValueForInitialization<string>();
            string CsvFileName = this.GetDefaultValueForInitialization<string>();
            Model.clsZipFile retVal = this.EndRefreshBenChgParam(out tcOutputfile, out SaveFile, out jvSaveFileMsg, out dpSaveFileMsg, out CsvFileName, result);
            // This order fixes the Results positions: 0 is tcOutputfile, 1 SaveFile, 2
            // jvSaveFileMsg, 3 dpSaveFileMsg, 4 CsvFileName and 5 the return value. The zip file
            // returned by the call therefore comes last, and anything that reads Results by index
            // depends on these six slots.
            return new object[] {
                    tcOutputfile,
                    SaveFile,
                    jvSaveFileMsg,
                    dpSaveFileMsg,
                    CsvFileName,
                    retVal};
        }
        
        /// <summary>
        /// Posted once OnEndRefreshBenChgParam has built its six-value array, or once the call has
        /// failed, in which case the posted Error is set.
        /// </summary>
        private void OnRefreshBenChgParamCompleted(object state)
        {
            // If no handler is attached, the six values and any error are discarded.
            if ((this.RefreshBenChgParamCompleted != null))
            {
                System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.InvokeAsyncCompletedEventArgs)(state));
                // RefreshBenChgParamCompletedEventArgs receives the six-element Results array in
                // the order set by OnEndRefreshBenChgParam.
                this.RefreshBenChgParamCompleted(this, new RefreshBenChgParamCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void RefreshBenChgParamAsync(Model.BenCharParam vBenCharParam, string cOptionName, string BriroRexBranch) {
            // Forwards to the overload taking userState and passes null for it.
            this.RefreshBenChgParamAsync(vBenCharParam, cOptionName, BriroRexBranch, null);
        }
        
        /// <remarks/>
        public void RefreshBenChgParamAsync(Model.BenCharParam vBenCharParam, string cOptionName, string BriroRexBranch, object userState)
        {
            // The delegates are created on the first call only; later calls of
            // RefreshBenChgParamAsync share them.
            if ((this.onBeginRefreshBenChgParamDelegate == null))
            {
                this.onBeginRefreshBenChgParamDelegate = new System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.BeginOperationDelegate(this.OnBeginRefreshBenChgParam);
            }
            if ((this.onEndRefreshBenChgParamDelegate == null))
            {
                this.onEndRefreshBenChgParamDelegate = new System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.EndOperationDelegate(this.OnEndRefreshBenChgParam);
            }
            if ((this.onRefreshBenChgParamCompletedDelegate == null))
            {
                this.onRefreshBenChgParamCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRefreshBenChgParamCompleted);
            }
            // The order here, vBenCharParam then cOptionName then BriroRexBranch, is the order
            // OnBeginRefreshBenChgParam reads back.
            base.InvokeAsync(this.onBeginRefreshBenChgParamDelegate, new object[] {
                        vBenCharParam,
                        cOptionName,
                        BriroRexBranch}, this.onEndRefreshBenChgParamDelegate, this.onRefreshBenChgParamCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public Model.clsZipFile BenChgCSV(string CsvFileName, string OptionName) {
            // Blocking call that sends the CSV file name and option name and returns the
            // clsZipFile produced by the service.
            return base.Channel.BenChgCSV(CsvFileName, OptionName);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginBenChgCSV(string CsvFileName, string OptionName, System.AsyncCallback callback, object asyncState)
        {
            // Starts the CSV call on the channel without waiting. The result must later be fetched
            // with EndBenChgCSV using the returned IAsyncResult.
            return base.Channel.BeginBenChgCSV(CsvFileName, OptionName, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndBenChgCSV(System.IAsyncResult result) {
            // Waits for and returns the zip file of the call identified by result, and rethrows
            // any error from that call.
            return base.Channel.EndBenChgCSV(result);
        }
        
        /// <summary>
        /// Index 0 is CsvFileName and index 1 is OptionName, as packed by BenChgCSVAsync. Both are
        /// strings, so a swap would pass both casts and silently send each value in the other's
        /// role.
        /// </summary>
        private System.IAsyncResult OnBeginBenChgCSV(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string CsvFileName = ((string)(inValues[0]));
            string OptionName = ((string)(inValues[1]));
            return this.BeginBenChgCSV(CsvFileName, OptionName, callback, asyncState);
        }
        
        /// <summary>
        /// The zip file is placed alone at index 0 of the Results array.
        /// </summary>
        private object[] OnEndBenChgCSV(System.IAsyncResult result)
        {
            Model.clsZipFile retVal = this.EndBenChgCSV(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs on the context captured by InvokeAsync and raises BenChgCSVCompleted only when a
        /// handler is attached.
        /// </summary>
        private void OnBenChgCSVCompleted(object state)
        {
            if ((this.BenChgCSVCompleted != null))
            {
                System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.InvokeAsyncCompletedEventArgs)(state));
                // The args wrap Results, whose index 0 holds the zip file from OnEndBenChgCSV, or
                // the Error if the call failed.
                this.BenChgCSVCompleted(this, new BenChgCSVCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void BenChgCSVAsync(string CsvFileName, string OptionName) {
            // Forwards with a null userState.
            this.BenChgCSVAsync(CsvFileName, OptionName, null);
        }
        
        /// <remarks/>
        public void BenChgCSVAsync(string CsvFileName, string OptionName, object userState)
        {
            // Lazy creation keeps one set of delegates for every BenChgCSVAsync call on this
            // client.
            if ((this.onBeginBenChgCSVDelegate == null))
            {
                this.onBeginBenChgCSVDelegate = new System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.BeginOperationDelegate(this.OnBeginBenChgCSV);
            }
            if ((this.onEndBenChgCSVDelegate == null))
            {
                this.onEndBenChgCSVDelegate = new System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.EndOperationDelegate(this.OnEndBenChgCSV);
            }
            if ((this.onBenChgCSVCompletedDelegate == null))
            {
                this.onBenChgCSVCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnBenChgCSVCompleted);
            }
            // CsvFileName goes first and OptionName second, matching the indexes read in
            // OnBeginBenChgCSV.
            base.InvokeAsync(this.onBeginBenChgCSVDelegate, new object[] {
                        CsvFileName,
                        OptionName}, this.onEndBenChgCSVDelegate, this.onBenChgCSVCompletedDelegate, userState);
        }

        /// <remarks/>
        public Model.clsZipFile GetBenificiaryClientPDF(System.DateTime tdStartdate, System.DateTime tdEnddate, string companyName, string filename, int clientWise, string Address1, string address2, string cBothSide, bool bBenToPool, bool bOffMkt, bool bIntSettle, System.DateTime tdEntryDate, System.Collections.Generic.List<Model.dpChargesOffSet> ListCode, string RangeType, bool isBranch) {
            // Blocking call that sends fifteen inputs, including the ListCode list of
            // dpChargesOffSet entries, and returns a clsZipFile.
            return base.Channel.GetBenificiaryClientPDF(tdStartdate, tdEnddate, companyName, filename, clientWise, Address1, address2, cBothSide, bBenToPool, bOffMkt, bIntSettle, tdEntryDate, ListCode, RangeType, isBranch);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetBenificiaryClientPDF(System.DateTime tdStartdate, System.DateTime tdEnddate, string companyName, string filename, int clientWise, string Address1, string address2, string cBothSide, bool bBenToPool, bool bOffMkt, bool bIntSettle, System.DateTime tdEntryDate, System.Collections.Generic.List<Model.dpChargesOffSet> ListCode, string RangeType, bool isBranch, System.AsyncCallback callback, object asyncState)
        {
            // Same fifteen inputs as the blocking call, followed by the callback and state, passed
            // straight to the channel.
            return base.Channel.BeginGetBenificiaryClientPDF(tdStartdate, tdEnddate, companyName, filename, clientWise, Address1, address2, cBothSide, bBenToPool, bOffMkt, bIntSettle, tdEntryDate, ListCode, RangeType, isBranch, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndGetBenificiaryClientPDF(System.IAsyncResult result) {
            // Returns the zip file for the call identified by result, and throws if that call
            // failed.
            return base.Channel.EndGetBenificiaryClientPDF(result);
        }
        
        /// <summary>
        /// Unboxes fifteen values by position. The DateTime, int and bool slots are value types, so
        /// a null or wrongly typed element there throws on the cast. Indexes 0, 1 and 11 are all
        /// DateTime, so a mix-up among the three dates would pass every cast and change the request
        /// instead.
        /// </summary>
        private System.IAsyncResult OnBeginGetBenificiaryClientPDF(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            System.DateTime tdStartdate = ((System.DateTime)(inValues[0]));
            System.DateTime tdEnddate = ((System.DateTime)(inValues[1]));
            string companyName = ((string)(inValues[2]));
            string filename = ((string)(inValues[3]));
            int clientWise = ((int)(inValues[4]));
            string Address1 = ((string)(inValues[5]));
            string address2 = ((string)(inValues[6]));
            string cBothSide = ((string)(inValues[7]));
            bool bBenToPool = ((bool)(inValues[8]));
            bool bOffMkt = ((bool)(inValues[9]));
            bool bIntSettle = ((bool)(inValues[10]));
            System.DateTime tdEntryDate = ((System.DateTime)(inValues[11]));
            // The list reference is taken as is from the array; a null here passes the cast
            // because List is a reference type.
            System.Collections.Generic.List<Model.dpChargesOffSet> ListCode = ((System.Collections.Generic.List<Model.dpChargesOffSet>)(inValues[12]));
            string RangeType = ((string)(inValues[13]));
            bool isBranch = ((bool)(inValues[14]));
            return this.BeginGetBenificiaryClientPDF(tdStartdate, tdEnddate, companyName, filename, clientWise, Address1, address2, cBothSide, bBenToPool, bOffMkt, bIntSettle, tdEntryDate, ListCode, RangeType, isBranch, callback, asyncState);
        }
        
        /// <summary>
        /// A single-element array carries the zip file to Results index 0.
        /// </summary>
        private object[] OnEndGetBenificiaryClientPDF(System.IAsyncResult result)
        {
            Model.clsZipFile retVal = this.EndGetBenificiaryClientPDF(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raised only when GetBenificiaryClientPDFCompleted has a handler; otherwise the result
        /// and any error are dropped.
        /// </summary>
        private void OnGetBenificiaryClientPDFCompleted(object state)
        {
            if ((this.GetBenificiaryClientPDFCompleted != null))
            {
                System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetBenificiaryClientPDFCompleted(this, new GetBenificiaryClientPDFCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetBenificiaryClientPDFAsync(System.DateTime tdStartdate, System.DateTime tdEnddate, string companyName, string filename, int clientWise, string Address1, string address2, string cBothSide, bool bBenToPool, bool bOffMkt, bool bIntSettle, System.DateTime tdEntryDate, System.Collections.Generic.List<Model.dpChargesOffSet> ListCode, string RangeType, bool isBranch) {
            // Passes the fifteen inputs on with a null userState.
            this.GetBenificiaryClientPDFAsync(tdStartdate, tdEnddate, companyName, filename, clientWise, Address1, address2, cBothSide, bBenToPool, bOffMkt, bIntSettle, tdEntryDate, ListCode, RangeType, isBranch, null);
        }
        
        /// <remarks/>
        public void GetBenificiaryClientPDFAsync(System.DateTime tdStartdate, System.DateTime tdEnddate, string companyName, string filename, int clientWise, string Address1, string address2, string cBothSide, bool bBenToPool, bool bOffMkt, bool bIntSettle, System.DateTime tdEntryDate, System.Collections.Generic.List<Model.dpChargesOffSet> ListCode, string RangeType, bool isBranch, object userState)
        {
            // The three delegates for this operation are created once and then reused on later
            // calls.
            if ((this.onBeginGetBenificiaryClientPDFDelegate == null))
            {
                this.onBeginGetBenificiaryClientPDFDelegate = new System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.BeginOperationDelegate(this.OnBeginGetBenificiaryClientPDF);
            }
            if ((this.onEndGetBenificiaryClientPDFDelegate == null))
            {
                this.onEndGetBenificiaryClientPDFDelegate = new System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.EndOperationDelegate(this.OnEndGetBenificiaryClientPDF);
            }
            if ((this.onGetBenificiaryClientPDFCompletedDelegate == null))
            {
                this.onGetBenificiaryClientPDFCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBenificiaryClientPDFCompleted);
            }
            // The fifteen values go in the order OnBeginGetBenificiaryClientPDF unpacks them. The
            // booleans at indexes 8, 9, 10 and 14 share a type, so reordering them would pass
            // every cast and alter the request.
            base.InvokeAsync(this.onBeginGetBenificiaryClientPDFDelegate, new object[] {
                        tdStartdate,
                        tdEnddate,
                        companyName,
                        filename,
                        clientWise,
                        Address1,
                        address2,
                        cBothSide,
                        bBenToPool,
                        bOffMkt,
                        bIntSettle,
                        tdEntryDate,
                        ListCode,
                        RangeType,
                        isBranch}, this.onEndGetBenificiaryClientPDFDelegate, this.onGetBenificiaryClientPDFCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public Model.clsZipFile getBrokerage(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, string tcTransactiontype, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, int tnEntirebranch, string tcBranchfilter, string lcFirmFilter, string lcReportOutput, int tnEntireproduct, string tcProductfilter, string OptionType) {
            // Blocking call with twenty-seven inputs sent in parameter order to the channel,
            // returning a clsZipFile.
            return base.Channel.getBrokerage(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias, tcMainstring, tcSubstring, tcTransactiontype, tnEntireZone, tcZonefilter, tnEntireregion, tcRegionfilter, tnEntirebranch, tcBranchfilter, lcFirmFilter, lcReportOutput, tnEntireproduct, tcProductfilter, OptionType);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetBrokerage(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, string tcTransactiontype, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, int tnEntirebranch, string tcBranchfilter, string lcFirmFilter, string lcReportOutput, int tnEntireproduct, string tcProductfilter, string OptionType, System.AsyncCallback callback, object asyncState)
        {
            // The operation name keeps its lowercase g after Begin and End, so BegingetBrokerage
            // and EndgetBrokerage must be used exactly as spelled.
            return base.Channel.BegingetBrokerage(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias, tcMainstring, tcSubstring, tcTransactiontype, tnEntireZone, tcZonefilter, tnEntireregion, tcRegionfilter, tnEntirebranch, tcBranchfilter, lcFirmFilter, lcReportOutput, tnEntireproduct, tcProductfilter, OptionType, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetBrokerage(System.IAsyncResult result) {
            // Returns the zip file of the finished call, and rethrows any error it raised.
            return base.Channel.EndgetBrokerage(result);
        }
        
        /// <summary>
        /// Reads twenty-seven values from indexes 0 to 26. An int slot throws on a null or non-int
        /// element. The string filters, such as those at 17, 19 and 21, accept any string, so
        /// misordering them would only misroute values without an error.
        /// </summary>
        private System.IAsyncResult OnBegingetBrokerage(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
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
            string lcReportOutput = ((string)(inValues[23]));
            int tnEntireproduct = ((int)(inValues[24]));
            string tcProductfilter = ((string)(inValues[25]));
            string OptionType = ((string)(inValues[26]));
            return this.BegingetBrokerage(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias, tcMainstring, tcSubstring, tcTransactiontype, tnEntireZone, tcZonefilter, tnEntireregion, tcRegionfilter, tnEntirebranch, tcBranchfilter, lcFirmFilter, lcReportOutput, tnEntireproduct, tcProductfilter, OptionType, callback, asyncState);
        }
        
        /// <summary>
        /// The zip file is returned alone at Results index 0.
        /// </summary>
        private object[] OnEndgetBrokerage(System.IAsyncResult result)
        {
            Model.clsZipFile retVal = this.EndgetBrokerage(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs on the captured synchronization context and is silent when getBrokerageCompleted
        /// has no handler.
        /// </summary>
        private void OngetBrokerageCompleted(object state)
        {
            if ((this.getBrokerageCompleted != null))
            {
                System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.getBrokerageCompleted(this, new getBrokerageCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void getBrokerageAsync(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, string tcTransactiontype, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, int tnEntirebranch, string tcBranchfilter, string lcFirmFilter, string lcReportOutput, int tnEntireproduct, string tcProductfilter, string OptionType) {
            // Forwards all twenty-seven inputs with a null userState.
            this.getBrokerageAsync(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias, tcMainstring, tcSubstring, tcTransactiontype, tnEntireZone, tcZonefilter, tnEntireregion, tcRegionfilter, tnEntirebranch, tcBranchfilter, lcFirmFilter, lcReportOutput, tnEntireproduct, tcProductfilter, OptionType, null);
        }
        
        /// <remarks/>
        public void getBrokerageAsync(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, string tcTransactiontype, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, int tnEntirebranch, string tcBranchfilter, string lcFirmFilter, string lcReportOutput, int tnEntireproduct, string tcProductfilter, string OptionType, object userState)
        {
            // Delegates are created on the first getBrokerageAsync call and shared by all later
            // ones.
            if ((this.onBegingetBrokerageDelegate == null))
            {
                this.onBegingetBrokerageDelegate = new System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.BeginOperationDelegate(this.OnBegingetBrokerage);
            }
            if ((this.onEndgetBrokerageDelegate == null))
            {
                this.onEndgetBrokerageDelegate = new System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.EndOperationDelegate(this.OnEndgetBrokerage);
            }
            if ((this.ongetBrokerageCompletedDelegate == null))
            {
                this.ongetBrokerageCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetBrokerageCompleted);
            }
            // The array order must match the indexes 0 to 26 read in OnBegingetBrokerage. For
            // example, tdStartdate and tdEnddate sit at 6 and 7, and OptionType is last at 26.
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
        
        /// <remarks/>
        public Model.clsZipFile getFinancialsummary(System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, int tnIgnorestartdate, int tnIgnoreExchange, string tcExchangecode, int tnEntirebranch, string tcBranchcode, string tcFirmFilter, int tnEntireZone, string tcZoneFilter, int tnEntireRegion, string tcRegionFilter, string gcCompanyName, string lcReportSelect, string lcBalCheck, string OptType) {
            // Blocking call with twenty-three inputs that returns a clsZipFile from the channel.
            return base.Channel.getFinancialsummary(tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias, tcMainstring, tcSubstring, tnIgnorestartdate, tnIgnoreExchange, tcExchangecode, tnEntirebranch, tcBranchcode, tcFirmFilter, tnEntireZone, tcZoneFilter, tnEntireRegion, tcRegionFilter, gcCompanyName, lcReportSelect, lcBalCheck, OptType);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetFinancialsummary(System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, int tnIgnorestartdate, int tnIgnoreExchange, string tcExchangecode, int tnEntirebranch, string tcBranchcode, string tcFirmFilter, int tnEntireZone, string tcZoneFilter, int tnEntireRegion, string tcRegionFilter, string gcCompanyName, string lcReportSelect, string lcBalCheck, string OptType, System.AsyncCallback callback, object asyncState)
        {
            // Starts the financial summary call asynchronously; pair it with
            // EndgetFinancialsummary on the returned IAsyncResult.
            return base.Channel.BegingetFinancialsummary(tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias, tcMainstring, tcSubstring, tnIgnorestartdate, tnIgnoreExchange, tcExchangecode, tnEntirebranch, tcBranchcode, tcFirmFilter, tnEntireZone, tcZoneFilter, tnEntireRegion, tcRegionFilter, gcCompanyName, lcReportSelect, lcBalCheck, OptType, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetFinancialsummary(System.IAsyncResult result) {
            // Waits for and returns the zip file of the call identified by result.
            return base.Channel.EndgetFinancialsummary(result);
        }
        
        /// <summary>
        /// Reads twenty-three values from indexes 0 to 22 in getFinancialsummary's parameter order.
        /// This layout differs from getBrokerage, where the dates sit at 6 and 7 instead of 0 and
        /// 1, so the two operations' argument arrays are not interchangeable.
        /// </summary>
        private System.IAsyncResult OnBegingetFinancialsummary(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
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
        /// The zip file goes alone into Results index 0.
        /// </summary>
        private object[] OnEndgetFinancialsummary(System.IAsyncResult result)
        {
            Model.clsZipFile retVal = this.EndgetFinancialsummary(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises getFinancialsummaryCompleted on the captured context when a handler is attached;
        /// otherwise the result is dropped.
        /// </summary>
        private void OngetFinancialsummaryCompleted(object state)
        {
            if ((this.getFinancialsummaryCompleted != null))
            {
                System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.getFinancialsummaryCompleted(this, new getFinancialsummaryCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void getFinancialsummaryAsync(System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, int tnIgnorestartdate, int tnIgnoreExchange, string tcExchangecode, int tnEntirebranch, string tcBranchcode, string tcFirmFilter, int tnEntireZone, string tcZoneFilter, int tnEntireRegion, string tcRegionFilter, string gcCompanyName, string lcReportSelect, string lcBalCheck, string OptType) {
            // Forwards with a null userState to the overload taking userState. That overload's
            // array must follow the indexes OnBegingetFinancialsummary reads.
            this.getFinancialsummaryAsync(tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias, tcMainstring, tcSubstring, tnIgnorestartdate, tnIgnoreExchange, tcExchangecode, tnEntirebranch, tcBranchcode, tcFirmFilter, tnEntireZone, tcZoneFilter, tnEntireRegion, tcRegionFilter, gcCompanyName, lcReportSelect, lcBalCheck, OptType, null);
        }
    }
}
