/*
 * Runs a WPF screen that asks the server to compute beneficiary-holding DP charges or turnover
 * reversal brokerage, shows the results in grids, and exports them to Excel, CSV or a zipped PDF.
 * The option string passed to the constructor ("HoldingTra1629", "TurRevBrok" or
 * "brBenChgScheduler") picks the variant, and AppResources.BriroRex picks a reduced branch layout.
 * Together they decide which controls are shown, which grid columns are built, which lookup list
 * positions are read and which export paths exist. On load the layout is shaped, the navigation
 * buttons are wired and the lookup lists are fetched asynchronously. Refresh then packs the inputs
 * into a BenCharParam and either sends it to the report service or, for the scheduler, raises
 * BeneChrgAutoScheduler with it. The refresh reply fills CsvFileName, ListFileName and
 * dpChargesoffSetDetails, and the CSV, PDF and client-search paths check those and ask for a
 * refresh while they are empty.
 */
using AppControls;
using DevExpress.Data.Filtering;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Printing;
using DevExpress.XtraPrinting;
using FenraTo.DayToDayProxy;
using FenraTo.ReportDataProxy;
using Model;
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using System.ServiceModel;
using System.Windows;
using System.Windows.Input;
using System.Collections;
using System.ServiceModel.Channels;
using System.IO;
using Microsoft.Win32;
using System.Drawing.Imaging;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.Globalization;
using DevExpress.Xpf.LayoutControl;
using DevExpress.Xpf.Ribbon;
using System.Windows.Documents;
using System.Reflection;
using FenraTo.AuthenticationProxy;
using System.Web;
using System.Windows.Threading;
using System.Text;

namespace FenraTo.DayToDay.HoldingTransactionCharges
{
    public partial class BeneficaryCharges : BaseControl, IBaseControl
    {
        /// <summary>
        /// Raised only by the brBenChgScheduler variant of refresh, with the filled BenCharParam
        /// passed as the sender and empty EventArgs. No server call is made on that path, so the
        /// subscriber receives the whole request. Dispose sets the event to null, which drops every
        /// subscriber.
        /// </summary>
        public event EventHandler BeneChrgAutoScheduler;
        /// <summary>
        /// The narration master row last picked in cboNarration. fnNarrationClosed copies its four
        /// trimmed lines into the narration text boxes, which refresh sends unless BriroRex is set.
        /// </summary>
        modNarrationmaster LDcboNarration = new modNarrationmaster();
        /// <summary>
        /// These two strings are not read by any method here. Dispose clears them together with the
        /// other string fields.
        /// </summary>
        string ExchDetail = string.Empty;
        string OptionValue = string.Empty;
        /// <summary>
        /// These hold the settlement filter and the exchange, book type and group codes that
        /// getExchBookType derives from the leExchBookType selection. tcTempSettlement starts null
        /// and is first filled after the lookup load or when the book-type popup closes. Refresh
        /// sends it as tcDematfilter.
        /// </summary>
        string tcTempSettlement = null, tcExchangecode = string.Empty, tcBooktypecode = string.Empty, tcGroupCode = string.Empty;
        string tcDerivString = string.Empty;
        /// <summary>
        /// Both-side code ("Y" or another value from the Y/N table) read from cboBothSide each time
        /// a PDF is requested and passed to the PDF service.
        /// </summary>
        string cBothSide = string.Empty;
        /// <summary>
        /// Charge flags sent to the report service as text in the refresh flag string and as
        /// booleans in the PDF request. Refresh (holding variants) and PrintClickMethod reset all
        /// three to false, then set each one whose charge box holds something other than "0" or
        /// "0.00". In the TurRevBrok variant they stay false.
        /// </summary>
        bool bBenToPool = false, bOffMkt = false, bIntSettle = false;
        /// <summary>
        /// These names come from the last successful refresh. CsvFileName is needed by the server
        /// CSV download in ExcelFunction, and ListFileName by PrintClickMethod. While either is
        /// empty, its path shows the "click on Refresh" message instead of calling the service.
        /// </summary>
        string CsvFileName = string.Empty;
        string ListFileName = string.Empty;
        string OptionName = string.Empty;
        string lcFilter = string.Empty;
        /// <summary>
        /// These are the charge rows from the last HoldingTra1629 refresh. The same list is the
        /// source for the client search window.
        /// </summary>
        List<dpChargesOffSet> dpChargesoffSetDetails = new List<dpChargesOffSet>();
        /// <summary>
        /// This is the working list for the search window. UDSClickEvent and LoadClientList point
        /// it back at dpChargesoffSetDetails, so it is normally the same list object. It is
        /// replaced by a filtered copy only for the moment a filter is applied.
        /// </summary>
        List<dpChargesOffSet> dpTempChargesoffSetDetails = new List<dpChargesOffSet>();
        /// <summary>
        /// These rows feed the shortcut help grid. ShortCutBind fills the list once in the
        /// constructor.
        /// </summary>
        List<tbllds> lstShortcutInfo = new List<tbllds>();
        /// <summary>
        /// These are the client names or codes sent with a PDF request. The list is rebuilt on
        /// every PrintClickMethod call and stays empty when the whole client set is printed.
        /// </summary>
        List<dpChargesOffSet> ListCodeSorted = null;
        /// <summary>
        /// ListCode holds the raw comma-separated code text for the UDS print case. RangeName tells
        /// the PDF service how to read ListCodeSorted: "Range" for two name bounds and "UDS" for
        /// codes. It is cleared again when the PDF reply arrives.
        /// </summary>
        string ListCode = string.Empty, RangeName = string.Empty;
        /// <summary>
        /// The client search window currently open, if any. UDSClickEvent creates a new one on
        /// every click.
        /// </summary>
        LDSearchWindow frmSearch = null;
        /// <summary>
        /// The modal print-options window built by ExportClick. Its Closed handler sets this back
        /// to null.
        /// </summary>
        MyDxWindow dxWindow = null;
        /// <summary>
        /// These are the choices from the print-options dialog, replaced by the sender of
        /// OkClickEvent. PrintClickMethod reads the client selection from them, and the PDF reply
        /// handler reads the file name.
        /// </summary>
        PrintOptionsSC _PrintOptionsSC = new PrintOptionsSC();
        /// <summary>
        /// Names the print-option field the search window serves: "UDS", "ClientFrom" or
        /// "ClientTo". The value is taken from the sender of UDSClickEvent and decides both the
        /// search columns and where the picked rows are written.
        /// </summary>
        string OptionCalledFor = string.Empty;
        /// <summary>
        /// The print-options user control shown inside dxWindow. Its Loaded, OK and UDS events are
        /// attached in ExportClick and detached in Dispose.
        /// </summary>
        BillPrintOption usrBillPrintOption = null;
        /// <summary>
        /// Service clients are created anew for each call and stored here, so completion handlers
        /// and Dispose reach the most recent one.
        /// </summary>
        DayToDayServiceClient _DayToDayProxy = null;
        ReportDataServiceClient _ReportDataProxy = null;
        AuthenticationServiceClient _Proxyauthentctn = null;
        /// <summary>
        /// These are scratch strings for SearchBox.Generate. GridColumnGenerator and
        /// GridSearchColumnGenerator overwrite all six on every call, so nothing carries over
        /// between calls.
        /// </summary>
        string lcFieldHeader = string.Empty, lnColumnWidth = string.Empty, lcDataType = string.Empty;
        string lcFieldName = string.Empty, lcColumnVisible = string.Empty, lcColumnSummary = string.Empty;
        /// <summary>
        /// Every column-building method replaces this with a new SearchBox before calling Generate.
        /// </summary>
        SearchBox grdColumnGenerate = new SearchBox();
        bool IsRangeFromSelected
        {
            get;
            set;
        }

        /// <summary>
        /// pOptionType selects the screen variant and is kept in OptionName for the life of the
        /// control. Layout, data loading and button wiring wait until BaseControl_Loaded, because
        /// they touch named controls and services.
        /// </summary>
        public BeneficaryCharges(string pOptionType)
        {
            InitializeComponent();
            OptionName = pOptionType;
            // ShortCutBind fills the help grid here, so the shortcut list is ready before the
            // control is first shown.
            ShortCutBind();
            // navCrud is registered as the action control that the base class uses for the
            // screen's commands.
            _CurrActionControl = navCrud;
        }
        #region Search Window
        /// <summary>
        /// Runs when the search window reports its result. The five comparer fields are cleared
        /// first. The chosen rows are then written into the print-option field named by
        /// OptionCalledFor, and the window is closed. Nothing happens when completedWork is false.
        /// </summary>
        void frmSearch_SearchDone(bool completedWork)
        {
            if (completedWork)
            {
                // All comparer state starts empty on each completed search, so earlier picks do
                // not affect the range checks below.
                FromComparer = string.Empty;
                FromComparerCode = string.Empty;
                ToComparer = string.Empty;
                ToComparerCode = string.Empty;
                Temp = string.Empty;
                // The focused row must be valid even on the UDS path, which reads the checked rows
                // instead of the focused one. With no focused row, nothing is copied.
                if (frmSearch.GridControl.IsValidRowHandle(frmSearch.TableView.FocusedRowHandle))
                {
                    // The UDS path collects every checked client; the ClientFrom and ClientTo
                    // paths take only the single focused row.
                    if (OptionCalledFor.Equals("UDS"))
                    {
                        // molSelectedItems holds selected objects grouped under keys. Each group's
                        // objects are flattened into one list, and only rows with NSelect set are
                        // kept below.
                        IList<dpChargesOffSet> myLstSelected = new List<dpChargesOffSet>();
                        string strFromCode = string.Empty;
                        for (int i = 0; i < frmSearch.molSelectedItems.Count; i++)
                        {
                            KeyValuePair<string, object> myPair = frmSearch.molSelectedItems.ElementAt(i);

                            foreach (object obj in myPair.Value as IList<object>)
                                myLstSelected.Add(obj as dpChargesOffSet);
                        }

                        // Each checked client code gets a trailing comma. Checking C1 and C2
                        // therefore builds "C1,C2,", which FormatUDSFiled splits and rejoins
                        // without empty entries.
                        foreach (var result in myLstSelected)
                        {
                            if (result.NSelect)
                                strFromCode += result.CCLIENTCODE + ",";
                        }
                        // New codes are appended after whatever the box already holds. Example:
                        // box "C1" with picks C2 and C3 gives FormatUDSFiled("", "C2,C3,") =
                        // "C2,C3", so the box becomes "C1,C2,C3".
                        Temp = string.Empty;
                        if (usrBillPrintOption.ctxtUdsSel.Text != null && usrBillPrintOption.ctxtUdsSel.Text != string.Empty)
                            Temp = usrBillPrintOption.ctxtUdsSel.Text + ",";
                        usrBillPrintOption.ctxtUdsSel.Text = Temp + FormatUDSFiled(FromComparerCode, strFromCode);
                    }
                    else
                    {
                        // The client and range paths use the focused row only. It is read as a
                        // dpChargesOffSet, the row type that LoadClientList binds to the search
                        // grid.
                        dpChargesOffSet tmpClient = frmSearch.GridControl.CurrentItem as dpChargesOffSet;
                        if (OptionCalledFor.Equals("ClientFrom"))
                        {
                            if (ToComparer.Trim() != string.Empty)
                            {
                                // string.Compare is culture-sensitive and returns a negative
                                // number when ToComparer sorts before the picked name. That case
                                // is rejected as a start name beyond the end, and both the field
                                // and FromComparer are emptied.
                                if (string.Compare(ToComparer, tmpClient.CCLIENTNAME) < 0)
                                {
                                    MyMessageHelper.ShowMessage("Start Account Name Should be small than End Account Name");
                                    usrBillPrintOption.ctxtClientFrom.Text = string.Empty;
                                    FromComparer = string.Empty;
                                }
                                else

                                {
                                    Temp = string.Empty;
                                    // The picked name is appended after a comma to any text
                                    // already in the field, so repeated picks build a list such as
                                    // "ALPHA,BETA".
                                    if (usrBillPrintOption.ctxtClientFrom.Text != null && usrBillPrintOption.ctxtClientFrom.Text != string.Empty)
                                        Temp = usrBillPrintOption.ctxtClientFrom.Text + ",";
                                    usrBillPrintOption.ctxtClientFrom.Text = Temp + tmpClient.CCLIENTNAME;
                                    FromComparer = tmpClient.CCLIENTNAME;
                                }
                            }
                            else
                            {
                                // When no end name is held, the pick is appended the same way, and
                                // both its name and code are kept as the From bounds.
                                Temp = string.Empty;
                                if (usrBillPrintOption.ctxtClientFrom.Text != null && usrBillPrintOption.ctxtClientFrom.Text != string.Empty)
                                    Temp = usrBillPrintOption.ctxtClientFrom.Text + ",";
                                usrBillPrintOption.ctxtClientFrom.Text = Temp + tmpClient.CCLIENTNAME;
                                FromComparer = tmpClient.CCLIENTNAME;
                                FromComparerCode = tmpClient.CCLIENTCODE;
                            }
                        }
                        else if (OptionCalledFor.Equals("ClientTo"))
                        {
                            // The end name is checked against the whole text of the From field,
                            // commas included. A From list such as "ALPHA,BETA" is therefore
                            // compared as one string.
                            if (usrBillPrintOption.ctxtClientFrom.Text.Trim() != string.Empty)
                            {
                                // A positive Compare means the From text sorts after the picked
                                // name. The To field is then emptied and the pick discarded. With
                                // an empty From field, the pick is neither checked nor written.
                                if (string.Compare(usrBillPrintOption.ctxtClientFrom.Text, tmpClient.CCLIENTNAME) > 0)
                                {
                                    MyMessageHelper.ShowMessage("End Account Name Should be greater than Start Account Name");
                                    usrBillPrintOption.ctxtClientTo.Text = string.Empty;
                                }
                                else
                                {
                                    Temp = string.Empty;
                                    if (usrBillPrintOption.ctxtClientTo.Text != null && usrBillPrintOption.ctxtClientTo.Text != string.Empty)
                                        Temp = usrBillPrintOption.ctxtClientTo.Text + ",";
                                    usrBillPrintOption.ctxtClientTo.Text = Temp + tmpClient.CCLIENTNAME;
                                    ToComparerCode = tmpClient.CCLIENTCODE;
                                }

                            }
                        }
                    }
                }
                // completedWork is a by-value parameter, so resetting it affects only this call.
                frmSearch.Close();
                completedWork = false;
            }
        }

        /// <summary>
        /// Dispose detaches this method from KeyUp. K hides the shortcut help that InfoClick shows.
        /// Any exception is written to the error log with the method name instead of reaching the
        /// user.
        /// </summary>
        private void Form_Keydown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                switch (e.Key)
                {
                    case Key.K:
                        // Other keys fall through the switch and do nothing here.
                        ShowShortcutKeyInfo = false;
                        break;
                }
            }
            catch (Exception res)
            {
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(res.Message, res.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }

        }

