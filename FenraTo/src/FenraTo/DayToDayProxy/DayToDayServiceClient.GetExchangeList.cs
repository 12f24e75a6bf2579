/*
 * Exposes the remote GetExchangeList operation in three styles: a blocking call, a Begin/End pair,
 * and an event-based Async call that reports through GetExchangeListCompleted. In the Async path,
 * InvokeAsync receives the arguments packed in an object array. It calls OnBeginGetExchangeList to
 * unpack them and start the channel call, and OnEndGetExchangeList to wrap the reply. It then
 * hands the result to OnGetExchangeListCompleted, which raises the event.
 * setOfferForSaleRequestAsync starts another operation the same way.
 */
namespace FenraTo.DayToDayProxy {
    
    
    public partial class DayToDayServiceClient : System.ServiceModel.ClientBase<FenraTo.DayToDayProxy.DayToDayService>, FenraTo.DayToDayProxy.DayToDayService {
        
        /// <summary>
        /// The array order here is the order in which the begin delegate receives its inValues, so
        /// both must change together.
        /// </summary>
        public void setOfferForSaleRequestAsync(string tcPoaxmlfile, System.DateTime tdPoadate, string vExchangeCode, string vOptionType, object userState) {
            // Each delegate is built on first use and cached on the client instance, so repeated
            // calls reuse it.
            if ((this.onBeginsetOfferForSaleRequestDelegate == null)) {
                this.onBeginsetOfferForSaleRequestDelegate = new BeginOperationDelegate(this.OnBeginsetOfferForSaleRequest);
            }
            if ((this.onEndsetOfferForSaleRequestDelegate == null)) {
                this.onEndsetOfferForSaleRequestDelegate = new EndOperationDelegate(this.OnEndsetOfferForSaleRequest);
            }
            if ((this.onsetOfferForSaleRequestCompletedDelegate == null)) {
                this.onsetOfferForSaleRequestCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnsetOfferForSaleRequestCompleted);
            }
            base.InvokeAsync(this.onBeginsetOfferForSaleRequestDelegate, new object[] {
                        tcPoaxmlfile,
                        tdPoadate,
                        vExchangeCode,
                        vOptionType}, this.onEndsetOfferForSaleRequestDelegate, this.onsetOfferForSaleRequestCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocks the caller until the service replies.
        /// </summary>
        public Model.clsZipFile GetExchangeList(string mFilterString, string vOptionType) {
            return base.Channel.GetExchangeList(mFilterString, vOptionType);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetExchangeList(string mFilterString, string vOptionType, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetExchangeList(mFilterString, vOptionType, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndGetExchangeList(System.IAsyncResult result) {
            return base.Channel.EndGetExchangeList(result);
        }
        
        /// <summary>
        /// Index 0 is the filter and index 1 the option type, matching the array built in
        /// GetExchangeListAsync; reordering either side breaks the casts.
        /// </summary>
        private System.IAsyncResult OnBeginGetExchangeList(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string mFilterString = ((string)(inValues[0]));
            string vOptionType = ((string)(inValues[1]));
            return this.BeginGetExchangeList(mFilterString, vOptionType, callback, asyncState);
        }
        
        /// <summary>
        /// The single result is wrapped in a one-element array because InvokeAsync carries results
        /// as an object array into the completed event args.
        /// </summary>
        private object[] OnEndGetExchangeList(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndGetExchangeList(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Invoked through the SendOrPostCallback that InvokeAsync posts; with no subscriber the
        /// result and any error are not delivered anywhere.
        /// </summary>
        private void OnGetExchangeListCompleted(object state) {
            if ((this.GetExchangeListCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetExchangeListCompleted(this, new GetExchangeListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetExchangeListAsync(string mFilterString, string vOptionType) {
            // Passes a null userState, so handlers cannot tell overlapping calls apart.
            this.GetExchangeListAsync(mFilterString, vOptionType, null);
        }
        
        /// <summary>
        /// userState comes back in the completed event args, letting a handler match a reply to its
        /// call.
        /// </summary>
        public void GetExchangeListAsync(string mFilterString, string vOptionType, object userState) {
            if ((this.onBeginGetExchangeListDelegate == null)) {
                this.onBeginGetExchangeListDelegate = new BeginOperationDelegate(this.OnBeginGetExchangeList);
            }
            if ((this.onEndGetExchangeListDelegate == null)) {
                this.onEndGetExchangeListDelegate = new EndOperationDelegate(this.OnEndGetExchangeList);
            }
            if ((this.onGetExchangeListCompletedDelegate == null)) {
                this.onGetExchangeListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetExchangeListCompleted);
            }
            base.InvokeAsync(this.onBeginGetExchangeListDelegate, new object[] {
                        mFilterString,
                        vOptionType}, this.onEndGetExchangeListDelegate, this.onGetExchangeListCompletedDelegate, userState);
        }
    }
}
