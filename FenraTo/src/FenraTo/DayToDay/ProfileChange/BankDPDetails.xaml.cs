/*
 * Edits a client's bank accounts, demat (DP) accounts and exposure scheme inside a profile change
 * screen, using DevExpress grids and layout groups bound to model objects. The host first calls
 * EnableControls with a delimited state string; that sets the CRUD state, status and per-section
 * flags and starts the BankMast service call, whose reply fills the lookup sources for the grids.
 * Checking a section's check box then locks or unlocks that section, depending on mCRUDState,
 * mStatus and the section's flag. In the grids, Tab adds rows, and cell edits start asynchronous
 * service checks for bank verification and DP beneficiaries. New rows go into the working copies
 * mlistbankDetails and mlistdpDetails, which the host reads back through the Close* methods.
 */
using AppControls;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.LookUp;
using Model;
using FenraTo.DayToDayProxy;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using DevExpress.Xpf.Printing;
using System.Windows.Controls.Primitives;
using System.ServiceModel;

using System.Windows.Threading;
namespace FenraTo.DayToDay.ProfileChange
{
    /// <summary>
    /// Interaction logic for BankDPDetails.xaml
    /// </summary>
    public partial class BankDPDetails : BaseControl,AppControls.IBaseControl, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
    {
        /// <summary>
        /// Profile serial number taken from the eighth field of the EnableControls string and
        /// passed to DPBenCheckAsync.
        /// </summary>
        private int mProfileSlno;


        /// <summary>
        /// Edit settings for the DP grid column ZZ(219514). SetComboBoxSource replaces this object
        /// each time it runs.
        /// </summary>
        ComboBoxEditSettings mUpdProdSetting = new ComboBoxEditSettings();
        /// <summary>
        /// Its Flag list is the item source of the combo built in SetComboBoxSource.
        /// </summary>
        StaticCollection lcStativcollection = new StaticCollection();
        /// <summary>
        /// Set to true when the bank verification reply carries a message.
        /// </summary>
        bool validateIfsc = false;
        /// <summary>
        /// First field of the EnableControls string. Handlers compare it with the ZZ(204217),
        /// ZZ(206009) and ZZ(218161) values. It starts empty, so no state branch matches until
        /// EnableControls has run.
        /// </summary>
        string mCRUDState = string.Empty;
        /// <summary>
        /// Each service call creates a new client and stores it here. Its completion handler is
        /// attached to that client.
        /// </summary>
        FenraTo.DayToDayProxy.DayToDayServiceClient _Proxy = null;
        bool readOnlyAccNum = false;
        /// <summary>
        /// Combo settings for the ZZ(220195) account type column of grdBankAccDetails, filled from
        /// _lcmodAccType.
        /// </summary>
        ComboBoxEditSettings gridLookupBankAccType = new ComboBoxEditSettings();
        /// <summary>
        /// Combo settings for the ZZ(220195) column of grdBankDPDetails, filled from
        /// _lcmodDpAccType.
        /// </summary>
        ComboBoxEditSettings gridLookupBankDPAccType = new ComboBoxEditSettings();
        /// <summary>
        /// Lookup settings for the bank name column ZZ(218579), filled from _lcmodBankMast.
        /// grdvwBank_CellValueChanging reads its source back to find the RTGS name and bank code.
        /// </summary>
        LookUpEditSettings gridLookupBankName = new LookUpEditSettings();
        /// <summary>
        /// Lookup settings for the DP column ZZ(219684), filled from _lcmodDpDetails.
        /// grdvwDpDetail_CellValueChanging searches its source by DpID.
        /// </summary>
        LookUpEditSettings gridLookupDpDetailName = new LookUpEditSettings();
        LookUpEditSettings gridLookupDPAccType = new LookUpEditSettings();
        /// <summary>
        /// Working copy of the bank grid rows, rebuilt whenever NewRowBanAccDetails adds a row and
        /// reset to empty by EnableControls. CloseBankDetails returns it in preference to the grid
        /// source when it is not empty.
        /// </summary>
        List<modProfileBankDetails> mlistbankDetails = new List<modProfileBankDetails>();
        /// <summary>
        /// Working copy of the DP grid rows, rebuilt by NewRowDPDetails and reset to empty by
        /// EnableControls. CloseDPDetails returns it in preference to the grid source when it is
        /// not empty.
        /// </summary>
        List<modProfileDPDetails> mlistdpDetails = new List<modProfileDPDetails>();
        public bool eBankDPDetailsLoaded =false;
        /// <summary>
        /// Filled from the first container of the BankMast reply. The six lists and
        /// ComboBoxDataSource below take containers two to seven, in declaration order except that
        /// _lcmodDpAccType comes from the seventh.
        /// </summary>
        public List<modBankMast> _lcmodBankMast = null;
        public List<modAcctType> _lcmodAccType = null;
        public List<modAcctType> _lcmodDpAccType = null;
        public List<modDpDetails> _lcmodDpDetails = null;

        public List<modProdMast> _lcmodEquCommProdMast = null;
        public List<modProdMast> _lcmodCurrProdMast = null;

        /// <summary>
        /// Second field of the EnableControls string. Status 2 keeps the sections from being
        /// unlocked, and status 4 keeps the bank grid from being edited.
        /// ExecuteBankUpdateTypeSelectedIndex checks statuses 1, 2 and 4.
        /// </summary>
        int mStatus = 0;
        /// <summary>
        /// BankFlag, DPFlag and exposureFlag come from the third, fourth and fifth fields. Each one
        /// decides which CRUD state may unlock its section.
        /// </summary>
        bool BankFlag = false;
        bool DPFlag = false;
        bool exposureFlag = false;
        string cCrudstate = string.Empty;
        /// <summary>
        /// Seventh field of the EnableControls string. It is sent to the DP beneficiary check.
        /// </summary>
        string cCRUDStatus = string.Empty;
        /// <summary>
        /// Text content of the radio button last clicked in the bank search window.
        /// </summary>
        string cAccountNo = string.Empty;
        /// <summary>
        /// Column names that IntializeSearchBoxes gives to GridSearchBox.Generate.
        /// </summary>
        string sNameCode, sMicrleCode, sIfscCode, sBankName, sBrCode, sCrTdpAccNo;
        string cSearchString; // Search string inputte
        SearchBox GridSearchBox = new AppControls.SearchBox(); // mCommon search object
        /// <summary>
        /// A new window is created on each search and detached from this control when it closes.
        /// </summary>
        AppControls.LDSearchWindow gridPSearch = null; // star search window type
        /// <summary>
        /// Last bank list returned by GetBankDetails. It becomes the search window's item source.
        /// </summary>
        List<Model.BankDetails> lcBankDetails = new List<Model.BankDetails>();
        /// <summary>
        /// Taken from the fourth container of the BankMast reply.
        /// </summary>
        Model.ComboBoxSource ComboBoxDataSource = new Model.ComboBoxSource();

        /// <summary>
        /// Builds the XAML tree and hides parts of the exposure section for two firm numbers. It
        /// also ties the three exposure check boxes together.
        /// </summary>
        public BankDPDetails()
        {
            // Must run first, because every named control used below is created here.
            this.InitializeComponent();
            // The null check comes first so that Equals is never called on a null firm number.
            // When the firm number matches either ZZ value, the margin-plus label is replaced and
            // four exposure controls are collapsed.
            if (CurrentCompany.Firmnumber != null)
                if (CurrentCompany.Firmnumber.Equals(A.CK.ZZ(220401)) || CurrentCompany.Firmnumber.Equals(A.CK.ZZ(220422)))
                {
                    gridMarginPlus.Label = A.CK.ZZ(220443);
                    layExposuHigh.Visibility = Visibility.Collapsed;
                    chkExpPoolSize.Visibility = Visibility.Collapsed;
                    layPoolSize.Visibility = Visibility.Collapsed;
                    chkExpPTSTClient.Visibility = Visibility.Collapsed;
                }

            // All three check boxes share one handler, so a change to any of them is copied to the
            // other two.
            this.chkExpHighMultiplier.EditValueChanged += new EditValueChangedEventHandler(ExpHighMultiplier_EditValueChanged);
            this.chkExpPoolSize.EditValueChanged += new EditValueChangedEventHandler(ExpHighMultiplier_EditValueChanged);
            this.chkExpPTSTClient.EditValueChanged += new EditValueChangedEventHandler(ExpHighMultiplier_EditValueChanged);
        }
        private void ExpHighMultiplier_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // Copies the sender's checked state to all three boxes at once. Example: unchecking
            // chkExpPoolSize leaves all three unchecked.
            chkExpHighMultiplier.IsChecked = chkExpPoolSize.IsChecked = chkExpPTSTClient.IsChecked = ((CheckEdit)sender).IsChecked;
        }
        #region Properties
        /// <summary>
        /// Getter returns null when the grid source is not a List of modProfileBankDetails. The
        /// setter shows only rows whose lower-cased CTRADEDPACCOUNT differs from ZZ(220388); those
        /// rows belong to grdBankDPAcctypeSource instead. Example: three rows, one holding that
        /// value in any letter case, leave two rows in this grid.
        /// </summary>
        public List<modProfileBankDetails> grdBankSource
        {
            get { return grdBankAccDetails.ItemsSource as List<modProfileBankDetails>; }
            set
            {
                // Clearing the source first makes the grid rebind even if the same list object is
                // assigned again.
                grdBankAccDetails.ItemsSource = null;
                // The value and every row's CTRADEDPACCOUNT must be non-null, because Where and
                // ToLower are applied to them.
                value = value.Where(x => x.CTRADEDPACCOUNT.ToLower() != A.CK.ZZ(220388)).ToList();
                grdBankAccDetails.ItemsSource = value;

            }
        }

