/*
 * Displays sub-brokerage detail records in a grid through a write-only property; the interface
 * members return empty or null, so the control supplies no title, focus target, back stage, CRUD
 * or Excel parameters.
 */
using System.Collections.Generic;
using System.Windows.Controls;

using AppControls;

using Model;

namespace FenraTo.Master.ClientMaster
{
    public partial class SubBrokerageDetails : BaseControl, IBaseControl
    {
        public SubBrokerageDetails()
        {
            this.InitializeComponent();
        }

        public List<ModSubBrokerageDetails> subBrokerageDetailSource
        {
            set
            {
                // Clearing first makes the grid rebind even when the same list instance is passed
                // again.
                this.grSubBrokerage.ItemsSource = null;
                this.grSubBrokerage.ItemsSource = value;
            }
        }

        #region IBaseControl

        public string GetTitle()
        {
            return "";
        }
        public Control DefaultFocusableControl
        {
            get
            {
                return null;
            }
        }
        /// <summary>
        /// Goes through the setter, so the grid's items source ends up null.
        /// </summary>
        public void Dispose() { this.subBrokerageDetailSource = null; }
        public MyBackStage GetBackStageControl() { return null; }
        public Operations GetCRUDControl() { return null; }
        public void IntializeCRUD() { }
        public object GetExcelParameters()
        {
            return null;
        }

        #endregion
    }
}
