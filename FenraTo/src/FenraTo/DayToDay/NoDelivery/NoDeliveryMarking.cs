/*
 * Lists undelivered entries for one of four day-to-day options, up to a chosen date, and lets them
 * be exported to Excel. The constructor stores the option name, and every option-dependent branch
 * switches on it. Picking or searching a date checks it against the company year and fetches a
 * settlement list into a lookup. Choosing entries there builds a filter that Refresh sends to the
 * service to fill the grid. Both service calls are asynchronous, and their completion handlers
 * update the controls. A date change clears the lookup, filter and grid, so the chain starts
 * again.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using FenraTo;
using FenraTo.DayToDayProxy;
using Model;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Editors;
using FenraTo.CommonProxy;
using DevExpress.Xpf.PdfViewer;
using DevExpress.Xpf.Printing;
using DevExpress.Data.Filtering;
using System.Windows.Input;
using AppControls;
using System.Windows.Media.Animation;
using FenraTo.LDComAuthStrings;
using Microsoft.Win32;
using Xceed.Wpf.Toolkit.PropertyGrid.Attributes;
using Model.Vehicle;
using DevExpress.Xpf.Printing.PreviewControl;
using System.Windows.Controls.Primitives;
using FenraTo.ClientLogic;
using LDHelper;
using FenraTo.DayToDay.Inventory;
using FenraTo.LDErrorWriter;
using System.Reflection;
using FenraTo.AuthenticationProxy;
using FenraTo.Bank;
using FenraTo.Service.Invoice;
using System.Resources;
using FenraTo.LDJsonSerializer.LDSerializer;
using AppResources = FenraTo.LDComAuthStrings.AppResources;
namespace FenraTo.DayToDay.NoDelivery
{
    public partial class NoDeliveryMarking : BaseControl,IBaseControl
    {        
        #region Variables
        /// <summary>
        /// Replaced with a new client on each settlement or listing request; only the most recent
        /// one is kept and is aborted in Dispose.
        /// </summary>
        DayToDayServiceClient _DayToDayProxy = null;
        AuthenticationServiceClient _AuthenticationProxy = null;        
        /// <summary>
        /// Rebuilt in PopulateFieldName with captions that depend on the option.
        /// </summary>
        SearchBox Search = new SearchBox();
        /// <summary>
        /// Rows (title, key, description) shown in the shortcut-key grid; filled once in
        /// LoadShortcutKey.
        /// </summary>
        List<tbllds> Searchlists = new List<tbllds>();

        /// <summary>
        /// True until the first settlement request fails. That first failure is only answered by
        /// refocusing the date. Later failures go on to DeCompressor's error handling.
        /// </summary>
        private bool ServiceError = true;

        Uploader Up;
        /// <summary>
        /// Null means no settlement list is loaded for the current date, and GetNoDelivery refuses
        /// to run. Otherwise it holds the filter built by GetExchSettle.
        /// </summary>
        string WhereCondition=null;
        string parmWhereClause = string.Empty;
        /// <summary>
        /// Option name passed to the constructor; it chooses captions, grid editors, export titles
        /// and the service request variant.
        /// </summary>
        string parmExchBookType = string.Empty;
        string parmExchBook = string.Empty;
        string ExportAction = string.Empty;
        string vColNames = string.Empty;
        string CaptionSearchBox1 = string.Empty;
        string CaptionSearchBox2 = string.Empty;
        string CaptionSearchBox3 = string.Empty;
        string CaptionSearchBox4 = string.Empty;
        string CaptionSearchBox5 = string.Empty;
        string CaptionSearchBox6 = string.Empty;
        string ReplaceFrom = string.Empty;
        string ReplaceTo = string.Empty;
        string FinFormCaption = string.Empty;
        string parmFinancialSummaryClosingDate = string.Empty;
        /// <summary>
        /// Set in GetYear and passed as the first argument of the settlement request.
        /// </summary>
        int ExportLotNo = 0;
        /// <summary>
        /// Filled as an out value by Helper.ExchBookSettle.
        /// </summary>
        private int ExportLDId = 0;
        #endregion
        /// <summary>
        /// Loads the shortcut rows before InitializeandLoad, which starts the first settlement
        /// request for today's date.
        /// </summary>
        public NoDeliveryMarking(string OptionName)
        {          
            InitializeComponent();
            LoadShortcutKey();            
            _CurrActionControl = ActionControl;
            // Must be set before InitializeandLoad, because PopulateFieldName and GetYear both
            // branch on it.
            parmExchBookType = OptionName;
            InitializeandLoad();

        }

        /// <summary>
        /// Two rows describe the multi-select and Excel export shortcuts; the true argument is
        /// passed through to FillGrid.
        /// </summary>
        private void LoadShortcutKey()
        {
            Searchlists.Add(new tbllds { STr1 = AppMessages.CaptionMultiSelectRows, STr2 = AppMessages.CaptionMultiSelectRowsValue, STr3 = AppMessages.CaptionMultiSelectRowsProdMaster });
            Searchlists.Add(new tbllds { STr1 = AppMessages.CaptionExportToExcel, STr2 = AppMessages.CaptionExportToExcelValue, STr3 = AppMessages.CaptionExportToExcelTinterMaster });
            ShortcutKeyInfo.FillGrid(Searchlists, true);
        }
        /// <summary>
        /// The date is set to today and then the search runs at once, so a valid current date fills
        /// the lookup without user action.
        /// </summary>
        void InitializeandLoad()
        {
            PopulateFieldName();
            dtTransDt.EditValue = DateTime.Today;

            DateSearchClick_Click(null, null);

            // The action bar's Export, Refresh and Info buttons call back into this control
            // through these delegates.
            ActionControl.ExportToExcelFunc = new Func<bool>(OnActionPrint);
            ActionControl.RefreshFunc = new Func<bool>(OnActionRefresh);
            ActionControl.InfoFunc = new Func<bool>(OnActionKeyboardShortcut);
            // Refresh starts enabled; Export stays disabled until a listing has been loaded.
            EnableDisableActionButtons(true,false, false);
        }

        /// <summary>
        /// Chooses six search captions for the option. An option not listed here leaves all six
        /// empty.
        /// </summary>
        private void PopulateFieldName()
        {
            Search = new SearchBox();
            CaptionSearchBox1 = CaptionSearchBox2 = CaptionSearchBox3 = CaptionSearchBox4 = CaptionSearchBox5 = CaptionSearchBox6 = string.Empty;
            if (parmExchBookType == AppConstants.AppDayToDayOption_NoDeliveryLivestock)
            {
                CaptionSearchBox1 = AppMessages.CaptionCanceledOrder;
                CaptionSearchBox2 = AppMessages.CaptionDONo;
                CaptionSearchBox3 = AppMessages.CaptionPartyDesc;
                CaptionSearchBox4 = AppMessages.CaptionPenAllotmentCollected;
                CaptionSearchBox5 = AppMessages.CaptionMarketName;
                CaptionSearchBox6 = AppMessages.CaptionAgeMonthsCollected;
            }
            else if (parmExchBookType == AppConstants.AppDayToDayOption_SalesOrderBooking)
            {
                CaptionSearchBox1 = AppMessages.CaptionCanceledOrder;
                CaptionSearchBox2 = AppMessages.CaptionOrderNo;
                CaptionSearchBox3 = AppMessages.CaptionPartyDesc;
                CaptionSearchBox4 = AppMessages.CaptionMaterialDesc;
                CaptionSearchBox5 = AppMessages.CaptionMarketName;
                CaptionSearchBox6 = AppMessages.CaptionQty;
            }
            else if (parmExchBookType == AppConstants.AppDayToDayOption_JobOrder)
            {
                CaptionSearchBox1 = AppMessages.CaptionCanceledOrder;
                CaptionSearchBox2 = AppMessages.CaptionOrderNo;
                CaptionSearchBox3 = AppMessages.CaptionPartyDesc;
                CaptionSearchBox4 = AppMessages.CaptionCaptionReq;
                CaptionSearchBox5 = AppMessages.CaptionDescription;
                CaptionSearchBox6 = AppMessages.CaptionsQty;
            }
            else if (parmExchBookType == AppConstants.AppDayToDayOption_TransInwards)
            {
                CaptionSearchBox1 = AppMessages.CaptionCanceledTransfer;
                CaptionSearchBox2 = AppMessages.CaptionTransferNo;
                CaptionSearchBox3 = AppMessages.CaptionPartyDomain;
                CaptionSearchBox4 = AppMessages.CaptionRefNumberCollected;
                CaptionSearchBox5 = AppMessages.CaptionMaterialDescCollected;
                CaptionSearchBox6 = AppMessages.CaptionQty;
            }           

            // The captions are passed to Generate in the order 1, 2, 5, 3, 4, 6, not in numeric
            // order.
            Search.Generate(CaptionSearchBox1, CaptionSearchBox2, CaptionSearchBox5,CaptionSearchBox3,CaptionSearchBox4, CaptionSearchBox6,grdData,"");
        }       
        /// <summary>
        /// Applies the Refresh and Export states to the action bar.
        /// </summary>
        private void EnableDisableActionButtons(bool EnableRefresh,bool EnableExport, bool EnableSearch)
        {
            ActionControl.EnableButton(ActionButtonType.Refresh, EnableRefresh);
            ActionControl.EnableButton(ActionButtonType.ExportToExcel, EnableExport);
        }
        /// <summary>
        /// Checks the chosen date against the company year and today. If it passes and no list is
        /// loaded, it requests the settlement list. DateTime.Parse throws FormatException if a
        /// company date or the displayed date cannot be parsed.
        /// </summary>
        private void GetYear()
        {
            DateTime StartDate = DateTime.Parse(CurrentCompany.Startdate);
            DateTime EndDate = DateTime.Parse(CurrentCompany.Enddate);            
            ExportLotNo = 99;
            // Runs only while the lookup is empty; after a load, the date must change, which
            // clears it, before another fetch happens.
            if (!string.IsNullOrEmpty(dtTransDt.DisplayText) && leExchBookType.ItemsSource == null)
            {
                DateTime Dt1 = DateTime.Parse(dtTransDt.DisplayText);
                // The checks run in order, so a date past both the year end and today gets the
                // year-end message. For example, with a year ending on the 31st and today the
                // 10th, the 15th passes the first two checks and gets the advance-booking message.
                if (Dt1 < StartDate)
                    ShowInformation(AppConstants.AppDateCannotMsg);
                else if (Dt1 > EndDate)
                    ShowInformation(AppConstants.AppDateMsg);   
                else if (Dt1 > DateTime.Today)
                    ShowInformation(AppMessages.NoDeliveryAdvDateBooking);
                else
                {
                    ShowTimer = true;
                    // The lookup is locked while the request is pending and unlocked by the
                    // completion handler on success.
                    leExchBookType.IsReadOnly = true;
                    _DayToDayProxy = new DayToDayServiceClient();
                    _DayToDayProxy.getSettlementmasterAsync(ExportLotNo, string.Empty, string.Empty, 0, Dt1, parmExchBookType);
                    _DayToDayProxy.getSettlementmasterCompleted += new EventHandler<getSettlementmasterCompletedEventArgs>(_DayToDayProxy_getSettlementmasterCompleted1);
                }
            }
        }
        /// <summary>
        /// Builds the listing filter from the lookup's selection through Helper.ExchBookSettle,
        /// then swaps placeholder tokens in it for option-specific values.
        /// </summary>
        private void GetExchSettle()
        {
            WhereCondition = Helper.ExchBookSettle(leExchBookType,out parmWhereClause,out parmExchBook, out ExportLDId, "");
            // The replacements run only when Helper returned a non-empty condition.
            if (WhereCondition != string.Empty)
            {
                ExportAction = AppConstants.AppMaterialInward;
                // The transfer, sales-order and job-order options use the IOU receipt token; the
                // livestock option keeps the material-inward token.
                if (parmExchBookType == AppConstants.AppDayToDayOption_TransInwards || parmExchBookType == AppConstants.AppDayToDayOption_SalesOrderBooking || parmExchBookType == AppConstants.AppDayToDayOption_JobOrder)
                    ExportAction = AppConstants.AppDayToDayOption_IouReceipt;
                // Both the conversion-rate and currency tokens become the same action token; the
                // deposit-amount token becomes the financial-year token; the status token becomes
                // the no-delivery status value.
                WhereCondition = WhereCondition.Replace(AppConstants.AppCaptionConvRate, ExportAction);
                WhereCondition = WhereCondition.Replace(AppConstants.AppCaptionCurrency, ExportAction);
                WhereCondition = WhereCondition.Replace(AppConstants.AppCaptionDepAmt, AppConstants.AppCaptionFINYEAR);
                WhereCondition = WhereCondition.Replace(AppConstants.AppExchbookstltstatus, AppConstants.AppNoDeliveryStatusValue);
            }
        }

        /// <summary>
        /// Sends the current filter to the listing service. The grid is cleared first, so it stays
        /// empty until the reply arrives.
        /// </summary>
        private void GetNoDelivery()
        {
            // Null means no settlement list has been loaded since the last date change, so the
            // user is told to make a selection instead.
            if (WhereCondition == null)
            {
                MyMessageBox objBox = MyMessageHelper.ShowMessage(AppMessages.CaptionSearchConfSelectError, dtTransDt);
            }
            else
            {
                ShowTimer = true;                               
                grdData.ItemsSource = null;
                int StartRowIndex = 1;
                 _DayToDayProxy = new DayToDayServiceClient();                                           
                _DayToDayProxy.NoDeliveryInfoAsync(WhereCondition, StartRowIndex, parmExchBookType);
                _DayToDayProxy.NoDeliveryInfoCompleted += new EventHandler<NoDeliveryInfoCompletedEventArgs>(_DayToDayProxy_NoDeliveryInfoCompleted);              
               
            }
        }
        /// <summary>
        /// Builds a report title from the option name, the date and the lookup text, then exports
        /// the grid. If no data is loaded, it shows a no-print message.
        /// </summary>
        void ExportToexcel()
        {
            FinFormCaption = string.Empty;
            ReplaceTo = string.Empty;
            if (parmExchBookType == AppConstants.AppDayToDayOption_NoDeliveryLivestock)
                ReplaceTo = AppMessages.OptionLDNoDelivery;
            else
            {
                if (parmExchBookType == AppConstants.AppDayToDayOption_SalesOrderBooking)
                {
                    _AuthenticationProxy = new AuthenticationServiceClient();
                    // Only the sales-order option also sends this option-history request before
                    // the export.
                    _AuthenticationProxy.OptionHistoryAsync(AppConstants.AppLD, AppConstants.AppLDOption_Livestockbalmntsale, 75);
                    ReplaceTo = AppMessages.OptionSalesOrderBooking;
                }
                else
                {
                    if (parmExchBookType == AppConstants.AppDayToDayOption_JobOrder)
                        ReplaceTo = AppMessages.OptionJobOrder;
                    else if (parmExchBookType == AppConstants.AppDayToDayOption_TransInwards)
                        ReplaceTo = AppMessages.OptionTransferInwardDetail;
                }
            }
            // Title is the option caption, the till label, the date in the app's date format and a
            // bracket, followed by the lookup text formatted into MsgFromName.
            FinFormCaption = ReplaceTo + AppConstants.Lbl_Till + dtTransDt.DateTime.ToString(AppConstants.AppDateCap) + AppConstants.AppBracket;
            FinFormCaption = FinFormCaption + string.Format(AppMessages.MsgFromName, leExchBookType.Text);
            // The from-text and closing-date arguments of the export are always empty here.
            ReplaceFrom = parmFinancialSummaryClosingDate = string.Empty;
            if (grdData.ItemsSource != null)
            {
            string CreateFile = ExportToExcel.ExportDataGrid(grdData, ReplaceTo + AppMessages.CaptionReportsExcelExtension,AppMessages.CaptionNoDeliveryListing, FinFormCaption, CurrentCompany.Companyname, ReplaceFrom, parmFinancialSummaryClosingDate, AppResources.XLVersion);
            }
            else
                ShowInformation(AppMessages.MessageNoPrint,dtTransDt);
        }
        /// <summary>
        /// Pressing K hides the shortcut-key panel; any exception is written to the error log
        /// instead of being thrown. Dispose detaches this from KeyUp.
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
        /// Info button: shows the shortcut-key panel.
        /// </summary>
        private bool OnActionKeyboardShortcut()
        {
            ShowShortcutKeyInfo = true;            
            return true;
        }
        /// <summary>
        /// Export button: sets vColNames, then exports the grid.
        /// </summary>
        private bool OnActionPrint()
        {
            vColNames = AppMessages.CaptionMultiSelectRows;            
            ExportToexcel();
            return true;
        }
        /// <summary>
        /// Refresh button: sets vColNames, then requests the listing with the current filter.
        /// </summary>
        private bool OnActionRefresh()
        {
            vColNames = AppMessages.CaptionExportToExcel;            
            GetNoDelivery();
            return true;
        }

       #region Events

        /// <summary>
        /// Any date change throws away the lookup, the filter and the grid rows. Clearing the
        /// lookup lets GetYear fetch again, and setting the filter to null blocks Refresh until it
        /// does. Export is disabled again.
        /// </summary>
        private void dtTransDt_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
             leExchBookType.ItemsSource = null;
             WhereCondition = null;
            leExchBookType.Text = string.Empty;
             grdData.ItemsSource = null;
             EnableDisableActionButtons(true,false, false);
            
        }

        /// <summary>
        /// Rebuilds the filter when the lookup popup closes, so a changed selection takes effect on
        /// the next Refresh; it is skipped while no list is loaded.
        /// </summary>
        private void leExchBookType_PopupClosed(object sender, ClosePopupEventArgs e)
        {
            if (leExchBookType.ItemsSource!= null)
            GetExchSettle();
        }
        /// <summary>
        /// Either Ctrl key closes the lookup popup.
        /// </summary>
        private void leExchBookType_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.LeftCtrl || e.Key == Key.RightCtrl)
                leExchBookType.IsPopupOpen = false;
        }
      
        #endregion

        #region Others
        /// <summary>
        /// The date search button reruns the date checks and the settlement fetch.
        /// </summary>
        private void DateSearchClick_Click(object sender, RoutedEventArgs e)
        {
            GetYear();
        }
        #endregion

      #region Events SucceessFull
        /// <summary>
        /// Detaches itself from the proxy, so it runs once per request. On success every entry
        /// starts selected, the lookup is filled and the filter is built from that full selection.
        /// </summary>
        void _DayToDayProxy_getSettlementmasterCompleted1(object sender, getSettlementmasterCompletedEventArgs e)
        {
            _DayToDayProxy.getSettlementmasterCompleted -= new EventHandler<getSettlementmasterCompletedEventArgs>(_DayToDayProxy_getSettlementmasterCompleted1);
            ShowTimer = false;
            List<SettlementMasterEntity> Slist = null;
            // Enters when there is no error, or when an earlier failure has already been absorbed.
            // For example, the first failed reply goes to the else branch and sets ServiceError to
            // false; a second failure then enters here and is handled by DeCompressor.ErrorHandle.
            if (!ServiceError || (ServiceError && e.Error == null))
            {
                if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.ProcessMessage(e.Result, out Slist, false))
                {
                    if (Slist.Count > 0)
                    {
                        foreach (SettlementMasterEntity oSList in Slist)
                        {
                            oSList.NSelect = true;
                        }
                    }

                    // The filter is first set to empty rather than null, so after this
                    // GetNoDelivery accepts it even if GetExchSettle leaves it empty.
                    leExchBookType.ItemsSource = Slist;
                    WhereCondition = string.Empty;
                    GetExchSettle();
                    leExchBookType.IsReadOnly = false;
                    ShowTimer = false;
                }
            }
            else
            {
                if (ServiceError &&  e.Error != null)
                {
                    ServiceError = false;
                    // Focus is deferred through the dispatcher so it runs after the current event
                    // finishes.
                    Dispatcher.BeginInvoke(new Action(() => dtTransDt.Focus()));
                }
            }

        }

        /// <summary>
        /// Detaches itself, decompresses the reply and sets the grid editors for the option before
        /// binding the rows. Export is enabled only when a list arrives.
        /// </summary>
        void _DayToDayProxy_NoDeliveryInfoCompleted(object sender, NoDeliveryInfoCompletedEventArgs e)
        {
            _DayToDayProxy.NoDeliveryInfoCompleted -= new EventHandler<NoDeliveryInfoCompletedEventArgs>(_DayToDayProxy_NoDeliveryInfoCompleted);
            ShowTimer = false;
            List<NoDeliveryMarkingMod> NoDeliveryList = new List<NoDeliveryMarkingMod>();
            if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.ProcessMessage(e.Result, out NoDeliveryList,true))
            {
                    bool successfull = grdData.Focus();
                    if (NoDeliveryList != null)
                    {
                            // Columns are addressed by position, so the grid must have at least
                            // six columns for livestock, seven for transfers and nine for job
                            // orders, or the index throws.
                            if (parmExchBookType == AppConstants.AppDayToDayOption_NoDeliveryLivestock)
                            {
                                // Livestock gets an editable dropdown on column 5 with two
                                // choices; Str1 serves as both display and value.
                                DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings Combobox = new DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings();
                                List<tblld> ichoice = new List<tblld>();
                                ichoice.Add(new tblld() {Str1 = AppConstants.Lbl_NoOption});
                                ichoice.Add(new tblld() {Str1 = AppConstants.AppNoDJPOption});
                                Combobox.ItemsSource = ichoice;
                                Combobox.DisplayMember = AppConstants.AppColumnNameStr1;
                                Combobox.ValueMember = AppConstants.AppColumnNameStr1;
                                Combobox.AutoComplete = true;
                                Combobox.IsTextEditable = true;
                                Combobox.ImmediatePopup = true;
                                grdData.Columns[5].AllowEditing = DevExpress.Utils.DefaultBoolean.True;
                                grdData.Columns[5].EditSettings = Combobox;
                                grdData.CurrentColumn = grdData.Columns[5];
                            }
                            else if (parmExchBookType == AppConstants.AppDayToDayOption_TransInwards)
                            {
                                // Transfers get the same numeric mask on columns 5 and 6, and the
                                // mask also sets the display format.
                                DevExpress.Xpf.Editors.Settings.TextEditSettings Textbox = new DevExpress.Xpf.Editors.Settings.TextEditSettings();
                                Textbox.MaskType = DevExpress.Xpf.Editors.MaskType.Numeric;
                                Textbox.Mask = AppConstants.AppNumericalMaskTransInwards;
                                Textbox.MaskUseAsDisplayFormat = true;
                                grdData.Columns[6].AllowEditing = grdData.Columns[5].AllowEditing = DevExpress.Utils.DefaultBoolean.True;
                                grdData.Columns[5].EditSettings = grdData.Columns[6].EditSettings = Textbox;
                                grdData.CurrentColumn = grdData.Columns[5]; 
                            }
                            else if (parmExchBookType == AppConstants.AppDayToDayOption_SalesOrderBooking)
                            {
                                // Sales orders get one mask on column 5 and a second on columns 6
                                // and 7; this branch changes only the editors and does not set
                                // AllowEditing.
                                DevExpress.Xpf.Editors.Settings.TextEditSettings Textbox = new DevExpress.Xpf.Editors.Settings.TextEditSettings();
                                Textbox.MaskType = DevExpress.Xpf.Editors.MaskType.Numeric;
                                Textbox.Mask = AppConstants.AppNumericalMask;
                                Textbox.MaskUseAsDisplayFormat = true;
                                DevExpress.Xpf.Editors.Settings.TextEditSettings Textbox1 = new DevExpress.Xpf.Editors.Settings.TextEditSettings();
                                Textbox1.MaskType = DevExpress.Xpf.Editors.MaskType.Numeric;
                                Textbox1.Mask = AppConstants.AppNumericalMaskSalesOrder;
                                Textbox1.MaskUseAsDisplayFormat = true;
                                grdData.Columns[5].EditSettings = Textbox;
                                grdData.Columns[6].EditSettings = grdData.Columns[7].EditSettings = Textbox1;
                                grdData.CurrentColumn = grdData.Columns[5]; 
                            }
                                else if (parmExchBookType == AppConstants.AppDayToDayOption_JobOrder)
                                {
                                    // Job orders make columns 5 to 8 editable with one shared
                                    // numeric mask.
                                    DevExpress.Xpf.Editors.Settings.TextEditSettings Textbox = new DevExpress.Xpf.Editors.Settings.TextEditSettings();
                                    Textbox.MaskType = DevExpress.Xpf.Editors.MaskType.Numeric;
                                    Textbox.Mask = AppConstants.AppNumericalMaskJobOrder;
                                    Textbox.MaskUseAsDisplayFormat = true;
                                    grdData.Columns[5].AllowEditing = grdData.Columns[6].AllowEditing = grdData.Columns[7].AllowEditing = grdData.Columns[8].AllowEditing = DevExpress.Utils.DefaultBoolean.True;
                                    grdData.Columns[5].EditSettings = grdData.Columns[6].EditSettings = grdData.Columns[7].EditSettings = grdData.Columns[8].EditSettings = Textbox;
                                    grdData.CurrentColumn = grdData.Columns[5]; 
                                }

                        // Rows are bound after the editors are set, so the first render already
                        // uses them.
                        grdData.ItemsSource = NoDeliveryList;
                        EnableDisableActionButtons(true,true,true);
                    }
                  }
            }
        #endregion

   
        /// <summary>
        /// Returns the window caption for the option; an option not listed here gives an empty
        /// string.
        /// </summary>
        public string GetTitle()
        {
            string Caption = string.Empty;
            if (parmExchBookType == AppConstants.AppDayToDayOption_NoDeliveryLivestock)
                Caption = AppMessages.OptionLDNoDelivery;
            else if (parmExchBookType == AppConstants.AppDayToDayOption_SalesOrderBooking)
                Caption = AppMessages.OptionSalesOrderBooking;
            else if (parmExchBookType == AppConstants.AppDayToDayOption_JobOrder)
                Caption = AppMessages.OptionJobOrder;
            else if (parmExchBookType == AppConstants.AppDayToDayOption_TransInwards)
                Caption = AppMessages.OptionTransferInwardDetail;
            return Caption;
        }
        /// <summary>
        /// The date editor gets the focus when the control opens.
        /// </summary>
        public System.Windows.Controls.Control DefaultFocusableControl
        {
            get
            {
                return dtTransDt;
            }
        }

        /// <summary>
        /// Releases strings, service clients, event handlers and controls. Removing a handler with
        /// a new delegate works, because delegates for the same method and target are equal.
        /// </summary>
        public void Dispose()
        {
            parmWhereClause = parmExchBookType = parmExchBook = ExportAction = vColNames = ReplaceFrom = ReplaceTo = WhereCondition = FinFormCaption = parmFinancialSummaryClosingDate = null;
            CaptionSearchBox1 = CaptionSearchBox2 = CaptionSearchBox3 = CaptionSearchBox4 = CaptionSearchBox5 = CaptionSearchBox6 = null;
            Search = null;
            // The completion handlers are detached before Abort, so a late reply is not delivered
            // to this control after its controls are set to null.
            if (_DayToDayProxy != null)
            {
                _DayToDayProxy.getSettlementmasterCompleted -= new EventHandler<getSettlementmasterCompletedEventArgs>(_DayToDayProxy_getSettlementmasterCompleted1);
                _DayToDayProxy.NoDeliveryInfoCompleted -= new EventHandler<NoDeliveryInfoCompletedEventArgs>(_DayToDayProxy_NoDeliveryInfoCompleted);
                _DayToDayProxy.Abort();
                _DayToDayProxy = null;
            }
            if (_AuthenticationProxy != null)
            {
                _AuthenticationProxy.Abort();
                _AuthenticationProxy = null;
            }
           
               ActionControl = null;
                // Detaches the lookup handlers before the lookup is set to null; the same order is
                // used for the date editor and search button below.
                leExchBookType.PopupClosed -= new ClosePopupEventHandler(leExchBookType_PopupClosed);
                leExchBookType.KeyDown -= new KeyEventHandler(leExchBookType_KeyDown);
                leExchBookType.ItemsSource = null;
                leExchBookType.Template = null;
                leExchBookType = null;
                if (Searchlists != null)
                {
                    Searchlists.Clear();
                    Searchlists = null;
                }
                ExportLDId = 0;
                ExportLotNo = 0;

                grdData.ItemsSource = null;
                // Clearing the columns also drops the editor settings that the listing handler
                // attached.
                grdData.Columns.Clear();                         
                grdData = null;             
                this.KeyUp -= new KeyEventHandler(Form_Keydown);
                dtTransDt.EditValueChanged -= new EditValueChangedEventHandler(dtTransDt_EditValueChanged);
                dtTransDt = null;
                TableMaster = null;
                MyDateButtonSearch.Click -= new MouseButtonEventHandler(DateSearchClick_Click);
                MyDateButtonSearch = null;
                FormLayoutControl.Children.Clear();
                FormLayoutControl.DataContext = DataContext = null;
                FormLayoutControl = null;
                Content = null;
        }


        /// <summary>
        /// Provides no backstage control.
        /// </summary>
        public MyBackStage GetBackStageControl()
        {
            return null;
        }


        /// <summary>
        /// Provides no CRUD toolbar; IntializeCRUD below likewise does nothing.
        /// </summary>
        public AppControls.Operations GetCRUDControl()
        {
            return null;
        }


        public void IntializeCRUD()
        {
        }


        /// <summary>
        /// Supplies no extra Excel parameters; the export builds its own arguments in
        /// ExportToexcel.
        /// </summary>
        public object GetExcelParameters()
        {
            return null;
        }
    }
}
