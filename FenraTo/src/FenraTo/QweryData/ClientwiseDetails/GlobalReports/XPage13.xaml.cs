/*
 * Builds a screen that lists delivery status either per account or per scrip, depending on the
 * form type it is given, and offers actions on the rows. The constructor loads company and product
 * lists, and a later client lookup fills a picker and a pager; choosing a client copies its codes
 * into one shared criteria object and then requests that client's delivery rows for the grid.
 * Refresh, print, mail, Excel export and browse all read that same criteria object, and each
 * service call creates a fresh proxy whose completion handler detaches itself before doing
 * anything else. The flags isRefresh, blSearchBySecurity and _blSearchByclient decide which grid
 * or window receives a result, so they must be set before the matching request starts.
 */
using AppControls;
using DevExpress.Xpf.Grid;
using FenraTo.AuthenticationProxy;
using FenraTo.Common;
using FenraTo.MainReportProxy;
using FenraTo.QueryDataProxy;
using FenraTo.ReportDataProxy;
using FenraTo.QweryData.ClientwiseDetails.GlobalReports;
using Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using A;

namespace FenraTo.QweryData.ClientwiseDetails.GlobalReports
{
    /// <summary>
    /// Interaction logic for XPage13.xaml
    /// </summary>
    public partial class UltimateDeliveryStatus:BaseControl,IBaseControl
    {
        #region "Declarations"
        /// <summary>
        /// Backing field for FormType. AccountWise and ScripWise choose the labels, the column
        /// specs, the filter strings and the angle numbers throughout the class.
        /// </summary>
        private FormTypeName formType;
        List<AllCompanies> listAllCompanies = null;
        List<ProductMaster> listProductMasters = null;
        /// <summary>
        /// Clients returned by the client-list services. Each client-list callback replaces this
        /// list, and the client-table callback resets it to null when it finishes, which is the
        /// state PrintReport tests for.
        /// </summary>
        protected internal List<ClientEntity> listClients = null;
        /// <summary>
        /// Delivery rows for the current client, shown in the main grid or in the browse tab. The
        /// Excel export copies this list first so it can put the rows back afterwards.
        /// </summary>
        protected internal List<UltimateStatusDeliveryEntity> listNetFinalDel = null;
        /// <summary>
        /// Shared criteria bound as DataContext of the input layout, so editors write into it
        /// directly. Every request in this class reads its codes, dates and angle numbers from this
        /// one instance, so a change made for one call carries over to the next.
        /// </summary>
        protected internal UltimateStatusDeliveryCriteria objUltimateStatusDeliveryCriteria = null;       
        NotionalProfitLoss.NotionalProfitLossClientFile objReport = null;
        private BrowsePopup BrowseSearch = null;
        /// <summary>
        /// Raised by ShowNetFinalDelivery. It makes CallNetFinalDelivery ask for angle 2 with empty
        /// codes, and it makes the delivery callback fill the browse grid instead of the main grid.
        /// The callback clears it again.
        /// </summary>
        private bool isRefresh = false;        
        /// <summary>
        /// Service proxies are replaced on each call rather than reused; Dispose detaches the
        /// handlers from whichever instance is current and aborts it.
        /// </summary>
        QueryDataServiceClient qCient = null;
        ReportDataServiceClient rCient = null;
        MainReportServiceClient mCient = null;
        AuthenticationServiceClient mOption = null;        
        public MyDxWindow dxBillPrint = null;
        /// <summary>
        /// Set only by the zoom constructor. It switches off most action buttons, restricts the
        /// client lookup to the current code and changes how the mail export finds the client.
        /// </summary>
        private bool _IsZoom = false;
        /// <summary>
        /// Set by ADClientList. When true, a client-list result fills the name picker and the
        /// pager; when false, the first returned client is taken as the typed-code match.
        /// </summary>
        private bool _blSearchByclient = false;
        /// <summary>
        /// True only after PrintReport found no client list. A client-list result then opens the
        /// print window instead of filling any controls.
        /// </summary>
        private bool blSearchBySecurity = false;
        /// <summary>
        /// Account code kept between the export callback and the client-table callback, where it is
        /// trimmed and matched against OOWNCODE.
        /// </summary>
        private string strAccCode = string.Empty;
        /// <summary>
        /// Client and branch values taken from the first client of a typed-code lookup. They are
        /// sent as the last two arguments of every getNetFinalDeliveryAsync call until the next
        /// lookup overwrites them.
        /// </summary>
        private string strclientcode = string.Empty;
        /// <summary>
        /// Column spec strings for SearchBox.Generate. AddSearchLayOut and FnOpenForm both rebuild
        /// them from empty, so after the browse tab opens they no longer describe the main grid.
        /// </summary>
        private string strColumnNames = string.Empty;
        private string strColumnHeaders = string.Empty;
        private string strColumnWidths = string.Empty;
        private string strRangeProp = string.Empty;
        private string strFieldTypes = string.Empty;
        private string strColumnFormats = string.Empty;
        SearchBox ucsearch = null;
        List<ListContainer> pListContainer = null;
        /// <summary>
        /// Rows returned by the all-client export request; only rows with nonzero NetStock are
        /// written to Excel.
        /// </summary>
        private List<UltimateStatusDeliveryEntity> lstUltimateDel = null;

        /// <summary>
        /// Mail parameters rebuilt by each export callback before the mail window opens.
        /// </summary>
        EmailParameter objEmailParameter = null;
        /// <summary>
        /// Rows for the shortcut-key grid. Each row holds three translated strings, and the list is
        /// filled once in ADClientListBinding.
        /// </summary>
        List<tbllds> cmbtblItem = new List<tbllds>();
        MyDxWindow dxSendMail;
        /// <summary>
        /// File path returned by the export service, kept for the case where the client table must
        /// be fetched before the mail window can open.
        /// </summary>
        private string strFilePath = string.Empty;
        private bool _boolClntNameAdded = false;
        private FenraTo.Common.ClientPAN objClientPANForm = null;
        private string strbrcode = string.Empty;


        #endregion
        
