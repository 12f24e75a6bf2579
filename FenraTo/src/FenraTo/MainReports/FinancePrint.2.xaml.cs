/*
 * Collects the criteria and the output target for a financial statement print, then sends the
 * request to the report services. The constructor starts an asynchronous load of the selection
 * lists, sets defaults and binds filter objects taken from the parent FinanceScreen, so any change
 * made here is visible on that screen. The user picks accounts through three check boxes:
 * alphabetical select, range and UDS. Their handlers toggle one another, and a reusable search
 * window fills in account names or comma-separated code lists. On OK the inputs are checked and
 * SQL WHERE fragments are built into strQuery and strQueryForWindow and stored on the grid filter.
 * The request then goes either to a DOS or confirmation service, whose zipped result PrintData
 * saves or prints, or to a report-name service that opens one preview per returned file name.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using DevExpress.Xpf.Editors;

using Microsoft.Win32;

using Model;

using AppControls;
using FenraTo.LDErrorWriter;
using FenraTo.MainReportProxy;
using FenraTo.ReportDataProxy;

using System.IO;

#endregion

namespace FenraTo.MainReports
{
    /// <summary>
    /// Interaction logic for FinancePrint.xaml
    /// </summary>
    public partial class FinancePrint : AppControls.BaseControl,
                                        AppControls.IBaseControl
    {
        #region Private Variables

        /// <summary>
        /// These four check boxes are captured in their Loaded handlers, not through named XAML
        /// fields, so each one stays null until it has loaded. Code that may run earlier checks for
        /// null first.
        /// </summary>
        CheckEdit chkAlphabeticalSelect;
        CheckEdit chkRange;
        CheckEdit chkUDS;
        CheckEdit chkEntireAccounts;

        /// <summary>
        /// True when the search window was opened for the From end of a range (first info button)
        /// and false for the To end. frmSearch_SearchDone reads it to decide which box receives the
        /// chosen account.
        /// </summary>
        bool IsRangeFromSelected
        {
            get;
            set;
        }

        /// <summary>
        /// A single search window is created in the constructor and reused. GridColumnGenerator
        /// rebuilds its columns before each Show, and a radio-button click refills its rows.
        /// </summary>
        LDSearchWindow frmSearch = null;

        /// <summary>
        /// Holds a copy of the parent screen's exchange list. It is the source for the exchange
        /// combo, the distinct operation list, the SEBI text and the exchange filters.
        /// </summary>
        List<ExchangeMaster> listExchange = null;
        List<ProductMaster> listProduct = null;
        List<FinancialSegments> listFinancialSegments = null;
        /// <summary>
        /// Holds one ExchangeMaster per distinct OPERATION value, built when the selection details
        /// arrive.
        /// </summary>
        List<ExchangeMaster> listOperation = null;
        List<AllCompanies> listFirms = null;
        List<FinClientType> listFinClientType = null;
        /// <summary>
        /// AddDefaultValues replaces this object and the grid filter below with the parent screen's
        /// own objects, so both are shared with FinanceScreen.
        /// </summary>
        FinanceFilterCriteria objFinFilterCriteria = null;
        FinancialGridFilter objFinancialGridFilter = null;
        /// <summary>
        /// Print options bound to layPrintOption: file name, copies, page skip and the
        /// selected-client flag.
        /// </summary>
        FileDetailsFinStatement objFileDetailsFinStatement = null;

        FinanceScreen objFinance = null;
        /// <summary>
        /// A new client is created for each request and stored here. Dispose therefore aborts only
        /// the most recent one.
        /// </summary>
        MainReportServiceClient _MainReportProxy = null;
        ReportDataServiceClient _ReportProxy = null;

        /// <summary>
        /// Zoom mode, passed in by the constructor. It hides the account details, forces UDS and
        /// limits validation to firm and file name.
        /// </summary>
        bool IsZoomClick = false;

        /// <summary>
        /// strQuery filters on Ldfibs columns. strQueryForWindow holds the same filter with a
        /// CCLIENTCODE placeholder, which is later rewritten to a real column for the window
        /// preview.
        /// </summary>
        string strQuery = string.Empty;
        string strQueryForWindow = string.Empty;

        #endregion

        #region Constructor
        /// <summary>
        /// Order matters here. The search window's events are wired first, then FillComboBox starts
        /// the asynchronous load, then AddDefaultValues swaps in the parent's filter objects and
        /// binds them.
        /// </summary>
        public FinancePrint(FinanceScreen _objFinanceScreen, bool lFinZoom)
        {
            this.InitializeComponent();

            objFinance = _objFinanceScreen;
            IsZoomClick = lFinZoom;
            frmSearch = new LDSearchWindow();
            frmSearch.RadioButtonChecked += new System.EventHandler(frmSearch_RadioButtonChecked);
            frmSearch.SearchDone += new LDSearchWindow.WorkDoneEventHandler(frmSearch_SearchDone);
            // When the search window closes by any means, focus returns to the output combo.
            frmSearch.Closed += (src, res) => { cboSendOutputto.Focus(); };

            // The first two objects created here are replaced by the parent's in AddDefaultValues;
            // only objFileDetailsFinStatement is kept.
            objFinFilterCriteria = new FinanceFilterCriteria();
            objFinancialGridFilter = new FinancialGridFilter();
            objFileDetailsFinStatement = new FileDetailsFinStatement();


            FillComboBox();
            AddDefaultValues();

            // In zoom mode the account choice comes from the UDS box, which chkUDS_Loaded forces
            // on, or from the selected client.
            if (IsZoomClick)
            {
                lytAccountDtls.Visibility = Visibility.Collapsed;
            }

            // The OK delegate always reports success. Validation messages are shown inside OKClick
            // itself.
            navCrud.OkFunc = () => { OKClick(); return true; };
            // AddDefaultValues enabled OK a moment earlier; disabling it again here keeps OK off
            // until the selection-details request completes and re-enables it.
            navCrud.EnableButton(ActionButtonType.Ok, false);

        }


        #endregion

        #region Private Events

        /// <summary>
        /// Runs when the search window reports a choice. In range mode it copies the focused row's
        /// name (FIBSACCT) and code (OOWNCODE) into the From or To boxes. In UDS mode it merges
        /// every ticked code into the From box. The window is closed afterwards in both modes.
        /// </summary>
        private void frmSearch_SearchDone(bool completedWork)
        {
            try
            {
                if (completedWork)
                {
                    if (chkRange.IsChecked == true)
                    {
                        // Nothing is copied unless a valid row is focused, but the window still
                        // closes below.
                        if (frmSearch.GridControl.IsValidRowHandle(frmSearch.TableView.FocusedRowHandle))
                        {
                            ClientEntity _ClientEntity = frmSearch.GridControl.SelectedItem as ClientEntity;

                            // Picking for the From end. The pick is refused when it sorts after an
                            // existing To name. Example: To is "BETA" and the pick is "DELTA";
                            // Compare("BETA","DELTA") < 0, so the message appears and From is
                            // cleared.
                            if (IsRangeFromSelected)
                            {
                                // With an empty To box, any From pick is accepted.
                                if (!string.IsNullOrWhiteSpace(butNameTo.Text.Trim()))
                                {
                                    if (string.Compare(butNameTo.Text, _ClientEntity.FIBSACCT) < 0)
                                    {
                                        MyMessageHelper.ShowMessage("Start Account Name Should be small than End Account Name");
                                        butNameFrom.Text = string.Empty;
                                    }
                                    else
                                    {
                                        butNameFrom.Text = _ClientEntity.FIBSACCT;
                                        txtFromClientCode.Text = _ClientEntity.OOWNCODE;
                                    }
                                }
                                else
                                {
                                    butNameFrom.Text = _ClientEntity.FIBSACCT;
                                    txtFromClientCode.Text = _ClientEntity.OOWNCODE;
                                }
                            }
                            else
                            {
                                // Picking for the To end. The pick is stored only when From
                                // already holds a name; with an empty From the To box is left
                                // unchanged.
                                if (butNameFrom.Text.Trim() != string.Empty)
                                {
                                    // Example: From is "DELTA" and the pick is "BETA"; Compare
                                    // gives > 0, so To is cleared instead of set.
                                    if (string.Compare(butNameFrom.Text, _ClientEntity.FIBSACCT) > 0)
                                    {
                                        MyMessageHelper.ShowMessage("End Account Name Should be greater than Start Account Name");
                                        butNameTo.Text = string.Empty;
                                    }
                                    else
                                    {
                                        butNameTo.Text = _ClientEntity.FIBSACCT;
                                        txtToClientCode.Text = _ClientEntity.OOWNCODE;
                                    }

                                }
                            }
                        }

                    }
                    else if (chkUDS.IsChecked == true)
                    {
                        // Each value in molSelectedItems is treated as a list of ClientEntity.
                        // Every entity from every group is gathered, and only those with NSelect
                        // set contribute their code. Example: ticked codes A1 and B2 give
                        // "A1,B2,".
                        List<ClientEntity> lstFirmDetails = new List<ClientEntity>();
                        string ClientName = string.Empty;

                        for (int i = 0; i < frmSearch.molSelectedItems.Count; i++)
                        {
                            var item = frmSearch.molSelectedItems.ElementAt(i);

                            foreach (var item1 in item.Value as IList<object>)
                            {
                                lstFirmDetails.Add(item1 as ClientEntity);
                            }
                        }

                        foreach (ClientEntity objClient in lstFirmDetails)
                        {
                            if (objClient.NSelect)
                            {
                                ClientName = ClientName + objClient.OOWNCODE + ",";
                            }

                        }
                        // FormatUDSFiled merges the new codes into whatever the box already holds
                        // without repeating codes that are already present.
                        butNameFrom.Text = FormatUDSFiled(butNameFrom.Text.Trim(), ClientName);
                    }

                    frmSearch.Close();
                    completedWork = false;

                    cboSendOutputto.Focus();
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged; the user sees no message and the window stays open.
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// The radio button's caption chooses a first-letter filter on the account name, and the
        /// matching clients are then requested for the search grid. "0-9" excludes names whose
        /// first character has ASCII code 65–90 (uppercase A–Z). "All" adds no filter. Any other
        /// caption becomes a LIKE prefix; for example "K" gives " And Ldfibs.Fibsacct like 'K%' ".
        /// </summary>
        private void frmSearch_RadioButtonChecked(object sender, System.EventArgs e)
        {

            try
            {
                // A sender that is not a RadioButton throws here, and the catch only logs it.
                string strSearchType = (sender as RadioButton).Content.ToString();
                string strWhereClause = string.Empty;

                if (!string.IsNullOrWhiteSpace(strSearchType))
                {
                    if (strSearchType == "0-9")
                        strWhereClause = " And ASCII(Ldfibs.Fibsacct) NOT BETWEEN 65 and 90  ";

                    else if (strSearchType == "All")
                        strWhereClause = string.Empty;

                    else
                        strWhereClause = " And Ldfibs.Fibsacct like '" + SqlText(strSearchType) + "%' ";
                }

                ShowTimer = true;
                _MainReportProxy = ServiceFactory.CreateMainReportClient();
                // The completed handler is attached to this fresh client after the call starts.
                // The completion handler detaches it again, so each click leaves no subscription
                // behind.
                _MainReportProxy.getClientlisttableAsync(18, 0, string.Empty, "FIBSACCT", strWhereClause, string.Empty, "Oracle");
                _MainReportProxy.getClientlisttableCompleted += new System.EventHandler<getClientlisttableCompletedEventArgs>(_MainReportProxy_getClientlisttableCompleted);

            }
            catch (Exception ex)
            {
                ShowTimer = false;
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// FILE enables the file-name box and every other output disables it. DOS PREVIEW and
        /// WINDOW PREVIEW disable the copies spinner. Comparisons are upper-invariant, so the case
        /// of the item text does not matter.
        /// </summary>
        private void cboSendOutputto_SelectedIndexChanged(object sender, System.Windows.RoutedEventArgs e)
        {
            if (cboSendOutputto.Text.ToUpperInvariant() == "FILE")
            {
                txtFileName.IsEnabled = true;
            }
            else
            {
                txtFileName.IsEnabled = false;
            }

            if ((cboSendOutputto.Text.ToUpperInvariant() == "DOS PREVIEW") || (cboSendOutputto.Text.ToUpperInvariant() == "WINDOW PREVIEW"))
            {
                spNoOfCopies.IsEnabled = false;
            }

        }
        /// <summary>
        /// Checking alphabetical select enables the name pickers and the Range/UDS boxes, disables
        /// the code boxes and clears all four text boxes.
        /// </summary>
        private void chkAlphabeticalSelects_Checked(object sender, RoutedEventArgs e)
        {
            EnableOnAlphaSelect(true);
        }
        /// <summary>
        /// Unchecking reverses that: the code boxes are enabled, the name pickers and Range/UDS are
        /// disabled, and all four boxes are cleared.
        /// </summary>
        private void chkAlphabeticalSelects_Unchecked(object sender, RoutedEventArgs e)
        {
            EnableOnAlphaSelect(false);
        }
        /// <summary>
        /// Each Loaded handler stores its check box and calls DisabledAllControls. That call acts
        /// only once alphabetical select, range and UDS are all captured, so whichever of them
        /// loads last disables the group.
        /// </summary>
        private void chkAlphabeticalSelects_Loaded(object sender, RoutedEventArgs e)
        {
            chkAlphabeticalSelect = sender as CheckEdit;
            DisabledAllControls();
        }
        /// <summary>
        /// Range and UDS are kept mutually exclusive. Checking one unchecks the other, and
        /// unchecking one checks the other. Example: unchecking Range sets UDS, whose Checked
        /// handler sets Range false (already false) and switches the fields to UDS layout.
        /// </summary>
        private void chkRange_Checked(object sender, RoutedEventArgs e)
        {
            chkUDS.IsChecked = false;
            EnableOnRangeUDS(true);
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
        private void chkUDS_Checked(object sender, RoutedEventArgs e)
        {
            chkRange.IsChecked = false;
            EnableOnRangeUDS(false);
        }
        private void chkUDS_Unchecked(object sender, RoutedEventArgs e)
        {
            chkRange.IsChecked = true;
        }
        private void chkUDS_Loaded(object sender, RoutedEventArgs e)
        {
            chkUDS = sender as CheckEdit;
            DisabledAllControls();
            // Zoom mode always starts in UDS selection.
            if (IsZoomClick)
            {
                chkUDS.IsChecked = true;
            }
        }
        /// <summary>
        /// The first info button opens the search for the From end of a range.
        /// </summary>
        private void ButtonInfo_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ShowSearch(true);
        }
        /// <summary>
        /// The second info button opens the search for the To end.
        /// </summary>
        private void ButtonInfo_Click_1(object sender, System.Windows.RoutedEventArgs e)
        {
            ShowSearch(false);
        }
        /// <summary>
        /// Checking alphabetical select first fires its own handler. EnabledControls(true) then
        /// locks the whole account group, and the boxes are cleared once more at the end.
        /// </summary>
        private void chkEntireAccounts_Checked(object sender, RoutedEventArgs e)
        {
            if (chkAlphabeticalSelect != null)
            {
                chkAlphabeticalSelect.IsChecked = true;
            }

            EnabledControls(true);
            butNameFrom.Text = butNameTo.Text = txtFrom.Text = txtTo.Text = string.Empty;
        }
        /// <summary>
        /// While Entire Exchange is checked, the operation choice is enabled. Unchecking it locks
        /// the operation controls and resets them to entire operation and the first item. An
        /// indeterminate (null) state leaves everything unchanged.
        /// </summary>
        private void chkEntireExchange_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (chkEntireExchange.IsChecked.HasValue)
            {
                if (chkEntireExchange.IsChecked.Value == true)
                {
                    chkEntireOperation.IsEnabled = cboOperation.IsEnabled = true;
                }
                else
                {
                    chkEntireOperation.IsEnabled = cboOperation.IsEnabled = false;

                    chkEntireOperation.IsChecked = true;
                    cboOperation.SelectedIndex = 0;
                }
            }
        }
        /// <summary>
        /// Unlocks the account group. Which boxes open up depends on the alphabetical select state
        /// (see EnabledControls).
        /// </summary>
        private void chkEntireAccounts_Unchecked(object sender, RoutedEventArgs e)
        {
            EnabledControls(false);
        }
        private void chkEntireAccounts_Loaded(object sender, RoutedEventArgs e)
        {
            chkEntireAccounts = sender as CheckEdit;

            // Zoom mode never prints the entire account list by default.
            if (IsZoomClick)
            {
                chkEntireAccounts.IsChecked = false;
            }
        }
        /// <summary>
        /// While Selected Client is checked, Entire Accounts cannot be changed. The null check
        /// covers the case where Entire Accounts has not loaded yet.
        /// </summary>
        private void chkSelectedClient_Checked(object sender, RoutedEventArgs e)
        {
            if (chkEntireAccounts != null)
            {
                if (chkEntireAccounts != null) chkEntireAccounts.IsEnabled = false;
            }
        }
        private void chkSelectedClient_Unchecked(object sender, RoutedEventArgs e)
        {
            if (chkEntireAccounts != null) chkEntireAccounts.IsEnabled = true;
        }
        /// <summary>
        /// Range shows the To row, labels the first row "From" and makes it read-only, so names
        /// arrive only from the search window. UDS hides To, relabels the row "Selection :" and
        /// allows typing a comma list. Both modes clear the name boxes.
        /// </summary>
        private void EnableOnRangeUDS(bool IsRangeCheck)
        {
            layItemTo.Visibility = IsRangeCheck ? Visibility.Visible : Visibility.Collapsed;
            layItemFrom.Label = IsRangeCheck ? "From" : "Selection :";
            butNameFrom.Text = butNameTo.Text = string.Empty;
            butNameFrom.IsTextEditable = !IsRangeCheck;

            butNameFrom.IsReadOnly = IsRangeCheck;

        }
        /// <summary>
        /// Space toggles the drop-down of whichever ComboBoxEdit raised the key event. The direct
        /// cast throws if another control type is wired to this handler.
        /// </summary>
        private void ComboKeyDownClicked(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                ComboBoxEdit cbo = (ComboBoxEdit)sender;

                if (!cbo.IsPopupOpen)
                {
                    cbo.IsPopupOpen = true;
                }
                else
                {
                    cbo.IsPopupOpen = false;
                }
            }
        }
        /// <summary>
        /// The code boxes and the name pickers are always in opposite enabled states, and every
        /// switch clears all four boxes.
        /// </summary>
        private void EnableOnAlphaSelect(bool IsTrue)
        {

            txtTo.IsEnabled = txtFrom.IsEnabled = !IsTrue;

            chkRange.IsEnabled = chkUDS.IsEnabled = butNameFrom.IsEnabled = butNameTo.IsEnabled = IsTrue;

            butNameFrom.Text = butNameTo.Text = txtFrom.Text = txtTo.Text = string.Empty;

        }
        /// <summary>
        /// Stores which range end is being picked and rebuilds the grid columns for the current
        /// mode. The grid rows are loaded only when a radio button in the window is checked.
        /// </summary>
        private void ShowSearch(bool IsRangeSelected)
        {
            IsRangeFromSelected = IsRangeSelected;

            GridColumnGenerator();

            frmSearch.Show();
        }
        /// <summary>
        /// Nothing happens unless Helper.DateCheck accepts the two dates against the company's
        /// financial start and end dates. In normal mode ValidateData decides. In zoom mode only
        /// the firm and the file name are checked, each with its own message and an early return.
        /// </summary>
        private void OKClick()
        {
            if (Helper.DateCheck(dtStart, dtEnd, CurrentCompany.FinStartdate, CurrentCompany.FinEnddate))
            {
                string Errmsg = string.Empty;

                if (!IsZoomClick)
                {
                    Errmsg = ValidateData();
                }
                else
                {
                    if (cboCompanies.Text.Trim() == string.Empty)
                    {
                        MyMessageHelper.ShowError("Firm Number can not be left Empty", "Empty Firm Number", cboCompanies);
                        return;
                    }
                    if (txtFileName.Text.Trim() == string.Empty)
                    {
                        MyMessageHelper.ShowError("File Name can not be left Empty", "Empty File Name", txtFileName);
                        return;
                    }
                }

                if (string.IsNullOrWhiteSpace(Errmsg))
                {
                    // CreateQueryForAccounts builds the filters and sends the request. Its
                    // returned string is not used here.
                    CreateQueryForAccounts();
                }
                else
                {
                    // Only the generic text is shown here; the detailed text collected in Errmsg
                    // is not displayed.
                    MyMessageHelper.ShowError("Invalid Data", "Data Problem", chkEntireExchange);
                }
            }
        }
        /// <summary>
        /// Builds one "Exchange: CODE SEBI Regn #: NUMBER" line per chosen exchange for the report
        /// header. The code is padded or cut to 4 characters and the SEBI number to 20. Example:
        /// codes "AB;CDEFG" give "AB  " and "CDEF". Which exchanges are listed depends on the
        /// settings: the named ones, all exchanges when both the Entire Exchange and Entire
        /// Operation flags are set, or those whose OPERATION matches.
        /// </summary>
        private string CreateSebiNo()
        {
            string strSebiNo = string.Empty;

            if (objFinFilterCriteria.EntireExchange == 0)
            {
                if (objFinFilterCriteria.ExchangeName.Contains(';'))
                {
                    string[] lstExc = objFinFilterCriteria.ExchangeName.Split(';');

                    var _ExcCount = 0;

                    foreach (string _ExcCode in lstExc)
                    {
                        _ExcCount++;
                        // First() throws InvalidOperationException when a code has no entry in
                        // listExchange, and nothing in this method catches it.
                        var item = listExchange.Where(p => p.CODE.Equals(_ExcCode)).First();

                        strSebiNo += string.Format("Exchange: {0} SEBI Regn #: {1}  ",
                            _ExcCode.PadRight(4).Substring(0, 4),
                            Convert.ToString(item.SEBINO).PadRight(20).Substring(0, 20));

                        if (_ExcCount == 3)
                            _ExcCount = 0;

                        strSebiNo += Environment.NewLine;
                    }

                }
                else
                {
                    // A single exchange produces one line with no trailing newline, unlike the
                    // list branches.
                    var items = listExchange.Where(p => p.CODE.Equals(objFinFilterCriteria.ExchangeName));
                    var item = items.First();
                    strSebiNo = string.Format("Exchange: {0} SEBI Regn #: {1}  ",
                        objFinFilterCriteria.ExchangeName.PadRight(4).Substring(0, 4),
                        Convert.ToString(item.SEBINO).PadRight(20).Substring(0, 20));
                }
            }
            else
            {
                var _ExcCount = 0;

                if (objFinFilterCriteria.EntireOperation == 1)
                {
                    foreach (ExchangeMaster item in listExchange)
                    {
                        _ExcCount++;
                        // A blank SEBINO becomes a single space. The padded or blank value is also
                        // assigned back to item.SEBINO, so the entries in listExchange are
                        // changed.
                        strSebiNo += string.Format("Exchange: {0} SEBI Regn #: {1}  ",
                            item.CODE.PadRight(4).Substring(0, 4),
                            (item.SEBINO = (string.IsNullOrWhiteSpace(item.SEBINO)) ? " " : item.SEBINO.PadRight(20).Substring(0, 20)));
                        if (_ExcCount == 3)
                            _ExcCount = 0;

                        strSebiNo += Environment.NewLine;
                    }

                }
                else
                {
                    // Only exchanges whose OPERATION equals the chosen operation name are listed.
                    var lstResult = listExchange.Where(p => p.OPERATION.Equals(objFinFilterCriteria.OperationName)).ToList();

                    foreach (ExchangeMaster item in lstResult)
                    {
                        _ExcCount++;
                        strSebiNo += string.Format("Exchange: {0} SEBI Regn #: {1}  ",
                            item.CODE.PadRight(4).Substring(0, 4),
                            Convert.ToString(item.SEBINO).PadRight(20).Substring(0, 20));
                        if (_ExcCount == 3)
                            _ExcCount = 0;

                        strSebiNo += Environment.NewLine;
                    }
                }

            }

            return strSebiNo;
        }
        /// <summary>
        /// Appends each non-blank code from _NewString that is not already among the trimmed
        /// entries of _OldString, then drops a leading comma. Example: old "A1" and new "A1,B2,"
        /// give "A1,B2"; old "" and new "B2," give ",B2", which becomes "B2". Codes repeated within
        /// _NewString itself are not removed, because the check looks only at _OldString.
        /// </summary>
        private string FormatUDSFiled(string _OldString, string _NewString)
        {
            string strFormat = _OldString;

            string[] _Groups = _NewString.Split(',');

            foreach (string _Grp in _Groups)
            {
                if (_Grp.Trim() != string.Empty)
                {
                    if (!_OldString.Split(',').Select(p => p.Trim()).Contains(_Grp.Trim()))
                    {
                        strFormat = strFormat + string.Format(",{0}", _Grp);
                    }
                }
            }

            if (strFormat.Length > 0)
            {
                if (strFormat.Substring(0, 1).Contains(","))
                {
                    strFormat = strFormat.Substring(1, strFormat.Length - 1);
                }
            }

            return strFormat;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Doubles single quotes so a value can sit inside a SQL string literal; for example "A'B"
        /// becomes "A''B". Null stays null, and string.Format then renders it as empty.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Acts only after all three Loaded handlers have captured their boxes; before that, it
        /// does nothing.
        /// </summary>
        private void DisabledAllControls()
        {
            if (chkAlphabeticalSelect != null &&
                chkRange != null &&
                chkUDS != null)
            {
                chkAlphabeticalSelect.IsEnabled = chkRange.IsEnabled = chkUDS.IsEnabled = butNameFrom.IsEnabled = butNameTo.IsEnabled = txtFrom.IsEnabled = txtTo.IsEnabled = false;
            }
        }
        /// <summary>
        /// IsTrue means Entire Accounts is checked. In that case the whole group is locked:
        /// alphabetical select, Range/UDS, the name pickers and the code boxes. When it is false,
        /// alphabetical select, Range/UDS and the name pickers open up, and the code boxes open
        /// only if alphabetical select is unchecked. IsChecked.Value throws if alphabetical select
        /// is in the null state.
        /// </summary>
        private void EnabledControls(bool IsTrue)
        {
            if (chkAlphabeticalSelect != null)
            {

                chkAlphabeticalSelect.IsEnabled = !IsTrue;

                if (!IsTrue)
                {
                    if (!chkAlphabeticalSelect.IsChecked.Value)
                    {
                        txtTo.IsEnabled = txtFrom.IsEnabled = !IsTrue;
                    }
                    else
                    {
                        txtTo.IsEnabled = txtFrom.IsEnabled = IsTrue;
                    }
                }
                else
                {
                    txtTo.IsEnabled = txtFrom.IsEnabled = !IsTrue;
                }

                chkRange.IsEnabled = chkUDS.IsEnabled = butNameFrom.IsEnabled = butNameTo.IsEnabled = !IsTrue;
            }
        }
        /// <summary>
        /// Starts the only request that fills the product, firm and operation combos. OK is enabled
        /// in its completion handler, which also detaches the handler attached here.
        /// </summary>
        private void FillComboBox()
        {
            try
            {
                ShowTimer = true;

                listExchange = ListHelperS.copy(objFinance.listExchange);

                _MainReportProxy = ServiceFactory.CreateMainReportClient();
                _MainReportProxy.getSelectionDetailsForPrintAsync();
                _MainReportProxy.getSelectionDetailsForPrintCompleted += new System.EventHandler<getSelectionDetailsForPrintCompletedEventArgs>(_MainReportProxy_getSelectionDetailsForPrintCompleted);
            }
            catch (Exception ex)
            {
                ShowTimer = false;
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// Sets up the fixed segment and client-type lists and the output types. It then swaps in
        /// the parent's filter objects, resets their flags and binds them to the layout groups.
        /// </summary>
        private void AddDefaultValues()
        {
            listFinancialSegments = new List<FinancialSegments>();

            listFinancialSegments.Add(new FinancialSegments() { SegmentName = "All" });
            listFinancialSegments.Add(new FinancialSegments() { SegmentName = "Cash" });
            listFinancialSegments.Add(new FinancialSegments() { SegmentName = "Derivatives" });

            cboSendOutputto.ItemsSource = new ReportOutputTypeList();
            // Selects the fourth entry of ReportOutputTypeList as the default output.
            cboSendOutputto.SelectedIndex = 3;

            listFinClientType = new List<FinClientType>();
            listFinClientType.Add(new FinClientType() { ClientType = "All Clients", ClientTypeID = 0 });
            listFinClientType.Add(new FinClientType() { ClientType = "Only Client", ClientTypeID = 1 });
            cboClientType.ItemsSource = listFinClientType;

            objFinancialGridFilter = objFinance.objFilterOfGrid;
            objFinFilterCriteria = objFinance.objFilterCriteria;

            objFinFilterCriteria.EntireOperation = 1;
            objFinFilterCriteria.ProductSelection = 0;
            objFinFilterCriteria.FinConfirmation = 0;
            objFinFilterCriteria.OnlyClient = 0;
            // The DataContexts are cleared before being reassigned, so the bindings refresh even
            // if the same object is bound again.
            layGrpSelectionCriteria.DataContext = null;

            layoutGroup8.DataContext = null;
            layGrpSelectionCriteria.DataContext = objFinFilterCriteria;
            layoutGroup8.DataContext = objFinancialGridFilter;

            objFinFilterCriteria.EntireSegment = 1;
            objFinFilterCriteria.EntireOperation = 1;
            objFinFilterCriteria.OrderBy = 1;

            objFileDetailsFinStatement.FileName = "FINANCE";
            objFileDetailsFinStatement.NoOfCopies = 1;
            objFileDetailsFinStatement.PageSkip = 1;
            layPrintOption.DataContext = objFileDetailsFinStatement;

            // The Selected Client option defaults to on when the parent grid already has a client
            // code.
            if (!(string.IsNullOrWhiteSpace(objFinancialGridFilter.OOWNCODE)))
            {
                objFileDetailsFinStatement.SelectedClient = 1;
            }
            else
            {
                objFileDetailsFinStatement.SelectedClient = 0;
            }

            rbAlphabetical.IsChecked = true;

            // When this runs from the constructor, no Loaded event has fired yet, so
            // chkAlphabeticalSelect is null and this block is skipped.
            if ((chkAlphabeticalSelect != null))
            {
                chkEntireAccounts.IsChecked = true;
                chkAlphabeticalSelect.IsChecked = true;
                chkRange.IsChecked = true;
            }

            if (IsZoomClick)
            {
                chkSelectedClient.IsEnabled = false;
            }

            // DateTime.Parse uses the current culture and throws if the company's date strings do
            // not match it.
            dtStart.DateTime = DateTime.Parse(CurrentCompany.FinStartdate);
            dtEnd.DateTime = DateTime.Parse(CurrentCompany.FinEnddate);

            navCrud.EnableButton(ActionButtonType.Ok, true);

            cboSendOutputto.Focus();
        }
        /// <summary>
        /// Returns a message only when the Entire box is unchecked and the combo has no selection.
        /// Example: with "Exchange" it returns "Either Select Entire Exchange or Select Exchange".
        /// IsChecked.Value throws for a null check state.
        /// </summary>
        private string ValidateEntireControls(CheckEdit _Chk, ComboBoxEdit _cbo, string _CntrlName)
        {
            string Errmsg = string.Empty;

            if (!_Chk.IsChecked.Value)
            {
                if (_cbo.SelectedItem == null)
                {
                    Errmsg = string.Format("Either Select Entire {0} or Select {0}", _CntrlName);
                }
            }

            return Errmsg;
        }
        /// <summary>
        /// Messages are concatenated with no separator, for example "Enter Firm NumberEnter File
        /// Name". OKClick looks only at whether the result is empty. An account error replaces the
        /// earlier text and returns at once, skipping the exchange, operation, segment and product
        /// checks.
        /// </summary>
        private string ValidateData()
        {
            string Errmsg = string.Empty;

            if (cboCompanies.Text.Trim() == string.Empty)
            {
                Errmsg = "Enter Firm Number";
            }
            if (txtFileName.Text.Trim() == string.Empty)
            {
                Errmsg += "Enter File Name";
            }

            // Account inputs are checked only when Entire Accounts is off. Alphabetical select
            // unchecked means the code range is checked; otherwise Range checks the names and UDS
            // checks the list.
            if (chkEntireAccounts.IsChecked != true)
            {
                if (chkAlphabeticalSelect.IsChecked.HasValue && !chkAlphabeticalSelect.IsChecked.Value)
                {
                    if (txtFrom.Text != null && txtTo.Text != null)
                    {
                        if ((txtFrom.Text.Trim() == string.Empty) && (txtTo.Text.Trim() == string.Empty))
                        {
                            Errmsg = "Enter From Client code & To Client Code";
                            return Errmsg;
                        }

                        else if (txtFrom.Text.Trim() == string.Empty)
                        {
                            Errmsg = "Enter From Client code";
                            return Errmsg;
                        }
                        else if (txtTo.Text.Trim() == string.Empty)
                        {
                            Errmsg = "Enter To Client Code";
                            return Errmsg;
                        }

                    }
                    else
                    {
                        Errmsg = "Enter From Client code & To Client Code";
                        return Errmsg;
                    }

                }
                else if (chkRange.IsChecked == true)
                {
                    if (butNameFrom.Text != null && butNameFrom.Text != null)
                    {
                        if ((butNameFrom.Text.Trim() == string.Empty) && (butNameTo.Text.Trim() == string.Empty))
                        {
                            Errmsg = "Enter From Client name & To Client name";
                            return Errmsg;
                        }

                        else if (butNameFrom.Text.Trim() == string.Empty)
                        {
                            Errmsg = "Enter From Client name";
                            return Errmsg;
                        }
                        else if (butNameTo.Text.Trim() == string.Empty)
                        {
                            Errmsg = "Enter To Client name";
                            return Errmsg;
                        }

                    }
                    else
                    {
                        Errmsg = "Enter From Client name & To Client name";
                        return Errmsg;
                    }
                }
                else if (chkUDS.IsChecked == true)
                {
                    if (butNameFrom.Text != null)
                    {
                        if (butNameFrom.Text.Trim() == string.Empty)
                        {
                            Errmsg = "Enter UDS Client";
                            return Errmsg;
                        }
                    }
                    else
                    {
                        Errmsg = "Enter UDS Client";
                        return Errmsg;
                    }

                }

            }

            // Each Entire/combo pair adds its own message when neither is chosen.
            Errmsg += ValidateEntireControls(chkEntireExchange, cboExchange, "Exchange");
            Errmsg += ValidateEntireControls(chkEntireOperation, cboOperation, "Operation");
            Errmsg += ValidateEntireControls(chkEntireSegment, cboSegment, "Segment");

            // Product must be picked when product selection is ticked; an indeterminate state
            // skips the check.
            if (chkProductSelect.IsChecked.HasValue)
            {
                if (chkProductSelect.IsChecked.Value)
                {
                    if (leProduct.SelectedItem == null)
                    {
                        Errmsg += "Select Product.";
                    }
                }
            }

            return Errmsg;
        }
        /// <summary>
        /// The search grid is described by pipe-separated strings with one entry per column. Range
        /// mode gets eight columns. UDS mode adds a leading "Select" column bound to NSelect, of
        /// type K and width 70, which the UDS pick reads. If Entire Accounts is checked, neither
        /// branch runs, and the headers, fields, sizes and types stay empty.
        /// </summary>
        public void GridColumnGenerator()
        {
            try
            {
                frmSearch.Columns.Clear();

                SearchBox objSearchBox = new SearchBox();

                string ColumnHeaders = string.Empty;
                string DataField = string.Empty;
                string ColumnSizes = string.Empty;
                string ColumnTypes = string.Empty;
                string ColumnVisibility = string.Empty;
                string ColumnReadOnly = string.Empty;


                if (chkRange.IsChecked == true && chkEntireAccounts.IsChecked == false)
                {
                    frmSearch.Title = "Range Window";
                    ColumnHeaders = "Client Code|Client Name|Branch Code|Terminal Code|Sub Family|Family|Dealer Code|Sub Code";
                    DataField = "OOWNCODE|FIBSACCT|BRCODE|CTERMCODE|SUBFAMILY|FAMILY|DEALERCODE|SUBCODE";
                    ColumnSizes = "100|250|100|100|100|100|100|100";
                    ColumnTypes = "C|C|C|C|C|C|C|C";
                }
                else if (chkUDS.IsChecked == true && chkEntireAccounts.IsChecked == false)
                {
                    frmSearch.Title = "UDS Window";
                    ColumnHeaders = "Select|Client Code|Client Name|Branch Code|Terminal Code|Sub Family|Family|Dealer Code|Sub Code";
                    DataField = "NSelect|OOWNCODE|FIBSACCT|BRCODE|CTERMCODE|SUBFAMILY|FAMILY|DEALERCODE|SUBCODE";
                    ColumnSizes = "70|100|250|100|100|100|100|100|100";
                    ColumnTypes = "K|C|C|C|C|C|C|C|C";
                }

                // The read-only and visibility strings are the same for both modes, nine entries
                // each.
                ColumnReadOnly = "Y|Y|Y|Y|Y|Y|Y|Y|Y";
                ColumnVisibility = "Y|N|N|N|N|N|N|N|N";

                objSearchBox.Generate(ColumnHeaders, DataField, ColumnReadOnly, ColumnSizes, ColumnTypes, ColumnVisibility, frmSearch.GridControl, "");
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Builds the ledger-side filter stored in strMain. The local strQuery hides the field of
        /// the same name, so this method leaves the field untouched. Errors are logged and whatever
        /// text was built so far is returned.
        /// </summary>
        public string CreateQueryForFinanceFilter()
        {
            string strQuery = string.Empty;

            try
            {
                if (objFinFilterCriteria.EntireExchange == 0)
                {
                    // Several exchanges become an OR group. Example: "AB;CD" first gives "
                    // Ledger.Exchange= 'AB' or Ledger.Exchange= 'CD' or"; Remove then drops the
                    // last "or", giving " and ( Ledger.Exchange= 'AB' or Ledger.Exchange= 'CD'  )
                    // ".
                    if (objFinFilterCriteria.ExchangeName.Contains(';'))
                    {
                        string[] lstExc = objFinFilterCriteria.ExchangeName.Split(';');

                        if (lstExc.Length > 0)
                        {
                            foreach (string _ExcCode in lstExc)
                            {
                                strQuery += string.Format(" Ledger.Exchange= '{0}' or", SqlText(_ExcCode));
                            }

                            strQuery = string.Format(" and ({0} ) ", strQuery.Remove(strQuery.Length - 2, 2));
                        }

                    }
                    else
                    {
                        strQuery = string.Format(" and Ledger.Exchange= '{0}' ", SqlText(objFinFilterCriteria.ExchangeName));
                    }
                }

                // A chosen operation becomes an OR group over every exchange code with that
                // OPERATION. Nothing is added when no exchange matches.
                if (objFinFilterCriteria.EntireOperation == 0)
                {
                    var items = listExchange.Where(p => p.OPERATION.Equals(objFinFilterCriteria.OperationName));

                    List<ExchangeMaster> lstResult = items.ToList();

                    if (lstResult.Count > 0)
                    {

                        foreach (ExchangeMaster item in lstResult)
                        {
                            strQuery += string.Format(" Ledger.Exchange = '{0}' or", item.CODE);
                        }

                        strQuery = string.Format(" and ({0} ) ", strQuery.Remove(strQuery.Length - 2, 2));
                    }
                }

                if (chkProductSelect.IsChecked.HasValue)
                {
                    if (objFinFilterCriteria.ProductSelection == 1)
                    {
                        strQuery += string.Format(" and Ledger.nProductcode= '{0}' ", objFinFilterCriteria.ProductCode);
                    }
                }

                // "Cash" excludes book type FU, "Derivatives" keeps only FU, and "All" adds
                // nothing.
                if (objFinFilterCriteria.EntireSegment == 0)
                {
                    if (objFinFilterCriteria.SegmentName.ToUpperInvariant() == "CASH")
                    {
                        strQuery += string.Format(" and Ledger.Booktype!='{0}' ", "FU");
                    }
                    else if (objFinFilterCriteria.SegmentName.ToUpperInvariant() == "DERIVATIVES")
                    {
                        strQuery += string.Format(" and Ledger.Booktype='{0}' ", "FU");
                    }
                }

            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }

            return strQuery;
        }

        /// <summary>
        /// Builds the account filter in two forms. strQuery uses Ldfibs columns; strQueryForWindow
        /// uses the CCLIENTCODE placeholder. The grid filter is then filled, and the request is
        /// sent by one of three paths chosen by the output type and the confirmation flag.
        /// </summary>
        private string CreateQueryForAccounts()
        {
            strQuery = string.Empty;
            strQueryForWindow = string.Empty;

            //If Zoom Wise FinancialLedger
            if (!IsZoomClick)
            {
                // Outside zoom mode, this control and the parent window are closed or hidden
                // before any filter is built.
                this.Close();
                objFinance._objWindow.Hide();

                // This column-name sort key is later replaced by a display label once the criteria
                // are re-read from the DataContext.
                objFinFilterCriteria.SortingBy = (rbAlphabetical.IsChecked == true) ? "FIBSACCT" : "OOWNCODE";

                if (chkEntireAccounts.IsChecked == false)
                {
                    objFinFilterCriteria.EntireAccounts = 0;

                    if (chkAlphabeticalSelect.IsChecked == false)
                    {
                        objFinFilterCriteria.EntireAlphabeticalSelect = 1;
                        objFinFilterCriteria.EntireRange = 0;

                        // A "%" in From switches to a LIKE on From alone and ignores To. Example:
                        // From "A%" gives " and Ldfibs.Oowncode like 'A%' ". Otherwise From "A100"
                        // and To "A199" give an inclusive >=/<= range.
                        if (txtFrom.Text.Contains("%"))
                        {
                            strQuery += string.Format(" and Ldfibs.Oowncode like '{0}' ", SqlText(txtFrom.Text));
                            strQueryForWindow += string.Format(" and CCLIENTCODE like '{0}' ", SqlText(txtFrom.Text));
                        }
                        else
                        {
                            strQuery += string.Format(" and Ldfibs.Oowncode>= '{0}' and Ldfibs.Oowncode<= '{1}' ", SqlText(txtFrom.Text), SqlText(txtTo.Text));
                            strQueryForWindow += string.Format(" and CCLIENTCODE >= '{0}' and CCLIENTCODE <= '{1}' ", SqlText(txtFrom.Text), SqlText(txtTo.Text));
                        }
                    }
                    else if (chkRange.IsChecked == true)
                    {
                        objFinFilterCriteria.EntireAlphabeticalSelect = 0;
                        objFinFilterCriteria.EntireRange = 1;

                        // Range filters on account name (FIBSACCT). The window form still uses
                        // CCLIENTCODE, which is rewritten to Ldfibs.FIBSACCT for the window
                        // preview.
                        strQuery += string.Format(" and Ldfibs.FIBSACCT>= '{0}' and Ldfibs.FIBSACCT<= '{1}' ", SqlText(butNameFrom.Text), SqlText(butNameTo.Text));
                        strQueryForWindow += string.Format(" and CCLIENTCODE >= '{0}' and CCLIENTCODE <= '{1}' ", SqlText(butNameFrom.Text), SqlText(butNameTo.Text));


                    }
                    else if (chkUDS.IsChecked == true)
                    {
                        if (butNameFrom.Text.Trim() != string.Empty)
                        {
                            // Split pieces are quoted untrimmed, so "A1, B2" yields ' B2' with a
                            // leading space. Blank pieces are skipped.
                            if (butNameFrom.Text.Contains(','))
                            {
                                string[] udsClients = butNameFrom.Text.Split(',');

                                if (udsClients.Length > 0)
                                {
                                    foreach (string _CliCode in udsClients)
                                    {
                                        if (_CliCode.Trim() != string.Empty)
                                        {
                                            strQuery += string.Format(" Ldfibs.Oowncode= '{0}' or", SqlText(_CliCode));
                                            strQueryForWindow += string.Format(" CCLIENTCODE = '{0}' or", SqlText(_CliCode));
                                        }
                                    }

                                    // Each piece ends in " or", and Remove(Length-2, 2) strips the
                                    // final "or". Example: "A1,B2" gives " and ( Ldfibs.Oowncode=
                                    // 'A1' or Ldfibs.Oowncode= 'B2'  ) ".
                                    strQuery = string.Format(" and ({0} ) ", strQuery.Remove(strQuery.Length - 2, 2));
                                    strQueryForWindow = string.Format(" and ({0} ) ", strQueryForWindow.Remove(strQueryForWindow.Length - 2, 2));
                                }
                            }
                            else
                            {
                                strQuery += string.Format(" and Ldfibs.Oowncode= '{0}' ", SqlText(butNameFrom.Text));
                                strQueryForWindow += string.Format(" and CCLIENTCODE = '{0}' ", SqlText(butNameFrom.Text));
                            }
                        }
                    }
                }
                else
                {
                    // With Entire Accounts checked, only Selected Client narrows the query, to the
                    // parent grid's client code. Otherwise EntireAccounts is set and no account
                    // filter is added.
                    if (chkSelectedClient.IsChecked == true)
                    {
                        strQuery += string.Format(" and Ldfibs.Oowncode= '{0}' ", SqlText(objFinancialGridFilter.OOWNCODE));
                        strQueryForWindow += string.Format(" and CCLIENTCODE = '{0}' ", SqlText(objFinancialGridFilter.OOWNCODE));
                    }
                    else
                    {
                        objFinFilterCriteria.EntireAccounts = 1;
                    }
                }

            }
            else
            {
                if (chkSelectedClient.IsChecked == true)
                {
                    strQuery += string.Format(" and Ldfibs.Oowncode= '{0}' ", SqlText(objFinancialGridFilter.OOWNCODE));
                    strQueryForWindow += string.Format(" and CCLIENTCODE = '{0}' ", SqlText(objFinancialGridFilter.OOWNCODE));
                }
                else
                {
                    // In zoom mode the UDS box is not checked for emptiness. An empty box still
                    // adds an equality test against an empty code.
                    if (butNameFrom.Text.Contains(','))
                    {
                        string[] udsClients = butNameFrom.Text.Split(',');

                        if (udsClients.Length > 0)
                        {
                            foreach (string _CliCode in udsClients)
                            {
                                if (_CliCode.Trim() != string.Empty)
                                {
                                    strQuery += string.Format(" Ldfibs.Oowncode= '{0}' or", SqlText(_CliCode));
                                    strQueryForWindow += string.Format(" CCLIENTCODE = '{0}' or", SqlText(_CliCode));
                                }
                            }

                            strQuery = string.Format(" and ({0} ) ", strQuery.Remove(strQuery.Length - 2, 2));
                            strQueryForWindow = string.Format(" and ({0} ) ", strQueryForWindow.Remove(strQueryForWindow.Length - 2, 2));
                        }
                    }
                    else
                    {
                        strQuery += string.Format(" and Ldfibs.Oowncode= '{0}' ", SqlText(butNameFrom.Text));
                        strQueryForWindow += string.Format(" and CCLIENTCODE = '{0}' ", SqlText(butNameFrom.Text));
                    }
                }
            }

            // The grid filter carries the account filter (strSub) and the ledger filter (strMain).
            // Firm codes are converted from ";" to "," separators.
            objFinancialGridFilter.StartDate = dtStart.DateTime;
            objFinancialGridFilter.EndDate = dtEnd.DateTime;
            objFinancialGridFilter.IgnoreExchange = 0;
            objFinancialGridFilter.PerticularExchange = (objFinFilterCriteria.EntireExchange == 1) ? 0 : 1;
            objFinancialGridFilter.ExchangeName = objFinFilterCriteria.ExchangeName;
            objFinancialGridFilter.BranchCode = " ";
            objFinancialGridFilter.PerticularBranch = 0;
            objFinancialGridFilter.IgnoreFirmNumber = 0;
            objFinancialGridFilter.strBackEnd = "Oracle";
            objFinancialGridFilter.strSub = strQuery;
            objFinancialGridFilter.strDbFalias = " ";
            objFinancialGridFilter.AngleSelection = 3;
            objFinancialGridFilter.FirmCodes = cboCompanies.Text.Replace(";", ",");
            objFinancialGridFilter.strMain = CreateQueryForFinanceFilter();



            // The criteria are re-read from the bound DataContext, which is the object bound in
            // the selection-details completion.
            objFinFilterCriteria = (FinanceFilterCriteria)layGrpSelectionCriteria.DataContext;

            if (rbAlphabetical.IsChecked == true)
            {
                objFinFilterCriteria.SortingBy = "Client Name";
            }
            else if (rbCodewise.IsChecked == true)
            {
                objFinFilterCriteria.SortingBy = "Code Wise";
            }

            if (objFinFilterCriteria.ProductSelection == 1)
            {
                objFinFilterCriteria.ProductName = leProduct.Text;
            }

            _MainReportProxy = ServiceFactory.CreateMainReportClient();
            // Any output other than WINDOW PREVIEW asks the server for a zipped result that
            // PrintData handles. Confirmation off uses getClientListDOSAsync; confirmation on uses
            // getDOSFinConfirmAsync with the SEBI header text.
            if (cboSendOutputto.Text.ToUpperInvariant() != "WINDOW PREVIEW")
            {
                if (objFinFilterCriteria.FinConfirmation == 0)
                {
                    this.Close();
                    objFinance._objWindow.Hide();
                    objFinance.ShowTimer = true;

                    //if for zoom or UDS Report Root File will be Ledger
                    if (objFinFilterCriteria.IncludeMargin == 1)
                    {
                        if (IsZoomClick)
                        {
                            objFinancialGridFilter.strSub = objFinancialGridFilter.strSub.Replace("Ldfibs", "Ledger");
                        }
                        else
                        {
                            if (chkUDS.IsChecked == true)
                            {
                                objFinancialGridFilter.strSub = objFinancialGridFilter.strSub.Replace("Ldfibs", "Ledger");
                            }
                        }
                    }

                    _MainReportProxy.getClientListDOSAsync(((objFinFilterCriteria.ExcludeEConfirmation == 1) ? 86 : 18), strQuery, objFileDetailsFinStatement, objFinancialGridFilter,
                                                            objFinFilterCriteria);
                    // This handler is a lambda on a fresh client. Once ErrorHandle accepts the
                    // result, it stops the parent's busy indicator and passes the zip to
                    // PrintData.
                    _MainReportProxy.getClientListDOSCompleted += (src, e) =>
                    {
                        objFinance.ShowTimer = false;

                        if (DeCompressor.ErrorHandle(this, e.Error))
                            PrintData(e.Result.ZipStream, e.Result.ZipName);
                    };
                }
                else
                {
                    // On the confirmation path, both strQuery and strSub are renamed to Ledger for
                    // zoom or UDS requests.
                    objFinFilterCriteria.SebiNumber = CreateSebiNo();

                    if (IsZoomClick)
                    {
                        strQuery = strQuery.Replace("Ldfibs", "Ledger");
                        objFinancialGridFilter.strSub = objFinancialGridFilter.strSub.Replace("Ldfibs", "Ledger");
                    }
                    else
                    {
                        if (chkUDS.IsChecked == true)
                        {
                            strQuery = strQuery.Replace("Ldfibs", "Ledger");
                            objFinancialGridFilter.strSub = objFinancialGridFilter.strSub.Replace("Ldfibs", "Ledger");
                        }
                    }
                    objFinance.ShowTimer = true;

                    _MainReportProxy.getDOSFinConfirmAsync(strQuery, objFileDetailsFinStatement, objFinancialGridFilter, objFinFilterCriteria);
                    _MainReportProxy.getDOSFinConfirmCompleted += (src, e) =>
                    {
                        objFinance.ShowTimer = false;

                        if (DeCompressor.ErrorHandle(this, e.Error))
                            PrintData(e.Result.ZipStream, e.Result.ZipName);
                    };
                }
            }
            else
            {
                // Window preview. strSub is rebuilt from strQueryForWindow, with CCLIENTCODE
                // replaced by Oowncode for zoom, selected client or UDS, and by FIBSACCT for a
                // name range. A code range keeps the strSub set earlier. An empty window query
                // clears strSub.
                ShowTimer = false;

                objFinFilterCriteria.SebiNumber = CreateSebiNo();

                if (strQueryForWindow.Length > 0)
                {
                    if (IsZoomClick)
                    {
                        objFinancialGridFilter.strSub = strQueryForWindow.Replace("CCLIENTCODE", "Ldfibs.Oowncode");
                    }
                    else
                    {
                        if (chkSelectedClient.IsChecked == true)
                        {
                            objFinancialGridFilter.strSub = strQueryForWindow.Replace("CCLIENTCODE", "Ldfibs.Oowncode");
                        }
                        else
                        {
                            if (chkAlphabeticalSelect.IsChecked == true)
                            {
                                if (chkRange.IsChecked == true)
                                    objFinancialGridFilter.strSub = strQueryForWindow.Replace("CCLIENTCODE", "Ldfibs.FIBSACCT");
                                else
                                    objFinancialGridFilter.strSub = strQueryForWindow.Replace("CCLIENTCODE", "Ldfibs.Oowncode");
                            }
                        }
                    }
                }
                else
                {
                    objFinancialGridFilter.strSub = string.Empty;
                }

                //if for zoom or UDS Report Root File will be Ledger
                if (IsZoomClick)
                {
                    objFinancialGridFilter.strMain = strQuery.Replace("Ldfibs", "Ledger");
                }
                else
                {
                    if (chkUDS.IsChecked == true)
                        objFinancialGridFilter.strMain = strQuery.Replace("Ldfibs", "Ledger");
                }


                this.Close();
                objFinance._objWindow.Hide();

                ShowTimer = true;
                objFinance.ShowTimer = true;
                _ReportProxy = ServiceFactory.CreateReportDataClient();
                _ReportProxy.GetFinancialReportNameAsync(objFinFilterCriteria, objFinancialGridFilter);
                // The completion handler is attached after the call starts and detaches itself
                // when the call completes.
                _ReportProxy.GetFinancialReportNameCompleted += new System.EventHandler<GetFinancialReportNameCompletedEventArgs>(_ReportProxy_GetFinancialReportNameCompleted);
                navCrud.EnableButton(ActionButtonType.Ok, true);
            }

            return strQuery;
        }
        /// <summary>
        /// FILE asks for confirmation and then lets the user save the raw zip bytes. DOS PREVIEW
        /// passes the zip name to PrintFactory; PRINTER passes the file name with ".txt". Any other
        /// output text does nothing here.
        /// </summary>
        private void PrintData(byte[] zipStream, string zipFileName)
        {
            objFinance.ShowTimer = false;

            if (cboSendOutputto.Text.ToUpperInvariant() == "FILE")
            {
                // The handler is declared as null first so the lambda can refer to itself and
                // unsubscribe on its first Closed event. Without that, later confirmations would
                // fire it again.
                EventHandler onClosed = null;
                onClosed = (srcs, ress) =>
                {
                    MyMessageHelper.Closed -= onClosed;
                    // If the confirmation is declined, nothing is saved and OK is not re-enabled
                    // here.
                    if (MyMessageHelper.CloseFlag == true)
                    {
                        SaveFileDialog saveFileDialog = new SaveFileDialog();

                        saveFileDialog.DefaultExt = "*.zip";
                        saveFileDialog.Filter = "All files (*.Zip)|*.Zip";
                        // The file name box supplies the default name, with ".zip" appended.
                        saveFileDialog.FileName = txtFileName.Text + ".zip";
                        saveFileDialog.FilterIndex = 1;

                        if (saveFileDialog.ShowDialog() == true)
                        {
                            BinaryWriter writer = new BinaryWriter(saveFileDialog.OpenFile());
                            writer.Write(zipStream);
                            writer.Close();

                            MyMessageHelper.ShowMessage("File Saved Successfully", "File Saved");
                        }

                        navCrud.EnableButton(ActionButtonType.Ok, true);
                    }
                };
                MyMessageHelper.Closed += onClosed;

                MyMessageHelper.ShowConfirmation("Do you want to create File?");

            }
            else if (cboSendOutputto.Text.ToUpperInvariant() == "DOS PREVIEW")
            {
                PrintFactory.PrintData(zipFileName, zipStream, 4, "", "");
                navCrud.EnableButton(ActionButtonType.Ok, true);

            }
            else if (cboSendOutputto.Text.ToUpperInvariant() == "PRINTER")
            {
                PrintFactory.PrintData(txtFileName.Text + ".txt", zipStream, 1, "", "");
                navCrud.EnableButton(ActionButtonType.Ok, true);
            }
        }

        /// <summary>
        /// Returns null: this control has no back-stage control.
        /// </summary>
        public AppControls.MyBackStage GetBackStageControl()
        {
            return null;
        }

        /// <summary>
        /// Returns null: this control has no CRUD control of its own.
        /// </summary>
        public AppControls.Operations GetCRUDControl()
        {
            return null;
        }

        /// <summary>
        /// Empty: there is nothing to set up for CRUD.
        /// </summary>
        public void IntializeCRUD()
        {

        }

        /// <summary>
        /// Returns null: no Excel parameters are exposed.
        /// </summary>
        public object GetExcelParameters()
        {
            return null;
        }
        #endregion

        #region Events
        /// <summary>
        /// Detaches itself and hides the busy indicator. A successful result is sorted by FIBSACCT
        /// and shown in the search grid. An empty list still replaces the grid's rows and shows "No
        /// Detail Found.". If decoding fails, the grid keeps its previous rows.
        /// </summary>
        void _MainReportProxy_getClientlisttableCompleted(object sender, getClientlisttableCompletedEventArgs e)
        {
            _MainReportProxy.getClientlisttableCompleted -= new System.EventHandler<getClientlisttableCompletedEventArgs>(_MainReportProxy_getClientlisttableCompleted);
            ShowTimer = false;

            List<ClientEntity> lstClients = new List<ClientEntity>();

            if (DeCompressor.ErrorHandle(this, e.Error))
            {
                if (DeCompressor.Execute<List<ClientEntity>>(e.Result, e.Error, out lstClients))
                {
                    if (lstClients.Count > 0)
                    {
                        lstClients = lstClients.OrderBy(p => p.FIBSACCT).ToList();
                    }
                    else
                    {
                        MyMessageHelper.ShowMessage("No Detail Found.", "No Data");
                    }

                    frmSearch.ItemsSource = lstClients;
                }
            }
        }
        /// <summary>
        /// Enables OK and fills the combos. Products come from lists[0] and firms from lists[2].
        /// The exchange selection mirrors the parent's exchange text. Defaults are set to the first
        /// product, the current firm, the first operation and the first segment, then the criteria
        /// are rebound and the dates and output state are reset.
        /// </summary>
        void _MainReportProxy_getSelectionDetailsForPrintCompleted(object sender, getSelectionDetailsForPrintCompletedEventArgs e)
        {
            _MainReportProxy.getSelectionDetailsForPrintCompleted -= new System.EventHandler<getSelectionDetailsForPrintCompletedEventArgs>(_MainReportProxy_getSelectionDetailsForPrintCompleted);
            navCrud.EnableButton(ActionButtonType.Ok, true);
            ShowTimer = false;

            List<ListContainer> lists = null;
            listProduct = new List<ProductMaster>();
            listFirms = new List<AllCompanies>();
            listOperation = new List<ExchangeMaster>();


            if (DeCompressor.ErrorHandle(this, e.Error) && DeCompressor.Execute<List<ListContainer>>(e.Result, out lists))
            {
                leProduct.ItemsSource = listProduct = DeCompressor.Execute<List<ProductMaster>>(lists[0].ListItem);

                if (listProduct.Count > 0)
                {
                    objFinFilterCriteria.ProductCode = listProduct[0].NPRODUCTCODE;
                }

                cboExchange.ItemsSource = listExchange;

                // The parent's text is split on commas and each part is added as a selected item.
                // Example: "AB,CD" against two known exchanges selects all. An empty text still
                // counts as one part.
                string[] Exchange = objFinance.cboExchange.Text.Split(new[] { "," }, StringSplitOptions.None);

                int ExchangeSearchBoxLen = Exchange.Count();

                for (int i = 0; i <= Exchange.Count() - 1; i++)
                {
                    cboExchange.SelectedItems.Add(Exchange[i]);
                }


                if (listExchange.Count == ExchangeSearchBoxLen)
                {
                    cboExchange.SelectAllItems();
                }
                else
                {
                    cboExchange.Text = objFinance.cboExchange.Text;
                }


                cboCompanies.ItemsSource = listFirms = DeCompressor.Execute<List<AllCompanies>>(lists[2].ListItem);

                if (listFirms.Count > 0)
                {
                    // This is the same list just assigned to ItemsSource. The loop runs to the
                    // end, so the last firm matching the current firm number wins.
                    List<AllCompanies> listCompany = (List<AllCompanies>)cboCompanies.ItemsSource;

                    for (int i = 0; i <= listFirms.Count - 1; i++)
                    {
                        if (listCompany[i].Firmnumber.ToString() == CurrentCompany.Firmnumber)
                        {
                            cboCompanies.SelectedIndex = i;
                            objFinFilterCriteria.FirmCodes = listCompany[i].Firmnumber;
                        }
                    }
                }

                // Exchanges are ordered and grouped by OPERATION, and the first of each group is
                // kept, so the combo shows each operation once.
                cboOperation.ItemsSource = (listOperation = (from p in listExchange
                                                             orderby p.OPERATION
                                                             group p by p.OPERATION into groups
                                                             select groups.First()).ToList());

                if (listOperation.Count > 0)
                {
                    objFinFilterCriteria.OperationName = listOperation[0].OPERATION;
                }

                cboSegment.ItemsSource = listFinancialSegments;

                if (listFinancialSegments.Count > 0)
                {
                    objFinFilterCriteria.SegmentName = listFinancialSegments[0].SegmentName;
                }

                objFinFilterCriteria.ProductSelection = 0;
                // The DataContext is cleared before being reassigned so the new default values
                // show in the bound controls.
                layGrpSelectionCriteria.DataContext = null;
                layGrpSelectionCriteria.DataContext = objFinFilterCriteria;

                dtStart.DateTime = DateTime.Parse(CurrentCompany.FinStartdate);
                dtEnd.DateTime = DateTime.Parse(CurrentCompany.FinEnddate);

                // Repeats the output-type rules from cboSendOutputto_SelectedIndexChanged for the
                // default output.
                if (cboSendOutputto.Text.ToUpperInvariant() == "FILE")
                {
                    txtFileName.IsEnabled = true;
                }
                else
                {
                    txtFileName.IsEnabled = false;
                }

                if ((cboSendOutputto.Text.ToUpperInvariant() == "DOS PREVIEW") || (cboSendOutputto.Text.ToUpperInvariant() == "WINDOW PREVIEW"))
                {
                    spNoOfCopies.IsEnabled = false;
                }
            }
        }
        /// <summary>
        /// Closes this control, stops both busy indicators and detaches itself. For each returned
        /// file name it opens a report preview titled "Finance - n", with n counting from 1. An
        /// empty result shows a no-data message instead.
        /// </summary>
        void _ReportProxy_GetFinancialReportNameCompleted(object sender, GetFinancialReportNameCompletedEventArgs e)
        {
            this.Close();
            objFinance._objWindow.Hide();

            objFinance.ShowTimer = false;
            ShowTimer = false;

            _ReportProxy.GetFinancialReportNameCompleted -= new System.EventHandler<GetFinancialReportNameCompletedEventArgs>(_ReportProxy_GetFinancialReportNameCompleted);

            if (DeCompressor.ErrorHandle(e.Error))
            {
                int index = 0;
                foreach (var filename in e.Result)
                {
                    index++;
                    ReportPreviewModel reportPreview = new ReportPreviewModel
                    {
                        ReportName = "FenraTo.Web.Reports.MainReport.RptFinLedger",
                        ServiceClientFactory = BriroRex.Reports.ReportServiceFactory.Instance
                    };

                    reportPreview.Parameters["tcCompanyname"].Value = CurrentCompany.Companyname;
                    reportPreview.Parameters["tcfinanceyear"].Value = CurrentCompany.FinancialYear;

                    reportPreview.Parameters["tdfromdate"].Value = objFinFilterCriteria.StartDate;
                    reportPreview.Parameters["tdtodate"].Value = objFinFilterCriteria.EndDate;
                    reportPreview.Parameters["tcProduct"].Value = (objFinFilterCriteria.ProductSelection == 1) ? objFinFilterCriteria.ProductName : "All Product";
                    reportPreview.Parameters["tcCompanyAddress"].Value = CurrentCompany.address1 + " " + CurrentCompany.address2;

                    reportPreview.Parameters["ExchangeSebiNo"].Value = objFinFilterCriteria.SebiNumber;
                    reportPreview.Parameters["tcFromDate"].Value = "From : " + objFinFilterCriteria.StartDate.ToString("dd/MM/yyyy") + " To "
                                                                    + objFinFilterCriteria.EndDate.ToString("dd/MM/yyyy") + " For the Financial Year "
                                                                    + CurrentCompany.FinancialYear.Trim();
                    reportPreview.Parameters["tcCINNo"].Value = string.Empty;


                    reportPreview.Parameters["tcFileName"].Value = filename;

                    // FinConfirmation 0 maps to false and any other value to true.
                    reportPreview.Parameters["tlFinConfirmation"].Value = (objFinFilterCriteria.FinConfirmation == 0) ? false : true;
                    // tlSingleLine is set only when the box is ticked; otherwise the report keeps
                    // its own default.
                    if (chkSingleLine.IsChecked == true)
                    {
                        reportPreview.Parameters["tlSingleLine"].Value = true;
                    }

                    // Both filter objects are serialized and Base64-encoded into string
                    // parameters, so the report side can rebuild them.
                    byte[] resultsFinncialGridFilter = Serialization.Client.Serialize(objFinancialGridFilter);
                    reportPreview.Parameters["strFinanceGridFilter"].Value = Convert.ToBase64String(resultsFinncialGridFilter);

                    byte[] resultsFinncialFilterCriteria = Serialization.Client.Serialize(objFinFilterCriteria);
                    reportPreview.Parameters["strFinanceFilterCriteria"].Value = Convert.ToBase64String(resultsFinncialFilterCriteria);

                    reportPreview.AutoShowParametersPanel = false;
                    ReportProgressBar.ShowReport(reportPreview, objFinance, "Finance - " + index);
                }

                if (e.Result.Count == 0)
                {
                    MyMessageHelper.ShowMessage("Data dose not exist for criteria selected");
                }
            }
        }

        #endregion

        #region IBaseControl Members

        /// <summary>
        /// Title shown for this control.
        /// </summary>
        public string GetTitle()
        {
            return "Financial Statement Print";
        }


        #endregion

        #region Public Events

        /// <summary>
        /// The output combo receives the initial focus.
        /// </summary>
        public Control DefaultFocusableControl
        {
            get { return cboSendOutputto; }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Releases references, aborts any live service client and detaches the named completion
        /// handlers. It also detaches the check-box and combo handlers. The check boxes are used
        /// without null checks, so this expects their Loaded handlers to have run. The search
        /// window is released but not closed.
        /// </summary>
        public void Dispose()
        {
            frmSearch = null;

            listExchange = null;
            listProduct = null;
            listFinancialSegments = null;
            listOperation = null;
            listFirms = null;
            listFinClientType = null;
            objFinFilterCriteria = null;
            objFinancialGridFilter = null;
            objFileDetailsFinStatement = null;

            if (_MainReportProxy != null)
            {
                _MainReportProxy.Abort();
                _MainReportProxy.getClientlisttableCompleted -= new System.EventHandler<getClientlisttableCompletedEventArgs>(_MainReportProxy_getClientlisttableCompleted);
                _MainReportProxy.getSelectionDetailsForPrintCompleted -= new System.EventHandler<getSelectionDetailsForPrintCompletedEventArgs>(_MainReportProxy_getSelectionDetailsForPrintCompleted);
            }

            if (_ReportProxy != null)
            {
                _ReportProxy.Abort();
                _ReportProxy.GetFinancialReportNameCompleted -= new System.EventHandler<GetFinancialReportNameCompletedEventArgs>(_ReportProxy_GetFinancialReportNameCompleted);
            }

            chkEntireAccounts.Checked -= new RoutedEventHandler(chkEntireAccounts_Checked);
            chkEntireAccounts.Unchecked -= new RoutedEventHandler(chkEntireAccounts_Unchecked);
            chkEntireAccounts.Loaded -= new RoutedEventHandler(chkEntireAccounts_Loaded);

            chkUDS.Checked -= new RoutedEventHandler(chkUDS_Checked);
            chkUDS.Unchecked -= new RoutedEventHandler(chkUDS_Unchecked);
            chkUDS.Loaded -= new RoutedEventHandler(chkUDS_Loaded);
            chkRange.Checked -= new RoutedEventHandler(chkRange_Checked);
            chkRange.Unchecked -= new RoutedEventHandler(chkRange_Unchecked);
            chkRange.Loaded -= new RoutedEventHandler(chkRange_Loaded);
            cboSendOutputto.SelectedIndexChanged -= new RoutedEventHandler(cboSendOutputto_SelectedIndexChanged);

            chkAlphabeticalSelect = null;
            chkRange = null;
            chkUDS = null;

            chkEntireAccounts = null;
        }

        #endregion
    }

}
