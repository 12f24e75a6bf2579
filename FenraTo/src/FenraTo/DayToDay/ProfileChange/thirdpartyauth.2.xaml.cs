/*
 * Drives a panel where an operator requests third-party authorisation, trading and DP
 * deactivation, POA activation and an authorisation frequency for a client account. EnableControls
 * must run first. It decodes a pipe-delimited state string into the mode (Add, Edit, View), the
 * account type and a per-section "change pending" flag, and starts loading the POA master lists
 * from the day-to-day service. Each section's check box handler reads those fields and either
 * unlocks its bound model or reverts it with a message. POA rows collect in a shared observable
 * buffer that CreateRow and the grid's Tab handling extend, and ClosePOADetails returns a copy of
 * it on accept.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Model;
using AppControls;
using DevExpress.Xpf.Editors;
using System.Collections.ObjectModel;
using DevExpress.Xpf.Editors.Validation;
using FenraTo.DayToDayProxy;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid.LookUp;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using System.Windows.Input;
using FenraTo.AuthenticationProxy;
using System.Data;
using System.Collections;

namespace FenraTo.DayToDay.ProfileChange
{
    public partial class ThirdPartyAuth : BaseControl, IBaseControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ThirdPartyAuth()
        {
            InitializeComponent();
            _lcBlankGrid = new ObservableCollection<modProfilePOAActivation>();
            // Both date editors accept dates from 1 January 1900 up to DateTime.MaxValue.
            // ParseExact with an explicit dd/MM/yyyy pattern yields that same date whatever the
            // machine's regional settings are.
            DateTime culturalDate = DateTime.ParseExact("01/01/1900", "dd/MM/yyyy",
                                                CultureInfo.CreateSpecificCulture("en-GB"));
            dtClTrd.MinValue = culturalDate;
            dtClTrd.MaxValue = DateTime.MaxValue;
            dtClDp.MinValue = culturalDate;
            dtClDp.MaxValue = DateTime.MaxValue;
        }

        #region "Public Variables"

        /// <summary>
        /// Current mode, decoded from segment 0 of EnableControls' state string. Every handler
        /// compares it case-sensitively with "Add", "Edit" or "View", so any other value makes most
        /// handlers do nothing or take their fallback branch.
        /// </summary>
        string crud = string.Empty;
        /// <summary>
        /// Common client number from segment 11. The LD-code lookup in chkPOAAct_Checked skips
        /// records that carry this number, so the code it reports belongs to another account.
        /// </summary>
        public int tnCommonclientNo;
        public bool ThirdPartyDetailsLoaded = false;
        /// <summary>
        /// Client BO id. For account type 1 the DP and POA check boxes refuse to act while it is
        /// blank, and the POA lookups match on its trimmed value.
        /// </summary>
        public string tcClientBOId = string.Empty;
        /// <summary>
        /// DP id that chkPOAAct_Checked compares, trimmed, with a fixed literal to choose between
        /// the "N" and "Y" POA paths.
        /// </summary>
        public string tcClientDpId = string.Empty;
        /// <summary>
        /// Account type text. The POA path tests it with Contains("Trading") and with an exact,
        /// case-sensitive Equals("NSDL Client").
        /// </summary>
        public string tcAccountType = string.Empty;
        /// <summary>
        /// Set by CreateRow whenever it adds a row.
        /// </summary>
        bool llNewRow = false;
        /// <summary>
        /// Set to "N" or "Y" by chkPOAAct_Checked and read by CreateRow to pick the prefilled row
        /// and the columns to lock. While it is still empty, CreateRow adds a plain blank row.
        /// </summary>
        public string IsThirdParty = string.Empty;

        #endregion

        #region "Private Variables"

        /// <summary>
        /// Row buffer that CreateRow rebinds the POA grid to; ClosePOADetails returns a copy of it
        /// whenever it holds rows. Because it is an ObservableCollection and not a List, the `as
        /// List&lt;...&gt;` casts elsewhere yield null once the grid shows it.
        /// </summary>
        public ObservableCollection<modProfilePOAActivation> _lcBlankGrid = new ObservableCollection<modProfilePOAActivation>();
        /// <summary>
        /// Replaced by a new service client on every FillDetailsCombo call. The completion handler
        /// detaches from whichever client the field holds at that moment.
        /// </summary>
        private DayToDayServiceClient _Proxy = null;
        private AuthenticationServiceClient _PanProxy = null;
        /// <summary>
        /// Master lists for the POA grid editors, replaced by _Proxy_ProfileMastDPIDCompleted. They
        /// stay empty until that call succeeds, and CreateRow attaches an editor only for a list
        /// that is not empty.
        /// </summary>
        List<modPOAIDMast> lstmodPOAIDMast = new List<modPOAIDMast>();
        List<modPOAHolderNo> lstmodPOAHolderNo = new List<modPOAHolderNo>();
        List<modPOAHolderType> lstmodPOAHolderType = new List<modPOAHolderType>();
        List<modPOAOptionTypeMast> lstmodPOAOptionType = new List<modPOAOptionTypeMast>();
        /// <summary>
        /// The editor settings are created once and reused, so each CreateRow call only refreshes
        /// their sources and assigns them to the columns again.
        /// </summary>
        ComboBoxEditSettings cbHolderComboBox = new ComboBoxEditSettings();
        ComboBoxEditSettings cbPOATypeComboBox = new ComboBoxEditSettings();
        ComboBoxEditSettings cbPOAOptionTypeComboBox = new ComboBoxEditSettings();
        LookUpEditSettings lstLookup = new LookUpEditSettings();

        #endregion

        #region "DataContext Property"

        /// <summary>
        /// Pending Request Third PArty Authentication Grid Datasource
        /// </summary>
        public modProfileThirdpartyAuth DataContextSource
        {
            get
            {
                // Returns null when nothing, or a model of another type, is bound. The handlers
                // that call EnbaleControls rely on a model being set here.
                return LayoutRoot.DataContext as modProfileThirdpartyAuth;
            }
            set
            {
                // Clearing to null first forces the layout's bindings to refresh even when the
                // same model instance is assigned again, because assigning an unchanged
                // DataContext raises no change.
                LayoutRoot.DataContext = null;
                LayoutRoot.DataContext = value;
            }
        }

        /// <summary>
        /// Pending Request Trading & DP Activation Datasource
        /// </summary>
        public modProfileTradingDPActivation DataContextSourceTrdDPActivation
        {
            get
            {
                return lytTrdAcc.DataContext as modProfileTradingDPActivation;
            }
            set
            {
                // Same null-then-value reset as DataContextSource, so assigning the trading/DP
                // model again rebinds that section.
                lytTrdAcc.DataContext = null;
                lytTrdAcc.DataContext = value;
            }
        }

        /// <summary>
        /// Pending Request POA Option for the Account Grid Datasource
        /// </summary>
        public List<modProfilePOAActivation> DataContextSourcepoaactivation
        {
            get
            {
                // Reads back null when the grid holds _lcBlankGrid or anything other than a List,
                // because of the as-cast.
                return grdPOADetail.ItemsSource as List<modProfilePOAActivation>;
            }
            set
            {
                // Null first so that assigning the same list again still rebinds the grid rows.
                grdPOADetail.ItemsSource = null;
                grdPOADetail.ItemsSource = value;
            }
        }

        List<modProfilePOAActivation> _modProfilePOATest1 = new List<modProfilePOAActivation>();
        public List<modProfilePOAActivation> ProfilePOATest1
        {
            get
            {
                return _modProfilePOATest1;
            }
            set
            {
                _modProfilePOATest1 = null;
                _modProfilePOATest1 = value;
            }
        }

        List<modProfilePOAActivation> _modProfilePOATest2 = new List<modProfilePOAActivation>();
        /// <summary>
        /// Source of the DP mobile number and SMS flag. chkPOAAct_Checked takes them from the first
        /// entry whose trimmed ClientBOId equals tcClientBOId.
        /// </summary>
        public List<modProfilePOAActivation> ProfilePOATest2
        {
            get
            {
                return _modProfilePOATest2;
            }
            set
            {
                _modProfilePOATest2 = null;
                _modProfilePOATest2 = value;
            }
        }

        List<modProfileDPDetails> _modPOADpDetails = new List<modProfileDPDetails>();
        /// <summary>
        /// Registered DP records. Before the "N" path adds a row, it needs one record whose DPCode
        /// equals the BO id and whose DpID equals the DP id, both trimmed.
        /// </summary>
        public List<modProfileDPDetails> POADpDetails
        {
            get
            {
                return _modPOADpDetails;
            }
            set
            {
                _modPOADpDetails = null;
                _modPOADpDetails = value;
            }
        }

        List<POALDCODESC> _modPOALDCodeDetails = new List<POALDCODESC>();
        /// <summary>
        /// PAN-keyed records. The LDCODE of the first match with a different common client number
        /// is quoted in the message that asks the operator to pick the trading account.
        /// </summary>
        public List<POALDCODESC> POALDCodeDetails
        {
            get
            {
                return _modPOALDCodeDetails;
            }
            set
            {
                _modPOALDCodeDetails = null;
                _modPOALDCodeDetails = value;
            }
        }

        /// <summary>
        /// Pending Request Authorised Type Datasource
        /// </summary>
        public modAuthorisedType DataContextAuthorised
        {
            get
            {
                return lytAuthorizationType.DataContext as modAuthorisedType;
            }
            set
            {
                // FillAuthType runs before the model is bound, so the combo already has its items
                // when the new model arrives. Its Count guard keeps repeated assignments from
                // adding entries.
                FillAuthType();
                lytAuthorizationType.DataContext = value;
            }
        }

        /// <summary>
        /// Pending Request POA Activation for the Account Datasource
        /// </summary>
        public modProfilepanupdate DataContextPOAAcct
        {
            get
            {
                return lytPOAActivation.DataContext as modProfilepanupdate;
            }
            set
            {
                // Null first so that assigning the same POA model again still rebinds the layout.
                lytPOAActivation.DataContext = null;
                lytPOAActivation.DataContext = value;
            }
        }
        #endregion

        #region "Third Party Authentication"

        /// <summary>
        /// Flags decoded by EnableControls. A true Allow... flag means that section already has a
        /// change pending: Edit may then unlock it, and Add refuses with a "Previous ... Change
        /// Request is Pending" message.
        /// </summary>
        int AcctType = 0;
        bool AllowThrdPartyChange = false;
        bool AllowTrdDeActChange = false;
        bool AllowDpDeActChange = false;
        bool AllowPOAChange = false;
        string EditStatus = string.Empty;
        bool AllowAuthtypeChange = false;
        /// <summary>
        /// Label used in the refusal message of the trading and authorisation sections. It is set
        /// only for account types 2 and 4, which are exactly the types those two sections refuse.
        /// </summary>
        string AccountName = string.Empty;
        private string mastDP = string.Empty;

        /// <summary>
        /// Must run before any check box handler, since they all read the fields it fills. The
        /// state string needs at least 12 '|'-separated segments. Segments 3-5, 7 and 9 must parse
        /// with Convert.ToBoolean ("True"/"False", any case), and segments 1 and 11 as integers, or
        /// an exception escapes. Segments 6 and 10 are not read. For example,
        /// "Edit|4|X|False|True|False|_|False|S|True|_|25" gives Edit mode, AccountName "NSDL
        /// CLIENT", a pending trading change, a pending authorisation change and common client
        /// number 25.
        /// </summary>
        public bool EnableControls(string CurrCRUDState)
        {
            string[] lcStrArray = CurrCRUDState.Split(new[] { "|" }, StringSplitOptions.None);
            crud = lcStrArray[0];
            AcctType = Convert.ToInt32(lcStrArray[1]);
            mastDP = Convert.ToString(lcStrArray[2]);
            AllowThrdPartyChange = Convert.ToBoolean(lcStrArray[3]);
            AllowTrdDeActChange = Convert.ToBoolean(lcStrArray[4]);
            AllowDpDeActChange = Convert.ToBoolean(lcStrArray[5]);
            AllowPOAChange = Convert.ToBoolean(lcStrArray[7]);
            EditStatus = lcStrArray[8];
            AllowAuthtypeChange = Convert.ToBoolean(lcStrArray[9]);
            tnCommonclientNo = Convert.ToInt32(lcStrArray[11]);
            // For any other type AccountName keeps its previous value.
            if (AcctType == 2)
            { AccountName = "CDSL CLIENT"; }
            else if (AcctType == 4)
            { AccountName = "NSDL CLIENT"; }

            // Master lists are requested only in editing modes and only when a DP value is
            // present. In View mode the grid columns keep their default editors.
            if ((crud.Equals("Edit") || crud.Equals("Add")) && mastDP != string.Empty)
            {
                FillDetailsCombo(crud, AcctType, mastDP);
            }

            // Loads the fixed frequency list once, in editing modes, unless the
            // DataContextAuthorised setter has already done so.
            if ((crud.Equals("Edit") || crud.Equals("Add")) && mmodListAuthType.Count == 0)
            {
                FillAuthType();
            }
            // Always true. Failures surface as exceptions from the parsing above.
            return true;
        }

        /// <summary>
        /// Applies a read-only flag to one section chosen by name: p true locks it and p false
        /// unlocks it. For the POA grid the flag is inverted into AllowEditing. An unknown name
        /// does nothing, and the section's model must already be bound.
        /// </summary>
        private void EnbaleControls(bool p, string control)
        {

            switch (control)
            {

                case "ThirdParty": DataContextSource.IsReadOnly = p; break;

                case "Trad": DataContextSourceTrdDPActivation.IsReadOnly = p; break;

                case "DP": DataContextSourceTrdDPActivation.IsDPReadOnly = p; break;

                case "POAActive": grdPOADetail.View.AllowEditing = !p; break;

                case "AuthType": DataContextAuthorised.IsReadOnly = p; break;
            }
        }

        /// <summary>
        /// With no pending change, Add unlocks the section, View reverts it with an error, and Edit
        /// does nothing. With a pending change, Edit unlocks it, Add is refused with a message, and
        /// any other mode reverts it. Reverting clears Authorization on the model and locks the
        /// section.
        /// </summary>
        private void chkThirdPartyAuth_Checked(object sender, RoutedEventArgs e)
        {
            if (AllowThrdPartyChange == false)
            {
                if (crud.Equals("Add"))
                {
                    DataContextSource.Authorization = true;
                    EnbaleControls(false, "ThirdParty");
                }
                else if (crud.Equals("View"))
                {
                    // In View mode the tick is undone on the model, and the error names the active
                    // mode.
                    DataContextSource.Authorization = false;
                    EnbaleControls(true, "ThirdParty");
                    MyMessageHelper.ShowError(crud + " Mode is Activated");
                }
            }
            else if (AllowThrdPartyChange == true)
            {
                if (crud.Equals("Edit"))
                {
                    DataContextSource.Authorization = true;
                    EnbaleControls(false, "ThirdParty");
                }
                else if (crud.Equals("Add"))
                {
                    // Add with a pending change only shows a message; the model is left as it is.
                    MyMessageHelper.ShowMessage("Previous Third Party Change Request is Pending");
                }
                else
                {
                    DataContextSource.Authorization = false;
                    EnbaleControls(true, "ThirdParty");
                    MyMessageHelper.ShowError(crud + " Mode is Activated");
                }
            }

        }

        /// <summary>
        /// Unticking in an editing mode withdraws the authorisation and locks the section; in View
        /// mode nothing changes.
        /// </summary>
        private void chkThirdPartyAuth_Unchecked(object sender, RoutedEventArgs e)
        {
            if (crud.Equals("Edit") || crud.Equals("Add"))
            {
                DataContextSource.Authorization = false;
                EnbaleControls(true, "ThirdParty");
            }
        }
        #endregion

        #region "Trading DeActivation"

        /// <summary>
        /// Trading deactivation is refused outright for account types 2 and 4. Otherwise it follows
        /// the same pending-flag table as the third-party section. The unlock path first asks for
        /// confirmation and acts on the answer in the dialog's Closed callback.
        /// </summary>
        private void chkTrading_Checked(object sender, RoutedEventArgs e)
        {
            if (!AcctType.Equals(2) && !AcctType.Equals(4))
            {
                if (AllowTrdDeActChange == false)
                {
                    if (crud.Equals("Add"))
                    {
                        // Lets the operator leave the closure date editor even while its value is
                        // invalid, so the date can be corrected later.
                        dtClTrd.InvalidValueBehavior = InvalidValueBehavior.AllowLeaveEditor;
                        // Declared as null before the lambda so that the lambda can refer to
                        // itself and unsubscribe.
                        EventHandler lcMssHandler = null;
                        lcMssHandler = (src, res) =>
                        {
                            // Removing itself first means the handler reacts to this one dialog
                            // only and does not fire again when later MyMessageHelper dialogs
                            // close.
                            MyMessageHelper.Closed -= lcMssHandler;
                            // CloseFlag true is taken as confirmation: the section is activated
                            // and unlocked. On either answer the closure date is reset to today.
                            if (MyMessageHelper.CloseFlag == true)
                            {
                                DataContextSourceTrdDPActivation.TrdActivation = true;
                                DataContextSourceTrdDPActivation.TradingDtClousre = DateTime.Today;
                                EnbaleControls(false, "Trad");
                            }
                            else
                            {
                                DataContextSourceTrdDPActivation.TrdActivation = false;
                                DataContextSourceTrdDPActivation.TradingDtClousre = DateTime.Today;
                                EnbaleControls(true, "Trad");
                            }
                        };
                        // Subscribing before ShowConfirmation puts the handler in place before the
                        // dialog can close.
                        MyMessageHelper.Closed += lcMssHandler;
                        MyMessageHelper.ShowConfirmation(string.Format("Hope Credit / Stock balance has been  transferred / Debit cleared (in case any) in the client account", "Account Management"));
                    }
                    else if (crud.Equals("View"))
                    {
                        DataContextSourceTrdDPActivation.TrdActivation = false;
                        EnbaleControls(true, "Trad");
                        MyMessageHelper.ShowError(crud + " Mode is Activated");
                    }
                }
                else if (AllowTrdDeActChange == true)
                {
                    if (crud.Equals("Edit"))
                    {
                        // Same confirmation flow as the Add branch, reached in Edit mode when a
                        // trading deactivation is already pending.
                        dtClTrd.InvalidValueBehavior = InvalidValueBehavior.AllowLeaveEditor;
                        EventHandler lcMssHandler = null;
                        lcMssHandler = (src, res) =>
                        {
                            MyMessageHelper.Closed -= lcMssHandler;
                            if (MyMessageHelper.CloseFlag == true)
                            {
                                DataContextSourceTrdDPActivation.TrdActivation = true;
                                DataContextSourceTrdDPActivation.TradingDtClousre = DateTime.Today;
                                EnbaleControls(false, "Trad");
                            }
                            else
                            {
                                DataContextSourceTrdDPActivation.TrdActivation = false;
                                DataContextSourceTrdDPActivation.TradingDtClousre = DateTime.Today;
                                EnbaleControls(true, "Trad");
                            }
                        };
                        MyMessageHelper.Closed += lcMssHandler;
                        MyMessageHelper.ShowConfirmation(string.Format("Hope Credit / Stock balance has been  transferred / Debit cleared (in case any) in the client account", "Account Management"));
                    }
                    else if (crud.Equals("Add"))
                    {
                        MyMessageHelper.ShowMessage("Previous Trading De-Activation Change Request is Pending");
                    }
                    else
                    {
                        // Any mode other than Edit or Add, View included, reverts and locks the
                        // section.
                        DataContextSourceTrdDPActivation.TrdActivation = false;
                        EnbaleControls(true, "Trad");
                        MyMessageHelper.ShowError(crud + " Mode is Activated");
                    }
                }
            }
            else
                MyMessageHelper.ShowMessage("Trading Activation is not Activated for " + AccountName);
        }

        /// <summary>
        /// Unticking in an editing mode drops the deactivation and locks the section. The closure
        /// date is left as it was.
        /// </summary>
        private void chkTrading_Unchecked(object sender, RoutedEventArgs e)
        {
            if (crud.Equals("Edit") || crud.Equals("Add"))
            {
                DataContextSourceTrdDPActivation.TrdActivation = false;
                EnbaleControls(true, "Trad");
            }
        }

        #endregion

        #region "DP DeActivation"

        /// <summary>
        /// DP deactivation needs a DP side, so type 1 accounts qualify only once a BO id is filled
        /// in. The rest mirrors chkTrading_Checked, using DpActivation, DPDtClousre and the DP date
        /// editor instead.
        /// </summary>
        private void chkDP_Checked(object sender, RoutedEventArgs e)
        {
            // Equivalent to AcctType != 1 || BO id not blank. For example, a type 1 account whose
            // BO id is only spaces counts as blank and is refused.
            if (AcctType != 1 || (AcctType == 1 && !string.IsNullOrWhiteSpace(tcClientBOId)))
            {
                if (AllowDpDeActChange == false)
                {
                    if (crud.Equals("Add"))
                    {
                        dtClDp.InvalidValueBehavior = InvalidValueBehavior.AllowLeaveEditor;
                        EventHandler lcMssHandler = null;
                        lcMssHandler = (src, res) =>
                        {
                            MyMessageHelper.Closed -= lcMssHandler;
                            if (MyMessageHelper.CloseFlag == true)
                            {
                                DataContextSourceTrdDPActivation.DpActivation = true;
                                DataContextSourceTrdDPActivation.DPDtClousre = DateTime.Today;
                                EnbaleControls(false, "DP");
                            }
                            else
                            {
                                DataContextSourceTrdDPActivation.DpActivation = false;
                                DataContextSourceTrdDPActivation.DPDtClousre = DateTime.Today;
                                EnbaleControls(true, "DP");
                            }
                        };
                        MyMessageHelper.Closed += lcMssHandler;
                        MyMessageHelper.ShowConfirmation(string.Format("Hope Credit / Stock balance has been  transferred / Debit cleared (in case any) in the client account", "Account Management"));
                    }
                    else if (crud.Equals("View"))
                    {
                        DataContextSourceTrdDPActivation.DpActivation = false;
                        EnbaleControls(true, "DP");
                        MyMessageHelper.ShowError(crud + " Mode is Activated");
                    }
                }
                else if (AllowDpDeActChange == true)
                {
                    if (crud.Equals("Edit"))
                    {
                        // Edit mode with a pending DP change: same confirmation flow as Add.
                        dtClDp.InvalidValueBehavior = InvalidValueBehavior.AllowLeaveEditor;
                        EventHandler lcMssHandler = null;
                        lcMssHandler = (src, res) =>
                        {
                            MyMessageHelper.Closed -= lcMssHandler;
                            if (MyMessageHelper.CloseFlag == true)
                            {
                                DataContextSourceTrdDPActivation.DpActivation = true;
                                DataContextSourceTrdDPActivation.DPDtClousre = DateTime.Today;
                                EnbaleControls(false, "DP");
                            }
                            else
                            {
                                DataContextSourceTrdDPActivation.DpActivation = false;
                                DataContextSourceTrdDPActivation.DPDtClousre = DateTime.Today;
                                EnbaleControls(true, "DP");
                            }
                        };
                        MyMessageHelper.Closed += lcMssHandler;
                        MyMessageHelper.ShowConfirmation(string.Format("Hope Credit / Stock balance has been  transferred / Debit cleared (in case any) in the client account", "Account Management"));
                    }
                    else if (crud.Equals("Add"))
                    {
                        MyMessageHelper.ShowMessage("Previous DP De-Activation Change Request is Pending");
                    }
                    else
                    {
                        DataContextSourceTrdDPActivation.DpActivation = false;
                        EnbaleControls(true, "DP");
                        MyMessageHelper.ShowError(crud + " Mode is Activated");
                    }
                }
            }
            else
            {
                // The refusal message appears only in editing modes; in View mode the tick is
                // ignored without a message.
                if (crud.Equals("Edit") || crud.Equals("Add"))
                    MyMessageHelper.ShowMessage("You are Punching Only Trading Account. Please Uncheck the Option as It is used For Dp");
            }
        }

        private void chkDP_Unchecked(object sender, RoutedEventArgs e)
        {
            if (crud.Equals("Edit") || crud.Equals("Add"))
            {
                // Unticking in an editing mode drops the DP deactivation and locks the section.
                DataContextSourceTrdDPActivation.DpActivation = false;
                EnbaleControls(true, "DP");
            }
        }

        #endregion

        #region "POA Activation"

        bool IstoggleType;

        /// <summary>
        /// Starts a POA activation. With no pending change in Add mode, the outcome depends on the
        /// rows in the grid. An empty list can lead to a new prefilled row built from the client's
        /// DP data. Rows whose first POA id is empty are only unlocked, and a first row that
        /// already has a POA id blocks the request. With a pending change, Edit unlocks the grid
        /// and adds a blank row, while Add is refused.
        /// </summary>
        private void chkPOAAct_Checked(object sender, RoutedEventArgs e)
        {
            if (AcctType != 1 || (AcctType == 1 && !string.IsNullOrWhiteSpace(tcClientBOId)))
            {
                if (AllowPOAChange == false)
                {
                    // Null when the grid shows the _lcBlankGrid buffer or has no source, which
                    // sends Add mode to the plain unlock branch further down.
                    List<modProfilePOAActivation> llcItemSource = grdPOADetail.ItemsSource as List<modProfilePOAActivation>;
                    // A tick starts a new row buffer unless the grid already shows the buffer, so
                    // rows added by an earlier tick stay.
                    if (!ReferenceEquals(grdPOADetail.ItemsSource, _lcBlankGrid))
                        _lcBlankGrid = new ObservableCollection<modProfilePOAActivation>();
                    // Filled from the client's DP record below before any prefilled row is
                    // created.
                    System.Double lnMobileNo = 0;
                    string lcSMSFlag = string.Empty;
                    if (crud.Equals("Add"))
                    {
                        if (llcItemSource != null)
                        {
                            // An empty grid list is the only case that builds a fresh prefilled
                            // row.
                            if (llcItemSource.Count <= 0)
                            {
                                // Without a BO id nothing can be looked up, so the request is
                                // cancelled and the activation flag cleared.
                                if (string.IsNullOrWhiteSpace(tcClientBOId))
                                {
                                    MyMessageHelper.ShowMessage("Please select Client BO Id");
                                    DataContextPOAAcct.IsPoaActivate = false;
                                    return;
                                }
                                DataContextPOAAcct.IsPoaActivate = true;
                                // Both sides are trimmed, so padded ids still match. The first
                                // match supplies the mobile number and the SMS flag.
                                var lcData = _modProfilePOATest2.Where(p => p.ClientBOId.Trim().Equals(tcClientBOId.Trim())).ToList();
                                if (lcData != null && lcData.Count != 0)
                                {
                                    lnMobileNo = lcData[0].MobileNoDP;
                                    lcSMSFlag = lcData[0].SMSFlagDP;
                                    // A DP id equal to this fixed literal takes the "N" path; any
                                    // other DP id takes the "Y" path.
                                    if (tcClientDpId.Trim() == "IN301774")
                                    {
                                        IsThirdParty = "N";
                                        // The demat account must appear in the registered DP list
                                        // with both DPCode and DpID matching. Otherwise the
                                        // request stops after the activation flag has been set.
                                        var lcDpdetails = _modPOADpDetails.Where(p => p.DPCode.Trim().Equals(tcClientBOId.Trim()) && p.DpID.Trim().Equals(tcClientDpId.Trim())).ToList();
                                        if (lcDpdetails.Count == 0)
                                        {
                                            MyMessageHelper.ShowMessage("Selected Demat account is not registered with Trading account"); return;
                                        }
                                        // On this path a row is added only for a trading account.
                                        // Otherwise the operator is pointed to the trading account
                                        // that shares this PAN.
                                        if (!tcAccountType.Contains("Trading"))
                                        {
                                            string lcRSLLDCODE = string.Empty;
                                            // Picks records with the same trimmed PAN but a
                                            // different common client number. The first one's
                                            // LDCODE is quoted; with no match, the message names
                                            // no code.
                                            var lcData1 = _modPOALDCodeDetails.Where(p => p.CPANNUMBER.Trim().Equals(DataContextPOAAcct.PanUpdation.Trim()) && !p.NCOMMONCLIENTNUMBER.Equals(tnCommonclientNo)).ToList();
                                            if (lcData1.Count != 0)
                                            {
                                                lcRSLLDCODE = lcData1[0].LDCODE.Trim();
                                            }
                                            MyMessageHelper.ShowMessage("Please Select the Trading Account " + lcRSLLDCODE + " for POA Request");
                                        }
                                        else
                                        {
                                            grdPOADetail.IsEnabled = true;
                                            EnbaleControls(false, "POAActive");
                                            CreateRow(lnMobileNo, lcSMSFlag);
                                        }

                                    }
                                    else
                                    {
                                        IsThirdParty = "Y";
                                        grdPOADetail.IsEnabled = true;
                                        EnbaleControls(false, "POAActive");
                                        // On the "Y" path only NSDL Client accounts get the DP
                                        // mobile number and SMS flag prefilled; all others get a
                                        // blank row.
                                        if (tcAccountType.Equals("NSDL Client"))
                                            CreateRow(lnMobileNo, lcSMSFlag);
                                        else
                                            CreateRow(0, string.Empty);
                                    }
                                }
                                else
                                {
                                    // Stops when the BO id has no DP contact record; no row is
                                    // added.
                                    MyMessageHelper.ShowMessage("Please Select the Mobile # & SMS Flag  for POA Request");
                                    return;
                                }
                            }
                            else if (llcItemSource[0].PoaID == string.Empty)
                            {
                                // Existing rows with an empty first POA id are treated as
                                // editable: the grid is unlocked but no row is added.
                                DataContextPOAAcct.IsPoaActivate = true;
                                grdPOADetail.IsEnabled = true;
                                EnbaleControls(false, "POAActive");
                            }
                            else
                            {
                                // A first row that already carries a POA id blocks a new request.
                                // The message quotes that row's BO id when it has one.
                                string lcMssData = string.Empty;
                                if (!string.IsNullOrWhiteSpace(llcItemSource[0].ClientBOId)) lcMssData = " for " + llcItemSource[0].ClientBOId.ToString() + " ";
                                MyMessageHelper.ShowMessage("The Trading Account Selected Already has a POA Enabled Demat Account" + lcMssData + ", Contact Account Management Team for Further Process");
                            }
                        }
                        else
                        {
                            // When the grid does not hold a List, for example because it shows the
                            // buffer from an earlier tick, the section is only unlocked and no row
                            // is added.
                            DataContextPOAAcct.IsPoaActivate = true;
                            grdPOADetail.IsEnabled = true;
                            EnbaleControls(false, "POAActive");
                        }
                    }
                    else if (crud.Equals("View"))
                    {
                        DataContextPOAAcct.IsPoaActivate = false;
                        EnbaleControls(true, "POAActive");
                        MyMessageHelper.ShowError(crud + " Mode is Activated");
                    }
                }
                else if (AllowPOAChange == true)
                {
                    if (crud.Equals("Edit"))
                    {
                        // Edit mode with a pending POA change unlocks the grid and appends a blank
                        // row. Any rows the grid list holds are copied into the buffer first.
                        DataContextPOAAcct.IsPoaActivate = true;
                        grdPOADetail.IsEnabled = true;
                        EnbaleControls(false, "POAActive");
                        CreateRow(0, string.Empty);
                    }
                    else if (crud.Equals("Add"))
                    {
                        MyMessageHelper.ShowMessage("Previous POA Activation Change Request is Pending");
                    }
                    else
                    {
                        DataContextPOAAcct.IsPoaActivate = false;
                        EnbaleControls(true, "POAActive");
                        MyMessageHelper.ShowError(crud + " Mode is Activated");
                    }
                }
            }
            else
            {
                // As with DP, the refusal message appears only in editing modes.
                if (crud.Equals("Edit") || crud.Equals("Add"))
                    MyMessageHelper.ShowMessage("You are Punching Only Trading Account. Please Uncheck the Option as It is used For Dp");
            }
        }

        /// <summary>
        /// Unticking in an editing mode disables the grid and makes it read-only. The buffered rows
        /// are kept, and ClosePOADetails still returns them.
        /// </summary>
        private void chkPOAAct_Unchecked(object sender, RoutedEventArgs e)
        {
            if (crud.Equals("Edit") || crud.Equals("Add"))
            {
                DataContextPOAAcct.IsPoaActivate = false;
                grdPOADetail.IsEnabled = false;
                EnbaleControls(true, "POAActive");
            }
        }

        #region "POA Cell Columns and Selection Changed Works"
        bool llSMSFlagSelectionChng = false;

        /// <summary>
        /// Adds a blank POA row; CreateRow ignores this outside Edit and Add.
        /// </summary>
        private void pAddRowItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            CreateRow(0, string.Empty);
        }

        /// <summary>
        /// Used to Add POA Check Box and Grid Rows and Pass the Data to Add Collection
        /// </summary>
        private void CreateRow(double tnMobileNo, string tcSMSFlag)
        {
            // Rows are added only in editing modes. If the grid still holds a List, its rows are
            // first copied into _lcBlankGrid; then one new row is appended and the grid is rebound
            // to the buffer. For example, a grid list of 2 rows and an empty buffer leave 3 rows
            // in the buffer. When the grid already shows the buffer, the cast below is null and
            // only the new row is added.
            if (crud.Equals("Edit") || crud.Equals("Add"))
            {
                llNewRow = true;
                DateTime lcDate = DateTime.Today;
                List<modProfilePOAActivation> llcDataSourceClient = grdPOADetail.ItemsSource as List<modProfilePOAActivation>;
                if (llcDataSourceClient != null && llcDataSourceClient.Count != 0)
                {
                    foreach (var data in llcDataSourceClient)
                    {
                        // The copy takes holder, type, POA id, option type, POA flag, dates, delete
                        // flag, mobile number and SMS flag.
                        _lcBlankGrid.Add(new modProfilePOAActivation()
                        {
                            HolderID = data.HolderID,
                            PoaType = data.PoaType,
                            PoaID = data.PoaID,
                            PoaOptionType = data.PoaOptionType,
                            POAFlag = data.POAFlag,
                            ActDateTime = data.ActDateTime,
                            DeActDateTime = data.DeActDateTime,
                            DeletePOA = data.DeletePOA,
                            MobileNoDP = data.MobileNoDP,
                            SMSFlagDP = data.SMSFlagDP
                        });
                    }
                }

                // An "N" row gets the option type shown below plus the DP contact data passed in.
                // A "Y" row for an NSDL Client gets the third-party option type, and every other
                // case gets a row without option type, mobile number or SMS flag. Each new row
                // starts as holder 1, with activation and deactivation dates of today.
                if (IsThirdParty == "N")
                {
                    _lcBlankGrid.Add(new modProfilePOAActivation()
                    {
                        HolderID = 1,
                        PoaType = "",
                        PoaOptionType = "POA to Stock Broker(RSL)",
                        PoaID = "",
                        ActDateTime = lcDate,
                        DeActDateTime = lcDate,
                        DeletePOA = 0,
                        MobileNoDP = tnMobileNo,
                        SMSFlagDP = tcSMSFlag,
                    });
                }
                else if (IsThirdParty == "Y" && tcAccountType.Equals("NSDL Client"))
                {
                    _lcBlankGrid.Add(new modProfilePOAActivation()
                    {
                        HolderID = 1,
                        PoaType = "",
                        PoaOptionType = "POA to Third Party",
                        PoaID = "",
                        ActDateTime = lcDate,
                        DeActDateTime = lcDate,
                        DeletePOA = 0,
                        MobileNoDP = tnMobileNo,
                        SMSFlagDP = tcSMSFlag,
                    });
                }
                else
                {
                    _lcBlankGrid.Add(new modProfilePOAActivation()
                    {
                        HolderID = 1,
                        PoaType = "",
                        PoaID = "",
                        ActDateTime = lcDate,
                        DeActDateTime = lcDate,
                        DeletePOA = 0,
                    });
                }

                // Pending cell edits are committed before the grid is rebound to the buffer and
                // again on the view afterwards. Focus then moves to the HolderID column.
                grdPOADetail.View.CommitEditing();
                grdPOADetail.ItemsSource = _lcBlankGrid;
                grdvwPoaDetail.CommitEditing();
                grdPOADetail.CurrentColumn = grdPOADetail.Columns["HolderID"];

                // Each editor is attached only once its master list has loaded. Until
                // _Proxy_ProfileMastDPIDCompleted succeeds, the columns keep their default
                // editors.
                if (lstmodPOAHolderNo.Count > 0)
                {
                    cbHolderComboBox.AutoComplete = true;
                    cbHolderComboBox.PopupWidth = 100;
                    cbHolderComboBox.ItemsSource = lstmodPOAHolderNo;
                    cbHolderComboBox.DisplayMember = "HolderID";
                    cbHolderComboBox.ValueMember = "HolderID";
                    grdPOADetail.Columns["HolderID"].EditSettings = cbHolderComboBox;
                }

                if (lstmodPOAHolderType.Count > 0)
                {
                    cbPOATypeComboBox.AutoComplete = true;
                    cbPOATypeComboBox.PopupWidth = 100;
                    cbPOATypeComboBox.ItemsSource = lstmodPOAHolderType;
                    cbPOATypeComboBox.DisplayMember = "PoaType";
                    cbPOATypeComboBox.ValueMember = "PoaType";
                    grdPOADetail.Columns["PoaType"].EditSettings = cbPOATypeComboBox;
                }

                if (lstmodPOAIDMast.Count > 0)
                {
                    lstLookup.AutoComplete = true;
                    lstLookup.PopupWidth = 250;
                    lstLookup.ItemsSource = lstmodPOAIDMast;
                    lstLookup.DisplayMember = "PoaID";
                    lstLookup.ValueMember = "PoaID";
                    grdPOADetail.Columns["PoaID"].EditSettings = lstLookup;
                }

                // Prefilled rows lock option type, mobile number and SMS flag; only the blank-row
                // case gets an option type picker.
                if (lstmodPOAOptionType.Count > 0)
                {
                    if (IsThirdParty == "N")
                    {
                        gcPoaOptionType.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                        gcMobileNoDp.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                        gcSMSFlag.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                    }
                    else if (IsThirdParty == "Y" && tcAccountType.Equals("NSDL Client"))
                    {
                        gcPoaOptionType.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                        gcMobileNoDp.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                        gcSMSFlag.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                    }
                    else
                    {
                        cbPOAOptionTypeComboBox.AutoComplete = true;
                        cbPOAOptionTypeComboBox.PopupWidth = 250;
                        cbPOAOptionTypeComboBox.ItemsSource = lstmodPOAOptionType;
                        cbPOAOptionTypeComboBox.DisplayMember = "PoaOptionType";
                        cbPOAOptionTypeComboBox.ValueMember = "PoaOptionType";
                        grdPOADetail.Columns["PoaOptionType"].EditSettings = cbPOAOptionTypeComboBox;
                    }
                }
            }
        }

        /// <summary>
        /// Used to Create Next Row In POA Activation Option Grid
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="view"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        bool ShouldChangeNextRowStarts(GridControl grid, TableView view, KeyEventArgs e)
        {
            // True for Tab pressed on any row but the last, where the last is taken as handle
            // VisibleRowCount - 1. With 3 visible rows, handles 0 and 1 qualify.
            return view.FocusedRowHandle != grid.VisibleRowCount - 1 &&
                (grdPOADetail.CurrentColumn.Visible) &&
               e.Key == Key.Tab;
        }

        /// <summary>
        /// Used to Create Next Row In POA Activation Option Grid
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="view"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        bool ShouldCreateNewRow(GridControl grid, TableView view, KeyEventArgs e)
        {
            // True for Tab in the last visible column of the last row. With 3 rows and 5 visible
            // columns, that is handle 2 with VisibleIndex 4.
            return view.FocusedRowHandle == grid.VisibleRowCount - 1 &&
                (grdPOADetail.CurrentColumn.Visible) &&
                   (grdPOADetail.CurrentColumn.VisibleIndex == view.VisibleColumns.Count - 1) &&
                   e.Key == Key.Tab;
        }

        /// <summary>
        /// Tab navigation in the POA grid during Add and Edit. Tab in the very last cell appends a
        /// blank row and moves to its HolderID cell. Tab on any row but the last commits the edit
        /// and moves down. Neither step runs while the view reports a validation error, and any
        /// exception is shown as an error message instead of propagating.
        /// </summary>
        private void grdPOADetail_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (crud.Equals("Edit") || crud.Equals("Add"))
                {
                    GridControl grid = sender as GridControl;
                    TableView view = grid.View as TableView;

                    if (ShouldCreateNewRow(grid, view, e))
                    {
                        if ((view.ValidationError == null) && (crud.Equals("Edit") || crud.Equals("Add")))
                        {
                            // CreateRow rebinds the grid, so the view then moves to the last row,
                            // which is the one just added.
                            CreateRow(0, string.Empty);
                            view.MoveLastRow();
                            grdPOADetail.CurrentColumn = grid.Columns["HolderID"];
                        }
                    }
                    else
                    {
                        if (ShouldChangeNextRowStarts(grid, view, e))
                        {
                            if ((view.ValidationError == null) && (crud.Equals("Edit") || crud.Equals("Add")))
                            {
                                // The edit is committed before the row changes so the typed value
                                // is kept.
                                grdPOADetail.View.CommitEditing();
                                if (e.Key == Key.Return)
                                    grdvwPoaDetail.MoveNextRow();
                                else if (e.Key == Key.Tab)
                                    grdvwPoaDetail.MoveNextRow();
                            }
                        }
                    }
                }
            }
            catch (Exception lcError) { MyMessageHelper.ShowError(lcError.Message); }
        }
        #endregion

        #endregion

        #region "POA Authorisation"

        /// <summary>
        /// Fixed authorisation-frequency options, filled once by FillAuthType. EnableControls
        /// treats an empty list as not yet loaded.
        /// </summary>
        List<modListAuthType> mmodListAuthType = new List<modListAuthType>();

        /// <summary>
        /// Same pending-flag table as the third-party section, applied to AuthTypeClicked. Like
        /// trading, it is refused for account types 2 and 4, with the same message.
        /// </summary>
        private void chkAuthType_Checked(object sender, RoutedEventArgs e)
        {
            if (!(AcctType.Equals(2) || AcctType.Equals(4)))
            {
                if (AllowAuthtypeChange == false)
                {
                    if (crud.Equals("Add"))
                    {
                        DataContextAuthorised.AuthTypeClicked = true;
                        EnbaleControls(false, "AuthType");
                    }
                    else if (crud.Equals("View"))
                    {
                        DataContextAuthorised.AuthTypeClicked = false;
                        EnbaleControls(true, "AuthType");
                        MyMessageHelper.ShowError(crud + " Mode is Activated");
                    }
                }
                else if (AllowAuthtypeChange == true)
                {
                    if (crud.Equals("Edit"))
                    {
                        DataContextAuthorised.AuthTypeClicked = true;
                        EnbaleControls(false, "AuthType");
                    }
                    else if (crud.Equals("Add"))
                    {
                        MyMessageHelper.ShowMessage("Previous Authorisation Change Request is Pending");
                    }
                    else
                    {
                        DataContextAuthorised.AuthTypeClicked = false;
                        EnbaleControls(true, "AuthType");
                        MyMessageHelper.ShowError(crud + " Mode is Activated");
                    }
                }
            }
            else
                MyMessageHelper.ShowMessage("Trading Activation is not Activated for " + AccountName);
        }

        /// <summary>
        /// Unticking in an editing mode clears AuthTypeClicked and locks the section.
        /// </summary>
        private void chkAuthType_Unchecked(object sender, RoutedEventArgs e)
        {
            if (crud.Equals("Edit") || crud.Equals("Add"))
            {
                DataContextAuthorised.AuthTypeClicked = false;
                EnbaleControls(true, "AuthType");
            }
        }

        #endregion

        #region "Point 1 : Form Accept Call"

        /// <summary>
        /// Collects the POA rows on accept. The buffer is used whenever it has rows, otherwise
        /// whatever the grid shows, otherwise the empty buffer. A new List is returned, so the
        /// caller can add or remove entries without touching the buffer, though the row objects
        /// themselves are shared.
        /// </summary>
        public List<modProfilePOAActivation> ClosePOADetails()
        {
            IEnumerable<modProfilePOAActivation> p;
            if (_lcBlankGrid.Count > 0)
                p = _lcBlankGrid;
            else if (grdPOADetail.ItemsSource != null)
                p = (IEnumerable<modProfilePOAActivation>)grdPOADetail.ItemsSource;
            else
                p = _lcBlankGrid;
            List<modProfilePOAActivation> q = new List<modProfilePOAActivation>(p);
            return q;
        }

        #endregion

        #region "GetPOAIDMast "

        /// <summary>
        /// Used to Load Combo ithe
        /// </summary>
        /// <param name="crud"></param>
        /// <param name="AccountType"></param>
        /// <param name="mastDP"></param>
        private void FillDetailsCombo(string crud, int AccountType, string mastDP)
        {
            // The parameters shadow the fields of the same names and repeat EnableControls' guard.
            // A new proxy is created per call and its completion handler subscribed. The wait
            // indicator stays on until _Proxy_ProfileMastDPIDCompleted turns it off.
            if ((crud.Equals("Edit") || crud.Equals("Add")) && mastDP != string.Empty)
            {
                if (!ShowTimer) ShowTimer = true;
                _Proxy = ServiceFactory.CreateDayToDayClient();
                _Proxy.ProfileMastDPIDAsync(AccountType, mastDP);
                _Proxy.ProfileMastDPIDCompleted += new EventHandler<ProfileMastDPIDCompletedEventArgs>(_Proxy_ProfileMastDPIDCompleted);
            }
        }

        /// <summary>
        /// Handles the master-list reply: it turns off the wait indicator and detaches itself.
        /// After a successful decompression it replaces the four lists in fixed order from
        /// containers 0 to 3, which must all be present. If decompression fails, the lists keep
        /// their earlier contents.
        /// </summary>
        void _Proxy_ProfileMastDPIDCompleted(object sender, ProfileMastDPIDCompletedEventArgs e)
        {
            ShowTimer = false;
            // A new delegate for the same method and target matches the subscribed one, so this
            // detaches it.
            _Proxy.ProfileMastDPIDCompleted -= new EventHandler<ProfileMastDPIDCompletedEventArgs>(_Proxy_ProfileMastDPIDCompleted);
            List<Model.ListContainer> _objList = new List<Model.ListContainer>();

            if (DeCompressor.Execute(e.Result, e.Error, out _objList))
            {
                lstmodPOAIDMast = DeCompressor.Execute<List<Model.modPOAIDMast>>(_objList[0].ListItem);
                lstmodPOAHolderNo = DeCompressor.Execute<List<Model.modPOAHolderNo>>(_objList[1].ListItem);
                lstmodPOAHolderType = DeCompressor.Execute<List<Model.modPOAHolderType>>(_objList[2].ListItem);
                lstmodPOAOptionType = DeCompressor.Execute<List<Model.modPOAOptionTypeMast>>(_objList[3].ListItem);
                // When the grid already has a source bound, the current column is reset to
                // HolderID.
                if (grdPOADetail.ItemsSource != null)
                {
                    grdPOADetail.CurrentColumn = grdPOADetail.Columns["HolderID"];
                }
            }
        }
        #endregion

        #region "Fill Authorisation Type"
        /// <summary>
        /// Used to Load Combo ithem
        /// </summary>
        private void FillAuthType()
        {
            // The body runs once: the Count guard stops repeated calls from the setter and from
            // EnableControls from adding duplicates. The four entries use the same text for value
            // and display, and the combo starts on the first, Daily.
            if (mmodListAuthType.Count == 0)
            {
                mmodListAuthType.Add(new modListAuthType { AuthType = "Daily", AuthTypeDesc = "Daily" });
                mmodListAuthType.Add(new modListAuthType { AuthType = "Monthly", AuthTypeDesc = "Monthly" });
                mmodListAuthType.Add(new modListAuthType { AuthType = "Quarterly", AuthTypeDesc = "Quarterly" });
                mmodListAuthType.Add(new modListAuthType { AuthType = "Yearly", AuthTypeDesc = "Yearly" });
                cbAuthType.ItemsSource = mmodListAuthType;
                cbAuthType.SelectedIndex = 0;
                cbAuthType.DisplayMember = "AuthType";
                cbAuthType.ValueMember = "AuthType";
            }
        }
        #endregion

        #region Common

        /// <summary>
        /// Fixed title returned for the IBaseControl interface.
        /// </summary>
        public string GetTitle()
        {
            return "Third Party Authorisation";
        }

        /// <summary>
        /// No default focus target, back stage, CRUD control or Excel parameters are supplied, and
        /// Dispose and IntializeCRUD do nothing.
        /// </summary>
        public Control DefaultFocusableControl
        {
            get { return null; }
        }
        public void Dispose()
        {
        }

        public AppControls.MyBackStage GetBackStageControl()
        {
            return null;
        }

        public Operations GetCRUDControl()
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

        #region Checkbox Event attaching
        /// <summary>
        /// Filled by the Loaded handlers below with the check box that raised them.
        /// </summary>
        public CheckEdit mcheckEdit = null;
        public CheckEdit mcheckEdit1 = null;
        public CheckEdit mcheckEdit2 = null;
        public CheckEdit mcheckEdit3 = null;
        public CheckEdit mcheckEdit5 = null;
        public CheckEdit mcheckEdit6 = null;

        /// <summary>
        /// Each Loaded handler removes its Checked and Unchecked handlers and then adds them again.
        /// WPF raises Loaded again when an element re-enters the visual tree, so this keeps exactly
        /// one of each attached.
        /// </summary>
        private void chkThirdPartyAuth_Loaded(object sender, RoutedEventArgs e)
        {
            mcheckEdit = (CheckEdit)sender;
            mcheckEdit.Checked -= new RoutedEventHandler(chkThirdPartyAuth_Checked);
            mcheckEdit.Unchecked -= new RoutedEventHandler(chkThirdPartyAuth_Unchecked);
            mcheckEdit.Checked += new RoutedEventHandler(chkThirdPartyAuth_Checked);
            mcheckEdit.Unchecked += new RoutedEventHandler(chkThirdPartyAuth_Unchecked);
        }
        /// <summary>
        /// Same remove-then-add wiring for the POA check box.
        /// </summary>
        private void chkPOAAct_Loaded(object sender, RoutedEventArgs e)
        {
            mcheckEdit1 = (CheckEdit)sender;
            mcheckEdit1.Checked -= new RoutedEventHandler(chkPOAAct_Checked);
            mcheckEdit1.Unchecked -= new RoutedEventHandler(chkPOAAct_Unchecked);
            mcheckEdit1.Checked += new RoutedEventHandler(chkPOAAct_Checked);
            mcheckEdit1.Unchecked += new RoutedEventHandler(chkPOAAct_Unchecked);
        }

        /// <summary>
        /// Same remove-then-add wiring for the authorisation-type check box.
        /// </summary>
        private void chkAuthType_Loaded(object sender, RoutedEventArgs e)
        {
            mcheckEdit2 = (CheckEdit)sender;
            mcheckEdit2.Checked -= new RoutedEventHandler(chkAuthType_Checked);
            mcheckEdit2.Unchecked -= new RoutedEventHandler(chkAuthType_Unchecked);
            mcheckEdit2.Checked += new RoutedEventHandler(chkAuthType_Checked);
            mcheckEdit2.Unchecked += new RoutedEventHandler(chkAuthType_Unchecked);
        }

        /// <summary>
        /// Same remove-then-add wiring for the trading check box.
        /// </summary>
        private void chkTrading_Loaded(object sender, RoutedEventArgs e)
        {
            mcheckEdit3 = (CheckEdit)sender;
            mcheckEdit3.Checked -= new RoutedEventHandler(chkTrading_Checked);
            mcheckEdit3.Unchecked -= new RoutedEventHandler(chkTrading_Unchecked);
            mcheckEdit3.Checked += new RoutedEventHandler(chkTrading_Checked);
            mcheckEdit3.Unchecked += new RoutedEventHandler(chkTrading_Unchecked);
        }

        /// <summary>
        /// Same remove-then-add wiring for the DP check box.
        /// </summary>
        private void chkDP_Loaded(object sender, RoutedEventArgs e)
        {
            mcheckEdit6 = (CheckEdit)sender;
            mcheckEdit6.Checked -= new RoutedEventHandler(chkDP_Checked);
            mcheckEdit6.Unchecked -= new RoutedEventHandler(chkDP_Unchecked);
            mcheckEdit6.Checked += new RoutedEventHandler(chkDP_Checked);
            mcheckEdit6.Unchecked += new RoutedEventHandler(chkDP_Unchecked);
        }
        #endregion
    }
}
