/*
 * Shows a ledger-level financial statement drill-down in a grid and lets the user export, print,
 * mail or open a row's voucher. FillGridDetails parses a "!@!"-delimited parameter string into the
 * private filter fields and asks the main report service for the rows. The completion handler
 * binds them to the grid and totals debits and credits. Mailing reuses the loaded rows as a gate,
 * then chains a report export with a client lookup before opening the email window. Double-click,
 * F9 or Ctrl+Enter on a row opens a cash/bank voucher or bill detail tab.
 */
using AppControls;
using DevExpress.Xpf.Editors;
using FenraTo.Common;
using FenraTo.MainReportProxy;
using FenraTo.ReportDataProxy;
using Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
namespace FenraTo.MainReports
{
    /// <summary>
    /// Interaction logic for FinancialZoom.xaml
    /// </summary>
    public partial class FinancialZoom : BaseControl, IBaseControl
    {
        /// <summary>
        /// The order matters: InitializeComponent must run first so that actionControl exists
        /// before it is stored and before Loadcommand wires its callbacks to it.
        /// </summary>
        public FinancialZoom()
        {
            InitializeComponent();
            _CurrActionControl = actionControl;
            FillShortcutKeyList();
            FinZoomDisplayParameters = new modFinZoomDisplayParameters();
            Loadcommand();
        }
        /// <summary>
        /// Backed by DataContext rather than a field, so every XAML binding and the totals written
        /// by the grid-completion handler go through the same instance.
        /// </summary>
        public modFinZoomDisplayParameters FinZoomDisplayParameters
        {
            get
            {
                return this.DataContext as modFinZoomDisplayParameters;
            }
            set
            {
                // Clearing DataContext first makes WPF treat the assignment as a change even when
                // the same instance is set again, so bindings re-read it.
                this.DataContext = null;
                this.DataContext = value;
            }
        }
        /// <summary>
        /// Replaced with a new client on each grid load and each mail lookup, and aborted in
        /// Dispose if still present.
        /// </summary>
        private MainReportServiceClient mainReportServiceClient = null;
        private ReportDataServiceClient reportDataServiceClient = null;
        /// <summary>
        /// Shared by Preview and EmailFunctionSC, so whichever ran last decides the dates used for
        /// the mail subject.
        /// </summary>
        private FinancialGridFilter financialGridFilter = null;
        private FinanceFilterCriteria financeFilterCriteria = null;
        #region keyevents
        /// <summary>
        /// Set from the current modifier state on every key press, so it reflects only the latest
        /// key event.
        /// </summary>
        bool _isctrl = false;
        /// <summary>
        /// Set when Ctrl goes down on the grid view and cleared only after a Ctrl+Enter has opened
        /// a row.
        /// </summary>
        bool _isGridCtrl = false;
        /// <summary>
        /// Must be set before FillGridDetails is called; it is split on "!@!" and needs at least 21
        /// parts.
        /// </summary>
        public string _TrailBalValue;
        #region  variable declaration 
        /// <summary>
        /// This block holds values parsed from _TrailBalValue; they feed the zoom query and are
        /// reused by Preview.
        /// </summary>
        private int _IgnoreFirmNumber = 0;
        private int _IgnoreExchange = 0;
        private int _PreviousYear = 0;
        private int _AngleSelection = 0;
        private int _PerticularExchangeCheck = 0;
        private int _PerticularBranchCheck = 0;

