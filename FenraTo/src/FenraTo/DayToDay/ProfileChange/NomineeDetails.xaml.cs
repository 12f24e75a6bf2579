/*
 * Code-behind for a WPF user control that edits nominee details in four bound forms: the main
 * nominee, its guardian, a Dp nominee and a Dp guardian, each backed by a model object exposed
 * through a DataContextSource property. The host calls EnableControls first with a "$#$"-separated
 * state string. The operation name, nomination type flag and minor flags it stores then steer the
 * checkbox, birth-date and country handlers. Checking a form's checkbox makes its model editable,
 * binds country and state lists and marks its fields required, and unchecking reverses that.
 * Birth-date handlers count days to today to toggle the guardian parts, while PAN buttons call an
 * authentication service asynchronously and show the parsed reply.
 */
using AppControls;
using DevExpress.Xpf.Editors;
using FenraTo.AuthenticationProxy;
using FenraTo.DayToDayProxy;
using Microsoft.VisualBasic;
using Model;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media.Animation;

namespace FenraTo.DayToDay.ProfileChange
{
    /// <summary>
    /// Interaction logic for NomineeDetails.xaml
    /// </summary>
    public partial class NomineeDetails : BaseControl, IBaseControl
    {
        #region Class Level Declaration

        /// <summary>
        /// Supplies the Prefix list given to all four prefix combos in the constructor, and the
        /// popup behaviour that PopupOpenedEvent forwards to.
        /// </summary>
        StaticCollection allcontents = new StaticCollection();
        /// <summary>
        /// Operation name taken from the first field of the EnableControls string. Handlers compare
        /// it with the Add, Update and Modify names of CRUDOperation; before EnableControls runs it
        /// is empty and matches none of them.
        /// </summary>
        string currCrudOpr = string.Empty;
        public bool NomineeDetailsLoaded = false;
        #region Proxy For Nominee Country State
        /// <summary>
        /// Client for the country/state request, kept in a field so the completion handler can
        /// detach itself from the same instance it was attached to.
        /// </summary>
        DayToDayServiceClient _Proxy = null;
        #endregion

        #region Proxy For GetDetail Any
        /// <summary>
        /// Sixth EnableControls field. btnPanCheck_Click calls the PAN service only when this is
        /// neither blank nor white space.
        /// </summary>
        string IPVERIFICATION = string.Empty;
        /// <summary>
        /// A new client is created on each PAN check; the completion handler unsubscribes from
        /// whichever instance this field holds when it runs.
        /// </summary>
        AuthenticationServiceClient _PanProxy = null;
        #endregion

        #region Proxy For Nominee Country State
        /// <summary>
        /// Replaced by the first list decoded in the country/state completion handler.
        /// BindCountryState starts the request only while this list is empty, and BindingValue
        /// hands this same instance to every country combo.
        /// </summary>
        List<modCountry> NomineeCountry = new List<modCountry>();
        /// <summary>
        /// Second decoded list, shared by all four state combos through BindingValue.
        /// </summary>
        List<modState> NomineeState = new List<modState>();
        /// <summary>
        /// Captured once when the control is created and used as "today" by all four birth-date
        /// checks, so their comparisons stay fixed for the control's lifetime even if it stays open
        /// past midnight.
        /// </summary>
        DateTime currDate = DateTime.Today;
        #endregion


        #region Enable Control
        /// <summary>
        /// Third EnableControls field; decides which operations chkNominee_Checked lets unlock the
        /// main form.
        /// </summary>
        bool AccNomineeIndivMinor = false;
        /// <summary>
        /// Set by DateEdit_LostFocus from the nominee's age in days, not by the host; the guardian
        /// checkbox handlers read it to decide whether the guardian form becomes editable.
        /// </summary>
        bool AccNomineeIndivMinor1 = false;
        /// <summary>
        /// These five fields hold the checkboxes whose Loaded handlers re-attach Checked and
        /// Unchecked events; each Loaded handler overwrites its field with the sender.
        /// </summary>
        public CheckEdit mcheckEdit = null;
        public CheckEdit mcheckEdit1 = null;
        public CheckEdit mcheckEditGuard = null;
        public CheckEdit mcheckEditGuard1 = null;
        public CheckEdit mcheckEdit2 = null;
        /// <summary>
        /// Second EnableControls field, parsed as an integer. Values 2 and 4 block the main and
        /// guardian form handlers, and value 1 blocks the Dp handlers; in a blocked case Add or
        /// Update only get the "Mandatory details are already captured." message.
        /// </summary>
        int NominationTypeFlag = 0;
        /// <summary>
        /// Fourth EnableControls field; does for chkNomineeDp_Checked what AccNomineeIndivMinor
        /// does for the main form.
        /// </summary>
        bool FolioNomineeIvidMinor = false;
        /// <summary>
        /// Set by dNomineeDobDp_LostFocus from the Dp nominee's age; read by the Dp guardian
        /// checkbox handlers.
        /// </summary>
        bool FolioNomineeIvidMinor1 = false;
        /// <summary>
        /// Fifth EnableControls field, inserted verbatim into the "already captured in Account
        /// Opening Form" message.
        /// </summary>
        string NomineeIndividual_Minor = string.Empty;
        #endregion
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the NomineeDetails UserControl class.
        /// </summary>
        public NomineeDetails()
        {
            // Must run first because the following lines use the named editors and combos created
            // from the XAML.
            this.InitializeComponent();

            // Formats today minus 100 years as dd/MM/yyyy and parses it back with the same
            // pattern, giving a date-only lower bound; with MaxValue at today, a birth date is
            // limited to the last 100 years. All four birth-date editors get the same bounds.
            this.dNomineeBirthDate.MinValue = DateTime.ParseExact(DateTime.Today.AddYears(-100).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), "dd/MM/yyyy", new CultureInfo("en-GB"));
            this.dNomineeBirthDate.MaxValue = DateTime.Today;

            this.dNomineeBirthDateDp.MinValue = DateTime.ParseExact(DateTime.Today.AddYears(-100).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), "dd/MM/yyyy", new CultureInfo("en-GB"));
            this.dNomineeBirthDateDp.MaxValue = DateTime.Today;

