/*
 * Shows a list of sub-brokerage detail rows in a grid inside a control that fills the shared
 * control interface, mostly with empty or null results. Rows reach the grid only through the
 * write-only list property, and Dispose clears the grid through that same property.
 */
using AppControls;
using Model;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;


namespace FenraTo.Master.ClientMaster
{
    /// <summary>
    /// Interaction logic for SubBrokerageDetails.xaml
    /// </summary>
    public partial class SubBrokerageDetails : BaseControl, IBaseControl
    {
		#region CONSTRUCTOR
		public SubBrokerageDetails()
			{
			InitializeComponent();
	        }
		#endregion


        #region SET GRID SOURCE
        /// <summary>
        /// Write-only: the grid is the only place the list is kept, so there is no getter.
        /// </summary>
        public List<ModSubBrokerageDetails> subBrokerageDetailSource
            {
                set
                {
                // Setting null first makes the grid rebind even when the same list instance is
                // assigned again.
                subBrokerageGrid.ItemsSource = null;
                subBrokerageGrid.ItemsSource = value;
                }
            }
        #endregion


		#region IBASE CONTROL IMPLEMENTATION
		public string GetTitle() {
			return "";
		}

		public Control DefaultFocusableControl {
			get { return null; }
		}

        #region DISPOSE
        public void Dispose()
        {
            // Going through the setter leaves the grid's ItemsSource null, so the grid no longer
            // holds the last list.
            subBrokerageDetailSource = null;
        }
        #endregion
        #region GET BACKSTAGE CONTROL-FOR PRINT,EXPORT,MAIL.
        public MyBackStage GetBackStageControl() {
            return null;
        }
        #endregion
        #region GET CRUD CONTROL-FOR ADD/EDIT/SAVE/DELETE BUTTONS
        public Operations GetCRUDControl() {
            return null;
        }
        #endregion
        #region INITIALIZE CRUD
        public void IntializeCRUD() {
        }
        #endregion
        #region  GET EXCEL PARAMETERS
        public object GetExcelParameters() {
            return null;
        }
        #endregion  

		#endregion

	}
}
