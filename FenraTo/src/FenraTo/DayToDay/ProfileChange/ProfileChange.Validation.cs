/*
 * Part of the profile change screen. It validates the entries gathered from the section controls
 * before a save, resets those sections to empty models, and starts loading form type details from
 * the day-to-day service. Validate first copies each section's current model into this control's
 * fields, keeping the old field value whenever a section returns null. It then checks the selected
 * options, uploaded proofs, POA entries, bank and DP proof flags, nominee guardians and KRA
 * details, and may open the CES activation or eContract dialogs. UpdateFlag gives each section
 * brand-new model objects, so the next Validate call picks those empty models up.
 * GetFormTypeDetails starts an asynchronous request whose result arrives through a completion
 * handler.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Model;
using AppControls;
using DevExpress.Xpf.Editors;

namespace FenraTo.DayToDay.ProfileChange
{
    public partial class ProfileChange : BaseControl, IBaseControl
    {
        #region Validate Method
        /// <summary>
        /// Returns true only when every manual check passes and the framework validation of the
        /// whole control succeeds. Validate has side effects. It overwrites the _mod fields from
        /// the section controls, sets userStates, can show several alerts and modal dialogs, and
        /// marks fields as required. Callers should therefore expect changes to UI state even when
        /// the method returns false.
        /// </summary>
        private bool Validate()
        {
            // Every failing check clears this flag, and no check sets it back to true. One failure
            // is enough to make the method return false.
            bool llValidateValue = true;
            #region Declarations
            // Collects the messages from the bank, DP, nominee and KRA checks so that they appear
            // together in one alert near the end of the method. The option and POA checks instead
            // show their own alerts at once.
            string SavingMessage = string.Empty;
            #endregion Declarations
            #region validate Value
            #region Validate
            // userStates is set only when a client list model exists, and some flag combinations
            // leave it as it was. For example, flag "E" with TransNumber 5 in the Edit state gives
            // "U". Flag "I" with TransNumber 0 in the Add state gives "I". Flag "E" in the Add
            // state matches neither branch, so userStates is not changed.
            if (_modCCMClientlist != null)
            {
                // Yields "U" when the flag is one of R, E or A, a transaction number exists, and
                // the screen is not in the Add state.
                if ((_modCCMClientlist.StatusFlag.Equals("R") || _modCCMClientlist.StatusFlag.Equals("E") ||
                    _modCCMClientlist.StatusFlag.Equals("A")) && _modCCMClientlist.TransNumber != 0 &&
                    !CurrCRUDState.Equals("Add"))
                    userStates = "U";
                else if (!(_modCCMClientlist.StatusFlag.Equals("A") || _modCCMClientlist.StatusFlag.Equals("R") ||
                    !(_modCCMClientlist.TransNumber.Equals(0) && _modCCMClientlist.StatusFlag.Equals("I")) ||
                    !CurrCRUDState.Equals("Add")))
                    userStates = "I";
            }
            #endregion Validate
            #region Registration
            // Every assignment in this region follows one pattern. It takes the model the section
            // control currently exposes and falls back to the value this control already holds
            // when the section returns null. A section that has no data therefore keeps the model
            // from the earlier call.
            _modProfilechangeCriteria = (((ProfileChangeCriteria)profileChangeCriteria).DataContextSource != null) ?
                                                    ((ProfileChangeCriteria)profileChangeCriteria).DataContextSource :
                                                    ((ProfileChange)this)._modProfilechangeCriteria;

            // The contact model is replaced only when the contact section exposes one. Otherwise
            // the field keeps its previous reference.
            if (((ContactDetails)contactDetails).DataContextSource != null)
            {
                _modProfileContactChange = (((ContactDetails)contactDetails).DataContextSource != null) ?
                                            ((ContactDetails)contactDetails).DataContextSource :
                                           ((ProfileChange)this)._modProfileContactChange;
            }
            // The permanent address model is taken only when it exists and its ClientAddress1 is
            // not null. A section with no first address line leaves the previous model in place.
            if (((ContactDetails)contactDetails).DataContextSourcePermanent != null &&
                ((ContactDetails)contactDetails).DataContextSourcePermanent.ClientAddress1 != null)
            {
                _modProfileContactChangePer = (((ContactDetails)contactDetails).DataContextSourcePermanent != null) ?
                                                ((ContactDetails)contactDetails).DataContextSourcePermanent :
                                               ((ProfileChange)this)._modProfileContactChangePer;
            }
            // This mirrors the permanent address rule for the correspondence address, using
            // CorrosAddress1 as the required line.
            if (((ContactDetails)contactDetails).DataContextSourceCorres != null &&
                ((ContactDetails)contactDetails).DataContextSourceCorres.CorrosAddress1 != null)
            {
                _modProfileContactChangeCorr = (((ContactDetails)contactDetails).DataContextSourceCorres != null) ?
                                        ((ContactDetails)contactDetails).DataContextSourceCorres :
                                       ((ProfileChange)this)._modProfileContactChangeCorr;
            }
            // The Dummy fields follow the live contact models by reference. The contact copy is
            // updated only when both Email and MobileNumber are set, so a half-filled contact
            // model leaves the earlier reference in the Dummy field.
            if (!object.ReferenceEquals(_modProfileContactChangeDummy, _modProfileContactChange))
            {
                if (_modProfileContactChange.Email != null && _modProfileContactChange.MobileNumber != null)
                    _modProfileContactChangeDummy = _modProfileContactChange;
            }
            // The permanent address copy moves only when ClientAddress1 is filled.
            if (!object.ReferenceEquals(_modProfileContactChangePerDummy, _modProfileContactChangePer))
            {
                if (_modProfileContactChangePer.ClientAddress1 != null)
                    _modProfileContactChangePerDummy = _modProfileContactChangePer;
            }
            // The correspondence copy moves only when CorrosAddress1 is filled.
            if (!object.ReferenceEquals(_modProfileContactChangeCorrDummy, _modProfileContactChangeCorr))
            {
                if (_modProfileContactChangeCorr.CorrosAddress1 != null)
                    _modProfileContactChangeCorrDummy = _modProfileContactChangeCorr;
            }
            // The nominee change model and its guardian are read separately. One can fall back to
            // the old field while the other is replaced.
            _modProfileNominationChange = (((NomineeDetails)nomineeDetails).DataContextSource != null) ?
                                            ((NomineeDetails)nomineeDetails).DataContextSource :
                                           ((ProfileChange)this)._modProfileNominationChange;
            _modProfileNominationGuardian = (((NomineeDetails)nomineeDetails).DataContextSourceGuardian != null) ?
                                            ((NomineeDetails)nomineeDetails).DataContextSourceGuardian :
                                           ((ProfileChange)this)._modProfileNominationGuardian;

            // Both the third-party authorisation model and the trading or DP activation model come
            // from the same ThirdPartyAuth section.
            _modProfileThirdpartyAuth = (((ThirdPartyAuth)thirdPartyAuth).DataContextSource != null) ?
                                          ((ThirdPartyAuth)thirdPartyAuth).DataContextSource :
                                           ((ProfileChange)this)._modProfileThirdpartyAuth;
            _modProfileTradingDPActivation = (((ThirdPartyAuth)thirdPartyAuth).DataContextSourceTrdDPActivation != null) ?
                                          ((ThirdPartyAuth)thirdPartyAuth).DataContextSourceTrdDPActivation :
                                           ((ProfileChange)this)._modProfileTradingDPActivation;
            // The dormant activation and PAN update models come from the contact section, not from
            // a section of their own.
            _modProfileDormantActivation = (((ContactDetails)contactDetails).DataContextSourceDormantActivation != null) ?
                                         ((ContactDetails)contactDetails).DataContextSourceDormantActivation :
                                          ((ProfileChange)this)._modProfileDormantActivation;
            _modProfilepanupdate = (((ContactDetails)contactDetails).DataContextSourcepanupdation != null) ?
                                        ((ContactDetails)contactDetails).DataContextSourcepanupdation :
                                         ((ProfileChange)this)._modProfilepanupdate;

            // ClosePOADetails is called once for the null test and a second time for the value.
            // The value stored is the second result, so both calls need to return the same data.
            _modProfilePOAActivate = ((ThirdPartyAuth)thirdPartyAuth).ClosePOADetails() != null ?
                                        ((ThirdPartyAuth)thirdPartyAuth).ClosePOADetails() :
                                         ((ProfileChange)this)._modProfilePOAActivate;
            // The bank list, the bank account type list and the DP list are each read through a
            // Close method. Each Close method is called twice in the same way as ClosePOADetails.
            _modProfileBankDetails = ((BankDPDetails)bankDetails).CloseBankDetails() != null ?
                                         ((BankDPDetails)bankDetails).CloseBankDetails() :
                                          ((ProfileChange)this)._modProfileBankDetails;
            _modProfileBankAccTypeDetails = ((BankDPDetails)bankDetails).CloseBankAccTypeDetails() != null ?
                                         ((BankDPDetails)bankDetails).CloseBankAccTypeDetails() :
                                          ((ProfileChange)this)._modProfileBankAccTypeDetails;
            // _modBankDetailmodified holds the proof flags and the BankClicked marker that the
            // bank document check below relies on.
            _modBankDetailmodified = ((BankDPDetails)bankDetails).DataSource != null ?
                                    ((BankDPDetails)bankDetails).DataSource : ((ProfileChange)this)._modBankDetailmodified;
            _modProfileDPDetails = ((BankDPDetails)bankDetails).CloseDPDetails() != null ?
                                         ((BankDPDetails)bankDetails).CloseDPDetails() :
                                          ((ProfileChange)this)._modProfileDPDetails;
            // _modDPDetailmodified supplies the DPClicked marker and the proof flags for the DP
            // document check below.
            _modDPDetailmodified = ((BankDPDetails)bankDetails).DataSourceDP != null ?
                                    ((BankDPDetails)bankDetails).DataSourceDP : ((ProfileChange)this)._modDPDetailmodified;
            _modProfileExposureScheme = ((BankDPDetails)bankDetails).DataSourceExposure != null ?
                                    ((BankDPDetails)bankDetails).DataSourceExposure :
                                    ((ProfileChange)this)._modProfileExposureScheme;
            // When both sections expose a contract model, the contact section's object is kept and
            // only SegmentActivation is taken from the eContract section. Because of that, the
            // contact section's model receives the segment value too.
            if (((eContractDietAct)eContractDiet).DataContextSourceContract != null &&
                ((ContactDetails)contactDetails).DataContextSourceContract != null)
            {
                _modProfileEcontractDiet = ((ContactDetails)contactDetails).DataContextSourceContract;
                _modProfileEcontractDiet.SegmentActivation = ((eContractDietAct)eContractDiet).DataContextSourceContract.SegmentActivation;
            }
            else
            {
                // When only one section has a contract model, that model is used, with the
                // eContract section checked first. When neither has one, the old field stays.
                _modProfileEcontractDiet = (((eContractDietAct)eContractDiet).DataContextSourceContract != null) ?
                                        ((eContractDietAct)eContractDiet).DataContextSourceContract :
                                        (((ContactDetails)contactDetails).DataContextSourceContract != null ?
                                        ((ContactDetails)contactDetails).DataContextSourceContract :
                                        ((ProfileChange)this)._modProfileEcontractDiet);
            }
            // The SMS type model comes from the contact section and follows the same null fallback
            // as above.
            _modProfileSmsType = (((ContactDetails)contactDetails).DataContextSourceSMS != null) ?
                                        ((ContactDetails)contactDetails).DataContextSourceSMS :
                                         ((ProfileChange)this)._modProfileSmsType;
            _modProfileDietActivation = (((eContractDietAct)eContractDiet).DataContextSourceDiet != null) ?
                                        ((eContractDietAct)eContractDiet).DataContextSourceDiet :
                                         ((ProfileChange)this)._modProfileDietActivation;
            // CloseSegment is evaluated twice in the same way as the other Close calls.
            _modProfileSegment = ((eContractDietAct)eContractDiet).CloseSegment() != null ?
                                        ((eContractDietAct)eContractDiet).CloseSegment() :
                                        ((ProfileChange)this)._modProfileSegment;

            // The upload option list drives the proof check further down. If this field is still
            // null at that point, its Count access there fails.
            _modUploadoption = ((UploadFormDetails)uploadForm).CloseUpdate() != null ?
                                         ((UploadFormDetails)uploadForm).CloseUpdate() :
                                          ((ProfileChange)this)._modUploadoption;
            // The ID proof and KRA models are read without a cast and without qualifying through
            // this. The fallback keeps the current field value.
            _modProfileIDProof = (contactDetails.DataContextId != null) ?
                                         (contactDetails.DataContextId) :
                                          _modProfileIDProof;
            // The KRA model read here supplies every field checked in the KRA section below.
            _modProfileKRADetails = (contactDetails.DataContextKRA != null) ?
                                       (contactDetails.DataContextKRA) :
                                        _modProfileKRADetails;
            // The DP nominee and DP guardian models pair up the same way as the trading-side
            // nominee models above.
            _modProfileNominationDpChange = (((NomineeDetails)nomineeDetails).DataContextSourceDp != null) ?
                                          ((NomineeDetails)nomineeDetails).DataContextSourceDp :
                                          ((ProfileChange)this)._modProfileNominationDpChange;
            _modProfileNominationDpGuardian = (((NomineeDetails)nomineeDetails).DataContextSourceGuardianDp != null) ?
                                        ((NomineeDetails)nomineeDetails).DataContextSourceGuardianDp :
                                       ((ProfileChange)this)._modProfileNominationDpGuardian;
            // The authorised type model follows the same null fallback as the other ThirdPartyAuth
            // models.
            _modAuthorisedType = (((ThirdPartyAuth)thirdPartyAuth).DataContextAuthorised != null) ?
                                      ((ThirdPartyAuth)thirdPartyAuth).DataContextAuthorised :
                                       ((ProfileChange)this)._modAuthorisedType;
            //Yearly networth Update
            _modmodAnnualIncomeDetails = (((eContractDietAct)eContractDiet).DataContextSourceAnnualIncome != null) ?
                                         ((eContractDietAct)eContractDiet).DataContextSourceAnnualIncome :
                                          ((ProfileChange)this)._modmodAnnualIncomeDetails;
            // The POA account update model is taken from the ThirdPartyAuth section when it
            // exposes one.
            _modProfilePOAUpdate = (((ThirdPartyAuth)thirdPartyAuth).DataContextPOAAcct != null) ?
                                        ((ThirdPartyAuth)thirdPartyAuth).DataContextPOAAcct :
                                         ((ProfileChange)this)._modProfilePOAUpdate;

            #endregion Registration
            #endregion
            #region New Added for PopUP

            // An empty list stops the checks for this region with the "No Records Selected."
            // message. A non-empty list requires at least one uploaded proof.
            List<modOptionlist> llSelecteOption = GenerateComboboxValue("NameList");
            if (llSelecteOption.Count > 0)
            {
                // This single alert covers the case where options are selected but no proof has
                // been uploaded. The POA checks below are skipped in that case.
                if (_modUploadoption.Count.Equals(0))
                {
                    MyMessageHelper.ShowMessageAlert("Please upload Proof Document for the Option Selected");
                    llValidateValue = false;
                }
                else
                {
                    // The lambda captures llValidateValue and clears it from inside the loop. Each
                    // failing field shows its own alert, so one pass can produce several alerts,
                    // and the last SetFocus call decides which field ends up focused.
                    _modUploadoption.ForEach(llUploadedOptions =>
                        {
                            #region POA Values
                            if (llUploadedOptions.OptionCode.Equals(5)) // 5: "POA" in GenerateComboboxValue
                            {
                                // A POA account field that contains only spaces is not equal to
                                // "", so this check lets it pass.
                                if (((ThirdPartyAuth)thirdPartyAuth).optPOAAccount.Text.Equals(""))
                                {
                                    MyMessageHelper.ShowMessageAlert("POA Account Number cannot be left blank");
                                    MyControlManager.SetFocus(thirdPartyAuth.optPOAAccount);
                                    llValidateValue = false;
                                }
                                if (((ThirdPartyAuth)thirdPartyAuth).optPOAName.Text.Equals(""))
                                {
                                    MyMessageHelper.ShowMessageAlert("POA Holder Name cannot be left blank");
                                    MyControlManager.SetFocus(thirdPartyAuth.optPOAName);
                                    llValidateValue = false;
                                }
                                // The PAN field is checked only for blank text here, not for its
                                // format.
                                if (((ThirdPartyAuth)thirdPartyAuth).optPOAPrat.Text.Equals(""))
                                {
                                    MyMessageHelper.ShowMessageAlert("POA Holder PAN cannot be left blank");
                                    MyControlManager.SetFocus(thirdPartyAuth.optPOAPrat);
                                    llValidateValue = false;
                                }
                                // This fails only when text is present and does not parse as a
                                // date, so an empty POA date passes. For example, "31-12-2020"
                                // fails if TryParseDateString does not accept dashes, while ""
                                // passes.
                                if (!((ThirdPartyAuth)thirdPartyAuth).optPOAdate.Text.TryParseDateString().IsNotNull() &&
                                    !((ThirdPartyAuth)thirdPartyAuth).optPOAdate.Text.Equals(string.Empty))
                                {
                                    MyMessageHelper.ShowMessageAlert("Please Enter the POA Date in DD/MM/YYYY Format (Use '/' after each field)");
                                    MyControlManager.SetFocus(thirdPartyAuth.optPOAdate);
                                    llValidateValue = false;
                                }
                                // The POA option also requires at least one POA activation row
                                // from the ThirdPartyAuth section's ClosePOADetails result.
                                if (_modProfilePOAActivate.Count.Equals(0))
                                {
                                    MyMessageHelper.ShowMessageAlert("Please Fill Upload Document Detail for the POA Accouts Entered");
                                    llValidateValue = false;
                                }
                            }
                            #endregion POA Values
                        });
                    #region Removal For CBO
                    // The popup pass runs only when every earlier check has passed. The dialogs
                    // therefore never open on top of error alerts.
                    if (llValidateValue)
                        llSelecteOption.ForEach(llGenratedOptions =>
                        {
                            #region CES_ACTIVATION_POP
                            if (llGenratedOptions.OptionCode.Equals(8)) // 8: "Segment Activation"
                            {
                                int count = ((eContractDietAct)((ProfileChange)this).eContractDiet).mSegCheckedList.Count;
                                // The CES activation popup opens only when no segment is checked
                                // in the eContract section; afterwards this screen's
                                // _isChecked flag is reset.
                                if (count <= 0)
                                {
                                    // A new window and content control are built on every pass.
                                    // GetEntityMap and GetModelDataSource are called on the
                                    // content before the window is shown with this control as its
                                    // owner.
                                    DevExpress.Xpf.Core.DXWindow _CBOSelectionPOP = new DevExpress.Xpf.Core.DXWindow();
                                    ContractNoteSegmentActivation _objContractNoteSegmentActivation = new ContractNoteSegmentActivation();
                                    _objContractNoteSegmentActivation.GetEntityMap();
                                    _CBOSelectionPOP.Title = "CES ACTIVATION";
                                    _CBOSelectionPOP.Content = _objContractNoteSegmentActivation;
                                    _CBOSelectionPOP.WindowStyle = ((ProfileChange)this).WindowStyle;
                                    MyControlManager.GetModelDataSource(_objContractNoteSegmentActivation);
                                    MyWindowManager.ShowDialog(_CBOSelectionPOP, this);
                                    ((ProfileChange)this)._isChecked = false;
                                }
                            }
                            #endregion CES_ACTIVATION_POP
                            #region eCONTRACT_POP
                            if (llGenratedOptions.OptionCode.Equals(14)) // 14: "E-Contract"
                            {
                                // IsChecked is a nullable bool, so both unchecked and
                                // indeterminate states open the eContract dialog. Only a checked
                                // back office box skips it.
                                if (((eContractDietAct)((ProfileChange)this).eContractDiet).chkBackOffice.IsChecked != true)
                                {
                                    DevExpress.Xpf.Core.DXWindow _CBOSelectionPOP = new DevExpress.Xpf.Core.DXWindow();
                                    eContractNote _objeContractNote = new eContractNote();
                                    _objeContractNote.GetEntityMap();
                                    // _Checkedby is assigned on the ProfileChange type itself, so
                                    // every instance sees the name of the user who opened the
                                    // dialog.
                                    ProfileChange._Checkedby = BriroRex.User._Current.UserName;
                                    _CBOSelectionPOP.Title = "eContract";
                                    _CBOSelectionPOP.Content = _objeContractNote;
                                    _CBOSelectionPOP.WindowStyle = ((ProfileChange)this).WindowStyle;
                                    MyControlManager.GetModelDataSource(_objeContractNote);
                                    MyWindowManager.ShowDialog(_CBOSelectionPOP, this);
                                    ((ProfileChange)this)._isChecked = false;
                                }
                            }
                            #endregion eCONTRACT_POP
                        });

                    #endregion Removal For CBO
                }
            }
            else
            {
                // This uses ShowMessage rather than the alert helper and passes null as its second
                // argument.
                MyMessageHelper.ShowMessage("No Records Selected.", null);
                llValidateValue = false;
            }

            #endregion New Added for POP-PUP

            #region Validation Kra And Form Options
            // Bank proof is required only when the bank list has rows and the bank section reports
            // a click. At least one of BankStatement, CancelledLeafChq or PassBook must equal 1,
            // or isdpnsdlRow must be set.
            if (_modProfileBankDetails.Count > 0 && _modBankDetailmodified.BankClicked) // Bank doc validations
            {
                if (!(_modBankDetailmodified.BankStatement.Equals(1) ||
                _modBankDetailmodified.CancelledLeafChq.Equals(1) ||
                _modBankDetailmodified.PassBook.Equals(1) ||
                _modBankDetailmodified.isdpnsdlRow))
                {
                    SavingMessage += "At least One Proof for Bank Details need to be selected. \r\n";
                    llValidateValue = false;
                }
            }
            if (_modProfileDPDetails.Count > 0 && _modDPDetailmodified.DPClicked) // DP doc validations
            {
                // The single-bar operator evaluates all three comparisons, but the result matches
                // a short-circuit OR. Any one proof equal to 1 satisfies the DP check.
                if (!(_modDPDetailmodified.DPClMast.Equals(1) | _modDPDetailmodified.HoldStatement.Equals(1) |
                _modDPDetailmodified.TranStatement.Equals(1)))
                {
                    SavingMessage += "At least One Proof for DP Details need to be selected. \r\n";
                    llValidateValue = false;
                }
            }
            // When the nominee is marked changed and NomineeMinor equals 1, the guardian change
            // must also be enabled. Otherwise the save is blocked.
            if (_modProfileNominationChange.NomineeChange && _modProfileNominationChange.NomineeMinor.Equals(1))
                //Nominee proof validation
            {
                if (!_modProfileNominationGuardian.NomineeGuardianChange)
                {
                    SavingMessage += "Nominee Guardian has not been Enabled. \r\n";
                    llValidateValue = false;
                }
            }
            // This is the same guardian rule for the DP nominee, and it adds the same message
            // text. If both fail, the line appears twice in the alert.
            if (_modProfileNominationDpChange.NomineeDpChange && _modProfileNominationDpChange.NomineeDpMinor.Equals(1))
                //Nominee proof validation
            {
                if (!_modProfileNominationDpGuardian.NomineeDpGuardianChange)
                {
                    SavingMessage += "Nominee Guardian has not been Enabled. \r\n";
                    llValidateValue = false;
                }
            }

            #region KRA Detail Validations - Added
            // The KRA fields are required only when the contact details, the correspondence
            // address or the permanent address is being changed.
            if (_modProfileContactChange.bContactChange || _modProfileContactChangeCorr.AddressChangeCorr || _modProfileContactChangePer.AddressChangePer)
            {
                #region Father/Husband Detail Validation
                // Father or husband name, marital status and gender are required only when
                // CENTITYCODE is "I". The remaining KRA fields are required for every entity code.
                if (string.IsNullOrWhiteSpace(_modProfileKRADetails.FatherHusbandName) && _modProfileKRADetails.CENTITYCODE == "I")
                {
                    SavingMessage += "Father/Husband Details for Kra cannot be left Blank. \r\n";
                    MyControlManager.SetIsRequired(contactDetails.KRAFatherName, true);
                    llValidateValue = false;
                }

                #endregion END Father/Husband Detail Validation
                #region Maritial Detail Validations
                if (string.IsNullOrWhiteSpace(_modProfileKRADetails.MaritalStatus) && _modProfileKRADetails.CENTITYCODE == "I")
                {
                    SavingMessage += "Marital Details for Kra cannot be left Blank. \r\n";
                    MyControlManager.SetIsRequired(contactDetails.cboKraMaritalStatus, true);
                    llValidateValue = false;
                }
                #endregion END Maritial Detail Validations
                #region Nationality Detail Validations
                // A null, empty or whitespace nationality code fails here and also skips the "02"
                // check below, because that check needs a non-null code.
                if (string.IsNullOrWhiteSpace(_modProfileKRADetails.NationalityCode))
                {
                    SavingMessage += "Nationality Details for Kra cannot be left Blank. \r\n";
                    MyControlManager.SetIsRequired(contactDetails.cboKraNationality, true);
                    llValidateValue = false;
                }
                if (_modProfileKRADetails.NationalityCode != null)
                {
                    // When the nationality code is "02", NationalityOthers must hold text. A
                    // whitespace code of "  " fails the check above but is not null, so it still
                    // reaches this Equals test.
                    if (string.IsNullOrWhiteSpace(_modProfileKRADetails.NationalityOthers) && _modProfileKRADetails.NationalityCode.Equals("02"))
                    {
                        SavingMessage += "Nationality Other Details for Kra cannot be left Blank. \r\n";
                        MyControlManager.SetIsRequired(contactDetails.ctxtNationalityOther, true);
                        llValidateValue = false;
                    }
                }
                #endregion END Nationality Detail Validations
                #region BirthDate Detail Validations
                // The birth date is tested through its text form. It counts as blank only when its
                // ToString result is empty or whitespace.
                if (string.IsNullOrWhiteSpace(_modProfileKRADetails.BirthDate.ToString()))
                {
                    SavingMessage += "Birth Date Details for Kra cannot be left Blank. \r\n";
                    MyControlManager.SetIsRequired(contactDetails.BirthDate, true);
                    llValidateValue = false;
                }
                #endregion END Birth Date Validations
                #region Gender Detail Validations
                if (string.IsNullOrWhiteSpace(_modProfileKRADetails.Gender) && _modProfileKRADetails.CENTITYCODE == "I")
                {
                    SavingMessage += "Gender Details cannot for Kra cannot be left Blank. \r\n";
                    MyControlManager.SetIsRequired(contactDetails.cboKraGender, true);
                    llValidateValue = false;
                }
                #endregion END Gender Detail Validations
                #region Ocuupation Detail Validation
                // As with nationality, this flags a missing occupation code, and the guard below
                // prevents calling Equals on null.
                if (string.IsNullOrWhiteSpace(_modProfileKRADetails.OccupationCode))
                {
                    SavingMessage += "Occupation Details for Kra cannot be left Blank. \r\n";
                    MyControlManager.SetIsRequired(contactDetails.cboKraOccupation, true);
                    llValidateValue = false;
                }
                if (_modProfileKRADetails.OccupationCode != null)
                {
                    // When the occupation code is "99", OccupationOthers must hold text.
                    if (string.IsNullOrWhiteSpace(_modProfileKRADetails.OccupationOthers) && _modProfileKRADetails.OccupationCode.Equals("99"))
                    {
                        SavingMessage += "Occupation Other Details for Kra cannot be left Blank. \r\n";
                        MyControlManager.SetIsRequired(contactDetails.ctxtOcupationOther, true);
                        llValidateValue = false;
                    }
                }
                #endregion END Ocuupation Detail Validation
                #region Document Code Validation
                // The document submission code is required regardless of the entity code.
                if (string.IsNullOrWhiteSpace(_modProfileKRADetails.DocSubmissionCode))
                {
                    SavingMessage += "Document Code Details for Kra cannot be left Blank. \r\n";
                    MyControlManager.SetIsRequired(contactDetails.cboKraDocumentCode, true);
                    llValidateValue = false;
                }
                #endregion END Document Code Validations
                #region Person Doing IPy Name Validations

                // The name, designation and organisation of the person doing IPV are each checked
                // separately. Each failure marks its own field as required.
                if (string.IsNullOrWhiteSpace(_modProfileKRADetails.NameofPersondoingipv))
                {
                    SavingMessage += "Name of Person doing IPV Details for Kra cannot be left Blank. \r\n";
                    MyControlManager.SetIsRequired(contactDetails.KraIPVPersonName, true);
                    llValidateValue = false;
                }
                #endregion END Person Doing IPV
                #region Designation Validations
                if (string.IsNullOrWhiteSpace(_modProfileKRADetails.Ipvpersondesignation))
                {
                    SavingMessage += "Designation of the Person doing IPV Details for Kra cannot be left Blank. \r\n";
                    MyControlManager.SetIsRequired(contactDetails.KraIPVPersonDesig, true);
                    llValidateValue = false;
                }
                #endregion END Designation Validations
                #region Organisation Validations
                if (string.IsNullOrWhiteSpace(_modProfileKRADetails.Orgpersonipv))
                {
                    SavingMessage += "Organaization of the Person doing IPV Details for Kra cannot be left Blank. \r\n";
                    MyControlManager.SetIsRequired(contactDetails.KraIPVOrg, true);
                    llValidateValue = false;
                }
                #endregion END Organisation Validations
            }
            #endregion END KRA Detail Validations - Added
            #endregion Validation Ended Kra And Form Options
            #region New Addition for Validation
            // A grid validation failure returns at once after the section shows its error. Any
            // text collected in SavingMessage is not shown in this case.
            if (!MyValidationHelper.IsValid(((BankDPDetails)(bankDetails)).grdBankAccDetailsView, this))
            {
                ((BankDPDetails)(bankDetails)).ShowValidationError();
                llValidateValue = false;
                return false;
            }
            #endregion New Addition for Validation
            // All collected messages appear in one alert, each ending with a CR/LF pair.
            if (!string.IsNullOrWhiteSpace(SavingMessage)) MyMessageHelper.ShowMessageAlert(SavingMessage);
            // IsValid(this) is evaluated first, so the framework validation runs even when a
            // manual check has already failed.
            return MyValidationHelper.IsValid(this) && llValidateValue;
        }
        #endregion Validate Method
        #region UpdateFlag
        /// <summary>
        /// Resets the screen for a new entry by giving every section fresh, empty model objects and
        /// clearing the selection check boxes. These locals share names with the class fields, so
        /// the fields themselves are not changed here. The next Validate call picks the new models
        /// up from the sections.
        /// </summary>
        private void UpdateFlag()
        {
            //Added for the FLAG_INSERT
            Model.modProfilechangeCriteria _ProfilechangeCriteria = new Model.modProfilechangeCriteria();
            // Each local shadows the field of the same name. A later reference inside this method
            // therefore refers to the new object, not to the field.
            Model.modProfileContactChange _modProfileContactChange = new Model.modProfileContactChange();
            Model.modProfileContactChangePer _modProfileContactChangePer = new Model.modProfileContactChangePer();
            Model.modProfileContactChangeCorr _modProfileContactChangeCorr = new Model.modProfileContactChangeCorr();
            Model.modProfileNominationChange _modProfileNominationChange = new Model.modProfileNominationChange();
            Model.modProfileNominationGuardian _modProfileNominationGuardian = new Model.modProfileNominationGuardian();
            Model.modProfileThirdpartyAuth _modProfileThirdpartyAuth = new Model.modProfileThirdpartyAuth();
            Model.modProfileTradingDPActivation _modProfileTradingDPActivation = new Model.modProfileTradingDPActivation();
            Model.modProfileDormantActivation _modProfileDormantActivation = new Model.modProfileDormantActivation();
            Model.modProfilepanupdate _modProfilepanupdate = new Model.modProfilepanupdate();
            List<Model.modProfilePOAActivation> _modProfilePOAActivate = new List<Model.modProfilePOAActivation>();
            List<Model.modProfileBankDetails> _modProfileBankDetails = new List<Model.modProfileBankDetails>();
            List<Model.modProfileBankDetails> _modProfileBankAccTypeDetails = new List<Model.modProfileBankDetails>();
            Model.modBankDetailmodified _modBankDetailmodified = new Model.modBankDetailmodified();
            List<Model.modProfileDPDetails> _modProfileDPDetails = new List<Model.modProfileDPDetails>();
            Model.modDPDetailmodified _modDPDetailmodified = new Model.modDPDetailmodified();
            Model.modProfileExposureScheme _modProfileExposureScheme = new Model.modProfileExposureScheme();
            Model.modProfileEcontractDiet _modProfileEcontractDiet = new Model.modProfileEcontractDiet();
            Model.modProfileSmsType _modProfileSmsType = new Model.modProfileSmsType();
            Model.modProfileDietActivation _modProfileDietActivation = new Model.modProfileDietActivation();
            List<Model.modProfileSegment> _modProfileSegment = new List<Model.modProfileSegment>();
            List<Model.modUploadoption> _modUploadoption = new List<Model.modUploadoption>();
            Model.modProfileIDProof _modProfileIDProof = new Model.modProfileIDProof();
            Model.modProfileNominationDpChange _modProfileNominationDpChange = new Model.modProfileNominationDpChange();
            Model.modProfileNominationDpGuardian _modProfileNominationDpGuardian = new Model.modProfileNominationDpGuardian();
            Model.modAuthorisedType _modAuthorisedType = new Model.modAuthorisedType();
            //Yearly networth updation
            Model.modAnnualIncomeDetails _modAnnualIncomeDetails = new Model.modAnnualIncomeDetails();
            Model.modProfilepanupdate _modProfilePOAUpdate = new Model.modProfilepanupdate();

            // Only the models assigned to section properties below reach the screen. Locals that
            // are never assigned stay unused.
            profileChangeCriteria.DataContextSource = _ProfilechangeCriteria;
            contactDetails.DataContextSource = _modProfileContactChange;
            contactDetails.DataContextSourcePermanent = _modProfileContactChangePer;
            contactDetails.DataContextSourceCorres = _modProfileContactChangeCorr;
            //Yearly Networth Update Saving
            eContractDiet.DataContextSourceAnnualIncome = _modAnnualIncomeDetails;
            nomineeDetails.DataContextSource = _modProfileNominationChange;
            nomineeDetails.DataContextSourceGuardian = _modProfileNominationGuardian;

            thirdPartyAuth.DataContextSource = _modProfileThirdpartyAuth;
            thirdPartyAuth.DataContextSourceTrdDPActivation = _modProfileTradingDPActivation;
            contactDetails.DataContextSourceDormantActivation = _modProfileDormantActivation;
            contactDetails.DataContextSourcepanupdation = _modProfilepanupdate;

            thirdPartyAuth.DataContextAuthorised = _modAuthorisedType;

            bankDetails.DataSource = _modBankDetailmodified;
            bankDetails.DataSourceDP = _modDPDetailmodified;
            bankDetails.DataSourceExposure = _modProfileExposureScheme;
            thirdPartyAuth.DataContextPOAAcct = _modProfilePOAUpdate;
            contactDetails.DataContextSourceSMS = _modProfileSmsType;
            eContractDiet.DataContextSourceContract = _modProfileEcontractDiet;
            // EConfirm is copied from the contact section's current contract model into the new
            // eContract model, so that setting survives the reset. The new contract model is not
            // given to the contact section.
            if (contactDetails.DataContextSourceContract != null)
                _modProfileEcontractDiet.EConfirm = contactDetails.DataContextSourceContract.EConfirm;
            eContractDiet.DataContextSourceDiet = _modProfileDietActivation;

            // The upload section gets an empty list, so Validate's proof check fails until proofs
            // are uploaded again.
            uploadForm.DataContext = _modUploadoption;

            contactDetails.DataContextId = _modProfileIDProof;
            nomineeDetails.DataContextSourceDp = _modProfileNominationDpChange;
            nomineeDetails.DataContextSourceGuardianDp = _modProfileNominationDpGuardian;

            // This clears the selected client panel.
            layoutSelectedClient.DataContext = null;
            if (profileChangeCriteria != null)
            {
                // Only mCheckEdit is tested for null before both boxes are unchecked.
                if (profileChangeCriteria.mCheckEdit != null)
                {
                    profileChangeCriteria.mCheckEdit1.IsChecked =
                        profileChangeCriteria.mCheckEdit.IsChecked = false;
                }
            }
            #region Reset Selections
            // This block runs only when the contact section's first and fourth check boxes exist.
            if (contactDetails != null && contactDetails.mCheckEdit != null && contactDetails.mCheckEdit3 != null)
            {
                contactDetails.mCheckEdit.IsChecked =
                     contactDetails.mCheckEdit1.IsChecked =
                     contactDetails.mCheckEdit2.IsChecked =
                     contactDetails.mCheckEdit3.IsChecked = false;
                if (contactDetails.mCheckEdit4 != null)
                {
                    // This is a chained assignment. mcheckEdit10.IsEnabled is set to false, and
                    // that false flows left into the IsChecked properties of the other boxes, so
                    // mcheckEdit10 is disabled rather than unchecked.
                    contactDetails.mCheckEdit4.IsChecked =
                    contactDetails.mcheckEdit5.IsChecked =
                    contactDetails.mcheckEdit8.IsChecked =
                    contactDetails.mcheckEdit9.IsChecked =
                    contactDetails.mContactCheck.IsChecked =
                    contactDetails.mcheckEdit10.IsEnabled = false;
                }
                // The combo box is cleared and made read-only only if it holds text. An already
                // empty combo keeps its read-only state.
                if (!string.IsNullOrEmpty(contactDetails.mComboBoxEdit.Text))
                {
                    contactDetails.mComboBoxEdit.Text = string.Empty;
                    contactDetails.mComboBoxEdit.IsReadOnly = true;
                }
            }
            if (nomineeDetails != null)
            {
                if (nomineeDetails.mcheckEdit != null)
                {
                    // This unchecks the nominee change boxes and both guardian boxes.
                    nomineeDetails.mcheckEdit.IsChecked =
                    nomineeDetails.mcheckEdit1.IsChecked =
                    nomineeDetails.mcheckEdit2.IsChecked = false;
                    nomineeDetails.mcheckEditGuard.IsChecked =
                    nomineeDetails.mcheckEditGuard1.IsChecked = false;
                }
            }
            if (thirdPartyAuth != null)
            {
                if (thirdPartyAuth.mcheckEdit != null)
                {
                    // This unchecks the listed ThirdPartyAuth boxes only when mcheckEdit exists.
                    thirdPartyAuth.mcheckEdit.IsChecked =
                    thirdPartyAuth.mcheckEdit1.IsChecked =
                    thirdPartyAuth.mcheckEdit2.IsChecked =
                    thirdPartyAuth.mcheckEdit3.IsChecked =
                    thirdPartyAuth.mcheckEdit6.IsChecked = false;
                }
            }
            if (bankDetails != null)
            {
                if (bankDetails.mcheckEdit != null)
                {
                    // This unchecks the three bank section boxes only when mcheckEdit exists.
                    bankDetails.mcheckEdit.IsChecked =
                      bankDetails.mcheckEdit1.IsChecked =
                      bankDetails.mcheckEdit2.IsChecked = false;
                }
            }
            if (eContractDiet != null && eContractDiet.mcheckEdit != null)
            {
                // The eContract section's boxes are cleared only when mcheckEdit exists.
                eContractDiet.mcheckEdit10.IsChecked =
                     eContractDiet.mcheckEdit.IsChecked =
                      eContractDiet.mcheckEdit3.IsChecked = false;
            }
            #endregion
            // The form number box is re-enabled so that a new form number can be entered.
            txtFormNo.IsEnabled = true;
        }
        #endregion UpdateFlag

        #region GetFormTypeDetails
        /// <summary>
        /// Replaces _Proxy with a new client on each call and starts the request. The result is
        /// delivered to _Proxy_GetFormTypeDetailsCompleted, not returned from this method.
        /// </summary>
        private void GetFormTypeDetails()
        {
            _Proxy = ServiceFactory.CreateDayToDayClient();
            _Proxy.GetFormTypeDetailsAsync();
            // The handler is attached to this new client only. Clients created by earlier calls
            // keep their own subscriptions.
            _Proxy.GetFormTypeDetailsCompleted += new EventHandler<FenraTo.DayToDayProxy.GetFormTypeDetailsCompletedEventArgs>(_Proxy_GetFormTypeDetailsCompleted);

        }

        #endregion GetFormTypeDetails
    }
}
