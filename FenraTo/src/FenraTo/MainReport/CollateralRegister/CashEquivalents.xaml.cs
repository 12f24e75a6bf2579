/*
 * Shows a collateral register report for one option type. It loads rows from a report data service
 * into a grid, exports that grid to Excel, and drives a print options dialog that leads to a
 * preview, an export or a mail output. Refresh and the dialog's OK button both go through
 * fillCollateralRegister, which starts an asynchronous GetCashEquivalents call on a new client;
 * its completion handler either fills the grid or, when the action is "OPTS", goes on to request
 * print output with getCollateralRegisterPrint. That second completion closes the dialog and then
 * either shows a report preview or hands the returned zip stream to PrintFactory. Whether
 * cOptionType names a CashDematCollateral member selects the segment, the search fields, the
 * captions and the report layout throughout.
 */
using AppControls;
using DevExpress.Xpf.Printing;
using FenraTo.ReportDataProxy;
using BriroRex.Reports;
using Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using FenraTo.AuthenticationProxy;

namespace FenraTo.MainReport.CollateralRegister
{
    /// <summary>
    /// Interaction logic for CashEquivalents.xaml
    /// </summary>
    public partial class CashEquivalents : BaseControl, IBaseControl
    {
        /// <summary>
        /// Option type given to the constructor. Enum.IsDefined tests it against
        /// CashDematCollateral member names to pick the segment, search fields, captions and report
        /// file, and it is compared with "R" for the title and for export history logging.
        /// </summary>
        string cOptionType = string.Empty;
        /// <summary>
        /// Zip name returned by the last successful GetCashEquivalents call, null until then. It is
        /// sent with the print request and becomes the CFILENAME preview parameter.
        /// </summary>
        string cDataZipFile = null;
        /// <summary>
        /// Holds only the most recently created report client, because each request replaces it;
        /// Dispose aborts that one.
        /// </summary>
        ReportDataServiceClient _ReportDataProxy = null;
        AuthenticationServiceClient _Authenticationwebservice = null;
        /// <summary>
        /// Replaced through the out parameter of DeCompressor.Execute on each successful load; the
        /// grid shows it sorted by client name.
        /// </summary>
        List<modCashCollateral> lstStockCollateral = null;
        /// <summary>
        /// Options chosen in the print dialog. The OK handler replaces this object with the
        /// dialog's sender, and both completion handlers read its PrintOption.
        /// </summary>
        PrintOptionsSC objPrintOptionSC = new PrintOptionsSC();
        /// <summary>
        /// Rows shown by the shortcut key help grid, filled once by BindShortcutKey.
        /// </summary>
        private List<tbllds> list = new List<tbllds>();

        /// <summary>
        /// Edit Window
        /// </summary>
        MyDxWindow winPrintView = null;
        /// <summary>
        /// Rebuilt by GenerateSearchBox, both in the constructor and after each grid load, so its
        /// fields match the current option type.
        /// </summary>
        SearchBox SearchBox1 = new SearchBox();

