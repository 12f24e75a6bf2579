/*
 * Collects report filter criteria in a WPF panel: a transaction date, a set of exchange/settlement
 * entries, an optional operator and sort order, and then one client or a list of clients to step
 * through with the action control. Settlement rows come from the query-data service and are all
 * pre-checked. The lookup's text is parsed by getSegmentString into filter strings stored on the
 * shared NotionalPrfLossFilterCriteria, which is also the grid's DataContext. Each service call
 * creates a fresh proxy and subscribes a completion handler that removes itself. The handler
 * rebinds the client lookup, resets navigation and raises ButtonOkClick(false), while
 * ButtonInfo_Click raises ButtonOkClick(true) and locks the inputs until that reply arrives.
 */
using AppControls;
using FenraTo.Common;
using FenraTo.QueryDataProxy;
using FenraTo.MainReports;
using Model;
using ServiceAdapter;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

namespace FenraTo
{
    public partial class SettlementWiseCodes : UserControl
    {
        #region Constructor & Events

        /// <summary>
        /// Raised from txtAccCode_SelectedIndexChanged when the client lookup's text is empty. It
        /// is invoked without a null check, so a handler must be attached before a selection change
        /// can reach it.
        /// </summary>
        public delegate void LookUpEditHandler(object sender, RoutedEventArgs e);
        public event LookUpEditHandler AccChangedEvent;

        /// <summary>
        /// Order matters here: the action buttons start disabled until settlements arrive. The
        /// settlement request is started before binddropDown creates the filter object, and its
        /// completion handler runs later on the dispatcher.
        /// </summary>
        public SettlementWiseCodes()
        {
            InitializeComponent();
            // ChkZoom.ChkZoomCalled gates the settlement fetch below and every change made by
            // EnableControls and ButtonInfo_Click, so it is reset before either can run.
            ChkZoom.ChkZoomCalled = false;
            actionControl.EnableButton(ActionButtonType.NsdlScripAttachment, false);
            this.dockActionControl(false);
            _listSettlementEntity = new List<SettlementMasterEntity>();
            dtSTlWise_New = new List<SettlementMasterEntity>();
            // checkSettlementMaster requests settlements when the lookup has no items source, or
            // when it has none whose OP_DATE matches the chosen date.
            if (ChkZoom.ChkZoomCalled == false) this.checkSettlementMaster();
            // Must run before any path that calls clearClients or filterCriteriaValues, because
            // both write to objNotPrfLossFilterCriteria, which is created inside binddropDown.
            binddropDown();
        }

        #endregion Constructor & Events

        /// <summary>
        /// Raised with true when ButtonInfo_Click starts a client-list request, and with false
        /// whenever a client reply arrives, whether it succeeds or fails. It is invoked without a
        /// null check, so a subscriber is required.
        /// </summary>
        public delegate void OkClick(bool IsTrue);
        public event OkClick ButtonOkClick;

        #region Public Properties

        /// <summary>
        /// Bound as the exchange lookup's items source; each entry's NSelect flag is what
        /// getExchangeBook, ButtonInfo_Click and the lost-focus handler test. Each settlement reply
        /// replaces the list rather than merging into it.
        /// </summary>
        public List<SettlementMasterEntity> _listSettlementEntity = null;
        /// <summary>
        /// Source of the client lookup and of navigation. Every client reply replaces it with a new
        /// list, and clearClients resets it to an empty one.
        /// </summary>
        public List<ClientEntity> listClients = null;
        /// <summary>
        /// Shared criteria object that is also the LayoutGrid DataContext, so values written here
        /// reach bound controls and the service calls. It is null until binddropDown runs.
        /// </summary>
        public NotionalPrfLossFilterCriteria objNotPrfLossFilterCriteria = null;

        private List<SettlementMasterEntity> dtSTlWise_New = null;
        private QueryDataProxy.QueryDataServiceClient _QueryDataProxy = null;
        private MainReportProxy.MainReportServiceClient _MainReportProxy = null;
        private List<FinancialSorting> _FinancialSortingList = null;
        /// <summary>
        /// Holds the RECORDNUMBER of the client last copied into the filter, or the index passed by
        /// the navigator.
        /// </summary>
        int comboAccClientType = 0;
        int maxCount = 0;
        string exchangeBooktypeText;
        /// <summary>
        /// Scratch buffer for getSegmentString. It is reset at the start of each call, so the
        /// result never carries text from an earlier call.
        /// </summary>
        private string lvsDesc = string.Empty;
        public FormTypeName FormType { get; set; }
        public string tcBranchCode = string.Empty;
        /// <summary>
        /// Set to false when a client is accepted or the access-code dialog is opened, and to true
        /// when the confirmation is declined or the dialog closes with no code entered.
        /// </summary>
        private bool hasCanceled = false;

        /// <summary>
        /// Toggles the operator-criteria row. A change to either flag calls OnShowFlagsChanged,
        /// which reapplies both rows' visibility.
        /// </summary>
        public bool IsShowOperatorCriteria
        {
            get { return (bool)GetValue(ShowOperatorCriteriaProp); }
            set { SetValue(ShowOperatorCriteriaProp, value); }
        }

        public static readonly DependencyProperty ShowOperatorCriteriaProp =
            DependencyProperty.Register("ShowOperatorCriteria", typeof(bool), typeof(SettlementWiseCodes), new PropertyMetadata(false, OnShowFlagsChanged));

        public bool IsShowSorting
        {
            get { return (bool)GetValue(ShowSortingProp); }
            set { SetValue(ShowSortingProp, value); }
        }

        public static readonly DependencyProperty ShowSortingProp =
            DependencyProperty.Register("ShowSorting", typeof(bool), typeof(SettlementWiseCodes), new PropertyMetadata(false, OnShowFlagsChanged));

        /// <summary>
        /// Recomputes both row visibilities from the current property values, not only the one that
        /// changed. For example, setting IsShowSorting to true while IsShowOperatorCriteria stays
        /// false shows the sort row and leaves the operator row collapsed.
        /// </summary>
        private static void OnShowFlagsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SettlementWiseCodes ctl = (SettlementWiseCodes)d;
            ctl.operatorCriteria.Visibility = ctl.IsShowOperatorCriteria ? Visibility.Visible : Visibility.Collapsed;
            ctl.orderBy.Visibility = ctl.IsShowSorting ? Visibility.Visible : Visibility.Collapsed;
        }

