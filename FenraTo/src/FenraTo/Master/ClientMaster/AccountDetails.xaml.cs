/*
 * Shows a client's bank and demat accounts in two grids, filled by callers through write-only list
 * properties. Most IBaseControl members return empty values, so the control supplies no title,
 * focus target, back stage, CRUD toolbar or Excel parameters of its own.
 */
using System.Windows;
using System.Windows.Controls;
using AppControls;
using Model;
using System.Collections.Generic;

namespace FenraTo.Master.ClientMaster
{
    /// <summary>
    /// Interaction logic for AccountDetails.xaml
    /// </summary>
    public partial class AccountDetails : BaseControl, IBaseControl
    {
        public AccountDetails()
        {
            InitializeComponent();
        }

        public List<ModBankAccDetails> bankAccountSource
        {
            set
            {
                // Clearing first makes the grid rebind even when the caller passes the same List
                // instance again. A List raises no change notifications, and reassigning an
                // identical reference would not refresh the rows.
                bankAccountDetailsGrid.ItemsSource = null;
                bankAccountDetailsGrid.ItemsSource = value;
            }
        }
        public List<ModDematAccDetails> dematAccountSource
        {
            set
            {
                demateAccountDetailsGrid.ItemsSource = null;
                demateAccountDetailsGrid.ItemsSource = value;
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
            bankAccountDetailsGrid.ItemsSource = null;
            demateAccountDetailsGrid.ItemsSource = null;
            bankAccountSource = null;
            dematAccountSource = null;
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