        private string _ExchangeName = string.Empty;
        private string _LedgerCode = string.Empty;
        private string _DbFalias = string.Empty;
        private string _Dbsub = string.Empty;
        private string _BranchCode = string.Empty;
        private string _OperationName = string.Empty;
        private string _GroupName = string.Empty;
        private string _ProductName = string.Empty;
        private string _SegmentName = string.Empty;
        private int _UseSPflag = 0;
        private double _BalanceOfShare = 0;
        private double _BalanceOfMargin = 0;
        #endregion
        //This function is to handle the Keydown event 
        private void Form_Keydown(object sender, KeyEventArgs e)
        {
            try
            {
                // A bitwise test is used so Ctrl counts as held even when Shift or Alt are held
                // with it.
                if ((Keyboard.Modifiers & ModifierKeys.Control) != 0)
                {
                    _isctrl = true;
                }
                else
                    _isctrl = false;

                if (!_isctrl)
                {
                    switch (e.Key)
                    {
                        // Plain K, without Ctrl, hides both the shortcut-key panel and the
                        // shortcut list.
                        case Key.K:
                            {
                                ShowShortcutKeyInfo = false;
                                ShowShortCuts = false;
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged under the method name and the key press is otherwise ignored.
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
                return;
            }
        }
        #endregion

        #region Shortcuts
        private void ShortCutKeys()
        {
            ShowShortcutKeyInfo = true;
        }

        /// <summary>
        /// To open ShortcutKey
        /// </summary>
        private bool ShowInfo()
        {
            ShortCutKeys();
            return true;
        }
        #endregion

        #region Excel Export
        /// <summary>
        /// Each Func returns true once its action has been started; the return value does not
        /// report success of the export, print or mail itself.
        /// </summary>
        private void Loadcommand()
        {
            actionControl.PrintFunc = new Func<bool>(PrintBill);
            actionControl.SendMailFunc = new Func<bool>(MailBill);
            actionControl.ExportToExcelFunc = new Func<bool>(ExportDataToExcel);
            actionControl.InfoFunc = new Func<bool>(ShowInfo);
        }
        private bool ExportDataToExcel()
        {
            ExportExcelAsync();
            return true;
        }
        private void ExportExcelAsync()
        {
            this.Cursor = System.Windows.Input.Cursors.Wait;
            // Builds a header such as "Period:<year>  From <start> To <end>, Client:
            // <name>(<code>)" from the bound display parameters.
            string headerstring = "Period:" + CurrentCompany.FinancialYear + "  From " + FinZoomDisplayParameters.StartDate + " To " + FinZoomDisplayParameters.EndDate +
                                   ", Client: " + FinZoomDisplayParameters.ClientName + "(" + FinZoomDisplayParameters.ClientCode + ")";
            string footer = "Financial Zoom";
            string PgSetting = "Landscape";

            // Runs on the UI thread, so the wait cursor and timer are restored in both branches
            // once the export returns.
            ShowTimer = true;

            // ItemsSource is only set after a successful "FillGrid" load, so a null here means no
            // data has been shown yet.
            if (grFinancialZoom.ItemsSource != null)
            {

                string filepath = ExportToExcel.ExportDataGrid(grFinancialZoom, "Financial Zoom", "Financial Zoom", headerstring, CurrentCompany.Companyname, footer, PgSetting, AppResources.XLVersion);
                Cursor = Cursors.Arrow;
                ShowTimer = false; 
            }
            else
            {
                MyMessageBox msg = MyMessageHelper.ShowMessage("No records found to export.");
                Cursor = Cursors.Arrow;
                ShowTimer = false; 
            }
        }
        #endregion

        #region Print
        private MyDxWindow dxBillPrintWindow = null;
        private PrintOptionsSC _objPrintOptionsSC = new PrintOptionsSC();

        /// <summary>
        /// To call the print option window
        /// </summary>
        private bool PrintBill()
        {
            PrintOption();
            return true;
        }

        private void PrintOption() { 
        
        // When AppResources.BriroRex is true, no print window is shown.
        if(!AppResources.BriroRex)
            PrintOptionSecuritiesPlus();
        }

        //To show user control detail page
        private void PrintOptionSecuritiesPlus()
        {
            BillPrintOption usrPrint = new BillPrintOption();
            // The combo items come from a resource of the control, which can only be read once it
            // is loaded, so PDF is filtered out in the Loaded handler.
            usrPrint.Loaded += (s, e) =>
            {
                PrintComboSC printComboSC = usrPrint.Resources["ComboFill"] as PrintComboSC;

                ComboBoxEdit combo = usrPrint.ccboOutput;

                combo.ItemsSource = (from x in printComboSC.PrintOutputSC
                                     select x)
                                     .Where(x => x.CValueMember != PrintOutputSC.ExportToPDF.ToString()).ToList();
            };

            (usrPrint.CaptionTxt as TextEdit).Text = "Financial Zoom";
            (usrPrint.ccboOutput as ComboBoxEdit).SelectedIndex = 2;
            (usrPrint.ccboOutput as ComboBoxEdit).IsReadOnly = true;
            // The company, client and sorting groups are hidden because the report works on the
            // single client already loaded.
            usrPrint.lgCompany.Visibility = Visibility.Collapsed;
            usrPrint.lgClient.Visibility = Visibility.Collapsed;
            usrPrint.lgSorting.Visibility = Visibility.Collapsed;

            usrPrint.OkClickEvent += usrBillPrintOption_OkClickEvent;

            // ShowDialog blocks until the window closes; the OK handler closes it and the Closed
            // handler clears the field.
            dxBillPrintWindow = new MyDxWindow
            {
                Top = 0,
                Left = 0,
                Title = "Print Options",
                Content = usrPrint
            };
            dxBillPrintWindow._CurrActionControl = usrPrint.ctrlAction;
            // Focus is deferred through the dispatcher so it is requested after the dialog content
            // has been laid out.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                bool blnFocus = usrPrint.ccboOutput.Focus();
            }));

            dxBillPrintWindow.Closed += new EventHandler(dxBillPrint_Closed);
            dxBillPrintWindow.ShowDialog();

        }

