/*
 * Checks the KYC and contact-declaration fields before a profile change is saved. It turns old/new
 * value pairs into modRequestChangeDtls rows, decoding coded fields into readable text. It also
 * handles the cancel, clear, courier-dispatch, shortcut-info and client-search actions of the
 * screen. Both validation methods share one pattern: each failing check sets the result to true,
 * clears ShowTimer, shows a message and calls CRUD.CancelTransaction, so true means "failed"
 * rather than "valid". The two row builders feed coded values through getAnnualIncomeDesc,
 * getContactDesc and getYesNoFormat. Clearlist and ClearSearchCriteria reset the child sections
 * and the search controls between records.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Xpf.Grid;
using Model;
using AppControls;
using System.Windows.Media;
using ChatModel;

namespace FenraTo.DayToDay.ProfileChange
{
    public partial class ProfileChange : BaseControl
    {
        #region Element For Save
        /// <summary>
        /// Checks seven correspondence-address fields, seven permanent-address fields and nine KRA
        /// fields, then applies the same email/mobile declaration rules as
        /// NoMobileNoEmailValidation. A value that is null, empty or only whitespace counts as
        /// missing. The checks never stop early. For example, if Address 2 and City are both blank,
        /// two error messages appear and CancelTransaction runs twice. The method returns true if
        /// any check failed.
        /// </summary>
        private bool KYCValidation()
        {
            // Starts as "nothing wrong". Any failing check sets it to true and nothing sets it
            // back, so the result is true if at least one rule failed.
            bool lcFlag = false;
            //_modProfileContactChangeCorrDummy
            if (string.IsNullOrWhiteSpace(_modProfileContactChangeCorrDummy.CorrosAddress1))
            {
                // Every failing check below follows the same sequence: mark failure, clear
                // ShowTimer, show a message naming the field, and cancel the transaction.
                lcFlag = true;
                ShowTimer = false;
                MyMessageHelper.ShowError("Correspondance Address 1 cannot be left Empty");
                CRUD.CancelTransaction();
            }
            if (string.IsNullOrWhiteSpace(_modProfileContactChangeCorrDummy.CorrosAddress2))
            {
                lcFlag = true;
                ShowTimer = false;
                MyMessageHelper.ShowError("Correspondance Address 2 cannot be left Empty");
                CRUD.CancelTransaction();
            }
            if (string.IsNullOrWhiteSpace(_modProfileContactChangeCorrDummy.CorrosCountry))
            {
                lcFlag = true;
                ShowTimer = false;
                MyMessageHelper.ShowError("Correspondance Country cannot be left Empty");
                CRUD.CancelTransaction();
            }
            if (string.IsNullOrWhiteSpace(_modProfileContactChangeCorrDummy.CorrosState))
            {
                lcFlag = true;
                ShowTimer = false;
                MyMessageHelper.ShowError("Correspondance State cannot be left Empty");
                CRUD.CancelTransaction();
            }
            if (string.IsNullOrWhiteSpace(_modProfileContactChangeCorrDummy.CorrosCity))
            {
                lcFlag = true;
                ShowTimer = false;
                MyMessageHelper.ShowError("Correspondance City cannot be left Empty");
                CRUD.CancelTransaction();
            }
            if (string.IsNullOrWhiteSpace(_modProfileContactChangeCorrDummy.CorrosProofDesc))
            {
                lcFlag = true;
                ShowTimer = false;
                MyMessageHelper.ShowError("Correspondance Proof Description cannot be left Empty");
                CRUD.CancelTransaction();
            }
            if (string.IsNullOrWhiteSpace(_modProfileContactChangeCorrDummy.CorrosProofID))
            {
                lcFlag = true;
                ShowTimer = false;
                MyMessageHelper.ShowError("Correspondance Proof Id cannot be left Empty");
                CRUD.CancelTransaction();
            }

            // The permanent-address group reads the permanent dummy model, not the correspondence
            // one checked above, so each group is validated on its own.
            if (string.IsNullOrWhiteSpace(_modProfileContactChangePerDummy.ClientAddress1))
            {
                lcFlag = true;
                ShowTimer = false;
                MyMessageHelper.ShowError("Permanant Address 1 cannot be left Empty");
                CRUD.CancelTransaction();
            }
            if (string.IsNullOrWhiteSpace(_modProfileContactChangePerDummy.ClientAddress2))
            {
                lcFlag = true;
                ShowTimer = false;
                MyMessageHelper.ShowError("Permanant Address 2 cannot be left Empty");
                CRUD.CancelTransaction();
            }
            if (string.IsNullOrWhiteSpace(_modProfileContactChangePerDummy.ClientCountry))
            {
                lcFlag = true;
                ShowTimer = false;
                MyMessageHelper.ShowError("Permanant Country cannot be left Empty");
                CRUD.CancelTransaction();
            }
            if (string.IsNullOrWhiteSpace(_modProfileContactChangePerDummy.ClientState))
            {
                lcFlag = true;
                ShowTimer = false;
                MyMessageHelper.ShowError("Permanant State cannot be left Empty");
                CRUD.CancelTransaction();
            }
            if (string.IsNullOrWhiteSpace(_modProfileContactChangePerDummy.ClientCity))
            {
                lcFlag = true;
                ShowTimer = false;
                MyMessageHelper.ShowError("Permanant City cannot be left Empty");
                CRUD.CancelTransaction();
            }
            if (string.IsNullOrWhiteSpace(_modProfileContactChangePerDummy.ClientProofDesc))
            {
                lcFlag = true;
                ShowTimer = false;
                MyMessageHelper.ShowError("Permanant Proof Description cannot be left Empty");
                CRUD.CancelTransaction();
            }
            if (string.IsNullOrWhiteSpace(_modProfileContactChangePerDummy.ClientProofID))
            {
                lcFlag = true;
                ShowTimer = false;
                MyMessageHelper.ShowError("Permanant Proof ID cannot be left Empty");
                CRUD.CancelTransaction();
            }
            //_modProfileKRADetails
            if (string.IsNullOrWhiteSpace(_modProfileKRADetails.FatherHusbandName))
            {
                // The KRA group checks the KRA details model. Gender and Marital Status are
                // checked only for presence; their content is not inspected.
                lcFlag = true;
                ShowTimer = false;
                MyMessageHelper.ShowError("Father / Husband cannot be left Empty");
                CRUD.CancelTransaction();
            }
            if (string.IsNullOrWhiteSpace(_modProfileKRADetails.NationalityCode))
            {
                lcFlag = true;
                ShowTimer = false;
                MyMessageHelper.ShowError("Nationality Code cannot be left Empty");
                CRUD.CancelTransaction();
            }
            if (string.IsNullOrWhiteSpace(_modProfileKRADetails.OccupationCode))
            {
                lcFlag = true;
                ShowTimer = false;
                MyMessageHelper.ShowError("Occupation Code cannot be left Empty");
                CRUD.CancelTransaction();
            }
            if (string.IsNullOrWhiteSpace(_modProfileKRADetails.DocSubmissionCode))
            {
                lcFlag = true;
                ShowTimer = false;
                MyMessageHelper.ShowError("Document Submission Code cannot be left Empty");
                CRUD.CancelTransaction();
            }
            if (string.IsNullOrWhiteSpace(_modProfileKRADetails.NameofPersondoingipv))
            {
                lcFlag = true;
                ShowTimer = false;
                MyMessageHelper.ShowError("Name of Person doing IPV cannot be left Empty");
                CRUD.CancelTransaction();
            }
            if (string.IsNullOrWhiteSpace(_modProfileKRADetails.Ipvpersondesignation))
            {
                lcFlag = true;
                ShowTimer = false;
                MyMessageHelper.ShowError("IPV Person Designation cannot be left Empty");
                CRUD.CancelTransaction();
            }
            if (string.IsNullOrWhiteSpace(_modProfileKRADetails.Orgpersonipv))
            {
                lcFlag = true;
                ShowTimer = false;
                MyMessageHelper.ShowError("Name of Organization cannot be left Empty");
                CRUD.CancelTransaction();
            }
            if (string.IsNullOrWhiteSpace(_modProfileKRADetails.Gender))
            {
                lcFlag = true;
                ShowTimer = false;
                MyMessageHelper.ShowError("Gender cannot be left Empty");
                CRUD.CancelTransaction();
            }
            if (string.IsNullOrWhiteSpace(_modProfileKRADetails.MaritalStatus))
            {
                lcFlag = true;
                ShowTimer = false;
                MyMessageHelper.ShowError("Marital Status cannot be left Empty");
                CRUD.CancelTransaction();
            }

            // The declaration rules run only when at least one of email or mobile is blank. If
            // both are filled in, none of the branches below are reached and no declaration
            // message can appear.
            if (string.IsNullOrWhiteSpace(_modProfileContactChangeDummy.Email) || string.IsNullOrWhiteSpace(_modProfileContactChangeDummy.MobileNumber))
            {
                // For this one firm number only a missing email is checked, so a blank mobile on
                // its own passes. Every other firm goes to the else branch, where either contact
                // can fail.
                if(CurrentCompany.Firmnumber == "FCL-000002")
                {

                    // A blank email fails only while NoEmail is 0. Any other NoEmail value counts
                    // as the declaration being given and lets the record through.
                    if (string.IsNullOrWhiteSpace(_modProfileContactChangeDummy.Email) && _modProfileContactChangeDummy.NoEmail == 0)
                    {
                        // If the form number is blank, no declaration error is raised at all, even
                        // with a missing, undeclared email.
                        if (!string.IsNullOrWhiteSpace(_modxUserDefined.cFormnumber))
                        {
                            // A form number containing "CDNE" or "CDNM" anywhere exempts the
                            // record, so the empty first branch deliberately does nothing and only
                            // the else branch raises the error.
                            if (_modxUserDefined.cFormnumber.Contains("CDNE") || _modxUserDefined.cFormnumber.Contains("CDNM") || _modxUserDefined.cFormnumber.Contains("CDNE+CDNM"))
                            {
                            }
                            else
                            {
                                lcFlag = true;
                                ShowTimer = false;
                                MyMessageHelper.ShowError("No Email declaration is mandatory");
                                CRUD.CancelTransaction();
                            }
                        }
                    }
                }
                else
                {
                    // When email and mobile are both blank and neither is declared, one combined
                    // message is shown. The else-if chain then skips the single-field branches, so
                    // the user never gets three messages for the same gap.
                    if (string.IsNullOrWhiteSpace(_modProfileContactChangeDummy.Email) && _modProfileContactChangeDummy.NoEmail == 0 && string.IsNullOrWhiteSpace(_modProfileContactChangeDummy.MobileNumber) && _modProfileContactChangeDummy.NoMobile == 0)
                    {
                        if (!string.IsNullOrWhiteSpace(_modxUserDefined.cFormnumber))
                        {
                            if (_modxUserDefined.cFormnumber.Contains("CDNE") || _modxUserDefined.cFormnumber.Contains("CDNM") || _modxUserDefined.cFormnumber.Contains("CDNE+CDNM"))
                            {
                            }
                            else
                            {
                                lcFlag = true;
                                ShowTimer = false;
                                MyMessageHelper.ShowError("No Mobile Declaration and No Email Declaration Mandatory");
                                CRUD.CancelTransaction();
                            }
                        }
                    }

                    else if (string.IsNullOrWhiteSpace(_modProfileContactChangeDummy.Email) && _modProfileContactChangeDummy.NoEmail == 0)
                    {
                        // Reached only when the combined case did not match. For example, email is
                        // blank with NoEmail 0, while mobile is filled in or NoMobile is nonzero.
                        // Only the email message can appear here.
                        if (!string.IsNullOrWhiteSpace(_modxUserDefined.cFormnumber))
                        {
                            if (_modxUserDefined.cFormnumber.Contains("CDNE") || _modxUserDefined.cFormnumber.Contains("CDNM") || _modxUserDefined.cFormnumber.Contains("CDNE+CDNM"))
                            {
                            }
                            else
                            {
                                lcFlag = true;
                                ShowTimer = false;
                                MyMessageHelper.ShowError("No Email declaration is mandatory");
                                CRUD.CancelTransaction();
                            }
                        }
                    }

                    else if (string.IsNullOrWhiteSpace(_modProfileContactChangeDummy.MobileNumber) && _modProfileContactChangeDummy.NoMobile == 0)
                    {
                        // Mirror of the email branch for the mobile. For example, mobile is blank
                        // with NoMobile 0, and email is present or declared.
                        if (!string.IsNullOrWhiteSpace(_modxUserDefined.cFormnumber))
                        {
                            if (_modxUserDefined.cFormnumber.Contains("CDNE") || _modxUserDefined.cFormnumber.Contains("CDNM") || _modxUserDefined.cFormnumber.Contains("CDNE+CDNM"))
                            {
                            }
                            else
                            {
                                lcFlag = true;
                                ShowTimer = false;
                                MyMessageHelper.ShowError("No Mobile declaration is mandatory");
                                CRUD.CancelTransaction();
                            }
                        }
                    }
                
                    

                }


            }
            
            // True means at least one message was shown and the transaction was cancelled.
            return lcFlag;
        }

        /// <summary>
        /// Runs only the email/mobile declaration rules, with the same branches, form-number
        /// exemptions and messages as the end of KYCValidation, but without the address and KRA
        /// field checks. Like KYCValidation, it returns true on failure after showing the message
        /// and cancelling the transaction.
        /// </summary>
        private bool NoMobileNoEmailValidation()
        {
            bool lcFlag = false;

            // Skips everything when both email and mobile are present. Otherwise it goes on to the
            // firm-specific or general rules.
            if (string.IsNullOrWhiteSpace(_modProfileContactChangeDummy.Email) || string.IsNullOrWhiteSpace(_modProfileContactChangeDummy.MobileNumber))
            {
                // For this firm number only a missing, undeclared email can fail; the mobile is
                // not checked.
                if (CurrentCompany.Firmnumber == "FCL-000002")
                {

                    if (string.IsNullOrWhiteSpace(_modProfileContactChangeDummy.Email) && _modProfileContactChangeDummy.NoEmail == 0)
                    {
                        // In this branch the guard is on the model object and on the form
                        // number text, so the form number is only read by Contains
                        // below once it exists.
                        if (_modxUserDefined != null && !string.IsNullOrWhiteSpace(_modxUserDefined.cFormnumber))
                        {
                            if (_modxUserDefined.cFormnumber.Contains("CDNE") || _modxUserDefined.cFormnumber.Contains("CDNM") || _modxUserDefined.cFormnumber.Contains("CDNE+CDNM"))
                            {
                            }
                            else
                            {
                                lcFlag = true;
                                ShowTimer = false;
                                MyMessageHelper.ShowError("No Email declaration is mandatory");
                                CRUD.CancelTransaction();
                            }
                        }
                    }
                }
                else
                {
                    // General rules, checked in order: both contacts missing and undeclared, then
                    // email alone, then mobile alone. At most one message is produced per call.
                    if (string.IsNullOrWhiteSpace(_modProfileContactChangeDummy.Email) && _modProfileContactChangeDummy.NoEmail == 0 && string.IsNullOrWhiteSpace(_modProfileContactChangeDummy.MobileNumber) && _modProfileContactChangeDummy.NoMobile == 0)
                    {
                        if (!string.IsNullOrWhiteSpace(_modxUserDefined.cFormnumber))
                        {
                            // Any form number containing either exempting substring passes without
                            // a message. A blank form number skips the check entirely.
                            if (_modxUserDefined.cFormnumber.Contains("CDNE") || _modxUserDefined.cFormnumber.Contains("CDNM") || _modxUserDefined.cFormnumber.Contains("CDNE+CDNM"))
                            {
                            }
                            else
                            {
                                lcFlag = true;
                                ShowTimer = false;
                                MyMessageHelper.ShowError("No Mobile Declaration and No Email Declaration Mandatory");
                                CRUD.CancelTransaction();
                            }
                        }
                    }
                    else if (string.IsNullOrWhiteSpace(_modProfileContactChangeDummy.Email) && _modProfileContactChangeDummy.NoEmail == 0)
                    {
                        if (!string.IsNullOrWhiteSpace(_modxUserDefined.cFormnumber))
                        {
                            if (_modxUserDefined.cFormnumber.Contains("CDNE") || _modxUserDefined.cFormnumber.Contains("CDNM") || _modxUserDefined.cFormnumber.Contains("CDNE+CDNM"))
                            {
                            }
                            else
                            {
                                lcFlag = true;
                                ShowTimer = false;
                                MyMessageHelper.ShowError("No Email declaration is mandatory");
                                CRUD.CancelTransaction();
                            }
                        }
                    }

                    else if (string.IsNullOrWhiteSpace(_modProfileContactChangeDummy.MobileNumber) && _modProfileContactChangeDummy.NoMobile == 0)
                    {
                        if (!string.IsNullOrWhiteSpace(_modxUserDefined.cFormnumber))
                        {
                            if (_modxUserDefined.cFormnumber.Contains("CDNE") || _modxUserDefined.cFormnumber.Contains("CDNM") || _modxUserDefined.cFormnumber.Contains("CDNE+CDNM"))
                            {
                            }
                            else
                            {
                                lcFlag = true;
                                ShowTimer = false;
                                MyMessageHelper.ShowError("No Mobile declaration is mandatory");
                                CRUD.CancelTransaction();
                            }
                        }
                    }



                }


            }


            // True means a declaration message was shown and the transaction cancelled.
            return lcFlag;
        }
        #endregion Save

        #region RequestManager

        /// <summary>
        /// Closing the request window cancels the pending CRUD transaction, so dismissing it
        /// discards the change in progress.
        /// </summary>
        private void mReq_Closed(object sender, EventArgs e)
        {
            CRUD.CancelTransaction();
        }

        /// <summary>
        /// Builds one change row from position i of three parallel lists: field names, old values
        /// and new values. All three lists must have an element at i, or indexing throws. The
        /// passed-in _modRequestChangeDtls is replaced by a fresh instance, so callers must use the
        /// return value. Example: Item "Annual Income", field "Annual Income", old "02" and new
        /// "04" give COLDVALUE "1-5 LAC" and CNEWVALUE "10-25 LAC".
        /// </summary>
        private modRequestChangeDtls FillRequestChangeDtls(string Item, modRequestChangeDtls _modRequestChangeDtls, List<string> _OldList, List<string> _newList, List<string> _FieldList, int i)
        {
            // A new object is created, so the instance the caller passed in is never modified.
            _modRequestChangeDtls = new modRequestChangeDtls();
            _modRequestChangeDtls.CREQUESTNAME = Item;
            _modRequestChangeDtls.CFIELDNAME = _FieldList[i];
            // Within each request group only the listed field names are decoded. Any other field
            // of that group has its old and new strings copied unchanged.
            if (Item == "Annual Income")
            {
                if (_modRequestChangeDtls.CFIELDNAME == "Annual Income")
                {
                    // The decoding branches call ToString on the list elements, so a null element
                    // throws here. The plain copy branches just store the null.
                    _modRequestChangeDtls.COLDVALUE = getAnnualIncomeDesc(_OldList[i].ToString());
                    _modRequestChangeDtls.CNEWVALUE = getAnnualIncomeDesc(_newList[i].ToString());
                }
                else
                {
                    _modRequestChangeDtls.COLDVALUE = _OldList[i];
                    _modRequestChangeDtls.CNEWVALUE = _newList[i];
                }
            }
            else if (Item == "Contacts" || Item == "KRA Details")
            {
                // These six fields are codes. getContactDesc uses the field name to pick the
                // matching code table for the old and new value.
                if (_modRequestChangeDtls.CFIELDNAME == "Mobile Relation" || _modRequestChangeDtls.CFIELDNAME == "Email Relation" || _modRequestChangeDtls.CFIELDNAME == "Occupation Code" || _modRequestChangeDtls.CFIELDNAME == "Nationality Code" || _modRequestChangeDtls.CFIELDNAME == "Marital Status" || _modRequestChangeDtls.CFIELDNAME == "Document Code")
                {
                    _modRequestChangeDtls.COLDVALUE = getContactDesc(_OldList[i].ToString(), _modRequestChangeDtls.CFIELDNAME);
                    _modRequestChangeDtls.CNEWVALUE = getContactDesc(_newList[i].ToString(), _modRequestChangeDtls.CFIELDNAME);
                }
                else if (_modRequestChangeDtls.CFIELDNAME == "No Mobile" || _modRequestChangeDtls.CFIELDNAME == "No Email")
                {
                    // No Mobile and No Email are stored as "1"/"0" flags and shown as Yes/No. Any
                    // other stored value becomes an empty string.
                    _modRequestChangeDtls.COLDVALUE = getYesNoFormat(_OldList[i].ToString());
                    _modRequestChangeDtls.CNEWVALUE = getYesNoFormat(_newList[i].ToString());
                }
                else
                {
                    _modRequestChangeDtls.COLDVALUE = _OldList[i];
                    _modRequestChangeDtls.CNEWVALUE = _newList[i];
                }
            }
            else if (Item == "Online/Diet")
            {
                // The four trading-channel fields of the "Online/Diet" request are flags, decoded
                // the same way as the contact flags.
                if (_modRequestChangeDtls.CFIELDNAME == "Mobile Trading" || _modRequestChangeDtls.CFIELDNAME == "Tablet Trading" || _modRequestChangeDtls.CFIELDNAME == "Browser Based Trading" || _modRequestChangeDtls.CFIELDNAME == "Exe Based Trading")
                {
                    _modRequestChangeDtls.COLDVALUE = getYesNoFormat(_OldList[i].ToString());
                    _modRequestChangeDtls.CNEWVALUE = getYesNoFormat(_newList[i].ToString());
                }
                else
                {
                    _modRequestChangeDtls.COLDVALUE = _OldList[i];
                    _modRequestChangeDtls.CNEWVALUE = _newList[i];
                }
            }
            else if (Item == "Exposure Scheme" || Item == "E-Contract")
            {
                // The flag fields of both the exposure-scheme and e-contract requests share one
                // Yes/No decoding.
                if (_modRequestChangeDtls.CFIELDNAME == "High Multiplier" || _modRequestChangeDtls.CFIELDNAME == "Margin Plus" || _modRequestChangeDtls.CFIELDNAME == "PTST Client" || _modRequestChangeDtls.CFIELDNAME == "E-Confirmation")
                {
                    _modRequestChangeDtls.COLDVALUE = getYesNoFormat(_OldList[i].ToString());
                    _modRequestChangeDtls.CNEWVALUE = getYesNoFormat(_newList[i].ToString());
                }
                else
                {
                    _modRequestChangeDtls.COLDVALUE = _OldList[i];
                    _modRequestChangeDtls.CNEWVALUE = _newList[i];
                }
            }
            else
            {
                // Request names not matched above keep their raw old and new values.
                _modRequestChangeDtls.COLDVALUE = _OldList[i];
                _modRequestChangeDtls.CNEWVALUE = _newList[i];
            }
            return _modRequestChangeDtls;
        }

        /// <summary>
        /// Maps the two-digit annual-income codes "01" to "07" to their band text. The comparison
        /// is exact, so "2" without a leading zero, null or any unlisted code returns an empty
        /// string. The codes are distinct, so at most one assignment runs.
        /// </summary>
        private string getAnnualIncomeDesc(string tcAiCode)
        {
            string strAIDesc = string.Empty;
            if (tcAiCode == "01")
                strAIDesc = "BELOW 1 LAC";
            if (tcAiCode == "02")
                strAIDesc = "1-5 LAC";
            if (tcAiCode == "03")
                strAIDesc = "5-10 LAC";
            if (tcAiCode == "04")
                strAIDesc = "10-25 LAC";
            if (tcAiCode == "05")
                strAIDesc = ">25 LAC";
            if (tcAiCode == "06")
                strAIDesc = "25 LAC - 1 CR";
            if (tcAiCode == "07")
                strAIDesc = ">1 CR";

            return strAIDesc;
        }

        /// <summary>
        /// Picks a code table by field name, then matches the code as an exact string. Relation
        /// codes are single digits ("0" to "9"). Occupation, nationality and marital codes are two
        /// digits, so "1" is not the same as "01" here. An unknown field name or unlisted code
        /// returns an empty string.
        /// </summary>
        private string getContactDesc(string tcContactCode, string tcFieldName)
        {
            string strContactDesc = string.Empty;
            if (tcFieldName == "Mobile Relation" || tcFieldName == "Email Relation")
            {
                if (tcContactCode == "1")
                    strContactDesc = "Father";
                if (tcContactCode == "2")
                    strContactDesc = "Mother";
                if (tcContactCode == "3")
                    strContactDesc = "Son";
                if (tcContactCode == "4")
                    strContactDesc = "Daughter";
                if (tcContactCode == "5")
                    strContactDesc = "Self";
                if (tcContactCode == "6")
                    strContactDesc = "Karta of HUF ( KARTA)";
                if (tcContactCode == "7")
                    strContactDesc = "Authorized Person of Partnership firm (AP)";
                if (tcContactCode == "8")
                    strContactDesc = "Authorized Person of Partnership firm (AP)";
                if (tcContactCode == "9")
                    strContactDesc = "Authorized Person or Trustee of Trust (AP)";
                if (tcContactCode == "0")
                    strContactDesc = "None";
            }
            else if (tcFieldName == "Occupation Code")
            {
                // Occupation codes run "01" to "10", plus "99". Any code outside that set, such as
                // "11", returns an empty description.
                if (tcContactCode == "01")
                    strContactDesc = "Private Sector Service";
                if (tcContactCode == "02")
                    strContactDesc = "Public Sector";
                if (tcContactCode == "03")
                    strContactDesc = "Business";
                if (tcContactCode == "04")
                    strContactDesc = "Professional";
                if (tcContactCode == "05")
                    strContactDesc = "Agriculturist";
                if (tcContactCode == "06")
                    strContactDesc = "Retired";
                if (tcContactCode == "07")
                    strContactDesc = "Housewife";
                if (tcContactCode == "08")
                    strContactDesc = "Student";
                if (tcContactCode == "09")
                    strContactDesc = "Forex Dealer";
                if (tcContactCode == "10")
                    strContactDesc = "Government Service";
                if (tcContactCode == "99")
                    strContactDesc = "Others";
            }
            else if (tcFieldName == "Nationality Code")
            {
                // Only "01" and "02" are decoded for nationality. Other values return an empty
                // string.
                if (tcContactCode == "01")
                    strContactDesc = "Indian";
                if (tcContactCode == "02")
                    strContactDesc = "Others";
            }
            else if (tcFieldName == "Marital Status")
            {
                if (tcContactCode == "01")
                    strContactDesc = "Married";
                if (tcContactCode == "02")
                    strContactDesc = "Unmarried";
            }
            else if (tcFieldName == "Document Code")
            {
                // Document codes are single letters and case-sensitive, so "s" or "t" return an
                // empty string.
                if (tcContactCode == "S")
                    strContactDesc = "Self Certified Copies Submitted (Originals Verified)";
                if (tcContactCode == "T")
                    strContactDesc = "True Copies of Documents Received";
            }

            return strContactDesc;
        }

        /// <summary>
        /// Turns a stored flag into display text: "1" becomes "Yes" and "0" becomes "No". Anything
        /// else, such as "Y", "true", null or an empty string, returns an empty string.
        /// </summary>
        private string getYesNoFormat(string tcCode)
        {
            string strYesNo = string.Empty;
            if (tcCode == "1")
                strYesNo = "Yes";
            if (tcCode == "0")
                strYesNo = "No";

            return strYesNo;
        }

        /// <summary>
        /// Single-value counterpart of FillRequestChangeDtls: the caller passes the field name and
        /// old/new values directly instead of lists plus an index. It always returns a new row,
        /// never the instance passed in. Only "Default Bank" under "Bank" and "Default DP" under
        /// "DP" are decoded as Yes/No flags; everything else is copied as given.
        /// </summary>
        private modRequestChangeDtls FillRequestChangeList(string Item, modRequestChangeDtls _modRequestChangeDtls, string lcFieldValue, string lcOldValue, string lcNewValue, int i)
        {
            _modRequestChangeDtls = new modRequestChangeDtls();
            _modRequestChangeDtls.CREQUESTNAME = Item;
            _modRequestChangeDtls.CFIELDNAME = lcFieldValue;
            if (Item == "Bank")
            {
                // The default-bank marker is a "1"/"0" flag, so it is decoded. Other bank fields
                // such as account details pass through unchanged.
                if (_modRequestChangeDtls.CFIELDNAME == "Default Bank")
                {
                    _modRequestChangeDtls.COLDVALUE = getYesNoFormat(lcOldValue);
                    _modRequestChangeDtls.CNEWVALUE = getYesNoFormat(lcNewValue);
                }
                else
                {
                    _modRequestChangeDtls.COLDVALUE = lcOldValue;
                    _modRequestChangeDtls.CNEWVALUE = lcNewValue;
                }
            }
            else if (Item == "DP")
            {
                if (_modRequestChangeDtls.CFIELDNAME == "Default DP")
                {
                    _modRequestChangeDtls.COLDVALUE = getYesNoFormat(lcOldValue);
                    _modRequestChangeDtls.CNEWVALUE = getYesNoFormat(lcNewValue);
                }
                else
                {
                    _modRequestChangeDtls.COLDVALUE = lcOldValue;
                    _modRequestChangeDtls.CNEWVALUE = lcNewValue;
                }
            }
            else
            {
                _modRequestChangeDtls.COLDVALUE = lcOldValue;
                _modRequestChangeDtls.CNEWVALUE = lcNewValue;
            }
            return _modRequestChangeDtls;
        }

        #endregion

        #region Save,Delete,Cancel,Info,Search
        /// <summary>
        /// Save event handler that simply forwards to SaveClick.
        /// </summary>
        private void NewSave(object sender, EventArgs e)
        {
            SaveClick();
        }
        /// <summary>
        /// Runs the shared cancel logic, then discards the loaded client list by replacing it with
        /// an empty list and refreshes the flags. It re-enables the form-type combo so a new form
        /// type can be chosen. It always returns true.
        /// </summary>
        private bool CancelCommand()
        {
            CancelClick();
            _ClientList = new List<modCCMClientlist>();
            UpdateFlag();
            cmbFormType.IsEnabled = true;
            return true;
        }
        /// <summary>
        /// Resets the search panel. In Edit state lcCommonclientNumber is kept, so a later direct
        /// search can still target the client being edited. Outside Edit it returns to 0.
        /// </summary>
        private void ClearSearchCriteria()
        {
            DirectSearch = false;
            if (CurrCRUDState != "Edit")
                lcCommonclientNumber = 0;
            txtClientName.Text = string.Empty;
            txtClientPan.Text = string.Empty;
            cboClientCode.Text = string.Empty;
            // Both Text and SelectedIndex are cleared, so neither the shown text nor a selected
            // search type is left behind.
            cboSearchType.Text = string.Empty;
            cboSearchType.SelectedIndex = -1;
            rb.IsChecked = false;
            // Giving the pager an empty list clears the previous search results from the grid.
            myPagerCtrl.ListSource = new List<modCCMClientlist>();
        }
        /// <summary>
        /// Prepares and opens the courier-details dialog. The completion handler is assigned first,
        /// so it is in place when the dialog reports a dispatch. The consignment number is cleared
        /// so a value from an earlier dispatch is not reused.
        /// </summary>
        private void btnDispatch_Click(object sender, EventArgs e)
        {
            mDxCourierDetails._MyNewDispatchHandler = NewDispatchComplete;
            mDxCourierDetails.txtConsigmentnmbr.Text = string.Empty;
            mDxCourierDetails.cboCorierAgency.ItemsSource = lstDispatchDtls;
            // The courier name serves as both display text and value. SelectedIndex 0 pre-selects
            // the first courier in lstDispatchDtls.
            mDxCourierDetails.cboCorierAgency.DisplayMember = "CourierName";
            mDxCourierDetails.cboCorierAgency.ValueMember = "CourierName";
            mDxCourierDetails.cboCorierAgency.SelectedIndex = 0;
            mDxCourierDetails.ShowDialog();
        }
        /// <summary>
        /// Called through _MyNewDispatchHandler when the courier dialog completes; it forwards to
        /// Dispatcher().
        /// </summary>
        private void NewDispatchComplete(object sender, EventArgs e)
        {
            Dispatcher();
        }
        /// <summary>
        /// Adds five shortcut rows: action, key combination and description. The list is not
        /// cleared first, so calling this again would add the rows a second time.
        /// </summary>
        private void ShortCutBind()
        {
            lstShortcutInfo.Add(new tbllds { STr1 = "Add", STr2 = "Ctrl + A", STr3 = "Add New Data" });
            lstShortcutInfo.Add(new tbllds { STr1 = "Edit", STr2 = "Ctrl + E", STr3 = "Edit Existing Data" });
            lstShortcutInfo.Add(new tbllds { STr1 = "Save", STr2 = "Ctrl + S", STr3 = "Save Data" });
            lstShortcutInfo.Add(new tbllds { STr1 = "Cancel", STr2 = "Ctrl + C", STr3 = "Cancel Work" });
            lstShortcutInfo.Add(new tbllds { STr1 = "Search", STr2 = "Ctrl + F", STr3 = "Search Data" });
            ShortcutKeyInfo.FillGrid(lstShortcutInfo, true);
        }
        /// <summary>
        /// Turns on the shortcut-key info display and always returns true.
        /// </summary>
        private bool InfoClick()
        {
            ShowShortcutKeyInfo = true;
            return true;
        }
        /// <summary>
        /// Resets every child section of the profile-change screen for the next record. Each
        /// section's Loaded flag is cleared, holder and nominee requirements are switched off, and
        /// tick boxes are unchecked. The address-change flags are reset, upload collections and
        /// grids are emptied, and the viewed document is dropped. Controls that may not exist yet
        /// are null-checked before use.
        /// </summary>
        private void Clearlist()
        {
            profileChangeCriteria.ProfileCriteriaLoaded = false;
            profileChangeCriteria.SetisRequiredProfileChange(false, "FirstHolder");
            profileChangeCriteria.SetisRequiredProfileChange(false, "SecondHolder");
            profileChangeCriteria.SetisRequiredProfileChange(false, "ThirdHolder");
            contactDetails.ContactDetailsLoaded = false;
            // The e-confirmation box is reset only when mcheckEdit9 exists. If mcheckEdit9 is
            // null, chkEConfirm is left as it is.
            if ((contactDetails.mcheckEdit9 != null))
            {
                contactDetails.mcheckEdit9.IsChecked = false;
                if (contactDetails.chkEConfirm != null)
                    contactDetails.chkEConfirm.IsChecked = false;
            }
            if ((contactDetails.mContactCheck != null))
                contactDetails.mContactCheck.IsChecked = false;
            if ((contactDetails.mCheckEdit != null))
            {
                contactDetails.mCheckEdit.IsChecked = false;
                // The correspondence address-change flag is cleared only if a correspondence data
                // context exists and the flag is currently true.
                if (contactDetails.DataContextSourceCorres != null)
                    if (contactDetails.DataContextSourceCorres.AddressChangeCorr.Equals(true))
                        contactDetails.DataContextSourceCorres.AddressChangeCorr = false;
            }
            if ((contactDetails.mCheckEdit1 != null))
            {
                // Same reset for the permanent address: the tick box first, then the model's
                // AddressChangePer flag if it was set.
                contactDetails.mCheckEdit1.IsChecked = false;
                if (contactDetails.DataContextSourcePermanent != null)
                    if ((contactDetails.DataContextSourcePermanent.AddressChangePer.Equals(true)))
                        contactDetails.DataContextSourcePermanent.AddressChangePer = false;
            }
            if ((contactDetails.mCheckEdit2 != null))
                contactDetails.mCheckEdit2.IsChecked = false;
            if ((contactDetails.mCheckEdit3 != null))
                contactDetails.mCheckEdit3.IsChecked = false;
            if ((contactDetails.mcheckEdit5 != null))
                contactDetails.mcheckEdit5.IsChecked = false;
            if ((contactDetails.mcheckEdit8 != null))
                contactDetails.mcheckEdit8.IsChecked = false;
            if (contactDetails.mcheckEdit10 != null)
                contactDetails.mcheckEdit10.IsChecked = false;
            nomineeDetails.NomineeDetailsLoaded = false;
            // The nominee section gets a fresh, empty model, so no earlier nominee values carry
            // over.
            nomineeDetails.DataContextSource = new modProfileNominationChange();
            nomineeDetails.SetisRequiredNominee(false, "Nominee");
            nomineeDetails.SetisRequiredNominee(false, "NomineeGuardian");
            thirdPartyAuth.ThirdPartyDetailsLoaded = false;
            bankDetails.eBankDPDetailsLoaded = false;
            eContractDiet.eContractDietSMSLoaded = false;
            uploadForm.UploadLoaded = false;
            // Upload state is replaced with new empty collections, and both grids are detached
            // from their sources.
            uploadForm._lcBlankGrid = new System.Collections.ObjectModel.ObservableCollection<modUploadoption>();
            uploadForm._lctblld = new List<modOptionlist>();
            uploadForm._lctblDocPcr = new List<modOptionlist>();
            uploadForm.grdImgUpload.ItemsSource = null;
            uploadForm.grdReject.ItemsSource = null;
            if ((uploadForm.txtRemark != null))
                uploadForm.txtRemark.Text = string.Empty;
            if ((uploadForm.chkdelinkingReqeust != null))
                uploadForm.chkdelinkingReqeust.IsChecked = false;
            if ((uploadForm.mCheckEdit != null))
                uploadForm.mCheckEdit.IsChecked = false;
            // The viewed-document lists are replaced only when already non-null, so a null list
            // stays null rather than becoming empty.
            if (ViewUploadedDoc._UploadedDataList != null)
                ViewUploadedDoc._UploadedDataList = new List<modUploadedDataParam>();
            if (ViewUploadedDoc._DetailsDataList != null)
                ViewUploadedDoc._DetailsDataList = new List<modUploadedDataParam>();
            if (ViewUploadedDoc._modUploadedDataParam != null)
                ViewUploadedDoc._modUploadedDataParam = new modUploadedDataParam();
            if (ViewUploadedDoc.imgDocData != null && ViewUploadedDoc.imgDocData.ImageSource != null)
                ViewUploadedDoc.imgDocData.ImageSource = null;
            // In Edit state the form number and form type are kept, so only the child sections are
            // reset. Otherwise the form number is blanked and the form type goes back to its first
            // entry.
            if (CurrCRUDState != "Edit")
            {
                if (!string.IsNullOrWhiteSpace(txtFormNo.Text))
                    txtFormNo.Text = string.Empty;
                if (cmbFormType != null && cmbFormType.SelectedIndex > 0)
                    cmbFormType.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// Starts an asynchronous client search. The client number is 0 unless DirectSearch is set,
        /// in which case lcCommonclientNumber is sent. A null or empty filter does nothing: no
        /// loading panel and no service call. Each search creates a new proxy and passes the CRUD
        /// state, client number, filter text and the search type's display text. Results arrive in
        /// _Proxy_getCCMClientListCompleted.
        /// </summary>
        private void GetClientlist(string filter)
        {
            int clientNumber = 0;
            if (DirectSearch)
                clientNumber = lcCommonclientNumber;
            if (!(string.IsNullOrEmpty(filter)))
            {
                // The loading panel is shown before the call so the grid shows progress while the
                // asynchronous request runs.
                gcSearch.GridControl.ShowLoadingPanel = true;
                _Proxy = ServiceFactory.CreateDayToDayClient();
                _Proxy.getCCMClientListAsync(CurrCRUDState, clientNumber, filter, cboSearchType.DisplayText);
                _Proxy.getCCMClientListCompleted += new EventHandler<FenraTo.DayToDayProxy.getCCMClientListCompletedEventArgs>(_Proxy_getCCMClientListCompleted);
            }
        }
        #endregion
    }
}
