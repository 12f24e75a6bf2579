using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using Model;
using AppControls;
using System.Globalization;
using System.Windows.Markup;
using System.Windows.Threading;
using FenraTo.DayToDayProxy;
using FenraTo.AuthenticationProxy;
using System.ServiceModel;
using DevExpress.Xpf.Editors;

namespace FenraTo.DayToDay.ProfileChange
{
    public partial class ContactDetails : BaseControl, IBaseControl
    {
        /// <summary>
        /// Day-to-day service client shared by all service calls in this control; each call site
        /// replaces it with a fresh client, and each completion handler detaches itself through
        /// this field.
        /// </summary>
        FenraTo.DayToDayProxy.DayToDayServiceClient _Proxy = null;
        /// <summary>
        /// Country lookup filled by _Proxy_getAddCountryStateAddProofCompleted; FillDetails
        /// requests the whole lookup set only while this list is empty, so a successful load with
        /// countries is not repeated on later EnableControls calls.
        /// </summary>
        List<modCountry> lstCountry = new List<modCountry>();
        /// <summary>
        /// State lookup, bound by FillData to the permanent, correspondence and service state
        /// combos.
        /// </summary>
        public List<modState> lstState = new List<modState>();
        /// <summary>
        /// Address proof documents; the same list feeds both the permanent and the correspondence
        /// proof combos, each reading a different code field from the selected item.
        /// </summary>
        List<modAddressProof> lstmodAddressProof = new List<modAddressProof>();
        List<modIdProofDoc> lstmodIdProofDoc = new List<modIdProofDoc>();
        List<modKraNationalityCode> lstKraNationalityCode = new List<modKraNationalityCode>();
        List<modKraOccupation> lstKraOccupation = new List<modKraOccupation>();
        List<modKraDocSubmmission> lstKraDocSubmmission = new List<modKraDocSubmmission>();
        List<modKraGender> lstKraGender = new List<modKraGender>();
        List<modKraMaritailStatus> lstKraMaritailStatus = new List<modKraMaritailStatus>();
        List<modMobEmailRealMast> lstmodMobEmailRealMast = new List<modMobEmailRealMast>();
        /// <summary>
        /// Service request types from the getUccServReq call, bound to cboSMSActivation by the
        /// parameterless FillData when the SMS section is ticked.
        /// </summary>
        List<modUccServiceReq> mUccServiceReq = new List<modUccServiceReq>();
        /// <summary>
        /// Current mode, taken from the first field of the state string in EnableControls; an empty
        /// field becomes "View". The handlers compare it against "Add", "Edit" and "View" and do
        /// nothing for modes they do not list.
        /// </summary>
        string crud = string.Empty;
        /// <summary>
        /// Choices for the contact sub-field combo, appended in cbosubContact_Loaded.
        /// </summary>
        private List<modSubContactDetails> modSubContactDetailsList = new List<modSubContactDetails>();
        /// <summary>
        /// Snapshot of the correspondence address that chkCorr_Unchecked copies back into the live
        /// model; the host supplies it through DataContextSourceCorres_Old.
        /// </summary>
        modProfileContactChangeCorr modProfileContactChangeCorr_Old = new modProfileContactChangeCorr();
        /// <summary>
        /// Snapshot of the permanent address that chkCor_Unchecked copies back into the live model;
        /// supplied through DataContextSourcePer_Old.
        /// </summary>
        modProfileContactChangePer modProfileContactChangePer_Old = new modProfileContactChangePer();
        /// <summary>
        /// Its cFormnumber decides in chkEContract_Checked whether missing mobile or email raises
        /// an error.
        /// </summary>
        ComboFormNoDlts _modxUserDefined = new ComboFormNoDlts(); // Document Service For UCC
        List<modProfilepanupdate> _modPANNOMast = new List<modProfilepanupdate>();
        public bool ContactDetailsLoaded = false;
        /// <summary>
        /// Authentication service client used only for the PAN detail lookup started by
        /// btnPanCheck_Click.
        /// </summary>
        FenraTo.AuthenticationProxy.AuthenticationServiceClient _PanProxy = null;

        /// <summary>
        /// Last item picked in cboSMSActivation, kept after the selection checks pass or fail.
        /// </summary>
        modUccServiceReq selectedSmsItem = null;

        /// <summary>
        /// Sets fixed date ranges on every date editor after the XAML is built, so the editors
        /// exist when their bounds are assigned.
        /// </summary>
        public ContactDetails()
        {
            InitializeComponent();
            // The lower bound is parsed with an explicit en-GB culture and exact day/month/year
            // format, so the result does not depend on the machine's regional settings.
            corrDtofIssue.MinValue = DateTime.ParseExact("01/01/1900", "dd/MM/yyyy", new CultureInfo("en-GB"));
            corrDtofIssue.MaxValue = DateTime.MaxValue;
            corrDtofExp.MinValue = DateTime.ParseExact("01/01/1900", "dd/MM/yyyy", new CultureInfo("en-GB"));
            corrDtofExp.MaxValue = DateTime.MaxValue;
            dtClientProof.MinValue = DateTime.ParseExact("01/01/1900", "dd/MM/yyyy", new CultureInfo("en-GB"));
            dtClientProof.MaxValue = DateTime.MaxValue;
            dtClientExp.MinValue = DateTime.ParseExact("01/01/1900", "dd/MM/yyyy", new CultureInfo("en-GB"));
            dtClientExp.MaxValue = DateTime.MaxValue;
            IDDtofIssue.MinValue = DateTime.ParseExact("01/01/1900", "dd/MM/yyyy", new CultureInfo("en-GB"));
            IDDtofIssue.MaxValue = DateTime.MaxValue;
            IDExpDate.MinValue = DateTime.ParseExact("01/01/1900", "dd/MM/yyyy", new CultureInfo("en-GB"));
            IDExpDate.MaxValue = DateTime.MaxValue;
            BirthDate.MinValue = DateTime.ParseExact("01/01/1900", "dd/MM/yyyy", new CultureInfo("en-GB"));
            // Birth date may not be later than the day the control was constructed; the bound is
            // not refreshed afterwards.
            BirthDate.MaxValue = DateTime.Today;
        }

        #region Properties

        /// <summary>
        /// Model for the whole layout; the getter returns null when the DataContext holds another
        /// type. Setting null before the value makes bindings re-read even when the same instance
        /// is assigned again.
        /// </summary>
        public modProfileContactChange DataContextSource
        {
            get
            {
                return LayoutRoot.DataContext as modProfileContactChange;
            }
            set
            {
                LayoutRoot.DataContext = null;
                LayoutRoot.DataContext = value;
            }
        }

        /// <summary>
        /// Model for the permanent address group; the same null-then-value assignment forces its
        /// bindings to refresh.
        /// </summary>
        public modProfileContactChangePer DataContextSourcePermanent
        {
            get
            {
                return lytGrpPerAdd.DataContext as modProfileContactChangePer;
            }
            set
            {
                lytGrpPerAdd.DataContext = null;
                lytGrpPerAdd.DataContext = value;
            }
        }

        /// <summary>
        /// Model for the correspondence address group, bound to lytGrpPerCorr.
        /// </summary>
        public modProfileContactChangeCorr DataContextSourceCorres
        {
            get
            {
                return lytGrpPerCorr.DataContext as modProfileContactChangeCorr;
            }
            set
            {
                lytGrpPerCorr.DataContext = null;
                lytGrpPerCorr.DataContext = value;
            }
        }

        /// <summary>
        /// Plain field access; the unchecking handlers read from this snapshot, so it must be set
        /// before a correspondence box is unticked.
        /// </summary>
        public modProfileContactChangeCorr DataContextSourceCorres_Old
        {
            get { return modProfileContactChangeCorr_Old; }
            set
            {
                modProfileContactChangeCorr_Old = null;
                modProfileContactChangeCorr_Old = value;
            }
        }
        public modProfileContactChangePer DataContextSourcePer_Old
        {
            get
            {
                return modProfileContactChangePer_Old;
            }
            set
            {
                modProfileContactChangePer_Old = null;
                modProfileContactChangePer_Old = value;
            }
        }

        /// <summary>
        /// Model for the ID proof group; the date and popup handlers dereference it, so it must be
        /// assigned before they run.
        /// </summary>
        public modProfileIDProof DataContextId
        {
            get
            {
                return lytGrpIDProof.DataContext as modProfileIDProof;
            }
            set
            {
                lytGrpIDProof.DataContext = null;
                lytGrpIDProof.DataContext = value;
            }
        }

        /// <summary>
        /// Model for the KRA group; chkKRADetails_Loaded reads its KRAChange flag, so it must be
        /// assigned before that editor loads.
        /// </summary>
        public modProfileKRADetails DataContextKRA
        {
            get
            {
                return lytGrpKRAData.DataContext as modProfileKRADetails;
            }
            set
            {
                lytGrpKRAData.DataContext = null;
                lytGrpKRAData.DataContext = value;
            }
        }
        public modProfileDormantActivation DataContextSourceDormantActivation
        {
            get
            {
                return lytgrpDormant.DataContext as modProfileDormantActivation;
            }
            set
            {
                lytgrpDormant.DataContext = null;
                lytgrpDormant.DataContext = value;
            }
        }
        public modProfileSmsType DataContextSourceSMS
        {
            get
            {
                return lytsmsActi.DataContext as modProfileSmsType;
            }
            set
            {
                lytsmsActi.DataContext = null;
                lytsmsActi.DataContext = value;
            }
        }
        /// <summary>
        /// Unlike the other section properties, the setter assigns directly without clearing first,
        /// so reassigning the same instance does not refresh its bindings.
        /// </summary>
        public modProfileEcontractDiet DataContextSourceContract
        {
            get
            {
                return lyteContract.DataContext as modProfileEcontractDiet;
            }
            set
            {
                lyteContract.DataContext = value;
            }
        }
        public modProfilepanupdate DataContextSourcepanupdation
        {
            get
            {
                return lytgrppanupdate.DataContext as modProfilepanupdate;
            }
            set
            {
                lytgrppanupdate.DataContext = null;
                lytgrppanupdate.DataContext = value;
            }
        }

        /// <summary>
        /// Holds the form-number details read by chkEContract_Checked.
        /// </summary>
        public ComboFormNoDlts DataContextSourceUserDefined
        {
            get
            {
                return _modxUserDefined;
            }
            set
            {
                _modxUserDefined = null;
                _modxUserDefined = value;
            }
        }

        public List<modProfilepanupdate> DataContextPANMast
        {
            get
            {
                return _modPANNOMast;
            }
            set
            {
                _modPANNOMast = null;
                _modPANNOMast = value;
            }
        }

        #endregion

        #region UCC SMS Service Request Selection
        /// <summary>
        /// Checks that the contact fields needed by the chosen service type are filled, and clears
        /// the choice with an error when they are not.
        /// </summary>
        private void cboSMSActivation_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            // Setting SelectedIndex to -1 below raises this handler again; this guard ends that
            // second call before any check runs.
            if (cboSMSActivation.SelectedIndex < 0)
            {
                return;
            }

            // Type strings "Sms", "Email" and "Sms+Email" each need their matching contact field;
            // any other value passes with no check.
            selectedSmsItem = (modUccServiceReq)cboSMSActivation.SelectedItem;
            if (selectedSmsItem != null && selectedSmsItem.UccServiceReq == "Sms")
            {
                if (string.IsNullOrWhiteSpace(DataContextSource.MobileNumber))
                {
                    MyMessageHelper.ShowError("Mobile No can not be left blank");
                    cboSMSActivation.SelectedIndex = -1;
                    return;
                }
            }
            else if (selectedSmsItem != null && selectedSmsItem.UccServiceReq == "Email")
            {
                if (string.IsNullOrWhiteSpace(DataContextSource.Email))
                {
                    MyMessageHelper.ShowError("Email Id can not be left blank");
                    cboSMSActivation.SelectedIndex = -1;
                    return;
                }
            }
            else if (selectedSmsItem != null && selectedSmsItem.UccServiceReq == "Sms+Email")
            {
                if (string.IsNullOrWhiteSpace(DataContextSource.MobileNumber) || string.IsNullOrWhiteSpace(DataContextSource.Email))
                {
                    MyMessageHelper.ShowError("Mobile No or Email Id can not be left blank");
                    cboSMSActivation.SelectedIndex = -1;
                    return;
                }
            }
        }
        #endregion

