/*
 * Exposes the MasterService operations through one client object, and offers each operation in
 * three call styles: a blocking call, a Begin/End pair, and an event-based Async method. The
 * blocking and Begin/End members forward directly to the channel that ClientBase builds from the
 * chosen endpoint. Each Async method packs its arguments into an object array and passes
 * ClientBase.InvokeAsync three private delegates. An OnBegin method unpacks the array and calls
 * the Begin member. An OnEnd method calls the End member and wraps its return value in a
 * one-element array. An On…Completed callback turns the finished call into the matching public
 * event. The delegates are created on first use and cached in per-instance fields, so the array
 * order built in each Async method must match the index reads in its OnBegin method.
 */
namespace FenraTo.MasterProxy {
    
    
    /// <summary>
    /// The debugger steps over these members instead of into them, so stepping from calling code
    /// lands back in the caller rather than inside the forwarding bodies.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class MasterServiceClient : System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>, FenraTo.MasterProxy.MasterService {
        
        /// <summary>
        /// Each operation owns three cached delegates: a begin adapter, an end adapter and a
        /// completion callback. All three stay null until that operation's Async overload with
        /// userState first runs, and are then reused by every later call on this instance.
        /// </summary>
        private System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.BeginOperationDelegate onBegingetClientViewDelegate;
        
        /// <summary>
        /// The end adapter is called by InvokeAsync once the call finishes. It converts the typed
        /// return value into the object array that InvokeAsync hands to the completion callback.
        /// </summary>
        private System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.EndOperationDelegate onEndgetClientViewDelegate;
        
        /// <summary>
        /// InvokeAsync posts this callback through the synchronization context captured when the
        /// Async method was called, so the public Completed event is raised there instead of on an
        /// I/O thread.
        /// </summary>
        private System.Threading.SendOrPostCallback ongetClientViewCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.BeginOperationDelegate onBegingetClientsCountDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.EndOperationDelegate onEndgetClientsCountDelegate;
        
        private System.Threading.SendOrPostCallback ongetClientsCountCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.BeginOperationDelegate onBegingetClientCodeDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.EndOperationDelegate onEndgetClientCodeDelegate;
        
        private System.Threading.SendOrPostCallback ongetClientCodeCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.BeginOperationDelegate onBegingetClientViewUDSwiseDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.EndOperationDelegate onEndgetClientViewUDSwiseDelegate;
        
        private System.Threading.SendOrPostCallback ongetClientViewUDSwiseCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.BeginOperationDelegate onBegingetIndiClientViewDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.EndOperationDelegate onEndgetIndiClientViewDelegate;
        
        private System.Threading.SendOrPostCallback ongetIndiClientViewCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.BeginOperationDelegate onBegingetClientDetailViewDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.EndOperationDelegate onEndgetClientDetailViewDelegate;
        
        private System.Threading.SendOrPostCallback ongetClientDetailViewCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.BeginOperationDelegate onBegingetBrokerageViewDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.EndOperationDelegate onEndgetBrokerageViewDelegate;
        
        private System.Threading.SendOrPostCallback ongetBrokerageViewCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.BeginOperationDelegate onBegingetDigitalContractDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.EndOperationDelegate onEndgetDigitalContractDelegate;
        
        private System.Threading.SendOrPostCallback ongetDigitalContractCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.BeginOperationDelegate onBegingetDigitalContractClientDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.EndOperationDelegate onEndgetDigitalContractClientDelegate;
        
        private System.Threading.SendOrPostCallback ongetDigitalContractClientCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.BeginOperationDelegate onBeginDigtalContractDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.EndOperationDelegate onEndDigtalContractDelegate;
        
        private System.Threading.SendOrPostCallback onDigtalContractCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.BeginOperationDelegate onBeginDigtalContractSaveDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.EndOperationDelegate onEndDigtalContractSaveDelegate;
        
        private System.Threading.SendOrPostCallback onDigtalContractSaveCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.BeginOperationDelegate onBegingetDigitalContractUpmappedClientDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.EndOperationDelegate onEndgetDigitalContractUpmappedClientDelegate;
        
        private System.Threading.SendOrPostCallback ongetDigitalContractUpmappedClientCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.BeginOperationDelegate onBegingetDigitalContractUpmappedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.EndOperationDelegate onEndgetDigitalContractUpmappedDelegate;
        
        private System.Threading.SendOrPostCallback ongetDigitalContractUpmappedCompletedDelegate;
        
        /// <summary>
        /// With no arguments, ClientBase looks up the client endpoint for the MasterService
        /// contract in the application configuration; the channel is not opened here but on first
        /// use of Channel.
        /// </summary>
        public MasterServiceClient() {
        }
        
        /// <summary>
        /// Selects a named client endpoint from the configuration instead of resolving one by
        /// contract type alone.
        /// </summary>
        public MasterServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <summary>
        /// Takes binding and behaviours from the named configured endpoint, but the address string
        /// replaces the configured address.
        /// </summary>
        public MasterServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Same as the string overload, but an EndpointAddress object can carry more than a bare
        /// URI, such as identity and headers.
        /// </summary>
        public MasterServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Reads no configuration at all; the caller supplies both the binding and the address, so
        /// settings in the config file have no effect on this instance.
        /// </summary>
        public MasterServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <summary>
        /// Raised only from OngetClientViewCompleted, which checks for handlers when the reply
        /// arrives, not when the call starts. A handler attached after getClientViewAsync but
        /// before completion still fires; with no handler, the result and any error are dropped.
        /// </summary>
        public event System.EventHandler<getClientViewCompletedEventArgs> getClientViewCompleted;
        
        public event System.EventHandler<getClientsCountCompletedEventArgs> getClientsCountCompleted;
        
        public event System.EventHandler<getClientCodeCompletedEventArgs> getClientCodeCompleted;
        
        public event System.EventHandler<getClientViewUDSwiseCompletedEventArgs> getClientViewUDSwiseCompleted;
        
