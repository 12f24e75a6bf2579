/*
 * Shows a grid of rows for one exchange, book type and settlement, picked from a date-driven
 * lookup; the option name decides the columns, editors and titles. The constructor builds the
 * columns, sets the date to today and starts an async settlement-master request; its completion
 * handler fills the lookup and has ExchDetail build the filter text in tcTempSettlement. Refresh
 * sends that text to NoDeliveryInfoAsync, and its completion handler sets column editors and binds
 * the rows. A null tcTempSettlement means nothing is chosen, and changing the date resets it, the
 * lookup and the grid. Dispose detaches handlers, aborts proxies and empties the layout.
 */
using FenraTo.AuthenticationProxy;
using FenraTo.DayToDayProxy;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AppControls;
using Model;
using MaskType = DevExpress.Xpf.Editors.MaskType;

namespace FenraTo.DayToDay.NoDelivery
{
    /// <summary>
    /// NoDelivery Marking
    /// </summary>
    public partial class NoDeliveryMarking : BaseControl, IBaseControl
    {

        #region General Variable Declaration

        /// <summary>
        /// Stays true until the first settlement-master load that returns an error; that one error
        /// only sends focus back to the date and skips the shared error handler.
        /// </summary>
        bool bPageLoad = true;


        #region "Private Variables"

        /// <summary>
        /// A new client is created for each request; each completion handler detaches itself from
        /// it, and Dispose aborts whichever client is current.
        /// </summary>
        DayToDayServiceClient _DayToDayProxy = null;
        AuthenticationServiceClient _Proxyauthentctn = null;
        Uploader objUploader;

        /// <summary>
        /// Replaced with a new instance each time GridColumnGenerator runs.
        /// </summary>
        SearchBox grdColumnGenerate = new SearchBox();

        /// <summary>
        /// Rows for the shortcut help grid; Dispose clears the list.
        /// </summary>
        List<tbllds> lstShortcutInfo = new List<tbllds>();

        #endregion



        #region "Local Variables"

        /// <summary>
        /// Null means no settlement is selected, and fnRefreshClick refuses to query while it is
        /// null. Otherwise it holds the filter text from Helper.ExchBookSettle, with its table and
        /// column names rewritten by ExchDetail.
        /// </summary>
        string tcTempSettlement = null;
        string tcExchangecode = string.Empty;
        string tcBooktypecode = string.Empty;
        string tcOptionName = string.Empty;
        string cTableName = string.Empty;
        string CurrCRUDState = string.Empty;
        string lcFieldHeader = string.Empty;
        string lcFieldName = string.Empty;
        string lnColumnWidth = string.Empty;
        string lcDataType = string.Empty;
        string lcColumnVisible = string.Empty;
        string lcColumnSummary = string.Empty;
        
        string sRepHdr = string.Empty;
        string HeaderTitle = string.Empty;
        string lcFieldname = string.Empty;
        string lcColorStyle = string.Empty;

        /// <summary>
        /// Filled as an out value by Helper.ExchBookSettle in ExchDetail.
        /// </summary>
        int tnVallan = 0;
        /// <summary>
        /// Set to 99 before each settlement-master request and passed as that call's first
        /// argument.
        /// </summary>
        int tnAnglSelectionExch = 0;

        #endregion

        #region "Public Functions"

        /// <summary>
        /// Initializes a new instance of the <see cref="NoDeliveryMarking"/> class.
        /// </summary>
        public NoDeliveryMarking(string OptionName)
        {
            // Must run first, because ShortCutBind and CrudCall use controls declared in the XAML.
            InitializeComponent();

            ShortCutBind();

            // Passes the XAML action bar to the inherited field before CrudCall attaches its
            // callbacks.
            _CurrActionControl = crud;

            // Must be set before CrudCall, because GridColumnGenerator and the settlement request
            // both read it.
            tcOptionName = OptionName;

            CrudCall();
        }

