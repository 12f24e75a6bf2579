/*
 * Part of the profile-change form: it enables each tab's option check boxes, builds the list of
 * change options, and handles two asynchronous service replies. ChckFormFilterCriteria picks a
 * case by tab name, enables check boxes only when DSY holds an entry with the matching Name, then
 * gives DSY to AGR and XGR as their filter. getOpt rebuilds the shared GVY list from flags on the
 * tab controls' data contexts. chkNetworthdate sets ShowTimer and starts a checkIncomedate call on
 * JJY, whose handler detaches itself, clears ShowTimer and stores the returned date in ISY. The
 * profile search handler fills client fields, then either asks for an email or continues with
 * AddSearch("Add").
 */
using AppControls;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.ExpressionEditor;
using DevExpress.Xpf.Ribbon;
using FenraTo.DayToDayProxy;
using Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media.Animation;

namespace FenraTo.DayToDay.ProfileChange
{
    /// <summary>
    /// Interaction logic for ProfileChange.xaml
    /// </summary>
    public partial class ProfileChange : BaseControl, IBaseControl
    {
        #region CHECK FORM OPENED FROM WHICH TAB

        /// <summary>
        /// A VTabName that matches no case runs only the filter assignment at the end. In each case
        /// only the first check box of the group is tested for null; the others are used as they
        /// stand.
        /// </summary>
        public void ChckFormFilterCriteria(string VTabName)
        {
            switch (VTabName)
            {
                #region PROFILE NAME/SIGN CHANGE
                case "tbcProfilename":
                    if (MGR.mCheckEdit != null)
                    {
                        // Names are compared with exact, case-sensitive string equality, so an
                        // entry named "profile name change" would not enable the box.
                        MGR.mCheckEdit.IsEnabled = DSY.Any(a => a.Name == "Profile Name Change");
                        // Stops the user leaving a name change half filled. For example, FSY with
                        // one row, CSY showing "Profile Name Change", FGR holding "X" and RGR
                        // empty shows the message and resets the selection.
                        if (FSY != null && FSY.Count > 0 && this.CSY.Text == "Profile Name Change" && !string.IsNullOrWhiteSpace (FGR.Text) && string.IsNullOrWhiteSpace(RGR.Text))
                        {
                            AppControls.MyMessageHelper.ShowMessage("Profile Name Change Details Cannot be Blank if Banking Details Exist...", null);
                            // Moves CSY back to its first item and USY back to its first tab. The
                            // return that follows also skips the filter assignment at the end of
                            // the method.
                            this.CSY.SelectedIndex = 0;
                            this.USY.SelectedTabIndex = 0;
                            return;
                        }
                        else
                        {
                            // When a different form type is chosen but FGR still has text, this
                            // tab's panel is removed.
                            if(this.CSY.Text != "Profile Name Change" && !string.IsNullOrWhiteSpace(FGR.Text))
                                RemoveFormTypePanel("tbcProfilename");
                            // The signature box is set only on this path, never when the
                            // blank-details check returns early.
                            MGR.mCheckEdit1.IsEnabled = DSY.Any(a => a.Name == "Signature Change");
                        }
                    }
                    break;
                #endregion

                #region RISK PROFILE/ADDRESS CHANGE
                case "tbcRiskprofile":
                    if (AGR.mCheckEdit != null)
                    {
                        // The chained assignment gives all three boxes the same value from a
                        // single DSY lookup.
                        AGR.mCheckEdit.IsEnabled = AGR.mCheckEdit1.IsEnabled = AGR.mCheckEdit2.IsEnabled = DSY.Any(a => a.Name == "Risk Profile Change");
                        // This inner group is guarded by mCheckEdit4, although that box is not
                        // itself enabled or disabled here.
                        if (AGR.mCheckEdit4 != null)
                        {
                            AGR.mCheckEdit3.IsEnabled = AGR.mContactCheck.IsEnabled = DSY.Any(a => a.Name == "Contact Change");
                            AGR.mcheckEdit5.IsEnabled = DSY.Any(a => a.Name == "Correspondance");
                            AGR.mcheckEdit8.IsEnabled = DSY.Any(a => a.Name == "Dormant Activation");
                            AGR.mcheckEdit9.IsEnabled = DSY.Any(a => a.Name == "PanUpdation");
                            AGR.mcheckEdit10.IsEnabled = DSY.Any(a => a.Name == "ProofChange");
                        }
                    }
                    break;
                #endregion

                #region GUARDIAN/NOMINEE CHANGE
                case "tbcGuardian":
                    if (LGR.mcheckEdit != null)
                    {
                        LGR.mcheckEdit.IsEnabled = LGR.mcheckEdit1.IsEnabled = LGR.mcheckEdit2.IsEnabled = DSY.Any(a => a.Name == "Guardian Change");
                        LGR.mcheckEditGuard.IsEnabled = LGR.mcheckEditGuard1.IsEnabled = DSY.Any(a => a.Name == "Nominee Change");
                    }
                    break;
                #endregion

                #region ACTIVATE THIRD PARTY PAY OUT
                case "tbcThirdPartyAuth":
                    if (UGR.mcheckEdit != null)
                    {
                        UGR.mcheckEdit.IsEnabled = DSY.Any(a => a.Name == "Third Party Payment Authorization");
                        UGR.mcheckEdit1.IsEnabled = DSY.Any(a => a.Name == "TP DP Activation");
                        UGR.mcheckEdit2.IsEnabled = DSY.Any(a => a.Name == "Digital POA Authorization");
                    }
                    break;
                #endregion

                #region BANK/DP DETAILS
                case "tbcBankdetails":
                    if (CGR.mcheckEdit != null)
                    {
                        CGR.mcheckEdit.IsEnabled = DSY.Any(a => a.Name == "Bank DP Upd History");
                        CGR.mcheckEdit1.IsEnabled = DSY.Any(a => a.Name == "BP DP Changes");
                        CGR.mcheckEdit2.IsEnabled = DSY.Any(a => a.Name == "BP DP Direct");
                    }
                    break;
                #endregion

                #region ESET
                case "tbcesetcontactdetails":
                    if (PGR.mcheckEdit != null)
                    {
                        PGR.mcheckEdit.IsEnabled = DSY.Any(a => a.Name == "Diet Activation");
                        PGR.mcheckEdit3.IsEnabled = DSY.Any(a => a.Name == "Segment/Exchange Change");
                        // Of the ESET boxes, only mcheckEdit, mcheckEdit3 and mcheckEdit10 are set
                        // here; any others keep their current state.
                        PGR.mcheckEdit10.IsEnabled = DSY.Any(a => a.Name == "AnnualIncome");
                    }
                    break;
                #endregion

                #region DOCUMENT UPLOAD
                case "tbcUpload":
                    if (XGR.mCheckEdit != null || XGR.mCheckEdit != null && this.CSY.Text == "CKYC Upload")
                    {
                        // The upload panel is removed before the Document Upload box state is
                        // applied.
                        RemoveFormTypePanel("tbcUpload");
                        XGR.mCheckEdit.IsEnabled = DSY.Any(a => a.Name == "Document Upload");
                    }
                    break;
                    #endregion
            }
            // Runs after every case except the early return in the profile-name case. AGR and XGR
            // receive the same DSY reference.
            AGR.mfilter = XGR.mfilter = DSY;
        }
        #endregion

