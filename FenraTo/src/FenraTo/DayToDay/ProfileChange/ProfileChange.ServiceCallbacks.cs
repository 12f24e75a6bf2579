/*
 * Handles the results of asynchronous service calls and file uploads for the profile change
 * screen. The client-detail callback unpacks a list of containers and, keyed on the user-state
 * string sent with the request, fills one tab's sub-control from fixed slots in that list.
 * Alongside, it stores separately deserialized copies of the same slots in _OLD and Dummy fields.
 * A finished upload starts either a save call or a dispatch call on a newly created proxy, and
 * their completions return the screen to View state. The form-type callback fills the form-type
 * combo and the lookup lists that later callbacks read. Each proxy completion handler detaches
 * itself on entry.
 */
using DevExpress.Xpf.Ribbon;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using AppControls;
using FenraTo.DayToDayProxy;
using Model;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.PdfViewer;
using System.IO;
using DevExpress.Xpf.LayoutControl;
using System.Windows.Controls.Primitives;
using DevExpress.Xpf.Controls;
using System.Data;
using System.Diagnostics;
using DevExpress.Xpf.Printing;

namespace FenraTo.DayToDay.ProfileChange
{
    public partial class ProfileChange : BaseControl
    {
        #region Callbacks
        /// <summary>
        /// Runs when the client detail request completes; e.UserState names the tab being loaded,
        /// and the integer indexes into lst are fixed slot positions in the returned container
        /// list, so each case reads only the slots for its own tab (for example, ContactDetailsView
        /// reads slots 1 to 4, 9, 10, 17, 18, 25 and 34).
        /// </summary>
        void _Proxy_getccmClientDetailViewCompleted(object sender, getccmClientDetailViewCompletedEventArgs e)
        {
            List<ListContainer> lst = new List<ListContainer>();
            // Detaching first means a later request that subscribes again does not make this
            // handler run twice for one completion.
            _Proxy.getccmClientDetailViewCompleted -= new EventHandler<getccmClientDetailViewCompletedEventArgs>(_Proxy_getccmClientDetailViewCompleted);
            // The busy timer is turned off before the error check, so it stops on failure as well
            // as success.
            base.ShowTimer = false;

            if (e.Error != null)
            {
                MyMessageHelperEx.ShowServiceError(this, e.Error);
            }
            else
            {

                // When Execute reports false, no case runs and none of the form-number or
                // control-enabling steps below take place.
                if (DeCompressor.Execute(e.Result, e.Error, out lst))
                {
                    switch (e.UserState.ToString())
                    {
                        case "ProfileChangeCriteriaView":
                            // The Loaded flag is set on the sub-control before its data sources
                            // are assigned.
                            profileChangeCriteria.ProfileCriteriaLoaded = true;
                            profileChangeCriteria.DataContextSource = DeCompressor.Execute<modProfilechangeCriteria>(lst[0].ListItem);
                            // Each snapshot field comes from its own Execute call on the same
                            // container item rather than from the object handed to the control.
                            _modProfilechangeCriteria_OLD = DeCompressor.Execute<modProfilechangeCriteria>(lst[0].ListItem);
                            break;

                        case "ContactDetailsView":
                            contactDetails.ContactDetailsLoaded = true;
                            contactDetails.DataContextSource = DeCompressor.Execute<modProfileContactChange>(lst[1].ListItem);
                            _modProfileContactChange_OLD = DeCompressor.Execute<modProfileContactChange>(lst[1].ListItem);
                            // The Dummy copies of slots 1, 2, 3 and 25 are also refreshed by the
                            // EContractDietView case.
                            _modProfileContactChangeDummy = DeCompressor.Execute<modProfileContactChange>(lst[1].ListItem);

                            contactDetails.DataContextSourcePermanent = DeCompressor.Execute<modProfileContactChangePer>(lst[2].ListItem);
                            _modProfileContactChangePer_OLD = DeCompressor.Execute<modProfileContactChangePer>(lst[2].ListItem);
                            contactDetails.DataContextSourcePer_Old = DeCompressor.Execute<modProfileContactChangePer>(lst[2].ListItem);
                            _modProfileContactChangePerDummy = DeCompressor.Execute<modProfileContactChangePer>(lst[2].ListItem);

                            contactDetails.DataContextSourceCorres = DeCompressor.Execute<modProfileContactChangeCorr>(lst[3].ListItem);
                            contactDetails.DataContextSourceCorres_Old = DeCompressor.Execute<modProfileContactChangeCorr>(lst[3].ListItem);
                            _modProfileContactChangeCorr_OLD = DeCompressor.Execute<modProfileContactChangeCorr>(lst[3].ListItem);
                            _modProfileContactChangeCorrDummy = DeCompressor.Execute<modProfileContactChangeCorr>(lst[3].ListItem);

                            contactDetails.DataContextId = DeCompressor.Execute<modProfileIDProof>(lst[4].ListItem);
                            _modProfileIDProof_OLD = DeCompressor.Execute<modProfileIDProof>(lst[4].ListItem);

                            // Slot 10 is also read by ThirdPartyView for DataContextPOAAcct, so
                            // both tabs start from the same PAN update data.
                            contactDetails.DataContextSourcepanupdation = DeCompressor.Execute<modProfilepanupdate>(lst[10].ListItem);
                            _modProfilepanupdate_OLD = DeCompressor.Execute<modProfilepanupdate>(lst[10].ListItem);

                            contactDetails.DataContextKRA = DeCompressor.Execute<modProfileKRADetails>(lst[25].ListItem);
                            _modProfileKRADetails_OLD = DeCompressor.Execute<modProfileKRADetails>(lst[25].ListItem);
                            _modProfileKRADetailsDummy = DeCompressor.Execute<modProfileKRADetails>(lst[25].ListItem);

                            contactDetails.DataContextSourceDormantActivation = DeCompressor.Execute<modProfileDormantActivation>(lst[9].ListItem);
                            _modProfileDormantActivation_OLD = DeCompressor.Execute<modProfileDormantActivation>(lst[9].ListItem);

                            contactDetails.DataContextSourceContract = DeCompressor.Execute<modProfileEcontractDiet>(lst[17].ListItem);
                            _modProfileEcontractDiet_OLD = DeCompressor.Execute<modProfileEcontractDiet>(lst[17].ListItem);

                            contactDetails.DataContextSourceSMS = DeCompressor.Execute<modProfileSmsType>(lst[18].ListItem);
                            _modProfileSmsType_OLD = DeCompressor.Execute<modProfileSmsType>(lst[18].ListItem);
                            // _modxUserDefined and the control's user-defined source are read from
                            // slot 34 by separate calls; EContractDietView also sets
                            // _modxUserDefined.
                            _modxUserDefined = DeCompressor.Execute<ComboFormNoDlts>(lst[34].ListItem);

                            contactDetails.DataContextSourceUserDefined = DeCompressor.Execute<ComboFormNoDlts>(lst[34].ListItem);
                            break;

                        case "NominationDetailsView":
                            nomineeDetails.NomineeDetailsLoaded = true;
                            nomineeDetails.DataContextSource = DeCompressor.Execute<modProfileNominationChange>(lst[5].ListItem);
                            _modProfileNominationChange_OLD = DeCompressor.Execute<modProfileNominationChange>(lst[5].ListItem);

                            nomineeDetails.DataContextSourceGuardian = DeCompressor.Execute<modProfileNominationGuardian>(lst[6].ListItem);
                            _modProfileNominationGuardian_OLD = DeCompressor.Execute<modProfileNominationGuardian>(lst[6].ListItem);

                            nomineeDetails.DataContextSourceDp = DeCompressor.Execute<modProfileNominationDpChange>(lst[22].ListItem);
                            _modProfileNominationDpChange_OLD = DeCompressor.Execute<modProfileNominationDpChange>(lst[22].ListItem);

                            nomineeDetails.DataContextSourceGuardianDp = DeCompressor.Execute<modProfileNominationDpGuardian>(lst[23].ListItem);
                            _modProfileNominationDpGuardian_OLD = DeCompressor.Execute<modProfileNominationDpGuardian>(lst[23].ListItem);
                            break;

                        case "ThirdPartyView":
                            thirdPartyAuth.ThirdPartyDetailsLoaded = true;
                            thirdPartyAuth.DataContextSource = DeCompressor.Execute<modProfileThirdpartyAuth>(lst[7].ListItem);
                            _modProfileThirdpartyAuth_OLD = DeCompressor.Execute<modProfileThirdpartyAuth>(lst[7].ListItem);

                            thirdPartyAuth.DataContextSourceTrdDPActivation = DeCompressor.Execute<modProfileTradingDPActivation>(lst[8].ListItem);
                            _modProfileTradingDPActivation_OLD = DeCompressor.Execute<modProfileTradingDPActivation>(lst[8].ListItem);
                            thirdPartyAuth.DataContextSourcepoaactivation = DeCompressor.Execute<List<modProfilePOAActivation>>(lst[11].ListItem);
                            _modProfilePOAActivate_OLD = DeCompressor.Execute<List<modProfilePOAActivation>>(lst[11].ListItem);
                            // Only the first POA activation row is examined; when it has a
                            // non-blank ClientBOId, that id is shown and the box is locked against
                            // edits.
                            if ((_modProfilePOAActivate_OLD != null) && (_modProfilePOAActivate_OLD.Count != 0))
                            {
                                if (!string.IsNullOrWhiteSpace(_modProfilePOAActivate_OLD[0].ClientBOId))
                                {
                                    txtClientboid.Text = _modProfilePOAActivate_OLD[0].ClientBOId;
                                    txtClientboid.IsEnabled = false;
                                    if (mmodClientBoiD != null)
                                    {
                                        // The DP id is looked up by matching CCLIENTBOID in
                                        // mmodClientBoiD; if no entry matches, FirstOrDefault
                                        // yields null. If mmodClientBoiD itself is null, the DP id
                                        // box is left as it was and stays enabled.
                                        txtClientDPid.Text = mmodClientBoiD.Where(x => x.CCLIENTBOID == txtClientboid.Text).Select(x => x.CDPID).FirstOrDefault();
                                        txtClientDPid.IsEnabled = false;
                                    }
                                }
                            }
                            thirdPartyAuth.DataContextAuthorised = DeCompressor.Execute<modAuthorisedType>(lst[24].ListItem);
                            _modAuthorisedType_OLD = DeCompressor.Execute<modAuthorisedType>(lst[24].ListItem);

                            // Slots 27 to 30 feed only the control and have no snapshot field
                            // here.
                            thirdPartyAuth.ProfilePOATest1 = DeCompressor.Execute<List<modProfilePOAActivation>>(lst[27].ListItem);
                            thirdPartyAuth.ProfilePOATest2 = DeCompressor.Execute<List<modProfilePOAActivation>>(lst[28].ListItem);

                            thirdPartyAuth.POADpDetails = DeCompressor.Execute<List<modProfileDPDetails>>(lst[29].ListItem);
                            thirdPartyAuth.POALDCodeDetails = DeCompressor.Execute<List<POALDCODESC>>(lst[30].ListItem);
                            thirdPartyAuth.DataContextPOAAcct = DeCompressor.Execute<modProfilepanupdate>(lst[10].ListItem);
                            break;

                        case "BankDpView":
                            bankDetails.eBankDPDetailsLoaded = true;
                            // Slot 12 is deserialized three times: once for the bank grid, once
                            // for the account-type grid, and once for the snapshot.
                            bankDetails.grdBankSource = DeCompressor.Execute<List<modProfileBankDetails>>(lst[12].ListItem);
                            _modProfileBankDetails_OLD = DeCompressor.Execute<List<modProfileBankDetails>>(lst[12].ListItem);
                            bankDetails.DataSource = DeCompressor.Execute<modBankDetailmodified>(lst[13].ListItem);

                            bankDetails.grdBankDPAcctypeSource = DeCompressor.Execute<List<modProfileBankDetails>>(lst[12].ListItem);
                            bankDetails.grdDpSource = DeCompressor.Execute<List<modProfileDPDetails>>(lst[14].ListItem);
                            _modProfileDPDetails_OLD = DeCompressor.Execute<List<modProfileDPDetails>>(lst[14].ListItem);
                            bankDetails.DataSourceDP = DeCompressor.Execute<modDPDetailmodified>(lst[15].ListItem);

                            bankDetails.DataSourceExposure = DeCompressor.Execute<modProfileExposureScheme>(lst[16].ListItem);
                            _modProfileExposureScheme_OLD = DeCompressor.Execute<modProfileExposureScheme>(lst[16].ListItem);

                            break;

                        case "EContractDietView":
                            // Besides its own slots, this case also sets the count fields (slots
                            // 32 and 33) and the Dummy contact and KRA copies, so those are filled
                            // even when ContactDetailsView has not been loaded.
                            eContractDiet.eContractDietSMSLoaded = true;
                            eContractDiet.DataContextSourceContract = DeCompressor.Execute<modProfileEcontractDiet>(lst[17].ListItem);
                            eContractDiet.DataContextSourceAnnualIncome = DeCompressor.Execute<modAnnualIncomeDetails>(lst[26].ListItem);
                            _modmodAnnualIncomeDetails_OLD = DeCompressor.Execute<modAnnualIncomeDetails>(lst[26].ListItem);

                            eContractDiet.DataContextSourceDiet = DeCompressor.Execute<modProfileDietActivation>(lst[19].ListItem);
                            _modProfileDietActivation_OLD = DeCompressor.Execute<modProfileDietActivation>(lst[19].ListItem);

                            eContractDiet.DataGridSource = DeCompressor.Execute<List<modProfileSegment>>(lst[20].ListItem);
                            eContractDiet.DataContextSegmentActCheck = DeCompressor.Execute<modCCMClientlist>(lst[31].ListItem);
                            _modProCount1 = DeCompressor.Execute<modProfileCount>(lst[32].ListItem);
                            _modProCount2 = DeCompressor.Execute<List<ComboFormNoDlts>>(lst[33].ListItem);
                            _modxUserDefined = DeCompressor.Execute<ComboFormNoDlts>(lst[34].ListItem);
                            _modProfileContactChangeDummy = DeCompressor.Execute<modProfileContactChange>(lst[1].ListItem);
                            _modProfileContactChangePerDummy = DeCompressor.Execute<modProfileContactChangePer>(lst[2].ListItem);
                            _modProfileContactChangeCorrDummy = DeCompressor.Execute<modProfileContactChangeCorr>(lst[3].ListItem);
                            _modProfileKRADetailsDummy = DeCompressor.Execute<modProfileKRADetails>(lst[25].ListItem);
                            break;

                        case "UploadFormsView":
                            uploadForm.UploadLoaded = true;
                            // Only the grid comes from the service; the two combo lists are built
                            // locally by GenerateComboboxValue.
                            uploadForm.grdDataContextSource = DeCompressor.Execute<List<modUploadoption>>(lst[21].ListItem);

                            uploadForm._lctblld = GenerateComboboxValue("NameList");
                            uploadForm._lctblDocPcr = GenerateComboboxValue("DocumentList");
                            break;
                    }

                    // Runs for every user state after the switch, including a state that matched
                    // no case.
                    ChckFormFilterCriteria(e.UserState.ToString());
                    // The criteria view and the "Delinking/Other Form" type skip control enabling
                    // here.
                    if (cmbFormType.Text != "Delinking/Other Form" && e.UserState.ToString() != "ProfileChangeCriteriaView")
                        EnableControls(e.UserState.ToString());

                    // Outside Add and View (for example in Edit), the form number and form type
                    // are taken from the selected client entry and the type combo is locked. The
                    // cast relies on ItemsSource having been set by the form-type callback, which
                    // happens only when that list was non-empty. SingleOrDefault throws if two
                    // entries share the NFORMNO, and when none match, IndexOf(null) returns -1.
                    if ((CurrCRUDState != "Add") && (CurrCRUDState != "View"))
                    {
                        txtFormNo.Text = _modCCMClientlist.GridCFormNo;
                        cmbFormType.SelectedIndex = ((List<modFormTypeDetails>)cmbFormType.ItemsSource).IndexOf(((List<modFormTypeDetails>)cmbFormType.ItemsSource).Where(x => x.NFORMNO == _modCCMClientlist.GridFormType).SingleOrDefault());
                        cmbFormType.IsEnabled = false;
                        cmbFormType.SelectionStart = 0;
                    }
                }
            }
        }
        #region FileUploader Callback
        /// <summary>
        /// The upload state is compared by its string name; the handler detaches only when that
        /// name is "Uploaded".
        /// </summary>
        void objUploader_FileUploadCompleted(object sender, UploadItemEventArgs e)
        {
            if (e.ItemInfo.State.ToString() == "Uploaded")
            {
                objUploader.FileUploadCompleted -= new EventHandler<UploadItemEventArgs>(objUploader_FileUploadCompleted);
                // Replacing _Proxy here means the save and dispatch completion handlers detach
                // from this new instance.
                _Proxy = ServiceFactory.CreateDayToDayClient();
                // A userStates of "Dispatcher" sends only the uploaded file name to the dispatch
                // call; any other value saves it together with the client number and the user
                // state.
                if (!userStates.Equals("Dispatcher"))
                {
                    _Proxy.SaveRecordAsync(e.ItemInfo.Name, lcCommonclientNumber, userStates);
                    _Proxy.SaveRecordCompleted += new EventHandler<SaveRecordCompletedEventArgs>(_Proxy_SaveRecordCompleted);
                }
                else
                {
                    _Proxy.LDDispatchAsync(e.ItemInfo.Name);
                    _Proxy.LDDispatchCompleted += new EventHandler<LDDispatchCompletedEventArgs>(_Proxy_LDDispatchCompleted);
                }

            }
            else
            {
                MyMessageHelper.ShowMessageAlert("File not Uploaded");
            }
        }

