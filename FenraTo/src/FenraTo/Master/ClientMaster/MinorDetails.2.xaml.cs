/*
 * Shows nominee and guardian details in two separate layouts, each bound through its own
 * write-only property that sets that layout's DataContext. The two are independent, so either can
 * be set, replaced or left empty without affecting the other. Dispose passes null to both setters,
 * which leaves both layouts unbound. The other interface members return an empty title or null.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using AppControls;
using Model;
using DevExpress.Xpf.LayoutControl;

namespace FenraTo.Master.ClientMaster
{
    /// <summary>
    /// Interaction logic for MinorDetails.xaml
    /// </summary>
    public partial class MinorDetails : BaseControl, IBaseControl
    {
        public ModNomineeDetails NomineeDataContextSource
        {
            set
            {
                // Resetting to null first makes the layout's bindings re-read even when the same
                // object is assigned again.
                layoutNominee.DataContext = null;
                layoutNominee.DataContext = value;
            }
        }
        public ModGuardianDetails GuardianDataContextSource
        {
            set
            {
                layoutGuardian.DataContext = null;
                layoutGuardian.DataContext = value;
            }
        }

        public MinorDetails()
        {
            InitializeComponent();
        }

        #region IBaseControl implementation
        public string GetTitle()
        {
            return "";
        }

        public System.Windows.Controls.Control DefaultFocusableControl
        {
            get { return null; }
        }

        public void Dispose()
        {
            NomineeDataContextSource = null;
            GuardianDataContextSource = null;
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
        public Object GetExcelParameters()
        {
            return null;
        }
        #endregion
    }
}
