#pragma warning disable 1591

namespace ChatDemo.ChatServiceProxy {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ChatServiceClient : System.ServiceModel.DuplexClientBase<IChatService>, IChatService {
        
        System.ServiceModel.ClientBase<IChatService>.BeginOperationDelegate onBeginJoinDelegate;
        
        System.ServiceModel.ClientBase<IChatService>.EndOperationDelegate onEndJoinDelegate;
        
        System.Threading.SendOrPostCallback onJoinCompletedDelegate;
        
        System.ServiceModel.ClientBase<IChatService>.BeginOperationDelegate onBeginSayDelegate;
        
        System.ServiceModel.ClientBase<IChatService>.EndOperationDelegate onEndSayDelegate;
        
        System.Threading.SendOrPostCallback onSayCompletedDelegate;
        
        System.ServiceModel.ClientBase<IChatService>.BeginOperationDelegate onBeginWhisperDelegate;
        
        System.ServiceModel.ClientBase<IChatService>.EndOperationDelegate onEndWhisperDelegate;
        
        System.Threading.SendOrPostCallback onWhisperCompletedDelegate;
        
        System.ServiceModel.ClientBase<IChatService>.BeginOperationDelegate onBeginImageChangedDelegate;
        
        System.ServiceModel.ClientBase<IChatService>.EndOperationDelegate onEndImageChangedDelegate;
        
        System.Threading.SendOrPostCallback onImageChangedCompletedDelegate;
        
        System.ServiceModel.ClientBase<IChatService>.BeginOperationDelegate onBeginLeaveDelegate;
        
        System.ServiceModel.ClientBase<IChatService>.EndOperationDelegate onEndLeaveDelegate;
        
        System.Threading.SendOrPostCallback onLeaveCompletedDelegate;
        
        System.ServiceModel.ClientBase<IChatService>.BeginOperationDelegate onBeginDisposeClientDelegate;
        
        System.ServiceModel.ClientBase<IChatService>.EndOperationDelegate onEndDisposeClientDelegate;
        
        System.Threading.SendOrPostCallback onDisposeClientCompletedDelegate;
        
        private bool useGeneratedCallback;
        
        System.ServiceModel.ClientBase<IChatService>.BeginOperationDelegate onBeginOpenDelegate;

        System.ServiceModel.ClientBase<IChatService>.EndOperationDelegate onEndOpenDelegate;

        System.Threading.SendOrPostCallback onOpenCompletedDelegate;

        System.ServiceModel.ClientBase<IChatService>.BeginOperationDelegate onBeginCloseDelegate;

        System.ServiceModel.ClientBase<IChatService>.EndOperationDelegate onEndCloseDelegate;

        System.Threading.SendOrPostCallback onCloseCompletedDelegate;

        public event System.EventHandler<JoinCompletedEventArgs> JoinCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SayCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> WhisperCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> ImageChangedCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> LeaveCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> DisposeClientCompleted;

        public event System.EventHandler<ReceiveReceivedEventArgs> ReceiveReceived;

        public event System.EventHandler<ReceiveWhisperReceivedEventArgs> ReceiveWhisperReceived;

        public event System.EventHandler<UserEnterReceivedEventArgs> UserEnterReceived;

        public event System.EventHandler<UserLeaveReceivedEventArgs> UserLeaveReceived;

        public event System.EventHandler<ReceiveImageReceivedEventArgs> ReceiveImageReceived;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;

        public ChatServiceClient(System.ServiceModel.InstanceContext callbackInstance) : 
                base(callbackInstance) {
        }
        
        public ChatServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName) : 
                base(callbackInstance, endpointConfigurationName) {
        }
        
