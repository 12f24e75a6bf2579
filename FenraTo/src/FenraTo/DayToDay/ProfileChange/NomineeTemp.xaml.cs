/*
 * Defines a WPF control whose layout comes from the paired XAML and which the host reaches through
 * IBaseControl. Each member in the IBaseControl region returns an empty title or null, or does
 * nothing. A host therefore gets no title, focus target, backstage, CRUD control or Excel
 * parameters. The field handlers for country, birth date and nominee checkboxes take no action
 * when raised.
 */
using AppControls;
using System;
using System.Windows;
using System.Windows.Controls;

namespace FenraTo.DayToDay.ProfileChange
{
    /// <summary>
    /// Interaction logic for NomineeTemp.xaml
    /// </summary>
    public partial class NomineeTemp : BaseControl, IBaseControl
    {
        #region Constructor
        public NomineeTemp()
        {
            // InitializeComponent loads the XAML markup and creates its named elements; without it
            // the control shows nothing.
            InitializeComponent();                 
        }
        #endregion Constructor
       

        #region Implementation of IBaseControl
        public string GetTitle()
        {
            // Returns an empty string rather than null, so the title is blank but never null.
            return "";
        }

        public Control DefaultFocusableControl
        {
            // Null means no control is offered for initial focus, so callers must check before
            // focusing it.
            get { return null; }
        }

        public void Dispose()
        {
            
        }

        /// <summary>
        /// Returning null here and in the next three members means the host gets no backstage, CRUD
        /// control or export parameters from this control.
        /// </summary>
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
        #endregion Implementation of IBaseControl        

        /// <summary>
        /// Declared with EventArgs, which still binds to a routed Click handler because
        /// RoutedEventArgs derives from EventArgs.
        /// </summary>
        private void btnPanCheck_Click(object sender, EventArgs e)
        {

        }

        private void cbNominationCountry_LostFocus(object sender, RoutedEventArgs e)
        {

        }

        private void cbNominationCountryDp_LostFocus(object sender, RoutedEventArgs e)
        {

        }

        private void cbNomineeGuardianCountry_LostFocus(object sender, RoutedEventArgs e)
        {

        }

        private void cbNomineeGuardianCountryDp_LostFocus(object sender, RoutedEventArgs e)
        {

        }

        private void chkNominee_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void chkNomineeDp_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void chkNomineeGuardian_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void chkNomineeGuardianDp_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void chknomineeTrading_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void dNomineeDob_LostFocus(object sender, RoutedEventArgs e)
        {

        }

        private void dNomineeDobDp_LostFocus(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// For IsKeyboardFocusWithinChanged, e.NewValue holds a bool telling whether focus entered
        /// or left the element.
        /// </summary>
        private void NomineGuardianBirthDate_IsKeyboardFocusWithinChanged(object sender, DependencyPropertyChangedEventArgs e)
        {

        }

        private void NomineGuardianBirthDateDp_IsKeyboardFocusWithinChanged(object sender, DependencyPropertyChangedEventArgs e)
        {

        }

        private void TextEdit_LostFocus(object sender, RoutedEventArgs e)
        {

        }

        private void TextEdit_LostFocus_1(object sender, RoutedEventArgs e)
        {

        }
          
    }
}
