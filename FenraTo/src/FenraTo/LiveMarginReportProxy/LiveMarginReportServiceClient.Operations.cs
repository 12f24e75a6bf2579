// Written for the build in the generated style of the proxy files beside it: the members of LiveMarginReportServiceClient that the service interface or its callers need and no proxy file held (operations, delegate fields, events).
namespace FenraTo.LiveMarginReportProxy {
    
    
    public partial class LiveMarginReportServiceClient : System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>, FenraTo.LiveMarginReportProxy.LiveMarginReportService {
        
        /// <summary>
        /// Each operation keeps three delegates: begin, end and completion. They are built on the
        /// first async call and reused by every later call on this client instance. The completion
        /// delegate is the one InvokeAsync posts back to the synchronization context captured when
        /// the call started, so events fire on that thread, for example a UI thread.
        /// </summary>
        private System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.BeginOperationDelegate onBeginGetRakshakExpiryDatesDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.EndOperationDelegate onEndGetRakshakExpiryDatesDelegate;
        
        private System.Threading.SendOrPostCallback onGetRakshakExpiryDatesCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.BeginOperationDelegate onBeginGetRakshakStrikePriceDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.EndOperationDelegate onEndGetRakshakStrikePriceDelegate;
        
        private System.Threading.SendOrPostCallback onGetRakshakStrikePriceCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.BeginOperationDelegate onBeginGetRakshakMarketLotDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.EndOperationDelegate onEndGetRakshakMarketLotDelegate;
        
        private System.Threading.SendOrPostCallback onGetRakshakMarketLotCompletedDelegate;
        
        /// <summary>
        /// Raised only if a handler is attached when the call finishes. With no handler the results
        /// and any error in e.Error are dropped without notice.
        /// </summary>
        public event System.EventHandler<GetRakshakExpiryDatesCompletedEventArgs> GetRakshakExpiryDatesCompleted;
        
        public event System.EventHandler<GetRakshakStrikePriceCompletedEventArgs> GetRakshakStrikePriceCompleted;
        
        public event System.EventHandler<GetRakshakMarketLotCompletedEventArgs> GetRakshakMarketLotCompleted;
        
        /// <summary>
        /// Blocks the calling thread until the service replies. vError carries whatever error text
        /// the service returns beside the result.
        /// </summary>
        public Model.clsZipFile GetRakshakExpiryDates(out string vError, string UserName, string Password, string DataString, string vExchangeCode, System.DateTime vTransactionDate, string vScripCode) {
            return base.Channel.GetRakshakExpiryDates(out vError, UserName, Password, DataString, vExchangeCode, vTransactionDate, vScripCode);
        }
        
        /// <summary>
        /// EditorBrowsable Advanced keeps this pair out of default IntelliSense.
        /// EndGetRakshakExpiryDates must receive the IAsyncResult returned by this Begin call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetRakshakExpiryDates(string UserName, string Password, string DataString, string vExchangeCode, System.DateTime vTransactionDate, string vScripCode, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetRakshakExpiryDates(UserName, Password, DataString, vExchangeCode, vTransactionDate, vScripCode, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndGetRakshakExpiryDates(out string vError, System.IAsyncResult result) {
            return base.Channel.EndGetRakshakExpiryDates(out vError, result);
        }
        
        /// <summary>
        /// The indexes must match the order of the array built in GetRakshakExpiryDatesAsync. Index
        /// 4 is unboxed as DateTime, so a string there throws InvalidCastException and null throws
        /// NullReferenceException. Swapped string slots would pass through unnoticed.
        /// </summary>
        private System.IAsyncResult OnBeginGetRakshakExpiryDates(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string UserName = ((string)(inValues[0]));
            string Password = ((string)(inValues[1]));
            string DataString = ((string)(inValues[2]));
            string vExchangeCode = ((string)(inValues[3]));
            System.DateTime vTransactionDate = ((System.DateTime)(inValues[4]));
            string vScripCode = ((string)(inValues[5]));
            return this.BeginGetRakshakExpiryDates(UserName, Password, DataString, vExchangeCode, vTransactionDate, vScripCode, callback, asyncState);
        }
        
        private object[] OnEndGetRakshakExpiryDates(System.IAsyncResult result) {
            // Only the out parameter's declaration needs this default, which is null for string.
            // The End call always overwrites it.
            string vError = this.GetDefaultValueForInitialization<string>();
            Model.clsZipFile retVal = this.EndGetRakshakExpiryDates(out vError, result);
            // The order is vError then retVal. e.Results in the completion event carries this
            // array as built, so anything reading it by position depends on this order.
            return new object[] {
                    vError,
                    retVal};
        }
        
