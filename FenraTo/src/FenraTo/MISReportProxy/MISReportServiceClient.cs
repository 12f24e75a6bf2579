// Written for the build in the generated style of the proxy files beside it: the client of MISReportService (no file held it), written from the service interface and its callers.
namespace FenraTo.MISReportProxy {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class MISReportServiceClient : System.ServiceModel.ClientBase<FenraTo.MISReportProxy.MISReportService>, FenraTo.MISReportProxy.MISReportService {
        
        private System.ServiceModel.ClientBase<FenraTo.MISReportProxy.MISReportService>.BeginOperationDelegate onBeginSpanIntCalFillDetailsDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MISReportProxy.MISReportService>.EndOperationDelegate onEndSpanIntCalFillDetailsDelegate;
        
        private System.Threading.SendOrPostCallback onSpanIntCalFillDetailsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MISReportProxy.MISReportService>.BeginOperationDelegate onBeginArbitrageinterestDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MISReportProxy.MISReportService>.EndOperationDelegate onEndArbitrageinterestDelegate;
        
        private System.Threading.SendOrPostCallback onArbitrageinterestCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MISReportProxy.MISReportService>.BeginOperationDelegate onBeginGetLayoutGridDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MISReportProxy.MISReportService>.EndOperationDelegate onEndGetLayoutGridDelegate;
        
        private System.Threading.SendOrPostCallback onGetLayoutGridCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MISReportProxy.MISReportService>.BeginOperationDelegate onBeginSaveLayoutGridDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MISReportProxy.MISReportService>.EndOperationDelegate onEndSaveLayoutGridDelegate;
        
        private System.Threading.SendOrPostCallback onSaveLayoutGridCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MISReportProxy.MISReportService>.BeginOperationDelegate onBeginDeleteLayoutGridDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MISReportProxy.MISReportService>.EndOperationDelegate onEndDeleteLayoutGridDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteLayoutGridCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MISReportProxy.MISReportService>.BeginOperationDelegate onBeginGetLayoutStreamGridDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MISReportProxy.MISReportService>.EndOperationDelegate onEndGetLayoutStreamGridDelegate;
        
        private System.Threading.SendOrPostCallback onGetLayoutStreamGridCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MISReportProxy.MISReportService>.BeginOperationDelegate onBeginGetTurnoverDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MISReportProxy.MISReportService>.EndOperationDelegate onEndGetTurnoverDelegate;
        
        private System.Threading.SendOrPostCallback onGetTurnoverCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MISReportProxy.MISReportService>.BeginOperationDelegate onBegingetCrossMonthDetailsDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.MISReportProxy.MISReportService>.EndOperationDelegate onEndgetCrossMonthDetailsDelegate;
        
        private System.Threading.SendOrPostCallback ongetCrossMonthDetailsCompletedDelegate;
        
        public MISReportServiceClient() {
        }
        
        public MISReportServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public MISReportServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MISReportServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MISReportServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public event System.EventHandler<SpanIntCalFillDetailsCompletedEventArgs> SpanIntCalFillDetailsCompleted;
        
        public event System.EventHandler<ArbitrageinterestCompletedEventArgs> ArbitrageinterestCompleted;
        
        public event System.EventHandler<GetLayoutGridCompletedEventArgs> GetLayoutGridCompleted;
        
        public event System.EventHandler<SaveLayoutGridCompletedEventArgs> SaveLayoutGridCompleted;
        
        public event System.EventHandler<DeleteLayoutGridCompletedEventArgs> DeleteLayoutGridCompleted;
        
        public event System.EventHandler<GetLayoutStreamGridCompletedEventArgs> GetLayoutStreamGridCompleted;
        
        public event System.EventHandler<GetTurnoverCompletedEventArgs> GetTurnoverCompleted;
        
        public event System.EventHandler<getCrossMonthDetailsCompletedEventArgs> getCrossMonthDetailsCompleted;
        
