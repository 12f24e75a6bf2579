/*
 * Shows a collateral register of cash equivalents or demat shares, chosen by whether the option
 * name given to the constructor is a defined name of CashDematCollateral. Refresh sends an
 * asynchronous GetCashEquivalents request tagged "Grid", and its reply fills the grid and enables
 * Excel export. Printing goes through a modal options dialog whose OK runs the same request tagged
 * "Print"; that reply then sends getCollateralRegisterPrint with the returned zip name, whose
 * reply opens a report preview or passes the file to PrintFactory. FileName, _PrintOptionsSC and
 * the proxy field are shared state that carry data between these chained callbacks.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FenraTo.AuthenticationProxy;
using FenraTo.ReportDataProxy;
using Model;
using DevExpress.Xpf.Printing;
using System.Windows.Documents;
using AppControls;
using System.Data;
using BriroRex.Reports;

namespace FenraTo.MainReport.CollateralRegister
{
    public partial class CashEquivalents : BaseControl
    {
        /// <summary>
        /// Chooses the cash or demat variant in every branch below, and is also sent to the print
        /// service as-is.
        /// </summary>
        string OptionName = string.Empty;
        /// <summary>
        /// Zip name from the last successful data reply; the print request and the preview's
        /// FileName parameter both read it, so it must be set before printing.
        /// </summary>
        private string FileName = null;
        /// <summary>
        /// Replaced by a new client on every request, so it always points at the client of the
        /// latest call.
        /// </summary>
        private ReportDataServiceClient _ReportDataProxy = null;
        private AuthenticationServiceClient _Proxyauthentctn = null;
        private List<modCashCollateral> _listCash = null;
        /// <summary>
        /// Replaced by the dialog instance when OK is pressed; its PrintOption string drives the
        /// branching in the print reply handler.
        /// </summary>
        PrintOptionsSC _PrintOptionsSC = new PrintOptionsSC();
        List<tbllds> lstShortcutInfo = new List<tbllds>();
        /// <summary>
        /// Kept so the print reply handler can close the options dialog once the print request has
        /// come back.
        /// </summary>
        private MyDxWindow dxwindow = null;
        private SearchBox grdColumnGenerate = new SearchBox();

        #region Constructor
        /// <summary>
        /// Component initialisation must come first because every later step touches named XAML
        /// controls; Excel stays disabled until a grid load succeeds.
        /// </summary>
        public CashEquivalents(string OptionType)
        {
            InitializeComponent();
            OptionName = OptionType;
            ShortCutBind();
            _CurrActionControl = navCrud;
            ButtonFunc();
            _listCash = new List<modCashCollateral>();
            dtStartDate.EditValue = DateTime.Parse(CurrentCompany.Startdate);
            dtEndDate.EditValue = DateTime.Parse(CurrentCompany.Enddate);
            navCrud.EnableButton(ActionButtonType.Excel, false);
            GridColumnGenerator();
            // Index 2 is the default status; with any index other than 0 the requests send 0 as
            // their index flag.
            ccboStatusSelection.SelectedIndex = 2;
        }

        #endregion

        #region Form Events

        /// <summary>
        /// Pressing K hides the shortcut key panel that the Info button shows.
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
        private void InfoClick()
        {
            ShowShortcutKeyInfo = true;
        }

        #endregion

        #region ComboBox Events

        /// <summary>
        /// Space opens the status dropdown and Return closes it, so it can be used without a mouse.
        /// </summary>
        private void ccboStatusSelection_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space) { ccboStatusSelection.ShowPopup(); }
            if (e.Key == Key.Return) { ccboStatusSelection.ClosePopup(); }
        }

        /// <summary>
        /// A read-only combo has its popup shut again as soon as it opens, so its value cannot be
        /// changed.
        /// </summary>
        private void ccboStatusSelection_PopupOpened(object sender, RoutedEventArgs e)
        {
            if (ccboStatusSelection.IsReadOnly)
            { ccboStatusSelection.IsPopupOpen = false; }
            else { ccboStatusSelection.IsPopupOpen = true; }
        }

        #endregion

        #region Application Methods

        /// <summary>
        /// Each entry is the action, its key combination and a description, and all three are shown
        /// in the shortcut info grid.
        /// </summary>
        private void ShortCutBind()
        {
            lstShortcutInfo.Add(new tbllds { STr1 = "Excel", STr2 = "Ctrl + X", STr3 = "Export to Excel" });
            lstShortcutInfo.Add(new tbllds { STr1 = "Refresh", STr2 = "Ctrl + R", STr3 = "Refresh Data" });
            lstShortcutInfo.Add(new tbllds { STr1 = "Print File", STr2 = "Ctrl + P", STr3 = "Print Data" });
            ShortcutKeyInfo.FillGrid(lstShortcutInfo, true);
        }

        /// <summary>
        /// Only turns the busy timer off, so a failed report build does not leave it running.
        /// </summary>
        private void model_CreateDocumentError(object sender, FaultEventArgs e)
        {
            ShowTimer = false;
        }

        private void PrintReport(ReportPreviewModel model)
        {
            var preview = new DocumentPreview();
            preview.Model = model;
            model.CreateDocument();
            if (!ContainsTab(string.Format("Report {0}", TabControl.Items.Count)))
                AddTabItem(preview, string.Format("Report {0}", TabControl.Items.Count));
        }

        /// <summary>
        /// Connects the navigation bar's buttons to this control; each lambda returns true after
        /// its action runs.
        /// </summary>
        private void ButtonFunc()
        {
            navCrud.ExportToExcelFunc = () => { ExportToExcel(); return true; };
            navCrud.RefreshFunc = () => { Refresh(); return true; };
            navCrud.PrintFunc = () => { Print(); return true; };
            navCrud.InfoFunc = () => { InfoClick(); return true; };
        }

        /// <summary>
        /// Clears the grid before asking for data, so a failed reply leaves it empty instead of
        /// showing stale rows.
        /// </summary>
        private void Refresh()
        {
            gcCash.ItemsSource = null;
            if (ccboStatusSelection.Text != string.Empty)
            {
                ShowTimer = true;
                CallCompletedEvents("Grid");
            }
            else
                MyMessageHelper.ShowMessage("Status Selection cannot be left Empty.");
        }

        /// <summary>
        /// Index is 1 only when the first status entry is selected, otherwise 0 (default index 2
        /// gives 0). CashEquivalentsAs is 1 when OptionName is a defined CashDematCollateral name,
        /// else 2. UserState comes back in the reply and picks grid loading or printing.
        /// </summary>
        private void CallCompletedEvents(string UserState)
        {
            int index = (ccboStatusSelection.SelectedIndex != 0) ? 0 : 1;
            int CashEquivalentsAs = 2;
            if (Enum.IsDefined(typeof(CashDematCollateral), OptionName)) CashEquivalentsAs = 1;
            _ReportDataProxy = ServiceFactory.CreateReportDataClient();
            // A new client gets a new subscription each call; the completed handler removes it
            // first, so each client raises the handler once.
            _ReportDataProxy.GetCashEquivalentsCompleted += new EventHandler<GetCashEquivalentsCompletedEventArgs>(_ReportDataProxy_GetCashEquivalentsCompleted);
            _ReportDataProxy.GetCashEquivalentsAsync(CashEquivalentsAs, ccboStatusSelection.Text.Trim(), index, dtStartDate.DateTime, dtEndDate.DateTime, UserState);
        }

        /// <summary>
        /// Sends a fresh data request tagged "Print"; the reply reads _PrintOptionsSC, which is set
        /// here from the dialog. OutputIndex 0 to 4 maps to Printer, File, Window Preview, Dos
        /// Preview and Export To PDF; any other index gives an empty string.
        /// </summary>
        private void billPrintOption_OkClickEvent(object sender, EventArgs e)
        {
            CallCompletedEvents("Print");
            _PrintOptionsSC = (PrintOptionsSC)sender;
            ShowTimer = true;
            _PrintOptionsSC.PrintOption = (_PrintOptionsSC.OutputIndex == 0) ? "Printer" : (_PrintOptionsSC.OutputIndex == 1) ? "File" : (_PrintOptionsSC.OutputIndex == 2) ? "Window Preview" : (_PrintOptionsSC.OutputIndex == 3) ? "Dos Preview" : (_PrintOptionsSC.OutputIndex == 4) ? "Export To PDF" : "";
        }

        /// <summary>
        /// Called from the data reply with the dialog's file name, copy count and output type. The
        /// last argument packs status, start date, end date and index with "|", for example
        /// "Status|dd/MM/yyyy|dd/MM/yyyy|0".
        /// </summary>
        public void getCollateralRegisterPrint(string cOutputFileName, int tnNoOfCopies, string tcAction)
        {
            if (ccboStatusSelection.Text != string.Empty)
            {
                if (cOutputFileName == string.Empty)
                    MyMessageHelper.ShowMessage("File Name cannot be left empty.");
                else
                {
                    int index = (ccboStatusSelection.SelectedIndex != 0) ? 0 : 1;
                    _ReportDataProxy = ServiceFactory.CreateReportDataClient();
                    _ReportDataProxy.getCollateralRegisterPrintCompleted += new EventHandler<getCollateralRegisterPrintCompletedEventArgs>(_ReportDataProxy_getCollateralRegisterPrintCompleted);
                    _ReportDataProxy.getCollateralRegisterPrintAsync(cOutputFileName, tnNoOfCopies, tcAction, OptionName, FileName, ccboStatusSelection.Text + "|" + dtStartDate.DateTime.ToString("dd/MM/yyyy") + "|" + dtEndDate.DateTime.ToString("dd/MM/yyyy") + "|" + index);
                }
            }
            else
            {
                MyMessageHelper.ShowMessage("Status Selection cannot be left Empty.");
                ShowTimer = false;
            }
        }

        /// <summary>
        /// Builds the grid columns for the chosen variant: 46 columns for cash equivalents and 21
        /// for demat shares. The six pipe-separated lists line up entry by entry; for example
        /// "Receive Date" sits at the same position as field DColRecDate, width 100 and type code
        /// DT.
        /// </summary>
        private void GridColumnGenerator()
        {
            string aa, bb, cc, dd, ee, ff;
            // Enum.IsDefined with a string compares against member names, so only an exact name
            // match selects the cash layout.
            if (Enum.IsDefined(typeof(CashDematCollateral), OptionName))
            {
                grdColumnGenerate = new SearchBox();
                aa = "Client Code|Client Name|Family Code|Branch Code|Term Code|Dealer Code|Team Leader|Introducer|Relationship|Sub Family|Receive Date|Exchange|Book Type|Instrument Type|Instrument Number|Inst Date|Collateral Value|Expiry Date|Issue Bank|Estimated Value|Collateral Remark|Family Name|Subfamily Name|Dealer Name|Teamleader Name|Introducer Name|Relationship Name|Nationalhead Code|Nationalhead Name|Regionalhead Code|Regionalhead Name|Regionalmanager Code|Regionalmanager Name|Areamanager Code|Areamanager Name|Branchmanager Code|Branchmanager Name|Clusterhead Code|Clusterhead Name|Teammanager Code|Teammanager Name|Branch Name|Region Code|Region Name|Zonal Code|Zonal Name";
                bb = "100|200|100|100|100|100|100|100|100|100|100|100|100|100|100|100|120|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100";
                cc = "C|C|C|C|C|C|C|C|C|C|DT|C|C|C|C|DT|N2|DT|C|N2|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C";
                dd = "CClientCode|CClientName|CFamilyName|CBranchCode|CTermCode|CDealerCode|CTeamLeader|CIntroducer|CRelationship|CSubFamily|DColRecDate|CExchCode|CBookType|CInstrumentType|CInstName|DInstDate|NCollValue|DExpiryDate|CIssueBank|NEstValue|Ccollateral|Cfamilyname|Csubfamilyname|Cdealername|Cteamleadername|Cintroducername|Crelationshipname|Cnationalheadcode|Cnationalheadname|Cregionalheadcode|Cregionalheadname|Cregionalmanagercode|Cregionalmanagername|Careamanagercode|Careamanagername|Cbranchmanagercode|Cbranchmanagername|Cclusterheadcode|Cclusterheadname|Cteammanagercode|Cteammanagername|Cbranchname|Cregioncode|Cregionname|Czonalcode|Czonalname";
                ee = "Y|Y|N|Y|N|N|N|N|N|N|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N";
                ff = "N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|Y|N|N|Y|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N";
                grdColumnGenerate.Generate(aa, dd, ee, bb, cc, ff, gcCash);
            }
            else
            {
                grdColumnGenerate = new SearchBox();
                aa = "Client Code|Client Name|Family Code|Branch Code|Term Code|Dealer Code|Team Leader|Introducer|Relationship|Sub Family|Receive Date|Exchange|Book Type|Scrip Code|Scrip Name|Quantity|Hair Cut|Market Rate|Total Collateral Value|Expiry Date|Collateral Remark";
                bb = "100|200|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|200";
                cc = "C|C|C|C|C|C|C|C|C|C|DT|C|C|C|C|NI|N2|N2|N2|DT|C";
                dd = "CClientCode|CClientName|CFamilyName|CBranchCode|CTermCode|CDealerCode|CTeamLeader|CIntroducer|CRelationship|CSubFamily|DColRecDate|CExchCode|CBookType|CSCRIPCODE|CSCRIPNAME|NQUANTITY|NHAIRCUT|NMKTRATE|NTOTCOLLVAL|DExpiryDate|Ccollateral";
                ee = "Y|Y|N|Y|N|N|N|N|N|N|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y";
                ff = "N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|Y|N|N|Y|N|N";
                grdColumnGenerate.Generate(aa, dd, ee, bb, cc, ff, gcCash);
            }
        }

        private void ExportToExcel()
        {
            // Only this option value logs an Excel-click history entry through the authentication
            // service before the export runs.
            if (OptionName == "brcoleqca526")
            {
                _Proxyauthentctn = ServiceFactory.CreateAuthenticationClient();
                _Proxyauthentctn.OptionHistoryAsync("ClwiReport", "Collateral Information - Excel Click", 526);
            }
            string cOutput = string.Empty;
            string cTitle = string.Empty;
            string cDates = string.Empty;
            // Date range text appended to the header line, with both dates in dd/MM/yyyy form.
            cDates = "    " + "Start Date : " + dtStartDate.DateTime.ToString("dd/MM/yyyy") + "    " + "End Date : " + dtEndDate.DateTime.ToString("dd/MM/yyyy");
            if (Enum.IsDefined(typeof(CashDematCollateral), OptionName))
            {
                cOutput = "Collateral Cash Equivalents for Financial Year : " + CurrentCompany.FinancialYear
                    + "|" + "Status Selection : " + ccboStatusSelection.Text + cDates;
                // Sheet title is the enum member's name, not the option name.
                cTitle = Enum.GetName(typeof(CashDematCollateral), CashDematCollateral.CashEquivalents);
            }
            else
            {
                cOutput = "Collateral Demat Shares for Financial Year : " + CurrentCompany.FinancialYear
                    + "|" + "Status Selection : " + ccboStatusSelection.Text + cDates;
                cTitle = Enum.GetName(typeof(CashDematCollateral), CashDematCollateral.DematShares);
            }
            // Export runs only after a grid load has set ItemsSource; otherwise the method does
            // nothing.
            if (gcCash.ItemsSource != null)
            {
                this.Cursor = Cursors.Wait;
                FenraTo.ExportToExcel.ExportDataGrid(gcCash, cTitle,
                    cTitle,
                    cOutput, CurrentCompany.Companyname, "", "",
                    AppResources.XLVersion, 0);
                this.Cursor = Cursors.Arrow;
            }
        }

        private void Print()
        {
            DynamicDXWindow();
        }

        /// <summary>
        /// Builds the print options dialog and shows it modally; choosing OK calls
        /// billPrintOption_OkClickEvent.
        /// </summary>
        private void DynamicDXWindow()
        {
            BillPrintOption billPrintOption = new BillPrintOption();
            billPrintOption.Height = 130;
            billPrintOption.Width = 630;
            billPrintOption.Loaded += (Src, e) =>
            {
                // The output list is filled once the dialog has loaded, with the Export To PDF
                // entry removed, so that option cannot be picked here.
                billPrintOption.ccboOutput.ItemsSource = ((billPrintOption.Resources["ComboFill"]) as PrintComboSC).PrintOutputSC.Select(Y => Y).Where(Z => Z.CValueMember != PrintOutputSC.ExportToPDF.ToString()).ToList();
            };
            // Company, client and report output groups are hidden, leaving only the output and
            // file name fields.
            billPrintOption.lytGrpCompany.Visibility = billPrintOption.lytGrpClient.Visibility = billPrintOption.lytGrpReportOutput.Visibility = Visibility.Collapsed;
            billPrintOption.layoutRoot.Height = 150;
            billPrintOption.OkClickEvent += new EventHandler(billPrintOption_OkClickEvent);
            // Default output file name is the enum member name for the current variant.
            if (Enum.IsDefined(typeof(CashDematCollateral), OptionName))
                billPrintOption.ctxtFilename.Text = Enum.GetName(typeof(CashDematCollateral), CashDematCollateral.CashEquivalents);
            else
                billPrintOption.ctxtFilename.Text = Enum.GetName(typeof(CashDematCollateral), CashDematCollateral.DematShares);
            dxwindow = new MyDxWindow()
            {
                Top = 0,
                Left = 0,
                Title = "Collateral Printing",
                Content = billPrintOption,
                Width = 630,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                ResizeMode = ResizeMode.NoResize,
                SizeToContent = SizeToContent.WidthAndHeight
            };
            // Makes the dialog's OK bar the window's action control before it opens.
            dxwindow._CurrActionControl = billPrintOption.navPrintOk;
            dxwindow.ShowDialog();
        }

        #endregion

        #region Service Events

        /// <summary>
        /// Unsubscribes first so this client's handler runs once. Rows are accepted only when both
        /// the error check and the decompression into _listCash succeed. A "Print" reply starts the
        /// print request; any other state loads the grid.
        /// </summary>
        private void _ReportDataProxy_GetCashEquivalentsCompleted(object sender, GetCashEquivalentsCompletedEventArgs e)
        {
            _ReportDataProxy.GetCashEquivalentsCompleted -= new EventHandler<GetCashEquivalentsCompletedEventArgs>(_ReportDataProxy_GetCashEquivalentsCompleted);
            if (DeCompressor.ErrorHandle(e.Error, "") && DeCompressor.Execute(e.Result, out _listCash, true))
            {
                gvCash.RptStartDate = dtStartDate.DateTime.ToString("dd/MM/yyyy");
                gvCash.RptEndDate = dtEndDate.DateTime.ToString("dd/MM/yyyy");
                // Stored before the state check so the print request can send the zip name just
                // returned.
                FileName = e.Result.ZipName;
                if (e.UserState.Equals("Print"))
                {
                    FileName = e.Result.ZipName;
                    // An empty PrintOption is not null, so it still passes this check and sends
                    // the request.
                    if (_PrintOptionsSC.PrintOption != null)
                        getCollateralRegisterPrint(_PrintOptionsSC.cFileName, Convert.ToInt32(_PrintOptionsSC.NoofCopies), _PrintOptionsSC.PrintOption);
                    else
                        MyMessageHelper.ShowMessage("Output Type not Selected");
                }
                else
                {
                    // Columns are rebuilt before binding, and rows are sorted by client name.
                    GridColumnGenerator();
                    gcCash.ItemsSource = _listCash.OrderBy(p => p.CClientName);
                    navCrud.EnableButton(ActionButtonType.Excel, true);
                }
            }
            else
                gcCash.ItemsSource = null;
            // Runs on every path, including after the print request has been sent.
            ShowTimer = false;
        }

        /// <summary>
        /// Handles the print request reply only when its error check passes, and closes the options
        /// dialog first.
        /// </summary>
        private void _ReportDataProxy_getCollateralRegisterPrintCompleted(object sender, getCollateralRegisterPrintCompletedEventArgs e)
        {
            _ReportDataProxy.getCollateralRegisterPrintCompleted -= new EventHandler<getCollateralRegisterPrintCompletedEventArgs>(_ReportDataProxy_getCollateralRegisterPrintCompleted);
            if (DeCompressor.ErrorHandle(this, e.Error, ""))
            {
                dxwindow.Close();
                // Window Preview builds a server report: the cash report gets dates, the index
                // flag and address parameters, while the demat report gets only file name, status,
                // financial year and company name.
                if (_PrintOptionsSC.PrintOption == "Window Preview")
                {
                    if (Enum.IsDefined(typeof(CashDematCollateral), OptionName))
                    {
                        // Same rule as the data request: 1 only when the first status entry is
                        // selected.
                        int index = (ccboStatusSelection.SelectedIndex != 0) ? 0 : 1;
                        var model = new ReportPreviewModel()
                        {
                            ReportName = "FenraTo.Web.Reports.QueryData.Dp_Pool_Details.CashEquivalentsRPT",
                            ServiceClientFactory = ReportServiceFactory.Instance
                        };
                        model.CreateDocumentError += new EventHandler<FaultEventArgs>(model_CreateDocumentError);
                        model.Parameters["FileName"].Value = FileName;
                        model.Parameters["StatusSelection"].Value = ccboStatusSelection.Text;
                        model.Parameters["lcFinancialYear"].Value = CurrentCompany.FinancialYear;
                        model.Parameters["CompanyName"].Value = CurrentCompany.Companyname;
                        model.Parameters["StartDate"].Value = dtStartDate.DateTime.ToString("dd/MM/yyyy");
                        model.Parameters["EndDate"].Value = dtEndDate.DateTime.ToString("dd/MM/yyyy");
                        model.Parameters["EntireDates"].Value = index;
                        model.Parameters["Address1"].Value = CurrentCompany.address1;
                        model.Parameters["Address2"].Value = CurrentCompany.address2;
                        ReportProgressBar.ShowReport(model, this);
                    }
                    else
                    {
                        var model = new ReportPreviewModel()
                        {
                            ReportName = "FenraTo.Web.Reports.QueryData.Dp_Pool_Details.DematSharesRPT",
                            ServiceClientFactory = ReportServiceFactory.Instance
                        };
                        model.Parameters["FileName"].Value = FileName;
                        model.Parameters["StatusSelection"].Value = ccboStatusSelection.Text;
                        model.Parameters["lcFinancialYear"].Value = CurrentCompany.FinancialYear;
                        model.Parameters["CompanyName"].Value = CurrentCompany.Companyname;
                        model.CreateDocumentError += new EventHandler<FaultEventArgs>(model_CreateDocumentError);
                        ReportProgressBar.ShowReport(model, this);
                    }
                }
                else
                {
                    // Other output types send the returned zip to PrintFactory. File maps to 2,
                    // Printer to 1 and Dos Preview to 4. An empty PrintOption matches no branch,
                    // so nothing is printed.
                    if (_PrintOptionsSC.PrintOption == "Dos Preview" || _PrintOptionsSC.PrintOption == "File" || _PrintOptionsSC.PrintOption == "Printer")
                    {
                        if (DeCompressor.ErrorHandle(this, e.Error, ""))
                        {
                            int _PrintCommand =
                                    (_PrintOptionsSC.PrintOption == "File") ? 2 :
                                    (_PrintOptionsSC.PrintOption == "Printer") ? 1 : 4;
                            PrintFactory.PrintData(e.Result.ZipName, e.Result.ZipStream, _PrintCommand, "", "");
                        }
                    }
                }
                // Turned off only inside the success branch; if the error check fails it is not
                // reset here.
                ShowTimer = false;
            }
        }
        #endregion
        // Methods to set header and other control.
        public string GetTitle()
        {
           // Compares against the same literal that ExportToExcel uses for history logging, not
           // against the enum.
           if (OptionName == "brcoleqca526")
                return "Cash Equivalents";
            else
                return "Demat Shares";
        }

        /// <summary>
        /// Start date gets focus first, matching the order in which the filters are filled in.
        /// </summary>
        public Control DefaultFocusableControl { get { return dtStartDate; } }

        /// <summary>
        /// Removes the key and popup handlers, aborts any service clients and drops control
        /// references. Nothing here should be used after it runs.
        /// </summary>
        public void Dispose()
        {
            KeyDown -= new KeyEventHandler(Form_Keydown);
            ccboStatusSelection.KeyDown -= new KeyEventHandler(ccboStatusSelection_KeyDown);
            ccboStatusSelection.PopupOpened -= new RoutedEventHandler(ccboStatusSelection_PopupOpened);
            // Both completed handlers are removed before Abort, so an aborted call does not run
            // them on a disposed control.
            if (_ReportDataProxy != null)
            {
                _ReportDataProxy.getCollateralRegisterPrintCompleted -= new EventHandler<getCollateralRegisterPrintCompletedEventArgs>(_ReportDataProxy_getCollateralRegisterPrintCompleted);
                _ReportDataProxy.GetCashEquivalentsCompleted -= new EventHandler<GetCashEquivalentsCompletedEventArgs>(_ReportDataProxy_GetCashEquivalentsCompleted);
                _ReportDataProxy.Abort();
                _ReportDataProxy = null;
            }
            if (_Proxyauthentctn != null)
            { _Proxyauthentctn.Abort(); _Proxyauthentctn = null; }
            _listCash = null;
            lstShortcutInfo.Clear(); lstShortcutInfo = null;
            if (grdColumnGenerate != null)
                grdColumnGenerate = null;
            _PrintOptionsSC = null;
            if (dxwindow != null) { dxwindow.Content = null; dxwindow = null; }
            ccboStatusSelection.ItemsSource = null; ccboStatusSelection = null;
            dtStartDate = dtEndDate = null;
            gcCash.Columns.Clear(); gcCash.ItemsSource = null; gcCash = null; gvCash = null;
            layoutItems.Children.Clear(); layoutItems = null;
            LayoutRoot1.Children.Clear(); LayoutRoot1.DataContext = null; LayoutRoot1 = null;
            navCrud = null;
            OptionName = FileName = null;
            DataContext = null; Content = null;
        }

        #region Not Implemented
        /// <summary>
        /// Each member in this region returns null or does nothing, so callers get no back stage,
        /// CRUD control or Excel parameters from this control.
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
        #endregion
    }
}
