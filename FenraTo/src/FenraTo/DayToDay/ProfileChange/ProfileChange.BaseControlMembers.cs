/*
 * Tears down the profile-change screen by cutting every link that keeps its data and child
 * controls alive, and wires its CRUD toolbar to the screen's command methods. Dispose first
 * unhooks the service proxy, the search window and the uploader. It then empties and drops the
 * model lists and objects, detaches the child editors and layout panels, and finally clears
 * Content. IntializeCRUD needs CRUD to be assigned already. After Dispose has run, GetCRUDControl
 * returns null and the control shows nothing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using AppControls;
using DevExpress.Xpf.Printing;
using System.Windows.Resources;
using FenraTo.DayToDayProxy;
using System.Runtime.Serialization.Json;
using System.Windows.Threading;
using System.ServiceModel;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.LayoutControl;
using Model;
using DevExpress.Xpf.Grid;

namespace FenraTo.DayToDay.ProfileChange
{
    public partial class ProfileChange : BaseControl
    {
        #region "Public Methods"

        /// <summary>
        /// Release runs in dependency order: event sources are unhooked first, then data holders
        /// are emptied, then the UI elements that bound to them are released. This order keeps late
        /// callbacks or bindings from touching objects that are already gone. Each block guarded by
        /// a null check can be skipped safely when its member was never created.
        /// </summary>
        public void Dispose()
        {
            if (_Proxy != null)
            {
                // Removing a handler through a newly built delegate works because delegates
                // compare equal when their target and method match. Each line here pairs with a +=
                // of the same handler done when the proxy was set up.
                _Proxy.getProfileAddSearchDetailsCompleted -= new EventHandler<getProfileAddSearchDetailsCompletedEventArgs>(_Proxy_getProfileAddSearchDetailsCompleted);
                _Proxy.getClientAddStatusCompleted -= new EventHandler<getClientAddStatusCompletedEventArgs>(_Proxy_getClientAddStatusCompleted);
                _Proxy.getCCMClientListCompleted -= new EventHandler<getCCMClientListCompletedEventArgs>(_Proxy_getCCMClientListCompleted);
                _Proxy.getccmClientDetailViewCompleted -= new EventHandler<getccmClientDetailViewCompletedEventArgs>(_Proxy_getccmClientDetailViewCompleted);
                _Proxy.LDDispatchCompleted -= new EventHandler<LDDispatchCompletedEventArgs>(_Proxy_LDDispatchCompleted);
                _Proxy.SaveRecordCompleted -= new EventHandler<SaveRecordCompletedEventArgs>(_Proxy_SaveRecordCompleted);
                _Proxy.GetFormTypeDetailsCompleted -= new EventHandler<GetFormTypeDetailsCompletedEventArgs>(_Proxy_GetFormTypeDetailsCompleted); 
                // Abort comes only after all completion handlers are removed. Any completion
                // raised as pending calls end therefore reaches no method on this half-released
                // control.
                _Proxy.Abort();
                _Proxy = null;
               
            }
            if (gcSearch != null)
            {
                // Both the search window's own column and item lists and those of its inner
                // GridControl are cleared. Clearing only the outer one would leave the grid
                // holding rows and columns.
                gcSearch.RadioButtonChecked -= new EventHandler(gcSearch_RadioButtonChecked);
                gcSearch.SearchDone -= new LDSearchWindow.WorkDoneEventHandler(gcSearch_SearchDone);
                gcSearch.Columns.Clear(); 
                gcSearch.ItemsSource = null;
                gcSearch.GridControl.ItemsSource = null;
                gcSearch.GridControl.Columns.Clear();
                gcSearch = null;
            }
            if (objUploader != null)
            {
                // Upload events are unhooked before the reference is dropped. A finishing or
                // failing upload then no longer calls back into this screen.
                objUploader.UploadError -= new EventHandler<DevExpress.Xpf.Controls.UploadErrorEventArgs>(objUploader_UploadError);
                objUploader.FileUploadCompleted -= new EventHandler<DevExpress.Xpf.Controls.UploadItemEventArgs>(objUploader_FileUploadCompleted);
                objUploader = null;
            }
            this.ProfileChangeContext = null;
            rb = null;
            grdColumnGenerate = null;
            lyItemChangeToEffected = null;
            ViewUploadedDoc = null;
            mDxCourierDetails = null;
            color = null;
            mClientLST = null;
            _ClientList = null;
            _modCCMClientlist = null;
            CRUD = null;
            MyButtonEdit1 = null;
            // Without this, a reload of the control would run BaseControl_Loaded against fields
            // that are already null.
            this.Loaded -= new RoutedEventHandler(BaseControl_Loaded);
            if (_lstRequestChangeDtls != null)
            {
                // Clear empties the list object itself, not just this field. Any other holder of
                // the same list also sees it empty, and its items lose this reference.
                _lstRequestChangeDtls.Clear();
                _lstRequestChangeDtls = null;
            }
            if (_UploadComboValue != null)
            {
                _UploadComboValue.Clear();
                _UploadComboValue = null;
            }
            if (loDiffList != null)
            {
                loDiffList.Clear();
                loDiffList = null;
            }
            if (lstDispatchDtls != null)
            {
                lstDispatchDtls.Clear();
                lstDispatchDtls = null;
            }
            if (lstFormNoDtls != null)
            {
                lstFormNoDtls.Clear();
                lstFormNoDtls = null;
            }
            if (_modProfileBankAccTypeDetails != null)
            {
                _modProfileBankAccTypeDetails.Clear();
                _modProfileBankAccTypeDetails = null;
            }
            if (_modProfileBankDetails != null)
            {
                _modProfileBankDetails.Clear();
                _modProfileBankDetails = null;
            }
            if (_modProfileBankDetails_OLD != null)
            {
                _modProfileBankDetails_OLD.Clear();
                _modProfileBankDetails_OLD = null;
            }
            if (_ListContainer != null)
            {
                _ListContainer.Clear();
                _ListContainer = null;
            }
            if (_modProfileReqCheck != null)
            {
                _modProfileReqCheck.Clear();
                _modProfileReqCheck = null;
            }
            if (_modProfilePOAActivate != null)
            {
                _modProfilePOAActivate.Clear();
                _modProfilePOAActivate = null;
            }
            if (_modProfilePOAActivate_OLD != null)
            {
                _modProfilePOAActivate_OLD.Clear();
                _modProfilePOAActivate_OLD = null;
            }
            if (_modProfileDPDetails != null)
            {
                _modProfileDPDetails.Clear();
                _modProfileDPDetails = null;
            }
            if (_modProfileDPDetails_OLD != null)
            {
                _modProfileDPDetails_OLD.Clear();
                _modProfileDPDetails_OLD = null;
            }
            if (_modProfileSegment != null)
            {
                _modProfileSegment.Clear();
                _modProfileSegment = null;
            }
            if (_modUploadoption != null)
            {
                _modUploadoption.Clear();
                _modUploadoption = null;
            }
            if (_modProCount2 != null)
            {
                _modProCount2.Clear();
                _modProCount2 = null;
            }
            if (_modPANNOMast != null)
            {
                _modPANNOMast.Clear();
                _modPANNOMast = null;
            }
            if (mmodClientBoiD != null)
            {
                mmodClientBoiD.Clear();
                mmodClientBoiD = null;
            }
            if (mClientList != null)
            {
                mClientList.Clear();
                mClientList = null;
            }

            // From this point on, members are used without null checks. This list, the child
            // editors and the layout panels must still be set when Dispose reaches here.
            lstShortcutInfo.Clear();
            lstShortcutInfo = null;
            // A chained assignment sets every named field to null at once. Each model appears as
            // its current object plus _OLD and, for some models, Dummy copies, and all copies are
            // released together.
            _modProfilechangeCriteria = _modProfilechangeCriteria_OLD = null;
            _modProfileContactChange = _modProfileContactChangeDummy = _modProfileContactChange_OLD = null;
            _modProfileContactChangePer = _modProfileContactChangePerDummy = _modProfileContactChangePer_OLD = null;
            _modProfileContactChangeCorr = _modProfileContactChangeCorrDummy = _modProfileContactChangeCorr_OLD = null;
            _modProfileIDProof = _modProfileIDProof_OLD = null;
            _modProfileKRADetails = _modProfileKRADetailsDummy = _modProfileKRADetails_OLD = null;
            _modProfileNominationChange = _modProfileNominationChange_OLD = null;
            _modProfileNominationGuardian = _modProfileNominationGuardian_OLD = null;
            _modProfileNominationDpChange = _modProfileNominationDpChange_OLD = null;
            _modProfileNominationDpGuardian = _modProfileNominationDpGuardian_OLD = null;
            _modProfileThirdpartyAuth = _modProfileThirdpartyAuth_OLD = null;
            _modProfileTradingDPActivation = _modProfileTradingDPActivation_OLD = null;
            _modProfileDormantActivation = _modProfileDormantActivation_OLD = null;
            _modProfilepanupdate = _modProfilepanupdate_OLD = null;
            _modProfileExposureScheme = _modProfileExposureScheme_OLD = null;
            _modProfileEcontractDiet = _modProfileEcontractDiet_OLD = null;
            _modProfileSmsType = _modProfileSmsType_OLD = null;
            _modProfileDietActivation = _modProfileDietActivation_OLD = null;
            _modAuthorisedType = _modAuthorisedType_OLD = null;
            _modmodAnnualIncomeDetails = _modmodAnnualIncomeDetails_OLD = null;
            _modRequestChangeDtls = null;
            _modProfilePOAUpdate = null;
            _modBankDetailmodified = null;
            _modDPDetailmodified = null;
            _modxUserDefined = null;
            _modProCount1 = null;
            // The child sections' data sources are cleared before the section fields themselves.
            // Each section can then drop its own binding to the model objects while it is still
            // reachable.
            profileChangeCriteria.DataContextSource = null;
            contactDetails.DataContextSource = null;
            contactDetails.DataContextSourcePermanent = null;
            contactDetails.DataContextSourceCorres = null;
            contactDetails.DataContextSourceDormantActivation = null;
            contactDetails.DataContextSourcepanupdation = null;
            contactDetails.DataContextSourceContract = null;
            contactDetails.DataContextSourceSMS = null;
            nomineeDetails.DataContextSource = null;
            nomineeDetails.DataContextSourceGuardian = null;
            thirdPartyAuth.DataContextSource = null;
            thirdPartyAuth.DataContextSourceTrdDPActivation = null;
            thirdPartyAuth.DataContextAuthorised = null;
            eContractDiet.DataContextSourceAnnualIncome = null;
            eContractDiet.DataContextSourceDiet = null;
            bankDetails.DataSource = null;
            bankDetails.DataSourceDP = null;
            bankDetails.DataSourceExposure = null;

            profileChangeCriteria = null;
            contactDetails = null;
            nomineeDetails = null;
            thirdPartyAuth = null;
            eContractDiet = null;
            bankDetails = null;
            uploadForm = null;
            // The pager, back-stage and dispatch button are unhooked one by one and then nulled.
            // No further page, tab or click event can then arrive here.
            myPagerCtrl.PagerIndexChanged -= new MyPager.PageIndexhandler(myPagerCtrl_PagerIndexChanged);
            myPagerCtrl = null;
            myBackStageCtrl.SelectedTabChanged -= new DevExpress.Xpf.Ribbon.RibbonPropertyChangedEventHandler(myBackStageCtrl_SelectedTabChanged);
            myBackStageCtrl = null;
            btnDispatch.Click -= new EventHandler(btnDispatch_Click);
            btnDispatch = null;
            mFilterFormTypeList  = mMainFilterFormTypeList = null;
            // The same handler, cbcExchange_PopupClosed, is removed from txtClientboid's
            // PopupClosed, matching how it was hooked. The LostFocus and SelectedIndexChanged
            // handlers go before the editors' values are cleared, so clearing values raises no
            // lookup.
            txtClientPan.LostFocus -= new RoutedEventHandler(txtClientPan_LostFocus);
            txtClientboid.PopupClosed -= new ClosePopupEventHandler(cbcExchange_PopupClosed);
            cmbFormType.LostFocus -= new RoutedEventHandler(cmbFormType_LostFocus);
            cmbFormType.SelectedIndexChanged -= new RoutedEventHandler(cmbFormType_SelectedIndexChanged);
            txtClientboid.SelectedIndexChanged -= new RoutedEventHandler(txtClientboid_SelectedIndexChanged);
            // The value and item sources are cleared before the editor fields are nulled. The
            // editors then release the lists they display.
            txtClientboid.EditValue = null;
            txtClientboid.ItemsSource = cbAccType.ItemsSource = cboSearchType.ItemsSource = cmbFormType.ItemsSource = null;
            cbAccType.Text = null;
            txtClientboid = cbAccType = cboSearchType = cmbFormType = null;
            txtClientCode.EditValue = null;
            txtClientMainName.EditValue = null;
            txtClientCode = txtClientMainName = txtClientDPid = txtClientName = txtClientPan = txtFormNo = txtBranchCode = txtRequestNumber = null;
            cboClientCode.SearchClicked -= new EventHandler<SimpleSearchEditArgs>(cboClientCode_SearchClicked);
            cboClientCode = null;
            chkAllPan.IsChecked = null;
            chkAllPan = null;            
            // Tab contents are cleared before the tab fields. Each tab lets go of the section it
            // hosts while it is still reachable.
            ThirdPartyView.TabContent = BankDpView.TabContent = UploadFormsView.TabContent = ContactDetailsView.TabContent = EContractDietView.TabContent = ProfileChangeCriteriaView.TabContent = NominationDetailsView.TabContent = ViewUploadedDocument.TabContent = null;
            ViewUploadedDocument = NominationDetailsView = ProfileChangeCriteriaView = EContractDietView = ContactDetailsView = UploadFormsView = BankDpView = ThirdPartyView = null;            
            // Children.Clear removes the hosted elements from each panel. The elements leave the
            // visual tree instead of staying attached to a panel that is merely unreferenced.
            lySearch.Children.Clear();
            lytform.Children.Clear();            
            layoutContainer.Children.Clear();
            AddCriteria.Children.Clear();
            layoutSelectedClient.Children.Clear();
            lytchldctls.Children.Clear();
            lytchldctls = layoutSelectedClient = AddCriteria = layoutContainer = lytform = lySearch = null;
            // The numeric codes are reset to zero and the string fields to null.
            AcctCode = 0;
            VelmeRaCode = lcCommonclientNumber = 0;
            lcColumnSummary = lcColumnVisible = lcDataType = lcFieldHeader = lcFieldName = lnColumnWidth = LDowncode = CurrCRUDState = lcClientCode = LostFocClient = AccountName = MastDPID = userStates = lcUccClient = FirmNumber = PanCheckUrl = lcPanNumber = SearchRecdStatus = null;
            // DataContext is cleared on both roots and the control itself before their children
            // are removed. Bindings therefore stop resolving against the old data first. Content =
            // null then detaches the whole tree, leaving the control empty.
            LayoutRoot.DataContext = LayoutRoot1.DataContext = DataContext = null;
            LayoutRoot.Children.Clear();
            LayoutRoot = null;
            LayoutRoot1.Children.Clear();
            LayoutRoot1 = null;
            Content = null;
        }
        public MyBackStage GetBackStageControl()
        {
            return null;
        }
        /// <summary>
        /// This returns the same toolbar that IntializeCRUD wires. It returns null once Dispose has
        /// run.
        /// </summary>
        public Operations GetCRUDControl()
        {
            return CRUD;
        }
        /// <summary>
        /// Each toolbar action is routed to this screen's method, for example Save to SaveCommand
        /// and Validate to Validate. CRUD must already exist when this is called, and calling it
        /// again simply replaces the same delegates.
        /// </summary>
        public void IntializeCRUD()
        {
            CRUD.AddFunc = AddCommand;
            CRUD.SearchFunc = SearchCommand;
            CRUD.EditFunc = EditCommand;
            CRUD.SaveFunc = SaveCommand;
            CRUD.CancelFunc = CancelCommand;
            CRUD.ValidateFunc = Validate;
            CRUD.InfoFunc = InfoClick;
        }
        public object GetExcelParameters()
        {
            return null;
        }
        #endregion 
    }
}