        /// <summary>
        /// Dispatch completion: on error the transaction is cancelled and the screen returns to
        /// View, whereas a failed save returns to Edit.
        /// </summary>
        void _Proxy_LDDispatchCompleted(object sender, LDDispatchCompletedEventArgs e)
        {
            base.ShowTimer = false;
            _Proxy.LDDispatchCompleted -= new EventHandler<LDDispatchCompletedEventArgs>(_Proxy_LDDispatchCompleted);
            if (e.Error != null)
            {
                CRUD.CancelTransaction();
                CurrCRUDState = "View";
                MyMessageHelperEx.ShowServiceError(this, e.Error);
            }
            else
            {
                // On success, the steps reset the pager, back-stage tab, search criteria, lists
                // and flags before the list is reloaded.
                CurrCRUDState = "View";
                myPagerCtrl.IsEnabled = true;
                myBackStageCtrl.SelectedTabIndex = 0;
                ClearSearchCriteria();
                EnableControls("ContactDetailsView");
                Clearlist();
                UpdateFlag();
                GetClientlist(" ");

                // The "99~" marker is removed from the service text before it is shown; for
                // example, "99~Done" is shown as "Done". The save path removes "99 ~" instead,
                // with a space.
                base.ShowSavedSuccessfully(e.Result.Replace("99~", ""));
                if (cmbFormType.Text != "Delinking/Other Form")
                    EnableControls("ProfileChangeCriteriaView");
            }
        }