        #region ShortCutBind
        void ShortCutBind()
        {
            // Each row holds a caption, a key combination and a description for the shortcut help
            // grid.
            lstShortcutInfo.Add(new tbllds() { STr1 = "Excel", STr2 = "Ctrl + X", STr3 = "Export to Excel" });
            lstShortcutInfo.Add(new tbllds() { STr1 = "Refresh", STr2 = "Ctrl + R", STr3 = "Refresh Data" });

            //Bind information in grid
            ShortcutKeyInfo.FillGrid(lstShortcutInfo, true);
        }
        #endregion "ShortCutBind"

        private void CrudCall()
        {
            // Columns exist before any data arrives, so the NoDeliveryInfo completion handler can
            // address them by position.
            GridColumnGenerator();
            
             // Gives leExchBookTypeLoad a date to validate and send on the initial load.
             dtTransDt.EditValue = DateTime.Today;
            leExchBookTypeLoad();

            // Each callback records the action in CurrCRUDState and returns true, so the action
            // bar treats it as handled.
            crud.ExportToExcelFunc = () =>
                {
                    CurrCRUDState = "Excel";
                    ExcelClick();
                    return true;
                };

            crud.RefreshFunc = () =>
            {
                CurrCRUDState = "Refresh";
                fnRefreshClick();               
                return true;
            };


            crud.InfoFunc = () =>
            {
                InfoClick();
                return true;
            };
            
            // Only Refresh starts enabled; Export stays disabled until rows are bound in the
            // NoDeliveryInfo handler.
            BtnEnableDissable(true, false, false);

        }

        /// <summary>
        /// Builds six pipe-delimited specs in which the token at a given position describes the
        /// same column. For DayToDay71 there are seven tokens each, and the seventh column,
        /// BookType Code, is hidden by its "N" visibility. An unrecognised option name leaves every
        /// spec empty when Generate is called.
        /// </summary>
        void GridColumnGenerator()
        {
            grdColumnGenerate = new SearchBox();
            lcColumnSummary = lcColumnVisible = lcDataType = lnColumnWidth = lcFieldName = lcFieldHeader = string.Empty;

            if (tcOptionName == "DayToDay71")
            {
                lcFieldHeader = "Exchange|Book Type|Settlement No.|Scrip Code|Scrip Name|No Delivery|BookType Code";
                // Position 5 (zero-based), CNODELIVERY, is the column the completion handler turns
                // into a Y/N combo.
                lcFieldName = "CEXCHANGE|CBOOKTYPE|NVALLAN|CSCRIPCODE|CSCRIPNAME|CNODELIVERY|CBOOKTYPECODE";
                lnColumnWidth = "90|90|95|100|200|75|90";
                lcDataType = "C|C|N|C|C|C|C";
                lcColumnVisible ="Y|Y|Y|Y|Y|Y|N";
                lcColumnSummary = "N|N|N|N|N|N|N";
            }
            else if (tcOptionName == "DayToDay75")
            {
                lcFieldHeader = "Exchange|Book Type|Settlement No.|Scrip Code|Scrip Name|Havala Rate|Buy Margin|Sell Margin|BookType Code";
                // Positions 5 to 7 are the columns that later receive numeric masks for this
                // option.
                lcFieldName = "CEXCHANGE|CBOOKTYPE|NVALLAN|CSCRIPCODE|CSCRIPNAME|NHAVALARATE|NBUYERMARGIN|NSELLERMARGIN|CBOOKTYPECODE";
                lnColumnWidth = "100|110|120|150|250|100|100|100|100";
                lcDataType = "C|C|N|C|C|N4|N3|N3|C";
                lcColumnVisible = "Y|Y|Y|Y|Y|Y|Y|Y|N";
                lcColumnSummary = "N|N|N|N|N|N|N|N|N";
            }
            else if (tcOptionName == "DayToDay77")
            {
                lcFieldHeader = "Exchange|Book Type|Settlement No.|Scrip Code|Scrip Name|Buyer %|Seller %|Sp. Buy %|Sp. Sell %|BookType Code";
                lcFieldName = "CEXCHANGE|CBOOKTYPE|NVALLAN|CSCRIPCODE|CSCRIPNAME|NVOLBUYPER|NHAVALARATE|NBUYERMARGIN|NSELLERMARGIN|CBOOKTYPECODE";
                lnColumnWidth = "70|110|95|100|150|85|85|85|85|90";
                lcDataType = "C|C|N|C|C|N2|N2|N2|N2|C";
                lcColumnVisible = "Y|Y|Y|Y|Y|Y|Y|Y|Y|N";
                lcColumnSummary = "N|N|N|N|N|N|N|N|N|N";
            }
            else if (tcOptionName == "DayToDay72")
            {
                lcFieldHeader = "Exchange|Book Type|Settlement No.|Scrip Code|Scrip Name|Var Margin|Special Margin|BookType Code";
                lcFieldName = "CEXCHANGE|CBOOKTYPE|NVALLAN|CSCRIPCODE|CSCRIPNAME|NBUYERMARGIN|NSELLERMARGIN|CBOOKTYPECODE";
                lnColumnWidth = "70|110|95|100|150|85|85|90";
                lcDataType = "C|C|N|C|C|N2|N2|C";
                lcColumnVisible = "Y|Y|Y|Y|Y|Y|Y|N";
                lcColumnSummary = "N|N|N|N|N|N|N|N";
            }
            
            // Applies the specs directly to grdNoDelMark.
            grdColumnGenerate.Generate(lcFieldHeader, lcFieldName, lcColumnVisible, lnColumnWidth, lcDataType, lcColumnSummary, grdNoDelMark, "");

        }

