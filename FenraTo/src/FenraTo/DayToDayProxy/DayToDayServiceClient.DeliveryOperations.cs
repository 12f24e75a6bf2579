/*
 * Forwards delivery, settlement, branch and client lookups to a remote WCF service through the
 * channel of ClientBase, and offers each operation in three forms: a blocking call, a Begin/End
 * pair, and an event-based Async call. The event-based path runs in a fixed order. The Async
 * method packs its arguments into an object array and hands three cached delegates to InvokeAsync.
 * The OnBegin adapter unpacks the array and calls Begin, the OnEnd adapter calls End and boxes the
 * reply, and the OnCompleted adapter raises the operation's Completed event on the context where
 * the call was started. The delegate fields and Completed events are instance state of this
 * partial class, shared by every call made through one client.
 */
namespace FenraTo.DayToDayProxy {
    using System;
    
    
    public partial class DayToDayServiceClient : System.ServiceModel.ClientBase<DayToDayService>, DayToDayService {
        public event System.EventHandler<GetExchangeListCompletedEventArgs> GetExchangeListCompleted;
        
        /// <summary>
        /// Blocks the calling thread until the service replies or the channel times out. A service
        /// fault or communication error surfaces as an exception thrown straight to the caller,
        /// because nothing here catches it.
        /// </summary>
        public Model.clsZipFile FillBeneficaryCharges(string pOptionName) {
            return base.Channel.FillBeneficaryCharges(pOptionName);
        }
        
        /// <summary>
        /// The Advanced browsable state hides this overload from default IntelliSense lists, so the
        /// Async form shows up first. The IAsyncResult returned here must later be passed to
        /// EndFillBeneficaryCharges on the same client to collect the reply.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginFillBeneficaryCharges(string pOptionName, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginFillBeneficaryCharges(pOptionName, callback, asyncState);
        }
        