        //To get values from user control detail page
        private void usrBillPrintOption_OkClickEvent(object sender, EventArgs e)
        {
            // The control raises OkClickEvent with its chosen options as the sender, so the cast
            // relies on that contract.
            _objPrintOptionsSC = (Model.PrintOptionsSC)sender;
            (this.dxBillPrintWindow as MyDxWindow).Content = null;
            (this.dxBillPrintWindow as MyDxWindow).Close();

            ShowTimer = true;
            // Maps the output index to an option name; 0 is Excel, 1 print, 2 preview, 3 PDF, 4
            // register, and any other index yields an empty string.
            _objPrintOptionsSC.PrintOption = _objPrintOptionsSC.OutputIndex == 0 ? PrintOutputSC.ExportToExcel.ToString() :
                                            _objPrintOptionsSC.OutputIndex == 1 ? PrintOutputSC.Print.ToString() :
                                            _objPrintOptionsSC.OutputIndex == 2 ? PrintOutputSC.PreviewReport.ToString() :
                                            _objPrintOptionsSC.OutputIndex == 3 ? PrintOutputSC.ExportToPDF.ToString() :
                                            _objPrintOptionsSC.OutputIndex == 4 ? PrintOutputSC.ExportToReg.ToString() : "";
            // Only preview continues; every other choice shows a message and stops the timer.
            if (_objPrintOptionsSC.PrintOption == PrintOutputSC.PreviewReport.ToString())
                Preview();
            else
            {
                MyMessageBox msgboxfalse = MyMessageHelper.ShowMessage("Please Check");
                ShowTimer = false;
            }

        }

        /// <summary>
        /// Prepares the filters for the report preview
        /// </summary>
        private void Preview()
        {
            // Reads the fields parsed by FillGridDetails, so it depends on the grid having been
            // loaded first.
            ShowTimer = true;
            DateTime StartDate = FinZoomDisplayParameters.StartDate;
            DateTime EndDate = FinZoomDisplayParameters.EndDate;
            // The client code is the only main filter, and the ledger code parsed from the
            // parameter string goes into strSub.
            financialGridFilter = new FinancialGridFilter
            {
                StartDate = StartDate,
                EndDate = EndDate,
                IgnoreExchange = 0,
                PerticularExchange = _PerticularExchangeCheck,
                ExchangeName = _ExchangeName,
                BranchCode = _BranchCode,
                PerticularBranch = _PerticularBranchCheck,
                IgnoreFirmNumber = _IgnoreFirmNumber,
                strBackEnd = "OA",
                strSub = _LedgerCode,
                strDbFalias = _DbFalias,
                AngleSelection = _IgnoreExchange,
                FirmCodes = CurrentCompany.Firmnumber,
                strMain = string.Format("{0}", FinZoomDisplayParameters.ClientCode)
            };

            // Every selection flag is zero, and OnlyClient is 1, so the criteria narrow the report
            // to the one client.
            financeFilterCriteria = new FinanceFilterCriteria
            {
                QueryFilterCriteria = 0,
                EntireBranch = 0,
                BranchCode = string.Empty,
                EntireExchange = 0,
                ExchangeName = _ExchangeName,
                EntireOperation = 0,
                OperationName = string.Empty,
                GroupSelection = 0,
                GroupName = string.Empty,
                ProductSelection = 0,
                ProductName = string.Empty,
                ProductCode = 0,
                FamilySelection = 0,
                EntireAccounts = 0,
                EntireAlphabeticalSelect = 0,
                EntireRange = 0,
                StartCode = string.Empty,
                EndCode = string.Empty,
                EntireSegment = 0,
                SegmentName = string.Empty,
                IncludeMargin = 0,
                IgnoreFirmNumber = 0,
                SingleLineNarr = 0,
                FinConfirmation = 0,
                PrintWithoutTxn = 0,
                ExcludeEConfirmation = 0,
                SortingBy = string.Empty,
                SplMsg = string.Empty,
                OrderBy = 0,
                SebiNumber = string.Empty,
                FirmCodes = string.Empty,
                StartDate = StartDate,
                EndDate = EndDate,
                OnlyClient = 1
            };
            ShowTimer = false;
        }

        /// <summary>
        /// Occurs when the print option window is closed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dxBillPrint_Closed(object sender, EventArgs e)
        {
            // Clearing the reference lets the next print request build a fresh window.
            dxBillPrintWindow = null;
        }
        #endregion

        #region shortcut key info

