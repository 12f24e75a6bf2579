/*
 * Lets the user pick exchange settlements for a transaction date and query probable shortage
 * deliveries for them, then print, export, or send SMS alerts from the results.
 * GetSettlementDetails asks the query service for settlement rows, and the completion handler
 * filters them, preselects some by group code and binds them to the combo. The chosen rows are
 * then written onto the shared ShortageDeliveryEntity, which is bound as the filter layout's
 * DataContext. CreateFilter turns that selection into filter strings and an AngleSelection code,
 * and LoadSettlement sends these to the shortage-delivery query, whose decompressed rows fill the
 * grid. FillComboBoxs must run before any of this, because it creates the entity the other methods
 * write to.
 */
using System;
using System.Data;
using System.Linq;
using DevExpress.Xpf.Grid;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using System.Windows;
using System.Reflection;
using AppControls;
using Model;
using FenraTo.LDErrorWriter;
using FenraTo.QueryDataProxy;
using System.Collections.Generic;
using FenraTo.UtilityServicesProxy;
using FenraTo.ODPScrollProxy;
using DevExpress.Xpf.Printing;
using FenraTo.AuthenticationProxy;
using DevExpress.Xpf.Printing.Native;
using System.ServiceModel;
using System.Diagnostics;
using System.Windows.Markup;
using System.Windows.Input;

namespace FenraTo.QueryData.SettlementwiseDetails
{
    public partial class ShortageDeliveryScreen : BaseControl, IBaseControl
    {
        /// <summary>
        /// Settlement rows left after the completion handler filters them. NSelect on each row
        /// marks it chosen, and the combo is bound to this list, so selections made in the popup
        /// land here.
        /// </summary>
        private List<SettlementMasterEntity> _Settlement = null;
        /// <summary>
        /// Rows from the last successful shortage query, shown in the grid and read again by
        /// SendSmS.
        /// </summary>
        protected internal List<ProbableShortageDeliveryGrid> _listShortageDeliveryGrid = null;
        private List<SMSSEND> lstSMSSend = null;
        /// <summary>
        /// Recomputed from _Settlement on each selection check, so it reflects NSelect at that
        /// moment.
        /// </summary>
        private List<SettlementMasterEntity> filterSettlement = null;
        private List<ProbableShortageDeliveryGrid> filterShortageDelivery = null;
        /// <summary>
        /// Rows for the shortcut-key help grid, filled once by GetShortCut.
        /// </summary>
        private List<tbllds> tblDetails = new List<tbllds>();

        /// <summary>
        /// Column header texts built in GridDesign and handed to SearchBox.Generate. Dispose sets
        /// them to null.
        /// </summary>
        private string display_Qtys = string.Empty;
        private string shortage_Qtys = string.Empty;
        private string receive_Qtys = string.Empty;
        private string physical_Qtys = string.Empty;
        private string demat_Qtys = string.Empty;
        private string setllemeNet_Qtys = string.Empty;

        /// <summary>
        /// The order of these steps matters. FillComboBoxs creates and binds the filter entity.
        /// InitActionMethod needs Actions to exist. SetCRUDControls(false) disables SMS, Print,
        /// Export and Info until a query returns data.
        /// </summary>
        public ShortageDeliveryScreen()
        {
            InitializeComponent();

            GetShortCut();

            _Settlement = new List<SettlementMasterEntity>();
            _listShortageDeliveryGrid = new List<ProbableShortageDeliveryGrid>();
            lstSMSSend = new List<SMSSEND>();

            frmSearchShort = new LDSearchWindow();

            FillComboBoxs();
            GridDesign();
            this._CurrActionControl = Actions;
            InitActionMethod();
            SetCRUDControls(false);
        }

        #region Properties
        private LDSearchWindow frmSearchShort { get; set; }
        /// <summary>
        /// The single filter entity shared by the whole screen. FillComboBoxs creates it,
        /// ExpiryDateDisplay and CreateFilter write selection and filter values to it, and
        /// LoadSettlement reads them to build the query.
        /// </summary>
        protected internal ShortageDeliveryEntity _objShortageDeliveryEntity = null;
        /// <summary>
        /// SMS tab content, created anew by CreateSMSContext each time SendSmS runs.
        /// </summary>
        private LDSendSMS _context = null;
        /// <summary>
        /// A fresh proxy is assigned on every request, and each completion handler detaches itself
        /// from it when it runs.
        /// </summary>
        private QueryDataServiceClient objQwery = null;
        private AuthenticationServiceClient objAuthService = null;


        #endregion

        #region Eventhandler

