/*
 * Proxy methods that send a client bill print request with 35 values to the MainReportService
 * channel and get a Model.clsZipFile back, plus a 24-value event-based start for a related bill
 * operation. The print request can be made three ways: a blocking call, a Begin/End pair, or an
 * event-based call. In the event-based path, getClientBillDosPrintAsync packs its arguments into
 * an object array and hands it to ClientBase.InvokeAsync. OnBegingetClientBillDosPrint then
 * unpacks that array by index and calls Begin. When the call finishes, OnEndgetClientBillDosPrint
 * wraps the result, and OngetClientBillDosPrintCompleted raises the completed event. The delegate
 * fields are state shared by all calls on one client instance, and array positions are the only
 * link between packing and unpacking.
 */
namespace FenraTo.MainReportProxy {
    
    
    public partial class MainReportServiceClient : System.ServiceModel.ClientBase<MainReportService>, MainReportService {
        
        /// <summary>
        /// Starts the bill operation in the event-based style and returns at once. It packs 24
        /// values plus userState; unlike the print request, no bill filter string is passed. The
        /// result arrives through the completion delegate.
        /// </summary>
        public void GetClientBillAsync(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcClientcode, string tcClientFilter, string tcStartclientname, string tcEndclientname, bool tlStockexchange, string tcDbillCashsettlementfilter, string tcDbillFosettlementfilter, string tcCbillCashsettlementfilter, string tcCbillFosettlementfilter, int tnEntireDates, System.DateTime tdStartDate, System.DateTime tdEndDate, string tcPANNo, string tcBranchCode, bool tlBrowseData, object userState) {
            // Each delegate field is built on first use and then reused by every later call on
            // this client instance. The handlers bound here must be the ones for this operation,
            // because binding the print handlers would make them unpack the wrong array.
            if ((this.onBeginGetClientBillDelegate == null)) {
                this.onBeginGetClientBillDelegate = new System.ServiceModel.ClientBase<MainReportService>.BeginOperationDelegate(this.OnBeginGetClientBill);
            }
            if ((this.onEndGetClientBillDelegate == null)) {
                this.onEndGetClientBillDelegate = new System.ServiceModel.ClientBase<MainReportService>.EndOperationDelegate(this.OnEndGetClientBill);
            }
            // The completion callback is a SendOrPostCallback because ClientBase posts it through
            // the synchronization context captured when the call started. A handler started from a
            // UI thread therefore runs back on that thread.
            if ((this.onGetClientBillCompletedDelegate == null)) {
                this.onGetClientBillCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetClientBillCompleted);
            }
            // Array order is the only contract with the begin delegate, which reads values by
            // position. Here tcDbillCashsettlementfilter is at index 14, tcBranchCode at 22 and
            // tlBrowseData at 23. Inserting a parameter in the middle shifts every later index.
            base.InvokeAsync(this.onBeginGetClientBillDelegate, new object[] {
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
                        tnEntireDates,
                        tdStartDate,
                        tdEndDate,
                        tcPANNo,
                        tcBranchCode,
                        tlBrowseData}, this.onEndGetClientBillDelegate, this.onGetClientBillCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking form: the calling thread waits until the service returns the zip file or the
        /// channel throws. Service and communication failures surface here as exceptions rather
        /// than through an event.
        /// </summary>
        public Model.clsZipFile getClientBillDosPrint(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcClientcode, string tcClientFilter, string tcStartclientname, string tcEndclientname, bool tlStockexchange, string tcBillFilter, string tcDbillCashsettlementfilter, string tcDbillFosettlementfilter, string tcCbillCashsettlementfilter, string tcCbillFosettlementfilter, string ctxtFilename, int tnCopies, string gcCompanyName, string lcReportSelect, bool gcSetupDate, bool gcSetupTime, string lcReportNo, string lcReportType, System.Collections.Generic.List<Model.NotionalProfitLossDerEntity> _listGetClientBillDerEntity, Model.NotionalPrfLossFilterCriteria objClientBillFilterCriteria, int tnEntireDates, System.DateTime tdStartDate, System.DateTime tdEndDate, int tnEntireAccounts, int tnClearbalance, System.DateTime tdTransactiondate) {
            return base.Channel.getClientBillDosPrint(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcClientcode, tcClientFilter, tcStartclientname, tcEndclientname, tlStockexchange, tcBillFilter, tcDbillCashsettlementfilter, tcDbillFosettlementfilter, tcCbillCashsettlementfilter, tcCbillFosettlementfilter, ctxtFilename, tnCopies, gcCompanyName, lcReportSelect, gcSetupDate, gcSetupTime, lcReportNo, lcReportType, _listGetClientBillDerEntity, objClientBillFilterCriteria, tnEntireDates, tdStartDate, tdEndDate, tnEntireAccounts, tnClearbalance, tdTransactiondate);
        }
        
        /// <summary>
        /// Begin half of the Begin/End pair, hidden from IntelliSense outside this assembly by the
        /// Advanced browsable state. The returned IAsyncResult must later be passed to
        /// EndgetClientBillDosPrint on the same client to get the zip file or the error.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetClientBillDosPrint(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcClientcode, string tcClientFilter, string tcStartclientname, string tcEndclientname, bool tlStockexchange, string tcBillFilter, string tcDbillCashsettlementfilter, string tcDbillFosettlementfilter, string tcCbillCashsettlementfilter, string tcCbillFosettlementfilter, string ctxtFilename, int tnCopies, string gcCompanyName, string lcReportSelect, bool gcSetupDate, bool gcSetupTime, string lcReportNo, string lcReportType, System.Collections.Generic.List<Model.NotionalProfitLossDerEntity> _listGetClientBillDerEntity, Model.NotionalPrfLossFilterCriteria objClientBillFilterCriteria, int tnEntireDates, System.DateTime tdStartDate, System.DateTime tdEndDate, int tnEntireAccounts, int tnClearbalance, System.DateTime tdTransactiondate, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetClientBillDosPrint(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcClientcode, tcClientFilter, tcStartclientname, tcEndclientname, tlStockexchange, tcBillFilter, tcDbillCashsettlementfilter, tcDbillFosettlementfilter, tcCbillCashsettlementfilter, tcCbillFosettlementfilter, ctxtFilename, tnCopies, gcCompanyName, lcReportSelect, gcSetupDate, gcSetupTime, lcReportNo, lcReportType, _listGetClientBillDerEntity, objClientBillFilterCriteria, tnEntireDates, tdStartDate, tdEndDate, tnEntireAccounts, tnClearbalance, tdTransactiondate, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks if the call has not finished yet, and rethrows any failure from the service call
        /// at this point.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetClientBillDosPrint(System.IAsyncResult result) {
            return base.Channel.EndgetClientBillDosPrint(result);
        }
        
