/*
 * Wraps WCF service calls in a partial client class, passing each one through to the channel from
 * ClientBase. RelationSelfActiveCheck is offered in three styles: a blocking call, a Begin/End
 * pair, and an event-based Async method that runs through ClientBase.InvokeAsync. In the
 * event-based path, RelationSelfActiveCheckAsync packs its inputs into an object array.
 * InvokeAsync then calls OnBeginRelationSelfActiveCheck to unpack them, calls
 * OnEndRelationSelfActiveCheck to gather the results into another array, and calls
 * OnRelationSelfActiveCheckCompleted to raise the completion event. For getUploadedDoc,
 * getDuplicatePANNo, getServiceBrGSTNo and getPaymentRequest, this file holds only the adapter
 * pairs that convert between object arrays and their Begin/End calls.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Model;
namespace FenraTo.DayToDayProxy {
    public partial class DayToDayServiceClient : System.ServiceModel.ClientBase<DayToDayService>, DayToDayService {
        
        /// <summary>
        /// Blocking call: the channel fills both out strings, and the bool is the service's own
        /// answer.
        /// </summary>
        public bool RelationSelfActiveCheck(out string selfORspounse, out string ClientCode, string tcEmailMobilValue, int tnCommonclientNumber, string tcOption, int MobileEmailRelation) {
           return base.Channel.RelationSelfActiveCheck(out selfORspounse, out ClientCode, tcEmailMobilValue, tnCommonclientNumber, tcOption, MobileEmailRelation);
        }
        
        /// <summary>
        /// The Advanced attribute hides this from ordinary IntelliSense lists. The IAsyncResult
        /// returned here must be handed to EndRelationSelfActiveCheck to collect the outputs.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRelationSelfActiveCheck(string tcEmailMobilValue, int tnCommonclientNumber, string tcOption, int MobileEmailRelation, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRelationSelfActiveCheck(tcEmailMobilValue, tnCommonclientNumber, tcOption, MobileEmailRelation, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndRelationSelfActiveCheck(out string selfORspounse, out string ClientCode, System.IAsyncResult result) {
            return base.Channel.EndRelationSelfActiveCheck(out selfORspounse, out ClientCode, result);
        }
        
        /// <summary>
        /// The casts rely on the order of the array built in RelationSelfActiveCheckAsync: index 0
        /// is the email/mobile value, 1 the client number, 2 the option, and 3 the relation. A
        /// value boxed as another type makes the unboxing cast throw.
        /// </summary>
        private System.IAsyncResult OnBeginRelationSelfActiveCheck(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string tcEmailMobilValue = ((string)(inValues[0]));
            int tnCommonclientNumber = ((int)(inValues[1]));
            string tcOption = ((string)(inValues[2]));
            int MobileEmailRelation = ((int)(inValues[3]));
            return this.BeginRelationSelfActiveCheck(tcEmailMobilValue, tnCommonclientNumber, tcOption, MobileEmailRelation, callback, asyncState);
        }
        
        /// <summary>
        /// The results come out positionally, so readers of e.Results find selfORspounse at index
        /// 0, ClientCode at 1 and the bool at 2. Reordering this array shifts what each index
        /// holds.
        /// </summary>
        private object[] OnEndRelationSelfActiveCheck(System.IAsyncResult result) {
            string selfORspounse = this.GetDefaultValueForInitialization<string>();
            string ClientCode = this.GetDefaultValueForInitialization<string>();
            bool retVal = this.EndRelationSelfActiveCheck(out selfORspounse, out ClientCode, result);
            return new object[] {
                    selfORspounse,
                    ClientCode,
                    retVal};
        }
        
        /// <summary>
        /// InvokeAsync hands this callback the InvokeAsyncCompletedEventArgs as state. When no
        /// handler is attached, nothing is built. Error and Cancelled are passed along, so handlers
        /// should check them before reading results.
        /// </summary>
        private void OnRelationSelfActiveCheckCompleted(object state) {
            if ((this.RelationSelfActiveCheckCompleted != null)) {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.RelationSelfActiveCheckCompleted(this, new RelationSelfActiveCheckCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null userState, which leaves a handler unable to tell overlapping calls apart.
        /// </summary>
        public void RelationSelfActiveCheckAsync(string tcEmailMobilValue, int tnCommonclientNumber, string tcOption, int MobileEmailRelation) {
            this.RelationSelfActiveCheckAsync(tcEmailMobilValue, tnCommonclientNumber, tcOption, MobileEmailRelation, null);
        }
        
        /// <summary>
        /// Each delegate is created on the first call and kept in its field, so later calls reuse
        /// the same instances.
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
            // The order of this array must match the indexes read in
            // OnBeginRelationSelfActiveCheck.
            this.InvokeAsync(this.onBeginRelationSelfActiveCheckDelegate, new object[] {
                        tcEmailMobilValue,
                        tnCommonclientNumber,
                        tcOption,
                    MobileEmailRelation}, this.onEndRelationSelfActiveCheckDelegate, this.onRelationSelfActiveCheckCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Expects index 0 to hold the client code string, index 1 a boxed int transaction number,
        /// and index 2 the form number.
        /// </summary>
        private System.IAsyncResult OngetUploadedDocBegin(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string tcClientCode = ((string)(inValues[0]));
            int vTransNo = ((int)(inValues[1]));
            string tcFormNumber = ((string)(inValues[2]));
            return this.BegingetUploadedDoc(tcClientCode, vTransNo, tcFormNumber, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the single clsZipFile result in a one-element array for the completion step.
        /// </summary>
        private object[] OngetUploadedDocEnd(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetUploadedDoc(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Index 0 must be a boxed double. A boxed int, such as 5 rather than 5.0, throws
        /// InvalidCastException when unboxed.
        /// </summary>
        private System.IAsyncResult OngetDuplicatePANNoBegin(object[] inValues, System.AsyncCallback callback, object asyncState) {
            double tnCommonClientNo = ((double)(inValues[0]));
            string tcPANNo = ((string)(inValues[1]));
            return this.BegingetDuplicatePANNo(tnCommonClientNo, tcPANNo, callback, asyncState);
        }
        
        /// <summary>
        /// Like the other End adapters, it returns a one-element array holding the clsZipFile.
        /// </summary>
        private object[] OngetDuplicatePANNoEnd(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetDuplicatePANNo(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Only one input is read: the service branch string at index 0.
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
        
        /// <summary>
        /// All three inputs are strings, read in the order client code, PAN number, form status.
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
    }
}
