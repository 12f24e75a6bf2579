/*
 * Shows span-margin figures per client or per scrip and, when built with option "brDematStock2710"
 * or "brDematStock2726", turns into an editable request grid for one selected scrip. Work runs
 * through asynchronous service proxies: a Completed handler is attached around each call and each
 * callback detaches itself before updating the screen. The flags IsRefreshed, IsBrowseClick and
 * IsExportClicked decide in CallClientSpanMargin which request is sent, and in the callbacks
 * whether results go to the main grid, a browse tab or an Excel export. For the two request
 * options the order is date change, company list, scrip selection, Refresh to load rows, cell
 * edits checked against ledger and rate limits, then Save. Save serializes, compresses and uploads
 * the rows, and the upload completion asks the service to process the uploaded file.
 */
#region USING DIRECTIVES 

using System;
using System.Windows;
using System.Windows.Input;
using DevExpress.Xpf.Core;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpf.Grid;
using System.ServiceModel;
using System.Windows.Controls;
using DevExpress.Xpf.Editors;
using Microsoft.Win32;
using System.IO;
using DevExpress.Xpf.LayoutControl;
using DevExpress.Xpf.Grid.LookUp;
using Model;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Editors.Validation;
using DevExpress.Xpf.Editors.Validation.Native;
using System.Windows.Threading;
#endregion

namespace FenraTo.QweryData.ClientwiseDetails
{
    public partial class ClientSpanMargin : AppControls.BaseControl, AppControls.IBaseControl
    {
        #region FIELD MEMBERS

        /// <summary>
        /// Backing field for FormType, which is fixed in the constructor and decides client-wise
        /// against scrip-wise filters, columns, titles and report codes throughout.
        /// </summary>
        FormTypeName _FormType;
        /// <summary>
        /// Set by ExcelClick and cleared by whichever callback performs the export, so the next
        /// CallClientSpanMargin sends its normal request again.
        /// </summary>
        bool IsExportClicked;
        /// <summary>
        /// Transaction date captured in dtTransaction_Validate and copied into the criteria by
        /// GetCompanyList before the company list is requested.
        /// </summary>
        DateTime ldSpanDate;
        /// <summary>
        /// Created anew by each confirmed save; its completion event routes the uploaded file name
        /// to the request-processing service call.
        /// </summary>
        Uploader objUploader;
 
        #endregion
        
        #region PROPERTY DECLARATIONS

        private FormTypeName FormType 
        {
            get { return _FormType; }
            set { _FormType = value; }
        }
        /// <summary>
        /// Entries loaded into the leAccCode lookup; the pager (RECORDNUMBER), e-mail recipients
        /// and the request-option enabling all read from this list.
        /// </summary>
        protected internal List<ClientEntity> listClients = null;
        /// <summary>
        /// Last span-margin result; depending on the flags it is shown in the main grid, the browse
        /// tab or only exported.
        /// </summary>
        protected internal List<ClientSpanMarginEntity> listClientSpanMargin = null;
        /// <summary>
        /// Criteria bound as LayoutRoot's DataContext; created in AddDefaultDetails on Loaded, so
        /// handlers that read it need the control to have loaded first.
        /// </summary>
        protected internal ClientSpanMarginCriteria objClientSpanMarginCriteria = null;
        List<ClientEntity> listPerCounter = null;
        ClientEntity objClient = null;
        List<SettleDtsSC> SettleList = null;
        FenraTo.QweryData.ClientwiseDetails.NotionalProfitLoss.NotionalProfitLossClientFile objNotionalProfitLossClientFile = null;
        FenraTo.Common.SendEmailOptions objSendMailForm = null;
        FenraTo.QweryData.ClientwiseDetails.NotionalProfitLoss.NotionalProfitLossDerScreen objTransactionPopup = null;
        protected internal NotionalPrfLossFilterCriteria objNotPrfLossFilterCriteria;
        #endregion
        
        #region PROXY INITIALIZATION
        /// <summary>
        /// Replaced by a new client before each query, so a callback always detaches from the proxy
        /// instance that is current when it runs.
        /// </summary>
        FenraTo.QueryDataProxy.QueryDataServiceClient _QueryDataProxy = null;
        FenraTo.ReportDataProxy.ReportDataServiceClient _ReportProxy = null;
        FenraTo.DayToDayProxy.DayToDayServiceClient _DayToDayProxy = null;
        FenraTo.AuthenticationProxy.AuthenticationServiceClient _Proxyauthentctn = null;
        #endregion
        
        #region GLOBAL VARIABLES FIELDS

        /// <summary>
        /// Rows shown in the shortcut help grid, filled once by ShortCutBind.
        /// </summary>
        private List<AppControls.tbllds> lstShortcutInfo = new List<AppControls.tbllds>();
        /// <summary>
        /// Popup that hosts the browse and export grid; it is replaced each time the column
        /// generators run, so handlers must be wired on the new instance.
        /// </summary>
        BrowsePopup frmNewBrowse = null;
        /// <summary>
        /// True while a browse load or a zoom from the browse grid is pending; CallZooming and the
        /// span-margin callback read and reset it.
        /// </summary>
        Boolean IsBrowseClick = false;
        public AppControls.MyDxWindow dxClientSpanPrint = null;
        AppControls.MyDxWindow _window = null;
        AppControls.SearchBox generateCol = new AppControls.SearchBox();
        bool Control = false;

        /// <summary>
        /// Client, scrip and exchange of the row being zoomed; the exchange also goes into the
        /// settlement lookup and the derivative filter string.
        /// </summary>
        string tcClientcode = string.Empty;
        string tcScripcode = string.Empty;
        string tcExchange = string.Empty;
        string _ClientFilter = string.Empty;
        string _ScripFilter = string.Empty;
        string _Title = string.Empty;
        string _FieldHeader = string.Empty;
        string _FieldName = string.Empty;
        string _ColumnVisible = string.Empty;
        string _Datatype = string.Empty;
        string _Summary = string.Empty;
        string _ColumnWidth = string.Empty;
        string strReoprtHeader = string.Empty;
        string lcStr = string.Empty;

        /// <summary>
        /// Settlement number taken from the first settle-details row and embedded in the notional
        /// profit-loss filter.
        /// </summary>
        int Settlement = 0;

        /// <summary>
        /// Row chosen for zooming; passed to the notional profit-loss screen when the settlement
        /// details return.
        /// </summary>
        ClientSpanMarginEntity obj = new ClientSpanMarginEntity();

        /// <summary>
        /// Set when the user opens the lookup through the search button or keys; it stops the
        /// client-list callback from loading margins for the first client on its own.
        /// </summary>
        Boolean IsOkClick = false;
        /// <summary>
        /// PAN and branch of the first client returned by a client-list query; both are sent with
        /// the next span-margin request.
        /// </summary>
        string tcPANNumber = string.Empty;
        string tcBranchCode = string.Empty;
        /// <summary>
        /// Records whether the PAN step was declined or left with an empty PAN (true) or was passed
        /// (false).
        /// </summary>
        Boolean lPanError = false;

        #endregion
        
        #region OPTIONS DECLARATIONS

        /// <summary>
        /// PAN entry form shown when the looked-up client has a PAN; its OK event loads margins and
        /// its close event clears the grid.
        /// </summary>
        FenraTo.Common.ClientPAN objClientPANForm = null;

        /// <summary>
        /// Option code given to the constructor; the request-grid behaviour is keyed on the exact
        /// values "brDematStock2710" and "brDematStock2726".
        /// </summary>
        private string OptionTyp = string.Empty;
        string mHeader = string.Empty;
        LayoutItem mLayoutItem = new LayoutItem();
        ComboBoxEdit mComboBoxEdit = new ComboBoxEdit();

        /// <summary>
        /// Ledger-balance check flag passed to client-detail queries; set from the first company's
        /// cOnlyLedgerBalance when the company list arrives.
        /// </summary>
        Boolean OnlyLedgerBalance = true;
        string mFilterString = string.Empty;
        /// <summary>
        /// Passed as the exchange code to the client-list, custodial-request and offer-for-sale
        /// service calls.
        /// </summary>
        public string mExchangeCode = string.Empty;

        /// <summary>
        /// Code and name of the first company in the last list, reused to fill the criteria and
        /// text boxes when the list callback takes its non-request path.
        /// </summary>
        string lcClientCode = string.Empty;
        string lcClientName = string.Empty;

        /// <summary>
        /// True after RefreshClick; with a request option it routes CallClientSpanMargin to the
        /// request fetch instead of the span-margin query.
        /// </summary>
        Boolean IsRefreshed = false;

        /// <summary>
        /// Rows of the request grid, used as the grid's ItemsSource; row indexes passed as user
        /// state into client queries index into this list.
        /// </summary>
        List<modCstdlTrdPOAReq> _ListCustodian = null;

        /// <summary>
        /// Search window created once on first use and reused; its alphabet buttons re-query client
        /// accounts.
        /// </summary>
        AppControls.LDSearchWindow _ClientSearch = null;
        /// <summary>
        /// Balance rows returned for a client-detail query when the result is not a client list;
        /// the first row fills the edited grid row.
        /// </summary>
        List<PersonalBalGrid> loPerBal = new List<PersonalBalGrid>();
        OpenFileDialog objDialog = new OpenFileDialog();
        /// <summary>
        /// Grid rows that imported quantities are written into; import does nothing when this list
        /// is empty.
        /// </summary>
        List<modCstdlTrdPOAReq> mTargetSource = null;
        /// <summary>
        /// Extra SQL condition built from the alphabet button pressed in the search window.
        /// </summary>
        string tcSubString = string.Empty;
        string lcFilter = string.Empty;
        /// <summary>
        /// List handed to the serializer on save; it is the grid's own list object, so rows
        /// appended here also appear in the grid's list.
        /// </summary>
        List<modCstdlTrdPOAReq> mSoruceData = new List<modCstdlTrdPOAReq>();

        /// <summary>
        /// Rows that are sent again with IsDeletedRecord set when an option "brDematStock2726" save
        /// runs.
        /// </summary>
        List<modCstdlTrdPOAReq> _DeletedListCustodian = null;
       
        /// <summary>
        /// Combo settings built by EnableGridRows so the category column edits against the fixed
        /// category list.
        /// </summary>
        ComboBoxEditSettings mComboBoxEditSetting = new ComboBoxEditSettings();
        List<ComboBoxData> lstCategory = null;

        Boolean IsExportClick = false;
        string mSelectdScript = string.Empty;
        string mCutOffTime = string.Empty;
        
        #endregion
        
        #region CONSTRUCTORS

        /// <summary>
        /// The option picks the tab header, report codes and whether OptionCustomization rebuilds
        /// the screen as a request grid; controls are only available after InitializeComponent.
        /// </summary>
        public ClientSpanMargin(FormTypeName _FormType, string option = null)
        {
            // TabHeader is set before InitializeComponent so the tab title is known when the
            // control is created.
            if (option == "brDematStock2710")
                TabHeader = "Custodial Trades POA Request";
            else
                TabHeader = "Span Margin";

            InitializeComponent();
            ShortCutBind();
            _CurrActionControl = navCrud;

            OptionTyp = option;
            FormType = _FormType;
            objNotPrfLossFilterCriteria = new NotionalPrfLossFilterCriteria();

            // Client-wise mode uses a free-text account box instead of the lookup editor.
            if (FormType == FormTypeName.ClientWise)
            {
                leAccCode.Visibility = System.Windows.Visibility.Collapsed;
                ctxtAccCode.Visibility = System.Windows.Visibility.Visible;
                ctxtAccCode.IsEnabled = true;
            }

            // Only scrip-wise mode supports the request options; any other option keeps the plain
            // scrip-wise margin view with pager navigation.
            if (FormType == FormTypeName.ScripWise)
            {
                if (OptionTyp == "brDematStock2710") navCrud.ShowImport = true;

                // Both request options share the extra layout and grid event wiring in
                // OptionCustomization but use different report codes.
                if (OptionTyp == "brDematStock2710" || OptionTyp == "brDematStock2726")
                {
                    leAccCode.PopupMaxHeight = 300;
                    if (OptionTyp == "brDematStock2726") dgvClientSpanMargin.ReportCode = "773";
                    else dgvClientSpanMargin.ReportCode = "755";

                    OptionCustomization();
                }
                else
                {
                    dgvClientSpanMargin.ReportCode = "460";
                    navCrud.ShowNavigation = true;
                }
            }
        }

        /// <summary>
        /// Handles a letter button in the account search window: "Refresh" and "Confirm" do nothing
        /// here, others rebuild the account-name filter and re-query with user state "ClientSearch"
        /// so the result fills the search grid.
        /// </summary>
        private void _ClientSearch_RadioButtonChecked(object sender, EventArgs e)
        {
            try
            {
                tcSubString = string.Empty;
                lcFilter = ((System.Windows.Controls.ContentControl)sender).Content.ToString();
                if (lcFilter != "Refresh" & lcFilter != "Confirm")
                {
                    // "All" clears the filter; "0-9" keeps accounts whose name starts with a
                    // character outside A–Z (ASCII 65–90); any other button, e.g. "K", becomes the
                    // condition "Fibsacct like 'K%'".
                    if (lcFilter == "All")
                        tcSubString = string.Empty;
                    else if (lcFilter == "0-9")
                        tcSubString = "And (ascii(substr(fibsacct, 1,1)) < 65 or ascii(substr(fibsacct, 1,1)) > 90)";
                    else
                        tcSubString = "And Ldfibs.Fibsacct like '" + lcFilter + "%' ";

                    // An empty client code with a non-blank filter makes getClientDet use the
                    // filter as is and turn the ledger check off.
                    getClientDet("", OnlyLedgerBalance, "ClientSearch", tcSubString);
                }
            }
            catch (Exception ex)
            {
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }

        }

