/*
 * Forwards a set of report requests to a WCF service through the channel held by ClientBase: a
 * span interest PDF, a message board report, a client bill report and its export, and a share IO
 * report name and its export. Most operations are exposed three ways: a blocking call on
 * base.Channel, a Begin/End pair for the IAsyncResult pattern, and an event-based Async method. On
 * the event path, XAsync packs its arguments into an object array and hands them to
 * base.InvokeAsync. InvokeAsync then calls OnBeginX, which unpacks the array and calls BeginX.
 * When the call finishes, OnEndX packs the out values and the return value into a results array,
 * and OnXCompleted raises the XCompleted event.
 */
namespace FenraTo.ReportDataProxy {
    /// <remarks/>
    public partial class ReportDataServiceClient : System.ServiceModel.ClientBase<ReportDataService>, ReportDataService {

        /// <remarks/>
        public void GetSpaninterestcalculationPDFAsync(string firm, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnCreditInterest, int tnExcludefo, int tnSetoff, string tcExchangecode, int tnIncludemargin, double tnChargeabove, string companyName, string filename, int clientWise, string Address1, string address2, object userState) {
            // Each of the three delegates is built only on the first call and kept in a field, so
            // later calls reuse the same instances and no new delegate is allocated per request.
            if ((this.onBeginGetSpaninterestcalculationPDFDelegate == null)) {
                this.onBeginGetSpaninterestcalculationPDFDelegate = new System.ServiceModel.ClientBase<ReportDataService>.BeginOperationDelegate(this.OnBeginGetSpaninterestcalculationPDF);
            }
            if ((this.onEndGetSpaninterestcalculationPDFDelegate == null)) {
                this.onEndGetSpaninterestcalculationPDFDelegate = new System.ServiceModel.ClientBase<ReportDataService>.EndOperationDelegate(this.OnEndGetSpaninterestcalculationPDF);
            }
            if ((this.onGetSpaninterestcalculationPDFCompletedDelegate == null)) {
                this.onGetSpaninterestcalculationPDFCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSpaninterestcalculationPDFCompleted);
            }
            // The array holds the fourteen arguments in parameter order, and
            // OnBeginGetSpaninterestcalculationPDF must read them back at the same indexes.
            // tnChargeabove is boxed as a double, so it must be unboxed as double and not as int.
            // userState is not part of the array; ClientBase carries it separately and returns it
            // in the completed event args.
            base.InvokeAsync(this.onBeginGetSpaninterestcalculationPDFDelegate, new object[] {
                        firm,
                        tdStartdate,
                        tdEnddate,
                        tnCreditInterest,
                        tnExcludefo,
                        tnSetoff,
                        tcExchangecode,
                        tnIncludemargin,
                        tnChargeabove,
                        companyName,
                        filename,
                        clientWise,
                        Address1,
                        address2}, this.onEndGetSpaninterestcalculationPDFDelegate, this.onGetSpaninterestcalculationPDFCompletedDelegate, userState);
        }

