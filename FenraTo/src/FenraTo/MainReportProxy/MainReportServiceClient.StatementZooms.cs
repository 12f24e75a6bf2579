/*
 * A client for a remote report service that wraps each operation in up to three calling styles on
 * top of ClientBase. A direct call forwards its arguments to base.Channel and blocks until the
 * reply arrives. A Begin/End pair starts the call and collects its result later through an
 * IAsyncResult. An event-style Async method hands an object array and three cached delegates to
 * InvokeAsync: the OnBegin method unpacks the array by position, the OnEnd method packs the
 * results back into an array, and the OnCompleted method raises the matching Completed event. The
 * only state the operations share is those lazily created delegate fields, one set per operation,
 * and the order in which each Async method fills its array must match the indexes its OnBegin
 * method reads.
 */
namespace FenraTo.MainReportProxy {
    using System;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using System.ServiceModel;
    
    
    public partial class MainReportServiceClient : System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>, FenraTo.MainReportProxy.MainReportService {
        
        /// <summary>
        /// Starts the multi-trial file call without blocking and reports the outcome through the
        /// completed delegate. The 28 values go into the array in the order listed, and
        /// OnBegingetMultiTrialDosFile reads them back by that position. tnDatasessionid comes
        /// first here, while getDosFile places it fifth, so packing and unpacking have to be
        /// matched per operation rather than copied from a neighbouring one.
        /// </summary>
        public void getMultiTrialDosFileAsync(int tnDatasessionid, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnAngleselection, string tcDbfalias, string tcBackend, string tcHavingfilter, int tnGreaterthanzero, string tcMainstring, string tcSubstring, string tcProductfilter, string tcFirmFilter, int tnEntireZone, string tcZoneFilter, int tnEntireRegion, string tcRegionFilter, int tnEntirebranch, string tcBranchFilter, string ctxtFilename, int tnCopies, string gcCompanyName, string lcReportSelect, string BalanceCheck, bool gcSetupDate, bool gcSetupTime, string lcReportNo, string _ChkBreakup, string lcReportType, object userState) {
            // Each delegate is built on the first call and kept in its field, so later calls on
            // the same client reuse the instance instead of allocating a new one every time.
            if ((this.onBegingetMultiTrialDosFileDelegate == null)) {
                this.onBegingetMultiTrialDosFileDelegate = new System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate(this.OnBegingetMultiTrialDosFile);
            }
            if ((this.onEndgetMultiTrialDosFileDelegate == null)) {
                this.onEndgetMultiTrialDosFileDelegate = new System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate(this.OnEndgetMultiTrialDosFile);
            }
            // The completion callback is a SendOrPostCallback because InvokeAsync posts it through
            // the operation's synchronization context, not calling it directly on the thread that
            // finished the call.
            if ((this.ongetMultiTrialDosFileCompletedDelegate == null)) {
                this.ongetMultiTrialDosFileCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetMultiTrialDosFileCompleted);
            }
            // InvokeAsync calls the begin delegate with the array, then calls the end delegate
            // once the call finishes, and then posts the completion delegate with the outcome.
            // userState travels unchanged to the completion and lets a caller tell overlapping
            // calls apart.
            this.InvokeAsync(this.onBegingetMultiTrialDosFileDelegate, new object[] {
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
                        ctxtFilename,
                        tnCopies,
                        gcCompanyName,
                        lcReportSelect,
                        BalanceCheck,
                        gcSetupDate,
                        gcSetupTime,
                        lcReportNo,
                        _ChkBreakup,
                        lcReportType}, this.onEndgetMultiTrialDosFileDelegate, this.ongetMultiTrialDosFileCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call that sends all 30 arguments through the channel in declaration order and
        /// returns the clsZipFile from the reply. A failure in the channel or on the service comes
        /// back to the caller as an exception from this call.
        /// </summary>
        public Model.clsZipFile getDosFile(System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, int tnIgnorestartdate, int tnIgnoreExchange, string tcExchangecode, int tnEntirebranch, string tcBranchcode, string tcFirmFilter, int tnEntireZone, string tcZoneFilter, int tnEntireRegion, string tcRegionFilter, string tcProductcode, string ctxtFilename, int tnCopies, string gcCompanyName, string lcReportSelect, string BalanceCheck, bool gcSetupDate, bool gcSetupTime, string lcReportNo, string ChkBreakup, string lcReportType) {
            return base.Channel.getDosFile(tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias, tcMainstring, tcSubstring, tnIgnorestartdate, tnIgnoreExchange, tcExchangecode, tnEntirebranch, tcBranchcode, tcFirmFilter, tnEntireZone, tcZoneFilter, tnEntireRegion, tcRegionFilter, tcProductcode, ctxtFilename, tnCopies, gcCompanyName, lcReportSelect, BalanceCheck, gcSetupDate, gcSetupTime, lcReportNo, ChkBreakup, lcReportType);
        }
        
        /// <summary>
        /// Starts getDosFile and returns right away; callback runs once the reply or an error is
        /// available. The returned IAsyncResult must be passed to EndgetDosFile to get the
        /// clsZipFile, and any error is raised there, not here. EditorBrowsableState.Advanced keeps
        /// this pair out of default editor completion lists.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetDosFile(System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, int tnIgnorestartdate, int tnIgnoreExchange, string tcExchangecode, int tnEntirebranch, string tcBranchcode, string tcFirmFilter, int tnEntireZone, string tcZoneFilter, int tnEntireRegion, string tcRegionFilter, string tcProductcode, string ctxtFilename, int tnCopies, string gcCompanyName, string lcReportSelect, string BalanceCheck, bool gcSetupDate, bool gcSetupTime, string lcReportNo, string ChkBreakup, string lcReportType, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetDosFile(tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias, tcMainstring, tcSubstring, tnIgnorestartdate, tnIgnoreExchange, tcExchangecode, tnEntirebranch, tcBranchcode, tcFirmFilter, tnEntireZone, tcZoneFilter, tnEntireRegion, tcRegionFilter, tcProductcode, ctxtFilename, tnCopies, gcCompanyName, lcReportSelect, BalanceCheck, gcSetupDate, gcSetupTime, lcReportNo, ChkBreakup, lcReportType, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes a call started by BegingetDosFile. It waits if the reply has not arrived yet
        /// and rethrows any error from the call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetDosFile(System.IAsyncResult result) {
            return base.Channel.EndgetDosFile(result);
        }
        