        #region GET OPTION LISTS

        /// <summary>
        /// Each call assigns a new list to GVY, so a list returned by an earlier call keeps its old
        /// contents. If WVY is neither "RM" nor "BM", or blmode is neither Edit nor Add, the result
        /// is empty.
        /// </summary>
        private List<Model.modOptionlist> getOpt(string blmode)
        {
            GVY = new List<Model.modOptionlist>();
            // WVY must not be null here, because calling Equals on a null reference throws.
            if (WVY.Equals("RM") || WVY.Equals("BM"))
            {
                if (blmode.Equals(FormMode.Edit))
                {
                    // Items are added in the order of these checks, not in OptionCode order. For
                    // example, if only SignatureChange and BankClicked are true, the result is [13
                    // Signature Change, 1 Bank DP UPD History].
                    if (MGR.DataContextSource != null && MGR.DataContextSource.ProfileNameChange.Equals(true))
                        GVY.Add(new modOptionlist { OptionCode = 15, OptionName = "Profile Name" });
                    if(MGR.DataContextSource != null && MGR.DataContextSource.SignatureChange.Equals(true))
                        GVY.Add(new modOptionlist { OptionCode = 13, OptionName = "Signature Change" });
                    if(AGR.DataContextSource != null && AGR.DataContextSource.bContactChange.Equals(true))
                        GVY.Add(new modOptionlist { OptionCode = 4, OptionName = "Contact Change" });
                    // && binds tighter than ||, so either the permanent or the correspondence
                    // address flag adds option 3. If both are set, it is still added only once.
                    if(AGR.DataContextSourcePermanent != null && AGR.DataContextSourcePermanent.AddressChangePer.Equals(true) || AGR.DataContextSourceCorres != null && AGR.DataContextSourceCorres.AddressChangeCorr.Equals(true))
                        GVY.Add(new modOptionlist { OptionCode = 3, OptionName = "Correspondance" });
                    // Grouped the same way: a nominee change or a guardian change adds option 12
                    // once.
                    if(LGR.DataContextSource != null && LGR.DataContextSource.NomineeChange.Equals(true) || LGR.DataContextSourceGuardian != null && LGR.DataContextSourceGuardian.NomineeGuardianChange.Equals(true))
                        GVY.Add(new modOptionlist { OptionCode = 12, OptionName = "Guardian Change" });
                    if(UGR.DataContextSource != null && UGR.DataContextSource.Authorization.Equals(true))
                        GVY.Add(new modOptionlist { OptionCode = 6, OptionName = "Third Party Payment Authorization" });
                    // One data context feeds two options. DpActivation adds 18 and TrdActivation
                    // adds 7, so both can appear together.
                    if(UGR.DataContextSourceTrdDPActivation != null && UGR.DataContextSourceTrdDPActivation.DpActivation.Equals(true))
                        GVY.Add(new modOptionlist { OptionCode = 18, OptionName = "TP DP Activation" });
                    if (UGR.DataContextSourceTrdDPActivation != null && UGR.DataContextSourceTrdDPActivation.TrdActivation.Equals(true))
                        GVY.Add(new modOptionlist { OptionCode = 7, OptionName = "Third Party Activation" });
                    if(AGR.DataContextSourceDormantActivation != null && AGR.DataContextSourceDormantActivation.ActDormant.Equals(true))
                        GVY.Add(new modOptionlist { OptionCode = 9, OptionName = "Dormant Activation" });
                    if(AGR.DataContextSourcepanupdation != null && AGR.DataContextSourcepanupdation.PanUpdat.Equals(true))
                        GVY.Add(new modOptionlist { OptionCode = 17, OptionName = "PanUpdation" });
                    if(UGR.DataContextPOAAcct != null && UGR.DataContextPOAAcct.IsPoaActivate.Equals(true))
                        GVY.Add(new modOptionlist { OptionCode = 5, OptionName = "Digital POA Authorization" });
                    if(CGR.DataSource != null && CGR.DataSource.BankClicked.Equals(true))
                        GVY.Add(new modOptionlist { OptionCode = 1, OptionName = "Bank DP UPD History" });
                    if(CGR.DataSourceDP != null && CGR.DataSourceDP.DPClicked.Equals(true))
                        GVY.Add(new modOptionlist { OptionCode = 2, OptionName = "DP Bank Direct" });
                    if(CGR.DataSourceExposure != null && CGR.DataSourceExposure.ExposureSchemeActivated.Equals(true))
                        GVY.Add(new modOptionlist { OptionCode = 10, OptionName = "Exposure Activation" });
                    if(AGR.DataContextSourceContract != null && AGR.DataContextSourceContract.ContractActivation.Equals(true))
                        GVY.Add(new modOptionlist { OptionCode = 14, OptionName = "Contract Activation" });
                    if(AGR.DataContextSourceSMS != null && AGR.DataContextSourceSMS.SMSTypeActivate.Equals(true))
                        GVY.Add(new modOptionlist { OptionCode = 11, OptionName = "SMS" });
                    if(PGR.DataContextSourceDiet != null && PGR.DataContextSourceDiet.DietActivation.Equals(true))
                        GVY.Add(new modOptionlist { OptionCode = 16, OptionName = "Diet" });
                    if(PGR.DataContextSourceContract != null && PGR.DataContextSourceContract.SegmentActivation.Equals(true))
                        GVY.Add(new modOptionlist { OptionCode = 8, OptionName = "Segment | Exchange" });
                    if(AGR.DataContextId != null && AGR.DataContextId.bProofChange.Equals(true))
                        GVY.Add(new modOptionlist { OptionCode = 19, OptionName = "ProofOfId" });
                    if(LGR.DataContextSourceDp != null && LGR.DataContextSourceDp.NomineeDpChange.Equals(true))
                        GVY.Add(new modOptionlist { OptionCode = 20, OptionName = "Nominee" });
                    if(UGR.DataContextAuthorised != null && UGR.DataContextAuthorised.AuthTypeClicked.Equals(true))
                        GVY.Add(new modOptionlist { OptionCode = 21, OptionName = "Authorised Person" });
                    // Annual Income depends on the check box being ticked. Its data context only
                    // needs to be non-null; no flag on it is read.
                    if(PGR.DataContextSourceAnnualIncome != null && PGR.mcheckEdit10 != null && PGR.mcheckEdit10.IsChecked == true)
                        GVY.Add(new modOptionlist { OptionCode = 22, OptionName = "Annual Income" });
                    // CKYC Upload is likewise taken from XGR's check box state rather than from a
                    // data context flag.
                    if(XGR.mCheckEdit != null && XGR.mCheckEdit.IsChecked == true)
                        GVY.Add(new modOptionlist { OptionCode = 23, OptionName = "CKYC Upload" });
                    if (PGR.CommodityContext != null && PGR.CommodityContext.CommodityActivation == true)
                        GVY.Add(new modOptionlist { OptionCode = 40, OptionName = "Commodity Activation" });
                }
                else if(blmode.Equals(FormMode.Add))
                {
                    // In Add mode the same two fixed options are returned, whatever the tab flags
                    // say.
                    GVY.Add(new modOptionlist { OptionCode = 1, OptionName = "Bank DP Upd History" });
                    GVY.Add(new modOptionlist { OptionCode = 2, OptionName = "DP Bank Direct" });
                }
            }
            return GVY;
        }
        #endregion

