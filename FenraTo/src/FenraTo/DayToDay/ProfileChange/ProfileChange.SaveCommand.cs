/*
 * Builds the list of field-level change records for a client profile change request, shows them in
 * a review dialog, and returns whether saving may go on. It stops first if the form number already
 * exists or if the firm has changed since the screen was loaded. It then goes through each option
 * chosen in uploadForm._lctblld and compares that option's edited model with its _OLD snapshot, or
 * adds rows for list entries, to produce modRequestChangeDtls records. Parallel field/old/new
 * lists go through FillRequestChangeDtls, and tbllds rows go through FillRequestChangeList.
 * Validations along the way can set one shared block flag; once it is set, the dialog is not shown
 * and the method returns false.
 */
#region Imports and Path Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Shapes;
using Model;
using AppControls;
using BriroRex;
using DevExpress.Xpf.Grid;
using System.Data.SqlClient;
using System.Linq.Expressions;

#endregion

namespace FenraTo.DayToDay.ProfileChange
{
    public partial class ProfileChange : BaseControl
    {
         /// <summary>
         /// Returns true when nothing blocked the save and false otherwise. On true the review
         /// dialog has already been shown with the collected records. The result does not reflect
         /// what the user did in that dialog; the dialog's own handlers deal with that.
         /// </summary>
         private bool SaveCommand()
        {                               
            // A form number already in the database skips all comparison work and goes to the else
            // branch, which cancels the transaction.
            if (lFormNoExists == false)
            {
                // Shared block flag for the whole pass over the options. Validations OR into it or
                // set it to true, and a later option never resets it, so one failed check anywhere
                // blocks the dialog for the whole request.
                bool IsDataNoSave = false;
                // FirmNumber was captured when the screen was loaded, and User._Current.FirmNumber
                // is the firm currently active. If they differ, the edits belong to another firm,
                // so the command is cancelled through CancelFunc instead of CancelTransaction and
                // nothing is compared.
                if (FirmNumber != User._Current.FirmNumber)
                {
                    base.ShowInformation("Online Firm change has been taken place Please perform Again");
                    CRUD.CancelFunc();                    
                    return false;
                }
                else
                {

                    // The dialog object is built and its handlers are attached before any records
                    // exist, so NewSave and mReq_Closed are already wired when ShowDialog runs at
                    // the end.
                    RequestChangesDetails objmyRequestChng = new RequestChangesDetails();
                    objmyRequestChng._MyNewSaveHandler = new EventHandler(NewSave);

                    objmyRequestChng._MyCloseHandler = mReq_Closed;

                    // Both collections are fields rebuilt on every call, so records from an
                    // earlier save attempt never carry over. loDiffList is reassigned inside
                    // several cases, so after the loop it holds only the rows from the last
                    // tbllds-based comparison.
                    _lstRequestChangeDtls = new List<modRequestChangeDtls>();
                    loDiffList = new List<tbllds>();
                    // Option names are read once from the upload form. A name that matches no case
                    // adds nothing, and a repeated name is processed again, which adds its records
                    // twice.
                    foreach (string strOptName in uploadForm._lctblld.Select(x => x.OptionName).ToList())
                    {

                        // Starts each option with a fresh record object. The Fill helpers receive
                        // the current record and their return value replaces it before each Add.
                        _modRequestChangeDtls = new modRequestChangeDtls();
                        List<string> strOptField;
                        List<string> strOld_OptField;
                        List<string> strNew_OptField;

                        // The three lists are new for each option but shared by both comparisons
                        // inside cases that run two comparers, such as Contacts, Address Change
                        // and the nomination cases.
                        strOptField = new List<string>();
                        strOld_OptField = new List<string>();
                        strNew_OptField = new List<string>();
                        switch (strOptName)
                        {
                            case "Name":
                                // Compare gets the edited model first and the _OLD snapshot
                                // second, and fills the three lists by ref. The loop below reads
                                // index i from the field-name, old-value and new-value lists
                                // together, so entry i in each list must refer to the same
                                // property.
                                new SimplePropertiesComparer<modProfilechangeCriteria>().Compare(_modProfilechangeCriteria, _modProfilechangeCriteria_OLD, ref strNew_OptField, ref strOptField, ref strOld_OptField);

                                // One record is added per entry in strOptField. For example, if
                                // Compare reports two differing fields, two records are added,
                                // both with request name "Name".
                                for (int i = 0; i <= strOptField.Count - 1; i++)
                                {
                                    _modRequestChangeDtls = FillRequestChangeDtls(strOptName, _modRequestChangeDtls, strOptField, strOld_OptField, strNew_OptField, i);
                                    _lstRequestChangeDtls.Add(_modRequestChangeDtls);
                                }
                                break;
                          
                            // Compares the same criteria pair as the Name case, so choosing both
                            // Name and Signature records the same differences once under each
                            // request name.
                            case "Signature":
                                new SimplePropertiesComparer<modProfilechangeCriteria>().Compare(_modProfilechangeCriteria, _modProfilechangeCriteria_OLD, ref strNew_OptField, ref strOptField, ref strOld_OptField);

                                for (int i = 0; i <= strOptField.Count - 1; i++)
                                {
                                    _modRequestChangeDtls = FillRequestChangeDtls(strOptName, _modRequestChangeDtls, strOptField, strOld_OptField, strNew_OptField, i);
                                    _lstRequestChangeDtls.Add(_modRequestChangeDtls);
                                }
                                break;
                            case "Contacts":
                                // This validation result is kept in the flag that decides whether
                                // the review dialog opens, and a later option that runs it never
                                // clears a block already set.
                                IsDataNoSave |= NoMobileNoEmailValidation();
                                // Contact Details Changes
                                new SimplePropertiesComparer<modProfileContactChange>().Compare(_modProfileContactChange, _modProfileContactChange_OLD, ref strNew_OptField, ref strOptField, ref strOld_OptField);

                                for (int i = 0; i <= strOptField.Count - 1; i++)
                                {
                                    _modRequestChangeDtls = FillRequestChangeDtls(strOptName, _modRequestChangeDtls, strOptField, strOld_OptField, strNew_OptField, i);
                                    _lstRequestChangeDtls.Add(_modRequestChangeDtls);
                                }

                                // KRA Details Changes
                                new SimplePropertiesComparer<modProfileKRADetails>().Compare(_modProfileKRADetails, _modProfileKRADetails_OLD, ref strNew_OptField, ref strOptField, ref strOld_OptField);
                                for (int i = 0; i <= strOptField.Count - 1; i++)
                                {
                                    _modRequestChangeDtls = FillRequestChangeDtls("KRA Details", _modRequestChangeDtls, strOptField, strOld_OptField, strNew_OptField, i);
                                    _lstRequestChangeDtls.Add(_modRequestChangeDtls);
                                }
                                break;

                            case "Address Change":
                                // Same contact validation as in Contacts. Each chosen option that
                                // uses it calls it again, and any true result blocks the dialog.
                                IsDataNoSave |= NoMobileNoEmailValidation();
                                // Permanent Address Changes
                                new SimplePropertiesComparer<modProfileContactChangePer>().Compare(_modProfileContactChangePer, _modProfileContactChangePer_OLD, ref strNew_OptField, ref strOptField, ref strOld_OptField);
                                for (int i = 0; i <= strOptField.Count - 1; i++)
                                {
                                    _modRequestChangeDtls = FillRequestChangeDtls(strOptName, _modRequestChangeDtls, strOptField, strOld_OptField, strNew_OptField, i);
                                    _lstRequestChangeDtls.Add(_modRequestChangeDtls);
                                }

                                // Correspondence Address Changes
                                new SimplePropertiesComparer<modProfileContactChangeCorr>().Compare(_modProfileContactChangeCorr, _modProfileContactChangeCorr_OLD, ref strNew_OptField, ref strOptField, ref strOld_OptField);
                                for (int i = 0; i <= strOptField.Count - 1; i++)
                                {
                                    _modRequestChangeDtls = FillRequestChangeDtls(strOptName, _modRequestChangeDtls, strOptField, strOld_OptField, strNew_OptField, i);
                                    _lstRequestChangeDtls.Add(_modRequestChangeDtls);
                                }
                                break;
                            case "Nomination":
                                // Both nominee comparisons, for the nominee and the guardian used
                                // when the nominee is a minor, record under the request name
                                // "Nominee" instead of "Nomination".
                                new SimplePropertiesComparer<modProfileNominationChange>().Compare(_modProfileNominationChange, _modProfileNominationChange_OLD, ref strNew_OptField, ref strOptField, ref strOld_OptField);

                                for (int i = 0; i <= strOptField.Count - 1; i++)
                                {
                                    _modRequestChangeDtls = FillRequestChangeDtls("Nominee", _modRequestChangeDtls, strOptField, strOld_OptField, strNew_OptField, i);
                                    _lstRequestChangeDtls.Add(_modRequestChangeDtls);

                                }

                                // Nomination To Minor Changes - GUARDIAN
                                new SimplePropertiesComparer<modProfileNominationGuardian>().Compare(_modProfileNominationGuardian, _modProfileNominationGuardian_OLD, ref strNew_OptField, ref strOptField, ref strOld_OptField);

                                for (int i = 0; i <= strOptField.Count - 1; i++)
                                {
                                    _modRequestChangeDtls = FillRequestChangeDtls("Nominee", _modRequestChangeDtls, strOptField, strOld_OptField, strNew_OptField, i);
                                    _lstRequestChangeDtls.Add(_modRequestChangeDtls);
                                }
                                break;
                            case "Third Party":
                                // Third Party Changes
                                new SimplePropertiesComparer<modProfileThirdpartyAuth>().Compare(_modProfileThirdpartyAuth, _modProfileThirdpartyAuth_OLD, ref strNew_OptField, ref strOptField, ref strOld_OptField);
                                for (int i = 0; i <= strOptField.Count - 1; i++)
                                {
                                    _modRequestChangeDtls = FillRequestChangeDtls(strOptName, _modRequestChangeDtls, strOptField, strOld_OptField, strNew_OptField, i);
                                    _lstRequestChangeDtls.Add(_modRequestChangeDtls);
                                }
                                break;
                            case "Demat A/c closure":
                                // Demat A/c closure
                                new SimplePropertiesComparer<modProfileTradingDPActivation>().Compare(_modProfileTradingDPActivation, _modProfileTradingDPActivation_OLD, ref strNew_OptField, ref strOptField, ref strOld_OptField);
                                for (int i = 0; i <= strOptField.Count - 1; i++)
                                {
                                    _modRequestChangeDtls = FillRequestChangeDtls(strOptName, _modRequestChangeDtls, strOptField, strOld_OptField, strNew_OptField, i);
                                    _lstRequestChangeDtls.Add(_modRequestChangeDtls);
                                }
                                break;

                            case "Trading A/c closure":
                                // Trading A/c closure
                                new SimplePropertiesComparer<modProfileTradingDPActivation>().Compare(_modProfileTradingDPActivation, _modProfileTradingDPActivation_OLD, ref strNew_OptField, ref strOptField, ref strOld_OptField);
                                for (int i = 0; i <= strOptField.Count - 1; i++)
                                {
                                    _modRequestChangeDtls = FillRequestChangeDtls(strOptName, _modRequestChangeDtls, strOptField, strOld_OptField, strNew_OptField, i);
                                    _lstRequestChangeDtls.Add(_modRequestChangeDtls);
                                }
                                break;
                            case "Dormant Activation":
                                // Dormant activation also runs the contact validation before its
                                // differences are collected.
                                IsDataNoSave |= NoMobileNoEmailValidation();
                                // Dormant Activation 
                                new SimplePropertiesComparer<modProfileDormantActivation>().Compare(_modProfileDormantActivation, _modProfileDormantActivation_OLD, ref strNew_OptField, ref strOptField, ref strOld_OptField);
                                for (int i = 0; i <= strOptField.Count - 1; i++)
                                {
                                    _modRequestChangeDtls = FillRequestChangeDtls(strOptName, _modRequestChangeDtls, strOptField, strOld_OptField, strNew_OptField, i);
                                    _lstRequestChangeDtls.Add(_modRequestChangeDtls);
                                }
                                break;
                            case "Pan":
                                // The PAN update runs the contact validation, then records each
                                // differing field under "Pan".
                                IsDataNoSave |= NoMobileNoEmailValidation();
                                // PAN Update 
                                new SimplePropertiesComparer<modProfilepanupdate>().Compare(_modProfilepanupdate, _modProfilepanupdate_OLD, ref strNew_OptField, ref strOptField, ref strOld_OptField);
                                for (int i = 0; i <= strOptField.Count - 1; i++)
                                {
                                    _modRequestChangeDtls = FillRequestChangeDtls(strOptName, _modRequestChangeDtls, strOptField, strOld_OptField, strNew_OptField, i);
                                    _lstRequestChangeDtls.Add(_modRequestChangeDtls);
                                }
                                break;
                            case "POA":

                                loDiffList = new List<tbllds>();

                                // ListCompare yields tbllds rows that FillRequestChangeList
                                // consumes as STr1 label, STr2 old value and STr3 new value. The
                                // rows added below follow the same layout, with an empty old
                                // value.
                                loDiffList = MyMethods.ListCompare<modProfilePOAActivation>(_modProfilePOAActivate, _modProfilePOAActivate_OLD);

                                List<modProfilePOAActivation> _singlePOA;
                                // Every POA row not marked for deletion (DeletePOA == 0) is also
                                // listed field by field as a new value. Each non-blank field adds
                                // one row, so a single POA with only holder, type and flag filled
                                // in adds three rows on top of the ListCompare result.
                                _singlePOA = _modProfilePOAActivate.Where(x => x.DeletePOA == 0).ToList();
                                if (_singlePOA.Count > 0)
                                {
                                    for (int i = 0; i < _singlePOA.Count; i++)
                                    {
                                        if (!string.IsNullOrWhiteSpace(_singlePOA[i].HolderID.ToString()))
                                            loDiffList.Add(new tbllds() { STr1 = "Holder", STr2 = string.Empty, STr3 = _singlePOA[i].HolderID.ToString() });
                                        if (!string.IsNullOrWhiteSpace(_singlePOA[i].PoaType))
                                           loDiffList.Add(new tbllds() { STr1 = "POA Type", STr2 = string.Empty, STr3 = _singlePOA[i].PoaType });
                                        if (!string.IsNullOrWhiteSpace(_singlePOA[i].PoaOptionType))
                                            loDiffList.Add(new tbllds() { STr1 = "POA Option Type", STr2 = string.Empty, STr3 = _singlePOA[i].PoaOptionType});
                                        if (!string.IsNullOrWhiteSpace(_singlePOA[i].ActDateTime.ToShortDateString()))
                                            loDiffList.Add(new tbllds() { STr1 = "POA Ac Date", STr2 = string.Empty, STr3 = _singlePOA[i].ActDateTime.ToShortDateString()});
                                        if (!string.IsNullOrWhiteSpace(_singlePOA[i].POAFlag))
                                            loDiffList.Add(new tbllds() { STr1 = "POA Flag", STr2 = string.Empty, STr3 = _singlePOA[i].POAFlag });
                                        if (!string.IsNullOrWhiteSpace(_singlePOA[i].MobileNoDP.ToString()))
                                            loDiffList.Add(new tbllds() { STr1 = "Mobile No (DP)", STr2 = string.Empty, STr3 = _singlePOA[i].MobileNoDP.ToString() });
                                        if (!string.IsNullOrWhiteSpace(_singlePOA[i].SMSFlagDP))
                                            loDiffList.Add(new tbllds() { STr1 = "SMS Flag (DP)", STr2 = string.Empty, STr3 = _singlePOA[i].SMSFlagDP });
                                    }
                                }

                                // The loop index is passed to FillRequestChangeList as the row
                                // position within this option's list.
                                for (int i = 0; i <= loDiffList.Count - 1; i++)
                                {
                                    _modRequestChangeDtls = FillRequestChangeList(strOptName, _modRequestChangeDtls, loDiffList[i].STr1, loDiffList[i].STr2, loDiffList[i].STr3, i);
                                    _lstRequestChangeDtls.Add(_modRequestChangeDtls);
                                }
                                break;
                            case "Bank":
                                loDiffList = new List<tbllds>();
                                List<modProfileBankDetails> _activeBank;
                                List<modProfileBankDetails> _activeBank_OLD;
                                List<modProfileBankDetails> _inActiveBank;                         

                                // Rows for other accounts that the user marked as updated are
                                // compared against all old rows for other accounts. Every row
                                // needs a non-null CTRADEDPACCOUNT, because ToLower is called on
                                // it in each filter here and below.
                                _activeBank = _modProfileBankDetails.Where(x => (x.CTRADEDPACCOUNT.ToLower() != "dpnsdl") & x.IsUpdate == true).ToList();
                                _activeBank_OLD = _modProfileBankDetails_OLD.Where(x => (x.CTRADEDPACCOUNT.ToLower() != "dpnsdl")).ToList();
                                
                                loDiffList = MyMethods.ListCompare<modProfileBankDetails>(_activeBank, _activeBank_OLD);

                                // Rows not marked as updated are listed field by field as new
                                // values with empty old values. This filter does not exclude
                                // "dpnsdl" rows, so those rows appear here too when IsUpdate is
                                // false.
                                _inActiveBank = _modProfileBankDetails.Where(x => x.IsUpdate == false).ToList();
                                if (_inActiveBank.Count > 0)
                                {
                                    for (int i = 0; i < _inActiveBank.Count; i++)
                                    {
                                        if (!string.IsNullOrWhiteSpace(_inActiveBank[i].BankName))
                                            loDiffList.Add(new tbllds() { STr1 = "Bank Name", STr2 = string.Empty, STr3 = _inActiveBank[i].BankName });
                                        if (!string.IsNullOrWhiteSpace(_inActiveBank[i].AccountNo))
                                            loDiffList.Add(new tbllds() { STr1 = "A/c No.", STr2 = string.Empty, STr3 = _inActiveBank[i].AccountNo});
                                        if (!string.IsNullOrWhiteSpace(_inActiveBank[i].AcctType))
                                            loDiffList.Add(new tbllds() { STr1 = "Account Type", STr2 = string.Empty, STr3 = _inActiveBank[i].AcctType});
                                        if (!string.IsNullOrWhiteSpace(_inActiveBank[i].BrCode))
                                            loDiffList.Add(new tbllds() { STr1 = "Branch Code", STr2 = string.Empty, STr3 = _inActiveBank[i].BrCode });
                                        if (!string.IsNullOrWhiteSpace(_inActiveBank[i].MicrCode))
                                            loDiffList.Add(new tbllds() { STr1 = "MICR Code", STr2 = string.Empty, STr3 = _inActiveBank[i].MicrCode });
                                        if (!string.IsNullOrWhiteSpace(_inActiveBank[i].RtgsName))
                                            loDiffList.Add(new tbllds() { STr1 = "RTGS Name", STr2 = string.Empty, STr3 = _inActiveBank[i].RtgsName });
                                        if (!string.IsNullOrWhiteSpace(_inActiveBank[i].IfscName))
                                            loDiffList.Add(new tbllds() { STr1 = "IFSC Code", STr2 = string.Empty, STr3 = _inActiveBank[i].IfscName });
                                        if (!string.IsNullOrWhiteSpace(_inActiveBank[i].DefaultBank.ToString()))
                                            loDiffList.Add(new tbllds() { STr1 = "Default Bank", STr2 = string.Empty, STr3 = _inActiveBank[i].DefaultBank.ToString() });
                                    }
                                }

                                // Emits the first bank batch: the compared rows plus the new-value
                                // rows, indexed from zero.
                                for (int i = 0; i <= loDiffList.Count - 1; i++)
                                {
                                    _modRequestChangeDtls = FillRequestChangeList(strOptName, _modRequestChangeDtls, loDiffList[i].STr1, loDiffList[i].STr2, loDiffList[i].STr3, i);
                                    _lstRequestChangeDtls.Add(_modRequestChangeDtls);
                                }

                                List<modProfileBankDetails> _dpnsdlBank;
                                List<modProfileBankDetails> _dpnsdlBank_OLD;

                                // "dpnsdl" rows are taken from _modProfileBankAccTypeDetails but
                                // matched against "dpnsdl" rows from _modProfileBankDetails_OLD.
                                // They form a second batch under the same request name "Bank".
                                _dpnsdlBank = _modProfileBankAccTypeDetails.Where(x => x.CTRADEDPACCOUNT.ToLower() == "dpnsdl").ToList();
                                _dpnsdlBank_OLD = _modProfileBankDetails_OLD.Where(x => x.CTRADEDPACCOUNT.ToLower() == "dpnsdl").ToList();

                                // loDiffList is replaced here, not extended, so this batch starts
                                // again at index zero in the loop below. The first batch is
                                // already safely added to _lstRequestChangeDtls.
                                loDiffList = MyMethods.ListCompare<modProfileBankDetails>(_dpnsdlBank, _dpnsdlBank_OLD);

                                for (int i = 0; i <= loDiffList.Count - 1; i++)
                                {
                                    _modRequestChangeDtls = FillRequestChangeList(strOptName, _modRequestChangeDtls, loDiffList[i].STr1, loDiffList[i].STr2, loDiffList[i].STr3, i);
                                    _lstRequestChangeDtls.Add(_modRequestChangeDtls);
                                }
                                break;
                            case "DP":
                                loDiffList = new List<tbllds>();
                                List<modProfileDPDetails> _activeDP;
                                // Only DP rows marked as updated are compared with the full old DP
                                // list.
                                _activeDP = _modProfileDPDetails.Where(x => x.IsUpdate).ToList();
                                loDiffList = MyMethods.ListCompare<modProfileDPDetails>(_activeDP, _modProfileDPDetails_OLD);

                                List<modProfileDPDetails> _inActiveDP;
                                // DP rows not marked as updated are listed field by field as new
                                // values, in the same way as the inactive bank rows.
                                _inActiveDP = _modProfileDPDetails.Where(x => x.IsUpdate == false).ToList();
                                if (_inActiveDP.Count > 0)
                                {
                                    for (int i = 0; i < _inActiveDP.Count; i++)
                                    {
                                        if (!string.IsNullOrWhiteSpace(_inActiveDP[i].DpID))
                                            loDiffList.Add(new tbllds() { STr1 = "DP Id", STr2 = string.Empty, STr3 = _inActiveDP[i].DpID });
                                        if (!string.IsNullOrWhiteSpace(_inActiveDP[i].DPName))
                                            loDiffList.Add(new tbllds() { STr1 = "DP Name", STr2 = string.Empty, STr3 = _inActiveDP[i].DPName });
                                        if (!string.IsNullOrWhiteSpace(_inActiveDP[i].DPCode))
                                            loDiffList.Add(new tbllds() { STr1 = "DP Code", STr2 = string.Empty, STr3 = _inActiveDP[i].DPCode });
                                        if (!string.IsNullOrWhiteSpace(_inActiveDP[i].DefaultDP.ToString()))
                                            loDiffList.Add(new tbllds() { STr1 = "Default DP", STr2 = string.Empty, STr3 = _inActiveDP[i].DefaultDP.ToString() });
                                    }
                                }

                                for (int i = 0; i <= loDiffList.Count - 1; i++)
                                {
                                    _modRequestChangeDtls = FillRequestChangeList(strOptName, _modRequestChangeDtls, loDiffList[i].STr1, loDiffList[i].STr2, loDiffList[i].STr3, i);
                                    _lstRequestChangeDtls.Add(_modRequestChangeDtls);
                                }
                                break;
                            case "Exposure Scheme":
                                // Exposure Scheme Changes
                                new SimplePropertiesComparer<modProfileExposureScheme>().Compare(_modProfileExposureScheme, _modProfileExposureScheme_OLD, ref strNew_OptField, ref strOptField, ref strOld_OptField);
                                for (int i = 0; i <= strOptField.Count - 1; i++)
                                {
                                    _modRequestChangeDtls = FillRequestChangeDtls(strOptName, _modRequestChangeDtls, strOptField, strOld_OptField, strNew_OptField, i);
                                    _lstRequestChangeDtls.Add(_modRequestChangeDtls);
                                }
                                break;
                            case "E-Contract":
                                // The E-Contract option runs the contact validation before
                                // comparing its model.
                                IsDataNoSave |= NoMobileNoEmailValidation();
                                // E-Contract Diet 
                                new SimplePropertiesComparer<modProfileEcontractDiet>().Compare(_modProfileEcontractDiet, _modProfileEcontractDiet_OLD, ref strNew_OptField, ref strOptField, ref strOld_OptField);
                                for (int i = 0; i <= strOptField.Count - 1; i++)
                                {
                                    _modRequestChangeDtls = FillRequestChangeDtls(strOptName, _modRequestChangeDtls, strOptField, strOld_OptField, strNew_OptField, i);
                                    _lstRequestChangeDtls.Add(_modRequestChangeDtls);
                                }
                                break;
                            case "SMS":
                                // The SMS option also runs the contact validation and records each
                                // differing field under "SMS".
                                IsDataNoSave |= NoMobileNoEmailValidation();
                                // SMS Changes
                                new SimplePropertiesComparer<modProfileSmsType>().Compare(_modProfileSmsType, _modProfileSmsType_OLD, ref strNew_OptField, ref strOptField, ref strOld_OptField);
                                for (int i = 0; i <= strOptField.Count - 1; i++)
                                {
                                    _modRequestChangeDtls = FillRequestChangeDtls(strOptName, _modRequestChangeDtls, strOptField, strOld_OptField, strNew_OptField, i);
                                    _lstRequestChangeDtls.Add(_modRequestChangeDtls);
                                }
                                break;
                            case "Online/Diet":
                                // Diet Changes
                                new SimplePropertiesComparer<modProfileDietActivation>().Compare(_modProfileDietActivation, _modProfileDietActivation_OLD, ref strNew_OptField, ref strOptField, ref strOld_OptField);
                                for (int i = 0; i <= strOptField.Count - 1; i++)
                                {
                                    _modRequestChangeDtls = FillRequestChangeDtls(strOptName, _modRequestChangeDtls, strOptField, strOld_OptField, strNew_OptField, i);
                                    _lstRequestChangeDtls.Add(_modRequestChangeDtls);
                                }
                                break;
                            case "Segment Activation":
                                // Counts how many (entry in _modProCount2, changed segment row)
                                // pairs match on cFormnumber equal to Exch. For example, two
                                // changed rows whose Exch values both appear once in _modProCount2
                                // give a count of 2.
                                int lDCount = 0;
                                // The check runs only when _modProCount1.nCount and _modProCount2
                                // both have entries. Otherwise no RM or dealer requirement applies
                                // to changed segments.
                                if (_modProCount1.nCount > 0 && _modProCount2.Count > 0)
                                {
                                    for (int i = 0; i < _modProCount2.Count; i++)
                                    {
                                        for (int j = 0; j < _modProfileSegment.Count; j++)
                                        {
                                            // A row counts only when its current Flag differs from
                                            // Old_cFlag, that is, when it was switched on or off
                                            // in this edit.
                                            if (_modProfileSegment[j].Flag != _modProfileSegment[j].Old_cFlag)
                                            {
                                                if (_modProCount2[i].cFormnumber == _modProfileSegment[j].Exch)
                                                {
                                                    lDCount += 1;
                                                }
                                            }
                                        }
                                    }
                                    // Any matching changed segment requires both CRMCODE and
                                    // CDEALERCODE on the annual income model. A blank in either
                                    // one blocks the dialog and cancels the transaction.
                                    if (lDCount > 0)
                                    {
                                        if (string.IsNullOrWhiteSpace(_modmodAnnualIncomeDetails.CRMCODE) || string.IsNullOrWhiteSpace(_modmodAnnualIncomeDetails.CDEALERCODE))
                                        {
                                            IsDataNoSave = true;
                                            base.ShowTimer = false;
                                            MyMessageHelper.ShowError("Please provide Currency RM/ Dealer to be allotted to client for Trading enablement");
                                            CRUD.CancelTransaction();
                                        }
                                    }
                                }
                                // The KYC check runs only when nothing has blocked the save so far
                                // and the screen is in the "Add" state. Its result replaces the
                                // flag, and that flag is known to be false at this point.
                                if (IsDataNoSave == false)
                                    if (CurrCRUDState.Equals("Add"))
                                        IsDataNoSave = KYCValidation();

                                // Segment records are added even when the flag is now set. In that
                                // case they are simply never shown, because the dialog is skipped.
                                for (int i = 0; i < _modProfileSegment.Count; i++)
                                {
                                    if (_modProfileSegment[i].Flag != _modProfileSegment[i].Old_cFlag)
                                    {
                                        _modRequestChangeDtls = new modRequestChangeDtls();
                                        _modRequestChangeDtls.CREQUESTNAME = strOptName;
                                        _modRequestChangeDtls.CFIELDNAME = "Sr.No|Exchange|Segment Activated|Flag";
                                        // Old and new values are pipe-joined in the same order as
                                        // CFIELDNAME, with a flag of "0" shown as No and any other
                                        // value as Yes. For example, a row with RowNo 3, old flag
                                        // 0 and new flag 1 gives "3|exch|segment|No" and
                                        // "3|exch|segment|Yes".
                                        _modRequestChangeDtls.COLDVALUE = _modProfileSegment[i].RowNo + "|" + _modProfileSegment[i].Exch + "|" + _modProfileSegment[i].SegmentDet + "|" +
                                            (Convert.ToString(_modProfileSegment[i].Old_cFlag) == "0" ? "No" : "Yes");
                                        _modRequestChangeDtls.CNEWVALUE = _modProfileSegment[i].RowNo + "|" + _modProfileSegment[i].Exch + "|" + _modProfileSegment[i].SegmentDet + "|" +
                                            (Convert.ToString(_modProfileSegment[i].Flag) == "0" ? "No" : "Yes");
                                        _lstRequestChangeDtls.Add(_modRequestChangeDtls);
                                    }
                                }


                                break;
                            case "Proof ID":
                                IsDataNoSave |= NoMobileNoEmailValidation();
                                // ID Proof Matching
                                new SimplePropertiesComparer<modProfileIDProof>().Compare(_modProfileIDProof, _modProfileIDProof_OLD, ref strNew_OptField, ref strOptField, ref strOld_OptField);
                                for (int i = 0; i <= strOptField.Count - 1; i++)
                                {
                                    _modRequestChangeDtls = FillRequestChangeDtls(strOptName, _modRequestChangeDtls, strOptField, strOld_OptField, strNew_OptField, i);
                                    _lstRequestChangeDtls.Add(_modRequestChangeDtls);
                                }
                                break;
                            case "DP Nomination":

                                // The DP nominee comparison and the DP guardian comparison both
                                // record under "DP Nominee", kept apart from the trading-side
                                // "Nominee" records.
                                new SimplePropertiesComparer<modProfileNominationDpChange>().Compare(_modProfileNominationDpChange, _modProfileNominationDpChange_OLD, ref strNew_OptField, ref strOptField, ref strOld_OptField);

                                for (int i = 0; i <= strOptField.Count - 1; i++)
                                {
                                    _modRequestChangeDtls = FillRequestChangeDtls("DP Nominee", _modRequestChangeDtls, strOptField, strOld_OptField, strNew_OptField, i);
                                    _lstRequestChangeDtls.Add(_modRequestChangeDtls);
                                }

                                // Nomination To Minor Changes - GUARDIAN
                                new SimplePropertiesComparer<modProfileNominationDpGuardian>().Compare(_modProfileNominationDpGuardian, _modProfileNominationDpGuardian_OLD, ref strNew_OptField, ref strOptField, ref strOld_OptField);

                                for (int i = 0; i <= strOptField.Count - 1; i++)
                                {
                                    _modRequestChangeDtls = FillRequestChangeDtls("DP Nominee", _modRequestChangeDtls, strOptField, strOld_OptField, strNew_OptField, i);
                                    _lstRequestChangeDtls.Add(_modRequestChangeDtls);
                                }

                                break;
                            case "Authorisation Type":
                                // The authorisation type differences are recorded under the option
                                // name.
                                new SimplePropertiesComparer<modAuthorisedType>().Compare(_modAuthorisedType, _modAuthorisedType_OLD, ref strNew_OptField, ref strOptField, ref strOld_OptField);

                                for (int i = 0; i <= strOptField.Count - 1; i++)
                                {
                                    _modRequestChangeDtls = FillRequestChangeDtls(strOptName, _modRequestChangeDtls, strOptField, strOld_OptField, strNew_OptField, i);
                                    _lstRequestChangeDtls.Add(_modRequestChangeDtls);
                                }
                                break;
                            case "Annual Income":
                                // An empty income sets the block and shows an error, but the date
                                // check below still runs, so an old net-worth date shows a second
                                // error too.
                                if (string.IsNullOrWhiteSpace(_modmodAnnualIncomeDetails.NANNUALINCOME))
                                {
                                    IsDataNoSave = true;
                                    base.ShowTimer = false;
                                    MyMessageHelper.ShowError("Annual Income cannot be left empty");
                                    CRUD.CancelTransaction();
                                }

                                
                                DateTime annualincomeDt = _modmodAnnualIncomeDetails._DNETWORTHDATE;
                                DateTime currentDt = System.DateTime.Now;
                                // Whole months between the net-worth date and now, ignoring the
                                // day of the month. For example, month 2 of one year to month 9 of
                                // the next gives 12 + 7 = 19, which is over 18 and blocked;
                                // exactly 18 passes. A future date gives a negative value and
                                // passes.
                                int monthDifference = ((currentDt.Year - annualincomeDt.Year) * 12) + (currentDt.Month - annualincomeDt.Month);
                                if (Convert.ToDouble(monthDifference) > 18.00d)
                                {
                                    IsDataNoSave = true;
                                    base.ShowTimer = false;
                                    MyMessageHelper.ShowError("Annual Income / Net Worth Date can not be less than 18 month from current Date");
                                    CRUD.CancelTransaction();
                                }
                                else
                                {

                                    // Differences are recorded only when no earlier check, from
                                    // this option or any option processed before it, has set the
                                    // block.
                                    if (IsDataNoSave == false)
                                    {
                                        new SimplePropertiesComparer<modAnnualIncomeDetails>().Compare(
                                            _modmodAnnualIncomeDetails, _modmodAnnualIncomeDetails_OLD,
                                            ref strNew_OptField, ref strOptField, ref strOld_OptField);
                                        for (int i = 0; i <= strOptField.Count - 1; i++)
                                        {
                                            _modRequestChangeDtls = FillRequestChangeDtls(strOptName, _modRequestChangeDtls, strOptField, strOld_OptField, strNew_OptField, i);
                                            _lstRequestChangeDtls.Add(_modRequestChangeDtls);
                                        }
                                    }
                                }
                                break;
                            case "Delinking":
                                // Delinking carries no field differences. A single record with an
                                // empty field name and empty old and new values marks that the
                                // option was chosen.
                                _modRequestChangeDtls = new modRequestChangeDtls();
                                _modRequestChangeDtls.CREQUESTNAME = strOptName;
                                _modRequestChangeDtls.CFIELDNAME = string.Empty;
                                _modRequestChangeDtls.COLDVALUE = string.Empty;
                                _modRequestChangeDtls.CNEWVALUE = string.Empty;
                                _lstRequestChangeDtls.Add(_modRequestChangeDtls);
                                break;
                        }
                    }

                    // The dialog opens only when no check set the block, and it opens even if the
                    // list is empty because no field differed.
                    if (IsDataNoSave == false)
                    {
                        objmyRequestChng.ListmodRequestChangeDtls = _lstRequestChangeDtls;

                        objmyRequestChng.ShowDialog();
                    }
                    // True means the request was shown for review, and false means a validation
                    // blocked it.
                    return !IsDataNoSave;
                }
            }
            else
            {
                // An existing form number shows a message tied to txtFormNo, then cancels the
                // transaction and returns false without comparing anything.
                MyMessageHelper.ShowMessage("Form No. already exist in Database", txtFormNo);
                base.ShowTimer = false;
                CRUD.CancelTransaction();
                return false;
            }
        }
    }
}