        #endregion Public Properties


        /// <summary>
        /// Completion of getSettlementMaster, reached from the date editor's click. It clears
        /// clients first, so a new settlement load always invalidates any client list shown for the
        /// old selection.
        /// </summary>
        private void _QueryDataProxy_getSettlementDetailsCompleted(object SenderQ, getSettlementDetailsCompletedEventArgs eQ)
        {
            // The proxy is recreated on every request, so the handler detaches itself and fires
            // only once per subscription.
            _QueryDataProxy.getSettlementDetailsCompleted -= new EventHandler<getSettlementDetailsCompletedEventArgs>(_QueryDataProxy_getSettlementDetailsCompleted);

            clearClients();

            // Both the service error check and the result assignment must succeed. Otherwise the
            // lookup is emptied and preview and output actions stay disabled until the next load.
            if (DeCompressor.ErrorHandle(eQ.Error, "") && DeCompressor.AssignValue<List<SettlementMasterEntity>>(eQ.Result, out _listSettlementEntity, false))
            {
                if (_listSettlementEntity.Count > 0)
                {
                    // Pre-checks every settlement, so a fresh load starts with all entries
                    // selected and getExchangeBook finds at least one selected entry whenever the
                    // list is not empty.
                    foreach (SettlementMasterEntity _data in _listSettlementEntity)
                        _data.NSelect = true;
                }
                cboExchangeBooktype.ItemsSource = _listSettlementEntity;
                actionControl.EnableButton(ActionButtonType.NsdlScripAttachment, true);
                btnPreview.IsEnabled = true;
                getExchangeBook();
            }
            else
            {
                cboExchangeBooktype.ItemsSource = null;
                cboExchangeBooktype.Text = string.Empty;
                dockActionControl(false);
                btnPreview.IsEnabled = false;
            }
        }

