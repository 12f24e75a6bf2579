/*
 * Handles picking a client on the profile-change screen and applying that choice to the rest of
 * the form. A search dialog gets columns that depend on the CRUD state, and radio buttons build
 * SQL criteria for GetClientlist. A selected row (from the dialog, the search panel or the pager)
 * is copied into _modCCMClientlist and the shared fields. In Add state that row starts an
 * asynchronous add-status request; otherwise it is shown in View state. Backstage tab changes show
 * one detail panel and load its data on first use. The Add and Edit commands switch CurrCRUDState,
 * which every handler here checks.
 */
using AppControls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using Model;
using System.Collections.ObjectModel;
using System.Reflection;
using System.ServiceModel;
using FenraTo.DayToDayProxy;

namespace FenraTo.DayToDay.ProfileChange
{
    public partial class ProfileChange : BaseControl
    {
        /// <summary>
        /// Runs only once the third-party panel has loaded: it empties the panel's grid and passes
        /// in the new BO id, account type and DP id, so rows for the previous BO id are not left on
        /// screen. Before the first load, the tab-change handler passes the same values instead.
        /// </summary>
        private void txtClientboid_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            if (this.thirdPartyAuth.ThirdPartyDetailsLoaded.Equals(true))
            {
                List<modProfilePOAActivation> lcGridList = new List<modProfilePOAActivation>();
                thirdPartyAuth._lcBlankGrid = new ObservableCollection<modProfilePOAActivation>();
                thirdPartyAuth.grdPOADetail.ItemsSource = lcGridList;
                thirdPartyAuth.tcClientBOId = txtClientboid.Text;
                thirdPartyAuth.tcAccountType = cbAccType.Text;
                // The DP id is the CDPID of the first entry whose CCLIENTBOID equals the typed
                // text. When nothing matches, FirstOrDefault gives null.
                if (mmodClientBoiD != null) thirdPartyAuth.tcClientDpId = mmodClientBoiD.Where(x => x.CCLIENTBOID == txtClientboid.Text).Select(x => x.CDPID).FirstOrDefault();
            }
        }

        #region ClientListSearch
        /// <summary>
        /// Rebuilds the columns for the current state and drops any previous rows before showing
        /// the dialog; rows arrive only when a filter radio button is clicked. Always returns true.
        /// </summary>
        private bool SearchCommand()
        {
            ClientColumnGenerator();
            gcSearch.ItemsSource = null;
            gcSearch.ShowDialog();
            return true;
        }

        /// <summary>
        /// Builds the grid columns from six parallel pipe-delimited strings, where position N in
        /// each string describes column N. For example, in Add state the fourth entries give header
        /// "Client Name", field ClientName, width 250, visible Y, no summary and type C. When
        /// adding or removing a column, keep the header, field, width, visibility and summary
        /// strings the same length.
        /// </summary>
        private void ClientColumnGenerator()
        {

            try
            {
                gcSearch.Columns.Clear();
                this.grdColumnGenerate = new SearchBox();

                lcFieldHeader = String.Empty;
                lcFieldName = String.Empty;
                lnColumnWidth = String.Empty;
                lcDataType = String.Empty;
                lcColumnVisible = String.Empty;
                lcColumnSummary = String.Empty;
                gcSearch.Title = @"Client UDS";
                // Add state lists client master fields so a new client can be picked. Every other
                // state lists existing form records.
                if (CurrCRUDState.Equals("Add"))
                {
                    lcFieldHeader = "Common Client No|LD Code|Client Code|Client Name|Branch Code|Branch Name|Firm Number|DP ID|DP BOID|Account Type|Trans Date|Pan No.";
                    lcFieldName = "CommonClientNo|LDCode|ClientCode|ClientName|BranchCode|BranchName|FirmNumber|DPID|DPBOID|cAccountType|TransDate|CPANNUMBER";
                    lnColumnWidth = "120|120|120|250|120|150|120|120|120|120|100|100";
                    lcColumnVisible = "Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|N|N";
                    lcColumnSummary = "N|N|N|N|N|N|N|N|N|N|N|N";
                    lcDataType = "N|C|C|C|C|C|C|C|C|C|C|C";
                }
                else
                {
                    lcFieldHeader = "FormNo|FormType|Client Code|Client Name|DP ID|DP BOID|Branch Code|Branch Name|Common Code|Trans Date|Trans Number|Record Status|Form Code|Request Number|Request Type|Account Type|Firm Number|Status Flag|Updated By|Call Status";
                    lnColumnWidth = "90|90|80|250|120|120|120|120|120|120|120|120|100|120|120|120|120|120|120|120";
                    lcDataType = "C|N|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C";
                    lcFieldName = "GridCFormNo|GridFormType|LDCode|ClientName|DPID|DPBOID|BranchCode|BranchName|CommonClientNo|TransDate|TransNumber|RecordStatus|ClientCode|PCRRequestNo|lcFlagBankRequest|cAccountType|FirmNumber|StatusFlag|UpdatedBy|CCALLSTATUS";
                    lcColumnVisible = "Y|N|Y|Y|Y|Y|Y|N|Y|Y|N|Y|Y|Y|Y|N|N|N|N|Y";
                    lcColumnSummary = "N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N";
                }
                grdColumnGenerate.Generate(lcFieldHeader, lcFieldName, lcColumnVisible, lnColumnWidth, lcDataType, lcColumnSummary, gcSearch.GridControl, "");

            }
            catch (Exception ex)
            {
                // Errors are logged with the method name and swallowed, so the dialog still opens.
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }

        }