        void BtnEnableDissable(bool Refresh, bool Excel, bool Save)
        {            
            // Only the Refresh and Export buttons are switched here.
            crud.EnableButton(AppControls.ActionButtonType.Refresh, Refresh);            
            crud.EnableButton(AppControls.ActionButtonType.ExportToExcel, Excel);            
        }

        void leExchBookTypeLoad()
        {
            // The company period bounds are parsed from strings; the transaction date is checked
            // against them below.
            DateTime dtStart = DateTime.Parse(CurrentCompany.Startdate);
            DateTime dtEnd = DateTime.Parse(CurrentCompany.Enddate);
            
            tnAnglSelectionExch = 99;

            // Requests only when a date is shown and the lookup is still empty. Once the lookup is
            // filled, the search button does nothing until a date change clears it.
            if ((!string.IsNullOrEmpty(dtTransDt.DisplayText)) & (leExchBookType.ItemsSource == null))
            {
                DateTime dtTransdt = DateTime.Parse(dtTransDt.DisplayText);

                // Checks run in order: before the period start, after the period end, then after
                // today. A date inside the period but later than today fails only the last check.
                if (dtTransdt < dtStart)
                    ShowInformation("Transaction Date is Less than the opening date");
                else if (dtTransdt > dtEnd)
                    ShowInformation("Transaction Date is Greater than the Closing  date");
                else if (dtTransdt > DateTime.Today)
                    ShowInformation("Transaction Date cannot be greater then Today");
                else
                {
                    // The lookup stays read-only while the request runs; only a successful
                    // completion makes it editable again.
                    ShowTimer = true;
                    ((BaseEdit)leExchBookType).IsReadOnly = true;
                    _DayToDayProxy = ServiceFactory.CreateDayToDayClient();
                    _DayToDayProxy.getSettlementmasterAsync(tnAnglSelectionExch, string.Empty, string.Empty, 0, dtTransdt , tcOptionName);
                    _DayToDayProxy.getSettlementmasterCompleted += new EventHandler<FenraTo.DayToDayProxy.getSettlementmasterCompletedEventArgs>(_DayToDayProxy_getSettlementmasterCompleted1);                    
                }
            }
        }

       

