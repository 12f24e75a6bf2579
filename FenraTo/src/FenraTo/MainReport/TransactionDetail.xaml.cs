/*
 * Shows a DevExpress grid of transactions for a date range and filter packed into the
 * pipe-delimited cTransactionZoom string. The constructor builds the grid columns through
 * SearchBox, gives the action control its shortcut-info callback and fills the shortcut help list.
 * A caller sets cTransactionZoom and then calls fnTransactionDetails, which splits it, builds
 * STARTSWITH and CONTAINS filter strings with setTransparam and starts an asynchronous
 * getTransactions request. The completion handler unsubscribes itself, hides the busy timer and
 * binds the deserialized list to the grid. Dispose aborts the proxy and drops that handler.
 */
namespace FenraTo.MainReport
{
    using AppControls;
    using DevExpress.Xpf.Grid;
    using global::FenraTo.LDErrorWriter;
    using global::FenraTo.QueryDataProxy;
    using global::FenraTo.QweryData.ClientwiseDetails.NotionalProfitLoss;
    using Model;
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    /// <summary>
    /// Interaction logic for TransactionDetail.xaml
    /// </summary>
    public partial class TransactionDetail : BaseControl, IBaseControl
    {
        #region Global Declaration
        /// <summary>
        /// Pipe-delimited: fields 0 and 1 are sent as the from and to dates, and fields 2 to 5 feed
        /// setTransparam, so at least six fields are needed.
        /// </summary>
        public string cTransactionZoom = string.Empty;
        protected internal NotionalPrfLossFilterCriteria objNotPrfLossFilterCriteria;
        private NotionalProfitLossClientFile NotionalProfitLossClientFile = null;
        private QueryDataServiceClient _QueryDataProxy = null;
        /// <summary>
        /// Set on each Form_Keydown call: true while Control is held.
        /// </summary>
        private bool ctrl;
        private List<tbllds> _shortcutskres = new List<tbllds>();
        #endregion

        #region Constructor
        public TransactionDetail()
        {
            ///Initializing the Controls.
            InitializeComponent();

            //---> Sets the current ActionControl
            // This is required for processing action control state with respect to shortcuts.

            _CurrActionControl = actiCtrlTran;

            GridColumnGenerator();

            this.SetShortcutKeysCollection();

            this.SetShortcutKeyInfoMessages();

            // Hides both the shortcut panel and its info on K whatever modifier is held, unlike
            // Form_Keydown, which acts only without Control.
            this.KeyDown
                += new KeyEventHandler(delegate(Object s, KeyEventArgs e)
        {
            if (e.Key == Key.K)
            {
                ShowShortcutKeyInfo = false;
                ShowShortCuts = false;
            }
        });
        }
        #endregion

        #region Properties
        public modTransactionEntityDispParam TransactionEntityDispParam
        {
            get
            {
                return DataContext as modTransactionEntityDispParam;
            }
            set
            {
                // Clearing first makes the assignment a real change even when the same object is
                // set again, so bindings re-read it.
                DataContext = null;
                DataContext = value;
            }
        }
        #endregion