        /// <summary>
        /// Field initializers run before the constructor body, so ShortcutKeyInfoList already
        /// exists when the constructor calls this.
        /// </summary>
        private void FillShortcutKeyList()
        {
            // The keys listed here match the Func callbacks set in Loadcommand: print, mail, Excel
            // export and information.
            ShortcutKeyInfoList.Add(new tbllds { STr1 = "Ctrl+F1", STr2 = "Bill Print", STr3 = "Bill Print " });
            ShortcutKeyInfoList.Add(new tbllds { STr1 = "Ctrl+F2", STr2 = "Mail", STr3 = "Mail " });
            ShortcutKeyInfoList.Add(new tbllds { STr1 = "Ctrl+F3", STr2 = "Export To Excel", STr3 = "Excel File" });
            ShortcutKeyInfoList.Add(new tbllds { STr1 = "Ctrl+F7", STr2 = "Information", STr3 = "Shortcut keys" });

            ShortcutKeyInfo.FillGrid(ShortcutKeyInfoList, true);
        }
        private List<tbllds> ShortcutKeyInfoList = new List<tbllds>();
        #endregion

        #region Mail
        /// <summary>
        /// To call the email button function
        /// </summary>
        private bool MailBill()
        {
            EmailFunctionSC();
            return true;
        }

        private void EmailFunctionSC()
        {
            // FinancialOverAll is filled only by the grid-completion handler, so mailing needs a
            // load that returned at least one row.
            if (FinancialOverAll != null)
            {
                if (FinancialOverAll.Count > 0)
                {
                    ShowTimer = true;
                    // The filter covers the whole financial year of the current company, not the
                    // displayed date range; DateTime.Parse throws if those company date strings
                    // are not parseable.
                    financialGridFilter = new FinancialGridFilter
                    {
                        AngleSelection = 3,
                        DataSessionID = 0,
                        ExchangeName = string.Empty,
                        FIBSACCT = edtretail.Text,
                        FirmCodes = string.Empty,
                        IgnoreExchange = 1,
                        IgnoreFirmNumber = 0,
                        IgnoreStartDate = 0,
                        OnlyClient = 0,
                        OOWNCODE = edtpartycd.Text,
                        PerticularBranch = 0,
                        PerticularExchange = 0,
                        SortingBy = "Date",
                        strBackEnd = "OA",
                        strDbFalias = string.Empty,
                        strSub = string.Format("' AND (Main.ClientCode=''{0}'')", (edtpartycd.Text ?? string.Empty).Replace("'", "''''")),
                        StartDate = DateTime.Parse(CurrentCompany.FinStartdate),
                        EndDate = DateTime.Parse(CurrentCompany.FinEnddate),
                        PreFinancialYear = ""
                    };

                    // EntireBranch and EntireExchange are 1, so branch and exchange names are
                    // carried but the whole set is taken.
                    financeFilterCriteria = new FinanceFilterCriteria
                    {
                        BranchCode = _BranchCode,
                        EntireAccounts = 0,
                        EntireAlphabeticalSelect = 0,
                        EntireBranch = 1,
                        EntireExchange = 1,
                        EntireOperation = 0,
                        EntireRange = 0,
                        EntireSegment = 0,
                        ExchangeName = _ExchangeName,
                        ExcludeEConfirmation = 0,
                        FamilySelection = 0,
                        FinConfirmation = 0,
                        GroupName = "",
                        GroupSelection = 0,
                        IgnoreFirmNumber = 0,
                        IncludeMargin = 0,
                        OnlyClient = 0,
                        OperationName = String.Empty,
                        OrderBy = 0,
                        PrintWithoutTxn = 0,
                        ProductCode = 0,
                        ProductSelection = 0,
                        QueryFilterCriteria = 1,
                        SegmentName = "",
                        SingleLineNarr = 0,
                        Criteria = string.Empty,
                        StartCode = string.Empty,
                        EndCode = string.Empty,
                        StartDate = DateTime.Parse(CurrentCompany.FinStartdate),
                        EndDate = DateTime.Parse(CurrentCompany.FinEnddate)
                    };
                    // A new client is created per request; the completion handler below removes
                    // its own subscription when it runs.
                    reportDataServiceClient = ServiceFactory.CreateReportDataClient();
                    reportDataServiceClient.ExportFinancialReportAsync(financeFilterCriteria, financialGridFilter);
                    reportDataServiceClient.ExportFinancialReportCompleted += new EventHandler<ExportFinancialReportCompletedEventArgs>(_ReportDataProxy_ExportFinancialReportCompleted);
                }
                else
                {
                    MyMessageBox msgbox = MyMessageHelper.ShowMessage("There is no data available to Mail", "Mail");
                }
            }

        }
        private List<ClientEntity> ClientCollection = null;
        void _ReportDataProxy_ExportFinancialReportCompleted(object sender, ExportFinancialReportCompletedEventArgs e)
        {
            // Removing the handler at once stops a later export on the same client from firing
            // this handler twice.
            reportDataServiceClient.ExportFinancialReportCompleted -= new EventHandler<ExportFinancialReportCompletedEventArgs>(_ReportDataProxy_ExportFinancialReportCompleted);
            financialGridFilter.strSub = string.Empty;
            // Errors are reported inside DeCompressor.ErrorHandle; on failure nothing more happens
            // beyond stopping the timer.
            if (DeCompressor.ErrorHandle(e.Error, ""))
            {
                // The code is read from the text box now, so later edits to it do not change the
                // lookup or the match below.
                string clientCode = edtpartycd.Text;
                mainReportServiceClient = ServiceFactory.CreateMainReportClient();

                string strFieldToSort = string.Empty;
                ShowTimer = true;
                // Single quotes are doubled for the SQL literal; for example the code O'K becomes
                // OOWNCODE='O''K'.
                string strQryCondition = "OOWNCODE='" + (clientCode ?? string.Empty).Replace("'", "''") + "'";

                mainReportServiceClient.getClientlisttableAsync(50, 0, string.Empty, strFieldToSort, strQryCondition, string.Empty, "OA");
                // A new mainReportServiceClient is created for each mail, so this lambda is
                // attached to a fresh client each time.
                mainReportServiceClient.getClientlisttableCompleted += (_, _e) =>
                {
                    ShowTimer = false;
                    if (DeCompressor.ErrorHandle(_e.Error, "") && DeCompressor.Execute<List<Model.ClientEntity>>(_e.Result, out ClientCollection, false))
                    {
                        // Only exact matches on the trimmed code count; if none match, the email
                        // opens with empty addresses but still attaches the file.
                        var ClientResult = ClientCollection.Where(x => x.OOWNCODE.Equals(clientCode.Trim())).ToList();
                        Model.EmailParameter emailParameter = new EmailParameter();

                        if (ClientResult.Count > 0)
                        {
                            emailParameter.ToAddress = ClientResult[0].TOMailAddress;
                            emailParameter.CcAddress = ClientResult[0].CCMailAddress;
                            emailParameter.BccAddress = ClientResult[0].BCCMailAddress;
                        }
                        // The export result is used as the attachment path, which ties the client
                        // lookup to the earlier export call.
                        emailParameter.AttachmentPath = e.Result;
                        // For example a year from 1 April 2023 to 31 March 2024 gives the subject
                        // "Financial Zoom [01/04/2023 - 31/03/2024]".
                        emailParameter.Subject = string.Format("Financial Zoom [{0} - {1}]", financialGridFilter.StartDate.ToString("dd/MM/yyyy"), financialGridFilter.EndDate.ToString("dd/MM/yyyy"));

                        MyDxWindow dxEmailWindow = new MyDxWindow();
                        dxEmailWindow.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                        dxEmailWindow.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                        dxEmailWindow.Title = "Email";
                        MyDxWindow Window = dxEmailWindow;
                        SendEmailOptions usrEMailOptions = new SendEmailOptions(emailParameter, Window);
                        Window.Content = usrEMailOptions;
                        Window._CurrActionControl = usrEMailOptions.navCrud;
                        bool? blnCheck = Window.ShowDialog();
                    }
                    // Cleared after each lookup so the next mail starts from its own result.
                    ClientCollection = null;
                };
            }
            ShowTimer = false;
        }
        #endregion

