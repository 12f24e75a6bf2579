/*
 * Builds the list of field-level changes that a profile change request will submit and, when
 * nothing blocks it, shows that list in a review dialog. SaveIsnewprofile first stops on a locked
 * profile or on a login that does not match the current user's firm number, then checks the age of
 * the net worth date and may run form validation. It then walks the selected options in order,
 * looks up each name's case number in the lazily built requestTypeIndex map, and compares the
 * edited model against its old copy, turning each difference or added entry into a
 * modRequestChangeDtls row in ListmodRequestChangeDtls. An error flag gathers failures from
 * validation, val() and the segment and annual income checks; a set flag keeps the dialog closed
 * and makes the method return false.
 */
using AppControls;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using DevExpress.Xpf.NavBar;
using FenraTo.NewClientRegistration;
using FenraTo.RequestForms;
using Microsoft.CSharp;
using Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using BriroRex;
using System.Management;

namespace FenraTo.DayToDay.ProfileChange
{
    /// <summary>
    /// Interaction logic for ProfileChange.xaml
    /// </summary> 
    public partial class ProfileChange : BaseControl, IBaseControl
    {
        /// <summary>
        /// Maps each option name to the case number handled in SaveIsnewprofile's switch. It is
        /// static, so every ProfileChange instance shares one map. It stays null until the first
        /// save reaches an option, and is then built once with 23 entries numbered 0 to 22.
        /// </summary>
        private static Dictionary<string, int> requestTypeIndex;

