/*
 * Shows one client record, a ModDalvezoCMView, through two layout groups bound to the same object.
 * The object is kept in a field so DataContextSource can be read back, and Dispose goes through
 * the setter to clear both groups and the field.
 */
using DevExpress.Xpf.LayoutControl;
using AppControls;
using System.Windows;
using System.Windows.Controls;
using Model;

namespace FenraTo.Master.ClientMaster
{
    /// <summary>
    /// Interaction logic for ClientDetails.xaml
    /// </summary>
    public partial class ClientDetails : BaseControl, IBaseControl
    {
        private ModDalvezoCMView moddalvezosSegment;

        public ClientDetails()
        {
            InitializeComponent();
        }


        public ModDalvezoCMView DataContextSource
        {
            get
            {
                return moddalvezosSegment;
            }

            set
            {
                // Both groups are cleared before either is rebound, so their bindings re-evaluate
                // even when the same object is assigned again.
                principalInfoLayoutGroup.DataContext = null;
                diplayDetailsLayoutGroup.DataContext = null;
                principalInfoLayoutGroup.DataContext = moddalvezosSegment = value;
                diplayDetailsLayoutGroup.DataContext = value;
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
            // Going through the setter also clears diplayDetailsLayoutGroup and the field, so the
            // getter returns null afterwards.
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