        /// <summary>
        /// Helper.ExchBookSettle reads the lookup's selection and returns filter text, plus the
        /// exchange code, book type code and tnVallan. A non-empty result has its names rewritten;
        /// an empty one is kept as is, and because it is not null, fnRefreshClick still sends it.
        /// </summary>
        void ExchDetail()
        {
            tcTempSettlement = Helper.ExchBookSettle(leExchBookType, out tcExchangecode, out tcBooktypecode, out tnVallan , "");

            if (tcTempSettlement != string.Empty)
            {
                cTableName = "NODELIV";
                // DayToDay71 reads the NODELIV table; the other three options read HAVALA.
                if (tcOptionName == "DayToDay72" || tcOptionName == "DayToDay75" || tcOptionName == "DayToDay77")
                    cTableName = "HAVALA";

                // "FoSauda" must be replaced before "Sauda": with NODELIV, "FoSauda" becomes
                // "NODELIV", but the reverse order would give "FoNODELIV".
                tcTempSettlement = tcTempSettlement.Replace("FoSauda", cTableName);                
                tcTempSettlement = tcTempSettlement.Replace("Sauda", cTableName);
                tcTempSettlement = tcTempSettlement.Replace("Exchcode", "exchange");                
                tcTempSettlement = tcTempSettlement.Replace("Egroup", "booktype");
                
            }

        }

        void fnRefreshClick()
        {
            // Only null blocks the request; empty filter text is sent.
            if (tcTempSettlement == null)
                MyMessageHelper.ShowMessage("Exchange Settlement Details not Selected", dtTransDt);
            else
            {
                ShowTimer = true;
                // Clears the old rows so they are not shown while the new request runs.
                grdNoDelMark.ItemsSource = null;

                int lnBhavCopyCopy = 1;

                // Creates a new client for this request; its completion handler detaches itself
                // when it runs.
                _DayToDayProxy = ServiceFactory.CreateDayToDayClient();
                _DayToDayProxy.NoDeliveryInfoAsync(tcTempSettlement, lnBhavCopyCopy, tcOptionName);
                _DayToDayProxy.NoDeliveryInfoCompleted += new EventHandler<FenraTo.DayToDayProxy.NoDeliveryInfoCompletedEventArgs>(_DayToDayProxy_NoDeliveryInfoCompleted);
            }
        }

        //ExcelClick 
        void ExcelClick()
        {
            // The header is two parts joined by "|": the title with the date in dd/MM/yyyy, then
            // the lookup's text as book type and settlement.
            sRepHdr = string.Empty;
            HeaderTitle = string.Empty;

            if (tcOptionName == "DayToDay71")
                HeaderTitle = "No Delivery Marking ";
            else if (tcOptionName == "DayToDay75")
            {
                // For DayToDay75 only, the export is also logged through the authentication
                // service; the async call is started and its result is not awaited.
                _Proxyauthentctn = ServiceFactory.CreateAuthenticationClient();
                _Proxyauthentctn.OptionHistoryAsync("Master", "Expiry Rates(Havala Rates Details) - Excel Click", 75);
                HeaderTitle = "Havala Rates Details";
            }
            else if (tcOptionName == "DayToDay77")
                HeaderTitle = "Volatility Margin Slabs";
            else if (tcOptionName == "DayToDay72")
                HeaderTitle = "Daily Margin Details";

            sRepHdr = HeaderTitle + " " + dtTransDt.DateTime.ToString("dd/MM/yyyy") + "|";                                
            sRepHdr += string.Format("BookType / Settlement : {0}", leExchBookType.Text);

            // Both are passed empty to the export.
            lcFieldname = lcColorStyle = string.Empty;

            // Exports only when rows are bound; the file name is the header title plus ".xml".
            if (grdNoDelMark.ItemsSource != null)
                ExportToExcel.ExportDataGrid(grdNoDelMark, HeaderTitle + ".xml", "Import", sRepHdr, CurrentCompany.Companyname, lcFieldname, lcColorStyle, AppResources.XLVersion);
            else
                ShowInformation("No records found for Export to Excel", dtTransDt);

        }