        /// <summary>
        /// Print window opened by ShowPrint. The Closed handler sets it back to null.
        /// </summary>
        public MyDxWindow dxShortagePrint = null;
        ShortageDeliveryFile ShortageFile = null;

        void dxShortagePrint_Closed(object sender, EventArgs e)
        {
            dxShortagePrint = null;
        }

        /// <summary>
        /// Method for keyboard short-key
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form_Keydown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                // Only K is handled: it hides the shortcut panel that the Info action shows.
                switch (e.Key)
                {

                    case Key.K: ShowShortcutKeyInfo = false; break;
                }

            }
            catch (Exception ex)
            {
                // Errors are logged together with the method name and are not rethrown, so a
                // failing key press leaves the screen usable.
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// For SEARCH button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonEdit_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Enter or Space on the search button starts the same settlement load as a click.
            if (e.Key == Key.Enter || e.Key == Key.Space)
                GetSettlementDetails();
        }

        /// <summary>
        /// For button search the settlement details are loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butSearch_Click(object sender, RoutedEventArgs e)
        {
            GetSettlementDetails();
        }

        private void cboExchangeBooktype_PopupClosed(object sender, ClosePopupEventArgs e)
        {
            // Selection is recomputed from NSelect after the popup closes. When nothing is chosen,
            // only the combo text is cleared, and the entity keeps the values from the previous
            // selection.
            filterSettlement = _Settlement.Where(settle => settle.NSelect.Equals(true)).ToList();
            if (filterSettlement.Count > 0)
            {
                ExpiryDateDisplay(filterSettlement);
            }
            else
                cboExchangeBooktype.Text = string.Empty;
        }
        #endregion

        #region Function
        private void GetShortCut()
        {
            // Each row is a scope, key and action triple shown by ShortcutKeyInfo.
            tblDetails.Add(new tbllds() { STr1 = "Window", STr2 = "Control", STr3 = "Show Key Info" });
            tblDetails.Add(new tbllds() { STr1 = "Window", STr2 = "↑↓", STr3 = "Grid Navigate" });
            tblDetails.Add(new tbllds() { STr1 = "Window", STr2 = "Control↑↓", STr3 = "Selective Grid Navigate" });
            tblDetails.Add(new tbllds() { STr1 = "Window", STr2 = "→←", STr3 = "Horizontal Grid Navigate" });
            ShortcutKeyInfo.FillGrid(tblDetails, true);
        }
        /// <summary>
        /// Sets the selected exchanges, groups and settlements on the entity
        /// </summary>
        /// <param name="_Settlement"></param>
        private void ExpiryDateDisplay(List<SettlementMasterEntity> _Settlement)
        {
            // Rows that pass the group-code test are counted. Any match sets FutureGroup, which
            // sends CreateFilter into its second pair of branches.
            int futureCount = _Settlement.Where(settle => settle.GROUPCODE.Equals("") || settle.GROUPCODE.Equals("") || settle.GROUPCODE.Equals("")).Count();
            string expexchgroup = string.Empty;

            // Builds "(EXCHCODE - GROUPNAME - VALLAN) " for each row. For example, two rows give
            // "(A - G1 - 5) (B - G2 - 7) ", whose last two characters are then cut off.
            for (int iLength = 0; iLength < _Settlement.Count; iLength++)
                expexchgroup = expexchgroup + string.Format("({0} - {1} - {2}) ", _Settlement[iLength].EXCHCODE, _Settlement[iLength].GROUPNAME, _Settlement[iLength].VALLAN);
            if (expexchgroup.Length > 0)
                expexchgroup = expexchgroup.Substring(0, expexchgroup.Length - 2);
            string groupSettle = string.Empty;
            int groupRole = 0;
            string Exch = Helper.ExchBookSettle(cboExchangeBooktype, out groupSettle, out groupSettle, out groupRole, "");

            _objShortageDeliveryEntity.FutureGroup = futureCount > 0 ? true : false;
            _objShortageDeliveryEntity.MultipleGroup = expexchgroup;
            // The combo text becomes MultipleExchange. CreateFilter splits it on ';' into entries
            // and each entry on '-' into its parts.
            _objShortageDeliveryEntity.MultipleExchange = cboExchangeBooktype.Text;
            // The first row alone supplies the single exchange, book type, settlement and
            // operation sent to the query. With no rows, these fields keep their earlier values.
            if (_Settlement != null && _Settlement.Count > 0)
            {
                _objShortageDeliveryEntity.ExchangeCode = _Settlement[0].EXCHCODE;
                _objShortageDeliveryEntity.BookType = _Settlement[0].GROUPCODE;
                _objShortageDeliveryEntity.Settlement = _Settlement[0].VALLAN;
                _objShortageDeliveryEntity.OperationName = _Settlement[0].OPERATION;               
            }            
        }

