/*
 * Wraps each remote DayToDayService operation in three calling styles: a blocking call, a
 * Begin/End pair, and an event-based Async method with a matching Completed event. All three
 * forward to the channel that ClientBase opens. In the event style, the Async method packs its
 * arguments into an object array and passes it to ClientBase.InvokeAsync with three delegates. An
 * OnBegin method unpacks the array by position and starts the Begin call, an OnEnd method finishes
 * the call and packs out values and the return value into a result array, and an On...Completed
 * method wraps that array in typed event arguments and raises the event. The delegate fields for
 * each operation are created on first use and then reused, and the array positions tie each Async
 * method to its OnBegin and OnEnd partners.
 */
namespace FenraTo.DayToDayProxy {
    using System;

    public partial class DayToDayServiceClient : System.ServiceModel.ClientBase<DayToDayService>, DayToDayService {
        /// <summary>
        /// Called by InvokeAsync once the getDeliveryRequest call has finished, through the
        /// synchronization context captured when the call started, so a handler attached on a UI
        /// thread runs on that thread. The state object is the InvokeAsyncCompletedEventArgs built
        /// by ClientBase, and its four parts are passed unchanged into the typed event arguments.
        /// </summary>
        private void OngetDeliveryRequestCompleted(object state) {
            // With no handler attached, nothing else happens: the reply and any exception from the
            // call are dropped without notice.
            if ((this.getDeliveryRequestCompleted != null)) {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.getDeliveryRequestCompleted(this, new getDeliveryRequestCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        /// <summary>
        /// Overload with a null userState; with null, two overlapping calls can be told apart in
        /// the completed event only by what they return.
        /// </summary>
        public void getDeliveryRequestAsync(string ClientCode, System.DateTime transactiondate, string PanNumber, int tnEntirerefno, string tcReferencenumber) {
            this.getDeliveryRequestAsync(ClientCode, transactiondate, PanNumber, tnEntirerefno, tcReferencenumber, null);
        }
        /// <summary>
        /// Starts getDeliveryRequest and returns at once; the outcome arrives only through the
        /// getDeliveryRequestCompleted event. InvokeAsync hands the array below to the begin
        /// delegate as it is, with ClientCode at index 0, transactiondate at 1, PanNumber at 2,
        /// tnEntirerefno at 3 and tcReferencenumber at 4. Any change to this order must be matched
        /// where the array is unpacked.
        /// </summary>
        public void getDeliveryRequestAsync(string ClientCode, System.DateTime transactiondate, string PanNumber, int tnEntirerefno, string tcReferencenumber, object userState) {
            // Each of the three delegates is built only while its field is still null, so later
            // calls reuse the same instance instead of allocating a new one every time.
            if ((this.onBegingetDeliveryRequestDelegate == null)) {
                this.onBegingetDeliveryRequestDelegate = new System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate(this.OnBegingetDeliveryRequest);
            }
            if ((this.onEndgetDeliveryRequestDelegate == null)) {
                this.onEndgetDeliveryRequestDelegate = new System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate(this.OnEndgetDeliveryRequest);
            }
            // The SendOrPostCallback is the piece InvokeAsync posts back on completion; without it
            // the completed event would never be raised.
            if ((this.ongetDeliveryRequestCompletedDelegate == null)) {
                this.ongetDeliveryRequestCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetDeliveryRequestCompleted);
            }
            // InvokeAsync calls the begin delegate with this array, later the end delegate with
            // the IAsyncResult, and finally posts the completed callback with the end delegate's
            // array as Results. An exception from ending the call is reported through Error
            // instead of being thrown back to this caller.
            this.InvokeAsync(this.onBegingetDeliveryRequestDelegate, new object[] {
                        ClientCode,
                        transactiondate,
                        PanNumber,
                        tnEntirerefno,
                        tcReferencenumber}, this.onEndgetDeliveryRequestDelegate, this.ongetDeliveryRequestCompletedDelegate, userState);
        }
        /// <summary>
        /// Blocks until the service replies. Besides the returned clsZipFile, the reply fills
        /// ClientName, PanNo and Branchcode through out parameters, so all three hold values
        /// whenever the method returns without throwing.
        /// </summary>
        public Model.clsZipFile GetBankAccount(out string ClientName, out string PanNo, out string Branchcode, string ClientCode) {
            return base.Channel.GetBankAccount(out ClientName, out PanNo, out Branchcode, ClientCode);
        }
        /// <summary>
        /// Marked Advanced so editors hide it from default member lists. Begin takes only the input
        /// ClientCode, because the three out values come back only when EndGetBankAccount is given
        /// the returned IAsyncResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetBankAccount(string ClientCode, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetBankAccount(ClientCode, callback, asyncState);
        }
        /// <summary>
        /// Completes the call started by BeginGetBankAccount and yields the three out strings and
        /// the clsZipFile together; it needs the exact IAsyncResult that Begin returned.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndGetBankAccount(out string ClientName, out string PanNo, out string Branchcode, System.IAsyncResult result) {
            return base.Channel.EndGetBankAccount(out ClientName, out PanNo, out Branchcode, result);
        }
        /// <summary>
        /// Reads the single input from index 0 of the array built in GetBankAccountAsync. A null
        /// string passes the cast and is sent as null, while any non-string object there would
        /// throw InvalidCastException.
        /// </summary>
        private System.IAsyncResult OnBeginGetBankAccount(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string ClientCode = ((string)(inValues[0]));
            return this.BeginGetBankAccount(ClientCode, callback, asyncState);
        }
        /// <summary>
        /// Collects the reply into a result array in a fixed order: ClientName at index 0, PanNo at
        /// 1, Branchcode at 2 and the clsZipFile at 3. This array becomes Results of the completed
        /// event arguments, so anything reading Results by index relies on this order.
        /// </summary>
        private object[] OnEndGetBankAccount(System.IAsyncResult result) {
            string ClientName;
            string PanNo;
            string Branchcode;
            Model.clsZipFile retVal = this.EndGetBankAccount(out ClientName, out PanNo, out Branchcode, result);
            return new object[] {
                    ClientName,
                    PanNo,
                    Branchcode,
                    retVal};
        }
        /// <summary>
        /// When the call failed, e.Error holds the exception and no reply values are carried, so
        /// handlers should check Error before reading any result.
        /// </summary>
        private void OnGetBankAccountCompleted(object state) {
            if ((this.GetBankAccountCompleted != null)) {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetBankAccountCompleted(this, new GetBankAccountCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        /// <summary>
        /// Overload with a null userState, forwarding ClientCode unchanged.
        /// </summary>
        public void GetBankAccountAsync(string ClientCode) {
            this.GetBankAccountAsync(ClientCode, null);
        }
        /// <summary>
        /// Same set-up as the other Async methods, with only ClientCode packed. The out values of
        /// the blocking form are not parameters here and surface only through the completed event's
        /// results.
        /// </summary>
        public void GetBankAccountAsync(string ClientCode, object userState) {
            if ((this.onBeginGetBankAccountDelegate == null)) {
                this.onBeginGetBankAccountDelegate = new System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate(this.OnBeginGetBankAccount);
            }
            if ((this.onEndGetBankAccountDelegate == null)) {
                this.onEndGetBankAccountDelegate = new System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate(this.OnEndGetBankAccount);
            }
            if ((this.onGetBankAccountCompletedDelegate == null)) {
                this.onGetBankAccountCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBankAccountCompleted);
            }
            this.InvokeAsync(this.onBeginGetBankAccountDelegate, new object[] {
                        ClientCode}, this.onEndGetBankAccountDelegate, this.onGetBankAccountCompletedDelegate, userState);
        }
        /// <summary>
        /// Passes the date range, the status string and the other filter values straight to the
        /// channel and blocks for the clsZipFile reply. No check of fromdate against todate happens
        /// on this side.
        /// </summary>
        public Model.clsZipFile GetReceiptRequest(System.DateTime fromdate, System.DateTime todate, string tcReceiptstatus, string tcMainString, int tnEntirerefno, string tcReferencenumber) {
            return base.Channel.GetReceiptRequest(fromdate, todate, tcReceiptstatus, tcMainString, tnEntirerefno, tcReferencenumber);
        }
        /// <summary>
        /// The Begin/End pair for GetReceiptRequest. Every argument goes in at Begin because the
        /// operation has no out values, and EndGetReceiptRequest returns only the clsZipFile.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetReceiptRequest(System.DateTime fromdate, System.DateTime todate, string tcReceiptstatus, string tcMainString, int tnEntirerefno, string tcReferencenumber, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetReceiptRequest(fromdate, todate, tcReceiptstatus, tcMainString, tnEntirerefno, tcReferencenumber, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndGetReceiptRequest(System.IAsyncResult result) {
            return base.Channel.EndGetReceiptRequest(result);
        }
        /// <summary>
        /// Reads the six inputs back by position. DateTime and int arrive boxed, so each unboxing
        /// cast needs the exact type: an int 5 stored at index 4 unboxes to 5, but a long 5 there
        /// would throw InvalidCastException. A null at index 0, 1 or 4 would throw
        /// NullReferenceException.
        /// </summary>
        private System.IAsyncResult OnBeginGetReceiptRequest(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.DateTime fromdate = ((System.DateTime)(inValues[0]));
            System.DateTime todate = ((System.DateTime)(inValues[1]));
            string tcReceiptstatus = ((string)(inValues[2]));
            string tcMainString = ((string)(inValues[3]));
            int tnEntirerefno = ((int)(inValues[4]));
            string tcReferencenumber = ((string)(inValues[5]));
            return this.BeginGetReceiptRequest(fromdate, todate, tcReceiptstatus, tcMainString, tnEntirerefno, tcReferencenumber, callback, asyncState);
        }
        /// <summary>
        /// Wraps the single return value in a one-element array, so the completed event's Results
        /// holds the clsZipFile at index 0.
        /// </summary>
        private object[] OnEndGetReceiptRequest(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndGetReceiptRequest(result);
            return new object[] {
                    retVal};
        }
        /// <summary>
        /// Raises GetReceiptRequestCompleted only when a handler is attached; otherwise the
        /// finished call leaves no trace.
        /// </summary>
        private void OnGetReceiptRequestCompleted(object state) {
            if ((this.GetReceiptRequestCompleted != null)) {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetReceiptRequestCompleted(this, new GetReceiptRequestCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        /// <summary>
        /// Overload with a null userState, forwarding the six filter values in the same order.
        /// </summary>
        public void GetReceiptRequestAsync(System.DateTime fromdate, System.DateTime todate, string tcReceiptstatus, string tcMainString, int tnEntirerefno, string tcReferencenumber) {
            this.GetReceiptRequestAsync(fromdate, todate, tcReceiptstatus, tcMainString, tnEntirerefno, tcReferencenumber, null);
        }
        /// <summary>
        /// Packs fromdate, todate, tcReceiptstatus, tcMainString, tnEntirerefno and
        /// tcReferencenumber at indices 0 to 5, the exact order in which OnBeginGetReceiptRequest
        /// reads them back.
        /// </summary>
        public void GetReceiptRequestAsync(System.DateTime fromdate, System.DateTime todate, string tcReceiptstatus, string tcMainString, int tnEntirerefno, string tcReferencenumber, object userState) {
            if ((this.onBeginGetReceiptRequestDelegate == null)) {
                this.onBeginGetReceiptRequestDelegate = new System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate(this.OnBeginGetReceiptRequest);
            }
            if ((this.onEndGetReceiptRequestDelegate == null)) {
                this.onEndGetReceiptRequestDelegate = new System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate(this.OnEndGetReceiptRequest);
            }
            if ((this.onGetReceiptRequestCompletedDelegate == null)) {
                this.onGetReceiptRequestCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetReceiptRequestCompleted);
            }
            this.InvokeAsync(this.onBeginGetReceiptRequestDelegate, new object[] {
                        fromdate,
                        todate,
                        tcReceiptstatus,
                        tcMainString,
                        tnEntirerefno,
                        tcReferencenumber}, this.onEndGetReceiptRequestDelegate, this.onGetReceiptRequestCompletedDelegate, userState);
        }
        /// <summary>
        /// Sends ClientCode and an int token and blocks for the clsZipFile reply; there are no out
        /// values.
        /// </summary>
        public Model.clsZipFile GetClientReceiptRequestDetails(string ClientCode, int token) {
            return base.Channel.GetClientReceiptRequestDetails(ClientCode, token);
        }
        /// <summary>
        /// Starts the same request without blocking; the callback runs once the reply is ready, and
        /// asyncState comes back as AsyncState on the IAsyncResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetClientReceiptRequestDetails(string ClientCode, int token, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetClientReceiptRequestDetails(ClientCode, token, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndGetClientReceiptRequestDetails(System.IAsyncResult result) {
            return base.Channel.EndGetClientReceiptRequestDetails(result);
        }
        /// <summary>
        /// ClientCode comes from index 0 and token from index 1. If the two were swapped in
        /// GetClientReceiptRequestDetailsAsync, the string cast of a boxed int would throw
        /// InvalidCastException before anything was sent.
        /// </summary>
        private System.IAsyncResult OnBeginGetClientReceiptRequestDetails(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string ClientCode = ((string)(inValues[0]));
            int token = ((int)(inValues[1]));
            return this.BeginGetClientReceiptRequestDetails(ClientCode, token, callback, asyncState);
        }
        /// <summary>
        /// Puts the clsZipFile at index 0 of a one-element result array.
        /// </summary>
        private object[] OnEndGetClientReceiptRequestDetails(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndGetClientReceiptRequestDetails(result);
            return new object[] {
                    retVal};
        }
        /// <summary>
        /// Builds GetClientReceiptRequestDetailsCompletedEventArgs from the ClientBase state, which
        /// carries the exception if the call failed.
        /// </summary>
        private void OnGetClientReceiptRequestDetailsCompleted(object state) {
            if ((this.GetClientReceiptRequestDetailsCompleted != null)) {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetClientReceiptRequestDetailsCompleted(this, new GetClientReceiptRequestDetailsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        public void GetClientReceiptRequestDetailsAsync(string ClientCode, int token) {
            this.GetClientReceiptRequestDetailsAsync(ClientCode, token, null);
        }
        /// <summary>
        /// Packs ClientCode at index 0 and token at index 1, matching the reads in
        /// OnBeginGetClientReceiptRequestDetails.
        /// </summary>
        public void GetClientReceiptRequestDetailsAsync(string ClientCode, int token, object userState) {
            if ((this.onBeginGetClientReceiptRequestDetailsDelegate == null)) {
                this.onBeginGetClientReceiptRequestDetailsDelegate = new System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate(this.OnBeginGetClientReceiptRequestDetails);
            }
            if ((this.onEndGetClientReceiptRequestDetailsDelegate == null)) {
                this.onEndGetClientReceiptRequestDetailsDelegate = new System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate(this.OnEndGetClientReceiptRequestDetails);
            }
            if ((this.onGetClientReceiptRequestDetailsCompletedDelegate == null)) {
                this.onGetClientReceiptRequestDetailsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetClientReceiptRequestDetailsCompleted);
            }
            this.InvokeAsync(this.onBeginGetClientReceiptRequestDetailsDelegate, new object[] {
                        ClientCode,
                        token}, this.onEndGetClientReceiptRequestDetailsDelegate, this.onGetClientReceiptRequestDetailsCompletedDelegate, userState);
        }
        /// <summary>
        /// Sends a date range and two strings, four inputs in all, and blocks for a single
        /// clsZipFile reply.
        /// </summary>
        public Model.clsZipFile GetReceiptRequestInitialData(System.DateTime From, System.DateTime To, string tcReceiptstatus, string tcMainString) {
            return base.Channel.GetReceiptRequestInitialData(From, To, tcReceiptstatus, tcMainString);
        }
        /// <summary>
        /// Begin takes all four inputs because the operation has no out values;
        /// EndGetReceiptRequestInitialData returns the clsZipFile.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetReceiptRequestInitialData(System.DateTime From, System.DateTime To, string tcReceiptstatus, string tcMainString, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetReceiptRequestInitialData(From, To, tcReceiptstatus, tcMainString, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndGetReceiptRequestInitialData(System.IAsyncResult result) {
            return base.Channel.EndGetReceiptRequestInitialData(result);
        }
        /// <summary>
        /// Unpacks From and To (boxed DateTime values, index 0 and 1) and the two strings at index
        /// 2 and 3; a null at index 0 or 1 would throw NullReferenceException on unboxing.
        /// </summary>
        private System.IAsyncResult OnBeginGetReceiptRequestInitialData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.DateTime From = ((System.DateTime)(inValues[0]));
            System.DateTime To = ((System.DateTime)(inValues[1]));
            string tcReceiptstatus = ((string)(inValues[2]));
            string tcMainString = ((string)(inValues[3]));
            return this.BeginGetReceiptRequestInitialData(From, To, tcReceiptstatus, tcMainString, callback, asyncState);
        }
        /// <summary>
        /// Wraps the reply as a one-element result array with the clsZipFile at index 0.
        /// </summary>
        private object[] OnEndGetReceiptRequestInitialData(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndGetReceiptRequestInitialData(result);
            return new object[] {
                    retVal};
        }
        /// <summary>
        /// Raises GetReceiptRequestInitialDataCompleted only when someone has subscribed.
        /// </summary>
        private void OnGetReceiptRequestInitialDataCompleted(object state) {
            if ((this.GetReceiptRequestInitialDataCompleted != null)) {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetReceiptRequestInitialDataCompleted(this, new GetReceiptRequestInitialDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        public void GetReceiptRequestInitialDataAsync(System.DateTime From, System.DateTime To, string tcReceiptstatus, string tcMainString) {
            this.GetReceiptRequestInitialDataAsync(From, To, tcReceiptstatus, tcMainString, null);
        }
        /// <summary>
        /// Packs From, To, tcReceiptstatus and tcMainString at indices 0 to 3 for
        /// OnBeginGetReceiptRequestInitialData.
        /// </summary>
        public void GetReceiptRequestInitialDataAsync(System.DateTime From, System.DateTime To, string tcReceiptstatus, string tcMainString, object userState) {
            if ((this.onBeginGetReceiptRequestInitialDataDelegate == null)) {
                this.onBeginGetReceiptRequestInitialDataDelegate = new System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate(this.OnBeginGetReceiptRequestInitialData);
            }
            if ((this.onEndGetReceiptRequestInitialDataDelegate == null)) {
                this.onEndGetReceiptRequestInitialDataDelegate = new System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate(this.OnEndGetReceiptRequestInitialData);
            }
            if ((this.onGetReceiptRequestInitialDataCompletedDelegate == null)) {
                this.onGetReceiptRequestInitialDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetReceiptRequestInitialDataCompleted);
            }
            this.InvokeAsync(this.onBeginGetReceiptRequestInitialDataDelegate, new object[] {
                        From,
                        To,
                        tcReceiptstatus,
                        tcMainString}, this.onEndGetReceiptRequestInitialDataDelegate, this.onGetReceiptRequestInitialDataCompletedDelegate, userState);
        }
        /// <summary>
        /// Sends the byte array named FileName as the request body and blocks. The service answers
        /// with an int return value and an EntryDate string through an out parameter; what the int
        /// stands for is decided by the service.
        /// </summary>
        public int SetReceiptRequest(out string EntryDate, byte[] FileName) {
            return base.Channel.SetReceiptRequest(out EntryDate, FileName);
        }
        /// <summary>
        /// Begin sends only the byte array; EntryDate comes back only when EndSetReceiptRequest is
        /// called with the returned IAsyncResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetReceiptRequest(byte[] FileName, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetReceiptRequest(FileName, callback, asyncState);
        }
        /// <summary>
        /// Completes the upload call and yields EntryDate together with the int return value.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public int EndSetReceiptRequest(out string EntryDate, System.IAsyncResult result) {
            return base.Channel.EndSetReceiptRequest(out EntryDate, result);
        }
        /// <summary>
        /// A null byte array passes the cast and is forwarded as null; any other type at index 0
        /// throws InvalidCastException.
        /// </summary>
        private System.IAsyncResult OnBeginSetReceiptRequest(object[] inValues, System.AsyncCallback callback, object asyncState) {
            byte[] FileName = ((byte[])(inValues[0]));
            return this.BeginSetReceiptRequest(FileName, callback, asyncState);
        }
        /// <summary>
        /// The result array holds EntryDate at index 0 and the int return at index 1, the int
        /// boxed, so readers of Results must unbox index 1 as int.
        /// </summary>
        private object[] OnEndSetReceiptRequest(System.IAsyncResult result) {
            string EntryDate;
            int retVal = this.EndSetReceiptRequest(out EntryDate, result);
            return new object[] {
                    EntryDate,
                    retVal};
        }
        /// <summary>
        /// Raises SetReceiptRequestCompleted, which carries the result array from
        /// OnEndSetReceiptRequest, or the exception when the upload failed.
        /// </summary>
        private void OnSetReceiptRequestCompleted(object state) {
            if ((this.SetReceiptRequestCompleted != null)) {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.SetReceiptRequestCompleted(this, new SetReceiptRequestCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        public void SetReceiptRequestAsync(byte[] FileName) {
            this.SetReceiptRequestAsync(FileName, null);
        }
        /// <summary>
        /// Packs only the byte array; the same array object is stored, so changing its contents
        /// before the call is sent could change what goes out.
        /// </summary>
        public void SetReceiptRequestAsync(byte[] FileName, object userState) {
            if ((this.onBeginSetReceiptRequestDelegate == null)) {
                this.onBeginSetReceiptRequestDelegate = new System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate(this.OnBeginSetReceiptRequest);
            }
            if ((this.onEndSetReceiptRequestDelegate == null)) {
                this.onEndSetReceiptRequestDelegate = new System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate(this.OnEndSetReceiptRequest);
            }
            if ((this.onSetReceiptRequestCompletedDelegate == null)) {
                this.onSetReceiptRequestCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetReceiptRequestCompleted);
            }
            this.InvokeAsync(this.onBeginSetReceiptRequestDelegate, new object[] {
                        FileName}, this.onEndSetReceiptRequestDelegate, this.onSetReceiptRequestCompletedDelegate, userState);
        }
        /// <summary>
        /// Returns nothing, so a normal return is the only sign that the service handled the
        /// update; a failure surfaces as an exception from the channel.
        /// </summary>
        public void UpdateStatus(string StatusCond, string StatusUpdate, string Clientcode, int TokenNo) {
            base.Channel.UpdateStatus(StatusCond, StatusUpdate, Clientcode, TokenNo);
        }
        /// <summary>
        /// Starts UpdateStatus without blocking; EndUpdateStatus must still be called with the
        /// returned IAsyncResult to learn whether the call failed.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginUpdateStatus(string StatusCond, string StatusUpdate, string Clientcode, int TokenNo, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateStatus(StatusCond, StatusUpdate, Clientcode, TokenNo, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndUpdateStatus(System.IAsyncResult result) {
            base.Channel.EndUpdateStatus(result);
        }
        /// <summary>
        /// Unpacks three strings at index 0 to 2 and the boxed int TokenNo at index 3, matching the
        /// array built in UpdateStatusAsync.
        /// </summary>
        private System.IAsyncResult OnBeginUpdateStatus(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string StatusCond = ((string)(inValues[0]));
            string StatusUpdate = ((string)(inValues[1]));
            string Clientcode = ((string)(inValues[2]));
            int TokenNo = ((int)(inValues[3]));
            return this.BeginUpdateStatus(StatusCond, StatusUpdate, Clientcode, TokenNo, callback, asyncState);
        }
        /// <summary>
        /// Returns null because the operation has no reply values; the completed event then carries
        /// no results at all.
        /// </summary>
        private object[] OnEndUpdateStatus(System.IAsyncResult result) {
            this.EndUpdateStatus(result);
            return null;
        }
        /// <summary>
        /// Uses plain AsyncCompletedEventArgs, which has no Results member, so handlers get only
        /// Error, Cancelled and UserState.
        /// </summary>
        private void OnUpdateStatusCompleted(object state) {
            if ((this.UpdateStatusCompleted != null)) {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.UpdateStatusCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        public void UpdateStatusAsync(string StatusCond, string StatusUpdate, string Clientcode, int TokenNo) {
            this.UpdateStatusAsync(StatusCond, StatusUpdate, Clientcode, TokenNo, null);
        }
        /// <summary>
        /// Packs StatusCond, StatusUpdate, Clientcode and TokenNo at indices 0 to 3.
        /// </summary>
        public void UpdateStatusAsync(string StatusCond, string StatusUpdate, string Clientcode, int TokenNo, object userState) {
            if ((this.onBeginUpdateStatusDelegate == null)) {
                this.onBeginUpdateStatusDelegate = new System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate(this.OnBeginUpdateStatus);
            }
            if ((this.onEndUpdateStatusDelegate == null)) {
                this.onEndUpdateStatusDelegate = new System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate(this.OnEndUpdateStatus);
            }
            if ((this.onUpdateStatusCompletedDelegate == null)) {
                this.onUpdateStatusCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdateStatusCompleted);
            }
            this.InvokeAsync(this.onBeginUpdateStatusDelegate, new object[] {
                        StatusCond,
                        StatusUpdate,
                        Clientcode,
                        TokenNo}, this.onEndUpdateStatusDelegate, this.onUpdateStatusCompletedDelegate, userState);
        }
        /// <summary>
        /// Sends ClientCode, a request date and a token and blocks for the clsZipFile reply.
        /// </summary>
        public Model.clsZipFile getImage(string ClientCode, System.DateTime Requestdate, int token) {
            return base.Channel.getImage(ClientCode, Requestdate, token);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetImage(string ClientCode, System.DateTime Requestdate, int token, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetImage(ClientCode, Requestdate, token, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetImage(System.IAsyncResult result) {
            return base.Channel.EndgetImage(result);
        }
        /// <summary>
        /// Requestdate at index 1 and token at index 2 are boxed value types, so only an exact
        /// DateTime and an exact int unbox without throwing.
        /// </summary>
        private System.IAsyncResult OnBegingetImage(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string ClientCode = ((string)(inValues[0]));
            System.DateTime Requestdate = ((System.DateTime)(inValues[1]));
            int token = ((int)(inValues[2]));
            return this.BegingetImage(ClientCode, Requestdate, token, callback, asyncState);
        }
        /// <summary>
        /// Wraps the clsZipFile as index 0 of the result array.
        /// </summary>
        private object[] OnEndgetImage(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetImage(result);
            return new object[] {
                    retVal};
        }
        /// <summary>
        /// Raises getImageCompleted with the result or the exception, on the context captured when
        /// the call started.
        /// </summary>
        private void OngetImageCompleted(object state) {
            if ((this.getImageCompleted != null)) {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.getImageCompleted(this, new getImageCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        public void getImageAsync(string ClientCode, System.DateTime Requestdate, int token) {
            this.getImageAsync(ClientCode, Requestdate, token, null);
        }
        /// <summary>
        /// Packs ClientCode, Requestdate and token at indices 0 to 2 for OnBegingetImage.
        /// </summary>
        public void getImageAsync(string ClientCode, System.DateTime Requestdate, int token, object userState) {
            if ((this.onBegingetImageDelegate == null)) {
                this.onBegingetImageDelegate = new System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate(this.OnBegingetImage);
            }
            if ((this.onEndgetImageDelegate == null)) {
                this.onEndgetImageDelegate = new System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate(this.OnEndgetImage);
            }
            if ((this.ongetImageCompletedDelegate == null)) {
                this.ongetImageCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetImageCompleted);
            }
            this.InvokeAsync(this.onBegingetImageDelegate, new object[] {
                        ClientCode,
                        Requestdate,
                        token}, this.onEndgetImageDelegate, this.ongetImageCompletedDelegate, userState);
        }
        /// <summary>
        /// Sends a byte array and a DeliveryRequestEntity together and blocks for the string the
        /// service returns.
        /// </summary>
        public string InsertUpdateDeliveryRequest(byte[] deliveryParameter, Model.DeliveryRequestEntity deliveryRequest) {
            return base.Channel.InsertUpdateDeliveryRequest(deliveryParameter, deliveryRequest);
        }
        /// <summary>
        /// Begin takes both inputs; the string reply comes back only from
        /// EndInsertUpdateDeliveryRequest.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginInsertUpdateDeliveryRequest(byte[] deliveryParameter, Model.DeliveryRequestEntity deliveryRequest, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginInsertUpdateDeliveryRequest(deliveryParameter, deliveryRequest, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndInsertUpdateDeliveryRequest(System.IAsyncResult result) {
            return base.Channel.EndInsertUpdateDeliveryRequest(result);
        }
        /// <summary>
        /// The entity at index 1 is cast to DeliveryRequestEntity. A null passes through and is
        /// forwarded, while an object of another type throws InvalidCastException.
        /// </summary>
        private System.IAsyncResult OnBeginInsertUpdateDeliveryRequest(object[] inValues, System.AsyncCallback callback, object asyncState) {
            byte[] deliveryParameter = ((byte[])(inValues[0]));
            Model.DeliveryRequestEntity deliveryRequest = ((Model.DeliveryRequestEntity)(inValues[1]));
            return this.BeginInsertUpdateDeliveryRequest(deliveryParameter, deliveryRequest, callback, asyncState);
        }
        /// <summary>
        /// Wraps the returned string as index 0 of the result array; a null reply stays null there.
        /// </summary>
        private object[] OnEndInsertUpdateDeliveryRequest(System.IAsyncResult result) {
            string retVal = this.EndInsertUpdateDeliveryRequest(result);
            return new object[] {
                    retVal};
        }
        /// <summary>
        /// Raises InsertUpdateDeliveryRequestCompleted only when a handler is attached.
        /// </summary>
        private void OnInsertUpdateDeliveryRequestCompleted(object state) {
            if ((this.InsertUpdateDeliveryRequestCompleted != null)) {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.InsertUpdateDeliveryRequestCompleted(this, new InsertUpdateDeliveryRequestCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        public void InsertUpdateDeliveryRequestAsync(byte[] deliveryParameter, Model.DeliveryRequestEntity deliveryRequest) {
            this.InsertUpdateDeliveryRequestAsync(deliveryParameter, deliveryRequest, null);
        }
        /// <summary>
        /// Packs deliveryParameter at index 0 and deliveryRequest at index 1; both are stored as
        /// references, not copies.
        /// </summary>
        public void InsertUpdateDeliveryRequestAsync(byte[] deliveryParameter, Model.DeliveryRequestEntity deliveryRequest, object userState) {
            if ((this.onBeginInsertUpdateDeliveryRequestDelegate == null)) {
                this.onBeginInsertUpdateDeliveryRequestDelegate = new System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate(this.OnBeginInsertUpdateDeliveryRequest);
            }
            if ((this.onEndInsertUpdateDeliveryRequestDelegate == null)) {
                this.onEndInsertUpdateDeliveryRequestDelegate = new System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate(this.OnEndInsertUpdateDeliveryRequest);
            }
            if ((this.onInsertUpdateDeliveryRequestCompletedDelegate == null)) {
                this.onInsertUpdateDeliveryRequestCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnInsertUpdateDeliveryRequestCompleted);
            }
            this.InvokeAsync(this.onBeginInsertUpdateDeliveryRequestDelegate, new object[] {
                        deliveryParameter,
                        deliveryRequest}, this.onEndInsertUpdateDeliveryRequestDelegate, this.onInsertUpdateDeliveryRequestCompletedDelegate, userState);
        }
        /// <summary>
        /// Blocks for a clsZipFile reply and also receives PanCheckUrl through an out parameter,
        /// which holds a value whenever the method returns without throwing.
        /// </summary>
        public Model.clsZipFile getCCMClientList(out string PanCheckUrl, string crudState, int tnCommonClientNum, string tcMainString, string tcOptionType) {
            return base.Channel.getCCMClientList(out PanCheckUrl, crudState, tnCommonClientNum, tcMainString, tcOptionType);
        }
        /// <summary>
        /// Begin takes the four inputs; PanCheckUrl is an out value and so appears only at
        /// EndgetCCMClientList.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetCCMClientList(string crudState, int tnCommonClientNum, string tcMainString, string tcOptionType, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetCCMClientList(crudState, tnCommonClientNum, tcMainString, tcOptionType, callback, asyncState);
        }
        /// <summary>
        /// Completes the call and returns PanCheckUrl together with the clsZipFile.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetCCMClientList(out string PanCheckUrl, System.IAsyncResult result) {
            return base.Channel.EndgetCCMClientList(out PanCheckUrl, result);
        }
        /// <summary>
        /// Unpacks crudState at index 0, the boxed int tnCommonClientNum at index 1, then
        /// tcMainString and tcOptionType at 2 and 3.
        /// </summary>
        private System.IAsyncResult OnBegingetCCMClientList(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string crudState = ((string)(inValues[0]));
            int tnCommonClientNum = ((int)(inValues[1]));
            string tcMainString = ((string)(inValues[2]));
            string tcOptionType = ((string)(inValues[3]));
            return this.BegingetCCMClientList(crudState, tnCommonClientNum, tcMainString, tcOptionType, callback, asyncState);
        }
        /// <summary>
        /// Puts PanCheckUrl at index 0 and the clsZipFile at index 1 of the result array, the out
        /// value before the return value as in the other OnEnd methods.
        /// </summary>
        private object[] OnEndgetCCMClientList(System.IAsyncResult result) {
            string PanCheckUrl;
            Model.clsZipFile retVal = this.EndgetCCMClientList(out PanCheckUrl, result);
            return new object[] {
                    PanCheckUrl,
                    retVal};
        }
        /// <summary>
        /// Raises getCCMClientListCompleted with the two-element result array, or with the
        /// exception when the call failed.
        /// </summary>
        private void OngetCCMClientListCompleted(object state) {
            if ((this.getCCMClientListCompleted != null)) {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.getCCMClientListCompleted(this, new getCCMClientListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        public void getCCMClientListAsync(string crudState, int tnCommonClientNum, string tcMainString, string tcOptionType) {
            this.getCCMClientListAsync(crudState, tnCommonClientNum, tcMainString, tcOptionType, null);
        }
        /// <summary>
        /// Packs crudState, tnCommonClientNum, tcMainString and tcOptionType at indices 0 to 3.
        /// </summary>
        public void getCCMClientListAsync(string crudState, int tnCommonClientNum, string tcMainString, string tcOptionType, object userState) {
            if ((this.onBegingetCCMClientListDelegate == null)) {
                this.onBegingetCCMClientListDelegate = new System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate(this.OnBegingetCCMClientList);
            }
            if ((this.onEndgetCCMClientListDelegate == null)) {
                this.onEndgetCCMClientListDelegate = new System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate(this.OnEndgetCCMClientList);
            }
            if ((this.ongetCCMClientListCompletedDelegate == null)) {
                this.ongetCCMClientListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetCCMClientListCompleted);
            }
            this.InvokeAsync(this.onBegingetCCMClientListDelegate, new object[] {
                        crudState,
                        tnCommonClientNum,
                        tcMainString,
                        tcOptionType}, this.onEndgetCCMClientListDelegate, this.ongetCCMClientListCompletedDelegate, userState);
        }
        /// <summary>
        /// Sends two strings and blocks for the clsZipFile reply.
        /// </summary>
        public Model.clsZipFile getProfileAddSearchDetails(string tcClientCode, string tcOptionCalled) {
            return base.Channel.getProfileAddSearchDetails(tcClientCode, tcOptionCalled);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetProfileAddSearchDetails(string tcClientCode, string tcOptionCalled, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetProfileAddSearchDetails(tcClientCode, tcOptionCalled, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetProfileAddSearchDetails(System.IAsyncResult result) {
            return base.Channel.EndgetProfileAddSearchDetails(result);
        }
        /// <summary>
        /// Reads tcClientCode from index 0 and tcOptionCalled from index 1.
        /// </summary>
        private System.IAsyncResult OnBegingetProfileAddSearchDetails(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string tcClientCode = ((string)(inValues[0]));
            string tcOptionCalled = ((string)(inValues[1]));
            return this.BegingetProfileAddSearchDetails(tcClientCode, tcOptionCalled, callback, asyncState);
        }
        /// <summary>
        /// Wraps the clsZipFile as index 0 of the result array.
        /// </summary>
        private object[] OnEndgetProfileAddSearchDetails(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetProfileAddSearchDetails(result);
            return new object[] {
                    retVal};
        }
        private void OngetProfileAddSearchDetailsCompleted(object state) {
            if ((this.getProfileAddSearchDetailsCompleted != null)) {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.getProfileAddSearchDetailsCompleted(this, new getProfileAddSearchDetailsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        public void getProfileAddSearchDetailsAsync(string tcClientCode, string tcOptionCalled) {
            this.getProfileAddSearchDetailsAsync(tcClientCode, tcOptionCalled, null);
        }
        /// <summary>
        /// Packs tcClientCode and tcOptionCalled at indices 0 and 1.
        /// </summary>
        public void getProfileAddSearchDetailsAsync(string tcClientCode, string tcOptionCalled, object userState) {
            if ((this.onBegingetProfileAddSearchDetailsDelegate == null)) {
                this.onBegingetProfileAddSearchDetailsDelegate = new System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate(this.OnBegingetProfileAddSearchDetails);
            }
            if ((this.onEndgetProfileAddSearchDetailsDelegate == null)) {
                this.onEndgetProfileAddSearchDetailsDelegate = new System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate(this.OnEndgetProfileAddSearchDetails);
            }
            if ((this.ongetProfileAddSearchDetailsCompletedDelegate == null)) {
                this.ongetProfileAddSearchDetailsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetProfileAddSearchDetailsCompleted);
            }
            this.InvokeAsync(this.onBegingetProfileAddSearchDetailsDelegate, new object[] {
                        tcClientCode,
                        tcOptionCalled}, this.onEndgetProfileAddSearchDetailsDelegate, this.ongetProfileAddSearchDetailsCompletedDelegate, userState);
        }
        /// <summary>
        /// Sends two ints and three strings and blocks for the clsZipFile reply.
        /// </summary>
        public Model.clsZipFile getClientAddStatus(int CommonNumber, string FirmNumber, string CurrCRUDState, string PanNumber, int AcctCode) {
            return base.Channel.getClientAddStatus(CommonNumber, FirmNumber, CurrCRUDState, PanNumber, AcctCode);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetClientAddStatus(int CommonNumber, string FirmNumber, string CurrCRUDState, string PanNumber, int AcctCode, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetClientAddStatus(CommonNumber, FirmNumber, CurrCRUDState, PanNumber, AcctCode, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetClientAddStatus(System.IAsyncResult result) {
            return base.Channel.EndgetClientAddStatus(result);
        }
        /// <summary>
        /// Two boxed ints, at index 0 and 4, sit around three strings, and each cast must match
        /// getClientAddStatusAsync's array. For example CommonNumber 12 at index 0 unboxes to 12,
        /// while a string there would throw InvalidCastException.
        /// </summary>
        private System.IAsyncResult OnBegingetClientAddStatus(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int CommonNumber = ((int)(inValues[0]));
            string FirmNumber = ((string)(inValues[1]));
            string CurrCRUDState = ((string)(inValues[2]));
            string PanNumber = ((string)(inValues[3]));
            int AcctCode = ((int)(inValues[4]));
            return this.BegingetClientAddStatus(CommonNumber, FirmNumber, CurrCRUDState, PanNumber, AcctCode, callback, asyncState);
        }
        /// <summary>
        /// Wraps the clsZipFile as index 0 of the result array.
        /// </summary>
        private object[] OnEndgetClientAddStatus(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetClientAddStatus(result);
            return new object[] {
                    retVal};
        }
        /// <summary>
        /// Raises getClientAddStatusCompleted only when a handler is attached.
        /// </summary>
        private void OngetClientAddStatusCompleted(object state) {
            if ((this.getClientAddStatusCompleted != null)) {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.getClientAddStatusCompleted(this, new getClientAddStatusCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        public void getClientAddStatusAsync(int CommonNumber, string FirmNumber, string CurrCRUDState, string PanNumber, int AcctCode) {
            this.getClientAddStatusAsync(CommonNumber, FirmNumber, CurrCRUDState, PanNumber, AcctCode, null);
        }
        /// <summary>
        /// Packs CommonNumber, FirmNumber, CurrCRUDState, PanNumber and AcctCode at indices 0 to 4,
        /// the order OnBegingetClientAddStatus reads.
        /// </summary>
        public void getClientAddStatusAsync(int CommonNumber, string FirmNumber, string CurrCRUDState, string PanNumber, int AcctCode, object userState) {
            if ((this.onBegingetClientAddStatusDelegate == null)) {
                this.onBegingetClientAddStatusDelegate = new System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate(this.OnBegingetClientAddStatus);
            }
            if ((this.onEndgetClientAddStatusDelegate == null)) {
                this.onEndgetClientAddStatusDelegate = new System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate(this.OnEndgetClientAddStatus);
            }
            if ((this.ongetClientAddStatusCompletedDelegate == null)) {
                this.ongetClientAddStatusCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetClientAddStatusCompleted);
            }
            this.InvokeAsync(this.onBegingetClientAddStatusDelegate, new object[] {
                        CommonNumber,
                        FirmNumber,
                        CurrCRUDState,
                        PanNumber,
                        AcctCode}, this.onEndgetClientAddStatusDelegate, this.ongetClientAddStatusCompletedDelegate, userState);
        }
        /// <summary>
        /// Sends a whole modCCMClientlist object with the View and CrudState strings and blocks;
        /// the only reply is the returned clsZipFile.
        /// </summary>
        public Model.clsZipFile getccmClientDetailView(Model.modCCMClientlist cmclietnlist, string View, string CrudState) {
            return base.Channel.getccmClientDetailView(cmclietnlist, View, CrudState);
        }
        /// <summary>
        /// Starts the same request without blocking. The callback runs when the reply is ready, and
        /// asyncState comes back as AsyncState on the returned IAsyncResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetccmClientDetailView(Model.modCCMClientlist cmclietnlist, string View, string CrudState, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetccmClientDetailView(cmclietnlist, View, CrudState, callback, asyncState);
        }
    }
}