        #region method to call Finanacial zoom data
        public void FillGridDetails()
        {
            // A client is created on each call, and the completed handler is added to that client
            // after the call starts.
            mainReportServiceClient = ServiceFactory.CreateMainReportClient();

            ShowTimer = true;
            
            // strTwo is the same array as strOne; parts 0, 1 and 8 are not read here.
            string[] strOne = _TrailBalValue.Split(new string[] { "!@!" }, StringSplitOptions.None);
            string[] strTwo = strOne;
            DateTime StartDate = FinZoomDisplayParameters.StartDate;
            DateTime EndDate = FinZoomDisplayParameters.EndDate;
            // Convert.ToInt16 throws on text that is not numeric and on values outside the Int16
            // range, so each of these parts must be a small integer.
            _IgnoreFirmNumber = Convert.ToInt16(strTwo[2]);
            _IgnoreExchange = Convert.ToInt16(strTwo[3]);
            _PreviousYear = Convert.ToInt16(strTwo[4]);
            this._DbFalias = strTwo[5];
            this._Dbsub = strTwo[6];
            _LedgerCode = strTwo[7];
            _AngleSelection = Convert.ToInt16(strTwo[9]);
            _PerticularExchangeCheck = Convert.ToInt16(strTwo[11]);
            this._ExchangeName = strTwo[12];
            _PerticularBranchCheck = Convert.ToInt16(strTwo[13]);
            this._BranchCode = strTwo[14];
            this._BalanceOfShare = Convert.ToDouble(strTwo[15]);
            this._BalanceOfMargin = Convert.ToDouble(strTwo[16]);
            this._OperationName = strTwo[17];
            // For the two F&O operation names the stored-procedure flag is forced to 0 and part 10
            // is not read.
            if (this._OperationName == "Proprietory F&O" | this._OperationName == "Client F&O")
            {
                this._UseSPflag = 0;
            }
            else
            {
                this._UseSPflag = Convert.ToInt16(strTwo[10]);
            }
            this._GroupName = strTwo[18];
            this._ProductName = strTwo[19];
            this._SegmentName = strTwo[20];

            ShowTimer = true;
            // The final "FillGrid" argument comes back as e.UserState, and the completion handler
            // acts only on that value.
            mainReportServiceClient.getFinancialstatementZoomAsync(StartDate, EndDate, _IgnoreFirmNumber, _IgnoreExchange, _PreviousYear, CurrentCompany.BackEnd, _DbFalias, _Dbsub, _LedgerCode,
                _AngleSelection, _UseSPflag, _PerticularExchangeCheck, _ExchangeName, _PerticularBranchCheck, _BranchCode, _BalanceOfShare, _BalanceOfMargin,
                _OperationName, _GroupName, _ProductName, _SegmentName, 0, 1, "", "FillGrid");
            // Each call adds the handler to a new client, so one handler runs per request.
            mainReportServiceClient.getFinancialstatementZoomCompleted += new EventHandler<getFinancialstatementZoomCompletedEventArgs>(_MainReportProxy_getFinancialstatementZoomCompleted);
        }
        #endregion
        private List<modFinancialstatementzoom> FinancialOverAll = null;
        #region handle Finzoom completed event
        void _MainReportProxy_getFinancialstatementZoomCompleted(object sender, getFinancialstatementZoomCompletedEventArgs e)
        {
            // Reset before the result is read, so a failed read leaves the mail check to see
            // whatever DeCompressor.Execute assigned.
            FinancialOverAll = new List<modFinancialstatementzoom>();
            ShowTimer = false;
            string strDrSum = string.Empty;
            string strCrSum = string.Empty;
            string strNetSum = string.Empty;
            string strDRCRSum = string.Empty;

            ShowTimer = false;
            // The last argument of Execute differs from the call in the mail path.
            if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.Execute<List<modFinancialstatementzoom>>(e.Result, out FinancialOverAll,true))
            {
                if (FinancialOverAll != null)
                {
                    // Compared against the user state passed by FillGridDetails; any other state
                    // leaves the grid untouched.
                    if (e.UserState.Equals("FillGrid"))
                    {
                        // Amount and profit-and-loss columns get display templates from the
                        // control's resources, matched by field name.
                        for (global::System.Int32 _loop = 0; _loop < grFinancialZoom.Columns.Count-1; _loop++)
                        {
                            if (grFinancialZoom.Columns[_loop].FieldName == "NDAMOUNT")
                            {
                                grFinancialZoom.Columns[_loop].DisplayTemplate = (ControlTemplate)this.Resources["FormatFinancialZoomData"];
                            }
                            if (grFinancialZoom.Columns[_loop].FieldName == "NCAMOUNT")
                            {
                                grFinancialZoom.Columns[_loop].DisplayTemplate = (ControlTemplate)this.Resources["titleFinancialZoomData"];
                            }
                            if (grFinancialZoom.Columns[_loop].FieldName == "NNETAMOUNT")
                            {
                                grFinancialZoom.Columns[_loop].DisplayTemplate = (ControlTemplate)this.Resources["titleFinancialZoomGridData"];
                            }
                            if (grFinancialZoom.Columns[_loop].FieldName == "NCPNLFUTURES")
                            {
                                grFinancialZoom.Columns[_loop].DisplayTemplate = (ControlTemplate)this.Resources["titleFinancialZoomsummaryvalue"];
                            }
                            if (grFinancialZoom.Columns[_loop].FieldName == "NCPNLOPTIONS")
                            {
                                grFinancialZoom.Columns[_loop].DisplayTemplate = (ControlTemplate)this.Resources["titleFinancialZoomsummaryvalue"];
                            }
                        }

                        // The date column shows dd/MM/yyyy, and DateTime.MinValue is treated as
                        // null so it appears blank.
                        colDate.EditSettings = new DevExpress.Xpf.Editors.Settings.TextEditSettings();
                        colDate.EditSettings.DisplayFormat = "dd/MM/yyyy";
                        ((DevExpress.Xpf.Editors.Settings.TextEditSettings)colDate.EditSettings).MaskUseAsDisplayFormat = true;
                        ((DevExpress.Xpf.Editors.Settings.BaseEditSettings)(DevExpress.Xpf.Editors.Settings.TextEditSettings)colDate.EditSettings).NullValue = DateTime.MinValue;
                        colDate.EditSettings.NullText = string.Empty;

                        // Setting ItemsSource is also what lets the Excel export run, since the
                        // export checks it for null.
                        grFinancialZoom.ItemsSource = FinancialOverAll;
                        global::System.Boolean _importfocus = grFinancialZoom.Focus();
                        grFinancialZoom.View.ShowTotalSummary = true;

                        // Sum over nullable doubles skips null amounts and returns 0 for an empty
                        // list, so an empty result shows "0.00".
                        double? TotalAmount1 = FinancialOverAll.Sum(x => x.NDAMOUNT);

                        double? TotalAmount2 = FinancialOverAll.Sum(x => x.NCAMOUNT);

                        double? TotalAmount3 = FinancialOverAll.Sum(x => x.NDAMOUNT);

                        double? TotalAmount4 = FinancialOverAll.Sum(x => x.NCAMOUNT);

                        // Net is debits minus credits; for example 1,500 debit and 2,000 credit
                        // give -500, shown below as "500.00" with "Cr".
                        double? NetAmount = (TotalAmount3 - TotalAmount4);

                        strDrSum = String.Format("{0:n2}", TotalAmount1);

                        strCrSum = String.Format("{0:n2}", TotalAmount2);
                        // A positive net is marked "Dr", a negative one is made positive and
                        // marked "Cr", and zero is left unmarked.
                        if (NetAmount > 0)
                        {
                            strNetSum = String.Format("{0:n2}", NetAmount);
                            strDRCRSum = "Dr";
                        }
                        else if (NetAmount < 0)
                        {
                            // The sign is dropped so the total is shown as a magnitude, with the
                            // side carried by DRCR.
                            NetAmount = NetAmount * -1;
                            strNetSum = String.Format("{0:n2}", NetAmount);
                            strDRCRSum = "Cr";
                        }
                        else
                        {
                            strNetSum = String.Format("{0:n2}", NetAmount);
                            strDRCRSum = "";
                        }
                        // These values reach the screen through the DataContext bindings.
                        FinZoomDisplayParameters.DebitTotal = strDrSum;
                        FinZoomDisplayParameters.CreditTotal = strCrSum;
                        FinZoomDisplayParameters.NetTotal = strNetSum;
                        FinZoomDisplayParameters.DRCR = strDRCRSum;
                    }

                }
                else
                {
                    // Shown when the read gave a null list, which is different from an empty one.
                    MyMessageBox msgboxFalse = MyMessageHelper.ShowMessage("No record to print");
                }
            }
        }
        #endregion