        /// <summary>
        /// Turns the clicked radio caption into a criteria fragment for GetClientlist. "Refresh"
        /// and "Confirm" do nothing. "All" gives a single space, which means no filter. "0-9" keeps
        /// accounts whose first character code is outside 65–90, the uppercase A–Z range. Any other
        /// caption, such as "B", becomes " And fibsacct like 'B%' ", with single quotes doubled
        /// first.
        /// </summary>
        private void gcSearch_RadioButtonChecked(object sender, EventArgs e)
        {
            rb = sender as RadioButton;
            try
            {
                string option = ((RadioButton)sender).Content.ToString();
                string lcCriteria = string.Empty;

                if (option != "Refresh" && option != "Confirm")
                {
                    if (option == "All")
                        lcCriteria = " ";
                    else
                        if (option == "0-9")
                            lcCriteria = " And (ascii(substr(fibsacct, 1,1)) < 65 or ascii(substr(fibsacct, 1,1)) > 90) ";
                        else
                            lcCriteria = lcCriteria + " And fibsacct like '" + option.Replace("'", "''") + "%' ";

                    GetClientlist(lcCriteria);
                }
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }

        }
        /// <summary>
        /// Runs only when the dialog reports completed work; otherwise the dialog is left as it is.
        /// </summary>
        private void gcSearch_SearchDone(bool completedWork)
        {
            if (completedWork)
            {
                try
                {
                    // Outside Add, the chosen record is opened in View state. It is bound to the
                    // layout and also fills the code and name boxes, the uploaded-document tab,
                    // the dispatch button, the pager position, the form number and the form type.
                    if (!CurrCRUDState.Equals("Add"))
                    {
                        CurrCRUDState = "View";
                        _modCCMClientlist = gcSearch.GridControl.SelectedItem as modCCMClientlist;

                        layoutSelectedClient.DataContext = _modCCMClientlist;

                        cboClientCode.Text = _modCCMClientlist.LDCode;
                        txtClientName.Text = _modCCMClientlist.ClientName;

                        // CurrCRUDState was set to View just above, so only the tab index decides
                        // this. A null GridCFormNo is sent as an empty string.
                        if (myBackStageCtrl.SelectedTabIndex == 7 && CurrCRUDState == "View")
                            this.ViewUploadedDoc.Getdata(_modCCMClientlist.LDCode, _modCCMClientlist.TransNumber, (_modCCMClientlist.GridCFormNo ?? string.Empty).Trim().ToUpper());

                        // Dispatch is allowed only for status S or E with a nonzero transaction
                        // number. For example, status E with TransNumber 0 leaves the button
                        // disabled.
                        if ((_modCCMClientlist.StatusFlag.Equals("S") || _modCCMClientlist.StatusFlag.Equals("E")) && _modCCMClientlist.TransNumber != 0)
                            btnDispatch.IsEnabled = true;
                        else
                            btnDispatch.IsEnabled = false;

                        // Status E passes both this check and the dispatch check, so it enables
                        // dispatch and also forces tab 6 with the message.
                        if (_modCCMClientlist.StatusFlag.Equals("R") || _modCCMClientlist.StatusFlag.Equals("E"))
                        {
                            MyMessageHelper.ShowMessage("You can Only Edit Record for this Client as the status is Rejected.");
                            myBackStageCtrl.SelectedTabIndex = 6;
                        }
                        myPagerCtrl.MoveToPage(_modCCMClientlist);

                        txtFormNo.Text = _modCCMClientlist.GridCFormNo;
                        // Selects the form type whose NFORMNO matches GridFormType. If nothing
                        // matches, IndexOf(null) returns -1 and the selection is cleared. If more
                        // than one matches, SingleOrDefault throws, and the catch below reports
                        // it.
                        cmbFormType.SelectedIndex = ((List<modFormTypeDetails>)cmbFormType.ItemsSource).IndexOf(((List<modFormTypeDetails>)cmbFormType.ItemsSource).Where(x => x.NFORMNO == _modCCMClientlist.GridFormType).SingleOrDefault());
                        cmbFormType.SelectionStart = 0;
                    }
                    else
                    {
                        // In Add state, the row is taken only when the focused row handle is
                        // valid. LostFocClient ends up holding the client name, because the second
                        // assignment overwrites the code.
                        if (gcSearch.GridControl.IsValidRowHandle(gcSearch.TableView.FocusedRowHandle))
                        {
                            _modCCMClientlist = gcSearch.GridControl.SelectedItem as modCCMClientlist;
                            cboClientCode.Text = LostFocClient = _modCCMClientlist.LDCode;
                            txtClientName.Text = LostFocClient = _modCCMClientlist.ClientName;
                            AddInitailized();
                        }
                    }
                }
                catch (Exception ex)
                {

                    ShowError("Search Panel Click", ex);
                }
                // Column filters are cleared, the rows dropped and the dialog closed after either
                // branch, even after an exception, so the next search starts unfiltered.
                foreach (GridColumn gc in gcSearch.GridControl.Columns)
                {
                    gcSearch.GridControl.ClearColumnFilter(gc.FieldName);
                }
                gcSearch.ItemsSource = null;
                gcSearch.Close();
                completedWork = false;
            }
            else
            {
            }
        }
        /// <summary>
        /// Reads the layout's DataContext as a ModClient. If it is some other type, "as" yields
        /// null and the member access throws into the catch. When a client code is present,
        /// ShowTimer is switched on.
        /// </summary>
        private void getClientAllDetails()
        {
            try
            {
                ModClient mClient = layoutSelectedClient.DataContext as ModClient;
                if (!String.IsNullOrEmpty(mClient.clientCode))
                {
                    if (!ShowTimer)
                        ShowTimer = true;
                }
            }
            catch (Exception ex)
            {
                this.ShowError(ex);
            }
        }
        /// <summary>
        /// Follows the same rules as gcSearch_SearchDone for a row clicked in SearchPanel, with
        /// three differences. The View branch does not fill the code and name boxes or the
        /// uploaded-document tab. The Add branch does not check the row handle.
        /// </summary>
        private void SearchPanel_RowSearchedClicked(object sender, RowSearchedArgs e)
        {
            // The handler detaches itself first, so later clicks do not reach it until it is
            // attached again.
            SearchPanel.RowSearchedClicked -= (new MySearchPanel.RowSearchedClickedHandler(this.SearchPanel_RowSearchedClicked));
            try
            {
                if (!CurrCRUDState.Equals("Add"))
                {
                    CurrCRUDState = "View";
                    _modCCMClientlist = e.GridSelectedItem as modCCMClientlist;
                    layoutSelectedClient.DataContext = _modCCMClientlist;

                    if ((_modCCMClientlist.StatusFlag.Equals("S") || _modCCMClientlist.StatusFlag.Equals("E")) && _modCCMClientlist.TransNumber != 0)
                        btnDispatch.IsEnabled = true;
                    else
                        btnDispatch.IsEnabled = false;

                    if (_modCCMClientlist.StatusFlag.Equals("R") || _modCCMClientlist.StatusFlag.Equals("E"))
                    {
                        MyMessageHelper.ShowMessage("You can Only Edit Record for this Client as the status is Rejected.");
                        myBackStageCtrl.SelectedTabIndex = 6;
                    }
                    myPagerCtrl.MoveToPage(_modCCMClientlist);
                    txtFormNo.Text = _modCCMClientlist.GridCFormNo;
                    cmbFormType.SelectedIndex = ((List<modFormTypeDetails>)cmbFormType.ItemsSource).IndexOf(((List<modFormTypeDetails>)cmbFormType.ItemsSource).Where(x => x.NFORMNO == _modCCMClientlist.GridFormType).SingleOrDefault());
                }
                else
                {
                    _modCCMClientlist = e.GridSelectedItem as modCCMClientlist;
                    cboClientCode.Text = LostFocClient = _modCCMClientlist.LDCode;
                    txtClientName.Text = LostFocClient = _modCCMClientlist.ClientName;
                    AddInitailized();
                }
            }
            catch (Exception ex)
            {
                ShowError("Search Panel Click", ex);
            }
        }
        #endregion