        /// <summary>
        /// InvokeAsync delivers getDosFileAsync's argument array here and each slot is unboxed at a
        /// fixed index, 0 to 29. A value-type slot must hold exactly that boxed type: if position 4
        /// held a string instead of the int tnDatasessionid, the cast would throw
        /// InvalidCastException, and a null there would throw NullReferenceException. String slots
        /// may hold null.
        /// </summary>
        private System.IAsyncResult OnBegingetDosFile(object[] inValues, System.AsyncCallback callback, object asyncState) {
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
            string tcProductcode = ((string)(inValues[19]));
            string ctxtFilename = ((string)(inValues[20]));
            int tnCopies = ((int)(inValues[21]));
            string gcCompanyName = ((string)(inValues[22]));
            string lcReportSelect = ((string)(inValues[23]));
            string BalanceCheck = ((string)(inValues[24]));
            bool gcSetupDate = ((bool)(inValues[25]));
            bool gcSetupTime = ((bool)(inValues[26]));
            string lcReportNo = ((string)(inValues[27]));
            string ChkBreakup = ((string)(inValues[28]));
            string lcReportType = ((string)(inValues[29]));
            // Passes callback and asyncState on untouched so InvokeAsync can tie the finished call
            // back to its own bookkeeping.
            return this.BegingetDosFile(tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias, tcMainstring, tcSubstring, tnIgnorestartdate, tnIgnoreExchange, tcExchangecode, tnEntirebranch, tcBranchcode, tcFirmFilter, tnEntireZone, tcZoneFilter, tnEntireRegion, tcRegionFilter, tcProductcode, ctxtFilename, tnCopies, gcCompanyName, lcReportSelect, BalanceCheck, gcSetupDate, gcSetupTime, lcReportNo, ChkBreakup, lcReportType, callback, asyncState);
        }
        