        public void GridColumnGenerator()
        {
            try
            {
                // Cleared first so a second call does not add duplicate columns.
                grdTran.Columns.Clear();

                // Searchbox generation
                string colstrlccngrp = "STRUCTURE*DUSTREE*TclientName@STRUCTURE*DUSTREE*TCode@STRUCTURE*NAHIDE*TtranCatName@STRUCTURE*NAHIDE*TtransactionType'STRUCTURE*NAHIDE*TportfolioType@STRUCTURE*DUSTREE*TPLExpr@UISTRUCTURE*DUSTREE*TCode@API*NAHIDE*TtranCodeId'API*NAHIDE*TcategoryCodeId'IMAGERESOURCES*DUSTREE*TImg_btnTransactions'API*NAHIDE*TtransactionTypeId'STRUCTURE*NAHIDE*TDataField'TFGID";
                string datacolname = "txn_clientname@txn_clientcode@txn_categorytype@txn_transactiontype@txn_plcodeexpr@txn_transactioncode@txn_transactioncode@txn_transactioncodeid@txn_transactioncatid@@pl_transactiontypeid@txn_datafield";
                string searchstratpymt = "STARTSWITH";

                SearchBox oSearchBox = new SearchBox();

                // Generate adds to grdTran the columns named in the spec strings; the names looked
                // up below must come from it, and if any step throws, the exception is logged and
                // the remaining template and BillDate settings are skipped.
                oSearchBox.Generate(colstrlccngrp, datacolname, searchstratpymt, "*", string.Empty, string.Empty, grdTran, string.Empty);

                oSearchBox = null;

                //Template generation
                ((ColumnBase)grdTran.Columns["TclientName"]).DisplayTemplate = this.Resources["StackPannelWithImage_CTRL"] as ControlTemplate;
                ((ColumnBase)grdTran.Columns["TCode"]).DisplayTemplate = this.Resources["Stackpanelwithimage_btn"] as ControlTemplate;
                ((ColumnBase)grdTran.Columns["Portfolio1"]).DisplayTemplate = this.Resources["Transaction_btn"] as ControlTemplate;

                ((ColumnBase)grdTran.Columns["BillDate"]).EditSettings.NullValue = DateTime.MinValue;
                ((ColumnBase)grdTran.Columns["BillDate"]).EditSettings.NullText = string.Empty;
            }
            catch (Exception ex)
            {
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodInfo.GetCurrentMethod().Name);
            }
        }

        private void SetShortcutKeyInfoMessages()
        {
            _shortcutskres.Add(new tbllds() { STr1 = "Ctrl + K", STr2 = "k - add new record", STr3 = "To Add New Record." });
            _shortcutskres.Add(new tbllds() { STr1 = "F3 Key", STr2 = "f - refresh grid", STr3 = "To Refresh grid." });
            ShortcutKeyInfo.FillGrid(_shortcutskres, true);
        }

        #region Operation Related
        /// <summary>
        /// Giving ShowShortcutKeys to InfoFunc lets the action control switch the shortcut info on.
        /// </summary>
        private void SetShortcutKeysCollection()
        {
            // This is mandatory - This will cause the action controls to
            // be updated on updation of grid contents
            actiCtrlTran.InfoFunc = ShowShortcutKeys;
        }

