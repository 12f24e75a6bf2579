/*
 * A WPF screen where an operator finds a client and edits that client's profile across several
 * tabbed child controls. The constructor hooks the shared search window's radio-button and
 * search-done events. Typing a client code and clicking the search button starts an asynchronous
 * service lookup keyed by client code and transaction type. Focus and selection handlers then
 * check what was entered against cached state: the PAN and dormant flag held in lcPanNo and
 * bDormantSideCheck, the form-number list, the BOID list and the original form-type list. The
 * string in _lcBtnClick acts as the screen's mode, and most handlers do nothing unless it holds
 * one of two values.
 */
using AppControls;
using DevExpress.XtraRichEdit.Model;
using FenraTo.DayToDayProxy;
using BriroRex;
using Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace FenraTo.DayToDay.ProfileChange
{
    /// <summary>
    /// Interaction logic for ProfileChange.xaml
    /// </summary>
    [Obfuscation(ApplyToMembers = true, Exclude = true, StripAfterObfuscation = true)]
    public partial class ProfileChange : BaseControl
    {
        public ProfileChange()
        {
            InitializeComponent();

            // AllowInfiniteGridSize is a static DevExpress setting, so setting it here affects
            // every grid in the process, not only the ones on this screen.
            DevExpress.Xpf.Grid.DataControlBase.AllowInfiniteGridSize = true;
            AddToErrorLog();
            SetScreenDetails();
            // _WorkWindow is created by its field initializer, which runs before this constructor
            // body, so it is never null here; subscribing once in the constructor keeps each
            // handler from being added twice.
            _WorkWindow.RadioButtonChecked += new EventHandler(gcSearch_RadioButtonChecked);
            _WorkWindow.SearchDone += new LDSearchWindow.WorkDoneEventHandler(DataEntered);
        }

        #region Controls

        internal System.Windows.Controls.Grid RootGrid;
        internal DevExpress.Xpf.LayoutControl.LayoutControl LayoutRoot;
        internal AppControls.Operations ucOperations;
        internal AppControls.MyPager ucPager;
        internal DevExpress.Xpf.LayoutControl.LayoutGroup lgTransactionType;
        internal DevExpress.Xpf.Editors.ComboBoxEdit cbcTransactionType;
        internal DevExpress.Xpf.LayoutControl.LayoutGroup lgClientSearch;
        internal AppControls.MySearchEdit cboClientCode;
        internal AppControls.MyButtonEdit btnSearch;
        internal DevExpress.Xpf.Editors.TextEdit txtClientName;
        internal DevExpress.Xpf.Editors.TextEdit txtClientPan;
        internal DevExpress.Xpf.LayoutControl.LayoutGroup lgFormDetails;
        internal DevExpress.Xpf.Editors.TextEdit txtFormNo;
        internal DevExpress.Xpf.Editors.ComboBoxEdit cmbFormType;
        internal DevExpress.Xpf.LayoutControl.LayoutGroup lgProfileTabs;
        internal AppControls.MyBackStage bsProfileChange;
        internal AppControls.MyTabItem tabProfileCriteria;
        internal AppControls.MyTabItem tabContactDetails;
        internal AppControls.MyTabItem tabNomineeDetails;
        internal AppControls.MyTabItem tabBankDPDetails;
        internal AppControls.MyTabItem tabUploadForm;
        internal AppControls.MyTabItem tabThirdPartyAuth;
        internal AppControls.MyTabItem tabEContractDiet;
        internal AppControls.MyTabItem tabViewUploadedDoc;
        internal DevExpress.Xpf.LayoutControl.LayoutGroup lgClientDetails;
        internal DevExpress.Xpf.Editors.TextEdit txtDpName;
        internal DevExpress.Xpf.Editors.ComboBoxEdit txtClientboid;
        internal DevExpress.Xpf.Editors.TextEdit txtDpIDS;
        internal DevExpress.Xpf.Editors.TextEdit txtAccountHolder;
        internal DevExpress.Xpf.Editors.TextEdit txtTradingCode;
        internal DevExpress.Xpf.Editors.CheckEdit chkConfirm;
        internal DevExpress.Xpf.Editors.TextEdit txtRemarks;
        internal DevExpress.Xpf.LayoutControl.Tile tileClientInfo;
        internal DevExpress.Xpf.LayoutControl.LayoutItem liJointHolder;
        internal DevExpress.Xpf.Editors.ComboBoxEdit cmbJointHolder;
        internal DevExpress.Xpf.LayoutControl.LayoutGroup lgDetails;
        internal ProfileChangeCriteria ucProfileChangeCriteria;
        internal ContactDetails ucContactDetails;
        internal NomineeDetails ucNomineeDetails;
        internal BankDPDetails ucBankDPDetails;
        internal UploadFormDetails ucUploadFormDetails;
        internal ThirdPartyAuth ucThirdPartyAuth;
        internal eContractDietAct ucEContractDietAct;
        internal ViewUploadedDoc ucViewUploadedDoc;

        #endregion

        #region Global Variables
        /*************************************** Global variables **********************************/

        private int _liRequestCount;
        private DateTime _ldRequestTime;

        private List<modCCMClientlist> lodCCMClientList = null;
        private List<modOptionlist> lodCCMFormTypeList = null;

        private modCCMClientlist lobjcCCMClientDtls = null;
        
        private List<modCCMClientlist> _lodForCompliance = null;
        

        private modCCMClientlist lobjcForComplianceClientDetails = null;
        private List<ListContainer> _TransactionType;

        private List<tbllds> _AccountList = new List<tbllds>();

        private string _lcCCMClient = string.Empty;
        private int _lcCCMSet = 0;        

        private FenraTo.DayToDayProxy.DayToDayServiceClient _Proxy = null;
		
        /// <summary>
        /// Starts with the same key that MyButtonEdit_Click and txtClientPan_LostFocus test for, so
        /// both handlers are active as soon as the screen opens.
        /// </summary>
        private string _lcBtnClick = A.CK.ZZ(218161);//"Modification of Profile Details"

        private Uploader myUploader = null;
        private int _lcProfileChangeSeqNo = 0;
     
        private string _lcClientCode = string.Empty;
        /// <summary>
        /// Holds the client code of the last search; MyButtonEdit_Click skips a new lookup while
        /// the entered code still equals it.
        /// </summary>
        private string _lcSearchedClient = string.Empty;
        private string _lcAccountNumber = string.Empty;
        private string _lcDealSlipSeqNo = string.Empty;
        private string _lcflag = A.CK.ZZ(203834);
        private SolidColorBrush _lcForeColor = new SolidColorBrush();
        
        private List<modProfileReqCheck> lodProfChangeRequestChk = new List<modProfileReqCheck>();


        #region Classes
        private modProfilechangeCriteria lobjcCriteriaDetails = new modProfilechangeCriteria();
        private modProfilechangeCriteria lobjcBackupCriteriaDetails = new modProfilechangeCriteria();

        private modProfileContactChange lobjcContactChangeDetails = new modProfileContactChange();
        private modProfileContactChange lobjcContactChangeBackUp = new modProfileContactChange();
        private modProfileContactChange lobjcContactChangeOld = new modProfileContactChange();

        private modProfileContactChangePer lobjcContactChangeParDetails = new modProfileContactChangePer();
        private modProfileContactChangePer lobjcContactChangeParBackUp = new modProfileContactChangePer();
        private modProfileContactChangePer lobjcContactChangeParOld = new modProfileContactChangePer();


        private modProfileContactChangeCorr lobjcContactChangeCorrDetails = new modProfileContactChangeCorr();
        private modProfileContactChangeCorr lobjcContactChangeCorrBackUp = new modProfileContactChangeCorr();
        private modProfileContactChangeCorr lobjcContactChangeCorrOld = new modProfileContactChangeCorr();

        private modProfileIDProof lobjcContactChangeIDDetails = new modProfileIDProof();
        private modProfileIDProof lobjcContactChangeIDetailsOld = new modProfileIDProof();
        private modProfileKRADetails lobjcKRADetails = new modProfileKRADetails();
        private modProfileKRADetails lobjcBackUpKRADetails = new modProfileKRADetails();
        private modProfileKRADetails lobjcClientKRADetails = new modProfileKRADetails();

        private modProfileNominationChange lobjcNomineeDetails = new modProfileNominationChange();
        private modProfileNominationChange lobjcNomineeBackUp = new modProfileNominationChange();

        private modProfileNominationGuardian lobjcNomineeGuadiandetails = new modProfileNominationGuardian();
        private modProfileNominationGuardian lobjcNomineeGuadianBackUp = new modProfileNominationGuardian();

        private modProfileNominationDpChange lobjcdNomineeDetails = new modProfileNominationDpChange();
        private modProfileNominationDpChange lobjcdNomineeBackUp = new modProfileNominationDpChange();

        private modProfileNominationDpGuardian lobjcdNomineeGuadiandetails = new modProfileNominationDpGuardian();
        private modProfileNominationDpGuardian lobjcdNomineeGuadianBackUp = new modProfileNominationDpGuardian();

        private modProfileThirdpartyAuth lobjcThirdPartyDetails = new modProfileThirdpartyAuth();
        private modProfileThirdpartyAuth lobjcThirdPartyBackup = new modProfileThirdpartyAuth();

        private modProfileTradingDPActivation lobjcActivationDetails = new modProfileTradingDPActivation();
        private modProfileTradingDPActivation lobjcBackUpActivationDetails = new modProfileTradingDPActivation();

        private modProfileDormantActivation lobjcDormantActivDetails = new modProfileDormantActivation();
        private modProfileDormantActivation lobjcDormantBackupActivDetails = new modProfileDormantActivation();
        private modProfilepanupdate lobjPanUpdate = new modProfilepanupdate();
        private modProfilepanupdate lobjPanBackUp = new modProfilepanupdate();


        private List<modProfilePOAActivation> _lodPOAActivationDetails = new List<modProfilePOAActivation>();
        private List<modProfilePOAActivation> _lodPOAForLocalStorage = new List<modProfilePOAActivation>();

        private List<modProfileBankDetails> _lodBankDetails = new List<modProfileBankDetails>();
        private List<modProfileBankDetails> _lodModifiedBank = new List<modProfileBankDetails>();
        private List<modProfileBankDetails> lodModifiedBank = new List<modProfileBankDetails>();

        private modBankDetailmodified lobjBankModified = new modBankDetailmodified();

        private List<modProfileDPDetails> lodModifiedDPDetails = new List<modProfileDPDetails>();
        private List<modProfileDPDetails> _lodDPDetails = new List<modProfileDPDetails>();

        private modDPDetailmodified lobjDPModified = new modDPDetailmodified();

        private modProfileExposureScheme lobjcExpolureScheme = new modProfileExposureScheme();
        private modProfileExposureScheme lobjcExpolureSchemeBackup = new modProfileExposureScheme();

        private modProfileEcontractDiet lobjcEContractDiet = new modProfileEcontractDiet();
        private modProfileEcontractDiet lobjcEContractDietBackUp = new modProfileEcontractDiet();

        private modProfileSmsType lobjcSMSType = new modProfileSmsType();
        private modProfileSmsType lobjcSMSTypeBackup = new modProfileSmsType();

        private modProfileDietActivation lobjcDIET = new modProfileDietActivation();
        private modProfileDietActivation lobjcDIETBackUP = new modProfileDietActivation();

        private modAnnualIncomeDetails lobjcIncomedetailsObj = new modAnnualIncomeDetails();
        private modAnnualIncomeDetails lobjcIncomeBackupDetails = new modAnnualIncomeDetails();



        private List<modProfileSegment> lodExchangeSegment = new List<modProfileSegment>();
        private List<modUploadoption> lodUploadFormDetails = new List<modUploadoption>();

        private modAuthorisedType lobjcAuthorised = new modAuthorisedType();
        private modAuthorisedType lobjcAuthoriseBackup = new modAuthorisedType();

        private modRequestChangeDtls lobjcRequestChange = new modRequestChangeDtls();
        private List<modRequestChangeDtls> lodRequestChange = new List<modRequestChangeDtls>();

        private List<tbllds> lodLocalBranch = new List<tbllds>();
        private List<ComboDispatchDtls> lodComboDispatchDtls = new List<ComboDispatchDtls>();
        private List<ComboFormNoDlts> lodcombofillForm = new List<ComboFormNoDlts>();



        #endregion

       

        private modProfilepanupdate lobjPanUpdateDetails = new modProfilepanupdate();
        private List<modProfilepanupdate> lodPanUpdate = new List<modProfilepanupdate>();

        private modProfileCount lobjProfileSeqNo = new modProfileCount();

        private List<ComboFormNoDlts> lodFormcombofilldata = new List<ComboFormNoDlts>();
        private ComboFormNoDlts lobjcomboFormDtls = new ComboFormNoDlts();

        /// <summary>
        /// Read once when the control is built, so a later change to the current user's firm number
        /// is not picked up by this instance.
        /// </summary>
        private string _lcUserID = BriroRex.User._Current.FirmNumber;

        private string _lcBackupClientCode = string.Empty;
        /// <summary>
        /// Set to true in MyButtonEdit_Click just before the asynchronous lookup starts.
        /// </summary>
        private bool _lbIsLoadCompleted = false;
        private bool _ctrldwn = false;
        #endregion
        #region Form&Row Level Help Variables
        /*************************************** Form & Row Level Help Related Variables **********************************/

        string lcPanNo = string.Empty;

        public string lcUccClient = string.Empty;

        /// <summary>
        /// Dormant-status code checked only when the entered PAN matches; either of two key values
        /// sends the user back to the home screen.
        /// </summary>
        string bDormantSideCheck = string.Empty;

        /// <summary>
        /// One finder window per screen, reused each time ClientFinderwindow opens it; its events
        /// are wired in the constructor.
        /// </summary>
        private LDSearchWindow _WorkWindow = new LDSearchWindow();

        string lcDpName = string.Empty;
        string lcClientName = string.Empty;
        string lcClientCode = string.Empty;
        string lcClientBoid = string.Empty;
        string lcClientPan = string.Empty;
        string lcClientDpId = string.Empty;

        private SearchBox mySearchBox = new SearchBox();
        private RadioButton rb = new RadioButton();


        /// <summary>
        /// _lodFormTypeList is the subset of _lodFormTypeOriginal chosen by
        /// cmbFormType_SelectedIndexChanged; the original is only filtered, never changed, so each
        /// new selection starts again from the full list.
        /// </summary>
        private List<modFormTypeFilterDetails> _lodFormTypeList = new List<modFormTypeFilterDetails>();
        private List<modFormTypeFilterDetails> _lodFormTypeOriginal = new List<modFormTypeFilterDetails>();

        /// <summary>
        /// BOID rows for the client; the row whose isPrimary is "1" supplies the DP id shown in
        /// txtDpIDS and passed to the third-party tab.
        /// </summary>
        private List<modClientBOID> lodclientboid = new List<modClientBOID>();
        private CourierDetails lobjcCourier = new CourierDetails();
        private modCommodityDetails lobjcComDtls = new modCommodityDetails();
        
        /// <summary>
        /// Set by txtFormNo_LostFocus: true when the entered form number is already in
        /// lodcombofillForm, false otherwise.
        /// </summary>
        private bool bGenerate = false;

     

        #endregion

        public ProfileChange ProfileChangeContext
        {
            // The hard cast throws InvalidCastException if LayoutRoot's DataContext holds some
            // other type; a null DataContext gives null.
            get { return (ProfileChange)this.LayoutRoot.DataContext; }
            set { this.LayoutRoot.DataContext = value; }
        }

        #region Page level Events
        /*************************************** Page level events **********************************/

        /// <summary>
        /// This event used to Load method to form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BaseControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Unhooks itself on the first load, so moving the control in and out of the visual
            // tree does not run the body again.
            this.Loaded -= new RoutedEventHandler(BaseControl_Loaded);
            ucProfileChangeCriteria.Visibility = Visibility.Visible;
        }

        #region Transaction Type Change Event
        private void cbcExchange_PopupClosed(object sender, DevExpress.Xpf.Editors.ClosePopupEventArgs e)
        {
            // Takes the DP id of the first row flagged primary; if no row has isPrimary "1",
            // FirstOrDefault yields null and the text box is cleared.
            if (lodclientboid != null)
                txtDpIDS.Text = lodclientboid.Where(e0 => e0.isPrimary == "1").Select(e0 => e0.SBClientDpID).FirstOrDefault();
        }
        #endregion

        /// <summary>
        /// Shortcut key functionality
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form_Keydown(object sender, KeyEventArgs e)
        {
            try
            {
                // Control is tested as a bit in the modifier mask, so Ctrl+K still counts as held
                // even when Shift or Alt is also down.
                if ((Keyboard.Modifiers & ModifierKeys.Control) != 0)
                    _ctrldwn = true;
                else
                    _ctrldwn = false;

                // Keys pressed with Control held fall through untouched; only plain keys reach the
                // switch.
                if (!_ctrldwn)
                {
                    switch (e.Key)
                    {

                        case Key.K:
                            {
                          
                                // Plain K hides both the shortcut-key info and the shortcut list.
                                this.ShowShortcutKeyInfo = false;
                                this.ShowShortCuts = false;
                            }
                            break;
                       
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in the key handler is logged with its message, stack trace and this
                // method's name, and is not rethrown, so a key press never crashes the screen.
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }

        }

        #endregion

        #region Event on control

        /// <summary>
        /// This event use to entering client finder details with help of searchbox.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MyButtonEdit_Click(object sender, MouseButtonEventArgs e)
        {
            // Searches only in one of the two active modes, with a non-blank client code that
            // differs from the last searched one; re-entering the same code does nothing.
            if (((_lcBtnClick.Equals(A.CK.ZZ(204217))/*"1"*/) || (_lcBtnClick.Equals(A.CK.ZZ(218161) /*"Modification of Profile Details"*/)))
                && (!string.IsNullOrWhiteSpace(cboClientCode.DisplayText) && cboClientCode.DisplayText != _lcSearchedClient))
            {
                if (_lcBtnClick.Equals(A.CK.ZZ(218161) /*"Modification of Profile Details"*/))
                {
                    // In this mode the first transaction type is picked for the user, so the null
                    // check that follows can only fail when the list is empty.
                    cbcTransactionType.SelectedIndex=0;
                }
                if (cbcTransactionType.SelectedItem == null)
                {
                    MyMessageHelper.ShowMessage(A.CK.ZZ(228084), cboClientCode);//Select Transaction Type
                }
                else if (cboClientCode.DisplayText == "")
                {
                    MyMessageBox _objStatus = MyMessageHelper.ShowMessage(A.CK.ZZ(228135), cboClientCode);//Please enter Client Code
                }
                else if (!string.IsNullOrEmpty(cboClientCode.DisplayText) && cbcTransactionType.SelectedItem!=null)
                {
                    // The timer is turned on before the asynchronous call and is left as is if it
                    // is already showing.
                    if (this.ShowTimer != true) this.ShowTimer = true;
                    _lcClientCode = cboClientCode.DisplayText;
                    _lbIsLoadCompleted = true;
                    // A new proxy is fetched for every search, and its completion handler is
                    // attached to that proxy.
                    _Proxy = DayToDayProxyServiceProxy.GetServiceProxy();
                    // Sends the displayed client code and the displayed transaction-type text; the
                    // result arrives later in _Proxy_getProfileAddSearchDetailsCompleted, not in
                    // this method.
                    _Proxy.getProfileAddSearchDetailsAsync(cboClientCode.DisplayText, cbcTransactionType.DisplayText);
                    _Proxy.getProfileAddSearchDetailsCompleted += new EventHandler<getProfileAddSearchDetailsCompletedEventArgs>(_Proxy_getProfileAddSearchDetailsCompleted);
                }

            }
            
        }
        /// <summary>
        /// This method used to check the entered Client PAN against the existing PAN.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtClientPan_LostFocus(object sender, RoutedEventArgs e)
        {

            // LostFocus is a routed event that bubbles up from the editor's inner parts, so the
            // check below ignores it while focus is still anywhere inside the editor.
            var lcUserControl = sender as DevExpress.Xpf.Editors.TextEdit;

            if (!lcUserControl.IsKeyboardFocusWithin)
            {
                // Runs only when a PAN was typed and the screen is in one of the two active modes.
                if (!string.IsNullOrEmpty(txtClientPan.Text) && (_lcBtnClick.Equals(A.CK.ZZ(204217))/*1*/ || _lcBtnClick.Equals(A.CK.ZZ(218161))/*"Modification of Profile Details"*/))
                {
                    //To Check Existing PAN No enters as New Pan Number

                    if (!string.IsNullOrEmpty(lcPanNo) && lcPanNo.Equals(txtClientPan.Text.Trim()))
                    {
                        // A matching PAN with either dormant code means the account is dormant:
                        // the user gets a message and leaves the screen, and the client is not
                        // reset.
                        if (bDormantSideCheck.Equals(A.CK.ZZ(70800)/*I*/) || (bDormantSideCheck.Equals(A.CK.ZZ(224703)/*N*/)))
                        {
                            MyMessageHelper.ShowMessage(A.CK.ZZ(228200)/*Access Denied,beacuse of dormant account*/, null);
                            GoToHome();
                        }
                        else
                        {
                            // For an active account with a matching PAN, the field is locked and
                            // the client is reset, with a message built from the client code.
                            txtClientPan.IsReadOnly = true;
                            ResetClient(A.CK.ZZ(228336)/*"Client code: "*/ + cboClientCode.DisplayText + A.CK.ZZ(228391));//"   PAN is already updated"
                        }
                    }
                    else
                    {
                        // Shown when the stored PAN is empty or differs from the trimmed entry;
                        // the field stays editable so the user can correct it.
                        MyMessageBox _objStatus = MyMessageHelper.ShowMessage(A.CK.ZZ(228396), txtClientPan); //Client Pan mismatch with backoffice. 
                    }
                }
            }
        }
        private void cboClientCode_SearchClicked(object sender, SimpleSearchEditArgs e)
        {
            // ShowDialog blocks until the finder closes, so the reset below runs only after the
            // user is done with it.
            ClientFinderwindow(); // Search Button Client
            // Only the "1" mode clears the current client after a finder search.
            if (_lcBtnClick.Equals(A.CK.ZZ(204217)/*"1"*/)) ResetClient(string.Empty);
        }

        #endregion

        #region NSEIGW31_14_DEC_2016

        private void cmbFormType_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            if (cmbFormType != null)
            {
                if (cmbFormType.EditValue != null)
                {
                    // EditValue is cast straight to int, so the combo's values are integer
                    // form-type ids. Ids 1 and 4 form one group and every other value the other:
                    // for example 4 keeps ids 1 and 4, while 3 or 5 keeps ids 2 and 3.
                    if ((int)cmbFormType.EditValue == 1 || (int)cmbFormType.EditValue == 4)
                    {
                        _lodFormTypeList = _lodFormTypeOriginal.Where(q => q.FormTypeId == 1 || q.FormTypeId == 4).ToList();
                    }
                    else
                    {
                        _lodFormTypeList = _lodFormTypeOriginal.Where(q => q.FormTypeId == 2 || q.FormTypeId == 3).ToList();
                    }

                    // SelectedTabIndex of -1 means no tab is selected; otherwise the new form-type
                    // subset is applied again to the open tab, by name.
                    if (bsProfileChange.SelectedTabIndex != -1)
                        ChckFormFilterCriteria(bsProfileChange.SelectedTab.Name);
                }
            }
        }
        private void cmbFormType_LostFocus(object sender, RoutedEventArgs e)
        {
            // The sender is cast to TextEdit, the base class of the DevExpress combo; moving
            // SelectionStart to 0 scrolls long text back to its start once focus leaves.
            DevExpress.Xpf.Editors.TextEdit setscroll = (DevExpress.Xpf.Editors.TextEdit)sender;
            setscroll.SelectionStart = 0;
        }
        #endregion
        #region NSEIGW31
        private void txtFormNo_LostFocus(object sender, RoutedEventArgs e)
        {
            // Checks form numbers only in the "1" mode and only when something was typed.
            if (_lcBtnClick == A.CK.ZZ(204217) && !string.IsNullOrWhiteSpace(txtFormNo.Text))
            {
                var lcUserControl = sender as DevExpress.Xpf.Editors.TextEdit;

                if (!lcUserControl.IsKeyboardFocusWithin)
                {
                    List<ComboFormNoDlts> ListCombo;
                    // The entry is upper-cased but stored FormNo values are compared as they are,
                    // case-sensitively; for example "ab12" matches only a stored "AB12". Rows with
                    // FormType 1 or 2 are never counted as duplicates.
                    ListCombo = lodcombofillForm.Where(a => a.FormNo == txtFormNo.Text.ToString().ToUpper() && a.FormType != 1 && a.FormType != 2).ToList();

                    if (ListCombo != null && ListCombo.Count > 0)
                    {
                        // A match shows a message and sets bGenerate to true; no match sets it to
                        // false, so the flag always reflects the last number checked.
                        MyMessageHelper.ShowMessage(A.CK.ZZ(228449), txtFormNo);
                        bGenerate = true;
                    }
                    else
                    {
                        bGenerate = false;
                    }
                }
            }
        }
        #endregion
        #region txtClientboid
        private void txtClientboid_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            // Does nothing until the third-party tab reports its details loaded, so early
            // selection changes do not touch its grid.
            if (ucThirdPartyAuth.ThirdPartyDetailsLoaded.Equals(true))
            {
                List<modProfilePOAActivation> lodPOAActivationDetails = new List<modProfilePOAActivation>();

                // A new BOID makes the loaded POA rows stale, so both the blank-row collection and
                // the grid source are replaced with empty ones.
                ucThirdPartyAuth._lcBlankGrid = new ObservableCollection<modProfilePOAActivation>();

                ucThirdPartyAuth.gcPOAActivation.ItemsSource = lodPOAActivationDetails;

                // Passes the new BOID, the account-type text from cmbJointHolder, and the primary
                // DP id (null if no row is primary) to the third-party tab.
                ucThirdPartyAuth.tcClientBOId = txtClientboid.Text;
                ucThirdPartyAuth.tcAccountType= cmbJointHolder.Text;
                if (lodclientboid != null)
                    ucThirdPartyAuth.tcClientDpId = lodclientboid.Where(a => a.isPrimary == "1").Select(a => a.SBClientDpID).FirstOrDefault();
            }
        }

        #endregion

        /// <summary>
        /// Opens the client finder window.
        /// </summary>
        /// <returns></returns>
        private bool ClientFinderwindow()
        {
            // Search settings are prepared and the old results cleared before the dialog opens, so
            // the user never sees rows from an earlier search; the method always returns true.
            PrepareClientSearch();
            _WorkWindow.ItemsSource = null;
            _WorkWindow.ShowDialog();
            return true;
        }

       
    }
}
