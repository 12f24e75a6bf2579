using System;
using System.Linq;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Model;
using FenraTo;
using DevExpress.Xpf.Editors;
using AppControls;
using System.Collections.Generic;
using System.Windows.Markup;
using System.Reflection;

namespace FenraTo.DayToDay.ProfileChange
{
    public partial class ProfileChange : BaseControl, IBaseControl
    {
        private FenraTo.DayToDayProxy.DayToDayServiceClient _Proxy = null;
        List<Model.modCCMClientlist> _ClientList = null;
        List<Model.modOptionlist> _UploadComboValue = null;
        modCCMClientlist _modCCMClientlist = null;
        List<Model.modCCMClientlist> mClientList = null;
        Model.modCCMClientlist mClientLST = null;
        List<ListContainer> _ListContainer = null;
        List<tbllds> lstShortcutInfo = new List<tbllds>();
        private String LDowncode = String.Empty;
        private int VelmeRaCode = 0;
        string CurrCRUDState = "View";
        private Uploader objUploader = null;
        private int AcctCode = 0;
        // Repeats lcCommonclientNumber of ProfileChange.DetailsAndUpload.cs, which is built.
#if PROFILECHANGE_REPEATS
        int lcCommonclientNumber;
#endif
        string lcClientCode = String.Empty;
        string LostFocClient = String.Empty;
        string AccountName = string.Empty;
        string MastDPID = string.Empty;
        string userStates = "I";

        System.Windows.Media.SolidColorBrush color = new System.Windows.Media.SolidColorBrush();

        List<Model.modProfileReqCheck> _modProfileReqCheck = new List<Model.modProfileReqCheck>();
        Model.modProfilechangeCriteria _modProfilechangeCriteria = new Model.modProfilechangeCriteria();
        Model.modProfilechangeCriteria _modProfilechangeCriteria_OLD = new Model.modProfilechangeCriteria();

        Model.modProfileContactChange _modProfileContactChange = new Model.modProfileContactChange();
        Model.modProfileContactChange _modProfileContactChangeDummy = new Model.modProfileContactChange();
        Model.modProfileContactChange _modProfileContactChange_OLD = new Model.modProfileContactChange();

        Model.modProfileContactChangePer _modProfileContactChangePer = new Model.modProfileContactChangePer();
        Model.modProfileContactChangePer _modProfileContactChangePerDummy = new Model.modProfileContactChangePer();
        Model.modProfileContactChangePer _modProfileContactChangePer_OLD = new Model.modProfileContactChangePer();

        Model.modProfileContactChangeCorr _modProfileContactChangeCorr = new Model.modProfileContactChangeCorr();
        Model.modProfileContactChangeCorr _modProfileContactChangeCorrDummy = new Model.modProfileContactChangeCorr();
        Model.modProfileContactChangeCorr _modProfileContactChangeCorr_OLD = new Model.modProfileContactChangeCorr();

        Model.modProfileIDProof _modProfileIDProof = new Model.modProfileIDProof();
        Model.modProfileIDProof _modProfileIDProof_OLD = new Model.modProfileIDProof();

        Model.modProfileKRADetails _modProfileKRADetails = new Model.modProfileKRADetails();
        Model.modProfileKRADetails _modProfileKRADetailsDummy = new Model.modProfileKRADetails();
        Model.modProfileKRADetails _modProfileKRADetails_OLD = new Model.modProfileKRADetails();

        Model.modProfileNominationChange _modProfileNominationChange = new Model.modProfileNominationChange();
        Model.modProfileNominationChange _modProfileNominationChange_OLD = new Model.modProfileNominationChange();

        Model.modProfileNominationGuardian _modProfileNominationGuardian = new Model.modProfileNominationGuardian();
        Model.modProfileNominationGuardian _modProfileNominationGuardian_OLD = new Model.modProfileNominationGuardian();

