/*
 * Shows notional profit and loss for one client or scrip in three layouts chosen by FormTypeName
 * (NOTCLIDR, NOTDEMDIR, NOTCLISCR), plus a demat-holding variant chosen by the
 * NOTIONALPROFITLOSS_DEMAT query name. Control moves from a settlement load for the settlement
 * date, to a client search that fills the code combo and the pager, to a per-client request whose
 * compressed reply is decoded into the grid; export, mail and print work from the same state. The
 * shared state is objNotPrfLossFilterCriteria, which is bound to the filter panel and sent to the
 * services, together with listClients and listSettlementNumber. Each service call creates a proxy,
 * starts the async call and attaches a completion handler, and most named handlers detach
 * themselves when they run. The constructors that take an entity open the screen already bound to
 * one client or scrip, hide the selection panel and refresh at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using AppControls;
using Model;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Printing;
using BriroRex;

namespace FenraTo.QweryData.ClientwiseDetails.NotionalProfitLoss
{
    public partial class NotionalProfitLossDerScreen : BaseControl, IBaseControl
    {
        /// <summary>
        /// Print window opened by PrintOpen; Dispose drops its content.
        /// </summary>
        public MyDxWindow dxNetPrint = null;
        /// <summary>
        /// Settlements returned for the settlement date. Each entry carries an NSelect flag that
        /// the settlement handlers set to true, and SetSettlementNumber and GetClientList work only
        /// from the flagged entries.
        /// </summary>
        List<SettlementMasterEntity> listSettlementNumber = null;
        // For Sorting By and Output Criteria
        List<FinancialSorting> listSortingBy = null;
        /// <summary>
        /// Clients from the latest search or code lookup. The code combo, the pager lookup in
        /// GridClientSelectedIndexValue, the PAN handlers (which read entry 0) and the mail
        /// handlers all read this list, and several callbacks replace it or set it to null.
        /// </summary>
        protected internal List<ClientEntity> listClients = null;
        /// <summary>
        /// Rows of the last notional result shown in the main grid; the export handler copies it so
        /// the grid can show these rows again after the export.
        /// </summary>
        protected internal List<NotionalProfitLossDerEntity> _listNotionalProfitLossDerEntity = null;
        /// <summary>
        /// Criteria shared by every request: bound to grdFilter in Loadkeyvalue, filled with the
        /// chosen owner code and name by SelectedClient, and holding the CashString and FoString
        /// filters that PrepareExchangeOption builds from the exchange text.
        /// </summary>
        protected internal NotionalPrfLossFilterCriteria objNotPrfLossFilterCriteria = null;
        /// <summary>
        /// Rows of the last demat holding result.
        /// </summary>
        List<ShareDematIOEntity> _listShareDematIOEntity = null;
        /// <summary>
        /// Set by FohestorySearch before its request, so that the next notional or holding result
        /// goes to the browse popup instead of the main grid; the completion handler clears it
        /// again.
        /// </summary>
        bool _IsFohestorySearch = false;
        /// <summary>
        /// SearchBox created on each browse; cboOutputCriteria_SelectedIndexChanged toggles its
        /// SettNumber column once it has columns.
        /// </summary>
        SearchBox frmSearch = null;
        /// <summary>
        /// Client file view hosted in the print window; Dispose disposes it.
        /// </summary>
        NotionalProfitLossClientFile frmNetttedProCRP = null;
        /// <summary>
        /// Popup grid used by the browse action; BrowseTemplate replaces it with a new popup on
        /// each call.
        /// </summary>
        private BrowsePopup frmBrowse = null;

        /// <summary>
        /// Proxies are recreated before each request; these fields hold the most recent one so
        /// Dispose can detach handlers from it and abort it.
        /// </summary>
        private ReportDataProxy.ReportDataServiceClient objReport = null;
        private QueryDataProxy.QueryDataServiceClient objQwery = null;
        private MainReportProxy.MainReportServiceClient objReprt = null;
        private AuthenticationProxy.AuthenticationServiceClient objUsr = null;

        /// <summary>
        /// Rows shown in the shortcut key info grid, filled by InitShortcutKeys or Initshortcut.
        /// </summary>
        private List<tbllds> listShortcutKeys = new List<tbllds>();

        /// <summary>
        /// Form name passed to the first constructor. The other constructors leave it empty, so
        /// every check against NOTIONALPROFITLOSS_DEMAT or NOTIONALPROFITLOSS_NLDR is false for
        /// screens they open.
        /// </summary>
        private string QueryName = string.Empty;
        private string lcTitle = string.Empty;
        /// <summary>
        /// Owner code GetDematPlusPledge sends; empty when browsing.
        /// </summary>
        private string lcOwnCode = string.Empty;
        /// <summary>
        /// PAN and BROKERCODE come from the last client lookup in ctxtAccCode_LostFocus and are
        /// sent with every notional and export request; they stay empty until a lookup succeeds.
        /// </summary>
        private string PANNumber = string.Empty;
        private string BROKERCODE = string.Empty;
        /// <summary>
        /// Set by Form_Keydown from the modifier keys current at each key press.
        /// </summary>
        private bool isCntrlDown = false;
        /// <summary>
        /// Set by the PAN popup handlers in ClosedPop and objClientPANForm_CloseEvent.
        /// </summary>
        private bool isPopupCRX = false;

        private Model.FormTypeName formType;
        public Model.FormTypeName FormType
        {
            get { return this.formType; }
            set { this.formType = value; }
        }
        private string clientCode;
        public string ClientCode
        {
            get { return this.clientCode; }
            set { this.clientCode = value; }
        }
        private string scripCode;
        public string ScripCode
        {
            get { return this.scripCode; }
            set { this.scripCode = value; }
        }
        /// <summary>
        /// True for the three entity constructors: the caller's criteria are kept, navigation and
        /// mail buttons stay off, and GetProfitLoss sends ClientCode or ScripCode instead of the
        /// criteria's owner code.
        /// </summary>
        private bool _IsTransaction = false;

        /// <summary>
        /// Entity the screen was opened from; each entity constructor sets only the one field that
        /// matches its parameter type.
        /// </summary>
        private Model.TransactionEntity _objTransactionEntity = null;
        private Model.TransactionBookSC _objTBookEntity = null;
        private Model.ClientSpanMarginEntity _objClientEntity = null;

        /// <summary>
        /// True when opened through the zoom constructor; it skips the start-up settlement load,
        /// uses the criteria's stored filter strings for NOTDEMDIR and turns off navigation
        /// buttons.
        /// </summary>
        private bool _IsZoomForm = false;

        /// <summary>
        /// QueryName must be set before InitControl, because Loadkeyvalue, CallTemplate and the
        /// search paths branch on it.
        /// </summary>
        public NotionalProfitLossDerScreen(string _FormType)
        {
            this.QueryName = _FormType;
            InitializeComponent();
            InitShortcutKeys();
            InitControl(_FormType, false);
        }
        public string lcClientCode = string.Empty;
        public string lcClientName = string.Empty;

        /// <summary>
        /// _IsZoomForm is set before InitControl so that InitControl skips LoadExchangeBookType;
        /// QueryName stays empty on this path.
        /// </summary>
        public NotionalProfitLossDerScreen(string _FormType, bool isZoom)
        {
            InitializeComponent();
            InitShortcutKeys();
            _IsZoomForm = isZoom;
            InitControl(_FormType, _IsZoomForm);
        }
        /// <summary>
        /// Order matters here: _IsTransaction and the caller's criteria are set before
        /// Loadkeyvalue, which creates fresh default criteria only when _IsTransaction is false.
        /// FormType is set before InitShortcutKeys, so that method's NOTCLIDR check sees the passed
        /// type.
        /// </summary>
        public NotionalProfitLossDerScreen(Model.TransactionEntity _objTransactionEntity, Model.NotionalPrfLossFilterCriteria _objNotionalPrfLossFilterCriteria, Model.FormTypeName _FormType)
        {
            InitializeComponent();
            _CurrActionControl = NActnControl;
            _MyButtonControl = BtnSearchClient;
            this.FormType = _FormType;
            InitShortcutKeys();
            _IsTransaction = true;
            objNotPrfLossFilterCriteria = _objNotionalPrfLossFilterCriteria;
            this._objTransactionEntity = _objTransactionEntity;
            // GetProfitLoss later sends ClientCode for the two client layouts and ScripCode for
            // NOTCLISCR.
            this.ClientCode = _objTransactionEntity.ClientCode;
            this.ScripCode = _objTransactionEntity.ScripCode;

            listSettlementNumber = new List<SettlementMasterEntity>();
            listClients = new List<ClientEntity>();
            _listNotionalProfitLossDerEntity = new List<NotionalProfitLossDerEntity>();
            
            Loadkeyvalue();
            CallTemplate();

            // The notional result handler writes these into the code and name fields in
            // transaction and zoom mode.
            lcClientCode = _objTransactionEntity.ClientCode;
            lcClientName = _objTransactionEntity.ClientName;
            Loadbutton();
            EnableDisable(false);
            // The selection panel is hidden because the client is fixed; RefreshClick then loads
            // the rows at once with the caller's criteria.
            grpSelection.Visibility = Visibility.Collapsed;
            
            this.RefreshClick();
        }
        /// <summary>
        /// Same setup as the transaction constructor, for a TransactionBookSC row: its CSCRIPCODE
        /// fills both ClientCode and ScripCode, and CSCRIPNAME is the name shown.
        /// </summary>
        public NotionalProfitLossDerScreen(Model.TransactionBookSC _objTransactionEntity, Model.NotionalPrfLossFilterCriteria _objNotionalPrfLossFilterCriteria, Model.FormTypeName _FormType)
        {
            InitializeComponent();
            InitShortcutKeys();            
            _CurrActionControl = NActnControl;
            _MyButtonControl = BtnSearchClient;           
            _IsTransaction = true;
            this.FormType = _FormType;
            objNotPrfLossFilterCriteria = _objNotionalPrfLossFilterCriteria;
            _objTBookEntity = _objTransactionEntity;
            this.ClientCode = _objTransactionEntity.CSCRIPCODE;
            this.ScripCode = _objTransactionEntity.CSCRIPCODE;

            listSettlementNumber = new List<SettlementMasterEntity>();
            listClients = new List<ClientEntity>();
            _listNotionalProfitLossDerEntity = new List<NotionalProfitLossDerEntity>();

            Loadkeyvalue();
            CallTemplate();

            lcClientCode = _objTransactionEntity.CSCRIPCODE;
            lcClientName = _objTransactionEntity.CSCRIPNAME;

            Loadbutton();
            EnableDisable(false);
            grpSelection.Visibility = Visibility.Collapsed;
            
            this.RefreshClick();
        }

        /// <summary>
        /// Opens the screen from a span-margin row, with the four-row shortcut list from
        /// Initshortcut instead of InitShortcutKeys.
        /// </summary>
        public NotionalProfitLossDerScreen(Model.ClientSpanMarginEntity _objClientSpanMarginEntity, Model.NotionalPrfLossFilterCriteria _objNotionalPrfLossFilterCriteria, Model.FormTypeName _FormType)
        {
            InitializeComponent();
            Initshortcut();
            _CurrActionControl = NActnControl;
            _MyButtonControl = BtnSearchClient;
            _IsTransaction = true;
            this.FormType = _FormType;
            objNotPrfLossFilterCriteria = _objNotionalPrfLossFilterCriteria;
            _objClientEntity = _objClientSpanMarginEntity;
            this.ClientCode = _objClientSpanMarginEntity.ClientCode;
            this.ScripCode = _objClientSpanMarginEntity.ScripCode;

            listSettlementNumber = new List<SettlementMasterEntity>();
            listClients = new List<ClientEntity>();
            _listNotionalProfitLossDerEntity = new List<NotionalProfitLossDerEntity>();

            Loadkeyvalue();
            CallTemplate();

            // NOTCLIDR shows the row's client code and name; every other layout shows its scrip
            // code and name.
            if (this.FormType == Model.FormTypeName.NOTCLIDR)
            {
                lcClientCode = _objClientEntity.ClientCode;
                lcClientName = _objClientEntity.ClientName;
            }
            else
            {
                lcClientCode = _objClientEntity.ScripCode;
                lcClientName = _objClientEntity.ScripName;
            }

            Loadbutton();
            EnableDisable(false);
            grpSelection.Visibility = Visibility.Collapsed;
            
            this.RefreshClick();
        }
        #region Common functions

        /// <summary>
        /// Maps the form name to a FormTypeName, then initializes in a fixed order: lists,
        /// Loadkeyvalue (which needs FormType for labels and sort options and creates the
        /// criteria), CallTemplate (grid columns), the action bar and the disabled buttons.
        /// Example: NOTIONALPROFITLOSS_DEMAT maps to NOTCLIDR and also switches the grid view's
        /// ReportCode to NOTCLISCRP.
        /// </summary>
        private void InitControl(string _FormType, Boolean isZoom = false)
        {
            if (_FormType == Model.FormNames.NOTCLIDR)
            {
                this.FormType = Model.FormTypeName.NOTCLIDR;
            }
            else if (_FormType == Model.FormNames.NOTDEMDIR)
            {
                this.FormType = Model.FormTypeName.NOTDEMDIR;
            }
            else if (_FormType == Model.FormNames.NOTCLISCR)
            {
                this.FormType = Model.FormTypeName.NOTCLISCR;
            }
            else if (_FormType == Model.Constants.NOTIONALPROFITLOSS_DEMAT)
            {
                this.FormType = Model.FormTypeName.NOTCLIDR;
                tvNationalProfitLossDer.ReportCode = Model.ReportsDisplayNames.NOTCLISCRP;
            }
            // The lists start empty rather than null, so the Where calls in SetSettlementNumber
            // and GetClientList have a list to read before any reply arrives.
            listSettlementNumber = new List<SettlementMasterEntity>();
            listClients = new List<ClientEntity>();
            _listNotionalProfitLossDerEntity = new List<NotionalProfitLossDerEntity>();

            Loadkeyvalue();
            CallTemplate();
            
            _CurrActionControl = NActnControl;
            _MyButtonControl = BtnSearchClient;
            
            Loadbutton();
            EnableDisable(false);
            
            // Focus is queued on the dispatcher, so it runs after the constructor finishes instead
            // of during initialization.
            Dispatcher.BeginInvoke(new Action(FocusSettDate));

            // Zoom screens skip the start-up settlement load.
            if (!_IsZoomForm)
            {
                this.LoadExchangeBookType();
            }

        }

        private void FocusSettDate()
        {
            SettDate.Focus();
        }

        /// <summary>
        /// Completion for the settlement request from LoadClientDetails (the date search). It stops
        /// the timer, preselects every returned settlement and rebuilds the filter strings; a
        /// service error or a failed decode clears the exchange editor instead.
        /// </summary>
        private void objQwery_getSettlementDetailsCompleted(object sender, QueryDataProxy.getSettlementDetailsCompletedEventArgs e)
        {
            // Detaches first so this handler runs once per request.
            objQwery.getSettlementDetailsCompleted -= new EventHandler<QueryDataProxy.getSettlementDetailsCompletedEventArgs>(objQwery_getSettlementDetailsCompleted);
            ShowTimer = false;
            try
            {
                //Get Settelment Details
                if (DeCompressor.ErrorHandle(e.Error, "") && DeCompressor.DeCompressToList<List<SettlementMasterEntity>>(e.Result, out listSettlementNumber, false))
                {
                    // Every returned settlement is flagged, so SetSettlementNumber builds the
                    // filters from all of them until the user changes the selection.
                    if (listSettlementNumber.Count > 0)
                    {
                        foreach (SettlementMasterEntity _objSettlementData in listSettlementNumber)
                        {
                            _objSettlementData.NSelect = true;
                        }
                    }

                    exchange.ItemsSource = listSettlementNumber;

                    // Rebuilds CashString, FoString and ClientListAngleSelection on the criteria;
                    // Browse is enabled now that settlements exist.
                    SetSettlementNumber();
                    NActnControl.EnableButton(ActionButtonType.Browse, true);
                }
                else
                {
                    // Error or failed decode: the exchange editor is emptied and the action
                    // buttons turned off.
                    exchange.ItemsSource = null;
                    exchange.Text = string.Empty;
                    EnableDisable(false);
                }
                // Runs in both branches: the client combo is disabled and cleared, owner code and
                // name are reset and the grid emptied, so a new settlement set always needs a new
                // client search.
                txtAccCode.IsEnabled = false;
                InitContralClear();
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }

        }
        /// <summary>
        /// Completion for LoadSettlementDetails, the start-up load. It tests e.Error directly: on a
        /// service error it only stops the timer and leaves the editor as it was; a failed decode
        /// skips the list but still clears the client state.
        /// </summary>
        private void objQwery_getSettlementDetailsCompleted1(object sender, QueryDataProxy.getSettlementDetailsCompletedEventArgs e)
        {
            objQwery.getSettlementDetailsCompleted -= new EventHandler<QueryDataProxy.getSettlementDetailsCompletedEventArgs>(objQwery_getSettlementDetailsCompleted1);
            ShowTimer = false;
            try
            {
                if (e.Error == null)
                {
                    //Get Settelment Details
                    if (DeCompressor.DeCompressToList<List<SettlementMasterEntity>>(e.Result, out listSettlementNumber, false))
                    {
                        if (listSettlementNumber.Count > 0)
                        {
                            foreach (SettlementMasterEntity _objSettlementData in listSettlementNumber)
                            {
                                _objSettlementData.NSelect = true;
                            }
                        }

                        exchange.ItemsSource = listSettlementNumber;
                        
                        SetSettlementNumber();
                        NActnControl.EnableButton(ActionButtonType.Browse, true);
                    }
                    txtAccCode.IsEnabled = false;
                    InitContralClear();
                }
            }
            catch (Exception ex)
            {
                // An exception resets the editor and client state like the other handler's error
                // path, then refocuses the settlement date.
                exchange.ItemsSource = null;
                exchange.Text = string.Empty;
                EnableDisable(false);
                txtAccCode.IsEnabled = false;
                InitContralClear();
                Dispatcher.BeginInvoke(new Action(FocusSettDate));
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }

        }
        /// <summary>
        /// Completion for getNotionalProfitLossAsync from GetProfitLoss, for both normal and browse
        /// requests. It detaches through the sender rather than the objQwery field, so it leaves
        /// the proxy that raised the event even if the field has been replaced since.
        /// </summary>
        private void objQwery_getNotionalProfitLossCompleted(object sender, QueryDataProxy.getNotionalProfitLossCompletedEventArgs e)
        {
            ((QueryDataProxy.QueryDataServiceClient)sender).getNotionalProfitLossCompleted -= new EventHandler<QueryDataProxy.getNotionalProfitLossCompletedEventArgs>(objQwery_getNotionalProfitLossCompleted);
            
            // Buttons are re-enabled whether or not the call succeeded; the filter panel comes
            // back only on normal screens, since transaction and zoom screens keep it off.
            EnableDisable(true);
            if (!_IsTransaction && !_IsZoomForm)
            {
                InitialDetailsEnable(true);
            }            
            ShowTimer = false;
            // Reset to empty before decoding, so a failed call shows an empty grid rather than the
            // previous rows; a null decode result is also turned into an empty list.
            _listNotionalProfitLossDerEntity = new List<NotionalProfitLossDerEntity>();
            if (DeCompressor.ErrorHandle(e.Error, ""))
            {
                byte[] OutData = e.Result;
                DeCompressor.DeCompressToList<List<NotionalProfitLossDerEntity>>(OutData, out _listNotionalProfitLossDerEntity, false);
                if (_listNotionalProfitLossDerEntity == null) _listNotionalProfitLossDerEntity = new List<NotionalProfitLossDerEntity>();

                // Transaction and zoom screens lock the code field and show lcClientCode and
                // lcClientName; listClients is emptied so the mail handler looks the client up
                // again by code.
                if (_IsTransaction || _IsZoomForm)
                {
                    ctxtAccCode.IsEnabled = false;
                    ctxtAccCode.Text = this.lcClientCode;
                    txtAccName.Text = this.lcClientName;

                    listClients = new List<ClientEntity>();
                }
            }

            // Browse rows are sorted by ClientName into the popup, and the flag is cleared so the
            // next refresh fills the main grid.
            if (_IsFohestorySearch)
            {
                frmBrowse.GridControl.ItemsSource = _listNotionalProfitLossDerEntity.OrderBy(item => item.ClientName);
                _IsFohestorySearch = false;
            }
            else
            {
                // The view's ClientCode and ClientName come from the first row, or are empty
                // strings when there are no rows.
                dgvNationalProfitLossDer.ItemsSource = _listNotionalProfitLossDerEntity;
                ((MyTableView)dgvNationalProfitLossDer.View).ClientCode = (_listNotionalProfitLossDerEntity.Count > 0) ? _listNotionalProfitLossDerEntity[0].ClientCode : "";
                ((MyTableView)dgvNationalProfitLossDer.View).ClientName = (_listNotionalProfitLossDerEntity.Count > 0) ? _listNotionalProfitLossDerEntity[0].ClientName : "";
            }
        }
        /// <summary>
        /// Completion for ExportNotionalProfitLossRptAsync from SendMailClick. e.Result is used as
        /// the mail attachment path, and a modal Send Mail window opens with the addresses of the
        /// client whose owner code matches the criteria.
        /// </summary>
        private void objReport_ExportNotionalProfitLossRptCompleted(object sender, ReportDataProxy.ExportNotionalProfitLossRptCompletedEventArgs e)
        {
            objReport.ExportNotionalProfitLossRptCompleted -= new EventHandler<ReportDataProxy.ExportNotionalProfitLossRptCompletedEventArgs>(objReport_ExportNotionalProfitLossRptCompleted);
            try
            {
                ShowTimer = false;
                if (DeCompressor.ErrorHandle(e.Error, ""))
                {
                    string clientCode = string.Empty;
                    // In transaction and zoom mode the notional result handler empties
                    // listClients, so the client is first fetched again using the code field's
                    // text.
                    if (_IsTransaction || _IsZoomForm)
                    {
                        clientCode = this.ctxtAccCode.Text;
                        if (listClients == null || listClients.Count == 0)
                        {
                            this.objReprt = Proxy.DIProxy.CreateReportServiceProxyInstance();
                            string AccountCode = string.Empty;

                            ShowTimer = true;
                            // Lookup criteria as a single XML row, with the client code in its
                            // scrcode attribute.
                            string Clntcdstr = "<root><row ctrlid=\"txtAccCode\" scrcode=\"" + clientCode + "\" srnxtptr=\"0\"  pageinfo=\"SMWS\" /></root>";
                            this.objReprt.getClientlisttableAsync(50, 0, string.Empty, AccountCode, Clntcdstr, string.Empty, Model.ClientFieldNames.AC_NAME);
                            // Runs when the lookup returns; listClients is set to null at the end,
                            // so the next send-mail in this mode always repeats the lookup.
                            this.objReprt.getClientlisttableCompleted += (src, res) =>
                            {
                                ShowTimer = false;
                                if (DeCompressor.ErrorHandle(res.Error, "") && DeCompressor.DeCompressToList<List<ClientEntity>>(res.Result, out this.listClients, false))
                                {

                                    var objEmailParameter = new EmailParameter();
                                    // Attachment is the export's result; the subject format is
                                    // picked by form type and filled with the owner code, and any
                                    // other form type leaves Subject unset.
                                    objEmailParameter.AttachmentPath = (e.Result);

                                    if (this.FormType == Model.FormTypeName.NOTCLIDR)
                                        objEmailParameter.Subject = string.Format(Model.Constants.NOTIONAL_CLIENT_DR_SUBJECT, this.objNotPrfLossFilterCriteria.OOWNCODE);
                                    else if (this.FormType == Model.FormTypeName.NOTDEMDIR)
                                        objEmailParameter.Subject = string.Format(Model.Constants.NOTIONAL_DEMAT_DR_SUBJECT, this.objNotPrfLossFilterCriteria.OOWNCODE);
                                    else if (this.FormType == Model.FormTypeName.NOTCLISCR)
                                        objEmailParameter.Subject = string.Format(Model.Constants.NOTIONAL_SCRIP_DEDT_SUBJECT, this.objNotPrfLossFilterCriteria.OOWNCODE);

                                    // Local list shadows the field; the owner code is trimmed
                                    // before the comparison, and the first match supplies the
                                    // addresses.
                                    List<ClientEntity> listClients = this.listClients.Where(item => item.OOWNCODE.Equals(this.objNotPrfLossFilterCriteria.OOWNCODE.Trim())).ToList();

                                    if (listClients.Count > 0)
                                    {
                                        // Empty address strings are passed on as null.
                                        objEmailParameter.ToAddress = listClients[0].TOMailAddress != string.Empty ? listClients[0].TOMailAddress : null;
                                        objEmailParameter.CcAddress = listClients[0].CCMailAddress != string.Empty ? listClients[0].CCMailAddress : null;
                                        objEmailParameter.BccAddress = listClients[0].BCCMailAddress != string.Empty ? listClients[0].BCCMailAddress : null;

                                        // SendEmailOptions is hosted in a centered, fixed-size
                                        // window that sizes to its content; ShowDialog blocks
                                        // until that window closes.
                                        MyDxWindow objDxWindow = new MyDxWindow();
                                        objDxWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                                        objDxWindow.ResizeMode = ResizeMode.NoResize;
                                        objDxWindow.SizeToContent = SizeToContent.WidthAndHeight;
                                        objDxWindow.VerticalAlignment = VerticalAlignment.Center;
                                        objDxWindow.HorizontalAlignment = HorizontalAlignment.Center;
                                        objDxWindow.Title = "Send Mail";
                                        FenraTo.Common.SendEmailOptions objSEmailOptions = new FenraTo.Common.SendEmailOptions(objEmailParameter, objDxWindow);
                                        objDxWindow.Content = objSEmailOptions;
                                        objDxWindow._CurrActionControl = objSEmailOptions._CurrActionControl;
                                        objDxWindow.ShowDialog();
                                    }
                                }
                                this.listClients = null;
                            };
                        }                        
                    }
                    else
                    {
                        // Normal screens use the client list already loaded by the search; if no
                        // loaded client has the criteria's owner code, no mail window opens.
                        var objEmailParameter = new EmailParameter();
                        objEmailParameter.AttachmentPath = (e.Result);

                        if (this.FormType == Model.FormTypeName.NOTCLIDR)
                        {
                            objEmailParameter.Subject = string.Format(Model.Constants.NOTIONAL_CLIENT_DR_SUBJECT, this.objNotPrfLossFilterCriteria.OOWNCODE);
                        }
                        else if (this.FormType == Model.FormTypeName.NOTDEMDIR)
                        {
                            objEmailParameter.Subject = string.Format(Model.Constants.NOTIONAL_DEMAT_DR_SUBJECT, this.objNotPrfLossFilterCriteria.OOWNCODE);
                        }
                        else if (this.FormType == Model.FormTypeName.NOTCLISCR)
                        {
                            objEmailParameter.Subject = string.Format(Model.Constants.NOTIONAL_SCRIP_DEDT_SUBJECT, this.objNotPrfLossFilterCriteria.OOWNCODE);
                        }

                        List<ClientEntity> listClients = this.listClients.Where(item => item.OOWNCODE.Equals(this.objNotPrfLossFilterCriteria.OOWNCODE)).ToList();

                        if (listClients.Count > 0)
                        {
                            objEmailParameter.ToAddress = listClients[0].TOMailAddress != string.Empty ? listClients[0].TOMailAddress : null;
                            objEmailParameter.CcAddress = listClients[0].CCMailAddress != string.Empty ? listClients[0].CCMailAddress : null;
                            objEmailParameter.BccAddress = listClients[0].BCCMailAddress != string.Empty ? listClients[0].BCCMailAddress : null;

                            MyDxWindow objDxWindow = new MyDxWindow();
                            objDxWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                            objDxWindow.ResizeMode = ResizeMode.NoResize;
                            objDxWindow.SizeToContent = SizeToContent.WidthAndHeight;
                            objDxWindow.VerticalAlignment = VerticalAlignment.Center;
                            objDxWindow.HorizontalAlignment = HorizontalAlignment.Center;
                            objDxWindow.Title = "Send Mail";
                            FenraTo.Common.SendEmailOptions objSEmailOptions = new FenraTo.Common.SendEmailOptions(objEmailParameter, objDxWindow);
                            objDxWindow.Content = objSEmailOptions;
                            objDxWindow._CurrActionControl = objSEmailOptions._CurrActionControl;
                            objDxWindow.ShowDialog();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ShowTimer = false;
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Completion for getClientListAsync from GetClientList. The grid is emptied and the
        /// filters re-enabled before the reply is checked, so old rows never stay beside a new
        /// client list.
        /// </summary>
        private void objQwery_getClientListCompleted(object sender, QueryDataProxy.getClientListCompletedEventArgs e)
        {
            objQwery.getClientListCompleted -= new EventHandler<QueryDataProxy.getClientListCompletedEventArgs>(objQwery_getClientListCompleted);
            try
            {
                InitialDetailsEnable(true);
                dgvNationalProfitLossDer.ItemsSource = this._listNotionalProfitLossDerEntity = new List<NotionalProfitLossDerEntity>();

                ShowTimer = false;
                // Success needs a non-empty decoded list: it feeds the combo, the code field shows
                // the first client's owner code and the pager count equals the list size. Example:
                // 25 clients give 25 pager positions, each matched to a client by RECORDNUMBER in
                // GridClientSelectedIndexValue.
                if (DeCompressor.ErrorHandle(e.Error, "") && DeCompressor.DeCompressToList<List<ClientEntity>>(e.Result, out listClients, false) && listClients.Count > 0)
                {
                    this.txtAccCode.ItemsSource = listClients;
                    this.ctxtAccCode.Text = listClients[0].OOWNCODE;
                    NActnControl.TotalCount = listClients.Count;
                }
                else
                {
                    // Otherwise the buttons are turned off, the client state is cleared and a
                    // no-data message is shown.
                    EnableDisable(false);
                    InitContralClear();
                    AppControls.MyMessageBox objMessageBox = MyMessageHelper.ShowMessage(Model.Constants.NO_DATA_FOUND, Model.Constants.CAPTITON_REP_WISHLIST, null);
                }
            }
            catch (Exception ex)
            {
                ShowTimer = false;
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Completion for ExportShareIOReportNameAsync, the demat mail path. First throws when no
        /// loaded client matches the owner code; the catch then only logs, so no window opens.
        /// </summary>
        private void objReport_ExportShareIOReportNameCompleted(object sender, ReportDataProxy.ExportShareIOReportNameCompletedEventArgs e)
        {
            objReport.ExportShareIOReportNameCompleted -= new EventHandler<ReportDataProxy.ExportShareIOReportNameCompletedEventArgs>(objReport_ExportShareIOReportNameCompleted);
            try
            {
                IsLoading = false;
                ShowTimer = false;
                if (DeCompressor.ErrorHandle(e.Error, ""))
                {
                    var objEmailParameter = new EmailParameter();
                    objEmailParameter.AttachmentPath = (e.Result);

                    if (this.FormType == Model.FormTypeName.NOTCLIDR)
                        objEmailParameter.Subject = string.Format(Model.Constants.NOTIONAL_CLIENT_DR_SUBJECT, this.objNotPrfLossFilterCriteria.OOWNCODE);
                    else if (this.FormType == Model.FormTypeName.NOTDEMDIR)
                        objEmailParameter.Subject = string.Format(Model.Constants.NOTIONAL_DEMAT_DR_SUBJECT, this.objNotPrfLossFilterCriteria.OOWNCODE);
                    else if (this.FormType == Model.FormTypeName.NOTCLISCR)
                        objEmailParameter.Subject = string.Format(Model.Constants.NOTIONAL_SCRIP_DEDT_SUBJECT, this.objNotPrfLossFilterCriteria.OOWNCODE);

                    ClientEntity objClientEntity = this.listClients.Where(item => item.OOWNCODE.Equals(this.objNotPrfLossFilterCriteria.OOWNCODE)).First();
                    objEmailParameter.ToAddress = objClientEntity.TOMailAddress != string.Empty ? objClientEntity.TOMailAddress : null;
                    objEmailParameter.CcAddress = objClientEntity.CCMailAddress != string.Empty ? objClientEntity.CCMailAddress : null;
                    objEmailParameter.BccAddress = objClientEntity.BCCMailAddress != string.Empty ? objClientEntity.BCCMailAddress : null;

                    MyDxWindow objDxWindow = new MyDxWindow();
                    objDxWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    objDxWindow.ResizeMode = ResizeMode.NoResize;
                    objDxWindow.SizeToContent = SizeToContent.WidthAndHeight;
                    objDxWindow.VerticalAlignment = VerticalAlignment.Center;
                    objDxWindow.HorizontalAlignment = HorizontalAlignment.Center;
                    objDxWindow.Title = "Send Mail";
                    FenraTo.Common.SendEmailOptions objSEmailOptions = new FenraTo.Common.SendEmailOptions(objEmailParameter, objDxWindow);
                    objDxWindow.Content = objSEmailOptions;
                    objDxWindow._CurrActionControl = objSEmailOptions._CurrActionControl;
                    objDxWindow.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                IsLoading = false;
                ShowTimer = false;
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }

        }
        /// <summary>
        /// Completion for getDematClientLstAsync started by GetClientList for the demat query. A
        /// successful decode selects the first client and sets the pager count; this handler does
        /// not test the list's count.
        /// </summary>
        private void objQwery_getDematClientLstCompleted(object sender, QueryDataProxy.getDematClientLstCompletedEventArgs e)
        {
            objQwery.getDematClientLstCompleted -= new EventHandler<QueryDataProxy.getDematClientLstCompletedEventArgs>(objQwery_getDematClientLstCompleted);
            try
            {
                InitialDetailsEnable(true);
                ShowTimer = false;
                if (DeCompressor.ErrorHandle(e.Error, "") && DeCompressor.DeCompressToList<List<ClientEntity>>(e.Result, out listClients, false))
                {
                    this.txtAccCode.ItemsSource = listClients;
                    this.txtAccCode.SelectedIndex = 0;
                    NActnControl.TotalCount = listClients.Count;
                }
                else
                {
                    EnableDisable(false);
                    InitContralClear();
                    // The no-data message returns focus to the exchange editor.
                    MyMessageHelper.ShowMessage(Model.Constants.NO_DATA_FOUND, Model.Constants.CAPTITON_REP_WISHLIST, this.exchange);
                }
            }
            catch (Exception ex)
            {
                ShowTimer = false;
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }

        }

        /// <summary>
        /// Completion for getDematpluspledgeholdingAsync from GetDematPlusPledge, shaped like the
        /// notional handler: reset the list, decode, route rows to the popup (sorted by
        /// CCLIENTNAME) or the main grid, clear the browse flag, then enable the buttons.
        /// </summary>
        private void objQwery_getDematpluspledgeholdingCompleted(object sender, QueryDataProxy.getDematpluspledgeholdingCompletedEventArgs e)
        {
            ((QueryDataProxy.QueryDataServiceClient)sender).getDematpluspledgeholdingCompleted -= new EventHandler<QueryDataProxy.getDematpluspledgeholdingCompletedEventArgs>(objQwery_getDematpluspledgeholdingCompleted);
            InitialDetailsEnable(true);
            ShowTimer = false;
            _listShareDematIOEntity = new List<ShareDematIOEntity>();
            if (DeCompressor.ErrorHandle(e.Error, ""))
            {
                byte[] OutData = e.Result;
                DeCompressor.DeCompressToList<List<ShareDematIOEntity>>(OutData, out _listShareDematIOEntity, false);
                if (_listShareDematIOEntity == null) _listShareDematIOEntity = new List<ShareDematIOEntity>();
            }

            if (_IsFohestorySearch)
            {
                frmBrowse.GridControl.ItemsSource = _listShareDematIOEntity.OrderBy(item => item.CCLIENTNAME);
            }
            else
            {
                dgvNationalProfitLossDer.ItemsSource = _listShareDematIOEntity;
            }
            if (_IsFohestorySearch) _IsFohestorySearch = false;
            EnableDisable(true);
        }
        /// <summary>
        /// Completion for GetNotionalAllClientDtlsAsync from ExcelClick. It swaps the grid to the
        /// export rows with two extra leading columns, exports, and in the export callback restores
        /// the shown rows and removes the columns. Service errors go to ShowServiceError.
        /// </summary>
        private void objQwery_GetNotionalAllClientDtlsCompleted(object sender, QueryDataProxy.GetNotionalAllClientDtlsCompletedEventArgs e)
        {
            objQwery.GetNotionalAllClientDtlsCompleted -= new EventHandler<QueryDataProxy.GetNotionalAllClientDtlsCompletedEventArgs>(objQwery_GetNotionalAllClientDtlsCompleted);
            ShowTimer = false;
            if (e.Error != null)
            {
                MyMessageHelperEx.ShowServiceError(this, e.Error, null);
            }
            else
            {
                List<NotionalProfitLossDerEntity> ListNotionalProfitLossDerEntity = null;
                DeCompressor.DeCompressToList<List<NotionalProfitLossDerEntity>>(e.Result, out ListNotionalProfitLossDerEntity, true);

                // Copy of the shown rows, taken before the grid's source is replaced so the
                // callback can put them back.
                var _listCopy = Model.ListHelperS.copy<NotionalProfitLossDerEntity>(this._listNotionalProfitLossDerEntity);

                DevExpress.Xpf.Grid.GridColumn GridColumnSettNo = null;
                DevExpress.Xpf.Grid.GridColumn GridColumnSerialNo = null;

                // Each layout gets its own leading column pair and sort order. Example: NOTCLISCR
                // sorts by scrip name, scrip code, then client name; both client layouts sort by
                // client name, client code, then scrip name.
                if (this.FormType == FormTypeName.NOTCLISCR)
                {
                    GridColumnSettNo = new GridColumn() { FieldName = "SettNumbr", Header = "Scrip Code", Width = 100, Visible = true };
                    GridColumnSerialNo = new GridColumn() { FieldName = "SerialNumber", Header = "Scrip Name", Width = 100, Visible = true };

                    ListNotionalProfitLossDerEntity = ListNotionalProfitLossDerEntity.OrderBy(item => item.ScripName).ThenBy(item => item.ScripCode).ThenBy(item => item.ClientName).ToList();
                }
                else if (this.FormType == FormTypeName.NOTCLIDR)
                {
                    // NOTCLIDR also starts OptionHistoryAsync on a new authentication proxy;
                    // objUsr keeps it so Dispose can abort it.
                    objUsr = Proxy.DIProxy.CreateAuthenticationServiceProxyInstance();
                    objUsr.OptionHistoryAsync("F", Model.ReportObjectDisplayNames.NOTPRFS, 214);

                    GridColumnSettNo = new GridColumn() { FieldName = "ClientCode", Header = "CLIENT CODE.", Width = 100, Visible = true };
                    GridColumnSerialNo = new GridColumn() { FieldName = "ClientName", Header = "CLIENT NAME.", Width = 100, Visible = true };

                    ListNotionalProfitLossDerEntity = ListNotionalProfitLossDerEntity.OrderBy(item => item.ClientName).ThenBy(item => item.ClientCode).ThenBy(item => item.ScripName).ToList();
                }
                else if (this.FormType == FormTypeName.NOTDEMDIR)
                {
                    GridColumnSettNo = new GridColumn() { FieldName = "ClientCode", Header = "CLIENT CODE", Width = 100, Visible = true };
                    GridColumnSerialNo = new GridColumn() { FieldName = "ClientName", Header = "CLIENT NAME", Width = 100, Visible = true };

                    ListNotionalProfitLossDerEntity = ListNotionalProfitLossDerEntity.OrderBy(item => item.ClientName).ThenBy(item => item.ClientCode).ThenBy(item => item.ScripName).ToList();
                }

                // Inserted at positions 0 and 1 so the pair leads the exported sheet.
                this.dgvNationalProfitLossDer.Columns.Insert(0, GridColumnSettNo);
                this.dgvNationalProfitLossDer.Columns.Insert(1, GridColumnSerialNo);

                this.dgvNationalProfitLossDer.ItemsSource = ListNotionalProfitLossDerEntity;

                // Filter line for the export header. Example for NOTCLIDR with the default
                // criteria: "Client Wise; Fin.Year:<year>; Trn Date:<dd/MM/yyyy>; Exchange Book
                // Type/Exc. Sett:<text>; Input Option: C; Report Type/Sorted By: Scrip". Only
                // NOTCLIDR gives "Client Wise"; NOTDEMDIR and NOTCLISCR both print "Scrip Wise".
                String strFilter = string.Format("{0}; Fin.Year:{1}", this.FormType == FormTypeName.NOTCLIDR ? "Client Wise" : "Scrip Wise", BriroRex.User._Current.FinancialYear);

                strFilter += string.Format("; Trn Date:{0}; Exchange Book Type/Exc. Sett:{1}", this.objNotPrfLossFilterCriteria.TransactionDate.ToString("dd/MM/yyyy"), string.IsNullOrWhiteSpace(this.objNotPrfLossFilterCriteria.ExchangeBookType) ? this.exchange.Text : this.objNotPrfLossFilterCriteria.ExchangeBookType);
                var ReportSortedBy = "Scrip Name";
                // Sort code "S" is labelled "Scrip"; any other code, "C" included, is labelled
                // "Scrip Name".
                if (this.objNotPrfLossFilterCriteria.SortingBy == "S")
                {
                    ReportSortedBy = "Scrip";
                }
                strFilter += string.Format("; Input Option: {0}; Report Type/Sorted By: {1}", this.objNotPrfLossFilterCriteria.OperatorCriteria, ReportSortedBy);

                // The callback runs after the export, restores the grid and stops the timer.
                ExportToExcel.ExportDataGrid(dgvNationalProfitLossDer, "NotionalProfitLossReport", "NotionalProfitLossReport", strFilter, CurrentCompany.Companyname, "", "", AppResources.XLVersion, 0, new System.Action
                (() =>
                {
                    this.dgvNationalProfitLossDer.ItemsSource = _listCopy;

                    this.dgvNationalProfitLossDer.Columns.Remove(GridColumnSettNo);
                    this.dgvNationalProfitLossDer.Columns.Remove(GridColumnSerialNo);
                    ShowTimer = false;
                })
                );
            }
        }

        #endregion


        #region "Control Events"

        /// <summary>
        /// F9 on a valid focused row opens a NotionalTxnPopup tab for the selected row, passing the
        /// current criteria and the form type stored in them.
        /// </summary>
        private void gridNationalProfitLossDer_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key.Equals(Key.F9))
            {
                if (this.dgvNationalProfitLossDer.IsValidRowHandle(this.tvNationalProfitLossDer.FocusedRowHandle))
                {
                    NotionalProfitLossDerEntity objNotionalProfitLossDerEntity = (NotionalProfitLossDerEntity)dgvNationalProfitLossDer.SelectedItem;

                    FenraTo.CustomControl.NotionalTxnPopup objNotionalTxnPopup = new FenraTo.CustomControl.NotionalTxnPopup(objNotionalProfitLossDerEntity, objNotPrfLossFilterCriteria, objNotPrfLossFilterCriteria.FormType);
                    DevExpress.Xpf.Core.DXTabItem tabItem = base.AddTabItem(objNotionalTxnPopup, string.Format("{0} {1}", "Notional Transaction Details Of", TitleHint));  
                }

            }
        }

        /// <summary>
        /// Tracks whether Ctrl is held; a K press without Ctrl hides both shortcut displays.
        /// Exceptions are only logged.
        /// </summary>
        private void Form_Keydown(object sender, KeyEventArgs e)
        {
            try
            {
                if ((Keyboard.Modifiers & ModifierKeys.Control) != 0)
                    isCntrlDown = true;
                else
                    isCntrlDown = false;

                if (!isCntrlDown)
                {
                    switch (e.Key.ToString().ToUpper())
                    {
                        case "K":
                            ShowShortcutKeyInfo = false;
                            ShowShortCuts = false;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Info action: shows the shortcut grid filled at construction.
        /// </summary>
        private void InfoClick()
        {
            ShowShortcutKeyInfo = true;
        }

        #endregion

        #region Combobox control event

        /// <summary>
        /// Selecting a client in the combo copies it into the criteria and syncs the pager;
        /// exceptions stop the timer and are logged.
        /// </summary>
        private void txtAccCode_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            try
            {
                txtAccCodeValueChanged();
            }
            catch (Exception ex)
            {
                ShowTimer = false;
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Output criterion "C" shows the SettNumber column in the main grid and, once it has
        /// columns, in the search box grid; any other value hides it. The criterion is read from
        /// the criteria object the filter panel is bound to.
        /// </summary>
        private void cboOutputCriteria_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            if (objNotPrfLossFilterCriteria.OperatorCriteria == "C")
            {
                ((GridColumn)dgvNationalProfitLossDer.Columns["SettNumber"]).Visible = true;
                if (frmSearch != null && frmSearch.GridControl.Columns.Count > 0)
                    ((GridColumn)frmSearch.GridControl.Columns["SettNumber"]).Visible = true;
            }
            else
            {
                ((GridColumn)dgvNationalProfitLossDer.Columns["SettNumber"]).Visible = false;
                if (frmSearch != null && frmSearch.GridControl.Columns.Count > 0)
                    ((GridColumn)frmSearch.GridControl.Columns["SettNumber"]).Visible = false;
            }
        }
        #endregion
        #region  "Grid Event"

        private void dgvNationalProfitLossDer_RowDoubleClick(object sender, RowDoubleClickEventArgs e)
        {

        }
        #endregion
        /// <summary>
        /// When the pager moves, the client with the matching RECORDNUMBER is selected and loaded.
        /// </summary>
        void NActnControl_PagerIndexChanged(object src, int index)
        {
            GridClientSelectedIndexValue(index);
        }

        #region Combobox Event
        /// <summary>
        /// Space toggles the sorting popup open or closed.
        /// </summary>
        private void cboSorting1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
                if (Sorting.IsPopupOpen == true)
                    Sorting.IsPopupOpen = false;
                else
                    Sorting.IsPopupOpen = true;
        }
        #endregion
        #region Date Event

        /// <summary>
        /// Date search. The demat query skips settlements and goes straight to the client search.
        /// Other non-zoom screens reload settlements only when none of the loaded ones has an
        /// OP_DATE equal to the chosen date. Example: if no loaded OP_DATE equals the picked date,
        /// the count is 0 and LoadClientDetails runs; if one matches, the timer stops and the list
        /// stays.
        /// </summary>
        private void DateSearchClick_Click(object sender, RoutedEventArgs e)
        {
            if (QueryName.Equals(Model.Constants.NOTIONALPROFITLOSS_DEMAT))
            {
                SearchClientClick();
            }
            else if (!_IsZoomForm)
            {
                ShowTimer = true;
                if (exchange.ItemsSource != null)
                {
                    List<SettlementMasterEntity> listSettlement = (List<SettlementMasterEntity>)exchange.ItemsSource;
                    if (listSettlement.Count > 0)
                    {
                        int iCnt = listSettlement.Where(item => item.OP_DATE.Equals(this.SettDate.DateTime.Date)).Count();
                        if (iCnt == 0)
                            LoadClientDetails();
                        else
                            ShowTimer = false;
                    }
                    else
                        LoadClientDetails();
                }
                else
                    LoadClientDetails();
            }
        }
        #endregion

        /// <summary>
        /// //to get settlement number
        /// </summary>
        public void LoadExchangeBookType()
        {
            // Same date check as the date search, used at start-up; with no loaded list it always
            // loads, and the timer stays on until a completion handler stops it.
            ShowTimer = true;
            if (exchange.ItemsSource != null)
            {
                List<SettlementMasterEntity> listSettlement = (List<SettlementMasterEntity>)exchange.ItemsSource;
                if (listSettlement.Count > 0)
                {
                    int iCnt = listSettlement.Where(item => item.OP_DATE.Equals(this.SettDate.DateTime.Date)).Count();
                    if (iCnt == 0)
                        LoadSettlementDetails();
                }
            }
            else
                LoadSettlementDetails();
        }

        /// <summary>
        /// Requests settlements for SettDate; the reply goes to getSettlementDetailsCompleted1,
        /// which keeps the editor on service errors. LoadClientDetails sends the same request but
        /// routes it to the other handler.
        /// </summary>
        private void LoadSettlementDetails()
        {
            try
            {
                objQwery = Proxy.DIProxy.CreateQueryDataServiceProxyInstance();
                objQwery.getSettlementDetailsAsync(0, 9, string.Empty, string.Empty, 0, SettDate.DateTime, false);
                objQwery.getSettlementDetailsCompleted += new EventHandler<QueryDataProxy.getSettlementDetailsCompletedEventArgs>(objQwery_getSettlementDetailsCompleted1);
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }

        }

        /// <summary>
        /// Closing the exchange popup rebuilds the filter strings from the current selection.
        /// </summary>
        private void cboExchangeBooktype_PopupClosed(object sender, DevExpress.Xpf.Editors.ClosePopupEventArgs e)
        {
            SetSettlementNumber();
        }

        /// <summary>
        /// Code lookup when the code field loses focus. The typed code is escaped with
        /// SecurityElement.Escape so quotes, ampersands and angle brackets cannot break the XML
        /// attribute. The demat and NLDR queries look up the demat client list and load holdings;
        /// the rest query the report service's client table, then check the PAN.
        /// </summary>
        private void ctxtAccCode_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                if (QueryName.Equals(Model.Constants.NOTIONALPROFITLOSS_DEMAT) || QueryName.Equals(Model.Constants.NOTIONALPROFITLOSS_NLDR))
                {
                    string strWhere = string.Empty;
                    string lcAccCode = System.Security.SecurityElement.Escape(ctxtAccCode.Text);
                    if (QueryName.Equals(Model.Constants.NOTIONALPROFITLOSS_DEMAT))
                        strWhere = string.Format(@"<ctrlrowset><row (txtAccCodeopt)=""{0}"" /></ctrlrowset>", lcAccCode);
                    else
                        strWhere = string.Format(@"<ctrlrowset><row (txtAccCode1)=""{0}"" /></ctrlrowset>", lcAccCode);
                    // Status value for getDematClientLstAsync; GetClientList passes 1 or 2
                    // instead.
                    int TRADING_ONLY_STATUS = 1;

                    ShowTimer = true;
                    objQwery = Proxy.DIProxy.CreateQueryDataServiceProxyInstance();
                    objQwery.getDematClientLstAsync(TRADING_ONLY_STATUS, string.Empty, strWhere, string.Empty);
                    objQwery.getDematClientLstCompleted += (src, res) =>
                    {
                        ShowTimer = false;
                        if (DeCompressor.ErrorHandle(res.Error, "") && DeCompressor.DeCompressToList<List<ClientEntity>>(res.Result, out listClients, false))
                        {
                            // The first client of the reply becomes the selection: its name is
                            // shown, and owner code and name go into the criteria before
                            // GetDematPlusPledge reads them.
                            var _objCltFName = this.listClients[0].FIBSACCT;
                            this.txtAccName.Text = _objCltFName;
                            objNotPrfLossFilterCriteria.OOWNCODE = listClients[0].OOWNCODE;
                            objNotPrfLossFilterCriteria.FIBSACCT = listClients[0].FIBSACCT;
                            GetDematPlusPledge(false);
                        }
                        else
                        {
                            AppControls.MyMessageBox objMessageBox = MyMessageHelper.ShowMessage(Model.Constants.NO_DATA_FOUND, "Warning", this.ctxtAccCode);
                        }
                    };
                }
                else
                {
                    // A blank code starts no lookup.
                    if (!string.IsNullOrEmpty(ctxtAccCode.Text))
                    {
                        ShowTimer = true;
                        objReprt = Proxy.DIProxy.CreateReportServiceProxyInstance();
                        string strWhere = string.Format(@"<ctrlrowset><row (txtAccCodeopt)=""{0}"" /></ctrlrowset>", System.Security.SecurityElement.Escape(ctxtAccCode.Text));
                        // The lookup passes 50 and 0 as its first two arguments and "S" as its
                        // account code argument.
                        objReprt.getClientlisttableAsync(50, 0, string.Empty, "S", strWhere, string.Empty, Model.ClientFieldNames.AC_NAME);
                        objReprt.getClientlisttableCompleted += (src, res) =>
                        {                            
                            ShowTimer = false;
                            if (DeCompressor.ErrorHandle((AppControls.BaseControl)this, res.Error, "") && DeCompressor.DeCompressToList<List<ClientEntity>>(res.Result, out this.listClients, false))
                            {
                                if (!string.IsNullOrWhiteSpace(ctxtAccCode.Text))
                                { 
                                    // For client pan number verification
                                    PANNumber = listClients[0].PANNumber;
                                    // PAN and BRCODE of the first client are kept; GetProfitLoss
                                    // and ExcelClick send them with each later request.
                                    BROKERCODE = listClients[0].BRCODE;
                                    // Blank PAN: rows load at once. Otherwise a confirmation comes
                                    // first; when the calling assembly is not BriroRexGlApi,
                                    // closing it leads through ClosedPop to the PAN dialog, and
                                    // otherwise only the rejection message appears and nothing
                                    // loads.
                                    if (string.IsNullOrWhiteSpace(listClients[0].PANNumber))
                                    {
                                        isPopupCRX = false;
                                        var _objCltFName = this.listClients[0].FIBSACCT;
                                        this.txtAccName.Text = _objCltFName;
                                        objNotPrfLossFilterCriteria.OOWNCODE = listClients[0].OOWNCODE;
                                        objNotPrfLossFilterCriteria.FIBSACCT = listClients[0].FIBSACCT;
                                        GetProfitLoss(false);
                                    }
                                    else
                                    {
                                        if (AppControls.MySettings.CallingAssembly != "BriroRexGlApi")
                                        {
                                            EventHandler closed = delegate { this.ClosedPop(); };
                                            // Handler is attached to the static Closed event
                                            // before the confirmation is shown.
                                            AppControls.MyMessageHelper.Closed += closed;
                                            MyMessageBox mg = AppControls.MyMessageHelper.ShowConfirmation(string.Format("{0}{1}", Constants.PANNumberClientError, Constants.PANVerificationPopup));
                                        }
                                        else
                                        {
                                            MyMessageBox mg = AppControls.MyMessageHelper.ShowConfirmation(Constants.PANNumberRejError);
                                        }
                                    }
                                }                            
                            }
                            else 
                            {
                                AppControls.MyMessageHelper.ShowMessage(Model.Constants.NO_DATA_FOUND, "Warning", null);
                            }
                        };
                    }
                }
            }
            catch (Exception ex)
            {
                ShowTimer = false;
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// if clientpopup closed by OK or Cancel      
        /// </summary>
        private void ClosedPop()
        {
            // Runs when the PAN confirmation closes. With CloseFlag true a modal ClientPAN dialog
            // opens for the first client's PAN: its OK loads rows through
            // objClientPANForm_OkClickEvent and its close empties the grid. Otherwise isPopupCRX
            // is set and nothing loads.
            if (AppControls.MyMessageHelper.CloseFlag == true)
            {
                isPopupCRX = false;
                MyDxWindow objWindow = new AppControls.MyDxWindow();
                objWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                objWindow.ResizeMode = ResizeMode.NoResize;
                objWindow.SizeToContent = SizeToContent.WidthAndHeight;
                objWindow.VerticalAlignment = VerticalAlignment.Center;
                objWindow.HorizontalAlignment = HorizontalAlignment.Center;
                objWindow.Title = "Client PAN Verification";
                objClientPAN = new FenraTo.Common.ClientPAN(listClients[0].PANNumber, objWindow);
                objWindow.Content = objClientPAN;
                objWindow._CurrActionControl = objClientPAN._CurrActionControl;
                objClientPAN.OkClickEvent += new EventHandler(objClientPANForm_OkClickEvent);
                objClientPAN.CloseEvent += new EventHandler(objClientPANForm_CloseEvent);
                objWindow.ShowDialog();
            }
            else { isPopupCRX = true; }
        }
        /// <summary>
        /// Dialog built in ClosedPop; the close handler reads its tcPANEmpty.
        /// </summary>
        private FenraTo.Common.ClientPAN objClientPAN = null;

        /// <summary>
        /// Closing the PAN dialog empties the grid; isPopupCRX is set when tcPANEmpty is blank.
        /// </summary>
        void objClientPANForm_CloseEvent(object sender, EventArgs e)
        {
            //Clear the grid data
            dgvNationalProfitLossDer.ItemsSource = null;
            if (string.IsNullOrWhiteSpace(objClientPAN.tcPANEmpty))
            {
                isPopupCRX = true;
            }
        }

        /// <summary>
        /// Same steps as the blank-PAN path: after verification the criteria take the first client
        /// and the rows are requested.
        /// </summary>
        void objClientPANForm_OkClickEvent(object sender, EventArgs e)
        {
            var _objCltFName = this.listClients[0].FIBSACCT;
            this.txtAccName.Text = _objCltFName;
            objNotPrfLossFilterCriteria.OOWNCODE = listClients[0].OOWNCODE;
            objNotPrfLossFilterCriteria.FIBSACCT = listClients[0].FIBSACCT;
            GetProfitLoss(false);
        }

        private void frmNewBrowse_GridRowDoubleClicked(object sender, RowDoubleClickEventArgs e)
        {
        }

        #region functions

        /// <summary>
        /// Builds the shortcut rows: three common actions, seven more unless FormType is NOTCLIDR,
        /// then Close Screen. NOTCLIDR gets 4 rows and every other type 11. FormType is read as it
        /// stands when this runs.
        /// </summary>
        void InitShortcutKeys()
        {
            listShortcutKeys.Add(new tbllds { STr1 = "Refresh", STr2 = "(F3)", STr3 = "System.Drawing.Image.RefreshicoWindow" });
            listShortcutKeys.Add(new tbllds { STr1 = "Export", STr2 = "(F5)", STr3 = "ExportIcoWindow" });
            listShortcutKeys.Add(new tbllds { STr1 = "Send Mail", STr2 = "(F6)", STr3 = "Send Mail" });
            if (FormType != Model.FormTypeName.NOTCLIDR)
            {
                listShortcutKeys.Add(new tbllds { STr1 = "Report", STr2 = "(F7)", STr3 = "System.Drawing.Image.PrintRefreshicoWindow" });
                listShortcutKeys.Add(new tbllds { STr1 = "Select Record", STr2 = "(F8)", STr3 = "Select Record" });
                listShortcutKeys.Add(new tbllds { STr1 = "Calculator", STr2 = "(F10)", STr3 = "System.Drawing.Image.CalculatoricoWindow" });
                listShortcutKeys.Add(new tbllds { STr1 = "Settlement Calendar", STr2 = "(F12)", STr3 = "System.Drawing.Image.reglanIcoWindow" });
                listShortcutKeys.Add(new tbllds { STr1 = "Shortcut Keys", STr2 = "(Alt + K)", STr3 = "part_TroubleWindow" });
                listShortcutKeys.Add(new tbllds { STr1 = "Transaction Details", STr2 = "(F9)", STr3 = "System.Drawing.Image.DetailsicoWindow" });
                listShortcutKeys.Add(new tbllds { STr1 = "Zoom", STr2 = "(F11)", STr3 = "System.Drawing.Image.ZoomicoWindow" });
            }
            listShortcutKeys.Add(new tbllds { STr1 = "Close Screen", STr2 = "(ESC)", STr3 = "part_DeletedIconWindow" });
            ShortcutKeyInfo.FillGrid(listShortcutKeys, true);
        }

        /// <summary>
        /// Four-row list for the span-margin constructor, with Select Record on ESC.
        /// </summary>
        void Initshortcut()
        {
            listShortcutKeys.Add(new tbllds { STr1 = "Select Record", STr2 = "(ESC)", STr3 = "part_DeletedIconWindow" });
            listShortcutKeys.Add(new tbllds { STr1 = "Refresh", STr2 = "(F3)", STr3 = "System.Drawing.Image.RefreshicoWindow" });
            listShortcutKeys.Add(new tbllds { STr1 = "Export", STr2 = "(F5)", STr3 = "ExportIcoWindow" });
            listShortcutKeys.Add(new tbllds { STr1 = "Send Mail", STr2 = "(F6)", STr3 = "Send Mail" });
            ShortcutKeyInfo.FillGrid(listShortcutKeys, true);
        }

        /// <summary>
        /// Requests demat holding rows. Browsing sends an empty owner code; otherwise the
        /// criteria's owner code must be non-null or a message is shown. Filters stay disabled
        /// until the completion handler. The request is built only for NOTCLIDR (option 1) and
        /// NOTCLISCR (option 4).
        /// </summary>
        private void GetDematPlusPledge(bool isBrowse = false)
        {
            InitialDetailsEnable(false);
            lcOwnCode = string.Empty;
            objQwery = Proxy.DIProxy.CreateQueryDataServiceProxyInstance();
            if (isBrowse)
                lcOwnCode = string.Empty;
            else
            {
                if (objNotPrfLossFilterCriteria.OOWNCODE != null)
                    lcOwnCode = objNotPrfLossFilterCriteria.OOWNCODE;
                else
                {
                    AppControls.MyMessageBox objMessageBox = MyMessageHelper.ShowMessage("Please Select Client Code.", (System.Windows.Controls.Control)null);
                    return;
                }
            }

            if (FormType == Model.FormTypeName.NOTCLIDR || FormType == Model.FormTypeName.NOTCLISCR)
            {
                int iOption = FormType == Model.FormTypeName.NOTCLIDR ? 1 : 4;
                // Dates are parsed from the editors' display text, exactly as dd/MM/yyyy in the
                // server culture; ParseExact throws FormatException when the text has another
                // shape.
                DateTime dtFrom = DateTime.ParseExact(DatebasedFromDate.DisplayText, "dd/MM/yyyy", new System.Globalization.CultureInfo(Constants.ServerCulture));
                DateTime dtTo = DateTime.ParseExact(DatebasedToDate.DisplayText, "dd/MM/yyyy", new System.Globalization.CultureInfo(Constants.ServerCulture));
                DateTime dtTrn = DateTime.ParseExact(DatebasedTrnDate.DisplayText, "dd/MM/yyyy", new System.Globalization.CultureInfo(Constants.ServerCulture));
                int iCloses = 0;
                // Checked sends 1, unchecked or null sends 0.
                if (chkCloses.IsChecked == true)
                    iCloses = 1;
                objQwery.getDematpluspledgeholdingAsync(iOption, dtFrom, dtTo, lcOwnCode, string.Empty, string.Empty, string.Empty, string.Empty, iCloses, dtTrn, false);
                objQwery.getDematpluspledgeholdingCompleted += new EventHandler<QueryDataProxy.getDematpluspledgeholdingCompletedEventArgs>(objQwery_getDematpluspledgeholdingCompleted);
            }
        }

        /// <summary>
        /// Requests notional rows for the selected client or scrip, or for all rows when browsing;
        /// tlBrowsedata records which mode and is sent to the service. Filters stay disabled until
        /// the completion handler.
        /// </summary>
        private void GetProfitLoss(bool isBrowse = false)
        {
            InitialDetailsEnable(false);
            string lcClient = string.Empty;
            string lcScrip = string.Empty;
            objQwery = Proxy.DIProxy.CreateQueryDataServiceProxyInstance();
            if (isBrowse)
            {
                lcClient = string.Empty;
                objNotPrfLossFilterCriteria.tlBrowsedata = true;
                ShowTimer = true;
            }
            else
            {
                objNotPrfLossFilterCriteria.tlBrowsedata = false;
                if (objNotPrfLossFilterCriteria.OOWNCODE != null)
                {
                    // Client layouts send a client code and NOTCLISCR a scrip code, leaving the
                    // other argument empty; transaction mode uses the codes set by the
                    // constructor.
                    if (FormType == Model.FormTypeName.NOTCLIDR || FormType == Model.FormTypeName.NOTDEMDIR)
                    {
                        if (_IsTransaction)
                            lcClient = ClientCode;
                        else
                            lcClient = objNotPrfLossFilterCriteria.OOWNCODE;
                    }
                    else if (FormType == Model.FormTypeName.NOTCLISCR)
                    {
                        if (_IsTransaction)
                            lcScrip = ScripCode;
                        else
                        {
                            lcScrip = objNotPrfLossFilterCriteria.OOWNCODE;
                            // Scrip code and name are kept for the result handler, which shows
                            // them in transaction and zoom mode.
                            lcClientCode = objNotPrfLossFilterCriteria.OOWNCODE;
                            lcClientName = objNotPrfLossFilterCriteria.FIBSACCT;
                        }
                    }
                    ShowTimer = true;
                }
                else
                {
                    MyMessageHelper.ShowMessage("Please Select Client Code.", (System.Windows.Controls.Control)null);
                    return;
                }
            }
            ShowTimer = true;
            if (FormType == Model.FormTypeName.NOTCLIDR || FormType == Model.FormTypeName.NOTCLISCR)
            {
                // Option: criterion "C" gives 2 for NOTCLIDR and 5 for NOTCLISCR, anything else 1
                // or 4. Example: default criteria (OperatorCriteria "C") on a scrip screen send
                // option 5.
                int iOption = 0;
                if (objNotPrfLossFilterCriteria.OperatorCriteria == "C")
                    iOption = FormType == Model.FormTypeName.NOTCLIDR ? 2 : 5;
                else
                    iOption = FormType == Model.FormTypeName.NOTCLIDR ? 1 : 4;
                objQwery.getNotionalProfitLossAsync(iOption, lcClient, lcScrip, string.Empty, string.Empty, string.Empty, string.Empty, objNotPrfLossFilterCriteria.CashString, objNotPrfLossFilterCriteria.FoString, PANNumber, BROKERCODE, objNotPrfLossFilterCriteria.tlBrowsedata);
                objQwery.getNotionalProfitLossCompleted += new EventHandler<QueryDataProxy.getNotionalProfitLossCompletedEventArgs>(objQwery_getNotionalProfitLossCompleted);
            }
            else if (FormType == Model.FormTypeName.NOTDEMDIR)
            {
                // NOTDEMDIR always sends option 3. Zoom screens send the filter strings stored in
                // the criteria by the caller; others rebuild them from the exchange text with the
                // aliases N and V.
                if (_IsZoomForm)
                {
                    string CashString = string.Empty;
                    string FoString = string.Empty;
                    if (!string.IsNullOrEmpty(objNotPrfLossFilterCriteria.CashString))
                        CashString = objNotPrfLossFilterCriteria.CashString.Replace("N", "N");
                    if (!string.IsNullOrEmpty(objNotPrfLossFilterCriteria.FoString))
                        FoString = objNotPrfLossFilterCriteria.FoString.Replace("V", "V");
                    objQwery.getNotionalProfitLossAsync(3, lcClient, lcScrip, string.Empty, string.Empty, string.Empty, string.Empty, CashString, FoString, PANNumber, BROKERCODE, objNotPrfLossFilterCriteria.tlBrowsedata);
                    objQwery.getNotionalProfitLossCompleted += new EventHandler<QueryDataProxy.getNotionalProfitLossCompletedEventArgs>(objQwery_getNotionalProfitLossCompleted);
                }
                else
                {
                    objQwery.getNotionalProfitLossAsync(3, lcClient, lcScrip, string.Empty, string.Empty, string.Empty, string.Empty, PrepareExchangeOption("N"), PrepareExchangeOption("V"), PANNumber, BROKERCODE, objNotPrfLossFilterCriteria.tlBrowsedata);
                    objQwery.getNotionalProfitLossCompleted += new EventHandler<QueryDataProxy.getNotionalProfitLossCompletedEventArgs>(objQwery_getNotionalProfitLossCompleted);
                }
            }
        }

        /// <summary>
        /// Send mail: the demat query exports the holdings report and all others the notional
        /// report; both send the criteria, and their completion handlers open the Send Mail window.
        /// </summary>
        private void SendMailClick()
        {
            try
            {
                ShowTimer = true;
                objReport = Proxy.DIProxy.CreateReportDataServiceProxyInstance();
                if (QueryName.Equals(Model.Constants.NOTIONALPROFITLOSS_DEMAT))
                {
                    objReport.ExportShareIOReportNameAsync(objNotPrfLossFilterCriteria);
                    objReport.ExportShareIOReportNameCompleted += new EventHandler<ReportDataProxy.ExportShareIOReportNameCompletedEventArgs>(objReport_ExportShareIOReportNameCompleted);
                }
                else
                {
                    objReport.ExportNotionalProfitLossRptAsync(objNotPrfLossFilterCriteria);
                    objReport.ExportNotionalProfitLossRptCompleted += new EventHandler<ReportDataProxy.ExportNotionalProfitLossRptCompletedEventArgs>(objReport_ExportNotionalProfitLossRptCompleted);
                }
            }
            catch (Exception ex)
            {
                ShowTimer = false;
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Fills the sort and output lists and sets labels per layout; outside transaction mode it
        /// creates default criteria and binds them to the filter panel, so it must run after
        /// FormType is set and before any request reads the criteria.
        /// </summary>
        void Loadkeyvalue()
        {
            listSortingBy = new List<FinancialSorting>();
            listSortingBy.Add(new FinancialSorting { SortingBy = "Scrip", SortingField = "S" });
            listSortingBy.Add(new FinancialSorting { SortingBy = "Client", SortingField = "C" });
            // Settlement sorting is offered only for the client layouts NOTCLIDR and NOTDEMDIR.
            if (FormType == Model.FormTypeName.NOTCLIDR || FormType == Model.FormTypeName.NOTDEMDIR)
                listSortingBy.Add(new FinancialSorting { SortingBy = "Settlement", SortingField = "Settlement" });

            Sorting.ItemsSource = listSortingBy;

            OutputCriteria.ItemsSource = new OutputCriteriaList();

            // NOTDEMDIR hides the output criterion; NOTCLISCR hides sorting and relabels the code
            // field for scrips; the combo popup widths are 450, 300 and 750.
            if (FormType == Model.FormTypeName.NOTDEMDIR)
            {
                liOutputCriteria.Visibility = System.Windows.Visibility.Collapsed;
                liAccCode.Label = "Client Code";
                txtAccName.NullText = "Client Name";             
                txtAccCode.PopupMaxWidth = 450;
            }
            else if (FormType == Model.FormTypeName.NOTCLISCR)
            {
                liSorting.Visibility = System.Windows.Visibility.Collapsed;
                liAccCode.Label = "Scrip Code";
                txtAccName.NullText = "Scrip Name";
                txtAccCode.PopupMaxWidth = 300;
            }
            else if (FormType == Model.FormTypeName.NOTCLIDR)
            {
                txtAccCode.PopupMaxWidth = 750;
            }
            //Settlement Date
            if (!_IsTransaction)
            {
                // Defaults: today's transaction date, sort "S", output "C", so GetProfitLoss and
                // ExcelClick pick option 2 or 5 until the user changes it.
                objNotPrfLossFilterCriteria = new NotionalPrfLossFilterCriteria();
                objNotPrfLossFilterCriteria.TransactionDate = DateTime.Now;
                objNotPrfLossFilterCriteria.SortingBy = "S";
                objNotPrfLossFilterCriteria.OperatorCriteria = "C";
                objNotPrfLossFilterCriteria.FormType = this.FormType;
                objNotPrfLossFilterCriteria.FileName = "NotionalProfitLoss";
                objNotPrfLossFilterCriteria.ReportType = "";
                objNotPrfLossFilterCriteria.PageSkipPerClient = 0;

                // The demat query shows the date-range filters instead of the settlement date;
                // start date is the company start date parsed as dd/MM/yyyy in the server culture,
                // end and transaction dates are now.
                if (QueryName.Equals(Model.Constants.NOTIONALPROFITLOSS_DEMAT))
                {
                    DateControls.Visibility = System.Windows.Visibility.Collapsed;
                    DatebasedFilters.Visibility = System.Windows.Visibility.Visible;
                    objNotPrfLossFilterCriteria.StartDate = DateTime.ParseExact(CurrentCompany.Startdate, "dd/MM/yyyy", new System.Globalization.CultureInfo(Constants.ServerCulture));
                    objNotPrfLossFilterCriteria.EndDate = System.DateTime.Now;
                    objNotPrfLossFilterCriteria.TransactionDate = System.DateTime.Now;
                }

                // The binding lets filter edits write straight into the criteria that requests
                // send.
                grdFilter.DataContext = objNotPrfLossFilterCriteria;
            }
        }

        /// <summary>
        /// Wires the action bar and the search button to the wrapper methods below; each wrapper
        /// returns true after running its action.
        /// </summary>
        void Loadbutton()
        {
            NActnControl.RefreshFunc = RefreshFunc;
            NActnControl.PrintFunc = PrintFunc;
            NActnControl.ExportToExcelFunc = ExportToExcelFunc;
            NActnControl.BrowseFunc = BrowseFunc;
            NActnControl.InfoFunc = InfoFunc;
            NActnControl.SendMailFunc = SendMailFunc;
            BtnSearchClient.myButtonFunc = MyButton;
        }

        private bool RefreshFunc()
        {
            RefreshClick();
            return true;
        }

        private bool PrintFunc()
        {
            PrintClick();
            return true;
        }

        private bool ExportToExcelFunc()
        {
            ExcelClick();
            return true;
        }

        private bool BrowseFunc()
        {
            FohestorySearch();
            return true;
        }

        private bool InfoFunc()
        {
            InfoClick();
            return true;
        }

        private bool SendMailFunc()
        {
            SendMailClick();
            return true;
        }

        private bool MyButton()
        {
            SearchClientClick();
            return true;
        }

        /// <summary>
        /// The demat query refreshes holdings; every other screen, including those whose
        /// constructors leave QueryName empty, refreshes notional rows.
        /// </summary>
        public void RefreshClick()
        {
            if (QueryName.Equals(Model.Constants.NOTIONALPROFITLOSS_DEMAT.ToString()))
            {
                GetDematPlusPledge(false);
            }
            else
            {
                GetProfitLoss(false);
            }
        }

        /// <summary>
        /// Export: same option mapping as GetProfitLoss, but the local lcClientCode and
        /// lcClientName shadow the fields and stay empty, so no code or name is sent. The reply
        /// goes to objQwery_GetNotionalAllClientDtlsCompleted.
        /// </summary>
        public void ExcelClick()
        {
            ShowTimer = true;
            string lcClientCode = string.Empty;
            string lcClientName = string.Empty;
            objQwery = Proxy.DIProxy.CreateQueryDataServiceProxyInstance();

            if (FormType == Model.FormTypeName.NOTCLIDR || FormType == Model.FormTypeName.NOTCLISCR)
            {
                int iOption = 0;
                if (objNotPrfLossFilterCriteria.OperatorCriteria == "C")
                    iOption = FormType == Model.FormTypeName.NOTCLIDR ? 2 : 5;
                else
                    iOption = FormType == Model.FormTypeName.NOTCLIDR ? 1 : 4;
                objQwery.GetNotionalAllClientDtlsAsync(iOption, lcClientCode, lcClientName,
                    string.Empty, string.Empty, string.Empty, string.Empty, objNotPrfLossFilterCriteria.CashString, objNotPrfLossFilterCriteria.FoString, PANNumber, BROKERCODE, false);
                objQwery.GetNotionalAllClientDtlsCompleted += new EventHandler<QueryDataProxy.GetNotionalAllClientDtlsCompletedEventArgs>(objQwery_GetNotionalAllClientDtlsCompleted);
            }
            else if (FormType == Model.FormTypeName.NOTDEMDIR)
            {
                if (_IsZoomForm)
                {
                    string CashString = string.Empty;
                    string FoString = string.Empty;
                    if (!string.IsNullOrEmpty(objNotPrfLossFilterCriteria.CashString))
                    {
                        CashString = objNotPrfLossFilterCriteria.CashString.Replace("N", "N");
                    }
                    if (!string.IsNullOrEmpty(objNotPrfLossFilterCriteria.FoString))
                    {
                        FoString = objNotPrfLossFilterCriteria.FoString.Replace("V", "V");
                    }
                    objQwery.GetNotionalAllClientDtlsAsync(3, lcClientCode, lcClientName, string.Empty, string.Empty, string.Empty, string.Empty, CashString, FoString, PANNumber, BROKERCODE, false);
                    objQwery.GetNotionalAllClientDtlsCompleted += new EventHandler<QueryDataProxy.GetNotionalAllClientDtlsCompletedEventArgs>(objQwery_GetNotionalAllClientDtlsCompleted);
                }
                else
                {
                    objQwery.GetNotionalAllClientDtlsAsync(3, lcClientCode, lcClientName, string.Empty, string.Empty, string.Empty, string.Empty, PrepareExchangeOption("N"), PrepareExchangeOption("V"), PANNumber, BROKERCODE, false);
                    objQwery.GetNotionalAllClientDtlsCompleted += new EventHandler<QueryDataProxy.GetNotionalAllClientDtlsCompletedEventArgs>(objQwery_GetNotionalAllClientDtlsCompleted);
                }
            }
        }

        /// <summary>
        /// The only check is that the exchange editor has text; callers treat an empty return as
        /// passing.
        /// </summary>
        private string validateFilterText()
        {
            string strWarning = string.Empty;
            if (exchange.Text == string.Empty)
                strWarning = "Please Select Exchange Book Type. ";
            return strWarning;
        }

        /// <summary>
        /// Switches the code field from typed entry to the combo, then loads the list.
        /// </summary>
        private void SearchClientClick()
        {
            InitialDetailsEnable(false);
            txtAccCode.Visibility = Visibility.Visible;
            ctxtAccCode.Visibility = Visibility.Collapsed;
            GetClientList();
        }

        /// <summary>
        /// Client search. Normal non-demat screens with flagged settlements first run
        /// ExchBookSettle on the exchange editor. Validation is skipped for the demat query, which
        /// asks for status 1 on NOTCLIDR and 2 otherwise; other screens rebuild the filter strings
        /// and ClientListAngleSelection (1, 2 or 3) and send them with the sort code.
        /// </summary>
        public void GetClientList()
        {
            if (!_IsZoomForm && !QueryName.Equals(Model.Constants.NOTIONALPROFITLOSS_DEMAT))
            {
                // Only flagged settlements count here.
                List<SettlementMasterEntity> ListSettlements = listSettlementNumber.Where(item => item.NSelect.Equals(true)).ToList();
                if (ListSettlements.Count > 0)
                {
                    string exch = string.Empty;
                    int dbExchId = 0;
                    Helper.ExchBookSettle(exchange, out exch, out exch, out dbExchId, "");
                }
            }
            string strWraning = validateFilterText();
            if (strWraning == string.Empty || QueryName.Equals(Model.Constants.NOTIONALPROFITLOSS_DEMAT))
            {
                ShowTimer = true;
                if (QueryName.Equals(Model.Constants.NOTIONALPROFITLOSS_DEMAT))
                {
                    int iStatus = 0;
                    if (FormType == Model.FormTypeName.NOTCLIDR)
                        iStatus = 1;
                    else
                        iStatus = 2;
                    objQwery = Proxy.DIProxy.CreateQueryDataServiceProxyInstance();
                    objQwery.getDematClientLstAsync(iStatus, string.Empty, string.Empty, string.Empty);
                    objQwery.getDematClientLstCompleted += new EventHandler<QueryDataProxy.getDematClientLstCompletedEventArgs>(objQwery_getDematClientLstCompleted);
                }
                else
                {
                    if (FormType == Model.FormTypeName.NOTCLIDR)
                    {
                        objNotPrfLossFilterCriteria.CashString = PrepareExchangeOption("N");
                        objNotPrfLossFilterCriteria.FoString = PrepareExchangeOption("V");
                        objNotPrfLossFilterCriteria.ClientListAngleSelection = 1;
                    }
                    else if (FormType == Model.FormTypeName.NOTDEMDIR)
                    {
                        objNotPrfLossFilterCriteria.CashString = PrepareExchangeOption("N");
                        objNotPrfLossFilterCriteria.FoString = PrepareExchangeOption("V");
                        objNotPrfLossFilterCriteria.ClientListAngleSelection = 2;
                    }
                    else if (FormType == Model.FormTypeName.NOTCLISCR)
                    {
                        objNotPrfLossFilterCriteria.CashString = PrepareExchangeOption("N");
                        objNotPrfLossFilterCriteria.FoString = PrepareExchangeOption("V");
                        objNotPrfLossFilterCriteria.ClientListAngleSelection = 3;
                    }
                    objQwery = Proxy.DIProxy.CreateQueryDataServiceProxyInstance();
                    objQwery.getClientListAsync(objNotPrfLossFilterCriteria.ClientListAngleSelection, objNotPrfLossFilterCriteria.SortingBy, objNotPrfLossFilterCriteria.CashString, objNotPrfLossFilterCriteria.FoString);
                    objQwery.getClientListCompleted += new EventHandler<QueryDataProxy.getClientListCompletedEventArgs>(objQwery_getClientListCompleted);
                }
            }
            else
            {
                // Failed validation re-enables the filters and shows the warning.
                InitialDetailsEnable(true);
                MyMessageBox msb = MyMessageHelper.ShowMessage(strWraning, "Warning", null);
            }
        }

        /// <summary>
        /// Resets client state: combo disabled and given a new empty list (also stored in the
        /// field), owner code and name set to empty strings by the chained assignment, grid given a
        /// new empty list.
        /// </summary>
        void InitContralClear()
        {
            txtAccCode.IsEnabled = false;
            this.txtAccCode.ItemsSource = listClients = new List<ClientEntity>();
            this.objNotPrfLossFilterCriteria.OOWNCODE = this.objNotPrfLossFilterCriteria.FIBSACCT = string.Empty;
            dgvNationalProfitLossDer.ItemsSource = this._listNotionalProfitLossDerEntity = new List<NotionalProfitLossDerEntity>();
        }

        /// <summary>
        /// Pager body. Example: index 3 selects the client whose RECORDNUMBER is 3 and refreshes;
        /// no match, a null list or an empty list does nothing.
        /// </summary>
        private void GridClientSelectedIndexValue(int clientIndex)
        {
            try
            {
                if (listClients != null)
                {
                    if (listClients.Count > 0)
                    {
                        List<ClientEntity> _client = listClients.Where(item => item.RECORDNUMBER.Equals(clientIndex)).ToList();
                        if (_client.Count > 0)
                        {
                            SelectedClient(_client[0]);
                            RefreshClick();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Copies owner code and name into the criteria, where GetProfitLoss and GetDematPlusPledge
        /// read them.
        /// </summary>
        void SelectedClient(ClientEntity _obj)
        {
            objNotPrfLossFilterCriteria.OOWNCODE = _obj.OOWNCODE;
            objNotPrfLossFilterCriteria.FIBSACCT = _obj.FIBSACCT;
        }

        /// <summary>
        /// Builds a Where clause from the exchange editor text for one alias, N or V, and returns
        /// an empty string when no entry qualifies.
        /// </summary>
        public string PrepareExchangeOption(string _Alias)
        {
            string sqlFilter = string.Empty;

            string exbooktype = exchange.Text;
            // Entries are separated by ';' and each entry by '-' into settlement, source code and
            // upto parts; pieces 0 to 2 are read.
            var objGridSettleNumbers = exbooktype.Split(';');
            if (objGridSettleNumbers.Length > 0)
            {
                foreach (var lObjGridSettleNumbers in objGridSettleNumbers)//this loop is used to remove sett code and storing in SettlVal
                {
                    var objGridSettleNumber = lObjGridSettleNumbers.Split('-');
                    if (objGridSettleNumber.Length > 1)
                    {
                        if (FormType == Model.FormTypeName.NOTCLIDR || FormType == Model.FormTypeName.NOTCLISCR)
                        {
                            if (_Alias.ToUpperInvariant() == "N")
                            {
                                if (!(objGridSettleNumber[1].Trim().ToUpperInvariant().ToUpperInvariant() == "M" | objGridSettleNumber[1].Trim().ToUpperInvariant() == "I" | objGridSettleNumber[2].Trim().ToUpperInvariant() == "A"))
                                {
                                    // Single quotes are doubled; pieces 0 and 1 are trimmed and
                                    // upper-cased, piece 2 is used as written.
                                    sqlFilter += string.Format(" {0}SerialNumber='{1}' And {2}ExchBkSource='{3}' And {4}SettUpto='{5}' Or", _Alias, objGridSettleNumber[0].Trim().ToUpperInvariant().Replace("'", "''"), _Alias, objGridSettleNumber[1].Trim().ToUpperInvariant().Replace("'", "''"), _Alias, objGridSettleNumber[2].Replace("'", "''"));
                                }
                            }
                            else
                            {
                                if (objGridSettleNumber[1].Trim().ToUpperInvariant() == "M" || objGridSettleNumber[1].Trim().ToUpperInvariant() == "I" || objGridSettleNumber[2].Trim().ToUpperInvariant() == "A")
                                {
                                    sqlFilter += string.Format(" {0}SerialNumber='{1}' And {2}ExchBkSource='{3}' And {4}SettUpto='{5}' Or", _Alias, objGridSettleNumber[0].Trim().ToUpperInvariant().Replace("'", "''"), _Alias, objGridSettleNumber[1].Trim().ToUpperInvariant().Replace("'", "''"), _Alias, objGridSettleNumber[2].Replace("'", "''"));
                                }
                            }
                        }
                        else if (FormType == Model.FormTypeName.NOTDEMDIR)
                        {
                            if (_Alias.ToUpperInvariant() == "V")
                            {
                                if (!(objGridSettleNumber[1].Trim().ToUpperInvariant() == "M" | objGridSettleNumber[1].Trim().ToUpperInvariant() == "I" | objGridSettleNumber[2].Trim().ToUpperInvariant() == "A"))
                                {
                                    sqlFilter += string.Format(" {0}SerialNumber='{1}' And {2}ExchBkSource='{3}' And {4}SettUpto='{5}' Or", _Alias, objGridSettleNumber[0].Trim().ToUpperInvariant().Replace("'", "''"), _Alias, objGridSettleNumber[1].Trim().ToUpperInvariant().Replace("'", "''"), _Alias, objGridSettleNumber[2].Replace("'", "''"));
                                }
                            }
                            else
                            {
                                if (objGridSettleNumber[1].Trim().ToUpperInvariant() == "M" || objGridSettleNumber[1].Trim().ToUpperInvariant() == "I" || objGridSettleNumber[2].Trim().ToUpperInvariant() == "A")
                                {
                                    sqlFilter += string.Format(" {0}SerialNumber='{1}' And {2}ExchBkSource='{3}' And {4}SettUpto='{5}' Or", _Alias, objGridSettleNumber[0].Trim().ToUpperInvariant().Replace("'", "''"), _Alias, objGridSettleNumber[1].Trim().ToUpperInvariant().Replace("'", "''"), _Alias, objGridSettleNumber[2].Replace("'", "''"));
                                }
                            }
                        }
                    }
                }
                // The trailing "Or" is cut by dropping two characters and the rest is wrapped.
                // Example: text "1001-B-X;1002-M-X" on NOTCLIDR gives "Where (
                // NSerialNumber='1001' And NExchBkSource='B' And NSettUpto='X' )" for N, and the
                // same with V, 1002 and M for V.
                if (sqlFilter.Length > 0)
                    sqlFilter = string.Format("Where ({0})", sqlFilter.Substring(0, sqlFilter.Length - 2));
            }
            return sqlFilter;
        }

        /// <summary>
        /// Date-search settlement request, routed to getSettlementDetailsCompleted.
        /// </summary>
        private void LoadClientDetails()
        {
            try
            {
                objQwery = Proxy.DIProxy.CreateQueryDataServiceProxyInstance();
                objQwery.getSettlementDetailsAsync(0, 9, string.Empty, string.Empty, 0, SettDate.DateTime, false);
                objQwery.getSettlementDetailsCompleted += new EventHandler<QueryDataProxy.getSettlementDetailsCompletedEventArgs>(objQwery_getSettlementDetailsCompleted);
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }

        }

        /// <summary>
        /// Excel, SendMail, Refresh and navigation follow the flag; Print is always off for
        /// NOTCLISCR and NOTDEMDIR. Transaction and zoom screens turn navigation, SendMail and
        /// Refresh off, and also Excel for NOTCLIDR. Example: a zoom NOTDEMDIR screen with true
        /// leaves only Excel enabled.
        /// </summary>
        private void EnableDisable(bool isEnable)
        {
            NActnControl.EnableButton(ActionButtonType.Excel, isEnable);
            NActnControl.EnableButton(ActionButtonType.SendMail, isEnable);
            NActnControl.EnableButton(ActionButtonType.Refresh, isEnable);
            if (FormType == Model.FormTypeName.NOTCLISCR || FormType == Model.FormTypeName.NOTDEMDIR)
            {
                NActnControl.EnableButton(ActionButtonType.Print, false);
            }
            else
            {
                NActnControl.EnableButton(ActionButtonType.Print, isEnable);
            }
            NActnControl.EnableButton(ActionButtonType.Last, isEnable);
            NActnControl.EnableButton(ActionButtonType.First, isEnable);
            NActnControl.EnableButton(ActionButtonType.Next, isEnable);
            NActnControl.EnableButton(ActionButtonType.Previous, isEnable);
            if (_IsTransaction || _IsZoomForm)
            {
                NActnControl.EnableButton(ActionButtonType.Last, false);
                NActnControl.EnableButton(ActionButtonType.First, false);
                NActnControl.EnableButton(ActionButtonType.Next, false);
                NActnControl.EnableButton(ActionButtonType.Previous, false);
                NActnControl.EnableButton(ActionButtonType.SendMail, false);
                NActnControl.EnableButton(ActionButtonType.Refresh, false);
                if (FormType == Model.FormTypeName.NOTCLIDR)
                {
                    NActnControl.EnableButton(ActionButtonType.Excel, false);
                }
            }
        }

        /// <summary>
        /// Enables or disables all filter inputs together: output, exchange, settlement date,
        /// sorting, code combo and name.
        /// </summary>
        private void InitialDetailsEnable(bool istrue) //Initial Stage of Grid
        {
            OutputCriteria.IsEnabled = exchange.IsEnabled = SettDate.IsEnabled = istrue;
            Sorting.IsEnabled = txtAccCode.IsEnabled = txtAccName.IsEnabled = istrue;
        }

        /// <summary>
        /// With at least one flagged settlement, ExchBookSettle runs on the editor and the filter
        /// strings and ClientListAngleSelection (1, 2 or 3 by layout) are rebuilt; with none, the
        /// editor text is cleared.
        /// </summary>
        private void SetSettlementNumber()
        {
            List<SettlementMasterEntity> ListSettlements = listSettlementNumber.Where(item => item.NSelect.Equals(true)).ToList();
            if (ListSettlements.Count > 0)
            {
                string exch = string.Empty;
                int dbExchId = 0;

                string exchbookname = Helper.ExchBookSettle(exchange, out exch, out exch, out dbExchId, "");

                if (FormType == Model.FormTypeName.NOTCLIDR)
                {
                    objNotPrfLossFilterCriteria.CashString = PrepareExchangeOption("N");
                    objNotPrfLossFilterCriteria.FoString = PrepareExchangeOption("V");
                    objNotPrfLossFilterCriteria.ClientListAngleSelection = 1;
                }
                else if (FormType == Model.FormTypeName.NOTDEMDIR)
                {
                    objNotPrfLossFilterCriteria.CashString = PrepareExchangeOption("N");
                    objNotPrfLossFilterCriteria.FoString = PrepareExchangeOption("V");
                    objNotPrfLossFilterCriteria.ClientListAngleSelection = 2;
                }
                else if (FormType == Model.FormTypeName.NOTCLISCR)
                {
                    objNotPrfLossFilterCriteria.CashString = PrepareExchangeOption("N");
                    objNotPrfLossFilterCriteria.FoString = PrepareExchangeOption("V");
                    objNotPrfLossFilterCriteria.ClientListAngleSelection = 3;
                }
            }
            else
                exchange.Text = string.Empty;
        }

        /// <summary>
        /// A combo selection goes into the criteria; the pager ActiveIndex is assigned only when it
        /// differs from the client's RECORDNUMBER.
        /// </summary>
        private void txtAccCodeValueChanged()
        {
            if (!string.IsNullOrEmpty(this.txtAccCode.Text) && listClients != null)
            {
                if (listClients.Count > 0)
                {
                    ClientEntity _objClientEntity = (ClientEntity)txtAccCode.SelectedItem;
                    SelectedClient(_objClientEntity);
                    if (_objClientEntity.RECORDNUMBER != NActnControl.ActiveIndex)
                        NActnControl.ActiveIndex = _objClientEntity.RECORDNUMBER;
                }
            }
        }

        /// <summary>
        /// Use to call all column grid.
        /// </summary>
        private void CallTemplate()
        {
            // Rebuilds the main grid columns with SearchBox.Generate, using a key, field and
            // caption set chosen by query name. Constructors that leave QueryName empty take the
            // second branch. Exceptions are shown as a message.
            try
            {
                this.dgvNationalProfitLossDer.Columns.Clear();

                string clntCodKey = string.Empty,
                    clntCodFld = string.Empty,
                    clntNmFld = string.Empty,
                    AccCodKey = string.Empty,
                    AccCodFld = string.Empty,
                    AccCodCaption = string.Empty;

                if (QueryName.Equals(Model.Constants.NOTIONALPROFITLOSS_DEMAT) || QueryName.Equals(Model.Constants.NOTIONALPROFITLOSS_NLDR))
                {
                    clntCodKey = "scCode";
                    clntCodFld = "ScripCode";
                    // NOTCLISCR shows ScripName in the name column, other layouts TypeSeries.
                    if (this.FormType.Equals(Model.FormTypeName.NOTCLISCR))
                        clntNmFld = "ScripName";
                    else
                        clntNmFld = "TypeSeries";
                    AccCodKey = "auCode";
                    AccCodFld = "ClientCode";
                    AccCodCaption = "Client Code";

                    // The SearchBox only generates the columns and is disposed by the using block.
                    using (SearchBox _SearchTemplate = new SearchBox())
                    {
                        _SearchTemplate.Generate(clntCodKey, clntCodFld, clntNmFld, AccCodKey, AccCodFld, AccCodCaption, dgvNationalProfitLossDer, "");
                    }
                }
                else
                {
                    clntCodKey = "cPcode";
                    clntCodFld = "FIBSACCT";
                    if (this.FormType.Equals(Model.FormTypeName.NOTCLISCR))
                        clntNmFld = "FinSett";
                    else
                        clntNmFld = "NseSet";
                    AccCodKey = "ntBseTd";
                    AccCodFld = "ntType";
                    AccCodCaption = "Settlement";

                    using (SearchBox _SearchTemplate = new SearchBox())
                    {
                        _SearchTemplate.Generate(clntCodKey, clntCodFld, clntNmFld, AccCodKey, AccCodFld, AccCodCaption, dgvNationalProfitLossDer, "");
                    }
                    ((GridColumn)dgvNationalProfitLossDer.Columns["finPrevOwn"]).DisplayTemplate = Resources["ImageButtonStyle"] as ControlTemplate;
                    ((GridColumn)dgvNationalProfitLossDer.Columns["ntBseTd"]).DisplayTemplate = Resources["ImageButtonStyleDer"] as ControlTemplate;
                    ((GridColumn)dgvNationalProfitLossDer.Columns["FIBSACCT"]).EditSettings.NullValue = DateTime.MinValue;
                    ((GridColumn)dgvNationalProfitLossDer.Columns["FIBSACCT"]).EditSettings.NullText = string.Empty;
                }
            }
            catch (Exception ex)
            {
                MyMessageBox msb = MyMessageHelper.ShowMessage(ex.Message, (System.Windows.Controls.Control)null);
            }
        }

        private void BrowseTemplate()
        {
            // Builds the browse popup's columns with the same generator; the non-demat branch keys
            // NOTDEMDIR on "cPcode" and other layouts on "scCode", and generates only when the
            // popup grid has no columns.
            string clntCodKey = string.Empty,
                   clntCodFld = string.Empty,
                   clntNmFld = string.Empty,
                   AccCodKey = string.Empty,
                   AccCodFld = string.Empty,
                   AccCodCaption = string.Empty;

            // A new popup is created on every call.
            frmBrowse = new BrowsePopup();
            if (QueryName.Equals(Model.Constants.NOTIONALPROFITLOSS_DEMAT) || QueryName.Equals(Model.Constants.NOTIONALPROFITLOSS_NLDR))
            {
                clntCodKey += "scCode";
                clntCodFld += "ScripCode";
                clntNmFld += "ScripName";
                AccCodKey += "auCode";
                AccCodFld += "ClientCode";
                AccCodCaption += "Client Code";
                using (SearchBox searchWindow = new SearchBox())
                {
                    searchWindow.Generate(clntCodKey, clntCodFld, clntNmFld, AccCodKey, AccCodFld, AccCodCaption, frmBrowse.GridControl, "");
                }
            }
            else
            {
                if (frmBrowse.GridControl.Columns.Count == 0)
                {
                    if (FormType == Model.FormTypeName.NOTDEMDIR)
                        clntCodKey += "cPcode";
                    else
                        clntCodKey += "scCode";
                    clntCodFld += "FIBSACCT";
                    AccCodFld += "ntType";
                    if (FormType == Model.FormTypeName.NOTCLIDR || FormType == Model.FormTypeName.NOTDEMDIR)
                        clntNmFld += "NseSet";
                    else if (FormType == Model.FormTypeName.NOTCLISCR)
                        clntNmFld += "FinSett";
                    AccCodCaption += "Settlement";
                    AccCodKey += "ntBseTd";

                    SearchBox searchWindow = new SearchBox();
                    searchWindow.Generate(clntCodKey, clntCodFld, clntNmFld, AccCodKey, AccCodFld, AccCodCaption, frmBrowse.GridControl, "");
                    searchWindow = null;
                }
            }
        }

        /// <summary>
        /// Browse: builds the popup, sets the flag before the request so the completion handler
        /// routes rows there, picks the popup's report code by layout, adds it as a tab titled
        /// lcTitle (set by GetTitle), then requests all rows with isBrowse true.
        /// </summary>
        private void FohestorySearch()
        {
            frmSearch = new SearchBox();
            BrowseTemplate();

            frmBrowse.GridRowDoubleClicked += new BrowsePopup.RowDoubleClickEventHandler(frmNewBrowse_GridRowDoubleClicked);

            //Set for Flags
            _IsFohestorySearch = true;

            if (FormType == Model.FormTypeName.NOTCLIDR)
            {
                if (QueryName.Equals(Model.Constants.NOTIONALPROFITLOSS_DEMAT))
                    frmBrowse.NActnControl.ReportCode = "AFTdanDoeRegimN";
                else
                    frmBrowse.NActnControl.ReportCode = "RepNseTrans";
            }
            if (FormType == Model.FormTypeName.NOTCLISCR)
            {
                frmBrowse.NActnControl.ReportCode = "RepSparea";
            }
            if (FormType == Model.FormTypeName.NOTDEMDIR)
            {
                frmBrowse.NActnControl.ReportCode = "RepLangma";
            }

            DevExpress.Xpf.Core.DXTabItem tabItem = AddTabItem(frmBrowse, lcTitle);

            if (QueryName.Equals(Model.Constants.NOTIONALPROFITLOSS_DEMAT) || QueryName.Equals(Model.Constants.NOTIONALPROFITLOSS_NLDR))
            {
                GetDematPlusPledge(true);
            }
            else
            {
                // The two display templates are applied after the request starts; the columns
                // already exist from BrowseTemplate.
                GetProfitLoss(true);
                ((GridColumn)frmBrowse.GridControl.Columns["finPrevOwn"]).DisplayTemplate = Resources["ImageButtonStyle"] as ControlTemplate;
                ((GridColumn)frmBrowse.GridControl.Columns["ntBseTd"]).DisplayTemplate = Resources["ImageButtonStyleDer"] as ControlTemplate;
            }
            // The timer stays on until the completion handler stops it.
            ShowTimer = true;
        }

        void PrintOpen()
        {
            // Opens the client file print view modally; transaction and zoom screens pass
            // isNotChildForm as true. The criteria's FileName is switched to NotPrfSmpltd before
            // the view is built and keeps that value afterwards. ShowDialog blocks until the
            // window closes.
            dxNetPrint = new MyDxWindow();

            bool isNotChildForm = false;
            if (_IsTransaction || _IsZoomForm)
            {
                isNotChildForm = true;
            }
            objNotPrfLossFilterCriteria.FileName = "NotPrfSmpltd";
            frmNetttedProCRP = new NotionalProfitLossClientFile(this, isNotChildForm);

            dxNetPrint.Top = 0;
            dxNetPrint.Left = 0;
            dxNetPrint.HorizontalAlignment = HorizontalAlignment.Left;
            dxNetPrint.VerticalAlignment = VerticalAlignment.Center;
            dxNetPrint.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            dxNetPrint.ResizeMode = ResizeMode.NoResize;
            dxNetPrint.SizeToContent = SizeToContent.WidthAndHeight;
            dxNetPrint.Title = ReportNames.NPSMPS;
            dxNetPrint.Content = frmNetttedProCRP;
            dxNetPrint._CurrMyButton = frmNetttedProCRP._CurrMyButton;

            //Report Print Preview Here
            bool? dialogResult = dxNetPrint.ShowDialog();

            dxNetPrint.Closed += (sender, e) =>
            {
                dxNetPrint = null;
            };
        }

        void PrintClick()
        {
            // With clients loaded the print view opens at once; otherwise normal screens first
            // need exchange text, while transaction and zoom screens skip that check.
            string strWraning = string.Empty;
            if (listClients != null)
            {
                if (listClients.Count > 0)
                    PrintOpen();
                else
                {
                    if (!_IsTransaction && !_IsZoomForm)
                    {
                        strWraning = validateFilterText();
                    }

                    if (strWraning == string.Empty)
                        PrintOpen();
                    else
                    {
                        MyMessageHelper.ShowMessage(strWraning, "Warning", null);
                    }
                }
            }
            else
            {
                if (!_IsTransaction && !_IsZoomForm)
                {
                    strWraning = validateFilterText();
                }

                if (strWraning == string.Empty)
                    PrintOpen();
                else
                {
                    MyMessageBox msb = MyMessageHelper.ShowMessage(strWraning, "Warning", null);
                }
            }
        }
        
        public string GetTitle()
        {
            // Title per layout, stored in lcTitle for the browse tab; the demat query on NOTCLIDR
            // also renames the first tab's header.
            if (FormType == Model.FormTypeName.NOTCLIDR)
            {
                if (QueryName.Equals(Model.Constants.NOTIONALPROFITLOSS_DEMAT))
                {
                    lcTitle = ReportNames.NPDDSS;
                    ((DevExpress.Xpf.Core.DXTabItem)TabControl.Items[0]).Header = ReportObjectDisplayNames.NOTPRFS;
                }
                else
                    lcTitle = ReportNames.NPRDS;
            }
            else if (FormType == Model.FormTypeName.NOTCLISCR)
            {
                lcTitle = ReportNames.NPRSS;
            }
            else if (FormType == Model.FormTypeName.NOTDEMDIR)
            {
                lcTitle = ReportNames.NPDDRS;
            }
            else
            {
                lcTitle = "Notional Profit & Loss";
            }

            return lcTitle;
        }

        public System.Windows.Controls.Control DefaultFocusableControl
        {
            // Initial focus: the grid for ordinary form names, the from-date for the demat, NLDR
            // and NOTCLIDR form names.
            get
            {
                if (!QueryName.Equals(Model.Constants.NOTIONALPROFITLOSS_DEMAT) && !QueryName.Equals(Model.Constants.NOTIONALPROFITLOSS_NLDR) && !QueryName.Equals(Model.FormNames.NOTCLIDR))
                    return dgvNationalProfitLossDer;
                else
                    return DatebasedFromDate;
            }
        }

        public void Dispose()
        {
            // Release: clears lists, detaches named completion handlers before aborting proxies so
            // late replies find no handler, disposes the print view, unhooks control events,
            // empties panels and resources and drops references. No other member can be used
            // afterwards, since the controls are null.
            listSettlementNumber = null;
            listSortingBy = null;
            listClients = null;
            _listNotionalProfitLossDerEntity = null;
            objNotPrfLossFilterCriteria = null;
            _listShareDematIOEntity = null;
            listShortcutKeys.Clear();
            listShortcutKeys = null;

            // Detaching with a new delegate instance works because delegate equality compares
            // target and method.
            if (objReport != null)
            {
                objReport.ExportNotionalProfitLossRptCompleted -= new EventHandler<ReportDataProxy.ExportNotionalProfitLossRptCompletedEventArgs>(objReport_ExportNotionalProfitLossRptCompleted);
                objReport.ExportShareIOReportNameCompleted -= new EventHandler<ReportDataProxy.ExportShareIOReportNameCompletedEventArgs>(objReport_ExportShareIOReportNameCompleted);
                objReport.Abort();
                objReport = null;
            }
            if (objQwery != null)
            {
                objQwery.getSettlementDetailsCompleted -= new EventHandler<QueryDataProxy.getSettlementDetailsCompletedEventArgs>(objQwery_getSettlementDetailsCompleted1);
                objQwery.getDematpluspledgeholdingCompleted -= new EventHandler<QueryDataProxy.getDematpluspledgeholdingCompletedEventArgs>(objQwery_getDematpluspledgeholdingCompleted);
                objQwery.getNotionalProfitLossCompleted -= new EventHandler<QueryDataProxy.getNotionalProfitLossCompletedEventArgs>(objQwery_getNotionalProfitLossCompleted);
                objQwery.GetNotionalAllClientDtlsCompleted -= new EventHandler<QueryDataProxy.GetNotionalAllClientDtlsCompletedEventArgs>(objQwery_GetNotionalAllClientDtlsCompleted);
                objQwery.getDematClientLstCompleted -= new EventHandler<QueryDataProxy.getDematClientLstCompletedEventArgs>(objQwery_getDematClientLstCompleted);
                objQwery.getClientListCompleted -= new EventHandler<QueryDataProxy.getClientListCompletedEventArgs>(objQwery_getClientListCompleted);

                objQwery.Abort();
                objQwery = null;
            }
            if (dxNetPrint != null)
            {
                dxNetPrint.Content = null;
                dxNetPrint = null;
            }
            if (frmNetttedProCRP != null)
            {
                frmNetttedProCRP.Dispose();
                frmNetttedProCRP.Content = null;
                frmNetttedProCRP = null;
            }
            if (objReprt != null)
            {
                objReprt.Abort();
                objReprt = null;
            }

            if (objUsr != null)
            {
                objUsr.Abort();
                objUsr = null;
            }

            // Unhooks the control events this screen handles before the controls are dropped.
            txtAccCode.SelectedIndexChanged -= new RoutedEventHandler(txtAccCode_SelectedIndexChanged);
            this.txtAccCode.PopupContentTemplate = null;
            this.txtAccCode.ItemsSource = null;

            ctxtAccCode.LostFocus -= new RoutedEventHandler(ctxtAccCode_LostFocus);
            tvNationalProfitLossDer.RowDoubleClick -= new RowDoubleClickEventHandler(dgvNationalProfitLossDer_RowDoubleClick);
            this.dgvNationalProfitLossDer.KeyUp -= new KeyEventHandler(gridNationalProfitLossDer_KeyUp);
            this.NActnControl = null;
            this.frmSearch = null;

            exchange.PopupClosed -= new DevExpress.Xpf.Editors.ClosePopupEventHandler(cboExchangeBooktype_PopupClosed);
            exchange.Template = null;
            OutputCriteria.SelectedIndexChanged -= new RoutedEventHandler(cboOutputCriteria_SelectedIndexChanged);
            Sorting.KeyDown -= new KeyEventHandler(cboSorting1_KeyDown);

            //Grids
            this.dgvNationalProfitLossDer.ItemsSource = null;
            exchange.ItemsSource = OutputCriteria.ItemsSource = null;

            this.txtAccCode = null;

            this.txtAccName.DataContext = this.Sorting.DataContext = this.OutputCriteria.DataContext = this.ctxtAccCode.DataContext = this.SettDate.DataContext =
                this.DatebasedToDate.DataContext = this.DatebasedTrnDate.DataContext = this.DatebasedFromDate.DataContext = this.chkCloses.DataContext = null;
            this.txtAccName = this.ctxtAccCode = null;
            this.chkCloses = null;
            this.tvNationalProfitLossDer = null;

            this.SettDate = this.DatebasedToDate = this.DatebasedTrnDate = this.DatebasedFromDate = null;

            // Panels are emptied before their fields are set to null.
            grpFilter.Children.Clear();
            DateControls.Children.Clear();
            grpClient.Children.Clear();
            grpSettlement.Children.Clear();
            DatebasedFilters.Children.Clear();
            grpSelection.Children.Clear();
            grpDateRange.Children.Clear();

            this.grpFilter = this.DateControls = this.grpClient = this.grpSettlement = this.DatebasedFilters = this.grpSelection = this.grpDateRange = null;

            this.liSettDate = this.liExchange = this.liTrnDate = this.liAccCode = this.liOutputCriteria = this.liSorting = this.liToDate = this.liCloses = this.liFromDate = null;

            if (frmBrowse != null)
            {
                frmBrowse.GridRowDoubleClicked -= new BrowsePopup.RowDoubleClickEventHandler(frmNewBrowse_GridRowDoubleClicked);
                if (frmBrowse.GridControl != null)
                {
                    frmBrowse.GridControl.Columns.Clear();
                    frmBrowse.GridControl.ItemsSource = null;
                    frmBrowse.GridControl = null;
                }
                frmBrowse = null;
            }

            this.lcOwnCode = this.lcTitle = this.lcClientCode = this.lcClientName = this.BROKERCODE = this.QueryName = this.PANNumber = null;

            this.dgvNationalProfitLossDer.Columns.Clear();
            this.dgvNationalProfitLossDer = null;
            this.exchange = null;
            this.OutputCriteria = this.Sorting = null;
            grdMain.Children.Clear();
            grdMain = null;

            _CurrActionControl = null;
            _MyButtonControl = null;
            // Named resources are set to null, then the dictionary is cleared and dropped.
            this.Resources["ProfitLossReportShell"] = this.Resources["dgvTemplate"] = this.Resources["ImageButtonTemplate"] = this.Resources["ImageButtonStyle"] = null;
            base.Resources.Clear();
            base.Resources = null;
            base.DataContext = this.grdFilter.DataContext = null;
            this.grdFilter = null;
            this.Content = null;
        }

        public MyBackStage GetBackStageControl()
        {
            // IBaseControl members with no backstage, CRUD control or Excel parameters;
            // IntializeCRUD does nothing.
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
        
        #endregion
    }
}