        /// <summary>
        /// Bound to the navigation bar's Info button through ButtonNavigation.
        /// </summary>
        private void InfoClick()
        {
            ShowShortcutKeyInfo = true;
        }

        /// <summary>
        /// Closing the narration popup and changing its selection both copy the chosen narration
        /// lines, so keyboard and mouse selection end in the same state.
        /// </summary>
        private void cboNarration_PopupClosed(object sender, ClosePopupEventArgs e)
        {
            fnNarrationClosed();
        }

        private void cboNarration_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            fnNarrationClosed();
        }

        /// <summary>
        /// Recomputes the settlement filter and codes whenever the exchange/book-type popup closes,
        /// but only once the lookup list has been loaded.
        /// </summary>
        private void leExchBookType_PopupClosed(object sender, ClosePopupEventArgs e)
        {
            if (leExchBookType.ItemsSource != null)
            {
                getExchBookType();
            }
        }

        /// <summary>
        /// Choosing index 0 in the Special JV combo re-enables the book type and settlement inputs.
        /// Other choices leave their enabled state unchanged.
        /// </summary>
        private void cboSpecialJV_LostFocus(object sender, RoutedEventArgs e)
        {
            if (cboSpecialJV.SelectedIndex == 0)
            {
                cboBkpTyp.IsEnabled = true;
                txtSettle.IsEnabled = true;
            }
        }

        /// <summary>
        /// Book types are fetched for the chosen exchange only while Special JV is at index 0 and
        /// the book-type combo is enabled. A new client is created on each call, and its completion
        /// handler detaches itself and fills cboBkpTyp.
        /// </summary>
        private void cboExch_LostFocus(object sender, RoutedEventArgs e)
        {
            string exchCode = ((ExchangeMaster)cboExch.SelectedItem).CODE;
            if (cboSpecialJV.SelectedIndex == 0 & cboBkpTyp.IsEnabled)
            {
                // The completion handler is attached after the async call starts. The reply is
                // raised later through the client's event, so the handler is in place by then.
                _DayToDayProxy = ServiceFactory.CreateDayToDayClient();
                _DayToDayProxy.BookTypeCodeAsync(exchCode, CurrentCompany.Firmnumber);
                _DayToDayProxy.BookTypeCodeCompleted += new EventHandler<BookTypeCodeCompletedEventArgs>(_DayToDayProxy_BookTypeCodeCompleted);
            }

        }
        #endregion

        #region Keyboard
        #region NettingScripwise
        /// <summary>
        /// Space toggles this combo's popup; other keys pass through unchanged.
        /// </summary>
        private void cbopScripOnce_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                if (cbopScripOnce.IsPopupOpen)
                {
                    cbopScripOnce.ClosePopup();
                }
                else
                {
                    cbopScripOnce.ShowPopup();
                }
            }
        }
        #endregion
        #region NettingFileGeneration
        /// <summary>
        /// Unlike cbopScripOnce, any key toggles this popup. The same holds for each combo key
        /// handler that follows.
        /// </summary>
        private void cboFileGen_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (cboFileGen.IsPopupOpen)
            {
                cboFileGen.ClosePopup();
            }
            else
            {
                cboFileGen.ShowPopup();
            }
        }
        #endregion
        #region BothSide
        /// <summary>
        /// Toggles the both-side popup on any key.
        /// </summary>
        private void cboBothSide_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (cboBothSide.IsPopupOpen)
            {
                cboBothSide.ClosePopup();
            }
            else
            {
                cboBothSide.ShowPopup();
            }
        }
        #endregion

        #region ExcludePOA
        /// <summary>
        /// Toggles the exclude-POA popup on any key.
        /// </summary>
        private void cboExcludePOA_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (cboExcludePOA.IsPopupOpen)
            {
                cboExcludePOA.ClosePopup();
            }
            else
            {
                cboExcludePOA.ShowPopup();
            }
        }
        #endregion ExcludePOA

        /// <summary>
        /// Toggles the Special JV popup on any key. Its choice is acted on in
        /// cboSpecialJV_LostFocus.
        /// </summary>
        private void cboSpecialJV_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (cboSpecialJV.IsPopupOpen)
            {
                cboSpecialJV.ClosePopup();
            }
            else
            {
                cboSpecialJV.ShowPopup();
            }

        }

        /// <summary>
        /// Toggles the exchange popup on any key. Leaving the combo can trigger the book-type fetch
        /// in cboExch_LostFocus.
        /// </summary>
        private void cboExch_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (cboExch.IsPopupOpen)
            {
                cboExch.ClosePopup();
            }
            else
            {
                cboExch.ShowPopup();
            }

        }

        /// <summary>
        /// Toggles the book-type popup on any key.
        /// </summary>
        private void cboBkpTyp_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (cboBkpTyp.IsPopupOpen)
            {
                cboBkpTyp.ClosePopup();
            }
            else
            {
                cboBkpTyp.ShowPopup();
            }

        }

        /// <summary>
        /// Toggles the valuation popup on any key.
        /// </summary>
        private void cboValutaion_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (cboValutaion.IsPopupOpen)
            {
                cboValutaion.ClosePopup();
            }
            else
            {
                cboValutaion.ShowPopup();
            }
        }
        #region ExcludeInactiveClient
        /// <summary>
        /// Toggles the exclude-inactive popup on any key.
        /// </summary>
        private void cboExcludeInActive_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (cboExcludeInActive.IsPopupOpen)
            {
                cboExcludeInActive.ClosePopup();
            }
            else
            {
                cboExcludeInActive.ShowPopup();
            }
        }