        private void FillComboBoxs()
        {
            cboOutputCriteria.ItemsSource = new OutputCriteriaList();

            // Defaults are set here: OperatorCriteria starts at the value CreateFilter compares
            // against, so AngleSelection comes out even until the user changes the criteria.
            layoutFilter.DataContext = _objShortageDeliveryEntity = new ShortageDeliveryEntity() { OperatorCriteria = Resource.FEWZ(151098), TransactionType = Resource.FEWZ(151355), TransactionDate = System.DateTime.Now };
            dtTransactionDate.Focus();
        }

        private void ShowSelectedSettlement()
        {
            // Same selection check as the popup handler, run after settlement rows are loaded.
            filterSettlement = _Settlement.Where(settle => settle.NSelect.Equals(true)).ToList();
            if (filterSettlement.Count > 0)
            {
                string groupSettle = string.Empty;
                int groupRole = 0;
                string Exch = Helper.ExchBookSettle(cboExchangeBooktype, out groupSettle, out groupSettle, out groupRole, "");
            }
            else
                cboExchangeBooktype.Text = string.Empty;
        }

        public void CreateFilter(ShortageDeliveryEntity _objShortageDeliveryEntity)
        {

            // The parameter is overwritten with the bound DataContext, so the entity actually
            // edited is always the one bound to layoutFilter, whatever the caller passed.
            _objShortageDeliveryEntity = (ShortageDeliveryEntity)(layoutFilter.DataContext);

            string multipleExch = _objShortageDeliveryEntity.MultipleExchange;
            string nodelFilter = string.Empty;
            string physicalFilter = string.Empty;
            string dematFilter = string.Empty;
            string settlementFilter = string.Empty;
            string tmpFilter = string.Empty;

            // Three tests pick AngleSelection: FutureGroup, whether ShortageToFromExch is 0, and
            // whether OperatorCriteria still equals the default. For example, FutureGroup false,
            // direction 0 and the default criteria give 2, while FutureGroup true, a nonzero
            // direction and changed criteria give 7. Odd codes mean the criteria were changed, and
            // tmpFilter follows the same FutureGroup and direction split.
            if (!_objShortageDeliveryEntity.FutureGroup)
            {
                if (_objShortageDeliveryEntity.ShortageToFromExch == 0)
                {
                    tmpFilter = Resource.FEWZ(21647);
                    if (_objShortageDeliveryEntity.OperatorCriteria != Resource.FEWZ(151098))
                        _objShortageDeliveryEntity.AngleSelection = 1;
                    else
                        _objShortageDeliveryEntity.AngleSelection = 2;
                }
                else
                {
                    tmpFilter = Resource.FEWZ(21654);
                    if (_objShortageDeliveryEntity.OperatorCriteria != Resource.FEWZ(151098))
                        _objShortageDeliveryEntity.AngleSelection = 3;
                    else
                        _objShortageDeliveryEntity.AngleSelection = 4;
                }
            }
            else
            {
                if (_objShortageDeliveryEntity.ShortageToFromExch == 0)
                {
                    tmpFilter = Resource.FEWZ(21661);
                    if (_objShortageDeliveryEntity.OperatorCriteria != Resource.FEWZ(151098))
                        _objShortageDeliveryEntity.AngleSelection = 5;
                    else
                        _objShortageDeliveryEntity.AngleSelection = 6;
                }
                else
                {
                    tmpFilter = Resource.FEWZ(21668);
                    if (_objShortageDeliveryEntity.OperatorCriteria != Resource.FEWZ(151098))
                        _objShortageDeliveryEntity.AngleSelection = 7;
                    else
                        _objShortageDeliveryEntity.AngleSelection = 8;
                }
            }
            // Every ';'-separated entry of the combo text adds one term to each of the four filter
            // lists.
            string[] multiExchange = multipleExch.Split(';');
            if (multiExchange.Length > 0)
            {
                foreach (string exchange in multiExchange)
                {
                    // Entries without a '-' are skipped. For "NSE - EQ - 123", desc is ["NSE ", "
                    // EQ ", " 123"], which adds "(NSE,EQ, 123)&nbsp; Or &nbsp; " to nodelFilter
                    // and "('NSE','EQ', 123) Or  " to physicalFilter. The third part is not
                    // trimmed, so its leading space stays.
                    string[] desc = exchange.Split('-');
                    if (desc.Length > 1)
                    {
                        nodelFilter += "(" + desc[0].Trim() + "," + desc[1].Trim() + "," + desc[2] + ")&nbsp; Or &nbsp; ";
                        physicalFilter += "('" + desc[0].Trim() + "','" + desc[1].Trim() + "'," + desc[2] + ") Or  ";
                        dematFilter += "('" + desc[0].Trim() + "','" + desc[1].Trim() + "'," + desc[2] + ") Or  ";
                        // Here tmpFilter is placed before each of the three parts, giving six
                        // comma-separated items per term.
                        settlementFilter += "(" + tmpFilter + "," + desc[0].Trim() + "," + tmpFilter + "," + desc[1].Trim() + "," + tmpFilter + "," + desc[2] + ") Or  ";
                    }
                }

                // The trailing separator of each accumulated list is cut before the list is
                // wrapped in the shared format. A list that received no terms stays empty and is
                // stored empty.
                if (nodelFilter.Length != 0)
                    nodelFilter = String.Format(Resource.FEWZ(21789), nodelFilter.Substring(0, nodelFilter.Length - "&nbsp; Or &nbsp; ".Length));
                if (physicalFilter.Length != 0)
                    physicalFilter = String.Format(Resource.FEWZ(21789), physicalFilter.Substring(0, physicalFilter.Length - " Or  ".Length));
                if (dematFilter.Length != 0)
                    dematFilter = String.Format(Resource.FEWZ(21789), dematFilter.Substring(0, dematFilter.Length - " Or  ".Length));
                if (settlementFilter.Length != 0)
                    settlementFilter = String.Format(Resource.FEWZ(21789), settlementFilter.Substring(0, settlementFilter.Length - " Or  ".Length));
                // All four filters are stored even when empty, so the entity always holds the
                // result of the latest call.
                _objShortageDeliveryEntity.NodelFilter = nodelFilter;
                _objShortageDeliveryEntity.PhysicalFilter = physicalFilter;
                _objShortageDeliveryEntity.DematFilter = dematFilter;
                _objShortageDeliveryEntity.SettlementFilter = settlementFilter;
            }

        }