        public ChatServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName, string remoteAddress) : 
                base(callbackInstance, endpointConfigurationName, remoteAddress) {
        }
        
        public ChatServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(callbackInstance, endpointConfigurationName, remoteAddress) {
        }
        
        public ChatServiceClient(System.ServiceModel.InstanceContext callbackInstance, System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(callbackInstance, binding, remoteAddress) {
        }

        public ChatServiceClient(string endpointConfigurationName) : 
                this(new ChatServiceClientCallback(), endpointConfigurationName) {
        }

        private ChatServiceClient(ChatServiceClientCallback callbackImpl, string endpointConfigurationName) : 
                this(new System.ServiceModel.InstanceContext(callbackImpl), endpointConfigurationName) {
            this.useGeneratedCallback = true;
            callbackImpl.Initialize(this);
        }
        
        public ChatServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                this(new ChatServiceClientCallback(), binding, remoteAddress) {
        }
        
        private ChatServiceClient(ChatServiceClientCallback callbackImpl, System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                this(new System.ServiceModel.InstanceContext(callbackImpl), binding, remoteAddress) {
            this.useGeneratedCallback = true;
            callbackImpl.Initialize(this);
        }

        public ChatServiceClient() : 
                this(new ChatServiceClientCallback()) {
        }

        private ChatServiceClient(ChatServiceClientCallback callbackImpl) : 
                this(new System.ServiceModel.InstanceContext(callbackImpl)) {
            this.useGeneratedCallback = true;
            callbackImpl.Initialize(this);
        }
        
        public System.Net.CookieContainer CookieContainer {
            get {
                System.ServiceModel.Channels.IHttpCookieContainerManager cookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((cookieContainerManager != null)) {
                    return cookieContainerManager.CookieContainer;
                }
                else {
                    return null;
                }
            }
            set {
                System.ServiceModel.Channels.IHttpCookieContainerManager cookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((cookieContainerManager != null)) {
                    cookieContainerManager.CookieContainer = value;
                }
                else {
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an" +
                            " HttpCookieContainerBindingElement.");
                }
            }
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IChatService.BeginJoin(ChatModel.Person name, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginJoin(name, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<ChatModel.Person> IChatService.EndJoin(System.IAsyncResult result) {
            return base.Channel.EndJoin(result);
        }
        
        private System.IAsyncResult OnBeginJoin(object[] inValues, System.AsyncCallback callback, object asyncState) {
            this.VerifyCallbackEvents();
            ChatModel.Person name = ((ChatModel.Person)(inValues[0]));
            return ((IChatService)(this)).BeginJoin(name, callback, asyncState);
        }
        
        private object[] OnEndJoin(System.IAsyncResult result) {
            System.Collections.Generic.List<ChatModel.Person> retVal = ((IChatService)(this)).EndJoin(result);
            return new object[] {
                    retVal};
        }
        
        private void OnJoinCompleted(object state) {
            if ((this.JoinCompleted != null)) {
                System.ServiceModel.ClientBase<IChatService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IChatService>.InvokeAsyncCompletedEventArgs)(state));
                this.JoinCompleted(this, new JoinCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void JoinAsync(ChatModel.Person name) {
            this.JoinAsync(name, null);
        }
        
        public void JoinAsync(ChatModel.Person name, object userState) {
            if ((this.onBeginJoinDelegate == null)) {
                this.onBeginJoinDelegate = new System.ServiceModel.ClientBase<IChatService>.BeginOperationDelegate(this.OnBeginJoin);
            }
            if ((this.onEndJoinDelegate == null)) {
                this.onEndJoinDelegate = new System.ServiceModel.ClientBase<IChatService>.EndOperationDelegate(this.OnEndJoin);
            }
            if ((this.onJoinCompletedDelegate == null)) {
                this.onJoinCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnJoinCompleted);
            }
            base.InvokeAsync(this.onBeginJoinDelegate, new object[] {
                        name}, this.onEndJoinDelegate, this.onJoinCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IChatService.BeginSay(string message, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSay(message, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void IChatService.EndSay(System.IAsyncResult result) {
            base.Channel.EndSay(result);
        }
        
        private System.IAsyncResult OnBeginSay(object[] inValues, System.AsyncCallback callback, object asyncState) {
            this.VerifyCallbackEvents();
            string message = ((string)(inValues[0]));
            return ((IChatService)(this)).BeginSay(message, callback, asyncState);
        }
        
        private object[] OnEndSay(System.IAsyncResult result) {
            ((IChatService)(this)).EndSay(result);
            return null;
        }
        
        private void OnSayCompleted(object state) {
            if ((this.SayCompleted != null)) {
                System.ServiceModel.ClientBase<IChatService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IChatService>.InvokeAsyncCompletedEventArgs)(state));
                this.SayCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SayAsync(string message) {
            this.SayAsync(message, null);
        }
        
        public void SayAsync(string message, object userState) {
            if ((this.onBeginSayDelegate == null)) {
                this.onBeginSayDelegate = new System.ServiceModel.ClientBase<IChatService>.BeginOperationDelegate(this.OnBeginSay);
            }
            if ((this.onEndSayDelegate == null)) {
                this.onEndSayDelegate = new System.ServiceModel.ClientBase<IChatService>.EndOperationDelegate(this.OnEndSay);
            }
            if ((this.onSayCompletedDelegate == null)) {
                this.onSayCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSayCompleted);
            }
            base.InvokeAsync(this.onBeginSayDelegate, new object[] {
                        message}, this.onEndSayDelegate, this.onSayCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IChatService.BeginWhisper(string to, string From, string msg, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginWhisper(to, From, msg, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void IChatService.EndWhisper(System.IAsyncResult result) {
            base.Channel.EndWhisper(result);
        }
        
        private System.IAsyncResult OnBeginWhisper(object[] inValues, System.AsyncCallback callback, object asyncState) {
            this.VerifyCallbackEvents();
            string to = ((string)(inValues[0]));
            string From = ((string)(inValues[1]));
            string msg = ((string)(inValues[2]));
            return ((IChatService)(this)).BeginWhisper(to, From, msg, callback, asyncState);
        }
        
        private object[] OnEndWhisper(System.IAsyncResult result) {
            ((IChatService)(this)).EndWhisper(result);
            return null;
        }
        
        private void OnWhisperCompleted(object state) {
            if ((this.WhisperCompleted != null)) {
                System.ServiceModel.ClientBase<IChatService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IChatService>.InvokeAsyncCompletedEventArgs)(state));
                this.WhisperCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void WhisperAsync(string to, string From, string msg) {
            this.WhisperAsync(to, From, msg, null);
        }
        
        public void WhisperAsync(string to, string From, string msg, object userState) {
            if ((this.onBeginWhisperDelegate == null)) {
                this.onBeginWhisperDelegate = new System.ServiceModel.ClientBase<IChatService>.BeginOperationDelegate(this.OnBeginWhisper);
            }
            if ((this.onEndWhisperDelegate == null)) {
                this.onEndWhisperDelegate = new System.ServiceModel.ClientBase<IChatService>.EndOperationDelegate(this.OnEndWhisper);
            }
            if ((this.onWhisperCompletedDelegate == null)) {
                this.onWhisperCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnWhisperCompleted);
            }
            base.InvokeAsync(this.onBeginWhisperDelegate, new object[] {
                        to,
                        From,
                        msg}, this.onEndWhisperDelegate, this.onWhisperCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IChatService.BeginImageChanged(byte[] ImageBytes, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginImageChanged(ImageBytes, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void IChatService.EndImageChanged(System.IAsyncResult result) {
            base.Channel.EndImageChanged(result);
        }
        
        private System.IAsyncResult OnBeginImageChanged(object[] inValues, System.AsyncCallback callback, object asyncState) {
            this.VerifyCallbackEvents();
            byte[] ImageBytes = ((byte[])(inValues[0]));
            return ((IChatService)(this)).BeginImageChanged(ImageBytes, callback, asyncState);
        }
        
        private object[] OnEndImageChanged(System.IAsyncResult result) {
            ((IChatService)(this)).EndImageChanged(result);
            return null;
        }
        
        private void OnImageChangedCompleted(object state) {
            if ((this.ImageChangedCompleted != null)) {
                System.ServiceModel.ClientBase<IChatService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IChatService>.InvokeAsyncCompletedEventArgs)(state));
                this.ImageChangedCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ImageChangedAsync(byte[] ImageBytes) {
            this.ImageChangedAsync(ImageBytes, null);
        }
        
        public void ImageChangedAsync(byte[] ImageBytes, object userState) {
            if ((this.onBeginImageChangedDelegate == null)) {
                this.onBeginImageChangedDelegate = new System.ServiceModel.ClientBase<IChatService>.BeginOperationDelegate(this.OnBeginImageChanged);
            }
            if ((this.onEndImageChangedDelegate == null)) {
                this.onEndImageChangedDelegate = new System.ServiceModel.ClientBase<IChatService>.EndOperationDelegate(this.OnEndImageChanged);
            }
            if ((this.onImageChangedCompletedDelegate == null)) {
                this.onImageChangedCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnImageChangedCompleted);
            }
            base.InvokeAsync(this.onBeginImageChangedDelegate, new object[] {
                        ImageBytes}, this.onEndImageChangedDelegate, this.onImageChangedCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IChatService.BeginLeave(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginLeave(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void IChatService.EndLeave(System.IAsyncResult result) {
            base.Channel.EndLeave(result);
        }
        
        private System.IAsyncResult OnBeginLeave(object[] inValues, System.AsyncCallback callback, object asyncState) {
            this.VerifyCallbackEvents();
            return ((IChatService)(this)).BeginLeave(callback, asyncState);
        }
        
        private object[] OnEndLeave(System.IAsyncResult result) {
            ((IChatService)(this)).EndLeave(result);
            return null;
        }
        
        private void OnLeaveCompleted(object state) {
            if ((this.LeaveCompleted != null)) {
                System.ServiceModel.ClientBase<IChatService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IChatService>.InvokeAsyncCompletedEventArgs)(state));
                this.LeaveCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void LeaveAsync() {
            this.LeaveAsync(null);
        }
        
        public void LeaveAsync(object userState) {
            if ((this.onBeginLeaveDelegate == null)) {
                this.onBeginLeaveDelegate = new System.ServiceModel.ClientBase<IChatService>.BeginOperationDelegate(this.OnBeginLeave);
            }
            if ((this.onEndLeaveDelegate == null)) {
                this.onEndLeaveDelegate = new System.ServiceModel.ClientBase<IChatService>.EndOperationDelegate(this.OnEndLeave);
            }
            if ((this.onLeaveCompletedDelegate == null)) {
                this.onLeaveCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLeaveCompleted);
            }
            base.InvokeAsync(this.onBeginLeaveDelegate, null, this.onEndLeaveDelegate, this.onLeaveCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IChatService.BeginDisposeClient(string paramName, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDisposeClient(paramName, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void IChatService.EndDisposeClient(System.IAsyncResult result) {
            base.Channel.EndDisposeClient(result);
        }
        
        private System.IAsyncResult OnBeginDisposeClient(object[] inValues, System.AsyncCallback callback, object asyncState) {
            this.VerifyCallbackEvents();
            string paramName = ((string)(inValues[0]));
            return ((IChatService)(this)).BeginDisposeClient(paramName, callback, asyncState);
        }
        
        private object[] OnEndDisposeClient(System.IAsyncResult result) {
            ((IChatService)(this)).EndDisposeClient(result);
            return null;
        }
        
        private void OnDisposeClientCompleted(object state) {
            if ((this.DisposeClientCompleted != null)) {
                System.ServiceModel.ClientBase<IChatService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IChatService>.InvokeAsyncCompletedEventArgs)(state));
                this.DisposeClientCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DisposeClientAsync(string paramName) {
            this.DisposeClientAsync(paramName, null);
        }
        
        public void DisposeClientAsync(string paramName, object userState) {
            if ((this.onBeginDisposeClientDelegate == null)) {
                this.onBeginDisposeClientDelegate = new System.ServiceModel.ClientBase<IChatService>.BeginOperationDelegate(this.OnBeginDisposeClient);
            }
            if ((this.onEndDisposeClientDelegate == null)) {
                this.onEndDisposeClientDelegate = new System.ServiceModel.ClientBase<IChatService>.EndOperationDelegate(this.OnEndDisposeClient);
            }
            if ((this.onDisposeClientCompletedDelegate == null)) {
                this.onDisposeClientCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDisposeClientCompleted);
            }
            base.InvokeAsync(this.onBeginDisposeClientDelegate, new object[] {
                        paramName}, this.onEndDisposeClientDelegate, this.onDisposeClientCompletedDelegate, userState);
        }
        
        private void OnReceiveReceived(object state) {
            if ((this.ReceiveReceived != null)) {
                object[] results = ((object[])(state));
                this.ReceiveReceived(this, new ReceiveReceivedEventArgs(results, null, false, null));
            }
        }
        
        private void OnReceiveWhisperReceived(object state) {
            if ((this.ReceiveWhisperReceived != null)) {
                object[] results = ((object[])(state));
                this.ReceiveWhisperReceived(this, new ReceiveWhisperReceivedEventArgs(results, null, false, null));
            }
        }
        
        private void OnUserEnterReceived(object state) {
            if ((this.UserEnterReceived != null)) {
                object[] results = ((object[])(state));
                this.UserEnterReceived(this, new UserEnterReceivedEventArgs(results, null, false, null));
            }
        }
        
        private void OnUserLeaveReceived(object state) {
            if ((this.UserLeaveReceived != null)) {
                object[] results = ((object[])(state));
                this.UserLeaveReceived(this, new UserLeaveReceivedEventArgs(results, null, false, null));
            }
        }
        
        private void OnReceiveImageReceived(object state) {
            if ((this.ReceiveImageReceived != null)) {
                object[] results = ((object[])(state));
                this.ReceiveImageReceived(this, new ReceiveImageReceivedEventArgs(results, null, false, null));
            }
        }
        
        private void VerifyCallbackEvents() {
            if (((this.useGeneratedCallback != true) 
                        && ((((((this.ReceiveReceived != null) 
                        || (this.ReceiveWhisperReceived != null)) 
                        || (this.UserEnterReceived != null)) 
                        || (this.UserLeaveReceived != null)) 
                        || (this.ReceiveImageReceived != null))))) {
                throw new System.InvalidOperationException("Callback events cannot be used when the callback InstanceContext is specified" +
                        ". Please choose between specifying the callback InstanceContext or subscribing" +
                        " to the callback events.");
            }
        }
        
        private System.IAsyncResult OnBeginOpen(object[] inValues, System.AsyncCallback callback, object asyncState) {
            this.VerifyCallbackEvents();
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(callback, asyncState);
        }
        
        private object[] OnEndOpen(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndOpen(result);
            return null;
        }
        
        private void OnOpenCompleted(object state) {
            if ((this.OpenCompleted != null)) {
                System.ServiceModel.ClientBase<IChatService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IChatService>.InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new System.ServiceModel.ClientBase<IChatService>.BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new System.ServiceModel.ClientBase<IChatService>.EndOperationDelegate(this.OnEndOpen);
            }
            if ((this.onOpenCompletedDelegate == null)) {
                this.onOpenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOpenCompleted);
            }
            base.InvokeAsync(this.onBeginOpenDelegate, null, this.onEndOpenDelegate, this.onOpenCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginClose(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginClose(callback, asyncState);
        }
        
        private object[] OnEndClose(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndClose(result);
            return null;
        }
        
        private void OnCloseCompleted(object state) {
            if ((this.CloseCompleted != null)) {
                System.ServiceModel.ClientBase<IChatService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IChatService>.InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new System.ServiceModel.ClientBase<IChatService>.BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new System.ServiceModel.ClientBase<IChatService>.EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override IChatService CreateChannel() {
            return new ChatServiceClientChannel(this);
        }
        
        private class ChatServiceClientCallback : IChatServiceCallback {
            
            private ChatServiceClient proxy;
            
            public void Initialize(ChatServiceClient proxy) {
                this.proxy = proxy;
            }
            
            public void Receive(ChatModel.Person sender, string message) {
                this.proxy.OnReceiveReceived(new object[] {
                            sender,
                            message});
            }
            
            public void ReceiveWhisper(string Receiver, string sender, string message) {
                this.proxy.OnReceiveWhisperReceived(new object[] {
                            Receiver,
                            sender,
                            message});
            }

            public void UserEnter(ChatModel.Person person) {
                this.proxy.OnUserEnterReceived(new object[] {
                            person});
            }

            public void UserLeave(ChatModel.Person person) {
                this.proxy.OnUserLeaveReceived(new object[] {
                            person});
            }

            public void ReceiveImage(byte[] ImageBytes, ChatModel.Person person) {
                this.proxy.OnReceiveImageReceived(new object[] {
                            ImageBytes,
                            person});
            }
        }
        
        private class ChatServiceClientChannel : System.ServiceModel.ClientBase<IChatService>.ChannelBase<IChatService>, IChatService {
            
            public ChatServiceClientChannel(System.ServiceModel.DuplexClientBase<IChatService> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginJoin(ChatModel.Person name, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = name;
                System.IAsyncResult _result = base.BeginInvoke("Join", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.Generic.List<ChatModel.Person> EndJoin(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<ChatModel.Person> _result = ((System.Collections.Generic.List<ChatModel.Person>)(base.EndInvoke("Join", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSay(string message, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = message;
                System.IAsyncResult _result = base.BeginInvoke("Say", _args, callback, asyncState);
                return _result;
            }
            
            public void EndSay(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("Say", _args, result);
            }
            
            public System.IAsyncResult BeginWhisper(string to, string From, string msg, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = to;
                _args[1] = From;
                _args[2] = msg;
                System.IAsyncResult _result = base.BeginInvoke("Whisper", _args, callback, asyncState);
                return _result;
            }
            
            public void EndWhisper(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("Whisper", _args, result);
            }
            
            public System.IAsyncResult BeginImageChanged(byte[] ImageBytes, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = ImageBytes;
                System.IAsyncResult _result = base.BeginInvoke("ImageChanged", _args, callback, asyncState);
                return _result;
            }
            
            public void EndImageChanged(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("ImageChanged", _args, result);
            }
            
            public System.IAsyncResult BeginLeave(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("Leave", _args, callback, asyncState);
                return _result;
            }
            
            public void EndLeave(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("Leave", _args, result);
            }
            
            public System.IAsyncResult BeginDisposeClient(string paramName, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = paramName;
                System.IAsyncResult _result = base.BeginInvoke("DisposeClient", _args, callback, asyncState);
                return _result;
            }
            
            public void EndDisposeClient(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("DisposeClient", _args, result);
            }
        }
    }
}
#pragma warning restore 1591