        private void OnGetRakshakExpiryDatesCompleted(object state) {
            if ((this.GetRakshakExpiryDatesCompleted != null)) {
                // InvokeAsync always passes InvokeAsyncCompletedEventArgs as the state, so this
                // cast holds for calls started through the Async methods.
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetRakshakExpiryDatesCompleted(this, new GetRakshakExpiryDatesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes null as userState, so handlers cannot tell calls made through this overload apart
        /// by state.
        /// </summary>
        public void GetRakshakExpiryDatesAsync(string UserName, string Password, string DataString, string vExchangeCode, System.DateTime vTransactionDate, string vScripCode) {
            this.GetRakshakExpiryDatesAsync(UserName, Password, DataString, vExchangeCode, vTransactionDate, vScripCode, null);
        }
        
        public void GetRakshakExpiryDatesAsync(string UserName, string Password, string DataString, string vExchangeCode, System.DateTime vTransactionDate, string vScripCode, object userState) {
            if ((this.onBeginGetRakshakExpiryDatesDelegate == null)) {
                this.onBeginGetRakshakExpiryDatesDelegate = new BeginOperationDelegate(this.OnBeginGetRakshakExpiryDates);
            }
            if ((this.onEndGetRakshakExpiryDatesDelegate == null)) {
                this.onEndGetRakshakExpiryDatesDelegate = new EndOperationDelegate(this.OnEndGetRakshakExpiryDates);
            }
            if ((this.onGetRakshakExpiryDatesCompletedDelegate == null)) {
                this.onGetRakshakExpiryDatesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRakshakExpiryDatesCompleted);
            }
            // The array order here defines the indexes read in OnBeginGetRakshakExpiryDates.
            // Change both together.
            base.InvokeAsync(this.onBeginGetRakshakExpiryDatesDelegate, new object[] {
                        UserName,
                        Password,
                        DataString,
                        vExchangeCode,
                        vTransactionDate,
                        vScripCode}, this.onEndGetRakshakExpiryDatesDelegate, this.onGetRakshakExpiryDatesCompletedDelegate, userState);
        }
        
        public Model.clsZipFile GetRakshakStrikePrice(out string vError, string UserName, string Password, string DataString, string vExchangeCode, System.DateTime vTransactionDate, System.DateTime vExpiryDate, string vOptionType, string vScripCode) {
            return base.Channel.GetRakshakStrikePrice(out vError, UserName, Password, DataString, vExchangeCode, vTransactionDate, vExpiryDate, vOptionType, vScripCode);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetRakshakStrikePrice(string UserName, string Password, string DataString, string vExchangeCode, System.DateTime vTransactionDate, System.DateTime vExpiryDate, string vOptionType, string vScripCode, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetRakshakStrikePrice(UserName, Password, DataString, vExchangeCode, vTransactionDate, vExpiryDate, vOptionType, vScripCode, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndGetRakshakStrikePrice(out string vError, System.IAsyncResult result) {
            return base.Channel.EndGetRakshakStrikePrice(out vError, result);
        }
        
        /// <summary>
        /// The array has eight slots: indexes 4 and 5 are the two dates and 6 is vOptionType. The
        /// layout must match GetRakshakStrikePriceAsync. Putting the two dates in each other's
        /// slots would not throw, and the wrong dates would be sent.
        /// </summary>
        private System.IAsyncResult OnBeginGetRakshakStrikePrice(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string UserName = ((string)(inValues[0]));
            string Password = ((string)(inValues[1]));
            string DataString = ((string)(inValues[2]));
            string vExchangeCode = ((string)(inValues[3]));
            System.DateTime vTransactionDate = ((System.DateTime)(inValues[4]));
            System.DateTime vExpiryDate = ((System.DateTime)(inValues[5]));
            string vOptionType = ((string)(inValues[6]));
            string vScripCode = ((string)(inValues[7]));
            return this.BeginGetRakshakStrikePrice(UserName, Password, DataString, vExchangeCode, vTransactionDate, vExpiryDate, vOptionType, vScripCode, callback, asyncState);
        }
        
        private object[] OnEndGetRakshakStrikePrice(System.IAsyncResult result) {
            // Only the out declaration needs this null default. The End call replaces it.
            string vError = this.GetDefaultValueForInitialization<string>();
            Model.clsZipFile retVal = this.EndGetRakshakStrikePrice(out vError, result);
            // The order is vError then retVal, the same as the other operations. e.Results keeps
            // this order.
            return new object[] {
                    vError,
                    retVal};
        }
        
        private void OnGetRakshakStrikePriceCompleted(object state) {
            if ((this.GetRakshakStrikePriceCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetRakshakStrikePriceCompleted(this, new GetRakshakStrikePriceCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetRakshakStrikePriceAsync(string UserName, string Password, string DataString, string vExchangeCode, System.DateTime vTransactionDate, System.DateTime vExpiryDate, string vOptionType, string vScripCode) {
            this.GetRakshakStrikePriceAsync(UserName, Password, DataString, vExchangeCode, vTransactionDate, vExpiryDate, vOptionType, vScripCode, null);
        }
        
        public void GetRakshakStrikePriceAsync(string UserName, string Password, string DataString, string vExchangeCode, System.DateTime vTransactionDate, System.DateTime vExpiryDate, string vOptionType, string vScripCode, object userState) {
            if ((this.onBeginGetRakshakStrikePriceDelegate == null)) {
                this.onBeginGetRakshakStrikePriceDelegate = new BeginOperationDelegate(this.OnBeginGetRakshakStrikePrice);
            }
            if ((this.onEndGetRakshakStrikePriceDelegate == null)) {
                this.onEndGetRakshakStrikePriceDelegate = new EndOperationDelegate(this.OnEndGetRakshakStrikePrice);
            }
            if ((this.onGetRakshakStrikePriceCompletedDelegate == null)) {
                this.onGetRakshakStrikePriceCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRakshakStrikePriceCompleted);
            }
            // This array order defines the indexes read in OnBeginGetRakshakStrikePrice.
            base.InvokeAsync(this.onBeginGetRakshakStrikePriceDelegate, new object[] {
                        UserName,
                        Password,
                        DataString,
                        vExchangeCode,
                        vTransactionDate,
                        vExpiryDate,
                        vOptionType,
                        vScripCode}, this.onEndGetRakshakStrikePriceDelegate, this.onGetRakshakStrikePriceCompletedDelegate, userState);
        }
        
        public Model.clsZipFile GetRakshakMarketLot(out string vError, string UserName, string Password, string DataString, string vExchangeCode, System.DateTime vExpiryDate, string vScripCode) {
            return base.Channel.GetRakshakMarketLot(out vError, UserName, Password, DataString, vExchangeCode, vExpiryDate, vScripCode);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetRakshakMarketLot(string UserName, string Password, string DataString, string vExchangeCode, System.DateTime vExpiryDate, string vScripCode, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetRakshakMarketLot(UserName, Password, DataString, vExchangeCode, vExpiryDate, vScripCode, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndGetRakshakMarketLot(out string vError, System.IAsyncResult result) {
            return base.Channel.EndGetRakshakMarketLot(out vError, result);
        }
        
        /// <summary>
        /// Unlike GetRakshakExpiryDates, index 4 here is vExpiryDate and there is no transaction
        /// date. The layout follows GetRakshakMarketLotAsync, not the other operations.
        /// </summary>
        private System.IAsyncResult OnBeginGetRakshakMarketLot(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string UserName = ((string)(inValues[0]));
            string Password = ((string)(inValues[1]));
            string DataString = ((string)(inValues[2]));
            string vExchangeCode = ((string)(inValues[3]));
            System.DateTime vExpiryDate = ((System.DateTime)(inValues[4]));
            string vScripCode = ((string)(inValues[5]));
            return this.BeginGetRakshakMarketLot(UserName, Password, DataString, vExchangeCode, vExpiryDate, vScripCode, callback, asyncState);
        }
        
        private object[] OnEndGetRakshakMarketLot(System.IAsyncResult result) {
            string vError = this.GetDefaultValueForInitialization<string>();
            // vError is overwritten by the End call. Its null default is never seen by callers.
            Model.clsZipFile retVal = this.EndGetRakshakMarketLot(out vError, result);
            // The order is vError then retVal. e.Results in the completion event keeps it.
            return new object[] {
                    vError,
                    retVal};
        }
        
        private void OnGetRakshakMarketLotCompleted(object state) {
            if ((this.GetRakshakMarketLotCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetRakshakMarketLotCompleted(this, new GetRakshakMarketLotCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetRakshakMarketLotAsync(string UserName, string Password, string DataString, string vExchangeCode, System.DateTime vExpiryDate, string vScripCode) {
            this.GetRakshakMarketLotAsync(UserName, Password, DataString, vExchangeCode, vExpiryDate, vScripCode, null);
        }
        
        public void GetRakshakMarketLotAsync(string UserName, string Password, string DataString, string vExchangeCode, System.DateTime vExpiryDate, string vScripCode, object userState) {
            if ((this.onBeginGetRakshakMarketLotDelegate == null)) {
                this.onBeginGetRakshakMarketLotDelegate = new BeginOperationDelegate(this.OnBeginGetRakshakMarketLot);
            }
            if ((this.onEndGetRakshakMarketLotDelegate == null)) {
                this.onEndGetRakshakMarketLotDelegate = new EndOperationDelegate(this.OnEndGetRakshakMarketLot);
            }
            if ((this.onGetRakshakMarketLotCompletedDelegate == null)) {
                this.onGetRakshakMarketLotCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRakshakMarketLotCompleted);
            }
            // This array order defines the indexes read in OnBeginGetRakshakMarketLot.
            base.InvokeAsync(this.onBeginGetRakshakMarketLotDelegate, new object[] {
                        UserName,
                        Password,
                        DataString,
                        vExchangeCode,
                        vExpiryDate,
                        vScripCode}, this.onEndGetRakshakMarketLotDelegate, this.onGetRakshakMarketLotCompletedDelegate, userState);
        }
    }
}
