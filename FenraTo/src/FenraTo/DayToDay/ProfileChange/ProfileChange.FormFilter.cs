/*
 * Decides which change-request checkboxes each tab may enable from the permitted form-type list,
 * builds the option list for the upload combobox from whichever change flags are set, and handles
 * three asynchronous proxy completions. The client-list handler loads the grid and pager and picks
 * the first row as the current client. The add-search handler looks up a punched client code and,
 * when details exist, calls GetClientlist(" "). The add-status handler loads the BO ids and
 * decides between opening a new Insert record and returning to View. The handlers and the checkbox
 * gating share state such as mFilterFormTypeList, mmodClientBoiD, _ClientList, lcClientCode and
 * CurrCRUDState.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Model;
using FenraTo.DayToDayProxy;
using AppControls;
using DevExpress.Xpf.Printing;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.NavBar;
using BriroRex;

namespace FenraTo.DayToDay.ProfileChange
{
    public partial class ProfileChange : BaseControl, IBaseControl
    {
        #region //User Method

    /// <summary>
    /// Compares the exact text of CREQUESTDESC, including case, so "Sms Request" will not match
    /// "SMS Request". If mFilterFormTypeList is empty, every checkbox gated through this method is
    /// disabled. The list must not be null, because Any throws on a null source.
    /// </summary>
    private bool IsFormTypeAllowed(string requestDesc)
    {
        return mFilterFormTypeList.Any(x => x.CREQUESTDESC == requestDesc);
    }

    /// <summary>
    /// VTabName names a tab view. Each matching case returns early, touching nothing, when that
    /// view's first checkbox field is null, so the view's other checkbox fields are only read once
    /// that one is set. A name with no matching case skips straight to the shared filter assignment
    /// at the end.
    /// </summary>
    public void ChckFormFilterCriteria(string VTabName)
    {
        switch (VTabName)
        {
            case "ProfileChangeCriteriaView":
                if (profileChangeCriteria.mCheckEdit != null)
                {
                    profileChangeCriteria.mCheckEdit.IsEnabled = IsFormTypeAllowed("Name Change Request");
                    // Blocks a signature change when the client has BO ids and a name is filled in
                    // but no BO id is picked: the user is warned, the form type goes back to its
                    // first entry and the backstage goes back to its first tab. In this branch
                    // mCheckEdit1 keeps its previous enabled state.
                    if (mmodClientBoiD.Count > 0 && cmbFormType.Text == "Signature Change Request" && !string.IsNullOrWhiteSpace(txtClientMainName.Text) && string.IsNullOrWhiteSpace(txtClientboid.Text))
                    {
                        MyMessageHelper.ShowMessage("Please select the Client BO Id");
                        cmbFormType.SelectedIndex = 0;
                        myBackStageCtrl.SelectedTabIndex = 0;
                    }
                    else
                    {
                        // A signature change with a client name re-enables the criteria view's
                        // controls before the signature checkbox is gated, so the gate has the
                        // last word on that checkbox.
                        if (cmbFormType.Text == "Signature Change Request" && !string.IsNullOrWhiteSpace(txtClientMainName.Text))
                            EnableControls("ProfileChangeCriteriaView");
                        profileChangeCriteria.mCheckEdit1.IsEnabled = IsFormTypeAllowed("Signature Request");
                    }
                }
                break;
            case "ContactDetailsView":
                if (contactDetails.mCheckEdit != null)
                {
                    // A single "Address Request" permission drives all three address checkboxes
                    // together.
                    bool addressAllowed = IsFormTypeAllowed("Address Request");
                    contactDetails.mCheckEdit2.IsEnabled = addressAllowed;
                    contactDetails.mCheckEdit1.IsEnabled = addressAllowed;
                    contactDetails.mCheckEdit.IsEnabled = addressAllowed;
                    // The contact, dormant, SMS, e-contract and PAN checkboxes have their own null
                    // guard on mCheckEdit4, so they can stay untouched while the address
                    // checkboxes are updated.
                    if (contactDetails.mCheckEdit4 != null)
                    {
                        bool contactAllowed = IsFormTypeAllowed("Contact Request");
                        contactDetails.mContactCheck.IsEnabled = contactAllowed;
                        contactDetails.mCheckEdit3.IsEnabled = contactAllowed;
                        contactDetails.mcheckEdit5.IsEnabled = IsFormTypeAllowed("Dormant Ac Activate Request");
                        contactDetails.mcheckEdit8.IsEnabled = IsFormTypeAllowed("Sms Request");
                        contactDetails.mcheckEdit9.IsEnabled = IsFormTypeAllowed("E-Contract Request");
                        contactDetails.mcheckEdit10.IsEnabled = IsFormTypeAllowed("Pan Removal Request");
                    }
                }
                break;
            case "NominationDetailsView":
                if (nomineeDetails.mcheckEdit != null)
                {
                    // Nominee and DP nominee permissions are checked separately, so a form type
                    // list can allow the guardian checkboxes without allowing the nominee ones, or
                    // the reverse.
                    bool nomineeAllowed = IsFormTypeAllowed("Nominee Request");
                    nomineeDetails.mcheckEdit2.IsEnabled = nomineeAllowed;
                    nomineeDetails.mcheckEdit1.IsEnabled = nomineeAllowed;
                    nomineeDetails.mcheckEdit.IsEnabled = nomineeAllowed;
                    bool dpNomineeAllowed = IsFormTypeAllowed("DP Nominee Request");
                    nomineeDetails.mcheckEditGuard1.IsEnabled = dpNomineeAllowed;
                    nomineeDetails.mcheckEditGuard.IsEnabled = dpNomineeAllowed;
                }
                break;
            case "ThirdPartyView":
                if (thirdPartyAuth.mcheckEdit != null)
                {
                    thirdPartyAuth.mcheckEdit.IsEnabled = IsFormTypeAllowed("Third Party Authorization Request");
                    thirdPartyAuth.mcheckEdit1.IsEnabled = IsFormTypeAllowed("Poa Request");
                    thirdPartyAuth.mcheckEdit2.IsEnabled = IsFormTypeAllowed("Running A/c Authorization Request");
                    thirdPartyAuth.mcheckEdit3.IsEnabled = IsFormTypeAllowed("Trading A/c Closure Request");
                    thirdPartyAuth.mcheckEdit6.IsEnabled = IsFormTypeAllowed("Demat AC Closure Request");
                }
                break;
            case "BankDpView":
                if (bankDetails.mcheckEdit != null)
                {
                    bankDetails.mcheckEdit.IsEnabled = IsFormTypeAllowed("Bank Request");
                    bankDetails.mcheckEdit1.IsEnabled = IsFormTypeAllowed("DP Mapping (Trading) Request");
                    bankDetails.mcheckEdit2.IsEnabled = IsFormTypeAllowed("Trading Exposure Request");
                }
                break;
            case "EContractDietView":
                if (eContractDiet.mcheckEdit != null)
                {
                    eContractDiet.mcheckEdit.IsEnabled = IsFormTypeAllowed("Segment Request");
                    eContractDiet.mcheckEdit3.IsEnabled = IsFormTypeAllowed("Online Diet Request");
                    eContractDiet.mcheckEdit10.IsEnabled = IsFormTypeAllowed("AnnualIncome Request");
                }
                break;
            case "UploadFormsView":
                if (uploadForm.mCheckEdit != null)
                {
                    // EnableControls runs before the Delinking gate, so the gate decides that
                    // checkbox's final enabled state.
                    EnableControls("UploadFormsView");
                    uploadForm.mCheckEdit.IsEnabled = IsFormTypeAllowed("Delinking Request");
                }
                break;
        }
        // Runs after every case, including names with no matching case, so both views always end
        // up pointing at the same list object this control holds.
        contactDetails.mfilter = uploadForm.mfilter = mFilterFormTypeList;
    }

    /// <summary>
    /// Creates a new list on each call, stores it in _UploadComboValue and returns it. Outside the
    /// Edit and Add states, or for a CalledFrom other than "NameList" and "DocumentList", the list
    /// comes back empty. For "NameList", each active change flag adds one fixed code, in the order
    /// checked below rather than in code order. For example, with only the bank flag and the
    /// annual-income checkbox set, the result is [1 Bank, 22 Annual Income].
    /// </summary>
    private List<modOptionlist> GenerateComboboxValue(string CalledFrom)
    {
        _UploadComboValue = new List<modOptionlist>();
        if (CurrCRUDState.Equals("Edit") || CurrCRUDState.Equals("Add"))
        {
            if (CalledFrom.Equals("NameList"))
            {
                if (profileChangeCriteria.DataContextSource != null && profileChangeCriteria.DataContextSource.ProfileNameChange.Equals(true))
                    _UploadComboValue.Add(new modOptionlist() { OptionCode = 15, OptionName = "Name" });
                if (profileChangeCriteria.DataContextSource != null && profileChangeCriteria.DataContextSource.SignatureChange.Equals(true))
                    _UploadComboValue.Add(new modOptionlist() { OptionCode = 13, OptionName = "Signature" });
                if (contactDetails.DataContextSource != null && contactDetails.DataContextSource.bContactChange.Equals(true))
                    _UploadComboValue.Add(new modOptionlist() { OptionCode = 4, OptionName = "Contacts" });

                // Permanent and correspondence address changes fold into one entry: if either one
                // or both are flagged, code 3 is added only once.
                bool permanentChanged = contactDetails.DataContextSourcePermanent != null && contactDetails.DataContextSourcePermanent.AddressChangePer.Equals(true);
                bool correspondenceChanged = contactDetails.DataContextSourceCorres != null && contactDetails.DataContextSourceCorres.AddressChangeCorr.Equals(true);
                if (permanentChanged || correspondenceChanged)
                    _UploadComboValue.Add(new modOptionlist() { OptionCode = 3, OptionName = "Address Change" });

                // Nominee and guardian changes likewise produce a single code 12 entry.
                bool nomineeChanged = nomineeDetails.DataContextSource != null && nomineeDetails.DataContextSource.NomineeChange.Equals(true);
                bool guardianChanged = nomineeDetails.DataContextSourceGuardian != null && nomineeDetails.DataContextSourceGuardian.NomineeGuardianChange.Equals(true);
                if (nomineeChanged || guardianChanged)
                    _UploadComboValue.Add(new modOptionlist() { OptionCode = 12, OptionName = "Nomination" });

                if (thirdPartyAuth.DataContextSource != null && thirdPartyAuth.DataContextSource.Authorization.Equals(true))
                    _UploadComboValue.Add(new modOptionlist() { OptionCode = 6, OptionName = "Third Party" });
                // The same activation object carries both the demat flag (code 18) and the trading
                // flag (code 7), so one object can add two entries.
                if (thirdPartyAuth.DataContextSourceTrdDPActivation != null && thirdPartyAuth.DataContextSourceTrdDPActivation.DpActivation.Equals(true))
                    _UploadComboValue.Add(new modOptionlist() { OptionCode = 18, OptionName = "Demat A/c closure" });
                if (thirdPartyAuth.DataContextSourceTrdDPActivation != null && thirdPartyAuth.DataContextSourceTrdDPActivation.TrdActivation.Equals(true))
                    _UploadComboValue.Add(new modOptionlist() { OptionCode = 7, OptionName = "Trading A/c closure" });
                if (contactDetails.DataContextSourceDormantActivation != null && contactDetails.DataContextSourceDormantActivation.ActDormant.Equals(true))
                    _UploadComboValue.Add(new modOptionlist() { OptionCode = 9, OptionName = "Dormant Activation" });
                if (contactDetails.DataContextSourcepanupdation != null && contactDetails.DataContextSourcepanupdation.PanUpdat.Equals(true))
                    _UploadComboValue.Add(new modOptionlist() { OptionCode = 17, OptionName = "Pan" });
                if (thirdPartyAuth.DataContextPOAAcct != null && thirdPartyAuth.DataContextPOAAcct.IsPoaActivate.Equals(true))
                    _UploadComboValue.Add(new modOptionlist() { OptionCode = 5, OptionName = "POA" });
                if (bankDetails.DataSource != null && bankDetails.DataSource.BankClicked.Equals(true))
                    _UploadComboValue.Add(new modOptionlist() { OptionCode = 1, OptionName = "Bank" });
                if (bankDetails.DataSourceDP != null && bankDetails.DataSourceDP.DPClicked.Equals(true))
                    _UploadComboValue.Add(new modOptionlist() { OptionCode = 2, OptionName = "DP" });
                if (bankDetails.DataSourceExposure != null && bankDetails.DataSourceExposure.ExposureSchemeActivated.Equals(true))
                    _UploadComboValue.Add(new modOptionlist() { OptionCode = 10, OptionName = "Exposure Scheme" });
                if (contactDetails.DataContextSourceContract != null && contactDetails.DataContextSourceContract.ContractActivation.Equals(true))
                    _UploadComboValue.Add(new modOptionlist() { OptionCode = 14, OptionName = "E-Contract" });
                if (contactDetails.DataContextSourceSMS != null && contactDetails.DataContextSourceSMS.SMSTypeActivate.Equals(true))
                    _UploadComboValue.Add(new modOptionlist() { OptionCode = 11, OptionName = "SMS" });
                if (eContractDiet.DataContextSourceDiet != null && eContractDiet.DataContextSourceDiet.DietActivation.Equals(true))
                    _UploadComboValue.Add(new modOptionlist() { OptionCode = 16, OptionName = "Online/Diet" });
                if (eContractDiet.DataContextSourceContract != null && eContractDiet.DataContextSourceContract.SegmentActivation.Equals(true))
                    _UploadComboValue.Add(new modOptionlist() { OptionCode = 8, OptionName = "Segment Activation" });
                if (contactDetails.DataContextId != null && contactDetails.DataContextId.bProofChange.Equals(true))
                    _UploadComboValue.Add(new modOptionlist() { OptionCode = 19, OptionName = "Proof ID" });
                if (nomineeDetails.DataContextSourceDp != null && nomineeDetails.DataContextSourceDp.NomineeDpChange.Equals(true))
                    _UploadComboValue.Add(new modOptionlist() { OptionCode = 20, OptionName = "DP Nomination" });
                if (thirdPartyAuth.DataContextAuthorised != null && thirdPartyAuth.DataContextAuthorised.AuthTypeClicked.Equals(true))
                    _UploadComboValue.Add(new modOptionlist() { OptionCode = 21, OptionName = "Authorisation Type" });
                // Annual Income and Delinking are read straight from the checkbox rather than from
                // a data-context flag. IsChecked is a nullable bool, so an indeterminate (null)
                // state counts as not checked.
                if (eContractDiet.DataContextSourceAnnualIncome != null && eContractDiet.mcheckEdit10 != null && eContractDiet.mcheckEdit10.IsChecked == true)
                    _UploadComboValue.Add(new modOptionlist() { OptionCode = 22, OptionName = "Annual Income" });
                if (uploadForm.mCheckEdit != null && uploadForm.mCheckEdit.IsChecked == true)
                    _UploadComboValue.Add(new modOptionlist() { OptionCode = 23, OptionName = "Delinking" });
            }
            else if (CalledFrom.Equals("DocumentList"))
            {
                // Document lists always get these two fixed entries. Codes 1 and 2 repeat the Bank
                // and DP codes, but they belong to a separate list.
                _UploadComboValue.Add(new modOptionlist() { OptionCode = 1, OptionName = "Document" });
                _UploadComboValue.Add(new modOptionlist() { OptionCode = 2, OptionName = "Form" });
            }
        }
        return _UploadComboValue;
    }

    /// <summary>
    /// The handler detaches itself first, so it runs once for each subscription made before a
    /// request. Any further call has to subscribe it again.
    /// </summary>
    void _Proxy_getCCMClientListCompleted(object sender, FenraTo.DayToDayProxy.getCCMClientListCompletedEventArgs e)
    {
        gcSearch.GridControl.ShowLoadingPanel = false;
        _Proxy.getCCMClientListCompleted -=new EventHandler<getCCMClientListCompletedEventArgs>(_Proxy_getCCMClientListCompleted);
        string Message = string.Empty;

        // On a service error the screen goes back to View and the CRUD transaction is committed,
        // which ends any pending Add or Edit.
        if (e.Error != null)
        {
            MyMessageHelperEx.ShowServiceError(this, e.Error);
            this.CurrCRUDState= "View";
            CRUD.CommitTransaction();
        }
        else
        {
            mClientList = new List<modCCMClientlist>();
            // The out argument replaces the fresh list created just above. If decompression fails,
            // control falls through to the check below, which clears the grid when the list is
            // null or empty.
            if (DeCompressor.Execute<List<modCCMClientlist>>(e.Result, out mClientList, true))
            {// On Successful
                PanCheckUrl = e.PanCheckUrl;
                gcSearch.ItemsSource = mClientList;
                _ClientList = mClientList;
                // An empty result clears the grid and returns before anything reads index 0.
                if (_ClientList.Count == 0)
                {
                    MyMessageHelper.ShowMessage("No data found for selection");
                    gcSearch.ItemsSource = null;
                    return;
                }

                // The first row becomes the current client in every state, taking its account
                // type, client code and common client number.
                AcctCode = _ClientList[0].AccountType;
                lcClientCode = _ClientList[0].ClientCode;
                lcCommonclientNumber = _ClientList[0].CommonClientNo;

                if (!CurrCRUDState.Equals("Add"))
                {
                    myPagerCtrl.ListSource = _ClientList;
                    layoutSelectedClient.DataContext = _ClientList[0];
                    // Dispatch is enabled only for status S or E together with a non-zero
                    // transaction number. For example, StatusFlag "S" with TransNumber 0 leaves it
                    // disabled.
                    if (((_ClientList[0].StatusFlag.Equals("S")) || (_ClientList[0].StatusFlag.Equals("E"))) && (_ClientList[0].TransNumber != 0))
                        btnDispatch.IsEnabled = true;
                    else
                        btnDispatch.IsEnabled = false;
                    myPagerCtrl.MoveToPage(_ClientList[0]);
                    // A TransDate equal to the text of a default date is blanked. This happens
                    // after the row is bound and paged to.
                    if (_ClientList[0].TransDate.Equals("01/01/0001"))
                        _ClientList[0].TransDate = "";
                }
                else if (CurrCRUDState.Equals("Add"))
                {
                    // In Add mode, only a direct search takes the first row as the record and
                    // starts add initialisation. Otherwise the grid simply shows the list.
                    if (DirectSearch)
                    {
                        _modCCMClientlist = mClientList[0];
                        AddInitailized();
                        
                    }
                }
            }//On Success
            // Reached both after a failed decompression and after a successful Add-mode load. Both
            // branches return, so the check only affects the grid source.
            if (mClientList == null || mClientList.Count == 0)
            {
                gcSearch.ItemsSource = null;
                return;
            }
            else
                return;
        }
    }
    
    /// <summary>
    /// Completion of the add-search lookup. The result container is read by position: index 0 holds
    /// the search model, index 1 the client-exists flag and index 2 the record status string.
    /// </summary>
    void _Proxy_getProfileAddSearchDetailsCompleted(object sender, FenraTo.DayToDayProxy.getProfileAddSearchDetailsCompletedEventArgs e)
    {
        _Proxy.getProfileAddSearchDetailsCompleted -= new EventHandler<getProfileAddSearchDetailsCompletedEventArgs>(_Proxy_getProfileAddSearchDetailsCompleted);
        // The timer is switched off before decompression, so it stops even when the result cannot
        // be read.
        ShowTimer = false;
        List<Model.ListContainer> vList = new List<Model.ListContainer>();
        Model.modProfileAddSearch modProfileAddSearch = new Model.modProfileAddSearch();
        // Decompression receives e.Error as well. When it returns false, this handler shows
        // nothing and changes no state.
        if (DeCompressor.Execute<List<Model.ListContainer>>(e.Result, e.Error, out vList))
        {
            bool vClientExist = DeCompressor.Execute<bool>(vList[1].ListItem);
            SearchRecdStatus = DeCompressor.Execute<string>(vList[2].ListItem);
            modProfileAddSearch = DeCompressor.Execute<modProfileAddSearch>(vList[0].ListItem);
            // A client counts as found only when ClientCode is non-blank. Note that lcClientCode
            // is then taken from LDCode, not from ClientCode.
            if (modProfileAddSearch != null && !string.IsNullOrWhiteSpace(modProfileAddSearch.ClientCode))
            {
                lcClientCode = modProfileAddSearch.LDCode;
                txtClientName.Text = modProfileAddSearch.ClientName;
                lcCommonclientNumber = modProfileAddSearch.CommonClientNo;
                AcctCode = modProfileAddSearch.AccountType;
                lcPanNumber = modProfileAddSearch.PanNumber;
                // A blank UCC category is stored as an empty string rather than as null or
                // whitespace.
                lcUccClient = !string.IsNullOrWhiteSpace(modProfileAddSearch.cuccclientcategory) ? modProfileAddSearch.cuccclientcategory : string.Empty;
                // Once a client code matches, the search type and client code inputs are locked so
                // the lookup cannot be changed during the add.
                cboSearchType.IsReadOnly = true;
                cboClientCode.IsReadOnly = true;
                cboClientCode.IsEnabled = false;
                // With no stored details, the PAN field is opened for entry and the message is
                // tied to it. Otherwise the button is disabled and the client list is requested
                // with a single-space argument.
                if (!vClientExist)
                {
                    this.txtClientPan.IsReadOnly = false;
                    MyMessageHelper.ShowMessage("Details does not Exist for the Client code Punched. Please insert PanNumber", txtClientPan);
                }
                else
                {
                    MyButtonEdit1.IsEnabled = false;
                    GetClientlist(" ");
                }
                
            }
            else
                MyMessageHelper.ShowMessage("Client Code does not Exist ", cboClientCode.DisplayText);
        }
    }

    /// <summary>
    /// Completion of the client add-status check. The container is read by position: index 0 holds
    /// the request status, 1 the profile request checks, 2 the profile status and 3 the BO ids.
    /// Unlike the other two handlers, this one does not unsubscribe itself.
    /// </summary>
    void _Proxy_getClientAddStatusCompleted(object sender, FenraTo.DayToDayProxy.getClientAddStatusCompletedEventArgs e)
    {
        List<Model.ListContainer> vList = new List<Model.ListContainer>();
        if (e.Error != null)
        {
            MyMessageHelperEx.ShowServiceError(this, e.Error);
        }
        else if (DeCompressor.Execute<List<Model.ListContainer>>(e.Result, e.Error, out vList))
        {
            string vStatus = DeCompressor.Execute<string>(vList[0].ListItem);
            _modProfileReqCheck = DeCompressor.Execute<List<Model.modProfileReqCheck>>(vList[1].ListItem);
            string vProfileStatus = DeCompressor.Execute<string>(vList[2].ListItem);
            // These BO ids are the same list ChckFormFilterCriteria counts when it blocks a
            // signature change made without a BO id.
            mmodClientBoiD = DeCompressor.Execute<List<Model.modClientBOID>>(vList[3].ListItem);
            txtClientboid.ItemsSource = mmodClientBoiD;
            txtClientDPid.Text = string.Empty;
            if (CurrCRUDState.Equals("Add"))
            {
                // In Add mode, any profile status other than CLOSED or SUSPENDED opens a new
                // record flagged I/Insert. DataContext is set to null before it is reassigned, so
                // the layout rebinds even when the same object was already bound.
                if (!vProfileStatus.Equals("CLOSED") && !vProfileStatus.Equals("SUSPENDED"))
                {
                    CurrCRUDState= "Add";
                    layoutSelectedClient.DataContext = null;
                    myPagerCtrl.IsEnabled = false;
                    _modCCMClientlist.StatusFlag = "I";
                    _modCCMClientlist.RecordStatus = "Insert";
                    layoutSelectedClient.DataContext = _modCCMClientlist;
                    txtClientboid.SelectedIndex = 0;
                    txtClientDPid.Text = string.Empty;
                    getClientDetails();
                    // Save is set to false on this Insert path but to true on the rejection and
                    // View paths.
                    CRUD.SetEnable(ButtonType.Save, false);
                }
                else
                {
                    CurrCRUDState= "View";
                    this.CurrCRUDControl.CommitTransaction();
                    ClearSearchCriteria();
                    myPagerCtrl.IsEnabled = true;
                    cboSearchType.IsReadOnly = true;
                    cboSearchType.SelectedIndex = 0;
                    cboClientCode.IsReadOnly = true;
                    cboClientCode.IsEnabled = false;
                    MyButtonEdit1.IsEnabled = false;
                    // The lower-cased status fills the message, so "SUSPENDED" becomes "You cannot
                    // Update this record as this is suspended."
                    string status = vProfileStatus.ToLowerInvariant();
                    MyMessageHelper.ShowMessage("You cannot Update this record as this is " + status + ".");
                    CRUD.SetEnable(ButtonType.Save, true);
                    getClientDetails();
                }
            }
            else
            {
                // Outside Add, status R keeps Edit if the screen is already editing and otherwise
                // switches to View. Status X discards the request and resets the search controls.
                // Any other status changes no state.
                if (vStatus.Equals("R"))
                {
                    if (!CurrCRUDState.Equals("Edit"))
                        CurrCRUDState= "View";
                    this.CurrCRUDControl.CommitTransaction();
                    CRUD.SetEnable(ButtonType.Save, true);
                }
                else if (vStatus.Equals("X"))
                {
                    CurrCRUDState= "View";
                    this.CurrCRUDControl.CommitTransaction();
                    ClearSearchCriteria();
                    myPagerCtrl.IsEnabled = true;
                    cboSearchType.IsReadOnly = true;
                    cboSearchType.SelectedIndex = 0;
                    cboClientCode.IsReadOnly = true;
                    cboClientCode.IsEnabled = false;
                    MyButtonEdit1.IsEnabled = false;
                    MyMessageHelper.ShowMessage("This request is Discarded please punch the New Request.");
                    CRUD.SetEnable(ButtonType.Save, true);
                }
                // Runs for every status in the non-Add branch, including statuses that are neither
                // R nor X.
                getClientDetails();
            }
        }
    }
        #endregion






}

}