        Model.modProfileNominationDpChange _modProfileNominationDpChange = new Model.modProfileNominationDpChange();
        Model.modProfileNominationDpChange _modProfileNominationDpChange_OLD = new Model.modProfileNominationDpChange();

        Model.modProfileNominationDpGuardian _modProfileNominationDpGuardian = new Model.modProfileNominationDpGuardian();
        Model.modProfileNominationDpGuardian _modProfileNominationDpGuardian_OLD = new Model.modProfileNominationDpGuardian();

        Model.modProfileThirdpartyAuth _modProfileThirdpartyAuth = new Model.modProfileThirdpartyAuth();
        Model.modProfileThirdpartyAuth _modProfileThirdpartyAuth_OLD = new Model.modProfileThirdpartyAuth();

        Model.modProfileTradingDPActivation _modProfileTradingDPActivation = new Model.modProfileTradingDPActivation();
        Model.modProfileTradingDPActivation _modProfileTradingDPActivation_OLD = new Model.modProfileTradingDPActivation();

        Model.modProfileDormantActivation _modProfileDormantActivation = new Model.modProfileDormantActivation();
        Model.modProfileDormantActivation _modProfileDormantActivation_OLD = new Model.modProfileDormantActivation();

        Model.modProfilepanupdate _modProfilepanupdate = new Model.modProfilepanupdate();
        Model.modProfilepanupdate _modProfilepanupdate_OLD = new Model.modProfilepanupdate();

        List<Model.modProfilePOAActivation> _modProfilePOAActivate = new List<Model.modProfilePOAActivation>();
        List<Model.modProfilePOAActivation> _modProfilePOAActivate_OLD = new List<Model.modProfilePOAActivation>();

        List<Model.modProfileBankDetails> _modProfileBankDetails = new List<Model.modProfileBankDetails>();
        List<Model.modProfileBankDetails> _modProfileBankDetails_OLD = new List<Model.modProfileBankDetails>();

        List<Model.modProfileBankDetails> _modProfileBankAccTypeDetails = new List<Model.modProfileBankDetails>();
        Model.modBankDetailmodified _modBankDetailmodified = new Model.modBankDetailmodified();

        List<Model.modProfileDPDetails> _modProfileDPDetails = new List<Model.modProfileDPDetails>();
        List<Model.modProfileDPDetails> _modProfileDPDetails_OLD = new List<Model.modProfileDPDetails>();
        Model.modDPDetailmodified _modDPDetailmodified = new Model.modDPDetailmodified();

        Model.modProfileExposureScheme _modProfileExposureScheme = new Model.modProfileExposureScheme();
        Model.modProfileExposureScheme _modProfileExposureScheme_OLD = new Model.modProfileExposureScheme();

        Model.modProfileEcontractDiet _modProfileEcontractDiet = new Model.modProfileEcontractDiet();
        Model.modProfileEcontractDiet _modProfileEcontractDiet_OLD = new Model.modProfileEcontractDiet();

        Model.modProfileSmsType _modProfileSmsType = new Model.modProfileSmsType();
        Model.modProfileSmsType _modProfileSmsType_OLD = new Model.modProfileSmsType();

        Model.modProfileDietActivation _modProfileDietActivation = new Model.modProfileDietActivation();
        Model.modProfileDietActivation _modProfileDietActivation_OLD = new Model.modProfileDietActivation();

        Model.modAnnualIncomeDetails _modmodAnnualIncomeDetails = new Model.modAnnualIncomeDetails();
        Model.modAnnualIncomeDetails _modmodAnnualIncomeDetails_OLD = new Model.modAnnualIncomeDetails();

        List<Model.modProfileSegment> _modProfileSegment = new List<Model.modProfileSegment>();
        List<Model.modUploadoption> _modUploadoption = new List<Model.modUploadoption>();

        Model.modAuthorisedType _modAuthorisedType = new Model.modAuthorisedType();
        Model.modAuthorisedType _modAuthorisedType_OLD = new Model.modAuthorisedType();