        #region GET_NETWORTH_DATE
        /// <summary>
        /// Only starts the request. ISY is updated later, in _Proxy_checkIncomedateCompleted, so
        /// code that reads ISY right after this call still sees the old value.
        /// </summary>
        public void chkNetworthdate()
        {
            if (ShowTimer == false)
                ShowTimer = true;
            JJY = DayToDayProxy.getDayToDayProxy(); //Binding
            // The selected tab's name is passed in two argument positions, along with ZVY and WVY.
            JJY.checkIncomedateAsync(ZVY, this.USY.SelectedTab.Name, WVY, this.USY.SelectedTab.Name);
            JJY.checkIncomedateCompleted += new EventHandler<checkIncomedateCompletedEventArgs>(_Proxy_checkIncomedateCompleted);
        }

        private void _Proxy_checkIncomedateCompleted(object sender, checkIncomedateCompletedEventArgs e)
        {
            checkIncomedateCompletedEventArgs exresult = e;
            // The handler detaches itself, so each chkNetworthdate call is answered once by this
            // handler.
            JJY.checkIncomedateCompleted -= new EventHandler<checkIncomedateCompletedEventArgs>(_Proxy_checkIncomedateCompleted);
            List<ListContainer> lCon = new List<ListContainer>();
            // ShowTimer is cleared before the result is checked, so it goes off on error as well
            // as on success.
            ShowTimer = false;
            if (exresult.Error != null)
            {
                // On a service error only the message is shown; EOY and ISY keep their previous
                // values.
                MyMessageHelperEx.ShowServiceError(this, exresult.Error);
            }
            else
            {
                // If extraction fails, nothing more happens and ISY stays unchanged.
                if (DeCompressor.DeCompressNExtractResult(exresult.Result, exresult.Error, out lCon))
                {
                    // The first container holds a modAnnualIncomeDetails. The whole object is kept
                    // in EOY and its _DNETWORTHDATE is copied into ISY.
                    EOY = DeCompressor.DeCompressResult<modAnnualIncomeDetails>(lCon[0].ListItem);
                    this.ISY = EOY._DNETWORTHDATE;
                }
            }
        }

