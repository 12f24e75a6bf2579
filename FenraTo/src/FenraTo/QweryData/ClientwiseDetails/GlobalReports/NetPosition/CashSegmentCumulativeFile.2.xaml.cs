using AppControls;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Printing;
using FenraTo;
using FenraTo.QueryDataProxy;
using FenraTo.ReportDataProxy;
using BriroRex.Reports;
using Microsoft.Win32;
using Model;
using Serialization;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace FenraTo.QweryData.ClientwiseDetails.GlobalReports.NetPosition
{
    public partial class CashSegmentCumulativeFile : BaseControl, IBaseControl
    {
        #region Variable
        /// <summary>
        /// Report period taken from the constructor. The window preview handlers pass it on as the
        /// hdFromDate and hdToDate report parameters.
        /// </summary>
        private DateTime ldPrnFromDate;
        private DateTime ldPrnDateTo;
        /// <summary>
        /// Report variant code. It is compared against fixed strings throughout to choose the
        /// client angle, the service method, the report name and the client string format.
        /// </summary>
        public string OptionType = String.Empty;
        /// <summary>
        /// Output choices bound to cboSendOutputto and built in AddDefaultEntry. Other methods
        /// compare the combo text against these names in upper case.
        /// </summary>
        private List<ReoprtOutputType> _listReoprtOutputType = null;
        /// <summary>
        /// Client list for the search window and for range selection. It starts from the owning
        /// screen's list, may be null or empty, and is replaced by the result of each
        /// LoadClientList fetch.
        /// </summary>
        private List<ClientEntity> _listClients = null;
        /// <summary>
        /// Owning screen. It is read for exchange, book type, settlement, date and firm selections,
        /// and its ShowTimer flag is switched on and off around service calls.
        /// </summary>
        private CashSegCumulative _TransactionsScreen = null;
        /// <summary>
        /// Each of these is captured from the sender in its own Loaded handler, so each is null
        /// until its control loads. DisabledAllControls, EnabledControls and several handlers test
        /// for null first.
        /// </summary>
        private CheckEdit chkAlphabeticalSelect = null, chkRange = null, chkUDS = null, chkEntireAccounts = null;
        /// <summary>
        /// Service parameters. ReportPreview creates a new instance on each run and
        /// ScreenSelectionCriteria fills it. LoadClientList takes its firm filter from here once it
        /// exists, and from the screen's firm combo before the first run.
        /// </summary>
        private Model.CashSegListParam _listParam = null;
        /// <summary>
        /// Search window for picking clients or scrips. DefaultSettings creates it, so anything
        /// that touches it needs the control's Loaded event to have run.
        /// </summary>
        private LDSearchWindow frmSearch = null;
        /// <summary>
        /// Criteria sent to the services. The dialog writes into it repeatedly: FileName,
        /// NoOfCopies, ReportType, PageSkipPerClient, OOWNCODE, EntireAccounts and
        /// ClientAngleSelection are each set before the service calls read them.
        /// </summary>
        private CashSegmentClientEntitySC _objCashSegmentFilterCriteria = null;
        /// <summary>
        /// Each service call creates a new proxy and stores it here. Dispose detaches the
        /// completion handlers from the last stored proxies and aborts them.
        /// </summary>
        private QueryDataServiceClient _QueryDataProxy = null;
        private ReportDataServiceClient _ReportDataProxy = null;
        /// <summary>
        /// True when the From search button opened the search window and false for the To button.
        /// frmSearch_SearchDone uses it to decide which range end receives the picked row.
        /// </summary>
        private bool IsRangeFromSelected { get; set; }
        /// <summary>
        /// Set once in DefaultSettings. When true, the search window's letter filters go back to
        /// the service instead of filtering _listClients locally, and GridColumnGeneratorForScrip
        /// does not bind the grid.
        /// </summary>
        private bool IsClientListEmpty { get; set; }
        /// <summary>
        /// Set by OkClick when it must fetch clients first. The list fetch's completion handler
        /// reads and clears it, so only that fetch goes on to run the report.
        /// </summary>
        private bool _RunReportAfterFetch;
        /// <summary>
        /// Text of the selected output entry, refreshed on load and whenever the output combo
        /// changes.
        /// </summary>
        public String Result = string.Empty;
        public DocumentPreview DocumentPreview = null;
        /// <summary>
        /// AddTabForReport replaces these three objects with new instances each time it builds a
        /// preview tab.
        /// </summary>
        private DXTabItem tabItem = new DXTabItem();
        private MainPage _ProgressBar = new MainPage();
        private MyDxWindow mTnkrWnd = new MyDxWindow();
        /// <summary>
        /// Working lists for PrepareListForPrinting. That method reassigns them on every call.
        /// </summary>
        private List<ClientEntity> _listSelectedClients = new List<ClientEntity>();
        private List<ClientEntity> _listtemp = new List<ClientEntity>();
        /// <summary>
        /// Client string built by PrepareListForPrinting. It is a comma list, a list of code and
        /// branch pairs, "Error" when nothing matched, or empty for entire accounts.
        /// </summary>
        private String _StrClientcodes = string.Empty;
        private string strStartClientName = string.Empty;
        private string strClientNameRange = string.Empty;
        private string strEndClientName = string.Empty;
        #endregion
      
        /// <summary>
        /// Column builder for the search grid, recreated by both column generator methods.
        /// </summary>
        private SearchBox grdColumnGenerate = new SearchBox();
        /// <summary>
        /// Pipe-separated column specs. Entries line up by position, so the n-th header, field,
        /// width, type, visibility and summary entry all describe the same grid column.
        /// </summary>
        private String lcFieldHeader = string.Empty;
        private String lcFieldName = string.Empty;
        private String lnColumnWidth = string.Empty;
        private String lcDataType = string.Empty;
        private String lcColumnVisible = string.Empty;
        private String lcColumnSummary = string.Empty;
        /// <summary>
        /// Rows collected from the search window's selection in the UDS branch of
        /// frmSearch_SearchDone.
        /// </summary>
        private IList<ClientEntity> loSelectedList = null;
        /// <summary>
        /// Header values from the caller. _ReportDataProxy_GetCashSegmentReportCompleted passes
        /// them as report parameters.
        /// </summary>
        private string lcPrnFirm = string.Empty;
        private string lcPrnExchange = string.Empty;
        private string lcPrnBookType = string.Empty;
        private string lcPrnSettlementFrom = string.Empty;
        private string lcPrnSettlementTo = string.Empty;
        private string lcPrnProduct = string.Empty;
        private string lcBookTypeCode = string.Empty;
        #region Constuctor
        /// <summary>
        /// Stores the caller's print header values and copies the screen's client list and
        /// criteria. It then writes the exchange, book type and settlement summaries into the
        /// criteria. The owning screen's exchange and book type combos must have ItemsSource lists
        /// of ExchangeMaster and Booktype, or the casts below throw.
        /// </summary>
        public CashSegmentCumulativeFile(String _OptionType, CashSegCumulative objCashSegmentScreen, string tcPrnFirm, string tcPrnExchange, string tcPrnBookType, string tcPrnProduct,
            string tcPrnSettlementFrom, string tcPrnSettlementTo, DateTime tdPrnFromDate, DateTime tdPrnDateTo, string tcprnBookTypeCode = "")
        {
            InitializeComponent();
            OptionType = _OptionType;
            ldPrnFromDate = tdPrnFromDate;
            ldPrnDateTo = tdPrnDateTo;
            // The OK button's function runs OkClick and reports true, so each click starts a full
            // print run.
            _MyButtonControl = MyButtonOk;
            MyButtonOk.myButtonFunc = () => { OkClick(); return true; };
            _TransactionsScreen = objCashSegmentScreen;
            // The dialog works on what ListHelperS returns here. Its later writes to the criteria
            // go to this object, not to the screen's objClientListCriteria field.
            _listClients = ListHelperS.copy(objCashSegmentScreen.listClients);
            _objCashSegmentFilterCriteria = ListHelperS.copyObject(objCashSegmentScreen.objClientListCriteria);
            lcPrnFirm = tcPrnFirm;
            lcPrnExchange = tcPrnExchange;
            lcPrnBookType = tcPrnBookType;
            lcPrnSettlementFrom = tcPrnSettlementFrom;
            lcPrnSettlementTo = tcPrnSettlementTo;
            lcPrnProduct = tcPrnProduct;
            ldPrnFromDate = tdPrnFromDate;
            ldPrnDateTo = tdPrnDateTo;
            lcBookTypeCode = tcprnBookTypeCode;
            // If every exchange is selected the summary is "ALL"; otherwise it is the combo's
            // display text. For example, with 3 exchanges listed and 3 selected it stores "ALL",
            // and with 2 of them selected it stores the combo text.
            int ExchangeCount = ((IList<ExchangeMaster>)objCashSegmentScreen.cbcExchange.ItemsSource).Count;
            if (ExchangeCount == objCashSegmentScreen.cbcExchange.SelectedItems.Count)
            {
                _objCashSegmentFilterCriteria.SelectedExchange = "ALL";
            }
            else
            {
                _objCashSegmentFilterCriteria.SelectedExchange = objCashSegmentScreen.cbcExchange.Text;
            }
            // Same all-or-list rule for book types. A partial selection is stored as the selected
            // group codes joined by commas.
            int i = ((IList<Booktype>)objCashSegmentScreen.cbcBookType.ItemsSource).Count;
            if (i == objCashSegmentScreen.cbcBookType.SelectedItems.Count)
            {
                _objCashSegmentFilterCriteria.SelectedBookType = "ALL";
            }
            else
            {
                String s = string.Empty;
                String selectedBookTypes = string.Empty;
                // Builds "code," for each selected book type, then the Substring drops the last
                // comma. Group codes A and B give "A,B," and then "A,B". With nothing selected the
                // string stays empty, and an empty value is stored.
                for (int j = 0; j <= objCashSegmentScreen.cbcBookType.SelectedItems.Count - 1; j++)
                {
                    String groupCode = (objCashSegmentScreen.cbcBookType.SelectedItems[j] as Booktype).GroupCode as String;
                    s = s + groupCode + ",";
                }
                if (s.Length > 0)
                {
                    selectedBookTypes = s.Substring(0, s.Length - 1);
                }
                _objCashSegmentFilterCriteria.SelectedBookType = selectedBookTypes;
            }
            // Settlement summary as "from To to" from the trimmed spin editor texts, for example
            // "12 To 15".
            _objCashSegmentFilterCriteria.SelectedSettlement = objCashSegmentScreen.spnSettlement.Text.Trim() + " To " + objCashSegmentScreen.spnSettleTo.Text.Trim();
        }
        #endregion
        #region Page Load Methods
        /// <summary>
        /// Runs after a client list fetch succeeds. A null list shows "No Data Found.", but the
        /// search window's ItemsSource is still assigned and the timer is still stopped.
        /// </summary>
        private void GetClientList()
        {
            if (_listClients == null)
            {
                MyMessageHelper.ShowMessage("No Data Found.",null);
            }
            frmSearch.ItemsSource = _listClients;
            this.ShowTimer = false;
        }
        /// <summary>
        /// One-time setup run from BaseControl_Loaded. It sets the titles and defaults, sets
        /// Selected Client and IsClientListEmpty from the client list, creates the search window
        /// and applies the initial enable state.
        /// </summary>
        private void DefaultSettings()
        {
            // This variant gets its own title and default file name before AddDefaultEntry runs.
            if (OptionType == "SubBrokerW431")
            {
                this.Title = "Sub-Broker Wise Sub-Brokerage Details Printout";
                txtFileName.Text = "CLSUB";
            }
            // AddDefaultEntry may check Selected Client from the criteria's OOWNCODE. The list
            // checks below then uncheck and disable it again when there are no clients.
            AddDefaultEntry();
            if (_listClients != null)
            {
                if (_listClients.Count == 0)
                {
                    chkSelectedClient.IsEnabled = false;
                    chkSelectedClient.IsChecked = false;
                    IsClientListEmpty = true;
                }
                else
                {
                    IsClientListEmpty = false;
                }
            }
            else
            {
                chkSelectedClient.IsEnabled = false;
                chkSelectedClient.IsChecked = false;
                IsClientListEmpty = true;
            }
            // The search window is created here, not in the constructor. LoadClientList, the
            // search buttons and the column generators all depend on it existing.
            frmSearch = new LDSearchWindow();
            frmSearch.RadioButtonChecked += new EventHandler(frmSearch_RadioButtonChecked);
            frmSearch.SearchDone += new LDSearchWindow.WorkDoneEventHandler(frmSearch_SearchDone);
            // Closing the search window returns focus to the output combo.
            frmSearch.Closed+= new EventHandler((src,res)=>{cboSendOutputto.Focus();});
            // Starts in the state with no whole-list choice. If chkAlphabeticalSelect has not
            // loaded yet, EnabledControls does nothing.
            EnabledControls(false);
        }
       
        /// <summary>
        /// Fills the four output choices, applies the Scgcade276 default file name, sets Selected
        /// Client from the criteria, and clears all four range boxes.
        /// </summary>
        private void AddDefaultEntry()
        {
            _listReoprtOutputType = new List<ReoprtOutputType>();
            _listReoprtOutputType.Add(new ReoprtOutputType() { OutputTypeName = "Printer" });
            _listReoprtOutputType.Add(new ReoprtOutputType() { OutputTypeName = "File" });
            _listReoprtOutputType.Add(new ReoprtOutputType() { OutputTypeName = "DOS Preview" });
            _listReoprtOutputType.Add(new ReoprtOutputType() { OutputTypeName = "Window Preview" });
            if(_objCashSegmentFilterCriteria.OptionType == "Scgcade276")
                txtFileName.Text = "SCGLSAU";
            cboSendOutputto.ItemsSource = _listReoprtOutputType;
            // A criteria object that already carries an OOWNCODE starts with Selected Client
            // checked. Otherwise that option is disabled and cannot be used.
            if (!string.IsNullOrEmpty(_objCashSegmentFilterCriteria.OOWNCODE))
            {
                chkSelectedClient.IsChecked = true;
            }
            else
            {
                chkSelectedClient.IsEnabled = false;
            }
            butNameFrom.Text = string.Empty;
            butNameTo.Text = string.Empty;
            txtFrom.Text = string.Empty;
            txtTo.Text = string.Empty;

        }
        /// <summary>
        /// Copies the form into the criteria before each run: file name, copy count, output type
        /// and the page-skip flag. It also sets OOWNCODE and EntireAccounts from the client choice.
        /// </summary>
        private void SetDefaultSettings()
        {
            _objCashSegmentFilterCriteria.FileName = txtFileName.Text;
            // Convert.ToInt16 throws if the spin editor's value is out of Int16 range or cannot be
            // converted.
            _objCashSegmentFilterCriteria.NoOfCopies = Convert.ToInt16(spNoOfCopies.EditValue);
            _objCashSegmentFilterCriteria.ReportType = cboSendOutputto.Text;
            if (chkPageSkip.IsChecked == true)
                _objCashSegmentFilterCriteria.PageSkipPerClient = 1;
            else
                _objCashSegmentFilterCriteria.PageSkipPerClient = 0;
            // With both Selected Client and Entire Accounts checked, OOWNCODE is replaced with the
            // code of the client selected in the screen's leAccCode editor.
            if (chkSelectedClient.IsChecked == true && chkEntireAccounts.IsChecked == true)
            {
                if (_TransactionsScreen != null)
                {
                    ClientEntity objClientEntity = ListHelperS.copyObject(_TransactionsScreen.leAccCode.SelectedItem as ClientEntity);
                    _objCashSegmentFilterCriteria.OOWNCODE = Convert.ToString(objClientEntity.OOWNCODE);
                }
            }
            // EntireAccounts becomes 1 only when Selected Client is off, and 0 otherwise.
            if (chkSelectedClient.IsChecked == false && chkEntireAccounts.IsChecked == true)
            {
                _objCashSegmentFilterCriteria.EntireAccounts = 1;
            }
            else
            {
                _objCashSegmentFilterCriteria.EntireAccounts = 0;
            }
        }
        #endregion

        #region Print
        /// <summary>
        /// SetDefaultSettings must come first so the criteria hold the current form values. This
        /// matters most when the report only runs later, from the client list fetch's completion
        /// handler.
        /// </summary>
        private void OkClick()
        {
            SetDefaultSettings();
            // With no cached clients, the list is fetched with an empty filter and
            // _RunReportAfterFetch makes the completion handler call ReportPreview.
            if (_listClients == null || _listClients.Count == 0)
            {
                _RunReportAfterFetch = true;
                LoadClientList(string.Empty);
            }
            else
            {
                ReportPreview();
            }
        }
        /// <summary>
        /// Validates the form and works out the client string. It then sends non-window outputs to
        /// CallCashSegDOS, and for Window Preview fills _listParam and calls the report service.
        /// Every exit that shows an error message returns before any service call.
        /// </summary>
        public void ReportPreview()
        {
            _listParam = new Model.CashSegListParam();
            string _ClientRange = string.Empty;
            // ValidateData returns an empty string when the form is complete, or the first problem
            // found.
            string strValidateData = ValidateData();
            if (strValidateData == String.Empty)
            {
                // With neither whole-list option checked, the client string comes from the range,
                // name or UDS selection and is stored in OOWNCODE as well as in _ClientRange.
                if (chkSelectedClient.IsChecked == false && chkEntireAccounts.IsChecked == false)
                {
                    _objCashSegmentFilterCriteria.EntireAccounts = 0;
                    _objCashSegmentFilterCriteria.OOWNCODE = _ClientRange = PrepareListForPrinting();
                }
                // With Selected Client checked and a blank OOWNCODE, OOWNCODE becomes a comma
                // followed by BrCode. For example, an empty code with BrCode B1 gives ",B1".
                if (chkSelectedClient.IsChecked == true)
                {
                    if (string.IsNullOrWhiteSpace(_objCashSegmentFilterCriteria.OOWNCODE))
                    {
                        _objCashSegmentFilterCriteria.EntireAccounts = 0;
                        _objCashSegmentFilterCriteria.OOWNCODE = _objCashSegmentFilterCriteria.OOWNCODE + "," + _objCashSegmentFilterCriteria.BrCode;
                    }
                }
            }
            else
            {
                // On a validation failure, an empty file name or, with Entire Accounts
                // unchecked, the range message is shown and the run stops.
                if (string.IsNullOrWhiteSpace(txtFileName.Text))
                {
                    MyMessageHelper.ShowMessage("File name cannot be Left Empty", strValidateData, chkEntireAccounts);
                    return;
                }
                else
                {
                    if (chkEntireAccounts.IsChecked == false)
                    {
                        MyMessageHelper.ShowMessage(strValidateData, "Required Data", chkEntireAccounts);
                        return;
                    }
                }
            }
            // PrepareListForPrinting returns "Error" when no client matched. In that case the run
            // stops with a message and no service call.
            bool strErrorFlag = Convert.ToBoolean(_ClientRange.Contains("Error"));
            if (strErrorFlag)
            {
                MyMessageHelper.ShowMessage("Details not found for selected criteria", "Invalid Data", cboSendOutputto);
                _ClientRange = string.Empty;
            }
            else if (cboSendOutputto.Text.ToUpperInvariant() != "WINDOW PREVIEW")
            {
                if ((txtFileName.Text.Trim()) != "")
                {
                    if (chkSelectedClient.IsChecked == true)
                        CallCashSegDOS(_objCashSegmentFilterCriteria.OOWNCODE);
                    else if (chkEntireAccounts.IsChecked == false)
                    {
                        // A range choice that produced an empty client string stops the run with a
                        // message.
                        if (!string.IsNullOrEmpty(_ClientRange))
                            CallCashSegDOS(_ClientRange);
                        else
                        {
                            MyMessageHelper.ShowMessage("No Details found.", "Invalid Data", chkEntireAccounts);
                            return;
                        }
                    }
                    else
                        CallCashSegDOS("");
                }
                else
                    MyMessageHelper.ShowMessage("File name can not be blank.", "Required Data",null);

            }
            else
            {
                // Window Preview path. It fills the filters and _listParam and then calls the
                // report service; the completion handler builds the preview.
                _TransactionsScreen.ShowTimer = true;
                // The scnofo281, scnofo283 and scnofo285 variants filter on scrips, so the
                // selection goes to tcScripFilter. All other variants filter on clients.
                if (chkEntireAccounts.IsChecked == false)
                {
                    if (_TransactionsScreen.OptionType == "scnofo281" || _TransactionsScreen.OptionType == "scnofo285" || _TransactionsScreen.OptionType == "scnofo283")
                        _listParam.tcScripFilter = _objCashSegmentFilterCriteria.OOWNCODE;
                    else
                    {
                        _listParam.tcClientfilter = _objCashSegmentFilterCriteria.OOWNCODE;
                    }
                }
                else
                {
                    // Entire Accounts with EntireAccounts still 0, which happens when Selected
                    // Client is also checked, reuses the screen's own scrip or client filter.
                    // Entire Accounts on its own clears both filters.
                    if (_objCashSegmentFilterCriteria.EntireAccounts == 0)
                    {
                        if (_TransactionsScreen.OptionType == "scnofo281" || _TransactionsScreen.OptionType == "scnofo285" || _TransactionsScreen.OptionType == "scnofo283")
                            _listParam.tcScripFilter = _TransactionsScreen.tcScripFilter;
                        else
                            _listParam.tcClientfilter = _TransactionsScreen._ClientFilter;
                    }
                    else
                    {
                        _listParam.tcScripFilter = string.Empty;
                        _listParam.tcClientfilter = string.Empty;
                    }
                }
                // ScreenSelectionCriteria uses int.Parse and DateTime.Parse on the screen's
                // settlement and date texts, so those controls must hold parseable values or this
                // call throws.
                ScreenSelectionCriteria();
                _TransactionsScreen.dxNetPrint.Hide();
                _TransactionsScreen.ShowTimer = true;
                _ReportDataProxy = ServiceFactory.CreateReportDataClient();
                // These three variants send the whole criteria object to
                // GetCashSegmentReportAsync. The others pass the _listParam fields one by one to
                // getCashSegmentDetailsAsync.
                if (_TransactionsScreen.OptionType == "Cglobal229" || _TransactionsScreen.OptionType == "Scgcade276" || _TransactionsScreen.OptionType == "SubBrokerW431")
                {
                    _ReportDataProxy.GetCashSegmentReportAsync(_objCashSegmentFilterCriteria, _listParam, _listParam.tcFirmFilter);
                    // Each call uses a new proxy from ServiceFactory, so this handler is attached
                    // once for each proxy.
                    _ReportDataProxy.GetCashSegmentReportCompleted += _ReportDataProxy_GetCashSegmentReportCompleted;
                }
                else
                {
                    // The trailing arguments are EntireAccounts from the criteria, an empty
                    // string, the screen's include flag, the pickup flag as 1 or 0, and the
                    // literal "File".
                    _ReportDataProxy.getCashSegmentDetailsAsync(_listParam.tnEntireExchange, _listParam.tcEXchangeCode, _listParam.tnEntirebooktype,
                         _listParam.tcBooktypeCode, _listParam.tnStartsettlement, _listParam.tnEndsettlement,
                         _listParam.tdStartdate, _listParam.tdEnddate, _listParam.tnIgnorefirmnumber, _listParam.tnAngleselection,
                         _listParam.tnDatasessionid, _listParam.tcBackend, _listParam.tcMainstring, _listParam.tcSubstring,
                         _listParam.tnIgnoreexchange, _listParam.tchavingfilter, _listParam.tcCashTransactiontype,
                         _listParam.tlIgnorebroughtforward, _listParam.tcClientfilter, _listParam.tnIgnoreExtra,
                         _listParam.tnMarkethistory, _listParam.tdMarketDate, _listParam.tcFirmFilter, _listParam.tcProductfilter,
                         _listParam.tcScripFilter, _listParam.OptType, _objCashSegmentFilterCriteria.EntireAccounts, string.Empty,
                         _TransactionsScreen.chkinclude.IsChecked == true, _TransactionsScreen.chkpickup.IsChecked == true ? 1 : 0, "File");
                    _ReportDataProxy.getCashSegmentDetailsCompleted += _ReportDataProxy_getCashSegmentDetailsCompleted;
                }
            }
        }
        /// <summary>
        /// Builds a DocumentPreview for the given model, creates the document, and adds it as a tab
        /// titled with the screen object's string form.
        /// </summary>
        public void PrintReport(ReportPreviewModel model)
        {
            DocumentPreview documentPreview = new DocumentPreview { Model = model };
            model.CreateDocument();
            base.AddTabItem(documentPreview, string.Format("Net Position Report {0}", _TransactionsScreen));
        }
        /// <summary>
        /// Hooks the model's document error event before CreateDocument, adds the preview as a
        /// hidable tab and selects it. It then stores a new progress page and window in the fields
        /// and closes this dialog.
        /// </summary>
        private void AddTabForReport(DXTabControl _TabControl, string _ReportName, ReportPreviewModel model)
        {
            DocumentPreview documentPreview = new DocumentPreview() { Model = model };
            model.CreateDocumentError += new EventHandler<FaultEventArgs>(model_CreateDocumentError);
            model.CreateDocument();
            tabItem = new DXTabItem()
            {
                AllowHide = DevExpress.Utils.DefaultBoolean.True,
                Content = documentPreview,
                Header = _ReportName
            };
            _TabControl.Items.Add(tabItem);
            _TabControl.SelectedItem = tabItem;
            _ProgressBar = new MainPage();
            mTnkrWnd = new MyDxWindow()
            {
                Content = _ProgressBar,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                ResizeMode = ResizeMode.NoResize,
                SizeToContent = SizeToContent.WidthAndHeight,
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = VerticalAlignment.Top,
                Width = 350,
                Height = 350,
                Title = "Report Progress Bar",
            };
            base.Close();
        }
        private void model_CreateDocumentError(object sender, FaultEventArgs e)
        {
        }
        /// <summary>
        /// Adds the comma-separated codes from _NewString that are not already in _OldString, then
        /// strips a leading comma. For example, "A1" and "B2,A1," give "A1,B2". The check is an
        /// exact match against the entries, so "A1" is added beside "A10".
        /// </summary>
        private string FormatUDSFiled(string _OldString, string _NewString)
        {
            // The result starts as _OldString, and each non-blank code from _NewString that
            // matches none of the trimmed old entries is appended after a comma.
            string _AddString = string.Empty;
            _AddString = _OldString;
            String[] arr = _NewString.Split(',');
            foreach (String s in arr)
            {
                if (s.Trim() != string.Empty)
                {
                    if (!_OldString.Split(',').Any(g => g.Trim() == s.Trim()))
                        _AddString += string.Format(",{0}", s);
                }
            }
            // When _OldString is empty, the first append leaves a leading comma. For example, ""
            // and "A1," give ",A1", which this step turns into "A1".
            if (_AddString.Length > 0)
                if (_AddString.Substring(0, 1).Contains(","))
                    _AddString = _AddString.Substring(1, _AddString.Length - 1);
            return _AddString;
        }
        /// <summary>
        /// Fetches the client list for the search window and for range selection. _ClientFilter is
        /// a filter fragment built by frmSearch_RadioButtonChecked, or empty or a single space for
        /// no filter. The completion handler stores the result in _listClients.
        /// </summary>
        private void LoadClientList(string _ClientFilter)
        {
            frmSearch.GridControl.ShowLoadingPanel = true;
            _QueryDataProxy = ServiceFactory.CreateQueryDataClient();
            // Each variant maps to a fixed ClientAngleSelection number sent with the request. A
            // variant not listed here keeps the value already in the criteria.
            if (OptionType == "glnocade235" || OptionType == "glnocade237") _objCashSegmentFilterCriteria.ClientAngleSelection = 18;
            else if (OptionType == "scnofo281" || OptionType == "scnofo283") _objCashSegmentFilterCriteria.ClientAngleSelection = 19;
            else
            {

                switch (OptionType)
                {
                    case "SubBrokerW431":
                        _objCashSegmentFilterCriteria.ClientAngleSelection = 4;
                        break;
                    case "glnocade241":
                    case "glnocade239":
                        _objCashSegmentFilterCriteria.ClientAngleSelection = 22;
                        break;
                    case "scnofo285":
                        _objCashSegmentFilterCriteria.ClientAngleSelection = 23;
                        break;
                    case "glnocade2594":
                        _objCashSegmentFilterCriteria.ClientAngleSelection = 22;
                        break;
                    case "Cglobal229":
                        _objCashSegmentFilterCriteria.ClientAngleSelection = 20;
                        break;
                }
            }
            // Before the first report run _listParam is null, so the firm comes from the screen's
            // firm combo. After a run it is the firm that run used.
            String _FirmFilter = string.Empty;
            if (_listParam == null)
            {
                _FirmFilter = Convert.ToString(_TransactionsScreen.cbcFirm.EditValue);
            }
            else
            {
                _FirmFilter = _listParam.tcFirmFilter;
            }
            this.ShowTimer = true;
            // The list is requested with "FIBSACCT" as a fixed argument beside the angle, the
            // filter, the firm and the variant code.
            _QueryDataProxy.getCashSegClientListAsync(_objCashSegmentFilterCriteria.ClientAngleSelection,
                "FIBSACCT", _ClientFilter, _FirmFilter, OptionType);
            // The completion handler detaches itself when it runs.
            _QueryDataProxy.getCashSegClientListCompleted += _QueryDataProxy_getCashSegClientListCompleted;
        }
        /// <summary>
        ///  Prapare List For Printing
        /// </summary>
        private string PrepareListForPrinting()
        {
            // Clears all working state so nothing from an earlier run leaks into this one.
            _listSelectedClients = new List<ClientEntity>();
            _StrClientcodes = string.Empty;
            strStartClientName = string.Empty;
            strClientNameRange = string.Empty;
            strEndClientName = string.Empty;
            if (chkEntireAccounts.IsChecked == false)
            {
                if (chkAlphabeticalSelect.IsChecked == true)
                {
                    // Name range is inclusive on FIBSACCT using culture-aware string.Compare. With
                    // From "B" and To "D", "Cole" is kept, while "Dale" sorts after "D" and is
                    // left out.
                    if (chkRange.IsChecked == true)
                    {
                        strStartClientName = butNameFrom.Text;
                        strEndClientName = butNameTo.Text;
                        _listSelectedClients = _listClients.Where(x => String.Compare(x.FIBSACCT, strStartClientName) >= 0 && String.Compare(x.FIBSACCT, strEndClientName) <= 0).ToList();
                    }
                    // UDS mode splits the typed list on commas and adds the first client whose
                    // trimmed OOWNCODE equals each trimmed entry. Entries with no match are
                    // skipped.
                    if (chkUDS.IsChecked == true)
                    {
                        strClientNameRange = butNameFrom.Text;
                        var select = strClientNameRange.Split(','); 
                        for (var i = 0; i < select.Count(); i++)
                        {
                            _listtemp = _listClients.Where(x => (x.OOWNCODE.Trim().Equals(select[i].Trim()))).ToList();
                            if (_listtemp.Count > 0)
                            {
                                _listSelectedClients.Add(_listtemp[0]);
                            }
                        }
                    }
                }
                else
                {
                    // Code range mode on OOWNCODE, inclusive on both ends.
                    strStartClientName = txtFrom.Text;
                    strEndClientName = txtTo.Text;
                    // A "%" anywhere in From turns this into a prefix match: every "%" is removed
                    // and To is ignored. "AB%" selects the clients whose OOWNCODE starts with
                    // "AB".
                    if (strStartClientName.Contains("%"))
                    {
                        strStartClientName = strStartClientName.Replace("%", "");
                        _listSelectedClients = _listClients.Where(x => x.OOWNCODE.StartsWith(strStartClientName)).ToList();
                    }
                    else
                        _listSelectedClients = _listClients.Where(x => string.Compare(x.OOWNCODE, strStartClientName) >= 0 && string.Compare(x.OOWNCODE, strEndClientName) <= 0).ToList();
                }
                // Cglobal229 and the five glnocade variants get code and branch pairs. All other
                // variants get a plain comma list of codes.
                if (_listSelectedClients.Count > 0)
                {
                    if (OptionType == "Cglobal229" || OptionType == "glnocade235" || OptionType == "glnocade237"
                        || OptionType == "glnocade239"|| OptionType == "glnocade241"|| OptionType == "glnocade2594")
                        _StrClientcodes = PrepareClinetBrCodeString(_listSelectedClients);
                    else
                        _StrClientcodes = PrepareClinetCodeString(_listSelectedClients);
                }
                else
                {
                    // Marker for "nothing matched". ReportPreview checks for it with
                    // Contains("Error").
                    _StrClientcodes = "Error";
                }
            }
            else
                _StrClientcodes = "";
            return _StrClientcodes;
        }
        /// <summary>
        /// Joins client codes with commas and drops the last comma. Codes C1 and C2 give "C1,C2,",
        /// then "C1,C2". An empty list gives an empty string.
        /// </summary>
        private string PrepareClinetCodeString(List<ClientEntity> _listSelectedClients)
        {
            string str = string.Empty;
            if (_listSelectedClients.Count > 0)
            {
                foreach (ClientEntity client in _listSelectedClients)
                    str += string.Format("{0},", client.OOWNCODE);
                if (str.Length > 0)
                    str = str.Substring(0, str.Length - 1);
            }
            return str;
        }
        /// <summary>
        /// Writes each client as "code,branch;" and drops the last semicolon. C1/B1 and C2/B2 give
        /// "C1,B1;C2,B2".
        /// </summary>
        private string PrepareClinetBrCodeString(List<ClientEntity> _listSelectedClients)
        {
            string str = string.Empty;
            if (_listSelectedClients.Count > 0)
            {
                foreach (ClientEntity client in _listSelectedClients)
                    str += string.Format("{0},{1};", client.OOWNCODE, client.BRCODE);
                if (str.Length > 0)
                    str = str.Substring(0, str.Length - 1);
            }
            return str;
        }
        /// <summary>
        /// Returns the first missing-input message, or an empty string when the form is complete.
        /// An empty file name is recorded first, but any range message found later replaces it, and
        /// the method returns at once.
        /// </summary>
        private string ValidateData()
        {
            string str = string.Empty;
            if (txtFileName.Text.Trim() == string.Empty)
                str = "Enter File Name";
            // c is empty, so every message gets a double space where it is formatted in, such as
            // "Enter From  code".
            string c = "";
            if (chkEntireAccounts.IsChecked == false)
            {
                // Without Alphabetical Select, both code boxes are required. Blank boxes are
                // checked before null ones, and the first missing box decides the message.
                if (chkAlphabeticalSelect.IsChecked == false)
                {
                    if (txtFrom.Text != null && txtTo.Text != null)
                    {
                        if (txtFrom.Text.Trim() == string.Empty && txtTo.Text.Trim() == string.Empty)
                        {
                            str = string.Format("Enter From {0} code & To {1} Code", c, c);
                            return str;
                        }
                        if (txtFrom.Text.Trim() == string.Empty)
                        {
                            str = string.Format("Enter From {0} code", c);
                            return str;
                        }
                        if (txtTo.Text.Trim() == string.Empty)
                        {
                            str = string.Format("Enter To {0} Code", c);
                            return str;
                        }
                    }
                    else
                    {
                        str = string.Format("Enter From {0} code & To {1} Code", c, c);
                        return str;
                    }
                }
                else
                {
                    // In alphabetical mode, Range needs both name boxes filled, while UDS needs
                    // only the From box, which holds the comma list.
                    if (chkRange.IsChecked == true)
                    {
                        if (butNameFrom.Text != null && butNameFrom.Text != null)
                        {
                            if (butNameFrom.Text.Trim() == string.Empty && butNameTo.Text.Trim() == string.Empty)
                            {
                                str = string.Format("Enter From {0} name & To {1} name", c, c);
                                return str;
                            }
                            if (butNameFrom.Text.Trim() == string.Empty)
                            {
                                str = string.Format("Enter From {0} name", c);
                                return str;
                            }
                            if (butNameTo.Text.Trim() == string.Empty)
                            {
                                str = string.Format("Enter To {0} name", c);
                                return str;
                            }
                        }
                        else
                        {
                            str = string.Format("Enter From {0} name & To {1} name", c, c);
                            return str;
                        }
                    }
                    else if (chkUDS.IsChecked == true)
                    {
                        if (butNameFrom.Text != null)
                        {
                            if (butNameFrom.Text.Trim() == string.Empty)
                            {
                                str = string.Format("Enter UDS {0} code", c);
                                return str;
                            }
                        }
                        else
                        {
                            str = string.Format("Enter UDS {0} code", c);
                            return str;
                        }
                    }
                }
            }
            return str;
        }

        /// <summary>
        /// Runs from each selection check edit's Loaded handler. Once chkUDS is captured, it
        /// disables the alphabetical, range and UDS options and all four range boxes.
        /// </summary>
        private void DisabledAllControls()
        {
            if (chkUDS != null)
            {
                chkAlphabeticalSelect.IsEnabled = false;
                chkRange.IsEnabled = false;
                chkUDS.IsEnabled = false;
                butNameFrom.IsEnabled = false;
                butNameTo.IsEnabled = false;
                txtFrom.IsEnabled = false;
                txtTo.IsEnabled = false;
            }
        }
        /// <summary>
        /// IsTrue is true when a whole-list choice (Entire Accounts, or Selected Client with
        /// clients) takes over, and this disables the range inputs. False enables them again. It
        /// does nothing until chkAlphabeticalSelect has loaded.
        /// </summary>
        private void EnabledControls(bool IsTrue)
        {
            if (chkAlphabeticalSelect != null)
            {
                if (chkSelectedClient.IsChecked == false)
                {
                    // Selected Client unchecked, called with false: Alphabetical Select is
                    // enabled, the code boxes are enabled only when it is unchecked, and Range,
                    // UDS and the name boxes are enabled. Called with true, all of these are
                    // disabled except the code boxes, which keep their state.
                    chkAlphabeticalSelect.IsEnabled = !IsTrue;
                    if (!IsTrue)
                    {
                        if (chkAlphabeticalSelect.IsChecked == false)
                        {
                            txtFrom.IsEnabled = !IsTrue;
                            txtTo.IsEnabled = !IsTrue;
                        }
                        else
                        {
                            txtFrom.IsEnabled = IsTrue;
                            txtTo.IsEnabled = IsTrue;
                        }
                    }
                    chkRange.IsEnabled = !IsTrue;
                    chkUDS.IsEnabled = !IsTrue;
                    butNameFrom.IsEnabled = !IsTrue;
                    butNameTo.IsEnabled = !IsTrue;
                }
                else if (chkSelectedClient.IsChecked == true)
                {
                    // With Selected Client checked, this also checks Alphabetical Select and
                    // Entire Accounts, which raises their Checked handlers. Because Alphabetical
                    // Select is then checked, the code boxes end disabled.
                    chkAlphabeticalSelect.IsChecked = chkEntireAccounts.IsChecked = true;
                    if (!IsTrue)
                    {
                        if (chkAlphabeticalSelect.IsChecked == false)
                        {
                            txtFrom.IsEnabled = !IsTrue;
                            txtTo.IsEnabled = !IsTrue;
                        }
                        else
                        {
                            txtFrom.IsEnabled = IsTrue;
                            txtTo.IsEnabled = IsTrue;
                        }
                    }
                    chkRange.IsEnabled = !IsTrue;
                    chkUDS.IsEnabled = !IsTrue;
                    butNameFrom.IsEnabled = !IsTrue;
                    butNameTo.IsEnabled = !IsTrue;
                }
                else
                {
                    chkRange.IsEnabled = IsTrue;
                    chkUDS.IsEnabled = IsTrue;
                    butNameFrom.IsEnabled = IsTrue;
                    butNameTo.IsEnabled = IsTrue;
                    txtFrom.IsEnabled = IsTrue;
                    txtTo.IsEnabled = IsTrue;
                }
            }
        }
        /// <summary>
        /// Fills _listParam from the owning screen's selections plus fixed defaults such as the
        /// Oracle backend and zeros for the flags the dialog does not use. It does not touch
        /// tcClientfilter or tcScripFilter.
        /// </summary>
        private void ScreenSelectionCriteria()
        {
            _listParam.tnEntireExchange = _TransactionsScreen.tnEntireExchange;
            // An entire-exchange flag of 0 means a subset, so only then is the exchange text sent.
            // The book type code follows the same rule.
            _listParam.tcEXchangeCode = _listParam.tnEntireExchange == 0 ? _TransactionsScreen.cbcExchange.Text : "";
            _listParam.tnEntirebooktype = _TransactionsScreen.tnBookType;
            _listParam.tcBooktypeCode = _listParam.tnEntirebooktype == 0 ? _TransactionsScreen.lcBooktypeSel : "";
            _listParam.tnStartsettlement = int.Parse(_TransactionsScreen.spnSettlement.Text);
            _listParam.tnEndsettlement = int.Parse(_TransactionsScreen.spnSettleTo.Text);
            _listParam.tdStartdate = DateTime.Parse(_TransactionsScreen.ddpFromDate.DisplayText);
            _listParam.tdEnddate = DateTime.Parse(_TransactionsScreen.ddpToDate.DisplayText);
            _listParam.tnIgnorefirmnumber = _TransactionsScreen.tnIgnoreFirmnumber;
            _listParam.tnDatasessionid = 0;
            _listParam.tcBackend = "Oracle";
            _listParam.tcMainstring = string.Empty;
            _listParam.tcSubstring = string.Empty;
            _listParam.tnIgnoreexchange = 0;
            _listParam.tchavingfilter = string.Empty;
            _listParam.tcCashTransactiontype = string.Empty;
            _listParam.tcFoTransactiontype = string.Empty;
            _listParam.tlIgnorebroughtforward = false;
            _listParam.tcFirmFilter = Convert.ToString(_TransactionsScreen.cbcFirm.EditValue);
            _listParam.tcProductfilter = _TransactionsScreen.lcProductSel;
            _listParam.tnIgnoreExtra = 0;
            _listParam.tnMarkethistory = 0;
            // With pickup checked, the market date is new DateTime(), which is DateTime.MinValue.
            // Otherwise it is parsed from the market date editor.
            _listParam.tdMarketDate = _TransactionsScreen.chkpickup.IsChecked == true ? new DateTime() : DateTime.Parse(_TransactionsScreen.ddpMktDate.DisplayText);
            _listParam.OptType = _TransactionsScreen.OptionType;
            _listParam.tnAngleselection = _TransactionsScreen.objClientListCriteria.AngleSelection;
            _listParam.tcCompanyName = MySettings.CurrCompany;
        }
        /// <summary>
        /// Starts Printer, File and DOS Preview output. The client and scrip filters come from
        /// OOWNCODE or from the screen, with the same scrip-versus-client split as ReportPreview;
        /// the rest of _listParam comes from the screen. The chosen request's callbacks finish in
        /// CreateFile.
        /// </summary>
        private void CallCashSegDOS(string _Clientcode)
        {
            _TransactionsScreen.ShowTimer = true;
            bool a = false;
            if (chkEntireAccounts.IsChecked == false)
            {
                if (_TransactionsScreen.OptionType == "scnofo281" || _TransactionsScreen.OptionType == "scnofo285" || _TransactionsScreen.OptionType == "scnofo283")
                    _listParam.tcScripFilter = _objCashSegmentFilterCriteria.OOWNCODE;
                else
                    _listParam.tcClientfilter = _objCashSegmentFilterCriteria.OOWNCODE;
            }
            else
            {
                if (_TransactionsScreen.OptionType == "scnofo281" || _TransactionsScreen.OptionType == "scnofo285" || _TransactionsScreen.OptionType == "scnofo283")
                    _listParam.tcScripFilter = _TransactionsScreen.tcScripFilter;
                else
                    _listParam.tcClientfilter = _TransactionsScreen._ClientFilter;
            }
            // A filter that is exactly ",;" is treated as no filter and sent as empty.
            if (_listParam.tcClientfilter == ",;")
            {
                _listParam.tcClientfilter = string.Empty;
            }
            if (_listParam.tcScripFilter == ",;")
            {
                _listParam.tcScripFilter = string.Empty;
            }
            ScreenSelectionCriteria();
            _TransactionsScreen.dxNetPrint.Hide();
            _TransactionsScreen.ShowTimer = true;
            _QueryDataProxy = ServiceFactory.CreateQueryDataClient();
            // The three global variants send _Clientcode with the criteria and _listParam in one
            // request. Other variants go through getCashSegmentDetailsAsync, whose completion
            // handler then makes a second request for the file.
            if (OptionType == "Cglobal229" || OptionType == "Scgcade276" || OptionType == "SubBrokerW431")
            {
                _QueryDataProxy.getGlobalNetPostionDosReportAsync(_Clientcode, _objCashSegmentFilterCriteria, _listParam);
                _QueryDataProxy.getGlobalNetPostionDosReportCompleted += _QueryDataProxy_getGlobalNetPostionDosReportCompleted;
            }
            else
            {
                // This variant overrides the angle that ScreenSelectionCriteria copied from the
                // screen, which is why the override follows that call.
                if (OptionType == "glnocade2594")
                {
                    _listParam.tnAngleselection = 1;
                }

                // The last arguments are the literal "File", the PAN and branch fields, the
                // variant code a second time, the include and pickup flags, and a false flag.
                _QueryDataProxy.getCashSegmentDetailsAsync(_listParam.tnEntireExchange, _listParam.tcEXchangeCode, _listParam.tnEntirebooktype,
                    _listParam.tcBooktypeCode, _listParam.tnStartsettlement, _listParam.tnEndsettlement,
                    _listParam.tdStartdate, _listParam.tdEnddate, _listParam.tnIgnorefirmnumber, _listParam.tnAngleselection,
                    _listParam.tnDatasessionid, _listParam.tcBackend, _listParam.tcMainstring, _listParam.tcSubstring,
                    _listParam.tnIgnoreexchange, _listParam.tchavingfilter, _listParam.tcCashTransactiontype,
                    _listParam.tlIgnorebroughtforward, _listParam.tcClientfilter, _listParam.tnIgnoreExtra,
                    _listParam.tnMarkethistory, _listParam.tdMarketDate, _listParam.tcFirmFilter, _listParam.tcProductfilter,
                    _listParam.tcScripFilter, _listParam.OptType, _objCashSegmentFilterCriteria.EntireAccounts, "File", _listParam.tcPANNumber,
                    _listParam.tcBranchCode, _listParam.OptType, _TransactionsScreen.chkinclude.IsChecked == true, _TransactionsScreen.chkpickup.IsChecked == true ? 1 : 0, a);
                _QueryDataProxy.getCashSegmentDetailsCompleted += _QueryDataProxy_getCashSegmentDetailsCompleted;
            }
        }
        /// <summary>
        /// Delivers a finished zip from the query service in the way the output combo names. A file
        /// name of ".XML", ignoring case and surrounding spaces, means the report had no rows, and
        /// a message is shown instead.
        /// </summary>
        private void CreateFile(string gcFileName, byte[] gcFileStream, String _FormName)
        {
            _TransactionsScreen.ShowTimer = false;
            if (gcFileName.Trim().ToUpperInvariant() == ".XML")
            {
                MyMessageHelper.ShowMessage("No Records", "No Details Found",null);
                return;
            }
            else
            {
                // File output asks for confirmation first and then offers a save dialog whose
                // default name is the file name box text plus ".zip".
                if (cboSendOutputto.Text.ToUpperInvariant() == "FILE")
                {
                    // The save runs from the confirmation's Closed event. The handler removes
                    // itself on its first run, so later message box closes do not run it.
                    EventHandler _EventHandler = null;
                    _EventHandler = delegate(object src, EventArgs res)
                    {
                        MyMessageHelper.Closed -= _EventHandler;
                        // The save dialog opens only when MyMessageHelper.CloseFlag is true after
                        // the confirmation closes.
                        if (MyMessageHelper.CloseFlag == true)
                        {
                            SaveFileDialog objSaveFileDialog = new SaveFileDialog()
                            {
                                DefaultExt = "*.zip",
                                Filter = "All files (*.Zip)|*.Zip",
                                FileName = txtFileName.Text + ".zip",
                                FilterIndex = 1
                            };
                            if (objSaveFileDialog.ShowDialog() == true)
                            {
                                // The bytes go straight to the stream from the chosen file.
                                // Closing the writer also closes that stream.
                                BinaryWriter writer = new BinaryWriter(objSaveFileDialog.OpenFile());
                                writer.Write(gcFileStream);
                                writer.Close();
                                MyMessageHelper.ShowMessage("File Saved", "File Saved Successfully", null);
                            }
                        }
                    };
                    MyMessageHelper.Closed += _EventHandler;
                    MyMessageHelper.ShowConfirmation(string.Format("Do you want to save File?", _FormName));
                }
                else if (cboSendOutputto.Text.ToUpperInvariant() == "PRINTER")
                    PrintFactory.PrintData(gcFileName, gcFileStream, 1, string.Empty, string.Empty);
                else if (cboSendOutputto.Text.ToUpperInvariant() == "DOS PREVIEW")
                {
                    EventHandler _EventHandler = null;
                    _EventHandler = delegate(object src, EventArgs res)
                    {
                        MyMessageHelper.Closed -= _EventHandler;
                        if (MyMessageHelper.CloseFlag == true)
                        {
                            PrintFactory.PrintData(gcFileName, gcFileStream, 4, string.Empty, string.Empty);
                        }
                    };
                    MyMessageHelper.Closed += _EventHandler;
                    MyMessageHelper.ShowConfirmation(string.Format("Do you want to open DOS Preview?", _FormName));
                }
            }
        }
        /// <summary>
        /// Rebuilds the search grid's columns for clients. Range mode gets eight columns, and UDS
        /// mode adds a leading Select column of type "K" bound to NSelect. With neither mode
        /// active, or with Entire Accounts checked, the header, field, width and type specs stay
        /// empty.
        /// </summary>
        public void GridColumnGenerator()
        {
            frmSearch.Columns.Clear();
            grdColumnGenerate = new SearchBox();
            lcFieldHeader = string.Empty;
            lcFieldName = string.Empty;
            lnColumnWidth = string.Empty;
            lcDataType = string.Empty;
            lcColumnVisible = string.Empty;
            lcColumnSummary = string.Empty;
            if (chkRange.IsChecked == true && chkEntireAccounts.IsChecked == false)
            {
                frmSearch.Title = "Range Window";
                lcFieldHeader = "Client Code|Client Name|Branch Code|Terminal Code|Sub Family|Family|Dealer Code|Sub Code";
                lcFieldName = "OOWNCODE|FIBSACCT|BRCODE|CTERMCODE|SUBFAMILY|FAMILY|DEALERCODE|SUBCODE";
                lnColumnWidth = "100|250|100|120|100|100|100|100";
                lcDataType = "C|C|C|C|C|C|C|C";
            }
            else if (chkUDS.IsChecked == true && chkEntireAccounts.IsChecked == false)
            {
                frmSearch.Title = "UDS Window";
                lcFieldHeader = "Select|Client Code|Client Name|Branch Code|Terminal Code|Sub Family|Family|Dealer Code|Sub Code";
                lcFieldName = "NSelect|OOWNCODE|FIBSACCT|BRCODE|CTERMCODE|SUBFAMILY|FAMILY|DEALERCODE|SUBCODE";
                lnColumnWidth = "70|100|250|100|120|100|100|100|100";
                lcDataType = "K|C|C|C|C|C|C|C|C";
            }
            // The visibility and summary specs are written for the nine UDS columns and are used
            // unchanged in Range mode.
            lcColumnVisible = "Y|Y|Y|Y|Y|Y|Y|Y|Y";
            lcColumnSummary = "Y|N|N|N|N|N|N|N|N";
            grdColumnGenerate.Generate(lcFieldHeader, lcFieldName, lcColumnVisible, lnColumnWidth, lcDataType, lcColumnSummary, frmSearch.GridControl, "");
        }
        /// <summary>
        /// Same as GridColumnGenerator but with scrip headers bound to OOWNCODE and FIBSACCT. When
        /// a client list is cached, it also binds the grid to that list sorted by FIBSACCT.
        /// </summary>
        public void GridColumnGeneratorForScrip()
        {
            frmSearch.Columns.Clear();
            grdColumnGenerate = new SearchBox();
            lcFieldHeader = string.Empty;
            lcFieldName = string.Empty;
            lnColumnWidth = string.Empty;
            lcDataType = string.Empty;
            lcColumnVisible = string.Empty;
            lcColumnSummary = string.Empty;
            if (chkRange.IsChecked == true && chkEntireAccounts.IsChecked == false)
            {
                frmSearch.Title = "Range Window";
                lcFieldHeader = "Scrip Code|Scrip Name";
                lcFieldName = "OOWNCODE|FIBSACCT";
                lnColumnWidth = "100|250";
                lcDataType = "C|C";
            }
            else if (chkUDS.IsChecked == true && chkEntireAccounts.IsChecked == false)
            {
                frmSearch.Title = "UDS Window";
                lcFieldHeader = "Select|Scrip Code|Scrip Name";
                lcFieldName = "NSelect|OOWNCODE|FIBSACCT";
                lnColumnWidth = "70|100|250";
                lcDataType = "K|C|C";
            }
            lcColumnVisible = "Y|Y|Y";
            lcColumnSummary = "Y|N|N";
            grdColumnGenerate.Generate(lcFieldHeader, lcFieldName, lcColumnVisible, lnColumnWidth, lcDataType, lcColumnSummary, frmSearch.GridControl, "");
            if(!IsClientListEmpty)
            frmSearch.GridControl.ItemsSource = _listClients.OrderBy(p => p.FIBSACCT).ToList();
        }
        #endregion
        #region Service Call
        /// <summary>
        /// Window Preview completion for the variants that used getCashSegmentDetailsAsync. If the
        /// error check passes, it builds a ReportPreviewModel whose report name depends on the
        /// variant, fills the header parameters, and passes e.Result as lcFileName.
        /// </summary>
        void _ReportDataProxy_getCashSegmentDetailsCompleted(object sender, FenraTo.ReportDataProxy.getCashSegmentDetailsCompletedEventArgs e)
        {
            _TransactionsScreen.ShowTimer = false;
            if (DeCompressor.ErrorHandle(this, e.Error, ""))
            {
                string IsNetPositionFirmNameChecked = chkPageSkip.IsChecked == true ? "1" : "0";
                string Exchange = string.Empty;
                // Every exchange selected gives "All Exchange"; otherwise the combo text is used.
                int i = ((IList<ExchangeMaster>)_TransactionsScreen.cbcExchange.ItemsSource).Count;
                if (i == _TransactionsScreen.cbcExchange.SelectedItems.Count)
                    Exchange = "All Exchange";
                else
                    Exchange = _TransactionsScreen.cbcExchange.Text;

                // Lists with more than one exchange are shortened to the first two plus "...".
                // "E1,E2,E3" and "E1,E2" both become "E1,E2...".
                string[] extarr = Exchange.Split(',');
                List<string> lstStr = new List<string>(extarr);
                string strExchageList = string.Empty;
                if (lstStr.Count > 1)
                {
                    strExchageList = extarr[0] + "," + extarr[1] + "...";
                }
                else
                {
                    strExchageList = Exchange;
                }


                // Settlement numbers are left blank in the header when all exchanges are selected.
                string SettlementFrom = Exchange == "All Exchange" ? "" : _listParam.tnStartsettlement.ToString();
                string SettlementTo = Exchange == "All Exchange" ? "" : _listParam.tnEndsettlement.ToString();
                string StartDate = _TransactionsScreen.ddpFromDate.DisplayText;
                string Enddate = _TransactionsScreen.ddpToDate.DisplayText;
                ReportPreviewModel model = new ReportPreviewModel();
                // The first three branches test the screen's OptionType and the glnocade2594
                // branch tests this dialog's. A variant matched by none of them leaves ReportName
                // unset.
                if (_TransactionsScreen.OptionType == "glnocade235" || _TransactionsScreen.OptionType == "scnofo281" || _TransactionsScreen.OptionType == "glnocade241")
                {
                    model.ReportName = "FenraTo.Report.QueryData.ClientwiseDetails.GlobalReports.NetPosition.CashSegGlobalReport";
                    model.ServiceClientFactory = ReportServiceFactory.Instance;
                }
                else if (_TransactionsScreen.OptionType == "glnocade237" || _TransactionsScreen.OptionType == "scnofo283")
                {
                    model.ReportName = "FenraTo.Report.QueryData.ClientwiseDetails.GlobalReports.NetPosition.CashSegmentDetail";
                    model.ServiceClientFactory = ReportServiceFactory.Instance;
                }
                else if (_TransactionsScreen.OptionType == "glnocade239" || _TransactionsScreen.OptionType == "scnofo285")
                {
                    model.ReportName = "FenraTo.Report.QueryData.ClientwiseDetails.GlobalReports.NetPosition.DerivativeSegGlobalRep";
                    model.ServiceClientFactory = ReportServiceFactory.Instance;
                }
                else if(OptionType == "glnocade2594")
                {
                    model.ReportName = "FenraTo.Report.QueryData.ClientwiseDetails.GlobalReports.NetPosition.DerivBillBreakup";
                    model.ServiceClientFactory = ReportServiceFactory.Instance;
                }
                // glnocade2594 gets the constructor's from and to dates. The other variants get
                // the exchange, date texts, settlements and page skip instead.
                if (OptionType == "glnocade2594")
                {
                    model.Parameters["pcCompanyName"].Value = MySettings.CurrCompany;
                    model.Parameters["lcFinancialYear"].Value = CurrentCompany.FinancialYear;
                    model.Parameters["CompanyAdd1"].Value = CurrentCompany.address1.Trim();
                    model.Parameters["CompanyAdd2"].Value = CurrentCompany.address2.Trim();
                    // CustomeParameter is a comma-joined string: variant code, the screen's
                    // account code text, its account name text, and the page-skip flag as "1" or
                    // "0".
                    model.Parameters["CustomeParameter"].Value = OptionType + "," + _TransactionsScreen.leAccCode.Text + "," + _TransactionsScreen.txtAccName.Text + "," + IsNetPositionFirmNameChecked;
                    model.Parameters["lcFileName"].Value = e.Result;
                    model.Parameters["hdFromDate"].Value = ldPrnFromDate;
                    model.Parameters["hdToDate"].Value = ldPrnDateTo;
                }
                else
                {
                    model.Parameters["pcCompanyName"].Value = MySettings.CurrCompany;
                    model.Parameters["lcFinancialYear"].Value = CurrentCompany.FinancialYear;
                    model.Parameters["CompanyAdd1"].Value = CurrentCompany.address1.Trim();
                    model.Parameters["CompanyAdd2"].Value = CurrentCompany.address2.Trim();
                    model.Parameters["hdExchange"].Value = strExchageList;
                    model.Parameters["hdStartDate"].Value = StartDate;
                    model.Parameters["hdEndDate"].Value = Enddate;
                    model.Parameters["hdSettlement"].Value = SettlementFrom;
                    model.Parameters["hdSettlementTo"].Value = SettlementTo;
                    model.Parameters["CustomeParameter"].Value = OptionType + "," + _TransactionsScreen.leAccCode.Text + "," + _TransactionsScreen.txtAccName.Text + "," + IsNetPositionFirmNameChecked;
                    model.Parameters["lcFileName"].Value = e.Result;
                    model.Parameters["tnPageSkip"].Value = _objCashSegmentFilterCriteria.PageSkipPerClient;
                }
                ReportProgressBar.ShowReport(model, _TransactionsScreen, "");
            }
        }
        void _QueryDataProxy_getCashSegClientListCompleted(object sender, FenraTo.QueryDataProxy.getCashSegClientListCompletedEventArgs e)
        {
            // Detaches from the proxy that raised the event, so a later fetch on a new proxy
            // cannot run this handler for the old one.
            _QueryDataProxy.getCashSegClientListCompleted -= _QueryDataProxy_getCashSegClientListCompleted;
            // The flag is read and cleared before the result is checked. A failed fetch therefore
            // does not leave it set for a later search-window fetch.
            bool runReport = _RunReportAfterFetch;
            _RunReportAfterFetch = false;
            this.ShowTimer = false;
            frmSearch.GridControl.ShowLoadingPanel = false;
            // The client list is reloaded. Only a fetch started by OkClick with an empty list then
            // runs the report, so the report follows the fetch without a second OK.
            if (DeCompressor.ErrorHandle(e.Error, "") && e.Result != null)
            {
                // Execute decodes the result into _listClients, replacing the earlier list before
                // the search window is rebound.
                if (DeCompressor.Execute(e.Result, out _listClients, true))
                {
                    GetClientList();
                    if (runReport)
                        ReportPreview();
                }
            }
        }
        /// <summary>
        /// First step of the non-global DOS path. On success it builds the file name from the
        /// returned zip name and the file name box, resets the client angle for the variant, and
        /// requests the DOS report on the same proxy. On failure it only stops the screen's timer.
        /// </summary>
        void _QueryDataProxy_getCashSegmentDetailsCompleted(object sender, FenraTo.QueryDataProxy.getCashSegmentDetailsCompletedEventArgs e)
        {
            List<CashSegmentCumulativeSC> _CashSegmnetCumulativelist = null;
            if (DeCompressor.ErrorHandle(e.Error, "") && e.Result != null && DeCompressor.Execute(e.Result, out _CashSegmnetCumulativelist, true))
            {
                // The zip name without ".txt" is joined with the file name box by "|". For
                // example, "R1.txt" and "CLSUB" give "R1|CLSUB".
                string gcRandomFile = e.Result.ZipName.ToString().Replace(".txt", "");
                // These angle numbers repeat LoadClientList's mapping, except that glnocade241,
                // glnocade2594 and Cglobal229 are not reset here.
                switch (OptionType)
                {
                    case "glnocade239":
                        _objCashSegmentFilterCriteria.ClientAngleSelection = 22;
                        break;
                    case "scnofo285":
                        _objCashSegmentFilterCriteria.ClientAngleSelection = 23;
                        break;
                    case "glnocade235":
                        _objCashSegmentFilterCriteria.ClientAngleSelection = 18;
                        break;
                    case "glnocade237":
                        _objCashSegmentFilterCriteria.ClientAngleSelection = 18;
                        break;
                    case "scnofo283":
                        _objCashSegmentFilterCriteria.ClientAngleSelection = 19;
                        break;
                    case "scnofo281":
                        _objCashSegmentFilterCriteria.ClientAngleSelection = 19;
                        break;
                    case "SubBrokerW431":
                        _objCashSegmentFilterCriteria.ClientAngleSelection = 4;
                        break;
                }
                _objCashSegmentFilterCriteria.FileName = gcRandomFile + "|" + txtFileName.Text;

                _QueryDataProxy.getCashSegmentDosReportAsync(_objCashSegmentFilterCriteria.OOWNCODE, _objCashSegmentFilterCriteria, _listParam);
                _QueryDataProxy.getCashSegmentDosReportCompleted += _QueryDataProxy_getCashSegmentDosReportCompleted;
            }
            else
            {
                _TransactionsScreen.ShowTimer = false;
            }
        }
        /// <summary>
        /// Final step of the non-global DOS path. It stops the timer and hands the zip name and
        /// bytes to CreateFile.
        /// </summary>
        void _QueryDataProxy_getCashSegmentDosReportCompleted(object sender, FenraTo.QueryDataProxy.getCashSegmentDosReportCompletedEventArgs e)
        {
            _TransactionsScreen.ShowTimer = false;
            if (DeCompressor.ErrorHandle(e.Error, "") && e.Result != null)
            {
                CreateFile(e.Result.ZipName, e.Result.ZipStream, "Global Reports");
            }
        }
        /// <summary>
        /// Final step of the global DOS path. CreateFile stops the screen's timer when it runs.
        /// </summary>
        void _QueryDataProxy_getGlobalNetPostionDosReportCompleted(object sender, FenraTo.QueryDataProxy.getGlobalNetPostionDosReportCompletedEventArgs e)
        {
            if (DeCompressor.ErrorHandle(e.Error, "") && e.Result != null)
            {
                CreateFile(e.Result.ZipName, e.Result.ZipStream, "Global Reports");
            }
        }
        /// <summary>
        /// Window Preview completion for Cglobal229, Scgcade276 and SubBrokerW431. The criteria
        /// object is serialized with Serialization.Client and sent as Base64 in CustomeParameter,
        /// next to the header values taken from the constructor.
        /// </summary>
        void _ReportDataProxy_GetCashSegmentReportCompleted(object sender, FenraTo.ReportDataProxy.GetCashSegmentReportCompletedEventArgs e)
        {
            _TransactionsScreen.ShowTimer = false;
            if (DeCompressor.ErrorHandle(e.Error, ""))
            {
                ReportPreviewModel model = new ReportPreviewModel()
                {
                    ReportName = "FenraTo.Report.QueryData.ClientwiseDetails.GlobalReports.NetPosition.GlobalTransaction",
                    ServiceClientFactory = ReportServiceFactory.Instance
                };
                model.Parameters["CompanyName"].Value = MySettings.CurrCompany;
                model.Parameters["FinYear"].Value = CurrentCompany.FinancialYear;
                // Both address lines go into one parameter, trimmed and joined by a space.
                model.Parameters["Address1"].Value = CurrentCompany.address1.Trim()+" "+ CurrentCompany.address2.Trim();
                byte[] _TempCustomParameter = Serialization.Client.Serialize(_objCashSegmentFilterCriteria);
                model.Parameters["CustomeParameter"].Value = Convert.ToBase64String(_TempCustomParameter);
                model.Parameters["FileName"].Value = e.Result;
                model.Parameters["tnPageSkip"].Value = _objCashSegmentFilterCriteria.PageSkipPerClient;
                model.Parameters["hdFirmSelected"].Value = lcPrnFirm == "All" ? "All" : lcPrnFirm;
                model.Parameters["hdExchange"].Value = lcPrnExchange == "All" ? "All" : lcPrnExchange;
                model.Parameters["hdBookType"].Value = lcPrnBookType == "All" ? "All" : lcPrnBookType;
                model.Parameters["hdProduct"].Value = lcPrnProduct == "All" ? "All" : lcPrnProduct;
                model.Parameters["hdSettlement"].Value = lcPrnSettlementFrom;
                model.Parameters["hdSettlementTo"].Value = lcPrnSettlementTo;
                model.Parameters["hdFromDate"].Value = ldPrnFromDate;
                model.Parameters["hdToDate"].Value = ldPrnDateTo;
                ReportProgressBar.ShowReport(model, _TransactionsScreen, "");
            }
        }
        #endregion

        #region Event Handler
        /// <summary>
        /// From button of the range. It records which end is being picked, builds scrip columns for
        /// the scnofo variants and client columns otherwise, and shows the search window.
        /// </summary>
        private void ButtonInfo_Click(object sender, RoutedEventArgs e)
        {
            IsRangeFromSelected = true;
            if (OptionType == "scnofo281" || OptionType == "scnofo283" || OptionType == "scnofo285")
                GridColumnGeneratorForScrip();
            else
                GridColumnGenerator();
            frmSearch.Show();
        }
        /// <summary>
        /// To button of the range. It does the same as the From button but marks the To end.
        /// </summary>
        private void ButtonInfo_Click_1(object sender, RoutedEventArgs e)
        {
            IsRangeFromSelected = false;
            if (OptionType == "scnofo281" || OptionType == "scnofo283" || OptionType == "scnofo285")
                GridColumnGeneratorForScrip();
            else
                GridColumnGenerator();
            frmSearch.Show();
        }
        /// <summary>
        /// The file name is editable only for File output, and the copy count is disabled for both
        /// preview outputs.
        /// </summary>
        private void cboSendOutputto_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            if (cboSendOutputto.Text.ToUpperInvariant() == "FILE")
                txtFileName.IsEnabled = true;
            else
                txtFileName.IsEnabled = false;
            if (cboSendOutputto.Text.ToUpperInvariant() == "DOS PREVIEW" || cboSendOutputto.Text.ToUpperInvariant() == "WINDOW PREVIEW")
            {
                spNoOfCopies.IsEnabled = false;
            }
            else spNoOfCopies.IsEnabled = true;
            Result = cboSendOutputto.SelectedText.ToString();
        }
        /// <summary>
        /// Space toggles the output combo's dropdown.
        /// </summary>
        private void cboSendOutputto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
                if (!cboSendOutputto.IsPopupOpen)
                    cboSendOutputto.IsPopupOpen = true;
                else
                    cboSendOutputto.IsPopupOpen = false;
        }


        /// <summary>
        /// Captures the check edit, because the code reaches it only through this field, and then
        /// applies the initial disabled state.
        /// </summary>
        private void chkAlphabeticalSelects_Loaded(object sender, RoutedEventArgs e)
        {
            chkAlphabeticalSelect = sender as CheckEdit;
            DisabledAllControls();
        }
        /// <summary>
        /// Alphabetical mode: the code boxes are cleared and disabled, and Range, UDS and the name
        /// boxes are enabled.
        /// </summary>
        private void chkAlphabeticalSelects_Checked(object sender, RoutedEventArgs e)
        {
            txtFrom.IsEnabled = false;
            txtTo.IsEnabled = false;
            chkRange.IsEnabled = true;
            chkUDS.IsEnabled = true;
            butNameFrom.Text = string.Empty;
            butNameTo.Text = string.Empty;
            txtFrom.Text = string.Empty;
            txtTo.Text = string.Empty;
            butNameFrom.IsEnabled=true;
            butNameTo.IsEnabled=true;
        }
        /// <summary>
        /// Code range mode: the code boxes are enabled, and the name boxes are cleared and disabled
        /// along with Range and UDS.
        /// </summary>
        private void chkAlphabeticalSelects_Unchecked(object sender, RoutedEventArgs e)
        {
            txtFrom.IsEnabled = true;
            txtTo.IsEnabled = true;
            chkRange.IsEnabled = false;
            chkUDS.IsEnabled = false;
            butNameFrom.Text = string.Empty;
            butNameTo.Text = string.Empty;
            butNameFrom.IsEnabled = false;
            butNameTo.IsEnabled = false;
        }


        /// <summary>
        /// Range and UDS exclude each other. Checking one unchecks the other, and unchecking one
        /// checks the other. Range shows the To box and makes From read-only, since both ends come
        /// from the search window.
        /// </summary>
        private void chkRange_Checked(object sender, RoutedEventArgs e)
        {
            chkUDS.IsChecked = false;
            layItemTo.Visibility =Visibility.Visible ;
            layItemFrom.Label = "From";
           butNameFrom.Text = string.Empty;
            butNameTo.Text = string.Empty;
            butNameFrom.IsTextEditable=false;
            butNameFrom.IsReadOnly = true;
        }
        private void chkRange_Loaded(object sender, RoutedEventArgs e)
        {
            chkRange = sender as CheckEdit;
            DisabledAllControls();
        }
        private void chkRange_Unchecked(object sender, RoutedEventArgs e)
        {
            chkUDS.IsChecked = true;
        }



        /// <summary>
        /// UDS hides the To box and makes From editable, so codes can be typed as a comma list as
        /// well as added from the search window.
        /// </summary>
        private void chkUDS_Checked(object sender, RoutedEventArgs e)
        {
            chkRange.IsChecked = false;
            layItemTo.Visibility = Visibility.Collapsed ;
            layItemFrom.Label = "Selection :";
            butNameFrom.Text = string.Empty;
            butNameTo.Text = string.Empty;
            butNameFrom.IsTextEditable = true;
            butNameFrom.IsReadOnly = false;
        }
        private void chkUDS_Unchecked(object sender, RoutedEventArgs e)
        {
            chkRange.IsChecked = true;
        }
        private void chkUDS_Loaded(object sender, RoutedEventArgs e)
        {
            chkUDS = sender as CheckEdit;
            DisabledAllControls();
        }



        /// <summary>
        /// Entire Accounts checks Alphabetical Select when that has loaded, disables the range
        /// inputs and clears all four boxes.
        /// </summary>
        private void chkEntireAccounts_Checked(object sender, RoutedEventArgs e)
        {
            if (chkAlphabeticalSelect!=null)
            chkAlphabeticalSelect.IsChecked = true;
            EnabledControls(true);
            butNameFrom.Text = string.Empty;
            butNameTo.Text = string.Empty;
            txtFrom.Text = string.Empty;
            txtTo.Text = string.Empty;
        }
        private void chkEntireAccounts_Unchecked(object sender, RoutedEventArgs e)
        {
            EnabledControls(false);
        }
        /// <summary>
        /// Entire Accounts is enabled only when Selected Client is unchecked. This is decided only
        /// when clients exist; with an empty list its enabled state is left as it is.
        /// </summary>
        private void chkEntireAccounts_Loaded(object sender, RoutedEventArgs e)
        {
            chkEntireAccounts = sender as CheckEdit;
            if (!IsClientListEmpty)
            {
                if (chkSelectedClient.IsChecked == true)
                {
                    chkEntireAccounts.IsEnabled = false;
                }
                else
                {
                    chkEntireAccounts.IsEnabled = true;
                }
            }
            DisabledAllControls();
        }

      
        /// <summary>
        /// With clients present, Selected Client locks out the range inputs, Alphabetical Select
        /// and Entire Accounts. With an empty list it checks Entire Accounts and enables the range
        /// inputs again.
        /// </summary>
        private void chkSelectedClient_Checked(object sender, RoutedEventArgs e)
        {
            if (chkEntireAccounts!=null)
            {
                if (_listClients.Count > 0)
                {
                    EnabledControls(true);
                    butNameFrom.Text = string.Empty;
                    butNameTo.Text = string.Empty;
                    txtFrom.Text = string.Empty;
                    txtTo.Text = string.Empty;
                    chkAlphabeticalSelect.IsEnabled = false;
                    chkEntireAccounts.IsEnabled = false;
                }
                else
                {
                    chkEntireAccounts.IsChecked = true;
                    EnabledControls(false);
                }
            }
        }
        /// <summary>
        /// Re-enables Entire Accounts. Alphabetical Select is re-enabled only when Entire Accounts
        /// has not loaded yet.
        /// </summary>
        private void chkSelectedClient_Unchecked(object sender, RoutedEventArgs e)
        {
            if (chkEntireAccounts != null)
            {
                chkEntireAccounts.IsEnabled = true;
            }
            else if (chkAlphabeticalSelect != null)
            {
                chkAlphabeticalSelect.IsEnabled = true;
            }
        }

        /// <summary>
        /// Letter filter from the search window, taken from the clicked radio's content. "Confirm"
        /// is ignored. With a cached list the filter runs locally, sorted by FIBSACCT; without one
        /// it becomes a filter fragment for LoadClientList.
        /// </summary>
        void frmSearch_RadioButtonChecked(object sender, EventArgs e)
        {
            string lcFilter = ((ContentControl)sender).Content.ToString();
            if (lcFilter != "Confirm")
            {
                if (!IsClientListEmpty)
                {
                    if (lcFilter == "All")
                    {
                        var _objclient2 = _listClients.OrderBy(p => p.FIBSACCT);
                        frmSearch.ItemsSource = _objclient2.ToList();
                    }
                    else if (lcFilter == "0-9")
                    {
                        // "0-9" keeps names whose first character code is below 65 or above 90. A
                        // name starting with "7" (code 55) is kept, and so is one starting with a
                        // lowercase letter.
                        var _objclient3 = _listClients.Select(p => new { p, i = p.FIBSACCT.Substring(0, 1).ToCharArray().First() }).Where(a => a.i < 65 || a.i > 90).OrderBy(a => a.p.FIBSACCT).Select(a => a.p);
                        frmSearch.ItemsSource = _objclient3.ToList();
                    }
                    else
                    {
                        // Any other filter keeps names that start with it. No match clears the
                        // grid and shows a message.
                        var _objclient1 = _listClients.Where(p => p.FIBSACCT.StartsWith(lcFilter)).OrderBy(p => p.FIBSACCT);
                        if (_objclient1.Count() == 0)
                        {
                            frmSearch.ItemsSource = null;
                            MyMessageHelper.ShowMessage("Data does not exist",null);
                            return;
                        }
                        frmSearch.ItemsSource = _objclient1.ToList();
                    }
                }
                else
                {
                    // Without a cached list, filtering goes back to the service, and its
                    // completion handler reloads the search list.
                    if (lcFilter == "All")
                        lcFilter = " ";
                    else if (lcFilter.Trim() != string.Empty)
                    {
                        // Single quotes in the filter are doubled before it is placed inside the
                        // quoted LIKE pattern.
                        if (lcFilter == "0-9")
                            lcFilter = " And ASCII(Ldfibs.Fibsacct) NOT BETWEEN 65 and 90  ";
                        else
                            lcFilter = " And Ldfibs.Fibsacct like '" + lcFilter.Replace("'", "''") + "%' ";
                    }
                    LoadClientList(lcFilter);
                }
            }
        }
        /// <summary>
        /// Runs when the search window reports a finished pick. Range mode writes the picked name
        /// and code into the chosen end. UDS mode merges the checked rows into the From box. Both
        /// modes then close the window and return focus.
        /// </summary>
        private void frmSearch_SearchDone(bool completedWork)
        {
            if (completedWork)
            {
                if (chkRange.IsChecked == true)
                {
                    if (frmSearch.GridControl.IsValidRowHandle(frmSearch.TableView.FocusedRowHandle))
                    {

                        ClientEntity objClientEntity = frmSearch.GridControl.SelectedItem as ClientEntity;
                        // Picking From when To is already set is refused if To sorts before the
                        // picked name. The From box is cleared and no code is written.
                        if (IsRangeFromSelected)
                        {
                            if (butNameTo.Text.Trim() != string.Empty)
                            {
                                if (string.Compare(butNameTo.Text, objClientEntity.FIBSACCT) < 0)
                                {
                                    MyMessageHelper.ShowMessage("Start Account Name Should be small than End Account Name",null);
                                    butNameFrom.Text = string.Empty;
                                    cboSendOutputto.Focus();
                                    return;
                                }
                                butNameFrom.Text = objClientEntity.FIBSACCT;
                                txtFromClientCode.Text = objClientEntity.OOWNCODE;

                            }
                            else
                            {
                                butNameFrom.Text = objClientEntity.FIBSACCT;
                                txtFromClientCode.Text = objClientEntity.OOWNCODE;
                            }
                        }
                        else
                        {
                            // Picking To is refused if From sorts after the picked name.
                            if (butNameFrom.Text.Trim() != string.Empty)
                            {
                                if (string.Compare(butNameFrom.Text, objClientEntity.FIBSACCT) > 0)
                                {
                                    MyMessageHelper.ShowMessage("End Account Name Should be greater than Start Account Name",null);
                                    butNameTo.Text = string.Empty;
                                    cboSendOutputto.Focus();
                                    return;
                                }
                                butNameTo.Text = objClientEntity.FIBSACCT;
                                txtToClientCode.Text = objClientEntity.OOWNCODE;

                            }
                        }
                    }

                }
                else if (chkUDS.IsChecked == true)
                {
                    loSelectedList = new List<ClientEntity>();
                    string strCode = "";
                    // Gathers every row in each group of molSelectedItems, then keeps those with
                    // NSelect set.
                    for (short i = 0; i < frmSearch.molSelectedItems.Count; i++)
                    {
                        var item = frmSearch.molSelectedItems.ElementAt(i);
                        foreach (object o in (item.Value as IList<object>)) { loSelectedList.Add(o as ClientEntity); }
                    }

                    foreach (ClientEntity obj in loSelectedList)
                    {
                        if (obj.NSelect)
                        {
                            strCode = strCode + obj.OOWNCODE + ",";
                        }
                    }
                    // New codes are merged into the existing list through FormatUDSFiled, which
                    // skips codes already present.
                    butNameFrom.Text = FormatUDSFiled(butNameFrom.Text.Trim(), strCode);

                }
                frmSearch.Close();
                completedWork = false;
                cboSendOutputto.Focus();
            }
        }
        /// <summary>
        /// Detaches itself first, so the one-time setup in DefaultSettings runs only on the first
        /// load. The default output starts with the file name box and copy count disabled.
        /// </summary>
        private void BaseControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.Loaded -= BaseControl_Loaded;
            DefaultSettings();
            txtFileName.IsEnabled = false;
            spNoOfCopies.IsEnabled = false;
            Result = cboSendOutputto.SelectedText.ToString();
        }
        #endregion

        /// <summary>
        /// Releases everything the dialog holds. It clears the fields, detaches the search window
        /// and proxy handlers, aborts both proxies, unhooks the UI events and drops the named
        /// controls. The dialog cannot be used after this.
        /// </summary>
        public void Dispose()
        {
            OptionType = null;
            Result = null;
            _StrClientcodes = null;
            strStartClientName = null;
            strClientNameRange = null;
            strEndClientName = null;
            lcFieldHeader =null;
            lcFieldName=null;
            lnColumnWidth =null;
            lcDataType = null;
            lcColumnVisible = null;
            lcColumnSummary = null;
            lcPrnFirm = null;
            lcPrnExchange = null;
            lcPrnBookType = null;
            lcPrnSettlementFrom = null;
            lcPrnSettlementTo = null;
            lcPrnProduct = null;
            lcBookTypeCode = null;

            _listReoprtOutputType = null;
            _listClients = null;
            _listParam = null;
            _objCashSegmentFilterCriteria = null;
            _listSelectedClients = null;
            _listtemp = null;
            loSelectedList = null;
            _TransactionsScreen = null;
            chkAlphabeticalSelect = chkRange = chkUDS = chkEntireAccounts = null;
            DocumentPreview = null;

            if (frmSearch != null)
            {
                // Removing a new delegate for the same method and target detaches the original
                // one, because delegates compare by target and method.
                frmSearch.RadioButtonChecked -= new EventHandler(frmSearch_RadioButtonChecked);
                frmSearch.SearchDone -= new LDSearchWindow.WorkDoneEventHandler(frmSearch_SearchDone);
                frmSearch = null;
            }
            if (tabItem != null)
            {
                tabItem = null;
            }
            if (_ProgressBar != null)
            {
                _ProgressBar = null;
            }
            if (mTnkrWnd != null)
            {
                mTnkrWnd = null;
            }
            grdColumnGenerate = null;
            if (_QueryDataProxy != null)
            {
                _QueryDataProxy.getCashSegmentDetailsCompleted -= _QueryDataProxy_getCashSegmentDetailsCompleted;
                _QueryDataProxy.getCashSegmentDosReportCompleted -= _QueryDataProxy_getCashSegmentDosReportCompleted;
                _QueryDataProxy.getGlobalNetPostionDosReportCompleted -= _QueryDataProxy_getGlobalNetPostionDosReportCompleted;
                _QueryDataProxy.getCashSegClientListCompleted -= _QueryDataProxy_getCashSegClientListCompleted;
                _QueryDataProxy.Abort();
            }
            if (_ReportDataProxy != null)
            {
                _ReportDataProxy.GetCashSegmentReportCompleted -= _ReportDataProxy_GetCashSegmentReportCompleted;
                _ReportDataProxy.getCashSegmentDetailsCompleted -= _ReportDataProxy_getCashSegmentDetailsCompleted;
                _ReportDataProxy.Abort();
            }

            ButtonInfo.Click -= ButtonInfo_Click;
            ButtonInfo2.Click -= ButtonInfo_Click_1;
            cboSendOutputto.SelectedIndexChanged -= cboSendOutputto_SelectedIndexChanged;
            cboSendOutputto.KeyDown -= cboSendOutputto_KeyDown;
            this.Loaded -= BaseControl_Loaded;

            layoutControl1 = null;
            layoutGroup1 = null;
            layoutGroup3 = null;
            layoutItem1 = null;
            cboSendOutputto = null;
            layoutItem2 = null;
            txtFileName = null;
            layoutItem3 = null;
            spNoOfCopies = null;
            layoutItem5 = null;
            chkPageSkip = null;
            lcSelectedClient = null;
            chkSelectedClient = null;
            layoutGroup11 = null;
            layoutGroup12 = null;
            layoutItem18 = null;
            txtFrom = null;
            layoutItem19 = null;
            txtTo = null;
            layGroupRangeUDS = null;
            layItemFrom = null;
            butNameFrom = null;
            ButtonInfo = null;
            layoutItem22 = null;
            txtFromClientCode = null;
            layItemTo = null;
            butNameTo = null;
            ButtonInfo2 = null;
            layoutItem23 = null;
            txtToClientCode = null;
            layoutGroup6 = null;
            MyButtonOk = null;
        }

        /// <summary>
        /// IBaseControl members: the title is "Print" and focus starts on the output combo. There
        /// is no back stage, CRUD control or Excel parameters, and IntializeCRUD does nothing.
        /// </summary>
        public string GetTitle()
        {
            return "Print";
        }

        public Control DefaultFocusableControl
        {
            get { return cboSendOutputto; }
        }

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