        public event System.EventHandler<getIndiClientViewCompletedEventArgs> getIndiClientViewCompleted;
        
        public event System.EventHandler<getClientDetailViewCompletedEventArgs> getClientDetailViewCompleted;
        
        public event System.EventHandler<getBrokerageViewCompletedEventArgs> getBrokerageViewCompleted;
        
        public event System.EventHandler<getDigitalContractCompletedEventArgs> getDigitalContractCompleted;
        
        public event System.EventHandler<getDigitalContractClientCompletedEventArgs> getDigitalContractClientCompleted;
        
        public event System.EventHandler<DigtalContractCompletedEventArgs> DigtalContractCompleted;
        
        public event System.EventHandler<DigtalContractSaveCompletedEventArgs> DigtalContractSaveCompleted;
        
        public event System.EventHandler<getDigitalContractUpmappedClientCompletedEventArgs> getDigitalContractUpmappedClientCompleted;
        
        public event System.EventHandler<getDigitalContractUpmappedCompletedEventArgs> getDigitalContractUpmappedCompleted;
        
        /// <summary>
        /// Blocks the caller until the service replies. Channel opens the connection on first use,
        /// and a failure or service fault surfaces here as an exception.
        /// </summary>
        public global::Model.clsZipFile getClientView() {
            return base.Channel.getClientView();
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetClientView(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetClientView(callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public global::Model.clsZipFile EndgetClientView(System.IAsyncResult result) {
            // Blocks if the call has not finished yet, and rethrows any failure of the call
            // started by the matching BegingetClientView.
            return base.Channel.EndgetClientView(result);
        }
        
        /// <summary>
        /// inValues is ignored because getClientViewAsync passes null for it; the operation takes
        /// no arguments.
        /// </summary>
        private System.IAsyncResult OnBegingetClientView(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BegingetClientView(callback, asyncState);
        }
        
        /// <summary>
        /// InvokeAsync expects results as an object array, so the single clsZipFile is stored at
        /// index 0.
        /// </summary>
        private object[] OnEndgetClientView(System.IAsyncResult result) {
            global::Model.clsZipFile retVal = this.EndgetClientView(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// state is the InvokeAsyncCompletedEventArgs built by ClientBase. Its Results, Error,
        /// Cancelled and UserState are copied into the typed args given to handlers.
        /// </summary>
        private void OngetClientViewCompleted(object state) {
            if ((this.getClientViewCompleted != null)) {
                System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.InvokeAsyncCompletedEventArgs)(state));
                this.getClientViewCompleted(this, new getClientViewCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Starts the call with a null userState; handlers then see null in UserState and cannot
        /// tell overlapping calls apart by it.
        /// </summary>
        public void getClientViewAsync() {
            this.getClientViewAsync(null);
        }
        
        public void getClientViewAsync(object userState) {
            // The three delegates are built once per instance and kept in fields, so repeated
            // calls do not allocate new delegate objects.
            if ((this.onBegingetClientViewDelegate == null)) {
                this.onBegingetClientViewDelegate = new System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.BeginOperationDelegate(this.OnBegingetClientView);
            }
            if ((this.onEndgetClientViewDelegate == null)) {
                this.onEndgetClientViewDelegate = new System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.EndOperationDelegate(this.OnEndgetClientView);
            }
            if ((this.ongetClientViewCompletedDelegate == null)) {
                this.ongetClientViewCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetClientViewCompleted);
            }
            // Passes null as inValues because there are no parameters. InvokeAsync returns
            // immediately, and the reply later flows through OnEndgetClientView into
            // OngetClientViewCompleted.
            base.InvokeAsync(this.onBegingetClientViewDelegate, null, this.onEndgetClientViewDelegate, this.ongetClientViewCompletedDelegate, userState);
        }
        
        /// <summary>
        /// The count comes back as a plain int from the channel; the call blocks until the service
        /// answers.
        /// </summary>
        public int getClientsCount() {
            return base.Channel.getClientsCount();
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetClientsCount(System.AsyncCallback callback, object asyncState) {
            // Starts the count request without blocking; the result is read by passing the
            // returned IAsyncResult to EndgetClientsCount.
            return base.Channel.BegingetClientsCount(callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public int EndgetClientsCount(System.IAsyncResult result) {
            // Returns the int result, or throws if the call failed; it must receive the
            // IAsyncResult from BegingetClientsCount.
            return base.Channel.EndgetClientsCount(result);
        }
        
        /// <summary>
        /// Like getClientView, this operation has no parameters, so inValues, which is null, is not
        /// read.
        /// </summary>
        private System.IAsyncResult OnBegingetClientsCount(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BegingetClientsCount(callback, asyncState);
        }
        
        private object[] OnEndgetClientsCount(System.IAsyncResult result) {
            // The int is boxed into the one-element result array, so the completion args carry it
            // as an object at index 0.
            int retVal = this.EndgetClientsCount(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// With no handler attached to getClientsCountCompleted, the completed result, including
        /// any error, is discarded without being raised anywhere.
        /// </summary>
        private void OngetClientsCountCompleted(object state) {
            if ((this.getClientsCountCompleted != null)) {
                System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.InvokeAsyncCompletedEventArgs)(state));
                this.getClientsCountCompleted(this, new getClientsCountCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Convenience overload that forwards a null userState.
        /// </summary>
        public void getClientsCountAsync() {
            this.getClientsCountAsync(null);
        }
        
        public void getClientsCountAsync(object userState) {
            // The delegate fields are filled lazily on the first asynchronous count request and
            // shared by all later ones.
            if ((this.onBegingetClientsCountDelegate == null)) {
                this.onBegingetClientsCountDelegate = new System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.BeginOperationDelegate(this.OnBegingetClientsCount);
            }
            if ((this.onEndgetClientsCountDelegate == null)) {
                this.onEndgetClientsCountDelegate = new System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.EndOperationDelegate(this.OnEndgetClientsCount);
            }
            if ((this.ongetClientsCountCompletedDelegate == null)) {
                this.ongetClientsCountCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetClientsCountCompleted);
            }
            // No argument array is needed; null goes in as inValues, and userState rides along to
            // the event args unchanged.
            base.InvokeAsync(this.onBegingetClientsCountDelegate, null, this.onEndgetClientsCountDelegate, this.ongetClientsCountCompletedDelegate, userState);
        }
        
        /// <summary>
        /// CurrentRecord is sent as given; the channel call blocks until the clsZipFile reply
        /// arrives.
        /// </summary>
        public global::Model.clsZipFile getClientCode(int CurrentRecord) {
            return base.Channel.getClientCode(CurrentRecord);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetClientCode(int CurrentRecord, System.AsyncCallback callback, object asyncState) {
            // Forwards CurrentRecord with the callback and state; pair it with EndgetClientCode.
            return base.Channel.BegingetClientCode(CurrentRecord, callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public global::Model.clsZipFile EndgetClientCode(System.IAsyncResult result) {
            // Completes the request begun by BegingetClientCode and returns its clsZipFile,
            // rethrowing any failure.
            return base.Channel.EndgetClientCode(result);
        }
        
        private System.IAsyncResult OnBegingetClientCode(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Unboxes element 0, which getClientCodeAsync filled with a boxed int. Unboxing needs
            // the exact type: if the array ever held a boxed long, this cast would throw
            // InvalidCastException.
            int CurrentRecord = ((int)(inValues[0]));
            return this.BegingetClientCode(CurrentRecord, callback, asyncState);
        }
        
        private object[] OnEndgetClientCode(System.IAsyncResult result) {
            // Wraps the returned clsZipFile as the sole entry of the result array handed to the
            // completion path.
            global::Model.clsZipFile retVal = this.EndgetClientCode(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises getClientCodeCompleted with the typed args only if a handler is attached at the
        /// moment the reply arrives.
        /// </summary>
        private void OngetClientCodeCompleted(object state) {
            if ((this.getClientCodeCompleted != null)) {
                System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.InvokeAsyncCompletedEventArgs)(state));
                this.getClientCodeCompleted(this, new getClientCodeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards to the userState overload with null.
        /// </summary>
        public void getClientCodeAsync(int CurrentRecord) {
            this.getClientCodeAsync(CurrentRecord, null);
        }
        
        public void getClientCodeAsync(int CurrentRecord, object userState) {
            // First use builds and caches the three delegates; later calls reuse them.
            if ((this.onBegingetClientCodeDelegate == null)) {
                this.onBegingetClientCodeDelegate = new System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.BeginOperationDelegate(this.OnBegingetClientCode);
            }
            if ((this.onEndgetClientCodeDelegate == null)) {
                this.onEndgetClientCodeDelegate = new System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.EndOperationDelegate(this.OnEndgetClientCode);
            }
            if ((this.ongetClientCodeCompletedDelegate == null)) {
                this.ongetClientCodeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetClientCodeCompleted);
            }
            // CurrentRecord is boxed into a one-element array at index 0, which is where
            // OnBegingetClientCode reads it back.
            base.InvokeAsync(this.onBegingetClientCodeDelegate, new object[] {
                        CurrentRecord}, this.onEndgetClientCodeDelegate, this.ongetClientCodeCompletedDelegate, userState);
        }
        
        /// <summary>
        /// character is passed through unchanged, null included; the call blocks for the reply.
        /// </summary>
        public global::Model.clsZipFile getClientViewUDSwise(string character) {
            return base.Channel.getClientViewUDSwise(character);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetClientViewUDSwise(string character, System.AsyncCallback callback, object asyncState) {
            // Starts the request with the given character and returns an IAsyncResult for
            // EndgetClientViewUDSwise.
            return base.Channel.BegingetClientViewUDSwise(character, callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public global::Model.clsZipFile EndgetClientViewUDSwise(System.IAsyncResult result) {
            // Returns the clsZipFile for the call begun by BegingetClientViewUDSwise, or throws
            // its error.
            return base.Channel.EndgetClientViewUDSwise(result);
        }
        
        private System.IAsyncResult OnBegingetClientViewUDSwise(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Casting element 0 to string accepts a null entry, so a null character reaches
            // BegingetClientViewUDSwise as null rather than failing here.
            string character = ((string)(inValues[0]));
            return this.BegingetClientViewUDSwise(character, callback, asyncState);
        }
        
        private object[] OnEndgetClientViewUDSwise(System.IAsyncResult result) {
            // The single return value is placed at index 0 of the result array.
            global::Model.clsZipFile retVal = this.EndgetClientViewUDSwise(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Delivers the finished call to getClientViewUDSwiseCompleted subscribers; without any,
        /// the outcome is lost.
        /// </summary>
        private void OngetClientViewUDSwiseCompleted(object state) {
            if ((this.getClientViewUDSwiseCompleted != null)) {
                System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.InvokeAsyncCompletedEventArgs)(state));
                this.getClientViewUDSwiseCompleted(this, new getClientViewUDSwiseCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes null as userState to the full overload.
        /// </summary>
        public void getClientViewUDSwiseAsync(string character) {
            this.getClientViewUDSwiseAsync(character, null);
        }
        
        public void getClientViewUDSwiseAsync(string character, object userState) {
            // Creates the cached begin, end and completion delegates on first use only.
            if ((this.onBegingetClientViewUDSwiseDelegate == null)) {
                this.onBegingetClientViewUDSwiseDelegate = new System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.BeginOperationDelegate(this.OnBegingetClientViewUDSwise);
            }
            if ((this.onEndgetClientViewUDSwiseDelegate == null)) {
                this.onEndgetClientViewUDSwiseDelegate = new System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.EndOperationDelegate(this.OnEndgetClientViewUDSwise);
            }
            if ((this.ongetClientViewUDSwiseCompletedDelegate == null)) {
                this.ongetClientViewUDSwiseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetClientViewUDSwiseCompleted);
            }
            // The array has one entry, character, at index 0, matching the single read in
            // OnBegingetClientViewUDSwise.
            base.InvokeAsync(this.onBegingetClientViewUDSwiseDelegate, new object[] {
                        character}, this.onEndgetClientViewUDSwiseDelegate, this.ongetClientViewUDSwiseCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends ClientCode to the service and blocks until the clsZipFile reply comes back.
        /// </summary>
        public global::Model.clsZipFile getIndiClientView(string ClientCode) {
            return base.Channel.getIndiClientView(ClientCode);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetIndiClientView(string ClientCode, System.AsyncCallback callback, object asyncState) {
            // Begins the call for ClientCode; finish it with EndgetIndiClientView.
            return base.Channel.BegingetIndiClientView(ClientCode, callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public global::Model.clsZipFile EndgetIndiClientView(System.IAsyncResult result) {
            // Ends the call started by BegingetIndiClientView, returning its result or throwing
            // its failure.
            return base.Channel.EndgetIndiClientView(result);
        }
        
        private System.IAsyncResult OnBegingetIndiClientView(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Reads the client code from index 0, the only slot filled by getIndiClientViewAsync.
            string ClientCode = ((string)(inValues[0]));
            return this.BegingetIndiClientView(ClientCode, callback, asyncState);
        }
        
        private object[] OnEndgetIndiClientView(System.IAsyncResult result) {
            // Wraps the clsZipFile in a one-element array, as InvokeAsync requires.
            global::Model.clsZipFile retVal = this.EndgetIndiClientView(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Converts ClientBase's completion state into getIndiClientViewCompletedEventArgs and
        /// raises the event if anyone listens.
        /// </summary>
        private void OngetIndiClientViewCompleted(object state) {
            if ((this.getIndiClientViewCompleted != null)) {
                System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.InvokeAsyncCompletedEventArgs)(state));
                this.getIndiClientViewCompleted(this, new getIndiClientViewCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Starts the call with no userState.
        /// </summary>
        public void getIndiClientViewAsync(string ClientCode) {
            this.getIndiClientViewAsync(ClientCode, null);
        }
        
        public void getIndiClientViewAsync(string ClientCode, object userState) {
            // The three delegate fields for this operation are initialised once and then reused.
            if ((this.onBegingetIndiClientViewDelegate == null)) {
                this.onBegingetIndiClientViewDelegate = new System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.BeginOperationDelegate(this.OnBegingetIndiClientView);
            }
            if ((this.onEndgetIndiClientViewDelegate == null)) {
                this.onEndgetIndiClientViewDelegate = new System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.EndOperationDelegate(this.OnEndgetIndiClientView);
            }
            if ((this.ongetIndiClientViewCompletedDelegate == null)) {
                this.ongetIndiClientViewCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetIndiClientViewCompleted);
            }
            // ClientCode goes into slot 0; the array travels with the call until
            // OnBegingetIndiClientView unpacks it.
            base.InvokeAsync(this.onBegingetIndiClientViewDelegate, new object[] {
                        ClientCode}, this.onEndgetIndiClientViewDelegate, this.ongetIndiClientViewCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Takes both a ModClient and a view string and blocks until the service returns a
        /// clsZipFile.
        /// </summary>
        public global::Model.clsZipFile getClientDetailView(global::Model.ModClient client, string view) {
            return base.Channel.getClientDetailView(client, view);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetClientDetailView(global::Model.ModClient client, string view, System.AsyncCallback callback, object asyncState) {
            // Starts the two-argument call without blocking; pair it with EndgetClientDetailView.
            return base.Channel.BegingetClientDetailView(client, view, callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public global::Model.clsZipFile EndgetClientDetailView(System.IAsyncResult result) {
            // Finishes the call begun by BegingetClientDetailView and returns its clsZipFile, or
            // rethrows its failure.
            return base.Channel.EndgetClientDetailView(result);
        }
        
        private System.IAsyncResult OnBegingetClientDetailView(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Index 0 must hold the ModClient and index 1 the view string, in the order
            // getClientDetailViewAsync writes them. Swapping them makes the cast at index 0 throw
            // InvalidCastException.
            global::Model.ModClient client = ((global::Model.ModClient)(inValues[0]));
            string view = ((string)(inValues[1]));
            return this.BegingetClientDetailView(client, view, callback, asyncState);
        }
        
        private object[] OnEndgetClientDetailView(System.IAsyncResult result) {
            // The single clsZipFile becomes element 0 of the result array.
            global::Model.clsZipFile retVal = this.EndgetClientDetailView(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises getClientDetailViewCompleted only when a handler is attached when the call
        /// completes.
        /// </summary>
        private void OngetClientDetailViewCompleted(object state) {
            if ((this.getClientDetailViewCompleted != null)) {
                System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.InvokeAsyncCompletedEventArgs)(state));
                this.getClientDetailViewCompleted(this, new getClientDetailViewCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards client and view with a null userState.
        /// </summary>
        public void getClientDetailViewAsync(global::Model.ModClient client, string view) {
            this.getClientDetailViewAsync(client, view, null);
        }
        
        public void getClientDetailViewAsync(global::Model.ModClient client, string view, object userState) {
            // Lazily builds the delegates that InvokeAsync uses for this operation.
            if ((this.onBegingetClientDetailViewDelegate == null)) {
                this.onBegingetClientDetailViewDelegate = new System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.BeginOperationDelegate(this.OnBegingetClientDetailView);
            }
            if ((this.onEndgetClientDetailViewDelegate == null)) {
                this.onEndgetClientDetailViewDelegate = new System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.EndOperationDelegate(this.OnEndgetClientDetailView);
            }
            if ((this.ongetClientDetailViewCompletedDelegate == null)) {
                this.ongetClientDetailViewCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetClientDetailViewCompleted);
            }
            // Array order is client then view, matching the index reads in
            // OnBegingetClientDetailView. The array holds the caller's ModClient reference, not a
            // copy.
            base.InvokeAsync(this.onBegingetClientDetailViewDelegate, new object[] {
                        client,
                        view}, this.onEndgetClientDetailViewDelegate, this.ongetClientDetailViewCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends the given ModClient and blocks until the clsZipFile reply arrives.
        /// </summary>
        public global::Model.clsZipFile getBrokerageView(global::Model.ModClient client) {
            return base.Channel.getBrokerageView(client);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetBrokerageView(global::Model.ModClient client, System.AsyncCallback callback, object asyncState) {
            // Begins the call for client; the result is collected with EndgetBrokerageView.
            return base.Channel.BegingetBrokerageView(client, callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public global::Model.clsZipFile EndgetBrokerageView(System.IAsyncResult result) {
            // Completes BegingetBrokerageView's call and returns its clsZipFile, throwing if the
            // call failed.
            return base.Channel.EndgetBrokerageView(result);
        }
        
        private System.IAsyncResult OnBegingetBrokerageView(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Casts slot 0 back to ModClient; getBrokerageViewAsync puts nothing else in the
            // array.
            global::Model.ModClient client = ((global::Model.ModClient)(inValues[0]));
            return this.BegingetBrokerageView(client, callback, asyncState);
        }
        
        private object[] OnEndgetBrokerageView(System.IAsyncResult result) {
            // Packs the return value into the one-element result array.
            global::Model.clsZipFile retVal = this.EndgetBrokerageView(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Turns the completion state into getBrokerageViewCompletedEventArgs and raises the event
        /// when it has subscribers.
        /// </summary>
        private void OngetBrokerageViewCompleted(object state) {
            if ((this.getBrokerageViewCompleted != null)) {
                System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.InvokeAsyncCompletedEventArgs)(state));
                this.getBrokerageViewCompleted(this, new getBrokerageViewCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Calls the full overload with userState set to null.
        /// </summary>
        public void getBrokerageViewAsync(global::Model.ModClient client) {
            this.getBrokerageViewAsync(client, null);
        }
        
        public void getBrokerageViewAsync(global::Model.ModClient client, object userState) {
            // The begin, end and completion delegates are created here only on the first call.
            if ((this.onBegingetBrokerageViewDelegate == null)) {
                this.onBegingetBrokerageViewDelegate = new System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.BeginOperationDelegate(this.OnBegingetBrokerageView);
            }
            if ((this.onEndgetBrokerageViewDelegate == null)) {
                this.onEndgetBrokerageViewDelegate = new System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.EndOperationDelegate(this.OnEndgetBrokerageView);
            }
            if ((this.ongetBrokerageViewCompletedDelegate == null)) {
                this.ongetBrokerageViewCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetBrokerageViewCompleted);
            }
            // client is the only entry, at index 0.
            base.InvokeAsync(this.onBegingetBrokerageViewDelegate, new object[] {
                        client}, this.onEndgetBrokerageViewDelegate, this.ongetBrokerageViewCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Takes a client code and two dates, and blocks until the service answers with a
        /// clsZipFile.
        /// </summary>
        public global::Model.clsZipFile getDigitalContract(string Clientcode, System.DateTime StartDate, System.DateTime EndDate) {
            return base.Channel.getDigitalContract(Clientcode, StartDate, EndDate);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetDigitalContract(string Clientcode, System.DateTime StartDate, System.DateTime EndDate, System.AsyncCallback callback, object asyncState) {
            // Starts the three-argument request; collect the outcome with EndgetDigitalContract.
            return base.Channel.BegingetDigitalContract(Clientcode, StartDate, EndDate, callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public global::Model.clsZipFile EndgetDigitalContract(System.IAsyncResult result) {
            // Returns the result of the call begun by BegingetDigitalContract, or rethrows its
            // error.
            return base.Channel.EndgetDigitalContract(result);
        }
        
        private System.IAsyncResult OnBegingetDigitalContract(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The slots must stay code, start, end. For example, getDigitalContractAsync(code, d1,
            // d2) builds {code, d1, d2}, and these casts read them back in that order. Swapping
            // code and d1 would throw at the string cast. Swapping d1 and d2 would not throw and
            // would send the dates reversed.
            string Clientcode = ((string)(inValues[0]));
            System.DateTime StartDate = ((System.DateTime)(inValues[1]));
            System.DateTime EndDate = ((System.DateTime)(inValues[2]));
            return this.BegingetDigitalContract(Clientcode, StartDate, EndDate, callback, asyncState);
        }
        
        private object[] OnEndgetDigitalContract(System.IAsyncResult result) {
            // Wraps the clsZipFile so the completion path receives it at index 0.
            global::Model.clsZipFile retVal = this.EndgetDigitalContract(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises getDigitalContractCompleted with Results, Error, Cancelled and UserState when a
        /// handler is attached.
        /// </summary>
        private void OngetDigitalContractCompleted(object state) {
            if ((this.getDigitalContractCompleted != null)) {
                System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.InvokeAsyncCompletedEventArgs)(state));
                this.getDigitalContractCompleted(this, new getDigitalContractCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards all three arguments with a null userState.
        /// </summary>
        public void getDigitalContractAsync(string Clientcode, System.DateTime StartDate, System.DateTime EndDate) {
            this.getDigitalContractAsync(Clientcode, StartDate, EndDate, null);
        }
        
        public void getDigitalContractAsync(string Clientcode, System.DateTime StartDate, System.DateTime EndDate, object userState) {
            // The three delegate fields for this operation are filled on first use.
            if ((this.onBegingetDigitalContractDelegate == null)) {
                this.onBegingetDigitalContractDelegate = new System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.BeginOperationDelegate(this.OnBegingetDigitalContract);
            }
            if ((this.onEndgetDigitalContractDelegate == null)) {
                this.onEndgetDigitalContractDelegate = new System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.EndOperationDelegate(this.OnEndgetDigitalContract);
            }
            if ((this.ongetDigitalContractCompletedDelegate == null)) {
                this.ongetDigitalContractCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetDigitalContractCompleted);
            }
            // Boxing StartDate and EndDate into the array copies their values, so the dates sent
            // are the ones passed to this call.
            base.InvokeAsync(this.onBegingetDigitalContractDelegate, new object[] {
                        Clientcode,
                        StartDate,
                        EndDate}, this.onEndgetDigitalContractDelegate, this.ongetDigitalContractCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocks for the clsZipFile returned for tcClientCode and the two dates.
        /// </summary>
        public global::Model.clsZipFile getDigitalContractClient(string tcClientCode, System.DateTime StartDate, System.DateTime EndDate) {
            return base.Channel.getDigitalContractClient(tcClientCode, StartDate, EndDate);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetDigitalContractClient(string tcClientCode, System.DateTime StartDate, System.DateTime EndDate, System.AsyncCallback callback, object asyncState) {
            // Begins the three-argument request; finish it with EndgetDigitalContractClient.
            return base.Channel.BegingetDigitalContractClient(tcClientCode, StartDate, EndDate, callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public global::Model.clsZipFile EndgetDigitalContractClient(System.IAsyncResult result) {
            // Completes the call from BegingetDigitalContractClient, returning its result or
            // rethrowing its failure.
            return base.Channel.EndgetDigitalContractClient(result);
        }
        
        private System.IAsyncResult OnBegingetDigitalContractClient(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Reads tcClientCode, StartDate and EndDate from slots 0, 1 and 2. Unboxing the
            // DateTime slots cannot meet null here, because the Async method fills them from
            // DateTime parameters.
            string tcClientCode = ((string)(inValues[0]));
            System.DateTime StartDate = ((System.DateTime)(inValues[1]));
            System.DateTime EndDate = ((System.DateTime)(inValues[2]));
            return this.BegingetDigitalContractClient(tcClientCode, StartDate, EndDate, callback, asyncState);
        }
        
        private object[] OnEndgetDigitalContractClient(System.IAsyncResult result) {
            // Puts the single return value at index 0 of the result array.
            global::Model.clsZipFile retVal = this.EndgetDigitalContractClient(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises getDigitalContractClientCompleted only if a handler is present when the reply is
        /// processed.
        /// </summary>
        private void OngetDigitalContractClientCompleted(object state) {
            if ((this.getDigitalContractClientCompleted != null)) {
                System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.InvokeAsyncCompletedEventArgs)(state));
                this.getDigitalContractClientCompleted(this, new getDigitalContractClientCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes null userState to the full overload.
        /// </summary>
        public void getDigitalContractClientAsync(string tcClientCode, System.DateTime StartDate, System.DateTime EndDate) {
            this.getDigitalContractClientAsync(tcClientCode, StartDate, EndDate, null);
        }
        
        public void getDigitalContractClientAsync(string tcClientCode, System.DateTime StartDate, System.DateTime EndDate, object userState) {
            // Builds and caches the three delegates the first time this operation is started
            // asynchronously.
            if ((this.onBegingetDigitalContractClientDelegate == null)) {
                this.onBegingetDigitalContractClientDelegate = new System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.BeginOperationDelegate(this.OnBegingetDigitalContractClient);
            }
            if ((this.onEndgetDigitalContractClientDelegate == null)) {
                this.onEndgetDigitalContractClientDelegate = new System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.EndOperationDelegate(this.OnEndgetDigitalContractClient);
            }
            if ((this.ongetDigitalContractClientCompletedDelegate == null)) {
                this.ongetDigitalContractClientCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetDigitalContractClientCompleted);
            }
            // Array order tcClientCode, StartDate, EndDate mirrors the reads in
            // OnBegingetDigitalContractClient.
            base.InvokeAsync(this.onBegingetDigitalContractClientDelegate, new object[] {
                        tcClientCode,
                        StartDate,
                        EndDate}, this.onEndgetDigitalContractClientDelegate, this.ongetDigitalContractClientCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends the whole list of DigitalContract objects and blocks until a clsZipFile comes
        /// back.
        /// </summary>
        public global::Model.clsZipFile DigtalContract(System.Collections.Generic.List<global::Model.DigitalContract> _DigCont) {
            return base.Channel.DigtalContract(_DigCont);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDigtalContract(System.Collections.Generic.List<global::Model.DigitalContract> _DigCont, System.AsyncCallback callback, object asyncState) {
            // Begins sending the list; use EndDigtalContract with the returned IAsyncResult to get
            // the result.
            return base.Channel.BeginDigtalContract(_DigCont, callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public global::Model.clsZipFile EndDigtalContract(System.IAsyncResult result) {
            // Finishes the call begun by BeginDigtalContract and returns its clsZipFile, or throws
            // its error.
            return base.Channel.EndDigtalContract(result);
        }
        
        private System.IAsyncResult OnBeginDigtalContract(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Casts slot 0 back to the exact List<DigitalContract> type that DigtalContractAsync
            // stored; a null list passes through the cast as null.
            System.Collections.Generic.List<global::Model.DigitalContract> _DigCont = ((System.Collections.Generic.List<global::Model.DigitalContract>)(inValues[0]));
            return this.BeginDigtalContract(_DigCont, callback, asyncState);
        }
        
        private object[] OnEndDigtalContract(System.IAsyncResult result) {
            // Wraps the clsZipFile as the one result element.
            global::Model.clsZipFile retVal = this.EndDigtalContract(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises DigtalContractCompleted with the typed args when at least one handler is
        /// attached.
        /// </summary>
        private void OnDigtalContractCompleted(object state) {
            if ((this.DigtalContractCompleted != null)) {
                System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.InvokeAsyncCompletedEventArgs)(state));
                this.DigtalContractCompleted(this, new DigtalContractCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards the list with userState set to null.
        /// </summary>
        public void DigtalContractAsync(System.Collections.Generic.List<global::Model.DigitalContract> _DigCont) {
            this.DigtalContractAsync(_DigCont, null);
        }
        
        public void DigtalContractAsync(System.Collections.Generic.List<global::Model.DigitalContract> _DigCont, object userState) {
            // Lazily creates the delegates for this operation; they are reused on later calls.
            if ((this.onBeginDigtalContractDelegate == null)) {
                this.onBeginDigtalContractDelegate = new System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.BeginOperationDelegate(this.OnBeginDigtalContract);
            }
            if ((this.onEndDigtalContractDelegate == null)) {
                this.onEndDigtalContractDelegate = new System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.EndOperationDelegate(this.OnEndDigtalContract);
            }
            if ((this.onDigtalContractCompletedDelegate == null)) {
                this.onDigtalContractCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDigtalContractCompleted);
            }
            // The array holds a reference to the caller's list, not a copy of its items.
            base.InvokeAsync(this.onBeginDigtalContractDelegate, new object[] {
                        _DigCont}, this.onEndDigtalContractDelegate, this.onDigtalContractCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Unlike DigtalContract, this operation takes a single string, and blocks until the
        /// clsZipFile reply arrives.
        /// </summary>
        public global::Model.clsZipFile DigtalContractSave(string _DigCont) {
            return base.Channel.DigtalContractSave(_DigCont);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDigtalContractSave(string _DigCont, System.AsyncCallback callback, object asyncState) {
            // Begins the call with the string argument; complete it with EndDigtalContractSave.
            return base.Channel.BeginDigtalContractSave(_DigCont, callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public global::Model.clsZipFile EndDigtalContractSave(System.IAsyncResult result) {
            // Returns the outcome of BeginDigtalContractSave's call, rethrowing any failure.
            return base.Channel.EndDigtalContractSave(result);
        }
        
        private System.IAsyncResult OnBeginDigtalContractSave(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Slot 0 holds the string stored by DigtalContractSaveAsync; a null string comes
            // through as null.
            string _DigCont = ((string)(inValues[0]));
            return this.BeginDigtalContractSave(_DigCont, callback, asyncState);
        }
        
        private object[] OnEndDigtalContractSave(System.IAsyncResult result) {
            // The clsZipFile becomes index 0 of the result array.
            global::Model.clsZipFile retVal = this.EndDigtalContractSave(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises DigtalContractSaveCompleted only if it has a handler at completion time;
        /// otherwise nothing is reported.
        /// </summary>
        private void OnDigtalContractSaveCompleted(object state) {
            if ((this.DigtalContractSaveCompleted != null)) {
                System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.InvokeAsyncCompletedEventArgs)(state));
                this.DigtalContractSaveCompleted(this, new DigtalContractSaveCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Convenience overload with a null userState.
        /// </summary>
        public void DigtalContractSaveAsync(string _DigCont) {
            this.DigtalContractSaveAsync(_DigCont, null);
        }
        
        public void DigtalContractSaveAsync(string _DigCont, object userState) {
            // First call creates the three delegate fields; later calls find them set.
            if ((this.onBeginDigtalContractSaveDelegate == null)) {
                this.onBeginDigtalContractSaveDelegate = new System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.BeginOperationDelegate(this.OnBeginDigtalContractSave);
            }
            if ((this.onEndDigtalContractSaveDelegate == null)) {
                this.onEndDigtalContractSaveDelegate = new System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.EndOperationDelegate(this.OnEndDigtalContractSave);
            }
            if ((this.onDigtalContractSaveCompletedDelegate == null)) {
                this.onDigtalContractSaveCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDigtalContractSaveCompleted);
            }
            // The string is the single array entry, matching the one read in
            // OnBeginDigtalContractSave.
            base.InvokeAsync(this.onBeginDigtalContractSaveDelegate, new object[] {
                        _DigCont}, this.onEndDigtalContractSaveDelegate, this.onDigtalContractSaveCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocks until the service returns a clsZipFile for tcClientCode and the date range.
        /// </summary>
        public global::Model.clsZipFile getDigitalContractUpmappedClient(string tcClientCode, System.DateTime StartDate, System.DateTime EndDate) {
            return base.Channel.getDigitalContractUpmappedClient(tcClientCode, StartDate, EndDate);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetDigitalContractUpmappedClient(string tcClientCode, System.DateTime StartDate, System.DateTime EndDate, System.AsyncCallback callback, object asyncState) {
            // Starts the three-argument request; collect the result with
            // EndgetDigitalContractUpmappedClient.
            return base.Channel.BegingetDigitalContractUpmappedClient(tcClientCode, StartDate, EndDate, callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public global::Model.clsZipFile EndgetDigitalContractUpmappedClient(System.IAsyncResult result) {
            // Completes the call begun by BegingetDigitalContractUpmappedClient, returning its
            // result or throwing its failure.
            return base.Channel.EndgetDigitalContractUpmappedClient(result);
        }
        
        private System.IAsyncResult OnBegingetDigitalContractUpmappedClient(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Unpacks tcClientCode, StartDate and EndDate from indices 0, 1 and 2, in the order
            // getDigitalContractUpmappedClientAsync writes them.
            string tcClientCode = ((string)(inValues[0]));
            System.DateTime StartDate = ((System.DateTime)(inValues[1]));
            System.DateTime EndDate = ((System.DateTime)(inValues[2]));
            return this.BegingetDigitalContractUpmappedClient(tcClientCode, StartDate, EndDate, callback, asyncState);
        }
        
        private object[] OnEndgetDigitalContractUpmappedClient(System.IAsyncResult result) {
            // Packs the returned clsZipFile as the single result element.
            global::Model.clsZipFile retVal = this.EndgetDigitalContractUpmappedClient(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises getDigitalContractUpmappedClientCompleted when a handler is attached; if none is,
        /// the result and any error are discarded.
        /// </summary>
        private void OngetDigitalContractUpmappedClientCompleted(object state) {
            if ((this.getDigitalContractUpmappedClientCompleted != null)) {
                System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.InvokeAsyncCompletedEventArgs)(state));
                this.getDigitalContractUpmappedClientCompleted(this, new getDigitalContractUpmappedClientCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null userState to the full overload.
        /// </summary>
        public void getDigitalContractUpmappedClientAsync(string tcClientCode, System.DateTime StartDate, System.DateTime EndDate) {
            this.getDigitalContractUpmappedClientAsync(tcClientCode, StartDate, EndDate, null);
        }
        
        public void getDigitalContractUpmappedClientAsync(string tcClientCode, System.DateTime StartDate, System.DateTime EndDate, object userState) {
            // Delegates for this operation are built once and kept on the instance.
            if ((this.onBegingetDigitalContractUpmappedClientDelegate == null)) {
                this.onBegingetDigitalContractUpmappedClientDelegate = new System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.BeginOperationDelegate(this.OnBegingetDigitalContractUpmappedClient);
            }
            if ((this.onEndgetDigitalContractUpmappedClientDelegate == null)) {
                this.onEndgetDigitalContractUpmappedClientDelegate = new System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.EndOperationDelegate(this.OnEndgetDigitalContractUpmappedClient);
            }
            if ((this.ongetDigitalContractUpmappedClientCompletedDelegate == null)) {
                this.ongetDigitalContractUpmappedClientCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetDigitalContractUpmappedClientCompleted);
            }
            // Three entries in fixed order; the two DateTime values are boxed copies.
            base.InvokeAsync(this.onBegingetDigitalContractUpmappedClientDelegate, new object[] {
                        tcClientCode,
                        StartDate,
                        EndDate}, this.onEndgetDigitalContractUpmappedClientDelegate, this.ongetDigitalContractUpmappedClientCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Takes five arguments, the client code, two dates and two further strings, and blocks
        /// until the clsZipFile reply arrives.
        /// </summary>
        public global::Model.clsZipFile getDigitalContractUpmapped(string tcClientCode, System.DateTime StartDate, System.DateTime EndDate, string tcPANNumber, string tcBranchCode) {
            return base.Channel.getDigitalContractUpmapped(tcClientCode, StartDate, EndDate, tcPANNumber, tcBranchCode);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetDigitalContractUpmapped(string tcClientCode, System.DateTime StartDate, System.DateTime EndDate, string tcPANNumber, string tcBranchCode, System.AsyncCallback callback, object asyncState) {
            // Begins the five-argument call; pair it with EndgetDigitalContractUpmapped.
            return base.Channel.BegingetDigitalContractUpmapped(tcClientCode, StartDate, EndDate, tcPANNumber, tcBranchCode, callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public global::Model.clsZipFile EndgetDigitalContractUpmapped(System.IAsyncResult result) {
            // Returns the clsZipFile from the call started by BegingetDigitalContractUpmapped, or
            // rethrows its error.
            return base.Channel.EndgetDigitalContractUpmapped(result);
        }
        
        private System.IAsyncResult OnBegingetDigitalContractUpmapped(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Indices 0 to 4 must match the array in getDigitalContractUpmappedAsync. Slots 3 and
            // 4 are both strings, so swapping tcPANNumber and tcBranchCode in either place raises
            // no cast error and sends each value in the other's position.
            string tcClientCode = ((string)(inValues[0]));
            System.DateTime StartDate = ((System.DateTime)(inValues[1]));
            System.DateTime EndDate = ((System.DateTime)(inValues[2]));
            string tcPANNumber = ((string)(inValues[3]));
            string tcBranchCode = ((string)(inValues[4]));
            return this.BegingetDigitalContractUpmapped(tcClientCode, StartDate, EndDate, tcPANNumber, tcBranchCode, callback, asyncState);
        }
        
        private object[] OnEndgetDigitalContractUpmapped(System.IAsyncResult result) {
            // Wraps the return value as element 0 of the result array.
            global::Model.clsZipFile retVal = this.EndgetDigitalContractUpmapped(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Builds getDigitalContractUpmappedCompletedEventArgs from ClientBase's completion state
        /// and raises the event only if it has subscribers.
        /// </summary>
        private void OngetDigitalContractUpmappedCompleted(object state) {
            if ((this.getDigitalContractUpmappedCompleted != null)) {
                System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.InvokeAsyncCompletedEventArgs)(state));
                this.getDigitalContractUpmappedCompleted(this, new getDigitalContractUpmappedCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards all five arguments with a null userState.
        /// </summary>
        public void getDigitalContractUpmappedAsync(string tcClientCode, System.DateTime StartDate, System.DateTime EndDate, string tcPANNumber, string tcBranchCode) {
            this.getDigitalContractUpmappedAsync(tcClientCode, StartDate, EndDate, tcPANNumber, tcBranchCode, null);
        }
        
        public void getDigitalContractUpmappedAsync(string tcClientCode, System.DateTime StartDate, System.DateTime EndDate, string tcPANNumber, string tcBranchCode, object userState) {
            // On the first asynchronous call, creates the begin, end and completion delegates for
            // this operation; later calls reuse them.
            if ((this.onBegingetDigitalContractUpmappedDelegate == null)) {
                this.onBegingetDigitalContractUpmappedDelegate = new System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.BeginOperationDelegate(this.OnBegingetDigitalContractUpmapped);
            }
            if ((this.onEndgetDigitalContractUpmappedDelegate == null)) {
                this.onEndgetDigitalContractUpmappedDelegate = new System.ServiceModel.ClientBase<FenraTo.MasterProxy.MasterService>.EndOperationDelegate(this.OnEndgetDigitalContractUpmapped);
            }
            if ((this.ongetDigitalContractUpmappedCompletedDelegate == null)) {
                this.ongetDigitalContractUpmappedCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetDigitalContractUpmappedCompleted);
            }
            // Array order is tcClientCode, StartDate, EndDate, tcPANNumber, tcBranchCode.
            // OnBegingetDigitalContractUpmapped reads them back by these exact positions, so any
            // reordering must change both methods together.
            base.InvokeAsync(this.onBegingetDigitalContractUpmappedDelegate, new object[] {
                        tcClientCode,
                        StartDate,
                        EndDate,
                        tcPANNumber,
                        tcBranchCode}, this.onEndgetDigitalContractUpmappedDelegate, this.ongetDigitalContractUpmappedCompletedDelegate, userState);
        }
    }
}