        #region Corres Address
        /// <summary>
        /// Decides from crud and AddressChange whether the correspondence section opens for
        /// editing: Add opens it when no change is on record, Edit opens it when one is, Add with a
        /// change on record only reports a pending request, and other combinations lock it.
        /// </summary>
        private void chkCorr_Checked(object sender, RoutedEventArgs e)
        {
            // AddressChange comes from the second field of the state string; with it false and
            // crud "Edit", none of the branches below run.
            if (!AddressChange)
            {
                // on Add
                if (crud.Equals("Add"))
                {
                    DataContextSourceCorres.AddressChangeCorr = true;
                    EnbaleControls(false, "Corr");
                    txtcorAdd1.SetIsRequired(true);
                    txtcorAdd2.SetIsRequired(true);
                    txtcorCity.SetIsRequired(true);
                    txtcorPinCode.SetIsRequired(true);
                    // Binds the country, state, proof and service-state combos to the lookup lists
                    // as they stand now, so this works only after the lookup load has finished.
                    FillData("CorrespondenceAddress");
                    // Ticking the correspondence address also makes the KRA details checkbox
                    // available.
                    if (mCheckEdit3 != null) mCheckEdit3.IsEnabled = true;
                }
                else if (crud.Equals("View"))
                {
                    DataContextSourceCorres.AddressChangeCorr = false;
                    txtcorAdd1.SetIsRequired(false);
                    txtcorAdd2.SetIsRequired(false);
                    txtcorCity.SetIsRequired(false);
                    txtcorPinCode.SetIsRequired(false);
                    EnbaleControls(true, "Corr");
                    MyMessageHelper.ShowError(crud + " Mode is Activated");
                }
            }
            else if (AddressChange)
            {
                // In Edit mode the second address line is not marked required, unlike in Add mode.
                if (crud.Equals("Edit"))
                {
                    DataContextSourceCorres.AddressChangeCorr = true;
                    txtcorAdd1.SetIsRequired(true);
                    txtcorCity.SetIsRequired(true);
                    txtcorPinCode.SetIsRequired(true);
                    EnbaleControls(false, "Corr");
                    FillData("CorrespondenceAddress");
                    if (mCheckEdit3 != null) mCheckEdit3.IsEnabled = true;
                }
                else if (crud.Equals("Add"))
                {
                    // Only a message is shown; the change flag and lock state of the section are
                    // left as they were.
                    MyMessageBox objError = MyMessageHelper.ShowMessage("Previous Corresspondence Address Change Request is Pending", null);
                    if (mCheckEdit3 != null) mCheckEdit3.IsEnabled = false;
                }
                else
                {
                    // Any mode other than Add or Edit (normally View) forces the section back to
                    // read-only and clears all requirements.
                    DataContextSourceCorres.AddressChangeCorr = false;
                    txtcorAdd1.SetIsRequired(false);
                    txtcorAdd2.SetIsRequired(false);
                    txtcorCity.SetIsRequired(false);
                    txtcorPinCode.SetIsRequired(false);
                    EnbaleControls(true, "Corr");
                    MyMessageHelper.ShowError(crud + " Mode is Activated");
                }
            }
        }

        /// <summary>
        /// Restores every correspondence field from the snapshot, clears the change flag and
        /// relocks the section, discarding edits made while it was ticked.
        /// </summary>
        private void chkCorr_Unchecked(object sender, RoutedEventArgs e)
        {
            if (crud.Equals("Edit") || crud.Equals("Add"))
            {
                DataContextSourceCorres.CorrosAddress1 = modProfileContactChangeCorr_Old.CorrosAddress1;
                DataContextSourceCorres.CorrosAddress2 = modProfileContactChangeCorr_Old.CorrosAddress2;
                DataContextSourceCorres.CorrosAddress3 = modProfileContactChangeCorr_Old.CorrosAddress3;
                DataContextSourceCorres.CorrosCountry = modProfileContactChangeCorr_Old.CorrosCountry;
                DataContextSourceCorres.CorrosState = modProfileContactChangeCorr_Old.CorrosState;
                DataContextSourceCorres.CorrosCity = modProfileContactChangeCorr_Old.CorrosCity;
                DataContextSourceCorres.CorrosPin = modProfileContactChangeCorr_Old.CorrosPin;
                DataContextSourceCorres.CorrosProofCode = modProfileContactChangeCorr_Old.CorrosProofCode;
                DataContextSourceCorres.CorrosProofDesc = modProfileContactChangeCorr_Old.CorrosProofDesc;
                DataContextSourceCorres.CorrosProofDate = modProfileContactChangeCorr_Old.CorrosProofDate;
                DataContextSourceCorres.CorrosProofID = modProfileContactChangeCorr_Old.CorrosProofID;
                DataContextSourceCorres.CorrosClosureProofDate = modProfileContactChangeCorr_Old.CorrosClosureProofDate;

                DataContextSourceCorres.AddressChangeCorr = false;
                // The KRA checkbox is disabled again, matching the enable done when the section
                // was ticked.
                if (this.mCheckEdit3 != null) this.mCheckEdit3.IsEnabled = false;
                txtcorAdd1.SetIsRequired(false);
                txtcorAdd2.SetIsRequired(false);
                txtcorCity.SetIsRequired(false);
                txtcorPinCode.SetIsRequired(false);
                EnbaleControls(true, "Corr");
            }
        }
        #endregion

        #region Permanent Address
        /// <summary>
        /// Same mode rules as chkCorr_Checked for the permanent address, except that with no change
        /// on record only Add mode does anything.
        /// </summary>
        private void chkPer_Checked(object sender, RoutedEventArgs e)
        {
            if (!this.AddressChange)
            {
                // on Add
                if (crud.Equals("Add"))
                {
                    DataContextSourcePermanent.AddressChangePer = true;
                    txtPerAdd1.SetIsRequired(true);
                    txtperCity.SetIsRequired(true);
                    txtperPinCode.SetIsRequired(true);
                    EnbaleControls(false, "Per");
                    // Binds the permanent-address combos to the current lookup lists.
                    FillData("PermanentAddress");
                }
            }
            else if (this.AddressChange)
            {
                if (crud.Equals("Edit"))
                {
                    DataContextSourcePermanent.AddressChangePer = true;
                    txtPerAdd1.SetIsRequired(true);
                    txtperCity.SetIsRequired(true);
                    txtperPinCode.SetIsRequired(true);
                    EnbaleControls(false, "Per");
                    FillData("PermanentAddress");
                }
                else if (crud.Equals("Add"))
                {
                    // Only reports the pending request; nothing is unlocked.
                    MyMessageBox objError = MyMessageHelper.ShowMessage("Previous Permanent Address Change Request is Pending", null);
                }
                else
                {
                    DataContextSourcePermanent.AddressChangePer = false;
                    txtPerAdd1.SetIsRequired(false);
                    txtperCity.SetIsRequired(false);
                    txtperPinCode.SetIsRequired(false);
                    EnbaleControls(true, "Per");
                    MyMessageHelper.ShowError(crud + " Mode is Activated");
                }
            }
        }

        /// <summary>
        /// Clears requirements and the change flag, then relocks the section.
        /// </summary>
        private void chkPer_Unchecked(object sender, RoutedEventArgs e)
        {
            if (crud.Equals("Edit") || crud.Equals("Add"))
            {
                txtPerAdd1.SetIsRequired(false);
                txtperCity.SetIsRequired(false);
                txtperPinCode.SetIsRequired(false);

                DataContextSourcePermanent.AddressChangePer = false;
                // Unticking the "same as correspondence" box raises chkCor_Unchecked when it was
                // ticked, which copies the permanent address back from its snapshot.
                if (this.mCheckEdit2 != null) mCheckEdit2.IsChecked = false;
                EnbaleControls(true, "Per");
            }
        }
        #endregion

        #region Contact Information
        /// <summary>
        /// Opens the contact section for editing under the same Add/Edit and pending-flag rules
        /// used for the address sections, and makes the KRA checkbox available.
        /// </summary>
        private void chkContact_Checked(object sender, RoutedEventArgs e)
        {
            if (!this.ContactChange)
            {
                if (crud.Equals("Add"))
                {
                    // mCheckEdit3 is set by chkKRADetails_Loaded; unlike the address handlers this
                    // one does not check it for null.
                    mCheckEdit3.IsEnabled = true;
                    // When the form type allows a segment request, the handler stops here, so
                    // bContactChange stays false and the sub-field combo stays read-only even
                    // though the KRA box was enabled.
                    if (mfilter != null && mfilter.Any(x => x.CREQUESTDESC == "Segment Request")) return;
                    DataContextSource.bContactChange = true;
                    // Unlocking the sub-field combo lets the user choose which contact fields to
                    // open; cbosubContact_PopupClosed then unlocks only those.
                    mComboBoxEdit.IsReadOnly = false;
                }
            }
            else if (this.ContactChange)
            {
                if (crud.Equals("Edit"))
                {
                    mCheckEdit3.IsEnabled = true;
                    if (mfilter != null && mfilter.Any(x => x.CREQUESTDESC == "Segment Request")) return;
                    DataContextSource.bContactChange = true;
                    mComboBoxEdit.IsReadOnly = false;
                }
                else if (crud.Equals("Add"))
                {
                    MyMessageBox objError = MyMessageHelper.ShowMessage("Previous Contact Change Request is Pending", null);
                    mCheckEdit3.IsEnabled = false;
                }
                else
                {
                    DataContextSource.bContactChange = false;
                    mComboBoxEdit.IsReadOnly = true;
                    // Every contact editor is locked at once because no sub-field choice should
                    // remain open outside Add or Edit.
                    txtResiNo.IsReadOnly = chkNoEmail.IsReadOnly = chkNoMobile.IsReadOnly = Email2.IsReadOnly = Email1.IsReadOnly = txtStdCode.IsReadOnly = txtFaxNo.IsReadOnly = txtMobile2.IsReadOnly = txtOfficeNo.IsReadOnly = MobileNo.IsReadOnly = true;
                    MyMessageHelper.ShowError(crud + " Mode is Activated");
                }
            }
        }
        /// <summary>
        /// Drops the contact change, relocks the sub-field combo and clears its text so no
        /// sub-field remains selected.
        /// </summary>
        private void chkContact_Unchecked(object sender, RoutedEventArgs e)
        {
            if (crud.Equals("Edit") || crud.Equals("Add"))
            {
                DataContextSource.bContactChange = false;
                mCheckEdit3.IsEnabled = false;
                mComboBoxEdit.IsReadOnly = true;
                mComboBoxEdit.Text = "";
            }
        }

        #endregion

        #region ID Proof
        /// <summary>
        /// Opens the ID proof section under the same mode rules, binds the ID proof lookup and
        /// moves focus to its combo.
        /// </summary>
        private void chkIdProof_Checked(object sender, RoutedEventArgs e)
        {
            if (!this.IDChange)
            {
                if (crud.Equals("Add"))
                {
                    DataContextId.bProofChange = true;
                    EnbaleControls(false, "ID");
                    FillData("ID");
                    cbIDProof.SetIsRequired(true);
                    // Null input is refused, but AllowLeaveEditor still lets focus leave the combo
                    // while its value is invalid.
                    cbIDProof.AllowNullInput = false;
                    cbIDProof.InvalidValueBehavior = DevExpress.Xpf.Editors.Validation.InvalidValueBehavior.AllowLeaveEditor;
                    cbIDProof.Focus();
                }
            }
            else if (this.IDChange)
            {
                if (crud.Equals("Edit"))
                {
                    DataContextId.bProofChange = true;
                    EnbaleControls(false, "ID");
                    FillData("ID");
                    cbIDProof.SetIsRequired(true);
                    cbIDProof.AllowNullInput = false;
                    cbIDProof.InvalidValueBehavior = DevExpress.Xpf.Editors.Validation.InvalidValueBehavior.AllowLeaveEditor;
                    cbIDProof.Focus();
                }
                else if (crud.Equals("Add"))
                {
                    // Only reports the pending request; nothing is unlocked.
                    MyMessageBox objError = MyMessageHelper.ShowMessage("Previous ID Change Request is Pending", null);
                }
                else
                {
                    DataContextId.bProofChange = false;
                    EnbaleControls(true, "ID");
                    MyMessageHelper.ShowError(crud + " Mode is Activated");
                }
            }
        }

        /// <summary>
        /// Clears the ID change flag and relocks the section; the entered values are not reset.
        /// </summary>
        private void chkIdProof_Unchecked(object sender, RoutedEventArgs e)
        {
            if (crud.Equals("Edit") || crud.Equals("Add"))
            {
                DataContextId.bProofChange = false;
                EnbaleControls(true, "ID");
            }
        }
        #endregion