        /// <summary>
        /// Initial Constructor of Class UltimateDeliveryStatus
        /// </summary>
        public UltimateDeliveryStatus(FormTypeName _FormType)
        {
            // Required to initialize variables
            InitializeComponent();
            // The shortcut rows are built first. FormType is assigned before FormIntialization and
            // AddSearchLayOut run because both of them branch on it.
            ADClientListBinding();
            _CurrActionControl = ucNavigationControl;
            _MyButtonControl = myBtnadvancedSearch;

            FormType = _FormType;

            FormIntialization();

            // Starts the asynchronous load of companies and products. The combo boxes stay empty
            // until the completion handler fills them.
            getGeneralUltimateDetails();

            AddActionControlFunctionality();

            AddSearchLayOut();

            // Action buttons stay disabled until the first delivery result arrives, because the
            // delivery callback is what enables them.
            EnableDisableActionButtons(false);
            navSummary.Focus();
            // Focus is queued through the Dispatcher so it runs after the Loaded handling has
            // completed, and it lands on the company combo rather than on navSummary.
            this.Loaded += (s, e) =>
            {
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    cboEntire.Focus();

                }));
            };
        }

        /// <summary>
        /// Zoomed variant: it keeps the ZoomCalled flag for later checks, wires the actions after
        /// the column layout is built and hides the navigation summary. It sets no focus and no
        /// advanced-search button.
        /// </summary>
        public UltimateDeliveryStatus(bool ZoomCalled)
        {
            InitializeComponent();
            ADClientListBinding();
            _IsZoom = ZoomCalled;
            _CurrActionControl = ucNavigationControl;
            FormIntialization();
            getGeneralUltimateDetails();
            AddSearchLayOut();
            EnableDisableActionButtons(false);
            AddActionControlFunctionality();
            navSummary.Visibility = Visibility.Collapsed;
        }
        /// <summary>
        /// Builds the shortcut-key rows from translated and string-table texts, in the order shown,
        /// and passes the whole list to ShortcutKeyInfo.FillGrid.
        /// </summary>
        void ADClientListBinding()
        {
            cmbtblItem.Add(new tbllds { STr1 = Master.Translate("Global.S54"), STr2 = Master.Translate("Global.S68"), STr3 = Master.Translate("Global.S81") });
            cmbtblItem.Add(new tbllds { STr1 = Master.Translate("Mailformatslist.MFL246"), STr2 = Master.Translate("Mailformatslist.MFL247"), STr3 = Master.Translate("Mailformatslist.MFL248") });
            cmbtblItem.Add(new tbllds { STr1 = Master.Translate("Global.BOS52"), STr2 = Master.Translate("Global.S38"), STr3 = Master.Translate("Global.BOS52") });
            cmbtblItem.Add(new tbllds { STr1 = Master.Translate("Global.S54"), STr2 = Master.Translate("Global.S68"), STr3 = Master.Translate("Global.S81") });
            cmbtblItem.Add(new tbllds { STr1 = Master.Translate("Mailformatslist.MFL246"), STr2 = Master.Translate("Mailformatslist.MFL247"), STr3 = Master.Translate("Mailformatslist.MFL248") });
            cmbtblItem.Add(new tbllds { STr1 = Master.Translate("mailformatslist.MFL258"), STr2 = Master.Translate("Mailformatslist.MFL259"), STr3 = Strings.Get(21921) });
            cmbtblItem.Add(new tbllds { STr1 = Master.Translate("mailformatslist.MFL260"), STr2 = Master.Translate("Mailformatslist.MFL261"), STr3 = Strings.Get(22004) });
            cmbtblItem.Add(new tbllds { STr1 = Master.Translate("Client.S34"), STr2 = Master.Translate("Client.S38"), STr3 = Master.Translate("msgquery.S38") });
            cmbtblItem.Add(new tbllds { STr1 = Master.Translate("mailformatslist.MFL265"), STr2 = Master.Translate("Client.S32"), STr3 = Master.Translate("Msgquery.S38") });
            ShortcutKeyInfo.FillGrid(cmbtblItem, true);
        }

        /// <summary>
        /// Private wrapper over formType; only code inside this class can change it.
        /// </summary>
        private FormTypeName FormType
        {
            get { return formType; }
            set { formType = value; }
        }

        /// <summary>
        /// Sets up the controls for the form type and creates the bound criteria. It must run
        /// before any request because every request dereferences objUltimateStatusDeliveryCriteria.
        /// </summary>
        private void FormIntialization()
        {
            // The print-type selection is read by index elsewhere: index 0 clears the product
            // filter in CallNetFinalDelivery, and index 1 makes a product mandatory in
            // ValidateCriteria.
            cboPrintType.ItemsSource = new OutputCriteriaList();
          
            // ScripWise relabels the code field, uses the FullClientDetails popup template and
            // hides the send-mail action; AccountWise only widens the picker popup to 750.
            if (FormType == FormTypeName.ScripWise)
            {
                ltxtclientcode.Label = Strings.Get(30070);
                ictxtclientcode_connectivity.NullText = Strings.Get(30091);
                ictxtclientname.PopupContentTemplate = Application.Current.Resources["FullClientDetails"] as ControlTemplate;
                ictxtclientname.PopupMaxWidth = 450;
                ucNavigationControl.ShowSendMail = false; 
            }
            else if(FormType==FormTypeName.AccountWise)
                ictxtclientname.PopupMaxWidth = 750;

            // The criteria is created and bound in one step. The defaults are firm flag 1,
            // OpCriteria 1, EntireAccounts 1, POADate set to now and no page skip, and the bound
            // editors change them from there.
            AddINLayoutControl.DataContext = objUltimateStatusDeliveryCriteria = new UltimateStatusDeliveryCriteria()
            {
                CurrentFirm = 1,
                POADate = DateTime.Now,
                FormType = FormType,
                OpCriteria = 1,
                FileName = Master.Translate("Mailformatslist.MFL9"),
                ReportType = Master.Translate("global.msg7"),
                PageSkipPerClient = 0, 
                EntireAccounts=1                               
            };
            // The name picker stays disabled until ADClientList has validated the criteria and
            // started the client lookup.
            ictxtclientname.IsEnabled = false;
        }

        /// <summary>
        /// The result is handled by _QueryDataProxy_getGeneralUltimateStatusDetailsCompleted, which
        /// fills the company and product combos.
        /// </summary>
        private void getGeneralUltimateDetails()
        {
            qCient = Proxy.GetQueryDataClient();
            qCient.getGeneralUltimateStatusDetailsAsync();
            qCient.getGeneralUltimateStatusDetailsCompleted += new EventHandler<getGeneralUltimateStatusDetailsCompletedEventArgs>(_QueryDataProxy_getGeneralUltimateStatusDetailsCompleted);
        }

        /// <summary>
        /// Used by Refresh and by pager moves to reload the current client's rows from the
        /// criteria.
        /// </summary>
        private void getNetFinalDelivery()
        {
            CallNetFinalDelivery();
        }

        /// <summary>
        /// Records an option-history entry with form-specific translated texts and number, then
        /// starts the all-client Excel export.
        /// </summary>
        private void LoadAllClient(DevExpress.Xpf.Grid.GridControl GridCOntrol,bool reload=true)
        {
           
            mOption = Proxy.GetAuthenticationClient();
            if (FormType == FormTypeName.AccountWise)
                mOption.OptionHistoryAsync(Master.Translate("Client.S91"), Master.Translate("CommonHelp.H843"), 1007);
            else if (FormType == FormTypeName.ScripWise)
                mOption.OptionHistoryAsync(Master.Translate("Client.S92"), Master.Translate("CommonHelp.H928"), 1008);

            // Cleared so that a client-list result arriving later fills the controls instead of
            // opening the print window.
            blSearchBySecurity = false;
            FnExportAllClients();
        }

        /// <summary>
        /// Both branches open the print window. When no client list is loaded, the flag is raised
        /// first so that a client-list result arriving afterwards is also routed to the print
        /// window.
        /// </summary>
        private void PrintReport()
        {
            if (listClients == null)
            {
                blSearchBySecurity = true;
                ShowPrintWindow();
            }
            else
                ShowPrintWindow();
        }

        /// <summary>
        /// Hosts the print control in a centred, fixed-size modal window sized to its content.
        /// ShowDialog blocks here until the user closes that window.
        /// </summary>
        private void ShowPrintWindow()
        {
            // The print control is given this screen and the zoom flag, so it can read the
            // criteria and the lists exposed as protected internal.
            objReport = new NotionalProfitLoss.NotionalProfitLossClientFile(this, _IsZoom);
            dxBillPrint = new MyDxWindow();
            dxBillPrint.Top = dxBillPrint.Left = 0;
            dxBillPrint.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            dxBillPrint.ResizeMode = ResizeMode.NoResize;
            dxBillPrint.SizeToContent = SizeToContent.WidthAndHeight;
            dxBillPrint.HorizontalAlignment = HorizontalAlignment.Stretch;
            dxBillPrint.VerticalAlignment = VerticalAlignment.Stretch;
            dxBillPrint.Title = Strings.Get(179011);
            dxBillPrint.Content = objReport;
            dxBillPrint._CurrMyButton = objReport.myBtnPrint;
            dxBillPrint.ShowDialog();
            dxBillPrint.Closed += new EventHandler(dxBillPrint_Closed);
        }

        /// <summary>
        /// Drops the print window reference so that Dispose has nothing left to clean up for it.
        /// </summary>
        private void dxBillPrint_Closed(object sender, EventArgs e)
        {
            dxBillPrint = null;
        }

        /// <summary>
        /// Requests rows for all clients. objCriteria is the same instance as the shared criteria,
        /// not a copy, so the AngleSelection written here stays on it for later calls.
        /// </summary>
        private void FnExportAllClients()
        {
            ShowTimer = true;
            UltimateStatusDeliveryCriteria objCriteria = objUltimateStatusDeliveryCriteria;
            // Example: AccountWise sets angle 2; ScripWise, or any other form type, sets angle 3.
            objCriteria.AngleSelection = objCriteria.FormType == FormTypeName.AccountWise ? 2 : 3;
            qCient = Proxy.GetQueryDataClient();
            qCient.GetUltimateReportAllClientAsync(objCriteria);
            qCient.GetUltimateReportAllClientCompleted += new EventHandler<GetUltimateReportAllClientCompletedEventArgs>(_QueryDataProxy_GetUltimateReportAllClientCompleted);
        }

        /// <summary>
        /// Exports the current client's report for mailing. The returned file path is handled by
        /// _ReportProxy_ExportUltimateRptCompleted, which opens the mail window.
        /// </summary>
        private void SendReport()
        {
            blSearchBySecurity = false;
            ShowTimer = true;
            // EntireAccounts is switched to 0 on the shared criteria. The value stays at 0 for
            // later requests because nothing in this class sets it back to 1.
            objUltimateStatusDeliveryCriteria.EntireAccounts = 0;
            // With OpCriteria 1 the product list is ignored, so the product filter is emptied
            // before the export.
            if (objUltimateStatusDeliveryCriteria.OpCriteria == 1)
                objUltimateStatusDeliveryCriteria.ProductCode = string.Empty;

            // Example: for OOWNCODE A1 and BrCode B2, ClientFilter becomes A1, then the translated
            // separator, then B2, then the translated suffix, and the request uses angle 2.
            // ScripWise sends the code alone with angle 3.
            if (FormType == FormTypeName.AccountWise)
            {
                objUltimateStatusDeliveryCriteria.ClientFilter = objUltimateStatusDeliveryCriteria.OOWNCODE + Master.Translate("CommonFiles.Export.CEXP15") + objUltimateStatusDeliveryCriteria.BrCode + Master.Translate("BrowseCommonMultiScreen.BCM6");
                objUltimateStatusDeliveryCriteria.AngleSelection = 2;
            }
            else if (FormType == FormTypeName.ScripWise)
            {
                objUltimateStatusDeliveryCriteria.ScripFilter = objUltimateStatusDeliveryCriteria.OOWNCODE;
                objUltimateStatusDeliveryCriteria.AngleSelection = 3;
            }

            rCient = Proxy.GetReportDataClient();
            rCient.ExportUltimateRptAsync(objUltimateStatusDeliveryCriteria);
            rCient.ExportUltimateRptCompleted += new EventHandler<ExportUltimateRptCompletedEventArgs>(_ReportProxy_ExportUltimateRptCompleted);
        }

        /// <summary>
        /// Switches the screen to name-picker mode and loads the client list when the criteria pass
        /// validation. When validation fails, the message is anchored to the product combo and
        /// nothing is requested.
        /// </summary>
        private void ADClientList()
        {
            _blSearchByclient = true;
            // Hides the code box and its display, and shows the name picker and the code display
            // next to it.
            ictxtclientcode.Visibility = ictxtclientname_connectivity.Visibility = Visibility.Collapsed;
            ictxtclientname.Visibility = ictxtclientcode_connectivity.Visibility = Visibility.Visible;
            string strErrMsg = ValidateCriteria();
            if (string.IsNullOrWhiteSpace(strErrMsg))
            {
                ictxtclientname.IsEnabled = true;
                CheckEntireAccount();
            }
            else
                MyMessageHelper.ShowMessage(strErrMsg, cmbProduct);
        }

        /// <summary>
        /// Requests the client list that fills the picker. ClientAngleSelection is 18 for
        /// AccountWise and 19 for ScripWise, and no value is written for other form types.
        /// </summary>
        private void CheckEntireAccount()
        {
            ShowTimer = true;
            string condt = string.Empty;
            qCient = Proxy.GetQueryDataClient();
            if (FormType == FormTypeName.AccountWise)
                objUltimateStatusDeliveryCriteria.ClientAngleSelection = 18;
            else if (FormType == FormTypeName.ScripWise)
                objUltimateStatusDeliveryCriteria.ClientAngleSelection = 19;

            // In zoom mode on AccountWise the lookup is narrowed to the current OOWNCODE; its
            // single quotes are doubled before it is placed between the two string-table
            // fragments.
            if (_IsZoom && FormType == FormTypeName.AccountWise)
                condt = Strings.Get(30243) + QuoteLiteral(objUltimateStatusDeliveryCriteria.OOWNCODE) + Strings.Get(11355);

            // Firm number and POADate come from the bound criteria, so changes made in the editors
            // take effect in this lookup.
            qCient.getNetFinalClientListAsync(objUltimateStatusDeliveryCriteria.ClientAngleSelection, Master.Translate("CommonFiles.helpfiles.CH22"), condt, objUltimateStatusDeliveryCriteria.FirmNumber, objUltimateStatusDeliveryCriteria.POADate);
            qCient.getNetFinalClientListCompleted += new EventHandler<getNetFinalClientListCompletedEventArgs>(_QueryDataProxy_getNetFinalClientListCompleted);
        }

        /// <summary>
        /// Called with the pager index. The index is matched against RECORDNUMBER, not against the
        /// position in the list; for example, index 3 picks the client whose RECORDNUMBER is 3.
        /// </summary>
        private void getClientList(int Index)
        { 
            if (listClients != null && listClients.Count > 0)
            {
                // When several clients share that RECORDNUMBER, only the first is used. When none
                // match, nothing is loaded.
                var clientList = (from a in listClients where a.RECORDNUMBER.Equals(Index) select a).ToList();
                if (clientList.Count > 0)
                {
                    FillAccountDetails(clientList[0]);
                    getNetFinalDelivery();
                }   
            }
        }

        /// <summary>
        /// Copies the client's code, account and branch into the criteria; the next delivery
        /// request reads them from there.
        /// </summary>
        private void FillAccountDetails(ClientEntity objClient)
        {
            objUltimateStatusDeliveryCriteria.OOWNCODE = objClient.OOWNCODE;
            objUltimateStatusDeliveryCriteria.FIBSACCT = objClient.FIBSACCT;
            objUltimateStatusDeliveryCriteria.BrCode = objClient.BRCODE;
        }

        /// <summary>
        /// To fill account details of the client selected in the list.
        /// </summary>
        private void FnLostFocus()
        {
                // Works only when the picker has text and a client list is loaded. The selected
                // item is cast to ClientEntity and its codes are copied into the criteria.
                if (!string.IsNullOrEmpty(ictxtclientname.Text) && listClients != null)
                {
                    if (listClients.Count > 0)
                    {
                        ClientEntity currentClient = (ClientEntity)ictxtclientname.SelectedItem;
                        FillAccountDetails(currentClient);
                        // The pager is moved only when it shows a different record, so it stays in
                        // step with the picker.
                        if (currentClient.RECORDNUMBER != ucNavigationControl.ActiveIndex)
                            ucNavigationControl.ActiveIndex = currentClient.RECORDNUMBER;
                    }
                }      
        }

        /// <summary>
        /// Looks up the typed code when the code box loses focus. The callback then takes the first
        /// client returned, unless an earlier ADClientList call left picker mode switched on.
        /// </summary>
        private void ctxtAccCode_LostFocus(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(ictxtclientcode.Text))
            {
                ShowTimer = true;
                blSearchBySecurity = false;
                qCient = Proxy.GetQueryDataClient();
                string condt = string.Empty;
                
                if (FormType == FormTypeName.AccountWise)
                {
                    // The code is placed into a translated condition template after its quotes are
                    // doubled. AccountWise and ScripWise use different templates and angles 18 and
                    // 19.
                    condt = string.Format(Master.Translate("CommonFiles.helpfiles.CH99"), QuoteLiteral(this.ictxtclientcode.Text));
                    objUltimateStatusDeliveryCriteria.ClientAngleSelection = 18;
                }
                else if (FormType == FormTypeName.ScripWise)
                {
                    condt = string.Format(Master.Translate("CommonFiles.helpfiles.CH101"), QuoteLiteral(this.ictxtclientcode.Text));
                    objUltimateStatusDeliveryCriteria.ClientAngleSelection = 19;
                }

                // An empty code box starts no request, so the criteria keep the previous client.
                qCient.getNetFinalClientListAsync(objUltimateStatusDeliveryCriteria.ClientAngleSelection, Master.Translate("CommonFiles.helpfiles.CH22"),condt, objUltimateStatusDeliveryCriteria.FirmNumber, objUltimateStatusDeliveryCriteria.POADate);
                qCient.getNetFinalClientListCompleted += new EventHandler<getNetFinalClientListCompletedEventArgs>(_QueryDataProxy_getNetFinalClientListCompleted);
            }
        }

        /// <summary>
        /// Doubles every single quote so that the value can sit inside a quoted literal. For
        /// example, AB'C becomes AB''C, and null is returned as null.
        /// </summary>
        private static string QuoteLiteral(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }
               
        /// <summary>
        /// Requests delivery rows using the codes held in the criteria. The completion handler
        /// chooses between the main grid and the browse grid according to isRefresh.
        /// </summary>
        public void CallNetFinalDelivery()
        {
            // During a browse refresh the timer is left alone here, because ShowNetFinalDelivery
            // switches it on right after this call.
            if (!isRefresh)
            {
                if (!ShowTimer)
                    ShowTimer = true;
            }
            string strCode = string.Empty;
            string strScrip = string.Empty;
           
            // Print type 0 means no product filter, so OpCriteria is forced to 1 and the product
            // codes are emptied on the shared criteria.
            if (cboPrintType.SelectedIndex == 0)
            {
                objUltimateStatusDeliveryCriteria.OpCriteria = 1;
                objUltimateStatusDeliveryCriteria.ProductCode = string.Empty;
            }

           
            // AccountWise sends a code string in the form code, separator, branch, suffix with
            // angle 1. ScripWise sends the code as the scrip argument with angle 3.
            if (FormType == FormTypeName.AccountWise)
            {
                
                strCode = objUltimateStatusDeliveryCriteria.OOWNCODE + Master.Translate("CommonFiles.Export.CEXP15") + objUltimateStatusDeliveryCriteria.BrCode + Master.Translate("BrowseCommonMultiScreen.BCM6");
                objUltimateStatusDeliveryCriteria.AngleSelection = 1;
            }
            else if (FormType == FormTypeName.ScripWise)
            {
                strScrip = objUltimateStatusDeliveryCriteria.OOWNCODE;
                objUltimateStatusDeliveryCriteria.AngleSelection = 3;
            }
           
            // A browse refresh overrides both branches: the code and scrip arguments are emptied
            // and angle 2 is used.
            if (isRefresh ) {
                strCode = strScrip = string.Empty;
                objUltimateStatusDeliveryCriteria.AngleSelection = 2;
            }
            qCient = Proxy.GetQueryDataClient();
            // The last two arguments are the client and branch values remembered from the latest
            // typed-code lookup, and they are empty until such a lookup succeeds.
            qCient.getNetFinalDeliveryAsync(objUltimateStatusDeliveryCriteria.AngleSelection, objUltimateStatusDeliveryCriteria.FirmNumber, objUltimateStatusDeliveryCriteria.POADate, objUltimateStatusDeliveryCriteria.OpCriteria, strCode, strScrip, objUltimateStatusDeliveryCriteria.CurrentFirm, objUltimateStatusDeliveryCriteria.ProductCode, strclientcode,strbrcode);
            qCient.getNetFinalDeliveryCompleted += new EventHandler<getNetFinalDeliveryCompletedEventArgs>(_QueryDataProxy_getNetFinalDeliveryCompleted);
        }

        /// <summary>
        /// Rebuilds the main grid's columns. Each of the six spec strings starts from empty, takes
        /// two form-specific pieces and then shared pieces, and all six go to SearchBox.Generate
        /// together.
        /// </summary>
        private void AddSearchLayOut()
        {   
            // Existing columns are removed first so that repeated calls do not stack columns.
            gridUltimateStatusDel.Columns.Clear();
            strColumnNames = strColumnHeaders = strColumnWidths = strRangeProp = strFieldTypes = strColumnFormats = string.Empty;

            // For a form type other than AccountWise or ScripWise, only the shared pieces are
            // added to each spec.
            if (FormType == FormTypeName.ScripWise)
            {
                strColumnHeaders += Strings.Get(179421);
                strColumnHeaders += Strings.Get(179555);
            }
            else if (FormType == FormTypeName.AccountWise)
            {
                strColumnHeaders += Strings.Get(179703);
                strColumnHeaders += Strings.Get(179835);
            }
            strColumnHeaders += Strings.Get(180003);
            strColumnHeaders += Strings.Get(180229);
            strColumnHeaders += Strings.Get(180350);
            strColumnHeaders += Strings.Get(180512);
            strColumnHeaders += Strings.Get(180806);

            if (FormType == FormTypeName.ScripWise)
            {
                strColumnNames += Strings.Get(181138);
                strColumnNames += Strings.Get(181263);
            }
            else if (FormType == FormTypeName.AccountWise)
            {
                strColumnNames += Strings.Get(181431);
                strColumnNames += Strings.Get(181554);
            }
            strColumnNames += Strings.Get(181740);
            strColumnNames += Strings.Get(181938);
            strColumnNames += Strings.Get(182017);
            strColumnNames += Strings.Get(182237);
            strColumnNames += Strings.Get(182441);

            if (FormType == FormTypeName.ScripWise)
            {
                strColumnWidths += Strings.Get(182693);
                strColumnWidths += Strings.Get(154751);
            }
            else if (FormType == FormTypeName.AccountWise)
            {
                strColumnWidths += Strings.Get(182718);
                strColumnWidths += Strings.Get(150426);
            }
            strColumnWidths += Strings.Get(182743);
            strColumnWidths += Strings.Get(55771);
            strColumnWidths += Strings.Get(182780);

            if (FormType == FormTypeName.ScripWise)
            {
                strRangeProp += Strings.Get(182859);
                strRangeProp += Strings.Get(182898);
            }
            else if (FormType == FormTypeName.AccountWise)
            {
                strRangeProp += Strings.Get(182955);
                strRangeProp += Strings.Get(163070);
            }
            strRangeProp += Strings.Get(182994);
            strRangeProp += Strings.Get(183067);
            strRangeProp += Strings.Get(183104);

            if (FormType == FormTypeName.ScripWise)
            {
                strFieldTypes += Strings.Get(183254);
                strFieldTypes += Strings.Get(183279);
            }
            else if (FormType == FormTypeName.AccountWise)
            {
                strFieldTypes += Strings.Get(183254);
                strFieldTypes += Strings.Get(183322);
            }
            strFieldTypes += Strings.Get(183367);
            strFieldTypes += Strings.Get(183422);
            strFieldTypes += Strings.Get(183459);

            if (FormType == FormTypeName.ScripWise)
            {
                strColumnFormats += Strings.Get(183570);
                strColumnFormats += Strings.Get(183570);
            }
            else if (FormType == FormTypeName.AccountWise)
            {
                strColumnFormats += Strings.Get(183570);
                strColumnFormats += Strings.Get(51766);
            }
            strColumnFormats += Strings.Get(183595);
            strColumnFormats += Strings.Get(183570);
            strColumnFormats += Strings.Get(183632);

            // The SearchBox is disposed by the using block once Generate has added the columns to
            // gridUltimateStatusDel.
            using (ucsearch = new SearchBox())
            {
                ucsearch.Generate(strColumnHeaders, strColumnNames, strColumnWidths, strRangeProp, strFieldTypes, strColumnFormats, gridUltimateStatusDel, "");
            }
        }

        /// <summary>
        /// Returns an empty string when the criteria are usable, otherwise a translated message.
        /// The product check runs last, so when both checks fail its message is the one returned.
        /// </summary>
        private string ValidateCriteria()
        {
            string strErrMsg = string.Empty;          
            if (cboEntire.SelectedItem == null)
                strErrMsg = Master.Translate("CommonFiles.helpfiles.CH59");          
            // Print type index 1 needs a product selected; other indexes accept an empty product
            // combo.
            if ((cboPrintType.SelectedIndex==1)  &&  (cmbProduct.SelectedItem == null))            
                strErrMsg = Master.Translate("CommonResource.CommonStrings.CPA67");
            return strErrMsg;
        }

        /// <summary>
        /// Runs after a failed client lookup. The picker is disabled and bound to an empty list
        /// rather than null, and the criteria lose their code and account.
        /// </summary>
        private void RemoveEntireAccount()
        {
            ictxtclientname.IsEnabled = false;           
              // listClients becomes an empty list, not null, so a later PrintReport takes the
              // branch without raising blSearchBySecurity.
              ictxtclientname.ItemsSource =  listClients = new List<ClientEntity>();
            objUltimateStatusDeliveryCriteria.OOWNCODE =  objUltimateStatusDeliveryCriteria.FIBSACCT = null;      
        }     

        /// <summary>
        /// Creates a new browse popup on each call and generates its columns. It reuses the shared
        /// spec fields, so the main grid's spec strings are overwritten.
        /// </summary>
        private void FnOpenForm()
        {
            BrowseSearch = new BrowsePopup();
            // The columns are generated only when the new popup's grid has none.
            if (BrowseSearch.GridControl.Columns.Count == 0)
            {
                // The spec strings are rebuilt from empty; each starts with a browse-only piece,
                // then a form-specific piece, then shared pieces.
                strColumnNames = strColumnHeaders = strColumnWidths = strRangeProp = strFieldTypes = strColumnFormats = string.Empty;

                strColumnHeaders += Strings.Get(183711);
                if (FormType == FormTypeName.ScripWise)
                    strColumnHeaders += Strings.Get(179555);
                else if (FormType == FormTypeName.AccountWise)
                    strColumnHeaders += Strings.Get(179835);
                strColumnHeaders += Strings.Get(183867);
                strColumnHeaders += Strings.Get(180229);
                strColumnHeaders += Strings.Get(180350);
                strColumnHeaders += Strings.Get(180512);
                strColumnHeaders += Strings.Get(184063);

                strColumnNames += Strings.Get(184197);
                if (FormType == FormTypeName.ScripWise)
                    strColumnNames += Strings.Get(181263);
                else if (FormType == FormTypeName.AccountWise)
                    strColumnNames += Strings.Get(181554);
                strColumnNames += Strings.Get(184343);
                strColumnNames += Strings.Get(181938);
                strColumnNames += Strings.Get(182017);
                strColumnNames += Strings.Get(182237);
                strColumnNames += Strings.Get(184517);

                strColumnWidths += Strings.Get(184632);
                if (FormType == FormTypeName.ScripWise)
                    strColumnWidths += Strings.Get(154751);
                else if (FormType == FormTypeName.AccountWise)
                    strColumnWidths += Strings.Get(150426);
                strColumnWidths += Strings.Get(184661);
                strColumnWidths += Strings.Get(55771);
                strColumnWidths += Strings.Get(184694);

                strRangeProp += Strings.Get(184753);
                if (FormType == FormTypeName.ScripWise)
                    strRangeProp += Strings.Get(182898);
                else if (FormType == FormTypeName.AccountWise)
                    strRangeProp += Strings.Get(163070);
                strRangeProp += Strings.Get(163070);
                strRangeProp += Strings.Get(183067);
                strRangeProp += Strings.Get(184800);

                strFieldTypes += Strings.Get(154961);
                if (FormType == FormTypeName.ScripWise)
                    strFieldTypes += Strings.Get(183279);
                else if (FormType == FormTypeName.AccountWise)
                    strFieldTypes += Strings.Get(183322);
                strFieldTypes += Strings.Get(184909);
                strFieldTypes += Strings.Get(183422);
                strFieldTypes += Strings.Get(184958);

                strColumnFormats += Strings.Get(51766);
                if (FormType == FormTypeName.ScripWise)
                    strColumnFormats += Strings.Get(183570);
                else if (FormType == FormTypeName.AccountWise)
                    strColumnFormats += Strings.Get(51766);
                strColumnFormats += Strings.Get(185039);
                strColumnFormats += Strings.Get(183570);
                strColumnFormats += Strings.Get(185072);
                
                // This SearchBox is kept in ucsearch and not disposed here; Dispose only sets the
                // field to null.
                ucsearch = new SearchBox();
                ucsearch.Generate(strColumnHeaders, strColumnNames, strColumnWidths, strRangeProp, strFieldTypes, strColumnFormats, BrowseSearch.GridControl, "");
            }
        }

        /// <summary>
        /// Opens the browse tab and fills it with rows for all clients of the current criteria.
        /// </summary>
        private void ShowNetFinalDelivery()
        {
            // isRefresh must be raised before CallNetFinalDelivery so that the request uses angle
            // 2 and the callback writes into BrowseSearch instead of the main grid.
            FnOpenForm(); isRefresh = true;
            string strTabHeading = string.Empty;

            if (FormType == FormTypeName.AccountWise)
            {
                BrowseSearch.ReportSettings.ReportCode = Master.Translate("global.msg7"); 
                strTabHeading= Master.Translate("global.msg2");
            }
            if (FormType == FormTypeName.ScripWise)
            {
                BrowseSearch.ReportSettings.ReportCode = Master.Translate("Mailformatslist.MFL9"); 
                strTabHeading = Master.Translate("Cacdocinfo.S49");
            }
            // The tab heading and report code depend on the form type; for any other type both
            // stay empty.
            DevExpress.Xpf.Core.DXTabItem tabItem = base.AddTabItem(BrowseSearch, strTabHeading);
            base.SelectedTabIndex = 1;
            // The popup's buttons stay disabled until the delivery callback fills its grid and
            // enables them again.
            BrowseSearch.EnableButton(false);
            CallNetFinalDelivery();
            ShowTimer = true;

        }

        /// <summary>
        /// Function which provides Service For all Action Controls at the Mid of the Screen
        /// </summary>
        private void AddActionControlFunctionality()
        {
            // Each delegate starts its work and returns true at once, while the service results
            // arrive later through the callbacks.
            ucNavigationControl.RefreshFunc = FnRefresh;
            ucNavigationControl.PrintFunc = FnPrint;
            ucNavigationControl.SendMailFunc = FnSendMail;
            ucNavigationControl.ExportToExcelFunc = FnExportToExcel;
            ucNavigationControl.BrowseFunc = FnShowNetFinalDel;
            ucNavigationControl.InfoFunc = FnShowShortCutKeyInfo;         
            // The advanced-search button loads the client list into the picker through ToList.
            this.myBtnadvancedSearch.myButtonFunc = FnToList;        
        }

        /// <summary>
        /// Function to Disable or Enable Action Controls at the Mid of the Screen
        /// </summary>
        /// <param name="IfEnable"></param>
        private void EnableDisableActionButtons(bool IfEnable)
        {
            ucNavigationControl.EnableButton(ActionButtonType.Search, IfEnable);
            ucNavigationControl.EnableButton(ActionButtonType.Browse, IfEnable);
            ucNavigationControl.EnableButton(ActionButtonType.Print, IfEnable);
            ucNavigationControl.EnableButton(ActionButtonType.SendMail, IfEnable);
            ucNavigationControl.EnableButton(ActionButtonType.Save, IfEnable);
            ucNavigationControl.EnableButton(ActionButtonType.Refresh, IfEnable);
            ucNavigationControl.EnableButton(ActionButtonType.Info, IfEnable);
            ucNavigationControl.EnableButton(ActionButtonType.BusinessValue, IfEnable);
           
            // In zoom mode six buttons are forced off after the general switch. Only Browse and
            // SendMail follow IfEnable.
            if (_IsZoom)
            {
                ucNavigationControl.EnableButton(ActionButtonType.Print, false);
                ucNavigationControl.EnableButton(ActionButtonType.Save, false);
                ucNavigationControl.EnableButton(ActionButtonType.Refresh, false);
                ucNavigationControl.EnableButton(ActionButtonType.Info, false);
                ucNavigationControl.EnableButton(ActionButtonType.BusinessValue, false);
                ucNavigationControl.EnableButton(ActionButtonType.Search, false);
            }

        }

        private void gridUltimateStatusDel_KeyUp(object sender, KeyEventArgs e)
        {
        }
        #region KeyUp
        /// <summary>
        /// Pressing K hides the shortcut-key panel that ShowShortcutKeys opens.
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
        #endregion
        /// <summary>
        /// Shows the shortcut-key panel filled from cmbtblItem.
        /// </summary>
        private void ShowShortcutKeys()
        {
            ShowShortcutKeyInfo = true;

        }
        /// <summary>
        /// Clears the print routing so that the client list fills the picker instead of opening the
        /// print window.
        /// </summary>
        private void ToList()
        {
            blSearchBySecurity = false;
            ADClientList();
        }

        #region Added Controls
        /// <summary>
        /// Pager moves load the client whose RECORDNUMBER equals the new index.
        /// </summary>
        private void ucNavigationControl_PagerIndexChanged(object sender, int Index)
        {
            getClientList(Index);
        }

        /// <summary>
        /// Choosing a name in the picker copies that client into the criteria and moves the pager
        /// to match.
        /// </summary>
        private void leAccCode_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            FnLostFocus();
        }
            
        /// <summary>
        /// Rebuilds the product filter from the current selection each time the popup closes.
        /// </summary>
        private void cboProduct_PopupClosed(object sender, DevExpress.Xpf.Editors.ClosePopupEventArgs e)
        {
            var strCode = cmbProduct.SelectedItems;
            objUltimateStatusDeliveryCriteria.ProductCode = string.Empty;
            foreach (var obj in strCode)
            {
                ProductMaster objProductMaster = (ProductMaster)obj;
                objUltimateStatusDeliveryCriteria.ProductCode = objUltimateStatusDeliveryCriteria.ProductCode + objProductMaster.NPRODUCTCODE + Master.Translate("CommonFiles.Export.CEXP15");
            }
            // The last character is cut off, which removes the trailing separator when the
            // separator is one character long. An empty selection leaves ProductCode empty.
            if (!string.IsNullOrWhiteSpace(objUltimateStatusDeliveryCriteria.ProductCode))
                objUltimateStatusDeliveryCriteria.ProductCode = objUltimateStatusDeliveryCriteria.ProductCode.Substring(0, objUltimateStatusDeliveryCriteria.ProductCode.Length - 1);
        }

        /// <summary>
        /// Opens a detail tab for the double-clicked row. It does nothing unless
        /// AppResources.BriroRex is true and the focused row handle is valid.
        /// </summary>
        private void dgvUltimateStatusDel_RowDoubleClick(object sender, RowDoubleClickEventArgs e)
        {
            // Returns straight away when this flag is false, so no tab opens.
            if(!AppResources.BriroRex)
                return;
            // The row data is read from SelectedItem once the focused handle is known to be valid.
            if (gridUltimateStatusDel.IsValidRowHandle(ultimateDelDataView.FocusedRowHandle))
                {
                    UltimateStatusDeliveryEntity objUltimateStatusDeliveryEntity = (UltimateStatusDeliveryEntity)gridUltimateStatusDel.SelectedItem;
                    GlobalDeliveryShares GlobalView = null;
                // AccountWise passes client code, then scrip code, then branch; ScripWise swaps
                // the first two. Both give the detail view the same client list.
                if (FormType == FormTypeName.AccountWise)
                {
                    GlobalView = new GlobalDeliveryShares(FormTypeName.AccountWise);
                    GlobalView.ictxtclientname.Text = objUltimateStatusDeliveryEntity.ClientCode;
                    GlobalView.ictxtclientname.IsEnabled = false;
                    GlobalView.ictxtclientname.ItemsSource = listClients;
                    GlobalView.ltxtclientcode.Visibility = Visibility.Collapsed;
                    GlobalView.ltxtclientname.Visibility = Visibility.Collapsed;
                    GlobalView.listClients = listClients;
                        GlobalView.getUltimateDelivery(objUltimateStatusDeliveryEntity.ClientCode, objUltimateStatusDeliveryEntity.ScripCode, objUltimateStatusDeliveryEntity.Branchcode, listClients);
                }
                else if (FormType == FormTypeName.ScripWise)
                {
                    GlobalView = new GlobalDeliveryShares(FormTypeName.ScripWise);
                    GlobalView.ictxtclientname.Text = objUltimateStatusDeliveryEntity.ScripCode;
                    GlobalView.ictxtclientname.IsEnabled = false;
                    GlobalView.ltxtclientcode.Visibility = Visibility.Collapsed;
                    GlobalView.ltxtclientname.Visibility = Visibility.Collapsed;
                    GlobalView.ictxtclientname.ItemsSource = listClients;
                    GlobalView.listClients = listClients;
                        GlobalView.getUltimateDelivery(objUltimateStatusDeliveryEntity.ScripCode, objUltimateStatusDeliveryEntity.ClientCode, objUltimateStatusDeliveryEntity.Branchcode, listClients);
                }

                // The tab title is formatted from a translated template and includes the form
                // type's name.
                base.AddTabItem(GlobalView, string.Format(Master.Translate("CommonFiles.Export.CEXP137"),Master.Translate("global.msg8") + FormType));
                }
         }

        #endregion

        #region Service Callbacks
        /// <summary>
        /// Routes a client-list result to one of three places: the print window, the picker and
        /// pager, or the typed-code path. On error or failed decompression the buttons are disabled
        /// and the picker is emptied.
        /// </summary>
        private void _QueryDataProxy_getNetFinalClientListCompleted(object sender, getNetFinalClientListCompletedEventArgs e)
        {
            // Detached first so this handler runs once for each request.
            qCient.getNetFinalClientListCompleted -= new EventHandler<getNetFinalClientListCompletedEventArgs>(_QueryDataProxy_getNetFinalClientListCompleted);
            listClients = new List<ClientEntity>();
            ShowTimer = false;
            if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.Decompress<List<ClientEntity>>(e.Result, out listClients, false))
            {
                // When blSearchBySecurity is set, the result is used only to open the print
                // window.
                if (!blSearchBySecurity)
                {
                    // In picker mode the first client is preselected, and the pager total equals
                    // the number of clients returned.
                    if (_blSearchByclient)
                    {
                        ictxtclientname.ItemsSource = listClients;
                        ictxtclientname.SelectedIndex = 0;
                        ucNavigationControl.TotalCount = listClients.Count;
                    }
                    else
                    {
                        // Typed-code path: the first client returned supplies the code, branch and
                        // displayed account, and its PANNumber and branch are kept for the
                        // delivery request.
                        objUltimateStatusDeliveryCriteria.OOWNCODE = listClients[0].OOWNCODE;
                        objUltimateStatusDeliveryCriteria.BrCode = listClients[0].BRCODE;
                        ictxtclientname_connectivity.Text = listClients[0].FIBSACCT;
                        if (ictxtclientcode.Text != null || ictxtclientcode.Text != string.Empty)
                        {
                            strclientcode = listClients[0].PANNumber;
                            strbrcode = listClients[0].BRCODE;
                            // Without a PANNumber the delivery rows are requested at once;
                            // otherwise the user is asked for confirmation first.
                            if (string.IsNullOrWhiteSpace(listClients[0].PANNumber))
                            {
                                _boolClntNameAdded = false;
                                CallNetFinalDelivery();
                            }
                            else
                            {
                                // The closing handler is attached only on this branch. After the
                                // other confirmation, nothing in this class reloads the delivery
                                // rows.
                                if (MySettings.CallingAssembly != Strings.Get(61655))
                                {
                                    MyMessageHelper.Closed += new EventHandler(PANConfirmation_Closed);
                                    MyMessageHelper.ShowConfirmation(string.Format(Strings.Get(61668), Strings.Get(61791)));
                                }
                                else
                                {
                                    MyMessageHelper.ShowConfirmation(Strings.Get(61836));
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
                EnableDisableActionButtons(false);
                RemoveEntireAccount();
            }
        }

        /// <summary>
        /// Handles the confirmation's answer. On yes, a modal window shows the first client's
        /// PANNumber; on no, only the flag is set.
        /// </summary>
        private void PANConfirmation_Closed(object sender, EventArgs e)
        {
            // Detached first because the handler is registered on the shared MyMessageHelper and
            // must not fire again for later messages.
            MyMessageHelper.Closed -= new EventHandler(PANConfirmation_Closed);
            if (MyMessageHelper.CloseFlag == true)
            {
                _boolClntNameAdded = false;
                MyDxWindow dxClientPAN = new MyDxWindow();
                dxClientPAN.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                dxClientPAN.ResizeMode = ResizeMode.NoResize;
                dxClientPAN.SizeToContent = SizeToContent.WidthAndHeight;
                dxClientPAN.VerticalAlignment = VerticalAlignment.Center;
                dxClientPAN.HorizontalAlignment = HorizontalAlignment.Center;
                dxClientPAN.Title = Strings.Get(66279);
                // The form gets the window it lives in. Its OK event reloads the delivery rows and
                // its close event clears the main grid.
                objClientPANForm = new FenraTo.Common.ClientPAN(listClients[0].PANNumber, dxClientPAN);
                dxClientPAN.Content = objClientPANForm;
                dxClientPAN._CurrActionControl = objClientPANForm.ucActionControl;
                objClientPANForm.OkClickEvent += new EventHandler(objClientPANForm_OkClickEvent);
                objClientPANForm.CloseEvent += new EventHandler(objClientPANForm_CloseEvent);
                dxClientPAN.ShowDialog();
            }
            else
                _boolClntNameAdded = true;
        }

        /// <summary>
        /// Clears the main grid when the PAN form closes. The flag is set when the form's
        /// tcPANEmpty text is blank.
        /// </summary>
        private void objClientPANForm_CloseEvent(object sender, EventArgs e)
        {
            gridUltimateStatusDel.ItemsSource = string.Empty;
            if (string.IsNullOrWhiteSpace(objClientPANForm.tcPANEmpty))
                _boolClntNameAdded = true;
        }

        /// <summary>
        /// Reloads the delivery rows using the client and branch values already stored by the
        /// lookup.
        /// </summary>
        private void objClientPANForm_OkClickEvent(object sender, EventArgs e)
        {
            CallNetFinalDelivery();
        }

        /// <summary>
        /// Places delivery rows in the browse grid during a browse refresh, otherwise in the main
        /// grid. The action buttons are enabled whether or not the request succeeded.
        /// </summary>
        private void _QueryDataProxy_getNetFinalDeliveryCompleted(object sender, getNetFinalDeliveryCompletedEventArgs e)
        {
            qCient.getNetFinalDeliveryCompleted -= new EventHandler<getNetFinalDeliveryCompletedEventArgs>(_QueryDataProxy_getNetFinalDeliveryCompleted);
            navSummary.IsExpanded = false;
            listNetFinalDel = new List<UltimateStatusDeliveryEntity>();
            ShowTimer = false;
            // These are the first calls that enable the action buttons after construction.
            EnableDisableActionButtons(true);
            if (BrowseSearch != null)
                ShowTimer = false;
            if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.Decompress<List<UltimateStatusDeliveryEntity>>(e.Result, out listNetFinalDel, true))
            {
                // In zoom mode the typed code is written back into the criteria as well as into
                // the data view; otherwise the view takes the code already held by the criteria.
                if (_IsZoom)
                    ultimateDelDataView.ClientCode = objUltimateStatusDeliveryCriteria.OOWNCODE = ictxtclientcode.Text;
                else
                    ultimateDelDataView.ClientCode = objUltimateStatusDeliveryCriteria.OOWNCODE;
                ultimateDelDataView.ClientName = objUltimateStatusDeliveryCriteria.FIBSACCT;
            }
            // After a browse refresh the flag is cleared, so the next delivery request goes back
            // to single-client mode.
            if (isRefresh)
            {
                BrowseSearch.GridControl.ItemsSource = listNetFinalDel;
                isRefresh = false;
                BrowseSearch.EnableButton(true);
            }
            else
                gridUltimateStatusDel.ItemsSource = listNetFinalDel;
        }

        /// <summary>
        /// Fills the company and product combos. The result container holds companies at index 0
        /// and products at index 1.
        /// </summary>
        private void _QueryDataProxy_getGeneralUltimateStatusDetailsCompleted(object sender, getGeneralUltimateStatusDetailsCompletedEventArgs e)
        {
            qCient.getGeneralUltimateStatusDetailsCompleted -= new EventHandler<getGeneralUltimateStatusDetailsCompletedEventArgs>(_QueryDataProxy_getGeneralUltimateStatusDetailsCompleted);
            pListContainer = new List<ListContainer>();
            listAllCompanies = new List<AllCompanies>();
            listProductMasters = new List<ProductMaster>();
            if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.Decompress<List<ListContainer>>(e.Result, out pListContainer, false))
            {
                // The company matching the current user's firm number is preselected with First.
                cboEntire.ItemsSource = listAllCompanies = DeCompressor.Decompress<List<AllCompanies>>(pListContainer[0].ListItem);
                cboEntire.SelectedItem = listAllCompanies.Where(a => a.Firmnumber.Equals(BriroRex.User._Current.FirmNumber)).First();
                cmbProduct.ItemsSource = listProductMasters = DeCompressor.Decompress<List<ProductMaster>>(pListContainer[1].ListItem);
                // The first product is selected by default and its code becomes the criteria's
                // product filter.
                objUltimateStatusDeliveryCriteria.ProductCode = Convert.ToString(listProductMasters[0].NPRODUCTCODE);
                cmbProduct.SelectedItem = listProductMasters[0];
            }
        }

        /// <summary>
        /// Handles the exported file. It opens the mail window directly, or first fetches the
        /// client table when zoom mode has no client list.
        /// </summary>
        private void _ReportProxy_ExportUltimateRptCompleted(object sender, ExportUltimateRptCompletedEventArgs e)
        {
            rCient.ExportUltimateRptCompleted -= new EventHandler<ExportUltimateRptCompletedEventArgs>(_ReportProxy_ExportUltimateRptCompleted);
            ShowTimer = false;
            if (DeCompressor.ErrorHandle(this, e.Error, ""))
            {
                strAccCode = string.Empty;
                strFilePath = e.Result;
                // In zoom mode the typed code is used. When no list is loaded, the client table is
                // requested with the code quoted and the mail window opens in that callback; when
                // a list is loaded, no mail window opens here.
                if (_IsZoom)
                {
                    strAccCode = ictxtclientcode.Text;
                    if (listClients == null)
                    {
                        mCient = Proxy.GetMainReportClient();
                        string strOrder = string.Empty;
                        ShowTimer = true;
                        string strCondition = Strings.Get(111933) + QuoteLiteral(strAccCode) + Strings.Get(11355);
                        mCient.getClientlisttableAsync(50, 0, string.Empty, strOrder, strCondition, string.Empty, Strings.Get(29701));
                        mCient.getClientlisttableCompleted += new EventHandler<getClientlisttableCompletedEventArgs>(_MainReportProxy_getClientlisttableCompleted);
                    }
                }
                else
                {
                    // The code box wins over the picker text when it is not blank.
                    strAccCode = string.IsNullOrWhiteSpace(ictxtclientcode.Text) ? ictxtclientname.Text : ictxtclientcode.Text;
                    // The address fields are filled only when a client with exactly this OOWNCODE
                    // is found; otherwise the mail opens without recipients.
                    List<ClientEntity> lstMailClients = listClients.Where(a => a.OOWNCODE.Equals(strAccCode)).ToList();
                    objEmailParameter = new EmailParameter();
                    if (lstMailClients.Count > 0)
                    {
                        objEmailParameter.ToAddress = lstMailClients[0].TOMailAddress;
                        objEmailParameter.CcAddress = lstMailClients[0].CCMailAddress;
                        objEmailParameter.BccAddress = lstMailClients[0].BCCMailAddress;
                    }
                    // The exported file is attached, and the subject uses a form-specific template
                    // filled with the current OOWNCODE.
                    objEmailParameter.AttachmentPath = e.Result;
                    if (FormType == FormTypeName.AccountWise)
                        objEmailParameter.Subject = string.Format(Strings.Get(185170), objUltimateStatusDeliveryCriteria.OOWNCODE);
                    else if (FormType == FormTypeName.ScripWise)
                        objEmailParameter.Subject = string.Format(Strings.Get(185255), objUltimateStatusDeliveryCriteria.OOWNCODE);

                    dxSendMail = new MyDxWindow();
                    dxSendMail.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    dxSendMail.ResizeMode = ResizeMode.NoResize;
                    dxSendMail.SizeToContent = SizeToContent.WidthAndHeight;
                    dxSendMail.VerticalAlignment = VerticalAlignment.Center;
                    dxSendMail.HorizontalAlignment = HorizontalAlignment.Center;
                    dxSendMail.Title = Master.Translate("Global.BOS52");
                    SendEmailOptions objSendMail = new SendEmailOptions(objEmailParameter, dxSendMail);
                    dxSendMail.Content = objSendMail;
                    dxSendMail._CurrActionControl = objSendMail.ucActionControl;
                    dxSendMail.ShowDialog();
                }
            }
            ShowTimer = false;
        }

        /// <summary>
        /// Completes the zoom-mode mail: it finds the client's addresses in the fetched table and
        /// opens the mail window with the saved file path.
        /// </summary>
        private void _MainReportProxy_getClientlisttableCompleted(object sender, getClientlisttableCompletedEventArgs e)
        {
            ShowTimer = false;
            mCient.getClientlisttableCompleted -= new EventHandler<getClientlisttableCompletedEventArgs>(_MainReportProxy_getClientlisttableCompleted);
            // This ErrorHandle overload is called without the control argument that the other
            // callbacks pass.
            if (DeCompressor.ErrorHandle(e.Error, "") && DeCompressor.Decompress<List<ClientEntity>>(e.Result, out listClients, false))
            {
                // The code is trimmed before matching, so surrounding spaces in the code box do
                // not prevent a match.
                List<ClientEntity> lstMailClients = listClients.Where(a => a.OOWNCODE.Equals(strAccCode.Trim())).ToList();
                objEmailParameter = new EmailParameter();
                if (lstMailClients.Count > 0)
                {
                    objEmailParameter.ToAddress = lstMailClients[0].TOMailAddress;
                    objEmailParameter.CcAddress = lstMailClients[0].CCMailAddress;
                    objEmailParameter.BccAddress = lstMailClients[0].BCCMailAddress;
                }
                objEmailParameter.AttachmentPath = strFilePath;
                if (FormType == FormTypeName.AccountWise)
                    objEmailParameter.Subject = string.Format(Strings.Get(185170), objUltimateStatusDeliveryCriteria.OOWNCODE);
                else if (FormType == FormTypeName.ScripWise)
                    objEmailParameter.Subject = string.Format(Strings.Get(185255), objUltimateStatusDeliveryCriteria.OOWNCODE);

                dxSendMail = new MyDxWindow();
                dxSendMail.VerticalAlignment = VerticalAlignment.Center;
                dxSendMail.HorizontalAlignment = HorizontalAlignment.Center;
                dxSendMail.Title = Master.Translate("Global.BOS52");
                SendEmailOptions objSendMail = new SendEmailOptions(objEmailParameter, dxSendMail);
                dxSendMail.Content = objSendMail;
                dxSendMail._CurrActionControl = objSendMail.ucActionControl;
                dxSendMail.ShowDialog();
            }
            // listClients is set to null whether or not the fetch succeeded, so a later zoom mail
            // fetches again and PrintReport raises blSearchBySecurity.
            listClients = null;
        }

        /// <summary>
        /// Exports rows for all clients by putting them into the main grid for a while, exporting
        /// that grid to Excel, and then restoring the previous rows and columns.
        /// </summary>
        private void _QueryDataProxy_GetUltimateReportAllClientCompleted(object sender, GetUltimateReportAllClientCompletedEventArgs e)
        {
            qCient.GetUltimateReportAllClientCompleted -= new EventHandler<GetUltimateReportAllClientCompletedEventArgs>(_QueryDataProxy_GetUltimateReportAllClientCompleted);
            // On a service error a message is shown and no export takes place.
            if (e.Error != null)
                MyMessageHelperEx.ShowServiceError(this, e.Error, null);
            else
            {
                lstUltimateDel = null;
                if (DeCompressor.Decompress<List<UltimateStatusDeliveryEntity>>(e.Result, out lstUltimateDel, true))
                {
                    navSummary.IsExpanded = false;
                    // The current rows are copied with ListHelperS.copy so that the callback after
                    // the export can put them back.
                    List<UltimateStatusDeliveryEntity> lstPreviousDel = ListHelperS.copy<UltimateStatusDeliveryEntity>(listNetFinalDel);
                    // exportGrid is the same object as gridUltimateStatusDel, so the inserted
                    // columns and rows are visible in the screen until the restore action runs.
                    GridControl exportGrid = gridUltimateStatusDel;
                    // Rows with zero NetStock are dropped. For example, of three rows with
                    // NetStock 5, 0 and −2, two are exported.
                    List<UltimateStatusDeliveryEntity> lstExport = lstUltimateDel.Where(a => a.NetStock != 0).ToList();
                    GridColumn firstColumn = null;
                    GridColumn secondColumn = null;
                    // ScripWise sorts by scrip name, then scrip code, then client name;
                    // AccountWise sorts by client name, then client code, then scrip name. Each
                    // adds two leading columns 100 wide.
                    if (FormType == FormTypeName.ScripWise)
                    {
                        firstColumn = new GridColumn { FieldName = Strings.Get(120277), Header = Strings.Get(30070), Width = 100, Visible = true };
                        secondColumn = new GridColumn { FieldName = Strings.Get(120296), Header = Strings.Get(30091), Width = 100, Visible = true };
                        lstExport = lstExport.OrderBy(a => a.ScripName).ThenBy(a => a.ScripCode).ThenBy(a => a.ClientName).ToList();
                    }
                    else if (FormType == FormTypeName.AccountWise)
                    {
                        firstColumn = new GridColumn { FieldName = Strings.Get(64634), Header = Strings.Get(64412), Width = 100, Visible = true };
                        secondColumn = new GridColumn { FieldName = Strings.Get(64655), Header = Strings.Get(64435), Width = 100, Visible = true };
                        lstExport = lstExport.OrderBy(a => a.ClientName).ThenBy(a => a.ClientCode).ThenBy(a => a.ScripName).ToList();
                    }
                    // Inserting at 0 and then at 1 keeps firstColumn before secondColumn, ahead of
                    // the existing columns.
                    exportGrid.Columns.Insert(0, firstColumn);
                    exportGrid.Columns.Insert(1, secondColumn);
                    exportGrid.ItemsSource = lstExport;

                    // The header combines the form's label, the user's financial year, the
                    // formatted POADate and the firm number.
                    string strHeader = string.Format(Strings.Get(185338), FormType == FormTypeName.AccountWise ? Strings.Get(64598) : Strings.Get(64587), BriroRex.User._Current.FinancialYear);
                    strHeader += string.Format(Strings.Get(112262), objUltimateStatusDeliveryCriteria.POADate.ToString(Strings.Get(11361)), objUltimateStatusDeliveryCriteria.FirmNumber);
                    // ExportDataGrid is given a completion action; the grid stays in export state
                    // until that action runs.
                    string strExportResult = ExportToExcel.ExportDataGrid(gridUltimateStatusDel, Strings.Get(185439), Strings.Get(185439), strHeader, CurrentCompany.Companyname, "", "", AppResources.XLVersion, 0, new Action(() =>
                    {
                        // Restores the previous rows, removes the two added columns and stops the
                        // timer.
                        gridUltimateStatusDel.ItemsSource = lstPreviousDel;
                        exportGrid.Columns.Remove(firstColumn);
                        exportGrid.Columns.Remove(secondColumn);
                        ShowTimer = false;
                    }));
                }
                else
                    ShowTimer = false;
            }
        }
        #endregion

        #region Action Functions
        /// <summary>
        /// Each action function runs its operation and returns true, and the result of the
        /// operation arrives later through a callback.
        /// </summary>
        private bool FnRefresh()
        {
            getNetFinalDelivery();
            return true;
        }

        private bool FnPrint()
        {
            PrintReport();
            return true;
        }

        private bool FnSendMail()
        {
            SendReport();
            return true;
        }

        /// <summary>
        /// The grid and reload arguments passed here are not read by LoadAllClient's body.
        /// </summary>
        private bool FnExportToExcel()
        {
            LoadAllClient(gridUltimateStatusDel, true);
            return true;
        }

        private bool FnShowNetFinalDel()
        {
            ShowNetFinalDelivery();
            return true;
        }

        private bool FnShowShortCutKeyInfo()
        {
            ShowShortcutKeys();
            return true;
        }

        private bool FnToList()
        {
            ToList();
            return true;
        }
        #endregion

        /// <summary>
        /// Returns the translated title for AccountWise or ScripWise, and an empty string for any
        /// other form type.
        /// </summary>
        public string GetTitle()
        {
            string strTitle = string.Empty;
            if (FormType == FormTypeName.AccountWise)
                strTitle = Master.Translate("CommonRes.GlobalView.GV44");

            if (FormType == FormTypeName.ScripWise)
                strTitle = Master.Translate("CommonRes.GlobalView.GV45");

            return strTitle;
        }

        /// <summary>
        /// The company combo is the control focused first when the screen opens.
        /// </summary>
        public System.Windows.Controls.Control DefaultFocusableControl
        {
            get { return cboEntire; }
        }

        /// <summary>
        /// Releases everything this control holds. Named elements, the criteria and the lists are
        /// set to null, so this must be the last call made on the instance.
        /// </summary>
        public void Dispose()
        {
            strclientcode = strbrcode = strFilePath = null;
            strColumnFormats = strFieldTypes = strRangeProp = strColumnWidths = strColumnNames = strColumnHeaders = strAccCode = null;
            // Handlers on the PAN form are detached before the reference is dropped, so its OK and
            // close events no longer call into this control.
            if(objClientPANForm != null)
            {
                objClientPANForm.OkClickEvent -= new EventHandler(objClientPANForm_OkClickEvent);
                objClientPANForm.CloseEvent -= new EventHandler(objClientPANForm_CloseEvent);
                objClientPANForm.Content = null; objClientPANForm = null;
            }

            if (objReport != null)
            { objReport.Dispose(); objReport = null; }

            if (dxBillPrint != null)
            {
                dxBillPrint.Content = null;
                dxBillPrint.Closed -= new EventHandler(dxBillPrint_Closed);
                dxBillPrint = null;
            }
            

            if (BrowseSearch != null)
            {
                BrowseSearch.GridControl.Columns.Clear();
                BrowseSearch.GridControl.ItemsSource = null;
                BrowseSearch.Columns.Clear();
                BrowseSearch.ItemsSource = null;
                BrowseSearch = null;
            }
            objUltimateStatusDeliveryCriteria = null;
            ucsearch = null;
           
            if (dxSendMail != null)
            { dxSendMail.Content = null; dxSendMail = null; }

            // Each proxy's completion handlers are detached and then the proxy is aborted, so a
            // result that arrives later does not reach this disposed control.
            if (qCient != null)
            {
                qCient.getGeneralUltimateStatusDetailsCompleted -= new EventHandler<getGeneralUltimateStatusDetailsCompletedEventArgs>(_QueryDataProxy_getGeneralUltimateStatusDetailsCompleted);
                qCient.getNetFinalClientListCompleted -= new EventHandler<getNetFinalClientListCompletedEventArgs>(_QueryDataProxy_getNetFinalClientListCompleted);
                qCient.getNetFinalDeliveryCompleted -= new EventHandler<getNetFinalDeliveryCompletedEventArgs>(_QueryDataProxy_getNetFinalDeliveryCompleted);
                qCient.GetUltimateReportAllClientCompleted -= new EventHandler<GetUltimateReportAllClientCompletedEventArgs>(_QueryDataProxy_GetUltimateReportAllClientCompleted);
                // Abort ends the proxy's connection without waiting for outstanding calls.
                qCient.Abort();
                qCient = null;
            }

            if (rCient != null)
            {
                rCient.ExportUltimateRptCompleted -= new EventHandler<ExportUltimateRptCompletedEventArgs>(_ReportProxy_ExportUltimateRptCompleted);
                rCient.Abort();
                rCient = null;
            }

            if (mCient != null)
            {
                mCient.getClientlisttableCompleted -= new EventHandler<getClientlisttableCompletedEventArgs>(_MainReportProxy_getClientlisttableCompleted);
                mCient.Abort();
                mCient = null;
            }

            if (mOption != null)
            {
                mOption.Abort();
                mOption = null;
            }

            // Control event handlers are removed before the elements that raise them are set to
            // null.
            gridUltimateStatusDel.KeyUp -= new KeyEventHandler(gridUltimateStatusDel_KeyUp);
            this.KeyUp -= new KeyEventHandler(Form_Keydown);
            ucNavigationControl.PagerIndexChanged -= new ActionControl.PageIndexhandler(ucNavigationControl_PagerIndexChanged);
            ictxtclientname.SelectedIndexChanged -= new RoutedEventHandler(leAccCode_SelectedIndexChanged);
            cmbProduct.PopupClosed -= new DevExpress.Xpf.Editors.ClosePopupEventHandler(cboProduct_PopupClosed);
            ultimateDelDataView.RowDoubleClick -= new RowDoubleClickEventHandler(dgvUltimateStatusDel_RowDoubleClick);            
            ictxtclientcode.LostFocus -= new RoutedEventHandler(ctxtAccCode_LostFocus);

            // CleanUp while closing the window.
            gridUltimateStatusDel.Columns.Clear();
            // Data contexts, templates and item sources are cleared so that the controls let go of
            // the lists and criteria.
            this.cboPrintType.DataContext = this.cmbProduct.DataContext = this.cboEntire.DataContext = null;
            cmbProduct.StyleSettings = null;     
            this.cmbProduct.ItemTemplate = null;

            cboPrintType.ItemsSource = cmbProduct.ItemsSource = cboEntire.ItemsSource = gridUltimateStatusDel.ItemsSource = ictxtclientname.ItemsSource = null;
            cmbtblItem.Clear(); cmbtblItem = null; 
            listAllCompanies = null; listProductMasters = null; listClients = null; listNetFinalDel = null; pListContainer = null; lstUltimateDel = null; objEmailParameter = null;
            // Child collections are emptied before their panels are set to null.
            this.LayoutRoot.Children.Clear();
            this.headercontents.Children.Clear();
            this.AddINLayoutControl.Children.Clear();
            this.AddINLayoutControl.DataContext = null;
            this.headercontents = null;
            this.LayoutRoot = null;
            this.navSummary.Content = null;
            this.navSummary = null;
            this.dtpPOADate = null;
            this.cboPrintType = this.cboEntire = this.cmbProduct = null;
            this.chkPageSkip = null;
            this.cboEntireLayoutItem = null;
            this.ictxtclientname = null;
            this.ictxtclientcode_connectivity.DataContext = null;
            this.ictxtclientcode = this.ictxtclientcode_connectivity = this.ictxtclientname_connectivity = null;
            this.myBtnadvancedSearch = null;
            this.AddINLayoutControl = null;
            this.ltxtclientcode = null;         
            this.ucNavigationControl = null;
            this.gridUltimateStatusDel = null;
            this.ultimateDelDataView = null;
            // Named resources are set to null individually, then the whole dictionary is cleared
            // and dropped.
            Resources["tabFormDataTemplate"] = null;
            Resources["FullClientDetails"] = null;
            Resources["NormalFormAccDetails"] = null;
            Resources["ClientDetails"] = null;
            Resources.Clear(); Resources = null;
            this.DataContext = null;
            this.Content = null;
        }

        /// <summary>
        /// This screen has no backstage control.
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

        /// <summary>
        /// Returns no Excel parameters; the export in this class builds its own header and grid.
        /// </summary>
        public object GetExcelParameters()
        {
            return null;
        }
    }
}