        /// <summary>
        /// Save completion: on error the transaction is cancelled and the form is kept in Edit; on
        /// success the screen resets to View like the dispatch path, without reloading the client
        /// list.
        /// </summary>
        void _Proxy_SaveRecordCompleted(object sender, SaveRecordCompletedEventArgs e)
        {
            base.ShowTimer = false;
            _Proxy.SaveRecordCompleted -= new EventHandler<SaveRecordCompletedEventArgs>(_Proxy_SaveRecordCompleted);



            if (e.Error != null)
            {
                CRUD.CancelTransaction();
                CurrCRUDState = "Edit";
                MyMessageHelperEx.ShowServiceError(this, e.Error);
            }
            else
            {
                CurrCRUDState = "View";
                myPagerCtrl.IsEnabled = true;
                myBackStageCtrl.SelectedTabIndex = 0;
                ClearSearchCriteria();
                EnableControls("ContactDetailsView");
                Clearlist();
                UpdateFlag();
                base.ShowSavedSuccessfully(e.Result.Replace("99 ~", ""));

                // Only the re-enabling of the criteria view is guarded; an exception from it is
                // shown with its stack trace instead of propagating from the callback.
                try
                {
                    if (cmbFormType.Text != "Delinking/Other Form")
                        EnableControls("ProfileChangeCriteriaView");
                }
                catch (Exception ex)
                {
                    base.ShowTimer = false;
                    MyMessageHelper.ShowMessage(ex.Message, ex.StackTrace);
                }
            }
        }
        /// <summary>
        /// The error handler detaches itself before showing the message, so a later upload error is
        /// shown only if the handler has been attached again.
        /// </summary>
        void objUploader_UploadError(object sender, UploadErrorEventArgs e)
        {
            objUploader.UploadError -= new EventHandler<UploadErrorEventArgs>(objUploader_UploadError);
            MyMessageHelper.ShowMessage(e.Message);
        }