        /// <summary>
        /// The complement of grdBankSource: only rows whose lower-cased CTRADEDPACCOUNT equals
        /// ZZ(220388) reach grdBankDPDetails. Assigning the same full list to both setters
        /// therefore splits it between the two grids.
        /// </summary>
        public List<modProfileBankDetails> grdBankDPAcctypeSource
        {
            get { return grdBankDPDetails.ItemsSource as List<modProfileBankDetails>; }
            set
            {
                grdBankDPDetails.ItemsSource = null;
                value = value.Where(x => x.CTRADEDPACCOUNT.ToLower() == A.CK.ZZ(220388)).ToList();
                grdBankDPDetails.ItemsSource = value;

            }
        }

        /// <summary>
        /// Binds the DP grid unfiltered, clearing the source first to force a rebind.
        /// </summary>
        public List<modProfileDPDetails> grdDpSource
        {
            get { return grdDpDetails.ItemsSource as List<modProfileDPDetails>; }
            set
            {
                grdDpDetails.ItemsSource = null;
                grdDpDetails.ItemsSource = value;

            }
        }

        /// <summary>
        /// Many handlers dereference this without a null check. The bank layout group's DataContext
        /// must therefore be a modBankDetailmodified before the bank check box or the bank update
        /// combo is used.
        /// </summary>
        public modBankDetailmodified DataSource
        {
            get { return this.mainLayoutGroupForBankDetails.DataContext as modBankDetailmodified; }
            set { this.mainLayoutGroupForBankDetails.DataContext = value; }
        }

        /// <summary>
        /// The DP handlers use DPClicked on this object without a null check, so it must be set
        /// before the DP check box is toggled.
        /// </summary>
        public modDPDetailmodified DataSourceDP
        {
            get { return this.mainLayoutGroupForDPDetails.DataContext as modDPDetailmodified; }
            set { this.mainLayoutGroupForDPDetails.DataContext = value; }
        }

        /// <summary>
        /// After binding, the setter reads the value back and disables each control whose matching
        /// flag on the scheme equals 1. Example: HighMultiplier 1 disables chkExpHighMultiplier,
        /// while 0 leaves it enabled.
        /// </summary>
        public modProfileExposureScheme DataSourceExposure
        {
            get { return this.mainLayoutGroupForExposureDetails.DataContext as modProfileExposureScheme; }
            set
            {
                this.mainLayoutGroupForExposureDetails.DataContext = value;
                if (DataSourceExposure != null)
                {
                    chkExpHighMultiplier.IsEnabled = DataSourceExposure.HighMultiplier == 1 ? false : true;
                    layPoolSize.IsEnabled = DataSourceExposure.PTSTClient == 1 ? false : true;
                    chkExpPoolSize.IsEnabled = DataSourceExposure.Marginplus == 1 ? false : true;
                }
            }
        }

        #endregion

       

        #region GirdControl's Events Methods



        /// <summary>
        /// Decides whether checking the bank section unlocks it, from mStatus, BankFlag and
        /// mCRUDState. On unlock it sets BankClicked and IsBankReadOnly on DataSource and prepares
        /// the grid. In a refused state it clears both flags, relocks the controls and shows an
        /// error prefixed with the state text.
        /// </summary>
        private void chkBankDetail_Checked(object sender, RoutedEventArgs e)
        {
            // Status 2 only records the click, and only in the ZZ(204217) state; the controls stay
            // locked.
            if (mStatus == 2)
            {
                if (mCRUDState.Equals(A.CK.ZZ(204217)))
                    DataSource.BankClicked = true;
                return;
            }
            // Without BankFlag, only the ZZ(204217) state unlocks the section.
            if(!BankFlag) {

                    if (mCRUDState.Equals(A.CK.ZZ(204217)))
                    {
                        DataSource.IsBankReadOnly = true;
                        DataSource.BankClicked = true;
                        SetBankDetailControlReadOnly(false, A.CK.ZZ(218141));
                        // Status 4 leaves the grid disabled even after unlocking.
                        if (mStatus == 4)
                            this.grdBankAccDetails.IsEnabled = false;
                        else
                        {
                            this.grdBankAccDetails.IsEnabled = true;
                            // An empty or unbound grid is given a blank row, so the user has a row
                            // to type into straight away.
                            if (grdBankAccDetails.ItemsSource == null || ((List<modProfileBankDetails>)grdBankAccDetails.ItemsSource).Count == 0)
                                NewRowBanAccDetails(A.CK.ZZ(218152));
                        }
                    }
                    else if (mCRUDState.Equals(A.CK.ZZ(218161)) && DataSource != null)
                    {
                        DataSource.BankClicked = false;
                        DataSource.IsBankReadOnly = false;
                        SetBankDetailControlReadOnly(true, A.CK.ZZ(218141));
                        MyMessageBox MaBo = MyMessageHelper.ShowError(mCRUDState + A.CK.ZZ(218170));
                    }
            }
            else if (BankFlag)
            {
                // With BankFlag, the ZZ(206009) state unlocks the section instead.
                if (mCRUDState.Equals(A.CK.ZZ(206009)))
                {
                    DataSource.BankClicked = true;
                    DataSource.IsBankReadOnly = true;
                    SetBankDetailControlReadOnly(false, A.CK.ZZ(218141));
                    grdBankAccDetails.IsEnabled = true;
          
                    // Only a null source gets a seeded row here. A bound list, even an empty one,
                    // just moves focus to the bank name column.
                    if (grdBankAccDetails.ItemsSource == null)
                        NewRowBanAccDetails(A.CK.ZZ(218152));
                    else
                        SetFocusToGridControlField();
                }
                else if (mCRUDState.Equals(A.CK.ZZ(204217)))
                {
                    // With BankFlag in the ZZ(204217) state, only a message is shown and nothing
                    // changes.
                    MyMessageBox MaBo = MyMessageHelper.ShowMessage(A.CK.ZZ(218207), null);
                }
                else
                {
                    // Any other state is refused: the flags are cleared and the controls relocked.
                    DataSource.BankClicked = false;
                    DataSource.IsBankReadOnly = false;
                    SetBankDetailControlReadOnly(true, A.CK.ZZ(218141));
                    MyMessageHelper.ShowError(mCRUDState + A.CK.ZZ(218170));
                }
            }
        }

        /// <summary>
        /// In the ZZ(206009) and ZZ(204217) states, relocks the bank section and disables its grid,
        /// whatever mStatus or BankFlag are. Other states leave the controls as they are.
        /// </summary>
        private void chkBankDetail_Unchecked(object sender, RoutedEventArgs e)
        {

            if (mCRUDState.Equals(A.CK.ZZ(206009)) || mCRUDState.Equals(A.CK.ZZ(204217)))
            {
                DataSource.BankClicked = false;
                DataSource.IsBankReadOnly = false;
                SetBankDetailControlReadOnly(true, A.CK.ZZ(218141));
                this.grdBankAccDetails.IsEnabled = false;
            }
        }




        #region Bankdetails

