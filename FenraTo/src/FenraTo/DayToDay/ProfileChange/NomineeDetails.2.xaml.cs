/*
 * Drives a WPF editor for nominee change requests with four parallel sections: the trading
 * nominee, its guardian, the DP nominee and the DP guardian, each bound to its own model object
 * through a DataContext property. EnableControls has to run first, because it unpacks a
 * pipe-separated privilege string into the mode (Add, Edit or View), the account type, two
 * pending-request flags and the PAN lookup address, and every handler branches on these. Check
 * boxes in the section headers switch a section between read-only and editable through
 * EnbaleControls, bind its country and state pickers through FillData, and turn its required marks
 * on or off through SetisRequiredNominee. Focus-loss handlers work out minor status from dates of
 * birth, force the state to OTHERS outside INDIA and reject email addresses in the company domain.
 * Two service calls feed the control: one loads the country and state lists at construction, and
 * one looks up PAN details on demand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Docking;
using System.Globalization;
using AppControls;
using Model;
using FenraTo.DayToDayProxy;
using FenraTo.AuthenticationProxy;
using DevExpress.Data;
using DevExpress.Xpf.LayoutControl;
using DevExpress.Xpf.Editors;
using Microsoft.VisualBasic;

namespace FenraTo.DayToDay.ProfileChange
{
    public partial class NomineeDetails : BaseControl, IBaseControl
    {
        #region User Defined Variable
        /// <summary>
        /// Mode word taken from the first part of the privilege string. It stays empty until
        /// EnableControls runs, and while it is empty no Add, Edit or View branch in any handler is
        /// taken. Comparisons use case-sensitive Equals.
        /// </summary>
        string crud = string.Empty;

        public bool NomineeDetailsLoaded = false;
        /// <summary>
        /// Client for the country and state load. It is kept in a field so the completion handler
        /// can detach itself from the same instance.
        /// </summary>
        private DayToDayServiceClient _Proxy = null;
        #endregion

        /// <summary>
        /// Lookup address from the sixth part of the privilege string. btnPanCheck_Click only
        /// checks that it is not blank before it calls the service.
        /// </summary>
        string PanUrl = string.Empty;
        /// <summary>
        /// Client created anew for each PAN check. The completion handler detaches itself from the
        /// instance held here.
        /// </summary>
        private AuthenticationServiceClient _PanProxy = null;
        /// <summary>
        /// Both lists start empty. When the load completes they are replaced with new instances
        /// rather than filled in place. FillDetails calls the service only while the country list
        /// is empty.
        /// </summary>
        List<modCountry> lstCountry = new List<modCountry>();
        List<modState> lstState = new List<modState>();

        /// <summary>
        /// Captured once, when the control is created. Every date-of-birth and guardian age check
        /// measures against this value, not against the current clock.
        /// </summary>
        DateTime Today = DateTime.Today;
        /// <summary>
        /// Set by DateEdit_LostFocus from the trading nominee's date of birth. The trading guardian
        /// check box reads it to decide whether the guardian section may be opened.
        /// </summary>
        bool nomineeminor = false;
        /// <summary>
        /// DP counterpart of nomineeminor. dNomineeDobDp_LostFocus sets it, and the DP guardian
        /// check box handlers read it.
        /// </summary>
        bool NomineeDpMinor = false;
        /// <summary>
        /// Account type from the second part of the privilege string. Values 2 and 4 stop the
        /// trading nominee handlers with a prompt to use DP nomination. Value 1 stops the DP
        /// handlers with a prompt to use trading nomination. Any other value lets both sections
        /// through.
        /// </summary>
        int AcctType = 0;
        /// <summary>
        /// Pending-request flag for the trading nominee. While it is false, only Add opens the
        /// section. While it is true, only Edit opens it, and Add reports that a previous request
        /// is pending.
        /// </summary>
        bool AllowNominationChange = false;
        /// <summary>
        /// Same rule as AllowNominationChange, applied to the DP nominee section.
        /// </summary>
        bool AllowDpNominationChange = false;
        string EditStatus = string.Empty;


        /// <summary>
        /// Header check boxes, captured by their Loaded handlers. The boxes live in DataTemplates,
        /// so these fields are the only handles the code has on them.
        /// </summary>
        public CheckEdit mcheckEdit = null;
        public CheckEdit mcheckEdit1 = null;
        public CheckEdit mcheckEditGuard = null;
        public CheckEdit mcheckEditGuard1 = null;
        public CheckEdit mcheckEdit2 = null;
        #region Constructors
        /// <summary>
        /// Limits the four date editors to the range from 01/01/1900 to the day of construction.
        /// The lower bound is parsed with an exact dd/MM/yyyy pattern in en-GB, so the machine's
        /// culture cannot swap day and month. The constructor then starts the country and state
        /// load.
        /// </summary>
        public NomineeDetails()
        {
            InitializeComponent();

            dNomineeDob.MinValue = DateTime.ParseExact("01/01/1900", "dd/MM/yyyy", new CultureInfo("en-GB"));
            dNomineeDob.MaxValue = DateTime.Today;

            NomineGuardianBirthDate.MinValue = DateTime.ParseExact("01/01/1900", "dd/MM/yyyy", new CultureInfo("en-GB"));
            NomineGuardianBirthDate.MaxValue = DateTime.Today;

            dNomineeDobDp.MinValue = DateTime.ParseExact("01/01/1900", "dd/MM/yyyy", new CultureInfo("en-GB"));
            dNomineeDobDp.MaxValue = DateTime.Today;

            NomineGuardianBirthDateDp.MinValue = DateTime.ParseExact("01/01/1900", "dd/MM/yyyy", new CultureInfo("en-GB"));
            NomineGuardianBirthDateDp.MaxValue = DateTime.Today;

            // The call is asynchronous and the lists arrive later in
            // _Proxy_getAddCountryStateAddProofCompleted. FillData therefore shows real entries
            // only if it runs after that completion.
            FillDetails();
        }

        #endregion

        #region Data Source
        /// <summary>
        /// Trading nominee model bound to LayoutRoot. The getter returns null when nothing is
        /// bound, or when the bound object is of another type.
        /// </summary>
        public modProfileNominationChange DataContextSource
        {
            get { return this.LayoutRoot.DataContext as modProfileNominationChange; }
            set
            {
                // Clearing first forces WPF to raise a DataContext change even when the same
                // instance is assigned again, so every binding under the root reads its values
                // afresh.
                this.LayoutRoot.DataContext = null;
                this.LayoutRoot.DataContext = value;
            }
        }

        /// <summary>
        /// Trading guardian model bound to the guardian group. DateEdit_LostFocus creates an empty
        /// one if none is set when the nominee's date of birth is entered.
        /// </summary>
        public modProfileNominationGuardian DataContextSourceGuardian
        {
            get { return this.lytGrpNominationGuardian.DataContext as modProfileNominationGuardian; }
            set
            {
                this.lytGrpNominationGuardian.DataContext = null;
                this.lytGrpNominationGuardian.DataContext = value;
            }
        }

        /// <summary>
        /// DP nominee model bound to LayoutRootDp. It uses the same clear-then-set refresh as the
        /// trading model.
        /// </summary>
        public modProfileNominationDpChange DataContextSourceDp
        {
            get { return this.LayoutRootDp.DataContext as modProfileNominationDpChange; }
            set
            {
                this.LayoutRootDp.DataContext = null;
                this.LayoutRootDp.DataContext = value;
            }
        }

        /// <summary>
        /// DP guardian model bound to its group. dNomineeDobDp_LostFocus creates an empty one when
        /// it is missing.
        /// </summary>
        public modProfileNominationDpGuardian DataContextSourceGuardianDp
        {
            get { return this.lytGrpNominationDpGuardian.DataContext as modProfileNominationDpGuardian; }
            set
            {
                this.lytGrpNominationDpGuardian.DataContext = null;
                this.lytGrpNominationDpGuardian.DataContext = value;
            }
        }
        #endregion
        #region Event

        /// <summary>
        /// Opens the trading nominee section when the mode and the pending flag allow it. With no
        /// pending request, Add opens it and View locks it with an error, while Edit changes
        /// nothing. With a pending request, Edit opens it, Add shows the pending message, and any
        /// other mode locks it with an error.
        /// </summary>
        private void chkNominee_Checked(object sender, RoutedEventArgs e)
        {
            // Account types 2 and 4 both end in the DP-only prompt, and only Add or Edit shows it.
            if (AcctType != 2)
            {
                if (AcctType != 4)
                {

                    if (AllowNominationChange == false)
                    {
                        if (crud.Equals("Add"))
                        {
                            // Opening takes four steps: set NomineeChange on the model, pass false
                            // to EnbaleControls (which writes it straight into IsReadOnly, so
                            // false unlocks), bind the country and state lists, and mark the
                            // fields required.
                            DataContextSource.NomineeChange = true;
                            EnbaleControls(false, "Nominee");
                            FillData("Nominee");
                            SetisRequiredNominee(true, "Nominee");
                        }
                        else if (crud.Equals("View"))
                        {
                            // Locking reverses every step except the list binding. The error text
                            // joins the mode word, so View gives "View Mode is Activated".
                            if (DataContextSource != null)
                                DataContextSource.NomineeChange = false;
                            EnbaleControls(true, "Nominee");
                            MyMessageHelper.ShowError(crud + " Mode is Activated");
                            SetisRequiredNominee(false, "Nominee");
                        }
                    }
                    else if (AllowNominationChange == true)
                    {
                        if (crud.Equals("Edit"))
                        {
                            DataContextSource.NomineeChange = true;
                            EnbaleControls(false, "Nominee");
                            FillData("Nominee");
                            SetisRequiredNominee(true, "Nominee");
                        }
                        else if (crud.Equals("Add"))
                        {
                            // No flag is set and nothing is unlocked, so the section stays
                            // read-only while the request is pending.
                            MyMessageHelper.ShowMessage("Previous Nominee Change Request is Pending");

                        }
                        else
                        {
                            if (DataContextSource != null)
                                DataContextSource.NomineeChange = false;
                            EnbaleControls(true, "Nominee");
                            MyMessageHelper.ShowError(crud + " Mode is Activated");
                            SetisRequiredNominee(false, "Nominee");
                        }
                    }
                }
                else
                {
                    if (crud.Equals("Edit") || crud.Equals("Add"))
                        MyMessageHelper.ShowMessage("You are Punching Only Dp Account. Please Uncheck and Click on Dp Nomination");
                }
            }
            else
            {
                if (crud.Equals("Edit") || crud.Equals("Add"))
                    MyMessageHelper.ShowMessage("You are Punching Only Dp Account. Please Uncheck and Click on Dp Nomination");
            }
        }

        /// <summary>
        /// For account types other than 2 and 4, unchecking in Add or Edit clears NomineeChange,
        /// locks the section and drops the required marks. Values already typed stay on the model.
        /// In View mode nothing happens.
        /// </summary>
        private void chkNominee_Unchecked(object sender, RoutedEventArgs e)
        {
            if (AcctType != 2)
            {
                if (AcctType != 4)
                {

                    if (crud.Equals("Edit") || crud.Equals("Add"))
                    {
                        DataContextSource.NomineeChange = false;
                        EnbaleControls(true, "Nominee");
                        SetisRequiredNominee(false, "Nominee");
                    }
                }
            }
        }

        /// <summary>
        /// The trading guardian section opens only when nomineeminor is true, and
        /// DateEdit_LostFocus sets that flag from the nominee's date of birth. For an adult nominee
        /// the box still binds the lists but leaves the section locked and not required. Outside
        /// Add and Edit it locks the section and reports the mode.
        /// </summary>
        private void chkNomineeGuardian_Checked(object sender, RoutedEventArgs e)
        {
            if (AcctType != 2)
            {
                if (AcctType != 4)
                {

                    if (crud.Equals("Edit") || crud.Equals("Add"))
                    {
                        if (nomineeminor.Equals(true))
                        {
                            // Needs the guardian model. DateEdit_LostFocus creates it when a date
                            // of birth is entered.
                            DataContextSourceGuardian.NomineeGuardianChange = true;
                            EnbaleControls(false, "NomineeGuardian");
                            FillData("NomineeGuardian");
                            SetisRequiredNominee(true, "NomineeGuardian");
                        }
                        else if (nomineeminor.Equals(false))
                        {
                            DataContextSourceGuardian.NomineeGuardianChange = false;
                            FillData("NomineeGuardian");
                            EnbaleControls(true, "NomineeGuardian");
                            SetisRequiredNominee(false, "NomineeGuardian");
                        }
                    }
                    else
                    {
                        if (DataContextSourceGuardian != null)
                            DataContextSourceGuardian.NomineeGuardianChange = false;
                        EnbaleControls(true, "NomineeGuardian");
                        SetisRequiredNominee(false, "NomineeGuardian");
                        MyMessageHelper.ShowError(crud + " Mode is Activated");
                    }

                }
                else
                {
                    if (crud.Equals("Edit") || crud.Equals("Add"))
                        MyMessageHelper.ShowMessage("You are Punching Only Dp Account. Please Uncheck and Click on Dp Nomination");
                }
            }
            else
            {
                if (crud.Equals("Edit") || crud.Equals("Add"))
                    MyMessageHelper.ShowMessage("You are Punching Only Dp Account. Please Uncheck and Click on Dp Nomination");
            }
        }

        /// <summary>
        /// Both branches clear the flag, lock the section and drop the required marks. In Add or
        /// Edit, unchecking therefore behaves the same whether the nominee is a minor or not.
        /// </summary>
        private void chkNomineeGuardian_Unchecked(object sender, RoutedEventArgs e)
        {
            if (AcctType != 2)
            {
                if (AcctType != 4)
                {

                    if ((crud.Equals("Edit") || crud.Equals("Add")) && (nomineeminor.Equals(true)))
                    {
                        DataContextSourceGuardian.NomineeGuardianChange = false;
                        EnbaleControls(true, "NomineeGuardian");
                        SetisRequiredNominee(false, "NomineeGuardian");
                    }
                    else if ((crud.Equals("Edit") || crud.Equals("Add")) && (nomineeminor.Equals(false)))
                    {
                        DataContextSourceGuardian.NomineeGuardianChange = false;
                        EnbaleControls(true, "NomineeGuardian");
                        SetisRequiredNominee(false, "NomineeGuardian");
                    }
                }
            }
        }

        /// <summary>
        /// Works out the trading nominee's minor status when the date editor loses focus. The
        /// IsKeyboardFocusWithin test skips the work when focus has only moved between parts of the
        /// editor itself.
        /// </summary>
        private void DateEdit_LostFocus(object sender, RoutedEventArgs e)
        {
            DateEdit dtEdit = sender as DateEdit;
            if (dtEdit.IsKeyboardFocusWithin == false)
            {

                if (AcctType != 2)
                {
                    if (AcctType != 4)
                    {
                        // An empty display text skips the check entirely, so clearing the date
                        // leaves nomineeminor and the minor box as they were.
                        if ((crud.Equals("Edit") || crud.Equals("Add")) && (dNomineeDob.DisplayText != string.Empty))
                        {

                            // DisplayText must match dd/MM/yyyy exactly. ParseExact throws
                            // FormatException for any other text.
                            DateTime date = DateTime.ParseExact(dNomineeDob.DisplayText, "dd/MM/yyyy", new CultureInfo("en-GB"));
                            if (date <= Today)
                            {
                                // DateDiff with interval "d" counts whole days from date to Today,
                                // and the week arguments have no effect for that interval. Fewer
                                // than 6575 days counts as a minor. A nominee born 17 years
                                // earlier is about 6209 days old and is a minor; one born 19 years
                                // earlier is about 6940 days old and is not.
                                if (DateAndTime.DateDiff("d", date, Today, Microsoft.VisualBasic.FirstDayOfWeek.Sunday, Microsoft.VisualBasic.FirstWeekOfYear.Jan1) < 6575)
                                {
                                    nomineeminor = true;
                                    chkNomineeMinor.IsChecked = true;
                                    // The code sets the minor box and then disables it, so the
                                    // user cannot override the derived value.
                                    chkNomineeMinor.IsEnabled = false;
                                    // Creates the guardian model here so the guardian check box
                                    // handlers, which write to it, have an object to write to.
                                    if (DataContextSourceGuardian == null)
                                        DataContextSourceGuardian = new modProfileNominationGuardian();

                                }
                                else
                                {
                                    nomineeminor = false;
                                    this.chkNomineeMinor.IsChecked = false;
                                    chkNomineeMinor.IsEnabled = false;
                                    if (DataContextSourceGuardian == null)
                                        DataContextSourceGuardian = new modProfileNominationGuardian();

                                    // For an adult nominee, guardian editing is withdrawn: the
                                    // change flag is cleared, the section is locked and its fields
                                    // are no longer required.
                                    DataContextSourceGuardian.NomineeGuardianChange = false;
                                    EnbaleControls(true, "NomineeGuardian");
                                    SetisRequiredNominee(false, "NomineeGuardian");

                                }
                            }
                            else if (date >= Today)
                            {
                                MyMessageHelper.ShowMessage("Date of Birth cannot be greater than Today");
                            }
                        }
                    }
                    else
                    {
                        if (crud.Equals("Edit") || crud.Equals("Add"))
                            MyMessageHelper.ShowMessage("You are Punching Only Dp Account. Please Uncheck and Click on Dp Nomination");
                    }
                }
                else
                {
                    if (crud.Equals("Edit") || crud.Equals("Add"))
                        MyMessageHelper.ShowMessage("You are Punching Only Dp Account. Please Uncheck and Click on Dp Nomination");
                }
            }
        }

        /// <summary>
        /// Outside INDIA, the guardian's state is forced to "OTHERS", the city is cleared and the
        /// state picker is disabled. Choosing INDIA enables the picker again. The ItemsSource test
        /// skips all of this until FillData has bound the lists. The country comparison is
        /// case-sensitive.
        /// </summary>
        private void cbNomineeGuardianCountry_LostFocus(object sender, RoutedEventArgs e)
        {
            if (AcctType != 2)
            {
                if (AcctType != 4)
                {
                    if (this.cbNomineeGuardianCountry.ItemsSource != null)
                    {
                        // A guardian with no country chosen leaves the state picker as it was.
                        if (DataContextSourceGuardian.NomineeGuardianCountry != null)
                        {
                            if (!DataContextSourceGuardian.NomineeGuardianCountry.Equals("INDIA"))
                            {
                                DataContextSourceGuardian.NomineeGuardianState = "OTHERS";
                                DataContextSourceGuardian.NomineeGuardianCity = string.Empty;
                                cbNomineeGuardianState.IsEnabled = false;

                            }
                            else
                                cbNomineeGuardianState.IsEnabled = true;

                        }
                    }
                }
                else
                {
                    if (crud.Equals("Edit") || crud.Equals("Add"))
                        MyMessageHelper.ShowMessage("You are Punching Only Dp Account. Please Uncheck and Click on Dp Nomination");
                }
            }
            else
            {
                if (crud.Equals("Edit") || crud.Equals("Add"))
                    MyMessageHelper.ShowMessage("You are Punching Only Dp Account. Please Uncheck and Click on Dp Nomination");
            }
        }

        /// <summary>
        /// Same country rule as the guardian handler, applied to the trading nominee's own country,
        /// state and city.
        /// </summary>
        private void cbNominationCountry_LostFocus(object sender, RoutedEventArgs e)
        {
            if (AcctType != 2)
            {
                if (AcctType != 4)
                {

                    if (this.cbNominationCountry.ItemsSource != null)
                    {
                        if (DataContextSource.NomineeCountry != null)
                        {
                            if (!DataContextSource.NomineeCountry.Equals("INDIA"))
                            {
                                DataContextSource.NomineeState = "OTHERS";
                                DataContextSource.NomineeCity = string.Empty;
                                cbNominationState.IsEnabled = false;

                            }
                            else
                                cbNominationState.IsEnabled = true;

                        }
                    }
                }
                else
                {
                    if (crud.Equals("Edit") || crud.Equals("Add"))
                        MyMessageHelper.ShowMessage("You are Punching Only Dp Account. Please Uncheck and Click on Dp Nomination");
                }
            }
            else
            {
                if (crud.Equals("Edit") || crud.Equals("Add"))
                    MyMessageHelper.ShowMessage("You are Punching Only Dp Account. Please Uncheck and Click on Dp Nomination");
            }
        }

        /// <summary>
        /// Checks the trading guardian's date of birth when keyboard focus leaves the editor, but
        /// only while the guardian section is open for change. A guardian younger than 6575 days,
        /// or born after Today, gets a warning that is passed the editor along with its text.
        /// </summary>
        private void NomineGuardianBirthDate_IsKeyboardFocusWithinChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            DateEdit dtEdit = sender as DateEdit;
            if (dtEdit.IsKeyboardFocusWithin == false)
            {

                if (AcctType != 2)
                {
                    if (AcctType != 4)
                    {

                        // The NomineeGuardianChange test limits the warning to an open guardian
                        // section, so a locked or unused guardian is never checked.
                        if ((crud.Equals("Edit") || crud.Equals("Add")) && (NomineGuardianBirthDate.DisplayText != string.Empty) && DataContextSourceGuardian.NomineeGuardianChange)
                        {
                            DateTime date = DateTime.ParseExact(NomineGuardianBirthDate.DisplayText, "dd/MM/yyyy", new CultureInfo("en-GB"));
                            if (date <= Today)
                            {
                                if (DateAndTime.DateDiff("d", date, Today, Microsoft.VisualBasic.FirstDayOfWeek.Sunday, Microsoft.VisualBasic.FirstWeekOfYear.Jan1) < 6575)
                                    MyMessageHelper.ShowMessage("Nominee Guardian has to be Greater than 18 years of Age", NomineGuardianBirthDate);
                            }
                            else if (date >= Today)
                                MyMessageHelper.ShowMessage("Nominee Guardian Date cannot be greater than Today", NomineGuardianBirthDate);
                        }
                    }
                    else
                    {
                        if (crud.Equals("Edit") || crud.Equals("Add"))
                            MyMessageHelper.ShowMessage("You are Punching Only Dp Account. Please Uncheck and Click on Dp Nomination");
                    }
                }
                else
                {
                    if (crud.Equals("Edit") || crud.Equals("Add"))
                        MyMessageHelper.ShowMessage("You are Punching Only Dp Account. Please Uncheck and Click on Dp Nomination");
                }
            }
        }

        /// <summary>
        /// DP counterpart of chkNominee_Checked. It follows the same Add, Edit and View table,
        /// driven by AllowDpNominationChange. It is refused with the trading-only prompt only when
        /// the account type is 1.
        /// </summary>
        private void chkNomineeDp_Checked(object sender, RoutedEventArgs e)
        {

            if (AcctType != 1)
            {


                if (AllowDpNominationChange == false)
                {
                    if (crud.Equals("Add"))
                    {
                        DataContextSourceDp.NomineeDpChange = true;
                        EnbaleControls(false, "NomineeDp");
                        FillData("NomineeDp");
                        SetisRequiredNominee(true, "NomineeDp");
                    }
                    else if (crud.Equals("View"))
                    {
                        if (DataContextSourceDp != null)
                            DataContextSourceDp.NomineeDpChange = false;
                        EnbaleControls(true, "NomineeDp");
                        MyMessageHelper.ShowError(crud + " Mode is Activated");
                        SetisRequiredNominee(false, "NomineeDp");
                    }
                }
                else if (AllowDpNominationChange == true)
                {
                    // With a pending DP request, only Edit opens the section, matching the trading
                    // rule.
                    if (crud.Equals("Edit"))
                    {
                        DataContextSourceDp.NomineeDpChange = true;
                        EnbaleControls(false, "NomineeDp");
                        FillData("NomineeDp");
                        SetisRequiredNominee(true, "NomineeDp");
                    }
                    else if (crud.Equals("Add"))
                    {
                        MyMessageHelper.ShowMessage("Previous Nominee DP Change Request is Pending");

                    }
                    else
                    {
                        if (DataContextSourceDp != null)
                            DataContextSourceDp.NomineeDpChange = false;
                        EnbaleControls(true, "NomineeDp");
                        MyMessageHelper.ShowError(crud + " Mode is Activated");
                        SetisRequiredNominee(false, "NomineeDp");

                    }
                }

            }
            else
            {
                if (crud.Equals("Edit") || crud.Equals("Add"))
                    MyMessageHelper.ShowMessage("You are Punching Only Trading Account. Please Uncheck and Click on Trading Nomination");
            }

        }

        /// <summary>
        /// For accounts other than type 1, unchecking in Add or Edit clears NomineeDpChange, locks
        /// the DP section and drops its required marks. Typed values stay on the model.
        /// </summary>
        private void chkNomineeDp_Unchecked(object sender, RoutedEventArgs e)
        {
            if (AcctType != 1)
            {
                if (crud.Equals("Edit") || crud.Equals("Add"))
                {
                    DataContextSourceDp.NomineeDpChange = false;
                    EnbaleControls(true, "NomineeDp");
                    SetisRequiredNominee(false, "NomineeDp");
                }
            }
        }

        /// <summary>
        /// Both branches clear the flag, lock the section and drop the required marks. The DP
        /// guardian therefore closes the same way whatever NomineeDpMinor holds.
        /// </summary>
        private void chkNomineeGuardianDp_Unchecked(object sender, RoutedEventArgs e)
        {
            if (AcctType != 1)
            {
                if (crud.Equals("Edit") || crud.Equals("Add"))
                {
                    if (NomineeDpMinor.Equals(true))
                    {
                        DataContextSourceGuardianDp.NomineeDpGuardianChange = false;
                        EnbaleControls(true, "NomineeDpGuardian");
                        SetisRequiredNominee(false, "NomineeDpGuardian");
                    }
                    else if (NomineeDpMinor.Equals(false))
                    {
                        DataContextSourceGuardianDp.NomineeDpGuardianChange = false;
                        EnbaleControls(true, "NomineeDpGuardian");
                        SetisRequiredNominee(false, "NomineeDpGuardian");
                    }
                }
            }
        }

        /// <summary>
        /// Opens the DP guardian section only for a minor DP nominee, marking fields required
        /// before it binds the lists. Unlike the trading guardian, a non-minor DP nominee gets no
        /// list binding at all. Outside Add and Edit the section is locked and the mode is
        /// reported.
        /// </summary>
        private void chkNomineeGuardianDp_Checked(object sender, RoutedEventArgs e)
        {
            if (AcctType != 1)
            {
                if (crud.Equals("Edit") || crud.Equals("Add"))
                {
                    if (NomineeDpMinor.Equals(true))
                    {
                        DataContextSourceGuardianDp.NomineeDpGuardianChange = true;
                        EnbaleControls(false, "NomineeDpGuardian");
                        SetisRequiredNominee(true, "NomineeDpGuardian");
                        FillData("NomineeDpGuardian");
                    }
                    else if (NomineeDpMinor.Equals(false))
                    {
                        DataContextSourceGuardianDp.NomineeDpGuardianChange = false;
                        EnbaleControls(true, "NomineeDpGuardian");
                        SetisRequiredNominee(false, "NomineeDpGuardian");
                    }
                }
                else
                {
                    DataContextSourceGuardianDp.NomineeDpGuardianChange = false;
                    EnbaleControls(true, "NomineeDpGuardian");
                    SetisRequiredNominee(false, "NomineeDpGuardian");
                    MyMessageHelper.ShowError(crud + " Mode is Activated");
                }
            }
            else
            {
                if (crud.Equals("Edit") || crud.Equals("Add"))
                    MyMessageHelper.ShowMessage("You are Punching Only Trading Account. Please Uncheck and Click on Trading Nomination");
            }
        }

        /// <summary>
        /// DP version of the trading date-of-birth handler, using the same focus test and the same
        /// 6575-day threshold. It also writes the result onto the model's NomineeDpMinor as 1 for a
        /// minor and 0 otherwise.
        /// </summary>
        private void dNomineeDobDp_LostFocus(object sender, RoutedEventArgs e)
        {
            DateEdit dtEdit = sender as DateEdit;
            if (dtEdit.IsKeyboardFocusWithin == false)
            {


                if (AcctType != 1)
                {


                    if ((crud.Equals("Edit") || crud.Equals("Add")) && (dNomineeDobDp.DisplayText != string.Empty))
                    {
                        // As in the trading handler, text outside dd/MM/yyyy makes ParseExact
                        // throw.
                        DateTime date = DateTime.ParseExact(dNomineeDobDp.DisplayText, "dd/MM/yyyy", new CultureInfo("en-GB"));
                        if (date <= Today)
                        {
                            if (DateAndTime.DateDiff("d", date, Today, Microsoft.VisualBasic.FirstDayOfWeek.Sunday, Microsoft.VisualBasic.FirstWeekOfYear.Jan1) < 6575)
                            {
                                NomineeDpMinor = true;
                                chkNomineeMinorDp.IsChecked = true;
                                chkNomineeMinorDp.IsEnabled = false;
                                // The model keeps minor status as 1 or 0, while the NomineeDpMinor
                                // field of this class keeps the same fact as a bool. Both are set
                                // together here.
                                DataContextSourceDp.NomineeDpMinor = 1;
                                if (DataContextSourceGuardianDp == null)
                                    DataContextSourceGuardianDp = new modProfileNominationDpGuardian();
                            }
                            else
                            {
                                NomineeDpMinor = false;
                                DataContextSourceDp.NomineeDpMinor = 0;
                                chkNomineeMinorDp.IsChecked = false;
                                chkNomineeMinorDp.IsEnabled = false;
                                if (DataContextSourceGuardianDp == null)
                                    DataContextSourceGuardianDp = new modProfileNominationDpGuardian();
                                // An adult DP nominee withdraws DP guardian editing: the section
                                // is locked, the flag is cleared and the required marks are
                                // dropped.
                                EnbaleControls(true, "NomineeDpGuardian");
                                DataContextSourceGuardianDp.NomineeDpGuardianChange = false;
                                SetisRequiredNominee(false, "NomineeDpGuardian");
                            }
                        }
                        else if (date >= Today)
                        {
                            MyMessageHelper.ShowMessage("Date of Birth cannot be greater then Today");
                        }
                    }
                }
                else
                {
                    if (crud.Equals("Edit") || crud.Equals("Add"))
                        MyMessageHelper.ShowMessage("You are Punching Only Trading Account. Please Uncheck and Click on Trading Nomination");
                }
            }
        }


        /// <summary>
        /// Country rule for the DP nominee. Outside INDIA the state becomes "OTHERS", the city is
        /// cleared and the state picker is disabled. INDIA enables the picker again.
        /// </summary>
        private void cbNominationCountryDp_LostFocus(object sender, RoutedEventArgs e)
        {
            if (AcctType != 1)
            {
                if (this.cbNominationCountryDp.ItemsSource != null)
                {
                    if (DataContextSourceDp.NomineeDpCountry != null)
                    {
                        if (!DataContextSourceDp.NomineeDpCountry.Equals("INDIA"))
                        {
                            DataContextSourceDp.NomineeDpState = "OTHERS";
                            DataContextSourceDp.NomineeDpCity = string.Empty;
                            cbNominationStateDp.IsEnabled = false;

                        }
                        else
                            cbNominationStateDp.IsEnabled = true;

                    }
                }
            }
            else
            {
                if (crud.Equals("Edit") || crud.Equals("Add"))
                    MyMessageHelper.ShowMessage("You are Punching Only Trading Account. Please Uncheck and Click on Trading Nomination");
            }
        }

        /// <summary>
        /// Same country rule for the DP guardian's address fields.
        /// </summary>
        private void cbNomineeGuardianCountryDp_LostFocus(object sender, RoutedEventArgs e)
        {

            if (AcctType != 1)
            {

                if (this.cbNomineeGuardianCountryDp.ItemsSource != null)
                {
                    if (DataContextSourceGuardianDp.NomineeDpGuardianCountry != null)
                    {
                        if (!DataContextSourceGuardianDp.NomineeDpGuardianCountry.Equals("INDIA"))
                        {
                            DataContextSourceGuardianDp.NomineeDpGuardianState = "OTHERS";
                            DataContextSourceGuardianDp.NomineeDpGuardianCity = string.Empty;
                            cbNomineeGuardianStateDp.IsEnabled = false;

                        }
                        else
                            cbNomineeGuardianStateDp.IsEnabled = true;

                    }
                }
            }
            else
            {
                if (crud.Equals("Edit") || crud.Equals("Add"))
                    MyMessageHelper.ShowMessage("You are Punching Only Trading Account. Please Uncheck and Click on Trading Nomination");
            }
        }

        /// <summary>
        /// Checks the DP guardian's date of birth with the same 6575-day threshold and future-date
        /// test, only while the DP guardian section is open for change.
        /// </summary>
        private void NomineGuardianBirthDateDp_IsKeyboardFocusWithinChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            DateEdit dtEdit = sender as DateEdit;
            if (dtEdit.IsKeyboardFocusWithin == false)
            {

                if (AcctType != 1)
                {
                    if ((crud.Equals("Edit") || crud.Equals("Add")) && (NomineGuardianBirthDateDp.DisplayText != string.Empty) && DataContextSourceGuardianDp.NomineeDpGuardianChange)
                    {
                        DateTime date = DateTime.ParseExact(NomineGuardianBirthDateDp.DisplayText, "dd/MM/yyyy", new CultureInfo("en-GB"));
                        if (date <= Today)
                        {
                            if (DateAndTime.DateDiff("d", date, Today, Microsoft.VisualBasic.FirstDayOfWeek.Sunday, Microsoft.VisualBasic.FirstWeekOfYear.Jan1) < 6575)
                                MyMessageHelper.ShowMessage("Nominee DP Guardian has to be Greater than 18 years of Age", NomineGuardianBirthDateDp);
                        }
                        else if (date >= Today)
                            MyMessageHelper.ShowMessage("Nominee DP Guardian Date cannot be greater than Today", NomineGuardianBirthDateDp);
                    }
                }
                else
                {
                    if (crud.Equals("Edit") || crud.Equals("Add"))
                        MyMessageHelper.ShowMessage("You are Punching Only Trading Account. Please Uncheck and Click on Trading Nomination");
                }
            }
        }

        #endregion
        #region All Validations
        /// <summary>
        /// Starts a PAN lookup for the section whose button was clicked, only in Add or Edit. The
        /// Tile's Name selects the model field to read. A name that matches no case leaves strpan
        /// empty, which ends in the missing-number error.
        /// </summary>
        private void btnPanCheck_Click(object sender, EventArgs e)
        {
            if (crud.Equals("Edit") || crud.Equals("Add"))
            {
                // The sender must be a Tile; the cast throws InvalidCastException for anything
                // else.
                string name = ((Tile)sender).Name;
                string strpan = string.Empty;
                switch (name)
                {
                    case "btnPanCheck":
                        strpan = DataContextSource.NomineePan;
                        break;
                    case "btnNominePanCheck":
                        strpan = DataContextSourceGuardian.NomineeGuardianPan;
                        break;
                    case "btnNomineeDPPanCheck":
                        strpan = DataContextSourceDp.NomineeDpPan;
                        break;
                    case "btnNomGuardianDPPanCheck":
                        strpan = DataContextSourceGuardianDp.NomineeDpGuardianPan;
                        break;

                }

                // PanUrl is only checked for a value here. The service call receives only the PAN.
                if (!string.IsNullOrWhiteSpace(PanUrl))
                {
                    if (!string.IsNullOrWhiteSpace(strpan))
                    {
                        // The busy indicator stays on until the completion handler turns it off.
                        base.ShowTimer = true;
                        _PanProxy = ServiceFactory.CreateAuthenticationClient();
                        _PanProxy.getpandetailsAsync(strpan);
                        // Subscribes to the completion event of this new client. The handler
                        // removes itself when it runs.
                        _PanProxy.getpandetailsCompleted += _PanProxy_getpandetailsCompleted;
                    }
                    else
                    {
                        MyMessageHelper.ShowError("Pan Number is not Define", "Pan Check");
                    }
                }
                else
                {
                    MyMessageHelper.ShowError("Pan Check Url is not Defined in Web Config", "Pan Check");
                }
            }

        }

        /// <summary>
        /// Turns off the busy indicator and detaches from the client before it reads anything, so
        /// these two steps happen whether or not the reply is usable.
        /// </summary>
        void _PanProxy_getpandetailsCompleted(object sender, getpandetailsCompletedEventArgs e)
        {
            base.ShowTimer = false;
            _PanProxy.getpandetailsCompleted -= _PanProxy_getpandetailsCompleted;
            // The reply is read only when DeCompressor.ErrorHandle accepts the call's error.
            if (DeCompressor.ErrorHandle(e.Error))
            {
                // The reply is split on '^' and fields 0 through 5 are read once the reply has six
                // fields. Field 0 is mapped to a status text, which is shown alone when it is not
                // "1" or the reply is short. Field 2 picks the validity text, and an unlisted code
                // leaves it empty.
                string strresult = e.Result.ToString();
                string[] str = strresult.Split('^');
                string result = string.Empty;
                string valid = string.Empty;
                // Split always returns at least one element, so field 0 exists even for a reply
                // without any '^'.
                switch (str[0])
                {
                    case "1":
                        result = "Valid PAN";
                        break;
                    case "2":
                        result = "System Error";
                        break;
                    case "3":
                        result = "Authentication Failure";
                        break;
                    case "4":
                        result = "User not authorized";
                        break;
                    case "5":
                        result = "No PANs Entered";
                        break;
                    case "6":
                        result = "User validity has expired";
                        break;
                    case "7":
                        result = "Number of PANs exceeds the limit (5)";
                        break;
                    case "8":
                        result = "Not enough balance";
                        break;
                    case "9":
                        result = "Not an HTTPs request";
                        break;
                    case "10":
                        result = "POST method not used";
                        break;
                    // Code 11 is not listed, so it leaves result empty like any other unknown
                    // code.
                    case "12":
                        result = "PAN Number has not been entered";
                        break;
                }
                if (str.Length < 6 || !str[0].Equals("1"))
                {
                    // A short reply whose field 0 is "1", or an unknown code, shows the raw reply.
                    // A known failure code shows its mapped text. For example, "3^x" shows
                    // "Authentication Failure", while "1^A" shows "1^A".
                    AppControls.MyMessageHelper.ShowError(str[0].Equals("1") || string.IsNullOrEmpty(result) ? strresult : result, "Pan Check");
                    return;
                }
                // An unlisted validity code leaves valid empty, and the message then ends with a
                // bare "~".
                switch (str[2])
                {
                    case "E":
                        valid = "Valid PAN";
                        break;
                    case "F":
                        valid = "Fake PAN";
                        break;
                    case "N":
                        valid = "Record (PAN) Not Found in ITD Database/Invalid PAN";
                        break;
                }
                // The fields appear in the order 1, 4, 5, 3, followed by the validity text. For
                // the reply "1^A^E^B^C^D" the message is "A~C  D  B~Valid PAN".
                string mesaages = str[1] + "~" + str[4] + "  " + str[5] + "  " + str[3] + "~" + valid;

                AppControls.MyMessageHelper.ShowMessage(mesaages);
            }
        }

        /// <summary>
        /// In Add or Edit mode, clears a nominee email that contains the company domain string and
        /// reports it. This runs once for the trading nominee when its change is open, and once for
        /// the DP nominee when its change is open. The match is a case-sensitive substring test.
        /// </summary>
        private void TextEdit_LostFocus(object sender, RoutedEventArgs e)
        {
            if (crud.Equals("Edit") || crud.Equals("Add"))
            {

                // The single & evaluates both operands; neither operand changes any state.
                if (!string.IsNullOrWhiteSpace(DataContextSource.primaryEmail) & DataContextSource.NomineeChange)
                {
                    if (DataContextSource.primaryEmail.Contains("@corp.example"))
                    {
                        DataContextSource.primaryEmail = string.Empty;
                        MyMessageHelper.ShowError("Nominee Email Address should not contain company Domian");
                    }
                }
                if (DataContextSourceDp.NomineeDpChange)
                {
                    if (!string.IsNullOrWhiteSpace(DataContextSourceDp.NomineeDpPrimaryEmail) & DataContextSourceDp.NomineeDpChange)
                    {
                        if (DataContextSourceDp.NomineeDpPrimaryEmail.Contains("@corp.example"))
                        {
                            DataContextSourceDp.NomineeDpPrimaryEmail = string.Empty;
                            MyMessageHelper.ShowError("Nominee DP Email Address should not contain company Domian");
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Needs at least six "|"-separated parts, in this order: mode, account type, trading
        /// pending flag, DP pending flag, edit status and PAN address. For "Edit|1|True|False|S|u"
        /// it sets Edit mode and account type 1, so only the trading nominee can be opened.
        /// Convert.ToInt32 and Convert.ToBoolean throw FormatException on text they cannot read.
        /// The method always returns true.
        /// </summary>
        public bool EnableControls(string CurrCRUDState)
        {
            string[] Privilege = CurrCRUDState.Split(new string[] { "|" }, StringSplitOptions.None);
            crud = Privilege[0];
            AcctType = Convert.ToInt32(Privilege[1]);
            AllowNominationChange = Convert.ToBoolean(Privilege[2]);
            AllowDpNominationChange = Convert.ToBoolean(Privilege[3]);
            EditStatus = Privilege[4];
            PanUrl = Privilege[5];
            return true;
        }

        /// <summary>
        /// Writes p into IsReadOnly on the named section's model, so true locks and false unlocks.
        /// An unknown name does nothing. The model for the chosen section has to be set.
        /// </summary>
        private void EnbaleControls(bool p, string control)
        {
            switch (control)
            {
                case "Nominee":
                    DataContextSource.IsReadOnly = p;
                    break;
                case "NomineeGuardian":
                    DataContextSourceGuardian.IsReadOnly = p;
                    break;
                case "NomineeDp":
                    DataContextSourceDp.IsReadOnly = p;
                    break;
                case "NomineeDpGuardian":
                    DataContextSourceGuardianDp.IsReadOnly = p;
                    break;
            }
        }

        /// <summary>
        /// Calls the service only while the country list is empty. The busy indicator runs until
        /// the completion handler stops it.
        /// </summary>
        private void FillDetails()
        {
            if (lstCountry.Count <= 0)
            {
                base.ShowTimer = true;
                _Proxy = ServiceFactory.CreateDayToDayClient();
                _Proxy.getAddCountryStateAddProofAsync(0);
                _Proxy.getAddCountryStateAddProofCompleted += _Proxy_getAddCountryStateAddProofCompleted;
            }
        }

        /// <summary>
        /// Binds the shared country and state lists to one section's pickers, using each item's
        /// NomineeCountry or NomineeState as both display and value, and sets the country selection
        /// to "INDIA". All four sections bind the same list instances. An unknown name binds
        /// nothing.
        /// </summary>
        private void FillData(string p)
        {
            switch (p)
            {
                case "Nominee":
                    cbNominationCountry.ItemsSource = lstCountry;
                    cbNominationCountry.DisplayMember = "NomineeCountry";
                    cbNominationCountry.ValueMember = "NomineeCountry";
                    cbNominationCountry.SelectedItem = "INDIA";

                    cbNominationState.ItemsSource = lstState;
                    cbNominationState.DisplayMember = "NomineeState";
                    cbNominationState.ValueMember = "NomineeState";

                    break;
                case "NomineeGuardian":
                    cbNomineeGuardianCountry.ItemsSource = lstCountry;
                    cbNomineeGuardianCountry.DisplayMember = "NomineeCountry";
                    cbNomineeGuardianCountry.ValueMember = "NomineeCountry";
                    cbNomineeGuardianCountry.SelectedItem = "INDIA";

                    cbNomineeGuardianState.ItemsSource = lstState;
                    cbNomineeGuardianState.DisplayMember = "NomineeState";
                    cbNomineeGuardianState.ValueMember = "NomineeState";
                    break;
                case "NomineeDp":
                    cbNominationCountryDp.ItemsSource = lstCountry;
                    cbNominationCountryDp.DisplayMember = "NomineeCountry";
                    cbNominationCountryDp.ValueMember = "NomineeCountry";
                    cbNominationCountryDp.SelectedItem = "INDIA";

                    cbNominationStateDp.ItemsSource = lstState;
                    cbNominationStateDp.DisplayMember = "NomineeState";
                    cbNominationStateDp.ValueMember = "NomineeState";
                    break;
                case "NomineeDpGuardian":
                    cbNomineeGuardianCountryDp.ItemsSource = lstCountry;
                    cbNomineeGuardianCountryDp.DisplayMember = "NomineeCountry";
                    cbNomineeGuardianCountryDp.ValueMember = "NomineeCountry";
                    cbNomineeGuardianCountryDp.SelectedItem = "INDIA";

                    cbNomineeGuardianStateDp.ItemsSource = lstState;
                    cbNomineeGuardianStateDp.DisplayMember = "NomineeState";
                    cbNomineeGuardianStateDp.ValueMember = "NomineeState";
                    break;
            }
        }

        /// <summary>
        /// Marks or unmarks one section's input fields as required through MyControlManager. An
        /// unknown name does nothing. The DP guardian group includes a relation field, which the
        /// trading guardian group does not.
        /// </summary>
        public void SetisRequiredNominee(bool IsRequired, string OptionName)
        {
            switch (OptionName)
            {
                case "Nominee":
                    MyControlManager.SetIsRequired(NomineName, IsRequired);
                    MyControlManager.SetIsRequired(NomineRelation, IsRequired);
                    MyControlManager.SetIsRequired(dNomineeDob, IsRequired);
                    MyControlManager.SetIsRequired(NomineRelation, IsRequired);
                    MyControlManager.SetIsRequired(NomineAdress1, IsRequired);
                    MyControlManager.SetIsRequired(cbNominationCountry, IsRequired);
                    MyControlManager.SetIsRequired(cbNominationState, IsRequired);
                    MyControlManager.SetIsRequired(NomineCity, IsRequired);
                    MyControlManager.SetIsRequired(NominePinCode, IsRequired);
                    break;
                case "NomineeGuardian":
                    MyControlManager.SetIsRequired(NomineGuardianName, IsRequired);
                    MyControlManager.SetIsRequired(NomineGuardianAddress1, IsRequired);
                    MyControlManager.SetIsRequired(cbNomineeGuardianCountry, IsRequired);
                    MyControlManager.SetIsRequired(cbNomineeGuardianState, IsRequired);
                    MyControlManager.SetIsRequired(NomineGuardianCity, IsRequired);
                    MyControlManager.SetIsRequired(NomineGuardianPinCode, IsRequired);
                    break;
                case "NomineeDp":
                    MyControlManager.SetIsRequired(NomineNameDp, IsRequired);
                    MyControlManager.SetIsRequired(NomineRelationDp, IsRequired);
                    MyControlManager.SetIsRequired(dNomineeDobDp, IsRequired);
                    MyControlManager.SetIsRequired(NomineRelationDp, IsRequired);
                    MyControlManager.SetIsRequired(NomineAdress1Dp, IsRequired);
                    MyControlManager.SetIsRequired(cbNominationCountryDp, IsRequired);
                    MyControlManager.SetIsRequired(cbNominationStateDp, IsRequired);
                    MyControlManager.SetIsRequired(NomineCityDp, IsRequired);
                    MyControlManager.SetIsRequired(NominePinCodeDp, IsRequired);
                    break;
                case "NomineeDpGuardian":
                    MyControlManager.SetIsRequired(NomineGuardianNameDp, IsRequired);
                    MyControlManager.SetIsRequired(NomineGuardianAddress1Dp, IsRequired);
                    MyControlManager.SetIsRequired(NomineGuardianRelationDp, IsRequired);
                    MyControlManager.SetIsRequired(cbNomineeGuardianCountryDp, IsRequired);
                    MyControlManager.SetIsRequired(cbNomineeGuardianStateDp, IsRequired);
                    MyControlManager.SetIsRequired(NomineGuardianCityDp, IsRequired);
                    MyControlManager.SetIsRequired(NomineGuardianPinCodeDp, IsRequired);
                    break;
            }
        }

        /// <summary>
        /// Fills both lists from the load reply: container 0 holds the countries and container 1
        /// the states. Pickers that FillData bound earlier keep pointing at the previous list
        /// instances, because the fields are replaced with new ones.
        /// </summary>
        void _Proxy_getAddCountryStateAddProofCompleted(object sender, getAddCountryStateAddProofCompletedEventArgs e)
        {
            base.ShowTimer = false;
            // Detaching first means a later load through this client does not run the handler
            // twice.
            _Proxy.getAddCountryStateAddProofCompleted -= _Proxy_getAddCountryStateAddProofCompleted;
            List<ListContainer> lstcontainer = new List<ListContainer>();

            // Nothing is replaced unless DeCompressor.Execute accepts the result, so the lists
            // stay empty when the call fails.
            if (DeCompressor.Execute(e.Result, e.Error, out lstcontainer))
            {
                if (lstcontainer != null)
                {
                    if (lstcontainer.Count > 0)
                    {
                        lstCountry = DeCompressor.Execute<List<modCountry>>(lstcontainer[0].ListItem);
                        lstState = DeCompressor.Execute<List<modState>>(lstcontainer[1].ListItem);
                    }
                }

            }
        }

        /// <summary>
        /// Returns an empty title. The members below likewise return null or do nothing.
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

        #region Trading Functionality
        /// <summary>
        /// When the trading nominee change is open, unchecking clears the DP nominee's fields, sets
        /// its date to the current moment and sets its minor value to 0. The guardian models are
        /// not touched.
        /// </summary>
        private void chknomineeTrading_Unchecked(object sender, RoutedEventArgs e)
        {
            if (crud.Equals("Edit") || crud.Equals("Add"))
            {
                if (DataContextSource.NomineeChange)
                {
                    DataContextSourceDp.NomineeDpName = null;
                    DataContextSourceDp.NomineeDpPan = null;
                    DataContextSourceDp.NomineeDpRelationShip = null;
                    // DateTime.Now includes the time of day, unlike the Today field used by the
                    // age checks.
                    DataContextSourceDp.NomineeDpDate = DateTime.Now;
                    DataContextSourceDp.NomineeDpMinor = 0;
                    DataContextSourceDp.NomineeDpAddress1 = null;
                    DataContextSourceDp.NomineeDpAddress2 = null;
                    DataContextSourceDp.NomineeDpAddress3 = null;
                    DataContextSourceDp.NomineeDpCountry = null;
                    DataContextSourceDp.NomineeDpState = null;
                    DataContextSourceDp.NomineeDpCity = null;
                    DataContextSourceDp.NomineeDpPinCode = null;
                    DataContextSourceDp.NomineeDpResi = null;
                    DataContextSourceDp.NomineeDpFax = null;
                    DataContextSourceDp.NomineeDpMobile = null;
                    DataContextSourceDp.NomineeDpPrimaryEmail = null;
                }
            }
        }

        /// <summary>
        /// While the trading change is open, copies the trading nominee into the DP nominee field
        /// by field, including the minor value and the email. The copy is a snapshot taken at the
        /// moment the box is checked, so later trading edits are not carried over. Guardian details
        /// are not copied.
        /// </summary>
        private void chknomineeTrading_Checked(object sender, RoutedEventArgs e)
        {
            if (crud.Equals("Edit") || crud.Equals("Add"))
            {
                if (DataContextSource.NomineeChange)
                {
                    DataContextSourceDp.NomineeDpName = DataContextSource.NomineeName;
                    DataContextSourceDp.NomineeDpPan = DataContextSource.NomineePan;
                    DataContextSourceDp.NomineeDpRelationShip = DataContextSource.NomineeRelationShip;
                    DataContextSourceDp.NomineeDpDate = DataContextSource.NomineeDate;
                    DataContextSourceDp.NomineeDpMinor = DataContextSource.NomineeMinor;
                    DataContextSourceDp.NomineeDpAddress1 = DataContextSource.NomineeAddress1;
                    DataContextSourceDp.NomineeDpAddress2 = DataContextSource.NomineeAddress2;
                    DataContextSourceDp.NomineeDpAddress3 = DataContextSource.NomineeAddress3;
                    DataContextSourceDp.NomineeDpCountry = DataContextSource.NomineeCountry;
                    DataContextSourceDp.NomineeDpState = DataContextSource.NomineeState;
                    DataContextSourceDp.NomineeDpCity = DataContextSource.NomineeCity;
                    DataContextSourceDp.NomineeDpPinCode = DataContextSource.NomineePinCode;
                    DataContextSourceDp.NomineeDpResi = DataContextSource.NomineeResi;
                    DataContextSourceDp.NomineeDpFax = DataContextSource.NomineeFax;
                    DataContextSourceDp.NomineeDpMobile = DataContextSource.NomineeMobile;
                    DataContextSourceDp.NomineeDpPrimaryEmail = DataContextSource.primaryEmail;
                }
            }
        }
        #endregion

        /// <summary>
        /// The check boxes live in header DataTemplates, so they cannot be named in code-behind.
        /// The handlers are wired up when each box loads, and detached first, so a second Loaded
        /// event, for example after re-templating, does not attach them twice.
        /// </summary>
        private void chkNominee_Loaded(object sender, RoutedEventArgs e)
        {
            this.mcheckEdit = (CheckEdit)sender;
            mcheckEdit.Checked -= chkNominee_Checked;
            mcheckEdit.Unchecked -= chkNominee_Unchecked;
            mcheckEdit.Checked += chkNominee_Checked;
            mcheckEdit.Unchecked += chkNominee_Unchecked;
        }

        /// <summary>
        /// Same detach-then-attach wiring for the trading guardian box. mcheckEditGuard always
        /// holds the box loaded most recently.
        /// </summary>
        private void chkNomineeGuardian_Loaded(object sender, RoutedEventArgs e)
        {
            this.mcheckEditGuard = (CheckEdit)sender;
            mcheckEditGuard.Checked -= chkNomineeGuardian_Checked;
            mcheckEditGuard.Unchecked -= chkNomineeGuardian_Unchecked;
            mcheckEditGuard.Checked += chkNomineeGuardian_Checked;
            mcheckEditGuard.Unchecked += chkNomineeGuardian_Unchecked;
        }

        /// <summary>
        /// Wires the DP nominee box and keeps it in mcheckEdit1.
        /// </summary>
        private void chkNomineeDp_Loaded(object sender, RoutedEventArgs e)
        {
            this.mcheckEdit1 = (CheckEdit)sender;
            mcheckEdit1.Checked -= chkNomineeDp_Checked;
            mcheckEdit1.Unchecked -= chkNomineeDp_Unchecked;
            mcheckEdit1.Checked += chkNomineeDp_Checked;
            mcheckEdit1.Unchecked += chkNomineeDp_Unchecked;
        }

        /// <summary>
        /// Wires the copy and clear handlers for the box that mirrors the trading nominee into the
        /// DP nominee. The box is kept in mcheckEdit2.
        /// </summary>
        private void chknomineeTrading_Loaded(object sender, RoutedEventArgs e)
        {
            this.mcheckEdit2 = (CheckEdit)sender;
            mcheckEdit2.Checked -= chknomineeTrading_Checked;
            mcheckEdit2.Unchecked -= chknomineeTrading_Unchecked;
            mcheckEdit2.Checked += chknomineeTrading_Checked;
            mcheckEdit2.Unchecked += chknomineeTrading_Unchecked;
        }

        /// <summary>
        /// Wires the DP guardian box and keeps it in mcheckEditGuard1.
        /// </summary>
        private void chkNomineeGuardianDp_Loaded(object sender, RoutedEventArgs e)
        {
            this.mcheckEditGuard1 = (CheckEdit)sender;
            mcheckEditGuard1.Checked -= chkNomineeGuardianDp_Checked;
            mcheckEditGuard1.Unchecked -= chkNomineeGuardianDp_Unchecked;
            mcheckEditGuard1.Checked += chkNomineeGuardianDp_Checked;
            mcheckEditGuard1.Unchecked += chkNomineeGuardianDp_Unchecked;
        }
    }
}