        /// <summary>
        /// Completion of the constructor-time fetch. Unlike the handler above, it leaves the client
        /// list alone, and its failure path (emptying the lookup, refocusing the date, logging)
        /// runs only when an exception is thrown while applying the result.
        /// </summary>
        private void _QueryDataProxy_getSettlementDetailsCompleted1(object SenderQ, getSettlementDetailsCompletedEventArgs eQ)
        {
            _QueryDataProxy.getSettlementDetailsCompleted -= new EventHandler<getSettlementDetailsCompletedEventArgs>(_QueryDataProxy_getSettlementDetailsCompleted1);
            try
            {
                if (eQ.Error == null)
                {
                    if (DeCompressor.AssignValue<List<SettlementMasterEntity>>(eQ.Result, out _listSettlementEntity, false))
                    {
                        if (_listSettlementEntity.Count > 0)
                        {
                            foreach (SettlementMasterEntity _data in _listSettlementEntity)
                                _data.NSelect = true;
                        }
                        cboExchangeBooktype.ItemsSource = _listSettlementEntity;
                        actionControl.EnableButton(ActionButtonType.NsdlScripAttachment, true);
                        btnPreview.IsEnabled = true;
                        getExchangeBook();
                    }
                }
            }
            catch (Exception ex)
            {
                cboExchangeBooktype.ItemsSource = null;
                cboExchangeBooktype.Text = string.Empty;
                dockActionControl(false);
                // Queued through the dispatcher so the date editor takes focus after the current
                // handler has finished.
                Dispatcher.BeginInvoke(new Action(setFocus));
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Completion of the account-code lookup started in ctxtAccCode_LostFocus. The inputs and
        /// output actions are re-enabled before the result is checked, so they are usable whether
        /// the reply succeeds or fails.
        /// </summary>
        private void _QueryDataProxy_getClientDtlsCompleted(object SenderQ, getClientDtlsCompletedEventArgs eQ)
        {
            _QueryDataProxy.getClientDtlsCompleted -= new EventHandler<getClientDtlsCompletedEventArgs>(_QueryDataProxy_getClientDtlsCompleted);
            EnableControls(true);
            btnPreview.IsEnabled = true;
            dockActionControl(true);

            listClients = new List<ClientEntity>();
            // An empty reply counts as failure here, unlike the full-list handler below, so a code
            // that matches no client clears the lookup.
            if (DeCompressor.ErrorHandle(eQ.Error, "") && DeCompressor.AssignValue<List<ClientEntity>>(eQ.Result, out listClients, false) && listClients.Count > 0)
            {
                ButtonOkClick(false);
                cboClientCode.ItemsSource = listClients;
                cboClientCode.SelectedIndex = 0;
                txtAccCode.IsEnabled = true;
                txtBCompanyCode.Text = listClients[0].FIBSACCT;
                // PAN and branch are captured from the first client only while an account code is
                // typed. If that client has no PANNumber it is selected at once; otherwise
                // selection waits on the confirmation and access-code dialog.
                if(!string.IsNullOrWhiteSpace(txtAccCode.Text))
                {
                    tcPANNumber = listClients[0].PANNumber; 
                    tcBranchCode = listClients[0].BRCODE;
                    if (string.IsNullOrWhiteSpace(listClients[0].PANNumber))
                    {
                        hasCanceled = false;
                        actionControl.ActiveIndex = 0;
                        // Navigation restarts at position 0 with a total equal to the number of
                        // returned clients.
                        actionControl._TotalCount = maxCount = listClients.Count;
                        filterCriteriaValues(listClients[0]);
                        selectClient();
                    }
                    else
                    {
                        // For any CallingAssembly value other than "1", the Closed subscription
                        // carries the flow on to the access-code dialog. The "1" branch only shows
                        // the message and selects nothing.
                        if (MySettings.CallingAssembly != "1")
                        {
                            EventHandler objEventHandler = new EventHandler(clientPAN_objMyMessageHelper_Closed);
                            MyMessageHelper.Closed += objEventHandler;
                            MyMessageHelper.ShowConfirmation(string.Format("Client Website Access Code does not exist ... \nDownload Client's FIXED Access Code from {0}.?", "FIBSOnline Website"));
                        }
                        else
                        {
                            MyMessageBox message = MyMessageHelper.ShowConfirmation("Client Website Access Code does not exist.");
                        }
                    }
                }
            }
            else
            {
                ButtonOkClick(false);
                dockActionControl(false);
                clearClients();
            }
        }

        /// <summary>
        /// Closed is a shared static event, so the handler detaches itself first to avoid running
        /// again for later, unrelated messages.
        /// </summary>
        private void clientPAN_objMyMessageHelper_Closed(object sender, EventArgs e)
        {
            MyMessageHelper.Closed -= clientPAN_objMyMessageHelper_Closed;
            // A true CloseFlag opens a modal access-code window for the first client's PANNumber.
            // Its OK event completes the client selection, and its close event records a cancel.
            if (MyMessageHelper.CloseFlag == true)
            {
                hasCanceled = false;
                MyDxWindow objWindow = new MyDxWindow();
                objWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                objWindow.ResizeMode = ResizeMode.NoResize;
                objWindow.SizeToContent = SizeToContent.WidthAndHeight;
                objWindow.VerticalAlignment = VerticalAlignment.Center;
                objWindow.HorizontalAlignment = HorizontalAlignment.Center;
                objWindow.Title = "Client Access Code";
                objClientPANForm = new ClientPAN(listClients[0].PANNumber, objWindow);
                objWindow.Content = objClientPANForm;
                // Gives the window the form's action control so the window can work with the
                // form's own buttons.
                objWindow._CurrActionControl = objClientPANForm.actionControl;
                objClientPANForm.OkClickEvent += new EventHandler(objClientPANForm_OkClickEvent);
                objClientPANForm.CloseEvent += new EventHandler(objClientPANForm_CloseEvent);
                objWindow.ShowDialog();
            }
            else
            {
                hasCanceled = true;
            }
        }

        void objClientPANForm_CloseEvent(object sender, EventArgs e)
        {
            // Only a blank tcPANEmpty on the form counts as cancelled when the window closes.
            if (string.IsNullOrWhiteSpace(objClientPANForm.tcPANEmpty))
            {
                hasCanceled = true;
            }
        }

        ClientPAN objClientPANForm = null;
        /// <summary>
        /// Repeats the success steps of the account-code reply once the access code has been
        /// confirmed: bind the list, select the first client, reset navigation and copy the first
        /// client into the filter.
        /// </summary>
        void objClientPANForm_OkClickEvent(object sender, EventArgs e)
        {
            ButtonOkClick(false);
            cboClientCode.ItemsSource = listClients;
            cboClientCode.SelectedIndex = 0;
            txtAccCode.IsEnabled = true;
            txtBCompanyCode.Text = listClients[0].FIBSACCT;
            actionControl.ActiveIndex = 0;
            actionControl._TotalCount = maxCount = listClients.Count;
            filterCriteriaValues(listClients[0]);
            selectClient();
        }

        /// <summary>
        /// Completion of the full client list for every form type except DayClosing. Unlike the
        /// account-code reply, an empty list still counts as success: it binds an empty lookup with
        /// a total of 0 and copies nothing into the filter.
        /// </summary>
        private void _QueryDataProxy_getClientListCompleted(object SenderQ, getClientListCompletedEventArgs eQ)
        {
            _QueryDataProxy.getClientListCompleted -= new EventHandler<getClientListCompletedEventArgs>(_QueryDataProxy_getClientListCompleted);
            EnableControls(true);
            btnPreview.IsEnabled = true;
            dockActionControl(true);

            listClients = new List<ClientEntity>();
            if (DeCompressor.ErrorHandle(eQ.Error, "") && DeCompressor.AssignValue<List<ClientEntity>>(eQ.Result, out listClients, false))
            {
                ButtonOkClick(false);
                cboClientCode.IsEnabled = true;
                cboClientCode.ItemsSource = listClients;
                actionControl.ActiveIndex = 0;
                actionControl._TotalCount = maxCount = listClients.Count;
                if (listClients.Count > 0)
                    filterCriteriaValues(listClients[0]);
            }
            else
            {
                ButtonOkClick(false);
                dockActionControl(false);
                clearClients();
                // Reached on a service error or when the result cannot be assigned; the lookup is
                // disabled and emptied first.
                MyMessageBox message = MyMessageHelper.ShowMessage("An error occured while fetching Client Details.  Try Later...", "Client Details", null);
            }
        }

        /// <summary>
        /// DayClosing counterpart of the full-list handler, fed by the main-report service's bill
        /// list. It handles the reply the same way but leaves the preview button's state unchanged.
        /// </summary>
        private void _MainReportProxy_getClientBillListCompleted(object SenderQ, MainReportProxy.getClientBillListCompletedEventArgs eQ)
        {
            _MainReportProxy.getClientBillListCompleted -= new EventHandler<MainReportProxy.getClientBillListCompletedEventArgs>(_MainReportProxy_getClientBillListCompleted);
            EnableControls(true);
            dockActionControl(true);

            listClients = new List<ClientEntity>();
            if (DeCompressor.ErrorHandle(eQ.Error, "") && DeCompressor.AssignValue<List<ClientEntity>>(eQ.Result, out listClients, false))
            {
                ButtonOkClick(false);
                cboClientCode.IsEnabled = true;
                cboClientCode.ItemsSource = listClients;
                actionControl.ActiveIndex = 0;
                actionControl._TotalCount = maxCount = listClients.Count;
                if (listClients.Count > 0)
                    filterCriteriaValues(listClients[0]);
            }
            else
            {
                ButtonOkClick(false);
                dockActionControl(false);
                clearClients();
                MyMessageBox message = MyMessageHelper.ShowMessage("An error occured while fetching Client Details.  Try Later...", "Client Details", null);
            }
        }

        #region Private Methods
        /// <summary>
        /// Fetches settlements for the selected date with the same request arguments as
        /// getSettlementMaster_IsSelect; only the completion handler differs.
        /// </summary>
        private void getSettlementMaster()
        {
            _QueryDataProxy = serviceAdapter.QueryDataServiceClient();
            _QueryDataProxy.getSettlementDetailsAsync(0, 9, string.Empty, string.Empty, 0, dpTransDate.DateTime, false);
            _QueryDataProxy.getSettlementDetailsCompleted += new EventHandler<getSettlementDetailsCompletedEventArgs>(_QueryDataProxy_getSettlementDetailsCompleted);
        }

        private void getSettlementMaster_IsSelect()
        {
            _QueryDataProxy = serviceAdapter.QueryDataServiceClient();
            _QueryDataProxy.getSettlementDetailsAsync(0, 9, string.Empty, string.Empty, 0, dpTransDate.DateTime, false);
            _QueryDataProxy.getSettlementDetailsCompleted += new EventHandler<getSettlementDetailsCompletedEventArgs>(_QueryDataProxy_getSettlementDetailsCompleted1);
        }

        /// <summary>
        /// Refetches only when the loaded list has no row whose OP_DATE equals the date part of the
        /// selected date. For example, a list loaded for day A has zero matches after the user
        /// picks day B, so it is fetched again. A loaded but empty list is never refetched here.
        /// </summary>
        private void checkSettlementMaster()
        {
            if (cboExchangeBooktype.ItemsSource != null)
            {
                // Assumes the items source is the List<SettlementMasterEntity> assigned by the
                // completion handlers.
                List<SettlementMasterEntity> _SettlementEntity = (List<SettlementMasterEntity>)cboExchangeBooktype.ItemsSource;
                if (_SettlementEntity.Count > 0)
                {
                    int _Count = _SettlementEntity.Count(p => p.OP_DATE.Equals(dpTransDate.DateTime.Date));
                    if (_Count == 0)
                    {
                        getSettlementMaster_IsSelect();
                    }
                }
            }
            else
            {
                getSettlementMaster_IsSelect();
            }
        }

        private void setFocus()
        {
            dpTransDate.Focus();
        }

        /// <summary>
        /// Leaves the criteria's OOWNCODE and FIBSACCT empty, so no client from an earlier result
        /// stays in the filter.
        /// </summary>
        private void clearClients()
        {
            cboClientCode.IsEnabled = false;
            cboClientCode.ItemsSource = listClients = new List<ClientEntity>();
            objNotPrfLossFilterCriteria.OOWNCODE = objNotPrfLossFilterCriteria.FIBSACCT = string.Empty;
        }

        /// <summary>
        /// Switches the export, mail, PDF, print, close and navigation buttons as one group; the
        /// scrip attachment button is switched separately by the settlement handlers.
        /// </summary>
        private void dockActionControl(bool isEnabled)
        {
            actionControl.EnableButton(ActionButtonType.Export, isEnabled);
            actionControl.EnableButton(ActionButtonType.Mail, isEnabled);
            actionControl.EnableButton(ActionButtonType.ExportPDF, isEnabled);
            actionControl.EnableButton(ActionButtonType.Print, isEnabled);
            actionControl.EnableButton(ActionButtonType.Close, isEnabled);
            actionControl.EnableButton(ActionButtonType.First, isEnabled);
            actionControl.EnableButton(ActionButtonType.Previous, isEnabled);
            actionControl.EnableButton(ActionButtonType.Next, isEnabled);
        }

        /// <summary>
        /// Rebuilds the segment filter strings from the lookup's current text whenever the checked
        /// settlements change. DayClosing has no branch here; its bill filter is built only in
        /// ButtonInfo_Click.
        /// </summary>
        private void getExchangeBook()
        {
            List<SettlementMasterEntity> firstStepEntity = this._listSettlementEntity.Where(P => P.NSelect.Equals(true)).ToList();
            if (firstStepEntity.Count > 0)
            {
                string DsplyMesg = string.Empty;
                int BooktypeCode = 0;

                // Called with the lookup so the helper can read the checked settlements; the same
                // variable receives both message outputs.
                string whereCndn = Helper.ExchBookSettle(cboExchangeBooktype, out DsplyMesg, out DsplyMesg, out BooktypeCode, string.Empty);

                if (FormType == FormTypeName.NotionalPnl)
                {
                    objNotPrfLossFilterCriteria.CashString = getSegmentString("C");
                    objNotPrfLossFilterCriteria.FoString = getSegmentString("D");
                    objNotPrfLossFilterCriteria.ClientListAngleSelection = 1;
                }
                else if (FormType == FormTypeName.RealisedPnl)
                {
                    // RealisedPnl passes multi-letter segment codes. In getSegmentString these
                    // fall into the branch that keeps only the RMS, RMX or EMAX entries, so both
                    // strings come from the same selection rule.
                    objNotPrfLossFilterCriteria.CashString = getSegmentString("CDERMKU");
                    objNotPrfLossFilterCriteria.FoString = getSegmentString("CDEFRMU");
                    objNotPrfLossFilterCriteria.ClientListAngleSelection = 2;
                }
                else if (FormType == FormTypeName.RealisedPnlTax)
                {
                    objNotPrfLossFilterCriteria.CashString = getSegmentString("C");
                    objNotPrfLossFilterCriteria.FoString = getSegmentString("D");
                    objNotPrfLossFilterCriteria.ClientListAngleSelection = 3;
                }
            }
            else
            {
                // With nothing checked, the lookup text is cleared, so getDayClosingExchBook will
                // also reject the next ButtonInfo_Click.
                cboExchangeBooktype.Text = string.Empty;
                MyMessageBox cMessageBox = MyMessageHelper.ShowMessage("Please select atleast one Exchange.", null);
            }
        }

        /// <summary>
        /// Returns an empty string when the lookup has text and a message otherwise;
        /// ButtonInfo_Click proceeds only on an exact empty-string match.
        /// </summary>
        private string getDayClosingExchBook()
        {
            string errMessage = string.Empty;
            if (string.IsNullOrEmpty(cboExchangeBooktype.Text))
            {
                errMessage = "Please select atleast one Exchange.";
            }
            return errMessage;
        }

        /// <summary>
        /// Runs from the constructor, so FormType here holds its value before any caller assigns
        /// the property. The third sort option and the criteria's FormType depend on it.
        /// </summary>
        private void binddropDown()
        {
            cboOperatorCriteria.ItemsSource = new OutputCriteriaList();
            _FinancialSortingList = new List<FinancialSorting>();
            FinancialSorting clsFinancialSorting = new FinancialSorting();
            clsFinancialSorting.SortingBy = "Client Name";
            clsFinancialSorting.SortingField = "Client_Name";
            _FinancialSortingList.Add(clsFinancialSorting);

            FinancialSorting clsFinancialSorting1 = new FinancialSorting();
            clsFinancialSorting1.SortingBy = "Client Code";
            clsFinancialSorting1.SortingField = "Client_code";

            _FinancialSortingList.Add(clsFinancialSorting1);
            if (FormType == FormTypeName.NotionalPnl || FormType == FormTypeName.RealisedPnl)
            {
                FinancialSorting clsFinancialSorting2 = new FinancialSorting();
                clsFinancialSorting2.SortingBy = "Payable/Receivable Side";
                clsFinancialSorting2.SortingField = "PANCSide";
                _FinancialSortingList.Add(clsFinancialSorting2);
            }
            cboOrderBy.ItemsSource = _FinancialSortingList;

            // Applies the flags' values at construction; later changes go through
            // OnShowFlagsChanged.
            if (!IsShowOperatorCriteria)
            {
                operatorCriteria.Visibility = Visibility.Collapsed;
            }

            if (!IsShowSorting)
            {
                orderBy.Visibility = Visibility.Collapsed;
            }
            // A new criteria object replaces any earlier one and becomes the grid's DataContext,
            // with client-name sorting and the AND operator as starting values.
            objNotPrfLossFilterCriteria = new NotionalPrfLossFilterCriteria();
            objNotPrfLossFilterCriteria.TransactionDate = System.DateTime.Now;
            objNotPrfLossFilterCriteria.SortingBy = "Client Name";
            objNotPrfLossFilterCriteria.OperatorCriteria = "AND";
            objNotPrfLossFilterCriteria.FormType = FormType;
            LayoutGrid.DataContext = objNotPrfLossFilterCriteria;
        }

        /// <summary>
        /// Builds one clause per lookup entry accepted for the given segment type. The lookup text
        /// is split into entries on ';' and each entry into parts on '-'. Accepted clauses are
        /// joined with "or "; the trailing "or " is cut by the Length - 3 substring and the whole
        /// is wrapped in parentheses. For example, two accepted entries give "((first)or
        /// (second))", and no accepted entries give an empty string.
        /// </summary>
        private string getSegmentString(string segmentType)
        {
            lvsDesc = string.Empty;
            string[] ExchangeSegmentStrArray;
            // Works from the displayed text, not the NSelect flags, so the result matches exactly
            // what the lookup shows.
            ExchangeSegmentStrArray = this.cboExchangeBooktype.Text.Split(';');
            if (ExchangeSegmentStrArray.Length > 0)
            {
                foreach (string ExchangeSegmentString in ExchangeSegmentStrArray)
                {
                    string[] arrExchangeSegment = ExchangeSegmentString.Split('-');
                    if (arrExchangeSegment.Length > 1)
                    {
                        // For these three form types the segment type picks the rule: "F" keeps
                        // entries whose second part is neither RMS nor RMX and whose third part is
                        // not EMAX. "C" drops RMX and third parts EM, C6 or EMAX, compared
                        // case-insensitively. Any other code keeps only RMS, RMX or EMAX entries.
                        if (FormType == FormTypeName.NotionalPnl || FormType == FormTypeName.RealisedPnlTax || FormType == FormTypeName.DayClosing)
                        {
                            if (segmentType.ToUpperInvariant() == "F")
                            {
                                if (arrExchangeSegment[1].Trim() != "RMS" & arrExchangeSegment[1].Trim() != "RMX" & arrExchangeSegment[2].Trim() != "EMAX")
                                {
                                    lvsDesc += string.Format("({0}.EXCHANGE='{1}' AND {0}.SETTTYPE='{2}')or ", segmentType, arrExchangeSegment[0].Trim(), segmentType, arrExchangeSegment[1].Trim(), segmentType, arrExchangeSegment[2]);
                                }
                            }
                            else if (segmentType.ToUpperInvariant() == "C")
                            {
                                if (arrExchangeSegment[1].Trim().ToUpperInvariant() != "RMX" & arrExchangeSegment[2].Trim().ToUpperInvariant() != "EM" & arrExchangeSegment[2].Trim().ToUpperInvariant() != "C6" & arrExchangeSegment[2].Trim().ToUpperInvariant() != "EMAX")
                                {
                                    lvsDesc += string.Format("({0}.EXCHANGE='{1}' AND {0}.SETTTYPE='{2}')or ", segmentType, arrExchangeSegment[0].Trim().ToUpperInvariant(), segmentType, arrExchangeSegment[1].Trim().ToUpperInvariant(), segmentType, arrExchangeSegment[2]);
                                }
                            }
                            else
                            {
                                if (arrExchangeSegment[1].Trim() == "RMS" || arrExchangeSegment[1].Trim() == "RMX" || arrExchangeSegment[2].Trim() == "EMAX")
                                {
                                    lvsDesc += string.Format("({0}.EXCHANGE='{1}' AND {0}.SETTTYPE='{2}')or ", segmentType, arrExchangeSegment[0].Trim(), segmentType, arrExchangeSegment[1].Trim(), segmentType, arrExchangeSegment[2]);
                                }
                            }
                        }
                        else
                        {
                            // RealisedPnl uses only the "F" rule and the RMS/RMX/EMAX rule; any
                            // other form type adds nothing and gets an empty string.
                            if (FormType == FormTypeName.RealisedPnl)
                            {
                                if (segmentType.ToUpperInvariant() == "F")
                                {
                                    if (arrExchangeSegment[1].Trim() != "RMS" & arrExchangeSegment[1].Trim() != "RMX" & arrExchangeSegment[2].Trim() != "EMAX")
                                    {
                                        lvsDesc += string.Format("({0}.EXCHANGE='{1}' AND {0}.SETTTYPE='{2}')or ", segmentType, arrExchangeSegment[0].Trim(), segmentType, arrExchangeSegment[1].Trim(), segmentType, arrExchangeSegment[2]);
                                    }
                                }
                                else
                                {
                                    if (arrExchangeSegment[1].Trim() == "RMS" || arrExchangeSegment[1].Trim() == "RMX" || arrExchangeSegment[2].Trim() == "EMAX")
                                    {
                                        lvsDesc += string.Format("({0}.EXCHANGE='{1}' AND {0}.SETTTYPE='{2}')or ", segmentType, arrExchangeSegment[0].Trim(), segmentType, arrExchangeSegment[1].Trim(), segmentType, arrExchangeSegment[2]);
                                    }
                                }
                            }
                        }
                    }
                }
                if (lvsDesc.Length > 0)
                {
                    lvsDesc = string.Format("({0})", lvsDesc.Substring(0, lvsDesc.Length - 3));
                }
            }
            return lvsDesc;
        }

        /// <summary>
        /// Navigator entry point: the index is matched against each client's RECORDNUMBER rather
        /// than a list position. The action control is refreshed only when a match is found, and
        /// nothing happens if the list is null or empty.
        /// </summary>
        private void filterCriteriaValues(int index)
        {
            List<ClientEntity> lstClientEntity;
            comboAccClientType = index;
            if (listClients != null)
            {
                if (listClients.Count > 0)
                {
                    lstClientEntity = (from P in this.listClients
                                       where P.RECORDNUMBER.Equals(index)
                                       select P).ToList<ClientEntity>();
                    if (lstClientEntity.Count > 0)
                    {
                        filterCriteriaValues(lstClientEntity[0]);
                        bool getResult = this.actionControl.RefreshFunc();
                    }
                }
            }
        }

        /// <summary>
        /// Copies the client's owner code and account into the shared criteria and records its
        /// RECORDNUMBER; later service calls and bound controls read these values.
        /// </summary>
        private void filterCriteriaValues(ClientEntity obj)
        {
            if (!string.IsNullOrWhiteSpace(objNotPrfLossFilterCriteria.OOWNCODE))
                if (objNotPrfLossFilterCriteria.OOWNCODE.Equals(obj.OOWNCODE))
                    objNotPrfLossFilterCriteria.OOWNCODE = "";
            objNotPrfLossFilterCriteria.OOWNCODE = obj.OOWNCODE;
            objNotPrfLossFilterCriteria.FIBSACCT = obj.FIBSACCT;
            comboAccClientType = obj.RECORDNUMBER; 
        }

        /// <summary>
        /// Syncs the criteria and the navigator with the lookup's current item. The navigator's
        /// index is assigned only when it differs from the client's RECORDNUMBER, so an unchanged
        /// selection leaves navigation alone.
        /// </summary>
        private void selectClient()
        {
            if (!string.IsNullOrEmpty(cboClientCode.Text) && listClients != null)
            {
                if (listClients.Count > 0)
                {
                    ClientEntity _Entity = (ClientEntity)cboClientCode.SelectedItem;
                    if (_Entity != null)
                    {
                        filterCriteriaValues(_Entity);
                        if (_Entity.RECORDNUMBER != actionControl.ActiveIndex)
                            actionControl.ActiveIndex = _Entity.RECORDNUMBER;
                    }
                }
            }
        }
        #endregion Private Methods


        #region Public Methods
        /// <summary>
        /// Snapshot of the exchange lookup's text, taken when a client fetch starts; it is set only
        /// when a non-DayClosing form has checked settlements, or always for DayClosing.
        /// </summary>
        public string cboExchangeBooktypeText
        {
            get { return exchangeBooktypeText; }
            set { exchangeBooktypeText = value; }
        }

        /// <summary>
        /// Does nothing while ChkZoom.ChkZoomCalled is true, so that state keeps the inputs as they
        /// are in both directions.
        /// </summary>
        protected internal void EnableControls(bool IsTrue)
        {
            if (ChkZoom.ChkZoomCalled == false)
            {
                dpTransDate.IsEnabled = IsTrue;
                cboExchangeBooktype.IsEnabled = IsTrue;
                cboOperatorCriteria.IsEnabled = IsTrue;
                cboOrderBy.IsEnabled = IsTrue;
                cboClientCode.IsEnabled = IsTrue;
                txtNcompanyName.IsEnabled = IsTrue;
            }
        }

        public string tcPANNumber = string.Empty;
        /// <summary>
        /// Starts a full client-list load. It switches from account-code entry to the client
        /// lookup, checks that exchanges are chosen, then raises ButtonOkClick(true) and locks the
        /// inputs and preview. After building the segment filters for the form type, it sends
        /// either the bill-list or the client-list request. The inputs are unlocked again by that
        /// request's completion handler, or at once if validation fails.
        /// </summary>
        public void ButtonInfo_Click()
        {
            if (ChkZoom.ChkZoomCalled == false)
            {
                // Clears the PAN captured by a previous account-code lookup, since the list path
                // does not go through it.
                tcPANNumber = string.Empty;
                txtAccCode.Visibility = Visibility.Collapsed;
                txtBCompanyCode.Visibility = Visibility.Collapsed;
                cboClientCode.Visibility = Visibility.Visible;
                txtNcompanyName.Visibility = Visibility.Visible;

                if (FormType != FormTypeName.DayClosing)
                {
                    List<SettlementMasterEntity> firstStepEntity = this._listSettlementEntity.Where(P => P.NSelect.Equals(true)).ToList();

                    if (firstStepEntity.Count > 0)
                    {
                        {
                            string DsplyMesg = string.Empty;
                            int BooktypeCode = 0;
                            string whereCndn = Helper.ExchBookSettle(cboExchangeBooktype, out DsplyMesg, out DsplyMesg, out BooktypeCode, string.Empty);

                            cboExchangeBooktypeText = cboExchangeBooktype.Text;
                        }
                    }
                }
                else
                {
                    cboExchangeBooktypeText = cboExchangeBooktype.Text;
                }

                string errMessage = getDayClosingExchBook();
                if (errMessage == string.Empty)
                {
                    ButtonOkClick(true);
                    EnableControls(false);
                    btnPreview.IsEnabled = false;

                    if (FormType == FormTypeName.NotionalPnl)
                    {
                        objNotPrfLossFilterCriteria.CashString = getSegmentString("C");
                        objNotPrfLossFilterCriteria.FoString = getSegmentString("D");
                        objNotPrfLossFilterCriteria.ClientListAngleSelection = 1;
                    }
                    else if (FormType == FormTypeName.RealisedPnl)
                    {
                        objNotPrfLossFilterCriteria.CashString = getSegmentString("CDERMKU");
                        objNotPrfLossFilterCriteria.FoString = getSegmentString("CDEFRMU");
                        objNotPrfLossFilterCriteria.ClientListAngleSelection = 2;
                    }
                    else if (FormType == FormTypeName.RealisedPnlTax)
                    {
                        objNotPrfLossFilterCriteria.CashString = getSegmentString("C");
                        objNotPrfLossFilterCriteria.FoString = getSegmentString("D");
                        objNotPrfLossFilterCriteria.ClientListAngleSelection = 3;
                    }
                    else if (FormType == FormTypeName.DayClosing)
                    {
                        // DayClosing sends its selection as a bill filter and leaves the cash and
                        // F&O strings empty.
                        objNotPrfLossFilterCriteria.CashString = "";
                        objNotPrfLossFilterCriteria.FoString = "";
                        objNotPrfLossFilterCriteria.BillFilterString = getSegmentString("1");
                        objNotPrfLossFilterCriteria.ClientListAngleSelection = 1;

                    }
                    _QueryDataProxy = serviceAdapter.QueryDataServiceClient();
                    // The client lookup is emptied before the request, so stale clients are not
                    // shown while it is pending.
                    cboClientCode.ItemsSource = null;
                    txtNcompanyName.Text = string.Empty;
                    if (FormType == FormTypeName.DayClosing)
                    {
                        _MainReportProxy = serviceAdapter.MainReportServiceClient();
                        _MainReportProxy.getClientBillListAsync(
                            objNotPrfLossFilterCriteria.ClientListAngleSelection,
                            objNotPrfLossFilterCriteria.SortingBy,
                            objNotPrfLossFilterCriteria.BillFilterString,
                            objNotPrfLossFilterCriteria.tcStartclientcode,
                            objNotPrfLossFilterCriteria.tcEndclientcode,
                            objNotPrfLossFilterCriteria.tcStartclientname,
                            objNotPrfLossFilterCriteria.tcEndclientname,
                            objNotPrfLossFilterCriteria.tcClientfilter);

                        _MainReportProxy.getClientBillListCompleted += new EventHandler<MainReportProxy.getClientBillListCompletedEventArgs>(_MainReportProxy_getClientBillListCompleted);
                    }
                    else
                    {
                        _QueryDataProxy.getClientListAsync(
                            objNotPrfLossFilterCriteria.ClientListAngleSelection,
                            objNotPrfLossFilterCriteria.SortingBy,
                            objNotPrfLossFilterCriteria.CashString,
                            objNotPrfLossFilterCriteria.FoString);

                        _QueryDataProxy.getClientListCompleted += new EventHandler<getClientListCompletedEventArgs>(_QueryDataProxy_getClientListCompleted);
                    }
                }
                else
                {
                    EnableControls(true);
                    MyMessageBox cMessageBox = MyMessageHelper.ShowError(errMessage);
                }
            }
        }
        #endregion Public Methods

        #region IDisposable Members

        /// <summary>
        /// Detaches events, aborts both proxies and removes every completion handler; new delegate
        /// instances work for removal because delegates compare by target and method. It also
        /// unhooks the handlers wired to the lookups and the account box and drops references to
        /// the named elements, so the control cannot be used after this call.
        /// </summary>
        public void Dispose()
        {
            AccChangedEvent = null;
            ButtonOkClick = null;
            _listSettlementEntity = null;
            listClients = null;
            objNotPrfLossFilterCriteria = null;
            dtSTlWise_New = null;
            _FinancialSortingList = null;
            cboExchangeBooktypeText = null;
            lvsDesc = null;

            if (_QueryDataProxy != null)
            {
                _QueryDataProxy.Abort();
                _QueryDataProxy.getSettlementDetailsCompleted -= new EventHandler<getSettlementDetailsCompletedEventArgs>(_QueryDataProxy_getSettlementDetailsCompleted);
                _QueryDataProxy.getSettlementDetailsCompleted -= new EventHandler<getSettlementDetailsCompletedEventArgs>(_QueryDataProxy_getSettlementDetailsCompleted1);
                _QueryDataProxy.getClientDtlsCompleted -= new EventHandler<getClientDtlsCompletedEventArgs>(_QueryDataProxy_getClientDtlsCompleted);
                _QueryDataProxy.getClientListCompleted -= new EventHandler<getClientListCompletedEventArgs>(_QueryDataProxy_getClientListCompleted);
                _QueryDataProxy = null;
            }

            if (_MainReportProxy != null)
            {
                _MainReportProxy.Abort();
                _MainReportProxy.getClientBillListCompleted -= new EventHandler<MainReportProxy.getClientBillListCompletedEventArgs>(_MainReportProxy_getClientBillListCompleted);
                _MainReportProxy = null;
            }

            cboExchangeBooktype.PopupClosed -= new DevExpress.Xpf.Editors.ClosePopupEventHandler(cboExchangeBooktype_PopupClosed);
            cboOrderBy.KeyDown -= new KeyEventHandler(cboSorting_KeyDown);
            cboClientCode.SelectedIndexChanged -= new RoutedEventHandler(txtAccCode_SelectedIndexChanged);
            txtAccCode.LostFocus -= new RoutedEventHandler(ctxtAccCode_LostFocus);
            LayoutGrid = null;   // <Grid> 
            Layout = null;  // <dxlc:LayoutControl> 
            LayoutGroup1 = null;  // <dxlc:LayoutGroup> 
            ItemSelection = null;  // <dxlc:LayoutGroup> 
            Item1 = null;  // <dxlc:LayoutItem> 
            dpTransDate = null;  // <dxe:DateEdit> 
            Item2 = null;  // <dxlc:LayoutItem> 
            cboExchangeBooktype = null;  // <local:MyLookUp> 
            operatorCriteria = null;  // <dxlc:LayoutItem> 
            cboOperatorCriteria = null;  // <dxe:ComboBoxEdit> 
            orderBy = null;  // <dxlc:LayoutItem> 
            cboOrderBy = null;  // <dxe:ComboBoxEdit> 
            Item5 = null;  // <dxlc:LayoutItem> 
            cboClientCode = null;  // <dxg:LookUpEdit> 
            txtAccCode = null;  // <dxe:TextEdit> 
            txtNcompanyName = null;  // <dxe:TextEdit> 
            txtBCompanyCode = null;  // <dxe:TextEdit> 
            actionControl = null;  // <Local:ActionControl> 
            btnPreview = null;  // <local:MyButton> 
        }
        #endregion IDisposable Members

        #region Event Hanlders
        private void cboExchangeBooktype_KeyDown(object sender, KeyEventArgs e)
        {
            Control control = (Control)sender;
            if (e.Key == Key.Space)
            {
				// The cast assumes the sender is a DevExpress lookup editor; any other sender
				// throws.
				DevExpress.Xpf.Editors.LookUpEditBase lookUpEditBase = (DevExpress.Xpf.Editors.LookUpEditBase)control;
				if (lookUpEditBase.IsPopupOpen)	lookUpEditBase.ShowPopup();	else lookUpEditBase.ClosePopup();
            }
        }

        /// <summary>
        /// Re-evaluates the checked settlements after the popup closes, so the filter strings
        /// follow the user's changes; it is skipped while no settlement list is loaded.
        /// </summary>
        private void cboExchangeBooktype_PopupClosed(object sender, DevExpress.Xpf.Editors.ClosePopupEventArgs e)
        {
            if (cboExchangeBooktype.ItemsSource != null)
                getExchangeBook();
        }

        /// <summary>
        /// Space opens the sort popup when it is closed and closes it when it is open.
        /// </summary>
        private void cboSorting_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                if (cboOrderBy.IsPopupOpen)
                {
                    cboOrderBy.IsPopupOpen = false;
                }
                else
                {
                    cboOrderBy.IsPopupOpen = true;
                }
            }
        }