        /// <summary>
        /// Returns an empty string when the query may run. Otherwise it returns one message when no
        /// settlement rows are loaded and another when rows exist but none is selected.
        /// LoadSettlement checks only the length.
        /// </summary>
        public string ValidateControls()
        {
            string msg = string.Empty;

            if (_Settlement.Count > 0)
            {
                filterSettlement = _Settlement.Where(settle => settle.NSelect.Equals(true)).ToList();
                if (filterSettlement.Count == 0)
                {
                    msg = Resource.FEWZ(151124);
                }
            }
            else
                msg = Resource.FEWZ(151272);
            return msg;
        }

        // Grid Design here on screen load...
        private void GridDesign()
        {
            // Columns are cleared first, so that SearchBox.Generate builds the full column set
            // from the six header strings.
            grdShortageDelivery.Columns.Clear();

            #region  Display Qtys - grid design

            // Column 1
            display_Qtys = Resource.FEWZ(21853);
            display_Qtys += Resource.FEWZ(151661);
            display_Qtys += Resource.FEWZ(151789);

            // column 2
            shortage_Qtys = Resource.FEWZ(151879);
            shortage_Qtys += Resource.FEWZ(151967);
            shortage_Qtys += Resource.FEWZ(152131);

            // column 3 
            receive_Qtys = Resource.FEWZ(152239);
            receive_Qtys += Resource.FEWZ(152397);

            // column 4 
            physical_Qtys = Resource.FEWZ(152590);
            physical_Qtys += Resource.FEWZ(152640);

            // column 5
            demat_Qtys = Resource.FEWZ(152795);
            demat_Qtys += Resource.FEWZ(152945);

            // column 6
            setllemeNet_Qtys = Resource.FEWZ(153040);
            setllemeNet_Qtys += Resource.FEWZ(153220);
            #endregion
            // The using block disposes the SearchBox once the columns have been generated on
            // grdShortageDelivery.
            SearchBox objSearchBox = new SearchBox();
            using (objSearchBox)
            {
                objSearchBox.Generate(display_Qtys, shortage_Qtys, receive_Qtys, physical_Qtys, demat_Qtys, setllemeNet_Qtys, grdShortageDelivery, "");
            }
        }