        /// <summary>
        /// Turns the single return value into the object array that InvokeAsync expects from an end
        /// delegate. That array reaches OngetDosFileCompleted as e.Results. An error raised by
        /// EndgetDosFile goes to InvokeAsync and shows up in e.Error, not in this array.
        /// </summary>
        private object[] OnEndgetDosFile(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetDosFile(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs after InvokeAsync posts the outcome; state is always the
        /// InvokeAsyncCompletedEventArgs that InvokeAsync built. Results, Error, Cancelled and
        /// UserState are copied into the operation-specific argument type for subscribers.
        /// </summary>
        private void OngetDosFileCompleted(object state) {
            // With no handler attached the outcome is dropped, errors included, so a caller of
            // getDosFileAsync learns nothing unless it subscribes before the call completes.
            if ((this.getDosFileCompleted != null)) {
                System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.getDosFileCompleted(this, new getDosFileCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Same as the overload below with a null userState, so handlers cannot tell calls made
        /// this way apart by their state.
        /// </summary>
        public void getDosFileAsync(System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, int tnIgnorestartdate, int tnIgnoreExchange, string tcExchangecode, int tnEntirebranch, string tcBranchcode, string tcFirmFilter, int tnEntireZone, string tcZoneFilter, int tnEntireRegion, string tcRegionFilter, string tcProductcode, string ctxtFilename, int tnCopies, string gcCompanyName, string lcReportSelect, string BalanceCheck, bool gcSetupDate, bool gcSetupTime, string lcReportNo, string ChkBreakup, string lcReportType) {
            this.getDosFileAsync(tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias, tcMainstring, tcSubstring, tnIgnorestartdate, tnIgnoreExchange, tcExchangecode, tnEntirebranch, tcBranchcode, tcFirmFilter, tnEntireZone, tcZoneFilter, tnEntireRegion, tcRegionFilter, tcProductcode, ctxtFilename, tnCopies, gcCompanyName, lcReportSelect, BalanceCheck, gcSetupDate, gcSetupTime, lcReportNo, ChkBreakup, lcReportType, null);
        }
        
        /// <summary>
        /// Event-style form of getDosFile: it returns at once, and the result, error or
        /// cancellation arrives through getDosFileCompleted.
        /// </summary>
        public void getDosFileAsync(System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, int tnIgnorestartdate, int tnIgnoreExchange, string tcExchangecode, int tnEntirebranch, string tcBranchcode, string tcFirmFilter, int tnEntireZone, string tcZoneFilter, int tnEntireRegion, string tcRegionFilter, string tcProductcode, string ctxtFilename, int tnCopies, string gcCompanyName, string lcReportSelect, string BalanceCheck, bool gcSetupDate, bool gcSetupTime, string lcReportNo, string ChkBreakup, string lcReportType, object userState) {
            // The three delegates are created once and reused; see getMultiTrialDosFileAsync for
            // the same pattern.
            if ((this.onBegingetDosFileDelegate == null)) {
                this.onBegingetDosFileDelegate = new System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate(this.OnBegingetDosFile);
            }
            if ((this.onEndgetDosFileDelegate == null)) {
                this.onEndgetDosFileDelegate = new System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate(this.OnEndgetDosFile);
            }
            if ((this.ongetDosFileCompletedDelegate == null)) {
                this.ongetDosFileCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetDosFileCompleted);
            }
            // These 30 values are in the same order as getDosFile's parameters. OnBegingetDosFile
            // reads them back from index 0 to 29, so inserting or moving an entry here means
            // changing the index reads there too.
            this.InvokeAsync(this.onBegingetDosFileDelegate, new object[] {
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
                        tcProductcode,
                        ctxtFilename,
                        tnCopies,
                        gcCompanyName,
                        lcReportSelect,
                        BalanceCheck,
                        gcSetupDate,
                        gcSetupTime,
                        lcReportNo,
                        ChkBreakup,
                        lcReportType}, this.onEndgetDosFileDelegate, this.ongetDosFileCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call for the financial statement zoom. It sends 24 arguments, including the two
        /// double totals, and returns the clsZipFile from the reply. FirmNumber is a string here,
        /// unlike the int firm flags beside it.
        /// </summary>
        public Model.clsZipFile getFinancialstatementZoom(System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, int tnIgnorestartdate, int tnIgnoreExchange, int tnParticularexchange, string tcExchangecode, int tnParticularbranch, string tcBranchcode, double netdebitTotal, double netCreditTotal, string AccountCode, string AccountName, string ProductValue, string FirmNumber, int tnEconfirmFlag, int tnPrintacctwithouttran, string tcPreFinYear) {
            return base.Channel.getFinancialstatementZoom(tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias, tcMainstring, tcSubstring, tnIgnorestartdate, tnIgnoreExchange, tnParticularexchange, tcExchangecode, tnParticularbranch, tcBranchcode, netdebitTotal, netCreditTotal, AccountCode, AccountName, ProductValue, FirmNumber, tnEconfirmFlag, tnPrintacctwithouttran, tcPreFinYear);
        }
        
        /// <summary>
        /// Starts the zoom call and returns an IAsyncResult; the result or error is collected later
        /// by EndgetFinancialstatementZoom.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetFinancialstatementZoom(System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, int tnIgnorestartdate, int tnIgnoreExchange, int tnParticularexchange, string tcExchangecode, int tnParticularbranch, string tcBranchcode, double netdebitTotal, double netCreditTotal, string AccountCode, string AccountName, string ProductValue, string FirmNumber, int tnEconfirmFlag, int tnPrintacctwithouttran, string tcPreFinYear, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetFinancialstatementZoom(tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias, tcMainstring, tcSubstring, tnIgnorestartdate, tnIgnoreExchange, tnParticularexchange, tcExchangecode, tnParticularbranch, tcBranchcode, netdebitTotal, netCreditTotal, AccountCode, AccountName, ProductValue, FirmNumber, tnEconfirmFlag, tnPrintacctwithouttran, tcPreFinYear, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the zoom call started above if needed, then returns its clsZipFile or rethrows
        /// its error.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetFinancialstatementZoom(System.IAsyncResult result) {
            return base.Channel.EndgetFinancialstatementZoom(result);
        }
        
        /// <summary>
        /// Unpacks the 24 values that getFinancialstatementZoomAsync packed, index 0 to 23. The
        /// double slots at 15 and 16 need boxed doubles: a boxed int such as 5 would make the
        /// double cast throw, even though int converts to double in ordinary code. The Async method
        /// boxes its double parameters, so the types line up.
        /// </summary>
        private System.IAsyncResult OnBegingetFinancialstatementZoom(object[] inValues, System.AsyncCallback callback, object asyncState) {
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
            int tnParticularexchange = ((int)(inValues[11]));
            string tcExchangecode = ((string)(inValues[12]));
            int tnParticularbranch = ((int)(inValues[13]));
            string tcBranchcode = ((string)(inValues[14]));
            double netdebitTotal = ((double)(inValues[15]));
            double netCreditTotal = ((double)(inValues[16]));
            string AccountCode = ((string)(inValues[17]));
            string AccountName = ((string)(inValues[18]));
            string ProductValue = ((string)(inValues[19]));
            string FirmNumber = ((string)(inValues[20]));
            int tnEconfirmFlag = ((int)(inValues[21]));
            int tnPrintacctwithouttran = ((int)(inValues[22]));
            string tcPreFinYear = ((string)(inValues[23]));
            return this.BegingetFinancialstatementZoom(tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias, tcMainstring, tcSubstring, tnIgnorestartdate, tnIgnoreExchange, tnParticularexchange, tcExchangecode, tnParticularbranch, tcBranchcode, netdebitTotal, netCreditTotal, AccountCode, AccountName, ProductValue, FirmNumber, tnEconfirmFlag, tnPrintacctwithouttran, tcPreFinYear, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the zoom result as the one-element Results array that
        /// OngetFinancialstatementZoomCompleted receives.
        /// </summary>
        private object[] OnEndgetFinancialstatementZoom(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetFinancialstatementZoom(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises getFinancialstatementZoomCompleted with the outcome of the call, but only when a
        /// handler is attached; otherwise the outcome, including any error, is discarded.
        /// </summary>
        private void OngetFinancialstatementZoomCompleted(object state) {
            if ((this.getFinancialstatementZoomCompleted != null)) {
                System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.getFinancialstatementZoomCompleted(this, new getFinancialstatementZoomCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Convenience overload that starts the zoom call with userState set to null.
        /// </summary>
        public void getFinancialstatementZoomAsync(System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, int tnIgnorestartdate, int tnIgnoreExchange, int tnParticularexchange, string tcExchangecode, int tnParticularbranch, string tcBranchcode, double netdebitTotal, double netCreditTotal, string AccountCode, string AccountName, string ProductValue, string FirmNumber, int tnEconfirmFlag, int tnPrintacctwithouttran, string tcPreFinYear) {
            this.getFinancialstatementZoomAsync(tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias, tcMainstring, tcSubstring, tnIgnorestartdate, tnIgnoreExchange, tnParticularexchange, tcExchangecode, tnParticularbranch, tcBranchcode, netdebitTotal, netCreditTotal, AccountCode, AccountName, ProductValue, FirmNumber, tnEconfirmFlag, tnPrintacctwithouttran, tcPreFinYear, null);
        }
        
        /// <summary>
        /// Event-style zoom call: it caches the three delegates on first use, then starts the call
        /// without blocking.
        /// </summary>
        public void getFinancialstatementZoomAsync(System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, int tnIgnorestartdate, int tnIgnoreExchange, int tnParticularexchange, string tcExchangecode, int tnParticularbranch, string tcBranchcode, double netdebitTotal, double netCreditTotal, string AccountCode, string AccountName, string ProductValue, string FirmNumber, int tnEconfirmFlag, int tnPrintacctwithouttran, string tcPreFinYear, object userState) {
            if ((this.onBegingetFinancialstatementZoomDelegate == null)) {
                this.onBegingetFinancialstatementZoomDelegate = new System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate(this.OnBegingetFinancialstatementZoom);
            }
            if ((this.onEndgetFinancialstatementZoomDelegate == null)) {
                this.onEndgetFinancialstatementZoomDelegate = new System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate(this.OnEndgetFinancialstatementZoom);
            }
            if ((this.ongetFinancialstatementZoomCompletedDelegate == null)) {
                this.ongetFinancialstatementZoomCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetFinancialstatementZoomCompleted);
            }
            // The order of these 24 values matches the index reads in
            // OnBegingetFinancialstatementZoom, for example netdebitTotal at 15 and tcPreFinYear
            // at 23.
            this.InvokeAsync(this.onBegingetFinancialstatementZoomDelegate, new object[] {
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
                        tnParticularexchange,
                        tcExchangecode,
                        tnParticularbranch,
                        tcBranchcode,
                        netdebitTotal,
                        netCreditTotal,
                        AccountCode,
                        AccountName,
                        ProductValue,
                        FirmNumber,
                        tnEconfirmFlag,
                        tnPrintacctwithouttran,
                        tcPreFinYear}, this.onEndgetFinancialstatementZoomDelegate, this.ongetFinancialstatementZoomCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking two-argument call that returns the clsZipFile for the given voucher number and
        /// option name.
        /// </summary>
        public Model.clsZipFile getCashBankRecPayZoom(string tcVoucherNo, string tcOptionName) {
            return base.Channel.getCashBankRecPayZoom(tcVoucherNo, tcOptionName);
        }
        
        /// <summary>
        /// Starts the voucher zoom call; pass the IAsyncResult to EndgetCashBankRecPayZoom to get
        /// the result.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetCashBankRecPayZoom(string tcVoucherNo, string tcOptionName, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetCashBankRecPayZoom(tcVoucherNo, tcOptionName, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the voucher zoom result, waiting if needed, and rethrows any error from the
        /// call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetCashBankRecPayZoom(System.IAsyncResult result) {
            return base.Channel.EndgetCashBankRecPayZoom(result);
        }
        
        /// <summary>
        /// Both slots are strings, so the casts accept null and only fail if a slot holds another
        /// type; index 0 is the voucher number and index 1 the option name, matching
        /// getCashBankRecPayZoomAsync.
        /// </summary>
        private System.IAsyncResult OnBegingetCashBankRecPayZoom(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string tcVoucherNo = ((string)(inValues[0]));
            string tcOptionName = ((string)(inValues[1]));
            return this.BegingetCashBankRecPayZoom(tcVoucherNo, tcOptionName, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the voucher zoom result as the one-element array passed on as e.Results.
        /// </summary>
        private object[] OnEndgetCashBankRecPayZoom(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetCashBankRecPayZoom(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises getCashBankRecPayZoomCompleted only when a handler is attached; with none, the
        /// outcome is discarded.
        /// </summary>
        private void OngetCashBankRecPayZoomCompleted(object state) {
            if ((this.getCashBankRecPayZoomCompleted != null)) {
                System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.getCashBankRecPayZoomCompleted(this, new getCashBankRecPayZoomCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Starts the voucher zoom call with a null userState.
        /// </summary>
        public void getCashBankRecPayZoomAsync(string tcVoucherNo, string tcOptionName) {
            this.getCashBankRecPayZoomAsync(tcVoucherNo, tcOptionName, null);
        }
        
        /// <summary>
        /// Caches the delegates on first use and starts the voucher zoom without blocking; the
        /// outcome arrives through getCashBankRecPayZoomCompleted.
        /// </summary>
        public void getCashBankRecPayZoomAsync(string tcVoucherNo, string tcOptionName, object userState) {
            if ((this.onBegingetCashBankRecPayZoomDelegate == null)) {
                this.onBegingetCashBankRecPayZoomDelegate = new System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate(this.OnBegingetCashBankRecPayZoom);
            }
            if ((this.onEndgetCashBankRecPayZoomDelegate == null)) {
                this.onEndgetCashBankRecPayZoomDelegate = new System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate(this.OnEndgetCashBankRecPayZoom);
            }
            if ((this.ongetCashBankRecPayZoomCompletedDelegate == null)) {
                this.ongetCashBankRecPayZoomCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetCashBankRecPayZoomCompleted);
            }
            this.InvokeAsync(this.onBegingetCashBankRecPayZoomDelegate, new object[] {
                        tcVoucherNo,
                        tcOptionName}, this.onEndgetCashBankRecPayZoomDelegate, this.ongetCashBankRecPayZoomCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking bill display call. It sends 18 inputs and returns a clsZipFile, while the reply
        /// also fills five out values: two double totals, a net total as a string, a book type name
        /// and a settlement date. The out parameters come first here, ahead of the inputs.
        /// </summary>
        public Model.clsZipFile getoleBilldisplay(out double BillZoomTotalDr, out double BillZoomTotalCr, out string BillZoomTotalNet, out string BookTypeName, out System.DateTime SettlementDate, int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, int tnIgnoreexchange, bool tlJustdownload, bool tlFullscripname, string tcClientcode, string tcOperationtype, string tcFirmValue) {
            return base.Channel.getoleBilldisplay(out BillZoomTotalDr, out BillZoomTotalCr, out BillZoomTotalNet, out BookTypeName, out SettlementDate, tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias, tcMainstring, tnIgnoreexchange, tlJustdownload, tlFullscripname, tcClientcode, tcOperationtype, tcFirmValue);
        }
        
        /// <summary>
        /// Unlike the blocking form, the begin call takes only the 18 inputs; the five out values
        /// are not known until EndgetoleBilldisplay collects the reply.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetoleBilldisplay(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, int tnIgnoreexchange, bool tlJustdownload, bool tlFullscripname, string tcClientcode, string tcOperationtype, string tcFirmValue, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetoleBilldisplay(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias, tcMainstring, tnIgnoreexchange, tlJustdownload, tlFullscripname, tcClientcode, tcOperationtype, tcFirmValue, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes the bill display call: it fills the five out values from the reply, returns the
        /// clsZipFile, and rethrows any error.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetoleBilldisplay(out double BillZoomTotalDr, out double BillZoomTotalCr, out string BillZoomTotalNet, out string BookTypeName, out System.DateTime SettlementDate, System.IAsyncResult result) {
            return base.Channel.EndgetoleBilldisplay(out BillZoomTotalDr, out BillZoomTotalCr, out BillZoomTotalNet, out BookTypeName, out SettlementDate, result);
        }
        
        /// <summary>
        /// Unpacks the 18 inputs from getoleBilldisplayAsync by index 0 to 17. The bool slots at 13
        /// and 14 and the int slots must hold those exact boxed types or the casts throw.
        /// </summary>
        private System.IAsyncResult OnBegingetoleBilldisplay(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int tnEntireexchange = ((int)(inValues[0]));
            string tcExchangecode = ((string)(inValues[1]));
            int tnEntirebooktype = ((int)(inValues[2]));
            string tcBooktypecode = ((string)(inValues[3]));
            int tnStartsettlement = ((int)(inValues[4]));
            int tnEndSettlement = ((int)(inValues[5]));
            int tnIgnorefirmnumber = ((int)(inValues[6]));
            int tnAngleselection = ((int)(inValues[7]));
            int tnDatasessionid = ((int)(inValues[8]));
            string tcBackend = ((string)(inValues[9]));
            string tcDbfalias = ((string)(inValues[10]));
            string tcMainstring = ((string)(inValues[11]));
            int tnIgnoreexchange = ((int)(inValues[12]));
            bool tlJustdownload = ((bool)(inValues[13]));
            bool tlFullscripname = ((bool)(inValues[14]));
            string tcClientcode = ((string)(inValues[15]));
            string tcOperationtype = ((string)(inValues[16]));
            string tcFirmValue = ((string)(inValues[17]));
            return this.BegingetoleBilldisplay(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias, tcMainstring, tnIgnoreexchange, tlJustdownload, tlFullscripname, tcClientcode, tcOperationtype, tcFirmValue, callback, asyncState);
        }
        
        /// <summary>
        /// Gathers the five out values and the return value into one array, since InvokeAsync
        /// passes a single object array to the completion. Each local starts at its type's default
        /// before EndgetoleBilldisplay overwrites it: 0.0 for the doubles, null for the strings,
        /// DateTime.MinValue for the date.
        /// </summary>
        private object[] OnEndgetoleBilldisplay(System.IAsyncResult result) {
            double BillZoomTotalDr = this.GetDefaultValueForInitialization<double>();
            double BillZoomTotalCr = this.GetDefaultValueForInitialization<double>();
            string BillZoomTotalNet = this.GetDefaultValueForInitialization<string>();
            string BookTypeName = this.GetDefaultValueForInitialization<string>();
            System.DateTime SettlementDate = this.GetDefaultValueForInitialization<System.DateTime>();
            // The five out values occupy positions 0 to 4 and the clsZipFile comes last at
            // position 5. So in e.Results, index 0 is BillZoomTotalDr and index 5 is the returned
            // file, and that order is what getoleBilldisplayCompletedEventArgs receives.
            Model.clsZipFile retVal = this.EndgetoleBilldisplay(out BillZoomTotalDr, out BillZoomTotalCr, out BillZoomTotalNet, out BookTypeName, out SettlementDate, result);
            return new object[] {
                    BillZoomTotalDr,
                    BillZoomTotalCr,
                    BillZoomTotalNet,
                    BookTypeName,
                    SettlementDate,
                    retVal};
        }
        
        /// <summary>
        /// Raises getoleBilldisplayCompleted with the six-element Results array when a handler is
        /// attached; with none, the outcome is discarded.
        /// </summary>
        private void OngetoleBilldisplayCompleted(object state) {
            if ((this.getoleBilldisplayCompleted != null)) {
                System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.getoleBilldisplayCompleted(this, new getoleBilldisplayCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Starts the bill display call with a null userState.
        /// </summary>
        public void getoleBilldisplayAsync(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, int tnIgnoreexchange, bool tlJustdownload, bool tlFullscripname, string tcClientcode, string tcOperationtype, string tcFirmValue) {
            this.getoleBilldisplayAsync(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias, tcMainstring, tnIgnoreexchange, tlJustdownload, tlFullscripname, tcClientcode, tcOperationtype, tcFirmValue, null);
        }
        
        /// <summary>
        /// Event-style bill display call: it takes the same 18 inputs as the begin method, caches
        /// its delegates once, and starts the call without blocking.
        /// </summary>
        public void getoleBilldisplayAsync(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, int tnIgnoreexchange, bool tlJustdownload, bool tlFullscripname, string tcClientcode, string tcOperationtype, string tcFirmValue, object userState) {
            if ((this.onBegingetoleBilldisplayDelegate == null)) {
                this.onBegingetoleBilldisplayDelegate = new System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate(this.OnBegingetoleBilldisplay);
            }
            if ((this.onEndgetoleBilldisplayDelegate == null)) {
                this.onEndgetoleBilldisplayDelegate = new System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate(this.OnEndgetoleBilldisplay);
            }
            if ((this.ongetoleBilldisplayCompletedDelegate == null)) {
                this.ongetoleBilldisplayCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetoleBilldisplayCompleted);
            }
            // The order of these 18 values must match the index reads in OnBegingetoleBilldisplay,
            // for example tlJustdownload at 13 and tcFirmValue at 17.
            this.InvokeAsync(this.onBegingetoleBilldisplayDelegate, new object[] {
                        tnEntireexchange,
                        tcExchangecode,
                        tnEntirebooktype,
                        tcBooktypecode,
                        tnStartsettlement,
                        tnEndSettlement,
                        tnIgnorefirmnumber,
                        tnAngleselection,
                        tnDatasessionid,
                        tcBackend,
                        tcDbfalias,
                        tcMainstring,
                        tnIgnoreexchange,
                        tlJustdownload,
                        tlFullscripname,
                        tcClientcode,
                        tcOperationtype,
                        tcFirmValue}, this.onEndgetoleBilldisplayDelegate, this.ongetoleBilldisplayCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call with no arguments that returns the clsZipFile sent back by the channel.
        /// </summary>
        public Model.clsZipFile getSelectionDetails() {
            return base.Channel.getSelectionDetails();
        }
        
        /// <summary>
        /// Starts the parameterless call; EndgetSelectionDetails returns its result or rethrows its
        /// error.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetSelectionDetails(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetSelectionDetails(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetSelectionDetails(System.IAsyncResult result) {
            return base.Channel.EndgetSelectionDetails(result);
        }
        
        /// <summary>
        /// inValues is not read, because the operation has no inputs; getSelectionDetailsAsync
        /// passes null in its place.
        /// </summary>
        private System.IAsyncResult OnBegingetSelectionDetails(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BegingetSelectionDetails(callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the result as the one-element Results array for OngetSelectionDetailsCompleted.
        /// </summary>
        private object[] OnEndgetSelectionDetails(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetSelectionDetails(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises getSelectionDetailsCompleted only when a handler is attached.
        /// </summary>
        private void OngetSelectionDetailsCompleted(object state) {
            if ((this.getSelectionDetailsCompleted != null)) {
                System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.getSelectionDetailsCompleted(this, new getSelectionDetailsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Starts the parameterless call with a null userState.
        /// </summary>
        public void getSelectionDetailsAsync() {
            this.getSelectionDetailsAsync(null);
        }
        
        /// <summary>
        /// Caches the three delegates on first use and starts the parameterless call without
        /// blocking.
        /// </summary>
        public void getSelectionDetailsAsync(object userState) {
            if ((this.onBegingetSelectionDetailsDelegate == null)) {
                this.onBegingetSelectionDetailsDelegate = new System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.BeginOperationDelegate(this.OnBegingetSelectionDetails);
            }
            if ((this.onEndgetSelectionDetailsDelegate == null)) {
                this.onEndgetSelectionDetailsDelegate = new System.ServiceModel.ClientBase<FenraTo.MainReportProxy.MainReportService>.EndOperationDelegate(this.OnEndgetSelectionDetails);
            }
            if ((this.ongetSelectionDetailsCompletedDelegate == null)) {
                this.ongetSelectionDetailsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetSelectionDetailsCompleted);
            }
            // With no inputs, the values array is null; OnBegingetSelectionDetails never reads it,
            // so no array is built.
            this.InvokeAsync(this.onBegingetSelectionDetailsDelegate, null, this.onEndgetSelectionDetailsDelegate, this.ongetSelectionDetailsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking, parameterless call that sends nothing and returns the clsZipFile from the
        /// channel.
        /// </summary>
        public Model.clsZipFile getSelectionDetailsForPrint() {
            return base.Channel.getSelectionDetailsForPrint();
        }
    }
}
