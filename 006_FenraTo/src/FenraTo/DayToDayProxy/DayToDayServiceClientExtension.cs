using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Model;
namespace FenraTo.DayToDayProxy {
    public partial class DayToDayServiceClient : System.ServiceModel.ClientBase<DayToDayService>, DayToDayService {
        
         /// <summary>
         /// Convenience overload that passes a null userState. With several dispatches in flight,
         /// the completion handler cannot tell them apart by UserState.
         /// </summary>
         public void LDDispatchAsync(string SaveFileName) {
            LDDispatchAsync(SaveFileName, null);
        }
        
        /// <summary>
        /// Every *Async method in this class follows the same event-based pattern. It builds three
        /// delegates once, caches them in fields and reuses them on later calls. InvokeAsync then
        /// calls the begin delegate on the calling thread and the end delegate when the reply
        /// arrives. The completion callback is posted to the synchronization context captured at
        /// this call. When the call starts on the WPF UI thread, the completed event is raised back
        /// on that thread, so handlers can update controls directly.
        /// </summary>
        public void LDDispatchAsync(string SaveFileName, object userState) {
            // This null check is not locked. Two threads racing here may each build a delegate,
            // but both wrap the same method and either one works.
            if ((this.onBeginLDDispatchDelegate == null)) {
                this.onBeginLDDispatchDelegate = new System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate(this.OnBeginLDDispatch);
            }
            if ((this.onEndLDDispatchDelegate == null)) {
                this.onEndLDDispatchDelegate = new System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate(this.OnEndLDDispatch);
            }
            if ((this.onLDDispatchCompletedDelegate == null)) {
                this.onLDDispatchCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLDDispatchCompleted);
            }
            // SaveFileName is the only in-value, so the begin handler reads it from index 0 of
            // this array.
            base.InvokeAsync(this.onBeginLDDispatchDelegate, new object[] {
                        SaveFileName}, this.onEndLDDispatchDelegate, this.onLDDispatchCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call: the calling thread waits for the full round trip. On the UI thread the
        /// window stops responding until the reply arrives or the binding's timeout elapses.
        /// Service faults and communication errors are thrown from here. Once the channel is
        /// faulted, every later call on this client instance fails, and a new client is needed.
        /// </summary>
        public bool RelationSelfActiveCheck(out string selfORspounse, out string ClientCode, string tcEmailMobilValue, int tnCommonclientNumber, string tcOption, int MobileEmailRelation) {
           return base.Channel.RelationSelfActiveCheck(out selfORspounse, out ClientCode, tcEmailMobilValue, tnCommonclientNumber, tcOption, MobileEmailRelation);
        }
        
        /// <summary>
        /// This Begin/End pair is hidden from IntelliSense by EditorBrowsableState.Advanced. It is
        /// the asynchronous-pattern form that the event-based wrapper below is built on. Only the
        /// in-parameters go to Begin; the two out-parameters come back from End.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRelationSelfActiveCheck(string tcEmailMobilValue, int tnCommonclientNumber, string tcOption, int MobileEmailRelation, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRelationSelfActiveCheck(tcEmailMobilValue, tnCommonclientNumber, tcOption, MobileEmailRelation, callback, asyncState);
        }
        
        /// <summary>
        /// Must be given the IAsyncResult returned by the matching Begin call. It blocks until the
        /// reply is in and rethrows any fault raised by the service.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndRelationSelfActiveCheck(out string selfORspounse, out string ClientCode, System.IAsyncResult result) {
            return base.Channel.EndRelationSelfActiveCheck(out selfORspounse, out ClientCode, result);
        }
        
        /// <summary>
        /// The indexes here must match the array built in RelationSelfActiveCheckAsync. Slots 0 and
        /// 2 are both strings, so swapping them passes the casts and sends the wrong values. Slots
        /// 1 and 3 unbox to int: a null there throws NullReferenceException, and any other boxed
        /// type throws InvalidCastException. InvokeAsync catches such an exception and reports it
        /// through the completed event's Error, not to the caller.
        /// </summary>
        private System.IAsyncResult OnBeginRelationSelfActiveCheck(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string tcEmailMobilValue = ((string)(inValues[0]));
            int tnCommonclientNumber = ((int)(inValues[1]));
            string tcOption = ((string)(inValues[2]));
            int MobileEmailRelation = ((int)(inValues[3]));
            return this.BeginRelationSelfActiveCheck(tcEmailMobilValue, tnCommonclientNumber, tcOption, MobileEmailRelation, callback, asyncState);
        }
        