        #region Common Contact Address
        /// <summary>
        /// Copies every correspondence field into the permanent address, but only when the
        /// permanent section is already ticked for change and the mode is Edit or Add.
        /// </summary>
        private void chkCor_Checked(object sender, RoutedEventArgs e)
        {
            if (crud.Equals("Edit") || crud.Equals("Add"))
                if (DataContextSourcePermanent.AddressChangePer)
                {
                    DataContextSourcePermanent.ClientAddress1 = DataContextSourceCorres.CorrosAddress1;
                    DataContextSourcePermanent.ClientAddress2 = DataContextSourceCorres.CorrosAddress2;
                    DataContextSourcePermanent.ClientAddress3 = DataContextSourceCorres.CorrosAddress3;
                    DataContextSourcePermanent.ClientCountry = DataContextSourceCorres.CorrosCountry;
                    DataContextSourcePermanent.ClientState = DataContextSourceCorres.CorrosState;
                    DataContextSourcePermanent.ClientCity = DataContextSourceCorres.CorrosCity;
                    DataContextSourcePermanent.ClientPin = DataContextSourceCorres.CorrosPin;
                    DataContextSourcePermanent.ClientProofCode = DataContextSourceCorres.CorrosProofCode;
                    DataContextSourcePermanent.ClientProofDesc = DataContextSourceCorres.CorrosProofDesc;
                    DataContextSourcePermanent.ClientProofDate = DataContextSourceCorres.CorrosProofDate;
                    DataContextSourcePermanent.ClientProofID = DataContextSourceCorres.CorrosProofID;
                    DataContextSourcePermanent.ClientClosureProofDate = DataContextSourceCorres.CorrosClosureProofDate;
                }
        }

        /// <summary>
        /// Restores every permanent field from its snapshot in Edit or Add mode, undoing the copy
        /// made by chkCor_Checked.
        /// </summary>
        private void chkCor_Unchecked(object sender, RoutedEventArgs e)
        {
            if (crud.Equals("Edit") || crud.Equals("Add"))
            {
                DataContextSourcePermanent.ClientAddress1 = modProfileContactChangePer_Old.ClientAddress1;
                DataContextSourcePermanent.ClientAddress2 = modProfileContactChangePer_Old.ClientAddress2;
                DataContextSourcePermanent.ClientAddress3 = modProfileContactChangePer_Old.ClientAddress3;
                DataContextSourcePermanent.ClientCountry = modProfileContactChangePer_Old.ClientCountry;
                DataContextSourcePermanent.ClientState = modProfileContactChangePer_Old.ClientState;
                DataContextSourcePermanent.ClientCity = modProfileContactChangePer_Old.ClientCity;
                DataContextSourcePermanent.ClientPin = modProfileContactChangePer_Old.ClientPin;
                DataContextSourcePermanent.ClientProofCode = modProfileContactChangePer_Old.ClientProofCode;
                DataContextSourcePermanent.ClientProofDesc = modProfileContactChangePer_Old.ClientProofDesc;
                DataContextSourcePermanent.ClientProofDate = modProfileContactChangePer_Old.ClientProofDate;
                DataContextSourcePermanent.ClientProofID = modProfileContactChangePer_Old.ClientProofID;
                DataContextSourcePermanent.ClientClosureProofDate = modProfileContactChangePer_Old.ClientClosureProofDate;
            }
        }
        #region Kra Details
        /// <summary>
        /// In Edit or Add mode marks the KRA section as changed, unlocks it and makes its fields
        /// required; in any other mode clears the flag and relocks.
        /// </summary>
        private void chkKRADetails_Checked(object sender, RoutedEventArgs e)
        {
            if (crud.Equals("Edit") || crud.Equals("Add"))
            {
                DataContextKRA.KRAChange = true;
                EnbaleControls(false, "KRA");

                //KRA Status Checks
                if (!string.IsNullOrEmpty(DataContextKRA.CENTITYCODE) && DataContextKRA.CENTITYCODE == "N")
                {
                    KRAFatherName.SetIsRequired(false);
                    cboKraMaritalStatus.SetIsRequired(false);
                    cboKraGender.SetIsRequired(false);
                }
                else
                {
                    KRAFatherName.SetIsRequired(true);
                    cboKraGender.SetIsRequired(true);
                    cboKraMaritalStatus.SetIsRequired(true);
                }
                cboKraNationality.SetIsRequired(true);
                BirthDate.SetIsRequired(true);
                cboKraOccupation.SetIsRequired(true);
                cboKraDocumentCode.SetIsRequired(true);
                KraIPVPersonName.SetIsRequired(true);
                KraIPVPersonDesig.SetIsRequired(true);
                KraIPVOrg.SetIsRequired(true);
            }
            else
            {
                // The null check matters because this branch can run before the KRA model is
                // assigned.
                if (DataContextKRA != null)
                {
                    DataContextKRA.KRAChange = false;
                    KRAFatherName.SetIsRequired(false);
                    cboKraMaritalStatus.SetIsRequired(false);
                    cboKraNationality.SetIsRequired(false);
                    BirthDate.SetIsRequired(false);
                    cboKraGender.SetIsRequired(false);
                    cboKraOccupation.SetIsRequired(false);
                    cboKraDocumentCode.SetIsRequired(false);
                    KraIPVPersonName.SetIsRequired(false);
                    KraIPVPersonDesig.SetIsRequired(false);
                    KraIPVOrg.SetIsRequired(false);
                    EnbaleControls(true, "KRA");
                }
            }
        }

        /// <summary>
        /// Unlike the checked handler, this runs in every mode, so unticking always clears the
        /// flag, drops all KRA requirements and relocks.
        /// </summary>
        private void chkKRADetails_Unchecked(object sender, RoutedEventArgs e)
        {
            if (DataContextKRA != null)
            {
                DataContextKRA.KRAChange = false;
                KRAFatherName.SetIsRequired(false);
                cboKraMaritalStatus.SetIsRequired(false);
                cboKraNationality.SetIsRequired(false);
                BirthDate.SetIsRequired(false);
                cboKraGender.SetIsRequired(false);
                cboKraOccupation.SetIsRequired(false);
                cboKraDocumentCode.SetIsRequired(false);
                KraIPVPersonName.SetIsRequired(false);
                KraIPVPersonDesig.SetIsRequired(false);
                KraIPVOrg.SetIsRequired(false);
                EnbaleControls(true, "KRA");
            }
        }

        #endregion
        #endregion

        #region Combo Checkbox Changes
        /// <summary>
        /// ValueMember stores the description in the bound field; this copies the matching proof
        /// code from the selected lookup item into the model.
        /// </summary>
        private void cbPerProofDoc_PopupClosed(object sender, ClosePopupEventArgs e)
        {
            if (cbPerProofDoc.ItemsSource != null && cbPerProofDoc.SelectedItem != null)
                DataContextSourcePermanent.ClientProofCode = (cbPerProofDoc.SelectedItem as modAddressProof).ClientProofCode;
        }

        /// <summary>
        /// Same as the permanent proof handler, but takes CorrosProofCode from the shared address
        /// proof item.
        /// </summary>
        private void cbCorrProofDoc_PopupClosed(object sender, ClosePopupEventArgs e)
        {
            if (cbCorrProofDoc.ItemsSource != null && cbCorrProofDoc.SelectedItem != null)
                DataContextSourceCorres.CorrosProofCode = (cbCorrProofDoc.SelectedItem as modAddressProof).CorrosProofCode;
        }

