/*
 * Shows the voucher-level rows behind one account figure of a financial statement, and lets the
 * user open a row's source voucher or export, print or mail the rows. FillGridDetails splits the
 * pipe-separated _TrailBalValue, keeps the filter values in fields and asks the main report
 * service for the rows. The completed handler fills the grid and writes Dr/Cr totals into
 * FinZoomDisplayParameters. ZoomOptions opens a cash/bank or client bill tab for the selected row
 * and is reached by double click, F9 or Ctrl+Return. The mail path chains a report export call and
 * a client list call before it shows the send form; _TrailBalValue and FinZoomDisplayParameters
 * must both be set before FillGridDetails runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AppControls;
using DevExpress.Xpf.Grid;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Native;
using Model;
using FenraTo.Helper;
using FenraTo.MainReportProxy;
using FenraTo.ReportDataProxy;
using FenraTo.Common;
using FenraTo.Setup;
using Model.Common;
using System.Security.Cryptography;
using DevExpress.Xpf.Utils;

namespace FenraTo.MainReports
{
    public partial class FinancialZoom : BaseControl, IBaseControl
    {
        #region Constructor

        /// <summary>
        /// Pipe-separated parameter string read by FillGridDetails. It must hold at least 21 fields
        /// (indexes 0 to 20), or the indexing there throws.
        /// </summary>
        public string _TrailBalValue;

        public FinancialZoom()
        {
            InitializeComponent();
            // The navigation bar becomes the current action control before ButtonNavigation
            // attaches its print, mail, Excel and info callbacks to it.
            _CurrActionControl = navCrud;
            ShortCutBind();
            // A fresh parameter object is put in DataContext, so the date, client and total values
            // have a target before FillGridDetails or the completed handler use it.
            FinZoomDisplayParameters = new modFinZoomDisplayParameters();
            ButtonNavigation();
        }

        /// <summary>
        /// The parameters live in DataContext rather than in a field, so XAML bindings and code
        /// read the same object. The getter returns null when DataContext holds any other type.
        /// </summary>
        public modFinZoomDisplayParameters FinZoomDisplayParameters
        {
            get { return DataContext as modFinZoomDisplayParameters; }
            // Clearing DataContext first makes WPF refresh the bindings even when the same
            // instance is assigned again, since setting an unchanged value raises no change.
            set { DataContext = null; DataContext = value; }
        }

        #endregion

        #region Declarations

        private MainReportServiceClient _MainReportProxy = null;
        private ReportDataServiceClient _ReportDataProxy = null;

        /// <summary>
        /// Rows last returned by the zoom service. EmailClick does nothing while this is null and
        /// reports no data while it is empty.
        /// </summary>
        private List<modFinancialstatementzoom> lo1 = null;

        FinancialGridFilter objFinancialGridFilter = null;
        FinanceFilterCriteria objFinFilterCriteria = null;
        /// <summary>
        /// Reset from the current modifier state on every key press in Form_Keydown. The shortcuts
        /// there run only while Ctrl is not held.
        /// </summary>
        bool Control = false;

        string tcExchangecode = string.Empty;
        string tcDbfalias = string.Empty;
        string tcMainstring = string.Empty;
        string tcSubstring = string.Empty;
        string tcBranchcode = string.Empty;
        string AccountCode = string.Empty;
        string AccountName = string.Empty;
        string ProductValue = string.Empty;
        string lcReportNo = string.Empty;
        string vZipFileName = string.Empty;
        string FirmValue = string.Empty;

        /// <summary>
        /// The tn and tc fields here are filled from _TrailBalValue by FillGridDetails and reused
        /// by PrintClickMethod, so the print filters carry the same exchange, branch and alias
        /// values as the screen query.
        /// </summary>
        int tnAngleselection = 0;
        Int32 tnIgnorefirmnumber = 0;
        Int32 tnParticularexchange = 0;
        Int32 tnDatasessionid = 0;
        Int32 tnIgnorestartdate = 0;
        Int32 tnIgnoreExchange = 0;
        Int32 tnParticularbranch = 0;
        Double netCreditTotal = 0;

        /// <summary>
        /// Set when Ctrl goes down inside the grid. It stays set until a Return key-up consumes it
        /// to open the zoom.
        /// </summary>
        private bool _CtrlPressed = false;

        /// <summary>
        /// Holds the print options window while it is open. dxBillPrint_Closed resets it to null.
        /// </summary>
        MyDxWindow dxWindow = null;
        private PrintOptionsSC _PrintOptionsSC = new PrintOptionsSC();

        /// <summary>
        /// Client records fetched while mailing. They supply the mail addresses and are reset to
        /// null once the send form has closed.
        /// </summary>
        private List<ClientEntity> _listAccounts = null;

        /// <summary>
        /// Rows shown in the shortcut help grid. ShortCutBind fills them once from the constructor.
        /// </summary>
        List<tbllds> lstShortcutInfo = new List<tbllds>();

        #endregion

        #region FormEvents

        private void Form_Keydown(object sender, KeyEventArgs e)
        {
            try
            {
                // The flag is recomputed on each key, so a K pressed together with Ctrl is ignored
                // here.
                if ((Keyboard.Modifiers & ModifierKeys.Control) != 0) Control = true; else Control = false;

                if (!Control)
                {
                    // A plain K hides both the shortcut key info panel and the shortcut list.
                    // InfoClick is the path that shows the panel again.
                    switch (e.Key)
                    {
                        case System.Windows.Input.Key.K:
                            {
                                ShowShortcutKeyInfo = false;
                                ShowShortCuts = false;
                                break;
                            }
                    }
                }
            }
            catch (Exception ex) { LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name); }
        }

        #endregion

        #region FormOperations

        private void InfoClick()
        {
            {
                ShowShortcutKeyInfo = true;
            }
        }

        private void ExcelFunction()
        {
            Cursor = Cursors.Wait;
            var Grid = grFinancialZoom;
            // Pipe-separated header block for the sheet. It holds the company's financial year,
            // the on-screen date range, the account name and the account code.
            string Values = "Financial Statement Details for the Financial Year: "
                            + CurrentCompany.FinancialYear + "|Dates :" + FinZoomDisplayParameters.StartDate + "  To :" + FinZoomDisplayParameters.EndDate
                             + "|Account Name :" + FinZoomDisplayParameters.ClientName + "|Account Code :" + FinZoomDisplayParameters.ClientCode + "|";
            // Two parallel pipe-separated lists passed to the export: the voucher and description
            // column names and, in the same order, the colour names.
            string Error = "CVOUCHER|CDESCRIPT";
            string ErrorColor = "Yellow|Cyan";
            ShowTimer = true;
            // The grid has no ItemsSource until FillGridDetails has completed, so the user is told
            // there is nothing to export.
            if (Grid.ItemsSource != null)
            {
                string Result = ExportToExcel.ExportDataGrid(Grid, "FinancialStatement.xml", "Financial Statement", Values, CurrentCompany.Companyname, Error, ErrorColor, AppResources.XLVersion, 0, null);
                Cursor = Cursors.Arrow;
                ShowTimer = false;
            }
            else
            {
                MyMessageBox msgbox = MyMessageHelper.ShowMessage("No records found for Export to Excel", null);
                ShowTimer = false;
            }
        }

        private void PrintClick()
        {
            // Nothing happens when AppResources.BriroRex is true. Otherwise a modal print options
            // dialog is built and shown.
            if (AppResources.BriroRex == false)
            {
                BillPrintOption usrBillPrintOption = new BillPrintOption();

                // Once the dialog has loaded, its output combo is refilled from the ComboFill
                // resource with the PDF export entry left out.
                usrBillPrintOption.Loaded += new RoutedEventHandler(
                    (Src, e) =>
                    {
                        usrBillPrintOption.ccboOutput.ItemsSource =
                             (from Y in (usrBillPrintOption.Resources["ComboFill"] as PrintComboSC).PrintOutputSC
                              where Y.CValueMember != PrintOutputSC.ExportToPDF.ToString()
                              select Y).ToList();
                    });

                usrBillPrintOption.ctxtFilename.Text = "BILLSUM";
                // Index 2 is preselected and the combo is made read-only.
                // usrBillPrintOption_OkClickEvent maps OutputIndex 2 to Window Preview, the one
                // output it acts on.
                usrBillPrintOption.ccboOutput.SelectedIndex = 2;
                usrBillPrintOption.ccboOutput.IsReadOnly = true;

                usrBillPrintOption.lytGrpCompany.Visibility = Visibility.Collapsed;
                usrBillPrintOption.lytGrpClient.Visibility = Visibility.Collapsed;
                usrBillPrintOption.lytGrpReportOutput.Visibility = Visibility.Collapsed;

                usrBillPrintOption.OkClickEvent += new EventHandler(usrBillPrintOption_OkClickEvent);
                dxWindow = new MyDxWindow
                {
                    Top = 0,
                    Left = 0,
                    Title = "Bill Summary Printing",
                    Content = usrBillPrintOption
                };
                dxWindow._CurrActionControl = usrBillPrintOption.navPrintOk;
                // Focus is queued through the dispatcher because ShowDialog below blocks. The
                // queued call runs once the dialog's own message loop is pumping.
                Dispatcher.BeginInvoke(new Action(() => { usrBillPrintOption.ccboOutput.Focus(); }));
                dxWindow.Closed += new System.EventHandler(dxBillPrint_Closed);
                dxWindow.ShowDialog();
            }
        }

        private void grFinancialZoomView_RowDoubleClick(object sender, RowDoubleClickEventArgs e)
        {
            ZoomOptions();
        }

        private void grFinancialZoomView_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.LeftCtrl || e.Key == System.Windows.Input.Key.RightCtrl)
            {
                _CtrlPressed = true;
            }
        }

        private void grFinancialZoomView_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // The single & evaluates both operands. The zoom opens only when Return is released
            // after a Ctrl key-down was recorded in the grid.
            if (e.Key == System.Windows.Input.Key.Return & _CtrlPressed)
            {
                ZoomOptions();
                _CtrlPressed = false;
            }
        }

        private void usrBillPrintOption_OkClickEvent(object sender, EventArgs e)
        {
            // The dialog passes its PrintOptionsSC as sender. The window is emptied and closed
            // before any output starts, and dxBillPrint_Closed then clears dxWindow.
            _PrintOptionsSC = (PrintOptionsSC)sender;
            dxWindow.Content = null;
            dxWindow.Close();

            ShowTimer = true;

            // Maps OutputIndex 0 to 4 to output names, and any other index to an empty name. For
            // example, 2 becomes Window Preview and runs PrintClickMethod, while 1 (File) only
            // shows the not-enabled message.
            _PrintOptionsSC.PrintOption = _PrintOptionsSC.OutputIndex == 0 ? "Printer" : _PrintOptionsSC.OutputIndex == 1 ? "File" : _PrintOptionsSC.OutputIndex == 2 ? "Window Preview" : _PrintOptionsSC.OutputIndex == 3 ? "Dos Preview" : _PrintOptionsSC.OutputIndex == 4 ? "Export To PDF" : "";

            if (_PrintOptionsSC.PrintOption == "Window Preview")
                PrintClickMethod();
            else
                MyMessageHelper.ShowMessage("Output Type not Enabled", null);
        }

        private void dxBillPrint_Closed(object sender, EventArgs e)
        {
            dxWindow = null;
        }
        #endregion

        #region Methods

        private void ShortCutBind()
        {
            // Each row holds the description, the key and the action text for the help grid.
            lstShortcutInfo.Add(new tbllds { STr1 = "Dbl click + Zooming Opt", STr2 = "F9", STr3 = "Client Bill Zoom" });
            lstShortcutInfo.Add(new tbllds { STr1 = "Excel", STr2 = "Ctrl + X", STr3 = "Export to Excel" });
            lstShortcutInfo.Add(new tbllds { STr1 = "Print File", STr2 = "Ctrl + P", STr3 = "Print Data" });
            lstShortcutInfo.Add(new tbllds { STr1 = "Send Email", STr2 = "Ctrl + A", STr3 = "Send Email" });
            ShortcutKeyInfo.FillGrid(lstShortcutInfo, true);
        }

        private void EmailClick()
        {
            // With no rows loaded nothing happens. With an empty list the user is told no data was
            // found.
            if (lo1 != null)
            {
                if (lo1.Count > 0)
                {
                    ShowTimer = true;

                    // Grid filter for the export. Its dates span the whole company financial year
                    // rather than the zoom dates, and strSub limits it to the client code with
                    // single quotes doubled. DateTime.Parse uses the current culture and throws if
                    // the company dates cannot be parsed.
                    objFinancialGridFilter = new FinancialGridFilter
                    {
                        AngleSelection = 3,
                        DataSessionID = 0,
                        ExchangeName = string.Empty,
                        FIBSACCT = txtClientName.Text,
                        FirmCodes = string.Empty,
                        IgnoreExchange = 1,
                        IgnoreFirmNumber = 0,
                        IgnoreStartDate = 0,
                        OnlyClient = 0,
                        OOWNCODE = txtClCode.Text,
                        PerticularBranch = 0,
                        PerticularExchange = 0,
                        SortingBy = "FIBSACCT",
                        strBackEnd = "Oracle",
                        strDbFalias = string.Empty,
                        strSub = string.Format(" and Ldfibs.Oowncode = '{0}' ", (txtClCode.Text ?? string.Empty).Replace("'", "''")),
                        StartDate = DateTime.Parse(CurrentCompany.FinStartdate),
                        EndDate = DateTime.Parse(CurrentCompany.FinEnddate)
                    };

                    // Criteria sent with the grid filter. The export's Completed event returns the
                    // result that becomes the mail attachment path.
                    objFinFilterCriteria = new FinanceFilterCriteria
                    {
                        BranchCode = tcBranchcode,
                        EntireAccounts = 0,
                        EntireAlphabeticalSelect = 0,
                        EntireBranch = 1,
                        EntireExchange = 1,
                        EntireOperation = 0,
                        EntireRange = 0,
                        EntireSegment = 0,
                        ExchangeName = tcExchangecode,
                        ExcludeEConfirmation = 0,
                        FamilySelection = 0,
                        FinConfirmation = 0,
                        GroupName = "Accounts Payable",
                        GroupSelection = 0,
                        IgnoreFirmNumber = 0,
                        IncludeMargin = 0,
                        OnlyClient = 0,
                        OperationName = string.Empty,
                        OrderBy = 0,
                        PrintWithoutTxn = 0,
                        ProductCode = 0,
                        ProductSelection = 0,
                        QueryFilterCriteria = 1,
                        SegmentName = "All Segment",
                        SingleLineNarr = 0,
                        Criteria = string.Empty,
                        StartCode = string.Empty,
                        EndCode = string.Empty,
                        StartDate = DateTime.Parse(CurrentCompany.FinStartdate),
                        EndDate = DateTime.Parse(CurrentCompany.FinEnddate)
                    };
                    _ReportDataProxy = ServiceFactory.CreateReportDataClient();
                    _ReportDataProxy.ExportFinancialReportAsync(objFinFilterCriteria, objFinancialGridFilter);
                    // _ReportDataProxy_ExportFinancialReportCompleted detaches this handler when
                    // it runs, and a new client is created for each mail request.
                    _ReportDataProxy.ExportFinancialReportCompleted += new EventHandler<ExportFinancialReportCompletedEventArgs>(_ReportDataProxy_ExportFinancialReportCompleted);
                }
                else
                {
                    MyMessageBox msg = MyMessageHelper.ShowMessage("No Data Found.", "No Data", null);

                }
            }

        }

        void objSendMailForm_ClickedOK()
        {
            MyMessageBox msg = MyMessageHelper.ShowMessage("E-Mail Sent Successfully.", "E-Mail Sent", null);
        }


        public void FillGridDetails()
        {
            // A new main report client is created on each call and kept in _MainReportProxy, so
            // Dispose can abort it.
            _MainReportProxy = ServiceFactory.CreateMainReportClient();
            ShowTimer = true;
            // Splitting with StringSplitOptions.None keeps empty fields, so positions stay fixed.
            // Indexes 0, 1 and 8 are not read here, and Convert.ToInt16 throws on blank or
            // non-numeric text in the numeric positions.
            string[] words = _TrailBalValue.Split(new string[] { "|" }, StringSplitOptions.None);
            DateTime pdStDt = FinZoomDisplayParameters.StartDate;
            DateTime pdEndt = FinZoomDisplayParameters.EndDate;

            tnIgnorefirmnumber = Convert.ToInt16(words[2]);
            tnAngleselection = Convert.ToInt16(words[3]);
            tnDatasessionid = Convert.ToInt16(words[4]);
            tcDbfalias = words[5];
            tcMainstring = words[6];
            tcSubstring = words[7];
            tnIgnorestartdate = Convert.ToInt16(words[9]);
            tnParticularexchange = Convert.ToInt16(words[11]);
            tcExchangecode = words[12];
            tnParticularbranch = Convert.ToInt16(words[13]);
            tcBranchcode = words[14];
            netCreditTotal = Convert.ToDouble(words[15]);
            netCreditTotal = Convert.ToDouble(words[16]);
            AccountCode = words[17];
            // The two listed account codes force the exchange-ignore flag to 0, and any other code
            // takes it from field 10. For example, field 17 = SYS14 with field 10 = 1 still sends
            // 0.
            if (AccountCode == "SYS14" | AccountCode == "SYS18")
            {
                tnIgnoreExchange = 0;
            }
            else
            {
                tnIgnoreExchange = Convert.ToInt16(words[10]);
            }
            AccountName = words[18];
            ProductValue = words[19];
            FirmValue = words[20];
            ShowTimer = true;

            // The dates come from FinZoomDisplayParameters, not from the string. The trailing
            // "Screen" comes back as the user state, which the completed handler checks before it
            // fills the grid.
            _MainReportProxy.getFinancialstatementZoomAsync(pdStDt, pdEndt, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, CurrentCompany.BackEnd, tcDbfalias, tcMainstring, tcSubstring, tnIgnorestartdate, tnIgnoreExchange, tnParticularexchange, tcExchangecode, tnParticularbranch, tcBranchcode, netCreditTotal, netCreditTotal, AccountCode, AccountName, ProductValue, FirmValue, 0, 1, "Screen");
            // The handler is attached to the client just created, so repeated calls do not stack
            // handlers on one client.
            _MainReportProxy.getFinancialstatementZoomCompleted += new EventHandler<FenraTo.MainReportProxy.getFinancialstatementZoomCompletedEventArgs>(_MainReportProxy_getFinancialstatementZoomCompleted);
        }

        private void PrintClickMethod()
        {
            ShowTimer = true;
            DateTime startDate = FinZoomDisplayParameters.StartDate;
            DateTime endDate = FinZoomDisplayParameters.EndDate;


            // Rebuilds both filter objects from the values FillGridDetails stored and the
            // on-screen date range. The client restriction goes into strMain, with single quotes
            // in the client code doubled.
            objFinancialGridFilter = new FinancialGridFilter();
            objFinancialGridFilter.StartDate = startDate;
            objFinancialGridFilter.EndDate = endDate;
            objFinancialGridFilter.IgnoreExchange = 0;
            objFinancialGridFilter.PerticularExchange = tnParticularexchange;
            objFinancialGridFilter.ExchangeName = tcExchangecode;
            objFinancialGridFilter.BranchCode = tcBranchcode;
            objFinancialGridFilter.PerticularBranch = tnParticularbranch;
            objFinancialGridFilter.IgnoreFirmNumber = tnIgnorefirmnumber;
            objFinancialGridFilter.strBackEnd = "Oracle";
            objFinancialGridFilter.strSub = tcSubstring;
            objFinancialGridFilter.strDbFalias = tcDbfalias;
            objFinancialGridFilter.AngleSelection = tnAngleselection;
            objFinancialGridFilter.FirmCodes = CurrentCompany.Firmnumber;

            objFinancialGridFilter.strMain = string.Format(" and Ledger.Oowncode= '{0}' ", (FinZoomDisplayParameters.ClientCode ?? string.Empty).Replace("'", "''"));
            // Every selection flag is zeroed except OnlyClient, which is set to 1. The exchange
            // name is the one parsed from _TrailBalValue.
            objFinFilterCriteria = new FinanceFilterCriteria();
            objFinFilterCriteria.QueryFilterCriteria = 0;
            objFinFilterCriteria.EntireBranch = 0;
            objFinFilterCriteria.BranchCode = string.Empty;
            objFinFilterCriteria.EntireExchange = 0;
            objFinFilterCriteria.ExchangeName = tcExchangecode;
            objFinFilterCriteria.EntireOperation = 0;
            objFinFilterCriteria.OperationName = string.Empty;
            objFinFilterCriteria.GroupSelection = 0;
            objFinFilterCriteria.GroupName = string.Empty;
            objFinFilterCriteria.ProductSelection = 0;
            objFinFilterCriteria.ProductName = string.Empty;
            objFinFilterCriteria.ProductCode = 0;
            objFinFilterCriteria.FamilySelection = 0;
            objFinFilterCriteria.EntireAccounts = 0;
            objFinFilterCriteria.EntireAlphabeticalSelect = 0;
            objFinFilterCriteria.EntireRange = 0;
            objFinFilterCriteria.StartCode = string.Empty;
            objFinFilterCriteria.EndCode = string.Empty;
            objFinFilterCriteria.EntireSegment = 0;
            objFinFilterCriteria.SegmentName = string.Empty;
            objFinFilterCriteria.IncludeMargin = 0;
            objFinFilterCriteria.IgnoreFirmNumber = 0;
            objFinFilterCriteria.SingleLineNarr = 0;
            objFinFilterCriteria.FinConfirmation = 0;
            objFinFilterCriteria.PrintWithoutTxn = 0;
            objFinFilterCriteria.ExcludeEConfirmation = 0;
            objFinFilterCriteria.SortingBy = string.Empty;
            objFinFilterCriteria.SplMsg = string.Empty;
            objFinFilterCriteria.OrderBy = 0;
            objFinFilterCriteria.SebiNumber = string.Empty;
            objFinFilterCriteria.FirmCodes = string.Empty;
            objFinFilterCriteria.StartDate = startDate;
            objFinFilterCriteria.EndDate =endDate;

            objFinFilterCriteria.OnlyClient = 1;
            ShowTimer = true;
        }

        #endregion

        #region EventDefination

        private void ZoomOptions()
        {
            // Nothing happens without a selected row. The selected item, not the focused row,
            // supplies the data.
            if (grFinancialZoom.SelectedItem == null) return;
            if (grFinancialZoom.GetFocusedRow() != null)
            {
                modFinancialstatementzoom modres = (modFinancialstatementzoom)grFinancialZoom.SelectedItem;
                string V1 = modres.CVOUCHER;
                // The first two characters choose the target view, and the first three detect
                // opening rows. For example, RE00045 gives RE and RE0; a voucher shorter than
                // three characters makes Substring throw.
                string CShortvoucher = V1.Substring(0, 2);
                string CVouchercode = V1.Substring(0, 3);
                string CExchange = modres.CEXCHANGE;
                string Cbooktype = modres.CBOOKTYPE;
                double Settlementno = modres.NVALLAN;
                DateTime EntryDate = modres.DDTOFTRAN;
                string Clientcode = modres.CCLIENTCODE;
                string Special = modres.CSPECIAL;
                // The name is the account name parsed in FillGridDetails, not a field of the row.
                string ClientName = AccountName;
                int Addition = 1;
                string Remarks = string.Empty;



                // Rows for the listed system codes, opening rows (voucher prefix OPN) and rows
                // whose CSPECIAL is not N open nothing.
                if ((Clientcode != "SYS4" & Clientcode != "SYS46" & 
                    Clientcode != "SYS47" & Clientcode != "SYS12" & 
                    Clientcode != "SYS26" & Clientcode != "SYS24" & 
                    Clientcode != "SYS25" & Clientcode != "SYS1" & 
                    Clientcode != "SYS3") & CVouchercode != "OPN" & Special == "N")
                {
                    // RE and PY open a cash/bank receipt or payment view with its own tab title.
                    // JV opens nothing, and every other prefix opens the client bill view.
                    switch (CShortvoucher)
                    {
                        case "RE":
                        case "PY":
                            {
                                CashBankRecPayView CashBankRecPayView = new CashBankRecPayView();
                                string CashTabName = string.Empty;
                                if (CShortvoucher == "RE")
                                {
                                    CashTabName = "Cash/Bank Recipt Details";
                                }
                                else if (CShortvoucher == "PY")
                                {
                                    CashTabName = "Cash/Bank Payment Details";
                                }
                                modCashBankRecDispParam CashBankRDisPParameter = new modCashBankRecDispParam
                                {
                                    VoucherNo = V1,
                                    OptionName = "loCashFinZoom"
                                };
                                CashBankRecPayView.CashBankRecDispParam = CashBankRDisPParameter;
                                // The view loads the voucher before its tab is added.
                                CashBankRecPayView.Refresh_Click();
                                AddTabItem(CashBankRecPayView, CashTabName);
                                break;
                            }
                        case "JV":
                            {
                                break;
                            }
                        default:
                            {
                                ClientBillZoom ClientBillZoom = new ClientBillZoom(null);
                                modClientBillZoomDisplayParam ClientBillParameter = new modClientBillZoomDisplayParam
                                {
                                    ClientCode = Clientcode,
                                    ClientName = ClientName,
                                    StartDate = EntryDate,
                                    EndDate = EntryDate,
                                    Exchange = CExchange,
                                    BookType = Cbooktype,
                                    Settlement = Settlementno.ToString(),
                                    BillNumber = V1
                                };
                                // Book types FU and OP send Addition 7 with the remark Derivate to
                                // the bill view. All other types keep Addition 1 with Cash.
                                if (Cbooktype == "FU" || Cbooktype == "OP")
                                {
                                    Remarks = "Derivate";
                                    Addition = 7;
                                }
                                else
                                {
                                    Remarks = "Cash";
                                }
                                ClientBillZoom.ClientBillZoomDisplayParam = ClientBillParameter;
                                // Pipe-separated handoff in fixed order: exchange, book type,
                                // settlement, entry date, client code, client name, voucher,
                                // Addition and firm value. The date and settlement use their
                                // default string forms.
                                ClientBillZoom.cClientBillZoom = CExchange + "|" + Cbooktype + "|" + Settlementno + "|" + EntryDate + "|" + Clientcode +
                                                                 "|" + ClientName + "|" + V1 + "|" + Addition + "|" + FirmValue;
                                ClientBillZoom.GridColumnGenerator(Remarks);
                                AddTabItem(ClientBillZoom, "Client Bill Details");
                                break;
                            }
                    }
                }
            }
        }

        private void GridColumnGenerator()
        {
            SearchBox objSearchBox = new SearchBox();
            // The six lists are parallel, each with 20 entries, and the nth entry of each
            // describes the same column. To change one column, edit the same position in every
            // list.
            string strCaption =
                "Date|Voucher No.|Bank Code|Cheque|Description|Dr. Amount|Cr. Amount|Running Balance|Exch|BookType|Settlement No.|*|Bank Reco.|Client Code|Product|Description 1|Description 2|Description 3|Description 4|Description Type";

            string strWidth =
                "90|150|100|100|410|120|120|150|120|120|150|20|100|100|100|100|100|100|100|100";

            string strAlign =
                "D|C|C|C|C|N2|N2|N2|C|C|N|C|C|C|N2|C|C|C|C|N2";

            string strFieldName =
                "DDTOFTRAN|CVOUCHER|CBANKCODE|CCHEQUE|CDESCRIPT|NDAMOUNT|NCAMOUNT|NRUNNING|CEXCHANGE|CBOOKTYPE|NVALLAN|CSPECIAL|NBANKRECO|CCLIENTCODE|NPRODUCTCODE|CDESCRIPT1|CDESCRIPT2|CDESCRIPT3|CDESCRIPT4|NDESCRIPTTYPE";

            // Only the first eight columns, date through running balance, are marked visible.
            string strVisible =
                "Y|Y|Y|Y|Y|Y|Y|Y|N|N|N|N|N|N|N|N|N|N|N|N";

            // Totals are requested only for the debit and credit amount columns.
            string strTotalsum =
                "N|N|N|N|N|Y|Y|N|N|N|N|N|N|N|N|N|N|N|N|N";

            objSearchBox.Generate(strCaption, strFieldName, strVisible, strWidth, strAlign, strTotalsum, grFinancialZoom, "");
        }

        private void ButtonNavigation()
        {
            // Each callback runs its action and returns true to navCrud.
            navCrud.PrintFunc = () =>
            {
                PrintClick();
                return true;
            };

            navCrud.SendMailFunc = () =>
            {
                EmailClick();
                return true;
            };

            navCrud.ExportToExcelFunc = () =>
            {
                ExcelFunction();
                return true;
            };

            navCrud.InfoFunc = () => { InfoClick(); return true; };
        }

        private void _MainReportProxy_getFinancialstatementZoomCompleted(object sender, getFinancialstatementZoomCompletedEventArgs e)
        {
            // lo1 is replaced before the result is checked. If ErrorHandle rejects the call,
            // Execute never runs, lo1 stays an empty list and EmailClick reports no data.
            lo1 = new List<modFinancialstatementzoom>();

            ShowTimer = false;
            var lcStDebit = string.Empty;
            var lcStCredit = string.Empty;
            var lcStNetTotal = string.Empty;
            var lcDrCrStatus = string.Empty;
            ShowTimer = false;
            if (DeCompressor.ErrorHandle(this, e.Error, string.Empty) && DeCompressor.Execute(e.Result, out lo1, true))
            {
                if (lo1 != null)
                {
                    // Only a result requested with the Screen user state updates the grid and
                    // totals.
                    if (e.UserState.Equals("Screen"))
                    {
                        // Assigns display templates from this control's resources by field name
                        // for the debit, credit, description, voucher and running-balance columns.
                        // The loop bound stops one short of the last column.
                        for (int i = 0; i < grFinancialZoom.Columns.Count - 1; i++)
                        {
                            if (grFinancialZoom.Columns[i].FieldName == "NDAMOUNT")
                            {
                                grFinancialZoom.Columns[i].DisplayTemplate = (ControlTemplate)this.Resources["DrColumnTemplate"];
                            }
                            if (grFinancialZoom.Columns[i].FieldName == "NCAMOUNT")
                            {
                                grFinancialZoom.Columns[i].DisplayTemplate = (ControlTemplate)this.Resources["CrColumnTemplate"];
                            }
                            if (grFinancialZoom.Columns[i].FieldName == "CDESCRIPT")
                            {
                                grFinancialZoom.Columns[i].DisplayTemplate = (ControlTemplate)this.Resources["DebitColumnTemplate"];
                            }
                            if (grFinancialZoom.Columns[i].FieldName == "CVOUCHER")
                            {
                                grFinancialZoom.Columns[i].DisplayTemplate = (ControlTemplate)this.Resources["VoucherBgColor"];
                            }
                            if (grFinancialZoom.Columns[i].FieldName == "NRUNNING")
                            {
                                grFinancialZoom.Columns[i].DisplayTemplate = (ControlTemplate)this.Resources["RunningColumnTemplate"];
                            }
                        }

                        // The transaction date shows as dd/MM/yyyy, and DateTime.MinValue is
                        // treated as null and shown blank.
                        gcTransactionDt.EditSettings = new DevExpress.Xpf.Editors.Settings.TextEditSettings();
                        gcTransactionDt.EditSettings.DisplayFormat = "dd/MM/yyyy";
                        ((DevExpress.Xpf.Editors.Settings.TextEditSettings)gcTransactionDt.EditSettings).MaskUseAsDisplayFormat = true;
                        gcTransactionDt.EditSettings.NullValue = DateTime.MinValue;
                        gcTransactionDt.EditSettings.NullText = string.Empty;

                        grFinancialZoom.ItemsSource = lo1;
                        grFinancialZoom.Focus();

                        grFinancialZoom.View.ShowTotalSummary = true;

                        // Both totals are formatted to two decimals, and their difference decides
                        // the status. For example, debits 1500 and credits 2000 give -500, shown
                        // as 500.00 Cr; equal totals give 0.00 with a blank status.
                        lcStDebit = string.Format("{0:0.00}", lo1.Sum(item => item.NDAMOUNT));
                        lcStCredit = string.Format("{0:0.00}", lo1.Sum(item => item.NCAMOUNT));
                        var result = lo1.Sum(item => item.NDAMOUNT) - lo1.Sum(item => item.NCAMOUNT);
                        if (result > 0)
                        {
                            lcStNetTotal = string.Format("{0:0.00}", result);
                            lcDrCrStatus = "Dr";
                        }
                        else if (result < 0)
                        {
                            result = result * -1;
                            lcStNetTotal = string.Format("{0:0.00}", result);
                            lcDrCrStatus = "Cr";
                        }
                        else
                        {
                            lcStNetTotal = string.Format("{0:0.00}", result);
                            lcDrCrStatus = "";
                        }
                        // The totals are written back into the DataContext object, not set on
                        // controls directly.
                        FinZoomDisplayParameters.DebitTotal = lcStDebit;
                        FinZoomDisplayParameters.CreditTotal = lcStCredit;
                        FinZoomDisplayParameters.NetTotal = lcStNetTotal;
                        FinZoomDisplayParameters.DRCR = lcDrCrStatus;
                    }
                }
                else
                {
                    MyMessageHelper.ShowMessage("No Data Exists", null);

                }
            }
        }

        void _ReportDataProxy_ExportFinancialReportCompleted(object sender, ExportFinancialReportCompletedEventArgs e)
        {
            // Detaches itself, so later completions on this client no longer reach this handler.
            _ReportDataProxy.ExportFinancialReportCompleted -= new EventHandler<ExportFinancialReportCompletedEventArgs>(_ReportDataProxy_ExportFinancialReportCompleted);
            // strSub is cleared, but the filter object stays because its dates are read below for
            // the mail subject.
            objFinancialGridFilter.strSub = string.Empty;
            if (DeCompressor.ErrorHandle(e.Error, String.Empty))
            {
                var lcAccountcode = string.Empty;
                lcAccountcode = string.Empty;
                lcAccountcode = txtClCode.Text;

                _MainReportProxy = ServiceFactory.CreateMainReportClient();

                var lcToAddress = string.Empty;
                lcToAddress = string.Empty;

                ShowTimer = true;

                // The service filter limits the client list to the on-screen account code, with
                // single quotes doubled. The list is then filtered again below by an exact
                // OOWNCODE match against the trimmed code.
                var lcFiltrCondition = " and Ldfibs.oowncode = '" + (lcAccountcode ?? string.Empty).Replace("'", "''") + "'";

                _MainReportProxy.getClientlisttableAsync(50, 0, string.Empty, lcToAddress, lcFiltrCondition, string.Empty, "Oracle");

                _MainReportProxy.getClientlisttableCompleted += (src, e1) =>
                {
                    ShowTimer = false;
                    if (DeCompressor.ErrorHandle(e1.Error, string.Empty) && DeCompressor.Execute(e1.Result, out _listAccounts, false))
                    {
                        _listAccounts = _listAccounts.Where(p => p.OOWNCODE.Equals(lcAccountcode.Trim())).ToList();

                        EmailParameter objMailParameter = new EmailParameter();

                        // Without a matching client the addresses stay unset, and the form opens
                        // with only the attachment and the subject.
                        if (_listAccounts.Count > 0)
                        {
                            objMailParameter.ToAddress = _listAccounts[0].TOMailAddress;
                            objMailParameter.CcAddress = _listAccounts[0].CCMailAddress;
                            objMailParameter.BccAddress = _listAccounts[0].BCCMailAddress;
                        }

                        // The export's result string is used as the attachment path.
                        objMailParameter.AttachmentPath = e.Result;
                        objMailParameter.Subject = string.Format("FINANCIAL STATEMENT FROM : {0}  TO {1} ", objFinancialGridFilter.StartDate.ToString("dd/MM/yyyy"), objFinancialGridFilter.EndDate.ToString("dd/MM/yyyy"));
                        MyDxWindow dxWindow = new MyDxWindow();
                        dxWindow.VerticalAlignment = VerticalAlignment.Center;
                        dxWindow.HorizontalAlignment = HorizontalAlignment.Center;
                        dxWindow.Title = "Send Email";


                        SendEmailOptions objSendMailForm = new SendEmailOptions(objMailParameter, dxWindow);

                        dxWindow.Content = objSendMailForm;
                        dxWindow._CurrActionControl = objSendMailForm.navCrud;
                        // ShowDialog blocks, so _listAccounts is cleared only after the send form
                        // closes.
                        dxWindow.ShowDialog();
                    }
                    _listAccounts = null;
                };
            }
            // Runs as soon as the client list request is sent. That request's handler hides the
            // timer again when it completes.
            ShowTimer = false;
        }

        #endregion

        #region ImplementedMethods

        public string GetTitle()
        {
            return "Financial Zoom";
        }

        /// <summary>
        /// Supplies the host with a title and with null for default focus, back stage, CRUD control
        /// and Excel parameters. Excel export here runs through ExcelFunction instead.
        /// </summary>
        public Control DefaultFocusableControl
        {
            get { return null; }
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

        public void Dispose()
        {
            // Unhooks the grid key and double-click handlers and drops the parameter and filter
            // objects. It then aborts whichever service clients were created.
            this.grFinancialZoomView.RowDoubleClick -= new DevExpress.Xpf.Grid.RowDoubleClickEventHandler(grFinancialZoomView_RowDoubleClick);
            this.grFinancialZoomView.KeyDown -= new KeyEventHandler(grFinancialZoomView_KeyDown);
            this.grFinancialZoomView.KeyUp -= new KeyEventHandler(grFinancialZoomView_KeyUp);
            // Going through the property setter also clears DataContext.
            FinZoomDisplayParameters = null;
            objFinancialGridFilter = null;
            objFinFilterCriteria = null;
            if (_MainReportProxy != null)
            {
                _MainReportProxy.Abort();
            }
            if (_ReportDataProxy != null)
            {
                _ReportDataProxy.Abort();
            }
        }

        #endregion

        private void grFinancialZoom_KeyUp(object sender, KeyEventArgs e)
        {
            // Releasing F9 in the grid opens the zoom for the selected row, matching the F9 entry
            // in the shortcut list.
            if (e.Key.Equals(Key.F9))
                ZoomOptions();
        }
    }
}