        /// <summary>
        /// Out-parameters come first in the result array and the return value last, here
        /// {selfORspounse, ClientCode, retVal}. The array reaches the event args as Results, so
        /// reordering it changes what each index holds.
        /// </summary>
        private object[] OnEndRelationSelfActiveCheck(System.IAsyncResult result) {
            // GetDefaultValueForInitialization returns default(T), null for string. The End call
            // below overwrites both locals before they are read.
            string selfORspounse = this.GetDefaultValueForInitialization<string>();
            string ClientCode = this.GetDefaultValueForInitialization<string>();
            // If End throws, this method never returns an array. InvokeAsync then raises the
            // completed event with the exception in Error and null Results.
            bool retVal = this.EndRelationSelfActiveCheck(out selfORspounse, out ClientCode, result);
            return new object[] {
                    selfORspounse,
                    ClientCode,
                    retVal};
        }
        
        /// <summary>
        /// Runs on the synchronization context captured by the Async call. With no subscriber
        /// attached, the outcome, including any error, is discarded without notice.
        /// </summary>
        private void OnRelationSelfActiveCheckCompleted(object state) {
            if ((this.RelationSelfActiveCheckCompleted != null)) {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                // Service faults, timeouts and failed casts in the begin handler all arrive here
                // in e.Error instead of being thrown.
                this.RelationSelfActiveCheckCompleted(this, new RelationSelfActiveCheckCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Null userState, so overlapping checks cannot be told apart in the handler. Use the
        /// overload below when more than one may be in flight.
        /// </summary>
        public void RelationSelfActiveCheckAsync(string tcEmailMobilValue, int tnCommonclientNumber, string tcOption, int MobileEmailRelation) {
            this.RelationSelfActiveCheckAsync(tcEmailMobilValue, tnCommonclientNumber, tcOption, MobileEmailRelation, null);
        }
        
        /// <summary>
        /// All calls share the single RelationSelfActiveCheckCompleted event. A handler attached
        /// for one call also receives the results of every other call made on this client.
        /// </summary>
        public void RelationSelfActiveCheckAsync(string tcEmailMobilValue, int tnCommonclientNumber, string tcOption, int MobileEmailRelation, object userState) {
            if ((this.onBeginRelationSelfActiveCheckDelegate == null)) {
                this.onBeginRelationSelfActiveCheckDelegate = new System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate(this.OnBeginRelationSelfActiveCheck);
            }
            if ((this.onEndRelationSelfActiveCheckDelegate == null)) {
                this.onEndRelationSelfActiveCheckDelegate = new System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate(this.OnEndRelationSelfActiveCheck);
            }
            if ((this.onRelationSelfActiveCheckCompletedDelegate == null)) {
                this.onRelationSelfActiveCheckCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRelationSelfActiveCheckCompleted);
            }
            // Slot order is tcEmailMobilValue, tnCommonclientNumber, tcOption,
            // MobileEmailRelation, the same indexes OnBeginRelationSelfActiveCheck reads.
            this.InvokeAsync(this.onBeginRelationSelfActiveCheckDelegate, new object[] {
                        tcEmailMobilValue,
                        tnCommonclientNumber,
                        tcOption,
                    MobileEmailRelation}, this.onEndRelationSelfActiveCheckDelegate, this.onRelationSelfActiveCheckCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking, like every synchronous member here. ErrorMessage comes back as an
        /// out-parameter next to the bool result.
        /// </summary>
        public bool EmailMonileDuplicate(out string ErrorMessage, string tcEmailMobilValue, int tnCommonclientNumber, string tcOwnCode, int RelationCode, string tcOption) {
            return base.Channel.EmailMonileDuplicate(out ErrorMessage, tcEmailMobilValue, tnCommonclientNumber, tcOwnCode, RelationCode, tcOption);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginEmailMonileDuplicate(string tcEmailMobilValue, int tnCommonclientNumber, string tcOwnCode, int RelationCode, string tcOption, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginEmailMonileDuplicate(tcEmailMobilValue, tnCommonclientNumber, tcOwnCode, RelationCode, tcOption, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndEmailMonileDuplicate(out string ErrorMessage, System.IAsyncResult result) {
            return base.Channel.EndEmailMonileDuplicate(out ErrorMessage, result);
        }
        
        /// <summary>
        /// Five slots. tcEmailMobilValue (0), tcOwnCode (2) and tcOption (4) are all strings, so
        /// reordering them in EmailMonileDuplicateAsync compiles, casts and sends swapped values.
        /// Slots 1 and 3 unbox to int exactly.
        /// </summary>
        private System.IAsyncResult OnBeginEmailMonileDuplicate(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string tcEmailMobilValue = ((string)(inValues[0]));
            int tnCommonclientNumber = ((int)(inValues[1]));
            string tcOwnCode = ((string)(inValues[2]));
            int RelationCode = ((int)(inValues[3]));
            string tcOption = ((string)(inValues[4]));
            return this.BeginEmailMonileDuplicate(tcEmailMobilValue, tnCommonclientNumber, tcOwnCode, RelationCode, tcOption, callback, asyncState);
        }
        
        /// <summary>
        /// The result array is {ErrorMessage, retVal}: out-parameter first, return value last.
        /// </summary>
        private object[] OnEndEmailMonileDuplicate(System.IAsyncResult result) {
            // Starts as null through default(string) and is replaced by the End call.
            string ErrorMessage = this.GetDefaultValueForInitialization<string>();
            bool retVal = this.EndEmailMonileDuplicate(out ErrorMessage, result);
            return new object[] {
                    ErrorMessage,
                    retVal};
        }
        
        private void OnEmailMonileDuplicateCompleted(object state) {
            if ((this.EmailMonileDuplicateCompleted != null)) {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.EmailMonileDuplicateCompleted(this, new EmailMonileDuplicateCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void EmailMonileDuplicateAsync(string tcEmailMobilValue, int tnCommonclientNumber, string tcOwnCode, int RelationCode, string tcOption) {
            this.EmailMonileDuplicateAsync(tcEmailMobilValue, tnCommonclientNumber, tcOwnCode, RelationCode, tcOption, null);
        }
        
        /// <summary>
        /// The array built below must keep the order that OnBeginEmailMonileDuplicate reads.
        /// </summary>
        public void EmailMonileDuplicateAsync(string tcEmailMobilValue, int tnCommonclientNumber, string tcOwnCode, int RelationCode, string tcOption, object userState) {
            if ((this.onBeginEmailMonileDuplicateDelegate == null)) {
                this.onBeginEmailMonileDuplicateDelegate = new System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate(this.OnBeginEmailMonileDuplicate);
            }
            if ((this.onEndEmailMonileDuplicateDelegate == null)) {
                this.onEndEmailMonileDuplicateDelegate = new System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate(this.OnEndEmailMonileDuplicate);
            }
            if ((this.onEmailMonileDuplicateCompletedDelegate == null)) {
                this.onEmailMonileDuplicateCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnEmailMonileDuplicateCompleted);
            }
            this.InvokeAsync(this.onBeginEmailMonileDuplicateDelegate, new object[] {
                        tcEmailMobilValue,
                        tnCommonclientNumber,
                        tcOwnCode,
                        RelationCode,
                    tcOption}, this.onEndEmailMonileDuplicateDelegate, this.onEmailMonileDuplicateCompletedDelegate, userState);
        }
        
        public Model.clsZipFile getUploadedDoc(string tcClientCode, int vTransNo, string tcFormNumber) {
            return base.Channel.getUploadedDoc(tcClientCode, vTransNo, tcFormNumber);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetUploadedDoc(string tcClientCode, int vTransNo, string tcFormNumber, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetUploadedDoc(tcClientCode, vTransNo, tcFormNumber, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetUploadedDoc(System.IAsyncResult result) {
            return base.Channel.EndgetUploadedDoc(result);
        }
        
        /// <summary>
        /// tcClientCode (0) and tcFormNumber (2) are both strings, so swapping them goes through
        /// the casts unnoticed. vTransNo must be a boxed int.
        /// </summary>
        private System.IAsyncResult OngetUploadedDocBegin(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string tcClientCode = ((string)(inValues[0]));
            int vTransNo = ((int)(inValues[1]));
            string tcFormNumber = ((string)(inValues[2]));
            return this.BegingetUploadedDoc(tcClientCode, vTransNo, tcFormNumber, callback, asyncState);
        }
        
        /// <summary>
        /// There are no out-parameters, so the return value is the only element and sits at index
        /// 0.
        /// </summary>
        private object[] OngetUploadedDocEnd(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetUploadedDoc(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetUploadedDocCompleted(object state) {
            if ((this.getUploadedDocCompleted != null)) {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.getUploadedDocCompleted(this, new getUploadedDocCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getUploadedDocAsync(string tcClientCode, int vTransNo, string tcFormNumber) {
            this.getUploadedDocAsync(tcClientCode, vTransNo, tcFormNumber, null);
        }
        
        /// <summary>
        /// Delegates are created on the first call only and reused afterwards.
        /// </summary>
        public void getUploadedDocAsync(string tcClientCode, int vTransNo, string tcFormNumber, object userState) {
            if ((this.ongetUploadedDocBeginDelegate == null)) {
                this.ongetUploadedDocBeginDelegate = new System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate(this.OngetUploadedDocBegin);
            }
            if ((this.ongetUploadedDocEndDelegate == null)) {
                this.ongetUploadedDocEndDelegate = new System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate(this.OngetUploadedDocEnd);
            }
            if ((this.ongetUploadedDocCompletedDelegate == null)) {
                this.ongetUploadedDocCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetUploadedDocCompleted);
            }
            this.InvokeAsync(this.ongetUploadedDocBeginDelegate, new object[] {
                        tcClientCode,
                        vTransNo,
                        tcFormNumber}, this.ongetUploadedDocEndDelegate, this.ongetUploadedDocCompletedDelegate, userState);
        }
        
        public Model.clsZipFile GetDocDetailsData(Model.modUploadedDataParam vmodUploadedDataParam) {
            return base.Channel.GetDocDetailsData(vmodUploadedDataParam);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetDocDetailsData(Model.modUploadedDataParam vmodUploadedDataParam, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDocDetailsData(vmodUploadedDataParam, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndGetDocDetailsData(System.IAsyncResult result) {
            return base.Channel.EndGetDocDetailsData(result);
        }
        
        /// <summary>
        /// A null parameter object is stored and unboxed as null without error, so it reaches the
        /// service as null.
        /// </summary>
        private System.IAsyncResult OnBeginGetDocDetailsData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Model.modUploadedDataParam vmodUploadedDataParam = ((Model.modUploadedDataParam)(inValues[0]));
            return this.BeginGetDocDetailsData(vmodUploadedDataParam, callback, asyncState);
        }
        
        private object[] OnEndGetDocDetailsData(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndGetDocDetailsData(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetDocDetailsDataCompleted(object state) {
            if ((this.GetDocDetailsDataCompleted != null)) {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetDocDetailsDataCompleted(this, new GetDocDetailsDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetDocDetailsDataAsync(Model.modUploadedDataParam vmodUploadedDataParam) {
            this.GetDocDetailsDataAsync(vmodUploadedDataParam, null);
        }
        
        public void GetDocDetailsDataAsync(Model.modUploadedDataParam vmodUploadedDataParam, object userState) {
            if ((this.onBeginGetDocDetailsDataDelegate == null)) {
                this.onBeginGetDocDetailsDataDelegate = new System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate(this.OnBeginGetDocDetailsData);
            }
            if ((this.onEndGetDocDetailsDataDelegate == null)) {
                this.onEndGetDocDetailsDataDelegate = new System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate(this.OnEndGetDocDetailsData);
            }
            if ((this.onGetDocDetailsDataCompletedDelegate == null)) {
                this.onGetDocDetailsDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDocDetailsDataCompleted);
            }
            this.InvokeAsync(this.onBeginGetDocDetailsDataDelegate, new object[] {
                        vmodUploadedDataParam}, this.onEndGetDocDetailsDataDelegate, this.onGetDocDetailsDataCompletedDelegate, userState);
        }
        
        public Model.clsZipFile GetFormTypeDetails() {
            return base.Channel.GetFormTypeDetails();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetFormTypeDetails(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetFormTypeDetails(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndGetFormTypeDetails(System.IAsyncResult result) {
            return base.Channel.EndGetFormTypeDetails(result);
        }
        
        /// <summary>
        /// inValues is never read because the operation takes no arguments. That is why
        /// GetFormTypeDetailsAsync can pass null for it.
        /// </summary>
        private System.IAsyncResult OnBeginGetFormTypeDetails(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetFormTypeDetails(callback, asyncState);
        }
        
        private object[] OnEndGetFormTypeDetails(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndGetFormTypeDetails(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetFormTypeDetailsCompleted(object state) {
            if ((this.GetFormTypeDetailsCompleted != null)) {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetFormTypeDetailsCompleted(this, new GetFormTypeDetailsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetFormTypeDetailsAsync() {
            this.GetFormTypeDetailsAsync(null);
        }
        
        public void GetFormTypeDetailsAsync(object userState) {
            if ((this.onBeginGetFormTypeDetailsDelegate == null)) {
                this.onBeginGetFormTypeDetailsDelegate = new System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate(this.OnBeginGetFormTypeDetails);
            }
            if ((this.onEndGetFormTypeDetailsDelegate == null)) {
                this.onEndGetFormTypeDetailsDelegate = new System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate(this.OnEndGetFormTypeDetails);
            }
            if ((this.onGetFormTypeDetailsCompletedDelegate == null)) {
                this.onGetFormTypeDetailsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetFormTypeDetailsCompleted);
            }
            // Passing null as the in-values works only because OnBeginGetFormTypeDetails never
            // indexes the array.
            this.InvokeAsync(this.onBeginGetFormTypeDetailsDelegate, null, this.onEndGetFormTypeDetailsDelegate, this.onGetFormTypeDetailsCompletedDelegate, userState);
        }
        
        public Model.clsZipFile GetAnnualIncomecomboDetails(string tcBranchCode) {
            return base.Channel.GetAnnualIncomecomboDetails(tcBranchCode);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetAnnualIncomecomboDetails(string tcBranchCode, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAnnualIncomecomboDetails(tcBranchCode, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndGetAnnualIncomecomboDetails(System.IAsyncResult result) {
            return base.Channel.EndGetAnnualIncomecomboDetails(result);
        }
        
        private System.IAsyncResult OnBeginGetAnnualIncomecomboDetails(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string tcBranchCode = ((string)(inValues[0]));
            return this.BeginGetAnnualIncomecomboDetails(tcBranchCode, callback, asyncState);
        }
        
        private object[] OnEndGetAnnualIncomecomboDetails(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndGetAnnualIncomecomboDetails(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetAnnualIncomecomboDetailsCompleted(object state) {
            if ((this.GetAnnualIncomecomboDetailsCompleted != null)) {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAnnualIncomecomboDetailsCompleted(this, new GetAnnualIncomecomboDetailsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetAnnualIncomecomboDetailsAsync(string tcBranchCode) {
            this.GetAnnualIncomecomboDetailsAsync(tcBranchCode, null);
        }
        
        public void GetAnnualIncomecomboDetailsAsync(string tcBranchCode, object userState) {
            if ((this.onBeginGetAnnualIncomecomboDetailsDelegate == null)) {
                this.onBeginGetAnnualIncomecomboDetailsDelegate = new System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate(this.OnBeginGetAnnualIncomecomboDetails);
            }
            if ((this.onEndGetAnnualIncomecomboDetailsDelegate == null)) {
                this.onEndGetAnnualIncomecomboDetailsDelegate = new System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate(this.OnEndGetAnnualIncomecomboDetails);
            }
            if ((this.onGetAnnualIncomecomboDetailsCompletedDelegate == null)) {
                this.onGetAnnualIncomecomboDetailsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAnnualIncomecomboDetailsCompleted);
            }
            this.InvokeAsync(this.onBeginGetAnnualIncomecomboDetailsDelegate, new object[] {
                        tcBranchCode}, this.onEndGetAnnualIncomecomboDetailsDelegate, this.onGetAnnualIncomecomboDetailsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// The client number is a double here, while other operations take an int client number.
        /// </summary>
        public Model.clsZipFile getDuplicatePANNo(double tnCommonClientNo, string tcPANNo) {
            return base.Channel.getDuplicatePANNo(tnCommonClientNo, tcPANNo);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetDuplicatePANNo(double tnCommonClientNo, string tcPANNo, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetDuplicatePANNo(tnCommonClientNo, tcPANNo, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetDuplicatePANNo(System.IAsyncResult result) {
            return base.Channel.EndgetDuplicatePANNo(result);
        }
        
        /// <summary>
        /// The unbox cast needs exactly a boxed double. The double parameter of
        /// getDuplicatePANNoAsync converts an int argument before boxing. An int put into the array
        /// directly, as in new object[] { 5, pan }, makes this cast throw InvalidCastException.
        /// </summary>
        private System.IAsyncResult OngetDuplicatePANNoBegin(object[] inValues, System.AsyncCallback callback, object asyncState) {
            double tnCommonClientNo = ((double)(inValues[0]));
            string tcPANNo = ((string)(inValues[1]));
            return this.BegingetDuplicatePANNo(tnCommonClientNo, tcPANNo, callback, asyncState);
        }
        
        private object[] OngetDuplicatePANNoEnd(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetDuplicatePANNo(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetDuplicatePANNoCompleted(object state) {
            if ((this.getDuplicatePANNoCompleted != null)) {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.getDuplicatePANNoCompleted(this, new getDuplicatePANNoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getDuplicatePANNoAsync(double tnCommonClientNo, string tcPANNo) {
            this.getDuplicatePANNoAsync(tnCommonClientNo, tcPANNo, null);
        }
        
        public void getDuplicatePANNoAsync(double tnCommonClientNo, string tcPANNo, object userState) {
            if ((this.ongetDuplicatePANNoBeginDelegate == null)) {
                this.ongetDuplicatePANNoBeginDelegate = new System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate(this.OngetDuplicatePANNoBegin);
            }
            if ((this.ongetDuplicatePANNoEndDelegate == null)) {
                this.ongetDuplicatePANNoEndDelegate = new System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate(this.OngetDuplicatePANNoEnd);
            }
            if ((this.ongetDuplicatePANNoCompletedDelegate == null)) {
                this.ongetDuplicatePANNoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetDuplicatePANNoCompleted);
            }
            // tnCommonClientNo is boxed here as a double, which is the type
            // OngetDuplicatePANNoBegin requires.
            this.InvokeAsync(this.ongetDuplicatePANNoBeginDelegate, new object[] {
                        tnCommonClientNo,
                        tcPANNo}, this.ongetDuplicatePANNoEndDelegate, this.ongetDuplicatePANNoCompletedDelegate, userState);
        }
        
        public Model.clsZipFile getServiceBrGSTNo(string tcServiceBranch) {
            return base.Channel.getServiceBrGSTNo(tcServiceBranch);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetServiceBrGSTNo(string tcServiceBranch, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetServiceBrGSTNo(tcServiceBranch, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetServiceBrGSTNo(System.IAsyncResult result) {
            return base.Channel.EndgetServiceBrGSTNo(result);
        }
        
        /// <summary>
        /// Single string slot; a null branch is passed on unchanged.
        /// </summary>
        private System.IAsyncResult OngetServiceBrGSTNoBegin(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string tcServiceBranch = ((string)(inValues[0]));
            return this.BegingetServiceBrGSTNo(tcServiceBranch, callback, asyncState);
        }
        
        private object[] OngetServiceBrGSTNoEnd(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetServiceBrGSTNo(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetServiceBrGSTNoCompleted(object state) {
            if ((this.getServiceBrGSTNoCompleted != null)) {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.getServiceBrGSTNoCompleted(this, new getServiceBrGSTNoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getServiceBrGSTNoAsync(string tcServiceBranch) {
            this.getServiceBrGSTNoAsync(tcServiceBranch, null);
        }
        
        public void getServiceBrGSTNoAsync(string tcServiceBranch, object userState) {
            if ((this.ongetServiceBrGSTNoBeginDelegate == null)) {
                this.ongetServiceBrGSTNoBeginDelegate = new System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate(this.OngetServiceBrGSTNoBegin);
            }
            if ((this.ongetServiceBrGSTNoEndDelegate == null)) {
                this.ongetServiceBrGSTNoEndDelegate = new System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate(this.OngetServiceBrGSTNoEnd);
            }
            if ((this.ongetServiceBrGSTNoCompletedDelegate == null)) {
                this.ongetServiceBrGSTNoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetServiceBrGSTNoCompleted);
            }
            this.InvokeAsync(this.ongetServiceBrGSTNoBeginDelegate, new object[] {
                        tcServiceBranch}, this.ongetServiceBrGSTNoEndDelegate, this.ongetServiceBrGSTNoCompletedDelegate, userState);
        }
        
        /// <summary>
        /// All three parameters are strings, so arguments given in the wrong order still compile
        /// and are sent as given.
        /// </summary>
        public Model.clsZipFile getPaymentRequest(string tcClientcode, string tcPannumber, string tcFormStatus) {
            return base.Channel.getPaymentRequest(tcClientcode, tcPannumber, tcFormStatus);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetPaymentRequest(string tcClientcode, string tcPannumber, string tcFormStatus, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetPaymentRequest(tcClientcode, tcPannumber, tcFormStatus, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetPaymentRequest(System.IAsyncResult result) {
            return base.Channel.EndgetPaymentRequest(result);
        }
        
        /// <summary>
        /// Every slot is a string. Reordering the array in getPaymentRequestAsync would pass these
        /// casts and send swapped values.
        /// </summary>
        private System.IAsyncResult OngetPaymentRequestBegin(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string tcClientcode = ((string)(inValues[0]));
            string tcPannumber = ((string)(inValues[1]));
            string tcFormStatus = ((string)(inValues[2]));
            return this.BegingetPaymentRequest(tcClientcode, tcPannumber, tcFormStatus, callback, asyncState);
        }
        
        private object[] OngetPaymentRequestEnd(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetPaymentRequest(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetPaymentRequestCompleted(object state) {
            if ((this.getPaymentRequestCompleted != null)) {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.getPaymentRequestCompleted(this, new getPaymentRequestCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getPaymentRequestAsync(string tcClientcode, string tcPannumber, string tcFormStatus) {
            this.getPaymentRequestAsync(tcClientcode, tcPannumber, tcFormStatus, null);
        }
        
        public void getPaymentRequestAsync(string tcClientcode, string tcPannumber, string tcFormStatus, object userState) {
            if ((this.ongetPaymentRequestBeginDelegate == null)) {
                this.ongetPaymentRequestBeginDelegate = new System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate(this.OngetPaymentRequestBegin);
            }
            if ((this.ongetPaymentRequestEndDelegate == null)) {
                this.ongetPaymentRequestEndDelegate = new System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate(this.OngetPaymentRequestEnd);
            }
            if ((this.ongetPaymentRequestCompletedDelegate == null)) {
                this.ongetPaymentRequestCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetPaymentRequestCompleted);
            }
            this.InvokeAsync(this.ongetPaymentRequestBeginDelegate, new object[] {
                        tcClientcode,
                        tcPannumber,
                        tcFormStatus}, this.ongetPaymentRequestEndDelegate, this.ongetPaymentRequestCompletedDelegate, userState);
        }
        
        /// <summary>
        /// The whole payload travels as one byte array in a single message. The binding's
        /// message-size quota applies to it, and exceeding it fails the call with an exception.
        /// </summary>
        public string SetPaymentRequest(byte[] Data) {
            return base.Channel.SetPaymentRequest(Data);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetPaymentRequest(byte[] Data, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetPaymentRequest(Data, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndSetPaymentRequest(System.IAsyncResult result) {
            return base.Channel.EndSetPaymentRequest(result);
        }
        
        private System.IAsyncResult OnBeginSetPaymentRequest(object[] inValues, System.AsyncCallback callback, object asyncState) {
            byte[] Data = ((byte[])(inValues[0]));
            return this.BeginSetPaymentRequest(Data, callback, asyncState);
        }
        
        /// <summary>
        /// The returned string is the only element of the result array, at index 0.
        /// </summary>
        private object[] OnEndSetPaymentRequest(System.IAsyncResult result) {
            string retVal = this.EndSetPaymentRequest(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSetPaymentRequestCompleted(object state) {
            if ((this.SetPaymentRequestCompleted != null)) {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.SetPaymentRequestCompleted(this, new SetPaymentRequestCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SetPaymentRequestAsync(byte[] Data) {
            this.SetPaymentRequestAsync(Data, null);
        }
        
        public void SetPaymentRequestAsync(byte[] Data, object userState) {
            if ((this.onBeginSetPaymentRequestDelegate == null)) {
                this.onBeginSetPaymentRequestDelegate = new System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate(this.OnBeginSetPaymentRequest);
            }
            if ((this.onEndSetPaymentRequestDelegate == null)) {
                this.onEndSetPaymentRequestDelegate = new System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate(this.OnEndSetPaymentRequest);
            }
            if ((this.onSetPaymentRequestCompletedDelegate == null)) {
                this.onSetPaymentRequestCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetPaymentRequestCompleted);
            }
            this.InvokeAsync(this.onBeginSetPaymentRequestDelegate, new object[] {
                        Data}, this.onEndSetPaymentRequestDelegate, this.onSetPaymentRequestCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Returns two out bools as well as the clsZipFile result.
        /// </summary>
        public Model.clsZipFile LDClientDebarred(out bool ReplyMessage, out bool ClinetinSameBr, string tcClientcode) {
            return base.Channel.LDClientDebarred(out ReplyMessage, out ClinetinSameBr, tcClientcode);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginLDClientDebarred(string tcClientcode, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginLDClientDebarred(tcClientcode, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndLDClientDebarred(out bool ReplyMessage, out bool ClinetinSameBr, System.IAsyncResult result) {
            return base.Channel.EndLDClientDebarred(out ReplyMessage, out ClinetinSameBr, result);
        }
        
        /// <summary>
        /// Only tcClientcode is sent; the two flags exist only on the End side.
        /// </summary>
        private System.IAsyncResult OnBeginLDClientDebarred(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string tcClientcode = ((string)(inValues[0]));
            return this.BeginLDClientDebarred(tcClientcode, callback, asyncState);
        }
        
        /// <summary>
        /// The result array is {ReplyMessage, ClinetinSameBr, retVal}, in that order.
        /// </summary>
        private object[] OnEndLDClientDebarred(System.IAsyncResult result) {
            // Both flags start as false through default(bool) and are overwritten by the End call.
            // If End throws, neither flag reaches the event args.
            bool ReplyMessage = this.GetDefaultValueForInitialization<bool>();
            bool ClinetinSameBr = this.GetDefaultValueForInitialization<bool>();
            Model.clsZipFile retVal = this.EndLDClientDebarred(out ReplyMessage, out ClinetinSameBr, result);
            return new object[] {
                    ReplyMessage,
                    ClinetinSameBr,
                    retVal};
        }
        
        private void OnLDClientDebarredCompleted(object state) {
            if ((this.LDClientDebarredCompleted != null)) {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.LDClientDebarredCompleted(this, new LDClientDebarredCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void LDClientDebarredAsync(string tcClientcode) {
            this.LDClientDebarredAsync(tcClientcode, null);
        }
        
        public void LDClientDebarredAsync(string tcClientcode, object userState) {
            if ((this.onBeginLDClientDebarredDelegate == null)) {
                this.onBeginLDClientDebarredDelegate = new System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate(this.OnBeginLDClientDebarred);
            }
            if ((this.onEndLDClientDebarredDelegate == null)) {
                this.onEndLDClientDebarredDelegate = new System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate(this.OnEndLDClientDebarred);
            }
            if ((this.onLDClientDebarredCompletedDelegate == null)) {
                this.onLDClientDebarredCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLDClientDebarredCompleted);
            }
            this.InvokeAsync(this.onBeginLDClientDebarredDelegate, new object[] {
                        tcClientcode}, this.onEndLDClientDebarredDelegate, this.onLDClientDebarredCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking; the six arguments map one-to-one onto the in-values array read by
        /// OnBeginLDGridData.
        /// </summary>
        public Model.clsZipFile LDGridData(System.DateTime FrmDate, System.DateTime ToDate, string PendingStatus, string tcMainString, int tnEntirerefno, string tcReferencenumber) {
            return base.Channel.LDGridData(FrmDate, ToDate, PendingStatus, tcMainString, tnEntirerefno, tcReferencenumber);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginLDGridData(System.DateTime FrmDate, System.DateTime ToDate, string PendingStatus, string tcMainString, int tnEntirerefno, string tcReferencenumber, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginLDGridData(FrmDate, ToDate, PendingStatus, tcMainString, tnEntirerefno, tcReferencenumber, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndLDGridData(System.IAsyncResult result) {
            return base.Channel.EndLDGridData(result);
        }
        
        /// <summary>
        /// DateTime and int are value types, so slots 0, 1 and 4 unbox. A null in any of them
        /// throws NullReferenceException, and a different boxed type throws InvalidCastException.
        /// Slots 2, 3 and 5 are strings, accept null and can be swapped without error.
        /// </summary>
        private System.IAsyncResult OnBeginLDGridData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.DateTime FrmDate = ((System.DateTime)(inValues[0]));
            System.DateTime ToDate = ((System.DateTime)(inValues[1]));
            string PendingStatus = ((string)(inValues[2]));
            string tcMainString = ((string)(inValues[3]));
            int tnEntirerefno = ((int)(inValues[4]));
            string tcReferencenumber = ((string)(inValues[5]));
            return this.BeginLDGridData(FrmDate, ToDate, PendingStatus, tcMainString, tnEntirerefno, tcReferencenumber, callback, asyncState);
        }
        
        /// <summary>
        /// Single-element result; the grid payload is at index 0.
        /// </summary>
        private object[] OnEndLDGridData(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndLDGridData(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Handlers for grid loads run on the captured context. With no subscriber, a loaded result
        /// is dropped.
        /// </summary>
        private void OnLDGridDataCompleted(object state) {
            if ((this.LDGridDataCompleted != null)) {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.LDGridDataCompleted(this, new LDGridDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null userState, so results from overlapping grid loads cannot be matched
        /// to their requests.
        /// </summary>
        public void LDGridDataAsync(System.DateTime FrmDate, System.DateTime ToDate, string PendingStatus, string tcMainString, int tnEntirerefno, string tcReferencenumber) {
            this.LDGridDataAsync(FrmDate, ToDate, PendingStatus, tcMainString, tnEntirerefno, tcReferencenumber, null);
        }
    }
}