        #region Bill Zoom
        private void grFinancialZoomView_RowDoubleClick(object sender, DevExpress.Xpf.Grid.RowDoubleClickEventArgs e)
        {
            DoubleClickFM();
        }

        #region Double Click Function
        private void DoubleClickFM()
        {
            // Both a selected item and a focused row are required, so the grid's group rows and
            // empty space do nothing.
            if (grFinancialZoom.SelectedItem == null)
                return;
            if (grFinancialZoom.GetFocusedRow() == null)
                return;
            modFinancialstatementzoom modFinancialstatementzoom = (modFinancialstatementzoom)grFinancialZoom.SelectedItem;

            // The voucher number needs at least three characters, or the Substring calls throw.
            string cVoucher = modFinancialstatementzoom.CVOUCHER;
            // The two-character prefix selects the voucher kind, and the three-character prefix is
            // checked against "YTB".
            string strCVCode = cVoucher.Substring(0, 2);
            string strCVCode1 = cVoucher.Substring(0, 3);
            string strExchange = modFinancialstatementzoom.CEXCHANGE;
            string strSegment = modFinancialstatementzoom.CBOOKTYPE;
            double dblSettlment = modFinancialstatementzoom.NVALLAN;
            DateTime dtDate = modFinancialstatementzoom.DDTOFTRAN;
            string strClientCode = modFinancialstatementzoom.CCLIENTCODE;
            string cSpecial = modFinancialstatementzoom.CSPECIAL;
            // The group name parsed from the parameter string is passed on as the client name.
            string strClientName = _GroupName;

            // Rows whose client code is in this fixed list, whose voucher starts with "YTB", or
            // whose special flag is not "NSPL" open nothing.
            if ((strClientCode != "BSELCH" && strClientCode != "UNMATT" && strClientCode != "INE230062419"
                && strClientCode != "NSLAMBT" && strClientCode != "NSUPICA" && strClientCode != "NSEORDE"
                && strClientCode != "demouser" && strClientCode != "MGDSETT " && strClientCode != "MGDLNCS")
                && strCVCode1 != "YTB" && cSpecial == "NSPL")
            {
                // The enum value names are compared as text, so the prefix must equal the Receipt
                // or Payment name exactly.
                if ((strCVCode == ((object)AccountsVoucher.Receipt).ToString()) || (strCVCode == ((object)AccountsVoucher.Payment).ToString()))
                {
                    CashBankRecPayView reciptFttict = new CashBankRecPayView();
                    string voucher = string.Empty;
                    if (strCVCode == ((object)AccountsVoucher.Receipt).ToString())
                    {
                        voucher = "Receipt";
                    }
                    else if (strCVCode == ((object)AccountsVoucher.Payment).ToString())
                    {
                        voucher = "Payment";
                    }
                    // The voucher view is loaded by voucher number before its tab is added.
                    modCashBankRecDispParam cashBankRecDispParam = new modCashBankRecDispParam { VoucherNo = cVoucher, OptionName="Financial Zoom" };

                    reciptFttict.CashBankRecDispParam = cashBankRecDispParam;
                    reciptFttict.Refresh_Click();
                    AddTabItem(reciptFttict, voucher);
                }
                else
                {
                    // Any other voucher opens a bill zoom whose date range is the single
                    // transaction date of the row.
                    ClientBillZoom clientBillZoom = new ClientBillZoom(null);

                    modClientBillZoomDisplayParam clientBillZoomDisplayParam = new modClientBillZoomDisplayParam()
                    {
                        ClientCode= strClientCode,
                        ClientName=strClientName, 
                        StartDate= dtDate, 
                        EndDate=dtDate,
                         Exchange= strExchange,
                         BookType= strSegment,
                         Settlement=dblSettlment.ToString(),
                         BillNumber=cVoucher                        
                    };
                    // Cash segments use the "NBCODE" column layout with voucher type 1; "OT" or
                    // "F&O" switch to the "NBDERV" layout with type 7.
                    int nVoucherType = 1;
                    string strOptionName = "Bill";
                    if (strSegment == "OT" || strSegment == "F&O")
                    {
                        strOptionName = "NBDERV";
                        nVoucherType = 7;
                    }
                    else
                    {
                        strOptionName = "NBCODE";
                    }
                    clientBillZoom.ClientBillZoomDisplayParam = clientBillZoomDisplayParam;
                    // The pipe-separated order here is exchange, segment, settlement, date,
                    // client, name, voucher, voucher type, segment name; the bill zoom reads the
                    // fields by position, so the order must not change.
                    clientBillZoom.cClientBillZoom = strExchange +"|"+ strSegment+"|" + dblSettlment +"|"+ dtDate +"|"+ strClientCode+"|"+ strClientName+"|"+ cVoucher+ "|"+ nVoucherType +"|"+ _SegmentName;
                    // The columns are generated after the parameters are set, since the layout
                    // name is chosen above.
                    clientBillZoom.GridColumnGenerator(strOptionName);

                    DevExpress.Xpf.Core.DXTabItem BillTab = AddTabItem(clientBillZoom,"Bill Zoom");
                }

            }
        }
        #endregion

