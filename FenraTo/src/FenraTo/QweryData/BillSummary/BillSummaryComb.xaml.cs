/*
 * Refresh sends the screen's ledger and transaction dates and the include-JV and clear-balance
 * flags to the query service through a new proxy. The completed handler detaches itself, decodes
 * the reply and keeps only the rows whose client code lies in the typed range. It then binds those
 * rows to the grid and to listBillSummary. Dispose detaches and aborts any pending proxy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using AppControls;
using FenraTo.QueryDataProxy;
using Model;

namespace FenraTo.QweryData.BillSummary
{
    /// <summary>
    /// Bill summary (MenuViewModel's IBillSummary command): the criteria of the QueryData service's
    /// BillSummary operation (transaction and ledger dates, client range, include JV, clear
    /// balance), the call on Refresh, and the grid of the BillSummaryMod rows it returns
    /// (narrowed to the client range on the screen).
    /// </summary>
    public partial class BillSummaryComb : BaseControl, IBaseControl
    {
        /// <summary>
        /// Holds the proxy of the latest request, so the completed handler and Dispose can detach
        /// from it.
        /// </summary>
        QueryDataServiceClient _QueryDataProxy = null;
        List<BillSummaryMod> listBillSummary = null;

        public BillSummaryComb()
        {
            InitializeComponent();
            _CurrActionControl = navCrud;
            dtTransactionDate.DateTime = DateTime.Today;
            dtLedgerDate.DateTime = DateTime.Today;
            grvBillSummary.AllowEditing = false;
            GridColumnGenerator();
            navCrud.RefreshFunc = () => { RefreshClick(); return true; };
        }

        void GridColumnGenerator()
        {
            using (SearchBox sb = new SearchBox())
            {
                // The six pipe lists hold 14 entries each, and position N in every list describes
                // the same column. Add or remove an entry in all six together.
                sb.Generate("Client Code|Client Name|Exchange|Book Type|Settlement|Bill No.|Bill Date|Debit Amount|Credit Amount|Dr. Margin|Cr. Margin|Ledger Balance|Pay Date|Branch Code",
                            "CCLIENTCODE|CCLIENTNAME|CEXCHCODE|CBOOKTYPE|NSETTLEMENT|BILLNUMBER|BILLDATE|BILLDAMOUNT|BILLCAMOUNT|DRMARGIN|CRMARGIN|NLEDBALANCE|DSETTLEPAYDATE|BRCODE",
                            "Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y",
                            "80|200|60|80|80|100|80|100|100|100|100|100|80|80",
                            "C|C|C|C|N|C|DT|N2|N2|N2|N2|N2|DT|C",
                            "N|N|N|N|N|N|N|Y|Y|Y|Y|Y|N|N",
                            grdBillSummary, null);
            }
        }

        /// <summary>
        /// True when the row's client code lies in the From/To range typed on the screen (an empty
        /// bound is open; one code alone picks that client). The range is applied to the rows the
        /// service returns, so no where text is built here.
        /// </summary>
        bool InClientRange(BillSummaryMod vRow)
        {
            string lcFrom = (txtClientFrom.Text ?? string.Empty).Trim();
            string lcTo = (txtClientTo.Text ?? string.Empty).Trim();
            string lcCode = (vRow.CCLIENTCODE ?? string.Empty).Trim();
            // One bound alone is copied to the other. For example, From "A100" with To empty gives
            // the range A100..A100, which keeps only that client.
            if (lcFrom.Length > 0 && lcTo.Length == 0) lcTo = lcFrom;
            if (lcTo.Length > 0 && lcFrom.Length == 0) lcFrom = lcTo;
            // With both bounds empty, every row is kept.
            if (lcFrom.Length == 0) return true;
            // The comparison is ordinal and character by character, not numeric. For example,
            // "A20" lies between "A100" and "A200" because '2' sorts after '1'.
            return string.Compare(lcCode, lcFrom, StringComparison.OrdinalIgnoreCase) >= 0
                && string.Compare(lcCode, lcTo, StringComparison.OrdinalIgnoreCase) <= 0;
        }

        void RefreshClick()
        {
            ShowTimer = true;
            // The grid is emptied before the request, so rows from the previous criteria are not
            // shown while the reply is pending.
            grdBillSummary.ItemsSource = null;
            _QueryDataProxy = ServiceFactory.CreateQueryDataClient();
            _QueryDataProxy.BillSummaryCompleted += _QueryDataProxy_BillSummaryCompleted;
            // Each checkbox is sent as 1 when checked and 0 otherwise, so an undetermined state
            // sends 0.
            _QueryDataProxy.BillSummaryAsync(CurrentCompany.BackEnd, 0, string.Empty,
                chkIncludeJV.IsChecked == true ? 1 : 0, 0, string.Empty, string.Empty,
                dtLedgerDate.DateTime, chkClearBalance.IsChecked == true ? 1 : 0, dtTransactionDate.DateTime);
        }

        void _QueryDataProxy_BillSummaryCompleted(object sender, BillSummaryCompletedEventArgs e)
        {
            // The handler is removed first, so a later reply on this proxy does not run it again.
            _QueryDataProxy.BillSummaryCompleted -= _QueryDataProxy_BillSummaryCompleted;
            ShowTimer = false;
            listBillSummary = new List<BillSummaryMod>();
            // The message appears only when there is no transport error but the result is null or
            // cannot be decoded. A filter that leaves no rows binds an empty list without a
            // message.
            if (DeCompressor.ErrorHandle(this, e.Error, "Bill Summary") && e.Result != null && DeCompressor.Execute(e.Result, out listBillSummary, true))
                grdBillSummary.ItemsSource = listBillSummary = listBillSummary.Where(InClientRange).ToList();
            else if (e.Error == null)
                MyMessageHelper.ShowMessage("No bill summary found for the criteria.");
        }

        #region IBaseControl Members

        public string GetTitle()
        {
            return "Bill Summary";
        }

        public Control DefaultFocusableControl
        {
            get { return dtTransactionDate; }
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
        /// The handler is removed before Abort, so a late reply does not reach a disposed control.
        /// </summary>
        public void Dispose()
        {
            if (_QueryDataProxy != null)
            {
                _QueryDataProxy.BillSummaryCompleted -= _QueryDataProxy_BillSummaryCompleted;
                _QueryDataProxy.Abort();
                _QueryDataProxy = null;
            }
            grdBillSummary.ItemsSource = null;
            listBillSummary = null;
        }

        #endregion
    }
}