        #region SearchFunctionality

        /// <summary>
        /// Copies the account type, DP id, client code and common client number from the chosen row
        /// into the fields used by later steps. It then asks the day-to-day service asynchronously
        /// for the add status, keyed by common client number. The answer is handled in
        /// _Proxy_getClientAddStatusCompleted, and each call creates a new proxy.
        /// </summary>
        private void AddInitailized()
        {
            AcctCode = _modCCMClientlist.AccountType;
            MastDPID = _modCCMClientlist.DPID;
            lcClientCode = _modCCMClientlist.ClientCode;
            lcCommonclientNumber = _modCCMClientlist.CommonClientNo;
            _Proxy = ServiceFactory.CreateDayToDayClient();
            _Proxy.getClientAddStatusAsync(_modCCMClientlist.CommonClientNo, _modCCMClientlist.FirmNumber, this.CurrCRUDState, _modCCMClientlist.CPANNUMBER, AcctCode);
            _Proxy.getClientAddStatusCompleted += (_Proxy_getClientAddStatusCompleted);
        }

        /// <summary>
        /// Pager moves do something only when a client list is loaded. In View state, a new index
        /// of -1 is ignored; any other index loads that row from _ClientList. In Edit state the
        /// move is refused with a message, and in Add state nothing happens.
        /// </summary>
        private void myPagerCtrl_PagerIndexChanged(object sender, DevExpress.Xpf.Editors.DataPager.DataPagerPageIndexChangedEventArgs e)
        {
            if(_ClientList != null && _ClientList.Count > 0 )
            {
                if (CurrCRUDState.Equals("View"))
                {
                    if (!(e.NewValue == -1))
                    {
                        if (!ShowTimer)
                            ShowTimer = true;

                        // Clears the detail panels so data from the previous record is not shown
                        // with the new one.
                        Clearlist();

                        _modCCMClientlist = _ClientList[Convert.ToInt32(e.NewValue)];
                        AcctCode = _modCCMClientlist.AccountType;
                        MastDPID = _modCCMClientlist.DPID;
                        lcClientCode = _modCCMClientlist.ClientCode;
                        lcCommonclientNumber = _modCCMClientlist.CommonClientNo;
                        // A TransDate of "01/01/0001" is treated as no date and blanked before
                        // binding.
                        if (_modCCMClientlist.TransDate.Equals("01/01/0001")) _modCCMClientlist.TransDate = "";
                        layoutSelectedClient.DataContext = _modCCMClientlist;
                        _Proxy = ServiceFactory.CreateDayToDayClient();
                        // Unlike AddInitailized, this status request is keyed by the transaction
                        // number rather than the common client number.
                        _Proxy.getClientAddStatusAsync(_modCCMClientlist.TransNumber, _modCCMClientlist.FirmNumber, this.CurrCRUDState, _modCCMClientlist.CPANNUMBER, AcctCode);
                        _Proxy.getClientAddStatusCompleted += (_Proxy_getClientAddStatusCompleted);

                        if ((_modCCMClientlist.StatusFlag.Equals("S") || _modCCMClientlist.StatusFlag.Equals("E")) && _modCCMClientlist.TransNumber != 0)
                            btnDispatch.IsEnabled = true;
                        else
                            btnDispatch.IsEnabled = false;

                        MySettings.AuditFired.Invoke(this, null);
                    }

                }
                else if (CurrCRUDState.Equals("Edit"))
                    ShowInformation("Edit Mode is Activated you Cannot Change the Record.");
            }
        }