        /// <summary>
        /// Wired to the client lookup's SelectedIndexChanged. Selecting a client updates the
        /// criteria and navigator; an emptied lookup notifies subscribers through AccChangedEvent
        /// instead.
        /// </summary>
        private void txtAccCode_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            selectClient();
            if (string.IsNullOrEmpty(cboClientCode.Text))
                AccChangedEvent(sender, e);
        }

        /// <summary>
        /// Account-code path: it runs only for a non-empty, editable code, builds the same segment
        /// strings as the list path and asks for that client's details. Here DayClosing uses the
        /// "C" and "D" strings like NotionalPnl instead of a bill filter.
        /// </summary>
        private void ctxtAccCode_LostFocus(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(txtAccCode.Text) && !txtAccCode.IsReadOnly)
            {
                List<SettlementMasterEntity> firstStepEntity;

                if (FormType != FormTypeName.DayClosing)
                {
                    firstStepEntity = this._listSettlementEntity.Where(P => P.NSelect.Equals(true)).ToList();

                    if (firstStepEntity.Count > 0)
                    {
                        {
                            string DsplyMesg = string.Empty;
                            int BooktypeCode = 0;
                            string whereCndn = Helper.ExchBookSettle(cboExchangeBooktype, out DsplyMesg, out DsplyMesg, out BooktypeCode, string.Empty);

                            cboExchangeBooktypeText = cboExchangeBooktype.Text;
                        }
                    }
                }
                else
                {
                    cboExchangeBooktypeText = cboExchangeBooktype.Text;
                }

                if (FormType == FormTypeName.NotionalPnl || FormType == FormTypeName.DayClosing)
                {
                    objNotPrfLossFilterCriteria.CashString = getSegmentString("C");
                    objNotPrfLossFilterCriteria.FoString = getSegmentString("D");
                    objNotPrfLossFilterCriteria.ClientListAngleSelection = 1;
                }
                else if (FormType == FormTypeName.RealisedPnl)
                {
                    objNotPrfLossFilterCriteria.CashString = getSegmentString("CDERMKU");
                    objNotPrfLossFilterCriteria.FoString = getSegmentString("CDEFRMU");
                    objNotPrfLossFilterCriteria.ClientListAngleSelection = 2;
                }
                else if (FormType == FormTypeName.RealisedPnlTax)
                {
                    objNotPrfLossFilterCriteria.CashString = getSegmentString("C");
                    objNotPrfLossFilterCriteria.FoString = getSegmentString("D");
                    objNotPrfLossFilterCriteria.ClientListAngleSelection = 3;
                }
                String tcCode = txtAccCode.Text;
                _QueryDataProxy = serviceAdapter.QueryDataServiceClient();
                _QueryDataProxy.getClientDtlsAsync(objNotPrfLossFilterCriteria.ClientListAngleSelection,
                                objNotPrfLossFilterCriteria.SortingBy, objNotPrfLossFilterCriteria.CashString,
                                objNotPrfLossFilterCriteria.FoString, tcCode);
                _QueryDataProxy.getClientDtlsCompleted += new EventHandler<getClientDtlsCompletedEventArgs>(_QueryDataProxy_getClientDtlsCompleted);
            }
        }

        /// <summary>
        /// The action control passes the new navigation position, which filterCriteriaValues treats
        /// as a RECORDNUMBER.
        /// </summary>
        private void ucActionButtons_Click(object value, int val)
        {
            filterCriteriaValues(val);
        }

        /// <summary>
        /// Same date check as checkSettlementMaster, but it fetches through getSettlementMaster,
        /// whose handler also clears the client list. Converting the DateTime to DateTime returns
        /// the same value.
        /// </summary>
        private void MyButtonEdit_Click(object sender, MouseButtonEventArgs e)
        {
            if (cboExchangeBooktype.ItemsSource != null)
            {
                List<SettlementMasterEntity> _SettlementEntity = (List<SettlementMasterEntity>)cboExchangeBooktype.ItemsSource;
                if (_SettlementEntity.Count > 0)
                {
                    int _Count = _SettlementEntity.Where(p => p.OP_DATE.Equals(Convert.ToDateTime(dpTransDate.DateTime.Date))).Count();
                    if (_Count == 0)
                    {
                        getSettlementMaster();
                    }
                }
            }
            else
            {
                getSettlementMaster();
            }
        }
        #endregion
    }
}