        /// <summary>
        /// Invoked by ClientBase.InvokeAsync with the array built in getClientBillDosPrintAsync. It
        /// reads indexes 0 through 34 in the same order they were packed. Each cast must match the
        /// boxed type exactly: a boxed int at a bool slot throws InvalidCastException, and a null
        /// at an int, bool or DateTime slot throws when unboxed.
        /// </summary>
        private System.IAsyncResult OnBegingetClientBillDosPrint(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The list and the filter criteria are reference values taken straight from the
            // caller's array. Changing them after the async call starts may affect what gets
            // serialized.
            // The callback and asyncState come from InvokeAsync, not from the user, and must be
            // passed through so ClientBase can route the End call.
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
            // tcBillFilter sits at index 14, so the four settlement filters that follow are at
            // indexes 15 to 18. That is one place later than in the GetClientBill array, where no
            // bill filter is passed and the first settlement filter is at 14.
            string tcBillFilter = ((string)(inValues[14]));
            string tcDbillCashsettlementfilter = ((string)(inValues[15]));
            string tcDbillFosettlementfilter = ((string)(inValues[16]));
            string tcCbillCashsettlementfilter = ((string)(inValues[17]));
            string tcCbillFosettlementfilter = ((string)(inValues[18]));
            string ctxtFilename = ((string)(inValues[19]));
            int tnCopies = ((int)(inValues[20]));
            string gcCompanyName = ((string)(inValues[21]));
            string lcReportSelect = ((string)(inValues[22]));
            bool gcSetupDate = ((bool)(inValues[23]));
            bool gcSetupTime = ((bool)(inValues[24]));
            string lcReportNo = ((string)(inValues[25]));
            string lcReportType = ((string)(inValues[26]));
            // Casting null to a reference type succeeds, so a null list or null criteria object at
            // indexes 27 or 28 is passed on to the channel unchanged.
            System.Collections.Generic.List<Model.NotionalProfitLossDerEntity> _listGetClientBillDerEntity = ((System.Collections.Generic.List<Model.NotionalProfitLossDerEntity>)(inValues[27]));
            Model.NotionalPrfLossFilterCriteria objClientBillFilterCriteria = ((Model.NotionalPrfLossFilterCriteria)(inValues[28]));
            int tnEntireDates = ((int)(inValues[29]));
            // DateTime values sit at indexes 30, 31 and 34 and are unboxed as copies, so only the
            // list and criteria objects remain shared with the caller.
            System.DateTime tdStartDate = ((System.DateTime)(inValues[30]));
            System.DateTime tdEndDate = ((System.DateTime)(inValues[31]));
            int tnEntireAccounts = ((int)(inValues[32]));
            int tnClearbalance = ((int)(inValues[33]));
            System.DateTime tdTransactiondate = ((System.DateTime)(inValues[34]));
            return this.BegingetClientBillDosPrint(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcClientcode, tcClientFilter, tcStartclientname, tcEndclientname, tlStockexchange, tcBillFilter, tcDbillCashsettlementfilter, tcDbillFosettlementfilter, tcCbillCashsettlementfilter, tcCbillFosettlementfilter, ctxtFilename, tnCopies, gcCompanyName, lcReportSelect, gcSetupDate, gcSetupTime, lcReportNo, lcReportType, _listGetClientBillDerEntity, objClientBillFilterCriteria, tnEntireDates, tdStartDate, tdEndDate, tnEntireAccounts, tnClearbalance, tdTransactiondate, callback, asyncState);
        }
        
