/*
 * Loads client details for the selected backstage tab and sets each tab's controls from the
 * client's pending requests. It also packs the edited profile models into a compressed payload for
 * upload, marks a request as dispatched, and cancels the current transaction. The methods share
 * the same form state: _modCCMClientlist, _modProfileReqCheck, CurrCRUDState, ShowTimer and
 * objUploader. The tab's Name is the key that getClientDetails sends to the proxy and that
 * EnableControls switches on. SaveClick and Dispatcher both upload through a new Uploader with the
 * same error and completion handlers. Only Dispatcher sets userStates before uploading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DevExpress.Xpf.RichEdit;
using AppControls;
using DevExpress.Xpf.Printing;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.LayoutControl;
using FenraTo.DayToDayProxy;
using System.Windows.Threading;
using Model;

namespace FenraTo.DayToDay.ProfileChange
{
    /// <summary>
    /// Control class
    /// </summary>
    public partial class ProfileChange
    {

        #region Initialization

        #region Declaration
        //Holds common client number
        int lcCommonclientNumber = 0;

        #endregion

        #region Get client details
        /// <summary>
        /// Account codes 2 and 4 are not allowed on the EContractDietView tab, so for them it shows
        /// a message and returns to the first tab without loading anything. For every other case it
        /// refreshes LDowncode and VelmeRaCode from the selected-client layout and starts the
        /// asynchronous detail-view request.
        /// </summary>
        void getClientDetails()
        {

            // Casting SelectedTab to FrameworkElement gives the tab's Name, which is the string
            // the EnableControls switch matches on.
            string TabName = ((FrameworkElement)myBackStageCtrl.SelectedTab).Name;
            if ((TabName.Equals("EContractDietView")) && (AcctCode.Equals(2) || AcctCode.Equals(4)))
            {
                // The outer condition already limits AcctCode to 2 or 4, so one of these two
                // branches always sets AccountName.
                if (AcctCode.Equals(2))
                    AccountName = "CDSL CLIENT";
                else if (AcctCode.Equals(4))
                    AccountName = "NSDL CLIENT";
                // The selection moves to index 0 before the message is shown, so the blocked tab
                // is never left open.
                myBackStageCtrl.SelectedTabIndex = 0;
                MyMessageHelper.ShowMessage("This page is not Activated for "+AccountName, null);
            }
            else
            {
                //Get the selected client
                modCCMClientlist mod = layoutSelectedClient.DataContext as modCCMClientlist;
                // If the layout's DataContext is not a modCCMClientlist, LDowncode and VelmeRaCode
                // keep their earlier values.
                if (mod != null)
                {
                    LDowncode = mod.LDCode;
                    VelmeRaCode= mod.CommonClientNo;
                }
                // The request depends on the _modCCMClientlist field, not on the mod read above,
                // so the call can be made even when the layout has no client.
                if (_modCCMClientlist != null)
                {
                    // ShowTimer is set only when it is off, ahead of the asynchronous call.
                    if (!ShowTimer) ShowTimer = true;
                    // The tab name is passed twice, together with CurrCRUDState, so the service
                    // gets the view and the mode to load.
                    _Proxy.getccmClientDetailViewAsync(_modCCMClientlist, ((FrameworkElement)myBackStageCtrl.SelectedTab).Name, CurrCRUDState, ((FrameworkElement)myBackStageCtrl.SelectedTab).Name);
                    _Proxy.getccmClientDetailViewCompleted += new EventHandler<getccmClientDetailViewCompletedEventArgs>(_Proxy_getccmClientDetailViewCompleted);
                }
            }
        }
        #endregion

        #region Enable Controls

        /// <summary>
        /// Toggle Enabling/Disabling of controls
        /// </summary>
        private void EnableControls(string TabName)
        {
            //Get the client status
            string StatusFlag = _modCCMClientlist == null ? "" : _modCCMClientlist.StatusFlag;
            // Each case builds a flag for each request code it needs: the flag is true if any row
            // in _modProfileReqCheck has that code. The flags are joined with "|" into one
            // positional string for the child control. Booleans print as "True" or "False", and
            // StatusFlag is "" when no client is loaded.
            switch(TabName)
            {
                case "ProfileChangeCriteriaView":
                    List<modProfileReqCheck> lstprofilereq = _modProfileReqCheck.Where(x => x.RequestCode == 15).ToList();
                    List<modProfileReqCheck> lstprofilereqEContract = _modProfileReqCheck.Where(x => x.RequestCode == 13).ToList();
                    bool profileReqNomi = lstprofilereq.Count > 0;
                    bool profileReqEcontract = lstprofilereqEContract.Count > 0;
                    // Example: in Edit mode with a code 15 row, no code 13 row and StatusFlag "A",
                    // the string is "Edit|True|False|A".
                    profileChangeCriteria.EnableControls(CurrCRUDState + "|" + profileReqNomi + "|" + profileReqEcontract + "|" + StatusFlag);
                    break;
                case "ContactDetailsView":

                    //condition checking for new log request not allow to save
                    List<modProfileReqCheck> ContactMasterRequest = _modProfileReqCheck.Where(x => x.RequestCode == 3).ToList();
                    // The variable names do not follow the codes in order. caRequestMade comes
                    // from code 3, ccRequestMade from 4, ccRequestMade1 from 19, cmRequestMade
                    // from 9 and LogexistRequestMade from 14.
                    List<modProfileReqCheck> ContactAddressRequest = _modProfileReqCheck.Where(x => x.RequestCode == 4).ToList();
                    List<modProfileReqCheck> ConAddLogRequest = _modProfileReqCheck.Where(x => x.RequestCode == 19).ToList();
                    List<modProfileReqCheck> ContactPExtnPCrRequest = _modProfileReqCheck.Where(x => x.RequestCode == 9).ToList();
                    List<modProfileReqCheck> ContactCExtnPCrRequest = _modProfileReqCheck.Where(x => x.RequestCode == 14).ToList();
                    List<modProfileReqCheck> ContactVerificationReq = _modProfileReqCheck.Where(x => x.RequestCode == 11).ToList();
                    List<modProfileReqCheck> ContactReqMade = _modProfileReqCheck.Where(x => x.RequestCode == 17).ToList();
                    bool cmRequestMade = ContactPExtnPCrRequest.Count > 0;
                    bool caRequestMade = ContactMasterRequest.Count > 0;
                    bool ccRequestMade = ContactAddressRequest.Count > 0;
                    bool ccRequestMade1 = ConAddLogRequest.Count > 0;
                    bool LogexistRequestMade = ContactCExtnPCrRequest.Count > 0;
                    bool verificationReqMade = ContactVerificationReq.Count > 0;
                    bool isReqMade = ContactReqMade.Count > 0;
                    // The string has fifteen fields in this fixed order, with cmRequestMade (code
                    // 9) placed after the common client number. Moving any field shifts every
                    // field after it for the contact control.
                    contactDetails.EnableControls(CurrCRUDState + "|" + caRequestMade + "|" + ccRequestMade + "|" + ccRequestMade1 + "|" + StatusFlag + "|" + lcClientCode + "|" + lcCommonclientNumber + "|" + cmRequestMade + "|" + LogexistRequestMade + "|" + verificationReqMade + "|" + AcctCode + "|" + LDowncode + "|" + isReqMade+"|" + lcUccClient + "|"+PanCheckUrl);
                    break;
                case "NominationDetailsView":
                    //check existing request 
                    List<modProfileReqCheck> lstProfilereqnomi = _modProfileReqCheck.Where(x => x.RequestCode == 12).ToList();
                    List<modProfileReqCheck> lognomineeexistRequest = _modProfileReqCheck.Where(x => x.RequestCode == 20).ToList();
                    bool profileReqNominee = lstProfilereqnomi.Count > 0;
                    bool lognomineeRequest = lognomineeexistRequest.Count > 0;
                    // Codes 12 and 20 become the pending nominee and logged nominee flags, placed
                    // after the account code.
                    nomineeDetails.EnableControls(CurrCRUDState + "|" + AcctCode + "|" + profileReqNominee + "|" + lognomineeRequest + "|" + StatusFlag+"|" + PanCheckUrl);
                    break;
                case "ThirdPartyView":
                    //check existing request 
                    List<modProfileReqCheck> thirdpartyexistRequest = _modProfileReqCheck.Where(x => x.RequestCode == 6).ToList();
                    // The request codes are 6 for third-party authorisation, 7 and 5 for the two
                    // POA flags, 18 for trading/DP activation and 21 for the last POA flag.
                    List<modProfileReqCheck> POAexistRequest = _modProfileReqCheck.Where(x => x.RequestCode == 7).ToList();
                    List<modProfileReqCheck> tradingDpRequest = _modProfileReqCheck.Where(x => x.RequestCode == 18).ToList();
                    List<modProfileReqCheck> POAReqMade = _modProfileReqCheck.Where(x => x.RequestCode == 5).ToList();
                    List<modProfileReqCheck> POAActReqMade = _modProfileReqCheck.Where(x => x.RequestCode == 21).ToList();
                    bool authRequestMade = thirdpartyexistRequest.Count > 0;
                    bool POARequestMade = POAexistRequest.Count > 0;
                    bool TradingDpRequestMade = tradingDpRequest.Count > 0;
                    bool POARequestMades = POAReqMade.Count > 0;
                    bool POASRequestMades = POAActReqMade.Count > 0;
                    // The "||" leaves an empty seventh field between the trading/DP flag and
                    // POARequestMades, so the third-party control gets an empty string at that
                    // position.
                    thirdPartyAuth.EnableControls(CurrCRUDState + "|" + AcctCode + "|" + MastDPID + "|" + authRequestMade + "|" + POARequestMade + "|" + TradingDpRequestMade + "||" + POARequestMades + "|" + StatusFlag + "|" + POASRequestMades +"|"+ PanCheckUrl+"|"+lcCommonclientNumber);
                    break;
                case "BankDpView":
                    //check exisiting request
                    List<modProfileReqCheck> BankExistRequest = _modProfileReqCheck.Where(x => x.RequestCode == 1).ToList();
                    List<modProfileReqCheck> BankLogExistRequest = _modProfileReqCheck.Where(x => x.RequestCode == 2).ToList();
                    List<modProfileReqCheck> DPexistRequest = _modProfileReqCheck.Where(x => x.RequestCode == 10).ToList();
                    bool BankRequestMade = BankExistRequest.Count > 0;
                    bool LogRequestMade = BankLogExistRequest.Count > 0;
                    bool DPRequestMade = DPexistRequest.Count > 0;

                    // Codes 1, 2 and 10 give the bank, bank-log and DP pending flags, followed by
                    // the status, client code and common client number.
                    bankDetails.EnableControls(CurrCRUDState + "|" + AcctCode + "|" + BankRequestMade + "|" + LogRequestMade + "|" +  DPRequestMade + "|" + StatusFlag + "|" + lcClientCode + "|" + lcCommonclientNumber);
                    break;
                case "EContractDietView":
                    List<modProfileReqCheck> ECDremovalReq = _modProfileReqCheck.Where(x => x.RequestCode == 16).ToList();
                    List<modProfileReqCheck> ECDapplyReq = _modProfileReqCheck.Where(x => x.RequestCode == 8).ToList();
                    bool ecdReqSnt = ECDremovalReq.Count > 0;
                    bool ecdappReqSnt = ECDapplyReq.Count > 0;
                    // The "|||" leaves two empty fields after the CRUD state. Unlike StatusFlag,
                    // BranchCode is read with no null check, so this case needs _modCCMClientlist
                    // to be set.
                    eContractDiet.EnableControls(CurrCRUDState + "|||" + ecdReqSnt + "|" + ecdappReqSnt + "|" + StatusFlag +"|"+LDowncode+"|"+ _modCCMClientlist.BranchCode);
                    break;
                case "UploadFormsView":
                    // The name and document lists are rebuilt only in Edit or Add mode; in View
                    // mode the upload form keeps the lists it already has.
                    if (CurrCRUDState.Equals("Edit") || CurrCRUDState.Equals("Add"))
                    {
                        uploadForm._lctblld = GenerateComboboxValue("NameList");
                        uploadForm._lctblDocPcr = GenerateComboboxValue("DocumentList");
                    }
                    // The client model is handed to the upload form before its EnableControls
                    // runs, so that call sees the current client.
                    uploadForm._modCCMClientlist = _modCCMClientlist;
                    uploadForm.EnableControls(CurrCRUDState);   
                    break;
            }

        }
        #endregion

        #region Save

        /// <summary>
        /// Save user created data
        /// </summary>
        private void SaveClick()
        {
            // ShowTimer is turned on before the payload is built and the upload starts.
            if (!ShowTimer) ShowTimer = true;
            // EditValue is unboxed straight to int, so a null or non-int selection throws here
            // before anything is packed.
            _modCCMClientlist.FormType = (int)cmbFormType.EditValue;
            _modCCMClientlist.CFormNo = txtFormNo.Text;
            // A new list is made on every save, so no entries are left over from an earlier save
            // or dispatch.
            _ListContainer = new List<ListContainer>();
            // The contact sub-detail text is copied only when the contact control has made its
            // combo box.
            if(contactDetails.mComboBoxEdit != null)
                _modProfileContactChange.csubcontactdetails= contactDetails.mComboBoxEdit.Text;
            // Each entry is serialized separately and added in a fixed order, so the payload is
            // positional. Inserting, removing or reordering an entry moves every entry after it.
            _ListContainer.Add(new ListContainer { ListItem = Serialization.Client.Serialize(_modCCMClientlist) });
            _ListContainer.Add(new ListContainer { ListItem = Serialization.Client.Serialize(_modProfilechangeCriteria) });
            _ListContainer.Add(new ListContainer { ListItem = Serialization.Client.Serialize(_modProfileContactChange) });
            _ListContainer.Add(new ListContainer { ListItem = Serialization.Client.Serialize(_modProfileContactChangePer) });
            _ListContainer.Add(new ListContainer { ListItem = Serialization.Client.Serialize(_modProfileContactChangeCorr) });
            _ListContainer.Add(new ListContainer { ListItem = Serialization.Client.Serialize(_modProfileNominationChange) });
            _ListContainer.Add(new ListContainer { ListItem = Serialization.Client.Serialize(_modProfileNominationGuardian) });
            _ListContainer.Add(new ListContainer { ListItem = Serialization.Client.Serialize(_modProfileThirdpartyAuth) });
            _ListContainer.Add(new ListContainer { ListItem = Serialization.Client.Serialize(_modProfileTradingDPActivation) });
            _ListContainer.Add(new ListContainer { ListItem = Serialization.Client.Serialize(_modProfileDormantActivation) });
            _ListContainer.Add(new ListContainer { ListItem = Serialization.Client.Serialize(_modProfilepanupdate) });
            _ListContainer.Add(new ListContainer { ListItem = Serialization.Client.Serialize(_modProfilePOAActivate) });
            _ListContainer.Add(new ListContainer { ListItem = Serialization.Client.Serialize(_modProfileBankDetails) });
            _ListContainer.Add(new ListContainer { ListItem = Serialization.Client.Serialize(_modBankDetailmodified) });
            _ListContainer.Add(new ListContainer { ListItem = Serialization.Client.Serialize(_modProfileDPDetails) });
            _ListContainer.Add(new ListContainer { ListItem = Serialization.Client.Serialize(_modDPDetailmodified) });
            _ListContainer.Add(new ListContainer { ListItem = Serialization.Client.Serialize(_modProfileExposureScheme) });
            _ListContainer.Add(new ListContainer { ListItem = Serialization.Client.Serialize(_modProfileEcontractDiet) });
            _ListContainer.Add(new ListContainer { ListItem = Serialization.Client.Serialize(_modProfileSmsType) });
            _ListContainer.Add(new ListContainer { ListItem = Serialization.Client.Serialize(_modProfileDietActivation) });
            _ListContainer.Add(new ListContainer { ListItem = Serialization.Client.Serialize(_modProfileSegment) });
            _ListContainer.Add(new ListContainer { ListItem = Serialization.Client.Serialize(_modUploadoption) });
            _ListContainer.Add(new ListContainer { ListItem = Serialization.Client.Serialize(_modProfileIDProof) });
            _ListContainer.Add(new ListContainer { ListItem = Serialization.Client.Serialize(_modProfileNominationDpChange) });
            _ListContainer.Add(new ListContainer { ListItem = Serialization.Client.Serialize(_modProfileNominationDpGuardian) });
            _ListContainer.Add(new ListContainer { ListItem = Serialization.Client.Serialize(_modAuthorisedType) });
            _ListContainer.Add(new ListContainer { ListItem = Serialization.Client.Serialize(_modProfileKRADetails) });
            _ListContainer.Add(new ListContainer { ListItem = Serialization.Client.Serialize(_modProfileBankAccTypeDetails) });
            _ListContainer.Add(new ListContainer { ListItem = Serialization.Client.Serialize(_modmodAnnualIncomeDetails) });
            // The value is "Y" only when the upload form's check box exists and is checked. It is
            // "N" when the box is missing, unchecked or indeterminate.
            _ListContainer.Add(new ListContainer { ListItem = Serialization.Client.Serialize(uploadForm.mCheckEdit == null ? "N" : uploadForm.mCheckEdit.IsChecked!=null && uploadForm.mCheckEdit.IsChecked.GetValueOrDefault()?"Y":"N") });
            _ListContainer.Add(new ListContainer { ListItem = Serialization.Client.Serialize(_lstRequestChangeDtls) });
            // A missing remark box is sent as an empty string, so this position is always filled.
            _ListContainer.Add(new ListContainer { ListItem = Serialization.Client.Serialize(uploadForm.txtRemark == null ? string.Empty : uploadForm.txtRemark.Text) });
            // The all-PAN flag follows the same "Y"/"N" rule as the upload check box: any missing
            // or null state gives "N".
            _ListContainer.Add(new ListContainer { ListItem = Serialization.Client.Serialize(chkAllPan != null && chkAllPan.IsChecked != null && chkAllPan.IsChecked.GetValueOrDefault() == true ? "Y" : "N") });

            // The POA update model comes last, after the three flags and the request change
            // details.
            _ListContainer.Add(new ListContainer { ListItem = Serialization.Client.Serialize(_modProfilePOAUpdate) });

            // The whole list is compressed into one byte array, which becomes the uploaded file's
            // content.
            byte[] bytes = DeCompressor.ExecuteCompressInByte<List<ListContainer>>(_ListContainer);
            // A new GUID in the name gives each upload its own file name, for example
            // "ProfileMasterUpd_" followed by the GUID and ".txt".
            string strFileName = "ProfileMasterUpd_" + Guid.NewGuid().ToString() + ".txt";
            // The objUploader field is replaced on every save. Both handlers are attached before
            // StartUpload, so an error or completion raised during the upload reaches them.
            objUploader = new Uploader(strFileName, bytes);
            objUploader.UploadError += new EventHandler<DevExpress.Xpf.Controls.UploadErrorEventArgs>(objUploader_UploadError);
            objUploader.FileUploadCompleted += new EventHandler<DevExpress.Xpf.Controls.UploadItemEventArgs>(objUploader_FileUploadCompleted);
            objUploader.StartUpload();
        }

        #endregion

        #region Dispatcher

        /// <summary>
        /// Mark the request as dispatched with its courier details
        /// </summary>
        private void Dispatcher()
        {
            // Like SaveClick, it turns on ShowTimer before building the dispatch payload.
            if (!ShowTimer) ShowTimer = true;
            // Status "D" is set on the shared client model before it is serialized, so the payload
            // carries it. It stays set in memory even if the upload fails.
            _modCCMClientlist.StatusFlag = "D";
            _ListContainer = new List<ListContainer>();
            // The consignment number comes from the courier details text box. The courier name
            // uses the agency combo's DisplayText, not its value.
            _modCCMClientlist.cconsignmentnumber = mDxCourierDetails.txtConsigmentnmbr.Text;
            _modCCMClientlist.ccouriername= mDxCourierDetails.cboCorierAgency.DisplayText;
            // The dispatch payload has a single entry, the updated client model, unlike the
            // many-entry save payload.
            _ListContainer.Add(new ListContainer { ListItem = Serialization.Client.Serialize(_modCCMClientlist) });
            byte[] bytes = DeCompressor.ExecuteCompressInByte<List<ListContainer>>(_ListContainer);
            // The "ProfileMasterDisUpd_" prefix keeps dispatch uploads apart from
            // "ProfileMasterUpd_" save uploads.
            string strFileName = "ProfileMasterDisUpd_" + Guid.NewGuid().ToString() + ".txt";
            // userStates is set to "Dispatcher" before the upload starts; SaveClick does not set
            // it.
            userStates = "Dispatcher";
            objUploader = new Uploader(strFileName, bytes);
            objUploader.UploadError += new EventHandler<DevExpress.Xpf.Controls.UploadErrorEventArgs>(objUploader_UploadError);
            objUploader.FileUploadCompleted += new EventHandler<DevExpress.Xpf.Controls.UploadItemEventArgs>(objUploader_FileUploadCompleted);
            objUploader.StartUpload();
        }

        #endregion

        #region Cancel
        /// <summary>
        /// Cancel working transaction
        /// </summary>
        private void CancelClick()
        {
            // The mode is reset to View before the base CRUD control cancels, so any code that
            // runs during cancellation sees View.
            CurrCRUDState = "View";
            base.CurrCRUDControl.CancelTransaction();
            // The pager is enabled again so the user can move between records after leaving edit
            // mode.
            myPagerCtrl.IsEnabled = true;
            // The search criteria and the list are both cleared, so the form returns to an empty
            // state.
            ClearSearchCriteria();
            Clearlist();
            // Selecting index 0 returns to the first tab, as getClientDetails does for a blocked
            // tab.
            myBackStageCtrl.SelectedTabIndex = 0;

        }
        #endregion 

        #endregion
    }
}