        /// <summary>
        /// Runs when the search window closes; on a valid confirmed pick it writes the code into
        /// the current grid row and loads its details, otherwise it only hides the window.
        /// </summary>
        private void _ClientSearch_SearchDone(bool completedWork)
        {
            try
            {
                if (completedWork)
                {
                    if (_ClientSearch.GridControl.IsValidRowHandle(_ClientSearch.TableView.FocusedRowHandle))
                    {
                        ClientEntity lcClient = _ClientSearch.GridControl.SelectedItem as ClientEntity;

                        // Only applies when request rows exist; the code is written into the row
                        // before the duplicate check, because that check counts the current row
                        // too.
                        if ((_ListCustodian != null) && (lcClient != null))
                        {
                            modCstdlTrdPOAReq lcItemSource = gridClientSpanMargin.CurrentItem as modCstdlTrdPOAReq;
                            lcItemSource.cClientcode = lcClient.OOWNCODE;

                            // The row handle becomes the user state, so the client-list callback
                            // knows which entry of _ListCustodian to fill with name, ledger
                            // balance and bid rate.
                            if (!CheckDuplicateClientCode(lcClient.OOWNCODE))
                            {
                                gridClientSpanMargin.CurrentColumn = gridClientSpanMargin.Columns["cClientcode"];
                                string lcRow = Convert.ToString(dgvClientSpanMargin.FocusedRowHandle);
                                getClientDet(lcClient.OOWNCODE, OnlyLedgerBalance, lcRow, "");
                            }
                            else
                            {
                                // A duplicate leaves the row's client code blank so that
                                // RemoveInvalidRows drops it on save if it is still empty.
                                AppControls.MyMessageHelper.ShowMessage(lcItemSource.cClientcode + " Client code is Already present in Current List.");
                                lcItemSource.cClientcode = "";
                            }

                        }

                        _ClientSearch.Hide();
                    }
                    else
                        _ClientSearch.Hide();
                }
            }
            catch (Exception ex)
            {
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Closing the PAN form clears the grid; an empty PAN value on the form marks the PAN step
        /// as failed.
        /// </summary>
        void objClientPANForm_CloseEvent(object sender, EventArgs e)
        {
            gridClientSpanMargin.ItemsSource = string.Empty;
            if (string.IsNullOrWhiteSpace(objClientPANForm.tcPANEmpty))
            {
                lPanError = true;
            }

        }

        /// <summary>
        /// OK on the PAN form loads the span margin for the client whose PAN was confirmed.
        /// </summary>
        void objClientPANForm_OkClickEvent(object sender, EventArgs e)
        {
            CallClientSpanMargin();
        }

        /// <summary>
        /// Fires on date edits; only a value-changing update with a non-blank display text counts,
        /// so clearing the editor or a non-typing update does not reload the company list.
        /// </summary>
        private void dtTransaction_Validate(object sender, ValidationEventArgs e)
        {
            bool IsMatch = (e.UpdateSource == UpdateEditorSource.ValueChanging) &&
               (!string.IsNullOrWhiteSpace(dtTransaction.DisplayText) == true);

            if (IsMatch)
            {
                ldSpanDate = dtTransaction.DateTime;
                GetCompanyList();
            }
        }

        /// <summary>
        /// Queries the typed account code once focus leaves the box; OptionCustomization detaches
        /// this handler for the request options.
        /// </summary>
        private void ctxtAccCode_LostFocus(object sender, RoutedEventArgs e)
        {
            if (FormType == FormTypeName.ClientWise)
            {
                if (!string.IsNullOrEmpty(ctxtAccCode.Text))
                {
                    base.ShowTimer = true;
                    _QueryDataProxy = ServiceFactory.CreateQueryDataClient();
                    // Single quotes are doubled so a code such as O'B stays inside the SQL literal
                    // as 'O''B'.
                    _QueryDataProxy.getClientSpanClientListAsync(objClientSpanMarginCriteria.ClientAngleSelection, " and Ldfibs.Oowncode = '" + ctxtAccCode.Text.Replace("'", "''") + "'", string.Empty, string.Empty, mExchangeCode, OptionTyp, false);
                    _QueryDataProxy.getClientSpanClientListCompleted += new EventHandler<FenraTo.QueryDataProxy.getClientSpanClientListCompletedEventArgs>(_QueryDataProxy_getClientSpanClientListCompleted);
                }
            }
            else if (FormType == FormTypeName.ScripWise)
            {
                // Scrip-wise mode queries even when the box is empty, matching Company.Oowncode
                // against an empty string; a null text is treated as empty.
                base.ShowTimer = true;
                _QueryDataProxy = ServiceFactory.CreateQueryDataClient();
                _QueryDataProxy.getClientSpanClientListAsync(objClientSpanMarginCriteria.ClientAngleSelection, " and Company.Oowncode = '" + (ctxtAccCode.Text ?? string.Empty).Replace("'", "''") + "'", string.Empty, string.Empty, mExchangeCode, OptionTyp, false);
                _QueryDataProxy.getClientSpanClientListCompleted += new EventHandler<FenraTo.QueryDataProxy.getClientSpanClientListCompletedEventArgs>(_QueryDataProxy_getClientSpanClientListCompleted);
            }
        }

        /// <summary>
        /// Without Ctrl held, K hides the shortcut help; Ctrl combinations are left to the
        /// navigation bar.
        /// </summary>
        private void Form_Keydown(object sender, KeyEventArgs e)
        {
            if ((Keyboard.Modifiers & ModifierKeys.Control) != 0) Control = true; else Control = false;
            if (!(Control))
            {
                switch (e.Key)
                {
                    case Key.K:
                        ShowShortcutKeyInfo = false;
                        ShowShortCuts = false;
                        break;
                }
            }
        }

        /// <summary>
        /// A new lookup selection updates the criteria and keeps the pager index in step.
        /// </summary>
        private void leAccCode_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            CheckEnteredCode();
        }       

        /// <summary>
        /// Pager moves select the client whose RECORDNUMBER equals the new index and reload; option
        /// "brDematStock2710" ignores paging because its rows are edited in place.
        /// </summary>
        private void navCrud_PagerIndexChanged(object sender, int e)
        {
            if (OptionTyp == "brDematStock2710") return;
            
            SetControlAccCounter(e);
            RefreshClick();
        }

        /// <summary>
        /// Switches from the typed box to the lookup and lists clients; IsOkClick stops the
        /// callback from loading margins for the first client automatically.
        /// </summary>
        private void butSsarch_Click(object sender, RoutedEventArgs e)
        {
            IsOkClick = true;
            ctxtAccCode.Visibility = System.Windows.Visibility.Collapsed;
            ctxtAccCode.IsEnabled = false;
            leAccCode.Visibility = System.Windows.Visibility.Visible;
            GetClientList();
        }

        /// <summary>
        /// Space or Enter on the search edit acts like the search button.
        /// </summary>
        private void ButtonEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space || e.Key == Key.Return)
            {
                IsOkClick = true;
                ctxtAccCode.Visibility = System.Windows.Visibility.Collapsed;
                ctxtAccCode.IsEnabled = false;
                leAccCode.Visibility = System.Windows.Visibility.Visible;
                GetClientList();
            }

           
        }

        /// <summary>
        /// Zooming into notional profit-loss is only offered for the plain margin views and only
        /// when a valid row is focused.
        /// </summary>
        private void dgvClientSpanMargin_RowDoubleClick(object sender, RowDoubleClickEventArgs e)
        {
            if (OptionTyp != "brDematStock2710" && OptionTyp != "brDematStock2726")
                if (gridClientSpanMargin.IsValidRowHandle(dgvClientSpanMargin.FocusedRowHandle)) CallZooming();
        }

        /// <summary>
        /// F9 on the main grid zooms like a double-click, with the same option and row checks.
        /// </summary>
        private void gridClientSpanMargin_KeyUp(object sender, KeyEventArgs e)
        {
            if (OptionTyp != "brDematStock2710" && OptionTyp != "brDematStock2726")
            if (e.Key.Equals(Key.F9))
            {
                if (gridClientSpanMargin.IsValidRowHandle(dgvClientSpanMargin.FocusedRowHandle)) CallZooming();
            }
        }

        /// <summary>
        /// F9 on the browse grid zooms from the browse selection; IsBrowseClick is not set here, so
        /// CallZooming takes the main grid's selected item.
        /// </summary>
        void gridBrowse_KeyUp(object sender, KeyEventArgs e)
        {
            if (OptionTyp != "brDematStock2710" && OptionTyp != "brDematStock2726")
                if (e.Key.Equals(Key.F9))
                {
                    if (frmNewBrowse.gridBrowse.IsValidRowHandle(frmNewBrowse.dgvBrowse.FocusedRowHandle)) CallZooming();
                }
        }

        /// <summary>
        /// Runs once: the handler detaches itself so reloading the tab does not rebuild the
        /// criteria; AddDefaultDetails must run first because later steps read
        /// objClientSpanMarginCriteria.
        /// </summary>
        private void BaseControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.Loaded -= BaseControl_Loaded;

