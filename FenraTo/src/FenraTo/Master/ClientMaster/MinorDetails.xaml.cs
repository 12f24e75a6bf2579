/*
 * Shows nominee and guardian details in two separate layout groups, each fed by its own write-only
 * property. Dispose clears both by passing null through those setters, and the other IBaseControl
 * members return empty or null values.
 */
using DevExpress.Xpf.LayoutControl;
using AppControls;
using System.Windows;
using System.Windows.Controls;
using Model;

namespace FenraTo.Master.ClientMaster
{
    /// <summary>
    /// Interaction logic for MinorDetails.xaml
    /// </summary>
    public partial class MinorDetails : BaseControl, IBaseControl
    {
        public MinorDetails()
        {
            InitializeComponent();
        }

        public ModNomineeDetails NomineeDataContextSource
        {
            set
            {
                // Resetting to null first makes the group rebind even when the same nominee object
                // is assigned again. Passing null leaves the group empty.
                nomineeDetailsLayoutGroup.DataContext = null;
                nomineeDetailsLayoutGroup.DataContext = value;
            }
        }
        public ModGuardianDetails GuardianDataContextSource
        {
            set
            {
                guardianDetailsLayoutGroup.DataContext = null;
                guardianDetailsLayoutGroup.DataContext = value;
            }
        }

        #region Implementation of IBaseControl

        public string GetTitle()
        {
            return "";
        }

        public Control DefaultFocusableControl { get { return null; } }

        public void Dispose()
        {
            // Going through the setters leaves both groups without a data context, so no nominee
            // or guardian object stays referenced.
            NomineeDataContextSource = null;
            GuardianDataContextSource = null;
        }

        public MyBackStage GetBackStageControl()
        { return null; }
        public Operations GetCRUDControl()
        { return null; }
        public void IntializeCRUD()
        { }
        public object GetExcelParameters()
        { return null; }

        #endregion Implementation of IBaseControl
    }
}
