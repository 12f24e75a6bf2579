/*
 * Shows a client's exchange segments and product activation details in two grids.
 * exchangeSegmentSource is write-only and rebinds through null, while ProductDetailContext assigns
 * directly and can be read back.
 */
using System.Windows;
using System.Windows.Controls;
using AppControls;
using Model;
using System.Collections.Generic;
using DevExpress.Xpf.Grid;

namespace FenraTo.Master.ClientMaster
{
    /// <summary>
    /// Interaction logic for ExchangeSegment.xaml
    /// </summary>
    public partial class ExchangeSegment : BaseControl, IBaseControl
    {
        public ExchangeSegment()
        {
            InitializeComponent();
        }

        public List<ModExchangSegmentView> exchangeSegmentSource
        {
            set
            {
                exchangeSegmentGrid.ItemsSource = null;
                exchangeSegmentGrid.ItemsSource = value;
            }
        }

        public List<ProductActivationDetailsSC> ProductDetailContext
        {
            get
            {
                // The cast expects the grid to hold a List of ProductActivationDetailsSC. A null
                // source yields null, and any other collection type throws InvalidCastException.
                return (List<ProductActivationDetailsSC>)productDetailGrid.ItemsSource;
            }

            set
            {
                // There is no reset to null here, so assigning the same list instance again does
                // not make the grid reload.
                productDetailGrid.ItemsSource = value;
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
            exchangeSegmentGrid.ItemsSource = null;
            productDetailGrid.ItemsSource = null;
            exchangeSegmentSource = null;
            // Only the field is cleared, so code in this class must not use layoutControl1 after
            // Dispose.
            layoutControl1 = null;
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