            AddDefaultDetails();
            ButtonFunk();
            EnableButtons(false);
            btnSearchEdit.IsEnabled = true;
            GridColumnGenerator(false);
        }

        /// <summary>
        /// Sets IsBrowseClick before zooming so CallZooming reads the browse grid's selected row
        /// instead of the main grid's.
        /// </summary>
        private void frmNewBrowse_GridRowDoubleClicked( object sender, RowDoubleClickEventArgs e)
        {
            if (frmNewBrowse.gridBrowse.IsValidRowHandle(frmNewBrowse.dgvBrowse.FocusedRowHandle))
            {
                IsBrowseClick = true;
                CallZooming();
            }
        }

        private void dxClientSpanPrint_Closed(object sender, EventArgs e)
        {
            dxClientSpanPrint = null;
        }

        /// <summary>
        /// For option "brDematStock2710", pickup is reachable by Tab only on PENDING rows with
        /// stock available, and the status column is kept read-only.
        /// </summary>
        private void gridClientSpanMargin_CurrentColumnChanged(object sender, CurrentColumnChangedEventArgs e)
        {
            modCstdlTrdPOAReq Item = gridClientSpanMargin.CurrentItem as modCstdlTrdPOAReq;
            if (Item != null)
            {
                if (OptionTyp == "brDematStock2710")
                {
                    if ((Item.cStatus == "PENDING") && (Item.nStkavailable > 0))
                        gridClientSpanMargin.Columns["nStkpickup"].TabStop = true;
                    else
                        gridClientSpanMargin.Columns["nStkpickup"].TabStop = false;

                    gridClientSpanMargin.Columns["cStatus"].AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                }
            }
        }

        /// <summary>
        /// Applies per-column rules to request rows after an edit; the handler is detached while it
        /// runs and reattached at the end so the values it writes back to the row cannot trigger it
        /// again.
        /// </summary>
        private void dgvClientSpanMargin_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            modCstdlTrdPOAReq objItemSource = gridClientSpanMargin.CurrentItem as modCstdlTrdPOAReq;
            if (objItemSource != null)
            {
                dgvClientSpanMargin.CellValueChanged -= new CellValueChangedEventHandler(dgvClientSpanMargin_CellValueChanged);
                if (OptionTyp == "brDematStock2710")
                {
                    // Pickup above nMaxqtyallowed, or any pickup on a non-PENDING row, is reset to
                    // 0; e.g. max 500 with 600 entered gives 0 and a message.
                    if (e.Column.FieldName == "nStkpickup")
                    {
                        if (objItemSource.nStkpickup > objItemSource.nMaxqtyallowed)
                        {
                            objItemSource.nStkpickup = 0;
                            AppControls.MyMessageHelper.ShowMessage("Entered Stock is greater then Max Qry Available Stock");
                        }
                        else if (objItemSource.cStatus != "PENDING") objItemSource.nStkpickup = 0;
                    }
                    else if ((e.Column.FieldName == "cClientcode") && (!string.IsNullOrWhiteSpace(Convert.ToString(e.Value))))
                    {
                        // For this option the row's RowId is the user state that tells the
                        // client-list callback which entry to update.
                        getClientDet(e.Value.ToString(), OnlyLedgerBalance, objItemSource.RowId.ToString()," ");
                    }
                }
                else if (OptionTyp == "brDematStock2726")
                {
                    // The selected scrip supplies the purchase and cut-off rates used as bid-rate
                    // defaults and limits; it stays null if nothing is selected.
                    ClientEntity objClient = null;
                    if(leAccCode.SelectedItem != null) objClient = leAccCode.SelectedItem as ClientEntity;
 
                    if ((e.Column.FieldName == "cClientcode") && (!string.IsNullOrWhiteSpace(Convert.ToString(e.Value))))
                    {
                        // The edited code is already in the row, so CheckDuplicateClientCode
                        // reports a duplicate only when another row holds the same code.
                        if (!CheckDuplicateClientCode(objItemSource.cClientcode))
                        {
                            // A new row without a scrip code takes the selected scrip's code.
                            if (string.IsNullOrWhiteSpace(objItemSource.cScripcode) && objClient != null) objItemSource.cScripcode = objClient.OOWNCODE;

                            string lcRow = Convert.ToString(e.RowHandle);
                            getClientDet(objItemSource.cClientcode, OnlyLedgerBalance, lcRow, " ");
                        }
                        else
                            AppControls.MyMessageHelper.ShowMessage(objItemSource.cClientcode + " Client code is Already present in Current List.");
                    }
                    else if (e.Column.FieldName == "cCategory")
                    {
                        // A blank category is rejected; otherwise category RI takes the purchase
                        // rate as bid rate and other categories take the cut-off rate.
                        if (string.IsNullOrWhiteSpace(Convert.ToString(e.Value)))
                            AppControls.MyMessageHelper.ShowMessage("Invalid Category Selection !!!");
                        else if (objClient != null)
                        {
                            if (objItemSource.cCategory == "RI") objItemSource.nBidRate = objClient.nPurchaseRate;
                            else objItemSource.nBidRate = objClient.nCutOffRate;
                        }

                    }
                    else if ((e.Column.FieldName == "nStkpickup") && Convert.ToDouble(e.Value) > 0)
                    {
                        // Checks positive pickup against limits; when a non-zero ledger balance
                        // and a positive bid rate exist the limit depends on category, otherwise
                        // the client's cOnlyLedgerBalance decides.
                        double nStockValue = 0;
                        if ((objItemSource.nLedgerBalance != 0) && (objItemSource.nBidRate > 0))
                        {
                            // Non-RI value uses the cut-off rate, not the row's bid rate: cut-off
                            // 50 with pickup 1000 gives 50000, which exceeds a ledger balance of
                            // -40000 (absolute 40000), so pickup resets to 0.
                            if ((objItemSource.cCategory != "RI"))
                            {
                                double ldRate = 0;
                                if (objClient != null) ldRate = objClient.nCutOffRate;
                                nStockValue = objItemSource.nStkpickup * ldRate;

                                if (nStockValue > Math.Abs(objItemSource.nLedgerBalance))
                                {
                                    AppControls.MyMessageHelper.ShowMessage("Enter Stock value is greater than Ledger Balance");
                                    objItemSource.nStkpickup = 0;
                                }
                            }
                            else if ((objItemSource.cCategory == "RI"))
                            {
                                // RI value is pickup times bid rate, limited by the absolute
                                // ledger balance capped at 200000: pickup 100 at 2500 gives
                                // 250000, above the cap, so pickup and value reset to 0.
                                nStockValue = objItemSource.nStkpickup * objItemSource.nBidRate;
                                double lo200 = Math.Abs(objItemSource.nLedgerBalance) > 200000 ? 200000 : Math.Abs(objItemSource.nLedgerBalance);

                                if (nStockValue > lo200)
                                {
                                    AppControls.MyMessageHelper.ShowMessage("Enter Stock value is greater than Specified Limit.");
                                    objItemSource.nStkpickup = 0;
                                    objItemSource.nStockValue = 0;
                                }
                                else
                                    objItemSource.nStockValue = nStockValue;
                            }
                        }
                        else if ((objClient.cOnlyLedgerBalance == "N"))
                        {
                            // With cOnlyLedgerBalance "N" only RI rows get a value, limited to
                            // 200000 regardless of ledger balance.
                            if ((objItemSource.cCategory == "RI"))
                            {
                                nStockValue = objItemSource.nStkpickup * objItemSource.nBidRate;

                                if (nStockValue > 200000)
                                {
                                    AppControls.MyMessageHelper.ShowMessage("Enter Stock value is greater than 200000");
                                    objItemSource.nStkpickup = 0;
                                    objItemSource.nStockValue = 0;
                                }
                                else
                                    objItemSource.nStockValue = nStockValue;
                            }
                        }
                        else
                        {
                            // Reached when the balance or rate check fails and the client is not
                            // "N"; the pickup is refused by zeroing it.
                            objItemSource.nStkpickup = 0;
                            objItemSource.nStockValue = 0;
                        }
                    }
                    else if (e.Column.FieldName == "nBidRate")
                    {
                        // The minimum bid is the purchase rate for RI and the cut-off rate for
                        // other categories; a zero or lower bid is replaced by that minimum.
                        double ldMinBackrate = 0;

                        if (objItemSource.cCategory == "RI")
                            ldMinBackrate = objClient.nPurchaseRate;
                        else
                            ldMinBackrate = objClient.nCutOffRate;
                        
                        if ((Convert.ToDouble(e.Value) != 0))
                        {
                            if (Convert.ToDouble(e.Value) < ldMinBackrate)
                            {
                                AppControls.MyMessageHelper.ShowMessage("Enter BID Rate Should be greater than or Equal To Buy Back Rate.");
                                objItemSource.nBidRate = ldMinBackrate;
                            }
                            else if (Math.Abs(objItemSource.nLedgerBalance) > 0)
                            {
                                // A valid bid re-derives pickup as the absolute ledger balance
                                // divided by the bid, rounded with Math.Round (ties to even):
                                // -100000 at bid 300 gives 333.33, so 333.
                                double ldPickup = Math.Round((Math.Abs(objItemSource.nLedgerBalance) / Convert.ToDouble(e.Value)), 0);
                                objItemSource.nStkpickup = ldPickup;
                            }
                        }
                        else
                        {
                            AppControls.MyMessageHelper.ShowMessage("Enter BID Rate Should be greater than or Equal To Buy Back Rate.");
                            objItemSource.nBidRate = ldMinBackrate;
                        }
                    }
                }
                // Reattaches the handler detached at the start of this method.
                dgvClientSpanMargin.CellValueChanged += new CellValueChangedEventHandler(dgvClientSpanMargin_CellValueChanged);
            }
        }

        /// <summary>
        /// Controls whether an editor opens for request rows; rows that must not be edited push
        /// focus to the next row, or to the previous one when on the last visible row.
        /// </summary>
        private void dgvClientSpanMargin_ShowingEditor(object sender, ShowingEditorEventArgs e)
        {
            modCstdlTrdPOAReq objItemSource = gridClientSpanMargin.CurrentItem as modCstdlTrdPOAReq;
            try
            {
                if (objItemSource != null)
                {
                    // Option "brDematStock2710" allows editing only PENDING rows with stock
                    // available; for other rows it moves focus and marks the event handled.
                    if (OptionTyp == "brDematStock2710")
                    {
                        if ((objItemSource.cStatus == "PENDING") && (objItemSource.nStkavailable > 0))
                            gridClientSpanMargin.Columns["nStkpickup"].TabStop = true;
                        else
                        {
                            gridClientSpanMargin.Columns["nStkpickup"].TabStop = false;
                            if (((AppControls.MyTableView)gridClientSpanMargin.View).FocusedRowHandle == gridClientSpanMargin.VisibleRowCount - 1)
                                ((AppControls.MyTableView)gridClientSpanMargin.View).MovePrevRow(); else ((AppControls.MyTableView)gridClientSpanMargin.View).MoveNextRow();
                            e.Handled = true;
                        }
                    }
                    else if (OptionTyp == "brDematStock2726")
                    {
                        // For option "brDematStock2726", existing records cannot have their client
                        // code changed, and focus moves on; the event is marked handled in both
                        // branches.
                        if (objItemSource.IsExitingRecord)
                        {
                            gridClientSpanMargin.Columns["cClientcode"].TabStop = false;
                            if (((AppControls.MyTableView)gridClientSpanMargin.View).FocusedRowHandle == gridClientSpanMargin.VisibleRowCount - 1)
                                ((AppControls.MyTableView)gridClientSpanMargin.View).MovePrevRow();
                            else 
                                ((AppControls.MyTableView)gridClientSpanMargin.View).MoveNextRow();
                        }
                        else
                            gridClientSpanMargin.Columns["nStkpickup"].TabStop = true;
                        
                        e.Handled = true;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// After a successful upload the uploaded file name is passed to the service call matching
        /// the option; the state is compared through its text "Uploaded".
        /// </summary>
        void objUploader_FileUploadCompleted(object sender, DevExpress.Xpf.Controls.UploadItemEventArgs e)
        {
            try
            {
                if ((e.ItemInfo.State.ToString().Equals("Uploaded")))
                {
                    if (OptionTyp == "brDematStock2710")
                        SetCustodialTradesPOARequest(e.ItemInfo.Name);
                    else if (OptionTyp == "brDematStock2726")
                        setOfferForSaleRequest(e.ItemInfo.Name);
                }
            }
            catch (Exception ex)
            {
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
                base.ShowTimer = false;
            }
        }
        #endregion

        #region USER DEFINED METHODS
        /// <summary>
        /// Reloads the company (scrip) list for the current date after clearing the selected scrip
        /// and grid, and disables Search, Save, Refresh and SendMail until data returns.
        /// </summary>
        void GetCompanyList()
        {
            base.ShowTimer = true;
            IsRefreshed = false;

            ClearClient();
            leAccCode.IsEnabled = true;

            navCrud.EnableButton(AppControls.ActionButtonType.Search, false);
            navCrud.EnableButton(AppControls.ActionButtonType.Save, false);
            navCrud.EnableButton(AppControls.ActionButtonType.Refresh, false);
            navCrud.EnableButton(AppControls.ActionButtonType.SendMail, false);

            gridClientSpanMargin.ItemsSource = null;

            // The criteria date is the one later sent with save requests, so it is refreshed here
            // from ldSpanDate.
            objClientSpanMarginCriteria.TransactionDate = ldSpanDate;

            string lcStr = string.Empty;
            // Option "brDematStock2726" lists only scrips with book type code 'FS', option
            // "brDematStock2710" only the others; any other option sends no extra condition.
            if (OptionTyp == "brDematStock2726")
            {
                lcStr = " and tblCustscripmast.cBooktypecode='FS' ";
                navCrud.EnableButton(AppControls.ActionButtonType.Report, true);
            }
            else navCrud.EnableButton(AppControls.ActionButtonType.Search, false);

            if (OptionTyp == "brDematStock2710")
                lcStr = " and tblCustscripmast.cBooktypecode!='FS' ";

            // The day-to-day proxy is created once and reused, which is why each callback detaches
            // its handler: otherwise a second call would run the callback twice.
            if (_DayToDayProxy == null) _DayToDayProxy = ServiceFactory.CreateDayToDayClient();
            _DayToDayProxy.getCompanyListCompleted += new EventHandler<FenraTo.DayToDayProxy.getCompanyListCompletedEventArgs>(_DayToDayProxy_getCompanyListCompleted);
            _DayToDayProxy.getCompanyListAsync(1, lcStr, "", dtTransaction.DateTime);
        }
        
        /// <summary>
        /// Validates the rows, asks for confirmation, then serializes, compresses and uploads the
        /// grid's list; processing continues in objUploader_FileUploadCompleted.
        /// </summary>
        private void SaveClick()
        {
            // Declared as null before assignment so the anonymous method can refer to itself and
            // detach from the shared Closed event, making it a one-shot handler.
            EventHandler onSaveConfirmClosed = null;
            if (ValidateRows())
            {
                if (onSaveConfirmClosed == null) onSaveConfirmClosed = delegate(object src, EventArgs res)
                {
                    AppControls.MyMessageHelper.Closed -= onSaveConfirmClosed;
                    // CloseFlag is true only when the user confirmed; a null or false flag ends
                    // the save without uploading.
                    if (AppControls.MyMessageHelper.CloseFlag.GetValueOrDefault() && AppControls.MyMessageHelper.CloseFlag != null)
                    {
                        mSoruceData = gridClientSpanMargin.ItemsSource as List<modCstdlTrdPOAReq>;
                        
                        if (mSoruceData != null && mSoruceData.Count > 0)
                        {
                            // For option "brDematStock2726", rows in _DeletedListCustodian are
                            // flagged IsDeletedRecord and sent with the rest so the service can
                            // process them as deletions.
                            if (OptionTyp == "brDematStock2726" && _DeletedListCustodian != null && _DeletedListCustodian.Count > 0)
                            {
                                foreach (modCstdlTrdPOAReq li in _DeletedListCustodian)
                                {
                                    li.IsDeletedRecord = true;
                                    mSoruceData.Add(li);
                                }
                            }

                            // The same upload file name is used for both options; the service call
                            // that follows gets the name reported by the uploader.
                            string lcFileName = "DematStock2710.zip";
                            // Rows are serialized and then compressed; the service side is
                            // expected to read this format back from the uploaded file.
                            byte[] lcSerializedArray = Serialization.Client.Serialize(mSoruceData);
                            byte[] lcFile = DeCompressor.GetCompressedByteArray(lcSerializedArray);

                            objUploader = new Uploader(lcFileName, lcFile);
                            objUploader.UploadError += new EventHandler<DevExpress.Xpf.Controls.UploadErrorEventArgs>(objUploader_UploadError);
                            objUploader.FileUploadCompleted += new EventHandler<DevExpress.Xpf.Controls.UploadItemEventArgs>(objUploader_FileUploadCompleted);
                            objUploader.StartUpload();
                        }
                    }
                };
                AppControls.MyMessageHelper.Closed += onSaveConfirmClosed;
                AppControls.MyMessageHelper.ShowConfirmation("Do you want to Save the Details ?");
            }
        }

        /// <summary>
        /// Sends the uploaded file name and transaction date to the service call for the current
        /// option; a blank name sends nothing. Option "brDematStock2726" also passes the exchange
        /// and option code.
        /// </summary>
        void setOfferForSaleRequest(string vFileName)
        {
            if (!string.IsNullOrWhiteSpace(vFileName))
            {
                base.ShowTimer = true;
                if (_DayToDayProxy == null) _DayToDayProxy = ServiceFactory.CreateDayToDayClient();
                if (OptionTyp == "brDematStock2710")
                {
                    _DayToDayProxy.setCustodialTradesPOARequestCompleted += new EventHandler<FenraTo.DayToDayProxy.setCustodialTradesPOARequestCompletedEventArgs>(_DayToDayProxy_setCustodialTradesPOARequestCompleted);
                    _DayToDayProxy.setCustodialTradesPOARequestAsync(vFileName, objClientSpanMarginCriteria.TransactionDate, false);
                }
                else if (OptionTyp == "brDematStock2726")
                {
                    _DayToDayProxy.setOfferForSaleRequestCompleted += new EventHandler<FenraTo.DayToDayProxy.setOfferForSaleRequestCompletedEventArgs>(_DayToDayProxy_setOfferForSaleRequestCompleted);
                    _DayToDayProxy.setOfferForSaleRequestAsync(vFileName, objClientSpanMarginCriteria.TransactionDate, mExchangeCode, OptionTyp);
                }
            }
        }
        
        /// <summary>
        /// Switches the request grid between edit and read-only: AddEditSettings attaches the
        /// category combo, AllowEditing drives category, pickup and bid-rate editing plus Save and
        /// related buttons, IsStatusVisible shows or hides the status column.
        /// </summary>
        private void EnableGridRows(Boolean AddEditSettings, Boolean AllowEditing, Boolean IsStatusVisible)
        {
            // Column null checks are needed because the column set depends on the option and on
            // which generator last ran.
            if (AddEditSettings && gridClientSpanMargin.Columns["cCategory"] != null)
            {
                mComboBoxEditSetting = new ComboBoxEditSettings();
                mComboBoxEditSetting.DisplayMember = "DisplayMember";
                mComboBoxEditSetting.ValueMember = "DisplayMember";
                mComboBoxEditSetting.ItemsSource = GetOffer4SaleCategory();

                if (gridClientSpanMargin.ItemsSource != null) gridClientSpanMargin.Columns["cCategory"].EditSettings = mComboBoxEditSetting;
            }

            if (gridClientSpanMargin.ItemsSource != null)
            {
                if (gridClientSpanMargin.Columns["cStatus"] != null) 
                    gridClientSpanMargin.Columns["cStatus"].Visible = IsStatusVisible;

                if (gridClientSpanMargin.Columns["cCategory"] != null) 
                    gridClientSpanMargin.Columns["cCategory"].AllowEditing = AllowEditing ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;
                
                if (gridClientSpanMargin.Columns["nStkpickup"] != null) 
                    gridClientSpanMargin.Columns["nStkpickup"].AllowEditing = AllowEditing ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;
                
                if (gridClientSpanMargin.Columns["nBidRate"] != null) 
                    gridClientSpanMargin.Columns["nBidRate"].AllowEditing = AllowEditing ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;
            }
            
            // Save and SendMail follow AllowEditing; the third button is Report for option
            // "brDematStock2726" and Search for the others.
            navCrud.EnableButton(AppControls.ActionButtonType.Save, AllowEditing);
            if (OptionTyp == "brDematStock2726") navCrud.EnableButton(AppControls.ActionButtonType.Report, AllowEditing);
            else navCrud.EnableButton(AppControls.ActionButtonType.Search, AllowEditing);
            
            navCrud.EnableButton(AppControls.ActionButtonType.SendMail, AllowEditing);
        }

        /// <summary>
        /// Categories NII, RI and RIC for option "brDematStock2726"; any other option returns null.
        /// DisplayMember serves as both display and value, so the cell stores the text itself.
        /// </summary>
        List<ComboBoxData> GetOffer4SaleCategory()
        {
            lstCategory = null;

            if (OptionTyp == "brDematStock2726")
            {
                lstCategory = new List<ComboBoxData>();
                lstCategory.Add(new ComboBoxData { DisplayMember = "NII" });
                lstCategory.Add(new ComboBoxData { DisplayMember = "RI" });
                lstCategory.Add(new ComboBoxData { DisplayMember = "RIC" });
            }

            return lstCategory;
        }

        /// <summary>
        /// Sends the uploaded file name and transaction date for processing; a blank name sends
        /// nothing.
        /// </summary>
        void SetCustodialTradesPOARequest(string vFileName)
        {
            if (!string.IsNullOrWhiteSpace(vFileName))
            {
                base.ShowTimer = true;
                if (_DayToDayProxy == null) _DayToDayProxy = ServiceFactory.CreateDayToDayClient();
                _DayToDayProxy.setCustodialTradesPOARequestCompleted += new EventHandler<FenraTo.DayToDayProxy.setCustodialTradesPOARequestCompletedEventArgs>(_DayToDayProxy_setCustodialTradesPOARequestCompleted);
                _DayToDayProxy.setCustodialTradesPOARequestAsync(vFileName, objClientSpanMarginCriteria.TransactionDate, false);
            }
        }

        /// <summary>
        /// Upload failures are only shown to the user; no service call follows.
        /// </summary>
        void objUploader_UploadError(object sender, DevExpress.Xpf.Controls.UploadErrorEventArgs e)
        {
            AppControls.MyMessageHelper.ShowError(e.Message);
        }
        
        /// <summary>
        /// Checks every request row before save and collects all problems into one message; returns
        /// false if any row fails. Option "brDematStock2726" first drops new rows without a client
        /// code.
        /// </summary>
        bool ValidateRows()
        {
            double vlPurchaserate = 0;
            double vlMinbackrate = 0;
            string mSelectdScript = string.Empty;
            // Without a selected scrip the rates stay 0 and the ledger mode defaults to "Y".
            string mOnlyLedgerBalance = "Y";

            string mContentValid = string.Empty;
            bool lcStatus = true;
            string mCutOffTime = string.Empty;

            if(OptionTyp == "brDematStock2726") RemoveInvalidRows();
            
                List<modCstdlTrdPOAReq> lcItmSorce = gridClientSpanMargin.ItemsSource as List<modCstdlTrdPOAReq>;
                // Rates and ledger mode come from the scrip selected in the lookup, so each row is
                // judged against the same scrip values.
                if (leAccCode.SelectedItem != null)
                {
                    vlPurchaserate = (leAccCode.SelectedItem as ClientEntity).nPurchaseRate;
                    vlMinbackrate = (leAccCode.SelectedItem as ClientEntity).nCutOffRate;
                    mSelectdScript = (leAccCode.SelectedItem as ClientEntity).OOWNCODE;
                    mCutOffTime = (leAccCode.SelectedItem as ClientEntity).cCutOffTime;
                    mOnlyLedgerBalance = (leAccCode.SelectedItem as ClientEntity).cOnlyLedgerBalance;
                }

                foreach (modCstdlTrdPOAReq li in lcItmSorce)
                {
                    if(li != null)
                    {
                        if (OptionTyp == "brDematStock2710")
                        {
                            // Option "brDematStock2710" only checks that pickup does not exceed
                            // available stock.
                            if (li.nStkpickup > li.nStkavailable)
                            {
                                mContentValid = mContentValid + "Pickup is greater than Available Stock for Client " + li.cClientcode + " !!!" + Environment.NewLine;
                                lcStatus = false;
                            }
                        }
                        else if (OptionTyp == "brDematStock2726")
                        {
                            // A blank scrip code is filled from the selection; because the checks
                            // form one else-if chain, such a row skips the bid-rate and category
                            // checks in this pass.
                            if (string.IsNullOrWhiteSpace(li.cScripcode)) li.cScripcode = mSelectdScript;

                            else if (li.nBidRate <= 0)
                            {
                                mContentValid = mContentValid + "Enter Stock Rate must be greater than Zero for Client " + li.cClientcode + " !!!" + Environment.NewLine;
                                lcStatus = false;
                            }
                            else if (string.IsNullOrWhiteSpace(li.cCategory))
                            {
                                mContentValid = mContentValid + "Invalid Category Selection for Client " + li.cClientcode + " !!!" + Environment.NewLine;
                                lcStatus = false;
                            }

                            // Value limits apply only to new rows; rows loaded from the service
                            // are not re-checked here.
                            if(!li.IsExitingRecord)
                            {
                                if (mOnlyLedgerBalance == "Y")
                                {
                                    // Non-RI with ledger mode "Y": cut-off rate times pickup must
                                    // not exceed the absolute ledger balance, e.g. 50 × 1000 =
                                    // 50000 against a balance of 40000 fails.
                                    if ((li.cCategory != "RI") & (li.nLedgerBalance != 0) & (li.nStkpickup != 0))
                                    {
                                        if (vlMinbackrate * li.nStkpickup > Math.Abs(li.nLedgerBalance))
                                        {
                                            mContentValid = mContentValid + "Enter Stock value is greater than Ledger Balance for Client " + li.cClientcode + " !!!" + Environment.NewLine;
                                            lcStatus = false;
                                        }
                                    }
                                    else if ((li.cCategory == "RI") && (li.nStkpickup != 0))
                                    {
                                        // RI limit is the absolute ledger balance capped at
                                        // 200000: pickup 100 at 1800 gives 180000, within a
                                        // balance of 250000 (capped to 200000), so it passes.
                                        double nStockValue = li.nStkpickup * li.nBidRate;
                                        double mMax200000 = Math.Abs(li.nLedgerBalance) > 200000 ? 200000 : Math.Abs(li.nLedgerBalance);

                                        if (nStockValue > mMax200000)
                                        {
                                            mContentValid = mContentValid + "Enter Stock value is greater than Specified Limit for Client " + li.cClientcode + " !!!" + Environment.NewLine;
                                            lcStatus = false;
                                        }
                                    }
                                }
                                else
                                {
                                    // When ledger mode is not "Y", every new row is limited to a
                                    // value of 200000 whatever its category.
                                    double nStockValue = li.nStkpickup * li.nBidRate;
                                    if (nStockValue > 200000)
                                    {
                                        mContentValid = mContentValid + "Enter Stock value is greater than 200000 for Client " + li.cClientcode + " !!!" + Environment.NewLine;
                                        lcStatus = false;
                                    }
                                }
                            }
                        }
                    }
                }

                // All collected messages are shown together once, one line per failing row.
                if (!string.IsNullOrWhiteSpace(mContentValid))
                    AppControls.MyMessageHelper.ShowMessage(mContentValid);

                return lcStatus;
        }

        /// <summary>
        /// Drops new rows with a blank client code from the grid's list; existing records are kept
        /// even when blank.
        /// </summary>
        void RemoveInvalidRows()
        {
            List<modCstdlTrdPOAReq> lcItmSorce = gridClientSpanMargin.ItemsSource as List<modCstdlTrdPOAReq>;
            // Looping over a copy lets rows be removed from the grid's own list without changing
            // the list being enumerated.
            List<modCstdlTrdPOAReq> ReqItemsSource = (new List<modCstdlTrdPOAReq>(lcItmSorce));

            if (ReqItemsSource != null && ReqItemsSource.Count > 0)
            {
                foreach (modCstdlTrdPOAReq li in ReqItemsSource)
                {
                    if (OptionTyp == "brDematStock2726")
                    {
                        if (!li.IsExitingRecord)
                        {
                            if (string.IsNullOrWhiteSpace(li.cClientcode)) lcItmSorce.Remove(li);
                        }
                    }
                }
            }

            // The grid is refreshed only when something was removed.
            if (lcItmSorce.Count != ReqItemsSource.Count) gridClientSpanMargin.RefreshData();
        }

        /// <summary>
        /// Returns true when more than one row has the code; the row just edited already holds it,
        /// so one match is that row itself. Returns false when no request rows exist.
        /// </summary>
        bool CheckDuplicateClientCode(string vClientCode)
        {
            Boolean lcResult = false;
            
            try
            {
                if(_ListCustodian != null)
                {
                    int lcCount = _ListCustodian.Where(x => x.cClientcode == vClientCode).ToList().Count;
                    if(lcCount > 1) lcResult = true;
                }
            }
            catch(Exception ex) { AppControls.MyMessageHelper.ShowError(ex); }
            
            return lcResult;
        }
        
        /// <summary>
        /// Reads or writes the record-date editor built by OptionCustomization; when setting, or
        /// when no such editor is found, it returns null.
        /// </summary>
        private DateTime? GetRecordDate(Boolean IsSet, DateTime? vDateValue)
        {
            DateTime? dtRecordDate = null;

            // The editor is looked up by type and name because it is created in code and has no
            // field of its own.
            DevExpress.Xpf.Editors.DateEdit dtDateEdit = AppControls.MyExtendedMethods.FindControlByType<DevExpress.Xpf.Editors.DateEdit>(this, "dtRecordDate");
            if (dtDateEdit != null)
                if (IsSet) dtDateEdit.EditValue = vDateValue;
                else dtRecordDate = Convert.ToDateTime(dtDateEdit.EditValue);

            return dtRecordDate;
        }

        /// <summary>
        /// Requests client details, choosing the SQL filter from its inputs; lcUserStatus travels
        /// as user state, either a grid row index or "ClientSearch", so the shared callback knows
        /// where to put the result.
        /// </summary>
        private void getClientDet(string ClientCode, bool vCheckLedgerBalance, string lcUserStatus = "", string FilterString = " ")
        {
            mFilterString = string.Empty;
            // A code with a blank filter, e.g. "A1" with the default " ", gives "and
            // Ldfibs.Oowncode = 'A1'" and keeps the ledger check; a non-blank filter is used as is
            // with the check off; both blank means no filter and no check.
            if ((!string.IsNullOrWhiteSpace(ClientCode)) && string.IsNullOrWhiteSpace(FilterString)) mFilterString = " and Ldfibs.Oowncode = '" + ClientCode.Replace("'", "''") + "'";
            else if (!string.IsNullOrWhiteSpace(FilterString)) { mFilterString = FilterString; vCheckLedgerBalance = false; }
            else if (string.IsNullOrWhiteSpace(FilterString) && string.IsNullOrWhiteSpace(ClientCode)) vCheckLedgerBalance = false;

            // A new proxy per request, so the callback detaches from the instance that raised it.
            base.ShowTimer = true;
            _QueryDataProxy = ServiceFactory.CreateQueryDataClient();
            _QueryDataProxy.getClientSpanClientListCompleted += new EventHandler<FenraTo.QueryDataProxy.getClientSpanClientListCompletedEventArgs>(_QueryDataProxy_getClientSpanClientListCompleted);
            _QueryDataProxy.getClientSpanClientListAsync(objClientSpanMarginCriteria.ClientAngleSelection, mFilterString, ClientCode, string.Empty, mExchangeCode, OptionTyp, vCheckLedgerBalance, lcUserStatus);
        }

        /// <summary>
        /// Fills the shortcut help grid with the key combinations this screen advertises.
        /// </summary>
        private void ShortCutBind()
        {
            lstShortcutInfo.Add(new AppControls.tbllds() { STr1 = "Double Click + Zooming", STr2 = "F9", STr3 = "Notional Profit Loss" });
            lstShortcutInfo.Add(new AppControls.tbllds() { STr1 = "Excel", STr2 = "Ctrl + X", STr3 = "Export to Excel" });
            lstShortcutInfo.Add(new AppControls.tbllds() { STr1 = "Print File", STr2 = "Ctrl + P", STr3 = "Print Data" });
            lstShortcutInfo.Add(new AppControls.tbllds() { STr1 = "Refresh", STr2 = "Ctrl + R", STr3 = "Refresh Data" });
            lstShortcutInfo.Add(new AppControls.tbllds() { STr1 = "Browse", STr2 = "Ctrl + B", STr3 = "Browse Data" });
            lstShortcutInfo.Add(new AppControls.tbllds() { STr1 = "Send Email", STr2 = "Ctrl + A", STr3 = "Send Email" });
            ShortcutKeyInfo.FillGrid(lstShortcutInfo, true);
        }

        /// <summary>
        /// Rebuilds the screen for the request options: adds a record-date or exchange item, sets
        /// the navigation bar, and attaches the date, cell-editor, column and cell-change handlers
        /// that only these options use.
        /// </summary>
        private void OptionCustomization()
        {
            if (OptionTyp == "brDematStock2710" || OptionTyp == "brDematStock2726")
            {
                mHeader = "Record Date";
                // The item is labelled "Record Date" for option "brDematStock2710" and "Exchange"
                // for option "brDematStock2726".
                if(OptionTyp == "brDematStock2726") mHeader = "Exchange";
                mLayoutItem = new LayoutItem { Label = mHeader, Width = 180 };

                if (OptionTyp == "brDematStock2710")
                {
                    btnSearchEdit.Visibility = System.Windows.Visibility.Collapsed;
                    // Named "dtRecordDate" so GetRecordDate can find it; read-only because it only
                    // shows the first company's record date.
                    DevExpress.Xpf.Editors.DateEdit dtRecordDate = new DevExpress.Xpf.Editors.DateEdit { Name = "dtRecordDate", IsReadOnly = true, ShowEditorButtons = false };
                    mLayoutItem.Content = dtRecordDate;
                    navCrud.ShowSearch = true;
                }
                else if (OptionTyp == "brDematStock2726")
                {
                    // For option "brDematStock2726" the exchange combo and the finance-date group
                    // are hidden.
                    layFin.Visibility = System.Windows.Visibility.Collapsed;
                    mLayoutItem.Visibility = System.Windows.Visibility.Collapsed;

                    mComboBoxEdit = new ComboBoxEdit { Name = "cboExchange", DisplayMember = "CODE", ValueMember = "CODE" };
                    mLayoutItem.Content = mComboBoxEdit;
                    navCrud.ShowImport = false;
                    navCrud.ShowExport = true;
                    navCrud.ShowSearch = true;
                }
                else
                    navCrud.ShowImport = true;

                lytSlctn.Children.Add(mLayoutItem);
                
                // These settings apply to both options after the branch and take precedence over
                // earlier ones in it; ShowImport, for example, ends true for both.
                navCrud.ShowNavigation = false;
                navCrud.ShowBrowseData = false;
                navCrud.ShowPrint = false;
                navCrud.ShowImport = true;
                navCrud.ShowSendMail = false;
                navCrud.ShowSave = true;
                // Grid editing starts off; EnableGridRows and the request callbacks turn on
                // individual columns once rows are loaded.
                dgvClientSpanMargin.AllowEditing = false;
                
                layoutItem2.Visibility = System.Windows.Visibility.Visible;
                layoutGroup4.Visibility = System.Windows.Visibility.Collapsed;
                
                // Changing the date now drives the company list, and the typed account code is no
                // longer queried on focus loss.
                this.dtTransaction.Validate += new ValidateEventHandler(dtTransaction_Validate);
                this.ctxtAccCode.LostFocus -= new RoutedEventHandler(ctxtAccCode_LostFocus);
               
                // Cell navigation lets Tab move between cells so the per-column TabStop changes
                // take effect.
                dgvClientSpanMargin.NavigationStyle = GridViewNavigationStyle.Cell;
                dgvClientSpanMargin.ShowingEditor += dgvClientSpanMargin_ShowingEditor;
                gridClientSpanMargin.CurrentColumnChanged += new CurrentColumnChangedEventHandler(gridClientSpanMargin_CurrentColumnChanged);
                dgvClientSpanMargin.CellValueChanged += new CellValueChangedEventHandler(dgvClientSpanMargin_CellValueChanged);
            }
        }

        private void InfoClick()
        {
            ShowShortcutKeyInfo = true;
        }

        /// <summary>
        /// Opens the notional profit-loss tab for the selected margin row; it first asks for
        /// settlement details, and the tab is built in _QueryDataProxy_getSettleDtlsCompleted.
        /// </summary>
        public void CallZooming()
        {
            tcClientcode = tcScripcode = tcExchange = string.Empty;
            obj = new ClientSpanMarginEntity();

            // IsBrowseClick picks the browse grid as the source and is reset here so the next zoom
            // uses the main grid unless set again.
            if (IsBrowseClick)
            {
                IsBrowseClick = false;
                obj = (ClientSpanMarginEntity)frmNewBrowse.gridBrowse.SelectedItem;
                tcClientcode = obj.ClientCode;
                tcScripcode = obj.ScripCode;
                tcExchange = obj.ExchangeName;
            }
            else
            {
                obj = (ClientSpanMarginEntity)gridClientSpanMargin.SelectedItem;
                tcClientcode = obj.ClientCode;
                tcScripcode = obj.ScripCode;
                tcExchange = obj.ExchangeName;
            }

            Settlement = 0;

            objNotPrfLossFilterCriteria.TransactionDate = dtTransaction.DateTime;
            objNotPrfLossFilterCriteria.FormType = FormType;
            // Scrip-wise mode filters the profit-loss screen by scrip code, client-wise by client
            // code.
            if (FormType == FormTypeName.ScripWise)
                objNotPrfLossFilterCriteria.OOWNCODE = tcScripcode;
            else
                objNotPrfLossFilterCriteria.OOWNCODE = tcClientcode;
            objNotPrfLossFilterCriteria.SortingBy = "FIBSACCT";
            objNotPrfLossFilterCriteria.OperatorCriteria = "Product Level";
            objNotPrfLossFilterCriteria.FileName = "CLDNOPLL";
            objNotPrfLossFilterCriteria.ReportType = "File";
            objNotPrfLossFilterCriteria.PageSkipPerClient = 0;
            objNotPrfLossFilterCriteria.CashString = string.Empty;


            // Settlement lookup for the row's exchange on the transaction date; the callback uses
            // the first result's settlement number.
            _QueryDataProxy = ServiceFactory.CreateQueryDataClient();
            _QueryDataProxy.getSettleDtlsCompleted += new EventHandler<FenraTo.QueryDataProxy.getSettleDtlsCompletedEventArgs>(_QueryDataProxy_getSettleDtlsCompleted);
            _QueryDataProxy.getSettleDtlsAsync(tcExchange, dtTransaction.DateTime);
        }

        /// <summary>
        /// Creates the criteria with current dates and report defaults and binds it as LayoutRoot's
        /// DataContext in the same assignment.
        /// </summary>
        private void AddDefaultDetails()
        {
            LayoutRoot.DataContext = objClientSpanMarginCriteria = new ClientSpanMarginCriteria()
            {
                TransactionDate = DateTime.Now,
                FinDate = DateTime.Now,
                FormType = FormType,
                FileName = "CLSPSEL",
                ReportType = "File",
                PageSkipPerClient = 0,
                EntireAccounts = 1
            };


            // Option "brDematStock2710" uses client angle selection 18 for every client-list query
            // built from these criteria.
            if (OptionTyp == "brDematStock2710") objClientSpanMarginCriteria.ClientAngleSelection = 18;

            // The lookup stays disabled until a list is loaded into it.
            leAccCode.IsEnabled = false;
            if (FormType == FormTypeName.ScripWise)
            {
                if ((OptionTyp == "brDematStock2710") || (OptionTyp == "brDematStock2726"))
                {
                    ldSpanDate = DateTime.Now;
                    // Request options use the "CustodianCompanyList" popup template from
                    // application resources; other scrip-wise screens use "ScripNotionalTemplate".
                    leAccCode.PopupContentTemplate = System.Windows.Application.Current.Resources["CustodianCompanyList"] as ControlTemplate;
                }
                else leAccCode.PopupContentTemplate = System.Windows.Application.Current.Resources["ScripNotionalTemplate"] as ControlTemplate;
                navCrud.ShowSendMail = false;
            }
        }

        /// <summary>
        /// Connects navigation-bar actions to this control's methods; each delegate returns true
        /// after running its action.
        /// </summary>
        private void ButtonFunk()
        {
            navCrud.RefreshFunc = () => { RefreshClick(); return true; };
            navCrud.PrintFunc = () => { PrintClick(); return true; };
            navCrud.SendMailFunc = () => { EmailClick(); return true; };
            navCrud.ExportToExcelFunc = () => { ExcelClick(gridClientSpanMargin); return true; };
            navCrud.BrowseFunc = () => { BrowseClick(); return true; };
            navCrud.InfoFunc = () => { InfoClick(); return true; };

            // Only the request options get Import, Search and Save; Search and Save stay disabled
            // until data is loaded.
            if (OptionTyp == "brDematStock2710" || OptionTyp == "brDematStock2726")
            {
                navCrud.ImportFunc = () => { CommandImport(); return true; };
                navCrud.EnableButton(AppControls.ActionButtonType.Search, false);
                navCrud.SearchFunc = () => { CommandSearch(); return true; };
                navCrud.SaveFunc = () => { SaveClick(); return true; };
                navCrud.EnableButton(AppControls.ActionButtonType.Save, false);
            }
        }

        /// <summary>
        /// Reads a user-chosen text file of pipe-separated lines and writes pickup quantities into
        /// matching grid rows; returns false only when the file is empty.
        /// </summary>
        private bool CommandImport()
        {
            objDialog = new OpenFileDialog();
            objDialog.Filter = "All files (*.*)|*.*";
            objDialog.Multiselect = false;

            bool? lcDialogResult = objDialog.ShowDialog();
            if (lcDialogResult.GetValueOrDefault() && lcDialogResult.HasValue)
            {
                // Import needs rows in the grid already; with an empty grid the file is not read.
                mTargetSource = (List<modCstdlTrdPOAReq>)gridClientSpanMargin.ItemsSource;
                if (mTargetSource != null && mTargetSource.Count > 0)
                {
                    Stream s = objDialog.OpenFile();
                    StreamReader sR = new StreamReader(s);

                    string lcStr = sR.ReadLine();
                    string[] lcStrArr;
                    if (lcStr == null) return false;

                    // Reading stops at end of file or at the first blank line, so lines after a
                    // blank line are ignored.
                    while (lcStr != null && lcStr.Trim() != string.Empty)
                    {
                        // Lines with exactly five fields are used and others skipped, e.g.
                        // "C1|S1|D1|P1|50" gives client C1, scrip S1, DP id D1, DP code P1 and
                        // quantity 50.
                        lcStrArr = lcStr.Split(new string[] { "|" }, StringSplitOptions.None);
                        if (lcStrArr.Length == 5)
                        {
                            // Client, scrip and DP code are compared after trimming; the DP id
                            // must match exactly.
                            foreach (modCstdlTrdPOAReq li in mTargetSource.Where(y => (
                                                                                       y.cClientcode.Trim() == lcStrArr[0].Trim())
                                                                                       && (y.cScripcode.Trim() == lcStrArr[1].Trim())
                                                                                       && (y.cDpid == lcStrArr[2])
                                                                                       && (y.cDpcode.Trim() == lcStrArr[3].Trim())
                                                                                       ))
                            {

                                Double? lnValue = Convert.ToDouble(lcStrArr[4]);
                                if ((lnValue > 0) && (li.nStkavailable >= lnValue) && (li.cStatus == "PENDING")) li.nStkpickup = Convert.ToDouble(lnValue);
                            }

                        }
                        lcStr = sR.ReadLine();
                    }
                    // Refresh so the grid shows the pickups written straight into the row objects.
                    gridClientSpanMargin.RefreshData();
                }
            }

            return true;
        }

        private void CommandSearch()
        {
            InitializeClientSearch();
        }

        /// <summary>
        /// Builds the account search window once with its column layout and reuses it on later
        /// searches.
        /// </summary>
        private void InitializeClientSearch()
        {
            if (_ClientSearch == null)
            {
                _ClientSearch = new AppControls.LDSearchWindow();
                _ClientSearch.SearchDone += new AppControls.LDSearchWindow.WorkDoneEventHandler(_ClientSearch_SearchDone);
                _ClientSearch.RadioButtonChecked += new EventHandler(_ClientSearch_RadioButtonChecked);
                _ClientSearch.Columns.Clear();

                _ClientSearch.Title = "Account Search";
                // Pipe-separated column specifications matched by position: header, field,
                // visibility, width, type and summary for each column.
                _FieldHeader = "Client Code|Client Name|Branch Code|Terminal Code|Sub Family|Family|Dealer Code|Sub Code";
                _FieldName = "OOWNCODE|FIBSACCT|BRCODE|CTERMCODE|SUBFAMILY|FAMILY|DEALERCODE|SUBCODE";
                _ColumnVisible = "Y|Y|Y|Y|Y|Y|Y|Y";
                _ColumnWidth = "100|250|100|120|100|100|100|100";
                _Datatype = "C|C|C|C|C|C|C|C";
                _Summary = "N|N|N|N|N|N|N|N|N";

                AppControls.SearchBox b = new AppControls.SearchBox();
                b.Generate(_FieldHeader, _FieldName, _ColumnVisible, _ColumnWidth, _Datatype, _Summary, _ClientSearch.GridControl, "");
                b = null;
            }

            // Shown as a dialog; the pick is handled in _ClientSearch_SearchDone.
            _ClientSearch.ShowDialog();
        }
        
        /// <summary>
        /// Enables or disables the data-dependent buttons; pager buttons only when navigation is
        /// shown, and Print stays disabled in scrip-wise mode either way.
        /// </summary>
        private void EnableButtons(Boolean IsTrue)
        {
            btnSearchEdit.IsEnabled = IsTrue;
            navCrud.EnableButton(AppControls.ActionButtonType.Excel, IsTrue);
            navCrud.EnableButton(AppControls.ActionButtonType.Print, IsTrue);
            navCrud.EnableButton(AppControls.ActionButtonType.SendMail, IsTrue);
            navCrud.EnableButton(AppControls.ActionButtonType.Refresh, IsTrue);
            if (navCrud.ShowNavigation)
            {
                navCrud.EnableButton(AppControls.ActionButtonType.Previous, IsTrue);
                navCrud.EnableButton(AppControls.ActionButtonType.Next, IsTrue);
                navCrud.EnableButton(AppControls.ActionButtonType.First, IsTrue);
                navCrud.EnableButton(AppControls.ActionButtonType.Last, IsTrue);
            }
            if (FormType == FormTypeName.ScripWise) navCrud.EnableButton(AppControls.ActionButtonType.Print, false);
        }

        /// <summary>
        /// Requests the client list with the criteria's client filter; the optional user state is
        /// passed through to the callback.
        /// </summary>
        void GetClientList(int? vUserState = null)
        {
            base.ShowTimer = true;
            _QueryDataProxy = ServiceFactory.CreateQueryDataClient();
            _QueryDataProxy.getClientSpanClientListCompleted += new EventHandler<FenraTo.QueryDataProxy.getClientSpanClientListCompletedEventArgs>(_QueryDataProxy_getClientSpanClientListCompleted);
            _QueryDataProxy.getClientSpanClientListAsync(objClientSpanMarginCriteria.ClientAngleSelection, objClientSpanMarginCriteria.ClientListFilter, string.Empty, string.Empty, mExchangeCode, OptionTyp, false, vUserState);
        }

        /// <summary>
        /// Clears the scrip or client selection; resetting DataContext to null and back makes the
        /// bindings re-read the same criteria object.
        /// </summary>
        void ClearClient()
        {
            leAccCode.IsEnabled = false;
            leAccCode.SelectedIndex = -1;
            leAccCode.ItemsSource = listClients = new List<ClientEntity>();
            objClientSpanMarginCriteria.OOWNCODE = objClientSpanMarginCriteria.FIBSACCT = null;
            LayoutRoot.DataContext = null;
            LayoutRoot.DataContext = objClientSpanMarginCriteria;
        }

        /// <summary>
        /// Sends the request that matches the current flags: the request-row fetch for refreshed
        /// request options, otherwise the span-margin query.
        /// </summary>
        void CallClientSpanMargin()
        {
            
            // During an export ExcelClick has already started the timer.
            if(!IsExportClicked) if (!base.ShowTimer) base.ShowTimer = true;
            _ClientFilter = _ScripFilter = string.Empty;
            bool lcclient = false;

            // Request options reach the request-row fetch only after RefreshClick; without
            // IsRefreshed they send the span-margin query like the other views.
            if (((OptionTyp == "brDematStock2710") || (OptionTyp == "brDematStock2726")) && IsRefreshed)
            {
                if (OptionTyp == "brDematStock2726")
                {
                    if (IsExportClick)
                    {
                        GridColumnGenerator();
                        IsExportClick = false;
                    }
                }

                GetCustodialTradesPOARequest();
            }
            else
            {
                // Browse and export load without client or scrip filters; a normal load filters by
                // the selected code, placed in the client or scrip slot by form type.
                if ((!IsBrowseClick) && !IsExportClicked)
                {
                    _ClientFilter = FormType == FormTypeName.ClientWise ? objClientSpanMarginCriteria.OOWNCODE : string.Empty;
                    _ScripFilter = FormType == FormTypeName.ScripWise ? objClientSpanMarginCriteria.OOWNCODE : string.Empty;
                    // Angle selection 2, and any browse load, set the client flag sent with the
                    // query.
                    if (objClientSpanMarginCriteria.AngleSelection == 2) lcclient = true;
                }
                if (IsBrowseClick) lcclient = true;

                _QueryDataProxy = ServiceFactory.CreateQueryDataClient();
                _QueryDataProxy.getClientSpanMarginCompleted += new EventHandler<FenraTo.QueryDataProxy.getClientSpanMarginCompletedEventArgs>(_QueryDataProxy_getClientSpanMarginCompleted);
                _QueryDataProxy.getClientSpanMarginAsync(objClientSpanMarginCriteria.TransactionDate, objClientSpanMarginCriteria.AngleSelection, _ClientFilter, _ScripFilter, string.Empty, DateTime.Now, tcPANNumber, tcBranchCode, lcclient);
            }
        }

        /// <summary>
        /// Fetches the request rows for the selected scrip; with no selection or no lookup list
        /// nothing is sent.
        /// </summary>
        void GetCustodialTradesPOARequest()
        {
            if ((leAccCode.SelectedItem != null) && (leAccCode.ItemsSource != null))
            {
                mSelectdScript = (leAccCode.SelectedItem as ClientEntity).OOWNCODE;
                mCutOffTime = (leAccCode.SelectedItem as ClientEntity).cCutOffTime;
                gridClientSpanMargin.ItemsSource = null;
                base.ShowTimer = true;
                if (_DayToDayProxy == null) _DayToDayProxy = ServiceFactory.CreateDayToDayClient();
                _DayToDayProxy.getCustodialTradesPOARequestCompleted += new EventHandler<FenraTo.DayToDayProxy.getCustodialTradesPOARequestCompletedEventArgs>(_DayToDayProxy_getCustodialTradesPOARequestCompleted);
                _DayToDayProxy.getCustodialTradesPOARequestAsync(dtTransaction.DateTime, objClientSpanMarginCriteria.OOWNCODE, dtFinance.DateTime, mCutOffTime, OptionTyp, mExchangeCode);
            }
        }

        /// <summary>
        /// Adds an empty new row with category RI, the selected scrip and its purchase rate as bid
        /// rate, then puts the cursor on its client-code cell.
        /// </summary>
        void CreateRow()
        {
            
            // Rows are added to _ListCustodian, so they are submitted with loaded rows on save.
            if (_ListCustodian == null) _ListCustodian = new List<modCstdlTrdPOAReq>();

            // RowId is one less than the row count before the add, or 0 for an empty list; e.g.
            // with three rows present the new row gets RowId 2.
            int rowIndex = _ListCustodian.Count() > 0 ? _ListCustodian.Count() - 1 : 0;
            double ldNScripRate = 0;
            string mSelectdccode = string.Empty;
            if (leAccCode.SelectedItem != null)
            {
                ldNScripRate = (leAccCode.SelectedItem as ClientEntity).nPurchaseRate;
                mSelectdccode = (leAccCode.SelectedItem as ClientEntity).OOWNCODE;
            }

            // A scrip without a positive purchase rate cannot get rows; the grid is made read-only
            // instead.
            if (ldNScripRate > 0)
            {
                _ListCustodian.Add(new modCstdlTrdPOAReq { cClientcode = "", RowId = rowIndex, IsExitingRecord = false, nBidRate = ldNScripRate, cScripcode = mSelectdccode, cCategory = "RI" });

                gridClientSpanMargin.ItemsSource = _ListCustodian;
                this.dgvClientSpanMargin.CommitEditing();
                dgvClientSpanMargin.MoveLastRow();

                // The client-code column accepts at most ten characters from the listed set
                // through a regular-expression mask.
                gridClientSpanMargin.Columns["cClientcode"].AllowEditing = DevExpress.Utils.DefaultBoolean.True;
                ((TextEditSettings)this.gridClientSpanMargin.Columns["cClientcode"].EditSettings).MaskType = DevExpress.Xpf.Editors.MaskType.RegEx;
                ((TextEditSettings)this.gridClientSpanMargin.Columns["cClientcode"].EditSettings).Mask = "[A-Z0-9'~!@#$%^*()_-+={}:;./?]{1,10}";
                ((TextEditSettings)this.gridClientSpanMargin.Columns["cClientcode"].EditSettings).MaxLength = 10;
                ((TextEditSettings)this.gridClientSpanMargin.Columns["cClientcode"].EditSettings).MaskUseAsDisplayFormat = true;

                gridClientSpanMargin.CurrentColumn = gridClientSpanMargin.Columns["cClientcode"];
            }
            else
            {
               AppControls.MyMessageHelper.ShowMessage("Buy back rate not defined in the master. Can't continue...");
                EnableGridRows(false, false, false);
             }

        }

        /// <summary>
        /// Marks the screen refreshed so CallClientSpanMargin fetches request rows for the request
        /// options.
        /// </summary>
        void RefreshClick()
        {
            IsRefreshed = true;
            CallClientSpanMargin();
        }

        /// <summary>
        /// Opens the print options in a modal window hosting the notional profit-loss client file
        /// form.
        /// </summary>
        void PrintClick()
        {
            
            objNotionalProfitLossClientFile = new FenraTo.QweryData.ClientwiseDetails.NotionalProfitLoss.NotionalProfitLossClientFile(this, false);

            dxClientSpanPrint = new AppControls.MyDxWindow();
            dxClientSpanPrint.Top = dxClientSpanPrint.Left = 0;
            dxClientSpanPrint.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
            dxClientSpanPrint.ResizeMode = System.Windows.ResizeMode.NoResize;
            dxClientSpanPrint.SizeToContent = System.Windows.SizeToContent.WidthAndHeight;
            dxClientSpanPrint.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            dxClientSpanPrint.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            dxClientSpanPrint.Title = "Span Margin Details";
            dxClientSpanPrint.Content = objNotionalProfitLossClientFile;
            dxClientSpanPrint._CurrMyButton = objNotionalProfitLossClientFile.ButtonInfOk;
            dxClientSpanPrint.ShowDialog();

            dxClientSpanPrint.Closed += new EventHandler(dxClientSpanPrint_Closed);
        }

        /// <summary>
        /// Asks the report service to export the margin report for the current criteria; the
        /// callback opens the e-mail form with the returned file attached.
        /// </summary>
        void EmailClick()
        {
            
            base.ShowTimer = true;
            _ReportProxy = ServiceFactory.CreateReportDataClient();
            _ReportProxy.ExportSpanMarginRptCompleted += new EventHandler<FenraTo.ReportDataProxy.ExportSpanMarginRptCompletedEventArgs>(_ReportProxy_ExportSpanMarginRptCompleted);
            _ReportProxy.ExportSpanMarginRptAsync(objClientSpanMarginCriteria);
        }

        /// <summary>
        /// Builds export columns on a fresh browse popup and reloads with IsExportClicked set, so
        /// the callback exports instead of showing results.
        /// </summary>
        void ExcelClick(GridControl grid, bool ShowAccountInfo = true)
        {
            IsExportClicked = true;
            base.ShowTimer = true;
            BrowseGridColumnGenerator();
            CallClientSpanMargin();
        }

        /// <summary>
        /// Builds browse columns, sets the report code by form type, opens the popup as a tab and
        /// loads unfiltered data into it.
        /// </summary>
        void BrowseClick()
        {
            BrowseGridColumnGenerator();
            IsBrowseClick = true;
            _Title = string.Empty;
            if (FormType == FormTypeName.ClientWise)
            {
                frmNewBrowse.dgvBrowse.ReportCode = "483";
                _Title = "Span Margin (Client Wise) Browse Window";
            }
            if (FormType == FormTypeName.ScripWise)
            {
                frmNewBrowse.dgvBrowse.ReportCode = "484";
                _Title = "Span Margin (Scrip Wise) Browse Window";
            }
            base.AddTabItem(frmNewBrowse, _Title);
            CallClientSpanMargin();
        }

        /// <summary>
        /// Selects the client whose RECORDNUMBER equals the pager index; nothing changes when no
        /// client matches.
        /// </summary>
        private void SetControlAccCounter(int _currRecord)
        {
            if (listClients != null)
                if (listClients.Count > 0)
                {
                    // RECORDNUMBER is compared with Equals on the boxed index, so the record
                    // number must be an int for a match.
                    listPerCounter = listClients.Where(p => p.RECORDNUMBER.Equals(_currRecord)).ToList();
                    if (listPerCounter.Count > 0)
                    {
                        SetClientcode(listPerCounter[0], false);
                    }
                }
        }

        /// <summary>
        /// Writes the chosen code and name into the criteria and rebinds; the _UpdateDate argument
        /// is not read.
        /// </summary>
        private void SetClientcode(ClientEntity _ClientCode, Boolean _UpdateDate = true)
        {
            objClientSpanMarginCriteria.OOWNCODE = _ClientCode.OOWNCODE;
            objClientSpanMarginCriteria.FIBSACCT = _ClientCode.FIBSACCT;
            LayoutRoot.DataContext = objClientSpanMarginCriteria;
        }

        /// <summary>
        /// Follows a lookup selection when text is present; the criteria only change when more than
        /// one client is loaded.
        /// </summary>
        private void CheckEnteredCode()
        {
            if (!string.IsNullOrEmpty(leAccCode.Text) && listClients != null)
            {
                if (listClients.Count > 1)
                {
                    objClient = (ClientEntity)leAccCode.SelectedItem;
                    if (objClient != null)
                    {
                        SetClientcode(objClient);
                        // Moves the pager to the selected client's record number when it differs.
                        if (objClient.RECORDNUMBER != navCrud.ActiveIndex) navCrud.ActiveIndex = objClient.RECORDNUMBER;
                    }
                }
            }
        }

        /// <summary>
        /// Lays out the main grid's columns for the form type and option; vExportWindow picks the
        /// alternate layout for option "brDematStock2726". It also replaces frmNewBrowse.
        /// </summary>
        void GridColumnGenerator(bool vExportWindow = false)
        {
            frmNewBrowse = new BrowsePopup();

            _FieldHeader = _FieldName = string.Empty;

            if (FormType == FormTypeName.ClientWise)
            {
                _FieldHeader = "Exchange|FO Code|Fo Underlying|Prev. Span|Span Margin|Span Diff.|Prev. MVM|MVM Margin|MVM Diff.|Prev. Total|Total Margin|Total Diff.";
                _FieldName = "ExchangeName|ScripCode|ScripName|PrevSpan|SpanMargin|SpanDiff|PrevMVM|MVMMargin|MVMDiff|PrevTotal|TotalMargin|TotalDiff";
                _ColumnVisible = "Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y";
                _Datatype = "C|C|C|C|C|N2|N2|N2|N2|N2|N2|N2|N2|N2";
                _Summary = "N|N|N|N|N|Y|Y|Y|Y|Y|Y|Y|Y|Y";
                _ColumnWidth = "80|100|200|100|200|100|100|100|100|100|100|100|100|100";
            }

            if (FormType == FormTypeName.ScripWise)
            {
                // Option "brDematStock2710" shows stock, request and pickup quantities; scrip,
                // ISIN and max quantity columns exist but are hidden.
                if (OptionTyp == "brDematStock2710")
                {
                    _FieldHeader = "Scrip Code|Client Code|Client Name|Br. Code|DP ID|DP Code|ISIN Code|Stock Available|Request Qty.|Stock Pickup|Status|Max Qty Allowed";
                    _FieldName = "cScripcode|cClientcode|cScripname|cBranchcode|cDpid|cDpcode|cIsincode|nStkavailable|nRequestedQty|nStkpickup|cStatus|nMaxqtyallowed";
                    _ColumnVisible = "N|Y|Y|Y|Y|Y|N|Y|Y|Y|Y|N";
                    _Datatype = "C|C|C|C|C|C|C|N2|N2|N2|C|N2";
                    _Summary = "N|N|N|N|N|N|N|Y|Y|Y|N|Y";
                    _ColumnWidth = "90|90|250|60|90|90|100|120|120|120|70|90";
                }
                else if (OptionTyp == "brDematStock2726")
                {
                    // The entry layout for option "brDematStock2726" adds category, ledger
                    // balance, bid rate and total amount, which the cell rules and validation
                    // read.
                    if (!vExportWindow)
                    {
                        _FieldHeader = "Scrip Code|Client Code|Client Name|Br. Code|ISIN Code|Category|Ledger Balance|Request Qty.|BID Rate|Stock Pickup|Max Qty Allowed|Total Amt|Status";
                        _FieldName = "cScripcode|cClientcode|cScripname|cBranchcode|cIsincode|cCategory|nLedgerBalance|nRequestedQty|nBidRate|nStkpickup|nMaxqtyallowed|nStockValue|cStatus";
                        _ColumnVisible = "N|Y|Y|N|N|Y|Y|N|Y|Y|N|Y|Y";
                        _Datatype = "C|C|C|C|C|C|N2|N2|N2|N2|N2|N2|C";
                        _Summary = "N|N|N|N|N|Y|N|Y|N|Y|Y|Y|N";
                        _ColumnWidth = "90|90|250|60|100|90|120|120|90|120|90|120|200";
                    }
                    else if (vExportWindow)
                    {
                        _FieldHeader = "Client Code|Client Name|Scrip Code|ISIN Code|Br. Code|Terminal Code|Stock Available|BID Rate|Category|Exchange|Symbol|Series";
                        _FieldName = "cClientcode|cScripname|cScripcode|cIsincode|cBranchcode|cStatus|nStkpickup|nBidRate|cCategory|Exchange|cDpcode|cDpid";
                        _ColumnVisible = "Y|Y|Y|Y|Y|N|Y|Y|Y|Y|N|N";
                        _Datatype = "C|C|C|C|C|C|N2|N2|C|C|C|C";
                        _Summary = "N|N|N|N|N|N|Y|N|N|N|N|N";
                        _ColumnWidth = "90|250|80|90|70|70|110|100|80|80|90|90";
                    }
                }
                else
                {
                    _FieldHeader = "Exchange|Account Code|Account Name|Prev. Span|Span Margin|Span Diff.|Prev. MVM|MVM Margin|MVM Diff.|Prev. Total|Total Margin|Total Diff.|Family Name|Subfamily Name|Dealer Name|Teamleader Name|Introducer Name|Relationship Name|Nationalhead Code|Nationalhead Name|Regionalhead Code|Regionalhead Name|Regionalmanager Code|Regionalmanager Name|Areamanager Code|Areamanager Name|Branchmanager Code|Branchmanager Name|Clusterhead Code|Clusterhead Name|Teammanager Code|Teammanager Name";
                    _FieldHeader += "|Terminal Code|Family|Branch Code|Sub Family|Dealer Code|Team Leader|Introducer Code|Relationship Code|Sub Code";
                    _FieldName = "ExchangeName|ClientCode|ClientName|PrevSpan|SpanMargin|SpanDiff|PrevMVM|MVMMargin|MVMDiff|PrevTotal|TotalMargin|TotalDiff|Cfamilyname|Csubfamilyname|Cdealername|Cteamleadername|Cintroducername|Crelationshipname|Cnationalheadcode|Cnationalheadname|Cregionalheadcode|Cregionalheadname|Cregionalmanagercode|Cregionalmanagername|Careamanagercode|Careamanagername|Cbranchmanagercode|Cbranchmanagername|Cclusterheadcode|Cclusterheadname|Cteammanagercode|Cteammanagername";
                    _FieldName += "|TermCode|Family|BrCode|SubFamily|DealerCode|TeamLeader|IntroCode|RelationCode|SubCode";
                    _ColumnVisible = "Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N";
                    _ColumnVisible += "|N|N|N|N|N|N|N|N|N";
                    _Datatype = "C|C|C|N2|N2|N2|N2|N2|N2|N2|N2|N2|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C";
                    _Datatype += "|C|C|C|C|C|C|C|C|C";
                    _Summary = "N|N|N|Y|Y|Y|Y|Y|Y|Y|Y|Y|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N";
                    _Summary += "|N|N|N|N|N|N|N|N|N";
                    _ColumnWidth = "80|100|200|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100";
                    _ColumnWidth += "|100|100|100|100|100|100|100|100|100";
                }
            }

            // The generator is disposed by the using block once the columns are made; generateCol
            // keeps a reference to it.
            AppControls.SearchBox b = new AppControls.SearchBox();
            generateCol = b;
            using (b)
            {
                generateCol.Generate(_FieldHeader, _FieldName, _ColumnVisible, _ColumnWidth, _Datatype, _Summary, gridClientSpanMargin, "");
            }

        }
        
        /// <summary>
        /// Builds the wider column set used by both the browse tab and the Excel export on a new
        /// popup and wires its double-click and F9 handlers.
        /// </summary>
        void BrowseGridColumnGenerator()
        {
            frmNewBrowse = new BrowsePopup();

            _FieldHeader = _FieldName = _ColumnVisible = _Datatype = _Summary = _ColumnWidth = string.Empty;
            _FieldHeader = "Exchange|Account Code|Account Name|FO Code|Fo Underlying|Prev. Span|Span Margin|Span Diff.|Prev. MVM|MVM Margin|MVM Diff.|Prev. Total|Total Margin|Total Diff.|BookType|BookType Code|Branch Code|Dealer Code|Family|Introducer Code|Multiplier|Product Code|Relationship Code|Settlement|Sub Code|Sub Family|Team Leader|Terminal Code";
            _FieldHeader += "|Family Name|Subfamily Name|Dealer Name|Teamleader Name|Introducer Name|Relationship Name|Nationalhead Code|Nationalhead Name|Regionalhead Code|Regionalhead Name|Regionalmanager Code|Regionalmanager Name|Areamanager Code|Areamanager Name|Branchmanager Code|Branchmanager Name|Clusterhead Code|Clusterhead Name|Teammanager Code|Teammanager Name";
            _FieldName = "ExchangeName|ClientCode|ClientName|ScripCode|ScripName|PrevSpan|SpanMargin|SpanDiff|PrevMVM|MVMMargin|MVMDiff|PrevTotal|TotalMargin|TotalDiff|BookType|BookTypeCode|BrCode|DealerCode|Family|IntroCode|Multiplier|ProductCode|RelationCode|Settlement|SubCode|SubFamily|TeamLeader|TermCode";
            _FieldName += "|Cfamilyname|Csubfamilyname|Cdealername|Cteamleadername|Cintroducername|Crelationshipname|Cnationalheadcode|Cnationalheadname|Cregionalheadcode|Cregionalheadname|Cregionalmanagercode|Cregionalmanagername|Careamanagercode|Careamanagername|Cbranchmanagercode|Cbranchmanagername|Cclusterheadcode|Cclusterheadname|Cteammanagercode|Cteammanagername";
            _ColumnVisible = "Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N";
            _ColumnVisible += "|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N";
            _Datatype = "C|C|C|C|C|N2|N2|N2|N2|N2|N2|N2|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C";
            _Datatype += "|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C";
            _Summary = "N|N|N|C|C|Y|Y|Y|Y|Y|Y|Y|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N";
            _Summary += "|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N";
            _ColumnWidth = "80|100|200|100|150|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100";
            _ColumnWidth += "|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100";

            AppControls.SearchBox b = new AppControls.SearchBox();
            generateCol = b;
            using (b)
            {
                // Handlers are attached to the new popup each time, since this method always
                // creates a new one.
                generateCol.Generate(_FieldHeader, _FieldName, _ColumnVisible, _ColumnWidth, _Datatype, _Summary, frmNewBrowse.GridControl, "");
                frmNewBrowse.GridRowDoubleClicked += new BrowsePopup.RowDoubleClickEventHandler(frmNewBrowse_GridRowDoubleClicked);
                frmNewBrowse.gridBrowse.KeyUp += new KeyEventHandler(gridBrowse_KeyUp);
            }

        }
        #endregion

        /*--------------------------PROXY CALLBACK----------------------*/
        #region PROXY CALLBACK

        void _DayToDayProxy_getCustodialTradesPOARequestCompleted(object sender, FenraTo.DayToDayProxy.getCustodialTradesPOARequestCompletedEventArgs e)
        {
            // Loads request rows; on success it binds them and may export, on failure it may add
            // an empty entry row, and in every case it finally sets the grid to editable with the
            // category combo.
            base.ShowTimer = false;
            _ListCustodian = new List<modCstdlTrdPOAReq>();
            _DayToDayProxy.getCustodialTradesPOARequestCompleted -= new EventHandler<FenraTo.DayToDayProxy.getCustodialTradesPOARequestCompletedEventArgs>(_DayToDayProxy_getCustodialTradesPOARequestCompleted);
            // The result is decompressed and deserialized into _ListCustodian, which then becomes
            // the grid source.
            if (DeCompressor.ErrorHandle(e.Error, "") && DeCompressor.Execute<List<modCstdlTrdPOAReq>>(e.Result, out _ListCustodian, false))
            {
                gridClientSpanMargin.ItemsSource = _ListCustodian;

                // Pickup editing and Save, Search and SendMail need a loaded scrip list.
                if (listClients != null && listClients.Count > 0)
                {
                    gridClientSpanMargin.Columns["nStkpickup"].AllowEditing = DevExpress.Utils.DefaultBoolean.True;
                    navCrud.EnableButton(AppControls.ActionButtonType.Save, true);
                    navCrud.EnableButton(AppControls.ActionButtonType.Search, true);
                    navCrud.EnableButton(AppControls.ActionButtonType.SendMail, true);
                }

                // An export requested via ExcelClick is done here from the request grid, and the
                // flag is cleared.
                if (IsExportClicked)
                {
                    IsExportClicked = false;
                    // Header parts are pipe-separated; the code and name come from the criteria,
                    // labelled Scrip for scrip-wise mode and Account otherwise.
                    strReoprtHeader = string.Format("Custodial Trades POA Request For F.Y.: {0}|Date : {1}|", CurrentCompany.FinancialYear, objClientSpanMarginCriteria.TransactionDate.ToString("dd/MM/yyyy"));
                    if (FormType == FormTypeName.ScripWise)
                        strReoprtHeader += string.Format("Scrip Name : {0}|Scrip Code : {1}|", objClientSpanMarginCriteria.FIBSACCT, objClientSpanMarginCriteria.OOWNCODE);

                    else strReoprtHeader += string.Format("Account Name : {0}|Account Code : {1}|", objClientSpanMarginCriteria.FIBSACCT, objClientSpanMarginCriteria.OOWNCODE);
                    string lcStr = ExportToExcel.ExportDataGrid(gridClientSpanMargin, "CustPOA", "CustPOA", strReoprtHeader, CurrentCompany.Companyname, "cScripname|nRequestedQty", "Cyan|Yellow", AppResources.XLVersion, 0, null);
                    if(!string.IsNullOrWhiteSpace(lcStr))
                        AppControls.MyMessageHelper.ShowMessage("Export Done", lcStr); 
                }
            }
            else if ((OptionTyp == "brDematStock2726") || (OptionTyp == "brDematStock2710"))
            {
                // Unless the error message mentions "Cut Off time for this Scrip", an empty entry
                // row is offered so the user can start new requests.
                if (!e.Error.Message.Contains("Cut Off time for this Scrip")) CreateRow();
            }

            EnableGridRows(true, true, false);
        }

        /// <summary>
        /// Shows the service reply as saved, with each "99~" in the reply text removed, or shows
        /// the error.
        /// </summary>
        void _DayToDayProxy_setCustodialTradesPOARequestCompleted(object sender, FenraTo.DayToDayProxy.setCustodialTradesPOARequestCompletedEventArgs e)
        {
            base.ShowTimer = false;
            _DayToDayProxy.setCustodialTradesPOARequestCompleted -= new EventHandler<FenraTo.DayToDayProxy.setCustodialTradesPOARequestCompletedEventArgs>(_DayToDayProxy_setCustodialTradesPOARequestCompleted);
            if (e.Error == null)
                base.ShowSavedSuccessfully(Convert.ToString(e.Result).Replace("99~", ""));
            else
                AppControls.MyMessageHelper.ShowError(e.Error);
        }

        /// <summary>
        /// On success the service returns the processed rows; a non-empty list is shown read-only
        /// with status visible and IsRefreshed cleared.
        /// </summary>
        void _DayToDayProxy_setOfferForSaleRequestCompleted(object sender, FenraTo.DayToDayProxy.setOfferForSaleRequestCompletedEventArgs e)
        {
            base.ShowTimer = false;
            _DayToDayProxy.setOfferForSaleRequestCompleted -= new EventHandler<FenraTo.DayToDayProxy.setOfferForSaleRequestCompletedEventArgs>(_DayToDayProxy_setOfferForSaleRequestCompleted);

            _ListCustodian = new List<modCstdlTrdPOAReq>();
            if (DeCompressor.ErrorHandle(e.Error, "") && DeCompressor.Execute<List<modCstdlTrdPOAReq>>(e.Result, out _ListCustodian, false))
            {
                gridClientSpanMargin.ItemsSource = _ListCustodian;
                if (_ListCustodian != null && _ListCustodian.Count > 0)
                {
                    IsRefreshed = false;
                    EnableGridRows(false, false, true);
                }
            }

        }
        /// <summary>
        /// Fills the scrip lookup; for the request options it preselects the first entry into the
        /// criteria, otherwise it reloads margins for the code stored in lcClientCode.
        /// </summary>
        void _DayToDayProxy_getCompanyListCompleted(object sender, FenraTo.DayToDayProxy.getCompanyListCompletedEventArgs e)
        {
            base.ShowTimer = false;
            _DayToDayProxy.getCompanyListCompleted -= new EventHandler<FenraTo.DayToDayProxy.getCompanyListCompletedEventArgs>(_DayToDayProxy_getCompanyListCompleted);

            if (DeCompressor.ErrorHandle(e.Error, "") && DeCompressor.Execute<List<ClientEntity>>(e.Result, out listClients, false))
            {
                leAccCode.ItemsSource = listClients;

                // TotalCount is set for the request options from the list just loaded.
                if ((OptionTyp == "brDematStock2710") || (OptionTyp == "brDematStock2726"))
                {
                    navCrud.TotalCount = listClients.Count;
                    leAccCode.IsEnabled = true;
                    if (listClients != null && listClients.Count > 0)
                    {
                        navCrud.EnableButton(AppControls.ActionButtonType.Refresh, true);
                        // The first entry becomes the criteria code and is kept in lcClientCode
                        // and lcClientName.
                        objClientSpanMarginCriteria.OOWNCODE = lcClientCode = listClients[0].OOWNCODE;
                        objClientSpanMarginCriteria.FIBSACCT = lcClientName = listClients[0].FIBSACCT;

                        // The first company's ledger mode and record date drive later client
                        // queries and the record-date display.
                        OnlyLedgerBalance = listClients[0].cOnlyLedgerBalance == "Y" ? true : false;
                        GetRecordDate(true, listClients[0].dRecordDate);
                        // Focus is queued on the dispatcher so it runs after the current update
                        // completes.
                        this.Dispatcher.BeginInvoke(new Action(() =>
                                {
                                    leAccCode.Focus();
                                }));
                    }
                    else
                    {
                        navCrud.EnableButton(AppControls.ActionButtonType.Refresh, false);
                        navCrud.EnableButton(AppControls.ActionButtonType.SendMail, false);
                        navCrud.EnableButton(AppControls.ActionButtonType.Save, false);
                    }
                }
                else
                {
                    // Non-request path: the OK button and date are locked, the text box replaces
                    // the lookup showing the kept code and name, and margins reload at once.
                    navCrudOK.EnableButton(AppControls.ActionButtonType.Ok, false);
                    dtTransaction.IsEnabled = false;
                    objClientSpanMarginCriteria.OOWNCODE = lcClientCode;
                    objClientSpanMarginCriteria.FIBSACCT = lcClientName;
                    leAccCode.IsEnabled = false;
                    leAccCode.Visibility = System.Windows.Visibility.Collapsed;
                    ctxtAccCode.Visibility = System.Windows.Visibility.Visible;

                    ctxtAccCode.Text = lcClientCode;
                    txtAccName.Text = lcClientName;

                    RefreshClick();
                }

            }
        }

        /// <summary>
        /// Takes the first settlement, builds the derivative filter for the row's exchange, group
        /// "FU" and that settlement, and opens the notional profit-loss tab for the zoomed row.
        /// </summary>
        void _QueryDataProxy_getSettleDtlsCompleted(object sender, FenraTo.QueryDataProxy.getSettleDtlsCompletedEventArgs e)
        {
            _QueryDataProxy.getSettleDtlsCompleted -= new EventHandler<FenraTo.QueryDataProxy.getSettleDtlsCompletedEventArgs>(_QueryDataProxy_getSettleDtlsCompleted);
            if (DeCompressor.ErrorHandle(e.Error, ""))
            {
                SettleList = null;
                if (DeCompressor.ErrorHandle(e.Error, "") && DeCompressor.Execute<List<SettleDtsSC>>(e.Result, out SettleList, false))
                {
                    // Uses the first returned row; e.g. exchange "X" and settlement 12 give " and
                    // ( Fosauda.Exchcode = 'X' and Fosauda.Egroup = 'FU' and Fosauda.Vallan = 12)
                    // ".
                    Settlement = SettleList[0].Settlement;
                    string FU = "FU";
                    objNotPrfLossFilterCriteria.FoString = " and ( Fosauda.Exchcode = '" + tcExchange + "' and Fosauda.Egroup = '" + FU + "' and Fosauda.Vallan = " + Settlement + ") ";
                    FenraTo.QweryData.ClientwiseDetails.NotionalProfitLoss.NotionalProfitLossDerScreen objNotionalProfitLossDerScreen = new FenraTo.QweryData.ClientwiseDetails.NotionalProfitLoss.NotionalProfitLossDerScreen(obj, objNotPrfLossFilterCriteria, objNotPrfLossFilterCriteria.FormType);
                    base.AddTabItem(objNotionalProfitLossDerScreen, string.Format("{0} - Notional Profit Loss", TitleHint));
                }
            }
        }

        /// <summary>
        /// Shared callback for every client-list query; the option, the result type and the user
        /// state decide whether it fills the search window, fills a grid row, fills the lookup, or
        /// reports no data.
        /// </summary>
        void _QueryDataProxy_getClientSpanClientListCompleted(object sender, FenraTo.QueryDataProxy.getClientSpanClientListCompletedEventArgs e)
        {
            _QueryDataProxy.getClientSpanClientListCompleted -= new EventHandler<FenraTo.QueryDataProxy.getClientSpanClientListCompletedEventArgs>(_QueryDataProxy_getClientSpanClientListCompleted);
            listClients = new List<ClientEntity>();
            loPerBal = new List<PersonalBalGrid>();
            base.ShowTimer = false;

            // For the request options a client-list result either goes to the search window (user
            // state "ClientSearch") or, with a row index, fills that row's name and the selected
            // scrip's purchase rate as bid rate.
            if (((OptionTyp == "brDematStock2710") || (OptionTyp == "brDematStock2726")) && DeCompressor.ErrorHandle(e.Error, "") && DeCompressor.Execute<List<ClientEntity>>(e.Result, out listClients, false))
            {
                if (Convert.ToString(e.UserState) == "ClientSearch") { if (_ClientSearch != null) _ClientSearch.ItemsSource = listClients; }
                else if ((e.UserState != null) && Convert.ToInt32(e.UserState) >= 0 && (listClients != null) && (listClients.Count > 0))
                {
                    double lcBidRate = (leAccCode.SelectedItem != null) ? (leAccCode.SelectedItem as ClientEntity).nPurchaseRate : 0;
                    int index = Convert.ToInt32(e.UserState);
                    _ListCustodian[index].cScripname = listClients[0].FIBSACCT;
                    _ListCustodian[index].nLedgerBalance = cboLedBal.Text == "Ledger Balance" ? 0 : 0;
                    _ListCustodian[index].nBidRate = lcBidRate;
                    dgvClientSpanMargin.CommitEditing();
                }
            }
            else if (((OptionTyp == "brDematStock2710") || (OptionTyp == "brDematStock2726")) && DeCompressor.ErrorHandle(e.Error, "") && DeCompressor.Execute<List<PersonalBalGrid>>(e.Result, out loPerBal, false))
            {
                // Reached when the result is not a client list but balance rows; the first row
                // gives the name, and Dbl1 or Dbl2 as ledger balance depending on whether the
                // combo reads "Ledger Balance".
                if (e.UserState != null)
                {
                    double lcBidRate = (leAccCode.SelectedItem != null) ? (leAccCode.SelectedItem as ClientEntity).nPurchaseRate : 0;
                    int index = Convert.ToInt32(e.UserState);
                    _ListCustodian[index].cScripname = loPerBal[0].Str2;
                    _ListCustodian[index].nLedgerBalance = (cboLedBal.Text == "Ledger Balance") ? loPerBal[0].Dbl1 : loPerBal[0].Dbl2;
                    _ListCustodian[index].nBidRate = lcBidRate;
                    dgvClientSpanMargin.CommitEditing();
                }
            }
            else if ((OptionTyp != "brDematStock2726") && DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.Execute<List<ClientEntity>>(e.Result, out listClients, false))
            {
                // Other options put the list into the lookup, select the first entry and enable
                // it.
                gridClientSpanMargin.ItemsSource = null;
                leAccCode.ItemsSource = listClients;
                navCrud.TotalCount = listClients.Count;
                leAccCode.SelectedIndex = 0;
                leAccCode.IsEnabled = true;

                // Without a search-button click, the first client's PAN decides: no PAN loads
                // margins at once, a PAN leads to a confirmation and PAN form.
                if ((ctxtAccCode.Text != null || ctxtAccCode.Text != string.Empty) && !(IsOkClick))
                {
                    tcPANNumber = listClients[0].PANNumber;
                    tcBranchCode = listClients[0].BRCODE;
                    if (string.IsNullOrWhiteSpace(listClients[0].PANNumber))
                    {
                        lPanError = false;
                        CallClientSpanMargin();
                    }
                    else
                    {
                        // The PAN prompt is skipped when the calling assembly is "LDDiet"; a plain
                        // confirmation is shown instead and no margins are loaded.
                        if (AppControls.MySettings.CallingAssembly != "LDDiet")
                        {
                            // One-shot handler: it detaches itself from the shared Closed event so
                            // later dialogs do not run it.
                            EventHandler onPanPromptClosed = null;
                            if (onPanPromptClosed == null) onPanPromptClosed = delegate(object src1, EventArgs res)
                            {
                                AppControls.MyMessageHelper.Closed -= onPanPromptClosed;
                                // Confirming opens the PAN form modally; declining sets lPanError.
                                if (AppControls.MyMessageHelper.CloseFlag.GetValueOrDefault() && AppControls.MyMessageHelper.CloseFlag != null)
                                {
                                    lPanError = false;
                                    AppControls.MyDxWindow objDialogForClientPAN = new AppControls.MyDxWindow() { WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen, ResizeMode = System.Windows.ResizeMode.NoResize, SizeToContent = System.Windows.SizeToContent.WidthAndHeight, VerticalAlignment = System.Windows.VerticalAlignment.Center, HorizontalAlignment = System.Windows.HorizontalAlignment.Center, Title = "Client PAN Details" };

                                    objClientPANForm = new FenraTo.Common.ClientPAN(listClients[0].PANNumber, objDialogForClientPAN);
                                    objDialogForClientPAN.Content = objClientPANForm;
                                    objDialogForClientPAN._CurrActionControl = objClientPANForm.navCrud;
                                    objClientPANForm.OkClickEvent += new EventHandler(objClientPANForm_OkClickEvent);
                                    objClientPANForm.CloseEvent += new EventHandler(objClientPANForm_CloseEvent);
                                    objDialogForClientPAN.ShowDialog();
                                }
                                else
                                    lPanError = true;
                                
                            };
                            AppControls.MyMessageHelper.Closed += onPanPromptClosed;
                            AppControls.MyMessageHelper.ShowConfirmation(string.Format("Client does not exist to your branch. Please Enter PAN Number", "Client Mapping Problem"));
                        }
                        else
                        {
                            AppControls.MyMessageHelper.ShowConfirmation("Data does not exist for the Client Selected by you.");
                        }
                    }
                }
            }
            else
            {
                // No data: plain views clear the selection and put the message focus on the date;
                // request options blank the client code of the row in the user state.
                Control lcControl = null;
                if ((OptionTyp != "brDematStock2726") && (OptionTyp != "brDematStock2710"))
                {
                    ClearClient();
                    lcControl = dtTransaction;
                }
                else
                {
                    lcControl = gridClientSpanMargin;
                    int index = Convert.ToInt32(e.UserState);
                    _ListCustodian[index].cClientcode = string.Empty;
                }

                AppControls.MyMessageHelper.ShowMessage("No record found for selected criteria.", lcControl);
            }
        }

        /// <summary>
        /// Sends the margin result to one place: the browse tab, an Excel export or the main grid,
        /// in that order of precedence.
        /// </summary>
        void _QueryDataProxy_getClientSpanMarginCompleted(object sender, FenraTo.QueryDataProxy.getClientSpanMarginCompletedEventArgs e)
        {
            _QueryDataProxy.getClientSpanMarginCompleted -= new EventHandler<FenraTo.QueryDataProxy.getClientSpanMarginCompletedEventArgs>(_QueryDataProxy_getClientSpanMarginCompleted);
            listClientSpanMargin = new List<ClientSpanMarginEntity>();
            base.ShowTimer = false;
            // Buttons are enabled only when the result decompressed and deserialized successfully.
            if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.Execute<List<ClientSpanMarginEntity>>(e.Result, out listClientSpanMargin, false))
                EnableButtons(true);

            if (IsBrowseClick)
            {
                frmNewBrowse.GridControl.ItemsSource = listClientSpanMargin;
                IsBrowseClick = false;
            }
            else if (IsExportClicked)
            {
                IsExportClicked = false;

                // Each export is recorded through the authentication service with a text naming
                // the form type.
                if (FormType == FormTypeName.ScripWise)
                {
                    _Proxyauthentctn = ServiceFactory.CreateAuthenticationClient();
                    _Proxyauthentctn.OptionHistoryAsync("ClwiReport", "Span Margin Scrip Wise - Excel Click", 228);
                    // Scrip-wise exports sort by exchange, scrip name, scrip code then client
                    // name; client-wise by exchange, client name, client code then scrip name.
                    listClientSpanMargin = listClientSpanMargin.OrderBy(W => W.ExchangeName).ThenBy(X => X.ScripName).ThenBy(Y => Y.ScripCode).ThenBy(Z => Z.ClientName).ToList();
                }
                else if (FormType == FormTypeName.ClientWise)
                {
                    _Proxyauthentctn = ServiceFactory.CreateAuthenticationClient();
                    _Proxyauthentctn.OptionHistoryAsync("ClwiReport", "Span Margin Client Wise - Excel Click", 228);
                    listClientSpanMargin = listClientSpanMargin.OrderBy(W => W.ExchangeName).ThenBy(X => X.ClientName).ThenBy(Y => Y.ClientCode).ThenBy(Z => Z.ScripName).ToList();
                }

                frmNewBrowse.GridControl.ItemsSource = listClientSpanMargin;
                strReoprtHeader = string.Format("Span Margin Breakup For F.Y.: {0}|Date : {1}", CurrentCompany.FinancialYear, objClientSpanMarginCriteria.TransactionDate.ToString("dd/MM/yyyy"));
                // The export runs from the browse grid; the closing delegate clears that grid and
                // stops the timer once exporting is done.
                lcStr = ExportToExcel.ExportDataGrid(frmNewBrowse.GridControl, "SpanMargin", "SpanMargin", strReoprtHeader, CurrentCompany.Companyname, "ScripName|TotalMargin", "Cyan|Yellow",

                    AppResources.XLVersion, 0, () =>
                    {
                        frmNewBrowse.GridControl.ItemsSource = null;
                        base.ShowTimer = false;
                    });
            }
            else
            {
                // An empty or failed result shows a message and leaves the current grid rows in
                // place.
                if (listClientSpanMargin == null || listClientSpanMargin.Count == 0) AppControls.MyMessageHelper.ShowMessage("Data does not exist for the Criteria Selected by you.");
                else gridClientSpanMargin.ItemsSource = listClientSpanMargin;
            }
        }

        /// <summary>
        /// Builds the e-mail from the exported file: subject by form type, recipients from the
        /// client entry whose code matches the criteria, with empty addresses turned into null.
        /// </summary>
        void _ReportProxy_ExportSpanMarginRptCompleted(object sender, FenraTo.ReportDataProxy.ExportSpanMarginRptCompletedEventArgs e)
        {
            _ReportProxy.ExportSpanMarginRptCompleted -= new EventHandler<FenraTo.ReportDataProxy.ExportSpanMarginRptCompletedEventArgs>(_ReportProxy_ExportSpanMarginRptCompleted);
            base.ShowTimer = false;
            if (DeCompressor.ErrorHandle(this, e.Error, ""))
            {
                EmailParameter emailParameter = new EmailParameter();
                emailParameter.AttachmentPath = e.Result;

                if (FormType == FormTypeName.ClientWise)
                    emailParameter.Subject = string.Format("SPAN MARGIN BREAKUP FOR CLIENT : {0} ", objClientSpanMarginCriteria.OOWNCODE);
                else if (FormType == FormTypeName.ScripWise)
                    emailParameter.Subject = string.Format("SPAN MARGIN BREAKUP FOR SCRIP : {0} ", objClientSpanMarginCriteria.OOWNCODE);

                // First() requires a matching code in listClients; with no match it throws
                // InvalidOperationException.
                objClient = listClients.Where(p => p.OOWNCODE.Equals(objClientSpanMarginCriteria.OOWNCODE)).First();
                emailParameter.ToAddress = objClient.TOMailAddress != string.Empty ? objClient.TOMailAddress : null;
                emailParameter.CcAddress = objClient.CCMailAddress != string.Empty ? objClient.CCMailAddress : null;
                emailParameter.BccAddress = objClient.BCCMailAddress != string.Empty ? objClient.BCCMailAddress : null;

                _window = new AppControls.MyDxWindow() { WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen, ResizeMode = System.Windows.ResizeMode.NoResize, SizeToContent = System.Windows.SizeToContent.WidthAndHeight, VerticalAlignment = System.Windows.VerticalAlignment.Center, HorizontalAlignment = System.Windows.HorizontalAlignment.Center, Title = "Send Email" };
                objSendMailForm = new FenraTo.Common.SendEmailOptions(emailParameter, _window);

                _window.Content = objSendMailForm;
                _window._CurrActionControl = objSendMailForm.navCrud;
                _window.ShowDialog();
            }
        }

        #endregion

        /// <summary>
        /// Returns the tab title for the form type and sets the matching grid report code as a side
        /// effect.
        /// </summary>
        public string GetTitle()
        {
            _Title = string.Empty;
            if (FormType == FormTypeName.ClientWise)
            {
                _Title = "Span Margin (Client Wise)";
                dgvClientSpanMargin.ReportCode = "25";
            }
            if (FormType == FormTypeName.ScripWise)
            {
                if (OptionTyp == "brDematStock2710") _Title = "Custodial Trades POA Request"; else _Title = "Span Margin (Scrip Wise)";
                dgvClientSpanMargin.ReportCode = "37";
            }

            return _Title;
        }
        
        /// <summary>
        /// Initial focus goes to the transaction date, the field that starts the loading flow.
        /// </summary>
        public Control DefaultFocusableControl
        {
            get { return dtTransaction; }   
        }
        
        #region IDisposable Members

        /// <summary>
        /// Releases data, aborts proxies, detaches event handlers and drops control references so
        /// the closed tab does not keep them alive.
        /// </summary>
        public void Dispose()
        {
            listClients = listPerCounter = null;
            listClientSpanMargin = null;
            objClientSpanMarginCriteria = null;
            objNotPrfLossFilterCriteria = null;
            objClient = null;
            SettleList = null;

            lstShortcutInfo.Clear();
            lstShortcutInfo = null;

            // Handlers are detached before Abort so no callback runs into controls that are being
            // released.
            if (_QueryDataProxy != null)
            {
                _QueryDataProxy.getSettleDtlsCompleted -= _QueryDataProxy_getSettleDtlsCompleted;
                _QueryDataProxy.getClientSpanClientListCompleted -= _QueryDataProxy_getClientSpanClientListCompleted;
                _QueryDataProxy.getClientSpanMarginCompleted -= _QueryDataProxy_getClientSpanMarginCompleted;
                _QueryDataProxy.Abort();
                _QueryDataProxy = null;
            }

            if (_ReportProxy != null)
            {
                _ReportProxy.ExportSpanMarginRptCompleted -= _ReportProxy_ExportSpanMarginRptCompleted;
                _ReportProxy.Abort();
                _ReportProxy = null;
            }

            if (_Proxyauthentctn != null)
            {
                _Proxyauthentctn.Abort();
                _Proxyauthentctn = null;
            }

            if (obj != null) obj = null;

            if (frmNewBrowse != null)
            {
                frmNewBrowse.GridRowDoubleClicked -= frmNewBrowse_GridRowDoubleClicked;
                frmNewBrowse.gridBrowse.KeyUp -= new KeyEventHandler(gridBrowse_KeyUp);
                frmNewBrowse.GridControl.Columns.Clear();
                frmNewBrowse.GridControl.ItemsSource = null;
                frmNewBrowse.GridControl = null;
                frmNewBrowse = null;
            }

            if (dxClientSpanPrint != null)
            {
                dxClientSpanPrint.Content = null;
                dxClientSpanPrint.Closed -= new EventHandler(dxClientSpanPrint_Closed);
                dxClientSpanPrint = null;
            }
            if (generateCol != null)
                generateCol = null;

            if (objNotionalProfitLossClientFile != null)
                objNotionalProfitLossClientFile = null;

            if (objTransactionPopup != null)
                objTransactionPopup = null;

            if (objSendMailForm != null)
                objSendMailForm = null;

            if (butSsarch != null)
            {
                butSsarch.Click -= new RoutedEventHandler(butSsarch_Click);
                butSsarch = null;
            }
            if (_window != null)
            {
                _window.Content = null;
                _window = null;
            }

            if (objClientPANForm != null)
            {
                objClientPANForm.OkClickEvent -= new EventHandler(objClientPANForm_OkClickEvent);
                objClientPANForm.CloseEvent -= new EventHandler(objClientPANForm_CloseEvent);
                objClientPANForm = null;
            }

            tcClientcode = tcScripcode = tcExchange = _ClientFilter = _ScripFilter = _Title = _FieldName = _ColumnVisible = _Datatype = _Summary = _ColumnWidth = strReoprtHeader = lcStr = _FieldHeader = tcBranchCode = tcPANNumber = null;
            Settlement = 0;
            this.KeyDown -= new KeyEventHandler(Form_Keydown);
            leAccCode.SelectedIndexChanged -= new RoutedEventHandler(leAccCode_SelectedIndexChanged);
            navCrud.PagerIndexChanged -= new AppControls.ActionControl.PageIndexhandler(navCrud_PagerIndexChanged);
            btnSearchEdit.KeyDown -= new KeyEventHandler(ButtonEdit_KeyDown);
            dgvClientSpanMargin.RowDoubleClick -= new RowDoubleClickEventHandler(dgvClientSpanMargin_RowDoubleClick);
            gridClientSpanMargin.KeyUp -= new KeyEventHandler(gridClientSpanMargin_KeyUp);
            ctxtAccCode.LostFocus -= new RoutedEventHandler(ctxtAccCode_LostFocus);

            // These grid and date handlers are detached only for the request options, since only
            // OptionCustomization attached them.
            if (gridClientSpanMargin != null && ((OptionTyp == "brDematStock2710") || (OptionTyp == "brDematStock2726")))
            {
                this.dtTransaction.Validate -= new ValidateEventHandler(dtTransaction_Validate);
                dgvClientSpanMargin.ShowingEditor -= dgvClientSpanMargin_ShowingEditor;
                dgvClientSpanMargin.CellValueChanged -= new CellValueChangedEventHandler(dgvClientSpanMargin_CellValueChanged);
                gridClientSpanMargin.CurrentColumnChanged -= new CurrentColumnChangedEventHandler(gridClientSpanMargin_CurrentColumnChanged);
            }

            leAccCode.PopupContentTemplate = null;
            leAccCode.DataContext = null;
            leAccCode.ItemsSource = null;
            leAccCode = null;

            layoutGroup1.Children.Clear();
            layoutGroup2.Children.Clear();
            layoutGroup1 = layoutGroup2 = null;
            dtTransaction.DataContext = null;
            dtTransaction = null;
            btnSearchEdit = null;
            layoutItem1 = lcAcccode = null;
            txtAccName.DataContext = null;
            txtAccName = ctxtAccCode = null;
            navCrud = null;

            gridClientSpanMargin.ItemsSource = null;
            gridClientSpanMargin.Columns.Clear();
            gridClientSpanMargin = null;
            dgvClientSpanMargin = null;
            LayoutRoot1.Children.Clear();
            LayoutRoot1 = null;
            LayoutRoot.Children.Clear();
            LayoutRoot = null;
            DataContext = null;
            Content = null;
        }
        
        #endregion


        #region User Right Functionalities
        /// <summary>
        /// The four interface members below return null or do nothing; this control provides no
        /// backstage, CRUD control or Excel parameters.
        /// </summary>
        public AppControls.MyBackStage GetBackStageControl()
        {
            return null;
        }

        public AppControls.Operations GetCRUDControl()
        {
            return null;
        }

        public void IntializeCRUD()
        {
        }

        public object GetExcelParameters()
        {
            return null;
        }
        #endregion

    }
}