            this.dNomineeGuardianBirthDate.MinValue = DateTime.ParseExact(DateTime.Today.AddYears(-100).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), "dd/MM/yyyy", new CultureInfo("en-GB"));
            this.dNomineeGuardianBirthDate.MaxValue = DateTime.Today;

            this.dNomineeGuardianBirthDateDp.MinValue = DateTime.ParseExact(DateTime.Today.AddYears(-100).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), "dd/MM/yyyy", new CultureInfo("en-GB"));
            this.dNomineeGuardianBirthDateDp.MaxValue = DateTime.Today;

            // Starts the asynchronous country/state request. A BindingValue call made before the
            // reply arrives binds the empty initial lists, and the reply later replaces the list
            // fields without rebinding combos that already hold the old instances.
            BindCountryState();

            // The chained assignment gives all four prefix combos one shared list; the next two
            // lines use "Code" for both display and value, so the selected value is the code text
            // itself.
            cbNomineePrefix.ItemsSource = cbNomineePrefixDp.ItemsSource = cbNomineeGuardianPrefix.ItemsSource = cbNomineeGuardianPrefixDp.ItemsSource = allcontents.Prefix;
            cbNomineePrefix.DisplayMember = cbNomineePrefixDp.DisplayMember = cbNomineeGuardianPrefix.DisplayMember = cbNomineeGuardianPrefixDp.DisplayMember = "Code";
            cbNomineePrefix.ValueMember = cbNomineePrefixDp.ValueMember = cbNomineeGuardianPrefix.ValueMember = cbNomineeGuardianPrefixDp.ValueMember = "Code";

        }
        #endregion

        #region Property
        /// <summary>
        /// Model of the main nominee form, read back from lcNomineeDetails.DataContext. The as-cast
        /// yields null when nothing or another type is set, and handlers such as
        /// chkNominee_Unchecked use it directly, so the host has to assign it before those handlers
        /// fire.
        /// </summary>
        public modProfileNominationChange DataContextSource
        {
            get
            {
                return (lcNomineeDetails.DataContext as modProfileNominationChange);
            }

            set
            {
                // Below two line will reset the Binding on TextBox
                this.lcNomineeDetails.DataContext = null;
                this.lcNomineeDetails.DataContext = value;
            }
        }

        /// <summary>
        /// Guardian model for the main nominee. DateEdit_LostFocus creates an empty one when none
        /// is set, so the guardian handlers have an object to write NomineeGuardianChange and
        /// IsReadOnly to.
        /// </summary>
        public modProfileNominationGuardian DataContextSourceGuardian
        {
            get
            {
                return (lgNomineeGuardian.DataContext as modProfileNominationGuardian);
            }

            set
            {
                // Below two line will reset the Binding on TextBox
                this.lgNomineeGuardian.DataContext = null;
                this.lgNomineeGuardian.DataContext = value;
            }
        }

        /// <summary>
        /// Dp nominee model; chknomineeTrading_Checked copies the main nominee into it, and
        /// chknomineeTrading_Unchecked blanks it again.
        /// </summary>
        public modProfileNominationDpChange DataContextSourceDp
        {
            get
            {
                return (lgNomineeDp.DataContext as modProfileNominationDpChange);
            }

            set
            {
                // Below two line will reset the Binding on TextBox
                this.lgNomineeDp.DataContext = null;
                this.lgNomineeDp.DataContext = value;
            }
        }

        /// <summary>
        /// Dp guardian model; dNomineeDobDp_LostFocus creates an empty one when none is set.
        /// </summary>
        public modProfileNominationDpGuardian DataContextSourceGuardianDp
        {
            get
            {
                return (lgNomineeGuardianDp.DataContext as modProfileNominationDpGuardian);
            }

            set
            {
                // Below two line will reset the Binding on TextBox
                this.lgNomineeGuardianDp.DataContext = null;
                this.lgNomineeGuardianDp.DataContext = value;
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Return Customer Title
        /// </summary>
        public string GetTitle()
        {
            // Gives the host an empty title string.
            return "";
        }

        /// <summary>
        /// Set Nominee Details source.
        /// </summary>
        /// <param name="CurrCRUDState"></param>
        /// <returns></returns>
        public bool EnableControls(string CurrCRUDState)
        {
            // The state string carries six "$#$"-separated fields: operation, nomination type
            // flag, two booleans, message text and the PAN verification setting. For example
            // "Add$#$3$#$false$#$true$#$Joint$#$Y" gives operation Add, flag 3,
            // AccNomineeIndivMinor false and FolioNomineeIvidMinor true. Fewer than six fields
            // throws IndexOutOfRangeException, and text that is not a number or a boolean throws
            // from Convert.
            string currCrudOprr = CurrCRUDState.Split(new string[] { "$#$" }, StringSplitOptions.None)[0];
            this.currCrudOpr = currCrudOprr;
            NominationTypeFlag = Convert.ToInt32(CurrCRUDState.Split(new string[] { "$#$" }, StringSplitOptions.None)[1]);
            AccNomineeIndivMinor = Convert.ToBoolean(CurrCRUDState.Split(new string[] { "$#$" }, StringSplitOptions.None)[2]);
            FolioNomineeIvidMinor = Convert.ToBoolean(CurrCRUDState.Split(new string[] { "$#$" }, StringSplitOptions.None)[3]);
            NomineeIndividual_Minor = CurrCRUDState.Split(new string[] { "$#$" }, StringSplitOptions.None)[4];
            IPVERIFICATION = CurrCRUDState.Split(new string[] { "$#$" }, StringSplitOptions.None)[5];
            // The result is true whenever parsing succeeds; a bad string ends in an exception
            // instead of false.
            return true;
        }

        #region Nominee Control Method
        /// <summary>
        /// Event fires when the Nominee Checkbox is checked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkNominee_Checked(object sender, RoutedEventArgs e)
        {
            // With flag 2 or 4 no editing of the main form happens; only the message in the else
            // branch can run.
            if (this.NominationTypeFlag != 2 && this.NominationTypeFlag != 4)
            {
                // With AccNomineeIndivMinor false only Add unlocks the form. Modify locks it and
                // shows an operation-not-allowed error, and Update falls through both branches and
                // changes nothing.
                if (AccNomineeIndivMinor == false)
                {
                    if (currCrudOpr.Equals(CRUDOperation.Add.ToString()))
                    {
                        // NomineeChange true is what chknomineeTrading and TextEdit_LostFocus test
                        // before touching the main form's data; then the form is made editable,
                        // given its country and state lists and marked required.
                        DataContextSource.NomineeChange = true;
                        enabledisablereadonly(false, "Sourceform");
                        BindingValue("Sourceform");
                        SetisRequiredNominee(true, "Sourceform");
                    }
                    else if (currCrudOpr.Equals(CRUDOperation.Modify.ToString()))
                    {
                        // Modify resets the change flag and locks the form before the error is
                        // shown, so a box checked under Modify leaves nothing editable.
                        if (DataContextSource != null)
                            DataContextSource.NomineeChange = false;
                        enabledisablereadonly(true, "Sourceform");
                        MyMessageBox dialog = MyMessageHelper.ShowError(currCrudOpr + CRUDMessage.OperationUnAllow.GetStringValue());
                        SetisRequiredNominee(false, "Sourceform");
                    }
                }
                else if (AccNomineeIndivMinor == true)
                {
                    // With the flag true the rule flips: Update unlocks the form, Add only tells
                    // the user the details already exist from the account opening form, and any
                    // other operation locks the form with an error.
                    if (currCrudOpr.Equals(CRUDOperation.Update.ToString()))
                    {
                        DataContextSource.NomineeChange = true;
                        enabledisablereadonly(false, "Sourceform");
                        BindingValue("Sourceform");
                        SetisRequiredNominee(true, "Sourceform");
                    }
                    else if (currCrudOpr.Equals(CRUDOperation.Add.ToString()))
                    {
                        MyMessageBox dialog = MyMessageHelper.ShowMessage("For " + NomineeIndividual_Minor + ", Required details are already captured in Account Opening Form as Nominee is indicated as Yes", null);
                    }
                    else
                    {
                        if (DataContextSource != null)
                            DataContextSource.NomineeChange = false;
                        enabledisablereadonly(true, "Sourceform");
                        MyMessageBox ddialog = MyMessageHelper.ShowError(currCrudOpr + CRUDMessage.OperationUnAllow.GetStringValue());
                        SetisRequiredNominee(false, "Sourceform");
                    }
                }
            }
            else
            {
                // Under flag 2 or 4, Add and Update only get a notice; the checkbox stays checked
                // but the form is not unlocked.
                if (currCrudOpr.Equals(CRUDOperation.Add.ToString()) || currCrudOpr.Equals(CRUDOperation.Update.ToString()))
                {
                    MyMessageBox showmsg = MyMessageHelper.ShowMessage("Mandatory details are already captured.", null);
                }
            }
        }

        /// <summary>
        /// Event fires when the Nominee Checkbox is Unchecked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkNominee_Unchecked(object sender, RoutedEventArgs e)
        {
            // Only Add and Update undo the checked state; under flag 2 or 4, or another operation,
            // unchecking leaves the model and required flags as they were.
            if (this.NominationTypeFlag != 2 && this.NominationTypeFlag != 4)
            {
                if (currCrudOpr.Equals(CRUDOperation.Add.ToString()) || currCrudOpr.Equals(CRUDOperation.Update.ToString()))
                {
                    DataContextSource.NomineeChange = false;
                    enabledisablereadonly(true, "Sourceform");
                    SetisRequiredNominee(false, "Sourceform");
                }
            }
        }

        /// <summary>
        /// Event fires when the Nominee Guardian Checkbox is checked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkNomineeGuardian_Checked(object sender, RoutedEventArgs e)
        {
            // Same gate as the main form: flags 2 and 4 block the guardian form.
            if (!(this.NominationTypeFlag == 2) && !(this.NominationTypeFlag == 4))
            {
                if (currCrudOpr.Equals(CRUDOperation.Add.ToString()) || currCrudOpr.Equals(CRUDOperation.Update.ToString()))
                {
                    // The guardian form is editable only when DateEdit_LostFocus found the nominee
                    // a minor; otherwise it is forced read-only and not required even though the
                    // box is checked. BindingValue runs in both branches, so the guardian combos
                    // get their lists either way.
                    if (AccNomineeIndivMinor1.Equals(true))
                    {
                        DataContextSourceGuardian.NomineeGuardianChange = true;
                        enabledisablereadonly(false, "Guardian");
                        BindingValue("Guardian");
                        SetisRequiredNominee(true, "Guardian");
                    }
                    else if (AccNomineeIndivMinor1.Equals(false))
                    {
                        DataContextSourceGuardian.NomineeGuardianChange = false;
                        BindingValue("Guardian");
                        enabledisablereadonly(true, "Guardian");
                        SetisRequiredNominee(false, "Guardian");
                    }
                }
                else
                {
                    // Operations other than Add and Update lock the guardian form and report the
                    // operation as not allowed.
                    if (DataContextSourceGuardian != null)
                        DataContextSourceGuardian.NomineeGuardianChange = false;
                    enabledisablereadonly(true, "Guardian");
                    SetisRequiredNominee(false, "Guardian");
                    MyMessageBox dialog = MyMessageHelper.ShowError(currCrudOpr + CRUDMessage.OperationUnAllow.GetStringValue());
                }
            }
            else
            {
                // Under flag 2 or 4 the guardian form is left as it is and only a notice is shown
                // for Add or Update.
                if (currCrudOpr.Equals(CRUDOperation.Add.ToString()) || currCrudOpr.Equals(CRUDOperation.Update.ToString()))
                {
                    MyMessageBox showmsg = MyMessageHelper.ShowMessage("Mandatory details are already captured.", null);
                }
            }
        }

        /// <summary>
        /// Event fires when the Nominee Guardian Checkbox is Unchecked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkNomineeGuardian_Unchecked(object sender, RoutedEventArgs e)
        {
            if (!(this.NominationTypeFlag == 2) && !(this.NominationTypeFlag == 4))
            {
                // This branch and the next apply the same reset; together they cover Add and
                // Update for either value of AccNomineeIndivMinor1.
                if (((currCrudOpr.Equals(CRUDOperation.Add.ToString()) || currCrudOpr.Equals(CRUDOperation.Update.ToString())) && AccNomineeIndivMinor1.Equals(true)))
                {
                    DataContextSourceGuardian.NomineeGuardianChange = false;
                    enabledisablereadonly(true, "Guardian");
                    SetisRequiredNominee(false, "Guardian");
                }
                else if (((currCrudOpr.Equals(CRUDOperation.Add.ToString()) || currCrudOpr.Equals(CRUDOperation.Update.ToString())) && AccNomineeIndivMinor1.Equals(false)))
                {
                    DataContextSourceGuardian.NomineeGuardianChange = false;
                    enabledisablereadonly(true, "Guardian");
                    SetisRequiredNominee(false, "Guardian");
                }
            }
        }

        /// <summary>
        /// Event fires when the Nominee Birthdate keyboard focus is remove.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DateEdit_LostFocus(object sender, RoutedEventArgs e)
        {
            // The handler parses dNomineeBirthDate's own text, whichever editor raised the event;
            // the sender is used only for the focus test.
            DateEdit dt = sender as DateEdit;

            // Runs the checks only once keyboard focus has left the whole editor, not when it
            // merely moves between the editor's inner parts.
            if (!dt.IsKeyboardFocusWithin)
            {
                if (!(this.NominationTypeFlag == 2) && !(this.NominationTypeFlag == 4))
                {
                    // An empty date is skipped, so clearing the field does not change the guardian
                    // state.
                    if ((currCrudOpr.Equals(CRUDOperation.Add.ToString()) || currCrudOpr.Equals(CRUDOperation.Update.ToString())) && dNomineeBirthDate.DisplayText != string.Empty)
                    {
                        // DisplayText must match dd/MM/yyyy exactly; any other text makes
                        // ParseExact throw FormatException.
                        DateTime getnomineeDob = DateTime.ParseExact(dNomineeBirthDate.DisplayText, "dd/MM/yyyy", new CultureInfo("en-GB"));

                        if (getnomineeDob <= currDate)
                        {
                            // DateDiff with "d" counts days from birth to currDate. Fewer than
                            // 6575 days counts as minor: a birth date 3000 days ago gives 3000 <
                            // 6575. AccNomineeIndivMinor1 is set before IsChecked, so the Checked
                            // event that the change raises sees the minor flag and unlocks the
                            // guardian form.
                            if (DateAndTime.DateDiff("d", getnomineeDob, currDate, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1) < 6575)
                            {
                                AccNomineeIndivMinor1 = true;

                                chkNomineeGuardian.IsChecked = true;
                                // Disabling the box leaves the guardian choice to the birth date
                                // alone; the user cannot toggle it by hand after this.
                                chkNomineeGuardian.IsEnabled = false;
                                if (DataContextSourceGuardian == null)
                                    DataContextSourceGuardian = new modProfileNominationGuardian();
                            }
                            else
                            {
                                // At 6575 days or more, e.g. 7000, the guardian box is cleared and
                                // locked, and the guardian form is reset to read-only and not
                                // required. The model is created first when missing, so the reset
                                // has an object to write to.
                                AccNomineeIndivMinor1 = false;

                                chkNomineeGuardian.IsChecked = false;
                                chkNomineeGuardian.IsEnabled = false;
                                if (DataContextSourceGuardian == null)
                                    DataContextSourceGuardian = new modProfileNominationGuardian();

                                DataContextSourceGuardian.NomineeGuardianChange = false;
                                enabledisablereadonly(true, "Guardian");
                                SetisRequiredNominee(false, "Guardian");
                            }
                        }
                        else if (getnomineeDob >= currDate)
                        {
                            // Dates before or equal to today are handled above, so this branch
                            // only sees a date after today; it shows a message and leaves the
                            // flags and guardian box as they were.
                            MyMessageHelper.ShowMessage("Nominee date of birth should be less than today !", null);
                        }
                    }
                }
                else
                {
                    // Under flag 2 or 4 the date is not evaluated; Add and Update only get the
                    // notice.
                    if (currCrudOpr.Equals(CRUDOperation.Add.ToString()) || currCrudOpr.Equals(CRUDOperation.Update.ToString()))
                    {
                        MyMessageHelper.ShowMessage("Mandatory details are already captured.", null);
                    }
                }
            }
        }

        /// <summary>
        /// Event fires when the Nominee country keyboard focus is remove.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbNominationCountry_LostFocus(object sender, RoutedEventArgs e)
        {
            if (!(this.NominationTypeFlag == 2) && !(this.NominationTypeFlag == 4))
            {
                // Does nothing until BindingValue has given the country combo a list, so leaving
                // the combo before the box is checked has no effect.
                if (cbNominationCountry.ItemsSource != null)
                {
                    if (DataContextSource.NomineeCountry != null)
                    {
                        // Any country other than "IN" forces the state to "OT", clears the city
                        // and disables the state combo; "IN" re-enables it. A null country leaves
                        // state, city and combo untouched.
                        if (!DataContextSource.NomineeCountry.Equals("IN"))
                        {
                            DataContextSource.NomineeState = "OT";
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
                // Under flag 2 or 4 the country is not checked; Add and Update only get the
                // notice.
                if (currCrudOpr.Equals(CRUDOperation.Add.ToString()) || currCrudOpr.Equals(CRUDOperation.Update.ToString()))
                    MyMessageHelper.ShowMessage("Mandatory details are already captured.", null);
            }
        }

        /// <summary>
        /// Event fires when the Nominee Guardian country keyboard focus is remove.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbNomineeGuardianCountry_LostFocus(object sender, RoutedEventArgs e)
        {
            if (!(this.NominationTypeFlag == 2) && !(this.NominationTypeFlag == 4))
            {
                // Guardian counterpart of cbNominationCountry_LostFocus, writing to the guardian
                // model and its state combo.
                if (cbNomineeGuardianCountry.ItemsSource != null)
                {
                    if (DataContextSourceGuardian.NomineeGuardianCountry != null)
                    {
                        // A non-"IN" guardian country forces state "OT", clears the city and
                        // disables the state combo; "IN" re-enables it.
                        if (!DataContextSourceGuardian.NomineeGuardianCountry.Equals("IN"))
                        {
                            DataContextSourceGuardian.NomineeGuardianState = "OT";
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
                if (currCrudOpr.Equals(CRUDOperation.Add.ToString()) || currCrudOpr.Equals(CRUDOperation.Update.ToString()))
                {
                    MyMessageBox showmsg = MyMessageHelper.ShowMessage("Mandatory details are already captured.", null);
                }
            }
        }

        /// <summary>
        /// Event fires when the Nominee Guardian Birthdate keyboard focus is remove.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NomineGuardianBirthDate_IsKeyboardFocusWithinChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            DateEdit dt = sender as DateEdit;

            // Reacts only when focus has left the editor entirely, as in DateEdit_LostFocus.
            if (!dt.IsKeyboardFocusWithin)
            {
                if (!(this.NominationTypeFlag == 2) && !(this.NominationTypeFlag == 4))
                {
                    // The guardian's date is checked only while the guardian form is in edit mode,
                    // i.e. NomineeGuardianChange is true, and only for Add or Update.
                    if ((currCrudOpr.Equals(CRUDOperation.Add.ToString()) || currCrudOpr.Equals(CRUDOperation.Update.ToString())) && dNomineeGuardianBirthDate.DisplayText != string.Empty && DataContextSourceGuardian.NomineeGuardianChange)
                    {
                        // Parsed with the same dd/MM/yyyy pattern as the nominee date; other text
                        // throws FormatException.
                        DateTime getnomineeDob = DateTime.ParseExact(dNomineeGuardianBirthDate.DisplayText, "dd/MM/yyyy", new CultureInfo("en-GB"));

                        if (getnomineeDob <= currDate)
                        {
                            // A guardian under 6575 days old, e.g. 5000 days, only triggers a
                            // warning anchored to the date editor; the entered date is kept and no
                            // flag changes.
                            if (DateAndTime.DateDiff("d", getnomineeDob, currDate, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1) < 6575)
                            {
                                MyMessageBox dd = MyMessageHelper.ShowMessage("Nominee Guardian should be major,kindly nominate other person!", dNomineeGuardianBirthDate);
                            }
                        }
                        else if (getnomineeDob >= currDate)
                        {
                            // A future guardian birth date likewise only produces a warning
                            // anchored to the editor.
                            MyMessageBox dddd = MyMessageHelper.ShowMessage("Nominee Guardian date of birth should be less than today !", dNomineeGuardianBirthDate);
                        }
                    }
                }
                else
                {
                    if (currCrudOpr.Equals(CRUDOperation.Add.ToString()) || currCrudOpr.Equals(CRUDOperation.Update.ToString()))
                    {
                        MyMessageHelper.ShowMessage("Mandatory details are already captured.", null);
                    }
                }
            }
        }
        #endregion

        #region Nominee Control DataBind
        /// <summary>
        /// Event fires when a Prefix dropdown is opened.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PopupOpenedEvent(object sender, RoutedEventArgs e)
        {
            // Delegates to StaticCollection so every prefix combo shares the same popup behaviour.
            allcontents.PopupOpened(sender, e);
        }

        private void chknomineeTrading_Unchecked(object sender, RoutedEventArgs e)
        {
            // Takes effect only for Add or Update, and only while the main form is in edit mode.
            if (currCrudOpr.Equals(CRUDOperation.Add.ToString()) || currCrudOpr.Equals(CRUDOperation.Update.ToString()))
            {
                if (DataContextSource.NomineeChange)
                {
                    // Undoes chknomineeTrading_Checked: each field copied there is blanked here,
                    // with the date reset to DateTime.Now and the minor flag to 0 instead of null.
                    DataContextSourceDp.NomineeDpName = null;
                    DataContextSourceDp.NomineeDpPan = null;
                    DataContextSourceDp.NomineeDpRelationShip = null;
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

        private void chknomineeTrading_Checked(object sender, RoutedEventArgs e)
        {
            // Same gate as the uncheck handler: Add or Update, and the main form in edit mode.
            if (currCrudOpr.Equals(CRUDOperation.Add.ToString()) || currCrudOpr.Equals(CRUDOperation.Update.ToString()))
            {
                if (DataContextSource.NomineeChange)
                {
                    // Copies the main nominee's 16 fields one-for-one into the Dp model, with
                    // primaryEmail going to NomineeDpPrimaryEmail. NomineeDpChange is not touched,
                    // so whether the Dp form is editable still depends on its own checkbox.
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

        private void chkNominee_Loaded(object sender, RoutedEventArgs e)
        {
            // Removing before adding keeps exactly one subscription per event even when Loaded
            // fires again, for example after the control is re-added to the visual tree; the cast
            // throws if the sender is not a CheckEdit.
            mcheckEdit = (CheckEdit)sender;
            mcheckEdit.Checked -= new RoutedEventHandler(chkNominee_Checked);
            mcheckEdit.Unchecked -= new RoutedEventHandler(chkNominee_Unchecked);
            mcheckEdit.Checked += new RoutedEventHandler(chkNominee_Checked);
            mcheckEdit.Unchecked += new RoutedEventHandler(chkNominee_Unchecked);
        }

        private void chkNomineeGuardian_Loaded(object sender, RoutedEventArgs e)
        {
            // Same detach-then-attach pattern for the guardian checkbox.
            mcheckEditGuard = (CheckEdit)sender;
            mcheckEditGuard.Checked -= new RoutedEventHandler(chkNomineeGuardian_Checked);
            mcheckEditGuard.Unchecked -= new RoutedEventHandler(chkNomineeGuardian_Unchecked);
            mcheckEditGuard.Checked += new RoutedEventHandler(chkNomineeGuardian_Checked);
            mcheckEditGuard.Unchecked += new RoutedEventHandler(chkNomineeGuardian_Unchecked);
        }

        private void chkNomineeDp_Loaded(object sender, RoutedEventArgs e)
        {
            // Same pattern for the Dp nominee checkbox.
            mcheckEdit1 = (CheckEdit)sender;
            mcheckEdit1.Checked -= new RoutedEventHandler(chkNomineeDp_Checked);
            mcheckEdit1.Unchecked -= new RoutedEventHandler(chkNomineeDp_Unchecked);
            mcheckEdit1.Checked += new RoutedEventHandler(chkNomineeDp_Checked);
            mcheckEdit1.Unchecked += new RoutedEventHandler(chkNomineeDp_Unchecked);
        }

        private void chknomineeTrading_Loaded(object sender, RoutedEventArgs e)
        {
            // Same pattern for the checkbox that copies the main nominee into the Dp form.
            mcheckEdit2 = (CheckEdit)sender;
            mcheckEdit2.Checked -= new RoutedEventHandler(chknomineeTrading_Checked);
            mcheckEdit2.Unchecked -= new RoutedEventHandler(chknomineeTrading_Unchecked);
            mcheckEdit2.Checked += new RoutedEventHandler(chknomineeTrading_Checked);
            mcheckEdit2.Unchecked += new RoutedEventHandler(chknomineeTrading_Unchecked);
        }

        private void chkNomineeGuardianDp_Loaded(object sender, RoutedEventArgs e)
        {
            // Same pattern for the Dp guardian checkbox.
            mcheckEditGuard1 = (CheckEdit)sender;
            mcheckEditGuard1.Checked -= new RoutedEventHandler(chkNomineeGuardianDp_Checked);
            mcheckEditGuard1.Unchecked -= new RoutedEventHandler(chkNomineeGuardianDp_Unchecked);
            mcheckEditGuard1.Checked += new RoutedEventHandler(chkNomineeGuardianDp_Checked);
            mcheckEditGuard1.Unchecked += new RoutedEventHandler(chkNomineeGuardianDp_Unchecked);
        }

        #region Nominee DP Method
        private void chkNomineeDp_Checked(object sender, RoutedEventArgs e)
        {
            // The Dp form uses the opposite gate to the main form: flag 1 blocks it, while flags 2
            // and 4 do not.
            if (!(NominationTypeFlag == 1))
            {
                // Mirrors chkNominee_Checked with FolioNomineeIvidMinor: when false, only Add
                // unlocks and Modify locks with an error.
                if (FolioNomineeIvidMinor == false)
                {
                    if (currCrudOpr.Equals(CRUDOperation.Add.ToString()))
                    {
                        // NomineeDpChange true is what TextEdit_LostFocus tests before checking
                        // the Dp email.
                        DataContextSourceDp.NomineeDpChange = true;
                        enabledisablereadonly(false, "SourceformDp");
                        BindingValue("SourceformDp");
                        SetisRequiredNominee(true, "SourceformDp");
                    }
                    else if (currCrudOpr.Equals(CRUDOperation.Modify.ToString()))
                    {
                        if (DataContextSourceDp != null)
                            DataContextSourceDp.NomineeDpChange = false;
                        enabledisablereadonly(true, "SourceformDp");
                        MyMessageBox dialog = MyMessageHelper.ShowError(currCrudOpr + CRUDMessage.OperationUnAllow.GetStringValue());
                        SetisRequiredNominee(false, "SourceformDp");
                    }
                }
                else if (FolioNomineeIvidMinor == true)
                {
                    // When the flag is true, Update unlocks, Add only shows the already-captured
                    // notice, and other operations lock with an error.
                    if (currCrudOpr.Equals(CRUDOperation.Update.ToString()))
                    {
                        DataContextSourceDp.NomineeDpChange = true;
                        enabledisablereadonly(false, "SourceformDp");
                        BindingValue("SourceformDp");
                        SetisRequiredNominee(true, "SourceformDp");
                    }
                    else if (currCrudOpr.Equals(CRUDOperation.Add.ToString()))
                    {
                        MyMessageBox dialog = MyMessageHelper.ShowMessage("For " + NomineeIndividual_Minor + ", Required details are already captured in Account Opening Form as Nominee is indicated as Yes", null);
                    }
                    else
                    {
                        if (DataContextSourceDp != null)
                            DataContextSourceDp.NomineeDpChange = false;
                        enabledisablereadonly(true, "SourceformDp");
                        MyMessageBox dialog = MyMessageHelper.ShowError(currCrudOpr + CRUDMessage.OperationUnAllow.GetStringValue());
                        SetisRequiredNominee(false, "SourceformDp");
                    }
                }
            }
            else
            {
                if (currCrudOpr.Equals(CRUDOperation.Add.ToString()) || currCrudOpr.Equals(CRUDOperation.Update.ToString()))
                {
                    MyMessageBox showmsg = MyMessageHelper.ShowMessage("Mandatory details are already captured.", null);
                }
            }
        }

        /// <summary>
        /// Event fires when the Nominee Checkbox is Unchecked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkNomineeDp_Unchecked(object sender, RoutedEventArgs e)
        {
            if (!(NominationTypeFlag == 1))
            {
                // Only Add and Update reset the Dp form; the null check allows unchecking before a
                // Dp model is assigned.
                if (currCrudOpr.Equals(CRUDOperation.Add.ToString()) || currCrudOpr.Equals(CRUDOperation.Update.ToString()))
                {
                    if (DataContextSourceDp != null)
                        DataContextSourceDp.NomineeDpChange = false;
                    enabledisablereadonly(true, "SourceformDp");
                    SetisRequiredNominee(false, "SourceformDp");
                }
            }
        }

        /// <summary>
        /// Event fires when the Nominee Guardian Checkbox is Unchecked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkNomineeGuardianDp_Unchecked(object sender, RoutedEventArgs e)
        {
            if (!(NominationTypeFlag == 1))
            {
                if (currCrudOpr.Equals(CRUDOperation.Add.ToString()) || currCrudOpr.Equals(CRUDOperation.Update.ToString()))
                {
                    // Both branches apply the same reset, covering either value of
                    // FolioNomineeIvidMinor1.
                    if (FolioNomineeIvidMinor1.Equals(true))
                    {
                        DataContextSourceGuardianDp.NomineeDpGuardianChange = false;
                        enabledisablereadonly(true, "GuardianDp");
                        SetisRequiredNominee(false, "GuardianDp");
                    }
                    else if (FolioNomineeIvidMinor1.Equals(false))
                    {
                        DataContextSourceGuardianDp.NomineeDpGuardianChange = false;
                        enabledisablereadonly(true, "GuardianDp");
                        SetisRequiredNominee(false, "GuardianDp");
                    }
                }
            }
        }

        /// <summary>
        /// Event fires when the Nominee Guardian Checkbox is checked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkNomineeGuardianDp_Checked(object sender, RoutedEventArgs e)
        {
            if (!(NominationTypeFlag == 1))
            {
                // Add and Update decide editability from the age check; every other operation
                // locks the form and reports it as not allowed.
                if (currCrudOpr.Equals(CRUDOperation.Add.ToString()) || currCrudOpr.Equals(CRUDOperation.Update.ToString()))
                {
                    // The Dp guardian form is editable only when dNomineeDobDp_LostFocus marked
                    // the Dp nominee a minor.
                    if (FolioNomineeIvidMinor1.Equals(true))
                    {
                        DataContextSourceGuardianDp.NomineeDpGuardianChange = true;
                        enabledisablereadonly(false, "GuardianDp");
                        SetisRequiredNominee(true, "GuardianDp");
                        BindingValue("GuardianDp");
                    }
                    else if (FolioNomineeIvidMinor1.Equals(false))
                    {
                        // An adult Dp nominee keeps the Dp guardian form read-only and not
                        // required even with the box checked.
                        DataContextSourceGuardianDp.NomineeDpGuardianChange = false;
                        enabledisablereadonly(true, "GuardianDp");
                        SetisRequiredNominee(false, "GuardianDp");
                    }
                }
                else
                {
                    // Operations other than Add and Update lock the Dp guardian form and report
                    // the operation as not allowed.
                    DataContextSourceGuardianDp.NomineeDpGuardianChange = false;
                    enabledisablereadonly(true, "GuardianDp");
                    SetisRequiredNominee(false, "GuardianDp");
                    MyMessageBox dialog = MyMessageHelper.ShowError(currCrudOpr + CRUDMessage.OperationUnAllow.GetStringValue());
                }
            }
            else
            {
                if (currCrudOpr.Equals(CRUDOperation.Add.ToString()) || currCrudOpr.Equals(CRUDOperation.Update.ToString()))
                {
                    MyMessageBox showmsg = MyMessageHelper.ShowMessage("Mandatory details are already captured.", null);
                }
            }
        }

        /// <summary>
        /// Event fires when the Nominee Dp Birthdate keyboard focus is remove.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dNomineeDobDp_LostFocus(object sender, RoutedEventArgs e)
        {
            DateEdit dt = sender as DateEdit;

            // Runs only after focus has left the whole Dp date editor.
            if (!dt.IsKeyboardFocusWithin)
            {
                if (!(NominationTypeFlag == 1))
                {
                    // Empty text is skipped, so clearing the date keeps the current minor state.
                    if ((currCrudOpr.Equals(CRUDOperation.Add.ToString()) || currCrudOpr.Equals(CRUDOperation.Update.ToString())) && dNomineeBirthDateDp.DisplayText != string.Empty)
                    {
                        // Must match dd/MM/yyyy exactly or ParseExact throws FormatException.
                        DateTime getnomineeDob = DateTime.ParseExact(dNomineeBirthDateDp.DisplayText, "dd/MM/yyyy", new CultureInfo("en-GB"));

                        if (getnomineeDob <= currDate)
                        {
                            // Same 6575-day rule as the main form, but it also stores
                            // NomineeDpMinor as 1 or 0 on the Dp model and drives
                            // chkNomineeDpMinor. A birth date 2000 days ago gives 2000 < 6575, so
                            // NomineeDpMinor becomes 1 and the box is checked and locked.
                            if (DateAndTime.DateDiff("d", getnomineeDob, currDate, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1) < 6575)
                            {
                                FolioNomineeIvidMinor1 = true;
                                chkNomineeDpMinor.IsChecked = true;
                                chkNomineeDpMinor.IsEnabled = false;
                                DataContextSourceDp.NomineeDpMinor = 1;
                                if (DataContextSourceGuardianDp == null)
                                    DataContextSourceGuardianDp = new modProfileNominationDpGuardian();
                            }
                            else
                            {
                                // At 6575 days or more, e.g. 9000, NomineeDpMinor becomes 0 and
                                // the Dp guardian form is reset to read-only and not required,
                                // creating its model first when missing.
                                FolioNomineeIvidMinor1 = false;
                                DataContextSourceDp.NomineeDpMinor = 0;
                                chkNomineeDpMinor.IsChecked = false;
                                chkNomineeDpMinor.IsEnabled = false;
                                if (DataContextSourceGuardianDp == null)
                                    DataContextSourceGuardianDp = new modProfileNominationDpGuardian();
                                DataContextSourceGuardianDp.NomineeDpGuardianChange = false;
                                enabledisablereadonly(true, "GuardianDp");
                                SetisRequiredNominee(false, "GuardianDp");
                            }
                        }
                        else if (getnomineeDob >= currDate)
                        {
                            // A date after today only shows a message; NomineeDpMinor and the
                            // minor box keep their earlier values.
                            MyMessageBox dialog = MyMessageHelper.ShowMessage("Nominee date of birth should be less than today !", null);
                        }
                    }
                }
                else
                {
                    if (currCrudOpr.Equals(CRUDOperation.Add.ToString()) || currCrudOpr.Equals(CRUDOperation.Update.ToString()))
                    {
                        MyMessageBox dialog = MyMessageHelper.ShowMessage("Mandatory details are already captured.", null);
                    }
                }
            }
        }

        /// <summary>
        /// Event fires when the Nominee country keyboard focus is remove.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbNominationCountryDp_LostFocus(object sender, RoutedEventArgs e)
        {
            if (!(NominationTypeFlag == 1))
            {
                // Does nothing until BindingValue has bound the Dp country list.
                if (cbNomineeCountryDp.ItemsSource != null)
                {
                    if (DataContextSourceDp.NomineeDpCountry != null)
                    {
                        // A non-"IN" Dp country forces state "OT", clears the city and disables
                        // the Dp state combo; "IN" re-enables it, and null changes nothing.
                        if (!DataContextSourceDp.NomineeDpCountry.Equals("IN"))
                        {
                            DataContextSourceDp.NomineeDpState = "OT";
                            DataContextSourceDp.NomineeDpCity = string.Empty;
                            cbNomineeStateDp.IsEnabled = false;
                        }
                        else
                            cbNomineeStateDp.IsEnabled = true;
                    }
                }
            }
            else
            {
                if (currCrudOpr.Equals(CRUDOperation.Add.ToString()) || currCrudOpr.Equals(CRUDOperation.Update.ToString()))
                    MyMessageHelper.ShowMessage("Mandatory details are already captured.", null);
            }
        }

        /// <summary>
        /// Event fires when the Nominee Guardian country keyboard focus is remove.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbNomineeGuardianCountryDp_LostFocus(object sender, RoutedEventArgs e)
        {
            if (!(NominationTypeFlag == 1))
            {
                // Dp guardian counterpart of the country rule, acting on the Dp guardian model and
                // its state combo.
                if (cbNomineeGuardianCountryDp.ItemsSource != null)
                {
                    if (DataContextSourceGuardianDp.NomineeDpGuardianCountry != null)
                    {
                        // Same rule as the other country handlers: non-"IN" forces state "OT",
                        // clears the city and disables the state combo.
                        if (!DataContextSourceGuardianDp.NomineeDpGuardianCountry.Equals("IN"))
                        {
                            DataContextSourceGuardianDp.NomineeDpGuardianState = "OT";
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
                if (currCrudOpr.Equals(CRUDOperation.Add.ToString()) || currCrudOpr.Equals(CRUDOperation.Update.ToString()))
                {
                    MyMessageBox showmsg = MyMessageHelper.ShowMessage("Mandatory details are already captured.", null);
                }
            }
        }

        /// <summary>
        /// Event fires when the Nominee Guardian Birthdate keyboard focus is remove.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NomineGuardianBirthDateDp_IsKeyboardFocusWithinChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            DateEdit dt = sender as DateEdit;

            if (!dt.IsKeyboardFocusWithin)
            {
                if (!(NominationTypeFlag == 1))
                {
                    // The Dp guardian date is checked only while the Dp guardian form is in edit
                    // mode and the operation is Add or Update.
                    if ((currCrudOpr.Equals(CRUDOperation.Add.ToString()) || currCrudOpr.Equals(CRUDOperation.Update.ToString())) && dNomineeGuardianBirthDateDp.DisplayText != string.Empty && DataContextSourceGuardianDp.NomineeDpGuardianChange)
                    {
                        DateTime getnomineeDob = DateTime.ParseExact(dNomineeGuardianBirthDateDp.DisplayText, "dd/MM/yyyy", new CultureInfo("en-GB"));

                        if (getnomineeDob <= currDate)
                        {
                            // A Dp guardian under 6575 days old only gets a warning anchored to
                            // the editor; the value is kept.
                            if (DateAndTime.DateDiff("d", getnomineeDob, currDate, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1) < 6575)
                            {
                                MyMessageBox dd = MyMessageHelper.ShowMessage("Nominee Guardian should be major,kindly nominate other person!", dNomineeGuardianBirthDateDp);
                            }
                        }
                        else if (getnomineeDob >= currDate)
                        {
                            MyMessageBox d = MyMessageHelper.ShowMessage("Nominee Guardian date of birth should be less than today !", dNomineeGuardianBirthDateDp);
                        }
                    }
                }
                else
                {
                    if (currCrudOpr.Equals(CRUDOperation.Add.ToString()) || currCrudOpr.Equals(CRUDOperation.Update.ToString()))
                    {
                        MyMessageBox dialog = MyMessageHelper.ShowMessage("Mandatory details are already captured.", null);
                    }
                }
            }
        }
        #endregion

        #endregion

        #region Nominee Method
        /// <summary>
        /// Event fires when a PAN check tile is clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPanCheck_Click(object sender, EventArgs e)
        {
            // PAN checks run only for Add or Update; other operations ignore the click.
            if (currCrudOpr.Equals(CRUDOperation.Add.ToString()) || currCrudOpr.Equals(CRUDOperation.Update.ToString()))
            {
                // The sender's Name selects which model's PAN is checked; a name not listed leaves
                // pan empty, so with verification active the user gets the "enter PAN" error.
                string controlName = ((FrameworkElement)sender).Name;
                string pan = string.Empty;

                switch (controlName)
                {
                    case "btnNomineePanCheck":
                        pan = DataContextSource.NomineePan;
                        break;

                    case "btnNomineeGuardianPanCheck":
                        pan = DataContextSourceGuardian.NomineeGuardianPan;
                        break;

                    case "tilNomineeDpPanCheck":
                        pan = DataContextSourceDp.NomineeDpPan;
                        break;

                    case "btnNomineeDpGuardianPanCheck":
                        pan = DataContextSourceGuardianDp.NomineeDpGuardianPan;
                        break;
                }

                // Verification is available only when the sixth EnableControls field is non-blank;
                // otherwise the user is told the option is not activated.
                if (!string.IsNullOrWhiteSpace(IPVERIFICATION))
                {
                    if (!string.IsNullOrWhiteSpace(pan))
                    {

                        // The busy indicator stays on until the completion handler clears it; each
                        // click creates a new client and subscribes the handler to it.
                        ShowTimer = true;
                        _PanProxy = new AuthenticationServiceClient();
                        _PanProxy.getpandetailsAsync(pan);
                        _PanProxy.getpandetailsCompleted += new EventHandler<getpandetailsCompletedEventArgs>(_PanProxy_getpandetailsCompleted);
                    }
                    else
                    {
                        MyMessageBox dialog = MyMessageHelper.ShowError("Please enter PAN Number for PAN Verification.", "PAN Verification", null);
                    }
                }
                else
                {
                    MyMessageBox dialog = MyMessageHelper.ShowError("This Option is not activated for this BackOffice, Please contact LD Admin.", "PAN Verification", null);
                }
            }
        }

        /// <summary>
        /// PAN Verification
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _PanProxy_getpandetailsCompleted(object sender, getpandetailsCompletedEventArgs e)
        {
            // Clears the busy indicator and detaches from the client held in _PanProxy before
            // looking at the reply, so the handler is unsubscribed whether or not the call failed.
            ShowTimer = false;
            _PanProxy.getpandetailsCompleted -= new EventHandler<getpandetailsCompletedEventArgs>(_PanProxy_getpandetailsCompleted);

            // The reply is parsed only when ErrorHandle, given e.Error, returns true.
            if (DeCompressor.ErrorHandle(e.Error, ""))
            {
                string getData = e.Result.ToString();
                // The reply is split on "##": field 0 is a status code, field 2 a status word,
                // fields 1 and 5 are shown as they are, and field 4 follows "Status: ". A reply
                // with fewer than six fields throws IndexOutOfRangeException.
                string[] gettrimdata = getData.Split(new string[] { "##" }, StringSplitOptions.None);
                string IsValid = string.Empty;
                string panstatusFlag = string.Empty;
                // Maps field 0 to text; e.g. "E" becomes "Invalid". A code not listed leaves
                // IsValid empty, so its line in the message is blank.
                switch (gettrimdata[0])
                {
                    case "E":
                        IsValid = "Invalid";
                        break;
                    case "N":
                        IsValid = "Not Available";
                        break;
                    case "F":
                        IsValid = "Fake";
                        break;
                    case "U":
                        IsValid = "Unable to Process";
                        break;
                    case "X":
                        IsValid = "Deactivated";
                        break;
                    case "D":
                        IsValid = "Deceased";
                        break;
                    case "RU":
                        IsValid = "Requires Update";
                        break;
                    case "F2":
                        IsValid = "Fraudulent";
                        break;
                    case "M":
                        IsValid = "Missing";
                        break;
                    case "C":
                        IsValid = "Cancelled";
                        break;
                    case "Valid":
                        IsValid = "Valid";
                        break;
                }

                // Reduces field 2 to Valid or Invalid: "Provisional" and "Not Available" give
                // Invalid, "Valid" and "Active" give Valid, and any other word leaves it empty.
                switch (gettrimdata[2].ToString())
                {
                    case "Provisional":
                        panstatusFlag = "Invalid";
                        break;
                    case "Not Available":
                        panstatusFlag = "Invalid";
                        break;
                    case "Valid":
                        panstatusFlag = "Valid";
                        break;
                    case "Active":
                        panstatusFlag = "Valid";
                        break;
                }

                // Lines are joined with "<br/>" for the message box. For example fields E, A,
                // Active, x, OK, R produce "A<br/>Status: OK<br/>R<br/>Invalid<br/>Valid".
                string panstatvalid = gettrimdata[1] + "<br/>" + "Status: " + gettrimdata[4] + "<br/>" + gettrimdata[5] + "<br/>" + IsValid + "<br/>" + panstatusFlag;
                MyMessageHelper.ShowMessage(panstatvalid, null);
            }
        }
        #endregion

        #region Nominee Validation for Email
        /// <summary>
        /// Event fires when email keyboard focus is remove.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextEdit_LostFocus(object sender, RoutedEventArgs e)
        {
            // The email check applies only to Add and Update, and to each form only while that
            // form is in edit mode.
            if (currCrudOpr.Equals(CRUDOperation.Add.ToString()) || currCrudOpr.Equals(CRUDOperation.Update.ToString()))
            {
                if (!string.IsNullOrWhiteSpace(DataContextSource.primaryEmail) && DataContextSource.NomineeChange)
                {
                    // A backtick anywhere blanks the whole main email, not just the character,
                    // before the error is shown.
                    if (DataContextSource.primaryEmail.Contains('`'))
                    {
                        DataContextSource.primaryEmail = string.Empty;
                        MyMessageBox getEmailError = MyMessageHelper.ShowError("Email address should not have ` Symbol");
                    }
                }

                // Same backtick rule for the Dp email, applied only while the Dp form is editable.
                if (DataContextSourceDp.NomineeDpChange)
                {
                    if (!string.IsNullOrWhiteSpace(DataContextSourceDp.NomineeDpPrimaryEmail) && DataContextSourceDp.NomineeDpChange)
                    {
                        if (DataContextSourceDp.NomineeDpPrimaryEmail.Contains('`'))
                        {
                            DataContextSourceDp.NomineeDpPrimaryEmail = string.Empty;
                            MyMessageBox getEmailErrorDp = MyMessageHelper.ShowError("Email address should not have ` Symbol");
                        }
                    }
                }
            }

        }
        #endregion
        #endregion


        #region NomineeBindingEditFlow
        /// <summary>
        ///  Enable and Disable Read Only
        /// </summary>
        /// <param name="isReadOnly"></param>
        /// <param name="formName"></param>
        /// If true then Read Only, If false then Editable
        private void enabledisablereadonly(bool isReadOnly, string formName)
        {
            // The read-only flag is set on the model object, not on the controls. The key must be
            // one of the four form names used across this class; any other string changes nothing,
            // and the chosen model must already exist.
            switch (formName)
            {
                case "Sourceform":
                    DataContextSource.IsReadOnly = isReadOnly;
                    break;
                case "Guardian":
                    DataContextSourceGuardian.IsReadOnly = isReadOnly;
                    break;
                case "SourceformDp":
                    DataContextSourceDp.IsReadOnly = isReadOnly;
                    break;
                case "GuardianDp":
                    DataContextSourceGuardianDp.IsReadOnly = isReadOnly;
                    break;
            }
        }
        #endregion

        #region Nominee Binding Source control
        /// <summary>
        /// Binding Country State To Nominee Combobox
        /// </summary>
        private void BindCountryState()
        {
            // The request starts only while the country list is empty. The busy indicator it sets
            // is cleared in the completion handler.
            if (NomineeCountry.Count <= 0)
            {
                ShowTimer = true;
                _Proxy = new DayToDayServiceClient();
                _Proxy.getAddCountryStateAddProofAsync(0);
                _Proxy.getAddCountryStateAddProofCompleted += new EventHandler<getAddCountryStateAddProofCompletedEventArgs>(_Proxy_getAddCountryStateAddProofCompleted);
            }
        }
        /// <summary>
        /// Binding Values for Combobox window Source,Guardian,Dp,Gaurdian
        /// </summary>
        /// <param name="formName">Country State</param>   
        private void BindingValue(string formName)
        {
            // Every form receives the same NomineeCountry and NomineeState instances held at the
            // time of the call. Display and value both use the description fields, so the
            // selection written back is description text; an unknown key binds nothing.
            switch (formName)
            {
                case "Sourceform":
                    cbNominationCountry.ItemsSource = NomineeCountry;
                    cbNominationCountry.DisplayMember = "CountryDesc";
                    cbNominationCountry.ValueMember = "CountryDesc";
                    cbNominationCountry.SelectedItem = "IN";
                    cbNominationState.ItemsSource = NomineeState;
                    cbNominationState.DisplayMember = "StateDesc";
                    cbNominationState.ValueMember = "StateDesc";
                    break;
                case "Guardian":
                    cbNomineeGuardianCountry.ItemsSource = NomineeCountry;
                    cbNomineeGuardianCountry.DisplayMember = "CountryDesc";
                    cbNomineeGuardianCountry.ValueMember = "CountryDesc";
                    cbNomineeGuardianCountry.SelectedItem = "IN";
                    cbNomineeGuardianState.ItemsSource = NomineeState;
                    cbNomineeGuardianState.DisplayMember = "StateDesc";
                    cbNomineeGuardianState.ValueMember = "StateDesc";
                    break;
                case "SourceformDp":
                    cbNomineeCountryDp.ItemsSource = NomineeCountry;
                    cbNomineeCountryDp.DisplayMember = "CountryDesc";
                    cbNomineeCountryDp.ValueMember = "CountryDesc";
                    cbNomineeCountryDp.SelectedItem = "IN";
                    cbNomineeStateDp.ItemsSource = NomineeState;
                    cbNomineeStateDp.DisplayMember = "StateDesc";
                    cbNomineeStateDp.ValueMember = "StateDesc";
                    break;
                case "GuardianDp":
                    cbNomineeGuardianCountryDp.ItemsSource = NomineeCountry;
                    cbNomineeGuardianCountryDp.DisplayMember = "CountryDesc";
                    cbNomineeGuardianCountryDp.ValueMember = "CountryDesc";
                    cbNomineeGuardianCountryDp.SelectedItem = "IN";
                    cbNomineeGuardianStateDp.ItemsSource = NomineeState;
                    cbNomineeGuardianStateDp.DisplayMember = "StateDesc";
                    cbNomineeGuardianStateDp.ValueMember = "StateDesc";
                    break;
            }
        }
        /// <summary>
        /// Sets the Required flag on the controls of a Nominee form
        /// </summary>
        /// <param name="IsRequired"></param>
        /// <param name="OptionName"></param>
        public void SetisRequiredNominee(bool IsRequired, string OptionName)
        {
            // Public, so the host can also toggle required flags. Each key covers that form's
            // mandatory controls: the guardian set has no birth-date editor, while the Dp guardian
            // set includes relation. An unknown key leaves every control unchanged.
            switch (OptionName)
            {
                case "Sourceform":
                    AppControls.MyControlManager.SetIsRequired(txtNomineeName, IsRequired);
                    AppControls.MyControlManager.SetIsRequired(txtNomineePan, IsRequired);
                    AppControls.MyControlManager.SetIsRequired(dNomineeBirthDate, IsRequired);
                    AppControls.MyControlManager.SetIsRequired(txtNomineePan, IsRequired);
                    AppControls.MyControlManager.SetIsRequired(txtNomineeRelation, IsRequired);
                    AppControls.MyControlManager.SetIsRequired(cbNominationCountry, IsRequired);
                    AppControls.MyControlManager.SetIsRequired(cbNominationState, IsRequired);
                    AppControls.MyControlManager.SetIsRequired(txtNomineeCity, IsRequired);
                    AppControls.MyControlManager.SetIsRequired(txtPercentage, IsRequired);
                    break;
                case "Guardian":
                    AppControls.MyControlManager.SetIsRequired(txtNomineeGuardianName, IsRequired);
                    AppControls.MyControlManager.SetIsRequired(txtNomineeGuardianPan, IsRequired);
                    AppControls.MyControlManager.SetIsRequired(cbNomineeGuardianCountry, IsRequired);
                    AppControls.MyControlManager.SetIsRequired(cbNomineeGuardianState, IsRequired);
                    AppControls.MyControlManager.SetIsRequired(txtNomineeGuardianCity, IsRequired);
                    AppControls.MyControlManager.SetIsRequired(txtNomineeGuardianPincode, IsRequired);
                    break;
                case "SourceformDp":
                    AppControls.MyControlManager.SetIsRequired(txtNomineeNameDp, IsRequired);
                    AppControls.MyControlManager.SetIsRequired(txtNomineePanDp, IsRequired);
                    AppControls.MyControlManager.SetIsRequired(dNomineeBirthDateDp, IsRequired);
                    AppControls.MyControlManager.SetIsRequired(txtNomineePanDp, IsRequired);
                    AppControls.MyControlManager.SetIsRequired(txtNomineeRelationDp, IsRequired);
                    AppControls.MyControlManager.SetIsRequired(cbNomineeCountryDp, IsRequired);
                    AppControls.MyControlManager.SetIsRequired(cbNomineeStateDp, IsRequired);
                    AppControls.MyControlManager.SetIsRequired(txtNomineeCityDp, IsRequired);
                    AppControls.MyControlManager.SetIsRequired(txtNomineePincodeDp, IsRequired);
                    break;
                case "GuardianDp":
                    AppControls.MyControlManager.SetIsRequired(txtNomineeGuardianNameDp, IsRequired);
                    AppControls.MyControlManager.SetIsRequired(txtNomineeGuardianPanDp, IsRequired);
                    AppControls.MyControlManager.SetIsRequired(txtNomineeGuardianRelationDp, IsRequired);
                    AppControls.MyControlManager.SetIsRequired(cbNomineeGuardianCountryDp, IsRequired);
                    AppControls.MyControlManager.SetIsRequired(cbNomineeGuardianStateDp, IsRequired);
                    AppControls.MyControlManager.SetIsRequired(txtNomineeGuardianCityDp, IsRequired);
                    AppControls.MyControlManager.SetIsRequired(txtNomineeGuardianPincodeDp, IsRequired);
                    break;
            }
        }
        #endregion

        #region DAta Proxy Service
        /// <summary>
        /// Nominee 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _Proxy_getAddCountryStateAddProofCompleted(object sender, getAddCountryStateAddProofCompletedEventArgs e)
        {
            // Clears the busy indicator and detaches before decoding, so the handler is
            // unsubscribed even when the reply cannot be used.
            ShowTimer = false;
            _Proxy.getAddCountryStateAddProofCompleted -= new EventHandler<getAddCountryStateAddProofCompletedEventArgs>(_Proxy_getAddCountryStateAddProofCompleted);

            List<ListContainer> listStyle = new List<ListContainer>();
            // DeCompressor.Execute takes both the result and the error and reports success through
            // its return value; the lists are replaced only on success.
            if (DeCompressor.Execute(e.Result, e.Error, out listStyle))
            {

                // The first container is decoded into the country list and the second into the
                // state list. Without a reply, the list fields keep their earlier contents.
                if (listStyle != null && listStyle.Count > 0)
                {
                    NomineeCountry = DeCompressor.Execute<List<modCountry>>(listStyle[0].ListItem);
                    NomineeState = DeCompressor.Execute<List<modState>>(listStyle[1].ListItem);
                }
            }
        }
        #endregion

        #region Fake
        /// <summary>
        /// IBaseControl members for which this control supplies nothing: the backstage, CRUD
        /// toolbar and default focus control are null, the Excel parameters are null, and the
        /// initialise and dispose bodies are empty.
        /// </summary>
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



        public System.Windows.Controls.Control DefaultFocusableControl
        {
            get { return null; }
        }



        public void Dispose()
        {
        }

        public object GetExcelParameters()
        {

            return null;
        }
        #endregion
    }

    
}
