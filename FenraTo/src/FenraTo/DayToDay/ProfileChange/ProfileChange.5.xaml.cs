/*
 * Validates, resets and loads the profile-change form, which is made of child sections such as
 * ProfileCriteria, ContactDetails, NomineeDetails, ThirdPartyAuth, BankDPDetails, Contract and
 * Uploaddoc. ValidateSave first copies each section's current model into this control's fields,
 * then checks the upload mode options, the bank and depository attachments, the guardians of minor
 * nominees and the KRA fields. Some failures show a message box at once, while others are gathered
 * into one alert shown at the end. loadValues gives every section a fresh, empty model and clears
 * its check boxes, so a later ValidateSave picks up those new objects. Get_FormTypeDetails starts
 * an asynchronous form-type request on a new service client.
 */
#region NameSpace
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.ServiceModel;
using FenraTo.DayToDayProxy;
using AppControls;
using Model;
using System.Text.RegularExpressions;
using BriroRexGlApi;
#endregion

namespace FenraTo.DayToDay.ProfileChange
{
    public partial class ProfileChange : BaseControl
    {

        #region BusinessDataSet


        #region EventHandlers

        #region Save

        /// <summary>
        /// Returns true only when every check passes: the BankDPDetails controls, then
        /// whole-control validation, then the Optionloop flag. A failure in BankDPDetails returns
        /// false before the gathered messages in str are shown.
        /// </summary>
        private bool ValidateSave()
        {
            // Pass flag shared by every check below. Any failure sets it to false, and nothing
            // sets it back to true.
            bool Optionloop = true;

            // Gets a "1" for each checked upload option described as Bank or Depository. Mode
            // codes are later looked up in it with Contains, so with both options checked the
            // string is "11" and matches the codes "1" and "11".
            string strValidationGroupUpdate = string.Empty;

            // Isclient becomes "NotClient" for status 001, 004 or 011 with a nonzero transaction
            // number and a role other than BR. It becomes "109" for status 109 with transaction
            // number 0 and role BR. In every other case it keeps its previous value.
            if (Context != null)
            {
                if ((Context.StatusFlag.Equals("001") || Context.StatusFlag.Equals("004") || Context.StatusFlag.Equals("011")) && Context.TransNumber != 0 && !RoleFlag.Equals("BR"))
                    Isclient = "NotClient";
                else
                {
                    if (!Context.StatusFlag.Equals("011") && !Context.StatusFlag.Equals("001") && Context.TransNumber.Equals(0) && Context.StatusFlag.Equals("109") && RoleFlag.Equals("BR"))
                        Isclient = "109";
                }
            }

            // Each section's current model is copied into this control's own field, and the
            // previous field value is kept whenever the section returns null. The same pattern
            // repeats for the sections below.
            DataContextSource = ProfileCriteria.DataContextSource != null ? ProfileCriteria.DataContextSource : DataContextSource;

            if (ContactDetails.DataContextSource != null)
            {
                DataContextSource1 = ContactDetails.DataContextSource != null ? ContactDetails.DataContextSource : DataContextSource1;
            }
            // Permanent and correspondence addresses are only taken over once their first address
            // line is filled.
            if (ContactDetails.DataContextSourcePermanent != null && ContactDetails.DataContextSourcePermanent.ClientAddress1 != null)
            {
                DataContextSourcePer = ContactDetails.DataContextSourcePermanent != null ? ContactDetails.DataContextSourcePermanent : DataContextSourcePer;
            }
            if (ContactDetails.DataContextSourceCorres != null && ContactDetails.DataContextSourceCorres.CorrosAddress1 != null)
            {
                DataContextSourceCorr = ContactDetails.DataContextSourceCorres != null ? ContactDetails.DataContextSourceCorres : DataContextSourceCorr;
            }

            if (dummycont != DataContextSource1)
            {
                if (DataContextSource1.Email != null && DataContextSource1.MobileNumber != null)
                    dummycont = DataContextSource1;
            }
            if (dummyper != DataContextSourcePer)
            {
                if (DataContextSourcePer.ClientAddress1 != null)
                    dummyper = DataContextSourcePer;
            }
            if (dummycorr != DataContextSourceCorr)
            {
                if (DataContextSourceCorr.CorrosAddress1 != null)
                    dummycorr = DataContextSourceCorr;
            }

            DataContextSource2 = NomineeDetails.DataContextSource != null ? NomineeDetails.DataContextSource : DataContextSource2;

            DataContextSource2Guardian = NomineeDetails.DataContextSourceGuardian != null ? NomineeDetails.DataContextSourceGuardian : DataContextSource2Guardian;

            DataContextSource3 = ThirdPartyAuth.DataContextSource != null ? ThirdPartyAuth.DataContextSource : DataContextSource3;
            DataContextSource4 = ThirdPartyAuth.DataContextSourceTrdDPActivation != null ? ThirdPartyAuth.DataContextSourceTrdDPActivation : DataContextSource4;
            DataContextSource5 = ContactDetails.DataContextSourceDormantActivation != null ? ContactDetails.DataContextSourceDormantActivation : DataContextSource5;
            DataContextSource6 = ContactDetails.DataContextSourcepanupdation != null ? ContactDetails.DataContextSourcepanupdation : DataContextSource6;

            POAActivationList = ThirdPartyAuth.ClosePOADetails() != null ? ThirdPartyAuth.ClosePOADetails() : POAActivationList;

            BankContext = BankDPDetails.CloseBankDetails() != null ? BankDPDetails.CloseBankDetails() : BankContext;

            BankContextAcc = BankDPDetails.CloseBankAccTypeDetails() != null ? BankDPDetails.CloseBankAccTypeDetails() : BankContextAcc;

            DataContextBank = BankDPDetails.DataSource != null ? BankDPDetails.DataSource : DataContextBank;

            DPDetailsList = BankDPDetails.CloseDPDetails() != null ? BankDPDetails.CloseDPDetails() : DPDetailsList;

            DataContextDP = BankDPDetails.DataSourceDP != null ? BankDPDetails.DataSourceDP : DataContextDP;

            ExposureSchemeList = BankDPDetails.DataSourceExposure != null ? BankDPDetails.DataSourceExposure : ExposureSchemeList;

            // When both sections hold a contract model, the ContactDetails object is used and gets
            // SegmentActivation from the Contract section. Otherwise whichever of the two is
            // non-null is taken, and if both are null the field keeps its value.
            if (Contract.DataContextSourceContract != null && ContactDetails.DataContextSourceContract != null)
                {
                DataContextSourceContract = ContactDetails.DataContextSourceContract;
                    DataContextSourceContract.SegmentActivation = Contract.DataContextSourceContract.SegmentActivation;
                }
                else
                {
                    if (Contract.DataContextSourceContract != null)
                    {

                        DataContextSourceContract = Contract.DataContextSourceContract;
                    }
                    else
                    {

                        if (ContactDetails.DataContextSourceContract != null)
                        {
                            DataContextSourceContract = ContactDetails.DataContextSourceContract;
                        }

                        else
                        {
                            DataContextSourceContract = DataContextSourceContract;
                        }
                    }
                }
            

            DataContextSourceSms = ContactDetails.DataContextSourceSMS != null ? ContactDetails.DataContextSourceSMS : DataContextSourceSms;
            DataContextSourceDiet = Contract.DataContextSourceDiet != null ? Contract.DataContextSourceDiet : DataContextSourceDiet;
            SegmentList = Contract.CloseSegment() != null ? Contract.CloseSegment() : SegmentList;
            UploadOptionList = Uploaddoc.CloseUpdate() != null ? Uploaddoc.CloseUpdate() : UploadOptionList;
            DataContextSourceId = ContactDetails.DataContextId != null ? ContactDetails.DataContextId : DataContextSourceId;
            DataContextSourceKra = ContactDetails.DataContextKRA != null ? ContactDetails.DataContextKRA : DataContextSourceKra;
            DataContextSource2Dp = NomineeDetails.DataContextSourceDp != null ? NomineeDetails.DataContextSourceDp : DataContextSource2Dp;
            DataContextSource2Dpguardian = NomineeDetails.DataContextSourceGuardianDp != null ? NomineeDetails.DataContextSourceGuardianDp : DataContextSource2Dpguardian;
            DataContextSourceAuthorised = ThirdPartyAuth.DataContextAuthorised != null ? ThirdPartyAuth.DataContextAuthorised : DataContextSourceAuthorised;
            DataContextSourceAnnualIncome = Contract.DataContextSourceAnnualIncome != null ? Contract.DataContextSourceAnnualIncome : DataContextSourceAnnualIncome;
            // If the net-worth date differs from DefaultDate but lbNetworthDt is false, the stored
            // net-worth date is reset to DefaultDate.
            if (Contract != null && Contract.DataContextSourceAnnualIncome != null)
            {
                DateTime dt = Contract.DataContextSourceAnnualIncome.DNETWORTHDATE;
                if (Contract.DataContextSourceAnnualIncome.DNETWORTHDATE != DefaultDate && !Contract.DataContextSourceAnnualIncome.lbNetworthDt)
                    DataContextSourceAnnualIncome._DNETWORTHDATE = DefaultDate;
            }
            DataContextPOAAcct = ThirdPartyAuth.DataContextPOAAcct != null ? ThirdPartyAuth.DataContextPOAAcct : DataContextPOAAcct;


           // The USOPTMOD option list holds the modes that must be covered by the upload options.
           // A null or empty list fails validation through the message in the else branch.
           List<modOptionlist> OptionMode = getOptionlist("USOPTMOD");

                if ((OptionMode != null) && (OptionMode.Count > 0))
            {
                // With no upload options at all, an alert is shown and validation fails.
                if ((UploadOptionList == null) || (UploadOptionList.Count.Equals(0)))
                {
                    MyMessageBox ctrlMyMessageBox1 = MyMessageHelper.ShowMessageAlert("At least one attachment option to be selected in update file details");
                    Optionloop = false;
                }
                else
                {     
                        // Each unchecked upload option shows its own message box, so several
                        // unchecked options give several boxes.
                        UploadOptionList.ForEach(t =>
                        {

                            if ((t.CDESC.Equals("Bank") || t.CDESC.Equals("Depository")) && (t.lbcheck))
                                strValidationGroupUpdate += "1";

                          if (t.lbcheck.Equals(false) && OptionMode.Count > 0)
                              {
                                    MyMessageBox ctrlMyMessageBox1 = MyMessageHelper.ShowMessage(" Please Select Mode option to update the client details ", null);
                                    Optionloop = false;
                                }
                        
              });

                        // At this point Optionloop can only be false from the loop above, so the
                        // mode check runs only when every upload option is checked.
                        if (Optionloop)
                        {
                        // Each active mode whose CCODE does not appear in strValidationGroupUpdate
                        // fails with a named message. The three listed descriptions are exempt.
                        // For example, if only Bank is checked the string is "1", so an active
                        // mode with code "2" fails.
                        OptionMode.ForEach(t =>
                    {
                        if (!strValidationGroupUpdate.Contains(t.CCODE) && t.IsActive.Equals("Y"))
                        {
                            if (t.CDESC != "Hide Family & Nominee Details in Ledger" && t.CDESC != "Family Staff" && t.CDESC != "..Demat Transflow to Issuer..")
                            {
                                MyMessageBox ctrlMyMessageBox1 = MyMessageHelper.ShowMessage(" Please Select " + t.CDESC + " Mode option to update the client details ", null);
                                Optionloop = false;
                            }
                        }
                    });
                        }
 
            }
            }
            else
            {
                MyMessageBox ctrlMyMessageBox1 = MyMessageHelper.ShowMessage("Please Update Details of Mode for Client Details to proceed", null);
                Optionloop = false;
            }

            // Starts as null. Appending with += to a null string yields just the appended text, so
            // str stays null when nothing fails, and the final IsNullOrWhiteSpace test then skips
            // the alert.
            string str = null;

            // Checked only when bank rows exist and BankClicked is false. At least one of bank
            // statement, cancelled cheque leaf or passbook must equal 1, or isdpnsdlRow must be
            // set.
            if ((BankContext != null) && (BankContext.Count > 0) && !DataContextBank.BankClicked)
            {
                if (!(DataContextBank.BankStatement.Equals(1) | DataContextBank.CancelledLeafChq.Equals(1) | DataContextBank.PassBook.Equals(1) | DataContextBank.isdpnsdlRow))
                {
                    str += "Please select any of the Bank attached for Bank with IDETAILFLAG \n";

                    Optionloop = false;
                }

            }

            // Checked only when depository rows exist and DPClicked is false. One of client
            // master, holding statement or transaction statement must equal 1.
            if ((DPDetailsList != null) && (DPDetailsList.Count > 0) && !DataContextDP.DPClicked)
            {
                if (!(DataContextDP.DPClMast.Equals(1) | DataContextDP.HoldStatement.Equals(1) | DataContextDP.TranStatement.Equals(1)))
                {
                    str += "Please select any of the Depository attached for DP with IDETAILFLAG \n";

                    Optionloop = false;
                }
            }

            // A changed nominee marked as a minor (NomineeMinor == 1) also needs its guardian
            // change flag set. The DP nominee below follows the same rule.
            if (DataContextSource2.NomineeChange == true)
            {
                if ((DataContextSource2.NomineeMinor == 1) && (DataContextSource2Guardian.NomineeGuardianChange != true))
                {
                    str += "Please enter the guardian details(PAN,UID proof with PHOTO) of the Minor Nominee\n";

                    Optionloop = false;
                }
            }

            if (DataContextSource2Dp.NomineeDpChange == true)
            {

                if ((DataContextSource2Dp.NomineeDpMinor == 1) && (DataContextSource2Dpguardian.NomineeDpGuardianChange != true))
                {
                    str += "Please enter the guardian details(PAN,UID proof with PHOTO) of the Minor Nominee\n";

                    Optionloop = false;
                }
            }

            // The KRA fields are required only when contact details, correspondence address or
            // permanent address changed. Each failing field adds a line to str and is marked
            // required on the ContactDetails control.
            if ((DataContextSource1.bContactChange == true) || (DataContextSourceCorr.AddressChangeCorr == true) || (DataContextSourcePer.AddressChangePer == true))
            {
                if (string.IsNullOrWhiteSpace(DataContextSourceKra.FatherHusbandName))
                {
                    // Father or husband name, marital status and gender are demanded only for
                    // entity code "109". The other KRA fields are demanded for every entity.
                    if (DataContextSourceKra.CENTITYCODE == "109")
                    {
                        str += "Please enter the Father/Husband Name in the KRA Details\n";
                        MyControlManager.SetIsRequired(ContactDetails.mFatherHusbandName, true);

                        Optionloop = false;
                    }
                }

                if (string.IsNullOrWhiteSpace(DataContextSourceKra.MaritalStatus))
                {
                    if (DataContextSourceKra.CENTITYCODE == "109")
                    {
                        str += "Please enter the Marital Status in the KRA Details\n";

                        MyControlManager.SetIsRequired(ContactDetails.mMaritalStatus, true);
                        Optionloop = false;
                    }
                }

                if (string.IsNullOrWhiteSpace(DataContextSourceKra.NationalityCode))
                {
                    str += "Please enter the Nationality in the KRA Details\n";
                   MyControlManager.SetIsRequired(ContactDetails.mNationality, true);
                    Optionloop = false;
                }

                    // Nationality code "007" also needs the NationalityOthers text.
                    if (DataContextSourceKra.NationalityCode != null)
                    {
                        if(string.IsNullOrWhiteSpace(DataContextSourceKra.NationalityOthers) && DataContextSourceKra.NationalityCode.Equals("007"))
                        {
                            str += "Please enter the Date of Birth in the KRA Details\n";
                            MyControlManager.SetIsRequired(ContactDetails.mNationalityOthers, true);

                            Optionloop = false;
                        }
                    }

                // BirthDate is tested through its string form, so only a value whose ToString
                // result is blank fails.
                if (string.IsNullOrWhiteSpace(DataContextSourceKra.BirthDate.ToString()))
                {
                    str += "Please enter the Date of Birth in the KRA Details\n";
                    MyControlManager.SetIsRequired(ContactDetails.mDateofbirth, true);
                    Optionloop = false;
                }

                if (string.IsNullOrWhiteSpace(DataContextSourceKra.Gender))
                {
                    if (DataContextSourceKra.CENTITYCODE == "109")
                    {
                        str += "Please enter the Gender in the KRA Details\n";
                        MyControlManager.SetIsRequired(ContactDetails.mGender, true);

                        Optionloop = false;
                    }
                }

                if (string.IsNullOrWhiteSpace(DataContextSourceKra.OccupationCode))
                {
                    str += "Please enter the Occupation in the KRA Details\n";
                    MyControlManager.SetIsRequired(ContactDetails.mOccupationCode, true);
                    Optionloop = false;
                }

                    // Occupation code "999" also needs the OccupationOthers text.
                    if (DataContextSourceKra.OccupationCode != null)
                    {
                        if(string.IsNullOrWhiteSpace(DataContextSourceKra.OccupationOthers) && DataContextSourceKra.OccupationCode.Equals("999"))
                        {
                            str += "Please enter the Occupation Others in the KRA Details\n";
                            MyControlManager.SetIsRequired(ContactDetails.mOccupationOthers, true);

                            Optionloop = false;
                        }
                    }

                if (string.IsNullOrWhiteSpace(DataContextSourceKra.DocSubmissionCode))
                {
                    str += "Please enter the entry mode in the KRA Details\n";
                    MyControlManager.SetIsRequired(ContactDetails.mVideo, true);
                    Optionloop = false;
                }

                if (string.IsNullOrWhiteSpace(DataContextSourceKra.NameofPersondoingipv))
                {
                    str += "Please enter the person name in the KRA Details\n";
                    MyControlManager.SetIsRequired(ContactDetails.mPersonName, true);
                    Optionloop = false;
                }

                if (string.IsNullOrWhiteSpace(DataContextSourceKra.Ipvpersondesignation))
                {
                    str += "Please enter the IPV person designation in the KRA Details\n";
                    MyControlManager.SetIsRequired(ContactDetails.mDesign, true);
                    Optionloop = false;
                }

                if (string.IsNullOrWhiteSpace(DataContextSourceKra.Orgpersonipv))
                {
                    str += "Please enter the Organisation name in the KRA Details\n";
                    MyControlManager.SetIsRequired(ContactDetails.mOrgname, true);
                    Optionloop = false;
                }

                // Only the exact, case-sensitive value "NA" is rejected as an email.
                if ("NA".Equals(DataContextSource1.Email))
                {
                    str += "Please enter the client email address same as PAN.\n";

                    Optionloop = false;
                }
                // Matches any run of characters other than digits and spaces. "12345 67890"
                // passes, while "+12345" fails on the plus sign and shows its own error box.
                Regex rege = new Regex(@"[^0-9\ ]+");

                if (rege.IsMatch(Convert.ToString(DataContextSource1.MobileNumber)))
                {
                    MyMessageBox ObjValidation = MyMessageHelper.ShowError("Please Enter Valid Mobile Number.");
                    Optionloop = false;
                }
            }

                // Validation of the BankDPDetails controls takes priority: on failure that section
                // shows its own error, and the messages gathered in str are not displayed.
                if (!MyValidationHelper.IsValid(BankDPDetails.ControlsCheck, this))
                {
                    BankDPDetails.ShowValidationError();
                    Optionloop = false;
                    return false;
                }

                else
                {
                    // All gathered messages are shown in one alert before the final result is
                    // computed.
                    if (!string.IsNullOrWhiteSpace(str))
                    {
                        MyMessageBox ctrlMyMessageBox1 = MyMessageHelper.ShowMessageAlert(str);
                    }

                    // Whole-control validation must also pass. A true result needs both that check
                    // and no earlier failure.
                    return MyValidationHelper.IsValid(this) && Optionloop;
                }
        }
        #endregion