#endregion
        #endregion

        #region PopUpClickEvent
        /// <summary>
        /// Opens a fresh client search window for the print-option field named by the sender
        /// string. Columns are generated before the window is shown. Rows are bound later by
        /// LoadClientList, when the window raises RadioButtonChecked.
        /// </summary>
        private void usrBillPrintOption_UDSClickEvent(object sender, EventArgs e)
        {
            OptionCalledFor = (string)sender;
            frmSearch = new LDSearchWindow();
            frmSearch.RadioButtonChecked += frmSearch_RadioButtonChecked;
            frmSearch.SearchDone += new LDSearchWindow.WorkDoneEventHandler(frmSearch_SearchDone);
            // The working list is pointed at the loaded rows and every NSelect is cleared. Because
            // both fields refer to one list, the loaded rows lose any earlier checks too.
            dpTempChargesoffSetDetails = dpChargesoffSetDetails;
            dpTempChargesoffSetDetails.ForEach(X => X.NSelect = false);
            IsRangeFromSelected = false;
            // OptionCalledFor is set above before this call, because the column set depends on it.
            GridSearchColumnGenerator();
            frmSearch.Title = "Search Window";
            frmSearch.Show();
        }
        /// <summary>
        /// The sender carries the user's print choices. OutputIndex maps 0 to Printer, 1 to File, 2
        /// to Window Preview, 3 to Dos Preview and 4 to Export To PDF. Only index 4 continues to
        /// PrintClickMethod, and ExportClick presets and locks the combo at that index.
        /// </summary>
        private void usrBillPrintOption_OkClickEvent(object sender, EventArgs e)
        {
            _PrintOptionsSC = (PrintOptionsSC)sender;
            // The user control is detached from the window before it closes. Closing raises
            // Closed, whose handler clears dxWindow.
            dxWindow.Content = null;
            dxWindow.Close();

            _PrintOptionsSC.PrintOption = _PrintOptionsSC.OutputIndex == 0 ? "Printer" : _PrintOptionsSC.OutputIndex == 1 ? "File" : _PrintOptionsSC.OutputIndex == 2 ? "Window Preview" : _PrintOptionsSC.OutputIndex == 3 ? "Dos Preview" : _PrintOptionsSC.OutputIndex == 4 ? "Export To PDF" : string.Empty;
            // Any other output shows a message and sends no request.
            if (_PrintOptionsSC.PrintOption == "Export To PDF")
            {
                PrintClickMethod();
            }
            else
            {
                ShowInformation("Output Type not Enabled");
            }

        }

        /// <summary>
        /// Clears the dialog reference once the print-options window has closed.
        /// </summary>
        private void dxBillPrint_Closed(object sender, EventArgs e)
        {
            dxWindow = null;
        }


        /// <summary>
        /// The sender's content is the caption of the radio button that was clicked. The caption is
        /// stored in lcFilter and passed to LoadClientList, which filters by it.
        /// </summary>
        void frmSearch_RadioButtonChecked(object sender, EventArgs e)
        {
            lcFilter = ((ContentControl)sender).Content.ToString();
            if (lcFilter.Equals("All"))
            {
                // "All" becomes a single space, which trims to empty, and LoadClientList treats
                // that as no filter.
                lcFilter = " ";
            }
            if (lcFilter.Trim() != string.Empty)
            {
                if (lcFilter.Equals("0-9"))
                {
                    lcFilter = "0-9";
                }
            }
            // "0-9" and every other caption reach LoadClientList unchanged.
            LoadClientList(lcFilter);
        }
        #endregion
        #region Load Data
        /// <summary>
        /// These entries only describe shortcuts in the help grid; the actions themselves come from
        /// navCrud, as wired in ButtonNavigation.
        /// </summary>
        private void ShortCutBind()
        {
            lstShortcutInfo.Add(new tbllds() { STr1 = "Excel", STr2 = "Ctrl + X", STr3 = "Export to Excel" });
            lstShortcutInfo.Add(new tbllds() { STr1 = "Print File", STr2 = "Ctrl + P", STr3 = "Print Data" });
            lstShortcutInfo.Add(new tbllds() { STr1 = "Refresh", STr2 = "Ctrl + R", STr3 = "Refresh Data" });
            // The shortcut help grid is filled from lstShortcutInfo, with true passed as
            // FillGrid's second argument.
            ShortcutKeyInfo.FillGrid(lstShortcutInfo, true);
        }
        #endregion
        #region Export Printing
        /// <summary>
        /// Comparison state for the search window. frmSearch_SearchDone clears all five at the
        /// start of each completed search.
        /// </summary>
        string FromComparer = string.Empty, FromComparerCode = string.Empty, ToComparer = string.Empty;
        string ToComparerCode = string.Empty, Temp = string.Empty;
        #region Common Methods
        /// <summary>
        /// Appends each non-empty code from _NewString that is not already inside _OldString, then
        /// drops a leading comma. Example: old "A1" and new "B2,A1," give "A1,B2". Old "" and new
        /// "B2," give ",B2", which becomes "B2".
        /// </summary>
        private string FormatUDSFiled(string _OldString, string _NewString)
        {
            string _FormatedStr = string.Empty;
            _FormatedStr = _OldString;
            // Splitting on commas keeps empty pieces, such as the one after a trailing comma; the
            // Trim test below skips them.
            string[] myArr = _NewString.Split(new char[1] { ',' });
            foreach (string s in myArr)
            {
                if (s.Trim() != string.Empty)
                {
                    // This is a substring test against the original string only. "A1" is therefore
                    // skipped when old holds "A12", and a code repeated within _NewString is
                    // appended each time.
                    if (!(_OldString.Contains(s)))
                    {
                        _FormatedStr += string.Format(",{0}", s);
                    }
                }
            }
            // The leading comma appears only when _OldString was empty and at least one code was
            // added.
            if (_FormatedStr.Length > 0)
            {
                //To remove if First character was comma
                if (_FormatedStr.Substring(0, 1).Contains(','))
                {
                    _FormatedStr = _FormatedStr.Substring(1, _FormatedStr.Length - 1);
                }
            }
            return _FormatedStr;
        }
        #endregion
        #endregion
        /// <summary>
        /// The navigation bar calls these delegates, and each returns true after running. Print
        /// leads to ExportClick, which acts only in the HoldingTra1629 variant.
        /// </summary>
        private void ButtonNavigation()
        {
            navCrud.RefreshFunc = () =>
            { fnRefreshClick(); return true; };
            navCrud.ExportToExcelFunc = () =>
            { ExcelFunction(); return true; };
            navCrud.PrintFunc = () => { ExportClick(); return true; };
            navCrud.InfoFunc = () =>
            { InfoClick(); return true; };
            // Only Refresh starts enabled. The refresh reply enables Excel and Print once result
            // lists arrive.
            BtnEnableDissable(true, false, false);
        }
        #region Load
        /// <summary>
        /// Starts the asynchronous lookup load and the busy timer. The matching completion handler
        /// stops the timer, removes itself and binds the lists to the combos.
        /// </summary>
        private void LoadData()
        {
            ShowTimer = true;
            _DayToDayProxy = ServiceFactory.CreateDayToDayClient();
            // BriroRex installs request the branch lookup set with no option name. Other installs
            // pass OptionName, so the server returns the lists for that variant in the positions
            // read by _DayToDayProxy_FillBeneficaryChargesCompleted.
            if (AppResources.BriroRex)
            {
                _DayToDayProxy.FillBranchBeneficaryChargesAsync();
                _DayToDayProxy.FillBranchBeneficaryChargesCompleted += new EventHandler<FillBranchBeneficaryChargesCompletedEventArgs>(_DayToDayProxy_FillBranchBeneficaryChargesCompleted);
            }
            else
            {
                _DayToDayProxy.FillBeneficaryChargesAsync(OptionName);
                _DayToDayProxy.FillBeneficaryChargesCompleted += new EventHandler<FillBeneficaryChargesCompletedEventArgs>(_DayToDayProxy_FillBeneficaryChargesCompleted);
            }
        }
        #endregion
        /// <summary>
        /// Sets every date to today, bounded by the company start date and today. It then shapes
        /// the screen for the variant: turnover reversal, DP charges (with a reduced Dalvezo
        /// branch layout), or the scheduler, which hides the result tabs.
        /// </summary>
        private void fnEnableDisable()
        {
            #region Default  Values
            // These four date pickers are reset to today on every load.
            dtEntryDt.EditValue = DateTime.Today;
            dtMktRateDt.EditValue = DateTime.Today;
            dtStartDt.EditValue = DateTime.Today;
            dtToDate.EditValue = DateTime.Today;
            // Convert.ToDateTime parses CurrentCompany.Startdate with the current culture; the
            // parsed value becomes each picker's lower bound.
            dtEntryDt.MinValue = Convert.ToDateTime(CurrentCompany.Startdate);
            dtEntryDt.MaxValue = DateTime.Today;
            dtMktRateDt.MinValue = Convert.ToDateTime(CurrentCompany.Startdate);
            dtMktRateDt.MaxValue = DateTime.Today;
            dtStartDt.MinValue = Convert.ToDateTime(CurrentCompany.Startdate);
            dtStartDt.MaxValue = DateTime.Today;
            dtToDate.MinValue = Convert.ToDateTime(CurrentCompany.Startdate);
            dtToDate.MaxValue = DateTime.Today;
            #endregion
            #region Turnover Reversal Brokerage
            if (OptionName == "TurRevBrok")
            {
                // TurRevBrok reuses the per-scrip row for the brokerage set-off combo and relabels
                // the credit account row as the service tax set-off account. The market rate,
                // both-side and settlement charge groups are hidden.
                lytMktRate.Visibility = Visibility.Hidden;
                lytBothSideChAmt.Visibility = Visibility.Hidden;
                GrpSettlementChgs.Visibility = Visibility.Hidden;
                cbopScripOnce.Visibility = Visibility.Hidden;
                cboBrokSetOff.Visibility = Visibility.Visible;
                lytPerScripOnce.Label = "Brokerage Set Off A/c";
                lytCrAcc.Label = "ServiceTax Set Off A/c";
                tbDpChargeI.Header = "Turnover Brokerage";
                // Only grDpChargesI gets columns here. The second charges tab is hidden and the
                // first failure-log tab is shown, matching the grids that the refresh reply fills
                // for this variant.
                GridColumnGenerator("TurnOverChg");
                tbDpChargeII.Visibility = Visibility.Hidden;
                tbFailLog1.Visibility = Visibility.Visible;
                // Only the Excel button is made visible for TurRevBrok, because ExportClick has no
                // print path for this variant.
                navCrud.ShowExportToExcel = true;
            }
            #endregion
            #region Dalvezo Holding Transactions or Client Charges Scheduler
            else if (OptionName == "HoldingTra1629")
            {
                // The holding variant shows both Excel and Print; ExportClick builds its print
                // dialog.
                navCrud.ShowExportToExcel = true;
                navCrud.ShowPrint = true;
                if (AppResources.BriroRex)
                {
                    lytMktRate.Visibility = Visibility.Hidden;
                    lytDtSep.Visibility = Visibility.Hidden;
                    lytExch.Visibility = Visibility.Hidden;
                    lytFilePerScrip.Visibility = Visibility.Hidden;
                    lyiFileGen.Visibility = Visibility.Hidden;
                    lytSeriesCredit.Visibility = Visibility.Hidden;
                    lyiSpecialJV.Visibility = Visibility.Hidden;
                    lytExchBookType.Visibility = Visibility.Hidden;
                    lytJVBoth.Visibility = Visibility.Hidden;
                    lytSettleExclPOA.Visibility = Visibility.Hidden;
                    lyiSettlement.Visibility = Visibility.Hidden;
                    GrpSettlementChgs.Visibility = Visibility.Hidden;
                    lyiNarration.Visibility = Visibility.Hidden;
                    NarGrp.Visibility = Visibility.Hidden;
                    lytExclInActive.Visibility = Visibility.Hidden;
                    lytiExcludeInActiveBlank.Visibility = Visibility.Hidden;
                    // Disabled controls take no focus. Refresh still reads their selected items,
                    // which the branch load fills with defaults.
                    leExchBookType.IsEnabled = false;
                    cbopScripOnce.IsEnabled = false;
                    cboBothSide.IsEnabled = false;
                    cboExcludePOA.IsEnabled = false;
                    cboExcludeInActive.IsEnabled = false;
                    lyiPerScpBlank.Visibility = Visibility.Hidden;
                    lyiBothSideBlank.Visibility = Visibility.Hidden;
                    lyiExcludePOABlank.Visibility = Visibility.Hidden;
                    tbDpChargeI.Header = "DP Charges Branch";
                    tbDpChargeII.Visibility = Visibility.Hidden;
                    tbFailLog1.Visibility = Visibility.Hidden;
                    tbFailureLog.Visibility = Visibility.Hidden;
                    // The branch grid is the only grid given columns in this layout.
                    GridColumnGenerator("DalvezoBranch");
                }
                else
                {
                    // Outside BriroRex the holding variant builds both charge grids: DPCharge into
                    // grDpChargesI and DPChargeI into grDpChargesII.
                    GridColumnGenerator("DPCharge");
                    GridColumnGenerator("DPChargeI");
                }
            }
            #endregion
            else if (OptionName == "brBenChgScheduler")
            {
                // The scheduler variant gets no grid columns. Its refresh hands the request to
                // BeneChrgAutoScheduler and binds nothing.
                pLogDet.Visibility = Visibility.Hidden;
            }
        }
        /// <summary>
        /// Builds grid columns from six parallel pipe-separated strings: headers, bound field
        /// names, visibility Y/N, widths, data type codes and summary Y/N. The nth entry of every
        /// string describes the nth column, so adding a column means adding one entry at the same
        /// position in all six. An unknown GridName builds nothing.
        /// </summary>
        private void GridColumnGenerator(string GridName)
        {
            #region DPCharge
            // This column set shows client, scrip and branch with the ben-to-pool,
            // inter-settlement and off-market entry counts, quantities and values, ending in the
            // total value.
            if (GridName == "DPCharge")
            {
                grdColumnGenerate = new SearchBox();
                lcFieldHeader = "Client Code" + "|" + "Client Name" + "|" + "Scrip Code" + "|" + "Scrip Name" + "|" + "Branch Code" + "|" + "Mkt.Rate" + "|" + "Ben To Pool Total Entries" + "|" + "Ben To Pool Single Total Entries" + "|" + "Ben To Pool Total Entries Per Scrip" + "|" + "Ben To Pool Total Both Qty" + "|" + "Ben To Pool Total Single Qty" + "|" + "Inter Settle Entries" + "|" + "Inter Total Qty" + "|" + "No.Off Total Entries" + "|" + "No.Off Total Qty" + "|" + "Ben To Pool Both Value" + "|" + "Ben To Pool Single Value" + "|" + "Ben To Pool Total Value" + "|" + "Inter Settle Value" + "|" + "Off Total Value" + "|" + "Single POA Entry" + "|" + "Total Value";
                lnColumnWidth = "100" + "|" + "180" + "|" + "100" + "|" + "100" + "|" + "100" + "|" + "80" + "|" + "80" + "|" + "80" + "|" + "80" + "|" + "80" + "|" + "80" + "|" + "80" + "|" + "80" + "|" + "80" + "|" + "80" + "|" + "80" + "|" + "80" + "|" + "80" + "|" + "80" + "|" + "80" + "|" + "80" + "|" + "80";

                lcDataType = "C" + "|" + "C" + "|" + "C" + "|" + "C" + "|" + "C" + "|" + "N2" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N2" + "|" + "N2" + "|" + "N" + "|" + "N2" + "|" + "N" + "|" + "N2" + "|" + "N2" + "|" + "N2" + "|" + "N2" + "|" + "N2" + "|" + "N2" + "|" + "N2" + "|" + "N2";//C=Text BoxN2=2 Decimal Places

                // Field names are bound against the rows placed in the grid's ItemsSource. For
                // both charge grids those rows are dpChargesOffSet, so each name has to match a
                // property of that type.
                lcFieldName = "CCLIENTCODE" + "|" + "CCLIENTNAME" + "|" + "CSCRIPCODE" + "|" + "CSCRIPNAME" + "|" + "CBRANCHCODE" + "|" + "NMARKETRATE" + "|" + "NBENTOPOOLBOTHTOTALENTRIES" + "|" + "NBENTOPOOLSINGLETOTALENTRIES" + "|" + "NBENTOPOOLTOTALENTRIESPERSCRIP" + "|" + "NBENTOPOOLTOTALBOTHQUANTITY" + "|" + "NBENTOPOOLTOTALSINGLEQUANTITY" + "|" + "NINTERSETTLEENTRIES" + "|" + "NINTERTOTALQUANTITY" + "|" + "NOFFTOTALENTRIES" + "|" + "NOFFTOTALQUANTITY" + "|" + "NBENTOPOOLBOTHVALUE" + "|" + "NBENTOPOOLSINGLEVALUE" + "|" + "NBENTOPOOLTOTALVALUE" + "|" + "NINTERSETTLEVALUE" + "|" + "NOFFTOTALVALUE" + "|" + "NPOASINGLETOTALENTRIES" + "|" + "NTOTALVALUE";
                lcColumnVisible = "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y";//set your Column Visibility Y OR N
                lcColumnSummary = "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N";
                // The first charges grid has no summary column; every summary flag here is "N".
                grdColumnGenerate.Generate(lcFieldHeader, lcFieldName, lcColumnVisible, lnColumnWidth, lcDataType, lcColumnSummary, grDpChargesI, "");
            }
            #endregion
            #region DPChargeI
            else if (GridName == "DPChargeI")
            {
                grdColumnGenerate = new SearchBox();
                // This set is the first grid's layout with Exch, Book Type and Settlement (bound
                // to NVALLAN) inserted after the branch code.
                lcFieldHeader = "Client Code" + "|" + "Client Name" + "|" + "Scrip Code" + "|" + "Scrip Name" + "|" + "Branch Code" + "|" + "Exch" + "|" + "Book Type" + "|" + "Settlement" + "|" + "Mkt.Rate" + "|" + "Ben To Pool Total Entries" + "|" + "Ben To Pool Single Total Entries" + "|" + "Ben To Pool Total Entries Per Scrip" + "|" + "Ben To Pool Total Both Qty" + "|" + "Ben To Pool Total Single Qty" + "|" + "Inter Settle Entries" + "|" + "Inter Total Qty" + "|" + "No.Off Total Entries" + "|" + "No.Off Total Qty" + "|" + "Ben To Pool Both Value" + "|" + "Ben To Pool Single Value" + "|" + "Ben To Pool Total Value" + "|" + "Inter Settle Value" + "|" + "Off Total Value" + "|" + "Single POA Entry" + "|" + "Total Value";
                lnColumnWidth = "100" + "|" + "180" + "|" + "100" + "|" + "100" + "|" + "100" + "|" + "80" + "|" + "80" + "|" + "80" + "|" + "80" + "|" + "80" + "|" + "80" + "|" + "80" + "|" + "80" + "|" + "80" + "|" + "80" + "|" + "80" + "|" + "80" + "|" + "80" + "|" + "80" + "|" + "80" + "|" + "80" + "|" + "80" + "|" + "80" + "|" + "80" + "|" + "80";

                lcDataType = "C" + "|" + "C" + "|" + "C" + "|" + "C" + "|" + "C" + "|" + "C" + "|" + "C" + "|" + "N" + "|" + "N2" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N2" + "|" + "N2" + "|" + "N" + "|" + "N2" + "|" + "N" + "|" + "N2" + "|" + "N2" + "|" + "N2" + "|" + "N2" + "|" + "N2" + "|" + "N2" + "|" + "N2" + "|" + "N2" + "|" + "N2";//C=Text BoxN2=2 Decimal Places

                lcFieldName = "CCLIENTCODE" + "|" + "CCLIENTNAME" + "|" + "CSCRIPCODE" + "|" + "CSCRIPNAME" + "|" + "CBRANCHCODE" + "|" + "CEXCHCODE" + "|" + "CBOOKTYPE" + "|" + "NVALLAN" + "|" + "NMARKETRATE" + "|" + "NBENTOPOOLBOTHTOTALENTRIES" + "|" + "NBENTOPOOLSINGLETOTALENTRIES" + "|" + "NBENTOPOOLTOTALENTRIESPERSCRIP" + "|" + "NBENTOPOOLTOTALBOTHQUANTITY" + "|" + "NBENTOPOOLTOTALSINGLEQUANTITY" + "|" + "NINTERSETTLEENTRIES" + "|" + "NINTERTOTALQUANTITY" + "|" + "NOFFTOTALENTRIES" + "|" + "NOFFTOTALQUANTITY" + "|" + "NBENTOPOOLBOTHVALUE" + "|" + "NBENTOPOOLSINGLEVALUE" + "|" + "NBENTOPOOLTOTALVALUE" + "|" + "NINTERSETTLEVALUE" + "|" + "NOFFTOTALVALUE" + "|" + "NPOASINGLETOTALENTRIES" + "|" + "NTOTALVALUE";
                lcColumnVisible = "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y";//set your Column Visibility Y OR N
                // Only the last column, NTOTALVALUE, gets a summary in the second grid.
                lcColumnSummary = "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "Y";
                grdColumnGenerate.Generate(lcFieldHeader, lcFieldName, lcColumnVisible, lnColumnWidth, lcDataType, lcColumnSummary, grDpChargesII, "");
            }
            #endregion
            #region TurnOverChg
            else if (GridName == "TurnOverChg")
            {
                grdColumnGenerate = new SearchBox();
                lcFieldHeader = "Client Code" + "|" + "Client Name" + "|" + "Dealer Code" + "|" + "Family Code" + "|" + "Sub Code" + "|" + "Teamleader Code" + "|" + "Introducer Code" + "|" + "Relationship Code" + "|" + "Br. Code" + "|" + "Exch" + "|" + "Booktype" + "|" + "Booktpye Code" + "|" + "Del. Turnover" + "|" + "Sqoff. Turnover" + "|" + "Del. Brokerage" + "|" + "Sqoff. Brokerage" + "|" + "Service Tax" + "|" + "Service Tax Per" + "|" + "Job.Turn.Brok.Rate" + "|" + "Del.Turn. Brok. Rate" + "|" + "Del.Turn. Brokerage" + "|" + "Sqoff. Turn. Brokerage" + "|" + "Del. Diff" + "|" + "SqOff. Diff" + "|" + "Del. Service Tax Diff." + "|" + "SqOff Service Tax Diff";
                lnColumnWidth = "100" + "|" + "180" + "|" + "100" + "|" + "100" + "|" + "80" + "|" + "80" + "|" + "80" + "|" + "80" + "|" + "80" + "|" + "80" + "|" + "100" + "|" + "80" + "|" + "80" + "|" + "80" + "|" + "80" + "|" + "80" + "|" + "80" + "|" + "80" + "|" + "80" + "|" + "80" + "|" + "80" + "|" + "80" + "|" + "80" + "|" + "80" + "|" + "80" + "|" + "80";

                // N4 is used for the two brokerage rate columns, N2 for amounts and the tax
                // percentage, and C for codes and names.
                lcDataType = "C" + "|" + "C" + "|" + "C" + "|" + "C" + "|" + "C" + "|" + "C" + "|" + "C" + "|" + "C" + "|" + "C" + "|" + "C" + "|" + "C" + "|" + "C" + "|" + "N2" + "|" + "N2" + "|" + "N2" + "|" + "N2" + "|" + "N2" + "|" + "N2" + "|" + "N4" + "|" + "N4" + "|" + "N2" + "|" + "N2" + "|" + "N2" + "|" + "N2" + "|" + "N2" + "|" + "N2";//C=Text BoxN2=2 Decimal Places

                lcFieldName = "CCLIENTCODE" + "|" + "CCLIENTNAME" + "|" + "CDEALERCODE" + "|" + "CFAMILYCODE" + "|" + "CSUBCODE" + "|" + "CTEAMLEADERCODE" + "|" + "CINTRODUCERCODE" + "|" + "CRELATIONSHIPCODE" + "|" + "CBRANCHCODE" + "|" + "CEXCHCODE" + "|" + "CBOOKTYPE" + "|" + "CBOOKTYPECODE" + "|" + "NDELTURNOVER" + "|" + "NSQOFFTURNOVER" + "|" + "NDELBROKERAGE" + "|" + "NSQOFFBROKERAGE" + "|" + "NSERVICETAX" + "|" + "NSTAXPER" + "|" + "NJOBBROKRATE" + "|" + "NDELBROKRATE" + "|" + "NDELTOBRKG" + "|" + "NSQUPTOBRKG" + "|" + "NDELDIFF" + "|" + "NSQUPDIFF" + "|" + "NDELSTAXDIFF" + "|" + "NSQUPSTAXDIFF";
                // The dealer, family, sub, team leader, introducer, relationship, branch and
                // booktype-code columns are generated hidden.
                lcColumnVisible = "Y" + "|" + "Y" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "Y" + "|" + "Y" + "|" + "N" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y";//set your Column Visibility Y OR N
                // Summaries are on turnover, brokerage, service tax and the difference columns;
                // the tax percentage and the two rates have none.
                lcColumnSummary = "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y";
                grdColumnGenerate.Generate(lcFieldHeader, lcFieldName, lcColumnVisible, lnColumnWidth, lcDataType, lcColumnSummary, grDpChargesI, "");
            }
            #endregion
            #region Dalvezo Branch Grid
            else if (GridName == "DalvezoBranch")
            {
                grdColumnGenerate = new SearchBox();
                // The branch grid lists client, scrip, branch, exchange, book type, settlement,
                // ISIN, quantity and value.
                lcFieldHeader = "Client Code" + "|" + "Client Name" + "|" + "Scrip Code" + "|" + "Scrip Name" + "|" + "Branch Code" + "|" + "Exchange" + "|" + "Book Type" + "|" + "Settlement" + "|" + "ISIN" + "|" + "Quantity" + "|" + "Total Value";
                lnColumnWidth = "100" + "|" + "200" + "|" + "100" + "|" + "200" + "|" + "100" + "|" + "80" + "|" + "80" + "|" + "80" + "|" + "110" + "|" + "80" + "|" + "80";

                // Settlement is a plain number, ISIN is text, and only quantity and value carry
                // two decimals.
                lcDataType = "C" + "|" + "C" + "|" + "C" + "|" + "C" + "|" + "C" + "|" + "C" + "|" + "C" + "|" + "N" + "|" + "C" + "|" + "N2" + "|" + "N2"; //C=Text BoxN2=2 Decimal Places

                lcFieldName = "CCLIENTCODE" + "|" + "CCLIENTNAME" + "|" + "CSCRIPCODE" + "|" + "CSCRIPNAME" + "|" + "CBRANCHCODE" + "|" + "CEXCHCODE" + "|" + "CBOOKTYPE" + "|" + "NVALLAN" + "|" + "CISINCODE" + "|" + "NTOTALQTY" + "|" + "NTOTALVALUE";
                lcColumnVisible = "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y"; //set your Column Visibility Y OR N
                // Totals are shown for quantity and value only.
                lcColumnSummary = "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "Y" + "|" + "Y";
                grdColumnGenerate.Generate(lcFieldHeader, lcFieldName, lcColumnVisible, lnColumnWidth, lcDataType, lcColumnSummary, grDpChargesI, "");
            }
            #endregion
        }
        #region Refresh
        /// <summary>
        /// The arguments follow the navigation buttons in order: Refresh, Excel export, Print.
        /// </summary>
        private void BtnEnableDissable(bool Refresh, bool Excel, bool Print)
        {
            navCrud.EnableButton(ActionButtonType.Refresh, Refresh);
            navCrud.EnableButton(ActionButtonType.ExportToExcel, Excel);
            navCrud.EnableButton(ActionButtonType.Print, Print);
        }
        /// <summary>
        /// Runs only after the narration list is bound and some text is shown. Each narration line
        /// is trimmed before it fills its box.
        /// </summary>
        private void fnNarrationClosed()
        {
            if ((cboNarration.ItemsSource != null) & cboNarration.Text != string.Empty)
            {
                LDcboNarration = (modNarrationmaster)cboNarration.SelectedItem;
                txtNarration1.Text = LDcboNarration.NARRATION1.Trim();
                txtNarration2.Text = LDcboNarration.NARRATION2.Trim();
                txtNarration3.Text = LDcboNarration.NARRATION3.Trim();
                txtNarration4.Text = LDcboNarration.NARRATION4.Trim();
            }
        }

        /// <summary>
        /// The four fields are cleared first. Helper.ExchBook then returns the settlement filter
        /// and sets the three codes from the current leExchBookType selection.
        /// </summary>
        private void getExchBookType()
        {
            tcTempSettlement = string.Empty; tcExchangecode = string.Empty; tcBooktypecode = string.Empty; tcGroupCode = string.Empty;
            // The out parameters are always assigned by the call, so the codes reflect only the
            // latest selection.
            tcTempSettlement = Helper.ExchBook(leExchBookType, out tcExchangecode, out tcBooktypecode, out tcGroupCode);

            // For TurRevBrok every "Demat" in the returned filter becomes "Sauda" before refresh
            // sends it.
            if (OptionName == "TurRevBrok")
            {
                tcTempSettlement = tcTempSettlement.Replace("Demat", "Sauda");
            }
        }

        /// <summary>
        /// Reads the on-screen parameters and packs them into one BenCharParam. It then either
        /// hands the request to the scheduler subscriber or sends it to the report service with a
        /// flag string. Criteria_Check can stop the run before anything is read.
        /// </summary>
        private void fnRefreshClick()
        {
            double nBentopoolCharge = 0.00,
                nOffmktcharge = 0.00, nIntercharge = 0.00;
            int nInparat = 0, nBoth = 0, nClopening = 0;
            DateTime dMktRate = DateTime.Today;

            // ischkcriteria stays true in BriroRex mode, so the series check is the only
            // validation that can stop a run.
            bool ischkcriteria = true;
            // The series/month check runs only outside Dalvezo. In Dalvezo the series combo is
            // never filled, so reading it would fail.
            if (!AppResources.BriroRex)
                ischkcriteria = Criteria_Check();

            // Both stay empty unless their variant fills them below. The TurRevBrok flag string
            // therefore ends with an empty both-side code.
            string lcBothSide = string.Empty, cBrokSetOffAcc = string.Empty;

            #region Validation when one of Client Charges or UST is choosen
            if (ischkcriteria)
            {
                if (OptionName == "HoldingTra1629" || OptionName == "brBenChgScheduler")
                {
                    #region Validation when Ben ,Off &Interset text box is not filled
                    // Example: ben-to-pool "5", off-market "0.00" and an empty inter-settle box
                    // give charges 5, 0 and 0. Only bBenToPool is set true.
                    bBenToPool = false; bOffMkt = false; bIntSettle = false;
                    if (txtBenToPool.Text != string.Empty)
                    {
                        nBentopoolCharge = Convert.ToDouble(txtBenToPool.Text);
                        // Only the literal strings "0" and "0.00" count as zero. A value like
                        // "0.0" or "0.000" still sets the flag. These flags are fields and are
                        // reset to false at the start of each refresh.
                        if (Convert.ToString(txtBenToPool.EditValue) != "0" & Convert.ToString(txtBenToPool.EditValue) != "0.00")
                        {
                            bBenToPool = true;
                        }
                    }
                    if (txtOffmarket.Text != string.Empty)
                    {
                        nOffmktcharge = Convert.ToDouble(txtOffmarket.Text);
                        if (Convert.ToString(txtOffmarket.EditValue) != "0" & Convert.ToString(txtOffmarket.EditValue) != "0.00")
                        {
                            bOffMkt = true;
                        }
                    }
                    if (txtInterSettle.Text != string.Empty)
                    {
                        nIntercharge = Convert.ToDouble(txtInterSettle.Text);
                        if (Convert.ToString(txtInterSettle.EditValue) != "0" & Convert.ToString(txtInterSettle.EditValue) != "0.00")
                        {
                            bIntSettle = true;
                        }
                    }
                    #endregion
                    // Valuation code "V" sends tnInpercentage 1; any other code sends 0.
                    if (((tblld)cboValutaion.SelectedItem).Str1 == "V")
                    {
                        nInparat = 1;
                    }

                    // The market rate date is read only in the holding variants. TurRevBrok sends
                    // today, the value it was initialised with.
                    dMktRate = Convert.ToDateTime(dtMktRateDt.EditValue);
                    // Per-scrip-once and both-side send 1 for "Y" and 0 otherwise.
                    nClopening = ((tblld)cbopScripOnce.SelectedItem).Str1 == "Y" ? 1 : 0;
                     nBoth = ((tblld)cboBothSide.SelectedItem).Str1 == "Y" ? 1 : 0;

                    // The raw both-side code is also kept for the last position of the flag
                    // string.
                    lcBothSide = ((tblld)cboBothSide.SelectedItem).Str1;
                }
                else if (OptionName == "TurRevBrok")
                {
                    // TurRevBrok reads only the brokerage set-off account from the variant inputs.
                    // Its charges stay 0 and the valuation flags stay 0.
                    cBrokSetOffAcc = cboBrokSetOff.Text;
                }

                // Both grids are emptied before the request, so rows from an earlier run do not
                // remain on screen while the new run is pending.
                grDpChargesI.ItemsSource = null;
                grDpChargesII.ItemsSource = null;
                // The timer is switched off by the refresh reply handler, or directly below on the
                // scheduler path.
                ShowTimer = true;
                // Special JV "Y" sends the selected book type's group code and the settlement
                // number typed in txtSettle, or 0 when the box is blank. Any other choice sends an
                // empty code and 0.
                string cSpecialJV = ((tblld)cboSpecialJV.SelectedItem).Str1;
                string cSpecialBooktype = string.Empty;
                int nSpecialsettlement = 0;
                if (cSpecialJV == "Y")
                {
                    cSpecialBooktype = ((BookTypeDet)cboBkpTyp.SelectedItem).CGROUPCODE;
                    if (txtSettle.Text != string.Empty)
                    {
                        nSpecialsettlement = Convert.ToInt32(txtSettle.Text);
                    }
                }

                // Exclude-POA is sent as 1 when its combo shows "Y", otherwise 0.
                int lExcludePOA = 0;
                if (((tblld)cboExcludePOA.SelectedItem).Str1 == "Y")
                {
                    lExcludePOA = 1;
                }

                // The active-clients flag follows the exclude-inactive combo the same way: "Y"
                // gives 1.
                int llActiveOnly = 0;
                if (((tblld)cboExcludeInActive.SelectedItem).Str1 == "Y")
                {
                    llActiveOnly = 1;
                }
                // For the scheduler, apostrophes in the settlement filter are sent as '*'. The
                // field itself is changed, and it stays changed until getExchBookType recomputes
                // it.
                if (OptionName == "brBenChgScheduler")
                {
                    tcTempSettlement = tcTempSettlement.Replace("'", "*");
                }

                // The request object carries every parameter the server needs for one run. In
                // Dalvezo mode the series, exchange, narration and offset account are sent blank,
                // because those controls are hidden and never filled for the branch view. The
                // start and end dates are parsed from the displayed text with the dd/MM/yyyy mask
                // under en-GB, so a change to the DateEdit mask must be matched here or ParseExact
                // throws. tcSpecialbooktypecode carries cSpecialBooktype, which stays empty
                // unless Special JV is "Y".
                BenCharParam objbenCharActual = new BenCharParam
                {
                    tdStartdate = DateTime.ParseExact(dtStartDt.DisplayText, "dd/MM/yyyy", new CultureInfo("en-GB")),
                    tdEnddate = DateTime.ParseExact(dtToDate.DisplayText, "dd/MM/yyyy", new CultureInfo("en-GB")),
                    tnBentopoolcharge = nBentopoolCharge,
                    tnIntercharge = nIntercharge,
                    tnOffmarket = nOffmktcharge,
                    tdMarketdate = dMktRate,
                    tnInpercentage = nInparat,
                    tcSeriescode = AppResources.BriroRex ? "" : ((modSeriesmaster)cboSeriesCode.SelectedItem).SERIESCODE,
                    tcSeriestag = AppResources.BriroRex ? "" : "JV",
                    tcExchcode = AppResources.BriroRex ? "" : ((ExchangeMaster)cboExch.SelectedItem).CODE,
                    tcNarrationline1 = AppResources.BriroRex ? "" : txtNarration1.Text,
                    tcNarrationline2 = AppResources.BriroRex ? "" : txtNarration2.Text,
                    tcNarrationline3 = AppResources.BriroRex ? "" : txtNarration3.Text,
                    tcNarrationline4 = AppResources.BriroRex ? "" : txtNarration4.Text,
                    tcSpecialjv = cSpecialJV,
                    tcOffsetaccount = AppResources.BriroRex ? "" : cboCrAccount.Text,
                    tdJournaldate = Convert.ToDateTime(dtEntryDt.EditValue),
                    tcSpecialbooktypecode = cSpecialBooktype,
                    tnSpecialvallan = nSpecialsettlement,
                    tnBothside = nBoth,
                    tnPerscriponlyonce = nClopening,
                    tcDematfilter = tcTempSettlement,
                    tcFileGenerate = ((tblld)cboFileGen.SelectedItem).Str1,
                    tcBroksetoffacc = cBrokSetOffAcc,
                    tnExcludePOA = lExcludePOA,
                    tnActiveclients = llActiveOnly,
                    tcRakshaksqlsource = string.Empty,
                    tcRakshaksqluser = string.Empty,
                    tcRakshaksqlpassword = string.Empty
                };

                // The scheduler path has no reply to wait for, so the busy timer is stopped right
                // after the event is raised.
                if (OptionName == "brBenChgScheduler")
                {
                    // The request object is passed as the event's sender; the subscriber must cast
                    // it back to BenCharParam.
                    BeneChrgAutoScheduler(objbenCharActual, new EventArgs());
                    ShowTimer = false;
                }
                else
                {
                    // The flag string is pipe-delimited in a fixed order: Dalvezo flag,
                    // ben-to-pool, off-market, inter-settlement, both-side code. An example is
                    // "False|True|False|True|N". The server splits it by position, so adding or
                    // reordering a field needs the same change on the receiving side.
                    StringBuilder sb = new StringBuilder();
                    // Convert.ToString on a bool gives "True" or "False", so a run might send
                    // "False|True|False|False|N".
                    sb.Append(Convert.ToString(AppResources.BriroRex)); sb.Append("|"); sb.Append(Convert.ToString(bBenToPool));
                    sb.Append("|"); sb.Append(Convert.ToString(bOffMkt)); sb.Append("|"); sb.Append(Convert.ToString(bIntSettle)); sb.Append("|"); sb.Append(lcBothSide);
                    string strSB = sb.ToString();

                    // A new report client is created per refresh and stored in the field. Its
                    // completion handler removes itself when the reply arrives.
                    _ReportDataProxy = ServiceFactory.CreateReportDataClient();
                    _ReportDataProxy.RefreshBenChgParamAsync(objbenCharActual, OptionName, strSB);
                    // The handler is attached after the call starts; the reply comes back through
                    // this event later.
                    _ReportDataProxy.RefreshBenChgParamCompleted += new EventHandler<RefreshBenChgParamCompletedEventArgs>(_ReportDataProxy_RefreshBenChgParamCompleted);
                }
            }
            #endregion
        }

        /// <summary>
        /// Checks the chosen series against the entry date. A failing check shows an error and
        /// makes refresh stop before anything is sent.
        /// </summary>
        private bool Criteria_Check()
        {
           string _Type = ((modSeriesmaster)cboSeriesCode.SelectedItem).SERIESTYPE;
            string _Month = ((modSeriesmaster)cboSeriesCode.SelectedItem).SERIESMONTH;
            // The entry month is formatted as two digits, so an entry on 15/04 gives "04".
            // SERIESMONTH must use the same two-digit form to match.
            string _entryDt = dtEntryDt.DateTime.ToString("MM");

            // Daily series compare calendar dates as dd/MM/yyyy text, so a time part in either
            // value does not matter.
            string _sSeries = ((modSeriesmaster)cboSeriesCode.SelectedItem).SERIESDATE.ToString("dd/MM/yyyy");
            string _sEntry = dtEntryDt.DateTime.ToString("dd/MM/yyyy");

            #region Process
            if (_Type == "Monthly")
            {
                if (_Month != _entryDt)
                {
                    MyMessageHelper.ShowError("Series Selection Issue", "Series not available for the month selected");
                    return false;
                }
                return true;
            }
            else if (_Type == "Daily")
            {
                // The Daily check passes only when SERIESDATE falls on the entry date.
                if ((_sSeries) != (_sEntry))
                {
                    MyMessageHelper.ShowError("Series Selection Issue", "Series not available for the Series date selected");
                    return false;
                }
                return true;
            }

            #endregion
            // Any series type other than Monthly or Daily passes without a date check.
            return true;

        }

        /// <summary>
        /// Returns the first two characters, or the whole message when it is shorter. Examples: "99
        /// saved" gives "99", "9" gives "9", and "" gives "".
        /// </summary>
        private string SaveMsgPrefix(string msg)
        {
            return msg.Length < 2 ? msg : msg.Substring(0, 2);
        }

        /// <summary>
        /// In Dalvezo mode the visible grid is exported directly. Otherwise the user first chooses
        /// between the server-built CSV (Yes) and an export of the grid on the selected tab (No).
        /// The CSV needs the name returned by a refresh.
        /// </summary>
        private void ExcelFunction()
        {
            // For HoldingTra1629 each Excel click also sends an option-history call to the
            // authentication service. No reply handler is attached to it.
            if (OptionName == "HoldingTra1629")
            {
                _Proxyauthentctn = ServiceFactory.CreateAuthenticationClient();
                _Proxyauthentctn.OptionHistoryAsync("ClwiReport", "DP Charges - Excel Click", 1629);
            }

            // BriroRex installs export the visible grid directly, with no CSV question. The export
            // is skipped when the grid has no rows bound.
            if (AppResources.BriroRex)
            {
                if (grDpChargesI.ItemsSource != null)
                {
                    // The header is pipe-separated into lines for the financial year, the run date
                    // and the company start and end dates. Rows are sorted by client name, with
                    // "Cyan" passed as the alternate colour.
                    string _Header = "DP Charges for the Financial Year: " + CurrentCompany.FinancialYear + "|" + "Run Date : " + DateTime.Today + "|" + "Dates :" + CurrentCompany.Startdate + "  To :" + CurrentCompany.Enddate + "|";
                    string lcSortCol = "CCLIENTNAME";
                    string lcColorAlter = "Cyan";
                    string myStr = ExportToExcel.ExportDataGrid(grDpChargesI, "DP Charges I.xml", "DPCHGI", _Header, CurrentCompany.Companyname, lcSortCol, lcColorAlter, AppResources.XLVersion, 0);
                }
            }
            else
            {
                // Runs when the confirmation closes. CloseFlag true downloads the server CSV built
                // by the last refresh. False exports the grid on the selected tab, each under its
                // own file and sheet name.
                EventHandler hand = (src, res) =>
                {
                    if (MyMessageHelper.CloseFlag == true)
                    {
                        // CsvFileName is set only by a refresh reply, so before any refresh the
                        // user is told to refresh.
                        if (CsvFileName != string.Empty)
                        {
                            _ReportDataProxy = ServiceFactory.CreateReportDataClient();
                            _ReportDataProxy.BenChgCSVAsync(CsvFileName, OptionName);
                            _ReportDataProxy.BenChgCSVCompleted += new EventHandler<BenChgCSVCompletedEventArgs>(_ReportDataProxy_BenChgCSVCompleted);
                        }
                        else
                        {
                            MyMessageHelper.ShowError("Excel Generation Issue", "Data has not been Downloaded. Please click on Refresh Button");
                        }

                    }
                    else
                    {
                        // Each tab is checked in turn and only the first selected one is exported;
                        // each grid is exported only when rows are bound.
                        if (tbDpChargeI.IsSelected)
                        {
                            if (OptionName == "HoldingTra1629")
                            {
                                if (grDpChargesI.ItemsSource != null)
                                {
                                    string _Header = "DP Charges for the Financial Year: " + CurrentCompany.FinancialYear + "|" + "Run Date : " + DateTime.Today + "|" + "Dates :" + CurrentCompany.Startdate + "  To :" + CurrentCompany.Enddate + "|";
                                    string lcSortCol = "CCLIENTNAME";
                                    string lcColorAlter = "Cyan";
                                    string  myStr = ExportToExcel.ExportDataGrid(grDpChargesI, "DP Charges I.xml", "DPCHGI", _Header, CurrentCompany.Companyname, lcSortCol, lcColorAlter, AppResources.XLVersion, 0);
                                }
                                else
                                {
                                    ShowInformation("Data has not been Downloaded. Please click on Refresh Button", navCrud);
                                }
                            }
                            else if (OptionName == "TurRevBrok")
                            {
                                if (grDpChargesI.ItemsSource != null)
                                {
                                    string _Header = "Turnover Reversal Brokerage Details Financial Year: " + CurrentCompany.FinancialYear + "|" + "Run Date : " + DateTime.Today + "|" + "Dates :" + CurrentCompany.Startdate + "  To :" + CurrentCompany.Enddate + "|";
                                    string lcSortCol = "CCLIENTNAME";
                                    string lcColorAlter = "Cyan";
                                    string myStr = ExportToExcel.ExportDataGrid(grDpChargesI, "Turnover Reversal Brokerage.xml", "TuRevBrok", _Header, CurrentCompany.Companyname, lcSortCol, lcColorAlter, AppResources.XLVersion, 0);
                                }
                                else
                                {
                                    ShowInformation("Data has not been Downloaded. Please click on Refresh Button", navCrud);
                                }
                            }
                        }
                        else if (tbDpChargeII.IsSelected)
                        {
                            // The second charges tab is exported under "DP Charges II.xml", with
                            // the same sheet code as the first grid.
                            if (grDpChargesII.ItemsSource != null)
                            {
                                string _Header = "DP Charges for the Financial Year: " + CurrentCompany.FinancialYear + "|" + "Run Date : " + DateTime.Today + "|" + "Dates :" + CurrentCompany.Startdate + "  To :" + CurrentCompany.Enddate + "|";
                                string lcSortCol = "CCLIENTNAME";
                                string lcColorAlter = "Cyan";
                                string myStr = ExportToExcel.ExportDataGrid(grDpChargesII, "DP Charges II.xml", "DPCHGI", _Header, CurrentCompany.Companyname, lcSortCol, lcColorAlter, AppResources.XLVersion, 0);
                            }
                            else
                            {
                                ShowInformation("Data has not been Downloaded. Please click on Refresh Button", navCrud);
                            }
                        }
                        else if (tbFailureLog.IsSelected)
                        {
                            // The failure logs are sorted by description rather than client name.
                            if (grFailLog.ItemsSource != null)
                            {
                                string _Header = "Failure Log Details Run Date : " + DateTime.Today + "|" + "Dates :" + CurrentCompany.Startdate + "  To :" + CurrentCompany.Enddate + "|";
                                string lcSortCol = "CDESCRIPTION";
                                string lcColorAlter = "Cyan";
                                string myStr = ExportToExcel.ExportDataGrid(grFailLog, "Failure Log.xml", "FailLog", _Header, CurrentCompany.Companyname, lcSortCol, lcColorAlter, AppResources.XLVersion, 0);
                            }
                            else
                            {
                                ShowInformation("Data has not been Downloaded. Please click on Refresh Button", navCrud);
                            }
                        }
                        else if (tbFailLog1.IsSelected)
                        {
                            if (grFail1Log.ItemsSource != null)
                            {
                                string _Header = "Failure Log Details Run Date : " + DateTime.Today + "|" + "Dates :" + CurrentCompany.Startdate + "  To :" + CurrentCompany.Enddate + "|";
                                string lcSortCol = "CDESCRIPTION";
                                string lcColorAlter = "Cyan";
                                string myStr = ExportToExcel.ExportDataGrid(grFail1Log, "Failure Log.xml", "FailLog", _Header, CurrentCompany.Companyname, lcSortCol, lcColorAlter, AppResources.XLVersion, 0);
                            }
                            else
                            {
                                ShowInformation("Data has not been Downloaded. Please click on Refresh Button", navCrud);
                            }
                        }
                    }
                };

                // The handler is added before the confirmation is shown, so it is in place when
                // the box closes.
                MyMessageHelper.Closed += hand;
                // The export choice waits for this box: CloseFlag true after closing leads to the
                // CSV download, and any other result leads to the grid export.
                MyMessageHelper.ShowConfirmation(string.Format("Would you Wish To Prepare the Csv file {0}?", "Beneficary Charges"));
            }
        }
        #endregion
        #region Export Click

        /// <summary>
        /// Only HoldingTra1629 has a print path. The dialog opens modally, and its OK and UDS
        /// events lead to PrintClickMethod and the client search window.
        /// </summary>
        private void ExportClick()
        {
            if (OptionName == "HoldingTra1629")
            {
                // A new options control and window are built on every Print click. Their handlers
                // are attached before the window is shown.
                usrBillPrintOption = new BillPrintOption();
                usrBillPrintOption.Loaded += new RoutedEventHandler(usrBillPrintOption_Loaded);
                usrBillPrintOption.ctxtFilename.Text = "BenCharges";
                usrBillPrintOption.ccboOutput.SelectedIndex = 4;
                usrBillPrintOption.ccboOutput.IsReadOnly = true;
                usrBillPrintOption.lytGrpCompany.Visibility = Visibility.Hidden;
                usrBillPrintOption.lytGrpReportOutput.Visibility = Visibility.Hidden;
                usrBillPrintOption.OkClickEvent += new EventHandler(usrBillPrintOption_OkClickEvent);
                usrBillPrintOption.UDSClickEvent += new EventHandler(usrBillPrintOption_UDSClickEvent);
                // The window's action control is the dialog's OK navigator, and its size follows
                // the content.
                dxWindow = new MyDxWindow { Top = 0, Left = 0, Title = "Beneficary Charges Printing", Content = usrBillPrintOption, WindowStartupLocation = WindowStartupLocation.CenterScreen, SizeToContent = SizeToContent.WidthAndHeight, ResizeMode = ResizeMode.NoResize };
                dxWindow._CurrActionControl = usrBillPrintOption.navPrintOk;
                // Focus is queued on the dispatcher, so it runs after the window content is shown.
                // The Loaded handler queues it again once the control is in the visual tree.
                Dispatcher.BeginInvoke(new Action(() => { usrBillPrintOption.ccboOutput.Focus(); }));
                dxWindow.Closed += new EventHandler(dxBillPrint_Closed);
                dxWindow.ShowDialog();
            }
        }

        /// <summary>
        /// Puts focus on the output combo after the options control loads.
        /// </summary>
        private void usrBillPrintOption_Loaded(object sender, RoutedEventArgs e)
        {
            Dispatcher.BeginInvoke(new Action(() => { usrBillPrintOption.ccboOutput.Focus(); }));
        }
        #endregion
        #region Search Window
        /// <summary>
        /// Builds the search grid columns for the current OptionCalledFor, so it must run after
        /// that field is set. The search window must already exist, because its GridControl
        /// receives the columns.
        /// </summary>
        public void GridSearchColumnGenerator()
        {
            grdColumnGenerate = new SearchBox();
            #region Common Code
            // UDS adds an NSelect column in front of code and name. frmSearch_SearchDone reads
            // that column to collect the checked clients.
            if (OptionCalledFor.Equals("UDS"))
            {
                lcFieldHeader = "Select" + "|" + "Client Code" + "|" + "Client Name";
                lcFieldName = "NSelect" + "|" + "CCLIENTCODE" + "|" + "CCLIENTNAME";
                lnColumnWidth = "70" + "|" + "100" + "|" + "250";
                lcDataType = "K" + "|" + "C" + "|" + "C";
                lcColumnVisible = "Y" + "|" + "Y" + "|" + "Y";
                lcColumnSummary = "N" + "|" + "N" + "|" + "N";
            }
            else
            {
                lcFieldHeader = "Client Code" + "|" + "Client Name";
                lcFieldName = "CCLIENTCODE" + "|" + "CCLIENTNAME";
                lnColumnWidth = "100" + "|" + "250";
                lcDataType = "C" + "|" + "C";
                lcColumnVisible = "Y" + "|" + "Y";
                lcColumnSummary = "N" + "|" + "N";
            }
            #endregion
            // Generate places the columns on frmSearch.GridControl, the grid that LoadClientList
            // later fills.
            grdColumnGenerate.Generate(lcFieldHeader, lcFieldName, lcColumnVisible, lnColumnWidth, lcDataType, lcColumnSummary, frmSearch.GridControl, "");
        }
        /// <summary>
        /// Filters the working list by the chosen caption, removes duplicates with ListComparer,
        /// sorts by code then name and binds the result to the search grid.
        /// </summary>
        private void LoadClientList(string lcFilter)
        {
            // An empty list means no refresh has returned charge rows yet, so nothing is bound.
            if (dpTempChargesoffSetDetails.Count > 0)
            {
                if (lcFilter.Trim() == string.Empty)
                {
                }
                else if (lcFilter.Trim() == "0-9")
                {
                    // "0-9" keeps clients whose name does not start with a letter, so digits and
                    // symbols are both kept.
                    dpTempChargesoffSetDetails = dpTempChargesoffSetDetails.Where(x => !char.IsLetter(x.CCLIENTNAME.ToArray()[0])).ToList();
                }
                else if (!lcFilter.Trim().Equals(string.Empty))
                {
                    // Any other non-blank caption keeps names that start with it. StartsWith is
                    // case-sensitive here, so "a" does not match "Alpha".
                    dpTempChargesoffSetDetails = dpTempChargesoffSetDetails.Where(x => x.CCLIENTNAME.StartsWith(lcFilter)).ToList();
                    
                }
                // ToList creates a new list, so the grid does not share the working list object.
                frmSearch.GridControl.ItemsSource = (dpTempChargesoffSetDetails.Distinct(new ListComparer())).OrderBy(p => p.CCLIENTCODE).ThenBy(p => p.CCLIENTNAME).ToList();
                // The working list points back to the full list afterwards, so each filter starts
                // from all loaded rows.
                dpTempChargesoffSetDetails = null;
                dpTempChargesoffSetDetails = dpChargesoffSetDetails;
            }
            else
            {
                // Shown when the search opens before any refresh has filled the list.
                ShowInformation("Data has not been Downloaded. Please click on Refresh Button");
            }
        }
        #endregion
        #region PrintClickMethod
        /// <summary>
        /// Needs ListFileName from a refresh. It rebuilds the charge flags from the current boxes,
        /// turns the print options into a client list and asks the report service for the PDF. The
        /// reply is saved in _ReportDataProxy_GetBenificiaryClientPDFCompleted.
        /// </summary>
        private void PrintClickMethod()
        {
            // Without a refresh there is no server file name, so the user is told to refresh and
            // no request is made.
            if (ListFileName != string.Empty)
            {
                ShowTimer = true;
                // A fresh list is used for every request, so earlier selections are not sent
                // again.
                ListCodeSorted = new List<dpChargesOffSet>();
                _ReportDataProxy = ServiceFactory.CreateReportDataClient();
                // The completion handler is attached before the async call below is made.
                _ReportDataProxy.GetBenificiaryClientPDFCompleted += new EventHandler<GetBenificiaryClientPDFCompletedEventArgs>(_ReportDataProxy_GetBenificiaryClientPDFCompleted);
                // chkAllClient checked sends 1, unchecked sends 0.
                int flag = Convert.ToInt32(chkAllClient.IsChecked);

                // The both-side code is read again here, so a change made after the refresh is
                // included in the PDF request.
                cBothSide = ((tblld)cboBothSide.SelectedItem).Str1;
                bBenToPool = false; bOffMkt = false; bIntSettle = false;
                // This uses the same "0"/"0.00" test as refresh but without the empty-text check.
                // An empty box, whose EditValue converts to "", therefore counts as a charge.
                if (Convert.ToString(txtBenToPool.EditValue) != "0" & Convert.ToString(txtBenToPool.EditValue) != "0.00")
                {
                    bBenToPool = true;
                }
                if (Convert.ToString(txtOffmarket.EditValue) != "0" & Convert.ToString(txtOffmarket.EditValue) != "0.00")
                {
                    bOffMkt = true;
                }

                if (Convert.ToString(txtInterSettle.EditValue) != "0" & Convert.ToString(txtInterSettle.EditValue) != "0.00")
                {
                    bIntSettle = true;
                }

                #region Client Code/Range
                // An alphabetical range sends the two name bounds as "Range". A code range sends
                // one code when both ends match and two codes otherwise, as "UDS". With
                // IsClientEntire set, no branch runs, the list stays empty and RangeName keeps its
                // current value.
                if (!_PrintOptionsSC.IsClientEntire & _PrintOptionsSC.IsAlphabeticalSelected & _PrintOptionsSC.IsRangeSelected)
                {
                    RangeName = "Range";
                    ListCodeSorted.Add(new dpChargesOffSet { CCLIENTNAME = _PrintOptionsSC.AlphaSelFrom });
                    ListCodeSorted.Add(new dpChargesOffSet { CCLIENTNAME = _PrintOptionsSC.AlphaSelTo });
                }
                else if (!_PrintOptionsSC.IsClientEntire & !_PrintOptionsSC.IsAlphabeticalSelected & _PrintOptionsSC.IsRangeSelected)
                {
                    RangeName = "UDS";
                    // Equal ends add a single code, so printing one client sends one entry rather
                    // than two identical ones.
                    if (_PrintOptionsSC.AlphaSelFrom.ToString() == _PrintOptionsSC.AlphaSelTo.ToString())
                        ListCodeSorted.Add(new dpChargesOffSet { CCLIENTCODE = _PrintOptionsSC.AlphaSelFrom });
                    else
                    {
                        ListCodeSorted.Add(new dpChargesOffSet { CCLIENTCODE = _PrintOptionsSC.AlphaSelFrom });
                        ListCodeSorted.Add(new dpChargesOffSet { CCLIENTCODE = _PrintOptionsSC.AlphaSelTo });
                    }
                }
                else if (!_PrintOptionsSC.IsClientEntire & !_PrintOptionsSC.IsRangeSelected)
                {
                    // When no range is selected, the typed UDS text is split into one code entry
                    // per comma-separated piece.
                    RangeName = "UDS";
                    ListCode = _PrintOptionsSC.UdsSelTxt;
                    // The split keeps empty entries, so "C1,C2," yields three rows, the last with
                    // an empty code.
                    string[] strList = ListCode.Split(new string[] { "," }, StringSplitOptions.None);
                    foreach (string str in strList)
                    {
                        ListCodeSorted.Add(new dpChargesOffSet { CCLIENTCODE = str.ToString() });
                    }
                }
                #endregion
                // Dates are taken from the pickers' DateTime values, while refresh parses their
                // display text. The company name and addresses go along for the PDF.
                _ReportDataProxy.GetBenificiaryClientPDFAsync(dtStartDt.DateTime, dtToDate.DateTime, CurrentCompany.Companyname, ListFileName, flag, CurrentCompany.address1, CurrentCompany.address2, cBothSide, bBenToPool, bOffMkt, bIntSettle, dtEntryDt.DateTime, ListCodeSorted, RangeName, AppResources.BriroRex);
            }
            else
            {
                ShowTimer = false;
                ShowInformation("Data has not been Downloaded. Please click on Refresh Button", navCrud);
            }
        }
        #endregion
        /// <summary>
        /// The reply is a list of compressed containers read by position: 0 exchange/book types, 1
        /// narrations, 2 series, 3 a Y/N table, 4 and 5 accounts whose meaning depends on the
        /// variant, 6 exchanges and 7 default charges. If the server changes that order, these
        /// indexes must change with it.
        /// </summary>
        private void _DayToDayProxy_FillBeneficaryChargesCompleted(object sender, FillBeneficaryChargesCompletedEventArgs e)
        {
            // The handler removes itself so a later reload does not bind the lists twice.
            _DayToDayProxy.FillBeneficaryChargesCompleted -= new EventHandler<FillBeneficaryChargesCompletedEventArgs>(_DayToDayProxy_FillBeneficaryChargesCompleted);
            ShowTimer = false;
            List<ListContainer> lst;
            // Nothing is bound unless ErrorHandle accepts the error state and the result
            // decompresses into the container list.
            if (DeCompressor.ErrorHandle(this, e.Error) && DeCompressor.Execute(e.Result, out lst))
            {
                if (lst != null)
                {
                    // Binding the book-type list lets the leExchBookType popup handler and
                    // getExchBookType run.
                    leExchBookType.ItemsSource = DeCompressor.Execute<List<ExchBookTypeEntity>>(lst[0].ListItem);

                    // Narrations are shown and selected by CODE; fnNarrationClosed reads the full
                    // row from SelectedItem.
                    cboNarration.ItemsSource = DeCompressor.Execute<List<modNarrationmaster>>(lst[1].ListItem);
                    cboNarration.DisplayMember = "CODE";
                    cboNarration.ValueMember = "CODE";

                    // The first series is preselected, which Criteria_Check reads on refresh.
                    cboSeriesCode.ItemsSource = DeCompressor.Execute<List<modSeriesmaster>>(lst[2].ListItem);
                    cboSeriesCode.DisplayMember = "SERIESCODE";
                    cboSeriesCode.ValueMember = "SERIESCODE";
                    cboSeriesCode.SelectedIndex = 0;

                    // One Y/N list backs several combos. Their default indexes differ: 0 for file
                    // generation, per-scrip and exclude-POA, and 1 for Special JV,
                    // exclude-inactive and both-side. Which value is the default therefore depends
                    // on the table's row order.
                    List<tblld> myTbl = DeCompressor.Execute<List<tblld>>(lst[3].ListItem);
                    cboFileGen.ItemsSource = myTbl;
                    cboFileGen.DisplayMember = "Str2";
                    cboFileGen.ValueMember = "Str1";
                    cboFileGen.SelectedIndex = 0;

                    // Special JV starts at index 1, so the book type and settlement inputs are
                    // re-enabled only after the user picks index 0.
                    cboSpecialJV.ItemsSource = myTbl;
                    cboSpecialJV.DisplayMember = "Str2";
                    cboSpecialJV.ValueMember = "Str1";
                    cboSpecialJV.SelectedIndex = 1;

                    cboExcludePOA.ItemsSource = myTbl;
                    cboExcludePOA.DisplayMember = "Str2";
                    cboExcludePOA.ValueMember = "Str1";
                    cboExcludePOA.SelectedIndex = 0;

                    cboExcludeInActive.ItemsSource = myTbl;
                    cboExcludeInActive.DisplayMember = "Str2";
                    cboExcludeInActive.ValueMember = "Str1";
                    cboExcludeInActive.SelectedIndex = 1;

                    // The holding variants read position 4 as the credit account and 5 as the
                    // valuation list. TurRevBrok reads 4 as the brokerage set-off account and 5 as
                    // the credit account.
                    if (OptionName == "HoldingTra1629" || OptionName == "brBenChgScheduler")
                    {
                        cbopScripOnce.ItemsSource = myTbl;
                        cbopScripOnce.DisplayMember = "Str2";
                        cbopScripOnce.ValueMember = "Str1";
                        cbopScripOnce.SelectedIndex = 0;

                        cboBothSide.ItemsSource = myTbl;
                        cboBothSide.DisplayMember = "Str2";
                        cboBothSide.ValueMember = "Str1";
                        cboBothSide.SelectedIndex = 1;
                        cboCrAccount.ItemsSource = DeCompressor.Execute<List<modClientlisttable>>(lst[4].ListItem);
                        cboCrAccount.DisplayMember = "OOWNCODE";
                        cboCrAccount.ValueMember = "OOWNCODE";
                        cboCrAccount.SelectedIndex = 0;

                        List<tblld> myTblVal = DeCompressor.Execute<List<tblld>>(lst[5].ListItem);
                        cboValutaion.ItemsSource = myTblVal;
                        cboValutaion.DisplayMember = "Str2";
                        cboValutaion.ValueMember = "Str1";
                        cboValutaion.SelectedIndex = 1;
                    }
                    else if (OptionName == "TurRevBrok")
                    {
                        // The TurRevBrok brokerage set-off list is shown and stored by OOWNCODE;
                        // refresh sends the combo's text.
                        cboBrokSetOff.ItemsSource = DeCompressor.Execute<List<modClientlisttable>>(lst[4].ListItem);
                        cboBrokSetOff.DisplayMember = "OOWNCODE";
                        cboBrokSetOff.ValueMember = "OOWNCODE";
                        cboBrokSetOff.SelectedIndex = 0;

                        cboCrAccount.ItemsSource = DeCompressor.Execute<List<modClientlisttable>>(lst[5].ListItem);
                        cboCrAccount.DisplayMember = "OOWNCODE";
                        cboCrAccount.ValueMember = "OOWNCODE";
                        cboCrAccount.SelectedIndex = 0;
                    }

                    // The first exchange is preselected; cboExch_LostFocus casts its selection
                    // when fetching book types.
                    cboExch.ItemsSource = DeCompressor.Execute<List<ExchangeMaster>>(lst[6].ListItem);
                    cboExch.DisplayMember = "CODE";
                    cboExch.ValueMember = "CODE";
                    cboExch.SelectedIndex = 0;

                    // Only the first row of the defaults list is read. Its values become the
                    // EditValue strings that the refresh and print zero tests compare with "0" and
                    // "0.00".
                    List<BeneficarySettlementCharges> BenSettleChgs = DeCompressor.Execute<List<BeneficarySettlementCharges>>(lst[7].ListItem);
                    txtBenToPool.EditValue = BenSettleChgs[0].NGLOBALBENTOPOOLCHG.ToString();
                    txtOffmarket.EditValue = BenSettleChgs[0].NOFFMARKETCHG.ToString();
                    txtInterSettle.EditValue = BenSettleChgs[0].NINTSETTLECHG.ToString();

                    // The settlement filter is computed right away for the holding variants, so a
                    // refresh made without opening the book-type popup still has one. TurRevBrok
                    // gets it only when that popup closes.
                    if (OptionName == "HoldingTra1629" || OptionName == "brBenChgScheduler")
                    {
                        getExchBookType();
                    }
                }
            }
        }

        /// <summary>
        /// Dalvezo branch load uses its own positions: 0 exchange/book type, 1 Y/N, 2 valuation, 3
        /// default charges. Here file generation defaults to index 1, unlike the non-branch load.
        /// </summary>
        private void _DayToDayProxy_FillBranchBeneficaryChargesCompleted(object sender, FillBranchBeneficaryChargesCompletedEventArgs e)
        {
            // The timer is stopped before the error check, so it also stops when the call fails.
            ShowTimer = false;
            _DayToDayProxy.FillBranchBeneficaryChargesCompleted -= new EventHandler<FillBranchBeneficaryChargesCompletedEventArgs>(_DayToDayProxy_FillBranchBeneficaryChargesCompleted);
            List<ListContainer> lst;
            if (DeCompressor.ErrorHandle(this, e.Error) && DeCompressor.Execute(e.Result, out lst))
            {
                if (lst != null)
                {
                    // The branch load binds only four positions. Narration, series, exchange and
                    // the account combos are left unbound, which is why refresh sends blanks for
                    // them in BriroRex mode.
                    leExchBookType.ItemsSource = DeCompressor.Execute<List<ExchBookTypeEntity>>(lst[0].ListItem);
                    List<tblld> lstTbl = DeCompressor.Execute<List<tblld>>(lst[1].ListItem);
                    cboFileGen.ItemsSource = lstTbl;
                    cboFileGen.DisplayMember = "Str2";
                    cboFileGen.ValueMember = "Str1";
                    cboFileGen.SelectedIndex = 1;

                    cbopScripOnce.ItemsSource = lstTbl;
                    cbopScripOnce.DisplayMember = "Str2";
                    cbopScripOnce.ValueMember = "Str1";
                    cbopScripOnce.SelectedIndex = 0;

                    cboBothSide.ItemsSource = lstTbl;
                    cboBothSide.DisplayMember = "Str2";
                    cboBothSide.ValueMember = "Str1";
                    cboBothSide.SelectedIndex = 1;

                    cboSpecialJV.ItemsSource = lstTbl;
                    cboSpecialJV.DisplayMember = "Str2";
                    cboSpecialJV.ValueMember = "Str1";
                    cboSpecialJV.SelectedIndex = 1;

                    cboExcludePOA.ItemsSource = lstTbl;
                    cboExcludePOA.DisplayMember = "Str2";
                    cboExcludePOA.ValueMember = "Str1";
                    cboExcludePOA.SelectedIndex = 0;

                    cboExcludeInActive.ItemsSource = lstTbl;
                    cboExcludeInActive.DisplayMember = "Str2";
                    cboExcludeInActive.ValueMember = "Str1";
                    cboExcludeInActive.SelectedIndex = 1;

                    // The valuation list is at position 2 here, and index 1 is preselected as in
                    // the other load.
                    List<tblld> myTblVal = DeCompressor.Execute<List<tblld>>(lst[2].ListItem);
                    cboValutaion.ItemsSource = myTblVal;
                    cboValutaion.DisplayMember = "Str2";
                    cboValutaion.ValueMember = "Str1";
                    cboValutaion.SelectedIndex = 1;

                    // Default charges are at position 3 here; as in the other load, only the first
                    // row is read.
                    List<BeneficarySettlementCharges> BenSettleChgs = DeCompressor.Execute<List<BeneficarySettlementCharges>>(lst[3].ListItem);
                    txtBenToPool.EditValue = BenSettleChgs[0].NGLOBALBENTOPOOLCHG.ToString();
                    txtOffmarket.EditValue = BenSettleChgs[0].NOFFMARKETCHG.ToString();
                    txtInterSettle.EditValue = BenSettleChgs[0].NINTSETTLECHG.ToString();
                    // The settlement filter is computed at once, so the first refresh already has
                    // it.
                    getExchBookType();
                }
            }
        }
        /// <summary>
        /// Handles the refresh reply. Report dates are copied to all four grid views. Then, by
        /// variant, the compressed row sets are unpacked into the grids and, when file generation
        /// is "Y", the user is offered the server zip.
        /// </summary>
        private void _ReportDataProxy_RefreshBenChgParamCompleted(object sender, RefreshBenChgParamCompletedEventArgs e)
        {
            // The handler removes itself before any other work, so a failed reply also leaves it
            // detached.
            _ReportDataProxy.RefreshBenChgParamCompleted -= new EventHandler<RefreshBenChgParamCompletedEventArgs>(_ReportDataProxy_RefreshBenChgParamCompleted);
            ShowTimer = false;

            List<ListContainer> lst = null; List<clsZipFile> myFile = null;
            // Excel and Print are switched off first and come back only when a result list
            // arrives.
            BtnEnableDissable(true, false, false);
            if (DeCompressor.ErrorHandle(this, e.Error) && DeCompressor.Execute(e.Result, out lst))
            {
                // cboFileGen's code is read when the reply arrives, so a change made while the
                // request was pending still counts.
                string cEachSeq = ((tblld)cboFileGen.SelectedItem).Str1;
                if (lst != null)
                {
                    // Excel and Print are enabled only after a reply that decompresses into a
                    // non-null container list.
                    BtnEnableDissable(true, true, true);
                    // The views receive the dates as dd/MM/yyyy text for the report date range.
                    grVwDpChargesI.RptStartDate = dtStartDt.DateTime.ToString("dd/MM/yyyy");
                    grVwDpChargesI.RptEndDate = dtToDate.DateTime.ToString("dd/MM/yyyy");

                    grVwDpChargesII.RptStartDate = dtStartDt.DateTime.ToString("dd/MM/yyyy");
                    grVwDpChargesII.RptEndDate = dtToDate.DateTime.ToString("dd/MM/yyyy");

                    grVw1FailLog.RptStartDate = dtStartDt.DateTime.ToString("dd/MM/yyyy");
                    grVw1FailLog.RptEndDate = dtToDate.DateTime.ToString("dd/MM/yyyy");

                    grVwFailLog.RptStartDate = dtStartDt.DateTime.ToString("dd/MM/yyyy");
                    grVwFailLog.RptEndDate = dtToDate.DateTime.ToString("dd/MM/yyyy");

                    // Only the HoldingTra1629 and TurRevBrok variants are handled. A reply for any
                    // other option binds no rows and keeps no file names.
                    if (OptionName == "HoldingTra1629")
                    {
                        // These names drive the later CSV download and PDF print. TurRevBrok sets
                        // only CsvFileName, and its print path does not exist.
                        CsvFileName = e.CsvFileName;
                        ListFileName = e.Result.ZipName;
                        // The parameter panel is collapsed once results arrive.
                        pDpChg.IsExpanded = false;
                        if (AppResources.BriroRex)
                        {
                            #region Dalvezo
                            // Position 0 holds zipped chunks that DeSerializeLarge turns into
                            // rows. The same list feeds grDpChargesI and the client search.
                            myFile = DeCompressor.Execute<List<clsZipFile>>(lst[0].ListItem);
                            dpChargesoffSetDetails = DeCompressor.DeSerializeLarge<dpChargesOffSet>(myFile, true);
                            myFile = null;
                            grDpChargesI.ItemsSource = dpChargesoffSetDetails;
                            #endregion
                        }
                        else
                        {
                            #region NonDalvezo
                            myFile = DeCompressor.Execute<List<clsZipFile>>(lst[0].ListItem);
                            dpChargesoffSetDetails = DeCompressor.DeSerializeLarge<dpChargesOffSet>(myFile, true);
                            myFile = null;
                            grDpChargesI.ItemsSource = dpChargesoffSetDetails;

                            // Position 1 holds the rows for the second charges grid.
                            List<dpChargesOffSet> lstData = new List<dpChargesOffSet>();
                            myFile = DeCompressor.Execute<List<clsZipFile>>(lst[1].ListItem);
                            lstData = DeCompressor.DeSerializeLarge<dpChargesOffSet>(myFile, true);
                            myFile = null;
                            grDpChargesII.ItemsSource = lstData;

                            // Position 2 holds the failure rows for this variant's failure-log
                            // tab.
                            List<modBeneficaryCharges> lstFailure = new List<modBeneficaryCharges>();
                            myFile = DeCompressor.Execute<List<clsZipFile>>(lst[2].ListItem);
                            lstFailure = DeCompressor.DeSerializeLarge<modBeneficaryCharges>(myFile, true);
                            myFile = null;
                            grFailLog.ItemsSource = lstFailure;
                            #endregion
                            // With file generation "Y", the user is asked before the server zip is
                            // saved. The database save results are reported after the file is
                            // written.
                            if (cEachSeq == "Y")
                            {
                                EventHandler hand = (src, res) =>
                                {
                                    if (MyMessageHelper.CloseFlag == true)
                                    {
                                        // Each confirmation builds its own SaveFileDialog. Nothing
                                        // is written if the user cancels it.
                                        SaveFileDialog f = new SaveFileDialog();
                                        f.DefaultExt = "*.zip";
                                        f.Filter = "zip File (*.zip)|*.txt|All files (*.*)|*.*";
                                        // The suggested file name is the server's zip name with
                                        // ".zip" added, and the server's bytes are written to the
                                        // chosen file unchanged.
                                        f.FileName = e.SaveFile.ZipName + ".zip";
                                        f.FilterIndex = 1;
                                        if (f.ShowDialog() == true)
                                        {
                                            // OpenFile opens the chosen path for writing. The byte
                                            // array is written whole, and the stream is closed
                                            // right after.
                                            FileStream stream = (FileStream)f.OpenFile();
                                            stream.Write(e.SaveFile.ZipStream, 0, e.SaveFile.ZipStream.Length);
                                            stream.Close();
                                            // A second message confirms the save. When it closes,
                                            // the database save results are reported.
                                            EventHandler hands = (srcs, ress) =>
                                            {
                                                if (MyMessageHelper.CloseFlag == true)
                                                {
                                                    // The server messages are read by their first two
                                                    // characters. "99" means that file was saved to the
                                                    // database, and an empty prefix means it was not
                                                    // produced. A message shorter than two characters
                                                    // is compared whole. Combinations not
                                                    // listed show no message.
                                                    if ((SaveMsgPrefix(e.jvSaveFileMsg) == "99") && (SaveMsgPrefix(e.dpSaveFileMsg) == "99"))
                                                    {
                                                        ShowInformation("Journal Voucher & DP Charges File Saved Successfully to Database");
                                                    }
                                                    else if ((SaveMsgPrefix(e.jvSaveFileMsg) == string.Empty) && (SaveMsgPrefix(e.dpSaveFileMsg) == "99"))
                                                    {
                                                        ShowInformation("DP Charges File Saved Successfully to Database");
                                                    }
                                                    else if ((SaveMsgPrefix(e.jvSaveFileMsg) == "99") && (SaveMsgPrefix(e.dpSaveFileMsg) == string.Empty))
                                                    {
                                                        ShowInformation("Journal Voucher File Saved Successfully to Database");
                                                    }
                                                }
                                            };
                                            // The second handler is added before its message is
                                            // shown, so it runs when that message closes.
                                            MyMessageHelper.Closed += hands;
                                            MyMessageHelper.ShowMessage("Files saved successfully");
                                        }

                                    }
                                };

                                // The first handler is added before the confirmation is shown.
                                MyMessageHelper.Closed += hand;
                                MyMessageHelper.ShowConfirmation(string.Format("Do you want to Save {0}?", "Journal Voucher Charges"));
                            }
                            else
                            {
                                // Without file generation, the database save result is reported
                                // straight away.
                                if ((SaveMsgPrefix(e.jvSaveFileMsg) == "99") && (SaveMsgPrefix(e.dpSaveFileMsg) == "99"))
                                {
                                    ShowInformation("Journal Voucher & DP Charges File Saved Successfully to Database");
                                }
                                else if ((SaveMsgPrefix(e.jvSaveFileMsg) == string.Empty) && (SaveMsgPrefix(e.dpSaveFileMsg) == "99"))
                                {
                                    ShowInformation("DP Charges File Saved Successfully to Database");
                                }
                                else if ((SaveMsgPrefix(e.jvSaveFileMsg) == "99") && (SaveMsgPrefix(e.dpSaveFileMsg) == string.Empty))
                                {
                                    ShowInformation("Journal Voucher File Saved Successfully to Database");
                                }
                            }
                        }
                    }
                    else if (OptionName == "TurRevBrok")
                    {
                        // The turnover grid binds ModTurnOverFinal rows, matching the TurnOverChg
                        // column set.
                        CsvFileName = e.CsvFileName;
                        pDpChg.IsExpanded = false;

                        // TurRevBrok reads positions 0 and 2. Position 1 is not used.
                        myFile = DeCompressor.Execute<List<clsZipFile>>(lst[0].ListItem);
                        List<ModTurnOverFinal> lstData = DeCompressor.DeSerializeLarge<ModTurnOverFinal>(myFile, true);
                        myFile = null;
                        grDpChargesI.ItemsSource = lstData;

                        List<modBeneficaryCharges> lstFailure = new List<modBeneficaryCharges>();
                        myFile = DeCompressor.Execute<List<clsZipFile>>(lst[2].ListItem);
                        lstFailure = DeCompressor.DeSerializeLarge<modBeneficaryCharges>(myFile, true);
                        myFile = null;
                        grFail1Log.ItemsSource = lstFailure;

                        // Position 2 is unpacked a second time, so both failure-log grids show the
                        // same rows.
                        List<modBeneficaryCharges> lstFailures = new List<modBeneficaryCharges>();
                        myFile = DeCompressor.Execute<List<clsZipFile>>(lst[2].ListItem);
                        lstFailures = DeCompressor.DeSerializeLarge<modBeneficaryCharges>(myFile, true);
                        myFile = null;
                        grFailLog.ItemsSource = lstFailures;

                        // TurRevBrok offers only the zip save, with no database save report
                        // afterwards.
                        if (cEachSeq == "Y")
                        {
                            EventHandler hand = (srce, rese) =>
                            {
                                if (MyMessageHelper.CloseFlag == true)
                                {
                                    SaveFileDialog f = new SaveFileDialog();
                                    f.DefaultExt = "*.zip";
                                    f.Filter = "zip File (*.zip)|*.txt|All files (*.*)|*.*";
                                    // Here the server's zip name is used as the file name without
                                    // adding ".zip".
                                    f.FileName = e.SaveFile.ZipName;
                                    f.FilterIndex = 1;
                                    if (f.ShowDialog() == true)
                                    {
                                        FileStream stream = (FileStream)f.OpenFile();
                                        stream.Write(e.SaveFile.ZipStream, 0, e.SaveFile.ZipStream.Length);
                                        stream.Close();
                                        // Confirms the save once the file is written and closed.
                                        ShowInformation("Files saved successfully");

                                    }

                                }
                            };

                            MyMessageHelper.Closed += hand;
                            MyMessageHelper.ShowConfirmation("Do you want to Save Turnover Reversal Brokerage?");
                        }
                    }
                }

            }
        }
        /// <summary>
        /// Asks before saving the CSV download. The handler removes itself first, and nothing is
        /// offered when ErrorHandle rejects the reply.
        /// </summary>
        private void _ReportDataProxy_BenChgCSVCompleted(object sender, BenChgCSVCompletedEventArgs e)
        {
            _ReportDataProxy.BenChgCSVCompleted -= new EventHandler<BenChgCSVCompletedEventArgs>(_ReportDataProxy_BenChgCSVCompleted);
            // Only the error state is checked here. The result is used directly, without the
            // decompression step that other replies go through.
            if (DeCompressor.ErrorHandle(this, e.Error))
            {
                EventHandler hand = (src, res) =>
                {
                    if (MyMessageHelper.CloseFlag == true)
                    {
                        SaveFileDialog f = new SaveFileDialog();
                        f.DefaultExt = "*.Zip";
                        f.Filter = "All files (*.Zip)|*.Zip";
                        // The suggested name swaps ".csv" for ".zip", so "BenChg.csv" becomes
                        // "BenChg.zip".
                        string MyString = e.Result.ZipName;
                        MyString = MyString.Replace(".csv", ".zip");
                        f.FileName = MyString;
                        if (f.ShowDialog() == true)
                        {
                            // BinaryWriter.Write(byte[]) writes the bytes with no length prefix,
                            // so the file holds exactly the server's zip content.
                            BinaryWriter writer = new BinaryWriter(f.OpenFile());
                            writer.Write(e.Result.ZipStream);
                            writer.Close();
                            ShowInformation("Csv file Downloaded Successfully");
                        }

                    }
                };

                MyMessageHelper.Closed += hand;
                MyMessageHelper.ShowConfirmation(string.Format("Would you Wish To Download the Csv file {0}?", "Beneficary Charges"));
            }
        }

        /// <summary>
        /// Fills cboBkpTyp with the book types for the chosen exchange. The handler removes itself
        /// and stops the timer.
        /// </summary>
        private void _DayToDayProxy_BookTypeCodeCompleted(object sender, BookTypeCodeCompletedEventArgs e)
        {
            _DayToDayProxy.BookTypeCodeCompleted -= new EventHandler<BookTypeCodeCompletedEventArgs>(_DayToDayProxy_BookTypeCodeCompleted);
            ShowTimer = false;
            List<BookTypeDet> lst = null;

            // The reply is decompressed straight into a book-type list; nothing is bound when that
            // fails.
            if (DeCompressor.ErrorHandle(this, e.Error) && DeCompressor.Execute<List<BookTypeDet>>(e.Result, out lst))
            {
                if (lst != null)
                {
                    // The value member is CGROUPCODE, which refresh sends as the special book type
                    // when Special JV is "Y". The first book type is preselected.
                    cboBkpTyp.ItemsSource = lst;
                    cboBkpTyp.DisplayMember = "CBOOKTYPE";
                    cboBkpTyp.ValueMember = "CGROUPCODE";
                    cboBkpTyp.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Stops the timer and clears RangeName, then asks before saving the PDF zip.
        /// </summary>
        private void _ReportDataProxy_GetBenificiaryClientPDFCompleted(object sender, GetBenificiaryClientPDFCompletedEventArgs e)
        {
            _ReportDataProxy.GetBenificiaryClientPDFCompleted += new EventHandler<GetBenificiaryClientPDFCompletedEventArgs>(_ReportDataProxy_GetBenificiaryClientPDFCompleted);
            ShowTimer = false;
            // RangeName is cleared even when the call failed, so the next print decides it again.
            RangeName = string.Empty;
            // The save prompt appears only when ErrorHandle accepts the reply.
            if (DeCompressor.ErrorHandle(this, e.Error))
            {
                EventHandler hand = (src, res) =>
                {
                    if (MyMessageHelper.CloseFlag == true)
                    {
                        try
                        {
                            byte[] ByteArray = e.Result.ZipStream;
                            SaveFileDialog f = new SaveFileDialog();
                            f.DefaultExt = "*.zip";
                            f.Filter = "zip File (*.zip)|*.zip|All files (*.*)|*.*";
                            // The suggested name is the print dialog's file name plus ".zip". That
                            // gives "BenCharges.zip" when ExportClick's default is kept.
                            f.FileName = _PrintOptionsSC.cFileName + ".zip";
                            f.FilterIndex = 1;
                            if (f.ShowDialog() == true)
                            {
                                // The whole byte array is written to the chosen file and the
                                // stream is closed before the message is shown.
                                FileStream stream = (FileStream)f.OpenFile();
                                stream.Write(ByteArray, 0, ByteArray.Length);
                                stream.Close();
                                ShowInformation("Files saved successfully");
                            }

                        }
                        catch (Exception ex)
                        {
                            // Any exception from the dialog or the file write is shown as an error
                            // instead of propagating.
                            MyMessageHelper.ShowError(ex.Message);
                        }
                    }
                };

                MyMessageHelper.Closed += hand;
                MyMessageHelper.ShowConfirmation("Data Exported Successfully. Click OK to Save?");
            }
        }

        /// <summary>
        /// Runs once: it detaches itself, shapes the layout and grid columns, wires the navigation
        /// buttons and starts the lookup load.
        /// </summary>
        private void BaseControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Detaching first means a later Loaded event, such as after re-parenting, does not
            // rebuild columns or reload lists.
            Loaded -= new RoutedEventHandler(BaseControl_Loaded);
            // fnEnableDisable runs before LoadData, so the grid columns and date limits are set
            // before the lists arrive.
            fnEnableDisable();
            ButtonNavigation();
            LoadData();
        }
        /// <summary>
        /// Returns the screen title for the variant. brBenChgScheduler and any other option get an
        /// empty title.
        /// </summary>
        public string GetTitle()
        {
            string lcTitle = string.Empty;
            if (OptionName == "HoldingTra1629")
                lcTitle = "DP Charges";
            else if (OptionName == "TurRevBrok")
                lcTitle = "TurnOver Reversal Brokerage";
            return lcTitle;
        }
        /// <summary>
        /// BriroRex installs focus the start date first; others focus the entry date.
        /// </summary>
        public Control DefaultFocusableControl
        {
            get { return AppResources.BriroRex ? (Control)dtStartDt : (Control)dtEntryDt; }
        }

        /// <summary>
        /// Unhooks every service, dialog and search-window handler, aborts the service clients,
        /// then drops the lists, grids and named controls. Afterwards the control cannot be used
        /// again, because the named controls it touches are null.
        /// </summary>
        public void Dispose()
        {
            #region Events Unregister
            // Each client's handlers are removed before Abort, so a reply still in flight cannot
            // reach the disposed controls.
            if (_DayToDayProxy != null)
            {
                _DayToDayProxy.FillBeneficaryChargesCompleted -= new EventHandler<FillBeneficaryChargesCompletedEventArgs>(_DayToDayProxy_FillBeneficaryChargesCompleted);
                _DayToDayProxy.FillBranchBeneficaryChargesCompleted -= new EventHandler<FillBranchBeneficaryChargesCompletedEventArgs>(_DayToDayProxy_FillBranchBeneficaryChargesCompleted);
                _DayToDayProxy.BookTypeCodeCompleted -= new EventHandler<BookTypeCodeCompletedEventArgs>(_DayToDayProxy_BookTypeCodeCompleted);
                _DayToDayProxy.Abort();
                _DayToDayProxy = null;
            }

            // All three report handlers are removed whether or not a call is pending; removing a
            // handler that is not attached has no effect.
            if (_ReportDataProxy != null)
            {
                _ReportDataProxy.RefreshBenChgParamCompleted -= new EventHandler<RefreshBenChgParamCompletedEventArgs>(_ReportDataProxy_RefreshBenChgParamCompleted);
                _ReportDataProxy.BenChgCSVCompleted -= new EventHandler<BenChgCSVCompletedEventArgs>(_ReportDataProxy_BenChgCSVCompleted);
                _ReportDataProxy.GetBenificiaryClientPDFCompleted -= new EventHandler<GetBenificiaryClientPDFCompletedEventArgs>(_ReportDataProxy_GetBenificiaryClientPDFCompleted);
                _ReportDataProxy.Abort();
                _ReportDataProxy = null;
            }

            // Only the client is aborted here; no reply handler was attached to it.
            if (_Proxyauthentctn != null)
            {
                _Proxyauthentctn.Abort();
                _Proxyauthentctn = null;
            }

            // The dialog's handlers are removed so it no longer refers to this control.
            if (usrBillPrintOption != null)
            {
                usrBillPrintOption.Loaded -= new RoutedEventHandler(usrBillPrintOption_Loaded);
                usrBillPrintOption.UDSClickEvent -= new EventHandler(usrBillPrintOption_UDSClickEvent);
                usrBillPrintOption.OkClickEvent -= new EventHandler(usrBillPrintOption_OkClickEvent);
                usrBillPrintOption = null;
            }

            // The search window's columns and rows are cleared before the reference is dropped.
            if (frmSearch != null)
            {
                frmSearch.SearchDone -= new LDSearchWindow.WorkDoneEventHandler(frmSearch_SearchDone);
                frmSearch.RadioButtonChecked -= new EventHandler(frmSearch_RadioButtonChecked);
                frmSearch.GridControl.Columns.Clear();
                frmSearch.GridControl.ItemsSource = null;
                frmSearch = null;
            }
            // The dialog window is emptied and its Closed handler removed.
            if (dxWindow != null)
            {
                dxWindow.Content = null;
                dxWindow.Closed -= new EventHandler(dxBillPrint_Closed);
                dxWindow = null;
            }
            #endregion
            #region Collection Cleaning
            // The shortcut list is cleared and then dropped.
            lstShortcutInfo.Clear(); lstShortcutInfo = null;
            // All string fields are set to null together.
            ExchDetail = OptionValue = tcTempSettlement = tcExchangecode = tcBooktypecode = tcGroupCode = tcDerivString = cBothSide = CsvFileName = ListFileName = OptionName = lcFilter = OptionCalledFor = lcFieldHeader = lnColumnWidth = lcDataType = lcFieldName = lcColumnVisible = lcColumnSummary = FromComparer = FromComparerCode = ToComparer = ToComparerCode = Temp = null;
            ListCodeSorted = null; dpChargesoffSetDetails = dpTempChargesoffSetDetails = null;
            ListCode = RangeName = null;
            _PrintOptionsSC = null;
            // Setting the event to null removes every scheduler subscriber at once.
            BeneChrgAutoScheduler = null;
            grdColumnGenerate = null;
            #endregion
            #region Unloaded

            // The key handler is taken off KeyUp, the event it is attached to.
            KeyUp -= new System.Windows.Input.KeyEventHandler(Form_Keydown);
            Loaded -= new RoutedEventHandler(BaseControl_Loaded);
            #endregion
            #region LookUp
            // Each lookup's event handlers are removed before the controls themselves are nulled
            // below.
            cboNarration.PopupClosed -= new ClosePopupEventHandler(cboNarration_PopupClosed);
            cboNarration.SelectedIndexChanged -= new RoutedEventHandler(cboNarration_SelectedIndexChanged);
            leExchBookType.PopupClosed -= new ClosePopupEventHandler(leExchBookType_PopupClosed);
            cboSpecialJV.LostFocus -= new RoutedEventHandler(cboSpecialJV_LostFocus);
            cboExch.LostFocus -= new RoutedEventHandler(cboExch_LostFocus);
            cbopScripOnce.KeyDown -= new System.Windows.Input.KeyEventHandler(cbopScripOnce_KeyDown);
            cboFileGen.KeyDown -= new System.Windows.Input.KeyEventHandler(cboFileGen_KeyDown);
            cboBothSide.KeyDown -= new System.Windows.Input.KeyEventHandler(cboBothSide_KeyDown);
            cboExcludePOA.KeyDown -= new System.Windows.Input.KeyEventHandler(cboExcludePOA_KeyDown);
            cboSpecialJV.KeyDown -= new System.Windows.Input.KeyEventHandler(cboSpecialJV_KeyDown);
            cboExch.KeyDown -= new System.Windows.Input.KeyEventHandler(cboExch_KeyDown);
            cboBkpTyp.KeyDown -= new System.Windows.Input.KeyEventHandler(cboBkpTyp_KeyDown);
            cboValutaion.KeyDown -= new System.Windows.Input.KeyEventHandler(cboValutaion_KeyDown);
            cboExcludeInActive.KeyDown -= new System.Windows.Input.KeyEventHandler(cboExcludeInActive_KeyDown);
            // Popup templates are cleared on the lookups that have them.
            cboBrokSetOff.PopupContentTemplate = cboCrAccount.PopupContentTemplate = cboNarration.PopupContentTemplate = cboSeriesCode.PopupContentTemplate = leExchBookType.PopupContentTemplate = null;
            leExchBookType = null;
            chkAllClient = null;

            // ItemsSource is cleared on every combo and grid in one chained assignment.
            cboBkpTyp.ItemsSource = cboBothSide.ItemsSource = cboBrokSetOff.ItemsSource = cboCrAccount.ItemsSource = cboExch.ItemsSource = cboExcludeInActive.ItemsSource = cboExcludePOA.ItemsSource = cboFileGen.ItemsSource = cboNarration.ItemsSource = cbopScripOnce.ItemsSource = cboSpecialJV.ItemsSource = cboValutaion.ItemsSource = grDpChargesI.ItemsSource = grDpChargesII.ItemsSource = grFail1Log.ItemsSource = grFailLog.ItemsSource = null;
            cboBkpTyp = null; cboBothSide = null; cboBrokSetOff = null; cboCrAccount = null; cboExch = null; cboExcludeInActive = null; cboExcludePOA = null; cboFileGen = null; cboNarration = null; cbopScripOnce = null; cboSeriesCode = null; cboSpecialJV = null; cboValutaion = null;
            #endregion
            #region Grid Columns & itemsourve
            // Grid columns are cleared before the grids are dropped.
            grDpChargesI.Columns.Clear();
            grDpChargesII.Columns.Clear();
            grFail1Log.Columns.Clear();
            grFailLog.Columns.Clear();

            grDpChargesI = grDpChargesII = grFail1Log = grFailLog = null;
            icFailureDesc = icVoucherNo = iFailcFailureDesc = iFailcVoucherNo = iFailnInCorrectVal = inInCorrectVal = null;
            grVwDpChargesI = grVwDpChargesII = grVw1FailLog = grVwFailLog = null;
            #endregion
            #region Text,Date,item Null
            txtBenToPool = txtInterSettle = txtNarration1 = txtNarration2 = txtNarration3 = txtNarration4 = txtOffmarket = txtSettle = null;
            dtEntryDt = dtMktRateDt = dtStartDt = dtToDate = null;
            #endregion
            #region tabcontrol
            // The tab control is emptied and its tabs' content cleared.
            tbDpCharges.Items.Clear();
            tbDpCharges.DataContext = null;
            tbDpCharges = null;

            tbDpChargeI.Content = tbDpChargeII.Content = tbFailLog1.Content = tbFailureLog.Content = null;
            tbDpChargeI = tbDpChargeII = tbFailLog1 = tbFailureLog = null;
            #endregion
            #region Layout
            // Each layout group's children are cleared before the group references are dropped.
            lytEntryMkt.Children.Clear();
            lytExch.Children.Clear();
            lytExchBookType.Children.Clear();
            lytExInActive.Children.Clear();
            lytFilePerScrip.Children.Clear();
            lytJVBoth.Children.Clear();
            lytNarrBtnsFlip.Children.Clear();
            lytSeriesCredit.Children.Clear();
            lytSettleExclPOA.Children.Clear();
            lytStartTo.Children.Clear();
            pLogDet.Children.Clear();
            GrpSettlementChgs.Children.Clear();

            lytEntryMkt = lytExch = lytExchBookType = lytExInActive = lytFilePerScrip = lytJVBoth = lytNarrBtnsFlip = lytSeriesCredit = lytSettleExclPOA = lytStartTo = pLogDet = GrpSettlementChgs = null;

            pDpChg = null;
            lyiExcludePOABlank = lyiBothSideBlank = lyiPerScpBlank = lblEntryDate = lyiSpecialJV = lyiSettlement = lyiNarration = lytMktRate = lyiFileGen = lytPerScripOnce = lytDtSep = lytCrAcc = lytBothSideChAmt = lyiSettlement = lytExclInActive = lytiExcludeInActiveBlank = NarGrp = null;
            // Both layout roots are emptied and dropped last among the layout items.
            layoutRoot.Children.Clear();
            layoutRoot = null;
            LayoutRoot1.Children.Clear();
            LayoutRoot1 = null;
            #endregion
            #region DataContext & content Null for all lists
            // DataContext and Content are released at the end, after every child reference above.
            DataContext = null;
            Content = null;
            LDcboNarration = null;
            navCrud = null;
            cboSpecialJV = null;

            #endregion
        }

        /// <summary>
        /// These interface members return null or do nothing for this screen, so the host gets no
        /// backstage, CRUD control or Excel parameters from it.
        /// </summary>
        public MyBackStage GetBackStageControl()
        {
            return null;
        }

        public Operations GetCRUDControl()
        {
            return null;
        }

        /// <summary>
        /// IntializeCRUD is empty, because the navigation wiring is done in ButtonNavigation on
        /// load.
        /// </summary>
        public void IntializeCRUD()
        {

        }

        public object GetExcelParameters()
        {
            return null;
        }
    }
}
