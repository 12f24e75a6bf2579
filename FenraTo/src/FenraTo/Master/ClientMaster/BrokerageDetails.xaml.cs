/*
 * Shows a client's brokerage rows in one of two grids, chosen by whether the current user's firm
 * is a commodity firm. The caller sets brokerageDetailSource, whose setter binds the list and
 * toggles visibility so that only the chosen grid shows. The IBaseControl members other than
 * Dispose return empty or null values.
 */
using AppControls;
using BriroRex;
using Model;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace FenraTo.Master.ClientMaster
{
    /// <summary>
    /// Interaction logic for BrokerageDetails.xaml
    /// </summary>
    public partial class BrokerageDetails : BaseControl, IBaseControl
    {
        public BrokerageDetails()
        {
            InitializeComponent();
        }

        public List<ModBrokerageView> brokerageDetailSource
        {
            set
            {
                // The flag is read on every assignment, so the grid choice follows the current
                // user at that moment. The other grid keeps whatever ItemsSource it had and is
                // only hidden.
                if (User._Current.isCommodityFirm)
                {
                    brokerageDetailCommodityGrid.ItemsSource = null;
                    brokerageDetailCommodityGrid.ItemsSource = value;
                    brokerageDetailEquityMarginFnoGrid.Visibility = Visibility.Collapsed;
                    brokerageDetailCommodityGrid.Visibility = Visibility.Visible;
                }
                else
                {
                    brokerageDetailEquityMarginFnoGrid.ItemsSource = null;
                    brokerageDetailEquityMarginFnoGrid.ItemsSource = value;
                    brokerageDetailCommodityGrid.Visibility = Visibility.Collapsed;
                    brokerageDetailEquityMarginFnoGrid.Visibility = Visibility.Visible;
                }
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
            brokerageDetailCommodityGrid.ItemsSource = null;
            brokerageDetailEquityMarginFnoGrid.ItemsSource = null;
            // Passing null through the setter also re-reads the firm flag and sets the visibility
            // of both grids once more.
            brokerageDetailSource = null;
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