        #region UserControl_Loaded

        /// <summary>
        /// Resets the form. Each section gets a newly created, empty model, and its selection check
        /// boxes are cleared. Because these models are non-null, the next ValidateSave copies them
        /// in place of the values it held before.
        /// </summary>
        private void loadValues()
        {
            modProfilechangeCriteria criteria = new modProfilechangeCriteria();
            modProfileContactChange contactChange = new modProfileContactChange();
            modProfileContactChangePer contactChangePer = new modProfileContactChangePer();
            modProfileContactChangeCorr contactChangeCorr = new modProfileContactChangeCorr();
            modProfileNominationChange nominationChange = new modProfileNominationChange();
            modProfileNominationGuardian nominationGuardian = new modProfileNominationGuardian();
            modProfileThirdpartyAuth thirdpartyAuth = new modProfileThirdpartyAuth();
            modProfileTradingDPActivation tradingDPActivation = new modProfileTradingDPActivation();
            modProfileDormantActivation dormantActivation = new modProfileDormantActivation();
            modProfilepanupdate panUpdate = new modProfilepanupdate();
            modBankDetailmodified bankDetail = new modBankDetailmodified();
            modDPDetailmodified dpDetail = new modDPDetailmodified();
            modProfileExposureScheme exposureScheme = new modProfileExposureScheme();
            modProfileEcontractDiet econtractDiet = new modProfileEcontractDiet();
            modProfileSmsType smsType = new modProfileSmsType();
            modProfileDietActivation dietActivation = new modProfileDietActivation();
            List<modUploadoption> uploadOptions = new List<modUploadoption>();
            modProfileIDProof idProof = new modProfileIDProof();
            modProfileNominationDpChange nominationDpChange = new modProfileNominationDpChange();
            modProfileNominationDpGuardian nominationDpGuardian = new modProfileNominationDpGuardian();
            modAuthorisedType authorisedType = new modAuthorisedType();
            modAnnualIncomeDetails annualIncome = new modAnnualIncomeDetails();
            // This object is built with the modProfilepanupdate type and is given to
            // ThirdPartyAuth as its POA account model.
            modProfilepanupdate poaAccount = new modProfilepanupdate();
        

            ProfileCriteria.DataContextSource = criteria;
            ContactDetails.DataContextSource = contactChange;
            ContactDetails.DataContextSourcePermanent = contactChangePer;
            ContactDetails.DataContextSourceCorres = contactChangeCorr;

            Contract.DataContextSourceAnnualIncome = annualIncome;
            NomineeDetails.DataContextSource = nominationChange;
            NomineeDetails.DataContextSourceGuardian = nominationGuardian;
            ThirdPartyAuth.DataContextSource = thirdpartyAuth;
            ThirdPartyAuth.DataContextSourceTrdDPActivation = tradingDPActivation;
            ContactDetails.DataContextSourceDormantActivation = dormantActivation;
            ContactDetails.DataContextSourcepanupdation = panUpdate;
            ThirdPartyAuth.DataContextAuthorised = authorisedType;
            BankDPDetails.DataSource = bankDetail;
            BankDPDetails.DataSourceDP = dpDetail;
            BankDPDetails.DataSourceExposure = exposureScheme;
            ThirdPartyAuth.DataContextPOAAcct = poaAccount;
            ContactDetails.DataContextSourceSMS = smsType;

            // The new e-contract model takes EConfirm from the contract object ContactDetails
            // held, so that value survives the reset.
            Contract.DataContextSourceContract = econtractDiet;
            if (ContactDetails.DataContextSourceContract != null)
                econtractDiet.EConfirm = ContactDetails.DataContextSourceContract.EConfirm;


            Contract.DataContextSourceDiet = dietActivation;
            Contract.CommodityContext = CommodityDetails;
            Uploaddoc.DataContext = uploadOptions;

            ContactDetails.DataContextId = idProof;
            NomineeDetails.DataContextSourceDp = nominationDpChange;
            NomineeDetails.DataContextSourceGuardianDp = nominationDpGuardian;
            ZGR.DataContext = null;
            
            // Each section is guarded by testing only its first check box. The other check boxes
            // in the same chained assignment are used without a null test.
            if (ProfileCriteria != null)
            {
                if (ProfileCriteria.mCheckEdit != null)
                {
                    ProfileCriteria.mCheckEdit.IsChecked = ProfileCriteria.mCheckEdit1.IsChecked = false;
                }
            }

            if (ContactDetails != null && ContactDetails.mCheckEdit != null && ContactDetails.mCheckEdit3 != null)
            {

                ContactDetails.mCheckEdit.IsChecked = ContactDetails.mCheckEdit1.IsChecked = ContactDetails.mCheckEdit2.IsChecked = ContactDetails.mCheckEdit3.IsChecked = false;
                if (ContactDetails.mCheckEdit4 != null)
                {
                    // The chained assignment passes false down the chain, so mcheckEdit10 ends up
                    // disabled rather than unchecked.
                    ContactDetails.mCheckEdit4.IsChecked = ContactDetails.mcheckEdit5.IsChecked = ContactDetails.mcheckEdit8.IsChecked = ContactDetails.mcheckEdit9.IsChecked = ContactDetails.mContactCheck.IsChecked = ContactDetails.mcheckEdit10.IsEnabled = false;
                }

                // The combo box is cleared and made read-only only when it had text. An empty
                // combo box keeps its read-only state.
                if (!string.IsNullOrEmpty(ContactDetails.mComboBoxEdit.Text))
                {
                    ContactDetails.mComboBoxEdit.Text = string.Empty;
                    ContactDetails.mComboBoxEdit.IsReadOnly = true;
                }
                
            }
            if (NomineeDetails != null && NomineeDetails.mcheckEdit != null)
            {
                NomineeDetails.mcheckEdit.IsChecked = NomineeDetails.mcheckEdit1.IsChecked = NomineeDetails.mcheckEdit2.IsChecked = false;
                NomineeDetails.mcheckEditGuard.IsChecked = NomineeDetails.mcheckEditGuard1.IsChecked = false;
            }

            if (ThirdPartyAuth != null && ThirdPartyAuth.mcheckEdit != null)
            {
                ThirdPartyAuth.mcheckEdit.IsChecked = ThirdPartyAuth.mcheckEdit1.IsChecked = ThirdPartyAuth.mcheckEdit2.IsChecked = ThirdPartyAuth.mcheckEdit3.IsChecked = ThirdPartyAuth.mcheckEdit6.IsChecked = false;
            }

            if (BankDPDetails != null && BankDPDetails.mcheckEdit != null)
            {
                BankDPDetails.mcheckEdit.IsChecked = BankDPDetails.mcheckEdit1.IsChecked = BankDPDetails.mcheckEdit2.IsChecked = false;
            }

            if (Contract != null && Contract.mcheckEdit != null)
            {
                Contract.mcheckEdit10.IsChecked = Contract.mcheckEdit.IsChecked = Contract.mcheckEdit3.IsChecked = false;
            }
            txt.IsEnabled = true;

        }

        #endregion

        #region Service Call



        /// <summary>
        /// Creates a new service client on each call and starts the form-type request. The result
        /// is handled by _Proxy_GetFormTypeDetailsCompleted, which is subscribed to the Completed
        /// event of this client.
        /// </summary>
        private void Get_FormTypeDetails()
        {
            _ServiceCall = MyClientHelper.GetServiceClient();
            _ServiceCall.GetFormTypeDetailsAsync();
            _ServiceCall.GetFormTypeDetailsCompleted += new EventHandler<GetFormTypeDetailsCompletedEventArgs>(_Proxy_GetFormTypeDetailsCompleted);
        }

        #endregion







        #endregion

        #endregion
    }
}