        #endregion

        /// <summary>
        /// Handles the profile search reply. It expects three containers: index 0 holds the
        /// modProfileAddSearch record, index 1 the availability flag, and index 2 a string stored
        /// in ZSY.
        /// </summary>
        private void _Proxy_getProfileAddSearchDetailsCompleted(object sender, getProfileAddSearchDetailsCompletedEventArgs e)
        {
            // Detaches itself and clears ShowTimer before looking at the result. There is no
            // separate Error branch here; failure is left to DeCompressNExtractResult.
            JJY.getProfileAddSearchDetailsCompleted -= new EventHandler<getProfileAddSearchDetailsCompletedEventArgs>(_Proxy_getProfileAddSearchDetailsCompleted);
            this.ShowTimer = false;
            List<ListContainer> lCon = new List<ListContainer>();
            modProfileAddSearch Profaddsearch = new modProfileAddSearch();
            if (DeCompressor.DeCompressNExtractResult(e.Result, e.Error, out lCon))
            {
                bool availability = DeCompressor.DeCompressResult<bool>(lCon[1].ListItem);
                // ZSY is assigned before the record is checked, so it is set even when no matching
                // client is found.
                ZSY = DeCompressor.DeCompressResult<string>(lCon[2].ListItem);
                Profaddsearch = DeCompressor.DeCompressResult<modProfileAddSearch>(lCon[0].ListItem);
                // A record counts as found only when ClientCode is not blank. A null or blank code
                // falls through to the no-records message.
                if (Profaddsearch != null && !string.IsNullOrWhiteSpace(Profaddsearch.ClientCode))
                {
                    MAZ = Profaddsearch.LDCode;
                    this.WNZ.Text = Profaddsearch.ClientName;
                    IVY = Profaddsearch.CommonClientNo;
                    JVY = Profaddsearch.AccountType;
                    HJY = Profaddsearch.PanNumber;
                    // A null or whitespace category is stored as an empty string, so lcUccClient
                    // is never null after a match.
                    lcUccClient = !string.IsNullOrWhiteSpace(Profaddsearch.cuccclientcategory) ? Profaddsearch.cuccclientcategory : string.Empty;
                    // After a match the client code inputs are locked, and CJY is also disabled.
                    this.QSY.IsReadOnly = true;
                    this.CJY.IsReadOnly = true;
                    this.CJY.IsEnabled = false;
                    // When availability is false, VKY is made editable and the message is tied to
                    // it. AddSearch is not called, and MSY keeps its current state.
                    if (!availability)
                    {
                        this.VKY.IsReadOnly = false;
                        AppControls.MyMessageBox usrchng = AppControls.MyMessageHelper.ShowMessage
                                                      ("Client Not Mapped with CCM. Please provide Email of the Client. <br/> " +
                                                       "It will be used as Rm Id for the Client. This is the Only Email Allowed For The Client...", this.VKY);
                    }
                    else
                    {
                        // A client that is available gets MSY disabled first, and then
                        // AddSearch("Add") continues the flow.
                        this.MSY.IsEnabled = false;
                        AddSearch("Add");
                    }
                }
                else
                {
                    // No usable record was found; CJY's display text is passed along with the
                    // message.
                    AppControls.MyMessageBox profnoresult = AppControls.MyMessageHelper.ShowMessage("NO MATCHING RECORDS PROVIDE VALID CLIENTCODE...", this.CJY.DisplayText);
                }
            }
        }
    }
}
