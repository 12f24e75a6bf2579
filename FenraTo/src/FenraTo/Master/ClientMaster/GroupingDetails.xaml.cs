/*
 * Shows one client's grouping data by binding a ModDalvezoCMView to a single layout group. The
 * object is stored in a field so DataContextSource can be read back, and Dispose clears the group
 * and, through the setter, the field.
 */
using AppControls;
using Model;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.LayoutControl;
using DevExpress.Xpf.Editors;

namespace FenraTo.Master.ClientMaster
{
    /// <summary>
    /// Interaction logic for GroupingDetails.xaml
    /// </summary>
    public partial class GroupingDetails : BaseControl, IBaseControl
    {
        private ModDalvezoCMView moddalvezosGrouping;
        public GroupingDetails()
        {
            InitializeComponent();
        }

        public ModDalvezoCMView DataContextSource
        {
            get
            {
                return moddalvezosGrouping;
            }

            set
            {
                // Clearing first makes the group's bindings re-evaluate even when the same object
                // is assigned again.
                principalInfoLayoutGroup.DataContext = null;
                // The assignment stores the value in the field and binds it in one step, so the
                // getter and the group always refer to the same object.
                principalInfoLayoutGroup.DataContext = (moddalvezosGrouping = value);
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
            principalInfoLayoutGroup.DataContext = null;
            DataContextSource = null;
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
