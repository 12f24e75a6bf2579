/*
 * Collects the filter criteria for a client-level report (transaction date, exchange and
 * settlement choice, sorting and an account code) into one NotionalPrfLossFilterCriteria object,
 * which is bound as the layout's DataContext. Settlement rows come asynchronously from the query
 * data service into a multi-select lookup, and PrepareExchangeOption turns the lookup's text into
 * SQL predicate fragments chosen by FormType. ButtonInfo_Click validates the choice, builds those
 * fragments and requests the client list: from the main report service for Billsum, otherwise from
 * the query data service. The completion handlers fill the account lookup and point the navigator
 * at the first client. Leaving the code box with a typed code requests that one client instead,
 * which may pass through a PAN confirmation dialog. Each request creates a fresh proxy, each
 * completion handler detaches itself, and Dispose aborts the proxies and drops handlers and
 * control references.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AppControls;

namespace FenraTo
{
    public partial class SettlementWiseCodes : UserControl
    {

        /// <summary>
        /// Raised from txtAccCode_SelectedIndexChanged only when the account lookup's text is
        /// empty. It is invoked without a null check, so a subscriber must be attached before that
        /// can happen.
        /// </summary>
        public delegate void LookUpEditHandler(object sender, RoutedEventArgs e);
        public event LookUpEditHandler AccChangedEvent;

        /// <summary>
        /// Raised with true just before ButtonInfo_Click sends its request, and with false when any
        /// client result arrives, found or not. Like AccChangedEvent it is invoked without a null
        /// check, so the host must subscribe.
        /// </summary>
        public delegate void OkClick(bool IsTrue);
        public event OkClick ButtonOkClick;

        /// <summary>
        /// Picks the aliases and codes used by PrepareExchangeOption and the
        /// ClientListAngleSelection value (1 for Notional, 2 for OPL, 3 for RPL, 1 for Billsum on
        /// submit). It also decides whether the client list comes from the main report service.
        /// AddDefaultValues reads it during construction, so the sorting list and the FormType
        /// stored in the criteria use its value at that moment.
        /// </summary>
        public Model.FormTypeName FormType { get; set; }
        /// <summary>
        /// Snapshot of the settlement lookup's text, taken on submit and when a typed code is
        /// looked up, after Helper.ExchBookSettle has run when a settlement is selected.
        /// </summary>
        public string cboExchangeBooktypeText { get; set; }

        /// <summary>
        /// CLR wrapper over ShowOperatorCriteriaProp. Setting it runs OnShowFlagsChanged, which
        /// shows or collapses lcOperatorCriteria.
        /// </summary>
        public bool IsShowOperatorCriteria
        {
            get { return (bool)GetValue(ShowOperatorCriteriaProp); }
            set { SetValue(ShowOperatorCriteriaProp, value); }
        }

        /// <summary>
        /// CLR wrapper over ShowSortingProp. Setting it runs OnShowFlagsChanged, which shows or
        /// collapses lcSortingBy.
        /// </summary>
        public bool IsShowSorting
        {
            get { return (bool)GetValue(ShowSortingProp); }
            set { SetValue(ShowSortingProp, value); }
        }

        /// <summary>
        /// Registered with a default of false, so the operator criteria item starts collapsed
        /// unless the host sets the flag.
        /// </summary>
        public static readonly DependencyProperty ShowOperatorCriteriaProp =
        DependencyProperty.Register("IsShowOperatorCriteria", typeof(bool), typeof(SettlementWiseCodes), new PropertyMetadata(false, OnShowFlagsChanged));

        /// <summary>
        /// Also defaults to false and shares the same change callback as the operator flag.
        /// </summary>
        public static readonly DependencyProperty ShowSortingProp =
        DependencyProperty.Register("IsShowSorting", typeof(bool), typeof(SettlementWiseCodes), new PropertyMetadata(false, OnShowFlagsChanged));

        /// <summary>
        /// Both visibilities are recomputed from both flags whichever one changed, so each layout
        /// item always matches its own flag. Values set before construction ends are covered by
        /// AddDefaultValues instead.
        /// </summary>
        private static void OnShowFlagsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SettlementWiseCodes ctl = (SettlementWiseCodes)d;
            ctl.lcOperatorCriteria.Visibility = ctl.IsShowOperatorCriteria ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            ctl.lcSortingBy.Visibility = ctl.IsShowSorting ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Settlement rows from the last successful load, also used as the lookup's ItemsSource.
        /// NSelect marks the rows the user picked, and every filter over this list uses that flag.
        /// </summary>
        public System.Collections.Generic.List<Model.SettlementMasterEntity> _listSettlementEntity = null;
        /// <summary>
        /// Clients returned by the last client query. Each RECORDNUMBER is matched against the
        /// navigator's index to find the row to show.
        /// </summary>
        public System.Collections.Generic.List<Model.ClientEntity> listClients = null;
        /// <summary>
        /// Shared filter object, created in AddDefaultValues and bound as LayoutRoot.DataContext.
        /// FormatComboString, ButtonInfo_Click, ctxtAccCode_LostFocus and SetClientcode write to
        /// it. ClearClient dereferences it, so it must exist before any completion handler runs.
        /// </summary>
        public Model.NotionalPrfLossFilterCriteria objNotPrfLossFilterCriteria = null;
        private System.Collections.Generic.List<Model.SettlementMasterEntity> listAccountPerCode = null;

        // Referenes to the WCF Service
        private FenraTo.QueryDataProxy.QueryDataServiceClient _QueryDataProxy = null;
        /// <summary>
        /// Created only on the Billsum path of ButtonInfo_Click, to fetch the bill client list.
        /// </summary>
        private FenraTo.MainReportProxy.MainReportServiceClient _MainReportProxy = null;


        /// <summary>
        /// Options for cboSorting. SortingBy holds the column name and SortingField holds the
        /// label.
        /// </summary>
        private System.Collections.Generic.List<Model.FinancialSorting> _listFinancialSorting = null;

        /// <summary>
        /// Last record number shown. It is set both from the navigator index and from the selected
        /// client.
        /// </summary>
        private int CurrentRecordNumber = 0;
        /// <summary>
        /// Mirrors navCrud._TotalCount, which is set to the size of each client list that arrives.
        /// </summary>
        private int MaxRecordNumber = 0;

        /// <summary>
        /// Scratch state for PrepareExchangeOption. Both fields are overwritten on every call, so
        /// their values only mean something inside one call.
        /// </summary>
        private string[] _Exchanges;
        private string strInnerQuery = string.Empty;
        /// <summary>
        /// Branch code of the first client returned by getClientDtls, recorded only when
        /// ctxtAccCode has text.
        /// </summary>
        public string tcBranchCode = string.Empty;

        /// <summary>
        /// PAN of that same client. ButtonInfo_Click clears it before a new list search.
        /// </summary>
        public string tcPANNumber = string.Empty;
        /// <summary>
        /// False when the looked-up client has no PAN or the user accepts the PAN confirmation.
        /// True when the confirmation is declined, or when the PAN dialog closes while its
        /// tcPANEmpty is blank.
        /// </summary>
        bool lPanError = false;
        /// <summary>
        /// Holds the open PAN dialog so that objClientPANForm_CloseEvent can read its tcPANEmpty.
        /// </summary>
        FenraTo.Common.ClientPAN objClientPANForm = null;

        /// <summary>
        /// Lists are allocated before anything reads them, so NSelect filters run on an empty list
        /// instead of null before the first load arrives.
        /// </summary>
        public SettlementWiseCodes()
        {
            InitializeComponent();
            // Because the flag is cleared here, the check below always passes in the constructor
            // and the settlement load is started.
            MainReports.ChkZoom.ChkZoomCalled = false;
            navCrud.EnableButton(ActionButtonType.Refresh, false);
            // Everything except Refresh starts disabled. Refresh is enabled only once settlement
            // rows load.
            EnableButtons(false);
            _listSettlementEntity = new List<Model.SettlementMasterEntity>();
            listAccountPerCode = new List<Model.SettlementMasterEntity>();

            if (!MainReports.ChkZoom.ChkZoomCalled)
                LoadExchSettleDtls();
            // Creates the criteria object and the DataContext after the settlement request has
            // been sent; the completion handler is what later fills the lookup.
            AddDefaultValues();
        }

        /// <summary>
        /// Completion for CallSettlementDetails, which the lookup's button starts. It detaches
        /// itself first so that a later request does not run this handler twice.
        /// </summary>
        private void _QueryDataProxy_getSettlementDetailsCompleted(object sender, FenraTo.QueryDataProxy.getSettlementDetailsCompletedEventArgs e)
        {
            _QueryDataProxy.getSettlementDetailsCompleted -= new EventHandler<FenraTo.QueryDataProxy.getSettlementDetailsCompletedEventArgs>(_QueryDataProxy_getSettlementDetailsCompleted);
            // A new settlement set invalidates any client list, so the account lookup and the code
            // and name in the criteria are cleared before the result is examined.
            ClearClient();
            // Execute runs only when ErrorHandle returns true. On success it replaces
            // _listSettlementEntity with the decoded rows.
            if (DeCompressor.ErrorHandle(e.Error, string.Empty) && DeCompressor.Execute(e.Result, out _listSettlementEntity))
            {
                if (_listSettlementEntity.Count > 0)
                {
                    // Every row is marked selected, so a fresh load starts with all settlements
                    // chosen and FormatComboString sees a non-empty selection.
                    foreach (var item in _listSettlementEntity)
                    {
                        item.NSelect = true;
                    }
                }
                cboExchangeBooktype.ItemsSource = _listSettlementEntity;
                navCrud.EnableButton(ActionButtonType.Refresh, true);
                ButtonInfoOk.IsEnabled = true;
                FormatComboString();
            }
            else
            {
                // On a service error or a failed decode, the lookup is emptied and submitting is
                // blocked until a reload succeeds.
                cboExchangeBooktype.ItemsSource = null;
                cboExchangeBooktype.Text = string.Empty;
                EnableButtons(false);
                ButtonInfoOk.IsEnabled = false;
            }
        }

        /// <summary>
        /// Completion for the constructor's load. Unlike the handler above, it leaves the lookup
        /// untouched when e.Error is set or decoding fails. It clears the lookup and logs only when
        /// an exception is thrown while the result is applied.
        /// </summary>
        private void _QueryDataProxy_getSettlementDetailsCompleted1(object sender, FenraTo.QueryDataProxy.getSettlementDetailsCompletedEventArgs e)
        {
            _QueryDataProxy.getSettlementDetailsCompleted -= new EventHandler<FenraTo.QueryDataProxy.getSettlementDetailsCompletedEventArgs>(_QueryDataProxy_getSettlementDetailsCompleted1);

            try
            {
                if (e.Error == null)
                    if (DeCompressor.Execute(e.Result, out _listSettlementEntity))
                    {
                        if (_listSettlementEntity.Count > 0)
                        {
                            foreach (var item in _listSettlementEntity)
                            {
                                item.NSelect = true;
                            }
                        }
                        cboExchangeBooktype.ItemsSource = _listSettlementEntity;
                        navCrud.EnableButton(ActionButtonType.Refresh, true);
                        ButtonInfoOk.IsEnabled = true;
                        FormatComboString();
                    }
            }
            catch (Exception ex)
            {
                cboExchangeBooktype.ItemsSource = null;
                cboExchangeBooktype.Text = string.Empty;
                EnableButtons(false);
                // Focus is queued on the dispatcher rather than set at once, so it takes effect
                // after the current handler has finished.
                Dispatcher.BeginInvoke(new Action(delegate()
                { dtTransaction.Focus(); }));
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Completion for the single-code lookup started in ctxtAccCode_LostFocus. Controls, the OK
        /// button and the navigator buttons are re-enabled before the result is checked, so the
        /// form is usable again on either outcome.
        /// </summary>
        private void _QueryDataProxy_getClientDtlsCompleted(object sender, FenraTo.QueryDataProxy.getClientDtlsCompletedEventArgs e)
        {
            _QueryDataProxy.getClientDtlsCompleted -= new EventHandler<FenraTo.QueryDataProxy.getClientDtlsCompletedEventArgs>(_QueryDataProxy_getClientDtlsCompleted);
            EnableControls(true);
            ButtonInfoOk.IsEnabled = true;
            EnableButtons(true);
            listClients = new List<Model.ClientEntity>();
            // Execute is reached only when no error was reported, and the list must also hold at
            // least one client for the success path.
            if (DeCompressor.ErrorHandle(e.Error, string.Empty) && DeCompressor.Execute(e.Result, out listClients) && listClients.Count > 0)
            {
                // Signals the host that the search has finished.
                ButtonOkClick(false);
                txtAccCode.ItemsSource = listClients;
                txtAccCode.SelectedIndex = 0;
                ctxtAccCode.IsEnabled = true;
                ctxtAccName.Text = listClients[0].FIBSACCT;
                // The PAN check runs only while the typed code is still present; with an empty box
                // the first client is listed but not selected into the criteria.
                if (!string.IsNullOrWhiteSpace(ctxtAccCode.Text))
                {
                    tcPANNumber = listClients[0].PANNumber;
                    tcBranchCode = listClients[0].BRCODE;
                    // A client without a PAN is selected at once: navigator reset to index 0,
                    // total count set, criteria filled, and the lookup synced by CheckEnteredCode.
                    if (string.IsNullOrWhiteSpace(listClients[0].PANNumber))
                    {
                        lPanError = false;
                        navCrud.ActiveIndex = 0;
                        // Chained assignment: the navigator's total and MaxRecordNumber both take
                        // the number of clients, for example 1 for a single matched code.
                        navCrud._TotalCount = MaxRecordNumber = listClients.Count;
                        SetClientcode(listClients[0]);
                        CheckEnteredCode();
                    }
                    else
                    {
                        // With a PAN present, every calling assembly except "LDDiet" gets a
                        // confirmation. Accepting it opens the ClientPAN dialog, and the selection
                        // steps then run from that dialog's OkClickEvent.
                        if (MySettings.CallingAssembly != "LDDiet")
                        {
                            // The handler is attached to a shared static Closed event and detaches
                            // itself first, so it runs only for this confirmation.
                            EventHandler closedHandler = null;
                            closedHandler = new EventHandler((src1, res) =>
                            {
                                MyMessageHelper.Closed -= closedHandler;
                                if (MyMessageHelper.CloseFlag == true)
                                {
                                    lPanError = false;//this is for no error. 
                                    // The dialog window is centred, fixed-size and sized to its
                                    // content. ShowDialog blocks until it closes.
                                    MyDxWindow objParentWindow = new MyDxWindow { WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen, ResizeMode = ResizeMode.NoResize, SizeToContent = SizeToContent.WidthAndHeight, VerticalAlignment = System.Windows.VerticalAlignment.Center, HorizontalAlignment = System.Windows.HorizontalAlignment.Center };
                                    objParentWindow.Title = "Client PAN Details";
                                    objClientPANForm = new FenraTo.Common.ClientPAN(listClients[0].PANNumber, objParentWindow);
                                    objParentWindow.Content = objClientPANForm;
                                    // Hands the dialog's own navigator to the window as its
                                    // current action control.
                                    objParentWindow._CurrActionControl = objClientPANForm.navCrud;
                                    objClientPANForm.OkClickEvent += new EventHandler(objClientPANForm_OkClickEvent);
                                    objClientPANForm.CloseEvent += new EventHandler(objClientPANForm_CloseEvent);
                                    objParentWindow.ShowDialog();
                                }
                                else
                                {
                                    lPanError = true;  //this is for error
                                }
                            });
                            MyMessageHelper.Closed += closedHandler;                            
                            // The format string has no placeholder, so string.Format returns it
                            // unchanged and the second argument does not appear in the message.
                            MyMessageHelper.ShowConfirmation(string.Format("Client does not exist to your branch. Please Enter PAN Number", "Client Mapping Problem"));

                        }
                        else
                        {
                            // On this path the client is listed in the lookup but not selected
                            // into the criteria.
                            MyMessageHelper.ShowConfirmation("Data does not exist for the Client Selected by you.");
                        }
                    }
                }
            }
            else
            {
                ButtonOkClick(false);
                EnableButtons(false);
                ClearClient();
            }
        }

        /// <summary>
        /// Marks an error only when the dialog reports a blank tcPANEmpty. Otherwise lPanError
        /// keeps the false set when the confirmation was accepted.
        /// </summary>
        private void objClientPANForm_CloseEvent(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(objClientPANForm.tcPANEmpty))
            {
                lPanError = true;
            }
        }

        /// <summary>
        /// Runs the same selection steps as the no-PAN path for the first client. It relies on
        /// listClients still holding the list returned by getClientDtls.
        /// </summary>
        private void objClientPANForm_OkClickEvent(object sender, EventArgs e)
        {
            ButtonOkClick(false);
            txtAccCode.ItemsSource = listClients;
            txtAccCode.SelectedIndex = 0;
            ctxtAccCode.IsEnabled = true;
            ctxtAccName.Text = listClients[0].FIBSACCT;
            navCrud.ActiveIndex = 0;
            navCrud._TotalCount = MaxRecordNumber = listClients.Count;
            SetClientcode(listClients[0]);
            CheckEnteredCode();
        }

        /// <summary>
        /// Completion for the non-Billsum list search. On success the lookup gets the list and the
        /// criteria take the first client through SetClientcode; the lookup's SelectedIndex is not
        /// set here.
        /// </summary>
        private void _QueryDataProxy_getClientListCompleted(object sender, FenraTo.QueryDataProxy.getClientListCompletedEventArgs e)
        {
            _QueryDataProxy.getClientListCompleted -= new EventHandler<FenraTo.QueryDataProxy.getClientListCompletedEventArgs>(_QueryDataProxy_getClientListCompleted);
            EnableControls(true);
            ButtonInfoOk.IsEnabled = true;
            EnableButtons(true);
            listClients = new List<Model.ClientEntity>();
            if (DeCompressor.ErrorHandle(e.Error, string.Empty) && DeCompressor.Execute(e.Result, out listClients) && listClients.Count > 0)
            {
                ButtonOkClick(false);
                txtAccCode.IsEnabled = true;
                txtAccCode.ItemsSource = listClients;
                navCrud.ActiveIndex = 0;
                // The navigator pages over all returned clients. Its index changes come back
                // through ActionControl_PagerIndexChanged.
                navCrud._TotalCount = MaxRecordNumber = listClients.Count;
                SetClientcode(listClients[0]);
            }
            else
            {
                // No clients, or a failed call: the host is told the search ended, navigation is
                // disabled and the client state is cleared before the message is shown.
                ButtonOkClick(false);
                EnableButtons(false);
                ClearClient();
                MyMessageHelper.ShowMessage("No Record", "No record found for selected settlement.", null);
            }
        }

        /// <summary>
        /// Completion for the Billsum list search, with the same steps as the query-service handler
        /// except that ButtonInfoOk is left as it is.
        /// </summary>
        private void _MainReportProxy_getClientBillListCompleted(object sender, FenraTo.MainReportProxy.getClientBillListCompletedEventArgs e)
        {
            _MainReportProxy.getClientBillListCompleted -= new EventHandler<FenraTo.MainReportProxy.getClientBillListCompletedEventArgs>(_MainReportProxy_getClientBillListCompleted);
            EnableControls(true);
            EnableButtons(true);
            listClients = new List<Model.ClientEntity>();
            if (DeCompressor.ErrorHandle(e.Error, string.Empty) && DeCompressor.Execute(e.Result, out listClients) && listClients.Count > 0)
            {
                ButtonOkClick(false);
                txtAccCode.IsEnabled = true;
                txtAccCode.ItemsSource = listClients;
                navCrud.ActiveIndex = 0;
                navCrud._TotalCount = MaxRecordNumber = listClients.Count;
                SetClientcode(listClients[0]);
            }
            else
            {
                ButtonOkClick(false);
                EnableButtons(false);
                ClearClient();
                MyMessageHelper.ShowMessage("No Record", "No record found for selected settlement.", null);
            }
        }

        /// <summary>
        /// Each call builds a new proxy, so a handler attached to an earlier proxy is not run for
        /// this request. Every argument except the transaction date is fixed.
        /// </summary>
        private void CallSettlementDetails()
        {
            _QueryDataProxy = ServiceFactory.CreateQueryDataClient();
            _QueryDataProxy.getSettlementDetailsAsync(0, 9, string.Empty, string.Empty, 0, dtTransaction.DateTime, false);
            _QueryDataProxy.getSettlementDetailsCompleted += new EventHandler<FenraTo.QueryDataProxy.getSettlementDetailsCompletedEventArgs>(_QueryDataProxy_getSettlementDetailsCompleted);
        }

        /// <summary>
        /// Same request as CallSettlementDetails, but completed by the handler that only clears the
        /// lookup when applying the result throws.
        /// </summary>
        private void CallSettlementDetailsLoad()
        {
            _QueryDataProxy = ServiceFactory.CreateQueryDataClient();
            _QueryDataProxy.getSettlementDetailsAsync(0, 9, string.Empty, string.Empty, 0, dtTransaction.DateTime, false);
            _QueryDataProxy.getSettlementDetailsCompleted += new EventHandler<FenraTo.QueryDataProxy.getSettlementDetailsCompletedEventArgs>(_QueryDataProxy_getSettlementDetailsCompleted1);
        }


        /// <summary>
        /// Leaves the account lookup disabled and empty. It replaces listClients with a fresh empty
        /// list rather than null, so later Count checks stay valid.
        /// </summary>
        private void ClearClient()
        {
            txtAccCode.IsEnabled = false;
            txtAccCode.ItemsSource = listClients = new List<Model.ClientEntity>();
            objNotPrfLossFilterCriteria.OOWNCODE = objNotPrfLossFilterCriteria.FIBSACCT = string.Empty;
        }

        /// <summary>
        /// Toggles the navigator's data and paging buttons together. Refresh is left out and is
        /// enabled on its own when settlements load.
        /// </summary>
        private void EnableButtons(bool IsTrue)
        {
            navCrud.EnableButton(ActionButtonType.Remove, IsTrue);
            navCrud.EnableButton(ActionButtonType.AddNew, IsTrue);
            navCrud.EnableButton(ActionButtonType.Save, IsTrue);
            navCrud.EnableButton(ActionButtonType.WhatsNew, IsTrue);
            navCrud.EnableButton(ActionButtonType.Export, IsTrue);
            navCrud.EnableButton(ActionButtonType.First, IsTrue);
            navCrud.EnableButton(ActionButtonType.Last, IsTrue);
            navCrud.EnableButton(ActionButtonType.Print, IsTrue);
        }

        /// <summary>
        /// Runs when settlements load and when the lookup's popup closes. With nothing selected it
        /// blanks the lookup text and warns; for Billsum it only calls the helper and sets no
        /// strings.
        /// </summary>
        private void FormatComboString()
        {
            // Rows with NSelect set are the ones the user has ticked.
            System.Collections.Generic.List<Model.SettlementMasterEntity> _listSelectedSettlements = _listSettlementEntity.Where(p => p.NSelect.Equals(true)).ToList<Model.SettlementMasterEntity>();
            if (_listSelectedSettlements.Count > 0)
            {
                string camount = string.Empty;
                int count = 0;
                // Runs before the exchange strings are built, because PrepareExchangeOption reads
                // the lookup's Text.
                Helper.ExchBookSettle(cboExchangeBooktype, out camount, out camount, out count, "");

                if (FormType == Model.FormTypeName.Notional)
                {
                    objNotPrfLossFilterCriteria.CashString = PrepareExchangeOption("Sauda");
                    objNotPrfLossFilterCriteria.FoString = PrepareExchangeOption("Fosauda");
                    objNotPrfLossFilterCriteria.ClientListAngleSelection = 1;

                }
                else if (FormType == Model.FormTypeName.OPL)
                {
                    objNotPrfLossFilterCriteria.CashString = PrepareExchangeOption("exSauda");
                    objNotPrfLossFilterCriteria.FoString = PrepareExchangeOption("Foexsauda");
                    objNotPrfLossFilterCriteria.ClientListAngleSelection = 2;
                }
                else if (FormType == Model.FormTypeName.RPL)
                {
                    objNotPrfLossFilterCriteria.CashString = PrepareExchangeOption("Sauda");
                    objNotPrfLossFilterCriteria.FoString = PrepareExchangeOption("Fosauda");
                    objNotPrfLossFilterCriteria.ClientListAngleSelection = 3;
                }
            }
            else
            {
                cboExchangeBooktype.Text = string.Empty;
                MyMessageHelper.ShowMessage("Exchange & Settlement Details not Selected");
            }        
        }

        /// <summary>
        /// Returns an empty string when valid. Callers compare against string.Empty, so any
        /// non-empty message means failure.
        /// </summary>
        private string ValidateControls()
        {
            string retmsg = string.Empty;
            if (string.IsNullOrEmpty(cboExchangeBooktype.Text))
            {
                retmsg = "Exchange BookType cannot be blank.";
            }
            return retmsg;
        }

        /// <summary>
        /// Fills the sorting and output choices and creates the criteria object. It runs inside the
        /// constructor, so it sees FormType and the two show flags as they are at construction.
        /// </summary>
        private void AddDefaultValues()
        {
            cboOutputCriteria.ItemsSource = new Model.OutputCriteriaList();
            _listFinancialSorting = new System.Collections.Generic.List<Model.FinancialSorting>();
            _listFinancialSorting.Add(new Model.FinancialSorting { SortingBy = "FIBSACCT", SortingField = "Alphabetical" });
            _listFinancialSorting.Add(new Model.FinancialSorting { SortingBy = "OOWNCODE", SortingField = "Codewise" });
            // The Branchwise option is offered only to the Notional and OPL forms.
            if (FormType == Model.FormTypeName.Notional || FormType == Model.FormTypeName.OPL)
            {
                _listFinancialSorting.Add(new Model.FinancialSorting { SortingBy = "BRCODE", SortingField = "Branchwise" });
            }
            cboSorting.ItemsSource = _listFinancialSorting;

            // Both flags are read here during construction; later changes are applied by
            // OnShowFlagsChanged.
            if (!IsShowOperatorCriteria)
            {
                lcOperatorCriteria.Visibility = System.Windows.Visibility.Collapsed;
            }
            if (!IsShowSorting)
            {
                lcSortingBy.Visibility = System.Windows.Visibility.Collapsed;
            }

            // The criteria object is created after the sorting list. Its default SortingBy,
            // "FIBSACCT", matches the first option, Alphabetical.
            objNotPrfLossFilterCriteria = new Model.NotionalPrfLossFilterCriteria();

            objNotPrfLossFilterCriteria.TransactionDate = DateTime.Now;
            objNotPrfLossFilterCriteria.SortingBy = "FIBSACCT";
            objNotPrfLossFilterCriteria.OperatorCriteria = "Product Level";
            objNotPrfLossFilterCriteria.FormType = FormType;

            // The DataContext is assigned last, so bindings pick up the defaults already set.
            LayoutRoot.DataContext = objNotPrfLossFilterCriteria;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; for example
        /// O'Neil becomes O''Neil.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the invariant integer text of the value, or null when it is not a whole number
        /// within long's range. For example " 0042 " gives "42", "-5" gives "-5" and "12a" gives
        /// null.
        /// </summary>
        private static string FormatSqlNumber(string value)
        {
            long number;
            return long.TryParse(value.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out number) ? number.ToString(CultureInfo.InvariantCulture) : null;
        }

        /// <summary>
        /// The lookup's text is split on ';' into entries and each entry on '-' into parts: part 0
        /// is compared with Exchcode, part 1 with Egroup and part 2 with Vallan. Parts after the
        /// third are ignored. Each kept entry appends " ( A.Exchcode = 'x' and A.Egroup = 'y' and
        /// A.Vallan = n ) or", where A is the alias. The trailing "or" is then cut and the whole
        /// wrapped as " and (...) ". The result is an empty string when nothing matches or FormType
        /// has no branch.
        /// </summary>
        private string PrepareExchangeOption(string _Alias)
        {
            strInnerQuery = string.Empty;
            _Exchanges = cboExchangeBooktype.Text.Split(';');
            if (_Exchanges.Length > 0)
            {
                foreach (string item in _Exchanges)
                {
                    string[] array2;
                    array2 = item.Split (new[] { '-' });
                    if (array2.Length > 1)
                    {
                        // A third part that is not an integer makes the entry skipped entirely, so
                        // only numeric text reaches the Vallan comparison.
                        string vallan = array2.Length > 2 ? FormatSqlNumber(array2[2]) : null;
                        if (array2.Length > 2 && vallan == null)
                            continue;
                        // For Notional, RPL and Billsum, the alias decides which entries go in.
                        // Sauda takes entries whose group is not FU or YF and whose third part is
                        // not YA, and any other alias except Billsum takes the complementary set.
                        if (FormType == Model.FormTypeName.Notional || FormType == Model.FormTypeName.RPL || FormType == Model.FormTypeName.Billsum)
                        {
                            if (_Alias.ToUpperInvariant() == "SAUDA")
                            {
                                // The non-short-circuit & evaluates all three comparisons, and the
                                // comparisons are case-sensitive.
                                if (array2[1].Trim() != "FU" & array2[1].Trim() != "YF" & array2[2].Trim() != "YA")
                                {
                                    // Example: for entry "AB-CD-123" with alias Sauda, this
                                    // appends " ( Sauda.Exchcode = 'AB' and Sauda.Egroup = 'CD'
                                    // and Sauda.Vallan = 123 ) or".
                                    strInnerQuery = strInnerQuery + string.Format(" ( {0}.Exchcode = '{1}' and {2}.Egroup = '{3}' and {4}.Vallan = {5} ) or", _Alias, EscapeSqlLiteral(array2[0].Trim()), _Alias, EscapeSqlLiteral(array2[1].Trim()), _Alias, vallan);
                                }
                            }
                            else if (_Alias.ToUpperInvariant() == "BILLSUM")
                            {
                                // The Billsum alias compares in upper case and leaves out the
                                // group YF and the third-part codes YE, YC and YA. The codes it
                                // writes are upper-cased as well.
                                if (array2[1].Trim().ToUpperInvariant() != "YF" & array2[2].Trim().ToUpperInvariant() != "YE" & array2[2].Trim().ToUpperInvariant() != "YC" & array2[2].Trim().ToUpperInvariant() != "YA")
                                {
                                    strInnerQuery = strInnerQuery + string.Format(" ( {0}.Exchcode = '{1}' and {2}.Egroup = '{3}' and {4}.Vallan = {5} ) or", _Alias, EscapeSqlLiteral(array2[0].Trim().ToUpperInvariant()), _Alias, EscapeSqlLiteral(array2[1].Trim().ToUpperInvariant()), _Alias, vallan);
                                }
                            }
                            else
                            {
                                if (array2[1].Trim() == "FU" || array2[1].Trim() == "YF" || array2[2].Trim() == "YA")
                                {
                                    strInnerQuery = strInnerQuery + string.Format(" ( {0}.Exchcode = '{1}' and {2}.Egroup = '{3}' and {4}.Vallan = {5} ) or", _Alias, EscapeSqlLiteral(array2[0].Trim()), _Alias, EscapeSqlLiteral(array2[1].Trim()), _Alias, vallan);
                                }
                            }
                        }
                        else
                        {
                            // For OPL the split mirrors the Sauda case: exSauda takes entries
                            // outside FU, YF and YA, and any other alias takes those inside.
                            if (FormType == Model.FormTypeName.OPL)
                            {
                                if (_Alias.ToUpperInvariant() == "EXSAUDA")
                                {
                                    if (array2[1].Trim() != "FU" & array2[1].Trim() != "YF" & array2[2].Trim() != "YA")
                                    {
                                        strInnerQuery = strInnerQuery + string.Format(" ( {0}.Exchcode = '{1}' and {2}.Egroup = '{3}' and {4}.Vallan = {5} ) or", _Alias, EscapeSqlLiteral(array2[0].Trim()), _Alias, EscapeSqlLiteral(array2[1].Trim()), _Alias, vallan);
                                    }
                                }
                                else
                                {
                                    if (array2[1].Trim() == "FU" || array2[1].Trim() == "YF" || array2[2].Trim() == "YA")
                                    {
                                        strInnerQuery = strInnerQuery + string.Format(" ( {0}.Exchcode = '{1}' and {2}.Egroup = '{3}' and {4}.Vallan = {5} ) or", _Alias, EscapeSqlLiteral(array2[0].Trim()), _Alias, EscapeSqlLiteral(array2[1].Trim()), _Alias, vallan);
                                    }
                                }
                            }
                        }
                    }                            
                }
                // Cutting two characters removes the final "or" and keeps the space before it. For
                // the example entry above the result is " and ( ( Sauda.Exchcode = 'AB' and
                // Sauda.Egroup = 'CD' and Sauda.Vallan = 123 ) ) ".
                if (strInnerQuery.Length > 0)
                {
                    strInnerQuery = System.String.Format(" and ({0}) ", strInnerQuery.Substring(0, strInnerQuery.Length - 2));
                }
            }
            return strInnerQuery;
        }

        /// <summary>
        /// Called with the navigator's new index. It shows the client whose RECORDNUMBER equals
        /// that index, then refreshes the navigator. With no match only CurrentRecordNumber
        /// changes.
        /// </summary>
        private void SetControlAccCounter(int _currRecord)
        {
            CurrentRecordNumber = _currRecord;
            if (this.listClients != null)
            {
                if (listClients.Count > 0)
                {
                    List<Model.ClientEntity> PerClientCode = this.listClients.Where(p => p.RECORDNUMBER.Equals(_currRecord)).ToList();
                    if (PerClientCode.Count > 0) { SetClientcode(PerClientCode[0]); this.navCrud.RefreshFunc(); }
                }
            }
        }

        /// <summary>
        /// Copies the client's code and name into the bound criteria and records its RECORDNUMBER.
        /// </summary>
        private void SetClientcode(Model.ClientEntity PerClientCode)
        {
            // When the code is unchanged it is blanked first, so the assignment below goes from
            // empty to the code rather than to the same value.
            if (!string.IsNullOrWhiteSpace(objNotPrfLossFilterCriteria.OOWNCODE))
                if (objNotPrfLossFilterCriteria.OOWNCODE.Equals(PerClientCode.OOWNCODE))
                    objNotPrfLossFilterCriteria.OOWNCODE = "";
            objNotPrfLossFilterCriteria.OOWNCODE = PerClientCode.OOWNCODE;
            objNotPrfLossFilterCriteria.FIBSACCT = PerClientCode.FIBSACCT;
            CurrentRecordNumber = PerClientCode.RECORDNUMBER;
        }

        /// <summary>
        /// Does nothing while the lookup's text is empty. It works from the selected item rather
        /// than the text, and moves the navigator only when its index differs from the client's
        /// RECORDNUMBER.
        /// </summary>
        private void CheckEnteredCode()
        {
            if (!string.IsNullOrEmpty(txtAccCode.Text) && listClients != null)
            {
                if (listClients.Count >= 1)
                {
                    Model.ClientEntity PerClientCode = (Model.ClientEntity)txtAccCode.SelectedItem;
                    if (PerClientCode != null)
                    {
                        SetClientcode(PerClientCode);
                        if (PerClientCode.RECORDNUMBER != navCrud.ActiveIndex)
                            navCrud.ActiveIndex = PerClientCode.RECORDNUMBER;
                    }
                }
            }
        }

        /// <summary>
        /// Is used to enable the Date Edit, BooksType, criteria and account editors.
        /// </summary>
        protected internal void EnableControls(bool IsTrue)
        {
            // While a zoom call is flagged, the editors are left as they are in both directions.
            if (!MainReports.ChkZoom.ChkZoomCalled)
            {
                dtTransaction.IsEnabled = IsTrue;
                cboExchangeBooktype.IsEnabled = IsTrue;
                cboOutputCriteria.IsEnabled = IsTrue;
                cboSorting.IsEnabled = IsTrue;
                txtAccCode.IsEnabled = IsTrue;
                txtAccName.IsEnabled = IsTrue;
            }
        }



        /// <summary>
        /// Submit entry point for the host. It swaps the single-code editors for the list editors,
        /// validates the settlement text, builds the filter strings for FormType and starts the
        /// client-list request. Controls stay disabled until a completion handler re-enables them.
        /// </summary>
        public void ButtonInfo_Click()
        {
            if (!MainReports.ChkZoom.ChkZoomCalled)
            {
                tcPANNumber = string.Empty;
                ctxtAccCode.Visibility = System.Windows.Visibility.Collapsed;
                ctxtAccName.Visibility = System.Windows.Visibility.Collapsed;
                txtAccCode.Visibility = System.Windows.Visibility.Visible;
                txtAccName.Visibility = System.Windows.Visibility.Visible;
                // For Billsum the text is copied as it stands; for other forms the helper runs
                // first, and only when at least one settlement is ticked.
                if (!(FormType == Model.FormTypeName.Billsum))
                {
                    System.Collections.Generic.List<Model.SettlementMasterEntity> _listSelectedSettlements = _listSettlementEntity.Where(p => p.NSelect.Equals(true)).ToList<Model.SettlementMasterEntity>();
                    if (_listSelectedSettlements.Count > 0)
                    {
                        string camount = string.Empty;
                        int count = 0;
                        Helper.ExchBookSettle(cboExchangeBooktype, out camount, out camount, out count, "");
                        cboExchangeBooktypeText = cboExchangeBooktype.Text;
                    }

                }
                else
                {
                    cboExchangeBooktypeText = cboExchangeBooktype.Text;
                }

                string tcMsg = ValidateControls();

                if (tcMsg == string.Empty)
                {

                    // The host is told a search started before the controls are disabled and the
                    // request is sent.
                    ButtonOkClick(true);
                    EnableControls(false); ButtonInfoOk.IsEnabled = false;

                    if (FormType == Model.FormTypeName.Notional)
                    {
                        objNotPrfLossFilterCriteria.CashString = PrepareExchangeOption("Sauda");
                        objNotPrfLossFilterCriteria.FoString = PrepareExchangeOption("Fosauda");
                        objNotPrfLossFilterCriteria.ClientListAngleSelection = 1;

                    }
                    else if (FormType == Model.FormTypeName.OPL)
                    {
                        objNotPrfLossFilterCriteria.CashString = PrepareExchangeOption("exSauda");
                        objNotPrfLossFilterCriteria.FoString = PrepareExchangeOption("Foexsauda");
                        objNotPrfLossFilterCriteria.ClientListAngleSelection = 2;
                    }
                    else if (FormType == Model.FormTypeName.RPL)
                    {
                        objNotPrfLossFilterCriteria.CashString = PrepareExchangeOption("Sauda");
                        objNotPrfLossFilterCriteria.FoString = PrepareExchangeOption("Fosauda");
                        objNotPrfLossFilterCriteria.ClientListAngleSelection = 3;
                    }
                    else if (FormType == Model.FormTypeName.Billsum)
                    {
                        // Billsum sends single spaces as the cash and F&O strings. Its settlement
                        // filter travels in BillFilterString instead.
                        objNotPrfLossFilterCriteria.CashString = " ";
                        objNotPrfLossFilterCriteria.FoString = " ";
                        objNotPrfLossFilterCriteria.BillFilterString = PrepareExchangeOption("Billsum");
                        objNotPrfLossFilterCriteria.ClientListAngleSelection = 1;
                    }

                    _QueryDataProxy = ServiceFactory.CreateQueryDataClient();

                    // The lookup and name box are cleared before the request, so a stale list is
                    // not shown while waiting.
                    txtAccCode.ItemsSource = null;
                    txtAccName.Text = string.Empty;

                    // The handler is attached after the Async call on the new proxy, and removes
                    // itself when it runs.
                    if (FormType == Model.FormTypeName.Billsum)
                    {
                        _MainReportProxy = ServiceFactory.CreateMainReportClient();
                        _MainReportProxy.getClientBillListAsync(objNotPrfLossFilterCriteria.ClientListAngleSelection, objNotPrfLossFilterCriteria.SortingBy, objNotPrfLossFilterCriteria.BillFilterString, objNotPrfLossFilterCriteria.tcStartclientcode, objNotPrfLossFilterCriteria.tcEndclientcode, objNotPrfLossFilterCriteria.tcStartclientname, objNotPrfLossFilterCriteria.tcEndclientname, objNotPrfLossFilterCriteria.tcClientfilter);
                        _MainReportProxy.getClientBillListCompleted += new EventHandler<FenraTo.MainReportProxy.getClientBillListCompletedEventArgs>(_MainReportProxy_getClientBillListCompleted);
                    }
                    else
                    {
                        _QueryDataProxy.getClientListAsync(objNotPrfLossFilterCriteria.ClientListAngleSelection, objNotPrfLossFilterCriteria.SortingBy, objNotPrfLossFilterCriteria.CashString, objNotPrfLossFilterCriteria.FoString);
                        _QueryDataProxy.getClientListCompleted += new EventHandler<FenraTo.QueryDataProxy.getClientListCompletedEventArgs>(_QueryDataProxy_getClientListCompleted);
                    }
                }
                else
                {
                    // On a validation failure the editors are re-enabled and the message shown; no
                    // request is sent.
                    EnableControls(true);
                    AppControls.MyMessageHelper.ShowError(tcMsg);
                }
            }
        }

        /// <summary>
        /// Used by the constructor. It requests settlements when the lookup has no source, or when
        /// none of the loaded rows has an OP_DATE equal to the date part of the chosen transaction
        /// date. A loaded but empty list does not trigger a request.
        /// </summary>
        private void LoadExchSettleDtls()
        {
            if (cboExchangeBooktype.ItemsSource != null)
            {
                // The cast holds because this control only ever assigns _listSettlementEntity or
                // null as the source.
                List<Model.SettlementMasterEntity> listexchange = (List<Model.SettlementMasterEntity>)cboExchangeBooktype.ItemsSource;
                if (listexchange.Count > 0)
                {
                    // For example, rows all dated on one day and a transaction date on another day
                    // give a count of 0, so the settlements are fetched again.
                    if (listexchange.Where(p => p.OP_DATE.Equals(dtTransaction.DateTime.Date)).Count() == 0)
                    {
                        CallSettlementDetailsLoad();
                    }
                }
            }
            else
            {
                CallSettlementDetailsLoad();
            }
        }

        /// <summary>
        /// Rebuilds the text and filter strings after the user changes the ticked settlements, but
        /// only once rows have been loaded.
        /// </summary>
        private void cboExchangeBooktype_PopupClosed(object sender, DevExpress.Xpf.Editors.ClosePopupEventArgs e)
        {
            if (cboExchangeBooktype.ItemsSource != null)
                FormatComboString();
        }

        /// <summary>
        /// Space toggles the sorting popup, closing it if open and opening it if closed.
        /// </summary>
        private void cboSorting_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Space)
            {
                if (cboSorting.IsPopupOpen)
                {
                    cboSorting.IsPopupOpen = false;
                }
                else
                {
                    cboSorting.IsPopupOpen = true;
                }
            }
        }

        /// <summary>
        /// Syncs the criteria with the picked client first. AccChangedEvent is then raised only
        /// when the lookup text is empty.
        /// </summary>
        private void txtAccCode_SelectedIndexChanged(object sender, System.Windows.RoutedEventArgs e)
        {
            CheckEnteredCode();
            if (string.IsNullOrEmpty(txtAccCode.Text))
                AccChangedEvent(sender, e);
        }

        /// <summary>
        /// Runs a single-code lookup when the editable code box loses focus with text in it.
        /// Billsum is grouped with Notional here and uses the Sauda and Fosauda strings with
        /// selection 1, not the bill filter used on submit.
        /// </summary>
        private void ctxtAccCode_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(ctxtAccCode.Text) && !ctxtAccCode.IsReadOnly)
            {
                if (!(FormType == Model.FormTypeName.Billsum))
                {
                    System.Collections.Generic.List<Model.SettlementMasterEntity> _listSelectedSettlements = _listSettlementEntity.Where(p => p.NSelect.Equals(true)).ToList<Model.SettlementMasterEntity>();
                    if (_listSelectedSettlements.Count > 0)
                    {
                        string camount = string.Empty;
                        int count = 0;
                        Helper.ExchBookSettle(cboExchangeBooktype, out camount, out camount, out count, "");
                        cboExchangeBooktypeText = cboExchangeBooktype.Text;
                    }

                }
                else
                {
                    cboExchangeBooktypeText = cboExchangeBooktype.Text;
                }

                if (FormType == Model.FormTypeName.Notional || FormType == Model.FormTypeName.Billsum)
                {
                    objNotPrfLossFilterCriteria.CashString = PrepareExchangeOption("Sauda");
                    objNotPrfLossFilterCriteria.FoString = PrepareExchangeOption("Fosauda");
                    objNotPrfLossFilterCriteria.ClientListAngleSelection = 1;

                }
                else if (FormType == Model.FormTypeName.OPL)
                {
                    objNotPrfLossFilterCriteria.CashString = PrepareExchangeOption("exSauda");
                    objNotPrfLossFilterCriteria.FoString = PrepareExchangeOption("Foexsauda");
                    objNotPrfLossFilterCriteria.ClientListAngleSelection = 2;
                }
                else if (FormType == Model.FormTypeName.RPL)
                {
                    objNotPrfLossFilterCriteria.CashString = PrepareExchangeOption("Sauda");
                    objNotPrfLossFilterCriteria.FoString = PrepareExchangeOption("Fosauda");
                    objNotPrfLossFilterCriteria.ClientListAngleSelection = 3;
                }
                // The typed code is sent as is, together with the current sorting and exchange
                // strings.
                string tcOOWNECODE = ctxtAccCode.Text;

                _QueryDataProxy = ServiceFactory.CreateQueryDataClient();
                _QueryDataProxy.getClientDtlsAsync(objNotPrfLossFilterCriteria.ClientListAngleSelection, objNotPrfLossFilterCriteria.SortingBy, objNotPrfLossFilterCriteria.CashString, objNotPrfLossFilterCriteria.FoString, tcOOWNECODE);
                _QueryDataProxy.getClientDtlsCompleted += new EventHandler<FenraTo.QueryDataProxy.getClientDtlsCompletedEventArgs>(_QueryDataProxy_getClientDtlsCompleted);
            }
        }

        /// <summary>
        /// The navigator passes its new index, which is matched against client RECORDNUMBER values.
        /// </summary>
        private void ActionControl_PagerIndexChanged(object sender, int e)
        {
            SetControlAccCounter(e);
        }

        /// <summary>
        /// Same date check as LoadExchSettleDtls, but the reload goes through
        /// CallSettlementDetails, whose handler also clears the client list and disables buttons on
        /// failure.
        /// </summary>
        private void MyButtonEdit_Click(object sender, MouseButtonEventArgs e)
        {
            if (cboExchangeBooktype.ItemsSource != null)
            {
                List<Model.SettlementMasterEntity> listexchange = (List<Model.SettlementMasterEntity>)cboExchangeBooktype.ItemsSource;
                if (listexchange.Count > 0)
                {
                    if (listexchange.Where(p => p.OP_DATE.Equals(dtTransaction.DateTime.Date)).Count() == 0)
                    {
                        CallSettlementDetails();
                    }
                }
            }
            else
            {
                CallSettlementDetails();
            }
        }

        /// <summary>
        /// Releases the control for disposal. Events are cleared first, and proxies are aborted
        /// before their handlers are removed, so pending results are not applied. Removing a
        /// handler that is not attached has no effect. Every named element is set to null at the
        /// end, so no other member may be called afterwards.
        /// </summary>
        public void Dispose()
        {
            AccChangedEvent = null;
            ButtonOkClick = null;
            _listSettlementEntity = null;
            listClients = null;
            objNotPrfLossFilterCriteria = null;
            listAccountPerCode = null;
            _listFinancialSorting = null;
            cboExchangeBooktypeText = null;
            strInnerQuery = null;
            if (_QueryDataProxy != null)
            {
                _QueryDataProxy.Abort();
                _QueryDataProxy.getSettlementDetailsCompleted -= new EventHandler<FenraTo.QueryDataProxy.getSettlementDetailsCompletedEventArgs>(_QueryDataProxy_getSettlementDetailsCompleted);
                _QueryDataProxy.getSettlementDetailsCompleted -= new EventHandler<FenraTo.QueryDataProxy.getSettlementDetailsCompletedEventArgs>(_QueryDataProxy_getSettlementDetailsCompleted1);
                _QueryDataProxy.getClientDtlsCompleted -= new EventHandler<FenraTo.QueryDataProxy.getClientDtlsCompletedEventArgs>(_QueryDataProxy_getClientDtlsCompleted);
                _QueryDataProxy.getClientListCompleted -= new EventHandler<FenraTo.QueryDataProxy.getClientListCompletedEventArgs>(_QueryDataProxy_getClientListCompleted);
                _QueryDataProxy = null;
            }
            if (_MainReportProxy != null)
            {
                _MainReportProxy.Abort();
                _MainReportProxy.getClientBillListCompleted -= new EventHandler<FenraTo.MainReportProxy.getClientBillListCompletedEventArgs>(_MainReportProxy_getClientBillListCompleted);
                _MainReportProxy = null;
            }
            // Detaches the XAML-wired handlers before the element fields are set to null.
            cboExchangeBooktype.PopupClosed -= new DevExpress.Xpf.Editors.ClosePopupEventHandler(cboExchangeBooktype_PopupClosed);
            cboSorting.KeyDown -= new System.Windows.Input.KeyEventHandler(cboSorting_KeyDown);
            txtAccCode.SelectedIndexChanged -= new RoutedEventHandler(txtAccCode_SelectedIndexChanged);
            ctxtAccCode.LostFocus -= new RoutedEventHandler(ctxtAccCode_LostFocus);
            LayoutRoot = null;
            layoutControl1 = null;
            layoutGroup1 = null;
            layoutGroup2 = null;
            layoutItem1 = null;
            dtTransaction = null;
            layoutItem2 = null;
            cboExchangeBooktype = null;
            lcOperatorCriteria = null;
            cboOutputCriteria = null;
            lcSortingBy = null;
            cboSorting = null;
            ButtonInfoOk = null;
            lcAcccode = null;
            txtAccCode = null;
            ctxtAccCode = null;
            txtAccName = null;
            ctxtAccName = null;
            navCrud = null;
        }

        /// <summary>
        /// Handles Space on the settlement lookup. The sender is cast to MyLookUp, so this handler
        /// may only be attached to that editor type.
        /// </summary>
        private void cboExchangeBooktype_KeyDown(object sender, KeyEventArgs e)
        {
            Control control = (Control)sender;
            if (e.Key == System.Windows.Input.Key.Space)
            {
                AppControls.MyLookUp bill = (AppControls.MyLookUp)control;

                if (bill.IsPopupOpen)
                    bill.ShowPopup();
                else
                    bill.ClosePopup();
            }
        }
    }
}