        /// <summary>
        /// Records whether Control is held and, only when it is not, hides the shortcut panel on K;
        /// ShowShortcutKeyInfo is left as it is here.
        /// </summary>
        void Form_Keydown(object sender, KeyEventArgs e)
        {
            try
            {
                if ((Keyboard.Modifiers & ModifierKeys.Control) != 0)
                {
                    ctrl = true;
                }
                else
                    ctrl = false;

                if (!ctrl)
                {
                    switch (e.Key)
                    {
                        case Key.K:
                            ShowShortCuts = false;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Turns the info panel on and always reports success to the action control.
        /// </summary>
        private bool ShowShortcutKeys()
        {
            ShowShortcutKeyInfo = true;
            return true;
        }
        #endregion

        #region Data Related
        public void fnTransactionDetails()
        {
            try
            {
                // Runs only for a non-empty zoom string; the two tests check the same thing.
                if (cTransactionZoom != string.Empty || cTransactionZoom != "")
                {
                    string[] test = cTransactionZoom.Split(new Char[] { '|' });
                    string DateFrom = test[0];
                    string DateTo = test[1];
                    bool detail = false;


                    ShowTimer = true;
                    _QueryDataProxy = proxy.getProxyInstance();

                    // Both filter strings come from the same zoom fields, and at most one is
                    // non-empty, chosen by field 4; detail is always false here.
                    _QueryDataProxy.getTransactionsAsync(1, DateFrom, DateTo, "", "", "", "", this.setTransparam("STARTSWITH"), this.setTransparam("CONTAINS"), 0, "", "", "", "", detail);

                    _QueryDataProxy.getTransactionsCompleted += new EventHandler<getTransactionsCompletedEventArgs>(_QueryDataProxy_getTransactionsCompleted);
                }
            }
            catch (Exception ex)
            {
                // A zoom string with fewer than six fields throws an index error either here or
                // inside setTransparam while the arguments are built, so no request is sent and
                // the error is only logged.
                LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Builds one filter string from zoom fields 2 to 5 for the given search type. Example:
        /// fields "a|b|X|C7|EQ|T9" with STARTSWITH give
        /// "&amp;txn_transactiontypeSTARTSWITH=X&amp;txn_categorytypeSTARTSWITH=EQ&amp;txn_clientcodeSTARTSWITH=C7&amp;txn_transactioncodeSTARTSWITH=T9",
        /// then prefixed with "&amp;txn_windowname=notional&amp;txn_"; CONTAINS gives "" for EQ.
        /// </summary>
        private string setTransparam(string srchtype)
        {
            string tranparam = string.Empty;
            string[] SZoom = cTransactionZoom.Split(new Char[] { '|' });
            string[] param = SZoom;

            if (param.Length > 0)
            {
                // STARTSWITH filters are built only for categories other than the three listed;
                // the else branch, taken for any other search type, builds them only for those
                // three. Only field 4 is trimmed in the test.
                if (srchtype.ToUpperInvariant() == "STARTSWITH")
                {
                    if (param[4].Trim() != "CALLMONEY" & param[4].Trim() != "REINVMONEY" & param[4].Trim() != "STKALTRET")
                    {
                        tranparam = tranparam + string.Format("&txn_transactiontype{0}={1}&txn_categorytype{0}={2}&txn_clientcode{0}={3}&txn_transactioncode{0}={4}", srchtype, param[2].Trim(), param[4].Trim(), param[3], param[5]);
                    }
                }
                else
                {
                    if (param[4].Trim() == "CALLMONEY" || param[4].Trim() == "REINVMONEY" || param[4].Trim() == "STKALTRET")
                    {
                        tranparam = tranparam + string.Format("&txn_transactiontype{0}={1}&txn_categorytype{0}={2}&txn_clientcode{0}={3}&txn_transactioncode{0}={4}", srchtype, param[2].Trim(), param[4].Trim(), param[3], param[5]);
                    }
                }

                // The built string gets a window-name prefix and keeps all of its characters.
                if (tranparam.Length > 0) { tranparam = string.Format("&txn_windowname=notional&txn_{0}", tranparam); }
            }


            return tranparam;
        }

        void _QueryDataProxy_getTransactionsCompleted(object sender, getTransactionsCompletedEventArgs e)
        {
            // Detached first so that the next fnTransactionDetails call, which attaches again,
            // gets a single callback.
            _QueryDataProxy.getTransactionsCompleted -= _QueryDataProxy_getTransactionsCompleted;

            ShowTimer = false;
            List<TransactionEntity> lstResult = null;

            // ConvertToObject runs only if ErrorHandle passes; on either failure the grid keeps
            // its previous rows.
            if (DeCompressor.ErrorHandle(this, e.Error, string.Empty) && DeCompressor.ConvertToObject<List<TransactionEntity>>(e.Result, out lstResult, true))
            {
                grdTran.ItemsSource = lstResult;
                grdTran.Focus();
            }
        }
        #endregion

        /// <summary>
        /// Fixed title for this view.
        /// </summary>
        public string GetTitle()
        {
            return "Transaction Details";
        }

        /// <summary>
        /// No control is named for initial focus; the grid takes focus instead once results are
        /// bound.
        /// </summary>
        public Control DefaultFocusableControl
        {
            get { return null; }
        }

        public void Dispose()
        {
            cTransactionZoom = null;

            // A proxy exists only after fnTransactionDetails has reached proxy creation.
            if (_QueryDataProxy != null)
            {
                _QueryDataProxy.Abort();

                // Removing with a new delegate works because delegates to the same method on the
                // same instance compare equal.
                _QueryDataProxy.getTransactionsCompleted -= new EventHandler<getTransactionsCompletedEventArgs>(_QueryDataProxy_getTransactionsCompleted);
            }
        }

        /// <summary>
        /// This and the members after it supply no backstage, CRUD or Excel parameters and do no
        /// CRUD setup.
        /// </summary>
        public MyBackStage GetBackStageControl()
        {
            return null;
        }

        public Operations GetCRUDControl()
        {
            return null;
        }

        public object GetExcelParameters()
        {
            return null;
        }

        public void IntializeCRUD()
        {
        }
    }
}
