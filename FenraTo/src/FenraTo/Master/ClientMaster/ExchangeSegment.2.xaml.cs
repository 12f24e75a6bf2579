/*
 * Lists exchange segment rows in a single grid behind a write-only property, which clears the
 * grid's source before binding a new list. Dispose unbinds the grid and drops the reference held
 * in layoutRoot. The other interface members return an empty title or null.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using AppControls;
using Model;
using DevExpress.Xpf.LayoutControl;

namespace FenraTo.Master.ClientMaster
{
    /// <summary>
    /// Interaction logic for ExchangeSegment.xaml
    /// </summary>
    public partial class ExchangeSegment : BaseControl, IBaseControl
    {
        public List<ModExchangSegmentView> exchangeSegmentSource
        {
            set
            {
                // Resetting to null first makes the grid reload even when the caller passes the
                // same list instance again.
                grExchangeSegment.ItemsSource = null;
                grExchangeSegment.ItemsSource = value;
            }
        }

        public ExchangeSegment()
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
            grExchangeSegment.ItemsSource = null;
            exchangeSegmentSource = null;
            // After this, layoutRoot stays null, so no code that runs after Dispose can reach the
            // root layout through this field.
            layoutRoot = null;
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