        Model.modRequestChangeDtls _modRequestChangeDtls = new Model.modRequestChangeDtls();
        List<Model.modRequestChangeDtls> _lstRequestChangeDtls = new List<Model.modRequestChangeDtls>();

        List<tbllds> loDiffList = new List<tbllds>();
        List<ComboDispatchDtls> lstDispatchDtls = new List<ComboDispatchDtls>();
        List<ComboFormNoDlts> lstFormNoDtls = new List<ComboFormNoDlts>();

        Model.modProfilepanupdate _modProfilePOAUpdate = new Model.modProfilepanupdate();
        List<Model.modProfilepanupdate> _modPANNOMast = new List<Model.modProfilepanupdate>();

        Model.modProfileCount _modProCount1 = new Model.modProfileCount();
        List<Model.ComboFormNoDlts> _modProCount2 = new List<Model.ComboFormNoDlts>();
        Model.ComboFormNoDlts _modxUserDefined = new Model.ComboFormNoDlts();

        /// <summary>
        /// The firm number is read once, when the control is created. A later change of the current
        /// user is not picked up by this field.
        /// </summary>
        string FirmNumber = BriroRex.User._Current.FirmNumber;
        private string PanCheckUrl = string.Empty;
        bool DirectSearch = false;
        bool Control = false;

        string lcPanNumber = string.Empty;
        public string lcUccClient = string.Empty;

        string SearchRecdStatus = string.Empty;

        LDSearchWindow gcSearch = new LDSearchWindow();

        string lcFieldHeader = string.Empty;
        string lnColumnWidth = string.Empty;
        string lcDataType = string.Empty;
        string lcFieldName = string.Empty;
        string lcColumnVisible = string.Empty;
        string lcColumnSummary = string.Empty;

        SearchBox grdColumnGenerate = new SearchBox();
        RadioButton rb = new RadioButton();

             List<Model.modFormTypeFilterDetails> mMainFilterFormTypeList = new List<Model.modFormTypeFilterDetails>();
             List<Model.modFormTypeFilterDetails> mFilterFormTypeList = new List<Model.modFormTypeFilterDetails>();

             List<Model.modClientBOID> mmodClientBoiD = new List<Model.modClientBOID>();
             CourierDetails mDxCourierDetails = new CourierDetails();

        bool lFormNoExists = false;

        #region ProfileChange.

        public ProfileChange()
        {
            InitializeComponent();

            
            // This is a static DevExpress setting, so it applies to every grid in the application,
            // not only the ones on this screen.
            DevExpress.Xpf.Grid.DataControlBase.AllowInfiniteGridSize = true;
            ShortCutBind();
            // Form type details are requested at construction, so mMainFilterFormTypeList can
            // still be empty when a form type is first chosen.
            this.GetFormTypeDetails();
            gcSearch.RadioButtonChecked += new System.EventHandler(this.gcSearch_RadioButtonChecked);
            gcSearch.SearchDone += new AppControls.LDSearchWindow.WorkDoneEventHandler(gcSearch_SearchDone);
        }



        public ProfileChange ProfileChangeContext
        {
            get
            {
                // The cast throws if the DataContext holds anything other than a ProfileChange. A
                // null DataContext returns null.
                return (ProfileChange)LayoutRoot.DataContext;
            }

            set
            {
                LayoutRoot.DataContext = value;
            }
        }

        #endregion

        #region common events

        void BaseControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The handler detaches itself, so the criteria panel is made visible only on the first
            // load and not each time the control is reloaded into the visual tree.
            this.Loaded -= new RoutedEventHandler(BaseControl_Loaded);

            profileChangeCriteria.Visibility = System.Windows.Visibility.Visible;
        }


        #endregion

        #region Control Events

