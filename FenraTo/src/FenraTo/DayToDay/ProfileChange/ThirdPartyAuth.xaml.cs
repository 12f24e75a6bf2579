/*
 * Runs a WPF profile-change panel whose sections are third-party authorisation, trading and DP
 * activation, a POA activation grid and an authorisation type, each opened by a check box.
 * EnableControls must be called first with a delimited state string. It sets crudState,
 * profileOption and the per-section pending flags that every Checked handler branches on, and in
 * the two editable states it starts an async load of the POA master lists. Each Checked handler
 * sets the section's flag on its bound model and calls SetReadOnly with a section key, and trading
 * and DP first ask for confirmation through MyMessageHelper. AddPOARow builds POA rows into
 * _lcBlankGrid, using the master lists for the column editors, and ClosePOADetails hands those
 * rows back to the caller.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using DevExpress.Xpf.Editors;
using AppControls;
using Model;
using CK = A.CK;

namespace FenraTo.DayToDay.ProfileChange
{
    /// <summary>
    /// Interaction logic for ThirdPartyAuth.xaml
    /// </summary>
    public partial class ThirdPartyAuth : BaseControl, AppControls.IBaseControl
    {
        /// <summary>
        /// Fills the auth category combo, starts an empty _lcBlankGrid and sets limits on both
        /// closure-date editors. The lower limit is parsed from a fixed string with a fixed format
        /// and culture, and the upper limit is DateTime.MaxValue, so any later date is accepted.
        /// </summary>
        public ThirdPartyAuth()
        {
            InitializeComponent();
            FillAuthCategories();
            _lcBlankGrid = new ObservableCollection<modProfilePOAActivation>();
            dtTradingClosure.MinValue = DateTime.ParseExact(CK.ZZ(225137), CK.ZZ(11361), new System.Globalization.CultureInfo(CK.ZZ(11382)));
            dtTradingClosure.MaxValue = DateTime.MaxValue;
            dtDPClosure.MinValue = DateTime.ParseExact(CK.ZZ(225137), CK.ZZ(11361), new System.Globalization.CultureInfo(CK.ZZ(11382)));
            dtDPClosure.MaxValue = DateTime.MaxValue;
        }
        #region Variables Declaration

        /// <summary>
        /// Common client number taken from field 11 of the state string. chkPOAAct_Checked uses it
        /// to leave out the current client when it looks for another client's LD code with the same
        /// PAN.
        /// </summary>
        public int tnCommonclientNo = 0;
        /// <summary>
        /// Field 12 of the state string. It decides whether the BM approval check box can be
        /// enabled, and through that box the trading and DP boxes.
        /// </summary>
        private bool isBMApprovalEnabled = false;

        public bool ThirdPartyDetailsLoaded = false;
        /// <summary>
        /// Client BO ID and DP ID, set from outside. A blank BO ID blocks DP and POA activation
        /// when profileOption is 1, and both values are matched, trimmed, against poaActivationList
        /// and poaDpDetailList.
        /// </summary>
        public string tcClientBOId = string.Empty;
        public string tcClientDpId = string.Empty;
        /// <summary>
        /// Holds CK.ZZ(82958) or CK.ZZ(11352) once chkPOAAct_Checked has run. AddPOARow uses it to
        /// choose the shape of the new row and which columns stay editable.
        /// </summary>
        public string IsThirdParty = string.Empty;
        /// <summary>
        /// Account type, set from outside. It is tested with Contains against CK.ZZ(219879), which
        /// is a substring match, and with Equals against CK.ZZ(245861), which is an exact match.
        /// </summary>
        public string tcAccountType = string.Empty;

        private System.Collections.Generic.List<Model.modProfilePOAActivation> trdActivationList = new System.Collections.Generic.List<Model.modProfilePOAActivation>();
        /// <summary>
        /// chkPOAAct_Checked searches this list by BO ID to get the mobile number and SMS flag for
        /// a new POA row. It is exposed as ProfilePOATest2.
        /// </summary>
        private System.Collections.Generic.List<Model.modProfilePOAActivation> poaActivationList = new System.Collections.Generic.List<Model.modProfilePOAActivation>();
        /// <summary>
        /// A POA on the CK.ZZ(217981) DP ID is allowed only when this list has an entry whose
        /// DPCode equals the BO ID and whose DpID equals the DP ID.
        /// </summary>
        private System.Collections.Generic.List<Model.modProfileDPDetails> poaDpDetailList = new System.Collections.Generic.List<Model.modProfileDPDetails>();
        /// <summary>
        /// An entry with the same PAN but another common client number supplies the LD code shown
        /// when the account type rules out POA activation.
        /// </summary>
        private System.Collections.Generic.List<Model.POALDCODESC> poaLDCodeList = new System.Collections.Generic.List<Model.POALDCODESC>();

        private bool isRowAdded = false;

        /// <summary>
        /// Field 0 of the state string. The handlers compare it with CK.ZZ(206009), CK.ZZ(204217)
        /// and CK.ZZ(218161). Only the first two allow unchecking a section, adding rows and
        /// loading the masters.
        /// </summary>
        private string crudState = string.Empty;

        /// <summary>
        /// AddPOARow rebinds the POA grid to this collection. Once the grid shows it, ItemsSource
        /// is no longer a List, so the 'as List' casts in this class return null. chkPOAAct_Checked
        /// and AddPOARow both use that to tell a fresh grid from one already rebuilt.
        /// </summary>
        public ObservableCollection<modProfilePOAActivation> _lcBlankGrid = new ObservableCollection<modProfilePOAActivation>();
        FenraTo.DayToDayProxy.DayToDayServiceClient dayToDayClient = null;
        FenraTo.AuthenticationProxy.AuthenticationServiceClient authenticationClient = null;

        /// <summary>
        /// Master lists filled by _Proxy_ProfileMastDPIDCompleted after LoadPOAMasters. They stay
        /// empty until the service answers, and AddPOARow attaches a column editor only for the
        /// lists that have data. The first poaIdList entry also gives the default PoaID of a new
        /// row.
        /// </summary>
        private System.Collections.Generic.List<Model.modPOAIDMast> poaIdList = new System.Collections.Generic.List<Model.modPOAIDMast>();
        private System.Collections.Generic.List<Model.modPOAHolderNo> holderNoList = new System.Collections.Generic.List<Model.modPOAHolderNo>();
        private System.Collections.Generic.List<Model.modPOAHolderType> holderTypeList = new System.Collections.Generic.List<Model.modPOAHolderType>();
        private System.Collections.Generic.List<Model.modPOAOptionTypeMast> optionTypeList = new System.Collections.Generic.List<Model.modPOAOptionTypeMast>();

        /// <summary>
        /// These editor settings are kept across AddPOARow calls, so each later call only refreshes
        /// their items and members.
        /// </summary>
        private DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings holderNoSettings = new DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings();
        private DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings holderTypeSettings = new DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings();
        private DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings optionTypeSettings = new DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings();
        private DevExpress.Xpf.Grid.LookUp.LookUpEditSettings poaIdSettings = new DevExpress.Xpf.Grid.LookUp.LookUpEditSettings();

        /// <summary>
        /// Field 1 of the state string. Options 2 and 4 block trading and auth type. Option 1
        /// blocks DP and POA while the BO ID is blank.
        /// </summary>
        private int profileOption = 0;
        /// <summary>
        /// Fields 3, 4, 5, 7 and 9 of the state string. When a section's flag is set, its Checked
        /// handler opens the section in CK.ZZ(206009) instead of CK.ZZ(204217).
        /// </summary>
        private bool isThirdPartyPending = false, isTradingPending = false, isDPPending = false, isPOAPending = false, isAuthTypePending = false;
        /// <summary>
        /// profileOptionName is set only for options 2 and 4, and it is appended to the refusal
        /// message those options raise.
        /// </summary>
        private string stateFlag = string.Empty, profileOptionName = String.Empty;
        private string profileKey = String.Empty;

        private System.Collections.Generic.List<Model.modListAuthType> authTypeList = new System.Collections.Generic.List<Model.modListAuthType>();

        /// <summary>
        /// The Loaded handlers capture these check boxes, so each stays null until its control has
        /// loaded. mcheckEdit3 and mcheckEdit6 are the trading and DP boxes that BM approval
        /// switches on and off.
        /// </summary>
        public CheckEdit mcheckEdit = null;
        public CheckEdit mcheckEdit1 = null;
        public CheckEdit mcheckEdit2 = null;
        public CheckEdit mcheckEdit3 = null;
        public CheckEdit chkBMapproval = null;

        public CheckEdit mcheckEdit5 = null;
        public CheckEdit mcheckEdit6 = null;

        #endregion

        #region Properties

        /// <summary>
        /// Model behind the third-party authorisation layout. Setting DataContext to null first
        /// makes WPF see a change even when the same instance is assigned again, so the bindings
        /// refresh.
        /// </summary>
        public Model.modProfileThirdpartyAuth DataContextSource
        {
            get { return lcThirdPartyAuth.DataContext as Model.modProfileThirdpartyAuth; }
            set { lcThirdPartyAuth.DataContext = null; lcThirdPartyAuth.DataContext = value; }
        }

        /// <summary>
        /// Model behind trading and DP activation. It holds both activation flags, both closure
        /// dates, BMApproval and the separate trading and DP read-only flags, and it uses the same
        /// null-then-assign refresh.
        /// </summary>
        public Model.modProfileTradingDPActivation DataContextSourceTrdDPActivation
        {
            get { return grpTradingDPActivation.DataContext as Model.modProfileTradingDPActivation; }
            set { grpTradingDPActivation.DataContext = null; grpTradingDPActivation.DataContext = value; }
        }

        /// <summary>
        /// Reads back as null once AddPOARow has rebound the grid to the ObservableCollection,
        /// because the getter casts with 'as List'.
        /// </summary>
        public List<Model.modProfilePOAActivation> DataContextSourcepoaactivation
        {
            get { return grdPOADetail.ItemsSource as List<Model.modProfilePOAActivation>; }
            set { grdPOADetail.ItemsSource = null; grdPOADetail.ItemsSource = value; }
        }

        /// <summary>
        /// Exposes the trading activation list. Clearing the field before assigning has the same
        /// effect as assigning it directly.
        /// </summary>
        public System.Collections.Generic.List<Model.modProfilePOAActivation> ProfilePOATest1
        {
            get { return trdActivationList; }
            set { trdActivationList = null; trdActivationList = value; }
        }

        /// <summary>
        /// Supplies the list that chkPOAAct_Checked searches for the client's mobile number and SMS
        /// flag.
        /// </summary>
        public System.Collections.Generic.List<Model.modProfilePOAActivation> ProfilePOATest2
        {
            get { return poaActivationList; }
            set { poaActivationList = null; poaActivationList = value; }
        }

        /// <summary>
        /// Must be set before POA activation on the CK.ZZ(217981) DP ID, or the DP detail lookup
        /// finds no entry and the row is refused.
        /// </summary>
        public System.Collections.Generic.List<Model.modProfileDPDetails> POADpDetails
        {
            get { return poaDpDetailList; }
            set { poaDpDetailList = null; poaDpDetailList = value; }
        }

        /// <summary>
        /// chkPOAAct_Checked reads the LD code list through this property, not through the field.
        /// </summary>
        public System.Collections.Generic.List<Model.POALDCODESC> POALDCodeDetails
        {
            get { return poaLDCodeList; }
            set { poaLDCodeList = null; poaLDCodeList = value; }
        }

        /// <summary>
        /// The setter calls FillAuthTypes before binding, so every assignment rebuilds
        /// cmbAuthType's items and resets it to the first entry. Unlike the other context setters,
        /// it does not clear DataContext first.
        /// </summary>
        public Model.modAuthorisedType DataContextAuthorised
        {
            get { return grpAuthorisedType.DataContext as Model.modAuthorisedType; }
            set
            {
                FillAuthTypes();
                grpAuthorisedType.DataContext = value; 
            }
        }

        /// <summary>
        /// Model behind POA activation. It carries IsPoaActivate and the PanUpdation value used for
        /// the LD code lookup.
        /// </summary>
        public Model.modProfilepanupdate DataContextPOAAcct
        {
            get { return grpPOAActivation.DataContext as Model.modProfilepanupdate; }
            set { grpPOAActivation.DataContext = null; grpPOAActivation.DataContext = value; }
        }

        #endregion

        #region Event Handling
        #region Enable and Disable Controls

        /// <summary>
        /// Loaded can fire more than once for the same control, for example when it re-enters the
        /// visual tree. Removing the handlers before adding them keeps a single subscription.
        /// Removing through a new delegate instance works because delegates compare equal by target
        /// and method.
        /// </summary>
        private void chkThirdPartyAuth_Loaded(object sender, RoutedEventArgs e)
        {
            mcheckEdit = (DevExpress.Xpf.Editors.CheckEdit)sender;
            mcheckEdit.Checked -= new RoutedEventHandler(chkThirdPartyAuth_Checked);
            mcheckEdit.Unchecked -= new RoutedEventHandler(chkThirdPartyAuth_Unchecked);
            mcheckEdit.Checked += new RoutedEventHandler(chkThirdPartyAuth_Checked);
            mcheckEdit.Unchecked += new RoutedEventHandler(chkThirdPartyAuth_Unchecked);
        }

        private void chkPOAAct_Loaded(object sender, RoutedEventArgs e)
        {
            mcheckEdit1 = (DevExpress.Xpf.Editors.CheckEdit)sender;
            mcheckEdit1.Checked -= new RoutedEventHandler(chkPOAAct_Checked);
            mcheckEdit1.Unchecked -= new RoutedEventHandler(chkPOAAct_Unchecked);
            mcheckEdit1.Checked += new RoutedEventHandler(chkPOAAct_Checked);
            mcheckEdit1.Unchecked += new RoutedEventHandler(chkPOAAct_Unchecked);
        }

        private void chkAuthType_Loaded(object sender, RoutedEventArgs e)
        {
            mcheckEdit2 = (DevExpress.Xpf.Editors.CheckEdit)sender;
            mcheckEdit2.Checked -= new RoutedEventHandler(chkAuthType_Checked);
            mcheckEdit2.Unchecked -= new RoutedEventHandler(chkAuthType_Unchecked);
            mcheckEdit2.Checked += new RoutedEventHandler(chkAuthType_Checked);
            mcheckEdit2.Unchecked += new RoutedEventHandler(chkAuthType_Unchecked);
        }

        /// <summary>
        /// The trading box starts disabled, and only a tick on BM approval enables it.
        /// </summary>
        private void chkTrading_Loaded(object sender, RoutedEventArgs e)
        {
            mcheckEdit3 = (DevExpress.Xpf.Editors.CheckEdit)sender;
            mcheckEdit3.IsEnabled = false;
            mcheckEdit3.Checked -= new RoutedEventHandler(chkTrading_Checked);
            mcheckEdit3.Unchecked -= new RoutedEventHandler(chkTrading_Unchecked);
            mcheckEdit3.Checked += new RoutedEventHandler(chkTrading_Checked);
            mcheckEdit3.Unchecked += new RoutedEventHandler(chkTrading_Unchecked);
        }

        /// <summary>
        /// The DP box starts disabled, and it is enabled together with the trading box by BM
        /// approval.
        /// </summary>
        private void chkDP_Loaded(object sender, RoutedEventArgs e)
        {
            mcheckEdit6 = (DevExpress.Xpf.Editors.CheckEdit)sender;
            mcheckEdit6.IsEnabled = false;
            mcheckEdit6.Checked -= new RoutedEventHandler(chkDP_Checked);
            mcheckEdit6.Unchecked -= new RoutedEventHandler(chkDP_Unchecked);
            mcheckEdit6.Checked += new RoutedEventHandler(chkDP_Checked);
            mcheckEdit6.Unchecked += new RoutedEventHandler(chkDP_Unchecked);
        }

        /// <summary>
        /// Applies isBMApprovalEnabled here because EnableControls skips this box while it is still
        /// null. The same remove-then-add pattern keeps a single EditValueChanged handler.
        /// </summary>
        private void chkBMapproval_Loaded(object sender, RoutedEventArgs e)
        {
            chkBMapproval = (DevExpress.Xpf.Editors.CheckEdit)sender;
            if (isBMApprovalEnabled == true)
                chkBMapproval.IsEnabled = true;
            else
                chkBMapproval.IsEnabled = false;

            chkBMapproval.EditValueChanged -= chkBMapproval_EditValueChanged;
            chkBMapproval.EditValueChanged += chkBMapproval_EditValueChanged;
        }

        /// <summary>
        /// Ticking BM approval enables the trading and DP boxes and records BMApproval on the
        /// model. Clearing it disables both boxes and clears BMApproval.
        /// </summary>
        private void chkBMapproval_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if ((bool)e.NewValue == true)
            {
                mcheckEdit3.IsEnabled = mcheckEdit6.IsEnabled = true;
                DataContextSourceTrdDPActivation.BMApproval = true;
            }
            else if ((bool)e.NewValue == false)
            {
                mcheckEdit3.IsEnabled = mcheckEdit6.IsEnabled = false;
                DataContextSourceTrdDPActivation.BMApproval = false;
            }
        }

        /// <summary>
        /// With no pending request, only state CK.ZZ(204217) opens the section. CK.ZZ(218161)
        /// undoes the tick and shows crudState with an error suffix, and any other state leaves the
        /// model unchanged. With a pending request, CK.ZZ(206009) opens the section, CK.ZZ(204217)
        /// only shows a notice, and any other state undoes the tick with the error.
        /// </summary>
        private void chkThirdPartyAuth_Checked(object sender, RoutedEventArgs e)
        {
            if (isThirdPartyPending == false)
            {
                if (crudState.Equals(CK.ZZ(204217)))
                {
                    DataContextSource.Authorization = true;
                    SetReadOnly(false, CK.ZZ(244768));
                }
                else if (crudState.Equals(CK.ZZ(218161)))
                {
                    DataContextSource.Authorization = false;
                    SetReadOnly(true, CK.ZZ(244768));
                    AppControls.MyMessageBox msgBox = AppControls.MyMessageHelper.ShowError(crudState + CK.ZZ(218170));
                }
            }
            else if (isThirdPartyPending == true)
            {
                if (crudState.Equals(CK.ZZ(206009)))
                {
                    DataContextSource.Authorization = true;
                    SetReadOnly(false, CK.ZZ(244768));
                }
                else if (crudState.Equals(CK.ZZ(204217)))
                {
                    AppControls.MyMessageHelper.ShowMessage(CK.ZZ(244789), null);
                }
                else
                {
                    DataContextSource.Authorization = false;
                    SetReadOnly(true, CK.ZZ(244768));
                    AppControls.MyMessageBox msgBox = AppControls.MyMessageHelper.ShowError(crudState + CK.ZZ(218170));
                }
            }
        }

        /// <summary>
        /// Clears the flag and locks the section only in the two editable states. In any other
        /// state, unchecking leaves the model unchanged.
        /// </summary>
        private void chkThirdPartyAuth_Unchecked(object sender, RoutedEventArgs e)
        {
            if (crudState.Equals(CK.ZZ(206009)) || crudState.Equals(CK.ZZ(204217)))
            {
                DataContextSource.Authorization = false;
                SetReadOnly(true, CK.ZZ(244768));
            }
        }

        /// <summary>
        /// Follows the same state and pending rules as third-party authorisation, with two
        /// differences. Options 2 and 4 are refused first, and opening the section goes through a
        /// yes/no confirmation instead of taking effect at once.
        /// </summary>
        private void chkTrading_Checked(object sender, RoutedEventArgs e)
        {
            if ((profileOption != 2) && (profileOption != 4))
            {
                if (isTradingPending == false)
                {
                    if (crudState.Equals(CK.ZZ(204217)))
                    {
                        // AllowLeaveEditor lets focus leave the closure-date editor even while its
                        // value fails validation.
                        dtTradingClosure.InvalidValueBehavior = DevExpress.Xpf.Editors.Validation.InvalidValueBehavior.AllowLeaveEditor;
                        // The variable is declared null first so the anonymous method can refer to
                        // itself and detach on its first call. The handler therefore reacts to one
                        // dialog and then leaves the shared static Closed event.
                        System.EventHandler onTrdClosed = null;
                        onTrdClosed = delegate (object src, System.EventArgs res)
                         {
                             AppControls.MyMessageHelper.Closed -= onTrdClosed;
                             if (AppControls.MyMessageHelper.CloseFlag == true)
                             {
                                 // CloseFlag true means the confirmation was accepted, so trading
                                 // is activated and the section opened. In both outcomes the
                                 // closure date is reset to today.
                                 DataContextSourceTrdDPActivation.TrdActivation = true;
                                 DataContextSourceTrdDPActivation.TradingDtClousre = DateTime.Today;
                                 SetReadOnly(false, CK.ZZ(245086));
                             }
                             else
                             {
                                 DataContextSourceTrdDPActivation.TrdActivation = false;
                                 DataContextSourceTrdDPActivation.TradingDtClousre = DateTime.Today;
                                 SetReadOnly(true, CK.ZZ(245086));
                             }
                         };
                        // The handler is attached before the dialog is shown, so it is already
                        // listening whenever Closed is raised.
                        AppControls.MyMessageHelper.Closed += onTrdClosed;
                        AppControls.MyMessageBox msgBox = AppControls.MyMessageHelper.ShowConfirmation(string.Format(CK.ZZ(244882), CK.ZZ(242738)));
                    }
                    else if (crudState.Equals(CK.ZZ(218161)))
                    {
                        DataContextSourceTrdDPActivation.TrdActivation = false;
                        SetReadOnly(true, CK.ZZ(245086));
                        AppControls.MyMessageHelper.ShowError(crudState + CK.ZZ(218170));
                    }
                }
                else if (isTradingPending == true)
                {
                    // With a trading request pending, the confirmation flow runs in CK.ZZ(206009)
                    // instead of CK.ZZ(204217).
                    if (crudState.Equals(CK.ZZ(206009)))
                    {
                        dtTradingClosure.InvalidValueBehavior = DevExpress.Xpf.Editors.Validation.InvalidValueBehavior.AllowLeaveEditor;
                        System.EventHandler onTrdPendingClosed = null;
                        onTrdPendingClosed = delegate (object src, System.EventArgs res)
                        {
                            AppControls.MyMessageHelper.Closed -= onTrdPendingClosed;
                            if (AppControls.MyMessageHelper.CloseFlag == true)
                            {
                                DataContextSourceTrdDPActivation.TrdActivation = true;
                                DataContextSourceTrdDPActivation.TradingDtClousre = DateTime.Today;
                                SetReadOnly(false, CK.ZZ(245086));
                            }
                            else
                            {
                                DataContextSourceTrdDPActivation.TrdActivation = false;
                                DataContextSourceTrdDPActivation.TradingDtClousre = DateTime.Today;
                                SetReadOnly(true, CK.ZZ(245086));
                            }
                        };
                        AppControls.MyMessageHelper.Closed += onTrdPendingClosed;
                        AppControls.MyMessageBox msgBox = AppControls.MyMessageHelper.ShowConfirmation(string.Format(CK.ZZ(244882), CK.ZZ(242738)));
                    }
                    else if (crudState.Equals(CK.ZZ(204217)))
                    {
                        AppControls.MyMessageHelper.ShowMessage(CK.ZZ(245095), null);
                    }
                    else
                    {
                        DataContextSourceTrdDPActivation.TrdActivation = false;
                        SetReadOnly(true, CK.ZZ(245086));
                        AppControls.MyMessageBox msgBox = AppControls.MyMessageHelper.ShowError(crudState + CK.ZZ(218170));
                    }
                }

            }
            else
            {
                // Reached only for options 2 and 4. EnableControls set profileOptionName for
                // exactly those options.
                AppControls.MyMessageBox msgBox = AppControls.MyMessageHelper.ShowMessage((CK.ZZ(245208) + profileOptionName), null);
            }
        }

        private void chkTrading_Unchecked(object sender, RoutedEventArgs e)
        {
            if (crudState.Equals(CK.ZZ(206009)) || crudState.Equals(CK.ZZ(204217)))
            {
                DataContextSourceTrdDPActivation.TrdActivation = false;
                SetReadOnly(true, CK.ZZ(245086));
            }
        }

        /// <summary>
        /// The guard refuses DP activation only when profileOption is 1 and the BO ID is blank. For
        /// example, option 1 with a BO ID passes, and so does option 3 without one. The body then
        /// mirrors the trading handler, using the DP flag, the DP date and the CK.ZZ(219290)
        /// section key.
        /// </summary>
        private void chkDP_Checked(object sender, RoutedEventArgs e)
        {
            if (profileOption != 1 || (profileOption == 1 && (!string.IsNullOrWhiteSpace(tcClientBOId))))
            {

                if (isDPPending == false)
                {
                    if (crudState.Equals(CK.ZZ(204217)))
                    {
                        dtDPClosure.InvalidValueBehavior = DevExpress.Xpf.Editors.Validation.InvalidValueBehavior.AllowLeaveEditor;
                        System.EventHandler onDPClosed = null;
                        onDPClosed = delegate (object src, System.EventArgs res)
                        {
                            AppControls.MyMessageHelper.Closed -= onDPClosed;
                            if (AppControls.MyMessageHelper.CloseFlag == true)
                            {
                                DataContextSourceTrdDPActivation.DpActivation = true;
                                DataContextSourceTrdDPActivation.DPDtClousre = DateTime.Today;
                                SetReadOnly(false, CK.ZZ(219290));
                            }
                            else
                            {
                                DataContextSourceTrdDPActivation.DpActivation = false;
                                DataContextSourceTrdDPActivation.DPDtClousre = DateTime.Today;
                                SetReadOnly(true, CK.ZZ(219290));
                            }
                        };
                        AppControls.MyMessageHelper.Closed += onDPClosed;
                        AppControls.MyMessageBox msgBox = AppControls.MyMessageHelper.ShowConfirmation(string.Format(CK.ZZ(244882), CK.ZZ(242738)));
                    }
                    else if (crudState.Equals(CK.ZZ(218161)))
                    {
                        DataContextSourceTrdDPActivation.DpActivation = false;
                        SetReadOnly(true, CK.ZZ(219290));
                        AppControls.MyMessageBox msgBox = AppControls.MyMessageHelper.ShowError(crudState + CK.ZZ(218170));
                    }
                }
                else if (isDPPending == true)
                {
                    if (crudState.Equals(CK.ZZ(206009)))
                    {
                        dtDPClosure.InvalidValueBehavior = DevExpress.Xpf.Editors.Validation.InvalidValueBehavior.AllowLeaveEditor;
                        System.EventHandler onDPPendingClosed = null;
                        onDPPendingClosed = delegate (object src, System.EventArgs res)
                        {
                            AppControls.MyMessageHelper.Closed -= onDPPendingClosed;
                            if (AppControls.MyMessageHelper.CloseFlag == true)
                            {
                                DataContextSourceTrdDPActivation.DpActivation = true;
                                DataContextSourceTrdDPActivation.DPDtClousre = DateTime.Today;
                                SetReadOnly(false, CK.ZZ(219290));
                            }
                            else
                            {
                                DataContextSourceTrdDPActivation.DpActivation = false;
                                DataContextSourceTrdDPActivation.DPDtClousre = DateTime.Today;
                                SetReadOnly(true, CK.ZZ(219290));
                            }
                        };
                        AppControls.MyMessageHelper.Closed += onDPPendingClosed;
                        AppControls.MyMessageBox msgBox = AppControls.MyMessageHelper.ShowConfirmation(string.Format(CK.ZZ(244882), CK.ZZ(242738)));
                    }
                    else if (crudState.Equals(CK.ZZ(204217)))
                    {
                        AppControls.MyMessageBox msgBox = AppControls.MyMessageHelper.ShowMessage(CK.ZZ(245289), null);
                    }
                    else
                    {
                        DataContextSourceTrdDPActivation.DpActivation = false;
                        SetReadOnly(true, CK.ZZ(219290));
                        AppControls.MyMessageBox msgBox = AppControls.MyMessageHelper.ShowError(crudState + CK.ZZ(218170));
                    }
                }

            }
            else
            {
                // Option 1 with a blank BO ID gets a message only in the editable states, and the
                // model flag is left unchanged.
                if (crudState.Equals(CK.ZZ(206009)) || crudState.Equals(CK.ZZ(204217)))
                    AppControls.MyMessageHelper.ShowMessage(CK.ZZ(245392), null);
            }
        }

        private void chkDP_Unchecked(object sender, RoutedEventArgs e)
        {
            if (crudState.Equals(CK.ZZ(206009)) || crudState.Equals(CK.ZZ(204217)))
            {
                DataContextSourceTrdDPActivation.DpActivation = false;
                SetReadOnly(true, CK.ZZ(219290));
            }
        }

        /// <summary>
        /// Uses the same guard as DP. With no pending request in CK.ZZ(204217), the grid's source
        /// decides what happens. An empty List means a first POA, which needs a BO ID and a
        /// poaActivationList entry. A List whose first row has no PoaID reopens editing. Any other
        /// List is reported as an existing POA. A null cast reopens editing without adding a row.
        /// </summary>
        private void chkPOAAct_Checked(object sender, RoutedEventArgs e)
        {
            if (profileOption != 1 || (profileOption == 1 && (!string.IsNullOrWhiteSpace(tcClientBOId))))
            {
                if (isPOAPending == false)
                {
                    // This cast gives null when ItemsSource is null or is already _lcBlankGrid,
                    // because _lcBlankGrid is an ObservableCollection.
                    var lc_poagrdlist = grdPOADetail.ItemsSource as List<modProfilePOAActivation>;
                    // Unless the grid already shows _lcBlankGrid, a fresh collection is started.
                    // AddPOARow then copies the List rows into an empty target instead of
                    // appending them to rows left from an earlier binding.
                    if (!ReferenceEquals(grdPOADetail.ItemsSource, _lcBlankGrid))
                        _lcBlankGrid = new ObservableCollection<modProfilePOAActivation>();
                    // Mobile number and SMS flag passed to AddPOARow. A value of 0 and an empty
                    // flag mean there are none.
                    double lcMobileNoAPP = 0;
                    string lcSMSFlag = string.Empty;

                    if (crudState.Equals(CK.ZZ(204217)))
                    {
                        if (lc_poagrdlist != null)
                        {
                            if (!(lc_poagrdlist.Count > 0))
                            {
                                // POA activation needs a BO ID
                                if (string.IsNullOrWhiteSpace(tcClientBOId))
                                {
                                    AppControls.MyMessageHelper.ShowMessage(CK.ZZ(245564), null);
                                    DataContextPOAAcct.IsPoaActivate = false;
                                    return;
                                }

                                // IsPoaActivate is set before the lookups below, so it stays true
                                // even when a later message refuses the row.
                                DataContextPOAAcct.IsPoaActivate = true;
                                // Both BO IDs are trimmed before comparing, so padding on either
                                // side does not prevent a match. Only the first match is used.
                                var poaMobNo = this.poaActivationList.Where(s => s.ClientBOId.Trim().Equals(tcClientBOId.Trim())).ToList();
                                if (poaMobNo != null && poaMobNo.Count != 0)
                                {
                                    lcMobileNoAPP = poaMobNo[0].MobileNoDP;
                                    lcSMSFlag = poaMobNo[0].SMSFlagDP;
                                    // On the CK.ZZ(217981) DP ID, the POA is treated as
                                    // CK.ZZ(82958) and needs a DP detail entry for this BO ID and
                                    // DP ID.
                                    if (tcClientDpId.Trim() == CK.ZZ(217981))
                                    {
                                        IsThirdParty = CK.ZZ(82958);
                                        var poaDPlst = this.poaDpDetailList.Where(s => s.DPCode.Trim().Equals(tcClientBOId.Trim()) && s.DpID.Trim().Equals(tcClientDpId.Trim())).ToList();
                                        if (poaDPlst == null || poaDPlst.Count == 0)
                                        {
                                            AppControls.MyMessageHelper.ShowMessage(CK.ZZ(245617), null);
                                        }
                                        else
                                        {
                                            // An account type containing CK.ZZ(219879) gets an
                                            // editable grid and a row carrying the client's mobile
                                            // number. Any other type is refused with a message
                                            // naming the LD code found by PAN.
                                            if (tcAccountType.Contains(CK.ZZ(219879)))
                                            {
                                                ((System.Windows.Controls.Control)this.grdPOADetail).IsEnabled = true;
                                                SetReadOnly(false, CK.ZZ(245842));
                                                AddPOARow(lcMobileNoAPP, lcSMSFlag);
                                            }
                                            else
                                            {
                                                // Looks for another client, meaning a different
                                                // common client number, with the same PAN as
                                                // DataContextPOAAcct.PanUpdation. The first match's
                                                // trimmed LD code goes into the message, which
                                                // otherwise carries an empty code.
                                                var poacodelst = this.POALDCodeDetails.Where(s => s.CPANNUMBER.Trim().Equals(DataContextPOAAcct.PanUpdation.Trim()) && (!s.NCOMMONCLIENTNUMBER.Equals(tnCommonclientNo))).ToList();
                                                string plcLDcode = string.Empty;
                                                if (poacodelst != null && poacodelst.Count != 0)
                                                {
                                                    plcLDcode = poacodelst[0].LDCODE.Trim();
                                                }
                                                AppControls.MyMessageHelper.ShowMessage(CK.ZZ(245740) + plcLDcode + CK.ZZ(245809), null);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Every other DP ID takes the CK.ZZ(11352) path. Only
                                        // account type CK.ZZ(245861) keeps the client's mobile
                                        // number and SMS flag, and all other types get 0 and an
                                        // empty flag.
                                        IsThirdParty = CK.ZZ(11352);
                                        ((System.Windows.Controls.Control)this.grdPOADetail).IsEnabled = true;
                                        SetReadOnly(false, CK.ZZ(245842));
                                        if (tcAccountType.Equals(CK.ZZ(245861))) AddPOARow(lcMobileNoAPP, lcSMSFlag);
                                        else AddPOARow(0, string.Empty);
                                    }
                                }
                                else
                                {
                                    // No poaActivationList entry has this BO ID, so no row is
                                    // added, although IsPoaActivate is already true.
                                    AppControls.MyMessageHelper.ShowMessage(CK.ZZ(245884), null);
                                }
                            }
                            else if ((lc_poagrdlist != null) && (lc_poagrdlist[0].PoaID == string.Empty))
                            {
                                // A first row without a PoaID counts as an unfinished POA, so
                                // editing is reopened without adding another row.
                                DataContextPOAAcct.IsPoaActivate = true;
                                ((System.Windows.Controls.Control)this.grdPOADetail).IsEnabled = true;
                                SetReadOnly(false, CK.ZZ(245842));
                            }
                            else
                            {
                                // The first row already has a PoaID. When that row has a BO ID,
                                // the message names it, wrapped in CK.ZZ(245993) and CK.ZZ(3792).
                                string lcBOId = string.Empty;
                                if (!string.IsNullOrWhiteSpace(lc_poagrdlist[0].ClientBOId))
                                    lcBOId = CK.ZZ(245993) + lc_poagrdlist[0].ClientBOId.ToString() + CK.ZZ(3792);
                                AppControls.MyMessageHelper.ShowMessage(CK.ZZ(246004) + lcBOId + CK.ZZ(246142), null);
                            }
                        }
                        else
                        {
                            // Reached when the cast gave null, for example when the grid already
                            // shows _lcBlankGrid. Editing reopens and the rows already there are
                            // kept.
                            DataContextPOAAcct.IsPoaActivate = true;
                            ((System.Windows.Controls.Control)this.grdPOADetail).IsEnabled = true;
                            SetReadOnly(false, CK.ZZ(245842));
                        }
                    }
                    else if (crudState.Equals(CK.ZZ(218161)))
                    {
                        DataContextPOAAcct.IsPoaActivate = false;
                        SetReadOnly(true, CK.ZZ(245842));
                        AppControls.MyMessageHelper.ShowError(crudState + CK.ZZ(218170));
                    }
                }
                else if (isPOAPending == true)
                {
                    // With a POA request pending, CK.ZZ(206009) opens the grid and adds a row with
                    // no mobile number or SMS flag. It skips the BO ID and DP checks made for a
                    // first POA.
                    if (crudState.Equals(CK.ZZ(206009)))
                    {
                        DataContextPOAAcct.IsPoaActivate = true;
                        ((System.Windows.Controls.Control)this.grdPOADetail).IsEnabled = true;
                        SetReadOnly(false, CK.ZZ(245842));
                        AddPOARow(0, string.Empty);
                    }
                    else if (crudState.Equals(CK.ZZ(204217)))
                    {
                        AppControls.MyMessageHelper.ShowMessage(CK.ZZ(246249), null);
                    }
                    else
                    {
                        DataContextPOAAcct.IsPoaActivate = false;
                        SetReadOnly(true, CK.ZZ(245842));
                        AppControls.MyMessageBox msgBox = AppControls.MyMessageHelper.ShowError(crudState + CK.ZZ(218170));
                    }
                }
            }
            else
            {
                if (crudState.Equals(CK.ZZ(206009)) || crudState.Equals(CK.ZZ(204217)))
                    AppControls.MyMessageHelper.ShowMessage(CK.ZZ(245392), null);
            }
        }

        /// <summary>
        /// Disables the grid control as well as its editing, so the rows stay visible but the grid
        /// cannot take focus.
        /// </summary>
        private void chkPOAAct_Unchecked(object sender, RoutedEventArgs e)
        {
            if ((crudState.Equals(CK.ZZ(206009)) || crudState.Equals(CK.ZZ(204217))))
            {
                DataContextPOAAcct.IsPoaActivate = false;
                ((System.Windows.Controls.Control)this.grdPOADetail).IsEnabled = false;
                SetReadOnly(true, CK.ZZ(245842));
            }
        }

        /// <summary>
        /// Toolbar command that adds a row with no mobile number or SMS flag. AddPOARow ignores the
        /// call outside the two editable states.
        /// </summary>
        private void pAddRowItem_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            AddPOARow(0, string.Empty);
        }
      
        /// <summary>
        /// Tab on the last visible column of the last row, with no validation error, appends a row
        /// and moves focus to its CK.ZZ(246348) column. Tab on an earlier row, from any visible
        /// column, commits the cell and calls MoveNextRow. Any exception is shown as an error
        /// message instead of leaving the handler.
        /// </summary>
        private void grdPOADetail_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                if ((crudState.Equals(CK.ZZ(206009))) || (crudState.Equals(CK.ZZ(204217))))
                {
                    var grid = sender as DevExpress.Xpf.Grid.GridControl;
                    DevExpress.Xpf.Grid.TableView view = grid.View as DevExpress.Xpf.Grid.TableView;
                    if (IsLastCell(grid, view, e) && view.ValidationError == null && ((crudState.Equals(CK.ZZ(206009))) || (crudState.Equals(CK.ZZ(204217)))))
                    {
                        AddPOARow(0, string.Empty);
                        view.MoveLastRow();
                        grdPOADetail.CurrentColumn = grid.Columns[CK.ZZ(246348)];
                    }
                    else if (IsMoveToNextRow(grid, view, e) && view.ValidationError == null && ((crudState.Equals(CK.ZZ(206009))) || (crudState.Equals(CK.ZZ(204217)))))
                    {
                        // Commits the current cell before the focus changes rows, so the edited
                        // value is posted to its row.
                        bool _bCommitEdit = ((DevExpress.Xpf.Grid.TableView)this.grdPOADetail.View).CommitEditing();
                        if (e.Key == System.Windows.Input.Key.Return)
                            tvPOADetail.MoveNextRow();
                        else if (e.Key == System.Windows.Input.Key.Tab)
                            tvPOADetail.MoveNextRow();
                    }
                }
            }
            catch (Exception ex)
            {
                AppControls.MyMessageHelper.ShowError(ex.Message);
                return;
            }
        }

        /// <summary>
        /// Uses the same option block as trading and the same state and pending rules as
        /// third-party authorisation. It acts on AuthTypeClicked and the CK.ZZ(246365) section.
        /// </summary>
        private void chkAuthType_Checked(object sender, RoutedEventArgs e)
        {
            if (!profileOption.Equals(2) && !profileOption.Equals(4))
            {
                if (isAuthTypePending == false)
                {
                    if (crudState.Equals(CK.ZZ(204217)))
                    {
                        DataContextAuthorised.AuthTypeClicked = true;
                        SetReadOnly(false, CK.ZZ(246365));
                    }
                    else if (crudState.Equals(CK.ZZ(218161)))
                    {
                        DataContextAuthorised.AuthTypeClicked = false;
                        SetReadOnly(true, CK.ZZ(246365));
                        AppControls.MyMessageHelper.ShowError(crudState + CK.ZZ(218170));
                    }
                }
                else if (isAuthTypePending == true)
                {
                    if (crudState.Equals(CK.ZZ(206009)))
                    {
                        DataContextAuthorised.AuthTypeClicked = true;
                        SetReadOnly(false, CK.ZZ(246365));
                    }
                    else if (crudState.Equals(CK.ZZ(204217)))
                    {
                        AppControls.MyMessageHelper.ShowMessage(CK.ZZ(246382), null);
                    }
                    else
                    {
                        DataContextAuthorised.AuthTypeClicked = false;
                        SetReadOnly(true, CK.ZZ(246365));
                        AppControls.MyMessageHelper.ShowError(crudState + CK.ZZ(218170));
                    }
                }
            }
            else
                AppControls.MyMessageHelper.ShowMessage((CK.ZZ(245208) + profileOptionName), null);
        }

        private void chkAuthType_Unchecked(object sender, RoutedEventArgs e)
        {
            if ((crudState.Equals(CK.ZZ(206009)) || crudState.Equals(CK.ZZ(204217))))
            {
                DataContextAuthorised.AuthTypeClicked = false;
                SetReadOnly(true, CK.ZZ(246365));
            }
        }

        /// <summary>
        /// Binds cmbAuthCategory to two fixed entries and selects the first. It assigns the shared
        /// authTypeList field, which FillAuthTypes later replaces with its own entries, while
        /// cmbAuthCategory keeps the list it was given.
        /// </summary>
        private void FillAuthCategories()
        {
            authTypeList = new List<modListAuthType>()
             {
                new modListAuthType(){AuthType = CK.ZZ(246650)},
                new modListAuthType(){AuthType = CK.ZZ(246679)},
             };
            cmbAuthCategory.ItemsSource = authTypeList;
            cmbAuthCategory.DisplayMember = CK.ZZ(246365);
            cmbAuthCategory.ValueMember = CK.ZZ(246365);
            cmbAuthCategory.SelectedIndex = 0;
        }

        #endregion

        /// <summary>
        /// Splits the state string on CK.ZZ(11398) and reads the fields by position. Field 0 is
        /// crudState, 1 profileOption, 2 profileKey, 3 to 5 the third-party, trading and DP pending
        /// flags, 7 POA pending, 8 stateFlag, 9 auth type pending, 11 the common client number and
        /// 12 BM approval. Fields 6 and 10 are not read. Fewer than 13 fields makes the indexing
        /// throw. Convert.ToBoolean accepts only True or False, in any case. The method always
        /// returns true.
        /// </summary>
        public bool EnableControls(string CurrCRUDState)
        {
            // For example, a string splitting into f0 to f12 with f1 "2" and f3 "true" gives
            // profileOption 2, which sets profileOptionName and blocks trading and auth type, and
            // sets isThirdPartyPending.
            string[] _Status = CurrCRUDState.Split(new string[] { CK.ZZ(11398) }, StringSplitOptions.None);
            crudState = _Status[0];
            profileOption = Convert.ToInt32(_Status[1]);
            profileKey = Convert.ToString(_Status[2]);
            isThirdPartyPending = Convert.ToBoolean(_Status[3]);
            isTradingPending = Convert.ToBoolean(_Status[4]);
            isDPPending = Convert.ToBoolean(_Status[5]);
            isPOAPending = Convert.ToBoolean(_Status[7]);
            stateFlag = _Status[8];
            isAuthTypePending = Convert.ToBoolean(_Status[9]);
            this.tnCommonclientNo = Convert.ToInt32(_Status[11]);
            this.isBMApprovalEnabled = Convert.ToBoolean(_Status[12]);

            // When BM approval is off, the trading and DP boxes are disabled along with it. When
            // it is on, only the BM box is enabled, and trading and DP wait for its tick. While
            // chkBMapproval is still null, its Loaded handler applies the setting later.
            if (chkBMapproval != null)
                if (isBMApprovalEnabled == true)
                    chkBMapproval.IsEnabled = true;
                else
                    mcheckEdit3.IsEnabled = mcheckEdit6.IsEnabled = chkBMapproval.IsEnabled = false;

            if (profileOption.Equals(2))
                profileOptionName = CK.ZZ(223918);
            else if (profileOption.Equals(4))
                profileOptionName = CK.ZZ(223941);

            // The masters are reloaded on every call made in an editable state with a non-empty
            // profile key.
            if ((crudState.Equals(CK.ZZ(206009)) || crudState.Equals(CK.ZZ(204217))) && profileKey != string.Empty)
                LoadPOAMasters(crudState, profileOption, profileKey);

            if ((crudState.Equals(CK.ZZ(206009)) || crudState.Equals(CK.ZZ(204217))) && authTypeList.Count == 0)
                FillAuthTypes();

            return true;

        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Maps a section key to the model flag that locks that section. The POA key is inverted
        /// into the grid view's AllowEditing, and an unknown key changes nothing. The trading and
        /// DP keys act on separate flags of the same model.
        /// </summary>
        private void SetReadOnly(bool isReadOnly, string section)
        {
            if (section == CK.ZZ(244768))
                DataContextSource.IsReadOnly = isReadOnly;
            else if (section == CK.ZZ(245086))
                DataContextSourceTrdDPActivation.IsReadOnly = isReadOnly;
            else if (section == CK.ZZ(219290))
                DataContextSourceTrdDPActivation.IsDPReadOnly = isReadOnly;
            else if (section == CK.ZZ(245842))
                grdPOADetail.View.AllowEditing = !isReadOnly;
            else if (section == CK.ZZ(246365))
                DataContextAuthorised.IsReadOnly = isReadOnly;
        }

        /// <summary>
        /// Runs only in the two editable states. While the grid still shows a List, its rows are
        /// copied into _lcBlankGrid. One new row is then appended and the grid is rebound to
        /// _lcBlankGrid. For example, a List of 2 rows gives 3 items on the first call. The grid
        /// now shows the ObservableCollection, so the next call copies nothing and the count
        /// becomes 4.
        /// </summary>
        private void AddPOARow(double mobileNo, string smsFlag)
        {
            if (crudState.Equals(CK.ZZ(206009)) || crudState.Equals(CK.ZZ(204217)))
            {
                isRowAdded = true;
                var _currDt = DateTime.Today;

                var _poalstgrd = grdPOADetail.ItemsSource as List<modProfilePOAActivation>;
                if (_poalstgrd != null && _poalstgrd.Count != 0)
                {
                    // HolderID, PoaType, PoaID, option type, POA flag, ActDateTime, DeActDateTime,
                    // DeletePOA, mobile number and SMS flag are carried over onto the new row
                    // objects.
                    foreach (var res in _poalstgrd)
                    {
                        // Only the listed fields are copied. Any other property, such as
                        // ClientBOId, keeps the value a new modProfilePOAActivation gives it.
                        _lcBlankGrid.Add(new modProfilePOAActivation()
                        {
                            HolderID = res.HolderID,
                            PoaType = res.PoaType,
                            PoaID = res.PoaID,
                            PoaOptionType = res.PoaOptionType,
                            POAFlag = res.POAFlag,
                            ActDateTime = res.ActDateTime,
                            DeActDateTime = res.DeActDateTime,
                            DeletePOA = res.DeletePOA,
                            MobileNoDP = res.MobileNoDP,
                            SMSFlagDP = res.SMSFlagDP
                        });
                    }
                }
                // The new row depends on IsThirdParty. CK.ZZ(82958) fixes the option type to
                // CK.ZZ(246479) and carries the mobile number and SMS flag. CK.ZZ(11352) with
                // account type CK.ZZ(245861) fixes it to CK.ZZ(246528). Every other case leaves
                // the option type open and sets POAFlag to CK.ZZ(11352).
                if (this.IsThirdParty == CK.ZZ(82958))
                {
                    _lcBlankGrid.Add(new modProfilePOAActivation()
                    {
                        HolderID = 1,
                        PoaType = "",
                        PoaID = "",
                        PoaOptionType = CK.ZZ(246479),
                        ActDateTime = _currDt,
                        DeActDateTime = _currDt,
                        DeletePOA = 0,
                        MobileNoDP = mobileNo,
                        SMSFlagDP = smsFlag
                    });
                }
                else if (this.IsThirdParty == CK.ZZ(11352) && tcAccountType.Equals(CK.ZZ(245861)))
                {
                    _lcBlankGrid.Add(new modProfilePOAActivation()
                    {
                        HolderID = 1,
                        PoaType = "",
                        PoaID = "",
                        PoaOptionType = CK.ZZ(246528),
                        ActDateTime = _currDt,
                        DeActDateTime = _currDt,
                        DeletePOA = 0,
                        MobileNoDP = mobileNo,
                        SMSFlagDP = smsFlag
                    });
                }
                else
                {
                    // The default PoaID is the first poaIdList entry, or empty when the masters
                    // have not loaded.
                    var lcMaxID = "";
                    if (this.poaIdList != null && this.poaIdList.Count > 0)
                        lcMaxID = poaIdList[0].PoaID;

                    _lcBlankGrid.Add(new modProfilePOAActivation()
                    {
                        HolderID = 1,
                        PoaType = "",
                        PoaID = lcMaxID,
                        POAFlag = CK.ZZ(11352),
                        ActDateTime = _currDt,
                        DeActDateTime = _currDt,
                        DeletePOA = 0
                    });
                }
                grdPOADetail.View.CommitEditing();
                // From here on the grid shows the ObservableCollection, so rows added to it later
                // appear without another rebind.
                grdPOADetail.ItemsSource = _lcBlankGrid;
                bool _bCommitEdit = ((DevExpress.Xpf.Grid.TableView)this.grdPOADetail.View).CommitEditing();
                grdPOADetail.CurrentColumn = grdPOADetail.Columns[CK.ZZ(246348)];  // focus the first column after adding a row

                // Each lookup editor is attached only when its master list has data. Until
                // _Proxy_ProfileMastDPIDCompleted has filled the lists, these columns keep
                // whatever editor they already had.
                if (holderNoList != null && holderNoList.Count > 0)
                {
                    holderNoSettings.AutoComplete = true;
                    holderNoSettings.PopupWidth = 100;
                    holderNoSettings.ItemsSource = this.holderNoList;
                    holderNoSettings.DisplayMember = CK.ZZ(246348);
                    holderNoSettings.ValueMember = CK.ZZ(246348);
                    this.grdPOADetail.Columns[CK.ZZ(246348)].EditSettings = holderNoSettings;
                }
                if (holderTypeList != null && holderTypeList.Count > 0)
                {
                    holderTypeSettings.AutoComplete = true;
                    holderTypeSettings.PopupWidth = 100;
                    holderTypeSettings.ItemsSource = this.holderTypeList;
                    holderTypeSettings.DisplayMember = CK.ZZ(246565);
                    holderTypeSettings.ValueMember = CK.ZZ(246565);
                    this.grdPOADetail.Columns[CK.ZZ(246565)].EditSettings = holderTypeSettings;
                }
                if (poaIdList != null && poaIdList.Count > 0)
                {
                    poaIdSettings.AutoComplete = true;
                    poaIdSettings.PopupWidth = 250;
                    poaIdSettings.ItemsSource = this.poaIdList;
                    poaIdSettings.DisplayMember = CK.ZZ(246580);
                    poaIdSettings.ValueMember = CK.ZZ(246580);
                    this.grdPOADetail.Columns[CK.ZZ(246580)].EditSettings = poaIdSettings;
                }

                // The POA flag column always gets a two-item combo holding CK.ZZ(11352) and
                // CK.ZZ(82958), the same values IsThirdParty takes. The combo is rebuilt on every
                // call.
                DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings _poaidlst = new DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings();
                var lclist = new List<Model.modPOAIDMast>();
                lclist.Add(new Model.modPOAIDMast() { PoaID = CK.ZZ(11352) });
                lclist.Add(new Model.modPOAIDMast() { PoaID = CK.ZZ(82958) });
                _poaidlst.DisplayMember = CK.ZZ(246580);
                _poaidlst.ValueMember = CK.ZZ(246580);
                _poaidlst.ItemsSource = lclist;
                colPOAFlag.EditSettings = _poaidlst;

                // For the two fixed-type cases, whose rows already carry their option type, mobile
                // number and SMS flag, those three columns are locked. Otherwise the option type
                // column gets the master-list combo. None of this runs until optionTypeList has
                // data.
                if (optionTypeList != null && optionTypeList.Count > 0)
                {
                    if (this.IsThirdParty == CK.ZZ(82958))
                    {
                        colPoaOptionType.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                        colMobileNoDP.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                        colSMSFlagDP.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                    }
                    else if (this.IsThirdParty == CK.ZZ(11352) && tcAccountType.Equals(CK.ZZ(245861)))
                    {
                        colPoaOptionType.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                        colMobileNoDP.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                        colSMSFlagDP.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                    }
                    else
                    {
                        optionTypeSettings.AutoComplete = true;
                        optionTypeSettings.PopupWidth = 250;
                        optionTypeSettings.ItemsSource = this.optionTypeList;
                        optionTypeSettings.DisplayMember = CK.ZZ(246591);
                        optionTypeSettings.ValueMember = CK.ZZ(246591);
                        this.grdPOADetail.Columns[CK.ZZ(246591)].EditSettings = optionTypeSettings;
                    }
                }

            }
        }

        /// <summary>
        /// Returns true for Tab when the focused row is not the last visible one and the current
        /// column is visible. The row handle is compared with VisibleRowCount - 1, so with 3
        /// visible rows, handles 0 and 1 qualify and 2 does not.
        /// </summary>
        private bool IsMoveToNextRow(DevExpress.Xpf.Grid.GridControl grid, DevExpress.Xpf.Grid.TableView view, System.Windows.Input.KeyEventArgs args)
        {
            return view.FocusedRowHandle != grid.VisibleRowCount - 1 && ((grdPOADetail.CurrentColumn).Visible) && args.Key == System.Windows.Input.Key.Tab;
        }

        /// <summary>
        /// Returns true for Tab only on the last visible row in the last visible column. For
        /// example, with 3 rows and 5 visible columns, that is row handle 2 and VisibleIndex 4.
        /// </summary>
        private bool IsLastCell(DevExpress.Xpf.Grid.GridControl grid, DevExpress.Xpf.Grid.TableView view, System.Windows.Input.KeyEventArgs args)
        {
            return view.FocusedRowHandle == grid.VisibleRowCount - 1 && grdPOADetail.CurrentColumn.Visible && grdPOADetail.CurrentColumn.VisibleIndex == view.VisibleColumns.Count - 1 && args.Key == System.Windows.Input.Key.Tab;
        }

        /// <summary>
        /// Shows the busy indicator, creates a new DayToDay client and starts ProfileMastDPIDAsync
        /// with the option and profile key. The result arrives in _Proxy_ProfileMastDPIDCompleted.
        /// The state and key test repeats the one in EnableControls.
        /// </summary>
        private void LoadPOAMasters(string state, int option, string key)
        {
            if ((state.Equals(CK.ZZ(206009)) || state.Equals(CK.ZZ(204217))) && key != string.Empty)
            {
                if (ShowTimer == false) ShowTimer = true;
                this.dayToDayClient = ServiceFactory.CreateDayToDayClient();
                dayToDayClient.ProfileMastDPIDAsync(option, key);
                dayToDayClient.ProfileMastDPIDCompleted += new EventHandler<DayToDayProxy.ProfileMastDPIDCompletedEventArgs>(_Proxy_ProfileMastDPIDCompleted);
            }
        }

        /// <summary>
        /// Replaces authTypeList with four entries whose type and description are equal, binds
        /// cmbAuthType to it and selects the first. It is called from EnableControls and from the
        /// DataContextAuthorised setter, so each call resets the selection.
        /// </summary>
        private void FillAuthTypes()
        {
            authTypeList = new List<modListAuthType>()
             {
                new modListAuthType() {AuthType = CK.ZZ(11553) , AuthTypeDesc=CK.ZZ(11553)},
                new modListAuthType() {AuthType = CK.ZZ(11406) , AuthTypeDesc=CK.ZZ(11406)},
                new modListAuthType() {AuthType = CK.ZZ(246618) , AuthTypeDesc=CK.ZZ(246618)},
                new modListAuthType() {AuthType = CK.ZZ(246637) , AuthTypeDesc=CK.ZZ(246637)}
             };
            cmbAuthType.ItemsSource = authTypeList;
            cmbAuthType.SelectedIndex = 0;
            cmbAuthType.DisplayMember = CK.ZZ(246365);
            cmbAuthType.ValueMember = CK.ZZ(246365);
        }

        #endregion

        #region Data Retrieval

        /// <summary>
        /// Commits any open cell edit, then returns a new List of the current rows. The rows come
        /// from _lcBlankGrid when it has items, otherwise from the grid's source, otherwise from
        /// the empty _lcBlankGrid. The list is a copy, but its row objects are shared with the
        /// grid.
        /// </summary>
        public List<modProfilePOAActivation> ClosePOADetails()
        {
            grdPOADetail.View.CommitEditing();

            IEnumerable<Model.modProfilePOAActivation> enumerableList;
            if (this._lcBlankGrid != null && this._lcBlankGrid.Count > 0)
                enumerableList = this._lcBlankGrid;
            else if (this.grdPOADetail.ItemsSource != null)
                enumerableList = (IEnumerable<Model.modProfilePOAActivation>)this.grdPOADetail.ItemsSource;
            else
                enumerableList = this._lcBlankGrid;

            return new List<Model.modProfilePOAActivation>(enumerableList);
        }

        /// <summary>
        /// Hides the busy indicator and detaches itself before reading the result.
        /// DeCompressor.Execute reports success through its return value. On success, the
        /// containers are read by position: 0 POA IDs, 1 holder numbers, 2 holder types, 3 option
        /// types. On failure the four lists keep their previous contents.
        /// </summary>
        private void _Proxy_ProfileMastDPIDCompleted(object sender, DayToDayProxy.ProfileMastDPIDCompletedEventArgs e)
        {
            ShowTimer = false;
            this.dayToDayClient.ProfileMastDPIDCompleted -= new EventHandler<DayToDayProxy.ProfileMastDPIDCompletedEventArgs>(_Proxy_ProfileMastDPIDCompleted);
            List<Model.ListContainer> pLcListContainers = new System.Collections.Generic.List<Model.ListContainer>();
            bool lcflag = DeCompressor.Execute<List<Model.ListContainer>>(e.Result, e.Error, out pLcListContainers);

            if (lcflag)
            {
                poaIdList = DeCompressor.Execute<List<Model.modPOAIDMast>>(pLcListContainers[0].ListItem);
                holderNoList = DeCompressor.Execute<List<Model.modPOAHolderNo>>(pLcListContainers[1].ListItem);
                holderTypeList = DeCompressor.Execute<List<Model.modPOAHolderType>>(pLcListContainers[2].ListItem);
                optionTypeList = DeCompressor.Execute<List<Model.modPOAOptionTypeMast>>(pLcListContainers[3].ListItem);

                // When rows are already bound, focus moves to the CK.ZZ(246348) column, now that
                // its editor lists have loaded.
                if (this.grdPOADetail.ItemsSource != null)
                {
                    grdPOADetail.CurrentColumn = this.grdPOADetail.Columns[CK.ZZ(246348)];
                }
            }
        }

        /// <summary>
        /// Fixed title the host shows for this panel.
        /// </summary>
        public string GetTitle()
        {
            return CK.ZZ(246720);
        }

        #endregion

        #region Controller Members

        /// <summary>
        /// Members of the host interface. This panel supplies no default focus control, back stage,
        /// CRUD control or Excel parameters, and Dispose and IntializeCRUD do nothing.
        /// </summary>
        public System.Windows.Controls.Control DefaultFocusableControl
        {
            get { return null; }
        }

        public void Dispose() { }

        public AppControls.MyBackStage GetBackStageControl()
        {
            return null;
        }

        public AppControls.Operations GetCRUDControl()
        {
            return null;
        }

        public void IntializeCRUD()
        {
        }

        public object GetExcelParameters()
        {
            return null;
        }

        #endregion
    }
}