        /// <summary>
        /// Order matters here: AssignPointers needs ActionControl1 from InitializeComponent, and
        /// GenerateSearchBox reads cOptionType, so cOptionType must already be set.
        /// </summary>
        public CashEquivalents(string OptionType)
        {
            InitializeComponent();
            cOptionType = OptionType;
            BindShortcutKey();
            _CurrActionControl = ActionControl1;
            AssignPointers();
            lstStockCollateral = new List<modCashCollateral>();
            // The date range starts as the company's period; DateTime.Parse reads these strings
            // using the current culture.
            HDateEdit.EditValue = DateTime.Parse(CurrentCompany.Startdate);
            EDateEdit.EditValue = DateTime.Parse(CurrentCompany.Enddate);
            // Export stays disabled until a load succeeds. A later failed load does not disable it
            // again, but CollateralRegisterExport does nothing while the grid has no items source.
            ActionControl1.EnableButton(ActionButtonType.Export, false);
            GenerateSearchBox();
            // Index 2 is the default status. Any index other than 0 makes the requests send type
            // 0, so this default sends 0.
            cboStatusSelection.SelectedIndex = 2;
        }
        private void Form_Keydown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                // K hides the shortcut panel that ShowShortcutkey opens through the action
                // control's info button.
                case Key.K:
                    this.ShowShortcutKeyInfo = false;
                    break;
                default:
                    break;
            }
        }
        private void ShowShortcutkey()
        {
            this.ShowShortcutKeyInfo = true;
        }
        /// <summary>
        /// This function opens the popup on Space and closes it on Return
        /// </summary>
        private void OnKeyDownHandler(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
                cboStatusSelection.ShowPopup();
            if (e.Key == Key.Return)
                cboStatusSelection.ClosePopup();
        }

        /// <summary>
        /// This function keeps the popup closed while the combobox is read only
        /// </summary>
        private void OnPopupOpended(object sender, RoutedEventArgs e)
        {
            if (cboStatusSelection.IsReadOnly == true)
                cboStatusSelection.IsPopupOpen = false;
            else
                cboStatusSelection.IsPopupOpen = true;
        }
        private void BindShortcutKey()
        {
            // Each row holds the key, a name and a description for ShortcutKeyInfo.FillGrid.
            list.Add(new tbllds { STr1 = "Alt+S", STr2 = "Show shortcut", STr3 = "Show shortcut in all controls" });
            list.Add(new tbllds { STr1 = "ALT+H", STr2 = "Help", STr3 = "Show help" });
            list.Add(new tbllds { STr1 = "Alt+ 1", STr2 = "Export", STr3 = "It will export the report in excel" });
            ShortcutKeyInfo.FillGrid(list, true);
        }

        /// <summary>
        /// Description             : This function stops the timer when the report document cannot be created
        /// </summary>
        private void model_CreateDocumentError(object sender, FaultEventArgs e)
        {
            ShowTimer = false;
        }

        /// <summary>
        /// Description           : This function will Print the FillPrintPreview Model
        /// </summary>
        private void PrintPreview(ReportPreviewModel FillPrintPreview)
        {
            // Builds the document on the given model, then adds it as a new tab whose header comes
            // from the tab count plus one; with two tabs open the header is "CE &3". If a tab with
            // that header already exists, the document is built but no tab is added.
            DocumentPreview documentpreview = new DocumentPreview();
            documentpreview.Model = FillPrintPreview;
            FillPrintPreview.CreateDocument();
            if (!ContainsTab("CE &" + (TabControl.Items.Count + 1)))
            {
                DevExpress.Xpf.Core.DXTabItem dx_tabitm = AddTabItem(documentpreview, "CE &" + (TabControl.Items.Count + 1));
            }
        }
        /// <summary>
        /// Description         : This function assigns the action control functions.
        /// </summary>
        private void AssignPointers()
        {
            // Wires the action bar buttons to this control. Export returns its own bool, while the
            // other functions are wrapped so they report true.
            ActionControl1.ExportToExcelFunc = Export;
            ActionControl1.RefreshFunc = () => { Refresh(); return true; };
            ActionControl1.PrintFunc = () => { PrintControl(); return true; };
            ActionControl1.InfoFunc = () => { ShowShortcutkey(); return true; };

        }
        /// <summary>
        /// Description		: This function fills the DataGrid by Service Call.
        /// </summary>
        private void Refresh()
        {
            // The grid is emptied first, so rows from an earlier range are not left on screen
            // while the new request is pending or after it fails.
            gridShowDetails.ItemsSource = null;
            // The status combo's text is the collateral type sent to the service, so an empty text
            // stops the request.
            if (cboStatusSelection.Text != string.Empty)
            {
                ShowTimer = true;
                fillCollateralRegister("");
            }
            else
            {
                MyMessageBox sd = MyMessageHelper.ShowMessage("Please select Collateral Type", null);
            }
        }

        private void fillCollateralRegister(string tcAction)
        {
            // Type flag: index 0 gives 1 and any other index gives 0; for example, index 2 sends
            // 0.
            int iType = (cboStatusSelection.SelectedIndex != 0) ? 0 : 1;
            // Segment is 2 unless cOptionType is the name of a CashDematCollateral member, in
            // which case it is 1; Enum.IsDefined with a string compares it against member names.
            int iSegment = 2;

            if (Enum.IsDefined(typeof(CashDematCollateral), cOptionType))
                iSegment = 1;

            // A new client is made for every request and the completed handler is attached to it.
            // The handler detaches itself from its sender, so each client raises it only once.
            _ReportDataProxy = ServiceFactory.CreateReportDataClient();
            _ReportDataProxy.GetCashEquivalentsCompleted += new EventHandler<GetCashEquivalentsCompletedEventArgs>(_ReportDataProxy_GetCashEquivalentsCompleted);
            // tcAction is "" from Refresh and "OPTS" from the print dialog; the completed handler
            // branches on whether its user state equals "OPTS".
            _ReportDataProxy.GetCashEquivalentsAsync(iSegment, cboStatusSelection.Text.Trim(), iType,
                                                     HDateEdit.DateTime, EDateEdit.DateTime, tcAction);
        }

        private void billPrintOption_OkClickEvent(object sender, EventArgs e)
        {
            // The data request is sent before PrintOption is set below. The completed handler
            // reads PrintOption, so the value must be in place by the time that reply is handled.
            fillCollateralRegister("OPTS");
            objPrintOptionSC = (PrintOptionsSC)sender;
            ShowTimer = true;
            // Maps the dialog's output index: 0 is SendMail, 1 ExportToXLS, 2 Preview, 3
            // ExportToPDF and 4 Print. Any other index gives an empty string, which is not null
            // and so still reaches getCollateralRegisterPrint.
            objPrintOptionSC.PrintOption = (objPrintOptionSC.OutputIndex == 0) ? "SendMail" : (objPrintOptionSC.OutputIndex == 1) ? "ExportToXLS" : (objPrintOptionSC.OutputIndex == 2) ? "Preview" : (objPrintOptionSC.OutputIndex == 3) ? "ExportToPDF" : (objPrintOptionSC.OutputIndex == 4) ? "Print" : "";
        }

        /// <summary>
        /// Description		: This function Gets the Collateral Register Report data.
        /// </summary>
        public void getCollateralRegisterPrint(string cOutputFileName, int tnNoOfCopies, string tcAction)
        {
            if (cboStatusSelection.Text != string.Empty)
            {
                // With no output file name, the method returns after showing the message and
                // leaves ShowTimer as it was.
                if (cOutputFileName == string.Empty)
                {
                    MyMessageBox MessageBoxs = MyMessageHelper.ShowMessage("Select Print Option", null);
                    return;
                }
                // Same flag as in fillCollateralRegister: 1 only for combo index 0.
                int iType = (cboStatusSelection.SelectedIndex != 0) ? 0 : 1;
                _ReportDataProxy = ServiceFactory.CreateReportDataClient();
                _ReportDataProxy.getCollateralRegisterPrintCompleted += new EventHandler<getCollateralRegisterPrintCompletedEventArgs>(_ReportDataProxy_getCollateralRegisterPrintCompleted);
                // The last argument packs the type text, both dates and the flag with "~"
                // separators, for example "TEXT~dd/MM/yyyy~dd/MM/yyyy~1" for index 0. cDataZipFile
                // is the zip name stored by the data completion handler just before this call.
                _ReportDataProxy.getCollateralRegisterPrintAsync(cOutputFileName, tnNoOfCopies, tcAction, cOptionType, cDataZipFile, (cboStatusSelection.Text) + "~" + HDateEdit.DateTime.ToString("dd/MM/yyyy") +
                                                                 "~" + EDateEdit.DateTime.ToString("dd/MM/yyyy") + "~" + iType);
            }
            else
            {
                MyMessageHelper.ShowMessage("Please select Collateral Type", null);
                ShowTimer = false;
            }
        }
        /// <summary>
        /// Description		: This function will Generate the SearchBox Control.
        /// </summary>
        private void GenerateSearchBox()
        {
            // HOLDING searches the CBENEF field when cOptionType names a CashDematCollateral
            // member; otherwise LNO searches CCLIENT. Both bind to gridShowDetails and display
            // CValueMember.
            if (Enum.IsDefined(typeof(CashDematCollateral), cOptionType))
            {
                SearchBox1 = new SearchBox();
                // For Search By Client
                string Label = "HOLDING";
                string cFieldNames = "CBENEF";
                string cFieldLengths = "16";
                string cWorkFields = "HOLDING";
                string cMemberVariable = "CBENEF";
                string cFieldToDisplay = "CValueMember";
                SearchBox1.Generate(Label, cFieldNames, cFieldLengths, cWorkFields, cMemberVariable, cFieldToDisplay, gridShowDetails, "");
            }
            else
            {
                SearchBox1 = new SearchBox();
                //For Search By Client
                string Label = "LNO";
                string cFieldNames = "CCLIENT";
                string cFieldLengths = "16";
                string cWorkFields = "LNO";
                string cMemberVariable = "CCLIENT";
                string cFieldToDisplay = "CValueMember";
                SearchBox1.Generate(Label, cFieldNames, cFieldLengths, cWorkFields, cMemberVariable, cFieldToDisplay, gridShowDetails, "");
            }

        }

        /// <summary>
        /// Description		: This function used to bind export
        /// </summary>
        private bool Export()
        {
            CollateralRegisterExport();
            return true;
        }

        private void CollateralRegisterExport()
        {
            // Only option type "R" logs the export through the authentication service, and no
            // completion handler is attached to that call.
            if (cOptionType == "R")
            {
                _Authenticationwebservice = ServiceFactory.CreateAuthenticationClient();
                _Authenticationwebservice.OptionHistoryAsync("EXPORT", "Cash Equivalents", 526);
            }
            string sName = string.Empty;
            string rName = string.Empty;
            string cInfo = string.Empty;
            // Appended directly after the combo text with no separator, so the sheet title reads
            // like "...-TEXTDate:dd/MM/yyyy To dd/MM/yyyy".
            cInfo = "Date:" + HDateEdit.DateTime.ToString("dd/MM/yyyy") + " To " + EDateEdit.DateTime.ToString("dd/MM/yyyy");
            // Both branches build the same title; only the sheet and report name differ,
            // CASHEQUIVALENTS for a member name and DEMATSHARES otherwise.
            if (Enum.IsDefined(typeof(CashDematCollateral), cOptionType))
            {
                sName = "Cash Equivalents-" + CurrentCompany.FinancialYear + "-" + cboStatusSelection.Text + cInfo;
                rName = Enum.GetName(typeof(CashDematCollateral), CashDematCollateral.CASHEQUIVALENTS);
            }
            else
            {
                sName = "Cash Equivalents-" + CurrentCompany.FinancialYear + "-" + cboStatusSelection.Text + cInfo;
                rName = Enum.GetName(typeof(CashDematCollateral), CashDematCollateral.DEMATSHARES);
            }
            // Nothing is exported while the grid has no source, as happens before the first load
            // or after a failed one.
            if (gridShowDetails.ItemsSource != null)
            {
                this.Cursor = Cursors.Wait;
                ExportToExcel.ExportDataGrid(gridShowDetails, rName, rName, sName, CurrentCompany.Companyname, "", "", AppResources.XLVersion, 0, null);
                this.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// This function opens the print options
        /// </summary>
        private void PrintControl()
        {
            PrintNew();
        }

        /// <summary>
        /// Description		: This function shows the print option window
        /// </summary>
        private void PrintNew()
        {
            // Opens the print options dialog modally. Its OK handler starts the OPTS data request,
            // and the print completion later closes the window kept in winPrintView.
            BillPrintOption billPrintOption1 = new BillPrintOption();
            MyDxWindow winPrintBarCode = new MyDxWindow();
            billPrintOption1.Width = 630;
            billPrintOption1.Height = 130;
            // The output list is filtered when the dialog loads, so ExportToPDF is not offered
            // from this screen.
            billPrintOption1.Loaded += (s, e1) =>
            {
                var PrintOptions = billPrintOption1.ccboOutput;
                var Resource = (billPrintOption1.Resources["ComboFill"] as PrintComboSC).PrintOutputSC;

                PrintOptions.ItemsSource = Resource.Select(x => x).Where(r => r.CValueMember != PrintOutputSC.ExportToPDF.ToString()).ToList();

            };
            // The company, client and sorting groups are hidden; the requests made here send none
            // of those values.
            billPrintOption1.lgCompany.Visibility = billPrintOption1.lgClient.Visibility = billPrintOption1.lgSorting.Visibility = Visibility.Collapsed;
            billPrintOption1.layoutControl.Height = 150;
            billPrintOption1.OkClickEvent += new EventHandler(billPrintOption_OkClickEvent);
            if (Enum.IsDefined(typeof(CashDematCollateral), cOptionType))
                billPrintOption1.CaptionTxt.Text = Enum.GetName(typeof(CashDematCollateral), CashDematCollateral.CASHEQUIVALENTS);
            else
                billPrintOption1.CaptionTxt.Text = Enum.GetName(typeof(CashDematCollateral), CashDematCollateral.DEMATSHARES);

            winPrintBarCode.Top = 0;
            winPrintBarCode.Left = 0;
            winPrintBarCode.Title = "Collateral Register";
            winPrintBarCode.Content = billPrintOption1;
            winPrintBarCode.Width = 630;
            winPrintBarCode.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            winPrintBarCode.ResizeMode = System.Windows.ResizeMode.NoResize;
            winPrintBarCode.SizeToContent = SizeToContent.WidthAndHeight;
            // Kept so that _ReportDataProxy_getCollateralRegisterPrintCompleted can close the
            // dialog and Dispose can clear its content.
            winPrintView = winPrintBarCode;
            winPrintView._CurrActionControl = billPrintOption1.ctrlAction;
            // ShowDialog blocks until the window closes; the request started by the OK click is
            // handled while the dialog is open.
            winPrintBarCode.ShowDialog();
        }
        private void _ReportDataProxy_GetCashEquivalentsCompleted(object sender, GetCashEquivalentsCompletedEventArgs e)
        {
            ((ReportDataServiceClient)sender).GetCashEquivalentsCompleted -= new EventHandler<GetCashEquivalentsCompletedEventArgs>(_ReportDataProxy_GetCashEquivalentsCompleted);
            // On success, Execute overwrites lstStockCollateral through its out
            // parameter. On any error the grid is emptied.
            if (DeCompressor.ErrorHandle(e.Error, "") && DeCompressor.Execute(e.Result, out lstStockCollateral, true))
            {
                // The table view gets the range as dd/MM/yyyy strings on every successful load,
                // whichever action started it.
                tableview3.RptStartDate = HDateEdit.DateTime.ToString("dd/MM/yyyy");
                tableview3.RptEndDate = EDateEdit.DateTime.ToString("dd/MM/yyyy");
                cDataZipFile = e.Result.ZipName;
                // An "OPTS" reply does not touch the grid; it goes on to the print request, using
                // the options stored by the dialog's OK handler.
                if (e.UserState.Equals("OPTS"))
                {
                    cDataZipFile = e.Result.ZipName;
                    if (objPrintOptionSC.PrintOption != null)
                        getCollateralRegisterPrint(objPrintOptionSC.cFileName, Convert.ToInt32(objPrintOptionSC.NoofCopies), objPrintOptionSC.PrintOption);
                    else
                        MyMessageHelper.ShowMessage("Select print option", null);
                }
                else
                {
                    // The search box is rebuilt so that it binds to the refreshed grid.
                    GenerateSearchBox();
                    // The grid gets a deferred OrderBy over the list, so the sort by client name
                    // happens when the grid enumerates it.
                    gridShowDetails.ItemsSource = lstStockCollateral.OrderBy(x => x.CClientName);
                    ActionControl1.EnableButton(ActionButtonType.Export, true);
                }
            }
            else
                gridShowDetails.ItemsSource = null;
            // Reset on every path. On the OPTS path the print request has already been sent, and
            // its own completion resets the timer again.
            ShowTimer = false;
        }

        /// <summary>
        /// Description	: This function Gets the Collateral Register Report data.
        /// </summary>
        private void _ReportDataProxy_getCollateralRegisterPrintCompleted(object sender, getCollateralRegisterPrintCompletedEventArgs e)
        {
            ((ReportDataServiceClient)sender).getCollateralRegisterPrintCompleted -= new EventHandler<getCollateralRegisterPrintCompletedEventArgs>(_ReportDataProxy_getCollateralRegisterPrintCompleted);
            // On failure nothing below runs: the dialog stays open and this handler does not reset
            // ShowTimer.
            if (DeCompressor.ErrorHandle(this, e.Error, ""))
            {
                // The dialog is closed before any output, so the preview or export appears without
                // it.
                winPrintView.Close();
                // Print matches neither branch below, so for that option this handler only closes
                // the dialog and resets the timer.
                if (objPrintOptionSC.PrintOption == "Preview")
                {
                    // Member names of CashDematCollateral use the CashEquivalentsDemat layout with
                    // date, flag and address parameters; other types use CashEquivalentsCrl with
                    // four parameters.
                    if (Enum.IsDefined(typeof(CashDematCollateral), cOptionType))
                    {
                        int type = (cboStatusSelection.SelectedIndex != 0) ? 0 : 1;
                        var model = new ReportPreviewModel { ReportName = "CashEquivalentsDemat.repx", ServiceClientFactory = ReportServiceFactory.Instance };
                        ReportPreviewModel FillPrintPreview = model;
                        FillPrintPreview.CreateDocumentError += new EventHandler<FaultEventArgs>(model_CreateDocumentError);

                        // CFILENAME carries the zip name stored from the data reply, which ties
                        // the preview to that data set.
                        FillPrintPreview.Parameters["CFILENAME"].Value = cDataZipFile;
                        FillPrintPreview.Parameters["CBENEF"].Value = cboStatusSelection.Text;
                        FillPrintPreview.Parameters["CFINANCIALYEAR"].Value = CurrentCompany.FinancialYear;
                        FillPrintPreview.Parameters["CCOMPANYNAME"].Value = CurrentCompany.Companyname;
                        FillPrintPreview.Parameters["DTOLD"].Value = HDateEdit.DateTime.ToString("dd/MM/yyyy");
                        FillPrintPreview.Parameters["DTNEWD"].Value = EDateEdit.DateTime.ToString("dd/MM/yyyy");
                        // Same flag as the one sent with the requests: 1 for combo index 0,
                        // otherwise 0.
                        FillPrintPreview.Parameters["IFLAG"].Value = type;
                        FillPrintPreview.Parameters["CADDRESS1"].Value = CurrentCompany.address1;
                        FillPrintPreview.Parameters["CADDRESS2"].Value = CurrentCompany.address2;
                        ReportProgressBar.ShowReport(model, this, "");

                    }
                    else
                    {
                        var model = new ReportPreviewModel { ReportName = "CashEquivalentsCrl.repx", ServiceClientFactory = ReportServiceFactory.Instance };
                        ReportPreviewModel FillPrintPreview = model;

                        FillPrintPreview.Parameters["CFILENAME"].Value = cDataZipFile;
                        FillPrintPreview.Parameters["CBENEF"].Value = cboStatusSelection.Text;
                        FillPrintPreview.Parameters["CFINANCIALYEAR"].Value = CurrentCompany.FinancialYear;
                        FillPrintPreview.Parameters["CCOMPANYNAME"].Value = CurrentCompany.Companyname;
                        FillPrintPreview.CreateDocumentError += new EventHandler<FaultEventArgs>(model_CreateDocumentError);
                        ReportProgressBar.ShowReport(model, this, "");
                    }
                }
                else if (objPrintOptionSC.PrintOption == "ExportToPDF" || objPrintOptionSC.PrintOption == "ExportToXLS" || objPrintOptionSC.PrintOption == "SendMail")
                {
                    // Repeats the check already made above, on the same error.
                    if (DeCompressor.ErrorHandle(this, e.Error, ""))
                    {
                        // Output code: ExportToXLS is 2, SendMail is 1 and ExportToPDF is 4.
                        int nPrintOption = objPrintOptionSC.PrintOption == "ExportToXLS" ? 2 : objPrintOptionSC.PrintOption == "SendMail" ? 1 : 4;
                        PrintFactory.PrintData(e.Result.ZipName, e.Result.ZipStream, nPrintOption, "", "");
                    }
                }
                ShowTimer = false;
            }
        }
        /// <summary>
        /// Get Title
        /// </summary>
        /// <returns></returns>
        public string GetTitle()
        {
            // Only "R" gives Cash Collateral; every other type is titled Demat Collateral.
            if (cOptionType == "R")
                return "Cash Collateral";
            else
                return "Demat Collateral";
        }
        /// <summary>
        /// Default Focus
        /// </summary>
        public System.Windows.Controls.Control DefaultFocusableControl
        {
            // Focus starts on the start date.
            get { return HDateEdit; }
        }
        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            // Detaches the key and popup handlers from this control and the combo before the combo
            // is set to null below.
            this.KeyDown -= Form_Keydown;
            cboStatusSelection.KeyDown -= OnKeyDownHandler;
            cboStatusSelection.PopupOpened -= OnPopupOpended;
            if (_ReportDataProxy != null)
            {
                // Removing with a new delegate works because delegate equality compares target and
                // method. This covers only the client held in the field; earlier clients detach
                // themselves when they complete.
                _ReportDataProxy.getCollateralRegisterPrintCompleted -= new EventHandler<getCollateralRegisterPrintCompletedEventArgs>(_ReportDataProxy_getCollateralRegisterPrintCompleted);
                _ReportDataProxy.GetCashEquivalentsCompleted -= new EventHandler<GetCashEquivalentsCompletedEventArgs>(_ReportDataProxy_GetCashEquivalentsCompleted);
                // Handlers are already removed at this point, so a reply that arrives late cannot
                // reach the controls that are nulled below.
                _ReportDataProxy.Abort();
                _ReportDataProxy = null;
            }
            if (_Authenticationwebservice != null)
            {
                _Authenticationwebservice.Abort();
                _Authenticationwebservice = null;
            }
            lstStockCollateral = null;
            list.Clear();
            list = null;
            if (SearchBox1 != null)
                SearchBox1 = null;
            objPrintOptionSC = null;
            if (winPrintView != null)
            {
                winPrintView.Content = null;
                winPrintView = null;

            }
            cboStatusSelection.ItemsSource = null;
            cboStatusSelection = null;
            HDateEdit = EDateEdit = null;
            gridShowDetails.Columns.Clear();
            gridShowDetails.ItemsSource = null;
            gridShowDetails = null;
            tableview3 = null;
            LayoutControl2.Children.Clear();
            LayoutControl2 = null;
            LayoutControl1.Children.Clear();
            LayoutControl1.DataContext = null;
            LayoutControl1 = null; ;
            ActionControl1 = null;
            cOptionType = cDataZipFile = null;
            this.DataContext = null;
            Content = null;
        }

        /// <summary>
        /// These members return null, so this screen supplies no backstage, CRUD or Excel parameter
        /// objects, and IntializeCRUD does nothing.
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
    }
}