        public Model.clsZipFile SpanIntCalFillDetails() {
            return base.Channel.SpanIntCalFillDetails();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSpanIntCalFillDetails(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSpanIntCalFillDetails(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndSpanIntCalFillDetails(System.IAsyncResult result) {
            return base.Channel.EndSpanIntCalFillDetails(result);
        }
        
        private System.IAsyncResult OnBeginSpanIntCalFillDetails(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginSpanIntCalFillDetails(callback, asyncState);
        }
        
        private object[] OnEndSpanIntCalFillDetails(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndSpanIntCalFillDetails(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSpanIntCalFillDetailsCompleted(object state) {
            if ((this.SpanIntCalFillDetailsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SpanIntCalFillDetailsCompleted(this, new SpanIntCalFillDetailsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SpanIntCalFillDetailsAsync() {
            this.SpanIntCalFillDetailsAsync(null);
        }
        
        public void SpanIntCalFillDetailsAsync(object userState) {
            if ((this.onBeginSpanIntCalFillDetailsDelegate == null)) {
                this.onBeginSpanIntCalFillDetailsDelegate = new BeginOperationDelegate(this.OnBeginSpanIntCalFillDetails);
            }
            if ((this.onEndSpanIntCalFillDetailsDelegate == null)) {
                this.onEndSpanIntCalFillDetailsDelegate = new EndOperationDelegate(this.OnEndSpanIntCalFillDetails);
            }
            if ((this.onSpanIntCalFillDetailsCompletedDelegate == null)) {
                this.onSpanIntCalFillDetailsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSpanIntCalFillDetailsCompleted);
            }
            base.InvokeAsync(this.onBeginSpanIntCalFillDetailsDelegate, null, this.onEndSpanIntCalFillDetailsDelegate, this.onSpanIntCalFillDetailsCompletedDelegate, userState);
        }
        
        public Model.clsZipFile Arbitrageinterest(int tnCreditInterest, System.DateTime tdIntstartdate, System.DateTime tdIntenddate, int tnExcludefo, int tnSetoff, string tcExchangecode, int tnIncludemargin, string tcFirmFilter, string tcClientfilter) {
            return base.Channel.Arbitrageinterest(tnCreditInterest, tdIntstartdate, tdIntenddate, tnExcludefo, tnSetoff, tcExchangecode, tnIncludemargin, tcFirmFilter, tcClientfilter);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginArbitrageinterest(int tnCreditInterest, System.DateTime tdIntstartdate, System.DateTime tdIntenddate, int tnExcludefo, int tnSetoff, string tcExchangecode, int tnIncludemargin, string tcFirmFilter, string tcClientfilter, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginArbitrageinterest(tnCreditInterest, tdIntstartdate, tdIntenddate, tnExcludefo, tnSetoff, tcExchangecode, tnIncludemargin, tcFirmFilter, tcClientfilter, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndArbitrageinterest(System.IAsyncResult result) {
            return base.Channel.EndArbitrageinterest(result);
        }
        
        private System.IAsyncResult OnBeginArbitrageinterest(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int tnCreditInterest = ((int)(inValues[0]));
            System.DateTime tdIntstartdate = ((System.DateTime)(inValues[1]));
            System.DateTime tdIntenddate = ((System.DateTime)(inValues[2]));
            int tnExcludefo = ((int)(inValues[3]));
            int tnSetoff = ((int)(inValues[4]));
            string tcExchangecode = ((string)(inValues[5]));
            int tnIncludemargin = ((int)(inValues[6]));
            string tcFirmFilter = ((string)(inValues[7]));
            string tcClientfilter = ((string)(inValues[8]));
            return this.BeginArbitrageinterest(tnCreditInterest, tdIntstartdate, tdIntenddate, tnExcludefo, tnSetoff, tcExchangecode, tnIncludemargin, tcFirmFilter, tcClientfilter, callback, asyncState);
        }
        
        private object[] OnEndArbitrageinterest(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndArbitrageinterest(result);
            return new object[] {
                    retVal};
        }
        
        private void OnArbitrageinterestCompleted(object state) {
            if ((this.ArbitrageinterestCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ArbitrageinterestCompleted(this, new ArbitrageinterestCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ArbitrageinterestAsync(int tnCreditInterest, System.DateTime tdIntstartdate, System.DateTime tdIntenddate, int tnExcludefo, int tnSetoff, string tcExchangecode, int tnIncludemargin, string tcFirmFilter, string tcClientfilter) {
            this.ArbitrageinterestAsync(tnCreditInterest, tdIntstartdate, tdIntenddate, tnExcludefo, tnSetoff, tcExchangecode, tnIncludemargin, tcFirmFilter, tcClientfilter, null);
        }
        
        public void ArbitrageinterestAsync(int tnCreditInterest, System.DateTime tdIntstartdate, System.DateTime tdIntenddate, int tnExcludefo, int tnSetoff, string tcExchangecode, int tnIncludemargin, string tcFirmFilter, string tcClientfilter, object userState) {
            if ((this.onBeginArbitrageinterestDelegate == null)) {
                this.onBeginArbitrageinterestDelegate = new BeginOperationDelegate(this.OnBeginArbitrageinterest);
            }
            if ((this.onEndArbitrageinterestDelegate == null)) {
                this.onEndArbitrageinterestDelegate = new EndOperationDelegate(this.OnEndArbitrageinterest);
            }
            if ((this.onArbitrageinterestCompletedDelegate == null)) {
                this.onArbitrageinterestCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnArbitrageinterestCompleted);
            }
            base.InvokeAsync(this.onBeginArbitrageinterestDelegate, new object[] {
                        tnCreditInterest,
                        tdIntstartdate,
                        tdIntenddate,
                        tnExcludefo,
                        tnSetoff,
                        tcExchangecode,
                        tnIncludemargin,
                        tcFirmFilter,
                        tcClientfilter}, this.onEndArbitrageinterestDelegate, this.onArbitrageinterestCompletedDelegate, userState);
        }
        
        public Model.clsZipFile GetLayoutGrid(string reportCode, string reportName) {
            return base.Channel.GetLayoutGrid(reportCode, reportName);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetLayoutGrid(string reportCode, string reportName, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetLayoutGrid(reportCode, reportName, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndGetLayoutGrid(System.IAsyncResult result) {
            return base.Channel.EndGetLayoutGrid(result);
        }
        
        private System.IAsyncResult OnBeginGetLayoutGrid(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string reportCode = ((string)(inValues[0]));
            string reportName = ((string)(inValues[1]));
            return this.BeginGetLayoutGrid(reportCode, reportName, callback, asyncState);
        }
        
        private object[] OnEndGetLayoutGrid(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndGetLayoutGrid(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetLayoutGridCompleted(object state) {
            if ((this.GetLayoutGridCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetLayoutGridCompleted(this, new GetLayoutGridCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetLayoutGridAsync(string reportCode, string reportName) {
            this.GetLayoutGridAsync(reportCode, reportName, null);
        }
        
        public void GetLayoutGridAsync(string reportCode, string reportName, object userState) {
            if ((this.onBeginGetLayoutGridDelegate == null)) {
                this.onBeginGetLayoutGridDelegate = new BeginOperationDelegate(this.OnBeginGetLayoutGrid);
            }
            if ((this.onEndGetLayoutGridDelegate == null)) {
                this.onEndGetLayoutGridDelegate = new EndOperationDelegate(this.OnEndGetLayoutGrid);
            }
            if ((this.onGetLayoutGridCompletedDelegate == null)) {
                this.onGetLayoutGridCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetLayoutGridCompleted);
            }
            base.InvokeAsync(this.onBeginGetLayoutGridDelegate, new object[] {
                        reportCode,
                        reportName}, this.onEndGetLayoutGridDelegate, this.onGetLayoutGridCompletedDelegate, userState);
        }
        
        public string SaveLayoutGrid(string fileName, Model.LayoutSC mParam) {
            return base.Channel.SaveLayoutGrid(fileName, mParam);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSaveLayoutGrid(string fileName, Model.LayoutSC mParam, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveLayoutGrid(fileName, mParam, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndSaveLayoutGrid(System.IAsyncResult result) {
            return base.Channel.EndSaveLayoutGrid(result);
        }
        
        private System.IAsyncResult OnBeginSaveLayoutGrid(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string fileName = ((string)(inValues[0]));
            Model.LayoutSC mParam = ((Model.LayoutSC)(inValues[1]));
            return this.BeginSaveLayoutGrid(fileName, mParam, callback, asyncState);
        }
        
        private object[] OnEndSaveLayoutGrid(System.IAsyncResult result) {
            string retVal = this.EndSaveLayoutGrid(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSaveLayoutGridCompleted(object state) {
            if ((this.SaveLayoutGridCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SaveLayoutGridCompleted(this, new SaveLayoutGridCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SaveLayoutGridAsync(string fileName, Model.LayoutSC mParam) {
            this.SaveLayoutGridAsync(fileName, mParam, null);
        }
        
        public void SaveLayoutGridAsync(string fileName, Model.LayoutSC mParam, object userState) {
            if ((this.onBeginSaveLayoutGridDelegate == null)) {
                this.onBeginSaveLayoutGridDelegate = new BeginOperationDelegate(this.OnBeginSaveLayoutGrid);
            }
            if ((this.onEndSaveLayoutGridDelegate == null)) {
                this.onEndSaveLayoutGridDelegate = new EndOperationDelegate(this.OnEndSaveLayoutGrid);
            }
            if ((this.onSaveLayoutGridCompletedDelegate == null)) {
                this.onSaveLayoutGridCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveLayoutGridCompleted);
            }
            base.InvokeAsync(this.onBeginSaveLayoutGridDelegate, new object[] {
                        fileName,
                        mParam}, this.onEndSaveLayoutGridDelegate, this.onSaveLayoutGridCompletedDelegate, userState);
        }
        
        public string DeleteLayoutGrid(string fileName) {
            return base.Channel.DeleteLayoutGrid(fileName);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDeleteLayoutGrid(string fileName, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteLayoutGrid(fileName, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndDeleteLayoutGrid(System.IAsyncResult result) {
            return base.Channel.EndDeleteLayoutGrid(result);
        }
        
        private System.IAsyncResult OnBeginDeleteLayoutGrid(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string fileName = ((string)(inValues[0]));
            return this.BeginDeleteLayoutGrid(fileName, callback, asyncState);
        }
        
        private object[] OnEndDeleteLayoutGrid(System.IAsyncResult result) {
            string retVal = this.EndDeleteLayoutGrid(result);
            return new object[] {
                    retVal};
        }
        
        private void OnDeleteLayoutGridCompleted(object state) {
            if ((this.DeleteLayoutGridCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.DeleteLayoutGridCompleted(this, new DeleteLayoutGridCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DeleteLayoutGridAsync(string fileName) {
            this.DeleteLayoutGridAsync(fileName, null);
        }
        
        public void DeleteLayoutGridAsync(string fileName, object userState) {
            if ((this.onBeginDeleteLayoutGridDelegate == null)) {
                this.onBeginDeleteLayoutGridDelegate = new BeginOperationDelegate(this.OnBeginDeleteLayoutGrid);
            }
            if ((this.onEndDeleteLayoutGridDelegate == null)) {
                this.onEndDeleteLayoutGridDelegate = new EndOperationDelegate(this.OnEndDeleteLayoutGrid);
            }
            if ((this.onDeleteLayoutGridCompletedDelegate == null)) {
                this.onDeleteLayoutGridCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteLayoutGridCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteLayoutGridDelegate, new object[] {
                        fileName}, this.onEndDeleteLayoutGridDelegate, this.onDeleteLayoutGridCompletedDelegate, userState);
        }
        
        public byte[] GetLayoutStreamGrid(string reportCode, string reportName) {
            return base.Channel.GetLayoutStreamGrid(reportCode, reportName);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetLayoutStreamGrid(string reportCode, string reportName, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetLayoutStreamGrid(reportCode, reportName, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public byte[] EndGetLayoutStreamGrid(System.IAsyncResult result) {
            return base.Channel.EndGetLayoutStreamGrid(result);
        }
        
        private System.IAsyncResult OnBeginGetLayoutStreamGrid(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string reportCode = ((string)(inValues[0]));
            string reportName = ((string)(inValues[1]));
            return this.BeginGetLayoutStreamGrid(reportCode, reportName, callback, asyncState);
        }
        
        private object[] OnEndGetLayoutStreamGrid(System.IAsyncResult result) {
            byte[] retVal = this.EndGetLayoutStreamGrid(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetLayoutStreamGridCompleted(object state) {
            if ((this.GetLayoutStreamGridCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetLayoutStreamGridCompleted(this, new GetLayoutStreamGridCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetLayoutStreamGridAsync(string reportCode, string reportName) {
            this.GetLayoutStreamGridAsync(reportCode, reportName, null);
        }
        
        public void GetLayoutStreamGridAsync(string reportCode, string reportName, object userState) {
            if ((this.onBeginGetLayoutStreamGridDelegate == null)) {
                this.onBeginGetLayoutStreamGridDelegate = new BeginOperationDelegate(this.OnBeginGetLayoutStreamGrid);
            }
            if ((this.onEndGetLayoutStreamGridDelegate == null)) {
                this.onEndGetLayoutStreamGridDelegate = new EndOperationDelegate(this.OnEndGetLayoutStreamGrid);
            }
            if ((this.onGetLayoutStreamGridCompletedDelegate == null)) {
                this.onGetLayoutStreamGridCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetLayoutStreamGridCompleted);
            }
            base.InvokeAsync(this.onBeginGetLayoutStreamGridDelegate, new object[] {
                        reportCode,
                        reportName}, this.onEndGetLayoutStreamGridDelegate, this.onGetLayoutStreamGridCompletedDelegate, userState);
        }
        
        public Model.clsZipFile GetTurnover(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, int tnSebiturnover, int tnAdjustrefund, string tcFirmFilter, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, int tnEntirebranch, string tcBranchFilter, string tcDbfalias, string tcTransactiontype, string OptType, string tcSorting, int tnEntireProduct, string tcProductFilter, int tnInclstkprice) {
            return base.Channel.GetTurnover(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcMainstring, tcSubstring, tnIgnoreexchange, tnSebiturnover, tnAdjustrefund, tcFirmFilter, tnEntireZone, tcZonefilter, tnEntireregion, tcRegionfilter, tnEntirebranch, tcBranchFilter, tcDbfalias, tcTransactiontype, OptType, tcSorting, tnEntireProduct, tcProductFilter, tnInclstkprice);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetTurnover(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, int tnSebiturnover, int tnAdjustrefund, string tcFirmFilter, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, int tnEntirebranch, string tcBranchFilter, string tcDbfalias, string tcTransactiontype, string OptType, string tcSorting, int tnEntireProduct, string tcProductFilter, int tnInclstkprice, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetTurnover(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcMainstring, tcSubstring, tnIgnoreexchange, tnSebiturnover, tnAdjustrefund, tcFirmFilter, tnEntireZone, tcZonefilter, tnEntireregion, tcRegionfilter, tnEntirebranch, tcBranchFilter, tcDbfalias, tcTransactiontype, OptType, tcSorting, tnEntireProduct, tcProductFilter, tnInclstkprice, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndGetTurnover(System.IAsyncResult result) {
            return base.Channel.EndGetTurnover(result);
        }
        
        private System.IAsyncResult OnBeginGetTurnover(object[] inValues, System.AsyncCallback callback, object asyncState) {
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
            string tcMainstring = ((string)(inValues[12]));
            string tcSubstring = ((string)(inValues[13]));
            int tnIgnoreexchange = ((int)(inValues[14]));
            int tnSebiturnover = ((int)(inValues[15]));
            int tnAdjustrefund = ((int)(inValues[16]));
            string tcFirmFilter = ((string)(inValues[17]));
            int tnEntireZone = ((int)(inValues[18]));
            string tcZonefilter = ((string)(inValues[19]));
            int tnEntireregion = ((int)(inValues[20]));
            string tcRegionfilter = ((string)(inValues[21]));
            int tnEntirebranch = ((int)(inValues[22]));
            string tcBranchFilter = ((string)(inValues[23]));
            string tcDbfalias = ((string)(inValues[24]));
            string tcTransactiontype = ((string)(inValues[25]));
            string OptType = ((string)(inValues[26]));
            string tcSorting = ((string)(inValues[27]));
            int tnEntireProduct = ((int)(inValues[28]));
            string tcProductFilter = ((string)(inValues[29]));
            int tnInclstkprice = ((int)(inValues[30]));
            return this.BeginGetTurnover(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcMainstring, tcSubstring, tnIgnoreexchange, tnSebiturnover, tnAdjustrefund, tcFirmFilter, tnEntireZone, tcZonefilter, tnEntireregion, tcRegionfilter, tnEntirebranch, tcBranchFilter, tcDbfalias, tcTransactiontype, OptType, tcSorting, tnEntireProduct, tcProductFilter, tnInclstkprice, callback, asyncState);
        }
        
        private object[] OnEndGetTurnover(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndGetTurnover(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetTurnoverCompleted(object state) {
            if ((this.GetTurnoverCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetTurnoverCompleted(this, new GetTurnoverCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetTurnoverAsync(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, int tnSebiturnover, int tnAdjustrefund, string tcFirmFilter, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, int tnEntirebranch, string tcBranchFilter, string tcDbfalias, string tcTransactiontype, string OptType, string tcSorting, int tnEntireProduct, string tcProductFilter, int tnInclstkprice) {
            this.GetTurnoverAsync(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcMainstring, tcSubstring, tnIgnoreexchange, tnSebiturnover, tnAdjustrefund, tcFirmFilter, tnEntireZone, tcZonefilter, tnEntireregion, tcRegionfilter, tnEntirebranch, tcBranchFilter, tcDbfalias, tcTransactiontype, OptType, tcSorting, tnEntireProduct, tcProductFilter, tnInclstkprice, null);
        }
        
        public void GetTurnoverAsync(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, int tnSebiturnover, int tnAdjustrefund, string tcFirmFilter, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, int tnEntirebranch, string tcBranchFilter, string tcDbfalias, string tcTransactiontype, string OptType, string tcSorting, int tnEntireProduct, string tcProductFilter, int tnInclstkprice, object userState) {
            if ((this.onBeginGetTurnoverDelegate == null)) {
                this.onBeginGetTurnoverDelegate = new BeginOperationDelegate(this.OnBeginGetTurnover);
            }
            if ((this.onEndGetTurnoverDelegate == null)) {
                this.onEndGetTurnoverDelegate = new EndOperationDelegate(this.OnEndGetTurnover);
            }
            if ((this.onGetTurnoverCompletedDelegate == null)) {
                this.onGetTurnoverCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetTurnoverCompleted);
            }
            base.InvokeAsync(this.onBeginGetTurnoverDelegate, new object[] {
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
                        tcMainstring,
                        tcSubstring,
                        tnIgnoreexchange,
                        tnSebiturnover,
                        tnAdjustrefund,
                        tcFirmFilter,
                        tnEntireZone,
                        tcZonefilter,
                        tnEntireregion,
                        tcRegionfilter,
                        tnEntirebranch,
                        tcBranchFilter,
                        tcDbfalias,
                        tcTransactiontype,
                        OptType,
                        tcSorting,
                        tnEntireProduct,
                        tcProductFilter,
                        tnInclstkprice}, this.onEndGetTurnoverDelegate, this.onGetTurnoverCompletedDelegate, userState);
        }
        
        public Model.clsZipFile getTurnOverDosFile(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, int tnSebiturnover, int tnAdjustrefund, string p_XmlFileName, string ctxtFileName, int tnCopies, int lnOption, string gcCompanyName, bool gcSetupDate, bool gcSetupTime, string tcFirmFilter, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, int tnEntirebranch, string tcBranchFilter, string OptType, string tnReportOutput, string lcStrikeOption, int tnEntireProduct, string tcProductFilter, int tnInclstkprice) {
            return base.Channel.getTurnOverDosFile(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcMainstring, tcSubstring, tnIgnoreexchange, tnSebiturnover, tnAdjustrefund, p_XmlFileName, ctxtFileName, tnCopies, lnOption, gcCompanyName, gcSetupDate, gcSetupTime, tcFirmFilter, tnEntireZone, tcZonefilter, tnEntireregion, tcRegionfilter, tnEntirebranch, tcBranchFilter, OptType, tnReportOutput, lcStrikeOption, tnEntireProduct, tcProductFilter, tnInclstkprice);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetTurnOverDosFile(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, int tnSebiturnover, int tnAdjustrefund, string p_XmlFileName, string ctxtFileName, int tnCopies, int lnOption, string gcCompanyName, bool gcSetupDate, bool gcSetupTime, string tcFirmFilter, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, int tnEntirebranch, string tcBranchFilter, string OptType, string tnReportOutput, string lcStrikeOption, int tnEntireProduct, string tcProductFilter, int tnInclstkprice, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetTurnOverDosFile(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcMainstring, tcSubstring, tnIgnoreexchange, tnSebiturnover, tnAdjustrefund, p_XmlFileName, ctxtFileName, tnCopies, lnOption, gcCompanyName, gcSetupDate, gcSetupTime, tcFirmFilter, tnEntireZone, tcZonefilter, tnEntireregion, tcRegionfilter, tnEntirebranch, tcBranchFilter, OptType, tnReportOutput, lcStrikeOption, tnEntireProduct, tcProductFilter, tnInclstkprice, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetTurnOverDosFile(System.IAsyncResult result) {
            return base.Channel.EndgetTurnOverDosFile(result);
        }
        
        public Model.clsZipFile getCrossMonthDetails(string _OptionType) {
            return base.Channel.getCrossMonthDetails(_OptionType);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetCrossMonthDetails(string _OptionType, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetCrossMonthDetails(_OptionType, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetCrossMonthDetails(System.IAsyncResult result) {
            return base.Channel.EndgetCrossMonthDetails(result);
        }
        
        private System.IAsyncResult OnBegingetCrossMonthDetails(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string _OptionType = ((string)(inValues[0]));
            return this.BegingetCrossMonthDetails(_OptionType, callback, asyncState);
        }
        
        private object[] OnEndgetCrossMonthDetails(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetCrossMonthDetails(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetCrossMonthDetailsCompleted(object state) {
            if ((this.getCrossMonthDetailsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.getCrossMonthDetailsCompleted(this, new getCrossMonthDetailsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getCrossMonthDetailsAsync(string _OptionType) {
            this.getCrossMonthDetailsAsync(_OptionType, null);
        }
        
        public void getCrossMonthDetailsAsync(string _OptionType, object userState) {
            if ((this.onBegingetCrossMonthDetailsDelegate == null)) {
                this.onBegingetCrossMonthDetailsDelegate = new BeginOperationDelegate(this.OnBegingetCrossMonthDetails);
            }
            if ((this.onEndgetCrossMonthDetailsDelegate == null)) {
                this.onEndgetCrossMonthDetailsDelegate = new EndOperationDelegate(this.OnEndgetCrossMonthDetails);
            }
            if ((this.ongetCrossMonthDetailsCompletedDelegate == null)) {
                this.ongetCrossMonthDetailsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetCrossMonthDetailsCompleted);
            }
            base.InvokeAsync(this.onBegingetCrossMonthDetailsDelegate, new object[] {
                        _OptionType}, this.onEndgetCrossMonthDetailsDelegate, this.ongetCrossMonthDetailsCompletedDelegate, userState);
        }
    }
}