        /// <summary>
        /// Deletes the focused bank row only while the section is unlocked (BankClicked) in an edit
        /// state.
        /// </summary>
        private void DeleteRowItem_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            if ((mCRUDState.Equals(A.CK.ZZ(206009)) || mCRUDState.Equals(A.CK.ZZ(204217))) && DataSource.BankClicked)
            {
                // Row handle 0 is the top row, where NewRowBanAccDetails inserts blank rows.
                // Deleting it is refused with a message.
                if (grdBankAccDetailsView.FocusedRowHandle == 0)
                {
                    MyMessageBox MaBo = MyMessageHelper.ShowMessage(A.CK.ZZ(218286), null);
                    return;
                }
                grdBankAccDetailsView.DeleteRow(grdBankAccDetailsView.FocusedRowHandle);
            }
        }

        /// <summary>
        /// Adds a blank bank row under the same state and BankClicked conditions that delete uses.
        /// </summary>
        private void AddRowItem_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {

            if ((mCRUDState.Equals(A.CK.ZZ(206009)) || mCRUDState.Equals(A.CK.ZZ(204217))) && DataSource.BankClicked)
                NewRowBanAccDetails(A.CK.ZZ(218152));

        }

        /// <summary>
        /// Builds the search columns on gridPSearch's grid, so gridPSearch must already exist. It
        /// is called when the window opens and again after each result, because the completion
        /// handler clears the columns first.
        /// </summary>
        private void IntializeSearchBoxes()
        {
            sNameCode = A.CK.ZZ(218357);
            sMicrleCode = A.CK.ZZ(218432);
            sIfscCode = A.CK.ZZ(218463);
            sBankName = A.CK.ZZ(218478);
            sBrCode = A.CK.ZZ(218549);
            sCrTdpAccNo = A.CK.ZZ(218564);
            GridSearchBox.Generate(sNameCode, sBankName, sBrCode, sMicrleCode, sIfscCode, sCrTdpAccNo, gridPSearch.GridControl, "");
        }


        /// <summary>
        /// Search window callback. When isDone is true, it copies the chosen bank's name, MICR and
        /// IFSC into the focused row of grdBankDPDetails and then closes the window.
        /// </summary>
        void GridData_SelectedIndexChanged(bool isDone)
        {

            if (isDone)
            {
                // Assumes a selected BankDetails row; no null check is made on the selection.
                BankDetails obj = (gridPSearch.GridControl.SelectedItem as BankDetails);
                grdBankDPDetails.SetCellValue(grdBankDPDetails.View.FocusedRowHandle, A.CK.ZZ(218579), obj.BankName);
                grdBankDPDetails.SetCellValue(grdBankDPDetails.View.FocusedRowHandle, A.CK.ZZ(218596), obj.MicrCode);
                grdBankDPDetails.SetCellValue(grdBankDPDetails.View.FocusedRowHandle, A.CK.ZZ(218613), obj.IfscName);
                // Deferred through the dispatcher, so the account-number editor opens after the
                // current work, including the window close below, has finished.
                Dispatcher.BeginInvoke(new Action(() => { grdBTV1.ShowEditor(A.CK.ZZ(219116)); }));

                // Closing raises Closed, and gridSearch_Closed then detaches this control's
                // handlers.
                gridPSearch.Close();
                return;
            }

        }

        /// <summary>
        /// Opens a modal bank search window for the focused row of grdBankDPDetails. Results arrive
        /// later through gc_RadioButtonChecked and _Proxy_GetBankDetailsCompleted.
        /// </summary>
        private void LoadSearchValueInSearchTable()
        {

            // A negative handle is not a data row, so there is nothing to fill.
            if (grdBankDPDetails.View.FocusedRowHandle < 0)
                return;

            gridPSearch = new AppControls.LDSearchWindow();
            gridPSearch.Title = A.CK.ZZ(218630);
            gridPSearch.RadioButtonChecked += new System.EventHandler(gc_RadioButtonChecked);
            gridPSearch.SearchDone += new AppControls.LDSearchWindow.WorkDoneEventHandler(GridData_SelectedIndexChanged);
            gridPSearch.Closed += new System.EventHandler(gridSearch_Closed);
            IntializeSearchBoxes();
            // ShowDialog blocks until the window closes. The handlers subscribed above do all the
            // work while it is open.
            gridPSearch.ShowDialog();
        }


        /// <summary>
        /// Turns the clicked radio button's text into a filter string and requests matching banks
        /// from the service.
        /// </summary>
        void gc_RadioButtonChecked(object sender, EventArgs e)
        {
            cAccountNo = ((ContentControl)sender).Content.ToString();

            // Reset first, so the concatenation below starts from empty rather than from the
            // previous search.
            cSearchString = String.Empty;
            // Two radio values send an empty filter. ZZ(3785) and ZZ(3795) map to fixed filters,
            // and any other value is wrapped between ZZ(218909) and ZZ(70353). Example: content
            // "K" gives ZZ(218909) + "K" + ZZ(70353).
            if (cAccountNo != A.CK.ZZ(3920) && cAccountNo != A.CK.ZZ(70141))
            {
                if (cAccountNo == A.CK.ZZ(3785))
                {
                    cSearchString = A.CK.ZZ(3792);
                }
                else if (cAccountNo == A.CK.ZZ(3795))
                {
                    cSearchString = A.CK.ZZ(218683);
                }
                else
                {
                    cSearchString += A.CK.ZZ(218909) + cAccountNo + A.CK.ZZ(70353);
                }
            }
            // The loading panel stays visible until _Proxy_GetBankDetailsCompleted hides it.
            gridPSearch.GridControl.ShowLoadingPanel = true;
            _Proxy = ServiceFactory.CreateDayToDayClient();
            _Proxy.GetBankDetailsAsync(cSearchString);

            _Proxy.GetBankDetailsCompleted += new EventHandler<GetBankDetailsCompletedEventArgs>(_Proxy_GetBankDetailsCompleted);
        }




        /// <summary>
        /// Fills the search grid from the first container of the reply. An empty list clears the
        /// grid and asks for confirmation, and an error or a failed decode also clears it. A
        /// successful reply with no containers leaves the grid unchanged.
        /// </summary>
        void _Proxy_GetBankDetailsCompleted(object sender, GetBankDetailsCompletedEventArgs e)
        {
            gridPSearch.GridControl.ShowLoadingPanel = false;
            // Columns are cleared and rebuilt by IntializeSearchBoxes before the new source is
            // assigned.
            gridPSearch.Columns.Clear();
            IntializeSearchBoxes();
            List<ListContainer> lcContainer = new List<ListContainer>();
            if (DeCompressor.ErrorHandle(this, e.Error) && DeCompressor.Execute(e.Result, e.Error, out lcContainer))
            {
                if (lcContainer != null && lcContainer.Count > 0)
                {
                    lcBankDetails = DeCompressor.Execute<List<Model.BankDetails>>(lcContainer[0].ListItem);
                    if (lcBankDetails == null ||lcBankDetails.Count == 0)
                    {
                        gridPSearch.ItemsSource = null;
                        MyMessageBox messageBox = MyMessageHelper.ShowConfirmation(A.CK.ZZ(217140));
                        return;
                    }
                    gridPSearch.ItemsSource = lcBankDetails;
                }
            }
            else
            {
                gridPSearch.ItemsSource = null;
            }
        }

        /// <summary>
        /// Detaches the three handlers so the closed window no longer calls into this control.
        /// Removing through a new delegate works because delegates compare equal when their target
        /// and method match.
        /// </summary>
        void gridSearch_Closed(object sender, EventArgs e)
        {
            gridPSearch.SearchDone -= new AppControls.LDSearchWindow.WorkDoneEventHandler(GridData_SelectedIndexChanged);
            gridPSearch.RadioButtonChecked -= new System.EventHandler(gc_RadioButtonChecked);
            gridPSearch.Closed -= new System.EventHandler(gridSearch_Closed);
        }




        /// <summary>
        /// Keyboard handling for the bank grids. In the ZZ(206009) state, Tab on the last visible
        /// column of the last row adds a row, and Tab elsewhere commits the edit and moves down. F2
        /// on the bank name column of the grid named ZZ(218998) opens the bank search. Any
        /// exception is shown as an error message instead of propagating.
        /// </summary>
        private void grdBank_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                GridControl grid = sender as GridControl;
                TableView view = grid.View as TableView;

                if (grid == grdBankAccDetails && WhileTabInLastRow(grid, view, e, A.CK.ZZ(218152)) && view.ValidationError == null &&
                     mCRUDState.Equals(A.CK.ZZ(206009)))
                {
                    #region
                    // NewRowBanAccDetails inserts the blank row at the top, then focus moves to
                    // the last row and the bank name column.
                    NewRowBanAccDetails(A.CK.ZZ(218152));
                    view.MoveLastRow();
                    grdBankAccDetails.CurrentColumn = grid.Columns[A.CK.ZZ(218579)];
                    #endregion

                }
                else
                {
                    if (grid == grdBankAccDetails && KeysForDeleteRow(grid, view, e, A.CK.ZZ(218152)) && view.ValidationError == null &&
                         mCRUDState.Equals(A.CK.ZZ(206009)))
                    {
                        // Commits the pending cell edit before moving, so the value is stored in
                        // the row before focus leaves it.
                        grdBankAccDetails.View.CommitEditing();
                        if (e.Key == Key.Return)
                            grdBankAccDetailsView.MoveNextRow();
                        else if (e.Key == Key.Tab)
                            grdBankAccDetailsView.MoveNextRow();

                    }
                }

                if (e.Key == Key.F2 && grid.Name == A.CK.ZZ(218998) && grid.CurrentColumn.FieldName == A.CK.ZZ(218579) && view.FocusedRowHandle >= 0)
                    LoadSearchValueInSearchTable();
            }
            catch (Exception ex)
            {
                MyMessageHelper.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Cancels editing of an already saved row except for the editable columns.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdvwBank_ShowingEditor(object sender, ShowingEditorEventArgs e)
        {
            modProfileBankDetails Model = e.Row as modProfileBankDetails;
            if (Model == null)
                return;
            // Rows with IsUpdate true may edit only the ZZ(219015), ZZ(218596) and ZZ(218613)
            // columns. Blank rows from NewRowBanAccDetails have IsUpdate false, so every column
            // stays editable for them.
            if (Model.IsUpdate.Equals(true) && e.Column.FieldName != A.CK.ZZ(219015) &&
                e.Column.FieldName != A.CK.ZZ(218596) && e.Column.FieldName != A.CK.ZZ(218613))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Handles the BankName and default bank cell value change for the Bank row. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdvwBank_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            // Compares the column x:Name, not the FieldName. Picking a bank name copies that
            // bank's RTGS name and bank code into the focused row. Changing the default-bank
            // column clears DefaultBank on every row in both lists, so the cell being edited is
            // left as the only row that can carry the flag once its value is committed.
            string fieldName = e.Column.Name;
            List<modBankMast> lcBankMastDataSource;
            if (fieldName == A.CK.ZZ(219038))
            {
                // Needs the lookup source set by _Proxy_BankMastCompleted, and needs the picked
                // name to be present in it, because the result of Find is used directly.
                lcBankMastDataSource = (grdBankAccDetails.Columns[A.CK.ZZ(218579)].EditSettings as LookUpEditSettings).ItemsSource as List<modBankMast>;
                string editValue = e.Value.ToString();
                modBankMast editModel = lcBankMastDataSource.Find(x => x.BankName == editValue);
                grdBankAccDetails.SetFocusedRowCellValue(A.CK.ZZ(219082), editModel.RTGSName);
                grdBankAccDetails.SetFocusedRowCellValue(A.CK.ZZ(219099), editModel.BankCode);
            }
            else if (fieldName == A.CK.ZZ(219057))
            {
                this.mlistbankDetails.ForEach(x => x.DefaultBank = 0);
                if (grdBankSource != null)
                    grdBankSource.ForEach(x => x.DefaultBank = 0);
            }
        }

        private void grdvwBank_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            int rowHandle = grdBankAccDetailsView.FocusedRowHandle;
            // Only an IFSC change starts verification, using the bank code and account number of
            // the focused row.
            if (e.Column == colIfscName)
            {
                getBankVerification(
                    Convert.ToString(grdBankAccDetails.GetCellValue(grdBankAccDetailsView.FocusedRowHandle, A.CK.ZZ(219099))),
                    Convert.ToString(grdBankAccDetails.GetCellValue(grdBankAccDetailsView.FocusedRowHandle, A.CK.ZZ(219116))));

            }


        }

        /// <summary>
        /// Starts an asynchronous bank code check. The reply arrives in
        /// _Proxy_GetBankcodeVerificationCompleted.
        /// </summary>
        public void getBankVerification(string cBankcode, string cAccountnumber)
        {
            _Proxy = ServiceFactory.CreateDayToDayClient();
            _Proxy.GetBankcodeVerificationAsync(cBankcode, cAccountnumber);

            _Proxy.GetBankcodeVerificationCompleted += new EventHandler<GetBankcodeVerificationCompletedEventArgs>(_Proxy_GetBankcodeVerificationCompleted);
        }

        /// <summary>
        /// A service error is shown and nothing else happens. Otherwise a non-empty reply string
        /// counts as a failed verification: it is shown between two fixed texts, the focused
        /// account-number cell is reset to ZZ(3792), and focus moves to that column.
        /// </summary>
        private void _Proxy_GetBankcodeVerificationCompleted(object sender, GetBankcodeVerificationCompletedEventArgs e)
        {
            List<ListContainer> lcContainer = new List<ListContainer>();

            if (e.Error != null)
            {
                MyMessageHelperEx.ShowServiceError(this, e.Error);
                return;
            }


            if (DeCompressor.Execute(e.Result, e.Error, out lcContainer))
            {
                string BankVerification = DeCompressor.Execute<string>(lcContainer[0].ListItem);
                if (!string.IsNullOrWhiteSpace(BankVerification))
                {
                    MyMessageBox messageBox = MyMessageHelper.ShowError(A.CK.ZZ(219135) + BankVerification + A.CK.ZZ(219242));
                    validateIfsc = true;
                    // If verification failed then the account number has to be entered again
                    if (validateIfsc)
                    {
                        int rowHandle = grdBankAccDetailsView.FocusedRowHandle;
                        grdBankAccDetails.SetCellValue(grdBankAccDetailsView.FocusedRowHandle, A.CK.ZZ(219116), A.CK.ZZ(3792));
                        // Deferred through the dispatcher so the column change takes effect after
                        // the grid has finished processing the cell update.
                        Dispatcher.BeginInvoke(new Action(() => { grdBankAccDetails.CurrentColumn = grdBankAccDetails.Columns[A.CK.ZZ(219116)]; }));
                    }
                }
            }
        }



        /// <summary>
        /// Runs the update-type rules whenever the bank update type combo changes.
        /// </summary>
        private void cboBankUpdateType_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            ExecuteBankUpdateTypeSelectedIndex();
        }

        #endregion

        #region Demat Details
        /// <summary>
        /// DP counterpart of chkBankDetail_Checked. Status 2 only shows a message. Status 4 always
        /// takes the first branch, even when DPFlag is set.
        /// </summary>
        private void chkDPDetail_Checked(object sender, RoutedEventArgs e)
        {
            if (mStatus == 2)
            {
                if (mCRUDState.Equals(A.CK.ZZ(206009)) || mCRUDState.Equals(A.CK.ZZ(204217)))
                    MyMessageHelper.ShowMessage(A.CK.ZZ(219370), null);
                return;
            }
            if (!DPFlag || mStatus == 4) {
                // In the ZZ(204217) state the section unlocks and the working list is cleared.
                // Until a row is added, CloseDPDetails therefore falls back to the grid's own
                // source.
                if (mCRUDState.Equals(A.CK.ZZ(204217)))
                {
                    DataSourceDP.DPClicked = true;
                    SetDPDetailControlReadOnly(false, A.CK.ZZ(219269));
                    grdDpDetails.IsEnabled = true;
                    mlistdpDetails.Clear();
                    SetComboBoxSource();
                }
                else if (mCRUDState.Equals(A.CK.ZZ(218161)))
                {
                    DataSourceDP.DPClicked = false;
                    SetDPDetailControlReadOnly(true, A.CK.ZZ(219269));
                    MyMessageBox MaBo = MyMessageHelper.ShowError(mCRUDState + A.CK.ZZ(218170));
                }
            }
            else if (DPFlag)
            {

                // With DPFlag in the ZZ(206009) state, unlocking also starts a fresh working list,
                // seeds a blank row and rebuilds the flag combo.
                if (mCRUDState.Equals(A.CK.ZZ(206009)))
                {
                    DataSourceDP.DPClicked = true;
                    SetDPDetailControlReadOnly(false, A.CK.ZZ(219269));
                    grdDpDetails.IsEnabled = true;
                    mlistdpDetails = new List<modProfileDPDetails>();
                    NewRowDPDetails(A.CK.ZZ(219290));
                    SetComboBoxSource();
                }
                else if (mCRUDState.Equals(A.CK.ZZ(204217)))
                {
                    MyMessageHelper.ShowMessage(A.CK.ZZ(219295), null);
                    return;
                }
                else
                {
                    DataSourceDP.DPClicked = false;
                    SetDPDetailControlReadOnly(true, A.CK.ZZ(219269));
                    MyMessageBox MaBo = MyMessageHelper.ShowError(mCRUDState + A.CK.ZZ(218170));
                }
            }
        }

        /// <summary>
        /// Rows with IsUpdate true may edit only the ZZ(219495) and ZZ(219514) columns. New rows
        /// have IsUpdate false and stay fully editable.
        /// </summary>
        private void grdvwDpDetail_ShowingEditor(object sender, ShowingEditorEventArgs e)
        {
            modProfileDPDetails Model = e.Row as modProfileDPDetails;
            if (Model == null)
            {
                return;
            }
            else if (Model.IsUpdate.Equals(true) && e.Column.FieldName != A.CK.ZZ(219495) && e.Column.FieldName != A.CK.ZZ(219514))
                e.Cancel = true;
        }

        /// <summary>
        /// Relocks the DP section unless status is 2. It also drops _lcmodDpDetails, so later calls
        /// to NewRowDPDetails and SetDPDetails find no DP list and leave the lookup unchanged until
        /// EnableControls reloads it.
        /// </summary>
        private void chkDPDetail_Unchecked(object sender, RoutedEventArgs e)
        {
            if (mStatus != 2 && (mCRUDState.Equals(A.CK.ZZ(206009)) || mCRUDState.Equals(A.CK.ZZ(204217))))
            {
                DataSourceDP.DPClicked = false;
                SetDPDetailControlReadOnly(true, A.CK.ZZ(219269));
                grdDpDetails.IsEnabled = false;
                _lcmodDpDetails = null;
            }
        }

        /// <summary>
        /// Adds a blank DP row while the section is unlocked in an edit state.
        /// </summary>
        private void pAddRowItem_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {

            if ((mCRUDState.Equals(A.CK.ZZ(206009)) || mCRUDState.Equals(A.CK.ZZ(204217))) && DataSourceDP.DPClicked)
                NewRowDPDetails(A.CK.ZZ(219290));

        }
        /// <summary>
        /// Keyboard handling for the DP grid, following grdBank_KeyDown but without checking which
        /// grid sent the key. Enter on the column named ZZ(219546) with a value jumps to column
        /// ZZ(219557).
        /// </summary>
        private void grdvwDpDetail_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                GridControl grid = sender as GridControl;
                TableView view = grid.View as TableView;

                if (WhileTabInLastRow(grid, view, e, A.CK.ZZ(219290)) && view.ValidationError == null &&
                     mCRUDState.Equals(A.CK.ZZ(206009)))
                {
                    // The new row is inserted at index 0, so MoveFirstRow lands on it.
                    NewRowDPDetails(A.CK.ZZ(219290));
                    view.MoveFirstRow();
                    grdDpDetails.CurrentColumn = grid.Columns[A.CK.ZZ(219533)];

                }
                else
                {
                    if (KeysForDeleteRow(grid, view, e, A.CK.ZZ(219290)) && view.ValidationError == null
                        && mCRUDState.Equals(A.CK.ZZ(206009)))
                    {
                        // Commits the current edit before moving down.
                        bool val = grdDpDetails.View.CommitEditing();
                        if (e.Key == Key.Return)
                            grdDpDTV.MoveNextRow();
                        else if (e.Key == Key.Tab)
                            grdDpDTV.MoveNextRow();

                    }
                }
                if (mCRUDState.Equals(A.CK.ZZ(204217)) || mCRUDState.Equals(A.CK.ZZ(206009)))
                {
                    if (grdDpDetails.CurrentCellValue != null)
                    {
                        if (grdDpDetails.CurrentColumn.Name == A.CK.ZZ(219546) && e.Key == Key.Return)
                        {
                            grdDpDetails.CurrentColumn = grid.Columns[A.CK.ZZ(219557)];
                        }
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
            // Also keyed on column x:Name. A null e.Value, as from a cleared cell, reads as an
            // empty string.
            string fieldName = e.Column.Name;
            string editValue = Convert.ToString(e.Value);
            List<modDpDetails> lcDpDataSource;
            // Clearing the column ZZ(219533) only shows a message; the value is still accepted.
            if (fieldName == A.CK.ZZ(219533))
            {
                if (editValue == string.Empty)
                    MyMessageHelper.ShowMessage(A.CK.ZZ(219627), null);
            }
            else if (fieldName == A.CK.ZZ(219546))
            {
                // Needs LookUpEditSettings on column ZZ(219684) with a List of modDpDetails as its
                // source, which SetDPDetails or NewRowDPDetails assigns.
                lcDpDataSource = (grdDpDetails.Columns[A.CK.ZZ(219684)].EditSettings as LookUpEditSettings).ItemsSource as List<modDpDetails>;
                modDpDetails editModel = lcDpDataSource.Find(x => x.DpID == editValue);
                // An unknown DpID writes an empty DP name instead of failing.
                grdDpDetails.SetFocusedRowCellValue(A.CK.ZZ(219693), editModel != null ? editModel.DPName : string.Empty);
                modProfileDPDetails rowModel = e.Row as modProfileDPDetails;
                // A non-empty ID starts the beneficiary check with the row's DP code, the new ID,
                // cCRUDStatus and mProfileSlno. The timer stays visible until the reply arrives.
                if (editValue != string.Empty)
                {
                    if (!ShowTimer)
                        ShowTimer = true;
                    _Proxy = ServiceFactory.CreateDayToDayClient();
                    _Proxy.DPBenCheckAsync(rowModel.DPCode, editValue, cCRUDStatus, mProfileSlno);
                    // The handler is attached to the client just created. rowModel is captured
                    // before the call, so the reply resets that row's DPCode and DpID.
                    _Proxy.DPBenCheckCompleted += (s, args) =>
                    {
                        ShowTimer = false;
                        if (!string.IsNullOrWhiteSpace(args.ErrorMessage))
                        {
                            MyMessageBox MaBo = MyMessageHelper.ShowError(args.ErrorMessage);
                            // An error message alone is only shown. When Result is also true, the
                            // DP code, ID and name of the row are cleared as well.
                            if (args.Result)
                            {
                                rowModel.DPCode = string.Empty;
                                rowModel.DpID = string.Empty;
                                grdDpDetails.SetFocusedRowCellValue(A.CK.ZZ(219693), A.CK.ZZ(3792));
                                grdDpDetails.SetFocusedRowCellValue(A.CK.ZZ(219546), "");
                                grdDpDetails.SetFocusedRowCellValue(A.CK.ZZ(219533), "");
                            }
                        }
                    };
                }
            }
            else if (fieldName == A.CK.ZZ(219572))
            {
            }
            else if (fieldName == A.CK.ZZ(219587))
            {
                // Counts rows where cPoaGiven is ZZ(11352) and DefaultDP is 1; grdDpSource must be
                // bound. Example: such a row already exists, so the count is 1, an error is shown
                // and no flags are cleared. With a count of 0, DefaultDP is cleared on every row
                // of both lists.
                int defaultDPcount = grdDpSource.Where(x => x.cPoaGiven == A.CK.ZZ(11352) && x.DefaultDP == 1).Count();

                if (defaultDPcount == 0)
                {
                    this.mlistdpDetails.ForEach(x => x.DefaultDP = 0);
                    grdDpSource.ForEach(x => x.DefaultDP = 0);
                }
                else
                {
                    MyMessageHelper.ShowError(A.CK.ZZ(219706));
                }
            }
            else if (fieldName == A.CK.ZZ(219608))
            {
                // Copies the new value into column ZZ(219514) of the focused row.
                grdDpDetails.SetFocusedRowCellValue(A.CK.ZZ(219514), e.Value);
            }
        }

        #endregion

        #region Exposure Details

        /// <summary>
        /// Exposure counterpart of the bank check handler. It uses exposureFlag, sets
        /// ExposureSchemeActivated and treats status 4 like status 2, which shows only a message in
        /// an edit state.
        /// </summary>
        private void chkExposure_Checked(object sender, RoutedEventArgs e)
        {

            if (mStatus != 2 && mStatus != 4)
            {
                if (!exposureFlag)
                {

                    if (mCRUDState.Equals(A.CK.ZZ(204217)))
                    {
                        DataSourceExposure.ExposureSchemeActivated = true;
                        SetExposureDetailControlReadOnly(false, A.CK.ZZ(219779));

                    }
                    else if (mCRUDState.Equals(A.CK.ZZ(218161)))
                    {
                        DataSourceExposure.ExposureSchemeActivated = false;
                        SetExposureDetailControlReadOnly(true, A.CK.ZZ(219779));
                        MyMessageBox MaBo = MyMessageHelper.ShowError(mCRUDState + A.CK.ZZ(218170));
                    }
                }
                else if (exposureFlag)
                {

                    if (mCRUDState.Equals(A.CK.ZZ(206009)))
                    {
                        DataSourceExposure.ExposureSchemeActivated = true;
                        SetExposureDetailControlReadOnly(false, A.CK.ZZ(219779));

                    }
                    else if (mCRUDState.Equals(A.CK.ZZ(204217)))
                    {
                        MyMessageBox MaBo = MyMessageHelper.ShowMessage(A.CK.ZZ(219792), null);
                        return;
                    }
                    else
                    {
                        DataSourceExposure.ExposureSchemeActivated = false;
                        SetExposureDetailControlReadOnly(true, A.CK.ZZ(219779));
                        MyMessageBox MaBo = MyMessageHelper.ShowError(mCRUDState + A.CK.ZZ(218170));
                    }
                }
            }
            else if (mCRUDState.Equals(A.CK.ZZ(206009)) || mCRUDState.Equals(A.CK.ZZ(204217)))
            {
                MyMessageBox MaBo = MyMessageHelper.ShowMessage(A.CK.ZZ(219370), null);
            }
        }

        /// <summary>
        /// Deactivates and relocks the exposure section in an edit state, except when status is 2
        /// or 4.
        /// </summary>
        private void chkExposure_Unchecked(object sender, RoutedEventArgs e)
        {
            if (mStatus != 2 && mStatus != 4)
            {
                if (mCRUDState.Equals(A.CK.ZZ(206009)) || mCRUDState.Equals(A.CK.ZZ(204217)))
                {
                    DataSourceExposure.ExposureSchemeActivated = false;
                    SetExposureDetailControlReadOnly(true, A.CK.ZZ(219779));
                }
            }
        }

        #endregion

        #endregion

        #region Public Methods
        /// <summary>
        /// Splits the host's state string on ZZ(11398); it needs at least eight parts. Example:
        /// parts S, 1, True, False, False, a, b, 42 give mCRUDState S, mStatus 1, BankFlag true,
        /// DPFlag false, exposureFlag false and mProfileSlno 42. The numeric and Boolean parts must
        /// be text that Convert accepts, otherwise a FormatException is thrown.
        /// </summary>
        public bool EnableControls(string CurrCRUDState)
        {
            string[] eArgs = CurrCRUDState.Split(new string[] { A.CK.ZZ(11398) }, StringSplitOptions.None);
            string[] args = eArgs;
            mCRUDState = args[0];
            mStatus = Convert.ToInt32(args[1]);
            BankFlag = Convert.ToBoolean(args[2]);
            DPFlag = Convert.ToBoolean(args[3]);
            exposureFlag = Convert.ToBoolean(args[4]);
            cCrudstate = args[5];
            cCRUDStatus = args[6];
            // Starts the BankMast request before the remaining fields are parsed. Its reply
            // arrives asynchronously, after this method has returned.
            SetBankDPProxy();
            mProfileSlno = Convert.ToInt32(args[7]);
            // The working lists are reset, so the Close* methods read the grids until new rows are
            // added.
            mlistbankDetails = new List<modProfileBankDetails>();
            mlistdpDetails = new List<modProfileDPDetails>();
            return true;

        }

        /// <summary>
        /// Requests the bank master data. _Proxy_BankMastCompleted detaches itself when the reply
        /// arrives.
        /// </summary>
        private void SetBankDPProxy()
        {
            _Proxy = ServiceFactory.CreateDayToDayClient();
            _Proxy.BankMastAsync();
            _Proxy.BankMastCompleted += new EventHandler<BankMastCompletedEventArgs>(_Proxy_BankMastCompleted);
        }

        /// <summary>
        /// The DP and exposure sections share one routine, and the field key decides which controls
        /// it touches.
        /// </summary>
        private void SetDPDetailControlReadOnly(bool flag, string field)
        {
            SetBankDetailControlReadOnly(flag, field);
        }

        private void SetExposureDetailControlReadOnly(bool flag, string field)
        {
            SetBankDetailControlReadOnly(flag, field);
        }

        /// <summary>
        /// flag true locks the section's controls. ZZ(218141) selects the bank controls, ZZ(219269)
        /// the DP controls and ZZ(219779) the exposure controls. The exposure section is locked
        /// through IsReadOnly on its bound model.
        /// </summary>
        private void SetBankDetailControlReadOnly(bool flag, string field)
        {
            if (field == A.CK.ZZ(218141))
            {
                checkBoxcBankVerified.IsReadOnly = flag;
                editSMSFlag.IsReadOnly = flag;
                editEmailFlag.IsReadOnly = flag;
                cboBankUpdateType.IsReadOnly = flag;
                // Status 4 turns off editing in the bank grid.
                if (mStatus == 4)
                {
                    grdBankAccDetails.View.AllowEditing = false;
                }
                else
                {
                    grdBankAccDetails.View.AllowEditing = flag.Equals(false) ? true : flag;
                    // Column index 2 depends on the column order in the XAML.
                    grdBankAccDetails.Columns[2].AllowEditing = DevExpress.Utils.DefaultBoolean.True;
                }
                grdBankDPDetails.View.AllowEditing = flag.Equals(false) ? true : flag;
            }
            else if (field == A.CK.ZZ(219269))
            {
                chkDPActivated.IsReadOnly = flag;
                chkSmsDPFlag.IsReadOnly = flag;
                chkEmailDPFlag.IsReadOnly = flag;
                grdDpDetails.View.AllowEditing = flag.Equals(false) ? true : flag;
            }
            else if (field == A.CK.ZZ(219779))
            {
                // Needs DataSourceExposure to be set, because it is dereferenced without a check.
                DataSourceExposure.IsReadOnly = flag;
            }
        }
      
        /// <summary>
        /// In an edit state, rebuilds mlistbankDetails as field-by-field copies of the grid's rows
        /// and prepends a blank row. The grid is then rebound to that list with focus on the new
        /// row's bank name. Example: two existing rows give a list of three, with the blank row
        /// first.
        /// </summary>
        private void NewRowBanAccDetails(string CRUDState)
        {
            if (mCRUDState.Equals(A.CK.ZZ(206009)) || mCRUDState.Equals(A.CK.ZZ(204217)))
            {
                readOnlyAccNum = true;
                if (grdBankAccDetails.ItemsSource != null)
                {

                    mlistbankDetails = new List<modProfileBankDetails>();
                    var lcBankDetailsSource = grdBankAccDetails.ItemsSource as List<modProfileBankDetails>;
                    if (lcBankDetailsSource != null)
                    {
                        foreach (modProfileBankDetails Model in lcBankDetailsSource)
                        {
                            // Only the listed properties are copied into the new row objects.
                            mlistbankDetails.Add(new modProfileBankDetails { CTRADEDPACCOUNT = Model.CTRADEDPACCOUNT, BankCode = Model.BankCode, BankName = Model.BankName, BrCode = Model.BrCode, AccountNo = Model.AccountNo, AcctType = Model.AcctType, MicrCode = Model.MicrCode, IfscName = Model.IfscName, RtgsName = Model.RtgsName, DefaultBank = Model.DefaultBank, IsUpdate = Model.IsUpdate });
                        }
                    }
                }
                modProfileBankDetails modModel = new modProfileBankDetails();
                // The blank row gets CTRADEDPACCOUNT ZZ(219879) and IsUpdate false, so
                // grdvwBank_ShowingEditor allows every column on it.
                modModel.CTRADEDPACCOUNT = A.CK.ZZ(219879);
                modModel.BankCode = "";
                modModel.BankName = "";
                modModel.BrCode = "";
                modModel.AccountNo = "";
                modModel.AcctType = "";
                modModel.MicrCode = "";
                modModel.IfscName = "";
                modModel.RtgsName = "";
                modModel.DefaultBank = 0;
                modModel.IsUpdate = false;
                mlistbankDetails.Insert(0, modModel);
                bool isCommitted = grdBankAccDetails.View.CommitEditing();
                grdBankAccDetails.ItemsSource = mlistbankDetails;
                grdBankAccDetailsView.MoveFirstRow();
                SetFocusToGridControlField();
                // Column ZZ(219894) is made read-only after each added row.
                grdBankAccDetails.Columns[A.CK.ZZ(219894)].ReadOnly = true;
            }
        }

        private void SetFocusToGridControlField()
        {
            grdBankAccDetails.CurrentColumn = grdBankAccDetails.Columns[A.CK.ZZ(218579)];
        }

        /// <summary>
        /// Checks whether Tab was pressed on a visible column of a row other than the last visible row.
        /// </summary>
        /// <param name="girdControl">which control does it refers to</param>
        /// <param name="tableView">AssociateView</param>
        /// <param name="e">Key event</param>
        /// <param name="agrs">To identify the control (eg:BankDPDetails/DpDetails)</param>
        /// <returns>Flag to determine whether to move to the next row</returns>
        private bool KeysForDeleteRow(GridControl gridControl, TableView tableview, KeyEventArgs e, string agrs)
        {
            if (agrs.Equals(A.CK.ZZ(218152)))
            {
                if (grdBankAccDetails.CurrentCellValue == null)
                    return false;
                else
                    return ((tableview.FocusedRowHandle != (gridControl.VisibleRowCount - 1))
                        && grdBankAccDetails.CurrentColumn.Visible && e.Key == Key.Tab);
            }
            else
            {
                if (grdDpDetails.CurrentCellValue == null)
                    return false;
                else
                    return ((tableview.FocusedRowHandle != (gridControl.VisibleRowCount - 1))
                        && grdDpDetails.CurrentColumn.Visible && e.Key == Key.Tab);
            }
        }

        /// <summary>
        /// If Tab is pressed during the last visible row and last visible column, then a new row is added.
        /// </summary>
        /// <param name="gridControl">the actual gridcontrol, whose rows needs to changed</param>
        /// <param name="view">the tableview, the gridcontrol</param>
        /// <param name="e">the event, which will decide the flow</param>
        /// <param name="agrs">due to grid1 and grid2 differentiation</param>
        /// <returns></returns>
        private bool WhileTabInLastRow(GridControl gridControl, TableView tableview, KeyEventArgs e, string agrs)
        {
            if (agrs.Equals(A.CK.ZZ(218152)))
            {
                if (grdBankAccDetails.CurrentCellValue == null)
                    return false;
                else
                    return ((tableview.FocusedRowHandle == (gridControl.VisibleRowCount - 1)) &&
                              grdBankAccDetails.CurrentColumn.Visible && grdBankAccDetails.CurrentColumn.VisibleIndex == tableview.VisibleColumns.Count - 1) && e.Key == (Key.Tab);
            }
            else
            {
                if (grdDpDetails.CurrentCellValue == null)
                    return false;
                else
                    return ((tableview.FocusedRowHandle == (gridControl.VisibleRowCount - 1)) &&
                              grdDpDetails.CurrentColumn.Visible && grdDpDetails.CurrentColumn.VisibleIndex == tableview.VisibleColumns.Count - 1) && e.Key == (Key.Tab);
            }
        }

        /// <summary>
        /// DP counterpart of NewRowBanAccDetails. When the grid has a source, the working list is
        /// rebuilt from copies of its rows; otherwise the blank row is prepended to the existing
        /// list. The new row's cddpiflag is set to ZZ(82958).
        /// </summary>
        private void NewRowDPDetails(string CRUDState)
        {
            if (mCRUDState.Equals(A.CK.ZZ(206009)) || mCRUDState.Equals(A.CK.ZZ(204217)))
            {
                readOnlyAccNum = true;
                if (grdDpDetails.ItemsSource != null)
                {
                    mlistdpDetails = new List<modProfileDPDetails>();
                    if (mlistdpDetails.Count.Equals(0))
                    {
                        var lcDPDetailsSource = grdDpDetails.ItemsSource as List<modProfileDPDetails>;
                        if (lcDPDetailsSource != null)
                        {
                            foreach (modProfileDPDetails Model in lcDPDetailsSource)
                            {
                                mlistdpDetails.Add(new modProfileDPDetails { DPCode = Model.DPCode,DpID=Model.DpID, DPName = Model.DPName, DefaultDP = Model.DefaultDP, DeleteDP = Model.DeleteDP, cPoaGiven = Model.cPoaGiven, IsUpdate = Model.IsUpdate ,cddpiflag = Model.cddpiflag});
                            }
                        }
                    }
                }
                mlistdpDetails.Insert(0, new modProfileDPDetails { DPCode = "",DpID = "", DPName = "", DefaultDP = 0, DeleteDP = 0, IsUpdate = false, cddpiflag=A.CK.ZZ(82958)});
                grdDpDetails.View.CommitEditing();
                grdDpDetails.ItemsSource = mlistdpDetails;
                                     
                // Columns 3 and 4 are chosen by index, so this depends on the column order in the
                // XAML.
                grdDpDetails.Columns[3].Visible = true;
                grdDpDetails.Columns[4].Visible = false;
                grdDpDTV.MoveFirstRow();
                grdDpDetails.CurrentColumn = grdDpDetails.Columns[A.CK.ZZ(219684)];
                // The DP lookup is assigned only once, and only if the DP list has arrived.
                if (gridLookupDpDetailName.ItemsSource == null)
                {
                    if (_lcmodDpDetails != null && _lcmodDpDetails.Count > 0)
                    {
                        gridLookupDpDetailName.AutoComplete = true;
                        gridLookupDpDetailName.PopupWidth = 200;
                        gridLookupDpDetailName.ItemsSource = _lcmodDpDetails; //lcCASource;
                        gridLookupDpDetailName.DisplayMember = A.CK.ZZ(219684);
                        gridLookupDpDetailName.ValueMember = A.CK.ZZ(219684);
                        this.grdDpDetails.Columns[A.CK.ZZ(219684)].EditSettings = this.gridLookupDpDetailName;
                    }                    
                }
            }
        }

        /// <summary>
        /// Called from _Proxy_BankMastCompleted when the DP list is non-empty. It binds the DP
        /// lookup to column ZZ(219684), showing and storing the same member.
        /// </summary>
        private void SetDPDetails()
        {

            grdDpDetails.CurrentColumn = grdDpDetails.Columns[A.CK.ZZ(219684)];
            if (_lcmodDpDetails != null && _lcmodDpDetails.Count > 0)
            {
                gridLookupDpDetailName.AutoComplete = true;
                gridLookupDpDetailName.PopupWidth = 200;
                gridLookupDpDetailName.ItemsSource = _lcmodDpDetails; //lcCASource;
                gridLookupDpDetailName.DisplayMember = A.CK.ZZ(219684);
                gridLookupDpDetailName.ValueMember = A.CK.ZZ(219684);
                gridLookupDPAccType.AutoComplete = true;
                gridLookupDPAccType.PopupWidth = 200;
                gridLookupDPAccType.ItemsSource = _lcmodDpDetails; //lcCASource;
                gridLookupDPAccType.DisplayMember = A.CK.ZZ(219684);
                gridLookupDPAccType.ValueMember = A.CK.ZZ(219684);
                this.grdDpDetails.Columns[A.CK.ZZ(219684)].EditSettings = this.gridLookupDpDetailName;
            }
        }

        /// <summary>
        /// Applies the update type chosen in the bank combo, but only in an edit state with the
        /// bank section clicked. Rejected choices show an error and clear the selection.
        /// </summary>
        private void ExecuteBankUpdateTypeSelectedIndex()
        {
            if (DataSource != null)
                if (((((mCRUDState.Equals(A.CK.ZZ(206009)) || mCRUDState.Equals(A.CK.ZZ(204217)))) &&
                    (cboBankUpdateType.SelectedIndex != -1) && DataSource.BankClicked)))
                {
                    string editModel = (cboBankUpdateType.SelectedItem as ComboBoxData).CValueMember;
                    // Status 1 rejects ZZ(11337) and ZZ(165293). Statuses 2 and 4 reject ZZ(11337)
                    // and ZZ(68725). Any other status accepts every value.
                    switch (mStatus)
                    {
                        case 1:
                            if (editModel == A.CK.ZZ(11337) ||
                                editModel == A.CK.ZZ(165293))
                            {
                                MyMessageBox MaBo = MyMessageHelper.ShowError(A.CK.ZZ(219925));
                                // Setting the index to -1 raises the change event again, and that
                                // call returns early because of the -1 check.
                                cboBankUpdateType.SelectedIndex = -1;
                                return;
                            }
                            break;
                        case 2:
                        case 4:
                            if (editModel == A.CK.ZZ(11337) ||
                                editModel == A.CK.ZZ(68725))
                            {
                                MyMessageHelper.ShowError(A.CK.ZZ(220055));
                                cboBankUpdateType.SelectedIndex = -1;
                                return;
                            }
                            break;
                    }
                    // Stored on the bound model only after the status rules have passed.
                    DataSource.BankTradingUpdateMode = editModel;
                }
        }

        #endregion

        /// <summary>
        /// Load combosource for the flag column of the DP grid
        /// </summary>
        private void SetComboBoxSource()
        {
            // A new settings object is built on each call and assigned to column ZZ(219514), which
            // is then made editable.
            mUpdProdSetting = new ComboBoxEditSettings();
            mUpdProdSetting.DisplayMember = A.CK.ZZ(83474);
            mUpdProdSetting.ValueMember = A.CK.ZZ(220170);
            mUpdProdSetting.ItemsSource = lcStativcollection.Flag;
            mUpdProdSetting.AutoComplete = true;
            mUpdProdSetting.ImmediatePopup = true;
            this.grdDpDetails.Columns[A.CK.ZZ(219514)].EditSettings = mUpdProdSetting;
            this.grdDpDetails.Columns[A.CK.ZZ(219514)].AllowEditing = DevExpress.Utils.DefaultBoolean.True;
        }




        #region Proxy

        /// <summary>
        /// Handles the BankMast reply. The handler is detached first and the timer hidden. The
        /// reply is decoded into seven containers in a fixed order, and the DP lookups, product
        /// combos and bank grid lookups are then bound.
        /// </summary>
        private void _Proxy_BankMastCompleted(object sender, BankMastCompletedEventArgs e)
        {
            _Proxy.BankMastCompleted -= new EventHandler<BankMastCompletedEventArgs>(_Proxy_BankMastCompleted);
            ShowTimer = false;
            List<ListContainer> lcContainer = new List<ListContainer>();
            if (DeCompressor.Execute(e.Result, e.Error, out lcContainer))
            {
                // A non-empty container list must hold at least seven entries, because indexes 0
                // to 6 are read.
                if (lcContainer != null && lcContainer.Count > 0)
                {
                    _lcmodBankMast = DeCompressor.Execute<List<modBankMast>>(lcContainer[0].ListItem);
                    _lcmodAccType = DeCompressor.Execute<List<modAcctType>>(lcContainer[1].ListItem);
                    _lcmodDpDetails = DeCompressor.Execute<List<modDpDetails>>(lcContainer[2].ListItem);
                    ComboBoxDataSource = DeCompressor.Execute<Model.ComboBoxSource>(lcContainer[3].ListItem);
                    _lcmodEquCommProdMast = DeCompressor.Execute<List<modProdMast>>(lcContainer[4].ListItem);
                    _lcmodCurrProdMast = DeCompressor.Execute<List<modProdMast>>(lcContainer[5].ListItem);
                    _lcmodDpAccType = DeCompressor.Execute<List<modAcctType>>(lcContainer[6].ListItem);
                }

                if (_lcmodDpDetails != null && _lcmodDpDetails.Count > 0)
                {
                    SetDPDetails();
                }

                if (_lcmodEquCommProdMast != null && _lcmodEquCommProdMast.Count > 0)
                    cmbEquspecific.ItemsSource = _lcmodEquCommProdMast;

                if (_lcmodCurrProdMast != null && _lcmodCurrProdMast.Count > 0)
                    cmbCurspecific.ItemsSource = _lcmodCurrProdMast;

                // The bank grid lookups are bound only if grdBankSource was set before this reply
                // arrived. Otherwise those columns keep their XAML settings.
                if (grdBankAccDetails.ItemsSource != null)
                {
                    grdBankAccDetails.CurrentColumn = grdBankAccDetails.Columns[A.CK.ZZ(218579)];
                    //Populate BankMast Combobox
                    if (_lcmodBankMast != null && _lcmodBankMast.Count > 0)
                    {
                        gridLookupBankName.AutoComplete = true;
                        gridLookupBankName.PopupWidth = 200;
                        gridLookupBankName.ItemsSource = _lcmodBankMast;
                        gridLookupBankName.ValueMember = gridLookupBankName.DisplayMember = A.CK.ZZ(218579);
                        this.grdBankAccDetails.Columns[A.CK.ZZ(218579)].EditSettings = this.gridLookupBankName;
                    }
                    if (_lcmodDpAccType != null && _lcmodDpAccType.Count > 0)
                    {
                        gridLookupBankDPAccType.AutoComplete = true;
                        gridLookupBankDPAccType.PopupWidth = 200;
                        gridLookupBankDPAccType.ItemsSource = _lcmodDpAccType;
                        gridLookupBankDPAccType.ValueMember = gridLookupBankDPAccType.DisplayMember = A.CK.ZZ(220195);
                        this.grdBankDPDetails.Columns[A.CK.ZZ(220195)].EditSettings = this.gridLookupBankDPAccType;
                    }

                    //Populate Type Of Account Combobox
                    if (_lcmodAccType != null && _lcmodAccType.Count > 0)
                    {
                        gridLookupBankAccType.AutoComplete = true;
                        gridLookupBankAccType.PopupWidth = 200;
                        gridLookupBankAccType.ItemsSource = _lcmodAccType;
                        gridLookupBankAccType.ValueMember = gridLookupBankAccType.DisplayMember = A.CK.ZZ(220195);
                        this.grdBankAccDetails.Columns[A.CK.ZZ(220195)].EditSettings = this.gridLookupBankAccType;
                    }
                    else
                    {
                        // An empty or missing account type list only shows a message.
                        MyMessageBox bs = MyMessageHelper.ShowMessage(A.CK.ZZ(220212), null);
                    }
                    

                }
            }

        }

        #endregion

        #region ICRUDComponents

        /// <summary>
        /// These interface members are all stubs. The control supplies no title, focus target,
        /// backstage, CRUD control or export parameters.
        /// </summary>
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
        /// Returns the working copy when it is not empty, otherwise the bank grid's rows, otherwise
        /// the empty working list. The returned list is new, but it holds the same row objects.
        /// </summary>
        public List<modProfileBankDetails> CloseBankDetails()
        {
            IEnumerable<modProfileBankDetails> lcEnumerateData ;
            if (mlistbankDetails != null && mlistbankDetails.Count > 0)
                lcEnumerateData = mlistbankDetails;
            else if (grdBankAccDetails.ItemsSource != null)
                lcEnumerateData = grdBankAccDetails.ItemsSource as List<modProfileBankDetails>;
            else
                lcEnumerateData = mlistbankDetails;
            return new List<modProfileBankDetails>(lcEnumerateData);
        }

        /// <summary>
        /// Returns the rows of grdBankDPDetails, the ZZ(220388) accounts, or the bank working list
        /// when that grid is unbound.
        /// </summary>
        public List<modProfileBankDetails> CloseBankAccTypeDetails()
        {
            IEnumerable<modProfileBankDetails> lcEnumerateData;
            if (grdBankDPDetails.ItemsSource != null)
                lcEnumerateData = grdBankDPDetails.ItemsSource as List<modProfileBankDetails>;
            else
                lcEnumerateData = mlistbankDetails;
            return new List<modProfileBankDetails>(lcEnumerateData);
        }

        /// <summary>
        /// Same preference order as CloseBankDetails, applied to the DP rows.
        /// </summary>
        public List<modProfileDPDetails> CloseDPDetails()
        {
            IEnumerable<modProfileDPDetails> lcEnumerateData;

            if (mlistdpDetails != null && mlistdpDetails.Count > 0)
                lcEnumerateData = mlistdpDetails;
            else if (grdDpDetails.ItemsSource != null)
                lcEnumerateData = grdDpDetails.ItemsSource as List<modProfileDPDetails>;
            else
                lcEnumerateData = mlistdpDetails;

            return new List<modProfileDPDetails>(lcEnumerateData);
        }

        #endregion


        #region Events


        /// <summary>
        /// Detaches before attaching, so a repeated Loaded event, raised when the control re-enters
        /// the visual tree, does not subscribe the handlers twice. The sender is kept in
        /// mcheckEdit.
        /// </summary>
        private void chkBankDetail_Loaded(object sender, RoutedEventArgs e)
        {
            mcheckEdit = sender as CheckEdit;
            mcheckEdit.Checked -= new RoutedEventHandler(chkBankDetail_Checked);
            mcheckEdit.Unchecked -= new RoutedEventHandler(chkBankDetail_Unchecked);
            mcheckEdit.Checked += new RoutedEventHandler(chkBankDetail_Checked);
            mcheckEdit.Unchecked += new RoutedEventHandler(chkBankDetail_Unchecked);
        }
        /// <summary>
        /// Same pattern for the DP check box, kept in mcheckEdit1.
        /// </summary>
        private void chkDPDetail_Loaded(object sender, RoutedEventArgs e)
        {
            mcheckEdit1 = sender as CheckEdit;
            mcheckEdit1.Checked -= new RoutedEventHandler(chkDPDetail_Checked);
            mcheckEdit1.Unchecked -= new RoutedEventHandler(chkDPDetail_Unchecked);
            mcheckEdit1.Checked += new RoutedEventHandler(chkDPDetail_Checked);
            mcheckEdit1.Unchecked += new RoutedEventHandler(chkDPDetail_Unchecked);
        }
        /// <summary>
        /// Same pattern for the exposure check box, kept in mcheckEdit2.
        /// </summary>
        private void chkExposure_Loaded(object sender, RoutedEventArgs e)
        {
            mcheckEdit2 = sender as CheckEdit;
            mcheckEdit2.Checked -= new RoutedEventHandler(chkExposure_Checked);
            mcheckEdit2.Unchecked -= new RoutedEventHandler(chkExposure_Unchecked);
            mcheckEdit2.Checked += new RoutedEventHandler(chkExposure_Checked);
            mcheckEdit2.Unchecked += new RoutedEventHandler(chkExposure_Unchecked);
        }
        public CheckEdit mcheckEdit = null;
        public CheckEdit mcheckEdit1 = null;
        public CheckEdit mcheckEdit2 = null;
        #endregion

        /// <summary>
        /// For the ZZ(220388) bank grid, every column except ZZ(219894) may be edited. Opening any
        /// other editor marks isdpnsdlRow on DataSource when it is set.
        /// </summary>
        private void grdvwBank1_ShowingEditor(object sender, ShowingEditorEventArgs e)
        {
            modProfileBankDetails Model = e.Row as modProfileBankDetails;
            if (Model == null)
            {
                return;
            }
            else if (e.Column.FieldName != A.CK.ZZ(219894))
            {
                if (DataSource != null)
                DataSource.isdpnsdlRow = true;
                e.Cancel = false;
            }
            else
                e.Cancel = true;
        }

        /// <summary>
        /// The button on the bank name editor opens the same search that F2 opens.
        /// </summary>
        private void gebankNam_DefaultButtonClick(object sender, RoutedEventArgs e)
        {
            LoadSearchValueInSearchTable();
        }
    }

   
}