        private void CollapseTab()
        {
            // Hides the listed detail panels so the tab handler can show just one. The criteria
            // panel is not in this list; it is collapsed separately in
            // myBackStageCtrl_SelectedTabChanged.
            contactDetails.Visibility = nomineeDetails.Visibility = bankDetails.Visibility = uploadForm.Visibility = thirdPartyAuth.Visibility = eContractDiet.Visibility = this.ViewUploadedDoc.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void myBackStageCtrl_SelectedTabChanged(object sender, DevExpress.Xpf.Ribbon.RibbonPropertyChangedEventArgs e)
        {
            CollapseTab();
            bool check = false;
            // When BO ids are loaded and a client name is shown but no BO id is chosen, leaving
            // tab 0 is blocked with a message. The check flag then stops the form type combo from
            // being locked below.
            if (mmodClientBoiD.Count > 0 && myBackStageCtrl.SelectedTabIndex != 0 && !String.IsNullOrWhiteSpace(txtClientMainName.Text) && String.IsNullOrWhiteSpace(txtClientboid.Text))
            {
                check = true;
                MyMessageHelper.ShowMessage("Please select the Client BO Id");
                myBackStageCtrl.SelectedTabIndex = 0;
            }
            string lcTabName = myBackStageCtrl.SelectedTab.Name;
            // The EContractDiet tab is refused for account codes 2 and 4, which get the names
            // shown in the message, and selection returns to tab 0. Other codes fall through to
            // the normal handling.
            if (lcTabName.Equals("EContractDietView") && (AcctCode.Equals(2) || AcctCode.Equals(4)))
            {
                if (AcctCode.Equals(2))
                    AccountName = "CDSL CLIENT";
                else if (AcctCode.Equals(4))
                    AccountName = "NSDL CLIENT";

                myBackStageCtrl.SelectedTabIndex = 0;
                MyMessageHelper.ShowMessage("This page is not Activated for " + AccountName);
            }

            else
                if (_ClientList != null && _ClientList.Count > 0)
                {
                    // A code typed without a looked-up name asks the user to search first.
                    // Otherwise the form type is locked unless the BO id guard fired.
                    if (string.IsNullOrWhiteSpace(txtClientName.Text) && !String.IsNullOrEmpty(cboClientCode.Text))
                        MyMessageHelper.ShowMessage("Please Click on Search Button");
                    else
                        if (!check)
                            cmbFormType.IsEnabled = false;

                    string currdbstate = CurrCRUDState;
                    if (profileChangeCriteria.Visibility == Visibility.Visible)
                        profileChangeCriteria.Visibility = Visibility.Collapsed;
                    switch (lcTabName)
                    {
                        case "ProfileChangeCriteriaView":
                            profileChangeCriteria.Visibility = Visibility.Visible;
                            if (profileChangeCriteria.ProfileCriteriaLoaded.Equals(false))
                                getClientDetails();
                            break;
                        case "ContactDetailsView":
                            contactDetails.Visibility = Visibility.Visible;
                            if (contactDetails.ContactDetailsLoaded.Equals(false))
                                getClientDetails();
                            break;
                        case "NominationDetailsView":
                            nomineeDetails.Visibility = Visibility.Visible;
                            if (nomineeDetails.NomineeDetailsLoaded.Equals(false))
                                getClientDetails();
                            break;
                        case "ThirdPartyView":
                            thirdPartyAuth.Visibility = Visibility.Visible;
                            if (thirdPartyAuth.ThirdPartyDetailsLoaded.Equals(false))
                            {
                                // On the first load, the third-party panel gets the current BO id,
                                // account type and matching DP id before getClientDetails runs.
                                thirdPartyAuth.tcClientBOId = txtClientboid.Text;
                                thirdPartyAuth.tcAccountType = cbAccType.Text;
                                if (mmodClientBoiD != null) thirdPartyAuth.tcClientDpId = mmodClientBoiD.Where(x => x.CCLIENTBOID == txtClientboid.Text).Select(x => x.CDPID).FirstOrDefault();
                                getClientDetails();
                            }
                            break;
                        case "BankDpView":
                            bankDetails.Visibility = Visibility.Visible;
                            if (bankDetails.eBankDPDetailsLoaded.Equals(false))
                                getClientDetails();
                            break;
                        case "EContractDietView":
                            eContractDiet.Visibility = Visibility.Visible;
                            if (eContractDiet.eContractDietSMSLoaded.Equals(false))
                                getClientDetails();
                            break;
                        // The upload form panel only becomes visible; no data is loaded for it
                        // here.
                        case "UploadFormsView":
                            uploadForm.Visibility = Visibility.Visible;
                            break;
                        case "ViewUploadedDocument":
                            this.ViewUploadedDoc.Visibility = Visibility.Visible;
                            // Uploaded documents are fetched on every visit. The transaction
                            // number is that of the first list entry whose CommonClientNo equals
                            // VelmeRaCode, or 0 when none matches.
                            int TransNumber = _ClientList.Where(x => x.CommonClientNo == VelmeRaCode).Select(y => y.TransNumber).FirstOrDefault();
                            int TransNumbers = _ClientList.Where(x => x.LDCode == LDowncode).Select(y => y.TransNumber).FirstOrDefault();
                            this.ViewUploadedDoc.Getdata(Convert.ToString(VelmeRaCode), TransNumber, txtFormNo.Text.Trim().ToUpper());
                            break;
                    }

                    // After a tab switch, the form filter is reapplied for the new tab. Controls
                    // are enabled unless the form type is "Delinking/Other Form" or the criteria
                    // tab is open.
                    ChckFormFilterCriteria(myBackStageCtrl.SelectedTab.Name);
                    if (cmbFormType.Text != "Delinking/Other Form" && lcTabName != "ProfileChangeCriteriaView")
                        EnableControls(myBackStageCtrl.SelectedTab.Name);
                }
                else
                    if (string.IsNullOrWhiteSpace(txtClientName.Text) && !String.IsNullOrEmpty(cboClientCode.Text))
                        MyMessageHelper.ShowMessage("Please Click on Search Button");
                    else
                        if (string.IsNullOrWhiteSpace(txtClientName.Text) && string.IsNullOrWhiteSpace(cboClientCode.Text) && !string.IsNullOrWhiteSpace(txtFormNo.Text))
                            MyMessageHelper.ShowMessage("Please Enter the Client Code");
        }
        #endregion

        #region AddandUpdateCommand
        /// <summary>
        /// Switches to Add and binds an empty record. The pager is disabled because paging works
        /// only in View state. The search type (reset to its first entry), client code, button and
        /// form type are unlocked for picking a new client. Always returns true.
        /// </summary>
        private bool AddCommand()
        {
            CurrCRUDState = "Add";
            Clearlist();
            mClientLST = new modCCMClientlist();
            layoutSelectedClient.DataContext = mClientLST;

            myPagerCtrl.IsEnabled = false;
            cboSearchType.IsReadOnly = false;
            cboSearchType.SelectedIndex = 0;
            cboClientCode.IsReadOnly = false;

            cboClientCode.IsEnabled = true;
            MyButtonEdit1.IsEnabled = true;
            cmbFormType.IsEnabled = true;
            return true;
        }

        /// <summary>
        /// Editing is allowed only for a selected record with status R, A or E. It moves to tab 0,
        /// enables that tab's controls, clears the search criteria and locks the form type. With no
        /// record it returns false silently; for any other status it shows a message and returns
        /// false.
        /// </summary>
        private bool EditCommand()
        {
            if (_modCCMClientlist != null)
            {
                if (_modCCMClientlist.StatusFlag.Equals("R") | _modCCMClientlist.StatusFlag.Equals("A") | _modCCMClientlist.StatusFlag.Equals("E"))
                {
                    CurrCRUDState = "Edit";
                    myPagerCtrl.IsEnabled = false;
                    Clearlist();
                    myBackStageCtrl.SelectedTabIndex = 0;
                    EnableControls(myBackStageCtrl.SelectedTab.Name);
                    ClearSearchCriteria();
                    cmbFormType.IsEnabled = false;
                    return true;
                }
                else
                {
                    MyMessageHelper.ShowMessage("This Record Cannot be Modified");
                    return false;
                }
            }
            else
                return false;
        }
        #endregion
    }
}
