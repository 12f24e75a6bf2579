/*
 * Handles the replies of the profile-change screen's asynchronous service calls and its file
 * uploads, and moves the screen between VIEW, EDIT and ADD modes based on them. A client-list
 * reply fills the search window and the page navigator, and in EDIT mode goes on to
 * chkClientAddStatus. The add-status reply decides from its DP type, existing transaction and UCC
 * flags whether the edit may go on or must fall back to VIEW. A completed upload starts either
 * SaveRecordAsync or LDDispatchAsync, and both replies refresh the screen the same way. The
 * detail-view reply unpacks one shared list of compressed blocks into whichever tab group the
 * caller named in UserState.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using System.ServiceModel;
using AppControls;
using Model;
using DevExpress.Xpf.LayoutControl;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Layout.Core;
using DevExpress.Utils;
using DevExpress.Xpf.Docking.Base;
using DevExpress.Xpf.Docking.VisualElements;
using System.Windows.Documents;
using FenraTo.DayToDayProxy;
using Microsoft.VisualBasic;
using System.IO;
using System.ComponentModel.Design;
using System.Web;

namespace FenraTo.DayToDay.ProfileChange
{
    public partial class ProfileChange : BaseControl, IBaseControl
    {
        #region "--Proxy--"
        /// <summary>
        /// Reply to the client-list request. Paging, the navigation grid and the
        /// profile-change-request tool all take their state from the first client in the returned
        /// list, so an empty result stops here after a message.
        /// </summary>
        private void _Proxy_getCCMClientListCompleted(object sender, DayToDayProxy.getCCMClientListCompletedEventArgs e)
        {

            // The busy timer and the grid's loading panel are cleared first, so they are turned
            // off on the error path and on the success path alike.
            base.ShowTimer = false;

            modSearchWindow.GridControl.ShowLoadingPanel = false;

            // The handler detaches itself so that the next request, which attaches it again, gets
            // exactly one callback rather than one for each earlier request.
            objclient.getCCMClientListCompleted -= new EventHandler<DayToDayProxy.getCCMClientListCompletedEventArgs>(_Proxy_getCCMClientListCompleted);
            // On a service error the screen returns to VIEW and the pending operation is
            // committed, so the toolbar leaves its in-progress state.
            if (e.Error != null)
            {
                MyMessageHelperEx.ShowServiceError(this, e.Error);
                CurEditMode = GlobalConstants.VIEW;
                ctlOperations.CommitTransaction();
            }
            else
            {

                _ccmClientlist = new List<modCCMClientlist>();
                // Decompress fills _ccmClientlist through its out argument. When it returns false,
                // nothing inside this block runs, and the null-or-empty check further down clears
                // the search window.
                if (DeCompressor.Decompress<List<modCCMClientlist>>(e.Result, out _ccmClientlist, true))
                {
                    BPostInvestorData = e.PanCheckUrl;
                    modSearchWindow.ItemsSource = _ccmClientlist;

                    // The backup is the same list object as _ccmClientlist, not a separate copy,
                    // so the two names always show the same items.
                    _ccmClientlist_backup = _ccmClientlist;
                    // When there are no rows, the message is shown and the method returns before
                    // index 0 is read, which would otherwise throw.
                    if (_ccmClientlist_backup == null || _ccmClientlist_backup.Count == 0)
                    {
                        MyMessageBox Mymsg = MyMessageHelper.ShowMessage(ERROR8);
                        modSearchWindow.ItemsSource = null;
                        return;
                    }
                    // AccountTypeNo, ClientCode and CommonClientNo are taken from the first row.
                    // CommonClientNo is later converted to an integer and sent with
                    // SaveRecordAsync after an upload.
                    AccountTypeNo = _ccmClientlist_backup[0].AccountType;
                    ClientCode = _ccmClientlist_backup[0].ClientCode;



                    CommonClientNo = _ccmClientlist_backup[0].CommonClientNo;


                    // In any mode other than EDIT, the navigator is pointed at the whole list and
                    // the first row is shown.
                    if (!CurEditMode.Equals(GlobalConstants.EDIT))
                    {
                        MyPage.ListSource = _ccmClientlist_backup;
                        grdNavigation.DataContext = _ccmClientlist_backup[0];

                        // The profile-change-request tool is enabled only when the first row's
                        // StatusFlag is "P" or "R" and its TransNumber is not zero. For example,
                        // StatusFlag "P" with TransNumber 0 leaves the tool disabled.
                        if (((_ccmClientlist_backup[0].StatusFlag.Equals("P")) || (_ccmClientlist_backup[0].StatusFlag.Equals("R"))) && (_ccmClientlist_backup[0].TransNumber != 0))
                        {
                            tlProfileChangeRequest.IsEnabled = true;
                        }
                        else
                        {
                            tlProfileChangeRequest.IsEnabled = false;
                        }
                        MyPage.MoveToPage(_ccmClientlist_backup[0]);
                        // TransDate is blanked when it equals this fixed timestamp string. This
                        // happens after the row is already bound and paged to.
                        if (_ccmClientlist_backup[0].TransDate.Equals("1753-01-01 00:00:00.000"))
                            _ccmClientlist_backup[0].TransDate = "";
                    }
                    else if (CurEditMode.Equals(GlobalConstants.EDIT))
                    {
                        // In EDIT mode nothing is rebound here. Once the form has loaded, the
                        // first row is kept in _ccmClientlist1 and the add-status check is
                        // started.
                        if (IsFormLoaded)
                        {
                            _ccmClientlist1 = _ccmClientlist[0];
                            chkClientAddStatus();
                        }
                    }
                }
                // This runs whether decompression succeeded or not, so a failed or empty
                // decompression leaves the search window with no items.
                if (_ccmClientlist == null || _ccmClientlist.Count == 0)
                {
                    modSearchWindow.ItemsSource = null;
                }
            }
        }

        /// <summary>
        /// Reply to the add-status check. The result is a list of compressed blocks read by
        /// position: 0 holds the message number, 1 the request checks, 2 the DP type, 3 the client
        /// BO ids, 4 the existing transaction number, and 5 to 8 the UCC flags for NSE, MCX, NCDEX
        /// and MIRE.
        /// </summary>
        private void _Proxy_getClientAddStatusCompleted(object sender, DayToDayProxy.getClientAddStatusCompletedEventArgs e)
        {


            List<ListContainer> objList = new List<ListContainer>();

            if (e.Error != null)
            {
                MyMessageHelperEx.ShowServiceError(this, e.Error);
            }
            else if (DeCompressor.Decompress<List<ListContainer>>(e.Result, e.Error, out objList))
            {
                string MessageNo = DeCompressor.Decompress<string>(objList[0].ListItem);
                objmodProfileReqCheck = DeCompressor.Decompress<List<modProfileReqCheck>>(objList[1].ListItem);

                string DPType = DeCompressor.Decompress<string>(objList[2].ListItem);

                _objBOID = DeCompressor.Decompress<List<modClientBOID>>(objList[3].ListItem);

                string exist_transnumber = DeCompressor.Decompress<string>(objList[4].ListItem);

                string nseucccheck = DeCompressor.Decompress<string>(objList[5].ListItem);
                string mcxucccheck = DeCompressor.Decompress<string>(objList[6].ListItem);
                string ncdexucccheck = DeCompressor.Decompress<string>(objList[7].ListItem);
                string mireucccheck = DeCompressor.Decompress<string>(objList[8].ListItem);


                // The BO combo is refilled and the transfer mode is cleared before either branch
                // runs. In the detail-view reply, tab "D" looks up the transfer mode in _objBOID.
                cboClientBo.ItemsSource = _objBOID;
                txtModeOfTransfer.Text = string.Empty;

                if (CurEditMode.Equals(GlobalConstants.EDIT))
                {

                    // The edit is blocked when any one of these holds: the DP type is exactly
                    // "NSDL" or "CDSL", the existing transaction number string is "0", or the NSE
                    // UCC flag is "N".
                    bool isRequestBlocked = DPType.Equals("NSDL") || DPType.Equals("CDSL") || exist_transnumber.Equals("0") || nseucccheck.Equals("N");

                    if (!isRequestBlocked)
                    {
                        CurEditMode = GlobalConstants.EDIT;
                        // The data context is cleared first, so that binding the same record again
                        // after StatusFlag and RecordStatus change is a real change and the
                        // bindings read the new values.
                        grdNavigation.DataContext = null;
                        // Paging is switched off while the record is being edited, so the user
                        // cannot move to another client during the edit.
                        MyPage.IsEnabled = false;
                        _ccmClientlist1.StatusFlag = "I";
                        _ccmClientlist1.RecordStatus = "New";
                        grdNavigation.DataContext = _ccmClientlist1;
                        cboClientBo.SelectedIndex = 0;
                        txtModeOfTransfer.Text = string.Empty;
                        BindFormcombo();
                        chkNetworthdate();
                        // Save-and-print stays disabled while the new request is being edited.
                        ctlOperations.SetEnable(ButtonType.BtnSaveAndPrint, false);

                        // These branches run only when the MCX flag is "Y", and they are ordered
                        // so that one combined message is shown when NCDEX and MIRE are both
                        // blank. When only one of them is blank, the message names just that one.
                        if (mcxucccheck == "Y" && string.IsNullOrWhiteSpace(ncdexucccheck) && string.IsNullOrWhiteSpace(mireucccheck))
                        {
                            MyMessageBox msgUcc = MyMessageHelper.ShowMessage("UCC details are not available for NCDEX and MIRE.");
                        }
                        else if (mcxucccheck == "Y" && string.IsNullOrWhiteSpace(ncdexucccheck))
                        {
                            MyMessageBox msgUcc = MyMessageHelper.ShowMessage("UCC details are not available for NCDEX.");
                        }
                        else if (mcxucccheck == "Y" && string.IsNullOrWhiteSpace(mireucccheck))
                        {
                            MyMessageBox msgUcc = MyMessageHelper.ShowMessage("UCC details are not available for MIRE.");
                        }
                    }
                    else
                    {
                        // Blocked path: the screen goes back to read-only VIEW, paging comes back,
                        // the action, bank and form-number controls are locked, and save-and-print
                        // is enabled again.
                        CurEditMode = GlobalConstants.VIEW;
                        base.CurrCRUDControl.CommitTransaction();
                        BindCriteria();
                        MyPage.IsEnabled = true;
                        cboAction.IsReadOnly = true;
                        cboAction.SelectedIndex = 0;
                        txtBank.IsReadOnly = true;
                        txtBank.IsEnabled = false;
                        btnCFormNo.IsEnabled = false;
                        MyMessageHelper.ShowMessage(MYMESSAGE15);

                        ctlOperations.SetEnable(ButtonType.BtnSaveAndPrint, true);
                        BindFormcombo();
                        chkNetworthdate();
                    }
                }
                else
                {
                    // Outside EDIT mode the message number decides what happens. Any number other
                    // than "0" and "1438" changes no mode and only rebinds the form combo and the
                    // net-worth date.
                    if (MessageNo.Equals("0"))
                    {
                        // ADD mode is kept as it is. Any other mode is reset to VIEW before the
                        // transaction is committed.
                        if (!CurEditMode.Equals(GlobalConstants.ADD))
                            CurEditMode = GlobalConstants.VIEW;
                        base.CurrCRUDControl.CommitTransaction();
                        ctlOperations.SetEnable(ButtonType.BtnSaveAndPrint, true);

                    }
                    else if (MessageNo.Equals("1438"))
                    {
                        this.CurEditMode = GlobalConstants.VIEW;
                        base.CurrCRUDControl.CommitTransaction();
                        BindCriteria();
                        MyPage.IsEnabled = true;
                        cboAction.IsReadOnly = true;
                        cboAction.SelectedIndex = 0;
                        txtBank.IsReadOnly = true;
                        txtBank.IsEnabled = false;
                        btnCFormNo.IsEnabled = false;

                        MyMessageBox Mymsg = MyMessageHelper.ShowMessage(MYMESSAGE6);
                        ctlOperations.SetEnable(ButtonType.BtnSaveAndPrint, true);
                    }
                    BindFormcombo();
                    chkNetworthdate();
                }
            }

        }



        /// <summary>
        /// Reply to SaveRecordAsync, which is started after a non-CDSL upload. On failure the
        /// transaction is cancelled and the screen goes back to ADD, so the user can retry the
        /// entry.
        /// </summary>
        private void _Proxy_SaveRecordCompleted(object sender, DayToDayProxy.SaveRecordCompletedEventArgs e)
        {
            base.ShowTimer = false;
            objclient.SaveRecordCompleted -= new EventHandler<DayToDayProxy.SaveRecordCompletedEventArgs>(_Proxy_SaveRecordCompleted);
            if (e.Error != null)
            {
                ctlOperations.CancelTransaction();
                CurEditMode = GlobalConstants.ADD;
                MyMessageHelperEx.ShowServiceError(this, e.Error);
            }
            else
            {
                // On success the screen goes back to VIEW on the first pivot tab, and the
                // criteria, the "B" grid, the combos and the controls are rebuilt before the
                // success text is shown. The success text has COMMON_SUCCESS stripped out of it.
                CurEditMode = GlobalConstants.VIEW;
                MyPage.IsEnabled = true;
                PivotControl1.SelectedTabIndex = 0;
                BindCriteria();
                FillGrid("B");
                FIllCombo();
                BindControls();
                base.ShowSavedSuccessfully(e.Result.Replace(COMMON_SUCCESS, ""));

                // The "A" grid is refilled only when a form type has been chosen. Any exception
                // from this refill is shown to the user with its stack trace and does not
                // propagate.
                try
                {

                    if (!cboCFormType.Text.Equals("Select"))
                        FillGrid("A");

                }
                catch (Exception ex)
                {
                    base.ShowTimer = false;
                    MyMessageBox df = MyMessageHelper.ShowMessage(ex.Message, ex.StackTrace);

                }

            }
        }


        /// <summary>
        /// Reply to LDDispatchAsync, which is started after an upload in "FromCDSl" mode. It
        /// refreshes the screen the same way as the save reply, and also calls GetCount with the
        /// default value. It differs in two ways: a failure returns the screen to VIEW rather than
        /// ADD, and the "A" refill has no try/catch around it.
        /// </summary>
        private void _Proxy_LDDispatchCompleted(object sender, FenraTo.DayToDayProxy.LDDispatchCompletedEventArgs e)
        {
            base.ShowTimer = false;
            objclient.LDDispatchCompleted -= new EventHandler<LDDispatchCompletedEventArgs>(_Proxy_LDDispatchCompleted);
            if (e.Error != null)
            {
                ctlOperations.CancelTransaction();
                CurEditMode = GlobalConstants.VIEW;
                MyMessageHelperEx.ShowServiceError(this, e.Error);
            }
            else
            {
                CurEditMode = GlobalConstants.VIEW;
                MyPage.IsEnabled = true;
                PivotControl1.SelectedTabIndex = 0;
                BindCriteria();
                FillGrid("B");
                FIllCombo();
                BindControls();
                GetCount(GlobalConstants.DefaultValue);
                base.ShowSavedSuccessfully(e.Result.Replace(COMMON_SUCCESS, ""));

                if (!cboCFormType.Text.Equals("Select"))
                    FillGrid("A");

            }
        }

        /// <summary>
        /// The handler detaches itself, so the message is shown for the first upload error only,
        /// until the handler is attached again.
        /// </summary>
        private void objUploader_UploadError(object sender, DevExpress.Xpf.Controls.UploadErrorEventArgs e)
        {
            objUploader.UploadError -= new EventHandler<DevExpress.Xpf.Controls.UploadErrorEventArgs>(objUploader_UploadError);
            MyMessageBox Mymsg = MyMessageHelper.ShowMessage(e.Message);
        }

        /// <summary>
        /// Runs when a file upload finishes, and only starts the server-side step when the item's
        /// state name is "Completed". A new proxy client is created for each finished upload.
        /// </summary>
        private void objUploader_FileUploadCompleted(object sender, DevExpress.Xpf.Controls.UploadItemEventArgs e)
        {
            if (e.ItemInfo.State.ToString() == "Completed")
            {
                MyMessageBox Mymsg = MyMessageHelper.ShowMessage("File has been uploaded Successfully " + e.ItemInfo.Name);
                objUploader.FileUploadCompleted -= new EventHandler<DevExpress.Xpf.Controls.UploadItemEventArgs>(objUploader_FileUploadCompleted);
                objclient = ProxyFactory.CreateClient();
                // Uploadmode selects the follow-up call. "FromCDSl" dispatches the file by name,
                // and any other value saves it together with CommonClientNo and the mode.
                // CommonClientNo must convert to a 32-bit integer, or Convert.ToInt32 throws.
                if (!Uploadmode.Equals("FromCDSl"))
                {
                    MyMessageHelper.ShowMessage("File has been uploaded Successfully, Saving In Process " + e.ItemInfo.Name);
                    objclient.SaveRecordAsync(e.ItemInfo.Name, Convert.ToInt32(CommonClientNo), Uploadmode);
                    objclient.SaveRecordCompleted += new EventHandler<SaveRecordCompletedEventArgs>(_Proxy_SaveRecordCompleted);
                }
                else
                {
                    MyMessageHelper.ShowMessage("File has been uploaded Successfully, Dispatch In Process " + e.ItemInfo.Name);
                    objclient.LDDispatchAsync(e.ItemInfo.Name);
                    objclient.LDDispatchCompleted += new EventHandler<FenraTo.DayToDayProxy.LDDispatchCompletedEventArgs>(_Proxy_LDDispatchCompleted);
                }
            }
            else
            {
                MyMessageBox Mymsg = MyMessageHelper.ShowMessageAlert("Could not upload this file, please try again.");
            }
        }

        /// <summary>
        /// Reply to the detail-view request. UserState carries the letter of the tab group that
        /// asked for it, "A" to "G", and each letter reads fixed positions from the same list of
        /// compressed blocks.
        /// </summary>
        private void _Proxy_getccmClientDetailViewCompleted(object sender, getccmClientDetailViewCompletedEventArgs e)
        {
            objclient.getccmClientDetailViewCompleted -= new EventHandler<getccmClientDetailViewCompletedEventArgs>(_Proxy_getccmClientDetailViewCompleted);
            base.ShowTimer = false;
            List<ListContainer> objClt = new List<ListContainer>();
            if (e.Error != null)
            {
                MyMessageHelperEx.ShowServiceError(this, e.Error);
            }
            else if (DeCompressor.Decompress<List<ListContainer>>(e.Result, e.Error, out objClt))
            {

                // Grid starts as the requested letter. A single pass can change it to "B", so that
                // contact details load straight after tab "F".
                string Grid = e.UserState.ToString();
                bool loadContactDetails;
                do
                {
                    loadContactDetails = false;
                    switch (Grid)
                    {

                        // Tab "A" fills the basic-information criteria. The bound object and the
                        // field each get their own Decompress call.
                        case "A":
                            {
                                grdBasicInformation.ProfileCriteriaLoaded = true;
                                grdBasicInformation.DataContextSource = DeCompressor.Decompress<modProfilechangeCriteria>(objClt[0].ListItem);
                                objmodProfileCriteria = DeCompressor.Decompress<modProfilechangeCriteria>(objClt[0].ListItem);
                                break;
                            }
                        case "B":
                            {
                                grdContactDetails.ContactDetailsLoaded = true;
                                modProfileContactChange obj = DeCompressor.Decompress<modProfileContactChange>(objClt[1].ListItem);
                                // In VIEW mode, when the decompressed record's Unmaskroles is
                                // false, the phone and tax-residency fields get the masking masks
                                // and the net-worth masks are not used for display. Otherwise, for
                                // example in EDIT mode, the plain masks are used.
                                if ((CurEditMode == GlobalConstants.VIEW) && (!obj.Unmaskroles))
                                {
                                    grdContactDetails.PhoneNoOffice.Mask = GlobalConstants.DefaultMask1;
                                    grdContactDetails.PhoneNoResidenece.Mask = GlobalConstants.DefaultMask1;
                                    grdContactDetails.txtNetworth.MaskUseAsDisplayFormat = false;
                                    grdContactDetails.txtNetworthdates.MaskUseAsDisplayFormat = false;
                                    grdContactDetails.txtTaxResidencyJurisdictionOther.Mask = GlobalConstants.DefaultMask2;

                                }
                                else
                                {
                                    grdContactDetails.PhoneNoOffice.Mask = GlobalConstants.DefaultMask;
                                    grdContactDetails.PhoneNoResidenece.Mask = GlobalConstants.DefaultMask;
                                    grdContactDetails.txtNetworth.MaskUseAsDisplayFormat = true;
                                    grdContactDetails.txtNetworthdates.MaskUseAsDisplayFormat = true;
                                    grdContactDetails.txtTaxResidencyJurisdictionOther.Mask = GlobalConstants.DefaultMask3;

                                }
                                grdContactDetails.DataContextSource = obj;
                                // Block 1 (contact), block 2 (permanent address) and block 3
                                // (correspondence address) are each decompressed several times,
                                // giving the grid, the "_Old" bindings and the paired fields their
                                // own results. Block 10 holds the PAN update, block 25 the KRA
                                // details, block 9 dormant activation, block 17 e-contract, block
                                // 18 SMS and block 34 the selected form type.
                                objmodProfileContact = DeCompressor.Decompress<modProfileContactChange>(objClt[1].ListItem);
                                objmodProfileContact1 = DeCompressor.Decompress<modProfileContactChange>(objClt[1].ListItem);
                                grdContactDetails.DataContextSourcePermanent = DeCompressor.Decompress<modProfileContactChangePer>(objClt[2].ListItem);
                                objmodProfileContactPer1 = DeCompressor.Decompress<modProfileContactChangePer>(objClt[2].ListItem);
                                grdContactDetails.DataContextSourcePer_Old = DeCompressor.Decompress<modProfileContactChangePer>(objClt[2].ListItem);
                                objmodProfileContactPer = DeCompressor.Decompress<modProfileContactChangePer>(objClt[2].ListItem);
                                grdContactDetails.DataContextSourceCorres = DeCompressor.Decompress<modProfileContactChangeCorr>(objClt[3].ListItem);
                                grdContactDetails.DataContextSourceCorres_Old = DeCompressor.Decompress<modProfileContactChangeCorr>(objClt[3].ListItem);
                                objmodProfileContactCorr = DeCompressor.Decompress<modProfileContactChangeCorr>(objClt[3].ListItem);
                                objmodProfileContactCorr1 = DeCompressor.Decompress<modProfileContactChangeCorr>(objClt[3].ListItem);
                                grdContactDetails.DataContextId = DeCompressor.Decompress<modProfileIDProof>(objClt[4].ListItem);
                                objmodProfileIDProof = DeCompressor.Decompress<modProfileIDProof>(objClt[4].ListItem);
                                grdContactDetails.DataContextSourcepanupdation = DeCompressor.Decompress<modProfilepanupdate>(objClt[10].ListItem);
                                objmodPANUpdation = DeCompressor.Decompress<modProfilepanupdate>(objClt[10].ListItem);
                                grdContactDetails.DataContextKRA = DeCompressor.Decompress<modProfileKRADetails>(objClt[25].ListItem);
                                objmodProfileKRADetails1 = DeCompressor.Decompress<modProfileKRADetails>(objClt[25].ListItem);
                                objmodProfileKRADetails = DeCompressor.Decompress<modProfileKRADetails>(objClt[25].ListItem);
                                grdContactDetails.DataContextSourceDormantActivation = DeCompressor.Decompress<modProfileDormantActivation>(objClt[9].ListItem);
                                objmodProfileDormantActivation = DeCompressor.Decompress<modProfileDormantActivation>(objClt[9].ListItem);
                                grdContactDetails.DataContextSourceContract = DeCompressor.Decompress<modProfileEcontractDiet>(objClt[17].ListItem);
                                EContractDiet = DeCompressor.Decompress<modProfileEcontractDiet>(objClt[17].ListItem);
                                grdContactDetails.DataContextSourceSMS = DeCompressor.Decompress<modProfileSmsType>(objClt[18].ListItem);
                                SmsType = DeCompressor.Decompress<modProfileSmsType>(objClt[18].ListItem);
                                SelectedFormTypeReq = DeCompressor.Decompress<ComboFormNoDlts>(objClt[34].ListItem);
                                grdContactDetails.DataContextSourceUserDefined = DeCompressor.Decompress<ComboFormNoDlts>(objClt[34].ListItem);
                                break;
                            }
                        case "C":
                            {
                                // Tab "C" binds the nominee blocks 5, 6, 22 and 23. It also
                                // refreshes the contact, address and KRA fields, without binding
                                // them, from the same blocks that tab "B" uses.
                                grdNominiee.NomineeDetailsLoaded = true;
                                grdNominiee.DataContextSource = DeCompressor.Decompress<modProfileNominationChange>(objClt[5].ListItem);
                                objmodProfileNominationChange = DeCompressor.Decompress<modProfileNominationChange>(objClt[5].ListItem);
                                grdNominiee.DataContextSourceGuardian = DeCompressor.Decompress<modProfileNominationGuardian>(objClt[6].ListItem);
                                objmodProfileNominationGuardian = DeCompressor.Decompress<modProfileNominationGuardian>(objClt[6].ListItem);
                                grdNominiee.DataContextSourceDp = DeCompressor.Decompress<modProfileNominationDpChange>(objClt[22].ListItem);
                                objmodProfileNominationDp = DeCompressor.Decompress<modProfileNominationDpChange>(objClt[22].ListItem);
                                grdNominiee.DataContextSourceGuardianDp = DeCompressor.Decompress<modProfileNominationDpGuardian>(objClt[23].ListItem);
                                objmodProfileNominationDpguard = DeCompressor.Decompress<modProfileNominationDpGuardian>(objClt[23].ListItem);
                                objmodProfileContact = DeCompressor.Decompress<modProfileContactChange>(objClt[1].ListItem);
                                objmodProfileContact1 = DeCompressor.Decompress<modProfileContactChange>(objClt[1].ListItem);
                                objmodProfileContactPer = DeCompressor.Decompress<modProfileContactChangePer>(objClt[2].ListItem);
                                objmodProfileContactPer1 = DeCompressor.Decompress<modProfileContactChangePer>(objClt[2].ListItem);
                                objmodProfileContactCorr = DeCompressor.Decompress<modProfileContactChangeCorr>(objClt[3].ListItem);
                                objmodProfileContactCorr1 = DeCompressor.Decompress<modProfileContactChangeCorr>(objClt[3].ListItem);
                                objmodProfileKRADetails = DeCompressor.Decompress<modProfileKRADetails>(objClt[25].ListItem);
                                objmodProfileKRADetails1 = DeCompressor.Decompress<modProfileKRADetails>(objClt[25].ListItem);
                                break;
                            }
                        case "D":
                            {
                                // Tab "D" binds third-party authorisation from block 7, trading DP
                                // activation from block 8, POA activation from block 11, the
                                // authorised type from block 24 and the POA lists from blocks 27
                                // to 30.
                                grdTrading.ThirdPartyDetailsLoaded = true;
                                grdTrading.DataContextSource = DeCompressor.Decompress<modProfileThirdpartyAuth>(objClt[7].ListItem);
                                objmodProfileThirdPartyTransfer = DeCompressor.Decompress<modProfileThirdpartyAuth>(objClt[7].ListItem);
                                grdTrading.DataContextSourceTrdDPActivation = DeCompressor.Decompress<modProfileTradingDPActivation>(objClt[8].ListItem);
                                objmodTradingDpActivation = DeCompressor.Decompress<modProfileTradingDPActivation>(objClt[8].ListItem);
                                grdTrading.DataContextSourcepoaactivation = DeCompressor.Decompress<List<modProfilePOAActivation>>(objClt[11].ListItem);
                                objPoaacct = DeCompressor.Decompress<List<modProfilePOAActivation>>(objClt[11].ListItem);
                                // When the first POA row has a BO id, the BO combo is fixed to
                                // that id and locked. The transfer mode is then taken from the
                                // first _objBOID entry with the same id, and is null when there is
                                // no match.
                                if (objPoaacct != null && objPoaacct.Count != 0)
                                {
                                    if (!string.IsNullOrWhiteSpace(objPoaacct[0].ClientBOId))
                                    {
                                        this.cboClientBo.Text = objPoaacct[0].ClientBOId;
                                        this.cboClientBo.IsEnabled = false;
                                        if (_objBOID != null)
                                        {
                                            this.txtModeOfTransfer.Text = _objBOID.Where(dp => dp.ClientBOId == cboClientBo.Text).Select(dp => dp.TransMode).FirstOrDefault();
                                            this.txtModeOfTransfer.IsEnabled = false;
                                        }
                                    }
                                }

                                grdTrading.DataContextAuthorised = DeCompressor.Decompress<modAuthorisedType>(objClt[24].ListItem);
                                AuthorisedType = DeCompressor.Decompress<modAuthorisedType>(objClt[24].ListItem);

                                grdTrading.ProfilePOATest1 = DeCompressor.Decompress<List<modProfilePOAActivation>>(objClt[27].ListItem);
                                grdTrading.ProfilePOATest2 = DeCompressor.Decompress<List<modProfilePOAActivation>>(objClt[28].ListItem);

                                grdTrading.POADpDetails = DeCompressor.Decompress<List<modProfileDPDetails>>(objClt[29].ListItem);

                                grdTrading.POALDCodeDetails = DeCompressor.Decompress<List<POALDCODESC>>(objClt[30].ListItem);

                                grdTrading.DataContextPOAAcct = DeCompressor.Decompress<modProfilepanupdate>(objClt[10].ListItem);

                                break;
                            }
                        case "E":
                            {
                                // Tab "E" binds the bank list from block 12 and its modified copy
                                // from block 13, the DP list from block 14 and its modified copy
                                // from block 15, and the exposure scheme from block 16.
                                grdBankPopup.eBankDPDetailsLoaded = true;
                                grdBankPopup.grdBankSource = DeCompressor.Decompress<List<modProfileBankDetails>>(objClt[12].ListItem);
                                objBank = DeCompressor.Decompress<List<modProfileBankDetails>>(objClt[12].ListItem);
                                grdBankPopup.DataSource = DeCompressor.Decompress<modBankDetailmodified>(objClt[13].ListItem);

                                grdBankPopup.grdBankDPAcctypeSource = DeCompressor.Decompress<List<modProfileBankDetails>>(objClt[12].ListItem);

                                grdBankPopup.grdDpSource = DeCompressor.Decompress<List<modProfileDPDetails>>(objClt[14].ListItem);

                                objDemat = DeCompressor.Decompress<List<modProfileDPDetails>>(objClt[14].ListItem);
                                grdBankPopup.DataSourceDP = DeCompressor.Decompress<modDPDetailmodified>(objClt[15].ListItem);
                                grdBankPopup.DataSourceExposure = DeCompressor.Decompress<modProfileExposureScheme>(objClt[16].ListItem);
                                objMaxExpoDetails = DeCompressor.Decompress<modProfileExposureScheme>(objClt[16].ListItem);
                                break;
                            }
                        case "F":
                            {
                                // Tab "F" binds e-contract and annual income, diet activation,
                                // segments, the segment-activation check, counts and form numbers,
                                // and fills the Commodity context from blocks 35 to 37.
                                gceContractDietSMS.eContractDietSMSLoaded = true;
                                gceContractDietSMS.DataContextSourceContract = DeCompressor.Decompress<modProfileEcontractDiet>(objClt[17].ListItem);
                                gceContractDietSMS.DataContextSourceAnnualIncome = DeCompressor.Decompress<modAnnualIncomeDetails>(objClt[26].ListItem);
                                AnnualIncome = DeCompressor.Decompress<modAnnualIncomeDetails>(objClt[26].ListItem);
                                gceContractDietSMS.DataContextSourceDiet = DeCompressor.Decompress<modProfileDietActivation>(objClt[19].ListItem);
                                DietMode = DeCompressor.Decompress<modProfileDietActivation>(objClt[19].ListItem);
                                gceContractDietSMS.DataGridSource = DeCompressor.Decompress<List<modProfileSegment>>(objClt[20].ListItem);
                                gceContractDietSMS.DataContextSegmentActCheck = DeCompressor.Decompress<modCCMClientlist>(objClt[31].ListItem);
                                RcountCheck = DeCompressor.Decompress<modProfileCount>(objClt[32].ListItem);
                                FormNoList = DeCompressor.Decompress<List<ComboFormNoDlts>>(objClt[33].ListItem);
                                SelectedFormTypeReq = DeCompressor.Decompress<ComboFormNoDlts>(objClt[34].ListItem);
                                objmodProfileContact = DeCompressor.Decompress<modProfileContactChange>(objClt[1].ListItem);
                                objmodProfileContactPer = DeCompressor.Decompress<modProfileContactChangePer>(objClt[2].ListItem);
                                objmodProfileContactCorr = DeCompressor.Decompress<modProfileContactChangeCorr>(objClt[3].ListItem);
                                objmodProfileKRADetails = DeCompressor.Decompress<modProfileKRADetails>(objClt[25].ListItem);
                                Commodity.CommodityCategoryList = DeCompressor.Decompress<List<ComboBoxData>>(objClt[35].ListItem);
                                Commodity.ClientCommodityDetails = DeCompressor.Decompress<List<modClientCommodityDetails>>(objClt[36].ListItem);

                                List<tblld> ldCat = (DeCompressor.Decompress<List<tblld>>(objClt[37].ListItem));
                                // The selected commodity category is the trimmed Str1 of the first
                                // row of block 37, and is set only when that list has rows and
                                // Commodity is not null.
                                if (ldCat != null && ldCat.Count > 0 && Commodity != null)
                                {
                                    Commodity.cSelectedCategory = ldCat[0].Str1.Trim();
                                }
                                gceContractDietSMS.CommodityContext = Commodity;

                                break;
                            }
                        case "G":
                            {

                                // Tab "G" binds the upload options from block 21 and loads the two
                                // lookup tables through TableData.
                                AddForm.UploadLoaded = true;
                                AddForm.grdDataContextSource = DeCompressor.Decompress<List<modUploadoption>>(objClt[21].ListItem);


                                AddForm._lctblld = TableData(LDTable.tblld);
                                AddForm._lctblDocPcr = TableData(LDTable.tblDocpcr);
                                break;
                            }
                    }

                    // The object.Equals call matches only when EditValue is a boxed int equal to
                    // 4, so a string "4" would not trigger it. When it does match, the loop runs
                    // once more as "B", so a single reply fills both tabs.
                    if (Grid == "F" && Equals(cboCFormType.EditValue, 4))
                    {
                        Grid = "B";
                        loadContactDetails = true;
                    }
                } while (loadContactDetails);

                // The filter check and FillGrid use the original UserState letter, not the "B"
                // that the loop may have switched to.
                ChckFormFilterCriteria(e.UserState.ToString());

                // Grid "A" is never refilled from here, and no grid is refilled while the form
                // type still shows "Select".
                if ((cboCFormType.Text != "Select") && (e.UserState.ToString() != "A"))
                    FillGrid(e.UserState.ToString());

                // Only in modes other than EDIT and VIEW, for example ADD, is the form number
                // copied from _ccmClientlist1 and the form type locked to the one entry whose
                // FormStatus is false.
                if (CurEditMode != GlobalConstants.EDIT && CurEditMode != GlobalConstants.VIEW)
                {

                    txtCFormNo.Text = _ccmClientlist1.GridCFormNo;
                    List<modFormTypeDetails> formTypes = (List<modFormTypeDetails>)cboCFormType.ItemsSource;
                    // ItemsSource must be a List<modFormTypeDetails>. When no entry has FormStatus
                    // false, IndexOf receives null and returns -1, which leaves nothing selected.
                    // When more than one entry has FormStatus false, SingleOrDefault throws.
                    cboCFormType.SelectedIndex = formTypes.IndexOf(formTypes.Where(x => x.FormStatus == false).SingleOrDefault());
                    cboCFormType.IsEnabled = false;
                    cboCFormType.SelectionStart = 0;
                }
            }

        }

        #endregion
    }
}
