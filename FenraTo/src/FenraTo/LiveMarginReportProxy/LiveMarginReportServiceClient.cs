namespace FenraTo.LiveMarginReportProxy {
    /// <summary>
    ///     ServiceModel ピア プロキシを使用すると、実行時にサービスでメソッドを呼び出す
    ///     クラスです。
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class LiveMarginReportServiceClient : System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>, FenraTo.LiveMarginReportProxy.LiveMarginReportService {
        private System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.BeginOperationDelegate onBegingetUnderlyingDashBoardDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.EndOperationDelegate onEndgetUnderlyingDashBoardDelegate;
        
        private System.Threading.SendOrPostCallback ongetUnderlyingDashBoardCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.BeginOperationDelegate onBegingetExchangeturnoverDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.EndOperationDelegate onEndgetExchangeturnoverDelegate;
        
        private System.Threading.SendOrPostCallback ongetExchangeturnoverCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.BeginOperationDelegate onBegingetCapitalMTMDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.EndOperationDelegate onEndgetCapitalMTMDelegate;
        
        private System.Threading.SendOrPostCallback ongetCapitalMTMCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.BeginOperationDelegate onBegingetTurnoverDashBoardDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.EndOperationDelegate onEndgetTurnoverDashBoardDelegate;
        
        private System.Threading.SendOrPostCallback ongetTurnoverDashBoardCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.BeginOperationDelegate onBegingetDashBoardRecordDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.EndOperationDelegate onEndgetDashBoardRecordDelegate;
        
        private System.Threading.SendOrPostCallback ongetDashBoardRecordCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.BeginOperationDelegate onBegingetMinimumSpanMarginDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.EndOperationDelegate onEndgetMinimumSpanMarginDelegate;
        
        private System.Threading.SendOrPostCallback ongetMinimumSpanMarginCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.BeginOperationDelegate onBegingetAllExchangeDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.EndOperationDelegate onEndgetAllExchangeDelegate;
        
        private System.Threading.SendOrPostCallback ongetAllExchangeCompletedDelegate;

        private System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.BeginOperationDelegate onBeginGetMarginCalculatorNetPositionDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.EndOperationDelegate onEndGetMarginCalculatorNetPositionDelegate;
        
        private System.Threading.SendOrPostCallback onGetMarginCalculatorNetPositionCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.BeginOperationDelegate onBeginGetSPanVariablesDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.EndOperationDelegate onEndGetSPanVariablesDelegate;
        
        private System.Threading.SendOrPostCallback onGetSPanVariablesCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.BeginOperationDelegate onBeginSLMarginReCalculateDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.EndOperationDelegate onEndSLMarginReCalculateDelegate;
        
        private System.Threading.SendOrPostCallback onSLMarginReCalculateCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.BeginOperationDelegate onBegingetClientSnapShotDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.EndOperationDelegate onEndgetClientSnapShotDelegate;
        
        private System.Threading.SendOrPostCallback ongetClientSnapShotCompletedDelegate;
        
        /// <summary>
        ///     getUnderlyingDashBoardCompleted イベントが発生したときに呼び出すメソッドを定義します。
        /// </summary>
        public event System.EventHandler<FenraTo.LiveMarginReportProxy.getUnderlyingDashBoardCompletedEventArgs> getUnderlyingDashBoardCompleted;
        
        /// <summary>
        ///     getExchangeturnoverCompleted イベントが発生したときに呼び出すメソッドを定義します。
        /// </summary>
        public event System.EventHandler<FenraTo.LiveMarginReportProxy.getExchangeturnoverCompletedEventArgs> getExchangeturnoverCompleted;
        
        /// <summary>
        ///     getCapitalMTMCompleted イベントが発生したときに呼び出すメソッドを定義します。
        /// </summary>
        public event System.EventHandler<FenraTo.LiveMarginReportProxy.getCapitalMTMCompletedEventArgs> getCapitalMTMCompleted;
        
        /// <summary>
        ///     getTurnoverDashBoardCompleted イベントが発生したときに呼び出すメソッドを定義します。
        /// </summary>
        public event System.EventHandler<FenraTo.LiveMarginReportProxy.getTurnoverDashBoardCompletedEventArgs> getTurnoverDashBoardCompleted;
        
        /// <summary>
        ///     getDashBoardRecordCompleted イベントが発生したときに呼び出すメソッドを定義します。
        /// </summary>
        public event System.EventHandler<FenraTo.LiveMarginReportProxy.getDashBoardRecordCompletedEventArgs> getDashBoardRecordCompleted;
        
        /// <summary>
        ///     getMinimumSpanMarginCompleted イベントが発生したときに呼び出すメソッドを定義します。
        /// </summary>
        public event System.EventHandler<FenraTo.LiveMarginReportProxy.getMinimumSpanMarginCompletedEventArgs> getMinimumSpanMarginCompleted;
        
        /// <summary>
        ///     getAllExchangeCompleted イベントが発生したときに呼び出すメソッドを定義します。
        /// </summary>
        public event System.EventHandler<FenraTo.LiveMarginReportProxy.getAllExchangeCompletedEventArgs> getAllExchangeCompleted;
        
        /// <summary>
        ///     GetMarginCalculatorNetPositionCompleted イベントが発生したときに呼び出すメソッドを定義します。
        /// </summary>
        public event System.EventHandler<FenraTo.LiveMarginReportProxy.GetMarginCalculatorNetPositionCompletedEventArgs> GetMarginCalculatorNetPositionCompleted;
        
        /// <summary>
        ///     GetSPanVariablesCompleted イベントが発生したときに呼び出すメソッドを定義します。
        /// </summary>
        public event System.EventHandler<FenraTo.LiveMarginReportProxy.GetSPanVariablesCompletedEventArgs> GetSPanVariablesCompleted;
        
        /// <summary>
        ///     SLMarginReCalculateCompleted イベントが発生したときに呼び出すメソッドを定義します。
        /// </summary>
        public event System.EventHandler<FenraTo.LiveMarginReportProxy.SLMarginReCalculateCompletedEventArgs> SLMarginReCalculateCompleted;
        
        /// <summary>
        ///     getClientSnapShotCompleted イベントが発生したときに呼び出すメソッドを定義します。
        /// </summary>
        public event System.EventHandler<FenraTo.LiveMarginReportProxy.getClientSnapShotCompletedEventArgs> getClientSnapShotCompleted;
        
        /// <summary>
        ///     LiveMarginReportServiceClient クラスの新しいインスタンスを初期化します。
        /// </summary>
        public LiveMarginReportServiceClient() {
        }
        
        /// <summary>
        ///     LiveMarginReportServiceClient クラスの新しいインスタンスを初期化します。
        /// </summary>
        public LiveMarginReportServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <summary>
        ///     LiveMarginReportServiceClient クラスの新しいインスタンスを初期化します。
        /// </summary>
        public LiveMarginReportServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        ///     LiveMarginReportServiceClient クラスの新しいインスタンスを初期化します。
        /// </summary>
        public LiveMarginReportServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        ///     LiveMarginReportServiceClient クラスの新しいインスタンスを初期化します。
        /// </summary>
        public LiveMarginReportServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <summary>
        ///     オペレーション getUnderlyingDashBoard の階層化されたプロキシを呼び出します。
        /// </summary>
        public Model.clsZipFile getUnderlyingDashBoard(string _UserID, string _PassWord, string _DatString, System.DateTime _TransactionDate) {
            return base.Channel.getUnderlyingDashBoard(_UserID, _PassWord, _DatString, _TransactionDate);
        }
        
        /// <summary>
        ///     オペレーション getUnderlyingDashBoard の非同期アクセスを開始するためのメソッドです。
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetUnderlyingDashBoard(string _UserID, string _PassWord, string _DatString, System.DateTime _TransactionDate, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetUnderlyingDashBoard(_UserID, _PassWord, _DatString, _TransactionDate, callback, asyncState);
        }
        
        /// <summary>
        ///     オペレーション getUnderlyingDashBoard の非同期プロキシを完了するメソッドです。
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetUnderlyingDashBoard(System.IAsyncResult result) {
            return base.Channel.EndgetUnderlyingDashBoard(result);
        }
        
        private System.IAsyncResult OnBegingetUnderlyingDashBoard(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string _UserID = ((string)(inValues[0]));
            string _PassWord = ((string)(inValues[1]));
            string _DatString = ((string)(inValues[2]));
            System.DateTime _TransactionDate = ((System.DateTime)(inValues[3]));
            return this.BegingetUnderlyingDashBoard(_UserID, _PassWord, _DatString, _TransactionDate, callback, asyncState);
        }
        
        private object[] OnEndgetUnderlyingDashBoard(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetUnderlyingDashBoard(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetUnderlyingDashBoardCompleted(object state) {
            if ((this.getUnderlyingDashBoardCompleted != null)) {
                System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.getUnderlyingDashBoardCompleted(this, new FenraTo.LiveMarginReportProxy.getUnderlyingDashBoardCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        ///     オペレーション getUnderlyingDashBoard の非同期操作を呼び出します。
        /// </summary>
        public void getUnderlyingDashBoardAsync(string _UserID, string _PassWord, string _DatString, System.DateTime _TransactionDate) {
            this.getUnderlyingDashBoardAsync(_UserID, _PassWord, _DatString, _TransactionDate, null);
        }
        
        /// <summary>
        ///     オペレーション getUnderlyingDashBoard の非同期操作を呼び出します。
        /// </summary>
        public void getUnderlyingDashBoardAsync(string _UserID, string _PassWord, string _DatString, System.DateTime _TransactionDate, object userState) {
            if ((this.onBegingetUnderlyingDashBoardDelegate == null)) {
                this.onBegingetUnderlyingDashBoardDelegate = new System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.BeginOperationDelegate(this.OnBegingetUnderlyingDashBoard);
            }
            if ((this.onEndgetUnderlyingDashBoardDelegate == null)) {
                this.onEndgetUnderlyingDashBoardDelegate = new System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.EndOperationDelegate(this.OnEndgetUnderlyingDashBoard);
            }
            if ((this.ongetUnderlyingDashBoardCompletedDelegate == null)) {
                this.ongetUnderlyingDashBoardCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetUnderlyingDashBoardCompleted);
            }
            base.InvokeAsync(this.onBegingetUnderlyingDashBoardDelegate, new object[] {
                        _UserID,
                        _PassWord,
                        _DatString,
                        _TransactionDate}, this.onEndgetUnderlyingDashBoardDelegate, this.ongetUnderlyingDashBoardCompletedDelegate, userState);
        }
        
        /// <summary>
        ///     オペレーション getExchangeturnover の階層化されたプロキシを呼び出します。
        /// </summary>
        public Model.clsZipFile getExchangeturnover(string _UserID, string _PassWord, string _DatString, System.DateTime _TransactionDate) {
            return base.Channel.getExchangeturnover(_UserID, _PassWord, _DatString, _TransactionDate);
        }
        
        /// <summary>
        ///     オペレーション getExchangeturnover の非同期アクセスを開始するためのメソッドです。
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetExchangeturnover(string _UserID, string _PassWord, string _DatString, System.DateTime _TransactionDate, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetExchangeturnover(_UserID, _PassWord, _DatString, _TransactionDate, callback, asyncState);
        }
        
        /// <summary>
        ///     オペレーション getExchangeturnover の非同期プロキシを完了するメソッドです。
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetExchangeturnover(System.IAsyncResult result) {
            return base.Channel.EndgetExchangeturnover(result);
        }
        
        private System.IAsyncResult OnBegingetExchangeturnover(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string _UserID = ((string)(inValues[0]));
            string _PassWord = ((string)(inValues[1]));
            string _DatString = ((string)(inValues[2]));
            System.DateTime _TransactionDate = ((System.DateTime)(inValues[3]));
            return this.BegingetExchangeturnover(_UserID, _PassWord, _DatString, _TransactionDate, callback, asyncState);
        }
        
        private object[] OnEndgetExchangeturnover(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetExchangeturnover(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetExchangeturnoverCompleted(object state) {
            if ((this.getExchangeturnoverCompleted != null)) {
                System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.getExchangeturnoverCompleted(this, new FenraTo.LiveMarginReportProxy.getExchangeturnoverCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        ///     オペレーション getExchangeturnover の非同期操作を呼び出します。
        /// </summary>
        public void getExchangeturnoverAsync(string _UserID, string _PassWord, string _DatString, System.DateTime _TransactionDate) {
            this.getExchangeturnoverAsync(_UserID, _PassWord, _DatString, _TransactionDate, null);
        }
        
        /// <summary>
        ///     オペレーション getExchangeturnover の非同期操作を呼び出します。
        /// </summary>
        public void getExchangeturnoverAsync(string _UserID, string _PassWord, string _DatString, System.DateTime _TransactionDate, object userState) {
            if ((this.onBegingetExchangeturnoverDelegate == null)) {
                this.onBegingetExchangeturnoverDelegate = new System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.BeginOperationDelegate(this.OnBegingetExchangeturnover);
            }
            if ((this.onEndgetExchangeturnoverDelegate == null)) {
                this.onEndgetExchangeturnoverDelegate = new System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.EndOperationDelegate(this.OnEndgetExchangeturnover);
            }
            if ((this.ongetExchangeturnoverCompletedDelegate == null)) {
                this.ongetExchangeturnoverCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetExchangeturnoverCompleted);
            }
            base.InvokeAsync(this.onBegingetExchangeturnoverDelegate, new object[] {
                        _UserID,
                        _PassWord,
                        _DatString,
                        _TransactionDate}, this.onEndgetExchangeturnoverDelegate, this.ongetExchangeturnoverCompletedDelegate, userState);
        }
        
        /// <summary>
        ///     オペレーション getCapitalMTM の階層化されたプロキシを呼び出します。
        /// </summary>
        public Model.clsZipFile getCapitalMTM(string _UserID, string _PassWord, string _DatString) {
            return base.Channel.getCapitalMTM(_UserID, _PassWord, _DatString);
        }
        
        /// <summary>
        ///     オペレーション getCapitalMTM の非同期アクセスを開始するためのメソッドです。
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetCapitalMTM(string _UserID, string _PassWord, string _DatString, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetCapitalMTM(_UserID, _PassWord, _DatString, callback, asyncState);
        }
        
        /// <summary>
        ///     オペレーション getCapitalMTM の非同期プロキシを完了するメソッドです。
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetCapitalMTM(System.IAsyncResult result) {
            return base.Channel.EndgetCapitalMTM(result);
        }
        
        private System.IAsyncResult OnBegingetCapitalMTM(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string _UserID = ((string)(inValues[0]));
            string _PassWord = ((string)(inValues[1]));
            string _DatString = ((string)(inValues[2]));
            return this.BegingetCapitalMTM(_UserID, _PassWord, _DatString, callback, asyncState);
        }
        
        private object[] OnEndgetCapitalMTM(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetCapitalMTM(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetCapitalMTMCompleted(object state) {
            if ((this.getCapitalMTMCompleted != null)) {
                System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.getCapitalMTMCompleted(this, new FenraTo.LiveMarginReportProxy.getCapitalMTMCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        ///     オペレーション getCapitalMTM の非同期操作を呼び出します。
        /// </summary>
        public void getCapitalMTMAsync(string _UserID, string _PassWord, string _DatString) {
            this.getCapitalMTMAsync(_UserID, _PassWord, _DatString, null);
        }
        
        /// <summary>
        ///     オペレーション getCapitalMTM の非同期操作を呼び出します。
        /// </summary>
        public void getCapitalMTMAsync(string _UserID, string _PassWord, string _DatString, object userState) {
            if ((this.onBegingetCapitalMTMDelegate == null)) {
                this.onBegingetCapitalMTMDelegate = new System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.BeginOperationDelegate(this.OnBegingetCapitalMTM);
            }
            if ((this.onEndgetCapitalMTMDelegate == null)) {
                this.onEndgetCapitalMTMDelegate = new System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.EndOperationDelegate(this.OnEndgetCapitalMTM);
            }
            if ((this.ongetCapitalMTMCompletedDelegate == null)) {
                this.ongetCapitalMTMCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetCapitalMTMCompleted);
            }
            base.InvokeAsync(this.onBegingetCapitalMTMDelegate, new object[] {
                        _UserID,
                        _PassWord,
                        _DatString}, this.onEndgetCapitalMTMDelegate, this.ongetCapitalMTMCompletedDelegate, userState);
        }
        
        /// <summary>
        ///     オペレーション getTurnoverDashBoard の階層化されたプロキシを呼び出します。
        /// </summary>
        public Model.clsZipFile getTurnoverDashBoard(string _UserID, string _PassWord, string _DatString, System.DateTime _TxnDate, bool StrikePremium, int IsDealer) {
            return base.Channel.getTurnoverDashBoard(_UserID, _PassWord, _DatString, _TxnDate, StrikePremium, IsDealer);
        }
        
        /// <summary>
        ///     オペレーション getTurnoverDashBoard の非同期アクセスを開始するためのメソッドです。
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetTurnoverDashBoard(string _UserID, string _PassWord, string _DatString, System.DateTime _TxnDate, bool StrikePremium, int IsDealer, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetTurnoverDashBoard(_UserID, _PassWord, _DatString, _TxnDate, StrikePremium, IsDealer, callback, asyncState);
        }
        
        /// <summary>
        ///     オペレーション getTurnoverDashBoard の非同期プロキシを完了するメソッドです。
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetTurnoverDashBoard(System.IAsyncResult result) {
            return base.Channel.EndgetTurnoverDashBoard(result);
        }
        
        private System.IAsyncResult OnBegingetTurnoverDashBoard(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string _UserID = ((string)(inValues[0]));
            string _PassWord = ((string)(inValues[1]));
            string _DatString = ((string)(inValues[2]));
            System.DateTime _TxnDate = ((System.DateTime)(inValues[3]));
            bool StrikePremium = ((bool)(inValues[4]));
            int IsDealer = ((int)(inValues[5]));
            return this.BegingetTurnoverDashBoard(_UserID, _PassWord, _DatString, _TxnDate, StrikePremium, IsDealer, callback, asyncState);
        }
        
        private object[] OnEndgetTurnoverDashBoard(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetTurnoverDashBoard(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetTurnoverDashBoardCompleted(object state) {
            if ((this.getTurnoverDashBoardCompleted != null)) {
                System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.getTurnoverDashBoardCompleted(this, new FenraTo.LiveMarginReportProxy.getTurnoverDashBoardCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        ///     オペレーション getTurnoverDashBoard の非同期操作を呼び出します。
        /// </summary>
        public void getTurnoverDashBoardAsync(string _UserID, string _PassWord, string _DatString, System.DateTime _TxnDate, bool StrikePremium, int IsDealer) {
            this.getTurnoverDashBoardAsync(_UserID, _PassWord, _DatString, _TxnDate, StrikePremium, IsDealer, null);
        }
        
        /// <summary>
        ///     オペレーション getTurnoverDashBoard の非同期操作を呼び出します。
        /// </summary>
        public void getTurnoverDashBoardAsync(string _UserID, string _PassWord, string _DatString, System.DateTime _TxnDate, bool StrikePremium, int IsDealer, object userState) {
            if ((this.onBegingetTurnoverDashBoardDelegate == null)) {
                this.onBegingetTurnoverDashBoardDelegate = new System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.BeginOperationDelegate(this.OnBegingetTurnoverDashBoard);
            }
            if ((this.onEndgetTurnoverDashBoardDelegate == null)) {
                this.onEndgetTurnoverDashBoardDelegate = new System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.EndOperationDelegate(this.OnEndgetTurnoverDashBoard);
            }
            if ((this.ongetTurnoverDashBoardCompletedDelegate == null)) {
                this.ongetTurnoverDashBoardCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetTurnoverDashBoardCompleted);
            }
            base.InvokeAsync(this.onBegingetTurnoverDashBoardDelegate, new object[] {
                        _UserID,
                        _PassWord,
                        _DatString,
                        _TxnDate,
                        StrikePremium,
                        IsDealer}, this.onEndgetTurnoverDashBoardDelegate, this.ongetTurnoverDashBoardCompletedDelegate, userState);
        }
        
        /// <summary>
        ///     オペレーション getDashBoardRecord の階層化されたプロキシを呼び出します。
        /// </summary>
        public Model.clsZipFile getDashBoardRecord(string UserID, string Pass, string DatString, bool IsTradeClient, Model.DashboardType dashboardType, string passExchange, bool IsMTMLoss) {
            return base.Channel.getDashBoardRecord(UserID, Pass, DatString, IsTradeClient, dashboardType, passExchange, IsMTMLoss);
        }
        
        /// <summary>
        ///     オペレーション getDashBoardRecord の非同期アクセスを開始するためのメソッドです。
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetDashBoardRecord(string UserID, string Pass, string DatString, bool IsTradeClient, Model.DashboardType dashboardType, string passExchange, bool IsMTMLoss, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetDashBoardRecord(UserID, Pass, DatString, IsTradeClient, dashboardType, passExchange, IsMTMLoss, callback, asyncState);
        }
        
        /// <summary>
        ///     オペレーション getDashBoardRecord の非同期プロキシを完了するメソッドです。
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetDashBoardRecord(System.IAsyncResult result) {
            return base.Channel.EndgetDashBoardRecord(result);
        }
        
        private System.IAsyncResult OnBegingetDashBoardRecord(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string UserID = ((string)(inValues[0]));
            string Pass = ((string)(inValues[1]));
            string DatString = ((string)(inValues[2]));
            bool IsTradeClient = ((bool)(inValues[3]));
            Model.DashboardType dashboardType = ((Model.DashboardType)(inValues[4]));
            string passExchange = ((string)(inValues[5]));
            bool IsMTMLoss = ((bool)(inValues[6]));
            return this.BegingetDashBoardRecord(UserID, Pass, DatString, IsTradeClient, dashboardType, passExchange, IsMTMLoss, callback, asyncState);
        }
        
        private object[] OnEndgetDashBoardRecord(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetDashBoardRecord(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetDashBoardRecordCompleted(object state) {
            if ((this.getDashBoardRecordCompleted != null)) {
                System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.getDashBoardRecordCompleted(this, new FenraTo.LiveMarginReportProxy.getDashBoardRecordCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        ///     オペレーション getDashBoardRecord の非同期操作を呼び出します。
        /// </summary>
        public void getDashBoardRecordAsync(string UserID, string Pass, string DatString, bool IsTradeClient, Model.DashboardType dashboardType, string passExchange, bool IsMTMLoss) {
            this.getDashBoardRecordAsync(UserID, Pass, DatString, IsTradeClient, dashboardType, passExchange, IsMTMLoss, null);
        }
        
        /// <summary>
        ///     オペレーション getDashBoardRecord の非同期操作を呼び出します。
        /// </summary>
        public void getDashBoardRecordAsync(string UserID, string Pass, string DatString, bool IsTradeClient, Model.DashboardType dashboardType, string passExchange, bool IsMTMLoss, object userState) {
            if ((this.onBegingetDashBoardRecordDelegate == null)) {
                this.onBegingetDashBoardRecordDelegate = new System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.BeginOperationDelegate(this.OnBegingetDashBoardRecord);
            }
            if ((this.onEndgetDashBoardRecordDelegate == null)) {
                this.onEndgetDashBoardRecordDelegate = new System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.EndOperationDelegate(this.OnEndgetDashBoardRecord);
            }
            if ((this.ongetDashBoardRecordCompletedDelegate == null)) {
                this.ongetDashBoardRecordCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetDashBoardRecordCompleted);
            }
            base.InvokeAsync(this.onBegingetDashBoardRecordDelegate, new object[] {
                        UserID,
                        Pass,
                        DatString,
                        IsTradeClient,
                        dashboardType,
                        passExchange,
                        IsMTMLoss}, this.onEndgetDashBoardRecordDelegate, this.ongetDashBoardRecordCompletedDelegate, userState);
        }
        
        /// <summary>
        ///     オペレーション getMinimumSpanMargin の階層化されたプロキシを呼び出します。
        /// </summary>
        public Model.clsZipFile getMinimumSpanMargin(string UserID, string Password, string DataString, string Exchange, System.DateTime TransactionDate, bool EntireExpiry, string BranchCode, string ComputerName, string Called, string LocalOutputDirectory) {
            return base.Channel.getMinimumSpanMargin(UserID, Password, DataString, Exchange, TransactionDate, EntireExpiry, BranchCode, ComputerName, Called, LocalOutputDirectory);
        }
        
        /// <summary>
        ///     オペレーション getMinimumSpanMargin の非同期アクセスを開始するためのメソッドです。
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetMinimumSpanMargin(string UserID, string Password, string DataString, string Exchange, System.DateTime TransactionDate, bool EntireExpiry, string BranchCode, string ComputerName, string Called, string LocalOutputDirectory, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetMinimumSpanMargin(UserID, Password, DataString, Exchange, TransactionDate, EntireExpiry, BranchCode, ComputerName, Called, LocalOutputDirectory, callback, asyncState);
        }
        
        /// <summary>
        ///     オペレーション getMinimumSpanMargin の非同期プロキシを完了するメソッドです。
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetMinimumSpanMargin(System.IAsyncResult result) {
            return base.Channel.EndgetMinimumSpanMargin(result);
        }
        
        private System.IAsyncResult OnBegingetMinimumSpanMargin(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string UserID = ((string)(inValues[0]));
            string Password = ((string)(inValues[1]));
            string DataString = ((string)(inValues[2]));
            string Exchange = ((string)(inValues[3]));
            System.DateTime TransactionDate = ((System.DateTime)(inValues[4]));
            bool EntireExpiry = ((bool)(inValues[5]));
            string BranchCode = ((string)(inValues[6]));
            string ComputerName = ((string)(inValues[7]));
            string Called = ((string)(inValues[8]));
            string LocalOutputDirectory = ((string)(inValues[9]));
            return this.BegingetMinimumSpanMargin(UserID, Password, DataString, Exchange, TransactionDate, EntireExpiry, BranchCode, ComputerName, Called, LocalOutputDirectory, callback, asyncState);
        }
        
        private object[] OnEndgetMinimumSpanMargin(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetMinimumSpanMargin(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetMinimumSpanMarginCompleted(object state) {
            if ((this.getMinimumSpanMarginCompleted != null)) {
                System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.getMinimumSpanMarginCompleted(this, new FenraTo.LiveMarginReportProxy.getMinimumSpanMarginCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        ///     オペレーション getMinimumSpanMargin の非同期操作を呼び出します。
        /// </summary>
        public void getMinimumSpanMarginAsync(string UserID, string Password, string DataString, string Exchange, System.DateTime TransactionDate, bool EntireExpiry, string BranchCode, string ComputerName, string Called, string LocalOutputDirectory) {
            this.getMinimumSpanMarginAsync(UserID, Password, DataString, Exchange, TransactionDate, EntireExpiry, BranchCode, ComputerName, Called, LocalOutputDirectory, null);
        }
        
        /// <summary>
        ///     オペレーション getMinimumSpanMargin の非同期操作を呼び出します。
        /// </summary>
        public void getMinimumSpanMarginAsync(string UserID, string Password, string DataString, string Exchange, System.DateTime TransactionDate, bool EntireExpiry, string BranchCode, string ComputerName, string Called, string LocalOutputDirectory, object userState) {
            if ((this.onBegingetMinimumSpanMarginDelegate == null)) {
                this.onBegingetMinimumSpanMarginDelegate = new System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.BeginOperationDelegate(this.OnBegingetMinimumSpanMargin);
            }
            if ((this.onEndgetMinimumSpanMarginDelegate == null)) {
                this.onEndgetMinimumSpanMarginDelegate = new System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.EndOperationDelegate(this.OnEndgetMinimumSpanMargin);
            }
            if ((this.ongetMinimumSpanMarginCompletedDelegate == null)) {
                this.ongetMinimumSpanMarginCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetMinimumSpanMarginCompleted);
            }
            base.InvokeAsync(this.onBegingetMinimumSpanMarginDelegate, new object[] {
                        UserID,
                        Password,
                        DataString,
                        Exchange,
                        TransactionDate,
                        EntireExpiry,
                        BranchCode,
                        ComputerName,
                        Called,
                        LocalOutputDirectory}, this.onEndgetMinimumSpanMarginDelegate, this.ongetMinimumSpanMarginCompletedDelegate, userState);
        }
        
        /// <summary>
        ///     オペレーション getAllExchange の階層化されたプロキシを呼び出します。
        /// </summary>
        public Model.clsZipFile getAllExchange() {
            return base.Channel.getAllExchange();
        }
        
        /// <summary>
        ///     オペレーション getAllExchange の非同期アクセスを開始するためのメソッドです。
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetAllExchange(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetAllExchange(callback, asyncState);
        }
        
        /// <summary>
        ///     オペレーション getAllExchange の非同期プロキシを完了するメソッドです。
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetAllExchange(System.IAsyncResult result) {
            return base.Channel.EndgetAllExchange(result);
        }
        
        private System.IAsyncResult OnBegingetAllExchange(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BegingetAllExchange(callback, asyncState);
        }
        
        private object[] OnEndgetAllExchange(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetAllExchange(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetAllExchangeCompleted(object state) {
            if ((this.getAllExchangeCompleted != null)) {
                System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.getAllExchangeCompleted(this, new FenraTo.LiveMarginReportProxy.getAllExchangeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        ///     オペレーション getAllExchange の非同期操作を呼び出します。
        /// </summary>
        public void getAllExchangeAsync() {
            this.getAllExchangeAsync(null);
        }
        
        /// <summary>
        ///     オペレーション getAllExchange の非同期操作を呼び出します。
        /// </summary>
        public void getAllExchangeAsync(object userState) {
            if ((this.onBegingetAllExchangeDelegate == null)) {
                this.onBegingetAllExchangeDelegate = new System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.BeginOperationDelegate(this.OnBegingetAllExchange);
            }
            if ((this.onEndgetAllExchangeDelegate == null)) {
                this.onEndgetAllExchangeDelegate = new System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.EndOperationDelegate(this.OnEndgetAllExchange);
            }
            if ((this.ongetAllExchangeCompletedDelegate == null)) {
                this.ongetAllExchangeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetAllExchangeCompleted);
            }
            base.InvokeAsync(this.onBegingetAllExchangeDelegate, null, this.onEndgetAllExchangeDelegate, this.ongetAllExchangeCompletedDelegate, userState);
        }
        
        /// <summary>
        ///     オペレーション GetMarginCalculatorNetPosition の階層化されたプロキシを呼び出します。
        /// </summary>
        public Model.clsZipFile GetMarginCalculatorNetPosition(string UserId, string UserPass, string DataString, System.DateTime TransactionDate, string ClientCode, string Exchange, string BranchCode, bool blrevereseentry) {
            return base.Channel.GetMarginCalculatorNetPosition(UserId, UserPass, DataString, TransactionDate, ClientCode, Exchange, BranchCode, blrevereseentry);
        }
        
        /// <summary>
        ///     オペレーション GetMarginCalculatorNetPosition の非同期アクセスを開始するためのメソッドです。
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetMarginCalculatorNetPosition(string UserId, string UserPass, string DataString, System.DateTime TransactionDate, string ClientCode, string Exchange, string BranchCode, bool blrevereseentry, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetMarginCalculatorNetPosition(UserId, UserPass, DataString, TransactionDate, ClientCode, Exchange, BranchCode, blrevereseentry, callback, asyncState);
        }
        
        /// <summary>
        ///     オペレーション GetMarginCalculatorNetPosition の非同期プロキシを完了するメソッドです。
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndGetMarginCalculatorNetPosition(System.IAsyncResult result) {
            return base.Channel.EndGetMarginCalculatorNetPosition(result);
        }
        
        private System.IAsyncResult OnBeginGetMarginCalculatorNetPosition(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string UserId = ((string)(inValues[0]));
            string UserPass = ((string)(inValues[1]));
            string DataString = ((string)(inValues[2]));
            System.DateTime TransactionDate = ((System.DateTime)(inValues[3]));
            string ClientCode = ((string)(inValues[4]));
            string Exchange = ((string)(inValues[5]));
            string BranchCode = ((string)(inValues[6]));
            bool blrevereseentry = ((bool)(inValues[7]));
            return this.BeginGetMarginCalculatorNetPosition(UserId, UserPass, DataString, TransactionDate, ClientCode, Exchange, BranchCode, blrevereseentry, callback, asyncState);
        }
        
        private object[] OnEndGetMarginCalculatorNetPosition(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndGetMarginCalculatorNetPosition(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetMarginCalculatorNetPositionCompleted(object state) {
            if ((this.GetMarginCalculatorNetPositionCompleted != null)) {
                System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetMarginCalculatorNetPositionCompleted(this, new FenraTo.LiveMarginReportProxy.GetMarginCalculatorNetPositionCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        ///     オペレーション GetMarginCalculatorNetPosition の非同期操作を呼び出します。
        /// </summary>
        public void GetMarginCalculatorNetPositionAsync(string UserId, string UserPass, string DataString, System.DateTime TransactionDate, string ClientCode, string Exchange, string BranchCode, bool blrevereseentry) {
            this.GetMarginCalculatorNetPositionAsync(UserId, UserPass, DataString, TransactionDate, ClientCode, Exchange, BranchCode, blrevereseentry, null);
        }
        
        /// <summary>
        ///     オペレーション GetMarginCalculatorNetPosition の非同期操作を呼び出します。
        /// </summary>
        public void GetMarginCalculatorNetPositionAsync(string UserId, string UserPass, string DataString, System.DateTime TransactionDate, string ClientCode, string Exchange, string BranchCode, bool blrevereseentry, object userState) {
            if ((this.onBeginGetMarginCalculatorNetPositionDelegate == null)) {
                this.onBeginGetMarginCalculatorNetPositionDelegate = new System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.BeginOperationDelegate(this.OnBeginGetMarginCalculatorNetPosition);
            }
            if ((this.onEndGetMarginCalculatorNetPositionDelegate == null)) {
                this.onEndGetMarginCalculatorNetPositionDelegate = new System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.EndOperationDelegate(this.OnEndGetMarginCalculatorNetPosition);
            }
            if ((this.onGetMarginCalculatorNetPositionCompletedDelegate == null)) {
                this.onGetMarginCalculatorNetPositionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetMarginCalculatorNetPositionCompleted);
            }
            base.InvokeAsync(this.onBeginGetMarginCalculatorNetPositionDelegate, new object[] {
                        UserId,
                        UserPass,
                        DataString,
                        TransactionDate,
                        ClientCode,
                        Exchange,
                        BranchCode,
                        blrevereseentry}, this.onEndGetMarginCalculatorNetPositionDelegate, this.onGetMarginCalculatorNetPositionCompletedDelegate, userState);
        }
        
        /// <summary>
        ///     オペレーション GetSPanVariables の階層化されたプロキシを呼び出します。
        /// </summary>
        public Model.clsZipFile GetSPanVariables(string UserName, string Password, string DataString, string ExchangeCode, string ScripCOde, System.DateTime Tranate) {
            return base.Channel.GetSPanVariables(UserName, Password, DataString, ExchangeCode, ScripCOde, Tranate);
        }
        
        /// <summary>
        ///     オペレーション GetSPanVariables の非同期アクセスを開始するためのメソッドです。
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetSPanVariables(string UserName, string Password, string DataString, string ExchangeCode, string ScripCOde, System.DateTime Tranate, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetSPanVariables(UserName, Password, DataString, ExchangeCode, ScripCOde, Tranate, callback, asyncState);
        }
        
        /// <summary>
        ///     オペレーション GetSPanVariables の非同期プロキシを完了するメソッドです。
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndGetSPanVariables(System.IAsyncResult result) {
            return base.Channel.EndGetSPanVariables(result);
        }
        
        private System.IAsyncResult OnBeginGetSPanVariables(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string UserName = ((string)(inValues[0]));
            string Password = ((string)(inValues[1]));
            string DataString = ((string)(inValues[2]));
            string ExchangeCode = ((string)(inValues[3]));
            string ScripCOde = ((string)(inValues[4]));
            System.DateTime Tranate = ((System.DateTime)(inValues[5]));
            return this.BeginGetSPanVariables(UserName, Password, DataString, ExchangeCode, ScripCOde, Tranate, callback, asyncState);
        }
        
        private object[] OnEndGetSPanVariables(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndGetSPanVariables(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetSPanVariablesCompleted(object state) {
            if ((this.GetSPanVariablesCompleted != null)) {
                System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetSPanVariablesCompleted(this, new FenraTo.LiveMarginReportProxy.GetSPanVariablesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        ///     オペレーション GetSPanVariables の非同期操作を呼び出します。
        /// </summary>
        public void GetSPanVariablesAsync(string UserName, string Password, string DataString, string ExchangeCode, string ScripCOde, System.DateTime Tranate) {
            this.GetSPanVariablesAsync(UserName, Password, DataString, ExchangeCode, ScripCOde, Tranate, null);
        }
        
        /// <summary>
        ///     オペレーション GetSPanVariables の非同期操作を呼び出します。
        /// </summary>
        public void GetSPanVariablesAsync(string UserName, string Password, string DataString, string ExchangeCode, string ScripCOde, System.DateTime Tranate, object userState) {
            if ((this.onBeginGetSPanVariablesDelegate == null)) {
                this.onBeginGetSPanVariablesDelegate = new System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.BeginOperationDelegate(this.OnBeginGetSPanVariables);
            }
            if ((this.onEndGetSPanVariablesDelegate == null)) {
                this.onEndGetSPanVariablesDelegate = new System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.EndOperationDelegate(this.OnEndGetSPanVariables);
            }
            if ((this.onGetSPanVariablesCompletedDelegate == null)) {
                this.onGetSPanVariablesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSPanVariablesCompleted);
            }
            base.InvokeAsync(this.onBeginGetSPanVariablesDelegate, new object[] {
                        UserName,
                        Password,
                        DataString,
                        ExchangeCode,
                        ScripCOde,
                        Tranate}, this.onEndGetSPanVariablesDelegate, this.onGetSPanVariablesCompletedDelegate, userState);
        }
        
        /// <summary>
        ///     オペレーション SLMarginReCalculate の階層化されたプロキシを呼び出します。
        /// </summary>
        public Model.clsZipFile SLMarginReCalculate(string p_UserId, string p_UserPass, string p_DataString, System.DateTime p_TransactionDate, string p_Query, string p_ClientCode, string p_CalledType, string p_Exchange, string p_BranchCode, string ComputerName, string p_Called, bool IsReCall, bool ConsideredComQty) {
            return base.Channel.SLMarginReCalculate(p_UserId, p_UserPass, p_DataString, p_TransactionDate, p_Query, p_ClientCode, p_CalledType, p_Exchange, p_BranchCode, ComputerName, p_Called, IsReCall, ConsideredComQty);
        }
        
        /// <summary>
        ///     オペレーション SLMarginReCalculate の非同期アクセスを開始するためのメソッドです。
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSLMarginReCalculate(string p_UserId, string p_UserPass, string p_DataString, System.DateTime p_TransactionDate, string p_Query, string p_ClientCode, string p_CalledType, string p_Exchange, string p_BranchCode, string ComputerName, string p_Called, bool IsReCall, bool ConsideredComQty, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSLMarginReCalculate(p_UserId, p_UserPass, p_DataString, p_TransactionDate, p_Query, p_ClientCode, p_CalledType, p_Exchange, p_BranchCode, ComputerName, p_Called, IsReCall, ConsideredComQty, callback, asyncState);
        }
        
        /// <summary>
        ///     オペレーション SLMarginReCalculate の非同期プロキシを完了するメソッドです。
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndSLMarginReCalculate(System.IAsyncResult result) {
            return base.Channel.EndSLMarginReCalculate(result);
        }
        
        private System.IAsyncResult OnBeginSLMarginReCalculate(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string p_UserId = ((string)(inValues[0]));
            string p_UserPass = ((string)(inValues[1]));
            string p_DataString = ((string)(inValues[2]));
            System.DateTime p_TransactionDate = ((System.DateTime)(inValues[3]));
            string p_Query = ((string)(inValues[4]));
            string p_ClientCode = ((string)(inValues[5]));
            string p_CalledType = ((string)(inValues[6]));
            string p_Exchange = ((string)(inValues[7]));
            string p_BranchCode = ((string)(inValues[8]));
            string ComputerName = ((string)(inValues[9]));
            string p_Called = ((string)(inValues[10]));
            bool IsReCall = ((bool)(inValues[11]));
            bool ConsideredComQty = ((bool)(inValues[12]));
            return this.BeginSLMarginReCalculate(p_UserId, p_UserPass, p_DataString, p_TransactionDate, p_Query, p_ClientCode, p_CalledType, p_Exchange, p_BranchCode, ComputerName, p_Called, IsReCall, ConsideredComQty, callback, asyncState);
        }
        
        private object[] OnEndSLMarginReCalculate(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndSLMarginReCalculate(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSLMarginReCalculateCompleted(object state) {
            if ((this.SLMarginReCalculateCompleted != null)) {
                System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.SLMarginReCalculateCompleted(this, new FenraTo.LiveMarginReportProxy.SLMarginReCalculateCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        ///     オペレーション SLMarginReCalculate の非同期操作を呼び出します。
        /// </summary>
        public void SLMarginReCalculateAsync(string p_UserId, string p_UserPass, string p_DataString, System.DateTime p_TransactionDate, string p_Query, string p_ClientCode, string p_CalledType, string p_Exchange, string p_BranchCode, string ComputerName, string p_Called, bool IsReCall, bool ConsideredComQty) {
            this.SLMarginReCalculateAsync(p_UserId, p_UserPass, p_DataString, p_TransactionDate, p_Query, p_ClientCode, p_CalledType, p_Exchange, p_BranchCode, ComputerName, p_Called, IsReCall, ConsideredComQty, null);
        }
        
        /// <summary>
        ///     オペレーション SLMarginReCalculate の非同期操作を呼び出します。
        /// </summary>
        public void SLMarginReCalculateAsync(string p_UserId, string p_UserPass, string p_DataString, System.DateTime p_TransactionDate, string p_Query, string p_ClientCode, string p_CalledType, string p_Exchange, string p_BranchCode, string ComputerName, string p_Called, bool IsReCall, bool ConsideredComQty, object userState) {
            if ((this.onBeginSLMarginReCalculateDelegate == null)) {
                this.onBeginSLMarginReCalculateDelegate = new System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.BeginOperationDelegate(this.OnBeginSLMarginReCalculate);
            }
            if ((this.onEndSLMarginReCalculateDelegate == null)) {
                this.onEndSLMarginReCalculateDelegate = new System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.EndOperationDelegate(this.OnEndSLMarginReCalculate);
            }
            if ((this.onSLMarginReCalculateCompletedDelegate == null)) {
                this.onSLMarginReCalculateCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSLMarginReCalculateCompleted);
            }
            base.InvokeAsync(this.onBeginSLMarginReCalculateDelegate, new object[] {
                        p_UserId,
                        p_UserPass,
                        p_DataString,
                        p_TransactionDate,
                        p_Query,
                        p_ClientCode,
                        p_CalledType,
                        p_Exchange,
                        p_BranchCode,
                        ComputerName,
                        p_Called,
                        IsReCall,
                        ConsideredComQty}, this.onEndSLMarginReCalculateDelegate, this.onSLMarginReCalculateCompletedDelegate, userState);
        }
        
        /// <summary>
        ///     オペレーション getClientSnapShot の階層化されたプロキシを呼び出します。
        /// </summary>
        public Model.clsZipFile getClientSnapShot(string UserID, string Password, string DataString, string ClientCode, System.DateTime TransactionDate, string BranchCode, string ComputerName, string Called, bool IncludeSpan, bool useFoQuery) {
            return base.Channel.getClientSnapShot(UserID, Password, DataString, ClientCode, TransactionDate, BranchCode, ComputerName, Called, IncludeSpan, useFoQuery);
        }
        
        /// <summary>
        ///     オペレーション getClientSnapShot の非同期アクセスを開始するためのメソッドです。
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetClientSnapShot(string UserID, string Password, string DataString, string ClientCode, System.DateTime TransactionDate, string BranchCode, string ComputerName, string Called, bool IncludeSpan, bool useFoQuery, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetClientSnapShot(UserID, Password, DataString, ClientCode, TransactionDate, BranchCode, ComputerName, Called, IncludeSpan, useFoQuery, callback, asyncState);
        }
        
        /// <summary>
        ///     オペレーション getClientSnapShot の非同期プロキシを完了するメソッドです。
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetClientSnapShot(System.IAsyncResult result) {
            return base.Channel.EndgetClientSnapShot(result);
        }
        
        private System.IAsyncResult OnBegingetClientSnapShot(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string UserID = ((string)(inValues[0]));
            string Password = ((string)(inValues[1]));
            string DataString = ((string)(inValues[2]));
            string ClientCode = ((string)(inValues[3]));
            System.DateTime TransactionDate = ((System.DateTime)(inValues[4]));
            string BranchCode = ((string)(inValues[5]));
            string ComputerName = ((string)(inValues[6]));
            string Called = ((string)(inValues[7]));
            bool IncludeSpan = ((bool)(inValues[8]));
            bool useFoQuery = ((bool)(inValues[9]));
            return this.BegingetClientSnapShot(UserID, Password, DataString, ClientCode, TransactionDate, BranchCode, ComputerName, Called, IncludeSpan, useFoQuery, callback, asyncState);
        }
        
        private object[] OnEndgetClientSnapShot(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetClientSnapShot(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetClientSnapShotCompleted(object state) {
            if ((this.getClientSnapShotCompleted != null)) {
                System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.getClientSnapShotCompleted(this, new FenraTo.LiveMarginReportProxy.getClientSnapShotCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        ///     オペレーション getClientSnapShot の非同期操作を呼び出します。
        /// </summary>
        public void getClientSnapShotAsync(string UserID, string Password, string DataString, string ClientCode, System.DateTime TransactionDate, string BranchCode, string ComputerName, string Called, bool IncludeSpan, bool useFoQuery) {
            this.getClientSnapShotAsync(UserID, Password, DataString, ClientCode, TransactionDate, BranchCode, ComputerName, Called, IncludeSpan, useFoQuery, null);
        }
        
        /// <summary>
        ///     オペレーション getClientSnapShot の非同期操作を呼び出します。
        /// </summary>
        public void getClientSnapShotAsync(string UserID, string Password, string DataString, string ClientCode, System.DateTime TransactionDate, string BranchCode, string ComputerName, string Called, bool IncludeSpan, bool useFoQuery, object userState) {
            if ((this.onBegingetClientSnapShotDelegate == null)) {
                this.onBegingetClientSnapShotDelegate = new System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.BeginOperationDelegate(this.OnBegingetClientSnapShot);
            }
            if ((this.onEndgetClientSnapShotDelegate == null)) {
                this.onEndgetClientSnapShotDelegate = new System.ServiceModel.ClientBase<FenraTo.LiveMarginReportProxy.LiveMarginReportService>.EndOperationDelegate(this.OnEndgetClientSnapShot);
            }
            if ((this.ongetClientSnapShotCompletedDelegate == null)) {
                this.ongetClientSnapShotCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetClientSnapShotCompleted);
            }
            base.InvokeAsync(this.onBegingetClientSnapShotDelegate, new object[] {
                        UserID,
                        Password,
                        DataString,
                        ClientCode,
                        TransactionDate,
                        BranchCode,
                        ComputerName,
                        Called,
                        IncludeSpan,
                        useFoQuery}, this.onEndgetClientSnapShotDelegate, this.ongetClientSnapShotCompletedDelegate, userState);
        }
    }
}
