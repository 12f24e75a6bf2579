/*
 * Shows the delivery and stock position of one client or one scrip, and switches labels, grid
 * columns, filters and export paths on the FormTypeName it is given. Construction loads the firm
 * and product lists through one query-service call. The OK button then fetches the client or scrip
 * list, and choosing an entry or paging through navCrud fills objUltimateStatusDeliveryCriteria
 * and calls CallNetFinalDelivery, whose completion handler binds the rows to the main grid or to a
 * browse tab. Print, email and Excel export all read and change that same criteria object. Every
 * service call that has a Completed handler attaches it after starting the call and detaches it
 * inside the handler, and flags such as isOkClick, isPrintClick, IsBrowseClick and isZoomWind
 * decide which branch a shared handler takes.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using Model;
using QueryDataProxy = FenraTo.QueryDataProxy;
using ReportDataProxy = FenraTo.ReportDataProxy;
using AuthProxy = FenraTo.AuthenticationProxy;
using MainReportProxy = FenraTo.MainReportProxy;
using AppControls;
using DevExpress.Xpf.Printing;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.LookUp;
using FenraTo.Common;
using DevExpress.Xpf.Editors;
using System.Windows.Input;
using FenraTo.QweryData.ClientwiseDetails.NotionalProfitLoss;

namespace FenraTo.QweryData.ClientwiseDetails.GlobalReports
{
    public partial class UltimateDeliveryStatus : BaseControl, IBaseControl
    {
        /// <summary>
        /// Chooses between the scrip-wise and client-wise layout, filters and titles. Only the
        /// FormTypeName constructor assigns it, so in the zoom constructor it keeps the enum's
        /// default value.
        /// </summary>
        FormTypeName FormType { get; set; }

        #region Variables
        /// <summary>
        /// Filled from the first list container in
        /// _QueryDataProxy_getGeneralUltimateStatusDetailsCompleted and used as the firm combo
        /// source.
        /// </summary>
        List<AllCompanies> listFirmDetails = null;
        /// <summary>
        /// Filled from the second list container; its first entry becomes the default product and
        /// the default ProductCode.
        /// </summary>
        List<ProductMaster> listProduct = null;
        /// <summary>
        /// Holds the client or scrip entries from the last list request. leAccCode binds to it,
        /// paging looks up RECORDNUMBER in it, and the email paths read mail addresses from it.
        /// PrintClick and the zoom email path treat null as "no list loaded", while ClearClient
        /// leaves an empty list instead.
        /// </summary>
        protected internal List<ClientEntity> listClients = null;
        /// <summary>
        /// Holds the rows from the last getNetFinalDelivery call. The Excel export copies this list
        /// and binds the copy back to the main grid when it finishes.
        /// </summary>
        protected internal List<UltimateStatusDeliveryEntity> listNetFinalDel = null;
        /// <summary>
        /// Bound as LayoutRoot's DataContext and passed whole to the export services. Every click
        /// handler writes filter fields into this one object, so values set by one action
        /// (EntireAccounts, AngleSelection, ClientFilter) stay in it for the next request.
        /// </summary>
        protected internal UltimateStatusDeliveryCriteria objUltimateStatusDeliveryCriteria = null;
        NotionalProfitLossClientFile objNotionalProfitLossClientFile = null;
        BrowsePopup frmNewBrowse = null;
        /// <summary>
        /// Set by BrowseClick before it calls CallNetFinalDelivery. It makes that call drop the
        /// per-account filters and send its result to the browse popup, and the completion handler
        /// clears it again.
        /// </summary>
        bool IsBrowseClick = false;

        /// <summary>
        /// One query client per request. Each call replaces this field, and the completion handlers
        /// detach themselves through the field, so it must still refer to the client whose call has
        /// just finished.
        /// </summary>
        QueryDataProxy.QueryDataServiceClient _QueryDataProxy = null;
        /// <summary>
        /// Used only for the single-account export behind the email action.
        /// </summary>
        ReportDataProxy.ReportDataServiceClient _ReportProxy = null;
        /// <summary>
        /// Used only in the zoom email path, to look up mail addresses when no client list is
        /// loaded.
        /// </summary>
        MainReportProxy.MainReportServiceClient _MainReportProxy = null;
        /// <summary>
        /// Created on every Excel click to send the option-history entry; no result is awaited.
        /// </summary>
        AuthProxy.AuthenticationServiceClient _Proxyauthentctn = null;

        /// <summary>
        /// The print dialog window. It is public, and dxBillPrint_Closed and Dispose set it back to
        /// null.
        /// </summary>
        public MyDxWindow dxBillPrint = null;

        /// <summary>
        /// The email dialog, rebuilt on every send. Dispose only clears its content.
        /// </summary>
        MyDxWindow _EmailWindow = null;
        /// <summary>
        /// isZoomWind is true only when built through the bool constructor. isPrintClick makes the
        /// next client-list result open the print window. isOkClick makes a client-list result fill
        /// the lookup instead of loading a single typed code.
        /// </summary>
        bool isZoomWind = false, isPrintClick = false, isOkClick = false;
        /// <summary>
        /// The account code read when the export finishes. It is kept here so the zoom path can
        /// still match it after the extra client-list request returns.
        /// </summary>
        string lcAccountcode = string.Empty;

        /// <summary>
        /// FormType is assigned before InitializeComponent because AddDefaultDetails and
        /// GridColumnGenerator both branch on it. AddDefaultDetails must run before FillCombo,
        /// because the products completion handler writes ProductCode into the criteria object that
        /// AddDefaultDetails creates.
        /// </summary>
        public UltimateDeliveryStatus(FormTypeName _FormType)
        {
            this.FormType = _FormType;
            InitializeComponent();
            ShortCutBind();
            _CurrActionControl = navCrud;
            _MyButtonControl = MyButtonOk;
            AddDefaultDetails();
            FillCombo();
            ButtonFunk();
            GridColumnGenerator();
            EnableButtons(false);
            NavPane.Focus();

            // Focus is queued through the dispatcher so that it moves to the firm combo after
            // loading, rather than staying on NavPane, which the constructor focused.
            this.Loaded += (s, e) => { this.Dispatcher.BeginInvoke(new Action(() => { cboFirmCriteria.Focus(); })); };
        }

        /// <summary>
        /// Scratch strings rebuilt by both column generators. Each holds pipe-separated entries
        /// handed to SearchBox.Generate.
        /// </summary>
        string FieldHeader = string.Empty,
        FieldName = string.Empty,
        ColumnVisible = string.Empty,
        ColumnWidth = string.Empty,
        DataType = string.Empty,
        ColumnSummary = string.Empty;

        /// <summary>
        /// Kept after generation. In the main grid path it sits inside a using block, so the
        /// instance it holds has already been disposed.
        /// </summary>
        SearchBox generateCol = null;
        /// <summary>
        /// Element 0 carries the firm list and element 1 the product list; both are unpacked with
        /// DeCompressor.Execute.
        /// </summary>
        List<ListContainer> mListContainer = null;
        /// <summary>
        /// Rows for the all-accounts Excel export. They are kept apart from listNetFinalDel so that
        /// the on-screen rows can be put back afterwards.
        /// </summary>
        List<UltimateStatusDeliveryEntity> lstUltimateStatusDeliveryEntity = null;
        EmailParameter _emailParam = null;
        #endregion

        #region Functions
        /// <summary>
        /// Rows for the shortcut help grid. STr1, STr2 and STr3 hold the caption, the key text and
        /// the description.
        /// </summary>
        List<tbllds> lstShortcutInfo = new List<tbllds>();


        /// <summary>
        /// The zoom variant. It does not set FormType or _MyButtonControl, and it hides NavPane, so
        /// the only criteria inputs left are the typed-code boxes. isZoomWind is set before
        /// EnableButtons, so every later EnableButtons(true) keeps navigation, mail and browse
        /// turned off.
        /// </summary>
        public UltimateDeliveryStatus(bool ZoomCalled)
        {
            InitializeComponent();
            ShortCutBind();
            isZoomWind = ZoomCalled;
            _CurrActionControl = navCrud;
            AddDefaultDetails();
            FillCombo();
            GridColumnGenerator();
            EnableButtons(false);
            ButtonFunk();

            NavPane.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Only fills the table that ShortcutKeyInfo displays when InfoClick shows the help. Key
        /// handling itself is not done here.
        /// </summary>
        void ShortCutBind()
        {
            lstShortcutInfo.Add(new tbllds() { STr1 = "Excel", STr2 = "Ctrl + X", STr3 = "Export to Excel" });
            lstShortcutInfo.Add(new tbllds() { STr1 = "Print File", STr2 = "Ctrl + P", STr3 = "Print Data" });
            lstShortcutInfo.Add(new tbllds() { STr1 = "Send Email", STr2 = "Ctrl + A", STr3 = "Send Email" });
            lstShortcutInfo.Add(new tbllds() { STr1 = "Refresh", STr2 = "Ctrl + R", STr3 = "Refresh Data" });
            lstShortcutInfo.Add(new tbllds() { STr1 = "Browse", STr2 = "Ctrl + B", STr3 = "Browse Data" });
            lstShortcutInfo.Add(new tbllds() { STr1 = "First Record", STr2 = "Ctrl + F", STr3 = "View First Record" });
            lstShortcutInfo.Add(new tbllds() { STr1 = "Previous Record", STr2 = "Ctrl + U", STr3 = "View Previous Record" });
            lstShortcutInfo.Add(new tbllds() { STr1 = "Next Record", STr2 = "Ctrl + N", STr3 = "View Next Record" });
            lstShortcutInfo.Add(new tbllds() { STr1 = "Last Record", STr2 = "Ctrl + L", STr3 = "View Last Record" });

            ShortcutKeyInfo.FillGrid(lstShortcutInfo, true);
        }

        /// <summary>
        /// Scrip mode swaps the account label, the null text and the popup template, and hides the
        /// send-mail button. Client mode only widens the popup. Both modes then create the default
        /// criteria and bind it.
        /// </summary>
        private void AddDefaultDetails()
        {
            cboOutputCriteria.ItemsSource = new OutputCriteriaList();
            if (FormType == FormTypeName.FrmTypeScrip)
            {
                labelAccCode.Label = "Scrip Code";
                txtAccName.NullText = "Scrip Name";
                leAccCode.PopupContentTemplate = System.Windows.Application.Current.Resources["ScripNotionalTemplate"] as ControlTemplate;
                leAccCode.PopupMaxWidth = 450;
                navCrud.ShowSendMail = false;
            }
            else if (FormType == FormTypeName.FrmTypeClient)
                leAccCode.PopupMaxWidth = 750;

            // Starts on the first firm flag, today's POA date, OpCriteria 1 and entire accounts.
            // OpCriteria 1 is the value that EmailClick and CallNetFinalDelivery pair with an
            // empty ProductCode.
            LayoutRoot.DataContext = objUltimateStatusDeliveryCriteria = new UltimateStatusDeliveryCriteria()
           {
               CurrentFirm = 1,
               POADate = DateTime.Now,
               FormType = FormType,
               OpCriteria = 1,
               FileName = "CULTSHR",
               ReportType = "Window Preview",
               PageSkipPerClient = 0,
               EntireAccounts = 1
           };
            // The lookup stays disabled until OkClick has passed validation and requested a list.
            leAccCode.IsEnabled = false;

        }

        /// <summary>
        /// Starts the request and then attaches the handler. The generated async proxy raises
        /// Completed later, through the UI synchronization context, so attaching it afterwards on
        /// the same thread still catches the result.
        /// </summary>
        private void FillCombo()
        {
            _QueryDataProxy = ServiceFactory.CreateQueryDataClient();
            _QueryDataProxy.getGeneralUltimateStatusDetailsAsync();
            _QueryDataProxy.getGeneralUltimateStatusDetailsCompleted += new EventHandler<QueryDataProxy.getGeneralUltimateStatusDetailsCompletedEventArgs>(_QueryDataProxy_getGeneralUltimateStatusDetailsCompleted);
        }

        /// <summary>
        /// Re-runs the delivery query with whatever the criteria object holds at the moment; the
        /// navigator's Refresh and paging both go through this.
        /// </summary>
        private void RefreshClick()
        {
            CallNetFinalDelivery();
        }

        /// <summary>
        /// Logs the click against the form type, then always exports all accounts. The grid
        /// argument and ShowAccountInfo are not read here. isPrintClick is cleared so that a
        /// pending client-list result does not open the print window.
        /// </summary>
        void ExcelClick(GridControl grid, bool ShowAccountInfo = true)
        {
            _Proxyauthentctn = ServiceFactory.CreateAuthenticationClient();
            if (FormType == FormTypeName.FrmTypeClient)
                _Proxyauthentctn.OptionHistoryAsync("ClwiReport", "Stock Holdings (Client Wise) - Excel Click", 1007);
            else if (FormType == FormTypeName.FrmTypeScrip)
                _Proxyauthentctn.OptionHistoryAsync("ScwiReport", "Stock Holdings (Scrip Wise) - Excel Click", 1008);

            isPrintClick = false;
            GenerateExcelForAllcClient();
        }

        /// <summary>
        /// Both branches open the print window now. The null-list case also sets isPrintClick,
        /// which makes the next client-list completion open the print window instead of filling the
        /// lookup.
        /// </summary>
        private void PrintClick()
        {
            if (listClients == null)
            {
                isPrintClick = true;
                ShowPrintWindow();
            }
            else
                ShowPrintWindow();
        }
        /// <summary>
        /// NotionalProfitLossClientFile receives this control and isZoomWind, so it can read the
        /// public window field and the protected internal lists. ShowDialog is modal and returns
        /// only when the window closes.
        /// </summary>
        void ShowPrintWindow()
        {
            objNotionalProfitLossClientFile = new NotionalProfitLossClientFile(this, isZoomWind);
            dxBillPrint = new MyDxWindow();
            dxBillPrint.Top = dxBillPrint.Left = 0;
            dxBillPrint.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            dxBillPrint.ResizeMode = ResizeMode.NoResize;
            dxBillPrint.SizeToContent = SizeToContent.WidthAndHeight;
            dxBillPrint.HorizontalAlignment = HorizontalAlignment.Stretch;
            dxBillPrint.VerticalAlignment = VerticalAlignment.Stretch;
            dxBillPrint.Title = "Ultimate Status Delivery Details";
            dxBillPrint.Content = objNotionalProfitLossClientFile;
            dxBillPrint._CurrMyButton = objNotionalProfitLossClientFile.ButtonInfOk;
            dxBillPrint.ShowDialog();
            dxBillPrint.Closed += new EventHandler(dxBillPrint_Closed);
        }

        /// <summary>
        /// Drops the reference to the print window once it has closed.
        /// </summary>
        void dxBillPrint_Closed(object sender, EventArgs e)
        {
            dxBillPrint = null;
        }

        /// <summary>
        /// CriteriaReport is the same object as objUltimateStatusDeliveryCriteria, not a copy, so
        /// EntireAccounts and AngleSelection stay changed for later requests. The result comes back
        /// in _QueryDataProxy_GetUltimateReportAllClientCompleted.
        /// </summary>
        void GenerateExcelForAllcClient()
        {
            ShowTimer = true;
            var CriteriaReport = objUltimateStatusDeliveryCriteria;
            CriteriaReport.EntireAccounts = 1;
            CriteriaReport.AngleSelection = (CriteriaReport.FormType == FormTypeName.FrmTypeClient) ? 2 : 3;    //2- For ClientWise, 3- For ScripWise
            _QueryDataProxy = ServiceFactory.CreateQueryDataClient();
            _QueryDataProxy.GetUltimateReportAllClientAsync(CriteriaReport);
            _QueryDataProxy.GetUltimateReportAllClientCompleted += new EventHandler<QueryDataProxy.GetUltimateReportAllClientCompletedEventArgs>(_QueryDataProxy_GetUltimateReportAllClientCompleted);
        }

        private void EmailClick()
        {
            isPrintClick = false;
            ShowTimer = true;
            var CCode = string.Empty;
            var BrCode = string.Empty;
            // Mail exports the current account only (EntireAccounts 0), while the Excel path sends
            // the full criteria. This mutates the shared criteria object, so the all-accounts
            // export sets EntireAccounts back to 1.
            objUltimateStatusDeliveryCriteria.EntireAccounts = 0;
            // With OpCriteria 1 no product filter is sent, so a product left over from an earlier
            // selection is cleared here.
            if (objUltimateStatusDeliveryCriteria.OpCriteria == 1)
                objUltimateStatusDeliveryCriteria.ProductCode = string.Empty;

            if (FormType == FormTypeName.FrmTypeClient)
            {
                // The client filter is "code,branch;". For example OOWNCODE "A01" and BrCode "HO"
                // give "A01,HO;", the same format CallNetFinalDelivery builds. Scrip mode sends
                // the code alone.
                objUltimateStatusDeliveryCriteria.ClientFilter = objUltimateStatusDeliveryCriteria.OOWNCODE + "," + objUltimateStatusDeliveryCriteria.BrCode + ";";
                objUltimateStatusDeliveryCriteria.AngleSelection = 2; //FrmTypeClient
            }
            else if (FormType == FormTypeName.FrmTypeScrip)
            {
                objUltimateStatusDeliveryCriteria.ScripFilter = objUltimateStatusDeliveryCriteria.OOWNCODE;
                objUltimateStatusDeliveryCriteria.AngleSelection = 3; //FrmTypeScrip
            }

            // Completion goes to _ReportProxy_ExportUltimateRptCompleted, which receives the
            // exported file path as its result.
            _ReportProxy = ServiceFactory.CreateReportDataClient();
            _ReportProxy.ExportUltimateRptAsync(objUltimateStatusDeliveryCriteria);
            _ReportProxy.ExportUltimateRptCompleted += new EventHandler<ReportDataProxy.ExportUltimateRptCompletedEventArgs>(_ReportProxy_ExportUltimateRptCompleted);
        }

        /// <summary>
        /// The path of the last exported file. The zoom path needs it after a second round trip,
        /// when the export event args are no longer at hand.
        /// </summary>
        string _FilePath = string.Empty;
        /// <summary>
        /// Builds the mail once the export file exists. In zoom mode with no list loaded, it first
        /// requests the client by code and finishes in
        /// _MainReportProxy_getClientlisttableCompleted. Outside zoom mode, it matches the code
        /// against listClients and opens the mail dialog at once. If no entry matches, the
        /// recipient fields stay empty but the dialog still opens with the attachment.
        /// </summary>
        void _ReportProxy_ExportUltimateRptCompleted(object sender, ReportDataProxy.ExportUltimateRptCompletedEventArgs e)
        {
            _ReportProxy.ExportUltimateRptCompleted -= new EventHandler<ReportDataProxy.ExportUltimateRptCompletedEventArgs>(_ReportProxy_ExportUltimateRptCompleted);
            ShowTimer = false;
            // Goes on only when DeCompressor.ErrorHandle returns true for the event's error;
            // otherwise it just stops the timer.
            if (DeCompressor.ErrorHandle(this, e.Error))
            {
                lcAccountcode = string.Empty;
                _FilePath = e.Result;
                if (isZoomWind)
                {
                    lcAccountcode = this.ctxtAccCode.Text;
                    if (listClients == null)
                    {
                        _MainReportProxy = ServiceFactory.CreateMainReportClient();
                        string _filter = string.Empty, _orderByType = string.Empty;
                        _filter = _orderByType = string.Empty;
                        ShowTimer = true;
                        // Single quotes are doubled before the code is placed inside the quoted
                        // SQL literal; for example O'NEIL becomes 'O''NEIL'.
                        var _clientFilter = " and Ldfibs.oowncode = '" + EscapeSqlText(lcAccountcode) + "'";
                        _MainReportProxy.getClientlisttableAsync(50, 0, string.Empty, _filter, _clientFilter, string.Empty, "Oracle");
                        _MainReportProxy.getClientlisttableCompleted += new EventHandler<MainReportProxy.getClientlisttableCompletedEventArgs>(_MainReportProxy_getClientlisttableCompleted);
                    }
                }
                else
                {
                    // The typed code box wins when it has text; otherwise the lookup's text is
                    // used. This covers both the OK-button path and the typed-code path.
                    lcAccountcode = string.IsNullOrWhiteSpace(this.ctxtAccCode.Text) ? this.leAccCode.Text : this.ctxtAccCode.Text;
                    // Plain Equals is exact and case-sensitive, and here the code is not trimmed,
                    // unlike the zoom path's match.
                    var query = listClients.Where(p => p.OOWNCODE.Equals(lcAccountcode)).ToList<ClientEntity>();

                    _emailParam = new EmailParameter();
                    if (query.Count > 0)
                    {
                        _emailParam.ToAddress = query[0].TOMailAddress;
                        _emailParam.CcAddress = query[0].CCMailAddress;
                        _emailParam.BccAddress = query[0].BCCMailAddress;
                    }

                    _emailParam.AttachmentPath = e.Result;

                    if (FormType == FormTypeName.FrmTypeClient)
                        _emailParam.Subject = string.Format("ULTIMATE DELIVERY STATUS FOR CLIENT : {0} ", objUltimateStatusDeliveryCriteria.OOWNCODE);
                    else if (FormType == FormTypeName.FrmTypeScrip)
                        _emailParam.Subject = string.Format("ULTIMATE DELIVERY STATUS FOR SCRIP : {0} ", objUltimateStatusDeliveryCriteria.OOWNCODE);

                    _EmailWindow = new MyDxWindow()
                    {
                        WindowStartupLocation = WindowStartupLocation.CenterScreen,
                        ResizeMode = ResizeMode.NoResize,
                        SizeToContent = SizeToContent.WidthAndHeight,
                        VerticalAlignment = VerticalAlignment.Center,
                        HorizontalAlignment = HorizontalAlignment.Center,
                        Title = "Send Email"
                    };
                    var eMail = new SendEmailOptions(_emailParam, _EmailWindow);
                    _EmailWindow.Content = eMail;
                    _EmailWindow._CurrActionControl = eMail.navCrud;
                    _EmailWindow.ShowDialog();
                }
            }
            ShowTimer = false;
        }

        /// <summary>
        /// Finishes the zoom email path. It loads the looked-up client, takes the mail addresses
        /// from the first entry whose code equals the trimmed lcAccountcode, and attaches the file
        /// saved in _FilePath. listClients is set back to null on every path, so the next zoom
        /// email looks the client up again.
        /// </summary>
        void _MainReportProxy_getClientlisttableCompleted(object sender, MainReportProxy.getClientlisttableCompletedEventArgs e)
        {
            ShowTimer = false;
            _MainReportProxy.getClientlisttableCompleted -= new EventHandler<MainReportProxy.getClientlisttableCompletedEventArgs>(_MainReportProxy_getClientlisttableCompleted);
            // Both the error check and the decompression into listClients must succeed before any
            // mail is built.
            if (DeCompressor.ErrorHandle(e.Error) && DeCompressor.Execute(e.Result, out listClients))
            {
                var _query = listClients.Where(p => p.OOWNCODE.Equals(lcAccountcode.Trim())).ToList<ClientEntity>();

                _emailParam = new EmailParameter();
                if (_query.Count > 0)
                {
                    _emailParam.ToAddress = _query[0].TOMailAddress;
                    _emailParam.CcAddress = _query[0].CCMailAddress;
                    _emailParam.BccAddress = _query[0].BCCMailAddress;
                }

                _emailParam.AttachmentPath = _FilePath;

                if (FormType == FormTypeName.FrmTypeClient)
                    _emailParam.Subject = string.Format("ULTIMATE DELIVERY STATUS FOR CLIENT : {0} ", objUltimateStatusDeliveryCriteria.OOWNCODE);
                else if (FormType == FormTypeName.FrmTypeScrip)
                    _emailParam.Subject = string.Format("ULTIMATE DELIVERY STATUS FOR SCRIP : {0} ", objUltimateStatusDeliveryCriteria.OOWNCODE);

                // This window sets fewer layout properties than the non-zoom mail window, so it
                // keeps MyDxWindow's defaults for startup location, resize mode and sizing.
                _EmailWindow = new MyDxWindow()
                {
                    VerticalAlignment = VerticalAlignment.Center,
                    HorizontalAlignment = HorizontalAlignment.Center,
                    Title = "Send Email"
                };

                var eMail = new SendEmailOptions(_emailParam, _EmailWindow);
                _EmailWindow.Content = eMail;
                _EmailWindow._CurrActionControl = eMail.navCrud;
                _EmailWindow.ShowDialog();
            }
            listClients = null;
        }

        /// <summary>
        /// Switches the input from the typed-code boxes to the lookup and its name box, then
        /// validates. isOkClick is set first so that the list result fills the lookup. On a
        /// validation error the message is shown next to cboProduct and no request is sent.
        /// </summary>
        private void OkClick()
        {
            isOkClick = true;
            ctxtAccCode.Visibility = ctxtAccName.Visibility = Visibility.Collapsed;
            leAccCode.Visibility = txtAccName.Visibility = Visibility.Visible;
            var error = ValidateControls();
            if (string.IsNullOrWhiteSpace(error))
            {
                leAccCode.IsEnabled = true;
                GetClientList();
            }
            else
                MyMessageHelper.ShowMessage(error, cboProduct);
        }

        /// <summary>
        /// Builds a new browse popup and its columns, opens it as a tab and selects tab index 1,
        /// then loads every account. IsBrowseClick must be set before CallNetFinalDelivery, which
        /// reads it to drop the filters. The timer is started here because CallNetFinalDelivery
        /// skips it while browsing.
        /// </summary>
        private void BrowseClick()
        {
            GridBrowseColumnGenerator();
            IsBrowseClick = true;
            string strReportCode = string.Empty;
            if (FormType == FormTypeName.FrmTypeClient)
            {
                frmNewBrowse.dgvBrowse.ReportCode = "485";
                strReportCode = "Stock Holdings (Client Wise) Browse Window";
            }

            if (FormType == FormTypeName.FrmTypeScrip)
            {
                frmNewBrowse.dgvBrowse.ReportCode = "486";
                strReportCode = "Stock Holdings (Scrip Wise) Browse Window";
            }
            AddTabItem(frmNewBrowse, strReportCode);
            SelectedTabIndex = 1;
            frmNewBrowse.EnableButton(false);
            CallNetFinalDelivery();
            ShowTimer = true;
        }

        /// <summary>
        /// Wires the navigator and the OK button to this class's handlers. Each delegate returns
        /// true once its action has started; none reports failure through the return value.
        /// </summary>
        private void ButtonFunk()
        {
            navCrud.RefreshFunc = () => { RefreshClick(); return true; };
            navCrud.PrintFunc = () => { PrintClick(); return true; };
            navCrud.SendMailFunc = () => { EmailClick(); return true; };
            navCrud.ExportToExcelFunc = () => { ExcelClick(gridUltimateStatusDel, true); return true; };
            navCrud.BrowseFunc = () => { BrowseClick(); return true; };
            navCrud.InfoFunc = () => { InfoClick(); return true; };
            MyButtonOk.myButtonFunc = () => { MyButtonEdit_Click(); return true; };
        }

        /// <summary>
        /// Turns the action buttons on or off together. Zoom mode then forces navigation, mail and
        /// browse off whatever the argument, so only refresh, print and Excel can be enabled there.
        /// </summary>
        void EnableButtons(bool IsTrue)
        {
            navCrud.EnableButton(ActionButtonType.Browse, IsTrue);
            navCrud.EnableButton(ActionButtonType.ExportToExcel, IsTrue);
            navCrud.EnableButton(ActionButtonType.Print, IsTrue);
            navCrud.EnableButton(ActionButtonType.SendMail, IsTrue);
            navCrud.EnableButton(ActionButtonType.First, IsTrue);
            navCrud.EnableButton(ActionButtonType.Previous, IsTrue);
            navCrud.EnableButton(ActionButtonType.Next, IsTrue);
            navCrud.EnableButton(ActionButtonType.Last, IsTrue);
            if (isZoomWind)
            {
                navCrud.EnableButton(ActionButtonType.First, false);
                navCrud.EnableButton(ActionButtonType.Previous, false);
                navCrud.EnableButton(ActionButtonType.Next, false);
                navCrud.EnableButton(ActionButtonType.Last, false);
                navCrud.EnableButton(ActionButtonType.SendMail, false);
                navCrud.EnableButton(ActionButtonType.Browse, false);
            }
        }

        /// <summary>
        /// Requests the client or scrip list for the chosen firm and POA date. ClientAngleSelection
        /// is 18 for client mode and 19 for scrip mode. Only zoom client mode narrows the list with
        /// an OOWNCODE filter; every other case asks for the full list.
        /// </summary>
        private void GetClientList()
        {
            ShowTimer = true;
            string _sFilter = string.Empty;
            _QueryDataProxy = ServiceFactory.CreateQueryDataClient();

            if (FormType == FormTypeName.FrmTypeClient)
                objUltimateStatusDeliveryCriteria.ClientAngleSelection = 18;
            else if (FormType == FormTypeName.FrmTypeScrip)
                objUltimateStatusDeliveryCriteria.ClientAngleSelection = 19;

            if (isZoomWind)
            {
                if (FormType == FormTypeName.FrmTypeClient)
                    _sFilter = " and Ldfibs.Oowncode = '" + EscapeSqlText(objUltimateStatusDeliveryCriteria.OOWNCODE) + "'";
            }

            // The result is handled in _QueryDataProxy_getNetFinalClientListCompleted, which also
            // serves the typed-code path, so the flags decide what is done with it.
            _QueryDataProxy.getNetFinalClientListAsync(objUltimateStatusDeliveryCriteria.ClientAngleSelection, "FIBSACCT", _sFilter, objUltimateStatusDeliveryCriteria.FirmNumber, objUltimateStatusDeliveryCriteria.POADate);
            _QueryDataProxy.getNetFinalClientListCompleted += new EventHandler<QueryDataProxy.getNetFinalClientListCompletedEventArgs>(_QueryDataProxy_getNetFinalClientListCompleted);
        }

        /// <summary>
        /// Doubles every single quote so that the value can sit inside a quoted SQL literal; a null
        /// value is returned as null.
        /// </summary>
        static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns an empty string when the input is valid. The product check runs second, so if
        /// both checks fail, the product message replaces the firm message. A product is required
        /// only when the output combo is on index 1.
        /// </summary>
        private string ValidateControls()
        {
            string error = string.Empty;
            if (cboFirmCriteria.SelectedItem == null)
                error = "Select atleast one Firm.";
            if ((cboOutputCriteria.SelectedIndex == 1) && (cboProduct.SelectedItem == null))
                error = "Select atleast one Product.";
            return error;
        }

        /// <summary>
        /// Leaves an empty list rather than null, so PrintClick afterwards takes its non-null
        /// branch. The account code and the name are cleared in the criteria.
        /// </summary>
        private void ClearClient()
        {
            leAccCode.IsEnabled = false;
            leAccCode.ItemsSource = listClients = new List<ClientEntity>();
            objUltimateStatusDeliveryCriteria.FIBSACCT = objUltimateStatusDeliveryCriteria.OOWNCODE = null;
        }

        /// <summary>
        /// The navigator's page index is compared with RECORDNUMBER, not with the list position;
        /// for example page 3 selects the entry whose RECORDNUMBER is 3. If nothing matches, or no
        /// list is loaded, nothing is refreshed.
        /// </summary>
        private void SetControlAccCounter(int _currRecord)
        {
            if (listClients != null)
                if (listClients.Count > 0)
                {
                    var _query = listClients.Where(p => p.RECORDNUMBER.Equals(_currRecord)).ToList<ClientEntity>();
                    if (_query.Count > 0)
                    {
                        SetClientcode(_query[0]);
                        RefreshClick();
                    }
                }
        }

        /// <summary>
        /// Copies code, name and branch into the criteria. CallNetFinalDelivery and EmailClick
        /// build their filters from these three fields.
        /// </summary>
        private void SetClientcode(ClientEntity _ClientCode)
        {
            objUltimateStatusDeliveryCriteria.OOWNCODE = _ClientCode.OOWNCODE;
            objUltimateStatusDeliveryCriteria.FIBSACCT = _ClientCode.FIBSACCT;
            objUltimateStatusDeliveryCriteria.BrCode = _ClientCode.BRCODE;
        }

        /// <summary>
        /// Runs when the lookup selection changes. It writes the chosen entry into the criteria and
        /// moves navCrud to that entry's RECORDNUMBER, leaving the navigator alone when it already
        /// shows that record. It does nothing when the lookup text is empty or no list is loaded.
        /// </summary>
        private void CheckEnteredCode()
        {
            if (!string.IsNullOrEmpty(leAccCode.Text) && listClients != null)
            {
                if (listClients.Count > 0)
                {
                    // The selected item is cast directly, so the lookup is expected to hold a
                    // ClientEntity whenever its text is non-empty.
                    var _client = (ClientEntity)leAccCode.SelectedItem;
                    SetClientcode(_client);
                    if (_client.RECORDNUMBER != navCrud.ActiveIndex)
                        navCrud.ActiveIndex = _client.RECORDNUMBER;
                }
            }
        }

        /// <summary>
        /// Builds the delivery request from the criteria. Output index 0 means no product filter.
        /// Client mode sends "code,branch;" with AngleSelection 1, and scrip mode sends the code
        /// with AngleSelection 3. Browsing clears both filters and uses AngleSelection 2.
        /// tcPANNumber and tcBranchCode come from the last typed-code lookup and are otherwise
        /// empty.
        /// </summary>
        public void CallNetFinalDelivery()
        {
            // While browsing, the timer is started by BrowseClick instead, after this call.
            if (!IsBrowseClick)
                if (!ShowTimer)
                    ShowTimer = true;
            string _sFilterCodes = string.Empty, _sFilterScripCodes = string.Empty;

            if (cboOutputCriteria.SelectedIndex == 0)
            {
                objUltimateStatusDeliveryCriteria.OpCriteria = 1;
                objUltimateStatusDeliveryCriteria.ProductCode = string.Empty;
            }

            if (FormType == FormTypeName.FrmTypeClient)
            {
                // For example code "A01" with branch "HO" gives "A01,HO;".
                _sFilterCodes = objUltimateStatusDeliveryCriteria.OOWNCODE + "," + objUltimateStatusDeliveryCriteria.BrCode + ";"; ;
                objUltimateStatusDeliveryCriteria.AngleSelection = 1;	//FrmTypeClient
            }
            else if (FormType == FormTypeName.FrmTypeScrip)
            {
                _sFilterScripCodes = objUltimateStatusDeliveryCriteria.OOWNCODE;
                objUltimateStatusDeliveryCriteria.AngleSelection = 3;	//FrmTypeScrip
            }

            if (IsBrowseClick)
            {
                _sFilterCodes = _sFilterScripCodes = string.Empty;
                objUltimateStatusDeliveryCriteria.AngleSelection = 2;
            }
            _QueryDataProxy = ServiceFactory.CreateQueryDataClient();
            // The arguments are positional: angle, firm number, POA date, output criteria, client
            // filter, scrip filter, current-firm flag, product codes, PAN and branch.
            _QueryDataProxy.getNetFinalDeliveryAsync(objUltimateStatusDeliveryCriteria.AngleSelection,
                                                     objUltimateStatusDeliveryCriteria.FirmNumber,
                                                     objUltimateStatusDeliveryCriteria.POADate,
                                                     objUltimateStatusDeliveryCriteria.OpCriteria,
                                                     _sFilterCodes,
                                                     _sFilterScripCodes,
                                                     objUltimateStatusDeliveryCriteria.CurrentFirm,
                                                     objUltimateStatusDeliveryCriteria.ProductCode,tcPANNumber,tcBranchCode);
            _QueryDataProxy.getNetFinalDeliveryCompleted += new EventHandler<QueryDataProxy.getNetFinalDeliveryCompletedEventArgs>(_QueryDataProxy_getNetFinalDeliveryCompleted);
        }

        /// <summary>
        /// Rebuilds the main grid's columns from six pipe-separated strings, built in step segment
        /// by segment for each form type. Scrip mode leads with client code and name; client mode
        /// leads with scrip code and name and adds ISIN. A column added to one string needs an
        /// entry at the same place in the other five.
        /// </summary>
        private void GridColumnGenerator()
        {
            gridUltimateStatusDel.Columns.Clear();
            FieldHeader = FieldName = ColumnVisible = ColumnWidth = DataType = ColumnSummary = string.Empty;

            if (FormType == FormTypeName.FrmTypeScrip)
            {
                FieldHeader += "Client Code|Client Name|Scrip Code|Mutual Scrip|Approved|Illiquid|";
                FieldHeader += "Opening Qty.|Purchases|Delivered|Sold Qty|Received|To Deliver|To Receive|";
            }

            else if (FormType == FormTypeName.FrmTypeClient)
            {
                FieldHeader += "Client Code|Scrip Code|Scrip Name|Mutual Scrip|Approved|Illiquid|";
                FieldHeader += "ISIN Code|Opening Qty.|Purchases|Delivered|Sold Qty|Received|To Deliver|To Receive|";
            }

            FieldHeader += "Ben. Stock|Pending Payout|POA Stock|Margin Qty|Net Stock|Market Rt.|Market Value|Net Stock Val|";
            FieldHeader += "Ben B. Val|Ben Val|Poa B. Val|Poa Val|Coll B. Val|";
            FieldHeader += "Coll Val|Val Factor|";
            FieldHeader += "Allowed Quantity|Value Of Allowed Quantity Before Haircut|Value Of Allowed Quantity After Haircut";

            if (FormType == FormTypeName.FrmTypeScrip)
            {
                FieldName += "ClientCode|ClientName|ScripCode|MutualScrip|Approved|Illiquid|";
                FieldName += "OpeningQty|PurchaseQty|PurchaseDeliverd|SoldQty|SalesDelivered|ToDeliver|ToReceive|";
            }

            else if (FormType == FormTypeName.FrmTypeClient)
            {
                FieldName += "ClientCode|ScripCode|ScripName|MutualScrip|Approved|Illiquid|";
                FieldName += "ISINCode|OpeningQty|PurchaseQty|PurchaseDeliverd|SoldQty|SalesDelivered|ToDeliver|ToReceive|";
            }

            FieldName += "BenStock|nPendingpayout|PoaQty|MarginQty|NetStock|MarketRate|NetStockBVal|NetStockVal|";
            FieldName += "BenBVal|BenVal|PoaBVal|PoaVal|CollBVal|";
            FieldName += "CollVal|ValFactor|";
            FieldName += "NetMaxStockvalue|NetMaxStockValueBeforeHaircut|NetMaxStockValueAfterHaircut";

            if (FormType == FormTypeName.FrmTypeScrip)
            {
                ColumnVisible += "Y|Y|N|N|N|N|";
                ColumnVisible += "Y|Y|Y|Y|Y|Y|Y|";
            }
            else if (FormType == FormTypeName.FrmTypeClient)
            {
                ColumnVisible += "N|Y|Y|N|N|N|";
                ColumnVisible += "Y|Y|Y|Y|Y|Y|Y|Y|";
            }

            ColumnVisible += "Y|Y|Y|Y|Y|Y|Y|Y|";
            ColumnVisible += "N|N|N|N|N|";
            ColumnVisible += "N|N|N|";
            ColumnVisible += "Y|Y|Y";

            if (FormType == FormTypeName.FrmTypeScrip)
            {
                ColumnWidth += "80|150|80|80|80|80|";
                ColumnWidth += "100|100|100|100|100|100|100|";
            }
            else if (FormType == FormTypeName.FrmTypeClient)
            {
                ColumnWidth += "80|80|150|80|80|80|";
                ColumnWidth += "100|100|100|100|100|100|100|100|";
            }

            ColumnWidth += "100|100|100|100|100|100|100|100|";
            ColumnWidth += "80|80|80|80|80|80|";
            ColumnWidth += "80|80|";
            ColumnWidth += "100|100|100";

            if (FormType == FormTypeName.FrmTypeScrip)
            {
                DataType += "C|C|C|C|C|C|";
                DataType += "N3|N3|N3|N3|N3|N3|N3|";
            }

            else if (FormType == FormTypeName.FrmTypeClient)
            {
                DataType += "C|C|C|C|C|C|";
                DataType += "C|N|N3|N3|N3|N3|N3|N3|";
            }

            DataType += "N3|N3|N3|N3|N3|N3|N2|N2|";
            DataType += "N2|N3|N3|N3|N3|N3|";
            DataType += "N3|N4|";
            DataType += "N|N|N";

            if (FormType == FormTypeName.FrmTypeScrip)
            {
                ColumnSummary += "N|N|N|N|N|N|";
                ColumnSummary += "N|N|N|N|N|N|";
            }
            else if (FormType == FormTypeName.FrmTypeClient)
            {
                ColumnSummary += "N|N|N|N|N|N|";
                ColumnSummary += "N|N|N|N|N|N|N|";
            }

            ColumnSummary += "N|N|N|N|N|N|N|Y|";
            ColumnSummary += "N|N|N|N|N|N|";
            ColumnSummary += "N|N|";
            ColumnSummary += "Y|Y|Y";

            // The SearchBox is disposed as soon as the columns have been generated; the grid keeps
            // the generated columns.
            using (generateCol = new SearchBox())
            {
                generateCol.Generate(FieldHeader, FieldName, ColumnVisible, ColumnWidth, DataType, ColumnSummary, gridUltimateStatusDel, "");
            }
        }

        /// <summary>
        /// The browse grid always shows client code, client name, scrip code and scrip name in both
        /// modes, and it has no Pending Payout column. Because a new popup is created on every
        /// call, the column check runs against that new popup's grid.
        /// </summary>
        private void GridBrowseColumnGenerator()
        {
            frmNewBrowse = new BrowsePopup();
            if (frmNewBrowse.GridControl.Columns.Count == 0)
            {
                FieldHeader = FieldName = ColumnVisible = ColumnWidth = DataType = ColumnSummary = string.Empty;
                FieldHeader += "Client Code|Client Name|Scrip Code|Scrip Name|Mutual Scrip|Approved|Illiquid|";

                if (FormType == FormTypeName.FrmTypeScrip)
                    FieldHeader += "Opening Qty.|Purchases|Delivered|Sold Qty|Received|To Deliver|To Receive|";
                else if (FormType == FormTypeName.FrmTypeClient)
                    FieldHeader += "ISIN Code|Opening Qty.|Purchases|Delivered|Sold Qty|Received|To Deliver|To Receive|";

                FieldHeader += "Ben. Stock|POA Stock|Margin Qty|Net Stock|Market Rt.|Market Value|Net Stock Val|";
                FieldHeader += "Ben B. Val|Ben Val|Poa B. Val|Poa Val|Coll B. Val|";
                FieldHeader += "Coll Val|Val Factor|";
                FieldHeader += "Allowed Quantity|Value Of Allowed Quantity Before Haircut|Value Of Allowed Quantity After Haircut";

                FieldName += "ClientCode|ClientName|ScripCode|ScripName|MutualScrip|Approved|Illiquid|";

                if (FormType == FormTypeName.FrmTypeScrip)
                    FieldName += "OpeningQty|PurchaseQty|PurchaseDeliverd|SoldQty|SalesDelivered|ToDeliver|ToReceive|";
                else if (FormType == FormTypeName.FrmTypeClient)
                    FieldName += "ISINCode|OpeningQty|PurchaseQty|PurchaseDeliverd|SoldQty|SalesDelivered|ToDeliver|ToReceive|";

                FieldName += "BenStock|PoaQty|MarginQty|NetStock|MarketRate|NetStockBVal|NetStockVal|";
                FieldName += "BenBVal|BenVal|PoaBVal|PoaVal|CollBVal|";
                FieldName += "CollVal|ValFactor|";
                FieldName += "NetMaxStockvalue|NetMaxStockValueBeforeHaircut|NetMaxStockValueAfterHaircut";

                ColumnVisible += "Y|Y|Y|Y|N|N|N|";
                if (FormType == FormTypeName.FrmTypeScrip)
                    ColumnVisible += "Y|Y|Y|Y|Y|Y|Y|";
                else if (FormType == FormTypeName.FrmTypeClient)
                    ColumnVisible += "Y|Y|Y|Y|Y|Y|Y|Y|";

                ColumnVisible += "Y|Y|Y|Y|Y|Y|Y|";
                ColumnVisible += "N|N|N|N|N|";
                ColumnVisible += "N|N|N|";
                ColumnVisible += "Y|Y|Y";

                ColumnWidth += "80|200|80|200|80|80|80|";
                if (FormType == FormTypeName.FrmTypeScrip)
                    ColumnWidth += "100|100|100|100|100|100|100|";
                else if (FormType == FormTypeName.FrmTypeClient)
                    ColumnWidth += "100|100|100|100|100|100|100|100|";

                ColumnWidth += "100|100|100|100|100|100|100|";
                ColumnWidth += "80|80|80|80|80|80|";
                ColumnWidth += "80|80|";
                ColumnWidth += "100|100|100";

                DataType += "C|C|C|C|C|C|C|";
                if (FormType == FormTypeName.FrmTypeScrip)
                    DataType += "N3|N3|N3|N3|N3|N3|N3|";
                else if (FormType == FormTypeName.FrmTypeClient)
                    DataType += "C|N|N3|N3|N3|N3|N3|N3|";

                DataType += "N3|N3|N3|N3|N3|N2|N2|";
                DataType += "N2|N3|N3|N3|N3|N3|";
                DataType += "N3|N4|";
                DataType += "N|N|N";

                ColumnSummary += "N|N|N|N|N|N|N|";
                if (FormType == FormTypeName.FrmTypeScrip)
                    ColumnSummary += "N|N|N|N|N|N|";
                else if (FormType == FormTypeName.FrmTypeClient)
                    ColumnSummary += "N|N|N|N|N|N|N|";

                ColumnSummary += "N|N|N|N|N|N|Y|";
                ColumnSummary += "N|N|N|N|N|N|";
                ColumnSummary += "N|N|";
                ColumnSummary += "Y|Y|Y";

                generateCol = new SearchBox();
                generateCol.Generate(FieldHeader, FieldName, ColumnVisible, ColumnWidth, DataType, ColumnSummary, frmNewBrowse.GridControl, "");
            }
        }
        #endregion

        #region Other Events
        private void gridUltimateStatusDel_KeyUp(object sender, KeyEventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// Releases everything in a fixed order: string fields, child forms, dialog windows,
        /// service proxies, control event handlers, bindings, lists, layout and resources. Controls
        /// are nulled only after their handlers have been detached, because the detach lines
        /// dereference them.
        /// </summary>
        public void Dispose()
        {
            #region StringVariables
            // tcPANNumber and tcBranchCode are cleared too, so a later CallNetFinalDelivery on
            // this instance would send nulls.
            lcAccountcode = FieldHeader = FieldName = ColumnVisible = ColumnWidth = DataType = ColumnSummary = _FilePath = tcPANNumber = tcBranchCode = null;
            #endregion
            #region UserControl
            if (objClientPANForm != null)
            {
                objClientPANForm.OkClickEvent -= new EventHandler(objClientPANForm_OkClickEvent);
                objClientPANForm.CloseEvent -= new EventHandler(objClientPANForm_CloseEvent);
                objClientPANForm.Content = null;
                objClientPANForm = null;
            }
            if (objNotionalProfitLossClientFile != null)
            {
                // NotionalProfitLossClientFile keeps a reference back to this control, so it is
                // disposed before the fields it reads are cleared.
                objNotionalProfitLossClientFile.Dispose();
                objNotionalProfitLossClientFile = null;
            }

            if (dxBillPrint != null)
            {
                dxBillPrint.Content = null;
                dxBillPrint.Closed -= new EventHandler(dxBillPrint_Closed);
                dxBillPrint = null;
            }

            if (frmNewBrowse != null)
            {
                frmNewBrowse.GridControl.Columns.Clear();
                frmNewBrowse.GridControl.ItemsSource = null;
                frmNewBrowse.Columns.Clear();
                frmNewBrowse.ItemsSource = null;
                frmNewBrowse = null;
            }
            objUltimateStatusDeliveryCriteria = null;
            generateCol = null;
            if (_EmailWindow != null)
            {
                _EmailWindow.Content = null;
                _EmailWindow = null;
            }
            if (_QueryDataProxy != null)
            {
                // A new delegate removes the earlier subscription, because C# delegates with the
                // same target and method compare equal.
                _QueryDataProxy.getGeneralUltimateStatusDetailsCompleted -= new EventHandler<QueryDataProxy.getGeneralUltimateStatusDetailsCompletedEventArgs>(_QueryDataProxy_getGeneralUltimateStatusDetailsCompleted);
                _QueryDataProxy.getNetFinalClientListCompleted -= new EventHandler<QueryDataProxy.getNetFinalClientListCompletedEventArgs>(_QueryDataProxy_getNetFinalClientListCompleted);
                _QueryDataProxy.getNetFinalDeliveryCompleted -= new EventHandler<QueryDataProxy.getNetFinalDeliveryCompletedEventArgs>(_QueryDataProxy_getNetFinalDeliveryCompleted);
                _QueryDataProxy.GetUltimateReportAllClientCompleted -= new EventHandler<QueryDataProxy.GetUltimateReportAllClientCompletedEventArgs>(_QueryDataProxy_GetUltimateReportAllClientCompleted);
                // Abort ends the channel without waiting for calls still pending, so their
                // Completed handlers, already detached above, do not run against the disposed
                // control.
                _QueryDataProxy.Abort();
                _QueryDataProxy = null;
            }
            if (_ReportProxy != null)
            {
                _ReportProxy.ExportUltimateRptCompleted -= new EventHandler<ReportDataProxy.ExportUltimateRptCompletedEventArgs>(_ReportProxy_ExportUltimateRptCompleted);
                _ReportProxy.Abort();
                _ReportProxy = null;
            }
            if (_MainReportProxy != null)
            {
                _MainReportProxy.getClientlisttableCompleted -= new EventHandler<MainReportProxy.getClientlisttableCompletedEventArgs>(_MainReportProxy_getClientlisttableCompleted);
                _MainReportProxy.Abort();
                _MainReportProxy = null;
            }
            if (_Proxyauthentctn != null)
            {
                _Proxyauthentctn.Abort();
                _Proxyauthentctn = null;
            }

            // These handlers are detached before the controls are nulled, because the fields are
            // dereferenced here.
            gridUltimateStatusDel.KeyUp -= new System.Windows.Input.KeyEventHandler(gridUltimateStatusDel_KeyUp);
            this.KeyUp -= new KeyEventHandler(Form_Keydown);
            navCrud.PagerIndexChanged -= new ActionControl.PageIndexhandler(ActionControl_PagerIndexChanged);
            leAccCode.SelectedIndexChanged -= new System.Windows.RoutedEventHandler(leAccCode_SelectedIndexChanged);
            cboProduct.PopupClosed -= new ClosePopupEventHandler(cboProduct_PopupClosed);
            dgvUltimateStatusDel.RowDoubleClick -= new RowDoubleClickEventHandler(dgvUltimateStatusDel_RowDoubleClick);
            ctxtAccCode.LostFocus -= new System.Windows.RoutedEventHandler(ctxtAccCode_LostFocus);

            #region usercontrols
            gridUltimateStatusDel.Columns.Clear();
            cboFirmCriteria.DataContext = cboProduct.DataContext = cboOutputCriteria.DataContext = null;
            cboOutputCriteria.ItemsSource = leAccCode.ItemsSource = gridUltimateStatusDel.ItemsSource = cboFirmCriteria.ItemsSource =
            cboProduct.ItemsSource = null;
            cboProduct.StyleSettings = null;
            cboProduct.ItemTemplate = null;
            #endregion
            #endregion
            #region List
            lstShortcutInfo.Clear();
            lstShortcutInfo = null;

            listFirmDetails = null;
            listProduct = null;
            listClients = null;
            listNetFinalDel = null;

            mListContainer = null;
            lstUltimateStatusDeliveryEntity = null;
            _emailParam = null;

            #region Controls
            // Children are removed from the layout groups before the group fields themselves are
            // set to null.
            LayoutRoot.Children.Clear();
            LayoutRoot1.Children.Clear(); layoutGroup6.Children.Clear();
            LayoutRoot.DataContext = null;
            LayoutRoot1 = null;
            LayoutRoot = null;

            NavPane.Content = null;
            NavPane = null;

            dtPOA = null;
            cboProduct = cboOutputCriteria = cboFirmCriteria = null;
            chkCurrFirm = null;
            MyButtonOk = null;
            layoutGroup6 = null;

            labelAccCode = lcOperatorCriteria = null; leAccCode = null;
            txtAccName.DataContext = null;
            ctxtAccName = txtAccName = ctxtAccCode = null;
            navCrud = null;

            gridUltimateStatusDel = null;

            dgvUltimateStatusDel = null;
            #endregion

            // The named resources are nulled before the dictionary is cleared and detached from
            // the control.
            Resources["BooleanToIntConverter"] = null;
            Resources["detailContainerTemplate"] = null;
            Resources["DetailCoreTemplate"] = null;
            Resources["expandableRowDetailTemplate"] = null; ;

            Resources.Clear();
            Resources = null;
            DataContext = null;
            Content = null;
            #endregion
        }
        #region Event Handlers
        /// <summary>
        /// Only K is handled: it hides the shortcut help that InfoClick shows.
        /// </summary>
        private void Form_Keydown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.K:
                    ShowShortcutKeyInfo = false;
                    break;
            }
        }
        void InfoClick()
        {
            ShowShortcutKeyInfo = true;
        }
        /// <summary>
        /// Clears isPrintClick so that the list returned after OK fills the lookup and does not
        /// open the print window.
        /// </summary>
        private void MyButtonEdit_Click()
        {
            isPrintClick = false;
            OkClick();
        }

        /// <summary>
        /// The page index is passed straight on and matched against RECORDNUMBER.
        /// </summary>
        private void ActionControl_PagerIndexChanged(object sender, int e)
        {
            SetControlAccCounter(e);
        }

        /// <summary>
        /// Every lookup selection change, including the automatic SelectedIndex 0 after a list
        /// loads, goes through CheckEnteredCode.
        /// </summary>
        private void leAccCode_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            CheckEnteredCode();
        }

        /// <summary>
        /// Rebuilds ProductCode as a comma list of the selected products and then cuts the trailing
        /// comma; for example products 5 and 12 give "5,12," and then "5,12". With nothing
        /// selected, ProductCode stays an empty string.
        /// </summary>
        private void cboProduct_PopupClosed(object sender, ClosePopupEventArgs e)
        {
            var _selectedProducts = cboProduct.SelectedItems;
            objUltimateStatusDeliveryCriteria.ProductCode = string.Empty;
            foreach (var item in _selectedProducts)
            {
                var _value = (ProductMaster)item;
                objUltimateStatusDeliveryCriteria.ProductCode += _value.NPRODUCTCODE + ",";
            }
            if (!string.IsNullOrWhiteSpace(objUltimateStatusDeliveryCriteria.ProductCode))
                objUltimateStatusDeliveryCriteria.ProductCode = objUltimateStatusDeliveryCriteria.ProductCode.Substring(0, objUltimateStatusDeliveryCriteria.ProductCode.Length - 1);
        }

        private void dgvUltimateStatusDel_RowDoubleClick(object sender, RowDoubleClickEventArgs e)
        {
            // Drill-down to the per-row delivery view opens only when AppResources.BriroRex is
            // set.
            if (AppResources.BriroRex)
            {
                // Runs only when the focused row handle is valid for the grid, so double-clicks on
                // headers or summaries do nothing.
                if (gridUltimateStatusDel.IsValidRowHandle(dgvUltimateStatusDel.FocusedRowHandle))
                {
                    UltimateStatusDeliveryEntity _entity = (UltimateStatusDeliveryEntity)gridUltimateStatusDel.SelectedItem;
                    GlobalDeliveryShares _globalDeliveryShars = null;
                    // Client mode passes the row's client code first and its scrip code second;
                    // scrip mode below swaps them. Both modes hand the current listClients and the
                    // row's branch to the new view and hide its criteria and OK areas.
                    if (FormType == FormTypeName.FrmTypeClient)
                    {
                        _globalDeliveryShars = new GlobalDeliveryShares(FormTypeName.FrmTypeClient);
                        _globalDeliveryShars.leAccCode.Text = _entity.ClientCode;
                        _globalDeliveryShars.leAccCode.IsEnabled = false;
                        _globalDeliveryShars.leAccCode.ItemsSource = listClients;
                        _globalDeliveryShars.lytCriteriaDtls.Visibility = Visibility.Collapsed;
                        _globalDeliveryShars.lytButtonOk.Visibility = Visibility.Collapsed;
                        _globalDeliveryShars.listClients = listClients;
                        _globalDeliveryShars.getUltimateDelivery(_entity.ClientCode, _entity.ScripCode, _entity.Branchcode, listClients);
                    }
                    else if (FormType == FormTypeName.FrmTypeScrip)
                    {
                        _globalDeliveryShars = new GlobalDeliveryShares(FormTypeName.FrmTypeScrip);
                        _globalDeliveryShars.leAccCode.Text = _entity.ScripCode;
                        _globalDeliveryShars.leAccCode.IsEnabled = false;
                        _globalDeliveryShars.lytCriteriaDtls.Visibility = Visibility.Collapsed;
                        _globalDeliveryShars.lytButtonOk.Visibility = Visibility.Collapsed;
                        _globalDeliveryShars.leAccCode.ItemsSource = listClients;
                        _globalDeliveryShars.listClients = listClients;
                        _globalDeliveryShars.getUltimateDelivery(_entity.ScripCode, _entity.ClientCode, _entity.Branchcode, listClients);
                    }
                    // Each double-click adds a new tab, titled with the form type's enum name
                    // after "Delivery + Shares -".
                    AddTabItem(_globalDeliveryShars, string.Format("{0}", "Delivery + Shares -" + FormType));
                }
            }
        }

        /// <summary>
        /// Loads a single code typed into ctxtAccCode. Client mode filters on Ldfibs.Oowncode and
        /// scrip mode on Company.OOWNCODE, each with the quotes escaped. The result goes to the
        /// shared list handler, and if OK has been pressed before, isOkClick sends it to the
        /// lookup.
        /// </summary>
        private void ctxtAccCode_LostFocus(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(ctxtAccCode.Text))
            {
                ShowTimer = true;
                isPrintClick = false;
                _QueryDataProxy = ServiceFactory.CreateQueryDataClient();
                string _sFilter = string.Empty;

                if (FormType == FormTypeName.FrmTypeClient)
                {
                    _sFilter = string.Format(" and Ldfibs.Oowncode = '{0}' ", EscapeSqlText(ctxtAccCode.Text));
                    objUltimateStatusDeliveryCriteria.ClientAngleSelection = 18;
                }
                else if (FormType == FormTypeName.FrmTypeScrip)
                {
                    _sFilter = string.Format(" and Company.OOWNCODE ='{0}' ", EscapeSqlText(ctxtAccCode.Text));
                    objUltimateStatusDeliveryCriteria.ClientAngleSelection = 19;
                }

                _QueryDataProxy.getNetFinalClientListAsync(objUltimateStatusDeliveryCriteria.ClientAngleSelection, "FIBSACCT", _sFilter, objUltimateStatusDeliveryCriteria.FirmNumber, objUltimateStatusDeliveryCriteria.POADate);
                _QueryDataProxy.getNetFinalClientListCompleted += new EventHandler<QueryDataProxy.getNetFinalClientListCompletedEventArgs>(_QueryDataProxy_getNetFinalClientListCompleted);
            }
        }
        #endregion
        #region Events

        /// <summary>
        /// Handles every client-list result. On failure it disables the buttons and clears the
        /// client. With isPrintClick set it opens the print window. With isOkClick set it binds the
        /// lookup and the pager. Otherwise it loads the first entry as the typed account, checking
        /// its PAN before querying deliveries.
        /// </summary>
        void _QueryDataProxy_getNetFinalClientListCompleted(object sender, QueryDataProxy.getNetFinalClientListCompletedEventArgs e)
        {
            _QueryDataProxy.getNetFinalClientListCompleted -= new EventHandler<QueryDataProxy.getNetFinalClientListCompletedEventArgs>(_QueryDataProxy_getNetFinalClientListCompleted);
            // Replaced by the decompressed list when Execute succeeds.
            listClients = new List<ClientEntity>();
            ShowTimer = false;
            if (DeCompressor.ErrorHandle(this, e.Error) && DeCompressor.Execute(e.Result, out listClients, false))
            {
                if (!isPrintClick)
                {
                    if (isOkClick)
                    {
                        leAccCode.ItemsSource = listClients;
                        // Selecting index 0 raises the lookup's selection change, which copies the
                        // first entry into the criteria through CheckEnteredCode.
                        leAccCode.SelectedIndex = 0;
                        // The pager's count is the number of entries loaded, which is what the
                        // First, Previous, Next and Last buttons move through.
                        navCrud.TotalCount = listClients.Count;
                    }
                    else
                    {
                        // Only the first entry is used; the typed-code filter is expected to
                        // return the one matching account.
                        objUltimateStatusDeliveryCriteria.OOWNCODE = listClients[0].OOWNCODE;
                        objUltimateStatusDeliveryCriteria.BrCode = listClients[0].BRCODE;
                        ctxtAccName.Text = listClients[0].FIBSACCT;
                        if (ctxtAccCode.Text != null || ctxtAccCode.Text != string.Empty)
                        {
                            // Kept in fields so that CallNetFinalDelivery, including the later
                            // call from the PAN form's OK, sends them with the request.
                            tcPANNumber = listClients[0].PANNumber;
                            tcBranchCode = listClients[0].BRCODE;
                            // An entry without a PAN is loaded at once; an entry with a PAN goes
                            // through the confirmation and the PAN form first.
                            if (String.IsNullOrWhiteSpace(listClients[0].PANNumber))
                            {
                                lPanError = false;
                                CallNetFinalDelivery();
                            }
                            else
                            {
                                // For one calling-assembly value the user gets a confirmation
                                // message only and no data is loaded.
                                if (MySettings.CallingAssembly != "LDDiet")
                                {
                                    // This handler is added to the static MyMessageHelper.Closed
                                    // event and removes itself when that event is raised.
                                    EventHandler _handler = null;
                                    _handler = (src1, res) =>
                                    {
                                        MyMessageHelper.Closed -= _handler;
                                        // Only a confirmed dialog opens the modal PAN form. Its OK
                                        // event reruns CallNetFinalDelivery, and its close event
                                        // clears the grid.
                                        if (MyMessageHelper.CloseFlag == true)
                                        {
                                            lPanError = false;
                                            MyDxWindow _win = new MyDxWindow()
                                            {
                                                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                                                ResizeMode = ResizeMode.NoResize,
                                                SizeToContent = SizeToContent.WidthAndHeight,
                                                VerticalAlignment = VerticalAlignment.Center,
                                                HorizontalAlignment = HorizontalAlignment.Center,
                                                Title = "Client PAN Details"
                                            };
                                            objClientPANForm = new ClientPAN(listClients[0].PANNumber, _win);
                                            _win.Content = objClientPANForm;
                                            _win._CurrActionControl = objClientPANForm.navCrud;
                                            objClientPANForm.OkClickEvent += new EventHandler(objClientPANForm_OkClickEvent);
                                            objClientPANForm.CloseEvent += new EventHandler(objClientPANForm_CloseEvent);
                                            _win.ShowDialog();
                                        }
                                        else
                                            lPanError = true;
                                    };
                                    MyMessageHelper.Closed += _handler;
                                    MyMessageHelper.ShowConfirmation(string.Format("Client does not exist to your branch. Please Enter PAN Number", "Client Mapping Problem"));
                                }
                                else
                                {
                                    MyMessageHelper.ShowConfirmation("Data does not exist for the Client Selected by you.");
                                }
                            }
                        }
                    }
                }
                else
                    ShowPrintWindow();
            }
            else
            {
                EnableButtons(false);
                ClearClient();
            }
        }

        /// <summary>
        /// Sent with every delivery request; the typed-code path fills it and Dispose nulls it.
        /// </summary>
        string tcPANNumber = string.Empty;
        string tcBranchCode = string.Empty;
        bool lPanError = false;
        /// <summary>
        /// The PAN form currently shown, if any; Dispose detaches its two events.
        /// </summary>
        ClientPAN objClientPANForm = null;
        /// <summary>
        /// Closing the PAN form empties the main grid's ItemsSource and sets lPanError when the
        /// form's tcPANEmpty field is blank.
        /// </summary>
        void objClientPANForm_CloseEvent(object sender, EventArgs e)
        {
            gridUltimateStatusDel.ItemsSource = string.Empty;
            if (string.IsNullOrWhiteSpace(objClientPANForm.tcPANEmpty))
                lPanError = true;
        }

        /// <summary>
        /// Runs the delivery query with the PAN and branch stored by the list handler.
        /// </summary>
        void objClientPANForm_OkClickEvent(object sender, EventArgs e)
        {
            CallNetFinalDelivery();
        }

        /// <summary>
        /// Collapses NavPane and re-enables the buttons on every result. Zoom limits are applied
        /// again through EnableButtons. The code and name shown on the grid view change only when
        /// the data loads; the list is bound either way.
        /// </summary>
        void _QueryDataProxy_getNetFinalDeliveryCompleted(object sender, QueryDataProxy.getNetFinalDeliveryCompletedEventArgs e)
        {
            _QueryDataProxy.getNetFinalDeliveryCompleted -= new EventHandler<QueryDataProxy.getNetFinalDeliveryCompletedEventArgs>(_QueryDataProxy_getNetFinalDeliveryCompleted);
            NavPane.IsExpanded = false; //default Nav Pane to Unexpand for alignment of columns
            listNetFinalDel = new List<UltimateStatusDeliveryEntity>();
            ShowTimer = false;
            EnableButtons(true);
            if (frmNewBrowse != null)
                ShowTimer = false;
            if (DeCompressor.ErrorHandle(this, e.Error) && DeCompressor.Execute(e.Result, out listNetFinalDel, true))
            {
                if (isZoomWind)
                {
                    // In zoom mode the typed code becomes the criteria's OOWNCODE, so later email
                    // and export calls use it.
                    dgvUltimateStatusDel.ClientCode = objUltimateStatusDeliveryCriteria.OOWNCODE = this.ctxtAccCode.Text;
                }
                else
                {
                    dgvUltimateStatusDel.ClientCode = objUltimateStatusDeliveryCriteria.OOWNCODE;
                }
                dgvUltimateStatusDel.ClientName = objUltimateStatusDeliveryCriteria.FIBSACCT;
            }
            // A browse request fills the popup grid and clears IsBrowseClick, so the next refresh
            // or paging fills the main grid again.
            if (IsBrowseClick)
            {
                frmNewBrowse.GridControl.ItemsSource = listNetFinalDel;
                IsBrowseClick = false;
                frmNewBrowse.EnableButton(true);
            }
            else
            {
                gridUltimateStatusDel.ItemsSource = listNetFinalDel;
            }
        }

        /// <summary>
        /// Fills the firm and product combos from the two containers. The user's current firm is
        /// preselected, and the first product becomes the default selection and the ProductCode.
        /// </summary>
        private void _QueryDataProxy_getGeneralUltimateStatusDetailsCompleted(object sender, QueryDataProxy.getGeneralUltimateStatusDetailsCompletedEventArgs e)
        {
            _QueryDataProxy.getGeneralUltimateStatusDetailsCompleted -= new EventHandler<QueryDataProxy.getGeneralUltimateStatusDetailsCompletedEventArgs>(_QueryDataProxy_getGeneralUltimateStatusDetailsCompleted);
            mListContainer = new List<ListContainer>();
            listFirmDetails = new List<AllCompanies>();
            listProduct = new List<ProductMaster>();
            if (DeCompressor.ErrorHandle(this, e.Error) && DeCompressor.Execute(e.Result, out mListContainer))
            {
                cboFirmCriteria.ItemsSource = listFirmDetails = DeCompressor.Execute<List<AllCompanies>>(mListContainer[0].ListItem);
                // First() picks the firm whose Firmnumber equals the logged-in user's FirmNumber.
                cboFirmCriteria.SelectedItem = listFirmDetails.Where(p => p.Firmnumber.Equals(BriroRex.User._Current.FirmNumber)).First();
                cboProduct.ItemsSource = listProduct = DeCompressor.Execute<List<ProductMaster>>(mListContainer[1].ListItem);
                // ProductCode stores the code as a string, the same form that
                // cboProduct_PopupClosed joins with commas.
                objUltimateStatusDeliveryCriteria.ProductCode = Convert.ToString(listProduct[0].NPRODUCTCODE);
                cboProduct.SelectedItem = listProduct[0];
            }
        }

        /// <summary>
        /// Exports all accounts. It drops the rows with zero net stock, sorts them, and temporarily
        /// adds code and name columns at the front of the main grid. The final lambda puts back the
        /// on-screen rows and removes those columns. On a service error it shows the error and
        /// stops the timer; on a failed decompression it only stops the timer.
        /// </summary>
        void _QueryDataProxy_GetUltimateReportAllClientCompleted(object sender, QueryDataProxy.GetUltimateReportAllClientCompletedEventArgs e)
        {
            _QueryDataProxy.GetUltimateReportAllClientCompleted -= new EventHandler<QueryDataProxy.GetUltimateReportAllClientCompletedEventArgs>(_QueryDataProxy_GetUltimateReportAllClientCompleted);
            if (e.Error != null)
            {
                ShowTimer = false;
                MyMessageHelperEx.ShowServiceError(this, e.Error);
            }
            else
            {
                lstUltimateStatusDeliveryEntity = null;    //Export To Excel for Entire Accounts
                if (DeCompressor.Execute(e.Result, out lstUltimateStatusDeliveryEntity, true))
                {
                    //now since we are going to add two new columns on 1st and 2nd position we will remove those columns if already there
                    NavPane.IsExpanded = false; //default Nav Pane to Unexpand for alignment of columns

                    // Now we are creating copy of list without Zero Net Stock Grid records in another temporary grid
                    // And then finally we will be exporting that grid only
                    List<UltimateStatusDeliveryEntity> List = ListHelperS.copy(listNetFinalDel); //just referenced in memory so no need to pass CustomCopy
                    // This is the same GridControl object as gridUltimateStatusDel, so the columns
                    // and rows set below appear on the visible grid until the export's final
                    // lambda restores it.
                    GridControl GridControlTemp = gridUltimateStatusDel;
                    // Only rows with a non-zero NetStock are exported; for example a holding whose
                    // NetStock is 0 is left out even if it has purchases or sales.
                    var exportList = lstUltimateStatusDeliveryEntity.Where(p => p.NetStock != 0).ToList();

                    GridColumn Code = null, Name = null;

                    if (FormType == FormTypeName.FrmTypeScrip)
                    {
                        Code = new GridColumn() { FieldName = "ScripCode", Header = "Scrip Code", Width = 100, Visible = true };
                        Name = new GridColumn() { FieldName = "ScripName", Header = "Scrip Name", Width = 100, Visible = true };
                        // Scrip mode sorts by scrip name, then scrip code, then client name.
                        // Client mode below sorts by client name, then client code, then scrip
                        // name.
                        exportList = exportList.OrderBy((X) => X.ScripName).ThenBy((Y) => Y.ScripCode).ThenBy((Z) => Z.ClientName).ToList<UltimateStatusDeliveryEntity>();
                    }
                    else if (FormType == FormTypeName.FrmTypeClient)
                    {
                        Code = new GridColumn() { FieldName = "ClientCode", Header = "Client Code", Width = 100, Visible = true };
                        Name = new GridColumn() { FieldName = "ClientName", Header = "Client Name", Width = 100, Visible = true };
                        exportList = exportList.OrderBy((X) => X.ClientName).ThenBy((Y) => Y.ClientCode).ThenBy((Z) => Z.ScripName).ToList<UltimateStatusDeliveryEntity>();
                    }

                    // Code goes to position 0 and name to position 1, ahead of the generated
                    // columns.
                    GridControlTemp.Columns.Insert(0, Code);
                    GridControlTemp.Columns.Insert(1, Name);

                    GridControlTemp.ItemsSource = exportList;
                    // The title carries the form type and the user's financial year, then the POA
                    // date as dd/MM/yyyy and the firm number; for example 5 March gives 05/03
                    // followed by the year.
                    var ReportName = string.Format("{0} Global Ultimate Delivery+Shares For F.Y.: {1}|", (FormType == FormTypeName.FrmTypeClient) ? "Client" : "Scrip", BriroRex.User._Current.FinancialYear);
                    ReportName += string.Format("POA Date : {0} Firm Criteria : {1}", objUltimateStatusDeliveryCriteria.POADate.ToString("dd/MM/yyyy"), objUltimateStatusDeliveryCriteria.FirmNumber);
                    var Export = ExportToExcel.ExportDataGrid(gridUltimateStatusDel, "UltimateStatusDelivery", "UltimateStatusDelivery", ReportName, CurrentCompany.Companyname, "", "", AppResources.XLVersion, 0, () =>
                    {
                        gridUltimateStatusDel.ItemsSource = List;
                        GridControlTemp.Columns.Remove(Code);
                        GridControlTemp.Columns.Remove(Name);
                        ShowTimer = false;
                    });
                }
                else
                    ShowTimer = false;
            }
        }
        #endregion
        #region IBaseControl Members

        /// <summary>
        /// Returns the tab title for the two form types; any other FormType value gives an empty
        /// title.
        /// </summary>
        public string GetTitle()
        {
            string _title = string.Empty;
            if (FormType == FormTypeName.FrmTypeClient)
                _title = "Stock Holdings (Client Wise)";
            if (FormType == FormTypeName.FrmTypeScrip)
                _title = "Stock Holdings (Scrip Wise)";
            return _title;
        }

        /// <summary>
        /// Points callers that set the starting focus to the firm combo, the same control the
        /// Loaded handler focuses.
        /// </summary>
        public System.Windows.Controls.Control DefaultFocusableControl
        {
            get
            {
                return this.cboFirmCriteria;
            }
        }

        /// <summary>
        /// This screen supplies no backstage, CRUD control or Excel parameters through these
        /// IBaseControl members; they return null or do nothing.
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
        { }

        public object GetExcelParameters()
        { return null; }
        #endregion

    }
}