        /// <summary>
        /// Collects the profile changes into ListmodRequestChangeDtls and opens the review dialog
        /// with them. Returns true when the dialog was shown and false when the firm check,
        /// validation or an option check stopped it. On a locked profile it returns IsProfileLocked
        /// after cancelling the transaction, without building any list.
        /// </summary>
        private bool SaveIsnewprofile()
{
    // flag means an error was found. It is only ever raised, never cleared, after validation. Once
    // true, it stops the dialog from opening, and the method returns false.
    bool flag;

    // A locked profile ends the save before any list is built. The user sees a message, the timer
    // display is turned off and the tab's transaction is cancelled.
    if (this.IsProfileLocked)
    {
        MyMessageBox lockedMessageBox = MyMessageHelper.ShowMessage(A.CK.ZZ(228449), (Control)this.MessageOwner);
        // ShowTimer is set false before each message or error shown in this method.
        base.ShowTimer = false;
        this.MyTabItem.CancelTransaction();
        return this.IsProfileLocked;
    }

    flag = false;
    // The form may only be saved when Login_ID equals the current user's firm number. Otherwise
    // the user is informed, the tab's cancel function runs and nothing is compared.
    if (this.Login_ID != User._Current.FirmNumber)
    {
        base.ShowInformation(A.CK.ZZ(205539));
        bool flag1 = this.MyTabItem.CancelFunc();
        return false;
    }
  
    // The review dialog is created up front with NewSave and mReq_Closed as its save and close
    // handlers, so the follow-up work after the dialog opens runs through those two handlers. It
    // is only shown at the end, when no error was found.
    RequestChangesDetails requestChangesDetail = new RequestChangesDetails()
    {
        _MyNewSaveHandler = new EventHandler(this.NewSave),
        _MyCloseHandler = new EventHandler(this.mReq_Closed)
    };
    // Both working lists are replaced on each call, so a later save after a cancelled one starts
    // with no rows left over from the earlier attempt.
    this.ListmodRequestChangeDtls = new List<modRequestChangeDtls>();
    this.Listmod_tbllds = new List<tbllds>();
    // This value is set before any comparison, so option 21's comparison of modAnnualincods
    // against old_modAnnualincods sees it.
    this.modAnnualincods.tcIncomeconset = A.CK.ZZ(82958);
    // The net worth date's age is counted in whole months from year and month only; days are
    // ignored.
    DateTime dNETWORTHDATE = this.modAnnualincods._DNETWORTHDATE;
    DateTime now = DateTime.Now;
    // Example: a net worth date in month 1 of one year and now in month 3 of the next gives 1 * 12
    // + 3 - 1 = 14, which is over 12 and raises the confirmation. Month 3 against month 3 of the
    // next year gives exactly 12 and raises nothing.
    if (Convert.ToDouble((now.Year - dNETWORTHDATE.Year) * 12 + now.Month - dNETWORTHDATE.Month) > 12)
    {
        base.ShowTimer = false;
        // The confirmation only warns. The method does not read its result and carries on building
        // the list. The user's reply reaches MyMessageBox_Closed, which is subscribed just before
        // the box is shown.
        MyMessageHelper.Closed += new EventHandler(this.MyMessageBox_Closed);
        // The message joins fixed text with the annual income value and the net worth date,
        // formatted with a fixed pattern.
        string[] str = new string[] { A.CK.ZZ(231337), this.modAnnualincods.NANNUALINCOME, A.CK.ZZ(231356), this.modAnnualincods._DNETWORTHDATE.ToString(A.CK.ZZ(11361)), A.CK.ZZ(231413) };
        MyMessageBox myMessageBox = MyMessageHelper.ShowConfirmation(string.Concat(str));
    }

    // Validate runs only when form number 1 or 4 is selected and the request letter's
    // ProfileNameChange is false. With no form selected, or with any other form number,
    // isNameChange is true, validation is skipped and flag stays false.
    bool isNameChange;
    if (this.cmbformnumber.SelectedItem != null &&
        (((modFormTypeDetails)this.cmbformnumber.SelectedItem).NFORMNO == 1 ||
         ((modFormTypeDetails)this.cmbformnumber.SelectedItem).NFORMNO == 4))
    {
        isNameChange = this.pRequestLetter.DataContextSource.ProfileNameChange;
    }
    else
    {
        isNameChange = true;
    }
    if (!isNameChange)
    {
        // Validate returning true counts as an error.
        flag = this.Validate();
    }
    // A validation error ends the method before any option is processed, so no rows are built and
    // the dialog stays closed.
    if (flag)
    {
        return false;
    }

    // Options are processed in the order the option source lists them. That order is the row order
    // in the review dialog.
    foreach (
        string str1 in
            this.OptionSource._lctblld.Select<modOptionlist, string>(GetOptionName).ToList<string>())
    {
        // A fresh detail object and three fresh result lists for each option keep one option's
        // comparison output out of the next one.
        this.modrequest_details = new modRequestChangeDtls();
        List<string> strs = new List<string>();
        List<string> strs1 = new List<string>();
        List<string> strs2 = new List<string>();
        // A null option name is skipped. A name that is not in requestTypeIndex also adds no rows.
        string str2 = str1;
        if (str2 != null)
        {
            // The map is built on first use only; later calls and other instances reuse the same
            // map.
            if (requestTypeIndex == null)
            {
                requestTypeIndex = new Dictionary<string, int>(23)
                {
                    {A.CK.ZZ(348), 0},
                    {A.CK.ZZ(231563), 1},
                    {A.CK.ZZ(231582), 2},
                    {A.CK.ZZ(231599), 3},
                    {A.CK.ZZ(231628), 4},
                    {A.CK.ZZ(231649), 5},
                    {A.CK.ZZ(231672), 6},
                    {A.CK.ZZ(231707), 7},
                    {A.CK.ZZ(231746), 8},
                    {A.CK.ZZ(231783), 9},
                    {A.CK.ZZ(231790), 10},
                    {A.CK.ZZ(218152), 11},
                    {A.CK.ZZ(219290), 12},
                    {A.CK.ZZ(231797), 13},
                    {A.CK.ZZ(231828), 14},
                    {A.CK.ZZ(14230), 15},
                    {A.CK.ZZ(231849), 16},
                    {A.CK.ZZ(231872), 17},
                    {A.CK.ZZ(231909), 18},
                    {A.CK.ZZ(231926), 19},
                    {A.CK.ZZ(231953), 20},
                    {A.CK.ZZ(231990), 21},
                    {A.CK.ZZ(232017), 22}
                };
            }
            int num;
            // The looked-up number picks the branch below. Most branches compare the new and old
            // copies of one or two models and append one detail row per difference found.
            if (requestTypeIndex.TryGetValue(str2, out num))
            {
                switch (num)
                {
                    case 0:
                        {
                            // SimplePropertiesComparer fills the three lists passed by reference.
                            // The loop then runs once per entry in strs, passing index i and all
                            // three lists to CopyProperties.
                            int num1 =
                                (new SimplePropertiesComparer<modProfilechangeCriteria>()).Compare(
                                    this.modprofileChangeCriteria, this.old_modprofileChangeCriteria, ref strs2,
                                    ref strs, ref strs1);
                            for (int i = 0; i <= strs.Count - 1; i++)
                            {
                                // CopyProperties's result is assigned back to modrequest_details
                                // and added. The next iteration passes that same object in again,
                                // so whether the added rows are distinct objects depends on what
                                // CopyProperties returns.
                                this.modrequest_details = this.CopyProperties(str1, this.modrequest_details, strs, strs1, strs2, i);
                                this.ListmodRequestChangeDtls.Add(this.modrequest_details);
                            }
                            break;
                        }
                    case 1:
                        {
                            // This branch does the same comparison and row building as case 0, on
                            // the same pair of criteria models, and files the rows under this
                            // option's name.
                            int num2 =
                                (new SimplePropertiesComparer<modProfilechangeCriteria>()).Compare(
                                    this.modprofileChangeCriteria, this.old_modprofileChangeCriteria, ref strs2,
                                    ref strs, ref strs1);
                            for (int j = 0; j <= strs.Count - 1; j++)
                            {
                                this.modrequest_details = this.CopyProperties(str1, this.modrequest_details, strs, strs1, strs2, j);
                                this.ListmodRequestChangeDtls.Add(this.modrequest_details);
                            }
                            break;
                        }
                    case 2:
                        {
                            // val() never clears a flag set by an earlier option.
                            flag = this.val() || flag;
                            // val() runs before the comparisons, and its error is kept even though
                            // the rows are still built. The two models are compared in turn. The
                            // same three lists are passed to both Compare calls, and each loop
                            // reads strs.Count after its own Compare.
                            int num3 =
                                (new SimplePropertiesComparer<modProfileContactChange>()).Compare(
                                    this.modcontactChange, this.old_modcontactChange, ref strs2, ref strs, ref strs1);
                            for (int k = 0; k <= strs.Count - 1; k++)
                            {
                                this.modrequest_details = this.CopyProperties(str1, this.modrequest_details, strs, strs1, strs2, k);
                                this.ListmodRequestChangeDtls.Add(this.modrequest_details);
                            }
                            int num4 =
                                (new SimplePropertiesComparer<modProfileKRADetails>()).Compare(
                                    this.modkraDetails, this.old_modkraDetails, ref strs2, ref strs, ref strs1);
                            for (int l = 0; l <= strs.Count - 1; l++)
                            {
                                // Rows from the second comparison are filed under a fixed request
                                // name rather than under the option name in str1.
                                this.modrequest_details = this.CopyProperties(A.CK.ZZ(232036), this.modrequest_details, strs, strs1, strs2, l);
                                this.ListmodRequestChangeDtls.Add(this.modrequest_details);
                            }
                            break;
                        }
                    case 3:
                        {
                            // val() runs first. Then modcontactChangePer and
                            // modcontactChangeCorrAdrs are compared one after the other, with the
                            // same three lists, and rows from both are filed under str1.
                            flag = this.val() || flag;
                            int num5 =
                                (new SimplePropertiesComparer<modProfileContactChangePer>()).Compare(
                                    this.modcontactChangePer, this.old_modcontactChangePer, ref strs2, ref strs,
                                    ref strs1);
                            for (int m = 0; m <= strs.Count - 1; m++)
                            {
                                this.modrequest_details = this.CopyProperties(str1, this.modrequest_details, strs, strs1, strs2, m);
                                this.ListmodRequestChangeDtls.Add(this.modrequest_details);
                            }
                            int num6 =
                                (new SimplePropertiesComparer<modProfileContactChangeCorr>()).Compare(
                                    this.modcontactChangeCorrAdrs, this.old_modcontactChangeCorrAdrs, ref strs2,
                                    ref strs, ref strs1);
                            for (int n = 0; n <= strs.Count - 1; n++)
                            {
                                this.modrequest_details = this.CopyProperties(str1, this.modrequest_details, strs, strs1, strs2, n);
                                this.ListmodRequestChangeDtls.Add(this.modrequest_details);
                            }
                            break;
                        }
                    case 4:
                        {
                            // The modNominationChange and modNominationGuardian comparisons both
                            // file their rows under one fixed request name instead of str1, so
                            // these rows share that name in the dialog.
                            int num7 =
                                (new SimplePropertiesComparer<modProfileNominationChange>()).Compare(
                                    this.modNominationChange, this.old_modNominationChange, ref strs2, ref strs,
                                    ref strs1);
                            for (int o = 0; o <= strs.Count - 1; o++)
                            {
                                this.modrequest_details = this.CopyProperties(A.CK.ZZ(226188), this.modrequest_details, strs, strs1, strs2, o);
                                this.ListmodRequestChangeDtls.Add(this.modrequest_details);
                            }
                            int num8 =
                                (new SimplePropertiesComparer<modProfileNominationGuardian>()).Compare(
                                    this.modNominationGuardian, this.old_modNominationGuardian, ref strs2, ref strs,
                                    ref strs1);
                            for (int p = 0; p <= strs.Count - 1; p++)
                            {
                                this.modrequest_details = this.CopyProperties(A.CK.ZZ(226188), this.modrequest_details, strs, strs1, strs2, p);
                                this.ListmodRequestChangeDtls.Add(this.modrequest_details);
                            }
                            break;
                        }
                    case 5:
                        {
                            // A single comparison of modThirdpartyAuth against its old copy, with
                            // rows filed under the option name.
                            int num9 =
                                (new SimplePropertiesComparer<modProfileThirdpartyAuth>()).Compare(
                                    this.modThirdpartyAuth, this.old_modThirdpartyAuth, ref strs2, ref strs, ref strs1);
                            for (int q = 0; q <= strs.Count - 1; q++)
                            {
                                this.modrequest_details = this.CopyProperties(str1, this.modrequest_details, strs, strs1, strs2, q);
                                this.ListmodRequestChangeDtls.Add(this.modrequest_details);
                            }
                            break;
                        }
                    case 6:
                        {
                            // Compares modTradingDPActivation against its old copy. Case 7 runs
                            // the same comparison, and its rows carry case 7's own option name.
                            int num10 =
                                (new SimplePropertiesComparer<modProfileTradingDPActivation>()).Compare(
                                    this.modTradingDPActivation, this.old_modTradingDPActivation, ref strs2, ref strs,
                                    ref strs1);
                            for (int r = 0; r <= strs.Count - 1; r++)
                            {
                                this.modrequest_details = this.CopyProperties(str1, this.modrequest_details, strs, strs1, strs2, r);
                                this.ListmodRequestChangeDtls.Add(this.modrequest_details);
                            }
                            break;
                        }
                    case 7:
                        {
                            int num11 =
                                (new SimplePropertiesComparer<modProfileTradingDPActivation>()).Compare(
                                    this.modTradingDPActivation, this.old_modTradingDPActivation, ref strs2, ref strs,
                                    ref strs1);
                            for (int s = 0; s <= strs.Count - 1; s++)
                            {
                                this.modrequest_details = this.CopyProperties(str1, this.modrequest_details, strs, strs1, strs2, s);
                                this.ListmodRequestChangeDtls.Add(this.modrequest_details);
                            }
                            break;
                        }
                    case 8:
                        {
                            // val() runs first and can raise flag. Then moddormantActivation is
                            // compared against its old copy.
                            flag = this.val() || flag;
                            int num12 =
                                (new SimplePropertiesComparer<modProfileDormantActivation>()).Compare(
                                    this.moddormantActivation, this.old_moddormantActivation, ref strs2, ref strs,
                                    ref strs1);
                            for (int t = 0; t <= strs.Count - 1; t++)
                            {
                                this.modrequest_details = this.CopyProperties(str1, this.modrequest_details, strs, strs1, strs2, t);
                                this.ListmodRequestChangeDtls.Add(this.modrequest_details);
                            }
                            break;
                        }
                    case 9:
                        {
                            // val() runs first, then modpanupdate is compared against
                            // old_modpanupdate.
                            flag = this.val() || flag;
                            int num13 =
                                (new SimplePropertiesComparer<modProfilepanupdate>()).Compare(this.modpanupdate,
                                    this.old_modpanupdate, ref strs2, ref strs, ref strs1);
                            for (int u = 0; u <= strs.Count - 1; u++)
                            {
                                this.modrequest_details = this.CopyProperties(str1, this.modrequest_details, strs, strs1, strs2, u);
                                this.ListmodRequestChangeDtls.Add(this.modrequest_details);
                            }
                            break;
                        }
                    case 10:
                        {
                            // POA rows come from two sources. First, ListCompare compares the
                            // whole current POA list against the old one. Then each entry picked
                            // by FilterPoaDetails adds one row per non-blank field. Each added
                            // field row has a fixed label in STr1, an empty STr2 and the new value
                            // in STr3.
                            this.Listmod_tbllds = new List<tbllds>();
                            this.Listmod_tbllds = MyMethods.ListCompare<modProfilePOAActivation>(
                                this.modListPOADetails,
                                this.old_modListPOADetails);
                            List<modProfilePOAActivation> list =
                                this.modListPOADetails.Where<modProfilePOAActivation>(FilterPoaDetails)
                                    .ToList<modProfilePOAActivation>();
                            // For each picked entry, the fields are appended in a fixed order, so
                            // the rows for one entry stay together and in the same order in the
                            // dialog.
                            if (list != null && list.Count > 0)
                            {
                                for (int v = 0; v < list.Count; v++)
                                {
                                    int holderID = list[v].HolderID;
                                    if (!string.IsNullOrWhiteSpace(holderID.ToString()))
                                    {
                                        List<tbllds> mod_tblld = this.Listmod_tbllds;
                                        tbllds tblld = new tbllds()
                                        {
                                            STr1 = A.CK.ZZ(232059)
                                        };
                                        tblld.STr2 = string.Empty;
                                        tbllds sTr3 = tblld;
                                        holderID = list[v].HolderID;
                                        sTr3.STr3 = holderID.ToString();
                                        mod_tblld.Add(tblld);
                                    }
                                    if (!string.IsNullOrWhiteSpace(list[v].PoaType))
                                    {
                                        List<tbllds> listmodTblld = this.Listmod_tbllds;
                                        tbllds tblld1 = new tbllds()
                                        {
                                            STr1 = A.CK.ZZ(232072)
                                        };
                                        tblld1.STr2 = string.Empty;
                                        tblld1.STr3 = list[v].PoaType;
                                        listmodTblld.Add(tblld1);
                                    }
                                    if (!string.IsNullOrWhiteSpace(list[v].PoaOptionType))
                                    {
                                        List<tbllds> mod_tblld1 = this.Listmod_tbllds;
                                        tbllds tblld2 = new tbllds()
                                        {
                                            STr1 = A.CK.ZZ(232089)
                                        };
                                        tblld2.STr2 = string.Empty;
                                        tblld2.STr3 = list[v].PoaOptionType;
                                        mod_tblld1.Add(tblld2);
                                    }
                                    // ToShortDateString uses the current culture's short date
                                    // pattern, so the date text in this row follows the machine's
                                    // regional settings.
                                    if (!string.IsNullOrWhiteSpace(list[v].ActDateTime.ToShortDateString()))
                                    {
                                        List<tbllds> listmodTblld1 = this.Listmod_tbllds;
                                        tbllds tblld3 = new tbllds()
                                        {
                                            STr1 = A.CK.ZZ(232120)
                                        };
                                        tblld3.STr2 = string.Empty;
                                        tblld3.STr3 = list[v].ActDateTime.ToShortDateString();
                                        listmodTblld1.Add(tblld3);
                                    }
                                    if (!string.IsNullOrWhiteSpace(list[v].POAFlag))
                                    {
                                        List<tbllds> mod_tblld2 = this.Listmod_tbllds;
                                        tbllds tblld4 = new tbllds()
                                        {
                                            STr1 = A.CK.ZZ(232143)
                                        };
                                        tblld4.STr2 = string.Empty;
                                        tblld4.STr3 = list[v].POAFlag;
                                        mod_tblld2.Add(tblld4);
                                    }
                                    if (!string.IsNullOrWhiteSpace(list[v].MobileNoDP.ToString()))
                                    {
                                        List<tbllds> mod_tblld3 = this.Listmod_tbllds;
                                        tbllds tblld5 = new tbllds()
                                        {
                                            STr1 = A.CK.ZZ(232160)
                                        };
                                        tblld5.STr2 = string.Empty;
                                        tblld5.STr3 = list[v].MobileNoDP.ToString();
                                        mod_tblld3.Add(tblld5);
                                    }
                                    if (!string.IsNullOrWhiteSpace(list[v].SMSFlagDP))
                                    {
                                        List<tbllds> mod_tblld4 = this.Listmod_tbllds;
                                        tbllds tblld6 = new tbllds()
                                        {
                                            STr1 = A.CK.ZZ(232189)
                                        };
                                        tblld6.STr2 = string.Empty;
                                        tblld6.STr3 = list[v].SMSFlagDP;
                                        mod_tblld4.Add(tblld6);
                                    }
                                    if (!string.IsNullOrWhiteSpace(list[v].PoaID))
                                    {
                                        List<tbllds> listmodTblld2 = this.Listmod_tbllds;
                                        tbllds tblld7 = new tbllds()
                                        {
                                            STr1 = A.CK.ZZ(232216)
                                        };
                                        tblld7.STr2 = string.Empty;
                                        tblld7.STr3 = list[v].PoaID;
                                        listmodTblld2.Add(tblld7);
                                    }
                                }
                            }
                            // Every collected row, compared or added, becomes a detail row through
                            // the CopyProperties overload that takes single strings. w is the
                            // row's position in Listmod_tbllds.
                            for (int w = 0; w <= this.Listmod_tbllds.Count - 1; w++)
                            {
                                this.modrequest_details = this.CopyProperties(str1, this.modrequest_details,
                                    this.Listmod_tbllds[w].STr1, this.Listmod_tbllds[w].STr2,
                                    this.Listmod_tbllds[w].STr3, w);
                                this.ListmodRequestChangeDtls.Add(this.modrequest_details);
                            }
                            break;
                        }
                    case 11:
                        {
                            // Bank details are reported in two passes. The first pass compares
                            // entries chosen by FilterCurrentBankDetails and FilterOldBankDetails,
                            // then appends field rows for entries chosen by
                            // FilterAddedBankDetails. The second pass compares edited entries
                            // against their old counterparts.
                            this.Listmod_tbllds = new List<tbllds>();
                            List<modProfileBankDetails> list1 =
                                this.modListBankDetails.Where<modProfileBankDetails>(FilterCurrentBankDetails)
                                    .ToList<modProfileBankDetails>();
                            List<modProfileBankDetails> list2 =
                                this.modListoldBankDetails.Where<modProfileBankDetails>(FilterOldBankDetails)
                                    .ToList<modProfileBankDetails>();
                            // ListCompare's result becomes Listmod_tbllds, and the added-entry
                            // rows below are appended to that same list.
                            this.Listmod_tbllds = MyMethods.ListCompare(list1, list2);
                            List<modProfileBankDetails> list3 =
                                this.modListBankDetails.Where<modProfileBankDetails>(FilterAddedBankDetails)
                                    .ToList<modProfileBankDetails>();
                            if (list3 != null && list3.Count > 0)
                            {
                                for (int x = 0; x < list3.Count; x++)
                                {
                                    // Each added bank entry adds one row per non-blank field, in a
                                    // fixed field order, with an empty STr2.
                                    if (!string.IsNullOrWhiteSpace(list3[x].BankName))
                                    {
                                        List<tbllds> mod_tblld5 = this.Listmod_tbllds;
                                        tbllds tblld8 = new tbllds()
                                        {
                                            STr1 = A.CK.ZZ(210290)
                                        };
                                        tblld8.STr2 = string.Empty;
                                        tblld8.STr3 = list3[x].BankName;
                                        mod_tblld5.Add(tblld8);
                                    }
                                    if (!string.IsNullOrWhiteSpace(list3[x].AccountNo))
                                    {
                                        List<tbllds> listmodTblld3 = this.Listmod_tbllds;
                                        tbllds tblld9 = new tbllds()
                                        {
                                            STr1 = A.CK.ZZ(232229)
                                        };
                                        tblld9.STr2 = string.Empty;
                                        tblld9.STr3 = list3[x].AccountNo;
                                        listmodTblld3.Add(tblld9);
                                    }
                                    if (!string.IsNullOrWhiteSpace(list3[x].AcctType))
                                    {
                                        List<tbllds> mod_tblld6 = this.Listmod_tbllds;
                                        tbllds tblld10 = new tbllds()
                                        {
                                            STr1 = A.CK.ZZ(232244)
                                        };
                                        tblld10.STr2 = string.Empty;
                                        tblld10.STr3 = list3[x].AcctType;
                                        mod_tblld6.Add(tblld10);
                                    }
                                    if (!string.IsNullOrWhiteSpace(list3[x].BrCode))
                                    {
                                        List<tbllds> listmodTblld4 = this.Listmod_tbllds;
                                        tbllds tblld11 = new tbllds()
                                        {
                                            STr1 = A.CK.ZZ(209714)
                                        };
                                        tblld11.STr2 = string.Empty;
                                        tblld11.STr3 = list3[x].BrCode;
                                        listmodTblld4.Add(tblld11);
                                    }
                                    if (!string.IsNullOrWhiteSpace(list3[x].MicrCode))
                                    {
                                        List<tbllds> mod_tblld7 = this.Listmod_tbllds;
                                        tbllds tblld12 = new tbllds()
                                        {
                                            STr1 = A.CK.ZZ(232269)
                                        };
                                        tblld12.STr2 = string.Empty;
                                        tblld12.STr3 = list3[x].MicrCode;
                                        mod_tblld7.Add(tblld12);
                                    }
                                    if (!string.IsNullOrWhiteSpace(list3[x].RtgsName))
                                    {
                                        List<tbllds> listmodTblld5 = this.Listmod_tbllds;
                                        tbllds tblld13 = new tbllds()
                                        {
                                            STr1 = A.CK.ZZ(232288)
                                        };
                                        tblld13.STr2 = string.Empty;
                                        tblld13.STr3 = list3[x].RtgsName;
                                        listmodTblld5.Add(tblld13);
                                    }
                                    if (!string.IsNullOrWhiteSpace(list3[x].IfscName))
                                    {
                                        List<tbllds> mod_tblld8 = this.Listmod_tbllds;
                                        tbllds tblld14 = new tbllds()
                                        {
                                            STr1 = A.CK.ZZ(211028)
                                        };
                                        tblld14.STr2 = string.Empty;
                                        tblld14.STr3 = list3[x].IfscName;
                                        mod_tblld8.Add(tblld14);
                                    }
                                    int defaultBank = list3[x].DefaultBank;
                                    if (!string.IsNullOrWhiteSpace(defaultBank.ToString()))
                                    {
                                        List<tbllds> mod_tblld9 = this.Listmod_tbllds;
                                        tbllds tblld15 = new tbllds()
                                        {
                                            STr1 = A.CK.ZZ(232307)
                                        };
                                        tblld15.STr2 = string.Empty;
                                        tbllds sTr31 = tblld15;
                                        defaultBank = list3[x].DefaultBank;
                                        sTr31.STr3 = defaultBank.ToString();
                                        mod_tblld9.Add(tblld15);
                                    }
                                }
                            }
                            // The first pass's rows are emitted here, before Listmod_tbllds is
                            // replaced for the edited entries.
                            for (int y = 0; y <= this.Listmod_tbllds.Count - 1; y++)
                            {
                                this.modrequest_details = this.CopyProperties(str1, this.modrequest_details,
                                    this.Listmod_tbllds[y].STr1, this.Listmod_tbllds[y].STr2,
                                    this.Listmod_tbllds[y].STr3, y);
                                this.ListmodRequestChangeDtls.Add(this.modrequest_details);
                            }
                            // Edited entries come from modListModifiedBankDetails, not from
                            // modListBankDetails, and are compared against the old entries chosen
                            // by FilterEditedOldBankDetails.
                            List<modProfileBankDetails> list4 =
                                this.modListModifiedBankDetails.Where<modProfileBankDetails>(FilterEditedBankDetails)
                                    .ToList<modProfileBankDetails>();
                            List<modProfileBankDetails> oldEditedBankDetails =
                                this.modListoldBankDetails.Where<modProfileBankDetails>(FilterEditedOldBankDetails)
                                    .ToList<modProfileBankDetails>();
                            // This assignment discards the first-pass list, which is safe only
                            // because its rows were already added to ListmodRequestChangeDtls
                            // above.
                            this.Listmod_tbllds = MyMethods.ListCompare(list4, oldEditedBankDetails);
                            // Index z restarts at 0, so CopyProperties sees the same positions
                            // again as in the first pass.
                            for (int z = 0; z <= this.Listmod_tbllds.Count - 1; z++)
                            {
                                this.modrequest_details = this.CopyProperties(str1, this.modrequest_details,
                                    this.Listmod_tbllds[z].STr1, this.Listmod_tbllds[z].STr2,
                                    this.Listmod_tbllds[z].STr3, z);
                                this.ListmodRequestChangeDtls.Add(this.modrequest_details);
                            }
                            break;
                        }
                    case 12:
                        {
                            // DP entries follow the bank pattern in a single pass. Current entries
                            // chosen by FilterCurrentDPDetails are compared with the full
                            // modlistOldDMatDetails list, with no filter on the old side. Then
                            // field rows for entries chosen by FilterAddedDPDetails are appended.
                            this.Listmod_tbllds = new List<tbllds>();
                            List<modProfileDPDetails> list5 =
                                this.modListDMATDetails.Where<modProfileDPDetails>(FilterCurrentDPDetails)
                                    .ToList<modProfileDPDetails>();
                            this.Listmod_tbllds = MyMethods.ListCompare(list5, this.modlistOldDMatDetails);
                            List<modProfileDPDetails> list6 =
                                this.modListDMATDetails.Where<modProfileDPDetails>(FilterAddedDPDetails)
                                    .ToList<modProfileDPDetails>();
                            if (list6 != null && list6.Count > 0)
                            {
                                for (int aa = 0; aa < list6.Count; aa++)
                                {
                                    // Each added DP entry adds one row per non-blank field, in a
                                    // fixed field order, with the value in STr3.
                                    if (!string.IsNullOrWhiteSpace(list6[aa].DpID))
                                    {
                                        List<tbllds> mod_tblld10 = this.Listmod_tbllds;
                                        tbllds tblld16 = new tbllds()
                                        {
                                            STr1 = A.CK.ZZ(232332)
                                        };
                                        tblld16.STr2 = string.Empty;
                                        tblld16.STr3 = list6[aa].DpID;
                                        mod_tblld10.Add(tblld16);
                                    }
                                    if (!string.IsNullOrWhiteSpace(list6[aa].DPName))
                                    {
                                        List<tbllds> listmodTblld6 = this.Listmod_tbllds;
                                        tbllds tblld17 = new tbllds()
                                        {
                                            STr1 = A.CK.ZZ(232343)
                                        };
                                        tblld17.STr2 = string.Empty;
                                        tblld17.STr3 = list6[aa].DPName;
                                        listmodTblld6.Add(tblld17);
                                    }
                                    if (!string.IsNullOrWhiteSpace(list6[aa].DPCode))
                                    {
                                        List<tbllds> mod_tblld11 = this.Listmod_tbllds;
                                        tbllds tblld18 = new tbllds()
                                        {
                                            STr1 = A.CK.ZZ(232358)
                                        };
                                        tblld18.STr2 = string.Empty;
                                        tblld18.STr3 = list6[aa].DPCode;
                                        mod_tblld11.Add(tblld18);
                                    }
                                    int str = list6[aa].DefaultDP;
                                    if (!string.IsNullOrWhiteSpace(str.ToString()))
                                    {
                                        List<tbllds> mod_tblld12 = this.Listmod_tbllds;
                                        tbllds tblld19 = new tbllds()
                                        {
                                            STr1 = A.CK.ZZ(232373)
                                        };
                                        tblld19.STr2 = string.Empty;
                                        tbllds sTr32 = tblld19;
                                        str = list6[aa].DefaultDP;
                                        sTr32.STr3 = str.ToString();
                                        mod_tblld12.Add(tblld19);
                                    }
                                    if (!string.IsNullOrWhiteSpace(list6[aa].cddpiflag))
                                    {
                                        List<tbllds> listmodTblld7 = this.Listmod_tbllds;
                                        tbllds tblld20 = new tbllds()
                                        {
                                            STr1 = A.CK.ZZ(232394)
                                        };
                                        tblld20.STr2 = string.Empty;
                                        tblld20.STr3 = list6[aa].cddpiflag;
                                        listmodTblld7.Add(tblld20);
                                    }
                                }
                            }
                            // Compared and added DP rows are emitted together, indexed by their
                            // position in Listmod_tbllds.
                            for (int ab = 0; ab <= this.Listmod_tbllds.Count - 1; ab++)
                            {
                                this.modrequest_details = this.CopyProperties(str1, this.modrequest_details,
                                    this.Listmod_tbllds[ab].STr1, this.Listmod_tbllds[ab].STr2,
                                    this.Listmod_tbllds[ab].STr3, ab);
                                this.ListmodRequestChangeDtls.Add(this.modrequest_details);
                            }
                            break;
                        }
                    case 13:
                        {
                            // A single comparison of modexposureScheme against
                            // old_modexposureScheme.
                            int num14 =
                                (new SimplePropertiesComparer<modProfileExposureScheme>()).Compare(
                                    this.modexposureScheme, this.old_modexposureScheme, ref strs2, ref strs,
                                    ref strs1);
                            for (int ac = 0; ac <= strs.Count - 1; ac++)
                            {
                                this.modrequest_details = this.CopyProperties(str1, this.modrequest_details, strs, strs1, strs2, ac);
                                this.ListmodRequestChangeDtls.Add(this.modrequest_details);
                            }
                            break;
                        }
                    case 14:
                        {
                            // val() runs first, then modecontractDiet is compared against its old
                            // copy.
                            flag = this.val() || flag;
                            int num15 =
                                (new SimplePropertiesComparer<modProfileEcontractDiet>()).Compare(this.modecontractDiet,
                                    this.old_modecontractDiet, ref strs2, ref strs, ref strs1);
                            for (int ad = 0; ad <= strs.Count - 1; ad++)
                            {
                                this.modrequest_details = this.CopyProperties(str1, this.modrequest_details, strs, strs1, strs2, ad);
                                this.ListmodRequestChangeDtls.Add(this.modrequest_details);
                            }
                            break;
                        }
                    case 15:
                        {
                            // val() runs first, then SMSType is compared against old_SMSType.
                            flag = this.val() || flag;
                            int num16 =
                                (new SimplePropertiesComparer<modProfileSmsType>()).Compare(this.SMSType,
                                    this.old_SMSType, ref strs2, ref strs, ref strs1);
                            for (int ae = 0; ae <= strs.Count - 1; ae++)
                            {
                                this.modrequest_details = this.CopyProperties(str1, this.modrequest_details, strs, strs1, strs2, ae);
                                this.ListmodRequestChangeDtls.Add(this.modrequest_details);
                            }
                            break;
                        }
                    case 16:
                        {
                            // A single comparison of modDietActivation against
                            // old_modDietActivation.
                            int num17 =
                                (new SimplePropertiesComparer<modProfileDietActivation>()).Compare(this.modDietActivation,
                                    this.old_modDietActivation, ref strs2, ref strs, ref strs1);
                            for (int af = 0; af <= strs.Count - 1; af++)
                            {
                                this.modrequest_details = this.CopyProperties(str1, this.modrequest_details, strs, strs1, strs2, af);
                                this.ListmodRequestChangeDtls.Add(this.modrequest_details);
                            }
                            break;
                        }
                    case 17:
                        {
                            // Segment changes are read from dettable, where a row counts as
                            // changed when Flag differs from Old_cFlag. num18 counts pairs made of
                            // a segment in odetblSegment and a changed row whose Exch equals that
                            // segment's cFormnumber, so a changed row is counted once for each
                            // matching segment.
                            int num18 = 0;
                            // The code check runs only when modREquestLetters.nCount is positive
                            // and odetblSegment has entries. Otherwise num18 stays 0 and no error
                            // can be raised here.
                            if (this.modREquestLetters.nCount > 0 && this.odetblSegment.Count > 0)
                            {
                                for (int ag = 0; ag < this.odetblSegment.Count; ag++)
                                {
                                    for (int ah = 0; ah < this.dettable.Count; ah++)
                                    {
                                        // Example: odetblSegment holds one segment with
                                        // cFormnumber X, and dettable has three rows, two of them
                                        // changed and one of those with Exch X. num18 ends at 1.
                                        if (this.dettable[ah].Flag != this.dettable[ah].Old_cFlag &&
                                            this.odetblSegment[ag].cFormnumber == this.dettable[ah].Exch)
                                        {
                                            num18++;
                                        }
                                    }
                                }
                                // Any counted change with a blank CRMCODE or CDEALERCODE raises an
                                // error, cancels the transaction and sets flag.
                                if (num18 > 0 &&
                                    (string.IsNullOrWhiteSpace(this.modAnnualincods.CRMCODE) ||
                                     string.IsNullOrWhiteSpace(this.modAnnualincods.CDEALERCODE)))
                                {
                                    flag = true;
                                    base.ShowTimer = false;
                                    MyMessageHelper.ShowError(A.CK.ZZ(232423));
                                    this.MyTabItem.CancelTransaction();
                                }
                            }
                            // Segment rows are built even after the code error above, but with
                            // flag set the dialog does not open.
                            for (int ai = 0; ai < this.dettable.Count; ai++)
                            {
                                // Rows are built for every changed row in dettable, whatever its
                                // exchange. The count above only looks at rows whose exchange
                                // matches odetblSegment.
                                if (this.dettable[ai].Flag != this.dettable[ai].Old_cFlag)
                                {
                                    // Each changed segment gets its own new detail object, with
                                    // CFIELDNAME set to a fixed label. CopyProperties is not used
                                    // here.
                                    this.modrequest_details = new modRequestChangeDtls();
                                    this.modrequest_details.CREQUESTNAME = str1;
                                    this.modrequest_details.CFIELDNAME = A.CK.ZZ(232589);
                                    modRequestChangeDtls mod_request_detail = this.modrequest_details;
                                    // The old value joins RowNo, Exch and SegmentDet with the same
                                    // separator, followed by one of two fixed labels. The label is
                                    // chosen by whether Old_cFlag's text equals a fixed value.
                                    object[] rowNo = new object[] { this.dettable[ai].RowNo, A.CK.ZZ(11398), null, null, null, null, null };
                                    rowNo[2] = this.dettable[ai].Exch;
                                    rowNo[3] = A.CK.ZZ(11398);
                                    rowNo[4] = this.dettable[ai].SegmentDet;
                                    rowNo[5] = A.CK.ZZ(11398);
                                    object old_cFlag = this.dettable[ai].Old_cFlag;
                                    rowNo[6] = Convert.ToString(old_cFlag) == A.CK.ZZ(11337)
                                        ? A.CK.ZZ(119306)
                                        : A.CK.ZZ(119311);
                                    mod_request_detail.COLDVALUE = string.Concat(rowNo);
                                    modRequestChangeDtls modRequestChangeDtl = this.modrequest_details;
                                    // The new value is built the same way from Flag. Because Flag
                                    // and Old_cFlag differ on this row, old and new usually differ
                                    // only in the final label.
                                    rowNo = new object[] { this.dettable[ai].RowNo, A.CK.ZZ(11398), null, null, null, null, null };
                                    rowNo[2] = this.dettable[ai].Exch;
                                    rowNo[3] = A.CK.ZZ(11398);
                                    rowNo[4] = this.dettable[ai].SegmentDet;
                                    rowNo[5] = A.CK.ZZ(11398);
                                    object flag1 = this.dettable[ai].Flag;
                                    rowNo[6] = Convert.ToString(flag1) == A.CK.ZZ(11337)
                                        ? A.CK.ZZ(119306)
                                        : A.CK.ZZ(119311);
                                    modRequestChangeDtl.CNEWVALUE = string.Concat(rowNo);
                                    this.ListmodRequestChangeDtls.Add(this.modrequest_details);
                                }
                            }
                            break;
                        }
                    case 18:
                        {
                            // val() runs first, then modprofileIDProof is compared against its old
                            // copy.
                            flag = this.val() || flag;
                            int num19 =
                                (new SimplePropertiesComparer<modProfileIDProof>()).Compare(this.modprofileIDProof,
                                    this.old_modprofileIDProof, ref strs2, ref strs, ref strs1);
                            for (int ai = 0; ai <= strs.Count - 1; ai++)
                            {
                                this.modrequest_details = this.CopyProperties(str1, this.modrequest_details, strs, strs1, strs2, ai);
                                this.ListmodRequestChangeDtls.Add(this.modrequest_details);
                            }
                            break;
                        }
                    case 19:
                        {
                            // Both nomination comparisons file their rows under one fixed request
                            // name instead of str1, matching the pattern of case 4.
                            int num20 =
                                (new SimplePropertiesComparer<modProfileNominationDpChange>()).Compare(
                                    this.modNominationChangeDP, this.old_modNominationChangeDP, ref strs2, ref strs,
                                    ref strs1);
                            for (int aj = 0; aj <= strs.Count - 1; aj++)
                            {
                                this.modrequest_details = this.CopyProperties(A.CK.ZZ(232664), this.modrequest_details, strs, strs1, strs2, aj);
                                this.ListmodRequestChangeDtls.Add(this.modrequest_details);
                            }
                            int num21 =
                                (new SimplePropertiesComparer<modProfileNominationDpGuardian>()).Compare(
                                    this.modNominationGuardianDP, this.old_modNominationGuardianDP, ref strs2, ref strs,
                                    ref strs1);
                            for (int al = 0; al <= strs.Count - 1; al++)
                            {
                                this.modrequest_details = this.CopyProperties(A.CK.ZZ(232664), this.modrequest_details, strs, strs1, strs2, al);
                                this.ListmodRequestChangeDtls.Add(this.modrequest_details);
                            }
                            break;
                        }
                    case 20:
                        {
                            // A single comparison of modAuthorizedType against
                            // old_modAuthorizedType.
                            int num22 =
                                (new SimplePropertiesComparer<modAuthorisedType>()).Compare(this.modAuthorizedType,
                                    this.old_modAuthorizedType, ref strs2, ref strs, ref strs1);
                            for (int am = 0; am <= strs.Count - 1; am++)
                            {
                                this.modrequest_details = this.CopyProperties(str1, this.modrequest_details, strs, strs1, strs2, am);
                                this.ListmodRequestChangeDtls.Add(this.modrequest_details);
                            }
                            break;
                        }
                    case 21:
                        {
                            // A blank NANNUALINCOME is an error on its own, and it cancels the
                            // transaction. When the value is filled, its comparison rows are added
                            // only if no error has been found yet. The outcome therefore depends
                            // on the options processed before this one. An option listed after it
                            // can still set flag, in which case the dialog stays closed anyway.
                            if (!string.IsNullOrWhiteSpace(this.modAnnualincods.NANNUALINCOME))
                            {
                                if (!flag)
                                {
                                    int num23 =
                                        (new SimplePropertiesComparer<modAnnualIncomeDetails>()).Compare(
                                            this.modAnnualincods, this.old_modAnnualincods, ref strs2, ref strs,
                                            ref strs1);
                                    for (int an = 0; an <= strs.Count - 1; an++)
                                    {
                                        this.modrequest_details = this.CopyProperties(str1, this.modrequest_details, strs, strs1, strs2, an);
                                        this.ListmodRequestChangeDtls.Add(this.modrequest_details);
                                    }
                                }
                            }
                            else
                            {
                                flag = true;
                                base.ShowTimer = false;
                                MyMessageHelper.ShowError(A.CK.ZZ(232685));
                                this.MyTabItem.CancelTransaction();
                            }
                            break;
                        }
                    case 22:
                        {
                            // Adds one row carrying only the option name, with field, old and new
                            // values empty, so this option appears in the dialog even though no
                            // fields are compared.
                            this.modrequest_details = new modRequestChangeDtls();
                            this.modrequest_details.CREQUESTNAME = str1;
                            this.modrequest_details.CFIELDNAME = string.Empty;
                            this.modrequest_details.COLDVALUE = string.Empty;
                            this.modrequest_details.CNEWVALUE = string.Empty;
                            this.ListmodRequestChangeDtls.Add(this.modrequest_details);
                            break;
                        }
                    default:
                        {
                            continue;
                        }
                }
            }
        }
    }

    // The dialog opens only when no error was found. It receives the collected rows, and its
    // result is not read here.
    if (!flag)
    {
        requestChangesDetail.ListmodRequestChangeDtls = this.ListmodRequestChangeDtls;
        bool? nullable = requestChangesDetail.ShowDialog();
    }
    // true means the review dialog was shown. Any error path through flag gives false.
    return !flag;
}
    }
}
