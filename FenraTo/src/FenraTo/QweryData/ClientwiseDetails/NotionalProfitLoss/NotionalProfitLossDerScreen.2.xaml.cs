/*
 * Drives a WPF screen that shows notional profit/loss rows, or demat-plus-pledge holdings for the
 * "brClientWise218" option, for one client, scrip or stock exchange at a time. Settlements fetched
 * for the chosen date fill the exchange/booktype combo. Its text is turned into query condition
 * fragments on the shared filter criteria, which then drive a code-list query and, for each
 * selected code, a details query whose rows fill the grid. Each service call creates a fresh
 * proxy, attaches a completion handler that detaches itself, and brackets the request with
 * ShowTimer and EnableControls. Zoom constructors take a row and criteria from another screen and
 * query at once, while Browse, Excel, print and email reuse the same criteria.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using AppControls;
using Model;
using FenraTo.Common;
using FenraTo.QueryDataProxy;
using DevExpress.Xpf.Grid;
using FenraTo.ReportDataProxy;
using FenraTo.CustomControl;
using DevExpress.Xpf.Core;
using ChatModel;
using FenraTo.LDErrorWriter;
using System.Globalization;
using System.Data;
using System.Windows.Threading;
using System.IO;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.LayoutControl;

using FenraTo.AuthenticationProxy;
using FenraTo.MainReportProxy;



namespace FenraTo.QweryData.ClientwiseDetails.NotionalProfitLoss
{
    public partial class NotionalProfitLossDerScreen : BaseControl, IBaseControl
    {
        private Model.FormTypeName _FormType;
        private string _ClientCode;
        private string _ScripCode;
        /// <summary>
        /// Chosen from the option string in PageLoad or passed in by a zoom constructor; most
        /// branches below test it to pick grid columns, table aliases, labels and the form-type
        /// number sent to the service.
        /// </summary>
        public Model.FormTypeName FormType { get { return _FormType; } set { _FormType = value; } }
        public string ClientCode { get { return _ClientCode; } set { _ClientCode = value; } }
        public string ScripCode { get { return _ScripCode; } set { _ScripCode = value; } }
        /// <summary>
        /// Replaced with a new client before every query request, so it refers to the most recent
        /// request; handlers that may complete after a newer request detach through their sender
        /// instead of through this field.
        /// </summary>
        private QueryDataServiceClient objQwery = null;
        private ReportDataServiceClient objReport = null;
        private MainReportServiceClient _MainReportProxy = null;
        private AuthenticationServiceClient _Proxyauthentctn = null;
        /// <summary>
        /// Settlements for the selected transaction date. Each entry is marked NSelect as soon as
        /// it arrives, and GetClientList and FormatComboString only rebuild the exchange condition
        /// strings when at least one entry is still selected.
        /// </summary>
        private List<SettlementMasterEntity> _listSettlementEntity = null;
        private List<FinancialSorting> _listFinancialSorting = null;
        /// <summary>
        /// Codes from the last list query (clients, exchanges or scrips). Navigation looks records
        /// up here by RECORDNUMBER, the PAN flow and printing read it, and email looks addresses up
        /// here; several handlers overwrite it and ClearClient resets it to an empty list.
        /// </summary>
        protected internal List<ClientEntity> listClients = null;
        protected internal List<NotionalProfitLossDerEntity> _listNotionalProfitLossDerEntity = null;
        /// <summary>
        /// Shared filter state: AddDefaultValues creates it with defaults unless a zoom constructor
        /// supplied one, it is bound as LayoutRoot's DataContext, and the selected code, name and
        /// condition strings are written into it before each query, print or export.
        /// </summary>
        protected internal NotionalPrfLossFilterCriteria objNotPrfLossFilterCriteria = null;
        private List<ShareDematIOEntity> _listShareDematIO = null;
        private List<tbllds> lstShortcutInfo = new List<tbllds>();
        /// <summary>
        /// Set by BrowseClick before its request; the notional and holdings completion handlers
        /// read it to send rows to the browse popup instead of the main grid, then reset it.
        /// </summary>
        private bool IsBrowseClick = false;
        private SearchBox mSearchBox = null;
        /// <summary>
        /// True when the screen was built from another screen's row (the three entity
        /// constructors). It keeps AddDefaultValues from replacing the passed criteria, makes the
        /// details query use ClientCode/ScripCode, and turns off most navigator buttons.
        /// </summary>
        private bool lZoomClick = false;
        private BrowsePopup frmNewBrowse = null;
        NotionalProfitLossClientFile usrPrintOption = null;
        public MyDxWindow dxNetPrint = null;

        #region "Variable Declaration"
        private TransactionEntity objTransactionEntity = null;
        private TransactionBookSC objTransactionBookSC = null;
        private ClientSpanMarginEntity objClientSpanMargin = null;
        #endregion

        #region "ShortCutKeys"
        /// <summary>
        /// True when built through the (string, bool) constructor; it skips settlement loading in
        /// PageLoad and DateSearchClick, and in exchange format makes the queries rewrite the
        /// stored condition strings instead of rebuilding them from the combo.
        /// </summary>
        bool lZoomOp = false;
        /// <summary>
        /// Code and name written into the code and name boxes when a zoom query completes; the
        /// scrip-format details query also refreshes them from the criteria.
        /// </summary>
        public string lcClientCode = string.Empty;
        public string lcClientName = string.Empty;
        #endregion
        /// <summary>
        /// Updated on every key press in Form_Keydown to record whether Ctrl is held.
        /// </summary>
        private bool Control = false;
        private string lcFileName = string.Empty;
        /// <summary>
        /// Raw option string. Only the single-argument constructor assigns it, so branches on
        /// "brClientWise218" or "brScripWiseD273" are reached only through that constructor.
        /// </summary>
        private string tcOptionType = string.Empty;
        private string _ClientFilter = string.Empty;
        private string _ScripFilter = string.Empty;
        private string _Title = string.Empty;
        private bool ISOkClick = false;
        /// <summary>
        /// Branch code and PAN number taken from the first client returned by the code lookup in
        /// ctxtAccCode_LostFocus; both are sent with every notional and Excel query and stay empty
        /// until such a lookup succeeds.
        /// </summary>
        private string tcBranchCode = String.Empty;
        private string tcPANNumber = String.Empty;
        private bool lPanError = false;
        private Common.ClientPAN objClientPANForm = null;


        /// <summary>
        /// tcOptionType is set before PageLoad because AddDefaultValues, GridColumnGenerator and
        /// the later click handlers branch on it.
        /// </summary>
        public NotionalProfitLossDerScreen(string _FormType)
        {
            tcOptionType = _FormType;
            InitializeComponent();
            ShortCutBind();
            PageLoad(_FormType);
        }

        /// <summary>
        /// lZoomOp is assigned before PageLoad, which reads the field to decide whether to skip
        /// loading settlements.
        /// </summary>
        public NotionalProfitLossDerScreen(string _FormType, bool isZoom)
        {
            InitializeComponent();
            ShortCutBind();
            lZoomOp = isZoom;
            PageLoad(_FormType, lZoomOp);
        }

        /// <summary>
        /// Maps the option string to a FormType; an unlisted string leaves FormType unchanged. It
        /// then resets the lists, applies defaults and builds the grid columns (both depend on
        /// FormType and tcOptionType), wires the navigator delegates and disables the result
        /// buttons until data arrives. Focus on the date box is queued through the dispatcher so it
        /// runs after construction. Outside zoom mode it loads the settlements for the date.
        /// </summary>
        private void PageLoad(string _FormType, bool isZoom = false)
        {
            #region "Set Form Type"
            switch (_FormType)
            {
                case "brClientWise211":
                    this.FormType = Model.FormTypeName.ClientFormat;
                    break;
                case "brStockExchangeNotionalPr214":
                    this.FormType = Model.FormTypeName.ExchangeFormat;
                    break;
                case "brScripWiseD264":
                    this.FormType = Model.FormTypeName.ScripFormat;
                    break;
                case "brClientWise218":
                    this.FormType = Model.FormTypeName.ClientFormat;
                    dgvNationalProfitLossDer.ReportCode = "345";
                    break;
            }
            #endregion

            // Empty lists, not null, so the Where and Count calls in later handlers work before
            // any data has arrived.
            _listSettlementEntity = new List<SettlementMasterEntity>();
            listClients = new List<ClientEntity>();
            _listNotionalProfitLossDerEntity = new List<NotionalProfitLossDerEntity>();

            this.AddDefaultValues();
            this.GridColumnGenerator();

            _CurrActionControl = navCrud;
            _MyButtonControl = OkButton;

            this.ButtonFuncCall();

            this.EnableButtons(false);
            // BeginInvoke queues the focus call on the dispatcher so it runs after the constructor
            // has returned rather than during it.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                dtTransaction.Focus();
            }));

            if (!lZoomOp)
            {
                this.LoadExchangeBookType();
            }
        }
        /// <summary>
        /// Zoom from a transaction row. lZoomClick is set before AddDefaultValues so the passed
        /// criteria survive. The row's client and scrip codes become ClientCode/ScripCode for
        /// CallNotaionalDetailsForClient, the exchange panel is hidden because the settlements come
        /// with the criteria, and RefreshClick queries at once.
        /// </summary>
        public NotionalProfitLossDerScreen(TransactionEntity _objTransactionEntity, NotionalPrfLossFilterCriteria _objNotionalPrfLossFilterCriteria, FormTypeName _FormType)
        {
            InitializeComponent();
            this._CurrActionControl = navCrud;
            this._MyButtonControl = OkButton;
            this.FormType = _FormType;
            ShortCutBind();
            lZoomClick = true;
            objNotPrfLossFilterCriteria = _objNotionalPrfLossFilterCriteria;
            objTransactionEntity = _objTransactionEntity;
            this.ClientCode = _objTransactionEntity.ClientCode;
            this.ScripCode = _objTransactionEntity.ScripCode;

            _listSettlementEntity = new List<SettlementMasterEntity>(); ;
            listClients = new List<ClientEntity>();
            _listNotionalProfitLossDerEntity = new List<NotionalProfitLossDerEntity>();

            this.AddDefaultValues();

            GridColumnGenerator();
            lcClientCode = objTransactionEntity.ClientCode;
            lcClientName = objTransactionEntity.ClientName;

            this.ButtonFuncCall();

            this.EnableButtons(false);

            lytExchangeDetails.Visibility = Visibility.Collapsed;
            this.RefreshClick();
        }

        /// <summary>
        /// Same flow as the transaction-row zoom, but ClientCode, ScripCode and the displayed code
        /// all come from the row's CSCRIPCODE, and the displayed name from CSCRIPNAME.
        /// </summary>
        public NotionalProfitLossDerScreen(TransactionBookSC _objTransactionEntity, NotionalPrfLossFilterCriteria _objNotionalPrfLossFilterCriteria, FormTypeName _FormType)
        {
            InitializeComponent();
            ShortCutBind();
            this._CurrActionControl = navCrud;
            this._MyButtonControl = OkButton;
            lZoomClick = true;
            this.FormType = _FormType;
            objNotPrfLossFilterCriteria = _objNotionalPrfLossFilterCriteria;
            objTransactionBookSC = _objTransactionEntity;
            this.ClientCode = _objTransactionEntity.CSCRIPCODE;
            this.ScripCode = _objTransactionEntity.CSCRIPCODE;

            _listSettlementEntity = new List<SettlementMasterEntity>(); ;
            listClients = new List<ClientEntity>();
            _listNotionalProfitLossDerEntity = new List<NotionalProfitLossDerEntity>();

            this.AddDefaultValues();
            GridColumnGenerator();
            lcClientCode = objTransactionBookSC.CSCRIPCODE;
            lcClientName = objTransactionBookSC.CSCRIPNAME;
            this.ButtonFuncCall();

            this.EnableButtons(false);
            lytExchangeDetails.Visibility = Visibility.Collapsed;
            this.RefreshClick();
        }

        /// <summary>
        /// Zoom from a span-margin row, with the shorter shortcut list. The displayed code and name
        /// come from the row's client fields in ClientFormat and from its scrip fields in any other
        /// format.
        /// </summary>
        public NotionalProfitLossDerScreen(ClientSpanMarginEntity _objClientSpanMarginEntity, NotionalPrfLossFilterCriteria _objNotionalPrfLossFilterCriteria, FormTypeName _FormType)
        {

            InitializeComponent();
            ShortCutBindforspanZoom();
            this._CurrActionControl = navCrud;
            this._MyButtonControl = OkButton;
            lZoomClick = true;
            this.FormType = _FormType;
            objNotPrfLossFilterCriteria = _objNotionalPrfLossFilterCriteria;
            objClientSpanMargin = _objClientSpanMarginEntity;
            this.ClientCode = _objClientSpanMarginEntity.ClientCode;
            this.ScripCode = _objClientSpanMarginEntity.ScripCode;

            _listSettlementEntity = new List<SettlementMasterEntity>(); ;
            listClients = new List<ClientEntity>();
            _listNotionalProfitLossDerEntity = new List<NotionalProfitLossDerEntity>();

            this.AddDefaultValues();
            GridColumnGenerator();
            if (FormType == FormTypeName.ClientFormat)
            {
                lcClientCode = objClientSpanMargin.ClientCode;
                lcClientName = objClientSpanMargin.ClientName;
            }
            else
            {
                lcClientCode = objClientSpanMargin.ScripCode;
                lcClientName = objClientSpanMargin.ScripName;
            }
            this.ButtonFuncCall();

            this.EnableButtons(false);

            lytExchangeDetails.Visibility = Visibility.Collapsed;
            this.RefreshClick();
        }
        /// <summary>
        /// Handles the settlement list requested by CallSettlementDetails (date search). On success
        /// every settlement is preselected, bound to the combo, and FormatComboString rebuilds the
        /// condition strings from the combo text. On a service or decoding error the combo is
        /// emptied and the result buttons disabled. In both cases the code dropdown is disabled and
        /// ClearClient runs, so no code chosen under the earlier settlements stays selected.
        /// </summary>
        private void objQwery_getSettlementDetailsCompleted(object sender, getSettlementDetailsCompletedEventArgs e)
        {
            // Detaches first so this handler runs once per request.
            objQwery.getSettlementDetailsCompleted -= new EventHandler<getSettlementDetailsCompletedEventArgs>(objQwery_getSettlementDetailsCompleted);
            ShowTimer = false;
            try
            {
                if (DeCompressor.ErrorHandle(e.Error, "") && DeCompressor.Execute(e.Result, out _listSettlementEntity, false))
                {
                    if (_listSettlementEntity.Count > 0)
                    {
                        foreach (SettlementMasterEntity entity in _listSettlementEntity)
                            entity.NSelect = true;
                    }
                    cboExchangeBooktype.ItemsSource = _listSettlementEntity;
                    this.FormatComboString();
                    navCrud.EnableButton(ActionButtonType.OkFunc, true);
                }
                else
                {
                    cboExchangeBooktype.ItemsSource = null;
                    cboExchangeBooktype.Text = string.Empty;
                    EnableButtons(false);

                }

                txtAccCode.IsEnabled = false;
                this.ClearClient();
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Handler for the first load (CallSettlementDetailsLoad). It acts only when e.Error is
        /// null: a service error changes nothing but the busy flag, and a failed decoding still
        /// clears the client selection but leaves the combo as it was. Only an exception thrown
        /// inside empties the combo, disables the buttons and queues focus back to the date box.
        /// </summary>
        private void objQwery_getSettlementDetailsCompleted1(object sender, getSettlementDetailsCompletedEventArgs e)
        {
            objQwery.getSettlementDetailsCompleted -= new EventHandler<getSettlementDetailsCompletedEventArgs>(objQwery_getSettlementDetailsCompleted1);
            ShowTimer = false;
            try
            {
                if (e.Error == null)
                {
                    if (DeCompressor.Execute(e.Result, out _listSettlementEntity, false))
                    {
                        if (_listSettlementEntity.Count > 0)
                        {
                            foreach (SettlementMasterEntity entity in _listSettlementEntity)
                                entity.NSelect = true;
                        }
                        cboExchangeBooktype.ItemsSource = _listSettlementEntity;
                        this.FormatComboString();
                        navCrud.EnableButton(ActionButtonType.OkFunc, true);
                    }

                    txtAccCode.IsEnabled = false;
                    this.ClearClient();
                }
            }
            catch (Exception ex)
            {
                cboExchangeBooktype.ItemsSource = null;
                cboExchangeBooktype.Text = string.Empty;
                EnableButtons(false);

                txtAccCode.IsEnabled = false;
                this.ClearClient();
                this.Dispatcher.BeginInvoke((Action)delegate
                {
                    dtTransaction.Focus();
                });
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Receives the detail rows for one code or, in browse mode, for all codes. It detaches
        /// from sender rather than objQwery because objQwery may already hold a newer client.
        /// EnableButtons(true) runs on every completion, error or not, and the input controls are
        /// re-enabled only outside zoom. On a service error the list stays empty, so the grid is
        /// cleared.
        /// </summary>
        private void objQwery_getNotionalProfitLossCompleted(object sender, getNotionalProfitLossCompletedEventArgs e)
        {
            ((QueryDataServiceClient)sender).getNotionalProfitLossCompleted -= new EventHandler<getNotionalProfitLossCompletedEventArgs>(objQwery_getNotionalProfitLossCompleted);

            EnableButtons(true);
            if (!lZoomClick && !lZoomOp)
                EnableControls(true);
            ShowTimer = false;
            _listNotionalProfitLossDerEntity = new List<NotionalProfitLossDerEntity>();
            if (DeCompressor.ErrorHandle(e.Error, ""))
            {
                DeCompressor.Execute(e.Result, out _listNotionalProfitLossDerEntity, false);
                // Guards against the decoding step producing null, so the binding and Count checks
                // below always get a list.
                if (_listNotionalProfitLossDerEntity == null)
                    _listNotionalProfitLossDerEntity = new List<NotionalProfitLossDerEntity>();
                // In zoom mode the code box shows the fixed code and name, and listClients is
                // emptied; that empty list is what makes a later email export look the client up
                // again by code.
                if (lZoomClick || lZoomOp)
                {
                    ctxtAccCode.IsEnabled = false;
                    ctxtAccCode.Text = lcClientCode;
                    txtAccName.Text = lcClientName;
                    listClients = new List<ClientEntity>();
                }
            }
            // Browse rows go to the popup grid ordered by ClientName, and the flag is reset so the
            // next ordinary refresh targets the main grid.
            if (IsBrowseClick)
            {
                frmNewBrowse.GridControl.ItemsSource = _listNotionalProfitLossDerEntity.OrderBy(p => p.ClientName);
                IsBrowseClick = false;
            }
            else
            {
                gridNationalProfitLossDer.ItemsSource = _listNotionalProfitLossDerEntity;

                // The grid view gets the first row's client code and name; with no rows, the
                // values from the previous query stay.
                if (_listNotionalProfitLossDerEntity != null && _listNotionalProfitLossDerEntity.Count > 0)
                {
                    dgvNationalProfitLossDer.ClientCode = _listNotionalProfitLossDerEntity[0].ClientCode;
                    dgvNationalProfitLossDer.ClientName = _listNotionalProfitLossDerEntity[0].ClientName;
                }
            }
            if (IsBrowseClick)
            {
                ShowTimer = false;
                IsBrowseClick = false;
            }
        }
        /// <summary>
        /// e.Result is the exported report's path and becomes the mail attachment. A Send Email
        /// dialog opens with a subject for the form type and the matching client's To/Cc/Bcc
        /// addresses, where empty addresses become null. No dialog appears when no loaded client's
        /// OOWNCODE matches the criteria's code.
        /// </summary>
        private void objReport_ExportNotionalProfitLossRptCompleted(object sender, ExportNotionalProfitLossRptCompletedEventArgs e)
        {
            objReport.ExportNotionalProfitLossRptCompleted -= new EventHandler<ExportNotionalProfitLossRptCompletedEventArgs>(objReport_ExportNotionalProfitLossRptCompleted);
            try
            {
                ShowTimer = false;
                if (DeCompressor.ErrorHandle(e.Error, ""))
                {
                    string tcOoWnCode = string.Empty;
                    // In zoom mode listClients was emptied by the notional handler, so the client
                    // is first looked up by the code shown in ctxtAccCode, and the dialog is built
                    // inside that lookup's completion.
                    if (lZoomClick || lZoomOp)
                    {
                        tcOoWnCode = ctxtAccCode.Text;
                        if (listClients == null || listClients.Count == 0)
                        {
                            _MainReportProxy = ServiceFactory.CreateMainReportClient();
                            string condition = string.Empty;
                            string strWhere = string.Empty;
                            strWhere = string.Empty;
                            ShowTimer = true;
                            // Embedded single quotes are doubled so the code stays inside the
                            // quoted literal of the condition fragment; a null code becomes an
                            // empty string.
                            condition = " and Ldfibs.oowncode = '" + (tcOoWnCode ?? string.Empty).Replace("'", "''") + "'";
                            _MainReportProxy.getClientlisttableAsync(50, 0, string.Empty, strWhere, condition, string.Empty, "Oracle");
                            // The anonymous handler captures e, so the attachment path from the
                            // export is still available when the client lookup completes later.
                            _MainReportProxy.getClientlisttableCompleted += delegate (object src, MainReportProxy.getClientlisttableCompletedEventArgs e1)
                            {
                                ShowTimer = false;
                                if (DeCompressor.ErrorHandle(e1.Error, "") && DeCompressor.Execute(e1.Result, out listClients, false))
                                {

                                    Model.EmailParameter objEmailParam = new Model.EmailParameter();
                                    objEmailParam.AttachmentPath = e.Result;
                                    if (FormType == Model.FormTypeName.ClientFormat)
                                        objEmailParam.Subject = String.Format("NOTIONAL PROFIT LOSS FOR CLIENT : {0} ", objNotPrfLossFilterCriteria.OOWNCODE);
                                    else if (FormType == Model.FormTypeName.ExchangeFormat)
                                        objEmailParam.Subject = String.Format("NOTIONAL PROFIT LOSS FOR STOCK EXCHANGE : {0} ", objNotPrfLossFilterCriteria.OOWNCODE);
                                    else if (FormType == Model.FormTypeName.ScripFormat)
                                        objEmailParam.Subject = String.Format("NOTIONAL PROFIT LOSS FOR SCRIP : {0} ", objNotPrfLossFilterCriteria.OOWNCODE);
                                    // Matching uses string.Equals, so it is exact and
                                    // case-sensitive; the criteria's code is trimmed before
                                    // comparing.
                                    List<ClientEntity> lsttemp = listClients.Where(p => p.OOWNCODE.Equals(objNotPrfLossFilterCriteria.OOWNCODE.Trim())).ToList();

                                    if (lsttemp.Count > 0)
                                    {

                                        objEmailParam.ToAddress = lsttemp[0].TOMailAddress != string.Empty ? lsttemp[0].TOMailAddress : null;
                                        objEmailParam.CcAddress = lsttemp[0].CCMailAddress != string.Empty ? lsttemp[0].CCMailAddress : null;
                                        objEmailParam.BccAddress = lsttemp[0].BCCMailAddress != string.Empty ? lsttemp[0].BCCMailAddress : null;

                                        MyDxWindow dxSendmail = new MyDxWindow
                                        {
                                            WindowStartupLocation = WindowStartupLocation.CenterScreen,
                                            ResizeMode = ResizeMode.NoResize,
                                            SizeToContent = SizeToContent.WidthAndHeight,
                                            VerticalAlignment = VerticalAlignment.Center,
                                            HorizontalAlignment = HorizontalAlignment.Center,
                                            Title = "Send Email"
                                        };
                                        Common.SendEmailOptions usrSendmail = new Common.SendEmailOptions(objEmailParam, dxSendmail);
                                        dxSendmail.Content = usrSendmail;
                                        dxSendmail._CurrActionControl = usrSendmail.navCrud;
                                        dxSendmail.ShowDialog();
                                    }
                                }
                                // Cleared after every lookup, so each email sent in zoom mode
                                // repeats the lookup.
                                listClients = null;
                            };




                        }

                    }
                    else
                    {
                        // Outside zoom the addresses come from the list GetClientList loaded, so
                        // the criteria's OOWNCODE must be one of its codes for a dialog to appear.
                        Model.EmailParameter objEmailParam = new Model.EmailParameter();
                        objEmailParam.AttachmentPath = e.Result;
                        if (FormType == Model.FormTypeName.ClientFormat)
                            objEmailParam.Subject = String.Format("NOTIONAL PROFIT LOSS FOR CLIENT : {0} ", objNotPrfLossFilterCriteria.OOWNCODE);
                        else if (FormType == Model.FormTypeName.ExchangeFormat)
                            objEmailParam.Subject = String.Format("NOTIONAL PROFIT LOSS FOR STOCK EXCHANGE : {0} ", objNotPrfLossFilterCriteria.OOWNCODE);
                        else if (FormType == Model.FormTypeName.ScripFormat)
                            objEmailParam.Subject = String.Format("NOTIONAL PROFIT LOSS FOR SCRIP : {0} ", objNotPrfLossFilterCriteria.OOWNCODE);
                        List<ClientEntity> lsttemp = listClients.Where(p => p.OOWNCODE.Equals(objNotPrfLossFilterCriteria.OOWNCODE)).ToList();

                        if (lsttemp.Count > 0)
                        {

                            objEmailParam.ToAddress = lsttemp[0].TOMailAddress != string.Empty ? lsttemp[0].TOMailAddress : null;
                            objEmailParam.CcAddress = lsttemp[0].CCMailAddress != string.Empty ? lsttemp[0].CCMailAddress : null;
                            objEmailParam.BccAddress = lsttemp[0].BCCMailAddress != string.Empty ? lsttemp[0].BCCMailAddress : null;

                            MyDxWindow dxSendmail = new MyDxWindow
                            {
                                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                                ResizeMode = ResizeMode.NoResize,
                                SizeToContent = SizeToContent.WidthAndHeight,
                                VerticalAlignment = VerticalAlignment.Center,
                                HorizontalAlignment = HorizontalAlignment.Center,
                                Title = "Send Email"
                            };
                            Common.SendEmailOptions usrSendmail = new Common.SendEmailOptions(objEmailParam, dxSendmail);
                            dxSendmail.Content = usrSendmail;
                            dxSendmail._CurrActionControl = usrSendmail.navCrud;
                            dxSendmail.ShowDialog();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ShowTimer = false;
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Fills the code dropdown from the list query started by GetClientList. The grid is
        /// emptied first so rows of the previous code never sit beside a new list. On success the
        /// first code goes into the code box and the navigator's TotalCount becomes the list size,
        /// for example 12 for 12 clients. A service error, failed decoding or empty list disables
        /// the buttons, clears the selection and shows a no-record message.
        /// </summary>
        private void objQwery_getClientListCompleted(object sender, getClientListCompletedEventArgs e)
        {
            objQwery.getClientListCompleted -= new EventHandler<getClientListCompletedEventArgs>(objQwery_getClientListCompleted);

            try
            {
                EnableControls(true);
                gridNationalProfitLossDer.ItemsSource = _listNotionalProfitLossDerEntity = new List<NotionalProfitLossDerEntity>();
                ShowTimer = false;
                if (DeCompressor.ErrorHandle(e.Error, "") && DeCompressor.Execute(e.Result, out listClients, false) && listClients.Count > 0)
                {
                    txtAccCode.ItemsSource = listClients;
                    ctxtAccCode.Text = listClients[0].OOWNCODE;
                    navCrud.TotalCount = listClients.Count;
                }
                else
                {
                    EnableButtons(false);
                    ClearClient();
                    MyMessageBox msgBox = MyMessageHelper.ShowMessage("No record found for selected settlement.", "No Record", null);

                }
            }
            catch (Exception ex)
            {
                ShowTimer = false;
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// Email counterpart for the "brClientWise218" holdings export: e.Result is the exported
        /// file used as the attachment, and the subject varies by form type. IsLoading and
        /// ShowTimer are cleared first so the busy state ends even when building the mail fails.
        /// </summary>
        private void objReport_ExportShareIOReportNameCompleted(object sender, ExportShareIOReportNameCompletedEventArgs e)
        {
            objReport.ExportShareIOReportNameCompleted -= new EventHandler<ExportShareIOReportNameCompletedEventArgs>(objReport_ExportShareIOReportNameCompleted);
            try
            {
                IsLoading = false;
                ShowTimer = false;
                if (DeCompressor.ErrorHandle(e.Error, ""))
                {
                    Model.EmailParameter objEmailParam = new Model.EmailParameter();
                    objEmailParam.AttachmentPath = e.Result;
                    if (FormType == Model.FormTypeName.ClientFormat)
                        objEmailParam.Subject = String.Format("SHARES I/O (DEMAT) FOR CLIENT : {0} ", objNotPrfLossFilterCriteria.OOWNCODE);
                    else if (FormType == Model.FormTypeName.ExchangeFormat)
                        objEmailParam.Subject = String.Format("SHARES I/O (DEMAT) FOR STOCK EXCHANGE : {0} ", objNotPrfLossFilterCriteria.OOWNCODE);
                    else if (FormType == Model.FormTypeName.ScripFormat)
                        objEmailParam.Subject = String.Format("SHARES I/O (DEMAT) FOR SCRIP : {0} ", objNotPrfLossFilterCriteria.OOWNCODE);
                    // First throws when no loaded client matches the criteria's code; the catch
                    // then logs it, and no email window appears.
                    ClientEntity clientEntity = listClients.Where(p => p.OOWNCODE.Equals(objNotPrfLossFilterCriteria.OOWNCODE)).First();
                    objEmailParam.ToAddress = clientEntity.TOMailAddress != string.Empty ? clientEntity.TOMailAddress : null;
                    objEmailParam.CcAddress = clientEntity.CCMailAddress != string.Empty ? clientEntity.CCMailAddress : null;
                    objEmailParam.BccAddress = clientEntity.BCCMailAddress != string.Empty ? clientEntity.BCCMailAddress : null;
                    MyDxWindow dxSendmail = new MyDxWindow
                    {
                        WindowStartupLocation = WindowStartupLocation.CenterScreen,
                        ResizeMode = ResizeMode.NoResize,
                        SizeToContent = SizeToContent.WidthAndHeight,
                        VerticalAlignment = VerticalAlignment.Center,
                        HorizontalAlignment = HorizontalAlignment.Center,
                        Title = "Send Email"
                    };
                    Common.SendEmailOptions usrSendmail = new Common.SendEmailOptions(objEmailParam, dxSendmail);
                    dxSendmail.Content = usrSendmail;
                    dxSendmail._CurrActionControl = usrSendmail.navCrud;
                    dxSendmail.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                IsLoading = false;
                ShowTimer = false;
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// Fills the code dropdown for the holdings option from getDematClientLst. A list that
        /// decodes successfully is bound even when empty, unlike the notional client-list handler,
        /// which treats an empty list as no record.
        /// </summary>
        private void objQwery_getDematClientLstCompleted(object sender, getDematClientLstCompletedEventArgs e)
        {
            objQwery.getDematClientLstCompleted -= new EventHandler<getDematClientLstCompletedEventArgs>(objQwery_getDematClientLstCompleted);

            try
            {
                EnableControls(true);
                ShowTimer = false;
                if (DeCompressor.ErrorHandle(e.Error, "") && DeCompressor.Execute(e.Result, out listClients, false))
                {
                    txtAccCode.ItemsSource = listClients;
                    txtAccCode.SelectedIndex = 0;
                    navCrud.TotalCount = listClients.Count;

                }
                else
                {
                    EnableButtons(false);
                    ClearClient();
                    MyMessageHelper.ShowMessage("No record found for selected settlement.", "No Record", cboExchangeBooktype);
                }
            }
            catch (Exception ex)
            {
                ShowTimer = false;
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// Receives the holdings rows requested by CallShareIODemat. In browse mode they go to the
        /// popup ordered by CCLIENTNAME, otherwise to the main grid; a service error leaves an
        /// empty list. Buttons are enabled only after binding.
        /// </summary>
        private void objQwery_getDematpluspledgeholdingCompleted(object sender, getDematpluspledgeholdingCompletedEventArgs e)
        {
            ((QueryDataServiceClient)sender).getDematpluspledgeholdingCompleted -= new EventHandler<getDematpluspledgeholdingCompletedEventArgs>(objQwery_getDematpluspledgeholdingCompleted);

            EnableControls(true);
            ShowTimer = false;
            _listShareDematIO = new List<ShareDematIOEntity>();
            if (DeCompressor.ErrorHandle(e.Error, ""))
            {
                DeCompressor.Execute(e.Result, out _listShareDematIO, false);
                if (_listShareDematIO == null)
                    _listShareDematIO = new List<ShareDematIOEntity>();
            }

            if (IsBrowseClick)
                frmNewBrowse.GridControl.ItemsSource = _listShareDematIO.OrderBy(p => p.CCLIENTNAME);
            else
                gridNationalProfitLossDer.ItemsSource = _listShareDematIO;

            if (IsBrowseClick)
                IsBrowseClick = false;
            EnableButtons(true);
        }

        /// <summary>
        /// Builds the Excel export from the all-codes query started by ExcelClick. The grid is
        /// temporarily rebound to the sorted full list with code and name columns inserted in
        /// front, exported with a multi-line header, and restored in the export callback. A service
        /// error is shown through MyMessageHelperEx and nothing is exported.
        /// </summary>
        private void objQwery_GetNotionalAllClientDtlsCompleted(object sender, GetNotionalAllClientDtlsCompletedEventArgs e)
        {
            objQwery.GetNotionalAllClientDtlsCompleted -= new EventHandler<GetNotionalAllClientDtlsCompletedEventArgs>(objQwery_GetNotionalAllClientDtlsCompleted);
            ShowTimer = false;
            if (e.Error != null)
            {
                MyMessageHelperEx.ShowServiceError(this, e.Error, null);
            }
            else
            {
                List<NotionalProfitLossDerEntity> lstsort = null;
                DeCompressor.Execute(e.Result, out lstsort, true);

                // The current on-screen rows, taken before rebinding, are what the export callback
                // puts back.
                List<NotionalProfitLossDerEntity> List = ListHelperS.copy(_listNotionalProfitLossDerEntity);

                GridControl GridControlTemp = gridNationalProfitLossDer;

                GridColumn Code = null;
                GridColumn Name = null;

                // Scrip format sorts by scrip name, scrip code, then client name; client and
                // exchange formats sort by client name, client code, then scrip name. Both
                // exchange columns read the ClientCode and ClientName fields and only their
                // headers differ.
                if (FormType == FormTypeName.ScripFormat)
                {
                    Code = new GridColumn() { FieldName = "ScripCode", Header = "Scrip Code", Width = 100, Visible = true };
                    Name = new GridColumn() { FieldName = "ScripName", Header = "Scrip Name", Width = 100, Visible = true };
                    lstsort = lstsort.OrderBy(X => X.ScripName).ThenBy(Y => Y.ScripCode).ThenBy(Z => Z.ClientName).ToList();
                }
                else if (FormType == FormTypeName.ClientFormat)
                {
                    _Proxyauthentctn = ServiceFactory.CreateAuthenticationClient();
                    // Client format also sends an option-history record through a new
                    // authentication client; its completion is not handled here.
                    _Proxyauthentctn.OptionHistoryAsync("ClwiReport", "Transaction Details - Cash + Sauda Net O/S - Excel Click", 214);
                    Code = new GridColumn() { FieldName = "ClientCode", Header = "Client Code", Width = 100, Visible = true };
                    Name = new GridColumn() { FieldName = "ClientName", Header = "Client Name", Width = 100, Visible = true };
                    lstsort = lstsort.OrderBy(X => X.ClientName).ThenBy(Y => Y.ClientCode).ThenBy(Z => Z.ScripName).ToList();
                }
                else if (FormType == FormTypeName.ExchangeFormat)
                {
                    Code = new GridColumn() { FieldName = "ClientCode", Header = "Exchange Code", Width = 100, Visible = true };
                    Name = new GridColumn() { FieldName = "ClientName", Header = "Exchange Name", Width = 100, Visible = true };
                    lstsort = lstsort.OrderBy(X => X.ClientName).ThenBy(Y => Y.ClientCode).ThenBy(Z => Z.ScripName).ToList();
                }
                // Inserting at positions 0 and 1 makes the code and name the first two exported
                // columns.
                GridControlTemp.Columns.Insert(0, Code);
                GridControlTemp.Columns.Insert(1, Name);

                GridControlTemp.ItemsSource = lstsort;

                #region "HeaderDetails"
                // Header segments are separated by '|'. The prefix is "Client" only for
                // ClientFormat and "Scrip" for every other format. The exchange/booktype falls
                // back to the combo text when the criteria hold none, and SortingBy "FIBSACCT"
                // prints "Alphabetical" while any other value prints "CodeWise".
                string tcHeader = string.Format("{0} Notional Profit Loss For F.Y.: {1}|", ((FormType == FormTypeName.ClientFormat) ? "Client" : "Scrip"), BriroRex.User._Current.FinancialYear);
                tcHeader += string.Format("Transaction Date : {0} Exchange / Booktype : {1}|", objNotPrfLossFilterCriteria.TransactionDate.ToString("dd/MM/yyyy"), string.IsNullOrWhiteSpace(objNotPrfLossFilterCriteria.ExchangeBookType) ? cboExchangeBooktype.Text : objNotPrfLossFilterCriteria.ExchangeBookType);
                string sortcriteria = "CodeWise";
                if (objNotPrfLossFilterCriteria.SortingBy == "FIBSACCT")
                {
                    sortcriteria = "Alphabetical";
                }
                tcHeader += string.Format("Operator Criteria : {0} Sorting : {1}", objNotPrfLossFilterCriteria.OperatorCriteria, sortcriteria);
                // The callback undoes the temporary changes (original rows back, the two inserted
                // columns removed) and ends the busy state, so the on-screen grid returns to its
                // earlier layout.
                string fileName = ExportToExcel.ExportDataGrid(gridNationalProfitLossDer, "NotionalProLoss", "NotionalProLoss", tcHeader, CurrentCompany.Companyname, "", "", AppResources.XLVersion, 0, delegate
                {
                    GridControlTemp.ItemsSource = List;
                    GridControlTemp.Columns.Remove(Code);
                    GridControlTemp.Columns.Remove(Name);
                    ShowTimer = false;
                });
                #endregion
            }
        }
        /// <summary>
        /// F9 on a valid focused row opens that row's transactions in a new tab, passing along the
        /// current criteria and their form type.
        /// </summary>
        private void gridNationalProfitLossDer_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key.Equals(Key.F9))
            {
                if (gridNationalProfitLossDer.IsValidRowHandle(dgvNationalProfitLossDer.FocusedRowHandle))
                {
                    NotionalProfitLossDerEntity entityTemp = (NotionalProfitLossDerEntity)gridNationalProfitLossDer.SelectedItem;
                    NotionalTxnPopup ucSpanMargin = new NotionalTxnPopup(entityTemp, objNotPrfLossFilterCriteria, objNotPrfLossFilterCriteria.FormType);

                    this.AddTabItem(ucSpanMargin, string.Format("{0} - Client Transactions", TitleHint));
                }
            }
        }

        /// <summary>
        /// A plain K, without Ctrl, hides both the shortcut info panel and the shortcut list; Ctrl
        /// combinations fall through unhandled here.
        /// </summary>
        void Form_Keydown(Object sender, KeyEventArgs e)
        {
            try
            {
                if (((Keyboard.Modifiers & ModifierKeys.Control) != 0)) { Control = true; } else { Control = false; }
                if (!Control)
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
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }
        private void InfoClick()
        {
            this.ShowShortcutKeyInfo = true;
        }
        /// <summary>
        /// Any exception while syncing the selection is logged, and the busy indicator is turned
        /// off so the screen is not left in a waiting state.
        /// </summary>
        private void txtAccCode_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            try
            {
                CheckEnteredCode();
            }
            catch (Exception ex)
            {
                ShowTimer = false;
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// Reads the operator criteria from the bound filter object. "Product Level" shows the
        /// ProductCode column in the main grid and, when it has columns, in the search box grid;
        /// any other value hides it in both.
        /// </summary>
        private void cboOutputCriteria_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            if (objNotPrfLossFilterCriteria.OperatorCriteria == "Product Level")
            {
                gridNationalProfitLossDer.Columns["ProductCode"].Visible = true;
                if (mSearchBox != null)
                {
                    if (mSearchBox.GridControl.Columns.Count > 0)
                    {
                        mSearchBox.GridControl.Columns["ProductCode"].Visible = true;
                    }
                }
            }
            else
            {
                gridNationalProfitLossDer.Columns["ProductCode"].Visible = false;
                if (mSearchBox != null)
                {
                    if (mSearchBox.GridControl.Columns.Count > 0)
                    {
                        mSearchBox.GridControl.Columns["ProductCode"].Visible = false;
                    }
                }
            }
        }
        private void dgvNationalProfitLossDer_RowDoubleClick(object sender, RowDoubleClickEventArgs e)
        {
        }
        /// <summary>
        /// The navigator's new position is a record number; SetControlAccCounter finds the matching
        /// code and refreshes.
        /// </summary>
        private void ActionControl_PagerIndexChanged(object sender, int e)
        {
            SetControlAccCounter(e);
        }
        #region "Combo box Sorting"
        /// <summary>
        /// Space toggles the sorting drop-down open or closed.
        /// </summary>
        private void cboSorting1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
                if (cboSorting.IsPopupOpen)
                    cboSorting.IsPopupOpen = false;
                else
                    cboSorting.IsPopupOpen = true;
        }
        #endregion
        /// <summary>
        /// For "brClientWise218" the date search runs the OK flow directly. Otherwise, outside
        /// zoom, settlements are refetched only when none of the loaded ones has OP_DATE equal to
        /// the chosen day. For example, with settlements loaded for day D and day D chosen again,
        /// the count is 1 and only the busy flag is cleared, but choosing another day gives 0 and a
        /// new fetch.
        /// </summary>
        private void DateSearchClick_Click(object sender, RoutedEventArgs e)
        {
            if (tcOptionType == "brClientWise218")
            {
                ISOkClick = true;
                this.OkClick();
            }
            else if (!lZoomOp)
            {
                ShowTimer = true;
                if (cboExchangeBooktype.ItemsSource != null)
                {
                    List<SettlementMasterEntity> lst = (List<SettlementMasterEntity>)cboExchangeBooktype.ItemsSource;
                    if (lst.Count > 0)
                    {
                        int lcSettlement = lst.Where(p => p.OP_DATE.Equals(dtTransaction.DateTime.Date)).Count();
                        if (lcSettlement == 0)
                            this.CallSettlementDetails();
                        else
                            ShowTimer = false;
                    }
                    else
                        this.CallSettlementDetails();
                }
                else
                    this.CallSettlementDetails();
            }
        }

        /// <summary>
        /// Called from PageLoad outside zoom mode. It fetches settlements when the combo has no
        /// source yet, or when its non-empty list has no entry for the chosen date; a non-null
        /// empty list triggers no fetch.
        /// </summary>
        public void LoadExchangeBookType()
        {

            ShowTimer = true;
            if (cboExchangeBooktype.ItemsSource != null)
            {
                List<SettlementMasterEntity> lst = (List<SettlementMasterEntity>)cboExchangeBooktype.ItemsSource;
                if (lst.Count > 0)
                {
                    int lcSettlement = lst.Where(p => p.OP_DATE.Equals(dtTransaction.DateTime.Date)).Count();
                    if (lcSettlement == 0)
                        this.CallSettlementDetailsLoad();

                }
            }
            else
                this.CallSettlementDetailsLoad();
        }

        /// <summary>
        /// Same request as CallSettlementDetails, but routed to the first-load handler, which
        /// reacts differently to errors.
        /// </summary>
        private void CallSettlementDetailsLoad()
        {
            try
            {

                objQwery = ServiceFactory.CreateQueryDataClient();

                objQwery.getSettlementDetailsAsync(0, 9, string.Empty, string.Empty, 0, dtTransaction.DateTime, false);
                objQwery.getSettlementDetailsCompleted += new EventHandler<getSettlementDetailsCompletedEventArgs>(objQwery_getSettlementDetailsCompleted1);
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }

        }

        /// <summary>
        /// Rebuilds the condition strings after the user changes the checked settlements, so the
        /// criteria match the combo text before the next query.
        /// </summary>
        private void cboExchangeBooktype_PopupClosed(object sender, DevExpress.Xpf.Editors.ClosePopupEventArgs e)
        {
            this.FormatComboString();
        }
        /// <summary>
        /// Resolves a typed code when the box loses focus. For "brClientWise218" and
        /// "brScripWiseD273" it looks the code up in the demat list, filtering on the Ldfibs or
        /// Company owner-code column respectively, and then loads holdings. For other options, a
        /// non-empty code is looked up in the client table, and the result decides whether the
        /// notional details load at once or only after the PAN confirmation flow.
        /// </summary>
        private void ctxtAccCode_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                if (tcOptionType == "brClientWise218" || tcOptionType == "brScripWiseD273")
                {
                    string tcCondition = string.Empty;
                    if (tcOptionType == "brClientWise218")
                        tcCondition = string.Format(" and Ldfibs.OOWNCODE ='{0}' ", (ctxtAccCode.Text ?? string.Empty).Replace("'", "''"));
                    else
                        tcCondition = string.Format(" and Company.Oowncode ='{0}' ", (ctxtAccCode.Text ?? string.Empty).Replace("'", "''"));

                    int n = 1;

                    ShowTimer = true;
                    objQwery = ServiceFactory.CreateQueryDataClient();
                    objQwery.getDematClientLstAsync(n, string.Empty, tcCondition, string.Empty);
                    objQwery.getDematClientLstCompleted += delegate (object src, getDematClientLstCompletedEventArgs e1)
                    {
                        ShowTimer = false;
                        if (DeCompressor.ErrorHandle(e1.Error, "") && DeCompressor.Execute(e1.Result, out listClients, false))
                        {
                            // On success the first returned entry becomes the selected code and
                            // name before holdings are requested.
                            txtAccName.Text = listClients[0].FIBSACCT;
                            objNotPrfLossFilterCriteria.OOWNCODE = listClients[0].OOWNCODE;
                            objNotPrfLossFilterCriteria.FIBSACCT = listClients[0].FIBSACCT;
                            this.CallShareIODemat();
                        }
                        else
                            MyMessageHelper.ShowMessage("Data does not exist for the Client Selected", "Invalid Data", ctxtAccCode);

                    };
                }
                else
                {
                    if (!string.IsNullOrEmpty(ctxtAccCode.Text))
                    {
                        ShowTimer = true;
                        _MainReportProxy = ServiceFactory.CreateMainReportClient();
                        string condition = string.Format(" and Ldfibs.OOWNCODE ='{0}' ", ctxtAccCode.Text.Replace("'", "''"));
                        _MainReportProxy.getClientlisttableAsync(50, 0, string.Empty, "FIBSACCT", condition, string.Empty, "Oracle");
                        _MainReportProxy.getClientlisttableCompleted += delegate (object src, MainReportProxy.getClientlisttableCompletedEventArgs e1)
                        {
                            // PAN number and branch code are taken from the first returned client
                            // and kept for the details query. A blank PAN loads the details at
                            // once; otherwise the user must confirm and enter the PAN first.
                            string UserCondition;
                            ShowTimer = false;
                            if (DeCompressor.ErrorHandle(this, e1.Error, "") && DeCompressor.Execute(e1.Result, out listClients, false))
                            {
                                if (!string.IsNullOrWhiteSpace(ctxtAccCode.Text))
                                {
                                    tcPANNumber = listClients[0].PANNumber;
                                    tcBranchCode = listClients[0].BRCODE;

                                    if (string.IsNullOrWhiteSpace(listClients[0].PANNumber))
                                    {
                                        lPanError = false;
                                        txtAccName.Text = listClients[0].FIBSACCT;
                                        UserCondition = string.Format(" and Ldfibs.OOWNCODE ='{0}' ", listClients[0].OOWNCODE);
                                        objNotPrfLossFilterCriteria.OOWNCODE = listClients[0].OOWNCODE;
                                        objNotPrfLossFilterCriteria.FIBSACCT = listClients[0].FIBSACCT;
                                        this.CallNotaionalDetailsForClient();
                                    }
                                    else
                                    {
                                        // When the calling assembly is "LDDiet" there is no PAN
                                        // entry; the user is only told that the data does not
                                        // exist.
                                        if (MySettings.CallingAssembly != "LDDiet")
                                        {
                                            // The handler removes itself before acting, so it
                                            // reacts only to the confirmation shown below and not
                                            // to later message boxes.
                                            EventHandler closedHandler = null;
                                            closedHandler = delegate
                                            {
                                                MyMessageHelper.Closed -= closedHandler;
                                                // CloseFlag true means the confirmation was
                                                // accepted; the PAN dialog then opens with the
                                                // client's PAN, and its OK and Close events continue
                                                // the flow.
                                                if (MyMessageHelper.CloseFlag == true)
                                                {
                                                    lPanError = false;
                                                    MyDxWindow dxMax = new MyDxWindow
                                                    {
                                                        WindowStartupLocation = WindowStartupLocation.CenterScreen,
                                                        ResizeMode = ResizeMode.NoResize,
                                                        SizeToContent = SizeToContent.WidthAndHeight,
                                                        VerticalAlignment = VerticalAlignment.Center,
                                                        HorizontalAlignment = HorizontalAlignment.Center,
                                                        Title = "Client PAN Details"
                                                    };
                                                    objClientPANForm = new Common.ClientPAN(listClients[0].PANNumber, dxMax);
                                                    dxMax.Content = objClientPANForm;
                                                    dxMax._CurrActionControl = objClientPANForm.navCrud;
                                                    objClientPANForm.OkClickEvent += new EventHandler(objClientPANForm_OkClickEvent);
                                                    objClientPANForm.CloseEvent += new EventHandler(objClientPANForm_CloseEvent);
                                                    dxMax.ShowDialog();
                                                }
                                                else
                                                    lPanError = true;
                                            };
                                            MyMessageHelper.Closed += closedHandler;
                                            MyMessageHelper.ShowConfirmation(string.Format("Client does not exist to your branch. Please Enter PAN Number", "Client Mapping Problem"));
                                        }
                                        else
                                        {
                                            MyMessageHelper.ShowConfirmation(String.Format("Data does not exist for the Client Selected by you."));
                                        }
                                    }
                                }
                            }
                            else
                                MyMessageHelper.ShowMessage("Data does not exist for the Client Selected", "Invalid Data", null);

                        };
                    }
                }
            }
            catch (Exception ex)
            {
                ShowTimer = false;
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }


        /// <summary>
        /// Closing the PAN dialog clears the grid. When the dialog's tcPANEmpty is blank, lPanError
        /// is set.
        /// </summary>
        private void objClientPANForm_CloseEvent(object sender, EventArgs e)
        {
            gridNationalProfitLossDer.ItemsSource = null;
            if (string.IsNullOrWhiteSpace(objClientPANForm.tcPANEmpty))
            {
                lPanError = true;
            }
        }

        /// <summary>
        /// Continues as the blank-PAN branch does: the first looked-up client becomes the selected
        /// code and its notional details are requested.
        /// </summary>
        private void objClientPANForm_OkClickEvent(object sender, EventArgs e)
        {
            txtAccName.Text = listClients[0].FIBSACCT;
            string UserCondition = string.Format(" and Ldfibs.OOWNCODE ='{0}' ", listClients[0].OOWNCODE);
            objNotPrfLossFilterCriteria.OOWNCODE = listClients[0].OOWNCODE;
            objNotPrfLossFilterCriteria.FIBSACCT = listClients[0].FIBSACCT;
            this.CallNotaionalDetailsForClient();
        }

        private void butSearch_Click()
        {
            this.OkClick();
        }
        void frmNewBrowse_GridRowDoubleClicked(object sender, RowDoubleClickEventArgs e)
        {
        }

        #region Functions

        /// <summary>
        /// Builds the shortcut help list. The extra navigation entries depend on FormType as it
        /// stands at call time, so a constructor that calls this before assigning FormType gets the
        /// entries chosen by the property's earlier value.
        /// </summary>
        void ShortCutBind()
        {
            lstShortcutInfo.Add(new tbllds { STr1 = "Excel", STr2 = "Ctrl + X", STr3 = "Export to Excel" });
            lstShortcutInfo.Add(new tbllds { STr1 = "Print File", STr2 = "Ctrl + P", STr3 = "Print Data" });
            lstShortcutInfo.Add(new tbllds { STr1 = "Send Email", STr2 = "Ctrl + A", STr3 = "Send Email" });
            if (FormType != FormTypeName.ClientFormat)
            {
                lstShortcutInfo.Add(new tbllds { STr1 = "Refresh", STr2 = "Ctrl + R", STr3 = "Refresh Data" });
                lstShortcutInfo.Add(new tbllds { STr1 = "Ok", STr2 = "Ctrl + Q", STr3 = "Ok" });
                lstShortcutInfo.Add(new tbllds { STr1 = "Browse", STr2 = "Ctrl + B", STr3 = "Browse Data" });
                lstShortcutInfo.Add(new tbllds { STr1 = "First Record", STr2 = "Ctrl + F", STr3 = "View First Record" });
                lstShortcutInfo.Add(new tbllds { STr1 = "Previous Record", STr2 = "Ctrl + U", STr3 = "View Previous Record" });
                lstShortcutInfo.Add(new tbllds { STr1 = "Next Record", STr2 = "Ctrl + N", STr3 = "View Next Record" });
                lstShortcutInfo.Add(new tbllds { STr1 = "Last Record", STr2 = "Ctrl + L", STr3 = "View Last Record" });
            }
            lstShortcutInfo.Add(new tbllds { STr1 = "Grid Dbl click + Zooming Opt", STr2 = "F9", STr3 = "Notional Profit Zoom" });

            ShortcutKeyInfo.FillGrid(lstShortcutInfo, true);
        }
        /// <summary>
        /// Fixed four-entry shortcut list used by the span-margin zoom constructor.
        /// </summary>
        void ShortCutBindforspanZoom()
        {
            lstShortcutInfo.Add(new tbllds { STr1 = "Zooming", STr2 = "F9", STr3 = "Client Tranasctions" });
            lstShortcutInfo.Add(new tbllds { STr1 = "Excel", STr2 = "Ctrl + X", STr3 = "Export to Excel" });
            lstShortcutInfo.Add(new tbllds { STr1 = "Print File", STr2 = "Ctrl + P", STr3 = "Print Data" });
            lstShortcutInfo.Add(new tbllds { STr1 = "Send Email", STr2 = "Ctrl + A", STr3 = "Send Email" });

            ShortcutKeyInfo.FillGrid(lstShortcutInfo, true);
        }
        private void UpdateInfoWindow()
        {
            if (lZoomOp || lZoomClick)
            {
                string[] strArray;
                int[] colArray;
                if (FormType == FormTypeName.ClientFormat)
                {
                    strArray = new string[] { "txtRefresh", "txtOK", "txtBrowse", "txtFirst", "txtPrevios", "txtNext", "txtLast" };
                    colArray = new int[] { 14, 15, 16, 17, 18, 19, 20 };
                }
                else
                {
                    strArray = new string[] { "txtSendEmail", "txtRefresh", "txtOK", "txtBrowse", "txtFirst", "txtPrevios", "txtNext", "txtLast" };
                    colArray = new int[] { 13, 14, 15, 16, 17, 18, 19, 20 };
                }
            }
        }

        /// <summary>
        /// Requests demat-plus-pledge holdings for the selected code or, when browsing, for all
        /// codes (empty filter). Only client and scrip formats send a request; exchange format
        /// returns with the controls still disabled. The parameter shadows the IsBrowseClick field,
        /// and only the field, set by BrowseClick, decides where the completion handler puts the
        /// rows.
        /// </summary>
        private void CallShareIODemat(bool IsBrowseClick = false)
        {
            this.EnableControls(false);

            _ClientFilter = _ScripFilter = string.Empty;
            objQwery = ServiceFactory.CreateQueryDataClient();
            if (IsBrowseClick)
                _ClientFilter = string.Empty;
            else
            {
                // Only null stops the request; an empty code, as ClearClient sets, passes this
                // check.
                if (objNotPrfLossFilterCriteria.OOWNCODE != null)
                    _ClientFilter = objNotPrfLossFilterCriteria.OOWNCODE;
                else
                {
                    MyMessageHelper.ShowMessage("No Client selected.", null);
                    return;
                }
            }

            if (FormType == FormTypeName.ClientFormat || FormType == FormTypeName.ScripFormat)
            {
                // Client format sends form type 1 and scrip format sends 4.
                int tnFormType = 0;
                if (FormType == FormTypeName.ClientFormat)
                    tnFormType = 1;
                else
                    tnFormType = 4;

                // ParseExact needs the display text in dd/MM/yyyy form; any other text throws
                // FormatException to the caller.
                DateTime tdStartDate = DateTime.ParseExact(dtxtStartDate.DisplayText, "dd/MM/yyyy", new System.Globalization.CultureInfo("en-GB"));
                DateTime tdEndDate = DateTime.ParseExact(dtxtEndDate.DisplayText, "dd/MM/yyyy", new System.Globalization.CultureInfo("en-GB"));
                DateTime tdMarketRate = DateTime.ParseExact(dtxtMarketRate.DisplayText, "dd/MM/yyyy", new System.Globalization.CultureInfo("en-GB"));

                string PtCompany = string.Empty;
                string PtCondition = string.Empty;
                string PtCondition1 = string.Empty;
                string PtUserCondition = string.Empty;
                int pnPickup = 0;
                if ((bool)chkpickup.IsChecked)
                    pnPickup = 1;
                objQwery.getDematpluspledgeholdingAsync(tnFormType, tdStartDate, tdEndDate, _ClientFilter, PtCompany, PtCondition, PtCondition1, PtUserCondition, pnPickup, tdMarketRate, false);
                objQwery.getDematpluspledgeholdingCompleted += new EventHandler<getDematpluspledgeholdingCompletedEventArgs>(objQwery_getDematpluspledgeholdingCompleted);
            }
        }
        /// <summary>
        /// Requests notional details for one code or, when browsing, for all codes with
        /// tlBrowsedata set on the criteria. Client and scrip formats send the stored condition
        /// strings; exchange format sends strings rewritten to the exchange aliases. A null
        /// OOWNCODE outside browse mode stops with a message and leaves the controls disabled.
        /// </summary>
        private void CallNotaionalDetailsForClient(bool IsBrowseClick = false)
        {
            this.EnableControls(false);
            string lcClientScripCOde = string.Empty;
            string lcScripGroup = string.Empty;
            objQwery = ServiceFactory.CreateQueryDataClient();
            if (IsBrowseClick)
            {
                lcClientScripCOde = string.Empty;
                objNotPrfLossFilterCriteria.tlBrowsedata = true;
                ShowTimer = true;
            }
            else
            {
                objNotPrfLossFilterCriteria.tlBrowsedata = false;
                if (objNotPrfLossFilterCriteria.OOWNCODE != null)
                {
                    if (FormType == FormTypeName.ClientFormat || FormType == FormTypeName.ExchangeFormat)
                    {
                        // Zoom screens query the code taken from the source row; ordinary screens
                        // query the code selected on this screen.
                        if (lZoomClick)
                            lcClientScripCOde = ClientCode;
                        else
                            lcClientScripCOde = objNotPrfLossFilterCriteria.OOWNCODE;
                    }
                    else if (FormType == FormTypeName.ScripFormat)
                    {
                        if (lZoomClick)
                            lcScripGroup = ScripCode;
                        else
                        {
                            // Scrip codes go in the scrip-group argument, and the displayed code
                            // and name follow the criteria so a later refresh shows them.
                            lcScripGroup = objNotPrfLossFilterCriteria.OOWNCODE;
                            lcClientCode = objNotPrfLossFilterCriteria.OOWNCODE;
                            lcClientName = objNotPrfLossFilterCriteria.FIBSACCT;
                        }

                    }
                    ShowTimer = true;
                }
                else
                {
                    MyMessageHelper.ShowMessage("No Client selected.", null);
                    return;
                }
            }

            ShowTimer = true;
            if (FormType == FormTypeName.ClientFormat || FormType == FormTypeName.ScripFormat)
            {
                int tnFormType = 0;

                // Example: ClientFormat with "Product Level" sends 2, and ScripFormat without it
                // sends 4. The values are 1 or 2 for client format and 4 or 5 for scrip format;
                // exchange format sends 3 below.
                if (objNotPrfLossFilterCriteria.OperatorCriteria == "Product Level")
                    tnFormType = FormType == FormTypeName.ClientFormat ? 2 : 5;
                else
                    tnFormType = FormType == FormTypeName.ClientFormat ? 1 : 4;

                objQwery.getNotionalProfitLossAsync(tnFormType, lcClientScripCOde, lcScripGroup, string.Empty, string.Empty, string.Empty, string.Empty, objNotPrfLossFilterCriteria.CashString, objNotPrfLossFilterCriteria.FoString, tcPANNumber, tcBranchCode, objNotPrfLossFilterCriteria.tlBrowsedata);
                objQwery.getNotionalProfitLossCompleted += new EventHandler<getNotionalProfitLossCompletedEventArgs>(objQwery_getNotionalProfitLossCompleted);
            }
            else if (FormType == FormTypeName.ExchangeFormat)
            {
                // In zoom mode the criteria came from another screen with client aliases, so they
                // are rewritten in place rather than rebuilt from this screen's combo.
                if (lZoomOp)
                {
                    string exSauda = string.Empty;
                    string Foexsauda = string.Empty;

                    if (!string.IsNullOrEmpty(objNotPrfLossFilterCriteria.CashString))
                    {
                        // Replace is case-sensitive, so " ( Sauda.Exchcode = ... )" becomes " (
                        // Exsauda.Exchcode = ... )"; FoString is rewritten the same way from
                        // "Fosauda" to "Foexsauda".
                        exSauda = objNotPrfLossFilterCriteria.CashString.Replace("Sauda", "Exsauda");
                    }
                    if (!string.IsNullOrEmpty(objNotPrfLossFilterCriteria.FoString))
                    {
                        Foexsauda = objNotPrfLossFilterCriteria.FoString.Replace("Fosauda", "Foexsauda");
                    }
                    objQwery.getNotionalProfitLossAsync(3, lcClientScripCOde, lcScripGroup, string.Empty, string.Empty, string.Empty, string.Empty, exSauda, Foexsauda, tcPANNumber, tcBranchCode, objNotPrfLossFilterCriteria.tlBrowsedata);
                    objQwery.getNotionalProfitLossCompleted += new EventHandler<getNotionalProfitLossCompletedEventArgs>(objQwery_getNotionalProfitLossCompleted);
                }
                else
                {
                    // Outside zoom the exchange-alias conditions are built fresh from the combo
                    // text rather than taken from the criteria.
                    objQwery.getNotionalProfitLossAsync(3, lcClientScripCOde, lcScripGroup, string.Empty, string.Empty, string.Empty, string.Empty, PrepareExchangeOption("exSauda"), PrepareExchangeOption("Foexsauda"), tcPANNumber, tcBranchCode, objNotPrfLossFilterCriteria.tlBrowsedata);
                    objQwery.getNotionalProfitLossCompleted += new EventHandler<getNotionalProfitLossCompletedEventArgs>(objQwery_getNotionalProfitLossCompleted);
                }
            }
        }
        /// <summary>
        /// The "brClientWise218" option exports the holdings report and every other option the
        /// notional report; both send the whole criteria object, and the email dialog is built in
        /// the completion handler.
        /// </summary>
        private void EmailClick()
        {
            try
            {

                ShowTimer = true;
                objReport = ServiceFactory.CreateReportDataClient();
                if (tcOptionType == "brClientWise218")
                {
                    objReport.ExportShareIOReportNameAsync(objNotPrfLossFilterCriteria);
                    objReport.ExportShareIOReportNameCompleted += new EventHandler<ExportShareIOReportNameCompletedEventArgs>(objReport_ExportShareIOReportNameCompleted);
                }
                else
                {
                    objReport.ExportNotionalProfitLossRptAsync(objNotPrfLossFilterCriteria);
                    objReport.ExportNotionalProfitLossRptCompleted += new EventHandler<ExportNotionalProfitLossRptCompletedEventArgs>(objReport_ExportNotionalProfitLossRptCompleted);
                }
            }

            catch (Exception ex)
            {
                ShowTimer = false;
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// Fills the sorting and output combos and adapts labels and popup widths to the form type.
        /// Outside zoom mode it also creates the criteria with default values and binds them to
        /// LayoutRoot; zoom screens keep the criteria they were given and skip that binding.
        /// </summary>
        private void AddDefaultValues()
        {
            this._listFinancialSorting = new List<FinancialSorting>();
            this._listFinancialSorting.Add(new FinancialSorting { SortingBy = "Alphabetical", SortingField = "FIBSACCT" });
            this._listFinancialSorting.Add(new FinancialSorting { SortingBy = "Codewise", SortingField = "OOWNCODE" });
            // Branchwise sorting is offered only for client and exchange formats.
            if (FormType == FormTypeName.ClientFormat || FormType == FormTypeName.ExchangeFormat)
                this._listFinancialSorting.Add(new FinancialSorting { SortingBy = "Branchwise", SortingField = "BRCODE" });

            this.cboSorting.ItemsSource = this._listFinancialSorting;
            cboOutputCriteria.ItemsSource = new Model.OutputCriteriaList();



            if (FormType == FormTypeName.ExchangeFormat)
            {
                lcOperatorCriteria.Visibility = Visibility.Collapsed;
                this.lcAcccode.Label = "Stock Exchange Code";
                this.txtAccName.NullText = "Stock Exchange Name";
                this.txtAccCode.PopupMaxWidth = 450;
            }
            else if (FormType == FormTypeName.ScripFormat)
            {
                lcSortingBy.Visibility = Visibility.Collapsed;
                this.lcAcccode.Label = "Scrip Code";
                this.txtAccName.NullText = "Scrip Name";
                this.txtAccCode.PopupMaxWidth = 300;
            }
            else if (FormType == FormTypeName.ClientFormat)
                this.txtAccCode.PopupMaxWidth = 750;
            if (!lZoomClick)
            {
                // The defaults begin with alphabetical sorting (FIBSACCT) and "Product Level",
                // which is why the ProductCode column can start visible.
                objNotPrfLossFilterCriteria = new NotionalPrfLossFilterCriteria();
                objNotPrfLossFilterCriteria.TransactionDate = DateTime.Now;
                objNotPrfLossFilterCriteria.SortingBy = "FIBSACCT";
                objNotPrfLossFilterCriteria.OperatorCriteria = "Product Level";
                objNotPrfLossFilterCriteria.FormType = this.FormType;
                objNotPrfLossFilterCriteria.FileName = "CLDNOPLL";
                objNotPrfLossFilterCriteria.ReportType = "Window Preview";
                objNotPrfLossFilterCriteria.PageSkipPerClient = 0;

                if (tcOptionType == "brClientWise218")
                {
                    layoutGroup2.Visibility = Visibility.Collapsed;
                    lytDematDtls.Visibility = Visibility.Visible;
                    // The holdings option shows the demat date panel instead of the settlement
                    // group, and its start date is parsed from the company start date, which must
                    // be in dd/MM/yyyy form.
                    objNotPrfLossFilterCriteria.StartDate = DateTime.ParseExact(CurrentCompany.Startdate, "dd/MM/yyyy", new System.Globalization.CultureInfo("en-GB"));
                    objNotPrfLossFilterCriteria.EndDate = DateTime.Now;
                    objNotPrfLossFilterCriteria.TransactionDate = DateTime.Now;
                }

                LayoutRoot.DataContext = objNotPrfLossFilterCriteria;
            }
        }
        /// <summary>
        /// Connects navigator and OK button actions to this screen's methods; each delegate returns
        /// true whatever the action's outcome.
        /// </summary>
        private void ButtonFuncCall()
        {
            navCrud.RefreshFunc = () =>
            {
                RefreshClick();
                return true;
            };
            navCrud.PrintFunc = () =>
            {
                PrintClick();
                return true;
            };
            navCrud.ExportToExcelFunc = () =>
            {
                ExcelClick();
                return true;
            };
            navCrud.BrowseFunc = () =>
            {
                BrowseClick();
                return true;
            };
            navCrud.InfoFunc = () =>
            {
                InfoClick();
                return true;
            };
            navCrud.SendMailFunc = () =>
            {
                EmailClick();
                return true;
            };
            OkButton.myButtonFunc = () =>
            {
                butSearch_Click();
                return true;
            };
        }
        /// <summary>
        /// Refresh re-queries the current code only, holdings for the "brClientWise218" option and
        /// notional details otherwise.
        /// </summary>
        public void RefreshClick()
        {
            if (tcOptionType == "brClientWise218")
                this.CallShareIODemat(false);
            else
                this.CallNotaionalDetailsForClient(false);
        }

        /// <summary>
        /// Mirrors the form-type and alias choice of CallNotaionalDetailsForClient, but calls
        /// GetNotionalAllClientDtls with empty code and scrip-group arguments and the browse flag
        /// false. The rows arrive in objQwery_GetNotionalAllClientDtlsCompleted, which performs the
        /// export.
        /// </summary>
        public void ExcelClick()
        {
            ShowTimer = true;
            string lcClientScripCOde = string.Empty;
            string lcScripGroup = string.Empty;
            objQwery = ServiceFactory.CreateQueryDataClient();
            if (FormType == FormTypeName.ClientFormat || FormType == FormTypeName.ScripFormat)
            {
                int tnFormType = 0;

                if (objNotPrfLossFilterCriteria.OperatorCriteria == "Product Level")
                    tnFormType = FormType == FormTypeName.ClientFormat ? 2 : 5;
                else
                    tnFormType = FormType == FormTypeName.ClientFormat ? 1 : 4;

                objQwery.GetNotionalAllClientDtlsAsync(tnFormType, lcClientScripCOde, lcScripGroup, string.Empty, string.Empty, string.Empty, string.Empty, objNotPrfLossFilterCriteria.CashString, objNotPrfLossFilterCriteria.FoString, tcPANNumber, tcBranchCode, false);
                objQwery.GetNotionalAllClientDtlsCompleted += new EventHandler<GetNotionalAllClientDtlsCompletedEventArgs>(objQwery_GetNotionalAllClientDtlsCompleted);
            }
            else if (FormType == FormTypeName.ExchangeFormat)
            {
                if (lZoomOp)
                {
                    string exSauda = string.Empty;
                    string Foexsauda = string.Empty;

                    if (!string.IsNullOrEmpty(objNotPrfLossFilterCriteria.CashString))
                    {
                        exSauda = objNotPrfLossFilterCriteria.CashString.Replace("Sauda", "Exsauda");
                    }
                    if (!string.IsNullOrEmpty(objNotPrfLossFilterCriteria.FoString))
                    {
                        Foexsauda = objNotPrfLossFilterCriteria.FoString.Replace("Fosauda", "Foexsauda");
                    }
                    objQwery.GetNotionalAllClientDtlsAsync(3, lcClientScripCOde, lcScripGroup, string.Empty, string.Empty, string.Empty, string.Empty, exSauda, Foexsauda, tcPANNumber, tcBranchCode, false);
                    objQwery.GetNotionalAllClientDtlsCompleted += new EventHandler<GetNotionalAllClientDtlsCompletedEventArgs>(objQwery_GetNotionalAllClientDtlsCompleted);
                }
                else
                {
                    objQwery.GetNotionalAllClientDtlsAsync(3, lcClientScripCOde, lcScripGroup, string.Empty, string.Empty, string.Empty, string.Empty, PrepareExchangeOption("exSauda"), PrepareExchangeOption("Foexsauda"), tcPANNumber, tcBranchCode, false);
                    objQwery.GetNotionalAllClientDtlsCompleted += new EventHandler<GetNotionalAllClientDtlsCompletedEventArgs>(objQwery_GetNotionalAllClientDtlsCompleted);
                }
            }
        }

        /// <summary>
        /// Builds a '|'-separated header. For example, with type name "Client", name "ABC" and code
        /// "C01" on the notional option it reads "Client Wise Notional Profit/Loss for the
        /// Financial Year : &lt;year&gt; |Client Name : ABC |Client Code : C01 |Date :
        /// &lt;dd/MM/yyyy&gt;|". The holdings option replaces the title and adds start, end and
        /// market dates plus the pickup flag as Yes or No.
        /// </summary>
        private string GetReportHeader(string _TypeName)
        {
            string tcHeader = String.Empty;

            tcHeader = String.Format("{0} Wise Notional Profit/Loss for the Financial Year : {1} |", _TypeName, CurrentCompany.FinancialYear);

            if (tcOptionType == "brClientWise218")
            {
                tcHeader = String.Format("{0} Wise Shares I/O (Demat) for the Financial Year : {1} |", _TypeName, CurrentCompany.FinancialYear);
            }

            tcHeader += String.Format("{0} Name : {1} |", _TypeName, objNotPrfLossFilterCriteria.FIBSACCT);
            tcHeader += String.Format("{0} Code : {1} |", _TypeName, objNotPrfLossFilterCriteria.OOWNCODE);

            if (tcOptionType == "brClientWise218")
            {
                tcHeader += String.Format("Start Date : {0}   End Date : {1}   Market Date : {2}  Pickup Ltp : {3}|", objNotPrfLossFilterCriteria.StartDate.ToString("dd/MM/yyyy"), objNotPrfLossFilterCriteria.EndDate.ToString("dd/MM/yyyy"), objNotPrfLossFilterCriteria.TransactionDate.ToString("dd/MM/yyyy"), chkpickup.IsChecked == true ? "Yes" : "No");
            }
            else
            {
                tcHeader += String.Format("Date : {0}|", objNotPrfLossFilterCriteria.TransactionDate.ToString("dd/MM/yyyy"));
            }
            return tcHeader;
        }

        /// <summary>
        /// Returns an empty string when the input is valid; the only rule is that the
        /// exchange/booktype combo text must not be empty.
        /// </summary>
        private string ValidateControls()
        {
            string lcMessage = string.Empty;
            if (cboExchangeBooktype.Text == string.Empty)
                lcMessage = "Exchange BookType cannot be blank.";

            return lcMessage;
        }
        /// <summary>
        /// Switches from the typed-code box to the dropdown and disables input until the list query
        /// completes.
        /// </summary>
        private void OkClick()
        {

            EnableControls(false);
            this.txtAccCode.Visibility = Visibility.Visible;
            this.ctxtAccCode.Visibility = Visibility.Collapsed;
            this.GetClientList();
        }

        /// <summary>
        /// Starts the code-list query behind the OK button. The holdings option skips validation
        /// and asks getDematClientLst for clients (1) or scrips (2). Other options need a non-empty
        /// exchange/booktype, rebuild the condition strings for the form type, and ask
        /// getClientList with the criteria's sorting. When validation fails the controls are
        /// re-enabled and the message shown.
        /// </summary>
        public void GetClientList()
        {
            if (!lZoomOp && tcOptionType != "brClientWise218")
            {
                List<SettlementMasterEntity> lstsettlement = _listSettlementEntity.Where(p => p.NSelect.Equals(true)).ToList();
                if (lstsettlement.Count > 0)
                {
                    string ltmtomfinsett = string.Empty, tcSettlementSequence = string.Empty;
                    int tnSettno = 0;
                    Helper.ExchBookSettle(cboExchangeBooktype, out ltmtomfinsett, out tcSettlementSequence, out tnSettno);
                }
            }


            string lcMessage = ValidateControls();
            if (lcMessage == string.Empty || tcOptionType == "brClientWise218")
            {
                ShowTimer = true;
                if (tcOptionType == "brClientWise218")
                {
                    int n = 0;
                    if (FormType == FormTypeName.ClientFormat)
                        n = 1;
                    else
                        n = 2;
                    objQwery = ServiceFactory.CreateQueryDataClient();
                    objQwery.getDematClientLstAsync(n, string.Empty, string.Empty, string.Empty);
                    objQwery.getDematClientLstCompleted += new EventHandler<getDematClientLstCompletedEventArgs>(objQwery_getDematClientLstCompleted);
                }
                else
                {
                    // Exchange format builds its conditions with the Exsauda/Foexsauda aliases,
                    // while client and scrip formats use Sauda/Fosauda.
                    if (FormType == FormTypeName.ClientFormat)
                    {
                        objNotPrfLossFilterCriteria.CashString = PrepareExchangeOption("Sauda");
                        objNotPrfLossFilterCriteria.FoString = PrepareExchangeOption("Fosauda");
                        objNotPrfLossFilterCriteria.ClientListAngleSelection = 1;//Client
                    }
                    else if (FormType == FormTypeName.ExchangeFormat)
                    {
                        objNotPrfLossFilterCriteria.CashString = PrepareExchangeOption("Exsauda");
                        objNotPrfLossFilterCriteria.FoString = PrepareExchangeOption("Foexsauda");
                        objNotPrfLossFilterCriteria.ClientListAngleSelection = 2;//Stock Exchange
                    }
                    else if (FormType == FormTypeName.ScripFormat)
                    {
                        objNotPrfLossFilterCriteria.CashString = PrepareExchangeOption("Sauda");
                        objNotPrfLossFilterCriteria.FoString = PrepareExchangeOption("Fosauda");
                        objNotPrfLossFilterCriteria.ClientListAngleSelection = 3;//Scrip

                    }
                    objQwery = ServiceFactory.CreateQueryDataClient();
                    objQwery.getClientListAsync(objNotPrfLossFilterCriteria.ClientListAngleSelection, objNotPrfLossFilterCriteria.SortingBy, objNotPrfLossFilterCriteria.CashString, objNotPrfLossFilterCriteria.FoString);
                    objQwery.getClientListCompleted += new EventHandler<getClientListCompletedEventArgs>(objQwery_getClientListCompleted);
                }
            }
            else
            {
                EnableControls(true);
                MyMessageBox msgBox = MyMessageHelper.ShowMessage(lcMessage, "Invalid Data", null);
            }
        }

        /// <summary>
        /// Forgets the selected code: the dropdown is disabled and emptied, OOWNCODE and FIBSACCT
        /// become empty strings, and the grid is cleared.
        /// </summary>
        private void ClearClient()
        {
            txtAccCode.IsEnabled = false;
            txtAccCode.ItemsSource = listClients = new List<ClientEntity>();
            objNotPrfLossFilterCriteria.OOWNCODE = objNotPrfLossFilterCriteria.FIBSACCT = string.Empty;
            gridNationalProfitLossDer.ItemsSource = _listNotionalProfitLossDerEntity = new List<NotionalProfitLossDerEntity>();
        }

        /// <summary>
        /// Example: the navigator moves to record 3, so the code whose RECORDNUMBER is 3 becomes
        /// the criteria's code and its rows are fetched. With no match, or with no codes loaded,
        /// nothing changes.
        /// </summary>
        private void SetControlAccCounter(int _currRecord)
        {
            try
            {

                if (listClients != null)
                    if (listClients.Count > 0)
                    {
                        List<ClientEntity> lstclnt = listClients.Where(p => p.RECORDNUMBER.Equals(_currRecord)).ToList();
                        if (lstclnt.Count > 0)
                        {
                            this.SetClientcode(lstclnt[0]);
                            RefreshClick();
                        }
                    }
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }

        }
        private void SetClientcode(ClientEntity PerClientCode)
        {
            objNotPrfLossFilterCriteria.OOWNCODE = PerClientCode.OOWNCODE;
            objNotPrfLossFilterCriteria.FIBSACCT = PerClientCode.FIBSACCT;
        }

        private string PrepareSortingOption()
        {
            return Convert.ToString(cboSorting.Text) == String.Empty ? "OOWNCODE" : Convert.ToString(cboSorting.EditValue);
        }
        /// <summary>
        /// Turns the combo text into a condition. Segments are split on ';' and each on '-' into
        /// exchange, group and value. For client or scrip format, "SAUDA" keeps segments whose
        /// group is not FU/YF and whose value is not YE, and any other alias keeps the rest.
        /// Example: "NSE-N-123;NSE-FU-45" with "Sauda" yields " and ( ( Sauda.Exchcode = 'NSE' and
        /// Sauda.Egroup = 'N' and Sauda.Vallan = 123 ) ) ", while "Fosauda" keeps only the FU
        /// segment.
        /// </summary>
        public string PrepareExchangeOption(string _Alias)
        {
            string tmtomfinnabsett = string.Empty;
            string tcSettlement = cboExchangeBooktype.Text;

            string[] tsYtemp = tcSettlement.Split(';');
            if (tsYtemp.Length > 0)
            {
                foreach (string tcTemp in tsYtemp)
                {
                    string[] tsStemp = tcTemp.Split('-');
                    // Segments without a '-' separated group are skipped.
                    if (tsStemp.Length > 1)
                    {
                        if (FormType == FormTypeName.ClientFormat || FormType == FormTypeName.ScripFormat)
                            if (_Alias.ToUpperInvariant() == "SAUDA")
                            {
                                if ((tsStemp[1].Trim().ToUpperInvariant() != "FU" & tsStemp[1].Trim().ToUpperInvariant() != "YF") & (tsStemp[2].Trim().ToUpperInvariant() != "YE"))
                                    tmtomfinnabsett += BuildSettlementClause(_Alias, tsStemp);
                            }
                            else
                            {
                                if ((tsStemp[1].Trim().ToUpperInvariant() == "FU" || tsStemp[1].Trim().ToUpperInvariant() == "YF") || (tsStemp[2].Trim().ToUpperInvariant() == "YE"))
                                    tmtomfinnabsett += BuildSettlementClause(_Alias, tsStemp);
                            }
                        else if (FormType == FormTypeName.ExchangeFormat)
                            if (_Alias.ToUpperInvariant() == "EXSAUDA")
                            {
                                if ((tsStemp[1].Trim().ToUpperInvariant() != "FU" & tsStemp[1].Trim().ToUpperInvariant() != "YF") & (tsStemp[2].Trim().ToUpperInvariant() != "YE"))
                                    tmtomfinnabsett += BuildSettlementClause(_Alias, tsStemp);
                            }
                            else
                            {
                                if ((tsStemp[1].Trim().ToUpperInvariant() == "FU" || tsStemp[1].Trim().ToUpperInvariant() == "YF") || (tsStemp[2].Trim().ToUpperInvariant() == "YE"))
                                    tmtomfinnabsett += BuildSettlementClause(_Alias, tsStemp);
                            }
                    }
                }
                // Each clause ends in "or", so the last two characters are cut and the clauses are
                // wrapped as " and (...) "; when nothing matched, the result stays empty.
                if (tmtomfinnabsett.Length > 0)
                    tmtomfinnabsett = string.Format(" and ({0}) ", tmtomfinnabsett.Substring(0, tmtomfinnabsett.Length - 2));
            }
            return tmtomfinnabsett;
        }

        /// <summary>
        /// The value is inserted without quotes, so it must be non-empty and made only of letters
        /// or digits; otherwise the segment adds nothing. Exchange and group are upper-cased, and
        /// embedded quotes are doubled inside their quoted literals.
        /// </summary>
        private static string BuildSettlementClause(string _Alias, string[] tsStemp)
        {
            string tcVallan = tsStemp[2].Trim();
            if (tcVallan.Length == 0 || !tcVallan.All(char.IsLetterOrDigit))
                return string.Empty;
            return string.Format(" ( {0}.Exchcode = '{1}' and {2}.Egroup = '{3}' and {4}.Vallan = {5} ) or", _Alias, tsStemp[0].Trim().ToUpperInvariant().Replace("'", "''"), _Alias, tsStemp[1].Trim().ToUpperInvariant().Replace("'", "''"), _Alias, tcVallan);
        }

        /// <summary>
        /// Date-search fetch of settlements for the date box's day, routed to the handler that
        /// empties the combo on failure.
        /// </summary>
        private void CallSettlementDetails()
        {
            try
            {

                objQwery = ServiceFactory.CreateQueryDataClient();

                objQwery.getSettlementDetailsAsync(0, 9, string.Empty, string.Empty, 0, dtTransaction.DateTime, false);
                objQwery.getSettlementDetailsCompleted += new EventHandler<getSettlementDetailsCompletedEventArgs>(objQwery_getSettlementDetailsCompleted);
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sets the navigator's result buttons together. Send Mail is never enabled in scrip or
        /// exchange format. In zoom mode Browse, Info, First, Last, Excel and Print stay off
        /// whatever the argument, and Refresh also stays off in client format.
        /// </summary>
        private void EnableButtons(bool IsTrue)
        {
            navCrud.EnableButton(ActionButtonType.RefreshFunc, IsTrue);
            navCrud.EnableButton(ActionButtonType.ExcelFunc, IsTrue);
            navCrud.EnableButton(ActionButtonType.PrintFunc, IsTrue);
            if (FormType == FormTypeName.ScripFormat || FormType == FormTypeName.ExchangeFormat)
            {
                navCrud.EnableButton(ActionButtonType.SendMailFunc, false);
            }
            else
            {
                navCrud.EnableButton(ActionButtonType.SendMailFunc, IsTrue);
            }

            navCrud.EnableButton(ActionButtonType.BrowseFunc, IsTrue);
            navCrud.EnableButton(ActionButtonType.InfoFunc, IsTrue);
            navCrud.EnableButton(ActionButtonType.LastFunc, IsTrue);
            navCrud.EnableButton(ActionButtonType.FirstFunc, IsTrue);
            if (lZoomClick || lZoomOp)
            {
                navCrud.EnableButton(ActionButtonType.BrowseFunc, false);
                navCrud.EnableButton(ActionButtonType.InfoFunc, false);
                navCrud.EnableButton(ActionButtonType.LastFunc, false);
                navCrud.EnableButton(ActionButtonType.FirstFunc, false);
                navCrud.EnableButton(ActionButtonType.ExcelFunc, false);
                navCrud.EnableButton(ActionButtonType.PrintFunc, false);
                if (FormType == FormTypeName.ClientFormat)
                    navCrud.EnableButton(ActionButtonType.RefreshFunc, false);
            }
        }
        /// <summary>
        /// Recomputes the criteria's condition strings and list type from the combo text after the
        /// settlement selection changes. When no settlement is selected the combo text is cleared,
        /// which ValidateControls then reports as blank.
        /// </summary>
        private void FormatComboString()
        {

            List<SettlementMasterEntity> lstsettlement = _listSettlementEntity.Where(p => p.NSelect.Equals(true)).ToList();

            if (lstsettlement.Count > 0)
            {
                string ltmtomfinsett = string.Empty, tcSettlementSequence = string.Empty;
                int tnSettno = 0;
                Helper.ExchBookSettle(cboExchangeBooktype, out ltmtomfinsett, out tcSettlementSequence, out tnSettno);
                if (FormType == FormTypeName.ClientFormat)
                {
                    objNotPrfLossFilterCriteria.CashString = PrepareExchangeOption("Sauda");
                    objNotPrfLossFilterCriteria.FoString = PrepareExchangeOption("Fosauda");
                    objNotPrfLossFilterCriteria.ClientListAngleSelection = 1;//Client
                }
                else if (FormType == FormTypeName.ExchangeFormat)
                {
                    objNotPrfLossFilterCriteria.CashString = PrepareExchangeOption("Exsauda");
                    objNotPrfLossFilterCriteria.FoString = PrepareExchangeOption("Foexsauda");
                    objNotPrfLossFilterCriteria.ClientListAngleSelection = 2;//Stock Exchange
                }
                else if (FormType == FormTypeName.ScripFormat)
                {
                    objNotPrfLossFilterCriteria.CashString = PrepareExchangeOption("Sauda");
                    objNotPrfLossFilterCriteria.FoString = PrepareExchangeOption("Fosauda");
                    objNotPrfLossFilterCriteria.ClientListAngleSelection = 3;//Scrip
                }
            }
            else
                cboExchangeBooktype.Text = string.Empty;
        }
        /// <summary>
        /// Copies the dropdown selection into the criteria and moves the navigator to its record
        /// number; the index is assigned only when it differs, so re-selecting the current record
        /// does not move it.
        /// </summary>
        private void CheckEnteredCode()
        {
            if (!string.IsNullOrEmpty(txtAccCode.Text) && listClients != null)
            {
                if (listClients.Count > 0)
                {
                    ClientEntity PerClientCode = (ClientEntity)txtAccCode.SelectedItem;
                    this.SetClientcode(PerClientCode);

                    if (PerClientCode.RECORDNUMBER != (int)navCrud.ActiveIndex)
                        navCrud.ActiveIndex = PerClientCode.RECORDNUMBER;
                }
            }
        }
        /// <summary>
        /// Rebuilds the main grid columns from parallel '|'-separated lists (header, field map,
        /// toggle, minimum width, data format, total summary): position i of every list describes
        /// column i. Any edit must keep all six lists the same length and order.
        /// </summary>
        private void GridColumnGenerator()
        {
            try
            {
                gridNationalProfitLossDer.Columns.Clear();
                string tcHeader = string.Empty;
                string tcMap = string.Empty;
                string tcToggle = string.Empty;
                string tcMinWidth = string.Empty;
                string tcDataFormat = string.Empty;
                string tcTotalSummary = string.Empty;

                SearchBox objSerachSource = null;

                // Holdings layout: 25 columns, ISIN code included.
                if (tcOptionType == "brClientWise218" || tcOptionType == "brScripWiseD273")
                {
                    tcHeader = "Ben. Dp Code|Ben. Dp Id|Margin A/c|ISIN Code|Scrip Code|Scrip Name|Client Code|Client Name|Illiquid|Approved|Market Rate|Val Factor|Ex Hair Cut|Ben. Quantity|Ben. Market Value|Ben. Factor Value|Ex Ben. Factor Value|Pledge Quantity|Pledge Market Value|Pledge Factor Value|Ex Pledge Factor Value|Net Quantity|Net Market Value|Net Factor Value|Ex Net Factor Value";

                    tcMap = "CBENDPCODE|CBENDPID|CMARGINACCOUNT|CISINCODE|CSCRIPCODE|CSCRIPNAME|CCLIENTCODE|CCLIENTNAME|NILLIQUID|NAPPROVED|NMARKETRATE|NVALFACTOR|NEXHAIRCUT|NBENQUANTITY|NBENMARKETVALUE|NBENFACTORVALUE|NEXBENFACTORVALUE|NPLEDGEQUANTITY|NPLEDGEMARKETVALUE|NPLEDGEFACTORVALUE|NEXPLEDFACTORVALUE|NNETQUANTITY|NNETMARKETVALUE|NNETFACTORVALUE|NEXNETFACTORVALUE";

                    // The two N entries fall on the scrip code and name in scrip format, and on
                    // the client code and name otherwise.
                    if (FormType == FormTypeName.ScripFormat)
                    {
                        tcToggle = "Y|Y|Y|Y|N|N|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y";
                    }
                    else
                    {
                        tcToggle = "Y|Y|Y|Y|Y|Y|N|N|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y";
                    }

                    tcMinWidth = "100|100|60|120|80|165|100|220|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100";

                    tcDataFormat = "C|C|C|C|C|C|C|C|C|C|N2|N4|N2|N3|N2|N2|N2|N3|N2|N2|N2|N3|N2|N2|N2";

                    tcTotalSummary = "N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N";

                    // The SearchBox only generates the columns into the given grid and is disposed
                    // at the end of the using block.
                    using (SearchBox objSearchSource = new SearchBox())
                    {
                        objSearchSource.Generate(tcHeader, tcMap, tcToggle, tcMinWidth, tcDataFormat, tcTotalSummary, gridNationalProfitLossDer, "");
                    }
                }
                else
                {
                    // Notional layout: 47 columns from terminal code to profit/loss.
                    tcHeader = "Terminal Code|Branch Code|Family|Sub Code|Sub Family|";
                    tcHeader += "Dealer Code|Team Leader|Introducer Code|Relationship Code|";
                    tcHeader += "Transaction Date|Exchange|BookType|Settlement|Scrip Code|Scrip Name|Client Code|Client Name|*|/ Price|";
                    tcHeader += "OT|Instruction Type|Base Unit|Unit Of Measurement|Unit Of Trading|";
                    tcHeader += "TradeablLot|Price Numerator|Price Denominator|General Numerator|General DeNominator|Expiry Date|Product Code|Operation|";
                    tcHeader += "B/f Quantity|B/f Value|B/f Average|";
                    tcHeader += "Purchase Qty|Purchase Value|Purchase Average|Sales Qty|Sales Value|Sales Average|";
                    tcHeader += "Net Qty|Net Value|Net Average|Market Rate|Market Value|Profit/Loss";

                    tcMap = "TermCode|BrCode|Family|SubCode|SubFamily|";
                    tcMap += "DealerCode|TeamLeader|IntroCode|RelationCode|";
                    tcMap += "TransactionDate|ExchangeName|BookType|Settlement|ScripCode|ScripName|ClientCode|ClientName|Multiplier|StrikePrice|";
                    tcMap += "Optiontype|InstructionType|BaseUnit|UnitOfMeasurement|UnitOfTrading|";
                    tcMap += "TradeablLot|PriceNumerator|PriceDenominator|GeneralNumerator|GeneralDeNominator|ExpiryDate|ProductCode|Operation|";
                    tcMap += "NBFQTY|NBFVALUE|NBFAVERAGE|";
                    tcMap += "PurchaseQty|PurchaseValue|PurchaseAverage|SalesQty|SalesValue|SalesAverage|";
                    tcMap += "NetQty|NetValue|NetAverage|MarketRate|MarketValue|ProfitLoss";

                    tcToggle = "N|N|N|N|N|";
                    tcToggle += "N|N|N|N|";
                    // As in the holdings layout, scrip format puts N on the scrip code and name
                    // and the other formats put N on the client code and name.
                    if (FormType == FormTypeName.ScripFormat)
                        tcToggle += "N|Y|Y|Y|N|N|Y|Y|Y|Y|";
                    else
                        tcToggle += "N|Y|Y|Y|Y|Y|N|N|Y|Y|";
                    tcToggle += "Y|N|N|N|N|";
                    tcToggle += "N|N|N|N|N|Y|N|N|";
                    tcToggle += "Y|Y|Y|";
                    tcToggle += "Y|Y|Y|Y|Y|Y|";
                    tcToggle += "Y|Y|Y|Y|Y|Y";

                    tcMinWidth = "80|80|80|80|80|";
                    tcMinWidth += "80|80|80|80|";
                    tcMinWidth += "80|80|80|87|90|150|80|150|40|70|";
                    tcMinWidth += "30|80|80|80|80|";
                    tcMinWidth += "80|80|80|80|80|80|80|80|";
                    tcMinWidth += "90|90|90|";
                    tcMinWidth += "100|100|100|100|100|100|";
                    tcMinWidth += "100|100|100|80|100|100";

                    tcDataFormat = "C|C|C|C|C|";
                    tcDataFormat += "C|C|C|C|";
                    tcDataFormat += "D|C|C|C|C|C|C|C|N|N4|";
                    tcDataFormat += "C|C|N|N|N|";
                    tcDataFormat += "C|N|N|N|N|DT|C|N|";
                    tcDataFormat += "N2|N2|N2|";
                    tcDataFormat += "N3|N2|N4|N3|N2|N4|";
                    tcDataFormat += "N3|N2|N4|N4|N2|N2";

                    // Y appears only from the B/f columns onward and skips the purchase, sales and
                    // net averages and the market rate.
                    tcTotalSummary = "N|N|N|N|N|";
                    tcTotalSummary += "N|N|N|N|";
                    tcTotalSummary += "N|N|N|N|N|N|N|N|N|N|N|";
                    tcTotalSummary += "N|N|N|N|N|";
                    tcTotalSummary += "N|N|N|N|N|N|N|";
                    tcTotalSummary += "Y|Y|Y|";
                    tcTotalSummary += "Y|Y|N|Y|Y|N|";
                    tcTotalSummary += "Y|Y|N|N|Y|Y";

                    // After generation, the option-type and strike-price columns get display
                    // templates from the resources, and expiry dates equal to DateTime.MinValue
                    // show as empty text. These lookups by field name depend on the map entries
                    // above.
                    using (SearchBox objSearchSource = new SearchBox())
                    {
                        objSearchSource.Generate(tcHeader, tcMap, tcToggle, tcMinWidth, tcDataFormat, tcTotalSummary, gridNationalProfitLossDer, "");
                    }

                    ((GridColumn)gridNationalProfitLossDer.Columns["Optiontype"]).DisplayTemplate = this.Resources["OpnTypColumnTemplate2"] as ControlTemplate;
                    ((GridColumn)gridNationalProfitLossDer.Columns["StrikePrice"]).DisplayTemplate = this.Resources["OpnTypColumnTemplate3"] as ControlTemplate;
                    ((GridColumn)gridNationalProfitLossDer.Columns["ExpiryDate"]).EditSettings.NullValue = DateTime.MinValue;
                    ((GridColumn)gridNationalProfitLossDer.Columns["ExpiryDate"]).EditSettings.NullText = string.Empty;

                }
            }
            catch (Exception ex)
            {
                // A failure while building columns, such as a field name missing from the
                // generated set, is shown to the user instead of being logged.
                MyMessageHelper.ShowMessage(ex.Message, null);
            }

        }
        /// <summary>
        /// Builds a new browse popup and its grid columns with the same six parallel-list scheme as
        /// the main grid. The holdings option gets 24 columns without ISIN code, and the notional
        /// options get a wider layout that adds SMS, symbol and hierarchy fields.
        /// </summary>
        private void CreateBrowseWindow()
        {
            string BrowseHeader = string.Empty;
            string BrowseMap = string.Empty;
            string BrowseToggle = string.Empty;
            string BrowseMinWidth = string.Empty;
            string BrowseDataFormat = string.Empty;
            string BrowseTotalSummary = string.Empty;

            frmNewBrowse = new BrowsePopup();
            if (tcOptionType == "brClientWise218" || tcOptionType == "brScripWiseD273")
            {
                BrowseHeader += "Ben. Dp Code|Ben. Dp Id|Margin Account|Scrip Code|Scrip Name|Client Code|Client Name|Illiquid|Approved|Market Rate|Val Factor|Ex Hair Cut|Ben. Quantity|Ben. Market Value|Ben. Factor Value|Ex Ben. Factor Value|Pledge Quantity|Pledge Market Value|Pledge Factor Value|Ex Pledge Factor Value|Net Quantity|Net Market Value|Net Factor Value|Ex Net Factor Value";
                BrowseMap += "CBENDPCODE|CBENDPID|CMARGINACCOUNT|CSCRIPCODE|CSCRIPNAME|CCLIENTCODE|CCLIENTNAME|NILLIQUID|NAPPROVED|NMARKETRATE|NVALFACTOR|NEXHAIRCUT|NBENQUANTITY|NBENMARKETVALUE|NBENFACTORVALUE|NEXBENFACTORVALUE|NPLEDGEQUANTITY|NPLEDGEMARKETVALUE|NPLEDGEFACTORVALUE|NEXPLEDFACTORVALUE|NNETQUANTITY|NNETMARKETVALUE|NNETFACTORVALUE|NEXNETFACTORVALUE";
                BrowseToggle += "Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y";
                BrowseMinWidth += "100|100|100|100|175|100|220|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100";
                BrowseDataFormat += "C|C|C|C|C|C|C|C|C|N2|N4|N2|N3|N2|N2|N2|N3|N2|N2|N2|N3|N2|N2|N2";
                BrowseTotalSummary += "N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N";
                using (SearchBox objSearchSource1 = new SearchBox())
                {
                    objSearchSource1.Generate(BrowseHeader, BrowseMap, BrowseToggle, BrowseMinWidth, BrowseDataFormat, BrowseTotalSummary, frmNewBrowse.GridControl, "");
                }
            }
            else
            {
                // Columns are generated only while the popup grid has none.
                if (frmNewBrowse.GridControl.Columns.Count == 0)
                {
                    // The exchange and client layouts differ only in the labels of the first two
                    // columns; both read ClientCode and ClientName.
                    if (FormType == FormTypeName.ExchangeFormat)
                    {
                        BrowseHeader += "Stock Exchange Code|Stock Exchange Name|Scrip code|Scrip Name|Terminal Code|Branch Code|Family|Sub Code|Sub Family|";
                        BrowseHeader += "Dealer Code|Team Leader|Introducer Code|Relationship Code|";
                        BrowseHeader += "Product Code|Transaction Date|Exchange|BookType|Settlement|*|/ Price|";
                        BrowseHeader += "OT|Instruction Type|Base Unit|Unit Of Measurement|Unit Of Trading|";
                        BrowseHeader += "Tradeable Lot|Price Numerator|Price Denominator|General Numerator|General DeNominator|Expiry Date|Operation|";
                        BrowseHeader += "Purchase Qty|Purchase Value|Purchase Average|Sales Qty|Sales Value|Sales Average|";
                        BrowseHeader += "Net Qty|Net Value|Net Average|Market Rate|Market Value|Profit/Loss|Booktype Code|Send Sms|Indicator|Value|SmsMessage|Bse Stk Code|Nse Symbol|";

                        BrowseHeader += "Branch Name|RO Code|RO Name|ZO Code|ZO Name|Family Name|Sub Family Name|Dealer Name|Teamleader Name|Introducer Name|Relationship Name|";
                        BrowseHeader += "National Head Code|National Head Name|Regional Head Code|Regional Head Name|Regional Manager Code|Regional Manager Name|Area Manager Code|";
                        BrowseHeader += "Area Manager Name|Branch Manager Code|Branch Manager Name|Cluster Head Code|Cluster Head Name|Team Manager Code|Team Manager Name";
                    }
                    else
                    {
                        BrowseHeader += "Client Code|Client Name|Scrip code|Scrip Name|Terminal Code|Branch Code|Family|Sub Code|Sub Family|";
                        BrowseHeader += "Dealer Code|Team Leader|Introducer Code|Relationship Code|";
                        BrowseHeader += "Product Code|Transaction Date|Exchange|BookType|Settlement|*|/ Price|";
                        BrowseHeader += "OT|Instruction Type|Base Unit|Unit Of Measurement|Unit Of Trading|";
                        BrowseHeader += "Tradeable Lot|Price Numerator|Price Denominator|General Numerator|General DeNominator|Expiry Date|Operation|";
                        BrowseHeader += "Purchase Qty|Purchase Value|Purchase Average|Sales Qty|Sales Value|Sales Average|";
                        BrowseHeader += "Net Qty|Net Value|Net Average|Market Rate|Market Value|Profit/Loss|Booktype Code|Send Sms|Indicator|Value|Sms Message|Bse Stk Code|Nse Symbol|";

                        BrowseHeader += "Branch Name|RO Code|RO Name|ZO Code|ZO Name|Family Name|Sub Family Name|Dealer Name|Teamleader Name|Introducer Name|Relationship Name|";
                        BrowseHeader += "National Head Code|National Head Name|Regional Head Code|Regional Head Name|Regional Manager Code|Regional Manager Name|Area Manager Code|";
                        BrowseHeader += "Area Manager Name|Branch Manager Code|Branch Manager Name|Cluster Head Code|Cluster Head Name|Team Manager Code|Team Manager Name";
                    }

                    BrowseMap += "ClientCode|ClientName|ScripCode|ScripName|TermCode|BrCode|Family|SubCode|SubFamily|";
                    BrowseMap += "DealerCode|TeamLeader|IntroCode|RelationCode|";
                    BrowseMap += "ProductCode|TransactionDate|ExchangeName|BookType|Settlement|Multiplier|StrikePrice|";
                    BrowseMap += "Optiontype|InstructionType|BaseUnit|UnitOfMeasurement|UnitOfTrading|";
                    BrowseMap += "TradeablLot|PriceNumerator|PriceDenominator|GeneralNumerator|GeneralDeNominator|ExpiryDate|Operation|";
                    BrowseMap += "PurchaseQty|PurchaseValue|PurchaseAverage|SalesQty|SalesValue|SalesAverage|";
                    BrowseMap += "NetQty|NetValue|NetAverage|MarketRate|MarketValue|ProfitLoss|BookTypeCode|cSendSms|cIndicator|nValue|cSmsMessage|cBseStkCode|cNseSymbol|";

                    BrowseMap += "cbranchname|crocode|croname|czocode|czoname|cfamilyname|csubfamilyname|cdealername|cteamleadername|cintroducername|crelationshipname|";
                    BrowseMap += "cnationalheadcode|cnationalheadname|cregionalheadcode|cregionalheadname|cregionalmanagercode|cregionalmanagername|careamanagercode|";
                    BrowseMap += "careamanagername|cbranchmanagercode|cbranchmanagername|cclusterheadcode|cclusterheadname|cteammangercode|cteammanagername";

                    BrowseDataFormat += "C|C|C|C|C|C|C|C|C|";
                    BrowseDataFormat += "C|C|C|C|";
                    BrowseDataFormat += "N|D|C|C|C|N|N4|";
                    BrowseDataFormat += "C|C|N|N|N|";
                    BrowseDataFormat += "C|N|N|N|N|D|C|";
                    BrowseDataFormat += "N3|N2|N4|N3|N2|N4|";
                    BrowseDataFormat += "N3|N2|N4|N2|N2|N2|C|C|C|N2|C|C|C|";
                    BrowseDataFormat += "C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C";

                    // Scrip format hides the two client columns and shows the scrip columns, while
                    // client and exchange formats show all four.
                    if (FormType == FormTypeName.ClientFormat || FormType == FormTypeName.ExchangeFormat)
                    {
                        BrowseToggle += "Y|Y|Y|Y|N|N|N|N|N|";
                        BrowseToggle += "N|N|N|N|";
                        BrowseToggle += "Y|N|Y|Y|Y|Y|Y|";
                        BrowseToggle += "Y|N|N|N|N|";
                        BrowseToggle += "N|N|N|N|N|Y|N|";
                        BrowseToggle += "Y|Y|Y|Y|Y|Y|";
                        BrowseToggle += "Y|Y|Y|Y|Y|Y|";
                        BrowseToggle += "N|N|N|N|N|N|N|";
                        BrowseToggle += "N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N";
                    }
                    else if (FormType == FormTypeName.ScripFormat)
                    {
                        BrowseToggle += "N|N|Y|Y|N|N|N|N|N|";
                        BrowseToggle += "N|N|N|N|";
                        BrowseToggle += "Y|N|Y|Y|Y|Y|Y|";
                        BrowseToggle += "Y|N|N|N|N|";
                        BrowseToggle += "N|N|N|N|N|Y|N|";
                        BrowseToggle += "Y|Y|Y|Y|Y|Y|";
                        BrowseToggle += "Y|Y|Y|Y|Y|Y|";
                        BrowseToggle += "N|N|N|N|N|N|N|";
                        BrowseToggle += "N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N";
                    }

                    BrowseTotalSummary += "N|N|N|N|N|N|N|N|N|";
                    BrowseTotalSummary += "N|N|N|N|";
                    BrowseTotalSummary += "N|N|N|N|N|N|N|";
                    BrowseTotalSummary += "N|N|N|N|N|";
                    BrowseTotalSummary += "N|N|N|N|N|N|N|";
                    BrowseTotalSummary += "Y|Y|N|Y|Y|N|";
                    BrowseTotalSummary += "Y|Y|N|N|Y|Y|";
                    BrowseTotalSummary += "N|N|N|N|N|N|N|";
                    BrowseTotalSummary += "N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N";

                    BrowseMinWidth += "80|200|80|150|80|80|80|80|80|";
                    BrowseMinWidth += "80|80|80|80|";
                    BrowseMinWidth += "80|80|80|80|87|40|70|";
                    BrowseMinWidth += "25|80|80|80|80|";
                    BrowseMinWidth += "80|80|80|80|80|80|80|";
                    BrowseMinWidth += "100|100|100|100|100|100|";
                    BrowseMinWidth += "100|100|100|80|100|100|";
                    BrowseMinWidth += "80|80|80|80|80|80|80|";
                    BrowseMinWidth += "100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100";

                    SearchBox objSearchSource = new SearchBox();
                    objSearchSource.Generate(BrowseHeader, BrowseMap, BrowseToggle, BrowseMinWidth, BrowseDataFormat, BrowseTotalSummary, frmNewBrowse.GridControl, "");
                    objSearchSource = null;
                }
            }
        }

        /// <summary>
        /// Opens the browse popup in a new tab and requests every code's rows into it.
        /// IsBrowseClick is set before the request so the completion handler routes the rows to the
        /// popup. The report code set on the popup's view depends on the form type and, for client
        /// format, on the holdings option.
        /// </summary>
        private void BrowseClick()
        {
            this.mSearchBox = new SearchBox();
            this.CreateBrowseWindow();

            this.frmNewBrowse.GridRowDoubleClicked += new BrowsePopup.RowDoubleClickEventHandler(frmNewBrowse_GridRowDoubleClicked);
            this.IsBrowseClick = true;

            if (this.FormType == FormTypeName.ClientFormat)
            {
                if (tcOptionType == "brClientWise218")
                {
                    this.frmNewBrowse.dgvBrowse.ReportCode = "481"; //Shares I/O (Demat)
                }
                else
                    this.frmNewBrowse.dgvBrowse.ReportCode = "460";
            }
            if (this.FormType == FormTypeName.ScripFormat)
            {
                this.frmNewBrowse.dgvBrowse.ReportCode = "461";
            }
            if (this.FormType == FormTypeName.ExchangeFormat)
            {
                this.frmNewBrowse.dgvBrowse.ReportCode = "462";
            }
            // The tab title is whatever GetTitle last stored in _Title.
            this.AddTabItem(frmNewBrowse, _Title);

            if (tcOptionType == "brClientWise218" || tcOptionType == "brScripWiseD273")
            {
                this.CallShareIODemat(true);
            }    
            else
            {
                // For the notional options, the option-type and strike-price templates are applied
                // to the popup's columns after the request has started.
                this.CallNotaionalDetailsForClient(true);

                ((GridColumn)frmNewBrowse.GridControl.Columns["Optiontype"]).DisplayTemplate = this.Resources["OpnTypColumnTemplate2"] as ControlTemplate;
                ((GridColumn)frmNewBrowse.GridControl.Columns["StrikePrice"]).DisplayTemplate = this.Resources["OpnTypColumnTemplate3"] as ControlTemplate;
            }

            ShowTimer = true;
        }
        /// <summary>
        /// Opens the modal print-options dialog, handing it this screen and the zoom state. The
        /// criteria's FileName is set to "CLTRANSACTION" first and stays that way for later exports
        /// that use the same criteria.
        /// </summary>
        private void CreatePrintWindow()
        {
            dxNetPrint = new MyDxWindow();
            bool Iszoom = false;
            if (lZoomClick || lZoomOp)
            { Iszoom = true; }

            objNotPrfLossFilterCriteria.FileName = "CLTRANSACTION";
            usrPrintOption = new NotionalProfitLossClientFile(this, Iszoom);

            dxNetPrint.Top = 0;
            dxNetPrint.Left = 0;
            dxNetPrint.HorizontalAlignment = HorizontalAlignment.Left;
            dxNetPrint.VerticalAlignment = VerticalAlignment.Center;
            dxNetPrint.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            dxNetPrint.ResizeMode = ResizeMode.NoResize;
            dxNetPrint.SizeToContent = SizeToContent.WidthAndHeight;
            dxNetPrint.Title = "Notional Profit / Loss";

            dxNetPrint.Content = usrPrintOption;
            dxNetPrint._CurrMyButton = usrPrintOption.ButtonInfOk;
            dxNetPrint.ShowDialog();
            dxNetPrint.Closed += (Sender, Res) =>
            {
                dxNetPrint = null;
            };

        }
        /// <summary>
        /// Prints at once when codes are loaded. With no codes, or a null list, ordinary screens
        /// must first pass ValidateControls, while zoom screens skip validation.
        /// </summary>
        private void PrintClick()
        {
            string lcMessage = string.Empty;
            if (listClients != null)
            {
                if (listClients.Count > 0)
                {
                    this.CreatePrintWindow();
                }
                else
                {
                    if (!lZoomClick && !lZoomOp)
                        lcMessage = this.ValidateControls();

                    if (lcMessage == string.Empty)
                        this.CreatePrintWindow();
                    else
                        MyMessageHelper.ShowMessage(lcMessage, "Invalid Data", null);
                }
            }
            else
            {
                if (!lZoomClick && !lZoomOp)
                    lcMessage = this.ValidateControls();

                if (lcMessage == string.Empty)
                    this.CreatePrintWindow();
                else
                    MyMessageHelper.ShowMessage(lcMessage, "Invalid Data", null);
            }
        }
        /// <summary>
        /// Enables or disables the date, settlement, output, sorting and code inputs together;
        /// queries disable them at the start and completion handlers re-enable them.
        /// </summary>
        private void EnableControls(bool IsTrue)
        {
            dtTransaction.IsEnabled = cboExchangeBooktype.IsEnabled = cboOutputCriteria.IsEnabled = IsTrue;
            txtAccCode.IsEnabled = txtAccName.IsEnabled = IsTrue;
            cboSorting.IsEnabled = IsTrue;
        }
        
        /// <summary>
        /// Chooses the tab title from the form type. The holdings option also renames the first tab
        /// to "Beneficiary Holding Report". BrowseClick reuses the stored title.
        /// </summary>
        public string GetTitle()
        {
            if (FormType == FormTypeName.ClientFormat)
            {
                if (tcOptionType == "brClientWise218")
                {
                    _Title = "Shares I/O (Demat)";
                    ((DXTabItem)TabControl.Items[0]).Header = "Beneficiary Holding Report";
                }
                else
                    _Title = "Notional Profit/Loss (Client Wise)";

            }
            else if (FormType == FormTypeName.ScripFormat)
                _Title = "Notional Profit/Loss (Scrip Wise)";
            else if (FormType == FormTypeName.ExchangeFormat)
                _Title = "Notional Profit/Loss (Stock Exchange Wise)";
            else
                _Title = "Notional Profit/Loss";

            return _Title;
        }

        #endregion Functions

        #region IBaseControl Members
        /// <summary>
        /// The holdings options and "brClientWise211" focus the start-date box first; every other
        /// option focuses the grid.
        /// </summary>
        public System.Windows.Controls.Control DefaultFocusableControl
        {
            get
            {
                if (tcOptionType == "brClientWise218" || tcOptionType == "brScripWiseD273" || tcOptionType == "brClientWise211")
                    return dtxtStartDate;
                else
                    return gridNationalProfitLossDer;
            }
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Drops list and criteria references, detaches the named completion handlers, aborts the
        /// service clients, and clears and nulls the controls, layout groups and resources. It is
        /// meant to run once: after it, most fields and controls of this screen are null.
        /// </summary>
        public void Dispose()
        {
            _listSettlementEntity = null;
            _listFinancialSorting = null;
            listClients = null;
            _listNotionalProfitLossDerEntity = null;
            objNotPrfLossFilterCriteria = null;
            _listShareDematIO = null;
            lstShortcutInfo.Clear();
            lstShortcutInfo = null;

            // Handlers are detached before Abort so no handler of this screen runs against the
            // fields cleared here.
            if (objReport != null)
            {
                objReport.ExportNotionalProfitLossRptCompleted -= new EventHandler<ExportNotionalProfitLossRptCompletedEventArgs>(objReport_ExportNotionalProfitLossRptCompleted);
                objReport.ExportShareIOReportNameCompleted -= new EventHandler<ExportShareIOReportNameCompletedEventArgs>(objReport_ExportShareIOReportNameCompleted);
                objReport.Abort();
                objReport = null;
            }
            if (objQwery != null)
            {
                objQwery.getSettlementDetailsCompleted -= new EventHandler<getSettlementDetailsCompletedEventArgs>(objQwery_getSettlementDetailsCompleted1);
                objQwery.getDematpluspledgeholdingCompleted -= new EventHandler<getDematpluspledgeholdingCompletedEventArgs>(objQwery_getDematpluspledgeholdingCompleted);
                objQwery.getNotionalProfitLossCompleted -= new EventHandler<getNotionalProfitLossCompletedEventArgs>(objQwery_getNotionalProfitLossCompleted);
                objQwery.GetNotionalAllClientDtlsCompleted -= new EventHandler<GetNotionalAllClientDtlsCompletedEventArgs>(objQwery_GetNotionalAllClientDtlsCompleted);
                objQwery.getDematClientLstCompleted -= new EventHandler<getDematClientLstCompletedEventArgs>(objQwery_getDematClientLstCompleted);
                objQwery.getClientListCompleted -= new EventHandler<getClientListCompletedEventArgs>(objQwery_getClientListCompleted);
                objQwery.Abort();
                objQwery = null;
            }
            if (dxNetPrint != null)
            {
                dxNetPrint.Content = null;
                dxNetPrint = null;
            }
            if (usrPrintOption != null)
            {
                usrPrintOption.Dispose();
                usrPrintOption.Content = null;
                usrPrintOption = null;
            }
            if (_MainReportProxy != null)
            {
                _MainReportProxy.Abort();
                _MainReportProxy = null;
            }
            if (_Proxyauthentctn != null)
            {
                _Proxyauthentctn.Abort();
                _Proxyauthentctn = null;
            }
            // Detaches the UI event handlers before the controls they belong to are nulled.
            txtAccCode.SelectedIndexChanged -= new System.Windows.RoutedEventHandler(this.txtAccCode_SelectedIndexChanged);
            txtAccCode.PopupContentTemplate = null;
            txtAccCode.ItemsSource = null;
            ctxtAccCode.LostFocus -= new System.Windows.RoutedEventHandler(this.ctxtAccCode_LostFocus);
            dgvNationalProfitLossDer.RowDoubleClick -= new RowDoubleClickEventHandler(dgvNationalProfitLossDer_RowDoubleClick);
            gridNationalProfitLossDer.KeyUp -= new KeyEventHandler(gridNationalProfitLossDer_KeyUp);


            navCrud = null;

            mSearchBox = null;
            cboExchangeBooktype.PopupClosed -= new ClosePopupEventHandler(cboExchangeBooktype_PopupClosed);
            cboExchangeBooktype.Template = null;
            cboOutputCriteria.SelectedIndexChanged -= new System.Windows.RoutedEventHandler(this.cboOutputCriteria_SelectedIndexChanged);
            cboSorting.KeyDown -= new KeyEventHandler(cboSorting1_KeyDown);
            cboExchangeBooktype.ItemsSource = cboOutputCriteria.ItemsSource = gridNationalProfitLossDer.ItemsSource = null;
            txtAccCode = null;
            txtAccName.DataContext = cboSorting.DataContext = cboOutputCriteria.DataContext = ctxtAccCode.DataContext = dtTransaction.DataContext = dtxtEndDate.DataContext = dtxtMarketRate.DataContext = dtxtStartDate.DataContext = chkpickup.DataContext = null;
            txtAccName = ctxtAccCode = null;
            dtTransaction = dtxtEndDate = dtxtMarketRate = dtxtStartDate = null;

            chkpickup = null;
            dgvNationalProfitLossDer = null;
            layoutGroup1.Children.Clear();
            layoutGroup2.Children.Clear();
            layoutGroup22.Children.Clear();
            layoutGroup3.Children.Clear();
            lytDematDtls.Children.Clear();
            lytExchangeDetails.Children.Clear();
            lytg1.Children.Clear();
            layoutGroup1 = layoutGroup2 = layoutGroup22 = layoutGroup3 = lytDematDtls = lytExchangeDetails = lytg1 = null;

            layoutItem1 = layoutItem2 = null;
            lytStartDate = lytEndDate = lytpickup = lblMktDate = null;
            lcSortingBy = lcOperatorCriteria = lcAcccode = null;

            // The popup's grid columns and rows are cleared before the popup reference is dropped.
            if (frmNewBrowse != null)
            {
                frmNewBrowse.GridRowDoubleClicked -= new BrowsePopup.RowDoubleClickEventHandler(frmNewBrowse_GridRowDoubleClicked);
                if (frmNewBrowse.GridControl != null)
                {
                    frmNewBrowse.GridControl.Columns.Clear();
                    frmNewBrowse.GridControl.ItemsSource = null;
                    frmNewBrowse.GridControl = null;
                }
                frmNewBrowse = null;
            }

            tcPANNumber = tcBranchCode = _Title = _ClientFilter = _ScripFilter = lcClientCode = lcClientName = lcFileName = tcOptionType = null;
            gridNationalProfitLossDer.Columns.Clear();
            gridNationalProfitLossDer = null;
            cboExchangeBooktype = null;
            cboOutputCriteria = cboSorting = null;
            LayoutRoot1.Children.Clear();
            LayoutRoot1 = null;
            _CurrActionControl = null;
            _MyButtonControl = null;
            // The named resources are nulled before the dictionary is cleared and released.
            Resources["BooleanToIntConverter"] = Resources["StringToColorConverNotional"] = Resources["OpnTypColumnTemplate1"] = Resources["OpnTypColumnTemplate2"] = null;
            Resources.Clear();
            Resources = null;
            LayoutRoot.DataContext = DataContext = null;
            LayoutRoot = null;
            Content = null;
        }

        #endregion IDisposable Members

        /// <summary>
        /// This screen supplies no backstage, CRUD control or Excel parameters: these members
        /// return null, and IntializeCRUD does nothing.
        /// </summary>
        public MyBackStage GetBackStageControl()
        {
            return null;
        }

        public Operations GetCRUDControl()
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
    }
}