        /// <summary>
        /// Handles only the K key, which hides the shortcut panel; any exception is written to the
        /// error log. Dispose detaches this handler from KeyUp.
        /// </summary>
        private void Form_Keydown(object sender, KeyEventArgs e)
        {
            try
            {
                switch (e.Key)
                {
                    case Key.K:
                        ShowShortcutKeyInfo = false;
                        break;
                }
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Shows the shortcut panel that the K key hides again.
        /// </summary>
        void InfoClick()
        {
            ShowShortcutKeyInfo = true;

        }

        #endregion "Public Functions"

        #endregion

        #region ***Events***
        /// <summary>
        /// A new date invalidates everything that depends on it. Because the lookup's source
        /// becomes null, the next search reloads the lookup, and Export stays disabled until rows
        /// are bound again.
        /// </summary>
        private void dtTransDt_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            leExchBookType.ItemsSource = null;
            tcTempSettlement = null;
            leExchBookType.Text = string.Empty;

            grdNoDelMark.ItemsSource = null;

            BtnEnableDissable(true, false, false);
        }

        

        /// <summary>
        /// Rebuilds the settlement filter from the current selection, but only after the lookup has
        /// been loaded.
        /// </summary>
        private void leExchBookType_PopupClosed(object sender, ClosePopupEventArgs e)
        {
            if (leExchBookType.ItemsSource != null)
                ExchDetail();
        }

        private void leExchBookType_KeyDown(object sender, KeyEventArgs e)
        {
            // Either Ctrl key closes the lookup popup.
            if (e.Key == Key.LeftCtrl || e.Key == Key.RightCtrl)
                 leExchBookType.IsPopupOpen = false;
        }

        /// <summary>
        /// Reruns the lookup load; it has no effect while the lookup is already filled.
        /// </summary>
        private void DateSearchClick_Click(object sender, RoutedEventArgs e)
        {
            leExchBookTypeLoad();
        }
        #endregion

        #region ---Web Events---

        private void _DayToDayProxy_getSettlementmasterCompleted1(object sender, FenraTo.DayToDayProxy.getSettlementmasterCompletedEventArgs e)
        {
            // Detaches first, so this client does not keep a reference to the handler for later
            // calls.
            _DayToDayProxy.getSettlementmasterCompleted -= new EventHandler<FenraTo.DayToDayProxy.getSettlementmasterCompletedEventArgs>(_DayToDayProxy_getSettlementmasterCompleted1);
            ShowTimer = false;

            List<SettlementMasterEntity> objlist = null;
            // The first load error only clears the flag and queues focus onto the date; the lookup
            // stays read-only. Later errors go through DeCompressor.ErrorHandle.
            if (bPageLoad & e.Error != null)
            {
                bPageLoad = false;
                Dispatcher.BeginInvoke(new Action(() => dtTransDt.Focus()));
            }
            else if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.Execute<List<SettlementMasterEntity>>(e.Result, out objlist, false))
            {

                if (objlist.Count > 0)
                {
                    foreach (SettlementMasterEntity obj in objlist)
                    {
                        // Every returned entry starts selected, so ExchDetail builds its filter
                        // from all of them until the user changes the selection.
                        obj.NSelect = true;
                    }
                }
                
                leExchBookType.ItemsSource = objlist;

                // Marks the settlement as loaded (not null) before ExchDetail replaces it with the
                // built filter.
                tcTempSettlement = string.Empty;

                ExchDetail();

                leExchBookType.IsReadOnly = false;
                ShowTimer = false;
            }            
        }

