/*
 * Shows brokerage rows in one of two grids, chosen by whether the current user's firm is flagged
 * as a commodity firm. One write-only property takes the list, binds it to the chosen grid and
 * collapses the other, so only one grid is visible after each assignment. Dispose clears both
 * grids, and the remaining interface members return an empty title or null.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using AppControls;
using Model;
using DevExpress.Xpf.LayoutControl;
using BriroRex;

namespace FenraTo.Master.ClientMaster
{
    /// <summary>
    /// Interaction logic for BrokerageDetails.xaml
    /// </summary>
    public partial class BrokerageDetails : BaseControl, IBaseControl
    {
        public List<ModBrokerageView> brokerageDetailSource
        {
            set
            {
                // The flag is read on every assignment, so if it changes between calls the new
                // data goes to the other grid while the previous grid keeps its old source.
                if (User._Current.isCommodityFirm)
                {
                    grdBrokerageCommodity.ItemsSource = null;
                    grdBrokerageCommodity.ItemsSource = value;
                    grdBrokerage.Visibility = Visibility.Collapsed;
                    grdBrokerageCommodity.Visibility = Visibility.Visible;
                }
                else
                {
                    grdBrokerage.ItemsSource = null;
                    grdBrokerage.ItemsSource = value;
                    grdBrokerageCommodity.Visibility = Visibility.Collapsed;
                    grdBrokerage.Visibility = Visibility.Visible;
                }
            }
        }

        public BrokerageDetails()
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
            // Both grids are cleared here because the setter call below only touches the grid that
            // the flag selects.
            grdBrokerageCommodity.ItemsSource = null;
            grdBrokerage.ItemsSource = null;
            brokerageDetailSource = null;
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