        private void objQwery_getShortageDeliveryCompleted(object sender, FenraTo.QueryDataProxy.getShortageDeliveryCompletedEventArgs e)
        {
            // Detaching here means a later request, which subscribes again, is not handled twice
            // by this same handler.
            objQwery.getShortageDeliveryCompleted -= new EventHandler<getShortageDeliveryCompletedEventArgs>(objQwery_getShortageDeliveryCompleted);
            ShowTimer = false;

            // Print and Info are enabled up front and turned off again in the else branch if the
            // reply fails.
            Actions.EnableButton(ActionButtonType.Print, true);
            Actions.EnableButton(ActionButtonType.Info, true);

            // Both checks must pass. Decompress writes straight into _listShortageDeliveryGrid,
            // and the zip name from the reply is kept on the entity.
            if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.Decompress<List<ProbableShortageDeliveryGrid>>(e.Result, out _listShortageDeliveryGrid, true))
            {
                _objShortageDeliveryEntity.ZipFileName = e.Result.ZipName;
                grdShortageDelivery.ItemsSource = _listShortageDeliveryGrid;
            }
            else
            {
                grdShortageDelivery.ItemsSource = null;
                Actions.EnableButton(ActionButtonType.Print, false);
                Actions.EnableButton(ActionButtonType.Info, false);
            }
        }

        private void objQwery_getSettlementDetailsCompleted(object sender, FenraTo.QueryDataProxy.getSettlementDetailsCompletedEventArgs e)
        {
            objQwery.getSettlementDetailsCompleted -= new EventHandler<getSettlementDetailsCompletedEventArgs>(objQwery_getSettlementDetailsCompleted);
            // On failure the else branch empties the combo and grid and disables all four action
            // buttons.
            if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.Decompress<List<SettlementMasterEntity>>(e.Result, out _Settlement, true))
            {
                // Because & binds tighter than ||, a row is kept when SEGMENTPERMITTED is "N", or
                // when both the second SEGMENTPERMITTED test and the OPERATION test for "FUTPF"
                // hold. The single & evaluates both sides.
                if (_Settlement.Count > 0)
                    _Settlement = _Settlement.Where(settle => settle.SEGMENTPERMITTED.Equals("N") || settle.SEGMENTPERMITTED.Equals("") & settle.OPERATION.Equals("FUTPF")).ToList();
                if (_Settlement.Count > 0)
                {
                    foreach (SettlementMasterEntity settl in _Settlement)
                    {
                        // Rows whose GROUPCODE is one of these ten codes are preselected. All
                        // other rows keep the NSelect value they arrived with.
                        if (settl.GROUPCODE.Equals("N") || settl.GROUPCODE.Equals("EAL") || settl.GROUPCODE.Equals("EBL") || settl.GROUPCODE.Equals("EL") || settl.GROUPCODE.Equals("EQ") || settl.GROUPCODE.Equals("ER") || settl.GROUPCODE.Equals("ES") || settl.GROUPCODE.Equals("ET") || settl.GROUPCODE.Equals("ETL") || settl.GROUPCODE.Equals("EZ"))
                            settl.NSelect = true;
                    }

                }

                cboExchangeBooktype.ItemsSource = _Settlement;
                ShowSelectedSettlement();
                // The whole filtered list is passed here, not just the selected rows, so
                // MultipleGroup lists every row shown in the combo.
                ExpiryDateDisplay(_Settlement);
                CreateFilter(_objShortageDeliveryEntity);
                // Export and SMS are enabled as soon as settlements load, before any shortage data
                // exists.
                Actions.EnableButton(ActionButtonType.ExportToExcel, true);
                Actions.EnableButton(ActionButtonType.SMS, true);
            }
            else
            {
                cboExchangeBooktype.ItemsSource = null;
                cboExchangeBooktype.Text = "";
                _listShortageDeliveryGrid = new List<ProbableShortageDeliveryGrid>();
                grdShortageDelivery.ItemsSource = _listShortageDeliveryGrid;
                SetCRUDControls(false);
            }
        }

        /// <summary>
        /// Differs from the handler above in three ways: it tests e.Error directly, passes false to
        /// Decompress, and has no failure branch, so the combo is left untouched. The selection and
        /// filter steps run only when rows remain after filtering.
        /// </summary>
        private void objQwery_getSettlementDetailsCompleted1(object sender, FenraTo.QueryDataProxy.getSettlementDetailsCompletedEventArgs e)
        {
            objQwery.getSettlementDetailsCompleted -= new EventHandler<getSettlementDetailsCompletedEventArgs>(objQwery_getSettlementDetailsCompleted1);
            if (e.Error == null && DeCompressor.Decompress<List<SettlementMasterEntity>>(e.Result, out _Settlement, false))
            {
                if (_Settlement.Count > 0)
                    _Settlement = _Settlement.Where(settle => settle.SEGMENTPERMITTED.Equals("N") || settle.SEGMENTPERMITTED.Equals("") & settle.OPERATION.Equals("FUTPF")).ToList();
                if (_Settlement.Count > 0)
                {
                    foreach (SettlementMasterEntity settl in _Settlement)
                    {
                        if (settl.GROUPCODE.Equals("N") || settl.GROUPCODE.Equals("EAL") || settl.GROUPCODE.Equals("EBL") || settl.GROUPCODE.Equals("EL") || settl.GROUPCODE.Equals("EQ") || settl.GROUPCODE.Equals("ER") || settl.GROUPCODE.Equals("ES") || settl.GROUPCODE.Equals("ET") || settl.GROUPCODE.Equals("ETL") || settl.GROUPCODE.Equals("EZ"))
                            settl.NSelect = true;
                    }

                }

                cboExchangeBooktype.ItemsSource = _Settlement;

                if (_Settlement.Count > 0)
                {
                    ShowSelectedSettlement();
                    ExpiryDateDisplay(_Settlement);
                    CreateFilter(_objShortageDeliveryEntity);
                }
                Actions.EnableButton(ActionButtonType.ExportToExcel, true);
                Actions.EnableButton(ActionButtonType.SMS, true);
            }

        }
        #endregion

        #region Methods

        /// <summary>
        /// The action wrappers below return true, as the Actions delegates expect.
        /// </summary>
        private bool RefreshScreen()
        {
            LoadSettlement();
            return true;
        }

        private bool ExportExcel()
        {
            Information();
            return true;
        }

        private bool PrintScreen()
        {
            ShowPrint();
            return true;
        }

        private bool SMS()
        {
            SendSmS();
            return true;
        }

        private bool Info()
        {
            ShowShortCutKey();
            return true;
        }

        public string GetTitle()
        {
            return Resource.FEWZ(157961);
        }

        /// <summary>
        /// The date picker is the control that receives focus when the screen opens.
        /// </summary>
        public System.Windows.Controls.Control DefaultFocusableControl
        {
            get
            {
                return (System.Windows.Controls.Control)dtTransactionDate;
            }
        }

        /// <summary>
        /// Releases what this screen holds: lists, the filter entity, service proxies, the print
        /// window, event handlers, grids, controls and resources. Each completion handler is
        /// detached before its proxy is aborted and the reference dropped.
        /// </summary>
        public void Dispose()
        {
            #region DataSet
            tblDetails.Clear();
            tblDetails = null;
            #endregion
            #region BO Entity

            _Settlement = filterSettlement = null;

            _listShortageDeliveryGrid = filterShortageDelivery = null;
            lstSMSSend = null;

            _objShortageDeliveryEntity = null;
            #endregion
            #region QueryData Service

            if (objQwery != null)
            {
                objQwery.getShortageDeliveryCompleted -= new EventHandler<getShortageDeliveryCompletedEventArgs>(objQwery_getShortageDeliveryCompleted);
                objQwery.getSettlementDetailsCompleted -= new EventHandler<getSettlementDetailsCompletedEventArgs>(objQwery_getSettlementDetailsCompleted);
                objQwery.getSettlementDetailsCompleted -= new EventHandler<getSettlementDetailsCompletedEventArgs>(objQwery_getSettlementDetailsCompleted1);

                objQwery.Abort();
                objQwery = null;
            }
            #endregion
            #region Authentication service
            if (objAuthService != null)
            {
                objAuthService.Abort();
                objAuthService = null;
            }
            #endregion

            #region Dispose File creation window
            if (dxShortagePrint != null)
            {
                dxShortagePrint.Content = null;
                dxShortagePrint.Closed -= new EventHandler(dxShortagePrint_Closed);

                dxShortagePrint = null;
            }

            ShortageFile = null;

            #endregion

            #region string list
            display_Qtys = shortage_Qtys = receive_Qtys = physical_Qtys = demat_Qtys = setllemeNet_Qtys = null;
            #endregion

            #region Events
            this.KeyUp -= Form_Keydown;   /*MyButtonedit search button events are unbound here, because the dispose function caused an issue otherwise*/
            if (btnSearch != null)
            {
                btnSearch.KeyDown -= ButtonEdit_KeyDown;
                btnSearch.Click -= butSearch_Click;
                btnSearch = null;
            }
            cboExchangeBooktype.PopupClosed -= new ClosePopupEventHandler(cboExchangeBooktype_PopupClosed);

            #endregion

            #region Grid

            grdShortageDelivery.Columns.Clear();
            grdShortageDelivery.ItemsSource = null;
            grdShortageDelivery = null;

            // The SMS tab's grid is emptied only if SendSmS ever created it.
            if (_context != null)
            {
                _context.GridControl.Columns.Clear();
                _context.GridControl.ItemsSource = null;
                _context = null;
            }
            #endregion

            #region Controls
            cboOutputCriteria.ItemsSource = cboExchangeBooktype.ItemsSource = null;
            cboOutputCriteria = null;
            cboExchangeBooktype = null;

            dtTransactionDate.DataContext = null;

            dtTransactionDate = null;
            chkIncludeMargin = null;
            Actions = null;
            tvShortageDelivery.RowIndicatorContentTemplate = null;
            tvShortageDelivery = null;
            #endregion

            #region frmSearch and Resources

            frmSearchShort = null;

            Resources["ILookUp"] = null;
            Resources["ResourceData"] = Resources["ImageData"] = null;
            #endregion

            #region Controls

            #region Layout Controls

            // Layout children are cleared before the references are dropped, so the controls they
            // held are released as well.
            layoutMain.Children.Clear();
            layoutMain.DataContext = null;
            layoutMain = null;

            layoutFilter.Children.Clear();
            layoutFilter = null;

            grpOptions = grpSettlement = grpFilter = null;
            itmOutputCriteria = itmIncludeMargin = itmPayoutDate = itmExchangeBooktype = itmTransactionDate = null;


            #endregion

            #endregion

            this.DataContext = null;
            this.Content = null;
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
        #endregion

        /// <summary>
        /// Selection is refreshed and written to the entity before validation, so the query uses
        /// the current combo state. On success the filters are rebuilt, the request is sent and the
        /// grid is emptied until objQwery_getShortageDeliveryCompleted fills it. ShowTimer stays on
        /// until that handler turns it off.
        /// </summary>
        private void LoadSettlement()
        {
            filterSettlement = _Settlement.Where(settle => settle.NSelect.Equals(true)).ToList();
            ExpiryDateDisplay(filterSettlement);

            string msg = ValidateControls();
            if (msg.Length == 0)
            {
                ShowTimer = true;
                CreateFilter(_objShortageDeliveryEntity);
                objQwery = Proxy.ServiceProxyFactory.QueryDataServiceProxy();
                // Besides the entity fields, the call passes AngleSelection, the fixed value 1 and
                // three empty strings in fixed positions.
                objQwery.getShortageDeliveryAsync(_objShortageDeliveryEntity.AngleSelection, 1, "", "", "", _objShortageDeliveryEntity.ExchangeCode, _objShortageDeliveryEntity.BookType, _objShortageDeliveryEntity.Settlement,
                        _objShortageDeliveryEntity.NodelFilter, _objShortageDeliveryEntity.PhysicalFilter, _objShortageDeliveryEntity.DematFilter, _objShortageDeliveryEntity.SettlementFilter, _objShortageDeliveryEntity.ProductFilter, _objShortageDeliveryEntity.tdTransferdate, _objShortageDeliveryEntity.tdPayoutdate, _objShortageDeliveryEntity.tnIncludemarginqty);
                objQwery.getShortageDeliveryCompleted += new EventHandler<getShortageDeliveryCompletedEventArgs>(objQwery_getShortageDeliveryCompleted);
                grdShortageDelivery.ItemsSource = null;
            }
            else
            {
                // The validation text from ValidateControls is shown, and no request is sent.
                MyMessageBox objMexgBox = MyMessageHelper.ShowMessage(msg, Resource.FEWZ(71554), null);
            }
        }

        private void GetSettlementDetails()
        {
            try
            {
                objQwery = Proxy.ServiceProxyFactory.QueryDataServiceProxy();
                // The transaction date comes from the picker, and the other arguments are
                // constants.
                objQwery.getSettlementDetailsAsync(0, 9, string.Empty, string.Empty, 0, dtTransactionDate.DateTime);
                objQwery.getSettlementDetailsCompleted += new EventHandler<getSettlementDetailsCompletedEventArgs>(objQwery_getSettlementDetailsCompleted);
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        void SendSmS()
        {
            CreateSMSContext();
            // Keeps only rows whose CSENDSMS is "0" and whose mobile number does not contain a run
            // of ten zeros.
            filterShortageDelivery = _listShortageDeliveryGrid.Where(grid => grid.CSENDSMS.Equals("0") & !grid.CMOBILE.Contains("0000000000")).ToList();
            FillSMSList(filterShortageDelivery);
            _context.GridControl.ItemsSource = lstSMSSend;
            // The prepared list is shown in a new tab that hosts the SMS control.
            DXTabItem tabitem = AddTabItem(_context, "SMS- Alert Details");
        }

        private void CreateSMSContext()
        {
            // Report code 11 and a height of 500 are fixed. Check-all starts enabled and
            // unchecked, while each row is already selected by FillSMSList.
            _context = new LDSendSMS { nReportCode = 11, Height = 500 };
            _context.CheckAll.IsEnabled = true;
            _context.CheckAll.IsChecked = false;
        }

        private void FillSMSList(List<ProbableShortageDeliveryGrid> listShortageDelivery)
        {
            // Each shortage row becomes one SMS row with an empty status and NSelect true, and the
            // list is then sorted by client name.
            lstSMSSend = new List<SMSSEND>();
            foreach (ProbableShortageDeliveryGrid obj in listShortageDelivery)
            {
                lstSMSSend.Add(new SMSSEND()
                {
                    CCLIENTCODE = obj.CCLIENTCODE,
                    CCLIENTNAME = obj.CCLIENTNAME,
                    CMESSAGE = obj.CSMSMESSAGE,
                    CMOBILE = obj.CMOBILE,
                    CSTATUS = "",
                    NSelect = true
                });
            }

            if (lstSMSSend != null)
                this.lstSMSSend = lstSMSSend.OrderBy(sms => sms.CCLIENTNAME).ToList();
        }

        private void Information()
        {
            // An option-history entry is sent through the authentication service before the
            // export.
            objAuthService = Proxy.ServiceProxyFactory.AuthenticationServiceProxy();

            objAuthService.OptionHistoryAsync(Resource.FEWZ(20612), Resource.FEWZ(158068), 295);

            // The heading joins three formatted parts: the financial year, the transaction date in
            // a resource format, and the combo text with one resource string replaced by another.
            string heading = string.Format(Resource.FEWZ(158131), CurrentCompany.FinancialYear);
            heading += string.Format(Resource.FEWZ(152978), (_objShortageDeliveryEntity.TransactionDate.ToString(Resource.FEWZ(20711))));
            heading += string.Format(Resource.FEWZ(158242), cboExchangeBooktype.Text.Replace(Resource.FEWZ(25166), Resource.FEWZ(158311)));

            // Exports the grid as it is currently bound, so it writes whatever the last query
            // loaded.
            string PrintMessage = ExportToExcel.ExportDataGrid(grdShortageDelivery, Resource.FEWZ(158318), Resource.FEWZ(158318), heading, CurrentCompany.Companyname, string.Empty, string.Empty, AppResources.XLVersion, 0, null);
        }

        void ShowPrint()
        {
            // The window is centred, fixed in size and sized to its content. The
            // ShortageDeliveryFile inside it receives this screen and supplies the window's action
            // control.
            dxShortagePrint = new MyDxWindow();
            dxShortagePrint.Top = dxShortagePrint.Left = 0;
            dxShortagePrint.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            dxShortagePrint.ResizeMode = ResizeMode.NoResize;
            dxShortagePrint.SizeToContent = SizeToContent.WidthAndHeight;
            dxShortagePrint.Title = Resource.FEWZ(158355);
            ShortageFile = new ShortageDeliveryFile(this);
            ShortageFile.Height = 130;
            ShortageFile.Width = 840;
            dxShortagePrint.Content = ShortageFile;
            dxShortagePrint._CurrActionControl = ShortageFile.Actions;
            dxShortagePrint.Width = 840;

            // ShowDialog blocks until the print window closes.
            var dialog = dxShortagePrint.ShowDialog();
            dxShortagePrint.Closed += new System.EventHandler(dxShortagePrint_Closed);
        }

        private void ShowShortCutKey()
        {
            ShowShortcutKeyInfo = true;
        }

        /// <summary>
        /// Switches SMS, Print, ExportToExcel and Info together. Refresh is not affected.
        /// </summary>
        private void SetCRUDControls(bool isenabled)
        {
            Actions.EnableButton(ActionButtonType.SMS, isenabled);
            Actions.EnableButton(ActionButtonType.Print, isenabled);
            Actions.EnableButton(ActionButtonType.ExportToExcel, isenabled);
            Actions.EnableButton(ActionButtonType.Info, isenabled);
        }


        /// <summary>
        /// Maps each toolbar action to a wrapper method. Refresh starts LoadSettlement, and Info
        /// shows the shortcut panel that the K key hides.
        /// </summary>
        private void InitActionMethod()
        {
            Actions.RefreshFunc = this.RefreshScreen;
            Actions.ExportToExcelFunc = this.ExportExcel;
            Actions.PrintFunc = PrintScreen;
            Actions.SMSFunc = this.SMS;
            Actions.InfoFunc = Info;
        }
    }
}