        #endregion

        /// <summary>
        /// Reads four slots: 0 holds form types for the combo, 1 the filter list, 2 the courier
        /// dispatch list and 3 the form-number details. The true or false result of Execute is not
        /// checked here, unlike in the client detail callback.
        /// </summary>
        private void _Proxy_GetFormTypeDetailsCompleted(object sender, GetFormTypeDetailsCompletedEventArgs e)
        {

            _Proxy.GetFormTypeDetailsCompleted -= new EventHandler<GetFormTypeDetailsCompletedEventArgs>(_Proxy_GetFormTypeDetailsCompleted);
            if (e.Error != null)
                MyMessageHelperEx.ShowServiceError(this, e.Error);
            else
            {
                List<ListContainer> containers = new List<ListContainer>();

                DeCompressor.Execute(e.Result, e.Error, out containers);

                List<modFormTypeDetails> lst = new List<modFormTypeDetails>();

                lst = DeCompressor.Execute<List<modFormTypeDetails>>(containers[0].ListItem);

                mMainFilterFormTypeList = new List<modFormTypeFilterDetails>();

                mMainFilterFormTypeList = DeCompressor.Execute<List<modFormTypeFilterDetails>>(containers[1].ListItem);

                lstDispatchDtls = DeCompressor.Execute<List<ComboDispatchDtls>>(containers[2].ListItem);

                lstFormNoDtls = DeCompressor.Execute<List<ComboFormNoDlts>>(containers[3].ListItem);

                // The combo is filled only when form types exist; NFORMNO is the value member, and
                // it is the same key the client detail callback matches to reselect the type.
                if (lst.Count != 0)
                {
                    cmbFormType.ItemsSource = lst;
                    cmbFormType.ValueMember = "NFORMNO";
                    cmbFormType.DisplayMember = "CFORMTYPE";
                    cmbFormType.SelectedIndex = 0;
                }
                // A blank courier entry is put first only when couriers exist; for example, [A, B]
                // becomes [" ", A, B], while an empty list stays empty.
                if (lstDispatchDtls.Count != 0)
                {
                    lstDispatchDtls.Insert(0, new ComboDispatchDtls { CourierCode = " ", CourierName = " " });
                }

            }
        }


        #endregion

        #region Interface Members

        /// <summary>
        /// Returns a fixed screen title.
        /// </summary>
        public string GetTitle()
        {
            return "Account Management";
        }

        /// <summary>
        /// Names the client code box as the control that should take focus by default.
        /// </summary>
        public System.Windows.Controls.Control DefaultFocusableControl
        {
            get
            {
                return txtClientCode;
            }
        }

        #endregion

    }
}