        /// <summary>
        /// F9 on the grid opens the same detail as a double-click.
        /// </summary>
        private void grFinancialZoom_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.F9)
                DoubleClickFM();
        }

        /// <summary>
        /// Only records that Ctrl was pressed; the flag is used by the KeyUp handler.
        /// </summary>
        private void grFinancialZoomView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.LeftCtrl || e.Key == Key.RightCtrl)
            {
                _isGridCtrl = true;
            }
        }

        private void grFinancialZoomView_KeyUp(object sender, KeyEventArgs e)
        {
            // Ctrl followed by Enter opens the row and then resets the flag, so a later plain
            // Enter does nothing.
            if (e.Key == Key.Enter & _isGridCtrl)
            {
                DoubleClickFM();
                _isGridCtrl = false;
            }
        }
        #endregion

        #region IBaseControl
        /// <summary>
        /// The fixed title used by the host for this control's tab.
        /// </summary>
        public string GetTitle()
        {
            return "Financial Zoom";
        }

        public Control DefaultFocusableControl
        {
            get
            {
                return null;
            }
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

        /// <summary>
        /// Removes the grid view handlers, drops the filters and aborts any service client so late
        /// replies are not handled.
        /// </summary>
        public void Dispose()
        {
            grFinancialZoomView.RowDoubleClick -= new DevExpress.Xpf.Grid.RowDoubleClickEventHandler(grFinancialZoomView_RowDoubleClick);
            grFinancialZoomView.KeyDown -= new KeyEventHandler(grFinancialZoomView_KeyDown);
            grFinancialZoomView.KeyUp -= new KeyEventHandler(grFinancialZoomView_KeyUp);
            // Going through the property clears the DataContext, which detaches the bindings.
            FinZoomDisplayParameters = null;
            financialGridFilter = null;
            financeFilterCriteria = null;
            // Abort ends the channel at once without waiting for a reply that is still pending.
            if (mainReportServiceClient != null)
            {
                mainReportServiceClient.Abort();
            }
            if (reportDataServiceClient != null)
            {
                reportDataServiceClient.Abort();
            }
        }
        #endregion

    }
}