        /// <summary>
        /// EndOperationDelegate must return object[], so the single zip file result is wrapped in a
        /// one-element array. ClientBase stores that array as the Results of the completed event
        /// args. If the End call throws, ClientBase catches the exception and reports it as Error
        /// instead.
        /// </summary>
        private object[] OnEndgetClientBillDosPrint(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetClientBillDosPrint(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs on the captured synchronization context after the call ends. The state is the
        /// InvokeAsyncCompletedEventArgs that ClientBase built from OnEndgetClientBillDosPrint's
        /// array. With no handler attached, the result and any error are dropped without notice.
        /// </summary>
        private void OngetClientBillDosPrintCompleted(object state) {
            if ((this.getClientBillDosPrintCompleted != null)) {
                System.ServiceModel.ClientBase<MainReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MainReportService>.InvokeAsyncCompletedEventArgs)(state));
                // Copies Results, Error, Cancelled and UserState into the public event args.
                // Results is the one-element array from OnEndgetClientBillDosPrint, so the zip
                // file is at index 0 and is null when Error is set.
                this.getClientBillDosPrintCompleted(this, new getClientBillDosPrintCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Convenience overload that passes a null userState. Handlers then receive null in
        /// UserState and cannot tell overlapping calls apart by that token.
        /// </summary>
        public void getClientBillDosPrintAsync(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcClientcode, string tcClientFilter, string tcStartclientname, string tcEndclientname, bool tlStockexchange, string tcBillFilter, string tcDbillCashsettlementfilter, string tcDbillFosettlementfilter, string tcCbillCashsettlementfilter, string tcCbillFosettlementfilter, string ctxtFilename, int tnCopies, string gcCompanyName, string lcReportSelect, bool gcSetupDate, bool gcSetupTime, string lcReportNo, string lcReportType, System.Collections.Generic.List<Model.NotionalProfitLossDerEntity> _listGetClientBillDerEntity, Model.NotionalPrfLossFilterCriteria objClientBillFilterCriteria, int tnEntireDates, System.DateTime tdStartDate, System.DateTime tdEndDate, int tnEntireAccounts, int tnClearbalance, System.DateTime tdTransactiondate) {
            this.getClientBillDosPrintAsync(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcClientcode, tcClientFilter, tcStartclientname, tcEndclientname, tlStockexchange, tcBillFilter, tcDbillCashsettlementfilter, tcDbillFosettlementfilter, tcCbillCashsettlementfilter, tcCbillFosettlementfilter, ctxtFilename, tnCopies, gcCompanyName, lcReportSelect, gcSetupDate, gcSetupTime, lcReportNo, lcReportType, _listGetClientBillDerEntity, objClientBillFilterCriteria, tnEntireDates, tdStartDate, tdEndDate, tnEntireAccounts, tnClearbalance, tdTransactiondate, null);
        }
        
        /// <summary>
        /// Main event-based entry point: it returns immediately, and the outcome arrives only
        /// through getClientBillDosPrintCompleted.
        /// </summary>
        public void getClientBillDosPrintAsync(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcClientcode, string tcClientFilter, string tcStartclientname, string tcEndclientname, bool tlStockexchange, string tcBillFilter, string tcDbillCashsettlementfilter, string tcDbillFosettlementfilter, string tcCbillCashsettlementfilter, string tcCbillFosettlementfilter, string ctxtFilename, int tnCopies, string gcCompanyName, string lcReportSelect, bool gcSetupDate, bool gcSetupTime, string lcReportNo, string lcReportType, System.Collections.Generic.List<Model.NotionalProfitLossDerEntity> _listGetClientBillDerEntity, Model.NotionalPrfLossFilterCriteria objClientBillFilterCriteria, int tnEntireDates, System.DateTime tdStartDate, System.DateTime tdEndDate, int tnEntireAccounts, int tnClearbalance, System.DateTime tdTransactiondate, object userState) {
            // Each delegate is created lazily, once per client instance, and reused by every later
            // print call.
            if ((this.onBegingetClientBillDosPrintDelegate == null)) {
                this.onBegingetClientBillDosPrintDelegate = new System.ServiceModel.ClientBase<MainReportService>.BeginOperationDelegate(this.OnBegingetClientBillDosPrint);
            }
            if ((this.onEndgetClientBillDosPrintDelegate == null)) {
                this.onEndgetClientBillDosPrintDelegate = new System.ServiceModel.ClientBase<MainReportService>.EndOperationDelegate(this.OnEndgetClientBillDosPrint);
            }
            // The completion delegate is wrapped as a SendOrPostCallback so ClientBase can post it
            // to the caller's synchronization context rather than running it on the I/O thread.
            if ((this.ongetClientBillDosPrintCompletedDelegate == null)) {
                this.ongetClientBillDosPrintCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetClientBillDosPrintCompleted);
            }
            // Packs the 35 values in the order OnBegingetClientBillDosPrint reads them:
            // ctxtFilename at 19, tnCopies at 20, the entity list at 27, the criteria at 28 and
            // tdTransactiondate at 34. Value-type arguments are boxed here. Reordering this list
            // without changing the unpacking side shifts every value after the change.
            base.InvokeAsync(this.onBegingetClientBillDosPrintDelegate, new object[] {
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
                        tcBillFilter,
                        tcDbillCashsettlementfilter,
                        tcDbillFosettlementfilter,
                        tcCbillCashsettlementfilter,
                        tcCbillFosettlementfilter,
                        ctxtFilename,
                        tnCopies,
                        gcCompanyName,
                        lcReportSelect,
                        gcSetupDate,
                        gcSetupTime,
                        lcReportNo,
                        lcReportType,
                        _listGetClientBillDerEntity,
                        objClientBillFilterCriteria,
                        tnEntireDates,
                        tdStartDate,
                        tdEndDate,
                        tnEntireAccounts,
                        tnClearbalance,
                        tdTransactiondate}, this.onEndgetClientBillDosPrintDelegate, this.ongetClientBillDosPrintCompletedDelegate, userState);
        }
    }
}