        /// <remarks/>
        public Model.clsZipFile MessageBoardReport(out string p_OutputType, System.DateTime tdStartdate, System.DateTime tdEnddate) {
            // Blocks the calling thread until the service replies. The zip file comes back as the
            // return value, and the output type string comes back through the out parameter.
            return base.Channel.MessageBoardReport(out p_OutputType, tdStartdate, tdEnddate);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginMessageBoardReport(System.DateTime tdStartdate, System.DateTime tdEnddate, System.AsyncCallback callback, object asyncState) {
            // Starts the request and returns at once. The IAsyncResult it returns must later be
            // passed to EndMessageBoardReport to obtain the zip file and the output type.
            return base.Channel.BeginMessageBoardReport(tdStartdate, tdEnddate, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndMessageBoardReport(out string p_OutputType, System.IAsyncResult result) {
            // Collects the reply for a request started by BeginMessageBoardReport. Any fault
            // raised by the call surfaces as an exception from this End call.
            return base.Channel.EndMessageBoardReport(out p_OutputType, result);
        }
        
        /// <summary>
        /// Called by ClientBase.InvokeAsync with the array built in MessageBoardReportAsync. The
        /// callback and asyncState are ClientBase's own, so completion is routed back through its
        /// event machinery.
        /// </summary>
        private System.IAsyncResult OnBeginMessageBoardReport(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Index 0 is the start date and index 1 is the end date, matching the order of the
            // array built in MessageBoardReportAsync. Both values were boxed as DateTime and must
            // be unboxed as DateTime.
            System.DateTime tdStartdate = ((System.DateTime)(inValues[0]));
            System.DateTime tdEnddate = ((System.DateTime)(inValues[1]));
            return this.BeginMessageBoardReport(tdStartdate, tdEnddate, callback, asyncState);
        }
        
        private object[] OnEndMessageBoardReport(System.IAsyncResult result) {
            // The default value (null for a string) only gives the local an initial value;
            // EndMessageBoardReport overwrites it through the out parameter.
            string p_OutputType = this.GetDefaultValueForInitialization<string>();
            Model.clsZipFile retVal = this.EndMessageBoardReport(out p_OutputType, result);
            // Out values come first and the return value last: index 0 holds the output type and
            // index 1 holds the zip file. Code that reads e.Results must use these same positions.
            return new object[] {
                    p_OutputType,
                    retVal};
        }
        
        private void OnMessageBoardReportCompleted(object state) {
            // With no handler attached, the finished result is simply dropped; the service call
            // has already run regardless.
            if ((this.MessageBoardReportCompleted != null)) {
                // state is the completion record ClientBase built after OnEndMessageBoardReport,
                // carrying the results array, any error, the cancel flag and the caller's
                // userState.
                System.ServiceModel.ClientBase<ReportDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ReportDataService>.InvokeAsyncCompletedEventArgs)(state));
                // ClientBase delivers this callback through the SynchronizationContext captured at
                // InvokeAsync time, so a caller on a UI thread receives the event on that thread.
                this.MessageBoardReportCompleted(this, new MessageBoardReportCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <remarks/>
        public void MessageBoardReportAsync(System.DateTime tdStartdate, System.DateTime tdEnddate) {
            // Passes a null userState, so handlers cannot tell apart several overlapping
            // MessageBoardReport calls started through this overload.
            this.MessageBoardReportAsync(tdStartdate, tdEnddate, null);
        }
        
        /// <remarks/>
        public void MessageBoardReportAsync(System.DateTime tdStartdate, System.DateTime tdEnddate, object userState) {
            // The same lazy, once-only creation of the begin, end and completed delegates as the
            // other Async methods use.
            if ((this.onBeginMessageBoardReportDelegate == null)) {
                this.onBeginMessageBoardReportDelegate = new System.ServiceModel.ClientBase<ReportDataService>.BeginOperationDelegate(this.OnBeginMessageBoardReport);
            }
            if ((this.onEndMessageBoardReportDelegate == null)) {
                this.onEndMessageBoardReportDelegate = new System.ServiceModel.ClientBase<ReportDataService>.EndOperationDelegate(this.OnEndMessageBoardReport);
            }
            if ((this.onMessageBoardReportCompletedDelegate == null)) {
                this.onMessageBoardReportCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnMessageBoardReportCompleted);
            }
            // The two dates go in as indexes 0 and 1; OnBeginMessageBoardReport reads them back in
            // that order.
            base.InvokeAsync(this.onBeginMessageBoardReportDelegate, new object[] {
                        tdStartdate,
                        tdEnddate}, this.onEndMessageBoardReportDelegate, this.onMessageBoardReportCompletedDelegate, userState);
        }

        /// <remarks/>
        public string getClientBillRpt(out string tcRecordCount, out System.Collections.Generic.List<Model.GetSebiRegJurisdiction> lstSebiRegNo, int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcClientcode, string tcClientFilter, string tcStartclientname, string tcEndclientname, bool tlStockexchange, string tcDbillCashsettlementfilter, string tcDbillFosettlementfilter, string tcCbillCashsettlementfilter, string tcCbillFosettlementfilter, string BillFilterString, string SortingBy, int tnEntireDates, System.DateTime tdStartDate, System.DateTime tdEndDate, int tnClearbalance, System.DateTime tdTransactiondate, Model.NotionalPrfLossFilterCriteria objClientBillFilterCriteria) {
            // A blocking call that returns a string and fills two out values: a record count held
            // as a string, and a list of jurisdiction entries.
            return base.Channel.getClientBillRpt(out tcRecordCount, out lstSebiRegNo, tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcClientcode, tcClientFilter, tcStartclientname, tcEndclientname, tlStockexchange, tcDbillCashsettlementfilter, tcDbillFosettlementfilter, tcCbillCashsettlementfilter, tcCbillFosettlementfilter, BillFilterString, SortingBy, tnEntireDates, tdStartDate, tdEndDate, tnClearbalance, tdTransactiondate, objClientBillFilterCriteria);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetClientBillRpt(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcClientcode, string tcClientFilter, string tcStartclientname, string tcEndclientname, bool tlStockexchange, string tcDbillCashsettlementfilter, string tcDbillFosettlementfilter, string tcCbillCashsettlementfilter, string tcCbillFosettlementfilter, string BillFilterString, string SortingBy, int tnEntireDates, System.DateTime tdStartDate, System.DateTime tdEndDate, int tnClearbalance, System.DateTime tdTransactiondate, Model.NotionalPrfLossFilterCriteria objClientBillFilterCriteria, System.AsyncCallback callback, object asyncState) {
            // Forwards all twenty-six inputs unchanged. The caller must keep the IAsyncResult it
            // returns and hand it to EndgetClientBillRpt.
            return base.Channel.BegingetClientBillRpt(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcClientcode, tcClientFilter, tcStartclientname, tcEndclientname, tlStockexchange, tcDbillCashsettlementfilter, tcDbillFosettlementfilter, tcCbillCashsettlementfilter, tcCbillFosettlementfilter, BillFilterString, SortingBy, tnEntireDates, tdStartDate, tdEndDate, tnClearbalance, tdTransactiondate, objClientBillFilterCriteria, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndgetClientBillRpt(out string tcRecordCount, out System.Collections.Generic.List<Model.GetSebiRegJurisdiction> lstSebiRegNo, System.IAsyncResult result) {
            // Yields the same string and the same two out values as the blocking getClientBillRpt,
            // for a request started by BegingetClientBillRpt.
            return base.Channel.EndgetClientBillRpt(out tcRecordCount, out lstSebiRegNo, result);
        }
        
        private System.IAsyncResult OnBegingetClientBillRpt(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Unboxing needs the exact boxed type. If a non-bool value is put at index 13, this
            // cast fails at call time rather than at compile time.
            // The filter criteria object can be null here. It is passed through unchanged, and any
            // null handling happens on the server.
            int tnEntireexchange = ((int)(inValues[0]));
            // Each read from index 1 through 25 must match the position used in the array built in
            // getClientBillRptAsync.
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
            string BillFilterString = ((string)(inValues[18]));
            // Indexes 14 through 19 are all strings. If two of them are swapped in either place,
            // the values silently reach the wrong parameters and no cast error is raised.
            string SortingBy = ((string)(inValues[19]));
            int tnEntireDates = ((int)(inValues[20]));
            System.DateTime tdStartDate = ((System.DateTime)(inValues[21]));
            System.DateTime tdEndDate = ((System.DateTime)(inValues[22]));
            int tnClearbalance = ((int)(inValues[23]));
            System.DateTime tdTransactiondate = ((System.DateTime)(inValues[24]));
            // Index 25 is the last element, so the array must hold exactly twenty-six values or
            // this read throws an IndexOutOfRangeException.
            Model.NotionalPrfLossFilterCriteria objClientBillFilterCriteria = ((Model.NotionalPrfLossFilterCriteria)(inValues[25]));
            // callback and asyncState come from ClientBase, which relies on them to run
            // OnEndgetClientBillRpt and then raise getClientBillRptCompleted.
            return this.BegingetClientBillRpt(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcClientcode, tcClientFilter, tcStartclientname, tcEndclientname, tlStockexchange, tcDbillCashsettlementfilter, tcDbillFosettlementfilter, tcCbillCashsettlementfilter, tcCbillFosettlementfilter, BillFilterString, SortingBy, tnEntireDates, tdStartDate, tdEndDate, tnClearbalance, tdTransactiondate, objClientBillFilterCriteria, callback, asyncState);
        }
        
        private object[] OnEndgetClientBillRpt(System.IAsyncResult result) {
            // Both out locals start at their default values (null for these reference types) and
            // are then set by EndgetClientBillRpt.
            string tcRecordCount = this.GetDefaultValueForInitialization<string>();
            System.Collections.Generic.List<Model.GetSebiRegJurisdiction> lstSebiRegNo = this.GetDefaultValueForInitialization<System.Collections.Generic.List<Model.GetSebiRegJurisdiction>>();
            string retVal = this.EndgetClientBillRpt(out tcRecordCount, out lstSebiRegNo, result);
            // Results order: index 0 is the record count, index 1 is the jurisdiction list, and
            // index 2 is the returned string. Readers of e.Results must follow these positions.
            return new object[] {
                    tcRecordCount,
                    lstSebiRegNo,
                    retVal};
        }
        
        private void OngetClientBillRptCompleted(object state) {
            // The event is raised only when a handler is attached; otherwise the result is
            // discarded.
            if ((this.getClientBillRptCompleted != null)) {
                System.ServiceModel.ClientBase<ReportDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ReportDataService>.InvokeAsyncCompletedEventArgs)(state));
                // e.Error holds any exception thrown by EndgetClientBillRpt, so handlers should
                // check it before reading the results.
                this.getClientBillRptCompleted(this, new getClientBillRptCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <remarks/>
        public void getClientBillRptAsync(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcClientcode, string tcClientFilter, string tcStartclientname, string tcEndclientname, bool tlStockexchange, string tcDbillCashsettlementfilter, string tcDbillFosettlementfilter, string tcCbillCashsettlementfilter, string tcCbillFosettlementfilter, string BillFilterString, string SortingBy, int tnEntireDates, System.DateTime tdStartDate, System.DateTime tdEndDate, int tnClearbalance, System.DateTime tdTransactiondate, Model.NotionalPrfLossFilterCriteria objClientBillFilterCriteria) {
            // Forwards every argument and adds a null userState as the last parameter.
            this.getClientBillRptAsync(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcClientcode, tcClientFilter, tcStartclientname, tcEndclientname, tlStockexchange, tcDbillCashsettlementfilter, tcDbillFosettlementfilter, tcCbillCashsettlementfilter, tcCbillFosettlementfilter, BillFilterString, SortingBy, tnEntireDates, tdStartDate, tdEndDate, tnClearbalance, tdTransactiondate, objClientBillFilterCriteria, null);
        }
        
        /// <remarks/>
        public void getClientBillRptAsync(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcClientcode, string tcClientFilter, string tcStartclientname, string tcEndclientname, bool tlStockexchange, string tcDbillCashsettlementfilter, string tcDbillFosettlementfilter, string tcCbillCashsettlementfilter, string tcCbillFosettlementfilter, string BillFilterString, string SortingBy, int tnEntireDates, System.DateTime tdStartDate, System.DateTime tdEndDate, int tnClearbalance, System.DateTime tdTransactiondate, Model.NotionalPrfLossFilterCriteria objClientBillFilterCriteria, object userState) {
            // Once created, each of the three delegates is reused for every later
            // getClientBillRptAsync call on this instance.
            if ((this.onBegingetClientBillRptDelegate == null)) {
                this.onBegingetClientBillRptDelegate = new System.ServiceModel.ClientBase<ReportDataService>.BeginOperationDelegate(this.OnBegingetClientBillRpt);
            }
            if ((this.onEndgetClientBillRptDelegate == null)) {
                this.onEndgetClientBillRptDelegate = new System.ServiceModel.ClientBase<ReportDataService>.EndOperationDelegate(this.OnEndgetClientBillRpt);
            }
            if ((this.ongetClientBillRptCompletedDelegate == null)) {
                this.ongetClientBillRptCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetClientBillRptCompleted);
            }
            // Twenty-six values are packed here in parameter order. The bool at index 13 and the
            // DateTime values at indexes 21, 22 and 24 are boxed, and OnBegingetClientBillRpt must
            // unbox each of them as exactly that type.
            base.InvokeAsync(this.onBegingetClientBillRptDelegate, new object[] {
                        tnEntireexchange,
                        tcExchangecode,
                        tnEntirebooktype,
                        tcBooktypecode,
                        tnStartsettlement,
                        tnEndSettlement,
                        tnIgnorefirmnumber,
                        tnAngleselection,
                        tnDatasessionid,
                        tcClientcode,
                        tcClientFilter,
                        tcStartclientname,
                        tcEndclientname,
                        tlStockexchange,
                        tcDbillCashsettlementfilter,
                        tcDbillFosettlementfilter,
                        tcCbillCashsettlementfilter,
                        tcCbillFosettlementfilter,
                        BillFilterString,
                        SortingBy,
                        tnEntireDates,
                        tdStartDate,
                        tdEndDate,
                        tnClearbalance,
                        tdTransactiondate,
                        objClientBillFilterCriteria}, this.onEndgetClientBillRptDelegate, this.ongetClientBillRptCompletedDelegate, userState);
        }

        /// <remarks/>
        public string ExportClientBillRpt(out System.Collections.Generic.List<Model.GetSebiRegJurisdiction> lstSebiRegNo, Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss) {
            // Takes only the filter criteria object and returns a string plus the jurisdiction
            // list through an out parameter. It has no record count, unlike getClientBillRpt.
            return base.Channel.ExportClientBillRpt(out lstSebiRegNo, objNotionalProfitLoss);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginExportClientBillRpt(Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss, System.AsyncCallback callback, object asyncState) {
            // The request is described entirely by the criteria object, so this is the only value
            // sent besides the callback and state.
            return base.Channel.BeginExportClientBillRpt(objNotionalProfitLoss, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndExportClientBillRpt(out System.Collections.Generic.List<Model.GetSebiRegJurisdiction> lstSebiRegNo, System.IAsyncResult result) {
            // Returns the same result shape as the blocking ExportClientBillRpt: a string plus the
            // jurisdiction list.
            return base.Channel.EndExportClientBillRpt(out lstSebiRegNo, result);
        }
        
        private System.IAsyncResult OnBeginExportClientBillRpt(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The single-element array built in ExportClientBillRptAsync holds the criteria object
            // at index 0.
            Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss = ((Model.NotionalPrfLossFilterCriteria)(inValues[0]));
            return this.BeginExportClientBillRpt(objNotionalProfitLoss, callback, asyncState);
        }
        
        private object[] OnEndExportClientBillRpt(System.IAsyncResult result) {
            // The default value (null) is replaced by EndExportClientBillRpt through the out
            // parameter.
            System.Collections.Generic.List<Model.GetSebiRegJurisdiction> lstSebiRegNo = this.GetDefaultValueForInitialization<System.Collections.Generic.List<Model.GetSebiRegJurisdiction>>();
            string retVal = this.EndExportClientBillRpt(out lstSebiRegNo, result);
            // Results order: index 0 is the jurisdiction list and index 1 is the returned string,
            // keeping the rule of out values first and return value last.
            return new object[] {
                    lstSebiRegNo,
                    retVal};
        }
        
        private void OnExportClientBillRptCompleted(object state) {
            // The event is raised only if a handler is attached.
            if ((this.ExportClientBillRptCompleted != null)) {
                System.ServiceModel.ClientBase<ReportDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ReportDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.ExportClientBillRptCompleted(this, new ExportClientBillRptCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <remarks/>
        public void ExportClientBillRptAsync(Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss) {
            // userState is null, so overlapping export requests made through this overload cannot
            // be told apart in the completed event.
            this.ExportClientBillRptAsync(objNotionalProfitLoss, null);
        }
        
        /// <remarks/>
        public void ExportClientBillRptAsync(Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss, object userState) {
            // The same lazy creation of delegates as the other Async methods, kept in fields
            // dedicated to this operation.
            if ((this.onBeginExportClientBillRptDelegate == null)) {
                this.onBeginExportClientBillRptDelegate = new System.ServiceModel.ClientBase<ReportDataService>.BeginOperationDelegate(this.OnBeginExportClientBillRpt);
            }
            if ((this.onEndExportClientBillRptDelegate == null)) {
                this.onEndExportClientBillRptDelegate = new System.ServiceModel.ClientBase<ReportDataService>.EndOperationDelegate(this.OnEndExportClientBillRpt);
            }
            if ((this.onExportClientBillRptCompletedDelegate == null)) {
                this.onExportClientBillRptCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnExportClientBillRptCompleted);
            }
            // The criteria object is the only element; OnBeginExportClientBillRpt reads it from
            // index 0.
            base.InvokeAsync(this.onBeginExportClientBillRptDelegate, new object[] {
                        objNotionalProfitLoss}, this.onEndExportClientBillRptDelegate, this.onExportClientBillRptCompletedDelegate, userState);
        }

        /// <remarks/>
        public string GetShareIOReportName(Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss) {
            // A blocking call that sends the criteria object and returns a single string, with no
            // out parameters.
            return base.Channel.GetShareIOReportName(objNotionalProfitLoss);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetShareIOReportName(Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetShareIOReportName(objNotionalProfitLoss, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndGetShareIOReportName(System.IAsyncResult result) {
            // Yields the returned string for a request started by BeginGetShareIOReportName.
            return base.Channel.EndGetShareIOReportName(result);
        }
        
        private System.IAsyncResult OnBeginGetShareIOReportName(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Index 0 holds the criteria object packed by GetShareIOReportNameAsync.
            Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss = ((Model.NotionalPrfLossFilterCriteria)(inValues[0]));
            return this.BeginGetShareIOReportName(objNotionalProfitLoss, callback, asyncState);
        }
        
        private object[] OnEndGetShareIOReportName(System.IAsyncResult result) {
            string retVal = this.EndGetShareIOReportName(result);
            // With no out parameters, the results array has a single element: the returned string
            // at index 0.
            return new object[] {
                    retVal};
        }
        
        private void OnGetShareIOReportNameCompleted(object state) {
            // The event is raised only if a handler is attached; otherwise the name is discarded.
            if ((this.GetShareIOReportNameCompleted != null)) {
                System.ServiceModel.ClientBase<ReportDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ReportDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetShareIOReportNameCompleted(this, new GetShareIOReportNameCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <remarks/>
        public void GetShareIOReportNameAsync(Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss) {
            // Delegates to the overload below with a null userState.
            this.GetShareIOReportNameAsync(objNotionalProfitLoss, null);
        }
        
        /// <remarks/>
        public void GetShareIOReportNameAsync(Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss, object userState) {
            // The three delegates are created on the first call only and reused afterwards.
            if ((this.onBeginGetShareIOReportNameDelegate == null)) {
                this.onBeginGetShareIOReportNameDelegate = new System.ServiceModel.ClientBase<ReportDataService>.BeginOperationDelegate(this.OnBeginGetShareIOReportName);
            }
            if ((this.onEndGetShareIOReportNameDelegate == null)) {
                this.onEndGetShareIOReportNameDelegate = new System.ServiceModel.ClientBase<ReportDataService>.EndOperationDelegate(this.OnEndGetShareIOReportName);
            }
            if ((this.onGetShareIOReportNameCompletedDelegate == null)) {
                this.onGetShareIOReportNameCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetShareIOReportNameCompleted);
            }
            // A one-element array holding the criteria object, matched by the read at index 0 in
            // OnBeginGetShareIOReportName.
            base.InvokeAsync(this.onBeginGetShareIOReportNameDelegate, new object[] {
                        objNotionalProfitLoss}, this.onEndGetShareIOReportNameDelegate, this.onGetShareIOReportNameCompletedDelegate, userState);
        }

        /// <remarks/>
        public string ExportShareIOReportName(Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss) {
            // Sends the same criteria type as GetShareIOReportName and returns a single string,
            // but calls the service's separate ExportShareIOReportName operation.
            return base.Channel.ExportShareIOReportName(objNotionalProfitLoss);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginExportShareIOReportName(Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss, System.AsyncCallback callback, object asyncState) {
            // The caller must pass the returned IAsyncResult to EndExportShareIOReportName to
            // obtain the string.
            return base.Channel.BeginExportShareIOReportName(objNotionalProfitLoss, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndExportShareIOReportName(System.IAsyncResult result) {
            return base.Channel.EndExportShareIOReportName(result);
        }
        
        /// <summary>
        /// Reads the criteria object from index 0 of the array built in
        /// ExportShareIOReportNameAsync.
        /// </summary>
        private System.IAsyncResult OnBeginExportShareIOReportName(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss = ((Model.NotionalPrfLossFilterCriteria)(inValues[0]));
            return this.BeginExportShareIOReportName(objNotionalProfitLoss, callback, asyncState);
        }
        
        private object[] OnEndExportShareIOReportName(System.IAsyncResult result) {
            // The returned string becomes the only element of the results array, at index 0.
            string retVal = this.EndExportShareIOReportName(result);
            return new object[] {
                    retVal};
        }
        
        private void OnExportShareIOReportNameCompleted(object state) {
            // The event is raised only if a handler is attached.
            if ((this.ExportShareIOReportNameCompleted != null)) {
                System.ServiceModel.ClientBase<ReportDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ReportDataService>.InvokeAsyncCompletedEventArgs)(state));
                // Error, Cancelled and UserState are copied from ClientBase's completion record
                // into the operation's own event args type.
                this.ExportShareIOReportNameCompleted(this, new ExportShareIOReportNameCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <remarks/>
        public void ExportShareIOReportNameAsync(Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss) {
            // Delegates to the overload below with a null userState.
            this.ExportShareIOReportNameAsync(objNotionalProfitLoss, null);
        }
        
        /// <remarks/>
        public void ExportShareIOReportNameAsync(Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss, object userState) {
            // Lazily creates this operation's three delegates, as the other Async methods in this
            // class do.
            if ((this.onBeginExportShareIOReportNameDelegate == null)) {
                this.onBeginExportShareIOReportNameDelegate = new System.ServiceModel.ClientBase<ReportDataService>.BeginOperationDelegate(this.OnBeginExportShareIOReportName);
            }
            if ((this.onEndExportShareIOReportNameDelegate == null)) {
                this.onEndExportShareIOReportNameDelegate = new System.ServiceModel.ClientBase<ReportDataService>.EndOperationDelegate(this.OnEndExportShareIOReportName);
            }
            if ((this.onExportShareIOReportNameCompletedDelegate == null)) {
                this.onExportShareIOReportNameCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnExportShareIOReportNameCompleted);
            }
            // The single criteria object goes in at index 0. The completed delegate raises
            // ExportShareIOReportNameCompleted once OnEndExportShareIOReportName has run.
            base.InvokeAsync(this.onBeginExportShareIOReportNameDelegate, new object[] {
                        objNotionalProfitLoss}, this.onEndExportShareIOReportNameDelegate, this.onExportShareIOReportNameCompletedDelegate, userState);
        }
    }
}
