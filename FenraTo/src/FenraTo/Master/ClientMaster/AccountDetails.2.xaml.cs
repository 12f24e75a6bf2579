/*
 * Displays bank account and demat account lists in two grids, as a panel that implements
 * IBaseControl. Callers push data in through two write-only properties, and each setter resets its
 * grid's source before binding the new list. Dispose unbinds both grids. The other interface
 * members return an empty title or null, so the panel supplies no focus target, backstage, CRUD
 * control or Excel parameters.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Model;
using AppControls;
using DevExpress.Xpf.LayoutControl;

namespace FenraTo.Master.ClientMaster
{
    /// <summary>
    /// Interaction logic for AccountDetails.xaml
    /// </summary>
    public partial class AccountDetails : BaseControl, IBaseControl
    {
        public List<ModBankAccDetails> bankAccountSource
        {
            set
            {
                // Clearing first makes the grid rebind even when the same list object is passed
                // again, because WPF ignores setting a property to the value it already holds.
                grBankAccDetails.ItemsSource = null;
                grBankAccDetails.ItemsSource = value;
            }
        }

        public List<ModDematAccDetails> dematAccountSource
        {
            set
            {
                grDematAccDetails.ItemsSource = null;
                grDematAccDetails.ItemsSource = value;
            }
        }

        public AccountDetails()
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
            grBankAccDetails.ItemsSource = null;
            grDematAccDetails.ItemsSource = null;
            bankAccountSource = null;
            dematAccountSource = null;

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