        /// <summary>
        /// If the operation has not finished yet, this waits for it. Any fault from the service is
        /// thrown here rather than from the Begin call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndFillBeneficaryCharges(System.IAsyncResult result) {
            return base.Channel.EndFillBeneficaryCharges(result);
        }
        
        /// <summary>
        /// Matches the BeginOperationDelegate shape that InvokeAsync expects, so the typed Begin
        /// method can be driven from a generic object array. Index 0 holds the option name packed
        /// by FillBeneficaryChargesAsync, and a null name passes through the string cast unchanged.
        /// </summary>
        private System.IAsyncResult OnBeginFillBeneficaryCharges(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string pOptionName = ((string)(inValues[0]));
            return this.BeginFillBeneficaryCharges(pOptionName, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the single reply in an array because InvokeAsync stores whatever this returns as
        /// the Results of the completion arguments. The zip model therefore ends up at Results[0].
        /// </summary>
        private object[] OnEndFillBeneficaryCharges(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndFillBeneficaryCharges(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// InvokeAsync posts this callback through the synchronization context captured when the
        /// call began, so a UI caller's handler runs on its own thread. The state is the
        /// InvokeAsyncCompletedEventArgs built by the base class. When no handler is attached, the
        /// result and any error it carries are dropped without being observed.
        /// </summary>
        private void OnFillBeneficaryChargesCompleted(object state) {
            if ((this.FillBeneficaryChargesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                // Re-wraps the untyped results, error, cancel flag and user state into the
                // operation-specific event arguments that handlers receive.
                this.FillBeneficaryChargesCompleted(this, new FillBeneficaryChargesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null user state, so the handler cannot tell apart two overlapping calls made
        /// through this overload.
        /// </summary>
        public void FillBeneficaryChargesAsync(string pOptionName) {
            this.FillBeneficaryChargesAsync(pOptionName, null);
        }
        
        public void FillBeneficaryChargesAsync(string pOptionName, object userState) {
            // The three delegates are created on the first call only and kept in fields. Every
            // later call on the same client reuses the same objects instead of allocating new
            // ones.
            if ((this.onBeginFillBeneficaryChargesDelegate == null)) {
                this.onBeginFillBeneficaryChargesDelegate = new BeginOperationDelegate(this.OnBeginFillBeneficaryCharges);
            }
            if ((this.onEndFillBeneficaryChargesDelegate == null)) {
                this.onEndFillBeneficaryChargesDelegate = new EndOperationDelegate(this.OnEndFillBeneficaryCharges);
            }
            if ((this.onFillBeneficaryChargesCompletedDelegate == null)) {
                this.onFillBeneficaryChargesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnFillBeneficaryChargesCompleted);
            }
            // InvokeAsync calls the begin delegate with this array, calls the end delegate when
            // the channel completes, and posts the completed delegate with the outcome. An
            // exception thrown during End is caught by the base class and delivered as Error
            // instead of being thrown.
            base.InvokeAsync(this.onBeginFillBeneficaryChargesDelegate, new object[] {
                        pOptionName}, this.onEndFillBeneficaryChargesDelegate, this.onFillBeneficaryChargesCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends the exchange code and firm number to the service in this order and returns its zip
        /// model. Blocks until the reply arrives.
        /// </summary>
        public Model.clsZipFile BookTypeCode(string ExchCode, string FirmNumber) {
            return base.Channel.BookTypeCode(ExchCode, FirmNumber);
        }
        
        /// <summary>
        /// Starts the book type lookup without blocking. The returned IAsyncResult must be handed
        /// to EndBookTypeCode.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginBookTypeCode(string ExchCode, string FirmNumber, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginBookTypeCode(ExchCode, FirmNumber, callback, asyncState);
        }
        
        /// <summary>
        /// Collects the reply for a call started by BeginBookTypeCode, waiting if needed and
        /// throwing any service fault.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndBookTypeCode(System.IAsyncResult result) {
            return base.Channel.EndBookTypeCode(result);
        }
        
        /// <summary>
        /// The indexes must match the order used in BookTypeCodeAsync. For example, packing {"X",
        /// "Y"} gives ExchCode "X" and FirmNumber "Y". Swapping either side would silently swap the
        /// two codes, because both are strings and the casts still succeed.
        /// </summary>
        private System.IAsyncResult OnBeginBookTypeCode(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string ExchCode = ((string)(inValues[0]));
            string FirmNumber = ((string)(inValues[1]));
            return this.BeginBookTypeCode(ExchCode, FirmNumber, callback, asyncState);
        }
        
        private object[] OnEndBookTypeCode(System.IAsyncResult result) {
            // The returned model is boxed into the first slot of the result array that reaches
            // BookTypeCodeCompletedEventArgs.
            Model.clsZipFile retVal = this.EndBookTypeCode(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises BookTypeCodeCompleted only when a handler is attached, using the state posted by
        /// InvokeAsync.
        /// </summary>
        private void OnBookTypeCodeCompleted(object state) {
            if ((this.BookTypeCodeCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.BookTypeCodeCompleted(this, new BookTypeCodeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void BookTypeCodeAsync(string ExchCode, string FirmNumber) {
            this.BookTypeCodeAsync(ExchCode, FirmNumber, null);
        }
        
        /// <summary>
        /// Reuses the cached adapters after the first call, then queues the operation with both
        /// codes packed in parameter order.
        /// </summary>
        public void BookTypeCodeAsync(string ExchCode, string FirmNumber, object userState) {
            if ((this.onBeginBookTypeCodeDelegate == null)) {
                this.onBeginBookTypeCodeDelegate = new BeginOperationDelegate(this.OnBeginBookTypeCode);
            }
            if ((this.onEndBookTypeCodeDelegate == null)) {
                this.onEndBookTypeCodeDelegate = new EndOperationDelegate(this.OnEndBookTypeCode);
            }
            if ((this.onBookTypeCodeCompletedDelegate == null)) {
                this.onBookTypeCodeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnBookTypeCodeCompleted);
            }
            base.InvokeAsync(this.onBeginBookTypeCodeDelegate, new object[] {
                        ExchCode,
                        FirmNumber}, this.onEndBookTypeCodeDelegate, this.onBookTypeCodeCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Takes no arguments, so the service decides the whole content of the returned zip model.
        /// </summary>
        public Model.clsZipFile FillBranchBeneficaryCharges() {
            return base.Channel.FillBranchBeneficaryCharges();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginFillBranchBeneficaryCharges(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginFillBranchBeneficaryCharges(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndFillBranchBeneficaryCharges(System.IAsyncResult result) {
            return base.Channel.EndFillBranchBeneficaryCharges(result);
        }
        
        /// <summary>
        /// inValues is not read because FillBranchBeneficaryChargesAsync passes null for it, as no
        /// arguments need unpacking.
        /// </summary>
        private System.IAsyncResult OnBeginFillBranchBeneficaryCharges(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginFillBranchBeneficaryCharges(callback, asyncState);
        }
        
        private object[] OnEndFillBranchBeneficaryCharges(System.IAsyncResult result) {
            // Boxes the branch charges reply into Results[0] for the completion arguments.
            Model.clsZipFile retVal = this.EndFillBranchBeneficaryCharges(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// When this runs, the posted state already holds either the reply or the captured error.
        /// Without a subscriber, neither is observed.
        /// </summary>
        private void OnFillBranchBeneficaryChargesCompleted(object state) {
            if ((this.FillBranchBeneficaryChargesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.FillBranchBeneficaryChargesCompleted(this, new FillBranchBeneficaryChargesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Delegates to the user-state overload with null.
        /// </summary>
        public void FillBranchBeneficaryChargesAsync() {
            this.FillBranchBeneficaryChargesAsync(null);
        }
        
        public void FillBranchBeneficaryChargesAsync(object userState) {
            if ((this.onBeginFillBranchBeneficaryChargesDelegate == null)) {
                this.onBeginFillBranchBeneficaryChargesDelegate = new BeginOperationDelegate(this.OnBeginFillBranchBeneficaryCharges);
            }
            if ((this.onEndFillBranchBeneficaryChargesDelegate == null)) {
                this.onEndFillBranchBeneficaryChargesDelegate = new EndOperationDelegate(this.OnEndFillBranchBeneficaryCharges);
            }
            if ((this.onFillBranchBeneficaryChargesCompletedDelegate == null)) {
                this.onFillBranchBeneficaryChargesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnFillBranchBeneficaryChargesCompleted);
            }
            // A null argument array is passed because the operation has no inputs, and the
            // matching OnBegin adapter ignores it.
            base.InvokeAsync(this.onBeginFillBranchBeneficaryChargesDelegate, null, this.onEndFillBranchBeneficaryChargesDelegate, this.onFillBranchBeneficaryChargesCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Forwards the six settlement query values unchanged in declaration order. The two int
        /// parameters and the DateTime are sent as value types, so none of them can be null.
        /// </summary>
        public Model.clsZipFile getSettlementmaster(int tnAngleSelection, string tcExchangecode, string tcBooktypecode, int tnSettlement, System.DateTime tdTranDate, string lcOptionName) {
            return base.Channel.getSettlementmaster(tnAngleSelection, tcExchangecode, tcBooktypecode, tnSettlement, tdTranDate, lcOptionName);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetSettlementmaster(int tnAngleSelection, string tcExchangecode, string tcBooktypecode, int tnSettlement, System.DateTime tdTranDate, string lcOptionName, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetSettlementmaster(tnAngleSelection, tcExchangecode, tcBooktypecode, tnSettlement, tdTranDate, lcOptionName, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetSettlementmaster(System.IAsyncResult result) {
            return base.Channel.EndgetSettlementmaster(result);
        }
        
        private System.IAsyncResult OnBegingetSettlementmaster(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Unboxing requires the exact boxed type. The array built in getSettlementmasterAsync
            // boxes an int at index 0, so this cast succeeds. A value boxed as any other numeric
            // type would throw InvalidCastException here.
            int tnAngleSelection = ((int)(inValues[0]));
            string tcExchangecode = ((string)(inValues[1]));
            string tcBooktypecode = ((string)(inValues[2]));
            int tnSettlement = ((int)(inValues[3]));
            // Index 4 holds the boxed transaction date. Like the ints at indexes 0 and 3, it must
            // be unboxed as the same type it was boxed from.
            System.DateTime tdTranDate = ((System.DateTime)(inValues[4]));
            string lcOptionName = ((string)(inValues[5]));
            return this.BegingetSettlementmaster(tnAngleSelection, tcExchangecode, tcBooktypecode, tnSettlement, tdTranDate, lcOptionName, callback, asyncState);
        }
        
        private object[] OnEndgetSettlementmaster(System.IAsyncResult result) {
            // The settlement model becomes Results[0] of the completion arguments.
            Model.clsZipFile retVal = this.EndgetSettlementmaster(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Converts the base completion state into getSettlementmasterCompletedEventArgs for any
        /// attached handler.
        /// </summary>
        private void OngetSettlementmasterCompleted(object state) {
            if ((this.getSettlementmasterCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.getSettlementmasterCompleted(this, new getSettlementmasterCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Supplies a null user state to the full overload.
        /// </summary>
        public void getSettlementmasterAsync(int tnAngleSelection, string tcExchangecode, string tcBooktypecode, int tnSettlement, System.DateTime tdTranDate, string lcOptionName) {
            this.getSettlementmasterAsync(tnAngleSelection, tcExchangecode, tcBooktypecode, tnSettlement, tdTranDate, lcOptionName, null);
        }
        
        public void getSettlementmasterAsync(int tnAngleSelection, string tcExchangecode, string tcBooktypecode, int tnSettlement, System.DateTime tdTranDate, string lcOptionName, object userState) {
            if ((this.onBegingetSettlementmasterDelegate == null)) {
                this.onBegingetSettlementmasterDelegate = new BeginOperationDelegate(this.OnBegingetSettlementmaster);
            }
            if ((this.onEndgetSettlementmasterDelegate == null)) {
                this.onEndgetSettlementmasterDelegate = new EndOperationDelegate(this.OnEndgetSettlementmaster);
            }
            if ((this.ongetSettlementmasterCompletedDelegate == null)) {
                this.ongetSettlementmasterCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetSettlementmasterCompleted);
            }
            // The six values are boxed into slots 0 to 5 in the same order that
            // OnBegingetSettlementmaster reads them. For example, tnAngleSelection 2 lands at slot
            // 0 and tdTranDate at slot 4. Inserting a new parameter means updating both this array
            // and every index in the adapter.
            base.InvokeAsync(this.onBegingetSettlementmasterDelegate, new object[] {
                        tnAngleSelection,
                        tcExchangecode,
                        tcBooktypecode,
                        tnSettlement,
                        tdTranDate,
                        lcOptionName}, this.onEndgetSettlementmasterDelegate, this.ongetSettlementmasterCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends the combined exchange, book type and settlement string with the angle selection
        /// and option name, and returns the service's zip model synchronously.
        /// </summary>
        public Model.clsZipFile NoDeliveryInfo(string ExchBookTypeSettle, int tnAngleSelection, string tcOptionName) {
            return base.Channel.NoDeliveryInfo(ExchBookTypeSettle, tnAngleSelection, tcOptionName);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginNoDeliveryInfo(string ExchBookTypeSettle, int tnAngleSelection, string tcOptionName, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginNoDeliveryInfo(ExchBookTypeSettle, tnAngleSelection, tcOptionName, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndNoDeliveryInfo(System.IAsyncResult result) {
            return base.Channel.EndNoDeliveryInfo(result);
        }
        
        /// <summary>
        /// The string, int and string values are read from indexes 0, 1 and 2, the order in which
        /// NoDeliveryInfoAsync packs them. The int at index 1 must have been boxed as int.
        /// </summary>
        private System.IAsyncResult OnBeginNoDeliveryInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string ExchBookTypeSettle = ((string)(inValues[0]));
            int tnAngleSelection = ((int)(inValues[1]));
            string tcOptionName = ((string)(inValues[2]));
            return this.BeginNoDeliveryInfo(ExchBookTypeSettle, tnAngleSelection, tcOptionName, callback, asyncState);
        }
        
        private object[] OnEndNoDeliveryInfo(System.IAsyncResult result) {
            // Wraps the reply as the single result element.
            Model.clsZipFile retVal = this.EndNoDeliveryInfo(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises NoDeliveryInfoCompleted with typed arguments, or does nothing when no handler is
        /// attached.
        /// </summary>
        private void OnNoDeliveryInfoCompleted(object state) {
            if ((this.NoDeliveryInfoCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.NoDeliveryInfoCompleted(this, new NoDeliveryInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void NoDeliveryInfoAsync(string ExchBookTypeSettle, int tnAngleSelection, string tcOptionName) {
            this.NoDeliveryInfoAsync(ExchBookTypeSettle, tnAngleSelection, tcOptionName, null);
        }
        
        /// <summary>
        /// Caches the adapters on first use, then queues the call with the three arguments in
        /// parameter order.
        /// </summary>
        public void NoDeliveryInfoAsync(string ExchBookTypeSettle, int tnAngleSelection, string tcOptionName, object userState) {
            if ((this.onBeginNoDeliveryInfoDelegate == null)) {
                this.onBeginNoDeliveryInfoDelegate = new BeginOperationDelegate(this.OnBeginNoDeliveryInfo);
            }
            if ((this.onEndNoDeliveryInfoDelegate == null)) {
                this.onEndNoDeliveryInfoDelegate = new EndOperationDelegate(this.OnEndNoDeliveryInfo);
            }
            if ((this.onNoDeliveryInfoCompletedDelegate == null)) {
                this.onNoDeliveryInfoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnNoDeliveryInfoCompleted);
            }
            base.InvokeAsync(this.onBeginNoDeliveryInfoDelegate, new object[] {
                        ExchBookTypeSettle,
                        tnAngleSelection,
                        tcOptionName}, this.onEndNoDeliveryInfoDelegate, this.onNoDeliveryInfoCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Unlike most operations here, the reply is a plain string rather than a zip model.
        /// Whatever text the service returns is passed straight through.
        /// </summary>
        public string UpdateDelMarking(string NoDelivery, string tcOptionName) {
            return base.Channel.UpdateDelMarking(NoDelivery, tcOptionName);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginUpdateDelMarking(string NoDelivery, string tcOptionName, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateDelMarking(NoDelivery, tcOptionName, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndUpdateDelMarking(System.IAsyncResult result) {
            return base.Channel.EndUpdateDelMarking(result);
        }
        
        /// <summary>
        /// Reads the two strings in the order UpdateDelMarkingAsync packed them. Because both are
        /// strings, a mismatch in order would not fail but would send the values swapped.
        /// </summary>
        private System.IAsyncResult OnBeginUpdateDelMarking(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string NoDelivery = ((string)(inValues[0]));
            string tcOptionName = ((string)(inValues[1]));
            return this.BeginUpdateDelMarking(NoDelivery, tcOptionName, callback, asyncState);
        }
        
        private object[] OnEndUpdateDelMarking(System.IAsyncResult result) {
            // The string reply is stored at Results[0], where UpdateDelMarkingCompletedEventArgs
            // picks it up.
            string retVal = this.EndUpdateDelMarking(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// When this runs, the posted state carries either the string reply or the captured error.
        /// </summary>
        private void OnUpdateDelMarkingCompleted(object state) {
            if ((this.UpdateDelMarkingCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.UpdateDelMarkingCompleted(this, new UpdateDelMarkingCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UpdateDelMarkingAsync(string NoDelivery, string tcOptionName) {
            this.UpdateDelMarkingAsync(NoDelivery, tcOptionName, null);
        }
        
        /// <summary>
        /// Builds the three adapters once per client, then hands the packed arguments to
        /// InvokeAsync.
        /// </summary>
        public void UpdateDelMarkingAsync(string NoDelivery, string tcOptionName, object userState) {
            if ((this.onBeginUpdateDelMarkingDelegate == null)) {
                this.onBeginUpdateDelMarkingDelegate = new BeginOperationDelegate(this.OnBeginUpdateDelMarking);
            }
            if ((this.onEndUpdateDelMarkingDelegate == null)) {
                this.onEndUpdateDelMarkingDelegate = new EndOperationDelegate(this.OnEndUpdateDelMarking);
            }
            if ((this.onUpdateDelMarkingCompletedDelegate == null)) {
                this.onUpdateDelMarkingCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdateDelMarkingCompleted);
            }
            base.InvokeAsync(this.onBeginUpdateDelMarkingDelegate, new object[] {
                        NoDelivery,
                        tcOptionName}, this.onEndUpdateDelMarkingDelegate, this.onUpdateDelMarkingCompletedDelegate, userState);
        }
        
        /// <summary>
        /// A parameterless lookup that blocks until the service returns the branch list model.
        /// </summary>
        public Model.clsZipFile getBranchList() {
            return base.Channel.getBranchList();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetBranchList(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetBranchList(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetBranchList(System.IAsyncResult result) {
            return base.Channel.EndgetBranchList(result);
        }
        
        /// <summary>
        /// inValues is ignored because getBranchListAsync passes null.
        /// </summary>
        private System.IAsyncResult OnBegingetBranchList(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BegingetBranchList(callback, asyncState);
        }
        
        private object[] OnEndgetBranchList(System.IAsyncResult result) {
            // The branch list model becomes the only element of the result array.
            Model.clsZipFile retVal = this.EndgetBranchList(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Forwards the posted outcome to getBranchListCompleted subscribers as typed arguments.
        /// </summary>
        private void OngetBranchListCompleted(object state) {
            if ((this.getBranchListCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.getBranchListCompleted(this, new getBranchListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getBranchListAsync() {
            this.getBranchListAsync(null);
        }
        
        public void getBranchListAsync(object userState) {
            if ((this.onBegingetBranchListDelegate == null)) {
                this.onBegingetBranchListDelegate = new BeginOperationDelegate(this.OnBegingetBranchList);
            }
            if ((this.onEndgetBranchListDelegate == null)) {
                this.onEndgetBranchListDelegate = new EndOperationDelegate(this.OnEndgetBranchList);
            }
            if ((this.ongetBranchListCompletedDelegate == null)) {
                this.ongetBranchListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetBranchListCompleted);
            }
            // No argument array is passed, so the base class sees null as the inputs.
            base.InvokeAsync(this.onBegingetBranchListDelegate, null, this.onEndgetBranchListDelegate, this.ongetBranchListCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends the client name and branch code as given, and returns the matching client list
        /// model.
        /// </summary>
        public Model.clsZipFile getClientList(string ClientName, string BranchCode) {
            return base.Channel.getClientList(ClientName, BranchCode);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetClientList(string ClientName, string BranchCode, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetClientList(ClientName, BranchCode, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetClientList(System.IAsyncResult result) {
            return base.Channel.EndgetClientList(result);
        }
        
        /// <summary>
        /// Index 0 is the client name and index 1 is the branch code, the same order that
        /// getClientListAsync packs them.
        /// </summary>
        private System.IAsyncResult OnBegingetClientList(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string ClientName = ((string)(inValues[0]));
            string BranchCode = ((string)(inValues[1]));
            return this.BegingetClientList(ClientName, BranchCode, callback, asyncState);
        }
        
        private object[] OnEndgetClientList(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetClientList(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises getClientListCompleted only when someone has subscribed.
        /// </summary>
        private void OngetClientListCompleted(object state) {
            if ((this.getClientListCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.getClientListCompleted(this, new getClientListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getClientListAsync(string ClientName, string BranchCode) {
            this.getClientListAsync(ClientName, BranchCode, null);
        }
        
        public void getClientListAsync(string ClientName, string BranchCode, object userState) {
            if ((this.onBegingetClientListDelegate == null)) {
                this.onBegingetClientListDelegate = new BeginOperationDelegate(this.OnBegingetClientList);
            }
            if ((this.onEndgetClientListDelegate == null)) {
                this.onEndgetClientListDelegate = new EndOperationDelegate(this.OnEndgetClientList);
            }
            if ((this.ongetClientListCompletedDelegate == null)) {
                this.ongetClientListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetClientListCompleted);
            }
            base.InvokeAsync(this.onBegingetClientListDelegate, new object[] {
                        ClientName,
                        BranchCode}, this.onEndgetClientListDelegate, this.ongetClientListCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Besides the returned model, the service fills two out strings, a client-exists message
        /// and a transaction date check. The caller gets all three from a single round trip.
        /// </summary>
        public Model.clsZipFile getClient(out string ClientExistMessage, out string TransDateCheck, string ClientCode, string BranchCode, string OptionCalled) {
            return base.Channel.getClient(out ClientExistMessage, out TransDateCheck, ClientCode, BranchCode, OptionCalled);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetClient(string ClientCode, string BranchCode, string OptionCalled, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetClient(ClientCode, BranchCode, OptionCalled, callback, asyncState);
        }
        
        /// <summary>
        /// The out strings and the model are all read from the reply of the matching Begin call.
        /// Pass the IAsyncResult from BegingetClient.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetClient(out string ClientExistMessage, out string TransDateCheck, System.IAsyncResult result) {
            return base.Channel.EndgetClient(out ClientExistMessage, out TransDateCheck, result);
        }
        
        /// <summary>
        /// Unpacks the three input strings from indexes 0 to 2, following the order of
        /// getClientAsync.
        /// </summary>
        private System.IAsyncResult OnBegingetClient(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string ClientCode = ((string)(inValues[0]));
            string BranchCode = ((string)(inValues[1]));
            string OptionCalled = ((string)(inValues[2]));
            return this.BegingetClient(ClientCode, BranchCode, OptionCalled, callback, asyncState);
        }
        
        private object[] OnEndgetClient(System.IAsyncResult result) {
            // GetDefaultValueForInitialization returns the default of the type, so both locals
            // start as null before EndgetClient assigns them through its out parameters.
            string ClientExistMessage = this.GetDefaultValueForInitialization<string>();
            string TransDateCheck = this.GetDefaultValueForInitialization<string>();
            Model.clsZipFile retVal = this.EndgetClient(out ClientExistMessage, out TransDateCheck, result);
            // The out values are placed before the model. ClientExistMessage is at Results[0],
            // TransDateCheck at Results[1] and the model at Results[2], and
            // getClientCompletedEventArgs receives the array in exactly this layout.
            return new object[] {
                    ClientExistMessage,
                    TransDateCheck,
                    retVal};
        }
        
        /// <summary>
        /// Delivers the three-element result array, or the captured error, to getClientCompleted
        /// subscribers.
        /// </summary>
        private void OngetClientCompleted(object state) {
            if ((this.getClientCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.getClientCompleted(this, new getClientCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getClientAsync(string ClientCode, string BranchCode, string OptionCalled) {
            this.getClientAsync(ClientCode, BranchCode, OptionCalled, null);
        }
        
        /// <summary>
        /// Caches the adapters once, then queues the call. Only the input strings are packed,
        /// because the out values come back through OnEndgetClient.
        /// </summary>
        public void getClientAsync(string ClientCode, string BranchCode, string OptionCalled, object userState) {
            if ((this.onBegingetClientDelegate == null)) {
                this.onBegingetClientDelegate = new BeginOperationDelegate(this.OnBegingetClient);
            }
            if ((this.onEndgetClientDelegate == null)) {
                this.onEndgetClientDelegate = new EndOperationDelegate(this.OnEndgetClient);
            }
            if ((this.ongetClientCompletedDelegate == null)) {
                this.ongetClientCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetClientCompleted);
            }
            base.InvokeAsync(this.onBegingetClientDelegate, new object[] {
                        ClientCode,
                        BranchCode,
                        OptionCalled}, this.onEndgetClientDelegate, this.ongetClientCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Requests the codes for a single client and returns them as a zip model, blocking until
        /// the reply arrives.
        /// </summary>
        public Model.clsZipFile getDPCodes(string ClientCode) {
            return base.Channel.getDPCodes(ClientCode);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetDPCodes(string ClientCode, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetDPCodes(ClientCode, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetDPCodes(System.IAsyncResult result) {
            return base.Channel.EndgetDPCodes(result);
        }
        
        /// <summary>
        /// The client code is the only packed value, at index 0.
        /// </summary>
        private System.IAsyncResult OnBegingetDPCodes(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string ClientCode = ((string)(inValues[0]));
            return this.BegingetDPCodes(ClientCode, callback, asyncState);
        }
        
        private object[] OnEndgetDPCodes(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetDPCodes(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises getDPCodesCompleted with typed arguments built from the posted state.
        /// </summary>
        private void OngetDPCodesCompleted(object state) {
            if ((this.getDPCodesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.getDPCodesCompleted(this, new getDPCodesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getDPCodesAsync(string ClientCode) {
            this.getDPCodesAsync(ClientCode, null);
        }
        
        /// <summary>
        /// Lazily creates the three adapters, then queues the single-argument call.
        /// </summary>
        public void getDPCodesAsync(string ClientCode, object userState) {
            if ((this.onBegingetDPCodesDelegate == null)) {
                this.onBegingetDPCodesDelegate = new BeginOperationDelegate(this.OnBegingetDPCodes);
            }
            if ((this.onEndgetDPCodesDelegate == null)) {
                this.onEndgetDPCodesDelegate = new EndOperationDelegate(this.OnEndgetDPCodes);
            }
            if ((this.ongetDPCodesCompletedDelegate == null)) {
                this.ongetDPCodesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetDPCodesCompleted);
            }
            base.InvokeAsync(this.onBegingetDPCodesDelegate, new object[] {
                        ClientCode}, this.onEndgetDPCodesDelegate, this.ongetDPCodesCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends five values, among them a transaction date and an int reference number, and
        /// returns the delivery request model from the service.
        /// </summary>
        public Model.clsZipFile getDeliveryRequest(string ClientCode, System.DateTime transactiondate, string PanNumber, int tnEntirerefno, string tcReferencenumber) {
            return base.Channel.getDeliveryRequest(ClientCode, transactiondate, PanNumber, tnEntirerefno, tcReferencenumber);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetDeliveryRequest(string ClientCode, System.DateTime transactiondate, string PanNumber, int tnEntirerefno, string tcReferencenumber, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetDeliveryRequest(ClientCode, transactiondate, PanNumber, tnEntirerefno, tcReferencenumber, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetDeliveryRequest(System.IAsyncResult result) {
            return base.Channel.EndgetDeliveryRequest(result);
        }
        
        /// <summary>
        /// Adapter for the generic invoke path. The slots hold client code, transaction date, PAN
        /// number, entire reference number and reference number, in that order. The DateTime at
        /// index 1 and the int at index 3 must be boxed as exactly those types for the unboxing
        /// casts to succeed.
        /// </summary>
        private System.IAsyncResult OnBegingetDeliveryRequest(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string ClientCode = ((string)(inValues[0]));
            System.DateTime transactiondate = ((System.DateTime)(inValues[1]));
            string PanNumber = ((string)(inValues[2]));
            int tnEntirerefno = ((int)(inValues[3]));
            string tcReferencenumber = ((string)(inValues[4]));
            return this.BegingetDeliveryRequest(ClientCode, transactiondate, PanNumber, tnEntirerefno, tcReferencenumber, callback, asyncState);
        }
        
        /// <summary>
        /// Boxes the delivery request model into a one-element array so it appears as Results[0] of
        /// the completion arguments.
        /// </summary>
        private object[] OnEndgetDeliveryRequest(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetDeliveryRequest(result);
            return new object[] {
                    retVal};
        }
    }
}
