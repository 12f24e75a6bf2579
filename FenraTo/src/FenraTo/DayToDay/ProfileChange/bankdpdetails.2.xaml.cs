/*
 * Runs a profile-change panel with three sections: bank accounts (split between two grids by
 * account kind), DP details and an exposure scheme. A caller first passes a pipe-delimited state
 * string to EnableControls(string), which sets the mode, account type and change-permission flags
 * and starts an asynchronous master-data fetch; its completion fills the lookups for bank name,
 * account type, DP ID and product schemes. Ticking a section's check box opens it for editing or
 * reverts it, depending on mode, account type and flags. CreateRow rebuilds a working list with a
 * blank row on top, and the Close* methods return those working lists or the bound grid lists. F2
 * or the bank-name button opens a search dialog that loads banks from the service and copies the
 * selected bank into the DP-account bank grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AppControls;
using ChatClient;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.LookUp;
using FenraTo.DayToDayProxy;
using Model;

namespace FenraTo.DayToDay.ProfileChange
{
    public partial class BankDPDetails : BaseControl
    {
        #region Variable Derclaration
        /// <summary>
        /// Mode word taken from the first segment of the state string; every handler compares it
        /// against the exact strings "Add", "Edit" and "View", so other casing falls through to the
        /// default branches.
        /// </summary>
        string crud = string.Empty;
        DayToDayServiceClient _Proxy = null;
        bool llNewRow = false;
        /// <summary>
        /// Edit settings for the AcctType column of grdBank, configured once the bank-master
        /// response arrives.
        /// </summary>
        ComboBoxEditSettings cbComboBox = new ComboBoxEditSettings();
        /// <summary>
        /// Edit settings for the AcctType column of grdBank1, the grid that holds "dpnsdl" rows.
        /// </summary>
        ComboBoxEditSettings cbDPAccTypeComboBox = new ComboBoxEditSettings();
        /// <summary>
        /// Bank-name lookup for grdBank; both its value and its display member are BankName, so the
        /// cell stores the name and the code is copied in separately when the value changes.
        /// </summary>
        LookUpEditSettings lstLookup = new LookUpEditSettings();
        /// <summary>
        /// DP ID lookup attached to the DpID column of grdDpDetail, either by FillDpCombo or lazily
        /// by CreateRow.
        /// </summary>
        LookUpEditSettings lstLookupDP = new LookUpEditSettings();
        LookUpEditSettings lstLookupDPTemp = new LookUpEditSettings();
        /// <summary>
        /// Working copy of the bank rows that CreateRow builds; once it is non-empty,
        /// CloseBankDetails returns it instead of the grid's own list. EnableControls(string)
        /// resets it.
        /// </summary>
        List<modProfileBankDetails> _lcBlankGrid = new List<modProfileBankDetails>();
        /// <summary>
        /// Working copy of the DP rows; CloseDPDetails prefers it when it is non-empty, and ticking
        /// the DP box clears it.
        /// </summary>
        List<modProfileDPDetails> _lcBlankGridDP = new List<modProfileDPDetails>();  
       
        /// <summary>
        /// Account type from the second state segment. Code here treats 1, 2 and 4 specially: 1
        /// limits the bank update mode, 2 blocks the bank/DP/exposure sections, and 4 keeps the
        /// bank grid read-only and blocks exposure.
        /// </summary>
        int AcctType = 0;
        /// <summary>
        /// When a permission flag is true, its section can be opened only in Edit mode; in Add mode
        /// a "previous request pending" message is shown instead.
        /// </summary>
        bool AllowBankChange = false;
        bool AllowDpChange = false;
        bool AllowExposureChange = false;
        string EditStatus = string.Empty;
        /// <summary>
        /// Client code from the seventh state segment, sent with each DP ID check.
        /// </summary>
        string ClietnCode = string.Empty;
        public bool eBankDPDetailsLoaded = false;
        /// <summary>
        /// Number from the eighth state segment, sent with each DP ID check.
        /// </summary>
        int CommonNumber = 0;
        /// <summary>
        /// Master lists taken from the bank-master response by position: 0 bank master, 1 account
        /// types, 2 DP details, 4 equity scheme, 5 currency scheme, 6 DP account types.
        /// </summary>
        public List<modBankMast> _lcmodBankMast = null;
        public List<modAcctType> _lcmodAccType = null;
        public List<modAcctType> _lcmodDpAccType = null;
        public List<modDpDetails> _lcmodDpDetails = null;
        public List<modProdMast> _lcmodEquCommProdMast = null;
        public List<modProdMast> _lcmodCurrProdMast = null;

        #region var for GridSearch
        /// <summary>
        /// Pipe-delimited column definitions for the search grid; every string must hold one entry
        /// per column, in the same column order.
        /// </summary>
        string lcFieldHeader = string.Empty;
        string lnColumnWidth = string.Empty;
        string lcDataType = string.Empty;
        string lcFieldName = string.Empty;
        string lcColumnVisible = string.Empty;
        string lcColumnSummary = string.Empty;
        string lcFilter = string.Empty;
        SearchBox grdColumnGenerate = new SearchBox();
        /// <summary>
        /// Search dialog for the current F2 request; it is recreated on each open and is null until
        /// the first one.
        /// </summary>
        LDSearchWindow gcSearch = null;
        /// <summary>
        /// Condition fragment sent to GetBankDetailsAsync and built from the radio button the user
        /// picks in the search dialog.
        /// </summary>
        string tcMainstring = string.Empty;
        /// <summary>
        /// Bank rows from the latest search response, which are shown in the dialog.
        /// </summary>
        List<BankDetails> lstBankDet = new List<BankDetails>();
        ComboBoxSource UpdateModes = new ComboBoxSource();
        #endregion
        #endregion
        /// <summary>
        /// References to the three section check boxes, captured in their Loaded handlers.
        /// </summary>
        public DevExpress.Xpf.Editors.CheckEdit mcheckEdit = null;
        public DevExpress.Xpf.Editors.CheckEdit mcheckEdit1 = null;
        public DevExpress.Xpf.Editors.CheckEdit mcheckEdit2 = null;
    
        public BankDPDetails()
        {
            InitializeComponent();
            // For these two firm numbers the equity scheme field gets a different label, and the
            // margin-plus and PTST controls are collapsed; for any other firm, or a null firm
            // number, the layout is left as declared.
            if (CurrentCompany.Firmnumber != null && (CurrentCompany.Firmnumber.Equals("FCL-000002") || CurrentCompany.Firmnumber.Equals("MFB-000001")))
            {
                EqtPrdScheme.Label = "Commodity Prodcut Scheme";
                LYTExpMarginPlus.Visibility = Visibility.Collapsed;
                ExpMarginPlus.Visibility = Visibility.Collapsed;
                lytExpPTSTClient.Visibility = Visibility.Collapsed;
                ExpPTSTClient.Visibility = Visibility.Collapsed;
            }
        }
        #region Route Events

        /// <summary>
        /// Bank rows whose CTRADEDPACCOUNT is not "dpnsdl" (compared case-insensitively); the
        /// "dpnsdl" rows go to grdBank1 through grdBankDPAcctypeSource. The getter returns null
        /// when the grid is bound to anything other than a List of this type.
        /// </summary>
        public List<modProfileBankDetails> grdBankSource
        {
            get
            {
                return grdBank.ItemsSource as List<modProfileBankDetails>;
            }
            set
            {
                grdBank.ItemsSource = null;
                // The filtered result is a new list, so later changes to the caller's list do not
                // reach the grid. Example: rows marked "Trading", "DPNSDL" and "Trading" bind two
                // rows here. The value and every row's CTRADEDPACCOUNT must be non-null, or the
                // filter throws.
                value = value.Where(x => x.CTRADEDPACCOUNT.ToLower() != "dpnsdl").ToList();
                grdBank.ItemsSource = value;
            }
        }

        /// <summary>
        /// Complement of grdBankSource: only the "dpnsdl" rows are bound to grdBank1, and the same
        /// non-null requirement holds.
        /// </summary>
        public List<modProfileBankDetails> grdBankDPAcctypeSource
        {
            get
            {
                return grdBank1.ItemsSource as List<modProfileBankDetails>;
            }
            set
            {
                grdBank1.ItemsSource = null;
                value = value.Where(x => x.CTRADEDPACCOUNT.ToLower() == "dpnsdl").ToList();
                grdBank1.ItemsSource = value;
            }
        }

        /// <summary>
        /// DP rows are bound unfiltered, and the getter yields null for any other source type.
        /// </summary>
        public List<modProfileDPDetails> grdDpSource
        {
            get
            {
                return grdDpDetail.ItemsSource as List<modProfileDPDetails>;
            }
            set
            {
                grdDpDetail.ItemsSource = null;
                grdDpDetail.ItemsSource = value;
            }
        }

        /// <summary>
        /// Bank section model bound to the layout's DataContext. The check-box handlers dereference
        /// it without a null check, so it must be assigned before the bank box is toggled.
        /// </summary>
        public modBankDetailmodified DataSource
        {
            get
            {               
                return lytBankD.DataContext as modBankDetailmodified;
            }
            set
            {
               lytBankD.DataContext = value;
            }
        }

        public modDPDetailmodified DataSourceDP
        {
            get
            {
                return lytDpD.DataContext as modDPDetailmodified;
            }
            set
            {
                lytDpD.DataContext = value;

            }
        }

        /// <summary>
        /// Assigning a model also locks the high multiplier, PTST and margin-plus editors when the
        /// matching flag equals 1; any other value, 0 included, leaves them enabled.
        /// </summary>
        public modProfileExposureScheme DataSourceExposure
        {
            get { return lytExposure.DataContext as modProfileExposureScheme; }
            set
            {
                lytExposure.DataContext = value; 
                if (DataSourceExposure != null)
                {
                    ExpHighMultiplier.IsEnabled = DataSourceExposure.HighMultiplier == 1 ? false : true; 
                    lytExpPTSTClient.IsEnabled = DataSourceExposure.PTSTClient == 1 ? false : true;
                    ExpMarginPlus.IsEnabled = DataSourceExposure.Marginplus == 1 ? false : true;            
                }
            }

        }
        /// <summary>
        /// Opens or refuses the bank section. Account type 2 only marks BankClicked in Add mode.
        /// Otherwise the permission flag picks the path: without permission, Add opens the section
        /// and View reverts it; with permission, Edit opens it, Add reports a pending request and
        /// other modes revert. Example: type 1, no permission, Add, empty grid opens the section
        /// and seeds one blank row.
        /// </summary>
        private void chkBankDetail_Checked(object sender, RoutedEventArgs e)
        {
            if (AcctType != 2)
            {                               
                if (!AllowBankChange)
                {                                      
                    if (crud.Equals("Add"))
                    {                     
                        // IsBankReadOnly is set true while the section is open and false when it
                        // is closed, whereas EnableControls receives the opposite flag.
                        DataSource.IsBankReadOnly = true;
                        DataSource.BankClicked = true;
                        EnableControls(false, "EBank");                    

                        //Don't allow data entry for Billable and Tagging records
                        if (AcctType == 4)
                        { grdBank.IsEnabled = false; }
                        else 
                        { 
                            grdBank.IsEnabled = true;
                            // A blank row is seeded only when the grid has no rows; existing rows
                            // are kept untouched.
                            if (grdBank.ItemsSource == null || ((List<modProfileBankDetails>)grdBank.ItemsSource).Count == 0) 
                                CreateRow("Bank"); 
                        }                                             
                    }
                    else if (crud.Equals("View"))
                    {
                        DataSource.BankClicked = false;
                        DataSource.IsBankReadOnly =false;
                        EnableControls(true, "EBank");                                                                       
                        MyMessageHelper.ShowError(crud + " Mode is Activated"); 
                    }
                }
                else if (AllowBankChange)
                {                               
                    // In Edit mode with permission, a new row is created only when nothing is
                    // bound; otherwise focus simply moves to the BankName column.
                    if (crud.Equals("Edit"))
                    {                        
                        DataSource.BankClicked = true;
                        DataSource.IsBankReadOnly=true;
                        EnableControls(false, "EBank");

                        { 
                            grdBank.IsEnabled = true;
                            if (grdBank.ItemsSource == null) 
                                CreateRow("Bank"); 
                            else InitializeBankLookup();
                        }  
                    }
                    else if(crud.Equals("Add"))
                    {
                        MyMessageHelper.ShowMessage("Previous Bank Change Request is Pending", null);
                    }
                    else
                    {                  
                        // Any mode other than Edit or Add (View included) reverts the section and
                        // reports the active mode.
                        DataSource.BankClicked = false;
                        DataSource.IsBankReadOnly = false;
                        EnableControls(true, "EBank");                        
                        MyMessageHelper.ShowError(crud + " Mode is Activated"); 
                    }
                }
            }
            else
            {
                if (crud.Equals("Add") ) 
                    DataSource.BankClicked = true;
            }
        }

        /// <summary>
        /// Reverting happens only in Edit or Add; in View mode unticking leaves every control as it
        /// is.
        /// </summary>
        private void chkBankDetail_Unchecked(object sender, RoutedEventArgs e)
        {
            if ((crud.Equals("Edit") || crud.Equals("Add")))
            {
                DataSource.BankClicked = false;
                DataSource.IsBankReadOnly = false;
                EnableControls(true, "EBank");               
                grdBank.IsEnabled = false; 
            }
        } 

        #region Bank Grid Operations
        /// <summary>
        /// Deletion needs Edit or Add mode with the bank section open. Row handle 0 is the top row,
        /// where CreateRow puts its blank row, and it is never deleted here.
        /// </summary>
        private void DeleteRowItem_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            if ((crud.Equals("Edit") || crud.Equals("Add")) && DataSource.BankClicked)
            {
                if (grdvwBank.FocusedRowHandle == 0)
                    MyMessageHelper.ShowMessage("First Row Details Cannot be Deleted", null);
                else
                    grdvwBank.DeleteRow(grdvwBank.FocusedRowHandle);
            }
        }

        private void AddRowItem_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            if ((crud.Equals("Edit") || crud.Equals("Add")) && DataSource.BankClicked)
                CreateRow("Bank");
        }

        /// <summary>
        /// Builds four search columns from the parallel strings; position 2, for example, maps
        /// header "Bank Name" to field BankName at width 180. gcSearch must already exist.
        /// </summary>
        private void BankColumnGenerator()
        {
            lcFieldHeader = "Bank ID|Bank Name|Bank IFSC|Bank MICR";
            lnColumnWidth = "110|180|100|100";
            lcDataType = "C|C|C|C";
            lcFieldName = "BankCode|BankName|IfscName|MicrCode";
            lcColumnVisible = "Y|Y|Y|Y";
            lcColumnSummary = "N|N|N|N";
            grdColumnGenerate.Generate(lcFieldHeader, lcFieldName, lcColumnVisible, lnColumnWidth, lcDataType, lcColumnSummary, gcSearch.GridControl, "");
        }

        /// <summary>
        /// Copies name, MICR and IFSC from the chosen search row into the focused row of grdBank1,
        /// not grdBank. The AccountNo editor is opened through the dispatcher queue, so it runs
        /// after this handler returns and the dialog has been closed.
        /// </summary>
        void gridSearch_SearchDone(bool completedWork)
        {
            if (completedWork)
            {
                var dataRow = gcSearch.GridControl.SelectedItem as BankDetails;
                grdBank1.SetCellValue(grdBank1.View.FocusedRowHandle, "BankName", dataRow.BankName);
                grdBank1.SetCellValue(grdBank1.View.FocusedRowHandle, "MicrCode", dataRow.MicrCode);
                grdBank1.SetCellValue(grdBank1.View.FocusedRowHandle, "IfscName", dataRow.IfscName);
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    grdvwBank1.ShowEditor("AccountNo");
                }));
                gcSearch.Close();
            }
        }
        /// <summary>
        /// Opens only for a real data row (handle 0 or more). The three handlers attached here are
        /// removed in gridSearch_Closed, and ShowDialog blocks until the dialog closes.
        /// </summary>
        private void BankGridUDS()
        {
            if (grdBank1.View.FocusedRowHandle >= 0)
            {
                gcSearch = new AppControls.LDSearchWindow();
                gcSearch.Title = "Bank Details Search Window";
                gcSearch.RadioButtonChecked += new EventHandler(gc_RadioButtonChecked);
                gcSearch.SearchDone += new LDSearchWindow.WorkDoneEventHandler(gridSearch_SearchDone);
                gcSearch.Closed += new EventHandler(gridSearch_Closed);
                BankColumnGenerator();
                gcSearch.ShowDialog();
            }
        }
        void gc_RadioButtonChecked(object sender, EventArgs e)
        {
            // The radio button's caption is the filter. "Refresh" and "Confirm" send an empty
            // condition, and "All" sends a single space.
            lcFilter = ((RadioButton)sender).Content.ToString();
            tcMainstring = string.Empty;
            if (lcFilter != "Refresh" && lcFilter != "Confirm")
            {
                if (lcFilter == "All")
                    tcMainstring = " ";
                else if (lcFilter == "0-9")
                    tcMainstring = " And (ascii(substr(TBLBANKMASTER.cbankname, 1,1)) < 65 or ascii(substr(TBLBANKMASTER.cbankname, 1,1)) > 90) ";
                else
                    tcMainstring = tcMainstring + " And Upper(TBLBANKMASTER.cbankname) like '" + lcFilter.Replace("'", "''") + "%' ";
            }
            // The loading panel stays on until the GetBankDetails completion turns it off.
            gcSearch.GridControl.ShowLoadingPanel = true;
            _Proxy = ServiceFactory.CreateDayToDayClient();
            _Proxy.GetBankDetailsAsync(tcMainstring);
            _Proxy.GetBankDetailsCompleted += new EventHandler<GetBankDetailsCompletedEventArgs>(_Proxy_GetBankDetailsCompleted);
        }

        /// <summary>
        /// Rebuilds the columns, then reads the bank list from the first response container. An
        /// empty list clears the grid and shows a message, and an error or a failed decompression
        /// also leaves the grid empty.
        /// </summary>
        void _Proxy_GetBankDetailsCompleted(object sender, GetBankDetailsCompletedEventArgs e)
        {
            gcSearch.GridControl.ShowLoadingPanel = false;
            gcSearch.Columns.Clear();
            BankColumnGenerator();
            List<ListContainer> _lstContainer = new List<ListContainer>();
            // Both the error check and the decompression must succeed; because && short-circuits,
            // decompression is skipped when the error check fails.
            if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.Execute(e.Result, e.Error, out _lstContainer))
            {
                if (_lstContainer != null && _lstContainer.Count > 0)
                {
                    lstBankDet = DeCompressor.Execute<List<BankDetails>>(_lstContainer[0].ListItem);
                    if (lstBankDet == null || lstBankDet.Count == 0)
                    {
                        gcSearch.ItemsSource = null;
                        MyMessageHelper.ShowConfirmation("No Data Found for Selection");
                        return;
                    }
                    gcSearch.ItemsSource = lstBankDet;
                }
            }
            else
                gcSearch.ItemsSource = null;
        }
        /// <summary>
        /// Handlers are detached with new delegate instances, which works because C# delegates with
        /// the same target and method compare equal. This stops a closed dialog from calling back
        /// into this control.
        /// </summary>
        void gridSearch_Closed(object sender, EventArgs e)
        {
            gcSearch.SearchDone -= new LDSearchWindow.WorkDoneEventHandler(gridSearch_SearchDone);
            gcSearch.RadioButtonChecked -= new EventHandler(gc_RadioButtonChecked);
            gcSearch.Closed -= new EventHandler(gridSearch_Closed);
          }

        //grdBank KeyDown
        private void grdBank_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Shared by the bank grids: sender tells which grid fired, but the two helper
                // checks read grdBank's current cell and column. Tab on the last visible cell of
                // the last row in Edit mode creates a row, which CreateRow puts at the top, and
                // then focuses the last row's BankName cell. Tab elsewhere commits the edit and
                // moves down.
                var grid = sender as GridControl; var view = grid.View as TableView;

                if (ShouldCreateNewRow(grid, view, e, "Bank"))
                {
                    if (view.ValidationError == null && crud.Equals("Edit"))
                    {
                        CreateRow("Bank");
                        view.MoveLastRow();
                        grdBank.CurrentColumn = grid.Columns["BankName"];
                    }
                }
                else if (ShouldChangeNextRowStarts(grid, view, e, "Bank"))
                {
                    if (view.ValidationError == null && crud.Equals("Edit"))
                    {
                        grdBank.View.CommitEditing();
                        if (e.Key == Key.Return)
                            grdvwBank.MoveNextRow();
                        else if (e.Key == Key.Tab)
                            grdvwBank.MoveNextRow();
                    }
                }
                //To call Grid search
                if (e.Key == Key.F2 && grid.Name == "grdBank1" && grid.CurrentColumn.FieldName == "BankName" && view.FocusedRowHandle >= 0)
                    BankGridUDS();
            }
            catch (Exception ex)
            {
                // Any exception raised while handling a key, such as a null grid or column, is
                // shown as a message rather than propagated.
                MyMessageHelper.ShowError(ex.Message);
            }
        }

        //BankShowingEditor
        private void grdvwBank_ShowingEditor(object sender, ShowingEditorEventArgs e)
        {
            // Rows that already exist (IsUpdate true) allow editing only of DefaultBank, MICR and
            // IFSC; new rows are fully editable.
            modProfileBankDetails row = e.Row as modProfileBankDetails;
            if (row == null) return;
            if (row.IsUpdate.Equals(true) && e.Column.FieldName != "DefaultBank" &&
                                            e.Column.FieldName != "MicrCode" && e.Column.FieldName != "IfscName")
            {
                e.Cancel = true;
            }
        }  

        ////BankCellValueChanging
        private void grdvwBank_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            // Dispatches on the column's Name rather than its FieldName. A bank-name change copies
            // the RTGS name and bank code from the bank-master entry with that name, so the value
            // must match an entry or the lookup result is null.
            string toEditColName = e.Column.Name;
            switch (toEditColName)
            {
                case "cBankName":
                    List<modBankMast> _obj = (((LookUpEditSettingsBase)grdBank.Columns["BankName"].EditSettings).ItemsSource) as List<modBankMast>;
                    string _Value = e.Value.ToString();
                    modBankMast modObj = _obj.Find(i => i.BankName == _Value);
                    grdBank.SetFocusedRowCellValue("RtgsName", modObj.RTGSName);
                    grdBank.SetFocusedRowCellValue("BankCode", modObj.BankCode);
                    break;
                case "cDefaultBank":
                    (grdBankSource ?? _lcBlankGrid).ForEach(i => i.DefaultBank = 0);
                    break;
                default:
                    break;
            }
        }

        #region ComboBoxOption
        private void cboBankUpdateType_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            // Runs on every selection change, including the reset to -1 that BankModeUpdate itself
            // makes.
            BankModeUpdate();
        }
        #endregion

        #endregion      
        #endregion

        #region DP Client Detail Events

        /// <summary>
        /// Follows the bank handler's pattern with some differences. Account type 4 takes the
        /// no-permission path even when changes are allowed, Add clears the working DP list without
        /// adding a row, Edit adds a blank row, and type 2 only warns in Edit or Add mode.
        /// </summary>
        private void chkDPDetail_Checked(object sender, RoutedEventArgs e)
        {
            if (AcctType != 2)
            {
               
                if (!AllowDpChange || AcctType == 4)
                {
              
                    if (crud.Equals("Add"))
                    {   
                        DataSourceDP.DPClicked = true;
                        EnableControls(false, "EDpDetails");
                        grdDpDetail.IsEnabled = true;
                        // Clearing the working list makes CloseDPDetails fall back to the grid's
                        // list until CreateRow fills the working list again.
                        _lcBlankGridDP.Clear();
                    }
                    else if (crud.Equals("View"))
                    {
                        DataSourceDP.DPClicked = false;
                        EnableControls(true, "EDpDetails");                        
                        MyMessageHelper.ShowError(crud + " Mode is Activated"); 
                    }
                }
                else if (AllowDpChange)
                {                    
                    if (crud.Equals("Edit"))
                    {
                        DataSourceDP.DPClicked = true;
                        EnableControls(false, "EDpDetails");
                        grdDpDetail.IsEnabled = true;
                        _lcBlankGridDP.Clear();
                        CreateRow("DP");
                    }
                    else if (crud.Equals("Add"))
                    {
                        MyMessageHelper.ShowMessage("Previous DP Change Request is Pending", null);
                    }
                    else
                    {
                        DataSourceDP.DPClicked = false;
                        EnableControls(true, "EDpDetails");                      
                        MyMessageHelper.ShowError(crud + " Mode is Activated"); 
                    }
                }
            }
            else
            {                
                if (crud.Equals("Edit") || crud.Equals("Add")) MyMessageHelper.ShowMessage("You are Punching Only DP Account.You Cannot Punch this Details", null);
            }
        }

        private void grdvwDpDetail_ShowingEditor(object sender, ShowingEditorEventArgs e)
        {
            modProfileDPDetails row = e.Row as modProfileDPDetails;
            if (row == null) return;
            // Existing DP rows allow editing only of DefaultDP.
            if (row.IsUpdate.Equals(true) && e.Column.FieldName != "DefaultDP") e.Cancel = true;
        }

        /// <summary>
        /// Unticking in Edit or Add also drops the DP master list, so a later CreateRow will not
        /// attach the DP ID lookup unless it is already attached.
        /// </summary>
        private void chkDPDetail_Unchecked(object sender, RoutedEventArgs e)
        {
            if (AcctType != 2)
            {
                if ((crud.Equals("Edit") || crud.Equals("Add")))
                {
                    DataSourceDP.DPClicked = false;
                    EnableControls(true, "EDpDetails");
                    grdDpDetail.IsEnabled = false;
                    _lcmodDpDetails = null;
                }
            }
        }

        private void pAddRowItem_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            if ((crud.Equals("Edit") || crud.Equals("Add")) && DataSourceDP.DPClicked)
                CreateRow("DP");
        }

        //grdDpDetail KeyDown
        private void grdvwDpDetail_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Tab on the last cell of the last row in Edit mode creates a DP row and focuses
                // the first row, where the new row sits, at DPCode. Return in the DP ID column
                // jumps to the name column in Add or Edit mode.
                var grid = sender as GridControl; var view = grid.View as TableView;
                if (ShouldCreateNewRow(grid, view, e, "DP"))
                {
                    if (view.ValidationError == null && crud.Equals("Edit"))
                    {
                        CreateRow("DP");
                        view.MoveFirstRow();
                        grdDpDetail.CurrentColumn = grid.Columns["DPCode"];
                    }
                }
                else if (ShouldChangeNextRowStarts(grid, view, e, "DP"))
                {
                    if (view.ValidationError == null && crud.Equals("Edit"))
                    {
                        grdDpDetail.View.CommitEditing();
                        if (e.Key == Key.Return)
                            grdvwDpDetail.MoveNextRow();
                        else if (e.Key == Key.Tab)
                            grdvwDpDetail.MoveNextRow();
                    }
                }
                if ((crud.Equals("Add") || crud.Equals("Edit")) && this.grdDpDetail.CurrentCellValue != null)
                {
                    if ((this.grdDpDetail.CurrentColumn).Name == "cDpId" && e.Key == Key.Return)
                    {
                        this.grdDpDetail.CurrentColumn = grid.Columns["cDPName"];
                    }
                }
            }
            catch (Exception ex)
            {
                MyMessageHelper.ShowError(ex.Message);
            }
        }

        private void grdvwDpDetail_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {    
            string toEditColName = e.Column.Name;
            // A null value is treated as an empty string, so the cases below never see null.
            string _Value = e.Value == null ? string.Empty : e.Value.ToString();

            switch (toEditColName)
            {
                case "DPCode":
                    // Only warns; the blank value is still accepted.
                    if (_Value == string.Empty) MyMessageHelper.ShowMessage("DP Code cannot be left Blank", null);
                    break;
                case "cDpId":                                   
                    // Fills the DP name from the DP ID lookup, or writes an empty name when the ID
                    // is unknown. The cast of e to RowEventArgs must hold for Model to be set.
                    var itemssource = (((LookUpEditSettingsBase)grdDpDetail.Columns["DpID"].EditSettings).ItemsSource) as List<modDpDetails>;
                    var selecteddata = itemssource.Find(i => i.DpID == _Value);
                    grdDpDetail.SetFocusedRowCellValue("DPName", selecteddata == null ? string.Empty : selecteddata.DPName);
                    var Model = (e as RowEventArgs).Row as modProfileDPDetails;                   
                    {
                        // A non-empty ID starts an asynchronous check with the row's DPCode, the
                        // ID, the client code and the common number. ShowTimer stays on until it
                        // completes. If the reply has an error message it is shown, and when
                        // Result is also true the row's code, ID and name are cleared.
                        if (_Value != string.Empty)
                        {
                            if (!ShowTimer)
                                ShowTimer = true;
                            _Proxy = ServiceFactory.CreateDayToDayClient();
                            _Proxy.DPBenCheckAsync(Model.DPCode, _Value, ClietnCode, CommonNumber);
                            _Proxy.DPBenCheckCompleted += (s, we) =>
                            {
                                ShowTimer = false;
                                if (!string.IsNullOrWhiteSpace(we.ErrorMessage))
                                {
                                    MyMessageHelper.ShowError(we.ErrorMessage);
                                    if (we.Result)
                                    {
                                        Model.DPCode = string.Empty; 
                                        Model.DpID = string.Empty; 
                                        grdDpDetail.SetFocusedRowCellValue("DPName", " ");
                                        grdDpDetail.SetFocusedRowCellValue("cDpId", "");
                                        grdDpDetail.SetFocusedRowCellValue("DPCode", "");
                                    }
                                }
                            };
                        }
                    }
                    break;
                case "cDelete":
                    break;
                case "cDefaultDP":
                    // Counts rows with POA given "Y" that are already the default. Example: rows
                    // (Y,1) and (N,0) give 1, so an error is shown; with no such row, the working
                    // list's DefaultDP flags are all reset to 0. grdDpSource must be non-null
                    // here.
                    int cPoaGivenCount =  grdDpSource.Where(x => x.cPoaGiven == "Y" & x.DefaultDP == 1).Count();
                    if (cPoaGivenCount == 0)
                        ///If this record Y then Only default DP Allow.
                        _lcBlankGridDP.ForEach(i => i.DefaultDP = 0);
                    else MyMessageHelper.ShowError("DP Details For Default Already Exist");
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region Exposure Scheme events

        /// <summary>
        /// Blocked for account types 2 and 4. Otherwise it follows the bank pattern, and after
        /// opening it re-syncs the DP grid's enabled state to whether the DP section is open.
        /// </summary>
        private void chkExposure_Checked(object sender, RoutedEventArgs e)
        {
            if (AcctType != 2 && AcctType != 4)
            {  
                if (!AllowExposureChange)
                {                   
                    if (crud.Equals("Add"))
                    {                       
                        DataSourceExposure.ExposureSchemeActivated = true;
                        EnableControls(false, "ExpSch");
                        // The DP grid stays enabled only while the DP section is open, whatever
                        // the exposure box does.
                        grdDpDetail.IsEnabled = DataSourceDP != null && DataSourceDP.DPClicked;
                    }
                    else if (crud.Equals("View"))
                    {
                        DataSourceExposure.ExposureSchemeActivated = false;
                        EnableControls(true, "ExpSch");
                        MyMessageHelper.ShowError(crud + " Mode is Activated"); 
                    }
                }
                else if (AllowExposureChange)
                {                    
                    if (crud.Equals("Edit"))
                    {
                        DataSourceExposure.ExposureSchemeActivated = true;
                        EnableControls(false, "ExpSch");
                        grdDpDetail.IsEnabled = DataSourceDP != null && DataSourceDP.DPClicked;
                    }
                    else if (crud.Equals("Add"))
                    {
                        MyMessageHelper.ShowMessage("Previous Exposure Change Request is Pending", null);
                    }
                    else
                    {
                        DataSourceExposure.ExposureSchemeActivated = false;
                        EnableControls(true, "ExpSch");
                        MyMessageHelper.ShowError(crud + " Mode is Activated");
                    }
                }
            }
            else
            {
                if (crud.Equals("Edit") || crud.Equals("Add")) MyMessageHelper.ShowMessage("You are Punching Only DP Account.You Cannot Punch this Details", null);
            }
        }

        /// <summary>
        /// Reverting happens only in Edit or Add for types other than 2 and 4, and it also re-syncs
        /// the DP grid as when opening.
        /// </summary>
        private void chkExposure_Unchecked(object sender, RoutedEventArgs e)
        {
            if (AcctType != 2 && AcctType != 4)
            {  
                if ((crud.Equals("Edit") || crud.Equals("Add")))
                {
                    DataSourceExposure.ExposureSchemeActivated = false;
                    EnableControls(true, "ExpSch");
                    grdDpDetail.IsEnabled = DataSourceDP != null && DataSourceDP.DPClicked;
                }
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Expects eight pipe-delimited segments: mode, account type, the bank, DP and exposure
        /// permission flags, edit status, client code and number. Example:
        /// "Edit|1|True|False|False|S|C1|7". The bank-master fetch starts before the eighth segment
        /// is parsed, so a string with too few segments throws after the fetch has begun.
        /// </summary>
        public bool EnableControls(string CurrCRUDState)
        { 
            string[] arCrud = CurrCRUDState.Split('|');           
            crud = arCrud[0];            
            AcctType = Convert.ToInt32(arCrud[1]);
            AllowBankChange = Convert.ToBoolean(arCrud[2]);
            AllowDpChange = Convert.ToBoolean(arCrud[3]);
            AllowExposureChange = Convert.ToBoolean(arCrud[4]);
            EditStatus = arCrud[5];
            ClietnCode = arCrud[6];
            FillBankCombo();
            CommonNumber = Convert.ToInt32(arCrud[7]);
            // Fresh working lists ensure that rows from an earlier state do not leak into the
            // Close* results.
            _lcBlankGrid = new List<modProfileBankDetails>();
            _lcBlankGridDP = new List<modProfileDPDetails>();          
            return true;
        }

        /// <summary>
        /// Uses a new proxy for each call; the completion handler detaches itself once it runs.
        /// </summary>
        void FillBankCombo()
        {
            _Proxy = ServiceFactory.CreateDayToDayClient();
            _Proxy.BankMastAsync();
            _Proxy.BankMastCompleted += new EventHandler<BankMastCompletedEventArgs>(_Proxy_BankMastCompleted);
        }
        /// <summary>
        /// p true means locked: the section's document fields become read-only. Account type 4
        /// keeps the bank grid uneditable either way.
        /// </summary>
        private void EnableControls(bool p, string control)
        {
          
            switch (control)
            {
                case "EBank":                   
                    CancelChqLeaf.IsReadOnly = p;
                    BkStatement.IsReadOnly = p;
                    BkPass.IsReadOnly = p;
                    cboBankUpdateType.IsReadOnly = p;
                    if (AcctType == 4)
                        grdBank.View.AllowEditing = false;
                    else
                    { 
                        grdBank.View.AllowEditing = p.Equals(false) ? true : p;
                        grdBank.Columns[2].AllowEditing = DevExpress.Utils.DefaultBoolean.True;
                    }                    
                    grdBank1.View.AllowEditing = p.Equals(false) ? true : p; 
                    break;
                case "EDpDetails":                    
                    DpClMast.IsReadOnly = p;
                    DPSTHOLD.IsReadOnly = p;
                    DPSTTRAN.IsReadOnly = p;
                    grdDpDetail.View.AllowEditing = p.Equals(false) ? true : p;                    
                    break;
                case "ExpSch":                   
                    // The exposure section is locked through its model's IsReadOnly property
                    // rather than through individual controls.
                    DataSourceExposure.IsReadOnly = p;               
                    break;
            }
        }

        /// <summary>
        /// Only in Edit or Add mode. Existing rows are copied field by field into a new working
        /// list, a blank row goes to index 0, and the grid is rebound to that list. Example: two
        /// bound rows give a list of three with the blank first. When nothing is bound, the blank
        /// row is put in front of whatever the working list already holds.
        /// </summary>
        private void CreateRow(string OptionName)
        {
            if (crud.Equals("Edit") || crud.Equals("Add"))
            {
                llNewRow = true;
                switch (OptionName)
                {
                    case "Bank":   
                        if (grdBank.ItemsSource != null)
                        {
                            _lcBlankGrid = new List<modProfileBankDetails>();
                            var tbl1 = grdBank.ItemsSource as List<modProfileBankDetails>;
                            if (tbl1 != null)
                            {
                                foreach (var rsTbl1 in tbl1)
                                {
                                    _lcBlankGrid.Add(new modProfileBankDetails()
                                    {
                                        CTRADEDPACCOUNT = rsTbl1.CTRADEDPACCOUNT,
                                        BankCode = rsTbl1.BankCode,
                                        BankName = rsTbl1.BankName,
                                        BrCode = rsTbl1.BrCode,
                                        AccountNo = rsTbl1.AccountNo,
                                        AcctType = rsTbl1.AcctType,
                                        MicrCode = rsTbl1.MicrCode,
                                        IfscName = rsTbl1.IfscName,
                                        RtgsName = rsTbl1.RtgsName,
                                        DefaultBank = rsTbl1.DefaultBank,
                                        IsUpdate = rsTbl1.IsUpdate
                                    });                                                              
                                }
                            }
                        }
                        // The blank bank row is always marked "Trading", and the CTRADEDPACCOUNT
                        // column is made read-only below, so the user cannot change it.
                        _lcBlankGrid.Insert(0, new modProfileBankDetails() { CTRADEDPACCOUNT = "Trading", 
                                BankCode = "", 
                                BankName = "",
                                BrCode = "", 
                                AccountNo = "", 
                                AcctType = "", 
                                MicrCode = "", 
                                IfscName = "",
                                RtgsName = "",  
                                DefaultBank = 0, 
                                IsUpdate = false });
                        grdBank.View.CommitEditing();
                      
                        grdBank.ItemsSource = _lcBlankGrid;                       
                        grdvwBank.MoveFirstRow();
                        // Focus goes to the BankName column of the new top row.
                        InitializeBankLookup();   
                        grdBank.Columns["CTRADEDPACCOUNT"].ReadOnly = true; 
                        break;
                    case "DP":  
                        if (grdDpDetail.ItemsSource != null)
                        {
                            _lcBlankGridDP = new List<modProfileDPDetails>();
                            var tbl = grdDpDetail.ItemsSource as List<modProfileDPDetails>;

                            if (_lcBlankGridDP.Count.Equals(0))
                            {
                                if (tbl != null)
                                {                                
                                    foreach (var rsTbl in tbl)
                                    {
                                        _lcBlankGridDP.Add(new modProfileDPDetails()
                                        {
                                            DPCode = rsTbl.DPCode,
                                            DpID = rsTbl.DpID,
                                            DPName = rsTbl.DPName,
                                            DefaultDP = rsTbl.DefaultDP,
                                            DeleteDP = rsTbl.DeleteDP,
                                            cPoaGiven = rsTbl.cPoaGiven,
                                            IsUpdate = rsTbl.IsUpdate
                                        });
                                    }
                                }

                            }
                        }
                        // The blank DP row leaves cPoaGiven unset, so it does not count toward the
                        // default-DP check.
                        _lcBlankGridDP.Insert(0, new modProfileDPDetails()
                                                    {
                                                        DPCode = string.Empty,
                                                        DpID = string.Empty,
                                                        DPName = string.Empty,
                                                        DefaultDP = 0,
                                                        DeleteDP = 0,
                                                        IsUpdate = false
                                                    });
                        grdDpDetail.View.CommitEditing();
                        grdDpDetail.ItemsSource = _lcBlankGridDP;                                              
                        // Columns are addressed by position here, so reordering the grid's columns
                        // in the layout changes which columns are shown or hidden.
                        grdDpDetail.Columns[3].Visible = true;
                        grdDpDetail.Columns[4].Visible = false;                        
                        grdvwDpDetail.MoveFirstRow();
                        grdDpDetail.CurrentColumn = grdDpDetail.Columns["DpID"];
                        // The DP ID lookup is attached here only if FillDpCombo has not already
                        // set it and a DP master list is present.
                        if (((LookUpEditSettingsBase)lstLookupDP).ItemsSource == null)
                        {
                            if (_lcmodDpDetails != null && _lcmodDpDetails.Count > 0)
                            {                               
                                ((LookUpEditSettingsBase)lstLookupDP).AutoComplete = true;
                                ((PopupBaseEditSettings)lstLookupDP).PopupWidth = 200;
                                ((LookUpEditSettingsBase)lstLookupDP).ItemsSource = _lcmodDpDetails;
                                ((LookUpEditSettingsBase)lstLookupDP).DisplayMember = "DpID";
                                ((LookUpEditSettingsBase)lstLookupDP).ValueMember = "DpID";                               
                                grdDpDetail.Columns["DpID"].EditSettings = lstLookupDP;
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Only moves focus to BankName; the bank lookup itself is attached when the bank-master
        /// response arrives.
        /// </summary>
        private void InitializeBankLookup()
        {           
            grdBank.CurrentColumn = grdBank.Columns["BankName"];
        }

        /// <summary>
        /// True on Tab when the focused row is not the last visible row and the current column is
        /// visible. Example: with 3 visible rows, handle 1 gives true and handle 2 gives false. A
        /// null current cell value always gives false.
        /// </summary>
        private bool ShouldChangeNextRowStarts(GridControl grid, TableView view, KeyEventArgs e, string Option)
        {
            if (Option.Equals("Bank"))
            {
                if (grdBank.CurrentCellValue == null) return false;
                return
                    view.FocusedRowHandle != grid.VisibleRowCount - 1 && grdBank.CurrentColumn.Visible && e.Key == Key.Tab;
            }
            else
            {
                if (grdDpDetail.CurrentCellValue == null) return false;
                return
                    view.FocusedRowHandle != grid.VisibleRowCount - 1 && grdDpDetail.CurrentColumn.Visible &&
                    e.Key == Key.Tab;
            }
        }

        /// <summary>
        /// True on Tab only at the last visible column of the last visible row. Example: with 4
        /// visible columns and 3 rows, VisibleIndex 3 on handle 2 qualifies. The current grid's
        /// cell is read from the field, not from the grid parameter.
        /// </summary>
        private bool ShouldCreateNewRow(GridControl grid, TableView view, KeyEventArgs e, string option)
        {
            if (option.Equals("Bank"))
            {
                if (grdBank.CurrentCellValue == null) return false;
                return view.FocusedRowHandle == grid.VisibleRowCount - 1 && grdBank.CurrentColumn.Visible &&
                       grdBank.CurrentColumn.VisibleIndex == view.VisibleColumns.Count - 1 &&
                       e.Key == Key.Tab;
            }
            else
            {
                if (grdDpDetail.CurrentCellValue == null) return false;
                return view.FocusedRowHandle == grid.VisibleRowCount - 1 && grdDpDetail.CurrentColumn.Visible &&
                       grdDpDetail.CurrentColumn.VisibleIndex == view.VisibleColumns.Count - 1 &&
                       e.Key == Key.Tab;
            }
        }

        /// <summary>
        /// The list must be non-null; the caller checks that before calling. Both DP lookups get
        /// identical settings, and only lstLookupDP is attached to the DpID column.
        /// </summary>
        private void FillDpCombo()
        {
            grdDpDetail.CurrentColumn = grdDpDetail.Columns["DpID"];
            if (_lcmodDpDetails.Count > 0)
            {
                ((LookUpEditSettingsBase)lstLookupDP).AutoComplete = true;
                ((PopupBaseEditSettings)lstLookupDP).PopupWidth = 200;
                ((LookUpEditSettingsBase)lstLookupDP).ItemsSource = _lcmodDpDetails;
                ((LookUpEditSettingsBase)lstLookupDP).DisplayMember = "DpID";
                ((LookUpEditSettingsBase)lstLookupDP).ValueMember = "DpID";
                ((LookUpEditSettingsBase)lstLookupDPTemp).AutoComplete = true;
                ((PopupBaseEditSettings)lstLookupDPTemp).PopupWidth = 200;
                ((LookUpEditSettingsBase)lstLookupDPTemp).ItemsSource = _lcmodDpDetails;
                ((LookUpEditSettingsBase)lstLookupDPTemp).DisplayMember = "DpID";
                ((LookUpEditSettingsBase)lstLookupDPTemp).ValueMember = "DpID";
                grdDpDetail.Columns["DpID"].EditSettings = lstLookupDP;
            }
        }

        ///Bank Update Mode should be only same for Trading & Demat Together.
        private void BankModeUpdate()
        {
            // Validates the chosen update mode against the account type. Type 1 accepts only "1",
            // types 2 and 4 accept only "2", and other types accept any value. A rejected choice
            // resets the selection to -1, which raises this handler again but stops at the -1
            // check. An accepted choice is stored on the model.
            if (DataSource != null)
            {
                if ((crud.Equals("Edit") || crud.Equals("Add")) && cboBankUpdateType.SelectedIndex != -1 && DataSource.BankClicked)
                {
                    string _val = (cboBankUpdateType.SelectedItem as ComboBoxData).CValueMember;

                    switch (AcctType)
                    {
                        case 1:
                            if (_val == "0" || _val == "2")
                            { MyMessageHelper.ShowError("Please Select Trading Only Mode. Since this A/c Type is Trading "); cboBankUpdateType.SelectedIndex = -1; return; }
                            break;
                        case 2:
                        case 4:
                            if (_val == "0" || _val == "1")
                            { MyMessageHelper.ShowError("Please Select Demat Only Mode. Since this A/c Type is DP "); cboBankUpdateType.SelectedIndex = -1; return; }
                            break;
                    }

                    DataSource.BankTradingUpdateMode = _val;
                }
            }
        }

        /// <summary>
        /// Detaches itself first, then reads up to seven containers by fixed position; the response
        /// must contain at least seven when it is non-empty. DP lookup and product schemes are
        /// filled when their lists are present.
        /// </summary>
        void _Proxy_BankMastCompleted(object sender, BankMastCompletedEventArgs e)
        {
            _Proxy.BankMastCompleted -= new EventHandler<BankMastCompletedEventArgs>(_Proxy_BankMastCompleted);
            ShowTimer = false;
            List<ListContainer> _lstBankM = new List<ListContainer>();
            // Unlike the bank search, no separate error handler runs here; a failed decompression
            // skips all filling.
            if (DeCompressor.Execute(e.Result, e.Error, out _lstBankM))
            {
                if (_lstBankM != null && _lstBankM.Count > 0)
                {
                    _lcmodBankMast = DeCompressor.Execute<List<modBankMast>>(_lstBankM[0].ListItem);
                    _lcmodAccType = DeCompressor.Execute<List<modAcctType>>(_lstBankM[1].ListItem);
                    _lcmodDpDetails = DeCompressor.Execute<List<modDpDetails>>(_lstBankM[2].ListItem);
                    UpdateModes = DeCompressor.Execute<ComboBoxSource>(_lstBankM[3].ListItem);
                    _lcmodEquCommProdMast = DeCompressor.Execute<List<modProdMast>>(_lstBankM[4].ListItem);
                    _lcmodCurrProdMast = DeCompressor.Execute<List<modProdMast>>(_lstBankM[5].ListItem);
                    _lcmodDpAccType = DeCompressor.Execute<List<modAcctType>>(_lstBankM[6].ListItem);
                }
                if (_lcmodDpDetails != null && _lcmodDpDetails.Count > 0)
                    FillDpCombo();

                if (_lcmodEquCommProdMast != null && _lcmodEquCommProdMast.Count > 0)
                    cboEqtProdScheme.ItemsSource = _lcmodEquCommProdMast;

                if (_lcmodCurrProdMast != null && _lcmodCurrProdMast.Count > 0)
                    cboCurrProdScheme.ItemsSource = _lcmodCurrProdMast;

                // Grid lookups are attached only if grdBank already has a source when the response
                // arrives; otherwise its BankName and AcctType columns keep their default editors.
                if (grdBank.ItemsSource != null)
                {
                    grdBank.CurrentColumn = grdBank.Columns["BankName"];
                    if (_lcmodBankMast != null && _lcmodBankMast.Count > 0)
                    { 
                        ((LookUpEditSettingsBase)lstLookup).AutoComplete = true;
                        ((PopupBaseEditSettings)lstLookup).PopupWidth = 200;
                        ((LookUpEditSettingsBase)lstLookup).ItemsSource = _lcmodBankMast;
                        ((LookUpEditSettingsBase)lstLookup).ValueMember = "BankName";
                        ((LookUpEditSettingsBase)lstLookup).DisplayMember = "BankName";
                        grdBank.Columns["BankName"].EditSettings = lstLookup;
                    }

                    if (_lcmodDpAccType != null && _lcmodDpAccType.Count > 0)
                    {
                        ((LookUpEditSettingsBase)cbDPAccTypeComboBox).AutoComplete = true;
                        ((PopupBaseEditSettings)cbDPAccTypeComboBox).PopupWidth = 200;
                        ((LookUpEditSettingsBase)cbDPAccTypeComboBox).ItemsSource = _lcmodDpAccType;
                        ((LookUpEditSettingsBase)cbDPAccTypeComboBox).ValueMember = "AcctType";
                        ((LookUpEditSettingsBase)cbDPAccTypeComboBox).DisplayMember = "AcctType";
                        grdBank1.Columns["AcctType"].EditSettings = cbDPAccTypeComboBox;

                    }
                    if (_lcmodAccType != null && _lcmodAccType.Count > 0)
                    {
                        ((LookUpEditSettingsBase)cbComboBox).AutoComplete = true;
                        ((PopupBaseEditSettings)cbComboBox).PopupWidth = 200;
                        ((LookUpEditSettingsBase)cbComboBox).ItemsSource = _lcmodAccType;
                        ((LookUpEditSettingsBase)cbComboBox).ValueMember = "AcctType";
                        ((LookUpEditSettingsBase)cbComboBox).DisplayMember = "AcctType";
                        grdBank.Columns["AcctType"].EditSettings = cbComboBox;
                    }
                    else
                    {
                        // Shown when the bank account-type list is missing or empty, even if the
                        // other lookups were attached.
                        AppControls.MyMessageHelper.ShowMessage("Please Check Bank Master", null);
                    }
                }
            }

        }

        /// <summary>
        /// These members return empty values or do nothing: the panel supplies no title, focus
        /// target, backstage, CRUD control or export parameters.
        /// </summary>
        public string GetTitle()
        {
            return "";
        }

        public Control DefaultFocusableControl
        {
            get { return null; }
        }

        public void Dispose()
        {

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

        public object GetExcelParameters()
        {
            return null;
        }

        /// <summary>
        /// Priority: a non-empty working list, then the bound grid list, then the empty working
        /// list. The result is a new list holding the same row objects, so edits to rows are shared
        /// but adding or removing from it does not touch the grid.
        /// </summary>
        public List<modProfileBankDetails> CloseBankDetails()
        {
            IEnumerable<modProfileBankDetails> lcBankD;
            if (_lcBlankGrid.Count > 0)
                lcBankD = _lcBlankGrid;
            else if (grdBank.ItemsSource != null)
                lcBankD = grdBank.ItemsSource as IEnumerable<modProfileBankDetails>;
            else lcBankD = _lcBlankGrid;
            List<modProfileBankDetails> t_ls_modProfileBankDetails = new List<modProfileBankDetails>(lcBankD);
            return t_ls_modProfileBankDetails;
        }

        /// <summary>
        /// Returns grdBank1's rows, or the bank working list when grdBank1 has nothing bound.
        /// </summary>
        public List<modProfileBankDetails> CloseBankAccTypeDetails()
        {
            IEnumerable<modProfileBankDetails> lcBankD;
            if (grdBank1.ItemsSource != null)
                lcBankD = grdBank1.ItemsSource as IEnumerable<modProfileBankDetails>;
            else  lcBankD = _lcBlankGrid;
            List<modProfileBankDetails> t_ls_modProfileBankDetails = new List<modProfileBankDetails>(lcBankD);
            return t_ls_modProfileBankDetails;
        }

        /// <summary>
        /// Same priority as CloseBankDetails, applied to the DP rows.
        /// </summary>
        public List<modProfileDPDetails> CloseDPDetails()
        {
            IEnumerable<modProfileDPDetails> lcDpD;
            if (_lcBlankGridDP.Count > 0)
                lcDpD = _lcBlankGridDP;
            else if (grdDpDetail.ItemsSource != null)
                lcDpD = grdDpDetail.ItemsSource as IEnumerable<modProfileDPDetails>;
            else lcDpD = _lcBlankGridDP;
            List<modProfileDPDetails> t_ls_modProfileBankDetails = new List<modProfileDPDetails>(lcDpD);

            return t_ls_modProfileBankDetails;
        }
        #endregion

        private void chkBankDetail_Loaded(object sender, RoutedEventArgs e)
        {
            // Detaching before attaching keeps exactly one subscription, even when Loaded fires
            // more than once for the same check box.
            mcheckEdit = (DevExpress.Xpf.Editors.CheckEdit)sender;
            mcheckEdit.Checked -= new RoutedEventHandler(chkBankDetail_Checked);
            mcheckEdit.Unchecked -= new RoutedEventHandler(chkBankDetail_Unchecked);
            mcheckEdit.Checked += new RoutedEventHandler(chkBankDetail_Checked);
            mcheckEdit.Unchecked += new RoutedEventHandler(chkBankDetail_Unchecked);
        }

        private void chkDPDetail_Loaded(object sender, RoutedEventArgs e)
        {
            // Same single-subscription pattern for the DP check box.
            mcheckEdit1 = (DevExpress.Xpf.Editors.CheckEdit)sender;
            mcheckEdit1.Checked -= new RoutedEventHandler(chkDPDetail_Checked);
            mcheckEdit1.Unchecked -= new RoutedEventHandler(chkDPDetail_Unchecked);
            mcheckEdit1.Checked += new RoutedEventHandler(chkDPDetail_Checked);
            mcheckEdit1.Unchecked += new RoutedEventHandler(chkDPDetail_Unchecked);
        }

        private void chkExposure_Loaded(object sender, RoutedEventArgs e)
        {
            // Same single-subscription pattern for the exposure check box.
            mcheckEdit2 = (DevExpress.Xpf.Editors.CheckEdit)sender;
            mcheckEdit2.Checked -= new RoutedEventHandler(chkExposure_Checked);
            mcheckEdit2.Unchecked -= new RoutedEventHandler(chkExposure_Unchecked);
            mcheckEdit2.Checked += new RoutedEventHandler(chkExposure_Checked);
            mcheckEdit2.Unchecked += new RoutedEventHandler(chkExposure_Unchecked);
        }


        /// <summary>
        /// In grdBank1 every column except CTRADEDPACCOUNT is editable regardless of IsUpdate, and
        /// opening any such editor marks the model's isdpnsdlRow.
        /// </summary>
        private void grdvwBank1_ShowingEditor(object sender, ShowingEditorEventArgs e)
        {
            modProfileBankDetails row = e.Row as modProfileBankDetails;
            if (row == null) return;
            if (e.Column.FieldName != "CTRADEDPACCOUNT")
            {
                if (DataSource != null)
                    DataSource.isdpnsdlRow = true;

                e.Cancel = false;
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Same search as pressing F2 in the bank-name column, including the check that a data row
        /// is focused.
        /// </summary>
        private void gebankNam_DefaultButtonClick(object sender, RoutedEventArgs e)
        {
            BankGridUDS();
        }

    }
}