        /// <summary>
        /// For INDIA the state combo is enabled; any other country sets the state to "OTHERS",
        /// clears city and PIN and disables the state combo.
        /// </summary>
        private void cbCorrCountry_LostFocus(object sender, RoutedEventArgs e)
        {

            if (cbCorrCountry.ItemsSource != null && cbCorrCountry.SelectedItem != null)
            {
                if (DataContextSourceCorres.CorrosCountry.Equals("INDIA"))
                    cbCorrState.IsEnabled = true;
                else
                {
                    DataContextSourceCorres.CorrosState = "OTHERS";
                    DataContextSourceCorres.CorrosCity = string.Empty;
                    DataContextSourceCorres.CorrosPin = string.Empty;
                    cbCorrState.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// Same rule for the permanent address, with the condition written the other way round.
        /// </summary>
        private void cbPerCountry_LostFocus(object sender, RoutedEventArgs e)
        {
            if (cbPerCountry.ItemsSource != null && cbPerCountry.SelectedItem != null)
            {
                if (!DataContextSourcePermanent.ClientCountry.Equals("INDIA"))
                {
                    DataContextSourcePermanent.ClientState = "OTHERS";
                    DataContextSourcePermanent.ClientCity = string.Empty;
                    DataContextSourcePermanent.ClientPin = string.Empty;
                    cbPerState.IsEnabled = false;
                }
                else
                    cbPerState.IsEnabled = true;
            }
        }


        #endregion

        #region Address Validations
        /// <summary>
        /// LostFocus is a routed event that can fire while focus moves between parts of the editor;
        /// the IsKeyboardFocusWithin check limits validation to focus actually leaving it.
        /// </summary>
        private void txtcorAdd1_LostFocus(object sender, RoutedEventArgs e)
        {
            if (!txtcorAdd1.IsKeyboardFocusWithin)
            {
                if (crud.Equals("Edit") || crud.Equals("Add"))
                {
                    string str = string.Empty;
                    // Blank text skips validation entirely, so emptiness is left to the
                    // required-field marking.
                    if (!string.IsNullOrWhiteSpace(DataContextSourceCorres.CorrosAddress1))
                        str = getAddressValidation(DataContextSourceCorres.CorrosAddress1, "Address1");

                    if (!string.IsNullOrWhiteSpace(str))
                        MyMessageHelper.ShowMessageAlert(str, txtcorAdd1);
                }
            }
        }

        private void txtcorAdd2_LostFocus(object sender, RoutedEventArgs e)
        {
            if (!txtcorAdd2.IsKeyboardFocusWithin)
            {
                if (crud.Equals("Edit") || crud.Equals("Add"))
                {
                    string str = string.Empty;
                    if (!string.IsNullOrWhiteSpace(DataContextSourceCorres.CorrosAddress2))
                        str = getAddressValidation(DataContextSourceCorres.CorrosAddress2, "Address2");

                    if (!string.IsNullOrWhiteSpace(str))
                        MyMessageHelper.ShowMessageAlert(str, txtcorAdd2);
                }
            }
        }

        private void txtPerAdd1_LostFocus(object sender, RoutedEventArgs e)
        {
            if (!txtPerAdd1.IsKeyboardFocusWithin)
            {
                if (crud.Equals("Edit") || crud.Equals("Add"))
                {
                    string str = string.Empty;
                    if (!string.IsNullOrWhiteSpace(DataContextSourcePermanent.ClientAddress1))
                        str = getAddressValidation(DataContextSourcePermanent.ClientAddress1, "Address1");

                    if (!string.IsNullOrWhiteSpace(str))
                        MyMessageHelper.ShowMessageAlert(str, txtPerAdd1);
                }
            }
        }

        private void txtPerAdd2_LostFocus(object sender, RoutedEventArgs e)
        {
            if (!txtPerAdd2.IsKeyboardFocusWithin)
            {
                if (crud.Equals("Edit") || crud.Equals("Add"))
                {
                    string str = string.Empty;
                    if (!string.IsNullOrWhiteSpace(DataContextSourcePermanent.ClientAddress2))
                        str = getAddressValidation(DataContextSourcePermanent.ClientAddress2, "Address2");

                    if (!string.IsNullOrWhiteSpace(str))
                        MyMessageHelper.ShowMessageAlert(str, txtPerAdd2);
                }
            }
        }

        /// <summary>
        /// Returns an empty string when the address passes, otherwise one message; a later check
        /// overwrites an earlier message. "ab" gives the length message, "12345" as Address1 gives
        /// the alphanumeric message, and "123" as Address1 also ends with the alphanumeric message.
        /// For Address2 the digit check applies only at exactly five characters, so "123456"
        /// passes.
        /// </summary>
        private string getAddressValidation(string tcAddress, string tcAddType)
        {
            string str = string.Empty;
            // Matches strings made only of digits, including the empty string.
            Regex objRegex = new Regex("^[0-9]*$");
            if (tcAddress.Length < 5)
                str = "Address cannot be less than 5 Characters";

            if (tcAddType == "Address1")
            {
                if (objRegex.IsMatch(tcAddress))
                    str = "Only Alphanumeric Characters Allowed";
            }
            else
            {
                if (tcAddress.Length == 5)
                {
                    if (objRegex.IsMatch(tcAddress))
                        str = "Only Alphanumeric Characters Allowed";
                }
            }
            return str;
        }

        /// <summary>
        /// Returns an empty string or "Invalid GST Number"; the caller is txtGSTNumber_Validate.
        /// </summary>
        private string getGSTNoValidation(string tcGSTNo)
        {
            string str = string.Empty;
            // The PAN is read from the PAN updation section, so the comparison uses whatever PAN
            // is currently bound there.
            string PanNo = DataContextSourcepanupdation.PanUpdation;
            // A GST number carries the PAN in characters 3–12 (Substring(2, 10)). The caller
            // guarantees at least 15 characters, so the substring cannot run past the end. A null
            // PAN is skipped, so no message is produced.
            if (PanNo != null && tcGSTNo.Substring(2, 10) != PanNo)
                str = "Invalid GST Number";
            return str;
        }

        /// <summary>
        /// On an explicit save, asks the service whether a GST number is registered for the chosen
        /// service state.
        /// </summary>
        private void cbServiceState_Validate(object sender, DevExpress.Xpf.Editors.ValidationEventArgs e)
        {
            if (e.UpdateSource == DevExpress.Xpf.Editors.Validation.Native.UpdateEditorSource.ExplicitSave)
            {
                // This compares references, not text, so a state equal in text to ClientCode but
                // held in another string instance still counts as different.
                if ((object)ClientCode != e.Value)
                {
                    if (!string.IsNullOrEmpty(Convert.ToString(e.Value)))
                    {
                        ShowTimer = true;
                        _Proxy = ServiceFactory.CreateDayToDayClient();
                        _Proxy.getServiceBrGSTNoAsync(Convert.ToString(e.Value));
                        _Proxy.getServiceBrGSTNoCompleted += new EventHandler<getServiceBrGSTNoCompletedEventArgs>(_Proxy_getServiceBrGSTNoCompleted);
                    }
                }
            }
        }

        /// <summary>
        /// Stops the busy indicator, detaches itself and warns when the service returns no rows for
        /// the state; nothing is shown when DeCompressor.Execute returns false.
        /// </summary>
        private void _Proxy_getServiceBrGSTNoCompleted(object sender, getServiceBrGSTNoCompletedEventArgs e)
        {
            ShowTimer = false;
            _Proxy.getServiceBrGSTNoCompleted -= new EventHandler<getServiceBrGSTNoCompletedEventArgs>(_Proxy_getServiceBrGSTNoCompleted);
            List<modProfileContactChangeCorr> _modProfileContactChangeCorr = new List<modProfileContactChangeCorr>();
            if (DeCompressor.Execute(e.Result, e.Error, out _modProfileContactChangeCorr))
            {
                if (_modProfileContactChangeCorr == null || _modProfileContactChangeCorr.Count == 0)
                {
                    MyMessageHelper.ShowMessage("GST Number not specify for this state", cbServiceState);
                }
            }
        }

        /// <summary>
        /// Checks the correspondence GST number only on explicit save and only in Edit or Add mode;
        /// blank numbers are not checked.
        /// </summary>
        private void txtGSTNumber_Validate(object sender, DevExpress.Xpf.Editors.ValidationEventArgs e)
        {
            if (e.UpdateSource == DevExpress.Xpf.Editors.Validation.Native.UpdateEditorSource.ExplicitSave)
            {
                if (crud.Equals("Edit") || crud.Equals("Add"))
                {
                    string str = string.Empty;
                    if (!string.IsNullOrWhiteSpace(DataContextSourceCorres.GSTNumber))
                    {
                        // Anything shorter than 15 characters is rejected before the PAN
                        // comparison, which needs characters up to index 11.
                        if (DataContextSourceCorres.GSTNumber.Length < 15)
                            str = "Invalid GST Number";
                        else
                            str = getGSTNoValidation(DataContextSourceCorres.GSTNumber);
                    }

                    if (!string.IsNullOrWhiteSpace(str))
                    {
                        MyMessageHelper.ShowMessageAlert(str, txtGSTNumber);
                    }
                }
            }
        }
        #endregion

        
        #region Date Validation
        /// <summary>
        /// An issue date equal to today is also rejected because the test is greater-or-equal,
        /// despite the message wording.
        /// </summary>
        private void DateEdit_LostFocus(object sender, RoutedEventArgs e)
        {

            if (crud.Equals("Edit") || crud.Equals("Add"))
            {
                if (DataContextSourcePermanent.ClientProofDate >= System.DateTime.Today)
                    MyMessageHelper.ShowError("Date Time Issue", "Date of Issue cannot be greater than Today", dtClientProof);
            }
        }

        /// <summary>
        /// A closure date on or before today is replaced by a fixed far-future default instead of
        /// raising an error; a proof that expired yesterday therefore becomes open-ended.
        /// </summary>
        private void DateEdit_LostFocus_1(object sender, RoutedEventArgs e)
        {

            if (crud.Equals("Edit") || crud.Equals("Add"))
            {
                DateTime defaultDate = DateTime.ParseExact("31/12/2999", "dd/MM/yyyy", new CultureInfo("en-GB"));
                if (DataContextSourcePermanent.ClientClosureProofDate <= System.DateTime.Today)
                    DataContextSourcePermanent.ClientClosureProofDate = defaultDate;
            }
        }

        /// <summary>
        /// Lets focus leave even with an invalid date, then reports an issue date of today or
        /// later.
        /// </summary>
        private void corrDtofIssue_LostFocus(object sender, RoutedEventArgs e)
        {
            if (!corrDtofIssue.IsKeyboardFocusWithin)
            {
                if (crud.Equals("Edit") || crud.Equals("Add"))
                {
                    corrDtofIssue.InvalidValueBehavior = DevExpress.Xpf.Editors.Validation.InvalidValueBehavior.AllowLeaveEditor;
                    if (DataContextSourceCorres.CorrosProofDate >= DateTime.Today)
                        MyMessageHelper.ShowError("Date Time Issue", "Date of Issue cannot be greater than Today", corrDtofIssue);
                }
            }
        }

        /// <summary>
        /// Same replacement rule as the permanent closure date, applied to the correspondence
        /// proof.
        /// </summary>
        private void corrDtofExp_LostFocus(object sender, RoutedEventArgs e)
        {

            if (crud.Equals("Edit") || crud.Equals("Add"))
            {
                corrDtofExp.InvalidValueBehavior = DevExpress.Xpf.Editors.Validation.InvalidValueBehavior.AllowLeaveEditor;
                DateTime defaultDate = DateTime.ParseExact("31/12/2999", "dd/MM/yyyy", new CultureInfo("en-GB"));
                if (DataContextSourceCorres.CorrosClosureProofDate <= DateTime.Today)
                    DataContextSourceCorres.CorrosClosureProofDate = defaultDate;
            }
        }

        /// <summary>
        /// Checks the ID issue date only when the ID section is ticked for change.
        /// </summary>
        private void IDDtofIssue_LostFocus(object sender, RoutedEventArgs e)
        {

            // The single & evaluates both sides, so DataContextId is read in every mode and must
            // be assigned.
            if ((crud.Equals("Edit") || crud.Equals("Add")) & DataContextId.bProofChange)
            {
                if (DataContextId.IDDateofissue >= System.DateTime.Today)
                    MyMessageHelper.ShowError("Date Time Issue", "Date of Issue cannot be greater than Today", IDDtofIssue);
            }
        }
        /// <summary>
        /// Rejects a birth date of today or later; the message reuses the issue-date wording.
        /// </summary>
        private void DateEdit_LostFocus_2(object sender, RoutedEventArgs e)
        {
            if (!BirthDate.IsKeyboardFocusWithin)
            {
                if (crud.Equals("Edit") || crud.Equals("Add"))
                {
                    if (DataContextKRA.BirthDate >= System.DateTime.Today)
                        MyMessageHelper.ShowError("Date Time Issue", "Date of Issue cannot be greater than Today", BirthDate);
                }
            }
        }

        /// <summary>
        /// An ID expiry on or before today is replaced by the far-future default; the &amp; again
        /// reads DataContextId in every mode.
        /// </summary>
        private void IDExpDate_LostFocus(object sender, RoutedEventArgs e)
        {

            if ((crud.Equals("Edit") || crud.Equals("Add")) & DataContextId.bProofChange)
            {
                DateTime defaultDate = DateTime.ParseExact("31/12/2999", "dd/MM/yyyy", new CultureInfo("en-GB"));
                if (DataContextId.IDDateofExpiry <= System.DateTime.Today)
                {
                    DataContextId.IDDateofExpiry = defaultDate;
                }
            }
        }
        #endregion



        #region ID Proof Validations
        /// <summary>
        /// Copies both the document code and its description from the selected lookup item into the
        /// ID model.
        /// </summary>
        private void cbIDProof_PopupClosed(object sender, ClosePopupEventArgs e)
        {
            if ((crud.Equals("Edit") || crud.Equals("Add")) && cbIDProof.ItemsSource != null && cbIDProof.SelectedItem != null)
            {
                DataContextId.IDProofDoc = (cbIDProof.SelectedItem as modIdProofDoc).IDProofDoc;
                DataContextId.IDProofDesc = (cbIDProof.SelectedItem as modIdProofDoc).IDProofDesc;
            }
        }
        #endregion

        #region Contact Information Validations
        /// <summary>
        /// Clears the CC email and shows an error when it contains the domain string checked below.
        /// </summary>
        private void TextEdit_LostFocus(object sender, RoutedEventArgs e)
        {
            if (crud.Equals("Edit") || crud.Equals("Add"))
            {
                if (!string.IsNullOrWhiteSpace(DataContextSource.EmailCC) && DataContextSource.EmailCC.Contains("@dalvezo.com"))
                {
                    DataContextSource.EmailCC = string.Empty;
                    MyMessageHelper.ShowError("Email Address should not contain dalvezo Domian");
                }
            }
        }

        /// <summary>
        /// In Edit or Add mode, rejects an email in the checked domain, runs a server duplicate
        /// check when contact change is on, and warns when the field is empty but editable.
        /// </summary>
        private void TextEdit1_LostFocus(object sender, RoutedEventArgs e)
        {
            if (!(sender as TextEdit).IsKeyboardFocusWithin)
            {
                if (crud.Equals("Edit") || crud.Equals("Add"))
                {
                    // The first test is true for any non-empty text, so a whitespace-only email
                    // also enters this branch.
                    if ((!string.IsNullOrEmpty(DataContextSource.Email) || !string.IsNullOrWhiteSpace(DataContextSource.Email)) && !Email1.IsReadOnly)
                    {
                        if (DataContextSource.Email.Contains("@dalvezo.com"))
                        {
                            DataContextSource.Email = string.Empty;
                            MyMessageHelper.ShowError("Email Address should not contain dalvezo Domian");
                        }
                        else if (!DataContextSource.Email.Contains("@dalvezo.com") && DataContextSource.bContactChange)
                        {
                            ShowTimer = true;
                            // tcCommonclientNumber comes from the state string; Convert.ToInt32
                            // throws when it is not numeric.
                            int CommonClient = Convert.ToInt32(tcCommonclientNumber);
                            _Proxy = ServiceFactory.CreateDayToDayClient();
                            // The last argument is returned as UserState in
                            // _Proxy_EmailMonileDuplicateCompleted, which uses it to tell an email
                            // result from a mobile one.
                            _Proxy.EmailMonileDuplicateAsync(DataContextSource.Email, CommonClient, tcLDowncode, DataContextSource.EmailRelation, "Email", "Email");
                            _Proxy.EmailMonileDuplicateCompleted += new EventHandler<EmailMonileDuplicateCompletedEventArgs>(_Proxy_EmailMonileDuplicateCompleted);
                        }
                    }
                    else {
                        if (!Email1.IsReadOnly)
                            MyMessageHelper.ShowMessageAlert("Email ID can no be left Empty.", Email1);
                    }
                }
            }
        }

        /// <summary>
        /// When contact change is on and the mobile field is editable, sends the number for a
        /// server duplicate check; an empty editable field shows a warning.
        /// </summary>
        private void MobileNo_LostFocus(object sender, RoutedEventArgs e)
        {

            if (!MobileNo.IsKeyboardFocusWithin)
            {
                if (crud.Equals("Edit") || crud.Equals("Add"))
                {
                    if (!string.IsNullOrWhiteSpace(DataContextSource.MobileNumber) && DataContextSource.bContactChange && !MobileNo.IsReadOnly)
                    {
                        ShowTimer = true;
                        int CommonClient = Convert.ToInt32(tcCommonclientNumber);
                        _Proxy = ServiceFactory.CreateDayToDayClient();
                        // "MobileNo" comes back as UserState and is handled by the non-email
                        // branch of the completion handler.
                        _Proxy.EmailMonileDuplicateAsync(DataContextSource.MobileNumber, CommonClient, tcLDowncode, DataContextSource.MobileRelation, "MobileNo", "MobileNo");
                        _Proxy.EmailMonileDuplicateCompleted += new EventHandler<EmailMonileDuplicateCompletedEventArgs>(_Proxy_EmailMonileDuplicateCompleted);
                    }
                    else
                    {
                        if (DataContextSource.bContactChange && !MobileNo.IsReadOnly)
                            MyMessageHelper.ShowMessageAlert("Mobile No. can no be left Empty.", MobileNo);
                    }
                }
            }
        }
        #endregion

        #region KRA Validation

        /// <summary>
        /// Copies the marital status code from the selected lookup item.
        /// </summary>
        private void cboKraMaritalStatus_PopupClosed(object sender, ClosePopupEventArgs e)
        {
            if ((crud.Equals("Edit") || crud.Equals("Add")) && cboKraMaritalStatus.ItemsSource != null && cboKraMaritalStatus.SelectedItem != null)
                DataContextKRA.MaritalStatus = (cboKraMaritalStatus.SelectedItem as modKraMaritailStatus).MaritalStatusCode;
        }

        /// <summary>
        /// Copies the nationality code; only code "02" makes the free-text nationality field
        /// writable, and any other code clears and locks it.
        /// </summary>
        private void cboKraNationality_PopupClosed(object sender, ClosePopupEventArgs e)
        {
            if ((crud.Equals("Edit") || crud.Equals("Add")) && cboKraNationality.ItemsSource != null && cboKraNationality.SelectedItem != null)
            {
                DataContextKRA.NationalityCode = (cboKraNationality.SelectedItem as modKraNationalityCode).NationalityCode;
                if (DataContextKRA.NationalityCode == "02")
                    ctxtNationalityOther.IsReadOnly = false;
                else
                {
                    ctxtNationalityOther.Text = string.Empty;
                    ctxtNationalityOther.IsReadOnly = true;
                }
            }
        }

        /// <summary>
        /// Copies the gender code from the selected lookup item.
        /// </summary>
        private void cboKraGender_PopupClosed(object sender, ClosePopupEventArgs e)
        {
            if ((crud.Equals("Edit") || crud.Equals("Add")) && cboKraGender.ItemsSource != null && cboKraGender.SelectedItem != null)
                DataContextKRA.Gender = (cboKraGender.SelectedItem as modKraGender).GenderCode;
        }

        /// <summary>
        /// Copies the occupation code; only code "99" makes the free-text occupation field
        /// writable, any other code clears and locks it.
        /// </summary>
        private void cboKraOccupation_PopupClosed(object sender, ClosePopupEventArgs e)
        {
            if ((crud.Equals("Edit") || crud.Equals("Add")) && cboKraOccupation.ItemsSource != null && cboKraOccupation.SelectedItem != null)
            {
                DataContextKRA.OccupationCode = (cboKraOccupation.SelectedItem as modKraOccupation).OccupationCode;
                if (DataContextKRA.OccupationCode == "99")
                    ctxtOcupationOther.IsReadOnly = false;
                else
                {
                    ctxtOcupationOther.Text = string.Empty;
                    ctxtOcupationOther.IsReadOnly = true;
                }
            }
        }

        /// <summary>
        /// Copies the document submission code from the selected lookup item.
        /// </summary>
        private void cboKraDocumentCode_PopupClosed(object sender, ClosePopupEventArgs e)
        {
            if ((crud.Equals("Edit") || crud.Equals("Add")) && cboKraDocumentCode.ItemsSource != null && cboKraDocumentCode.SelectedItem != null)
                DataContextKRA.DocSubmissionCode = (cboKraDocumentCode.SelectedItem as modKraDocSubmmission).DocsubmissionCode;
        }


        #endregion

        #region Relation Validations
        /// <summary>
        /// Outside View mode, refuses a relation of 0 after a duplicate mobile was found and asks
        /// the server whether relation 5 is already active for another client.
        /// </summary>
        private void cboMobRelation_PopupClosed(object sender, ClosePopupEventArgs e)
        {
            if (crud != "View")
            {
                // The focus test is made on a new, unattached combo rather than on the sender.
                ComboBoxEdit comboEdit = new ComboBoxEdit();
                if (!comboEdit.IsKeyboardFocusWithin)
                {
                    // dupMobile is set by _Proxy_EmailMonileDuplicateCompleted when the server
                    // reports the number in use, which also resets the relation to 0.
                    if (dupMobile && DataContextSource.MobileRelation == 0)
                    {
                        if (!cboMobRelation.IsReadOnly)
                        {
                            cboMobRelation.SelectedIndex = -1;
                            MyMessageHelper.ShowMessage("Mobile Relationship cannot be kept to None", cboMobRelation);
                        }
                    }
                    if (DataContextSource.MobileRelation == 5) // For self checking 
                    {
                        ShowTimer = true;
                        _Proxy = ServiceFactory.CreateDayToDayClient();
                        // The "Mobile" argument comes back as UserState and selects the mobile
                        // branch of _Proxy_RelationSelfActiveCheckCompleted.
                        _Proxy.RelationSelfActiveCheckAsync(DataContextSource.MobileNumber, Convert.ToInt32(tcCommonclientNumber), "Mobile", DataContextSource.MobileRelation);
                        _Proxy.RelationSelfActiveCheckCompleted += new EventHandler<RelationSelfActiveCheckCompletedEventArgs>(_Proxy_RelationSelfActiveCheckCompleted);
                    }
                }
            }
        }

        /// <summary>
        /// Same rules as the mobile relation, driven by dupEmail, but without the read-only check
        /// before clearing the choice.
        /// </summary>
        private void cboEmailRelation_PopupClosed(object sender, ClosePopupEventArgs e)
        {
            if (crud != "View")
            {
                if (dupEmail && DataContextSource.EmailRelation == 0)
                {
                    cboEmailRelation.SelectedIndex = -1;
                    MyMessageHelper.ShowMessageAlert("E-Mail Relationship cannot be kept to None");
                }


                if (DataContextSource.EmailRelation == 5) // For self checking 
                {
                    ShowTimer = true;
                    _Proxy = ServiceFactory.CreateDayToDayClient();
                    _Proxy.RelationSelfActiveCheckAsync(DataContextSource.Email, Convert.ToInt32(tcCommonclientNumber), "Email", DataContextSource.EmailRelation);
                    _Proxy.RelationSelfActiveCheckCompleted += new EventHandler<RelationSelfActiveCheckCompletedEventArgs>(_Proxy_RelationSelfActiveCheckCompleted);
                }
            }
        }
        #endregion

        #region Dormant Activation
        /// <summary>
        /// Opens the dormant section only for account types other than 2 and 4; with no change on
        /// record only Add on a dormant account unlocks it, while Edit with a change on record
        /// accepts dormant or active accounts.
        /// </summary>
        private void chkDormant_Checked(object sender, RoutedEventArgs e)
        {
            // AcctType comes from the eleventh field of the state string; for 2 and 4 the message
            // names the account through AccountName.
            if (!(AcctType.Equals(2) | AcctType.Equals(4)))
            {
                if (!AllowDormantChange)
                {
                    if (DataContextSourceDormantActivation != null)
                    {
                        if (DataContextSourceDormantActivation.ActiveDormant == "Dormant")
                        {

                            if (crud.Equals("Add"))
                            {
                                DataContextSourceDormantActivation.ActDormant = true;
                                EnbaleControls(false, "Dormant");
                            }
                            else if (crud.Equals("View"))
                            {
                                DataContextSourceDormantActivation.ActDormant = false;
                                EnbaleControls(true, "Dormant");
                                MyMessageHelper.ShowError(crud + " Mode is Activated");
                            }
                        }
                        else
                        {
                            // Any status other than "Dormant" is reported back as already being
                            // that status.
                            MyMessageHelper.ShowMessageAlert("Account is already " + DataContextSourceDormantActivation.ActiveDormant);
                        }
                    }

                }
                else if (AllowDormantChange)
                {
                    if (crud.Equals("Edit"))
                    {
                        if (DataContextSourceDormantActivation.ActiveDormant == "Dormant" || DataContextSourceDormantActivation.ActiveDormant == "Active")
                        {
                            DataContextSourceDormantActivation.ActDormant = true;
                            EnbaleControls(false, "Dormant");
                        }
                        else
                        {
                            MyMessageHelper.ShowMessageAlert("Account is already " + DataContextSourceDormantActivation.ActiveDormant);
                        }
                    }
                    else if (crud.Equals("Add"))
                    {
                        // Only reports the pending request; nothing is unlocked.
                        MyMessageBox objError = MyMessageHelper.ShowMessage("Previous Dormant Change Request is Pending", null);
                    }
                    else
                    {
                        DataContextSourceDormantActivation.ActDormant = false;
                        EnbaleControls(true, "Dormant");
                        MyMessageHelper.ShowError(crud + " Mode is Activated");
                    }
                }
            }
            else
                MyMessageHelper.ShowMessage("Dormant Activation/Deactivation is not Activated for " + AccountName, null);
        }
        /// <summary>
        /// Set by EnableControls only for account types 2 and 4, which are the only cases that show
        /// it.
        /// </summary>
        string AccountName;
        /// <summary>
        /// Clears the dormant flag and relocks the section in Edit or Add mode.
        /// </summary>
        private void chkDormant_Unchecked(object sender, RoutedEventArgs e)
        {
            if (crud.Equals("Edit") || crud.Equals("Add"))
            {
                DataContextSourceDormantActivation.ActDormant = false;
                EnbaleControls(true, "Dormant");
            }
        }
        #endregion

        #region eContract Activation
        /// <summary>
        /// Clears contract activation and relocks the e-contract section in Edit or Add mode.
        /// </summary>
        private void chkEContract_Unchecked(object sender, RoutedEventArgs e)
        {
            if (crud.Equals("Edit") || crud.Equals("Add"))
            {
                DataContextSourceContract.ContractActivation = false;
                EnbaleControls(true, "eContrac");
            }
        }
        #region SMS
        /// <summary>
        /// With no SMS change on record, Add or Edit unlocks the section and binds the service-type
        /// combo; with one on record, only Edit does, and only when both mobile and email are
        /// present.
        /// </summary>
        private void chkSMSActivation_Checked(object sender, RoutedEventArgs e)
        {
            if (!AllowSmsActChange)
            {
                if (crud.Equals("Add") || crud.Equals("Edit"))
                {
                    DataContextSourceSMS.SMSTypeActivate = true;
                    // Binds the service types loaded by _Proxy_getUccServReqCompleted; if that
                    // call has not finished, the combo gets the list held at this moment.
                    FillData();
                    EnbaleControls(false, "SMSActi");
                }
                else if (crud.Equals("View"))
                {
                    DataContextSourceSMS.SMSTypeActivate = false;
                    EnbaleControls(true, "SMSActi");
                    MyMessageHelper.ShowError("Edit Mode not Activated");
                }
            }
            else if (AllowSmsActChange)
            {
                // Returns without any message, leaving the flag and lock state unchanged.
                if (string.IsNullOrWhiteSpace(DataContextSource.MobileNumber) || string.IsNullOrWhiteSpace(DataContextSource.Email))
                {
                    return;
                }

                if (crud.Equals("Edit"))
                {
                    DataContextSourceSMS.SMSTypeActivate = true;
                    FillData();
                    EnbaleControls(false, "SMSActi");
                }
                else if (crud.Equals("Add"))
                {
                    MyMessageBox objError = MyMessageHelper.ShowMessage("Previous SMS Activation Change Request is Pending", null);
                }
                else
                {
                    DataContextSourceSMS.SMSTypeActivate = false;
                    EnbaleControls(true, "SMSActi");
                    MyMessageHelper.ShowError("Edit Mode not Activated");
                }
            }
        }
        /// <summary>
        /// Clears SMS activation and relocks the section in Edit or Add mode.
        /// </summary>
        private void chkSMSActivation_Unchecked(object sender, RoutedEventArgs e)
        {
            if (crud.Equals("Edit") || crud.Equals("Add"))
            {
                DataContextSourceSMS.SMSTypeActivate = false;
                EnbaleControls(true, "SMSActi");
            }
        }
        #endregion

        /// <summary>
        /// In Add mode with no change on record, activates the e-contract only when mobile and
        /// email are both present and the email is not the placeholder address; missing values
        /// raise an error unless the form number contains CDNE or CDNM.
        /// </summary>
        private void chkEContract_Checked(object sender, RoutedEventArgs e)
        {
            if (!AlloweContractChange)
            {
                if (crud.Equals("Add"))
                {
                    if (string.IsNullOrWhiteSpace(DataContextSource.MobileNumber) || string.IsNullOrWhiteSpace(DataContextSource.Email))
                    {
                        if (_modxUserDefined != null)
                        {
                            // The empty branch deliberately allows missing mobile or email for
                            // these form numbers without an error or activation.
                            if (_modxUserDefined.cFormnumber.Contains("CDNE") || _modxUserDefined.cFormnumber.Contains("CDNM") || _modxUserDefined.cFormnumber.Contains("CDNE+CDNM"))
                            { }
                            else
                            {
                                MyMessageHelper.ShowError("Mobile No or Email Id can not be left blank");
                            }
                        }
                    }
                    else
                    {
                        // If Email is blank then client will not be able to get eContract
                        if (string.IsNullOrWhiteSpace(DataContextSource.Email) || DataContextSource.Email == "notprovided@notprovided.com")
                        {
                            // The section is locked and activation cleared, so the placeholder
                            // address is treated like a blank email.
                            DataContextSourceContract.ContractActivation = false;
                            EnbaleControls(true, "eContrac");
                        }
                        else
                        {
                            DataContextSourceContract.ContractActivation = true;
                            EnbaleControls(false, "eContrac");
                        }
                    }
                }
                else if (crud.Equals("View"))
                {
                    DataContextSourceContract.ContractActivation = false;
                    EnbaleControls(true, "eContrac");
                    MyMessageHelper.ShowError("Edit Mode not Activated");
                }
            }
            else if (AlloweContractChange)
            {
                // With a change on record only Edit activates; Add reports the pending request.
                if (crud.Equals("Edit"))
                {
                    DataContextSourceContract.ContractActivation = true;
                    EnbaleControls(false, "eContrac");
                }
                else if (crud.Equals("Add"))
                {
                    MyMessageBox objError = MyMessageHelper.ShowMessage("Previous Contract Change Request is Pending", null);
                }
                else
                {
                    DataContextSourceContract.ContractActivation = false;
                    EnbaleControls(true, "eContrac");
                    MyMessageHelper.ShowError("Edit Mode not Activated");
                }
            }
        }
        #endregion

        #region Collapsed / Expanded Events
        /// <summary>
        /// Section checkboxes captured by the Loaded handlers: mCheckEdit for correspondence,
        /// mCheckEdit1 for permanent, mCheckEdit2 for same-as-correspondence, mCheckEdit3 for KRA.
        /// </summary>
        public CheckEdit mCheckEdit = null;
        public CheckEdit mCheckEdit1 = null;
        public CheckEdit mCheckEdit2 = null;
        public CheckEdit mCheckEdit3 = null;
        public CheckEdit mCheckEdit4 = null;
        public CheckEdit mcheckEdit5 = null;
        /// <summary>
        /// Account type parsed in EnableControls; 2 and 4 block dormant changes.
        /// </summary>
        int AcctType = 0;
        public CheckEdit mcheckEdit6 = null;
        public CheckEdit mcheckEdit7 = null;
        public CheckEdit mcheckEdit8 = null;
        public CheckEdit mcheckEdit9 = null;
        public CheckEdit mcheckEdit10 = null;
        public CheckEdit mContactCheck = null;
        public ComboBoxEdit mComboBoxEdit = null;
        /// <summary>
        /// Form-type filter rows set by the host; their CREQUESTDESC values decide which section
        /// checkboxes the Loaded handlers enable and whether contact editing is allowed.
        /// </summary>
        public List<modFormTypeFilterDetails> mfilter = new List<modFormTypeFilterDetails>();
        /// <summary>
        /// Wires the correspondence box once by detaching its own Loaded handler, so a repeated
        /// Loaded event cannot attach the handlers twice.
        /// </summary>
        private void chkCorr_Loaded(object sender, RoutedEventArgs e)
        {
            mCheckEdit = sender as CheckEdit;
            mCheckEdit.Checked += new RoutedEventHandler(chkCorr_Checked);
            mCheckEdit.Unchecked += new RoutedEventHandler(chkCorr_Unchecked);
            mCheckEdit.Loaded -= new RoutedEventHandler(chkCorr_Loaded);
        }

        /// <summary>
        /// Removing before adding keeps exactly one subscription each even when Loaded fires again.
        /// </summary>
        private void chkPer_Loaded(object sender, RoutedEventArgs e)
        {
            mCheckEdit1 = sender as CheckEdit;
            mCheckEdit1.Checked -= new RoutedEventHandler(chkPer_Checked);
            mCheckEdit1.Unchecked -= new RoutedEventHandler(chkPer_Unchecked);
            mCheckEdit1.Checked += new RoutedEventHandler(chkPer_Checked);
            mCheckEdit1.Unchecked += new RoutedEventHandler(chkPer_Unchecked);
        }

        private void chkSameAddCor_Loaded(object sender, RoutedEventArgs e)
        {
            mCheckEdit2 = sender as CheckEdit;
            mCheckEdit2.Checked -= new RoutedEventHandler(chkCor_Checked);
            mCheckEdit2.Unchecked -= new RoutedEventHandler(chkCor_Unchecked);
            mCheckEdit2.Checked += new RoutedEventHandler(chkCor_Checked);
            mCheckEdit2.Unchecked += new RoutedEventHandler(chkCor_Unchecked);
        }

        /// <summary>
        /// Captures the KRA box and restores its ticked state before attaching handlers, so that
        /// restore does not run chkKRADetails_Checked.
        /// </summary>
        private void chkKRADetails_Loaded(object sender, RoutedEventArgs e)
        {
            mCheckEdit3 = sender as CheckEdit;
            if (DataContextKRA.KRAChange)
                mCheckEdit3.IsChecked = true;
            mCheckEdit3.Checked += new RoutedEventHandler(chkKRADetails_Checked);
            mCheckEdit3.Unchecked += new RoutedEventHandler(chkKRADetails_Unchecked);
            mCheckEdit3.Loaded -= new RoutedEventHandler(chkKRADetails_Loaded);
            // Reads mCheckEdit, so the correspondence box must have loaded first; the KRA box
            // starts enabled only when correspondence is ticked.
            mCheckEdit3.IsEnabled = mCheckEdit.IsChecked ?? false;
        }

        private void chkIdProof_Loaded(object sender, RoutedEventArgs e)
        {
        }
        /// <summary>
        /// Wires the dormant box once and enables it only when the filter contains a dormant
        /// activation request.
        /// </summary>
        private void chkDormant_Loaded(object sender, RoutedEventArgs e)
        {
            mcheckEdit5 = sender as CheckEdit;
            mcheckEdit5.Checked -= new RoutedEventHandler(chkDormant_Checked);
            mcheckEdit5.Unchecked -= new RoutedEventHandler(chkDormant_Unchecked);
            mcheckEdit5.Checked += new RoutedEventHandler(chkDormant_Checked);
            mcheckEdit5.Unchecked += new RoutedEventHandler(chkDormant_Unchecked);

            //Checking For Filters
            mcheckEdit5.IsEnabled = mfilter.Any(x => x.CREQUESTDESC == "Dormant Ac Activate Request");
        }

        /// <summary>
        /// Wires the SMS box and enables it only for an SMS request in the filter.
        /// </summary>
        private void chkSMSActivation_Loaded(object sender, RoutedEventArgs e)
        {
            mcheckEdit8 = sender as CheckEdit;
            mcheckEdit8.Checked -= new RoutedEventHandler(chkSMSActivation_Checked);
            mcheckEdit8.Unchecked -= new RoutedEventHandler(chkSMSActivation_Unchecked);
            mcheckEdit8.Checked += new RoutedEventHandler(chkSMSActivation_Checked);
            mcheckEdit8.Unchecked += new RoutedEventHandler(chkSMSActivation_Unchecked);

            //Checking For Filters
            mcheckEdit8.IsEnabled = mfilter.Any(x => x.CREQUESTDESC == "Sms Request");
        }

        /// <summary>
        /// Wires the e-contract box and enables it only for an e-contract request in the filter.
        /// </summary>
        private void chkEContract_Loaded(object sender, RoutedEventArgs e)
        {
            mcheckEdit9 = sender as CheckEdit;
            mcheckEdit9.Checked -= new RoutedEventHandler(chkEContract_Checked);
            mcheckEdit9.Unchecked -= new RoutedEventHandler(chkEContract_Unchecked);
            mcheckEdit9.Checked += new RoutedEventHandler(chkEContract_Checked);
            mcheckEdit9.Unchecked += new RoutedEventHandler(chkEContract_Unchecked);

            //Checking For Filters
            mcheckEdit9.IsEnabled = mfilter.Any(x => x.CREQUESTDESC == "E-Contract Request");
        }

        /// <summary>
        /// Wires the contact box and enables it only for a contact request in the filter.
        /// </summary>
        private void chkContact_Loaded(object sender, RoutedEventArgs e)
        {
            mContactCheck = sender as CheckEdit;
            mContactCheck.Checked -= new RoutedEventHandler(chkContact_Checked);
            mContactCheck.Unchecked -= new RoutedEventHandler(chkContact_Unchecked);
            mContactCheck.Checked += new RoutedEventHandler(chkContact_Checked);
            mContactCheck.Unchecked += new RoutedEventHandler(chkContact_Unchecked);

            //Checking For Filters
            mContactCheck.IsEnabled = mfilter.Any(x => x.CREQUESTDESC == "Contact Request");
        }

        /// <summary>
        /// Value from the twelfth field of the state string, passed to the duplicate email and
        /// mobile check.
        /// </summary>
        string tcLDowncode = string.Empty;
        /// <summary>
        /// On a normal close, locks every contact editor and then unlocks those whose names appear
        /// in the combo text; matching is by substring, so "Email Id CC" also unlocks Email1 and
        /// "Mobile No. 1" also unlocks MobileNo.
        /// </summary>
        private void cbosubContact_PopupClosed(object sender, ClosePopupEventArgs e)
        {
            if (e.CloseMode == PopupCloseMode.Normal)
            {
                txtResiNo.IsReadOnly = chkNoEmail.IsReadOnly = chkNoMobile.IsReadOnly = Email2.IsReadOnly = Email1.IsReadOnly = txtStdCode.IsReadOnly = txtFaxNo.IsReadOnly = txtMobile2.IsReadOnly = txtOfficeNo.IsReadOnly = MobileNo.IsReadOnly = true;
                if (mComboBoxEdit.Text.Contains("Resi. No.")) txtResiNo.IsReadOnly = false;
                if (mComboBoxEdit.Text.Contains("Office No.")) txtOfficeNo.IsReadOnly = false;
                if (mComboBoxEdit.Text.Contains("Mobile No.")) MobileNo.IsReadOnly = false;
                // These two entries keep their editors locked even when chosen.
                if (mComboBoxEdit.Text.Contains("Mobile No. 1")) txtMobile2.IsReadOnly = true;
                if (mComboBoxEdit.Text.Contains("Fax No.")) txtFaxNo.IsReadOnly = false;
                if (mComboBoxEdit.Text.Contains("STD Code")) txtStdCode.IsReadOnly = false;
                if (mComboBoxEdit.Text.Contains("Email Id")) Email1.IsReadOnly = false;
                if (mComboBoxEdit.Text.Contains("Email Id CC")) Email2.IsReadOnly = true;
                // The relation combos are not in the lock list above, so once unlocked here they
                // stay unlocked after later closes.
                if (mComboBoxEdit.Text.Contains("Mobile Relation")) cboMobRelation.IsReadOnly = false;
                if (mComboBoxEdit.Text.Contains("Email Relation")) cboEmailRelation.IsReadOnly = false;
                if (mComboBoxEdit.Text.Contains("No Mobile")) chkNoMobile.IsReadOnly = false;
                if (mComboBoxEdit.Text.Contains("No Email")) chkNoEmail.IsReadOnly = false;
            }
        }

        /// <summary>
        /// Captures the sub-field combo, fills its choices from the contact model and restores the
        /// saved selection from csubcontactdetails.
        /// </summary>
        private void cbosubContact_Loaded(object sender, RoutedEventArgs e)
        {
            mComboBoxEdit = sender as ComboBoxEdit;
            mComboBoxEdit.IsReadOnly = true;
            mComboBoxEdit.ItemsSource = null;

            if (DataContextSource != null)
            {
                // With both mobile and email present, the eight basic choices are offered without
                // "No Mobile" or "No Email".
                if (!string.IsNullOrWhiteSpace(DataContextSource.MobileNumber) && !string.IsNullOrWhiteSpace(DataContextSource.Email))
                {
                    modSubContactDetailsList.Add(new modSubContactDetails() { SubContact = "STD Code" });
                    modSubContactDetailsList.Add(new modSubContactDetails() { SubContact = "Resi. No." });
                    modSubContactDetailsList.Add(new modSubContactDetails() { SubContact = "Office No." });
                    modSubContactDetailsList.Add(new modSubContactDetails() { SubContact = "Fax No." });
                    modSubContactDetailsList.Add(new modSubContactDetails() { SubContact = "Mobile No." });
                    modSubContactDetailsList.Add(new modSubContactDetails() { SubContact = "Email Id" });
                    modSubContactDetailsList.Add(new modSubContactDetails() { SubContact = "Mobile Relation" });
                    modSubContactDetailsList.Add(new modSubContactDetails() { SubContact = "Email Relation" });
                }
                else if (CurrentCompany.Firmnumber == "FCL-000002")
                {
                    modSubContactDetailsList.Add(new modSubContactDetails() { SubContact = "STD Code" });
                    modSubContactDetailsList.Add(new modSubContactDetails() { SubContact = "Resi. No." });
                    modSubContactDetailsList.Add(new modSubContactDetails() { SubContact = "Office No." });
                    modSubContactDetailsList.Add(new modSubContactDetails() { SubContact = "Fax No." });
                    modSubContactDetailsList.Add(new modSubContactDetails() { SubContact = "Mobile No." });
                    modSubContactDetailsList.Add(new modSubContactDetails() { SubContact = "Email Id" });
                    modSubContactDetailsList.Add(new modSubContactDetails() { SubContact = "Mobile Relation" });
                    modSubContactDetailsList.Add(new modSubContactDetails() { SubContact = "Email Relation" });
                    modSubContactDetailsList.Add(new modSubContactDetails() { SubContact = "No Email" });
                }
                else
                {
                    // Otherwise both "No Mobile" and "No Email" are offered, ten choices in all.
                    modSubContactDetailsList.Add(new modSubContactDetails() { SubContact = "STD Code" });
                    modSubContactDetailsList.Add(new modSubContactDetails() { SubContact = "Resi. No." });
                    modSubContactDetailsList.Add(new modSubContactDetails() { SubContact = "Office No." });
                    modSubContactDetailsList.Add(new modSubContactDetails() { SubContact = "Fax No." });
                    modSubContactDetailsList.Add(new modSubContactDetails() { SubContact = "Mobile No." });
                    modSubContactDetailsList.Add(new modSubContactDetails() { SubContact = "Email Id" });
                    modSubContactDetailsList.Add(new modSubContactDetails() { SubContact = "Mobile Relation" });
                    modSubContactDetailsList.Add(new modSubContactDetails() { SubContact = "Email Relation" });
                    modSubContactDetailsList.Add(new modSubContactDetails() { SubContact = "No Mobile" });
                    modSubContactDetailsList.Add(new modSubContactDetails() { SubContact = "No Email" });
                }
            }

            mComboBoxEdit.ItemsSource = modSubContactDetailsList;
            mComboBoxEdit.DisplayMember = "SubContact";
            mComboBoxEdit.ValueMember = "SubContact";
            if (DataContextSource != null)
            {
                // Restoring the saved text reselects the earlier choices; the editors stay locked
                // until the popup is closed normally.
                mComboBoxEdit.Text = DataContextSource.csubcontactdetails;
            }

            // The close handler is attached here, after the choices are in place.
            mComboBoxEdit.PopupClosed += new ClosePopupEventHandler(cbosubContact_PopupClosed);
        }

        /// <summary>
        /// Opens PAN updation under the same Add/Edit and pending-flag rules, except for the fixed
        /// firm number, for which the section is always locked with a message.
        /// </summary>
        private void chkPanUpdation_Checked(object sender, RoutedEventArgs e)
        {
            if (CurrentCompany.Firmnumber != "FCL-000002") //Not Allowed for Commodity Firms
            {
                if (!AllowPanChange)
                {
                    if (crud.Equals("Add"))
                    {
                        DataContextSourcepanupdation.PanUpdat = true;

                        EnbaleControls(false, "PanUpdat");
                    }
                    else if (crud.Equals("View"))
                    {
                        DataContextSourcepanupdation.PanUpdat = false;
                        EnbaleControls(true, "PanUpdat");
                        MyMessageHelper.ShowError(crud + " Mode is Activated");
                    }
                }
                else if (AllowPanChange)
                {
                    if (crud.Equals("Edit"))
                    {
                        DataContextSourcepanupdation.PanUpdat = true;

                        EnbaleControls(false, "PanUpdat");
                    }
                    else if (crud.Equals("Add"))
                    {
                        // Only reports the pending request; nothing is unlocked.
                        MyMessageBox objError = MyMessageHelper.ShowMessage("Previous Pan Change Request is Pending", null);
                    }
                    else
                    {
                        DataContextSourcepanupdation.PanUpdat = false;

                        EnbaleControls(true, "PanUpdat");
                        MyMessageHelper.ShowError(crud + " Mode is Activated");
                    }
                }
            }
            else
            {
                DataContextSourcepanupdation.PanUpdat = false;

                EnbaleControls(true, "PanUpdat");
                MyMessageHelper.ShowMessageAlert("Pan Updatation is not allowed for Commodity Firm");
            }
        }



        private void chkPanUpdation_Unchecked(object sender, RoutedEventArgs e)
        {
            if (crud.Equals("Edit") || crud.Equals("Add"))
            {
                DataContextSourcepanupdation.PanUpdat = false;
                EnbaleControls(true, "PanUpdat");
            }
        }

        /// <summary>
        /// Wires the PAN box; no filter check is applied, so its enabled state is left as set in
        /// XAML.
        /// </summary>
        private void chkPanUpdation_Loaded(object sender, RoutedEventArgs e)
        {
            mcheckEdit10 = sender as CheckEdit;
            mcheckEdit10.Checked -= new RoutedEventHandler(chkPanUpdation_Checked);
            mcheckEdit10.Unchecked -= new RoutedEventHandler(chkPanUpdation_Unchecked);
            mcheckEdit10.Checked += new RoutedEventHandler(chkPanUpdation_Checked);
            mcheckEdit10.Unchecked += new RoutedEventHandler(chkPanUpdation_Unchecked);
        }

        #endregion

        #region Pan Check
        /// <summary>
        /// dupMobile and dupEmail are set by the duplicate-check completion and read by the
        /// relation popup handlers; AllowPanChange comes from the thirteenth state field.
        /// </summary>
        bool AllowPanChange = false, dupMobile = false, dupEmail = false;
        public string UCCClient = string.Empty;
        string PanUrl = string.Empty;
        /// <summary>
        /// In Edit or Add mode, requests PAN details from the authentication service, provided a
        /// PAN check address and a PAN are both present.
        /// </summary>
        private void btnPanCheck_Click(object sender, EventArgs e)
        {
            if (crud.Equals("Edit") || crud.Equals("Add"))
            {
                if (!string.IsNullOrWhiteSpace(PanUrl))
                {
                    if (!string.IsNullOrWhiteSpace(DataContextSourcepanupdation.PanUpdation))
                    {
                        base.IsLoading = true;
                        _PanProxy = ServiceFactory.CreateAuthenticationClient();
                        _PanProxy.getpandetailsAsync(DataContextSourcepanupdation.PanUpdation);
                        _PanProxy.getpandetailsCompleted += new EventHandler<getpandetailsCompletedEventArgs>(_PanProxy_getpandetailsCompleted);
                    }
                    else
                    {
                        AppControls.MyMessageHelper.ShowError("Pan Number is not Define", "Pan Check", null);
                    }
                }
                else
                {
                    AppControls.MyMessageHelper.ShowError("Pan Check Url is not Defined in Web Config", "Pan Check", null);
                }
            }
        }

        /// <summary>
        /// On explicit save, asks the server whether the entered PAN already belongs to another
        /// client of the common client number.
        /// </summary>
        private void txtPanNumber_Validate(object sender, DevExpress.Xpf.Editors.ValidationEventArgs e)
        {
            if (e.UpdateSource == DevExpress.Xpf.Editors.Validation.Native.UpdateEditorSource.ExplicitSave)
            {
                if (!string.IsNullOrWhiteSpace(txtPanUpdation.Text))
                {
                    ShowTimer = true;
                    _Proxy = ServiceFactory.CreateDayToDayClient();
                    _Proxy.getDuplicatePANNoAsync(Convert.ToInt32(tcCommonclientNumber), txtPanUpdation.Text.Trim());
                    _Proxy.getDuplicatePANNoCompleted += new EventHandler<getDuplicatePANNoCompletedEventArgs>(_Proxy_getDuplicatePANNoCompleted);
                }
            }
        }

        /// <summary>
        /// Warns when the server returns any rows for the PAN; an empty or null list, or a failed
        /// DeCompressor.Execute, shows nothing.
        /// </summary>
        private void _Proxy_getDuplicatePANNoCompleted(object sender, getDuplicatePANNoCompletedEventArgs e)
        {
            ShowTimer = false;
            _Proxy.getDuplicatePANNoCompleted -= new EventHandler<getDuplicatePANNoCompletedEventArgs>(_Proxy_getDuplicatePANNoCompleted);
            List<modProfilepanupdate> lstPANNumber = new List<modProfilepanupdate>();
            if (DeCompressor.Execute(e.Result, e.Error, out lstPANNumber))
            {
                if (lstPANNumber != null)
                {
                    if (lstPANNumber.Count > 0)
                    {
                        MyMessageHelper.ShowMessage("PAN No. already exist in Database", txtPanUpdation);
                    }
                }
            }
        }

        #endregion


        /// <summary>
        /// Mode flags parsed by EnableControls; the pending-change flags pick the Edit path in the
        /// section handlers, and ClientCode is compared in cbServiceState_Validate.
        /// </summary>
        bool AddressChange = false;
        bool ContactChange = false;
        bool IDChange = false;
        string EditStatus = string.Empty;
        string ClientCode = string.Empty;
        bool AllowDormantChange = false;
        bool AlloweContractChange = false;
        bool AllowSmsActChange = false;
        string tcCommonclientNumber = string.Empty;
        
        /// <summary>
        /// Parses the host's state string, loads lookups and clears all required markings; it
        /// always returns true. For
        /// "Edit|True|False|False|s|C1|123|False|False|False|2|L|False|NRI" crud is Edit,
        /// AddressChange true, AcctType 2 and the mobile masks widen.
        /// </summary>
        public bool EnableControls(string CurrCRUDState)
        {
            // At least fourteen fields are needed; a shorter string throws on the first missing
            // index, and boolean fields must be "True" or "False" in any case.
            string[] InputStr = CurrCRUDState.Split(new string[] { "|" }, StringSplitOptions.None);
            crud = InputStr[0].Equals(string.Empty) ? "View" : InputStr[0];
            AddressChange = Convert.ToBoolean(InputStr[1]);
            ContactChange = Convert.ToBoolean(InputStr[2]);
            IDChange = Convert.ToBoolean(InputStr[3]);
            EditStatus = InputStr[4];
            ClientCode = InputStr[5];
            tcCommonclientNumber = InputStr[6];
            AllowDormantChange = Convert.ToBoolean(InputStr[7]);
            // Parsed before fields 8 and 9; the order of these assignments does not matter because
            // none depends on another.
            AcctType = Convert.ToInt32(InputStr[10]);
            AlloweContractChange = Convert.ToBoolean(InputStr[8]);
            AllowSmsActChange = Convert.ToBoolean(InputStr[9]);
            tcLDowncode = Convert.ToString(InputStr[11]);
            AllowPanChange = Convert.ToBoolean(InputStr[12]);
            UCCClient = Convert.ToString(InputStr[13]);
            // For NRI clients the mobile masks accept an optional run of one to twelve digits.
            if (UCCClient == "NRI") MobileNo.Mask = txtMobile2.Mask = "([0-9]{1,12})?";
            // Reads the same field as UCCClient, so btnPanCheck_Click proceeds whenever that field
            // is non-blank.
            PanUrl = Convert.ToString(InputStr[13]);
            if (AcctType.Equals(2))
                AccountName = "CDSL CLIENT";
            else if (AcctType.Equals(4))
                AccountName = "NSDL CLIENT";

            // Starts the lookup and service-type loads; the results arrive later through the
            // completion handlers.
            FillDetails();

            // Every section starts with no required fields; the Checked handlers mark the relevant
            // ones again.
            cboEmailRelation.SetIsRequired(false);
            cboMobRelation.SetIsRequired(false);
            txtcorAdd1.SetIsRequired(false);
            txtcorCity.SetIsRequired(false);
            txtcorPinCode.SetIsRequired(false);
            txtPerAdd1.SetIsRequired(false);
            txtperCity.SetIsRequired(false);
            txtperPinCode.SetIsRequired(false);
            KRAFatherName.SetIsRequired(false);
            cboKraMaritalStatus.SetIsRequired(false);
            cboKraNationality.SetIsRequired(false);
            BirthDate.SetIsRequired(false);
            cboKraGender.SetIsRequired(false);
            cboKraOccupation.SetIsRequired(false);
            cboKraDocumentCode.SetIsRequired(false);
            KraIPVPersonName.SetIsRequired(false);
            KraIPVPersonDesig.SetIsRequired(false);
            KraIPVOrg.SetIsRequired(false);
            return true;
        }

        /// <summary>
        /// Sets the read-only flag of the named section's model to p, so false unlocks the section;
        /// unknown names are ignored. For "Corr" the three address text boxes are also enabled when
        /// p is false.
        /// </summary>
        private void EnbaleControls(bool p, string control)
        {
            switch (control)
            {
                case "Corr":
                    DataContextSourceCorres.IsReadOnly = p;
                    txtcorAdd1.IsEnabled = !p;
                    txtcorAdd2.IsEnabled = !p;
                    txtcorAdd3.IsEnabled = !p;
                    break;
                case "Per":
                    DataContextSourcePermanent.IsReadOnly = p;
                    break;
                case "Contact":
                    DataContextSource.IsReadOnly = p;
                    break;
                case "ID":
                    DataContextId.IsReadOnly = p;
                    break;
                case "KRA":
                    DataContextKRA.IsReadOnly = p;
                    break;
                case "Dormant":
                    DataContextSourceDormantActivation.IsReadOnly = p;
                    break;
                case "eContrac":
                    DataContextSourceContract.IsReadOnly = p;
                    break;
                case "SMSActi":
                    DataContextSourceSMS.IsReadOnly = p;
                    break;
                case "PanUpdat":
                    DataContextSourcepanupdation.IsReadOnly = p;
                    break;
            }
        }

        #region Fill Data
        /// <summary>
        /// Loads the full lookup set only while the country list is empty, then always requests the
        /// service request types; both calls run concurrently on separate clients.
        /// </summary>
        private void FillDetails()
        {
            if (lstCountry.Count <= 0)
            {
                ShowTimer = true;
                _Proxy = ServiceFactory.CreateDayToDayClient();
                _Proxy.getAddCountryStateAddProofAsync(Convert.ToInt32(tcCommonclientNumber));
                _Proxy.getAddCountryStateAddProofCompleted += new EventHandler<getAddCountryStateAddProofCompletedEventArgs>(_Proxy_getAddCountryStateAddProofCompleted);
            }
            // Keeps the busy indicator on when the lookup call above did not start it.
            if (!ShowTimer) ShowTimer = true;
            _Proxy = ServiceFactory.CreateDayToDayClient();
            _Proxy.getUccServReqAsync();
            _Proxy.getUccServReqCompleted += new EventHandler<getUccServReqCompletedEventArgs>(_Proxy_getUccServReqCompleted);
        }

        /// <summary>
        /// Binds the lookups of one section to its combos, with display and value members set to
        /// the model field each combo writes; unknown keys do nothing.
        /// </summary>
        private void FillData(string p)
        {
            switch (p)
            {
                case "PermanentAddress":
                    cbPerCountry.ItemsSource = lstCountry;
                    cbPerCountry.DisplayMember = "ClientCountry";
                    cbPerCountry.ValueMember = "ClientCountry";

                    cbPerState.ItemsSource = lstState;
                    cbPerState.DisplayMember = "ClientState";
                    cbPerState.ValueMember = "ClientState";

                    cbPerProofDoc.ItemsSource = lstmodAddressProof;
                    cbPerProofDoc.DisplayMember = "ClientProofDesc";
                    cbPerProofDoc.ValueMember = "ClientProofDesc";
                    break;

                case "CorrespondenceAddress":
                    cbCorrCountry.ItemsSource = lstCountry;
                    cbCorrCountry.DisplayMember = "CorrosCountry";
                    cbCorrCountry.ValueMember = "CorrosCountry";

                    cbCorrState.ItemsSource = lstState;
                    cbCorrState.DisplayMember = "CorrosState";
                    cbCorrState.ValueMember = "CorrosState";

                    cbCorrProofDoc.ItemsSource = lstmodAddressProof;
                    cbCorrProofDoc.DisplayMember = "CorrosProofDesc";
                    cbCorrProofDoc.ValueMember = "CorrosProofDesc";

                    // The service-state combo shares the state list but reads the ServiceState
                    // member.
                    cbServiceState.ItemsSource = lstState;
                    cbServiceState.DisplayMember = "ServiceState";
                    cbServiceState.ValueMember = "ServiceState";
                    break;

                case "ID":
                    cbIDProof.ItemsSource = lstmodIdProofDoc;
                    cbIDProof.DisplayMember = "IDProofDesc";
                    cbIDProof.ValueMember = "IDProofDesc";
                    break;
            }
        }

        /// <summary>
        /// Binds the service request types to the SMS combo; overloaded with FillData(string) and
        /// used only by the SMS section.
        /// </summary>
        private void FillData()
        {
            cboSMSActivation.ItemsSource = mUccServiceReq;
            cboSMSActivation.DisplayMember = "UccServiceReq";
            cboSMSActivation.ValueMember = "UccServiceReq";
        }

        #region Address Service Operations
        /// <summary>
        /// Unpacks the lookup response into ten lists in a fixed order and binds the KRA and
        /// relation combos at once; address and ID combos are bound later by FillData.
        /// </summary>
        private void _Proxy_getAddCountryStateAddProofCompleted(object sender, getAddCountryStateAddProofCompletedEventArgs e)
        {
            ShowTimer = false;
            _Proxy.getAddCountryStateAddProofCompleted -= new EventHandler<getAddCountryStateAddProofCompletedEventArgs>(_Proxy_getAddCountryStateAddProofCompleted);
            List<ListContainer> ListContain = new List<ListContainer>();
            if (DeCompressor.Execute(e.Result, e.Error, out ListContain))
            {
                // Containers 0 to 9 hold country, state, address proof, ID proof, nationality,
                // occupation, marital status, document submission, gender and relation lists;
                // fewer than ten containers throws.
                lstCountry = DeCompressor.Execute<List<modCountry>>(ListContain[0].ListItem);
                lstState = DeCompressor.Execute<List<modState>>(ListContain[1].ListItem);
                lstmodAddressProof = DeCompressor.Execute<List<modAddressProof>>(ListContain[2].ListItem);
                lstmodIdProofDoc = DeCompressor.Execute<List<modIdProofDoc>>(ListContain[3].ListItem);
                lstKraNationalityCode = DeCompressor.Execute<List<modKraNationalityCode>>(ListContain[4].ListItem);
                cboKraNationality.ItemsSource = lstKraNationalityCode;
                lstKraOccupation = DeCompressor.Execute<List<modKraOccupation>>(ListContain[5].ListItem);
                cboKraOccupation.ItemsSource = lstKraOccupation;
                lstKraMaritailStatus = DeCompressor.Execute<List<modKraMaritailStatus>>(ListContain[6].ListItem);
                cboKraMaritalStatus.ItemsSource = lstKraMaritailStatus;
                lstKraDocSubmmission = DeCompressor.Execute<List<modKraDocSubmmission>>(ListContain[7].ListItem);
                cboKraDocumentCode.ItemsSource = lstKraDocSubmmission;
                lstKraGender = DeCompressor.Execute<List<modKraGender>>(ListContain[8].ListItem);
                cboKraGender.ItemsSource = lstKraGender;
                lstmodMobEmailRealMast = DeCompressor.Execute<List<modMobEmailRealMast>>(ListContain[9].ListItem);
                cboMobRelation.ItemsSource = lstmodMobEmailRealMast;
                // Mobile and email relation combos share one list instance.
                cboEmailRelation.ItemsSource = lstmodMobEmailRealMast;
                // Both relation combos start with no selection.
                cboMobRelation.SelectedIndex = -1;
                cboEmailRelation.SelectedIndex = -1;
            }
        }
        #endregion

        #region EmailMobile Service
        /// <summary>
        /// When the server reports a duplicate, shows its message, resets the matching relation to
        /// 0, enables its combo and sets the dup flag; otherwise clears the flag and the relation
        /// requirement.
        /// </summary>
        private void _Proxy_EmailMonileDuplicateCompleted(object sender, EmailMonileDuplicateCompletedEventArgs e)
        {
            ShowTimer = false;
            _Proxy.EmailMonileDuplicateCompleted -= new EventHandler<EmailMonileDuplicateCompletedEventArgs>(_Proxy_EmailMonileDuplicateCompleted);
            if (e.Result)
            {
                if (!string.IsNullOrEmpty(e.ErrorMessage))
                {
                    // The confirmation result is not read; processing continues the same way
                    // whatever the user answers.
                    MyMessageBox msgError = MyMessageHelper.ShowConfirmation(e.ErrorMessage);
                }
                // UserState is the last argument passed to EmailMonileDuplicateAsync; anything
                // other than "Email" is treated as mobile.
                if (e.UserState.Equals("Email"))
                {
                    cboEmailRelation.Focus();
                    DataContextSource.EmailRelation = 0;
                    cboEmailRelation.SelectedIndex = -1;
                    cboEmailRelation.IsEnabled = true;
                    dupEmail = true;
                }
                else
                {
                    DataContextSource.MobileRelation = 0;
                    cboMobRelation.SelectedIndex = -1;
                    cboMobRelation.IsEnabled = true;
                    dupMobile = true;
                }
            }
            else
            {
                if (e.UserState.Equals("Email"))
                {
                    cboEmailRelation.SetIsRequired(false);
                    dupEmail = false;
                }
                else
                {
                    cboMobRelation.SetIsRequired(false);
                    dupMobile = false;
                }
            }
        }
        #endregion

        #region Rel Service
        /// <summary>
        /// When the server reports the relation already active elsewhere, clears the relation
        /// choice and names the other client; a false result changes nothing.
        /// </summary>
        private void _Proxy_RelationSelfActiveCheckCompleted(object sender, RelationSelfActiveCheckCompletedEventArgs e)
        {
            ShowTimer = false;
            _Proxy.RelationSelfActiveCheckCompleted -= new EventHandler<RelationSelfActiveCheckCompletedEventArgs>(_Proxy_RelationSelfActiveCheckCompleted);
            if (e.Result)
            {
                if (e.UserState.ToString() == "Email")
                {
                    cboEmailRelation.Focus();
                    cboEmailRelation.SelectedIndex = -1;
                    MyMessageHelper.ShowMessage("Email Relation 'Self' already assigned to another active Client '" + e.ClientCode.Trim() + "'", null);
                }
                else if (e.UserState.ToString() == "Mobile")
                {
                    cboMobRelation.Focus();
                    cboMobRelation.SelectedIndex = -1;
                    MyMessageHelper.ShowMessage("Mobile Relation 'Self' already assigned to another active Client '" + e.ClientCode.Trim() + "'", null);
                }
            }
        }
        #endregion

        #region GetUccServReq Service Call
        /// <summary>
        /// Replaces the service-type list only when DeCompressor.Execute succeeds; otherwise the
        /// earlier list stays.
        /// </summary>
        private void _Proxy_getUccServReqCompleted(object sender, getUccServReqCompletedEventArgs e)
        {
            ShowTimer = false;
            _Proxy.getUccServReqCompleted -= new EventHandler<getUccServReqCompletedEventArgs>(_Proxy_getUccServReqCompleted);
            List<modUccServiceReq> _modxUccServiceReq = new List<modUccServiceReq>();
            if (DeCompressor.Execute(e.Result, e.Error, out _modxUccServiceReq))
            {
                mUccServiceReq = _modxUccServiceReq;
            }
        }
        #endregion

        #region PanCheck Completed
        /// <summary>
        /// Splits the caret-separated PAN response and shows fields 1, 4, 5 and 3 with a status
        /// text; for "a^b^E^d^e^f" the message is "b~e  f  d~Valid PAN". At least six fields are
        /// needed.
        /// </summary>
        private void _PanProxy_getpandetailsCompleted(object sender, FenraTo.AuthenticationProxy.getpandetailsCompletedEventArgs e)
        {
            base.IsLoading = false;
            _PanProxy.getpandetailsCompleted -= new EventHandler<FenraTo.AuthenticationProxy.getpandetailsCompletedEventArgs>(_PanProxy_getpandetailsCompleted);
            if (DeCompressor.ErrorHandle(e.Error, string.Empty))
            {
                string strResult = e.Result.ToString();
                string[] strSplit = strResult.Split(new string[] { "^" }, StringSplitOptions.None);
                string PanStatus = string.Empty;
                // Status codes other than E, F and N leave the status text empty.
                switch (strSplit[2])
                {
                    case "E": PanStatus = "Valid PAN"; break;
                    case "F": PanStatus = "Fake PAN"; break;
                    case "N": PanStatus = "Record (PAN) Not Found in ITD Database/Invalid PAN"; break;
                }

                string Message = strSplit[1] + "~" + strSplit[4] + "  " + strSplit[5] + "  " + strSplit[3] + "~" + PanStatus;
                AppControls.MyMessageHelper.ShowMessage(Message, null);
            }
        }
        #endregion
        #endregion

        #region BaseControl Members

        /// <summary>
        /// Members required by IBaseControl; this control supplies no title, focus target,
        /// backstage, CRUD control or Excel parameters.
        /// </summary>
        public string GetTitle()
        {
            return "";
        }

        public Control DefaultFocusableControl
        {
            get { return null; }
        }

        public void Dispose()
        {

        }

        public MyBackStage GetBackStageControl()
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
    }
}