        private void _DayToDayProxy_NoDeliveryInfoCompleted(object sender, FenraTo.DayToDayProxy.NoDeliveryInfoCompletedEventArgs e)
        {
            // Detaches itself in the same way as the settlement-master handler.
            _DayToDayProxy.NoDeliveryInfoCompleted -= new EventHandler<FenraTo.DayToDayProxy.NoDeliveryInfoCompletedEventArgs>(_DayToDayProxy_NoDeliveryInfoCompleted);
            ShowTimer = false;

            List<NoDeliveryMarkingMod> tcNoDelBind = new List<NoDeliveryMarkingMod>();

            if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.Execute<List<NoDeliveryMarkingMod>>(e.Result, out tcNoDelBind, true))
            {
                grdNoDelMark.Focus();
                if (tcNoDelBind != null)
                {
                    if (tcOptionName == "DayToDay71")
                    {
                        // DayToDay71 gets an editable Y/N combo on the No Delivery column.
                        // DisplayMember and ValueMember are both Str1, so the cell stores the
                        // letter itself.
                        ComboBoxEditSettings CboEdit = new ComboBoxEditSettings();

                        List<tblld> objList = new List<tblld>();

                        objList.Add(new tblld() { Str1 = "Y" });
                        objList.Add(new tblld() { Str1 = "N" });

                        CboEdit.ItemsSource = objList;
                        CboEdit.DisplayMember = "Str1";
                        CboEdit.ValueMember = "Str1";
                        CboEdit.AutoComplete = true;
                        CboEdit.IsTextEditable = true;
                        CboEdit.ImmediatePopup = true;

                        grdNoDelMark.Columns[5].AllowEditing = DevExpress.Utils.DefaultBoolean.True;
                        grdNoDelMark.Columns[5].EditSettings = CboEdit;
                        grdNoDelMark.CurrentColumn = grdNoDelMark.Columns[5];
                    }
                    else
                    {
                        if (tcOptionName == "DayToDay72")
                        {
                            // One two-decimal numeric mask is shared by both editable margin
                            // columns.
                            TextEditSettings TxtEditSubLedgerAmt = new TextEditSettings();

                            TxtEditSubLedgerAmt.MaskType = MaskType.Numeric;
                            TxtEditSubLedgerAmt.Mask = "###0.00;";
                            TxtEditSubLedgerAmt.MaskUseAsDisplayFormat = true;

                            grdNoDelMark.Columns[5].AllowEditing = grdNoDelMark.Columns[6].AllowEditing = DevExpress.Utils.DefaultBoolean.True;

                            grdNoDelMark.Columns[5].EditSettings = grdNoDelMark.Columns[6].EditSettings = TxtEditSubLedgerAmt;
                            grdNoDelMark.CurrentColumn = grdNoDelMark.Columns[5];
                        }
                        else if (tcOptionName == "DayToDay75")
                        {
                            // Havala Rate gets four decimals, and the buyer and seller margin
                            // columns share a two-decimal mask.
                            TextEditSettings TxtEditHavalaRate = new TextEditSettings();
                            TextEditSettings TxtEditSubLedgerAmt = new TextEditSettings();

                            TxtEditHavalaRate.MaskType = MaskType.Numeric;
                            TxtEditHavalaRate.Mask = "####0.0000;";
                            TxtEditHavalaRate.MaskUseAsDisplayFormat = true;

                            TxtEditSubLedgerAmt.MaskType = MaskType.Numeric;
                            TxtEditSubLedgerAmt.Mask = "####0.00;";
                            TxtEditSubLedgerAmt.MaskUseAsDisplayFormat = true;

                            grdNoDelMark.Columns[5].EditSettings = TxtEditHavalaRate;
                            grdNoDelMark.Columns[6].EditSettings = grdNoDelMark.Columns[7].EditSettings = TxtEditSubLedgerAmt;

                            grdNoDelMark.CurrentColumn = grdNoDelMark.Columns[5];
                        }
                        else if (tcOptionName == "DayToDay77")
                        {
                            // One two-decimal mask object serves all four percentage columns,
                            // which are made editable together.
                            TextEditSettings TxtEditSubLedgerAmt = new TextEditSettings();

                            TxtEditSubLedgerAmt.MaskType = MaskType.Numeric;
                            TxtEditSubLedgerAmt.Mask = "##0.00;";
                            TxtEditSubLedgerAmt.MaskUseAsDisplayFormat = true;

                            grdNoDelMark.Columns[5].AllowEditing = grdNoDelMark.Columns[6].AllowEditing = grdNoDelMark.Columns[7].AllowEditing = grdNoDelMark.Columns[8].AllowEditing = DevExpress.Utils.DefaultBoolean.True;

                            grdNoDelMark.Columns[5].EditSettings = grdNoDelMark.Columns[6].EditSettings = grdNoDelMark.Columns[7].EditSettings = grdNoDelMark.Columns[8].EditSettings = TxtEditSubLedgerAmt;
                            grdNoDelMark.CurrentColumn = grdNoDelMark.Columns[5];
                        }
                    }
                    // Rows are bound only after the editors are set, and Export is enabled at this
                    // point.
                    grdNoDelMark.ItemsSource = tcNoDelBind;
                    BtnEnableDissable(true, true, true);
                }
            }
        }

        #endregion

