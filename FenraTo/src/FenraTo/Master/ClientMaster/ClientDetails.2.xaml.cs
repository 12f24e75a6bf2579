/*
 * Binds one ModDalvezoCMView record to layoutMain as its DataContext, and keeps the record in a
 * backing field so the getter can return it. Dispose unbinds the layout and nulls the record, and
 * the other interface members return an empty title or null.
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
    /// Interaction logic for ClientDetails.xaml
    /// </summary>
    public partial class ClientDetails : BaseControl, IBaseControl
    {
        ModDalvezoCMView _DataContextSource;

        public ModDalvezoCMView DataContextSource
        {
            get { return _DataContextSource; }
            set
            {
                layoutMain.DataContext = null;
                // The chained assignment stores the value in the backing field and then uses it as
                // the DataContext, keeping the getter and the layout in step. Clearing first
                // forces the bindings to refresh even when the same object is assigned again.
                layoutMain.DataContext = _DataContextSource = value;
            }
        }

        public ClientDetails()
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
            layoutMain.DataContext = null;
            DataContextSource = null;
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