        private void cbcExchange_PopupClosed(object sender, ClosePopupEventArgs e)
        {
            // FirstOrDefault gives null when no BOID matches, so the DP ID box is cleared rather
            // than keeping the previous client's value.
            if (mmodClientBoiD != null)
                txtClientDPid.Text = mmodClientBoiD.Where(x => x.CCLIENTBOID == txtClientboid.Text).Select(x => x.CDPID).FirstOrDefault();
        }
        private void Form_Keydown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                // Control is recalculated on every key press. This means only the key stroke being
                // handled decides whether a Ctrl shortcut applies.
                if ((Keyboard.Modifiers & ModifierKeys.Control) != 0)
                    Control = true;
                else
                    Control = false;

                if (Control == false)
                {

                    switch (e.Key.ToString())
                    {
                      
                        // K without Ctrl hides both the shortcut key panel and the shortcut list.
                        case "K":
                            base.ShowShortcutKeyInfo = false;
                            base.ShowShortCuts = false;
                            break;
                    }

                }
            }
            catch (Exception ex)
            {
                // Errors are written to the log and swallowed, so a failing key handler never
                // stops input.
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void MyButtonEdit_Click(object sender, MouseButtonEventArgs e)
        {
            #region Add
            // The search runs only when the code differs from LostFocClient. This stops the same
            // client from being searched again on repeated clicks.
            if ((CurrCRUDState.Equals("Add") || CurrCRUDState.Equals("View")) && !string.IsNullOrWhiteSpace(cboClientCode.DisplayText) && cboClientCode.DisplayText != LostFocClient)
            {
                    if (CurrCRUDState.Equals("View"))
                    {
                        // In View state the search type is forced to the first entry. This means
                        // the "Please select search Type" branch below can only be reached in Add
                        // state.
                        cboSearchType.SelectedIndex = 0;
                    }

                if (cboSearchType.SelectedItem == null)
                {
                    MyMessageHelper.ShowMessage("Please select search Type", cboClientCode);
                }
                else if (cboClientCode.DisplayText == "")
                {
                    MyMessageHelper.ShowMessage("Client Code cannot be left Blank", cboClientCode);
                }
                else if (!string.IsNullOrEmpty(cboClientCode.DisplayText) && cboSearchType.SelectedItem != null)
                {
                    if (!this.ShowTimer) this.ShowTimer = true;
                    lcClientCode = cboClientCode.DisplayText;
                    // DirectSearch marks that this search was started from the client code box,
                    // not from the search window.
                    DirectSearch = true;
                    _Proxy = ServiceFactory.CreateDayToDayClient();
                    _Proxy.getProfileAddSearchDetailsAsync(cboClientCode.DisplayText, cboSearchType.DisplayText);
                    // The completed handler is attached after the async call starts. With the
                    // event-based WCF pattern, completion is posted back through the UI
                    // synchronization context, so it runs after this method returns and still
                    // reaches the handler. A new proxy is created for every search, so each
                    // handler is attached to a fresh client and is not attached twice.
                    _Proxy.getProfileAddSearchDetailsCompleted += new EventHandler<FenraTo.DayToDayProxy.getProfileAddSearchDetailsCompletedEventArgs>(this._Proxy_getProfileAddSearchDetailsCompleted);
                }
            }
            #endregion
             
        }
        

        private void txtClientPan_LostFocus(object sender, RoutedEventArgs e)
        {
            var y = sender as TextEdit;
            // Same guard as the form number: LostFocus can fire while focus is still inside the
            // editor, so the PAN is compared only once focus has truly left.
            if (!y.IsKeyboardFocusWithin)
            {
               
                    if (!string.IsNullOrEmpty(txtClientPan.Text) && (CurrCRUDState.Equals("Add") || CurrCRUDState.Equals("View")))
                    {
                        // The PAN entered must equal the one returned by the client search, after
                        // trimming only the typed side. An empty lcPanNumber means no search
                        // result yet, so any entry is reported as a mismatch.
                        if (!string.IsNullOrEmpty(lcPanNumber) && (lcPanNumber.Equals(txtClientPan.Text.Trim())))
                        {
                            // Search status R or E stops the PAN confirmation and cancels the
                            // entry. The client list is not loaded for these statuses.
                            if (SearchRecdStatus.Equals("R") || SearchRecdStatus.Equals("E"))
                            {
                                MyMessageHelper.ShowMessage("You can Only Edit Record for this Client as the status is Rejected.");
                                CancelClick();
                            }
                            else
                            {
                                // The PAN box is locked once it matches, so the confirmed value
                                // cannot be changed afterwards.
                                txtClientPan.IsReadOnly = true;
                                // Single quotes are doubled because the client code is placed
                                // inside a quoted literal in the criteria text. A code such as
                                // O'NEIL becomes O''NEIL, so the quote cannot end the literal
                                // early.
                                GetClientlist("PANCHECK tbldata1.cldcode='" + cboClientCode.DisplayText.Replace("'", "''") + "' ");
                            }
                            
                        }
                        else
                            MyMessageHelper.ShowMessage("Pan Details does not Match", txtClientPan);
                }
            }
        }

        private void cboClientCode_SearchClicked(object sender, SimpleSearchEditArgs e)
        {

            SearchCommand();

            // The client list is loaded only in Add state, after the search command has run.
            if (CurrCRUDState.Equals("Add")) GetClientlist(string.Empty);

        }

        private void cmbFormType_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            if (cmbFormType != null)
            {
                if (cmbFormType.EditValue != null)
                {
                    // Form types 1 and 4 also bring in every entry whose NREQUESTNO is 4, whatever
                    // its form number. All other form types only get entries whose NFORMNO matches
                    // exactly.
                    if ((int)cmbFormType.EditValue == 1 || (int)cmbFormType.EditValue == 4)
                        this.mFilterFormTypeList = mMainFilterFormTypeList.Where(x => x.NFORMNO == (int)cmbFormType.EditValue || x.NREQUESTNO == 4).ToList();
                    else
                        this.mFilterFormTypeList = mMainFilterFormTypeList.Where(x => x.NFORMNO == (int)cmbFormType.EditValue).ToList();

                   // An index of -1 means no backstage tab is selected. Skipping this keeps
                   // SelectedTab from being read when nothing is selected.
                   if (myBackStageCtrl.SelectedTabIndex != -1)ChckFormFilterCriteria(myBackStageCtrl.SelectedTab.Name);

                }
            }
            
        }

        private void cmbFormType_LostFocus(object sender, RoutedEventArgs e)
        {
            ((TextEdit)sender).SelectionStart = 0;
        }

        private void txtFormNo_LostFocus(object sender, RoutedEventArgs e)
        {
            // The duplicate check runs only while adding. A blank form number skips it and leaves
            // the previous flag unchanged.
            if (CurrCRUDState == "Add" && !string.IsNullOrWhiteSpace(txtFormNo.Text))
            {
                var y = sender as TextEdit;
                // LostFocus bubbles up from inner parts of the editor. Acting only when keyboard
                // focus has fully left the editor stops the check from running while the user is
                // still inside it.
                if (!y.IsKeyboardFocusWithin)
                {
                    List<ComboFormNoDlts> result = new List<ComboFormNoDlts>();
                    // The typed number is upper-cased but not trimmed before the exact match.
                    // cFormnumber values in lstFormNoDtls therefore only match if they are stored in
                    // upper case. "ab12" matches "AB12", but " AB12" matches nothing.
                    var lcFormNo = txtFormNo.Text.ToUpper();
                    result = lstFormNoDtls.Where
                          (bnk => bnk.cFormnumber == lcFormNo).ToList();

                    if (result.Count > 0)
                    {
                        MyMessageHelper.ShowMessage("Form No. already exist in Database", txtFormNo);
                        // lFormNoExists keeps its last value until the next check in Add state. It
                        // is reset only when a non-blank number is checked.
                        this.lFormNoExists = true;
                    }
                    else
                    {
                        this.lFormNoExists = false;
                    }
                }
            }
        }
        #endregion
    }
}