        #region ***BaseControl Abstract Methods***
        //GetTitle
        public string GetTitle()
        {
            // An unrecognised option gives an empty title; DayToDay75 is titled "Expiry Rates",
            // although its Excel header says Havala Rates Details.
            string title = string.Empty;

            if (tcOptionName == "DayToDay71")
                title = " No Delivery Marking";
            else if (tcOptionName == "DayToDay75")
                title = "Expiry Rates";
            else if (tcOptionName == "DayToDay77")
                title = "Volatility Margin Slabs";
            else if (tcOptionName == "DayToDay72")
                title = "Daily Margin Details";

            return title;

        }

        //DefaultFocusableControl
        public Control DefaultFocusableControl
        {
            // Focus starts on the transaction date, the first input in the workflow.
            get { return dtTransDt; }
        }

        //Dispose
        public void Dispose()
        {

            // Releases every string, then detaches the proxy completion handlers before aborting,
            // so a late reply no longer reaches this control.
            tcTempSettlement = tcExchangecode = tcBooktypecode = tcOptionName = cTableName = CurrCRUDState = lcFieldHeader = lcFieldName = lcColumnSummary = lcColumnVisible = 
                    lcDataType = lnColumnWidth = sRepHdr = HeaderTitle = lcFieldname = lcColorStyle = null;
            tnVallan = tnAnglSelectionExch = 0;
            grdColumnGenerate = null;

            if (_DayToDayProxy != null)
            {
                _DayToDayProxy.getSettlementmasterCompleted -= new EventHandler<FenraTo.DayToDayProxy.getSettlementmasterCompletedEventArgs>(_DayToDayProxy_getSettlementmasterCompleted1);
                _DayToDayProxy.NoDeliveryInfoCompleted -= new EventHandler<FenraTo.DayToDayProxy.NoDeliveryInfoCompletedEventArgs>(_DayToDayProxy_NoDeliveryInfoCompleted);
                _DayToDayProxy.Abort();
                _DayToDayProxy = null;
            }
            if (_Proxyauthentctn != null){
                _Proxyauthentctn.Abort();
                _Proxyauthentctn = null;
            }

            // Only the field is cleared; the callbacks attached in CrudCall are not reset here.
            crud = null;

            // Detaches the lookup's handlers and clears its source and template before dropping
            // the reference.
            leExchBookType.PopupClosed -= new ClosePopupEventHandler(leExchBookType_PopupClosed);
            leExchBookType.KeyDown -= new KeyEventHandler(leExchBookType_KeyDown);
            leExchBookType.ItemsSource = null;
            leExchBookType.Template = null;
            leExchBookType = null;



            if (lstShortcutInfo != null)
            {
                lstShortcutInfo.Clear();
                lstShortcutInfo = null;
            }

            // Clears the rows and the generated columns before the grid reference is dropped.
            grdNoDelMark.ItemsSource = null;
            grdNoDelMark.Columns.Clear();

            grdNoDelMark = null;


            // Detaches the key handler and the date-change handler, then drops the references.
            this.KeyUp -= new KeyEventHandler(Form_Keydown);
            dtTransDt.EditValueChanged -= new EditValueChangedEventHandler(dtTransDt_EditValueChanged);
            dtTransDt = null;


            vwNoDelMark = null;

            DateSearchClick.Click -= new MouseButtonEventHandler(DateSearchClick_Click);
            DateSearchClick = null;

            // Empties the layout and clears both data contexts, leaving the control with no
            // content.
            LayoutRoot.Children.Clear();
            LayoutRoot.DataContext = DataContext = LayoutRoot = null;
            this.Content = null;

        }

        public AppControls.MyBackStage GetBackStageControl()
        {
            // No backstage control is provided for this screen.
            return null;
        }

        //GetCRUDControl
        public Operations GetCRUDControl()
        {
            // Returns null; the action bar is handed over through _CurrActionControl in the
            // constructor.
            return null;
        }

        //IntializeCRUD
        public void IntializeCRUD()
        {

        }

        public object GetExcelParameters()
        {
            // Returns null; ExcelClick builds its own export parameters.
            return null;
        }
        #endregion

        
    }
}
