/*
 * A report screen that works in one of four modes, picked by the SpanInterest value given to the
 * constructor. It loads firm and exchange lists, takes a date range, exchanges and option flags,
 * then either runs a span interest calculation, runs an arbitrage interest calculation, or hands a
 * pipe-joined parameter string to a scheduler subscriber. Each service call is asynchronous: a
 * fresh proxy is created, and a completion handler fills grSpanIntCal and turns on the Excel and
 * Print buttons. In delayed payment mode, typing one client code triggers a client lookup and
 * perhaps a PAN prompt before the calculation runs. The fields carry the chosen parameters and
 * result file names from refresh to export, and Dispose releases all of it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using FenraTo.MISReportProxy;
using FenraTo.MainReportProxy;
using FenraTo.ReportDataProxy;
using FenraTo.LDErrorWriter;
using System.IO;
using DevExpress.Xpf.Printing;
using DevExpress.Xpf.Core;
using System.Windows.Xps;
using System.Printing;
using System.Windows.Markup;
using System.Reflection;
using System.Windows.Threading;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Controls;
using FenraTo.Common;
using DevExpress.Xpf.Bars;
using System.Windows.Xps.Packaging;
using System.Windows.Xps.Serialization;
using AppControls;
using Microsoft.Win32;
using FenraTo.AuthenticationProxy;
using Model;

namespace FenraTo.MISReports
{
    public partial class SpanInterestCalculation : BaseControl, IBaseControl
    {
        /// <summary>
        /// Each proxy is replaced by a new ServiceFactory client on every request that uses it. The
        /// field keeps the latest one so that completion handlers can unsubscribe from it and
        /// Dispose can abort it.
        /// </summary>
        private MISReportServiceClient _MISReportProxy = null;
        private ReportDataServiceClient _ReportDataProxy = null;
        private MainReportServiceClient _MainReportProxy = null;
        private AuthenticationServiceClient _Proxyauthentctn = null;
        /// <summary>
        /// Starts as one instance, but ButtonInfo_Click replaces it with a new search window on
        /// every click.
        /// </summary>
        LDSearchWindow frmSearch = new LDSearchWindow();
        /// <summary>
        /// Mode set once in the constructor. PageLoad, GetTitle, GridColumnGenerator,
        /// CommandRefresh, CommandOk and the completion handlers all branch on it.
        /// </summary>
        SpanInterest Options;
        List<tbllds> lstShortcutInfo = new List<tbllds>();
        /// <summary>
        /// Rebuilt before each Generate call, so column settings from an earlier layout do not
        /// carry over.
        /// </summary>
        SearchBox grdColumnGenerate = new SearchBox();
        /// <summary>
        /// These six pipe-delimited strings describe grid columns by position. Entry n of each
        /// string applies to column n, so an entry added or removed in one string must match in the
        /// others.
        /// </summary>
        string lcFieldHeader = string.Empty;
        string lcFieldName = string.Empty;
        string lnColumnWidth = string.Empty;
        string lcDataType = string.Empty;
        string lcColumnVisible = string.Empty;
        string lcColumnSummary = string.Empty;
        Uploader objUploader = null;
        /// <summary>
        /// Set from the span calculation result. CommandExcel sends it back to the service and
        /// refuses to export while it is empty.
        /// </summary>
        string CsvFileName = string.Empty;
        /// <summary>
        /// Zip name from the last span calculation result. CommandOk passes it to exportPDF as the
        /// file name.
        /// </summary>
        string ListFileName = string.Empty;
        /// <summary>
        /// In AutoScheduler mode, CommandRefresh raises this event with the pipe-joined parameter
        /// string as the sender argument instead of calling a service.
        /// </summary>
        public event EventHandler SpanIntCalAutoScheduler;
        /// <summary>
        /// Holds whatever the last getClientlisttable completion returned, whether search rows or a
        /// PAN lookup row. frmSearch_SearchDone reads the NSelect flags from it.
        /// </summary>
        List<ClientEntity> _listAccounts = null;
        /// <summary>
        /// Branch and PAN taken from the first row of a PANDtls lookup and forwarded to every later
        /// span calculation call. They stay set until another lookup result clears or replaces
        /// them.
        /// </summary>
        string tcBranchCode = String.Empty;
        string tcPanNumber = String.Empty;
        /// <summary>
        /// Set to true when the user declines the PAN prompt or closes the PAN form with its PAN
        /// field blank. Set to false when the PAN form is opened.
        /// </summary>
        Boolean lPanError = false;
        Common.ClientPAN objClientPANForm = null;

        /// <summary>
        /// The modal print window that hosts printtab. CommandOk and ExportToPDF close it.
        /// </summary>
        public MyDxWindow dxNetPrint = null;
        /// <summary>
        /// CommandRefresh sets this to 2 and switches it to 1 for AutoScheduler. It is then sent as
        /// a calculation parameter.
        /// </summary>
        int tnAngleSelection = 0;
        /// <summary>
        /// Calculation parameters captured by CommandRefresh. Checkbox states are kept as 0/1
        /// integers, and tcExchangecode is a comma-joined list of exchange codes.
        /// </summary>
        double tnChargeabove = 0;
        int tnCreditInterest = 0;
        int tnExcludefo = 0;
        int tnSetoff = 0;
        string tcExchangecode = string.Empty;
        int tnIncludemargin = 0;
        string tcClientfilter = string.Empty;

        #region :: Constructor ::

        /// <summary>
        /// InitializeComponent must run first so the named controls exist. Options must be set
        /// before PageLoad, because PageLoad branches on it to hide the grid or build its columns.
        /// </summary>
        public SpanInterestCalculation(SpanInterest Option)   //"This is the constructor for Span Interest calculation Screen"
        {
            InitializeComponent();
            ShortCutBind();
            Options = Option;
            _CurrActionControl = btnBasic;
            PageLoad();
        }

        #endregion

        #region :: Form Events ::

        /// <summary>
        /// Each tbllds row is shown in the shortcut panel as caption (STr1), key combination (STr2)
        /// and description (STr3).
        /// </summary>
        private void ShortCutBind()
        {
            lstShortcutInfo.Add(new tbllds() { STr1 = "Excel", STr2 = "Ctrl + X", STr3 = "Export to Excel" });
            lstShortcutInfo.Add(new tbllds() { STr1 = "Print File", STr2 = "Ctrl + P", STr3 = "Print Data" });
            lstShortcutInfo.Add(new tbllds() { STr1 = "Refresh", STr2 = "Ctrl + R", STr3 = "Refresh Data" });
            ShortcutKeyInfo.FillGrid(lstShortcutInfo, true);
        }

        #endregion

        #region :: MISReports - Functions ::

        #region :: Shortcut Key ::

        /// <summary>
        /// Shows the shortcut panel. Form_Keydown hides it again when K is released.
        /// </summary>
        private void InfoClick()  // Shortcut key will be listed
        {
            ShowShortcutKeyInfo = true;
        }

        #endregion

        #region :: SearchWindow ::

        /// <summary>
        /// Builds nine columns on the search window's grid. The first is a selectable NSelect
        /// column and the only one with a summary. The field names match the ClientEntity
        /// properties that the search completion binds and that frmSearch_SearchDone reads. Errors
        /// are written to the error log, not rethrown.
        /// </summary>
        public void SearchGridColumnGenerator()
        {
            try
            {
                lcFieldHeader = lcFieldName = lnColumnWidth = lcDataType = lcColumnVisible = lcColumnSummary = string.Empty;
                frmSearch.Columns.Clear();
                grdColumnGenerate = new SearchBox();
                frmSearch.Title = "UDS Window";
                lcFieldHeader = "Select|Client Code|Client Name|Branch Code|Terminal Code|Sub Family|Family|Dealer Code|Sub Code";
                lcFieldName = "NSelect|OOWNCODE|FIBSACCT|BRCODE|CTERMCODE|SUBFAMILY|FAMILY|DEALERCODE|SUBCODE";
                lnColumnWidth = "70|100|250|100|100|100|100|100|100";
                lcDataType = "K|C|C|C|C|C|C|C|C";
                lcColumnVisible = "Y|Y|Y|Y|Y|Y|Y|Y|Y";
                lcColumnSummary = "Y|N|N|N|N|N|N|N|N";
                // Generate takes the visibility string before the width string, which differs from
                // the order the strings are assigned above.
                grdColumnGenerate.Generate(lcFieldHeader, lcFieldName, lcColumnVisible, lnColumnWidth, lcDataType, lcColumnSummary, frmSearch.GridControl, "");
            }
            catch (System.Exception ex)
            {
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Appends every non-blank entry of the comma-separated new list that is not already a
        /// substring of the old string. For example, old "A,B" and new "B, C" gives "A,B, C": "B"
        /// is found and skipped, and " C" is appended untrimmed. Because the check is on
        /// substrings, "A" is skipped when the old string is "AB".
        /// </summary>
        private string FormatUDSFiled(string _OldString, string _NewString)
        {
            string lcString = _OldString;
            string[] lcNewFields = _NewString.Split(',');

            foreach (string field in lcNewFields)
            {
                if (field.Trim() != string.Empty)
                {
                    if (!_OldString.Contains(field))
                        lcString += string.Format(",{0}", field);
                }
            }

            // When the old string is empty, the first append leaves a leading comma. For example,
            // old "" and new "X" gives ",X", and this step trims it to "X".
            if (lcString.Length > 0)
            {
                if (lcString.Substring(0, 1).Contains(","))
                    lcString = lcString.Substring(1, lcString.Length - 1);
            }
            return lcString;
        }
        #endregion

        #region :: Bank Reco - Services ::

        /// <summary>
        /// Wires the buttons and enables only Refresh, since there is nothing to export yet. Both
        /// dates default to today. AutoScheduler mode hides the grid and builds no columns, because
        /// its refresh never fills the grid. Firm and exchange lists are requested in every mode.
        /// </summary>
        private void PageLoad()
        {
            ActionFunction();
            EnableDisablebutton(true, false, false);
            dtpfromDate.DateTime = dtpToDate.DateTime = DateTime.Now;
            if (Options == SpanInterest.AutoScheduler)
                grSpanIntCal.Visibility = System.Windows.Visibility.Hidden;
            else
            {
                // Delayed payment mode swaps the multi-code box for ctxtAccountCode, whose
                // LostFocus handler looks up a single client before the calculation.
                if (Options == SpanInterest.DelayedPayment)
                {
                    ctxtAccCode.Visibility = System.Windows.Visibility.Hidden;
                    ctxtAccountCode.Visibility = System.Windows.Visibility.Visible;
                    ctxtAccountCode.IsEnabled = true;
                }
                GridColumnGenerator();
            }
            FillDetails();
        }
        /// <summary>
        /// Every lambda runs its command and returns true. btnBasic is the main toolbar.
        /// btnBasicWindow supplies the OK action inside the print window opened by PrintClick.
        /// </summary>
        private void ActionFunction()
        {
            btnBasic.RefreshFunc = () =>
            {
                CommandRefresh();
                return true;
            };
            btnBasic.ExportToExcelFunc = () =>
            {
                CommandExcel();
                return true;
            };

            btnBasic.PrintFunc = () =>
            {
                PrintClick();
                return true;
            };
            btnBasicWindow.OkFunc = () =>
            {
                CommandOk();
                return true;

            };
            btnBasic.InfoFunc = () =>
            {
                InfoClick();
                return true;

            };
        }
        /// <summary>
        /// Copies the main date range into the print window's date pickers, because exportPDF reads
        /// those pickers and not the main ones. The focus request is queued on the dispatcher, so
        /// it runs inside the modal loop started by ShowDialog, once the window is up.
        /// </summary>
        private void PrintClick()
        {
            dtpopfromDate.DateTime = dtpfromDate.DateTime;
            dtpopToDate.DateTime = dtpToDate.DateTime;
            Dispatcher.BeginInvoke(new Action(() =>
            {
                cboSendOutputto.Focus();
            }));
            dxNetPrint = new MyDxWindow();
            dxNetPrint.Title = Title + " Print Window";
            dxNetPrint.Top = dxNetPrint.Left = 0;
            dxNetPrint.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
            dxNetPrint.ResizeMode = System.Windows.ResizeMode.NoResize;
            dxNetPrint.SizeToContent = System.Windows.SizeToContent.WidthAndHeight;
            dxNetPrint.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            dxNetPrint.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            dxNetPrint.Content = printtab;
            // Routes the print window's action bar to btnBasicWindow, so its OK reaches CommandOk.
            dxNetPrint._CurrActionControl = btnBasicWindow;
            dxNetPrint.ShowDialog();
            dxNetPrint.Closed += (Sender, Res) =>
            {
                dxNetPrint = null;
            };
        }

        /// <summary>
        /// The result arrives in mMasterList_SpanIntCalFillDetailsCompleted, which fills the firm
        /// and exchange combos used by every calculation.
        /// </summary>
        private void FillDetails()
        {
            _MISReportProxy = ServiceFactory.CreateMISReportClient();
            _MISReportProxy.SpanIntCalFillDetailsAsync();
            _MISReportProxy.SpanIntCalFillDetailsCompleted += new EventHandler<SpanIntCalFillDetailsCompletedEventArgs>(mMasterList_SpanIntCalFillDetailsCompleted);
        }

        /// <summary>
        /// Delayed payment mode first records an option history entry through the authentication
        /// service without waiting for a reply. Export needs visible rows and a CsvFileName from
        /// the last span calculation. The service returns zip bytes and a name. After the user
        /// confirms, a save dialog writes those bytes unchanged.
        /// </summary>
        private void CommandExcel()
        {
            if (Options == SpanInterest.DelayedPayment)
            {
                _Proxyauthentctn = ServiceFactory.CreateAuthenticationClient();
                _Proxyauthentctn.OptionHistoryAsync("ClwiReport", "Delayed Payment Charges - Excel Click", 2083);
            }
            if (grSpanIntCal.VisibleRowCount > 0 && CsvFileName != string.Empty)
            {

                _ReportDataProxy = ServiceFactory.CreateReportDataClient();
                _ReportDataProxy.SpaninterestcalculationCSVAsync(CsvFileName);
                ShowTimer = true;
                _ReportDataProxy.SpaninterestcalculationCSVCompleted += (src, e) =>
                {
                    ShowTimer = false;
                    if (DeCompressor.ErrorHandle(this, e.Error, ""))
                    {
                        // The handler keeps a reference to itself so that its first run removes it
                        // from the shared MyMessageHelper.Closed event. It therefore reacts only
                        // to this one confirmation. CloseFlag true means the user accepted.
                        EventHandler eventHandler = null;
                        eventHandler = (srv, res) =>
                        {
                            MyMessageHelper.Closed -= eventHandler;
                            if (MyMessageHelper.CloseFlag == true)
                            {
                                SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                                saveFileDialog1.DefaultExt = "*.Zip";
                                saveFileDialog1.Filter = "All files (*.Zip)|*.Zip";
                                string lcFileName = e.Result.ZipName;
                                // The suggested name swaps the extension, so "report.csv" is
                                // offered as "report.zip".
                                lcFileName = lcFileName.Replace(".csv", ".zip");
                                saveFileDialog1.FileName = lcFileName;
                                if (saveFileDialog1.ShowDialog() == true)
                                {
                                    BinaryWriter writer = new BinaryWriter(saveFileDialog1.OpenFile());
                                    writer.Write(e.Result.ZipStream);
                                    writer.Close();
                                    MyMessageHelper.ShowMessage("Csv file Downloaded Successfully");
                                }
                            }
                        };
                       MyMessageHelper.Closed += eventHandler;
                       MyMessageHelper.ShowConfirmation("Would you like to Export to Excel ?");
                    }
                };
                ShowTimer = false;
            }
            else
                MyMessageHelper.ShowMessage("Data does not Exist");
        }

        /// <summary>
        /// Validates the inputs in a fixed order and stops at the first failure with a message. The
        /// checks are: from date present, to date present, from date not after today, from date not
        /// after to date, Charges Above not negative, at least one exchange. It then stores the
        /// parameters in fields and dispatches by mode.
        /// </summary>
        private void CommandRefresh()
        {
            // In delayed payment mode the single-code box is hidden and disabled again and the
            // multi-code box is shown, reversing what PageLoad set.
            if (Options == SpanInterest.DelayedPayment)
            {
                ctxtAccountCode.Visibility = System.Windows.Visibility.Hidden;
                ctxtAccountCode.IsEnabled = false;
                ctxtAccCode.Visibility = System.Windows.Visibility.Visible;
            }
            tnAngleSelection = 2;
            if (dtpfromDate.DisplayText == "")
            {
                MyMessageHelper.ShowMessage("Transaction Date problem", "From date can not be left Empty");
            }
            else
            {
                if (dtpToDate.DisplayText == "")
                {
                    MyMessageHelper.ShowMessage("Transaction Date problem", "To date can not be left Empty");
                }
                else
                {
                    // Uses the whole days in the difference. A from date a few hours ahead of now
                    // gives 0 days and passes; a date one full day ahead gives 1 and is rejected.
                    if ((dtpfromDate.DateTime - DateTime.Now).Days > 0)
                    {
                        MyMessageBox objMess;
                        objMess = MyMessageHelper.ShowMessage("Transaction Date problem", "From date can not be greater than Today's date");
                    }
                    else
                    {
                        // Compare returns a positive value only when the from date is later, so
                        // equal from and to dates are accepted.
                        int lnresult = DateTime.Compare(dtpfromDate.DateTime, dtpToDate.DateTime);
                        if (lnresult > 0)
                        {
                            MyMessageBox objMess;
                            objMess = MyMessageHelper.ShowMessage("Transaction Date problem", "Start date has to be Less than End Date");
                        }
                        else
                        {
                            tnChargeabove = 0;
                            // A blank Charges Above field means 0. Otherwise the text is parsed as
                            // a double.
                            if (!string.IsNullOrWhiteSpace(ntxtIntAbove.Text))
                            {
                                tnChargeabove = Convert.ToDouble(ntxtIntAbove.Text);
                                if (tnChargeabove < 0)
                                {
                                    MyMessageHelper.ShowMessage("Charges Above should not be Less than Zero");
                                    return;
                                }
                            }
                            // IsChecked is a nullable bool. Comparing it to true already excludes
                            // null and unchecked, so each flag ends up 1 only when the box is
                            // ticked.
                            tnCreditInterest = (chkCreditInterest.IsChecked == true && chkCreditInterest.IsChecked != null) ? 1 : 0;
                            tnExcludefo = (chkExclFO.IsChecked == true && chkExclFO.IsChecked != null) ? 1 : 0;
                            tnSetoff = (chkSetOff.IsChecked == true && chkSetOff.IsChecked != null) ? 1 : 0;
                            tcExchangecode = string.Empty;
                            tnIncludemargin = (chkInclMar.IsChecked == true && chkInclMar.IsChecked != null) ? 1 : 0;
                            if (ccboExchange.SelectedItems.Count == 0)
                            {
                                MyMessageHelper.ShowMessage("Please Select Exchange to Retrieve Data");
                            }
                            else
                            {
                                var select = ccboExchange.SelectedItems;
                                // Joins the CODE of each selected ExchangeMaster with commas. For
                                // example, selections X1 and X2 build "X1,X2," and the next line
                                // trims it to "X1,X2". The trim is safe because this branch runs
                                // only when at least one item is selected.
                                for (int i = 0; i <= select.Count - 1; i++)
                                {
                                    var objOption = (ExchangeMaster)select[i];
                                    tcExchangecode = tcExchangecode + objOption.CODE + ",";
                                }
                                tcExchangecode = tcExchangecode.Substring(0, tcExchangecode.Length - 1);
                                ShowTimer = true;
                                tcClientfilter = string.Empty;
                                // Ledgerwise mode calls the arbitrage service with an empty client
                                // filter. Charges Above and the angle selection are not part of
                                // this call.
                                if (Options == SpanInterest.Ledgerwise)
                                {
                                    var FirmNo = Convert.ToString(ccboFirm.EditValue);
                                    _MISReportProxy = ServiceFactory.CreateMISReportClient();
                                    _MISReportProxy.ArbitrageinterestAsync(tnCreditInterest, dtpfromDate.DateTime, dtpToDate.DateTime, tnExcludefo, tnSetoff, tcExchangecode, tnIncludemargin, FirmNo, tcClientfilter);
                                    _MISReportProxy.ArbitrageinterestCompleted += new EventHandler<ArbitrageinterestCompletedEventArgs>(mClient_ArbitrageinterestCompleted);
                                }
                                else if (Options == SpanInterest.AutoScheduler)
                                {
                                    // AutoScheduler sends angle 1 and the codes typed or picked
                                    // into ctxtAccCode. It then joins twelve values with "|" in a
                                    // fixed order: firm, from, to, credit interest, exclude FO,
                                    // set off, exchanges, include margin, charges above, angle,
                                    // mode name, client filter. Dates are written as dd/MM/yyyy.
                                    // No service is called here, so the timer is turned off again.
                                    tnAngleSelection = 1;
                                    if (!string.IsNullOrWhiteSpace(ctxtAccCode.Text))
                                        tcClientfilter = ctxtAccCode.Text;

                                    List<string> param = new List<string>();
                                    param.Add(Convert.ToString(ccboFirm.EditValue));
                                    param.Add(dtpfromDate.DateTime.ToString("dd/MM/yyyy"));
                                    param.Add(dtpToDate.DateTime.ToString("dd/MM/yyyy"));
                                    param.Add(Convert.ToString(tnCreditInterest));
                                    param.Add(Convert.ToString(tnExcludefo));
                                    param.Add(Convert.ToString(tnSetoff));
                                    param.Add(Convert.ToString(tcExchangecode));
                                    param.Add(Convert.ToString(tnIncludemargin));
                                    param.Add(Convert.ToString(tnChargeabove));
                                    param.Add(Convert.ToString(tnAngleSelection));
                                    param.Add(Convert.ToString(Options));
                                    param.Add(Convert.ToString(tcClientfilter));
                                    string Output = string.Join("|", param.ToArray());
                                    SpanIntCalAutoScheduler(Output, new EventArgs());
                                    ShowTimer = false;
                                }
                                else
                                {
                                    // Delayed payment and working details modes calculate with no
                                    // client filter. They still send any branch and PAN left by an
                                    // earlier PAN lookup.
                                    tcClientfilter = "";
                                    CallSpanInterestCal();
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends the current field values to the report data service. This is called from
        /// CommandRefresh, from the lookup completion when the client has no PAN, and from the PAN
        /// form's OK. The result is handled by mClient_SpaninterestcalculationCompleted.
        /// </summary>
        private void CallSpanInterestCal()
        {
            ShowTimer = true;
            _ReportDataProxy = ServiceFactory.CreateReportDataClient();
            _ReportDataProxy.SpaninterestcalculationAsync(Convert.ToString(ccboFirm.EditValue), dtpfromDate.DateTime, dtpToDate.DateTime, tnCreditInterest, tnExcludefo, tnSetoff, tcExchangecode, tnIncludemargin, tnChargeabove, tnAngleSelection, Options, tcClientfilter, tcBranchCode, tcPanNumber);
            _ReportDataProxy.SpaninterestcalculationCompleted += new EventHandler<FenraTo.ReportDataProxy.SpaninterestcalculationCompletedEventArgs>(mClient_SpaninterestcalculationCompleted);
        }

        /// <summary>
        /// OK in the print window only produces output in delayed payment mode once a result is
        /// bound to the grid. The PDF request uses the zip name kept from that result, and the
        /// print window closes whether or not a request was sent.
        /// </summary>
        private void CommandOk()
        {
            if (Options == SpanInterest.DelayedPayment && grSpanIntCal.ItemsSource != null)
            {
                if (!string.IsNullOrWhiteSpace(ListFileName))
                {
                    exportPDF(ListFileName);
                }
                dxNetPrint.Close();
            }
            else
            {
                MyMessageHelper.ShowMessage("Please click refresh first", "Required");
            }
        }
        /// <summary>
        /// Combinations used in this class: after load (true, false, false), after arbitrage
        /// results (true, true, false), after span results (true, true, true).
        /// </summary>
        private void EnableDisablebutton(bool lbRefresh, bool lbExcel, bool lbPrint)
        {
            btnBasic.EnableButton(ActionButtonType.Refresh, lbRefresh);
            btnBasic.EnableButton(ActionButtonType.ExportToExcel, lbExcel);
            btnBasic.EnableButton(ActionButtonType.Print, lbPrint);
        }

        /// <summary>
        /// Picks one pipe-delimited layout per mode and generates the grid columns from it.
        /// AutoScheduler matches no branch and would leave every string empty, but PageLoad does
        /// not call this method in that mode. Columns marked N in the visibility string, such as
        /// dealer and family codes, are created but hidden.
        /// </summary>
        private void GridColumnGenerator()
        {
            lcFieldHeader = lcFieldName = lnColumnWidth = lcDataType = lcColumnVisible = lcColumnSummary = string.Empty;
            grSpanIntCal.Columns.Clear();
            grdColumnGenerate = new SearchBox();
            // Generating the columns with help of template
            if (Options == SpanInterest.DelayedPayment)
            {
                // Delayed payment layout: 24 entries in each string, with summaries only on the
                // amount columns from Dr. Amount onward.
                lcFieldHeader = "Client Code|Client Name|Branch Code|Dealer Code|Family Code|Sub Code|Teamleader|Indtroducer|Relationship|Transaction Date|Dr. Amount|Cr. Amount|Net Ledger Balance|Normal DPC Rate|Normal DPC Amount|Total Span Margin|FDR/BG|Value of Nifty Stocks|Nifty Stock %|Value of Other Collaterals|Chargeable Span Margin|Span DPC Rate|Span DPC Amount|Total DPC Amount";
                lcFieldName = "CCLIENTCODE|CCLIENTNAME|CBRANCHCODE|CDEALERCODE|CFAMILYCODE|CSUBCODE|CTEAMLEADERCODE|CINTRODUCERCODE|CRELATIONSHIPCODE|DDTOFTRAN|NDRAMOUNT|NCRAMOUNT|NBALANCE|CHARGEINTEREST|NINTONACBAL|NMARGIN|NFOCOLVALUE|NNIFTYSTOCKVALUE|NNIFTYPERCENT|NNONNIFTYSTOCKVALUE|NDPCVALUE|NSPANINTEREST|NDPCINT|TOTALINTEREST";
                lnColumnWidth = "80|250|50|80|80|80|80|80|80|100|110|110|100|100|100|100|100|80|100|100|100|100|100|110";
                lcDataType = "C|C|C|C|C|C|C|C|C|D|NR|NR|NR|NR|NR|NR|NR|NR|NR|NR|NR|NR|NR|NR";
                lcColumnVisible = "Y|Y|Y|N|N|N|N|N|N|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y";
                lcColumnSummary = "N|N|N|N|N|N|N|N|N|N|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y";
            }
            else if (Options == SpanInterest.WorkingDetails)
            {
                lcFieldHeader = "Client Code|Client Name|Branch Code|Dealer Code|Family Code|Sub Code|Teamleader|Indtroducer|Relationship|Transaction Date|Dr. Amount|Cr. Amount|Net Ledger Balance|Normal DPC Rate|Normal DPC Amount|Initial Margin|MVM|Chargeble Span|Span DPC|Span DPC Value|EXCL_MVM|RFL_BNFT|FDR|Ben Nifty Value|Ben NCD Value|POA Nifty Value|POA NCD Value|NIFTY_BNFT";
                lcFieldName = "CCLIENTCODE|CCLIENTNAME|CBRANCHCODE|CDEALERCODE|CFAMILYCODE|CSUBCODE|CTEAMLEADERCODE|CINTRODUCERCODE|CRELATIONSHIPCODE|DDTOFTRAN|NDRAMOUNT|NCRAMOUNT|NBALANCE|CHARGEINTEREST|NINTONACBAL|NMARGIN|MVM|NDPCVALUE|NSPANINTEREST|NDPCINT|EXCL_MVM|RFL_BNFT|NFOCOLVALUE|NNIFTYBENSTOCK|NNONNIFTYBENSTOCK|NNIFTYPOASTOCK|NNONNIFTYPOASTOCK|NNIFTYPERCENT";
                lnColumnWidth = "80|250|50|80|80|80|80|80|80|80|100|100|100|100|100|100|100|80|100|100|100|100|100|100|100|100|100|100|100";
                lcDataType = "C|C|C|C|C|C|C|C|C|D|NR|NR|NR|NR|NR|NR|NR|NR|NR|NR|NR|NR|NR|NR|NR|NR|NR|NR|NR";
                lcColumnVisible = "Y|Y|Y|N|N|N|N|N|N|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y";
                lcColumnSummary = "N|N|N|N|N|N|N|N|N|N|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y";
            }
            else if (Options == SpanInterest.Ledgerwise)
            {
                // Ledgerwise layout: 18 columns starting with the transaction date. Summaries are
                // set on a subset of the numeric columns, and Net Ledger Balance has none.
                lcFieldHeader = "Transaction Dt.|Client Code|Client Name|Terminal Code|Branch Code|Dealer Code|Family Code|Sub Code|Teamleader|Indtroducer|Relationship|Dr. Amount|Cr. Amount|Net Ledger Balance|No. Of Days|Interest Charged|Credit Interest|Total Interest";
                lcFieldName = "DTRANDATE|CCLIENTCODE|CCLIENTNAME|CTERMCODE|CBRANCHCODE|CDEALERCODE|CFAMILY|CSUBFAMILY|CTEAMLEADER|CINTRODUCERCODE|CRELATIONSHIPCODE|NLEDGERDEBIT|NLEDGERCREDIT|NLEDBALANCE|NNOOFDAYS|NCHARGEINTEREST|NCREDITINTEREST|NINTEREST";
                lnColumnWidth = "100|100|250|80|50|80|80|80|80|80|80|110|110|100|100|110|110|110";
                lcDataType = "D|C|C|C|C|C|C|C|C|C|C|NR|NR|NR|N|NR|NR|NR";
                lcColumnVisible = "Y|Y|Y|N|N|N|N|N|N|N|N|Y|Y|Y|Y|Y|Y|Y";
                lcColumnSummary = "N|N|N|N|N|N|N|N|N|N|N|Y|Y|N|Y|N|N|Y";
            }
            grdColumnGenerate.Generate(lcFieldHeader, lcFieldName, lcColumnVisible, lnColumnWidth, lcDataType, lcColumnSummary, grSpanIntCal, "");
        }

        /// <summary>
        /// Re-reads the checkboxes into locals that share names with the fields, so the stored
        /// refresh parameters are left untouched. It uses the print window's dates, the all-client
        /// checkbox and the current company's name and two address lines. It repeats the Charges
        /// Above and exchange checks from CommandRefresh before requesting the PDF.
        /// </summary>
        private void exportPDF(string fileName)
        {
            int tnCreditInterest = chkCreditInterest.IsChecked == true && chkCreditInterest.IsChecked != null ? 1 : 0;
            int tnExcludefo = chkExclFO.IsChecked == true && chkExclFO.IsChecked != null ? 1 : 0;
            int tnSetoff = chkSetOff.IsChecked == true && chkSetOff.IsChecked != null ? 1 : 0;
            string tcExchangecode = string.Empty;
            int tcIncludemargin = chkInclMar.IsChecked == true && chkInclMar.IsChecked != null ? 1 : 0;
            double tnChargeabove1 = 0;
            if (!string.IsNullOrWhiteSpace(ntxtIntAbove.Text))
            {
                tnChargeabove1 = Convert.ToDouble(ntxtIntAbove.Text);
                if (tnChargeabove1 < 0)
                {
                    MyMessageHelper.ShowMessage("Charges Above should not be Less than Zero");
                    return;
                }
            }
            // Convert.ToInt32 on the nullable IsChecked value gives 1 for true, and 0 for false or
            // null.
            int tcAllClient = Convert.ToInt32(chkAllClient.IsChecked);
            if (ccboExchange.SelectedItems.Count == 0)
            {
                MyMessageHelper.ShowMessage("Please Select Exchange to Retrieve Data");
            }
            else
            {
                var select = ccboExchange.SelectedItems;
                for (int i = 0; i <= select.Count - 1; i++)
                {
                    var objOption = (ExchangeMaster)select[i];
                    tcExchangecode = tcExchangecode + objOption.CODE + ",";
                }
                tcExchangecode = tcExchangecode.Substring(0, tcExchangecode.Length - 1);
                _ReportDataProxy = ServiceFactory.CreateReportDataClient();
                // The completion handler is attached before the call is started, and the timer is
                // shown once the request is on its way.
                _ReportDataProxy.GetSpaninterestcalculationPDFCompleted += new EventHandler<GetSpaninterestcalculationPDFCompletedEventArgs>(mMasterList_GetSpaninterestcalculationPDFCompleted);
                _ReportDataProxy.GetSpaninterestcalculationPDFAsync(Convert.ToString(ccboFirm.EditValue), dtpopfromDate.DateTime, dtpopToDate.DateTime, tnCreditInterest, tnExcludefo, tnSetoff, tcExchangecode, tcIncludemargin, tnChargeabove1, CurrentCompany.Companyname, fileName, tcAllClient, CurrentCompany.address1, CurrentCompany.address2);
                ShowTimer = true;
            }
        }
        #endregion

        /// <summary>
        /// Builds a name from a random number followed by the UTC time of day with colons and dots
        /// removed, plus ".txt". For example, 4821 and 13:05:09.1234567 give
        /// "48211305091234567.txt". The grid rows are compressed and uploaded under that name, and
        /// the upload completion passes the name on to exportPDF.
        /// </summary>
        private void ExportToPDF()
        {
            if (string.IsNullOrWhiteSpace(txtFileName.Text))
                MyMessageHelper.ShowMessage("Please Enter File Name", "Required");
            Random rand = new Random();
            string lcValue = string.Format("{0}{1}", rand.Next(1, 1000000), Convert.ToString(DateTime.UtcNow.TimeOfDay).Replace(":", "").Replace(".", "")) + ".txt";
            // The as-cast yields the list only when the grid holds span calculation rows.
            List<SpanInterestCalculationSC> objSpanInterestCalculation = grSpanIntCal.ItemsSource as List<SpanInterestCalculationSC>;
            byte[] lnResultStream = DeCompressor.ExecuteCompressInByte(objSpanInterestCalculation);
            objUploader = new Uploader(lcValue, lnResultStream);
            objUploader.UploadError += new EventHandler<UploadErrorEventArgs>(objUploader_UploadError);
            objUploader.FileUploadCompleted += new EventHandler<UploadItemEventArgs>(objUploader_FileUploadCompleted);
            objUploader.StartUpload();
            dxNetPrint.Close();
        }

        #endregion

        #region :: Services ::

        #region :: PAN Details ::

        /// <summary>
        /// Looks up the one client typed into ctxtAccountCode. Single quotes are doubled before
        /// going into the filter text, so O'B becomes O''B. The "PANDtls" user state tells the
        /// shared completion handler to treat the reply as a PAN lookup.
        /// </summary>
        private void ctxtAccountCode_LostFocus(object sender, RoutedEventArgs e)
        {
            if (!String.IsNullOrEmpty(ctxtAccountCode.Text))
            {
                ShowTimer = true;
                _MainReportProxy = ServiceFactory.CreateMainReportClient();
                _listAccounts = new List<ClientEntity>();
                string lcFilter = String.Format(" and Ldfibs.OOWNCODE ='{0}' ", ctxtAccountCode.Text.Replace("'", "''"));
                _MainReportProxy.getClientlisttableAsync(18, 0, string.Empty, "FIBSACCT", lcFilter, string.Empty, "Oracle", "PANDtls");
                _MainReportProxy.getClientlisttableCompleted += new EventHandler<getClientlisttableCompletedEventArgs>(_MainReportProxy_getClientlisttableCompleted);
            }
        }
        #endregion

        #region :: Search ::

        /// <summary>
        /// Every click creates a new search window and attaches its letter-filter, closed and done
        /// handlers. It rebuilds the columns and opens the window modally. Rows appear only after a
        /// letter filter is chosen.
        /// </summary>
        private void ButtonInfo_Click(object sender, RoutedEventArgs e)
        {
            frmSearch = new LDSearchWindow();
            frmSearch.molSelectedItems.Clear();
            frmSearch.RadioButtonChecked += new EventHandler(frmSearch_RadioButtonChecked);
            frmSearch.Closed += new EventHandler(frmSearch_Closed);
            frmSearch.SearchDone += new LDSearchWindow.WorkDoneEventHandler(frmSearch_SearchDone);
            SearchGridColumnGenerator();
            frmSearch.ShowDialog();
        }
        /// <summary>
        /// Appends the codes of rows ticked in the last search result to ctxtAccCode, trimmed and
        /// comma-separated. A comma is added first when the box already has text. For example, "A1"
        /// plus selected B2 and C3 gives "A1,B2,C3".
        /// </summary>
        void frmSearch_SearchDone(bool completedWork)
        {
            try
            {
                frmSearch.Hide();
                completedWork = false;
                frmSearch.DataContext = null;
                frmSearch.RadioButtonChecked -= new EventHandler(frmSearch_RadioButtonChecked);
                string tcCommaRequired = string.Empty;

                if (!string.IsNullOrWhiteSpace(ctxtAccCode.Text))
                    tcCommaRequired = ",";
                ctxtAccCode.Text = ctxtAccCode.Text + tcCommaRequired + string.Join(",", _listAccounts.Where(x => x.NSelect == true).Select(y => y.OOWNCODE.Trim()));
            }
            catch (System.Exception ex)
            {
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }



        }
        /// <summary>
        /// On close, the letter-filter handler is removed and the window's item source is cleared.
        /// </summary>
        void frmSearch_Closed(object sender, EventArgs e)
        {
            frmSearch.SearchDone -= new LDSearchWindow.WorkDoneEventHandler(frmSearch_SearchDone);
            frmSearch.RadioButtonChecked -= new EventHandler(frmSearch_RadioButtonChecked);
            frmSearch.SearchDone += new LDSearchWindow.WorkDoneEventHandler(frmSearch_SearchDone);
            frmSearch.ItemsSource = string.Empty;
        }

        /// <summary>
        /// The checked control's Content is the filter label. "0-9" keeps accounts whose first
        /// character code is outside 65–90, that is, not an uppercase A–Z letter. "All" drops the
        /// filter. Any other label becomes a LIKE prefix, so "B" gives "like 'B%'". Quotes in the
        /// label are doubled. The reply carries the "Search" user state.
        /// </summary>
        private void frmSearch_RadioButtonChecked(object sender, EventArgs e)
        {
            try
            {
                string sortExp = ((System.Windows.Controls.ContentControl)(sender)).Content.ToString();
                string lcWhereCls = string.Empty;
                if (!string.IsNullOrWhiteSpace(sortExp))
                {
                    if (sortExp == "0-9")
                        lcWhereCls = " And ASCII(Ldfibs.Fibsacct) NOT BETWEEN 65 and 90  ";
                    else
                        lcWhereCls = " And Ldfibs.Fibsacct like '" + sortExp.Replace("'", "''") + "%' ";
                }
                if (sortExp == "All")
                    lcWhereCls = string.Empty;
                frmSearch.GridControl.ShowLoadingPanel = true;
                _MainReportProxy = ServiceFactory.CreateMainReportClient();
                _MainReportProxy.getClientlisttableAsync(18, 0, "", "FIBSACCT", lcWhereCls, "", "Oracle", "Search");
                _MainReportProxy.getClientlisttableCompleted += new EventHandler<getClientlisttableCompletedEventArgs>(_MainReportProxy_getClientlisttableCompleted);
            }
            catch (System.Exception ex)
            {
                frmSearch.GridControl.ShowLoadingPanel = false;
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }
        #endregion
        /// <summary>
        /// Only Key.K is handled. It hides the shortcut panel that InfoClick shows, and Dispose
        /// detaches this handler from KeyUp.
        /// </summary>
        private void Form_Keydown(object sender, KeyEventArgs e)
        {
            try
            {
                switch (e.Key)
                {
                    case Key.K:
                        {
                            ShowShortcutKeyInfo = false;
                            break;
                        }
                }
            }
            catch (System.Exception ex)
            {
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Acts only when the item state's text is "Uploaded". It then unsubscribes and requests
        /// the PDF under the uploaded item's name.
        /// </summary>
        private void objUploader_FileUploadCompleted(object sender, UploadItemEventArgs e)
        {
            if (e.ItemInfo.State.ToString() == "Uploaded")
            {
                objUploader.FileUploadCompleted -= new EventHandler<UploadItemEventArgs>(objUploader_FileUploadCompleted);
                exportPDF(e.ItemInfo.Name);
            }
        }

        /// <summary>
        /// Removes itself before showing the upload error, so one failure is reported once.
        /// </summary>
        private void objUploader_UploadError(object sender, UploadErrorEventArgs e)
        {
            objUploader.UploadError -= new EventHandler<UploadErrorEventArgs>(objUploader_UploadError);
            MyMessageHelper.ShowMessage(e.Message);
        }

        /// <summary>
        /// Shared by the search and PAN lookups, which are told apart by UserState. It unsubscribes
        /// from the proxy currently held in the field and replaces _listAccounts with the reply.
        /// Search results are sorted by account name and shown in the search grid. Other results
        /// use the first row only: a non-empty PAN leads to a confirmation and the PAN form, while
        /// an empty PAN runs the calculation for the typed code straight away.
        /// </summary>
        private void _MainReportProxy_getClientlisttableCompleted(object sender, getClientlisttableCompletedEventArgs e)
        {
            _MainReportProxy.getClientlisttableCompleted -= new EventHandler<getClientlisttableCompletedEventArgs>(_MainReportProxy_getClientlisttableCompleted);
            ShowTimer = false;
            frmSearch.GridControl.ShowLoadingPanel = false;
            if (DeCompressor.ErrorHandle(e.Error, "") && DeCompressor.Execute(e.Result, out _listAccounts, false))
            {
                if (_listAccounts.Count > 0)
                {
                    if (e.UserState.Equals("Search"))
                    {
                        _listAccounts = _listAccounts.OrderBy(p => p.FIBSACCT).ToList();
                        frmSearch.ItemsSource = _listAccounts;
                    }
                    else
                    {
                        if (e.UserState.Equals("PANDtls"))
                        {
                            tcBranchCode = _listAccounts[0].BRCODE;
                            tcPanNumber = _listAccounts[0].PANNumber;
                        }
                        else
                        {
                            // Any user state other than "PANDtls" clears the branch and PAN sent
                            // to the calculation.
                            tcBranchCode = tcPanNumber = string.Empty;
                        }
                        if (!string.IsNullOrWhiteSpace(_listAccounts[0].PANNumber))
                        {
                            // Same single-use Closed pattern as in CommandExcel. Accepting opens
                            // the PAN form, seeded with the looked-up PAN, in a modal window.
                            // Declining only sets lPanError and runs no calculation.
                            EventHandler eventHandler = null;
                            eventHandler = (src1, res) =>
                            {
                                MyMessageHelper.Closed -= eventHandler;
                                if (MyMessageHelper.CloseFlag == true)
                                {
                                    lPanError = false;
                                    MyDxWindow wnd = new MyDxWindow();
                                    wnd.VerticalAlignment = VerticalAlignment.Center;
                                    wnd.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                                    wnd.Title = "Client PAN Details";
                                    objClientPANForm = new FenraTo.Common.ClientPAN(tcPanNumber, wnd);
                                    wnd.Content = objClientPANForm;
                                    wnd._CurrActionControl = objClientPANForm.navCrud;
                                    objClientPANForm.OkClickEvent += new EventHandler(objClientPANForm_OkClickEvent);
                                    objClientPANForm.CloseEvent += new EventHandler(objClientPANForm_CloseEvent);
                                    wnd.ShowDialog();
                                }
                                else
                                {
                                    lPanError = true;
                                }
                            };
                            MyMessageHelper.Closed += eventHandler;
                            MyMessageHelper.ShowConfirmation(string.Format("Client does not exist to your branch. Please Enter PAN Number", "Client Mapping Problem"));
                        }
                        else
                        {
                            tcClientfilter = ctxtAccountCode.Text;
                            CallSpanInterestCal();
                        }
                    }
                }
                else
                {
                    ShowTimer = false;
                    MyMessageHelper.ShowMessage("Details does not exists for entered Client.", "No Data", ctxtAccCode);
                }
            }
            else
            {
                // A failed or undecodable reply also clears the main grid, so no earlier result
                // stays on screen.
                ShowTimer = false;
                grSpanIntCal.ItemsSource = null;
                MyMessageHelper.ShowMessage("Details does not exists for entered Client.", "No Data", ctxtAccCode);
            }
        }

        /// <summary>
        /// Closing the PAN form clears the grid. A blank PAN field on the form also sets lPanError.
        /// </summary>
        private void objClientPANForm_CloseEvent(object sender, EventArgs e)
        {
            grSpanIntCal.ItemsSource = null;
            if (string.IsNullOrWhiteSpace(objClientPANForm.tcPANEmpty))
                lPanError = true;
        }

        /// <summary>
        /// Confirming on the PAN form runs the calculation restricted to the single typed client
        /// code.
        /// </summary>
        private void objClientPANForm_OkClickEvent(object sender, EventArgs e)
        {
            tcClientfilter = ctxtAccountCode.Text;
            CallSpanInterestCal();
        }

        /// <summary>
        /// The reply holds two packed lists: index 0 is firms and index 1 is exchanges. Ledgerwise
        /// preselects only the second exchange, while other modes select all of them. The firm
        /// whose trimmed number equals the current company's firm number is selected. If several
        /// match, the last one wins; if none match, nothing is selected.
        /// </summary>
        private void mMasterList_SpanIntCalFillDetailsCompleted(object sender, SpanIntCalFillDetailsCompletedEventArgs e)
        {
            _MISReportProxy.SpanIntCalFillDetailsCompleted -= new EventHandler<SpanIntCalFillDetailsCompletedEventArgs>(mMasterList_SpanIntCalFillDetailsCompleted);
            List<ListContainer> lstDetails = null;
            if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.Execute(e.Result, out lstDetails, true))
            {
                var lstFirm = DeCompressor.Execute<List<AllCompanies>>(lstDetails[0].ListItem);
                ccboExchange.ItemsSource = DeCompressor.Execute<List<ExchangeMaster>>(lstDetails[1].ListItem);
                ccboExchange.DisplayMember = "CODE";
                ccboExchange.ValueMember = "CODE";
                if (Options == SpanInterest.Ledgerwise)
                    ccboExchange.SelectedIndex = 1;
                else
                    ccboExchange.SelectAllItems();

                ccboFirm.ItemsSource = lstFirm;
                ccboFirm.ValueMember = "Firmnumber";
                ccboFirm.DisplayMember = "Firmnumber";

                for (int i = 0; i <= lstFirm.Count - 1; i++)
                {
                    if (lstFirm[i].Firmnumber.ToString().Trim() == CurrentCompany.Firmnumber)
                        ccboFirm.SelectedIndex = i;
                }
            }
        }

        /// <summary>
        /// Unsubscribes from the proxy that raised the event, then stamps the report date range on
        /// the grid view. On success it binds arbitrage rows, enables Excel but not Print, and
        /// collapses the selection panel.
        /// </summary>
        private void mClient_ArbitrageinterestCompleted(object sender, ArbitrageinterestCompletedEventArgs e)
        {
            ((MISReportServiceClient)sender).ArbitrageinterestCompleted -= new EventHandler<ArbitrageinterestCompletedEventArgs>(mClient_ArbitrageinterestCompleted);
            grVwSpanIntCal.RptStartDate = dtpfromDate.DateTime.ToString("dd/MM/yyyy");
            grVwSpanIntCal.RptEndDate = dtpToDate.DateTime.ToString("dd/MM/yyyy");
            List<ArbitrageinterestSC> objArbitrageinterestSC = new List<ArbitrageinterestSC>();
            if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.Execute(e.Result, out objArbitrageinterestSC, true))
            {
                grSpanIntCal.ItemsSource = objArbitrageinterestSC;
                EnableDisablebutton(true, true, false);
                grpSelection.IsCollapsed = true;
            }
            ShowTimer = false;
        }

        /// <summary>
        /// Clears the grid before decoding, so a failed call leaves it empty. On success it keeps
        /// the CSV name for Excel and the zip name for the PDF, rebuilds the rows from the zipped
        /// chunks with DeSerializeLarge, enables all three buttons and collapses the selection
        /// panel.
        /// </summary>
        private void mClient_SpaninterestcalculationCompleted(object sender, FenraTo.ReportDataProxy.SpaninterestcalculationCompletedEventArgs e)
        {
            ShowTimer = false;
            grVwSpanIntCal.RptStartDate = dtpfromDate.DateTime.ToString("dd/MM/yyyy");
            grVwSpanIntCal.RptEndDate = dtpToDate.DateTime.ToString("dd/MM/yyyy");
            ((ReportDataServiceClient)sender).SpaninterestcalculationCompleted -= new EventHandler<FenraTo.ReportDataProxy.SpaninterestcalculationCompletedEventArgs>(mClient_SpaninterestcalculationCompleted);
            List<clsZipFile> objSpanInterestCalculationSC = null;
            grSpanIntCal.ItemsSource = null;
            List<SpanInterestCalculationSC> objSpanInterestCalculation = new List<SpanInterestCalculationSC>();
            if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.Execute(e.Result, out objSpanInterestCalculationSC, true))
            { 
                CsvFileName = e.CsvFileName;
				ListFileName = e.Result.ZipName;
                objSpanInterestCalculation = DeCompressor.DeSerializeLarge<SpanInterestCalculationSC>(objSpanInterestCalculationSC, true);
                grSpanIntCal.ItemsSource = objSpanInterestCalculation;
                EnableDisablebutton(true, true, true);
                grpSelection.IsCollapsed = true;
            }  
        }

        /// <summary>
        /// After the user confirms, offers a save dialog named after txtFileName with ".zip" added,
        /// then writes the returned bytes as they are.
        /// </summary>
        private void mMasterList_GetSpaninterestcalculationPDFCompleted(object sender, GetSpaninterestcalculationPDFCompletedEventArgs e)
        {
            _ReportDataProxy.GetSpaninterestcalculationPDFCompleted -= new EventHandler<GetSpaninterestcalculationPDFCompletedEventArgs>(mMasterList_GetSpaninterestcalculationPDFCompleted);
            ShowTimer = false;
            if (DeCompressor.ErrorHandle(this, e.Error, ""))
            {
                EventHandler eventHandler = null;
                eventHandler = (src, res) =>
                {
                    MyMessageHelper.Closed -= eventHandler;
                    if (MyMessageHelper.CloseFlag == true)
                    {
                        byte[] lnResultStream = e.Result.ZipStream;
                        SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                        saveFileDialog1.DefaultExt = "*.zip";
                        saveFileDialog1.Filter = "zip File (*.zip)|*.zip|All files (*.*)|*.*";
                        saveFileDialog1.FileName = txtFileName.Text + ".zip";
                        saveFileDialog1.FilterIndex = 1;
                        if (saveFileDialog1.ShowDialog() == true)
                        {
                            System.IO.FileStream fs = (System.IO.FileStream)saveFileDialog1.OpenFile();
                            fs.Write(lnResultStream, 0, lnResultStream.Length);
                            fs.Close();
                            MyMessageHelper.ShowMessage("Saved Completed", "Files saved successfully");
                        }
                    }
                };
                MyMessageHelper.Closed += eventHandler;
                MyMessageHelper.ShowConfirmation("Do you want to Save ?");
            }
        }

        #endregion

        #region :: Private Methods ::

        #endregion

        #region :: Public Methods ::

        #region IBaseControl Members

        /// <summary>
        /// AutoScheduler matches no case, so its title is the empty string.
        /// </summary>
        public string GetTitle()
        {
            string tcTitle = string.Empty;
            switch (Options)
            {
                case SpanInterest.DelayedPayment:
                    tcTitle = "Delayed Payment Charges";
                    break;
                case SpanInterest.WorkingDetails:
                    tcTitle = "Complete Working Details";
                    break;
                case SpanInterest.Ledgerwise:
                    tcTitle = "Arbitrage Interest Calculation";
                    break;
            }
            return tcTitle;
        }
        /// <summary>
        /// Focus goes to the firm combo when the screen opens.
        /// </summary>
        public System.Windows.Controls.Control DefaultFocusableControl
        {
            get
            {
                return ccboFirm;
            }
        }
        /// <summary>
        /// This screen has no back-stage control, no CRUD control and no Excel parameters, so these
        /// members return null or do nothing.
        /// </summary>
        public AppControls.MyBackStage GetBackStageControl()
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

        /// <summary>
        /// Detaches every handler this class attached and aborts each live proxy. It then nulls the
        /// named controls, resources and layout containers. After it runs, the instance cannot be
        /// used again: every command touches controls that are now null. Event detachment comes
        /// before the references are nulled, because unsubscribing needs the objects.
        /// </summary>
        public void Dispose()
        {
            lstShortcutInfo.Clear();
            lstShortcutInfo = null;
            if (_listAccounts != null)
            {
                _listAccounts.Clear();
                _listAccounts = null;
            }

            if (dxNetPrint != null)
            {
                dxNetPrint.Content = null;
                dxNetPrint = null;
            }
            SpanIntCalAutoScheduler = null;
            if (objClientPANForm != null)
            {
                objClientPANForm.OkClickEvent -= new EventHandler(objClientPANForm_OkClickEvent);
                objClientPANForm.CloseEvent -= new EventHandler(objClientPANForm_CloseEvent);
                objClientPANForm.Content = null;
                objClientPANForm = null;
            }
            if (objUploader != null)
            {
                objUploader.UploadError -= new EventHandler<UploadErrorEventArgs>(objUploader_UploadError);
                objUploader.FileUploadCompleted -= new EventHandler<UploadItemEventArgs>(objUploader_FileUploadCompleted);
                objUploader = null;
            }
            if (frmSearch != null)
            {
                frmSearch.RadioButtonChecked -= new EventHandler(frmSearch_RadioButtonChecked);
                frmSearch.Closed -= new EventHandler(frmSearch_Closed);
                frmSearch.SearchDone -= new LDSearchWindow.WorkDoneEventHandler(frmSearch_SearchDone);
                frmSearch.Columns.Clear();
                frmSearch.ItemsSource = null;
                frmSearch.GridControl.Columns.Clear();
                frmSearch.GridControl.ItemsSource = null;
                frmSearch = null;
            }
            if (_MISReportProxy != null)
            {
                _MISReportProxy.SpanIntCalFillDetailsCompleted -= new EventHandler<SpanIntCalFillDetailsCompletedEventArgs>(mMasterList_SpanIntCalFillDetailsCompleted);
                _MISReportProxy.ArbitrageinterestCompleted -= new EventHandler<ArbitrageinterestCompletedEventArgs>(mClient_ArbitrageinterestCompleted);
                // Abort closes each service client immediately, and any reply still in flight is
                // dropped.
                _MISReportProxy.Abort();
                _MISReportProxy = null;
            }

            if (_ReportDataProxy != null)
            {
                _ReportDataProxy.GetSpaninterestcalculationPDFCompleted -= new EventHandler<GetSpaninterestcalculationPDFCompletedEventArgs>(mMasterList_GetSpaninterestcalculationPDFCompleted);
                _ReportDataProxy.SpaninterestcalculationCompleted -= new EventHandler<FenraTo.ReportDataProxy.SpaninterestcalculationCompletedEventArgs>(mClient_SpaninterestcalculationCompleted);
                _ReportDataProxy.Abort();
                _ReportDataProxy = null;
            }

            if (_MainReportProxy != null)
            {
                _MainReportProxy.getClientlisttableCompleted -= new EventHandler<getClientlisttableCompletedEventArgs>(_MainReportProxy_getClientlisttableCompleted);
                _MainReportProxy.Abort();
                _MainReportProxy = null;
            }

            if (_Proxyauthentctn != null)
            {
                _Proxyauthentctn.Abort();
                _Proxyauthentctn = null;
            }
            // Handlers are removed from controls such as ctxtAccountCode and btnSrch before those
            // fields are set to null below.
            this.KeyUp -= new KeyEventHandler(Form_Keydown);
            btnBasic = btnBasicWindow = null;
            tcPanNumber = null;
            tcExchangecode = tcClientfilter = tcBranchCode = lcColumnSummary = lcColumnVisible = lcDataType = lcFieldHeader = lcFieldName = lnColumnWidth = CsvFileName = ListFileName = null;
            tnChargeabove = 0; tnAngleSelection = tnCreditInterest = tnExcludefo = tnIncludemargin = tnSetoff = 0;
            ccboExchange.StyleSettings = null;
            cboSendOutputto.ItemsSource = ccboExchange.ItemsSource = ccboFirm.ItemsSource = null;
            ccboFirm = null;
            ccboExchange = cboSendOutputto = null;
            chkAllClient = chkCreditInterest = chkExclFO = chkInclMar = chkSetOff = null;
            grSpanIntCal.Columns.Clear();
            grSpanIntCal.ItemsSource = null;
            grSpanIntCal = null;
            grVwSpanIntCal = null;
            printtab = null;
            wndSpan.Content = null;
            wndSpan = null;
            ctxtAccCode = null;
            ctxtAccountCode.LostFocus -= new RoutedEventHandler(ctxtAccountCode_LostFocus);
            ctxtAccountCode = null;
            txtFileName = null;
            ntxtIntAbove = null;
            dtpfromDate = dtpopToDate = dtpopfromDate = dtpToDate = null;
            btnSrch.Click -= new RoutedEventHandler(ButtonInfo_Click);
            btnSrch = null;
            lcAcccode = lblTransactionDate = lblFirm = lblExchange = lblEndDate = layoutItem1 = null;
            // The named resources are set to null one by one before the whole dictionary is
            // cleared and dropped.
            Resources["BooleanToIntConverter"] = Resources["DispBrdrBrsh"] = Resources["BankRecoToColorConverter"] = Resources["BankRecoColumnTemplate"] = null;
            Resources.Clear();
            Resources = null;
            LayoutRoot1.DataContext = null;
            grpSelection.Children.Clear();
            LayoutRoot.Children.Clear();
            LayoutRoot1.Children.Clear();
            lytgAccDetails.Children.Clear();
            LayoutRoot = null;
            LayoutRoot1 = null;
            lytgAccDetails = grpSelection = null;
            DataContext = null;
            Content = null;
        }
        #endregion
    }
}
