using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Controls;
using AppControls;
using DevExpress.Xpf.Editors;
using FenraTo.MISReportProxy;
using Model;

namespace FenraTo.MISReports.Turnover
{
    /// <summary>
    /// Cross-month turnover comparison (menu command ITurnover): the criteria lists come from the
    /// MIS report service's getCrossMonthDetails (exchange, book type, product, firm, branch,
    /// region and zone, in that slot order), and OK asks GetTurnover for the month-wise cross
    /// figures (OptType MONTHWISECROSS), shown one row per client in the grid.
    /// </summary>
    public partial class CrossMonthCompare : BaseControl, IBaseControl
    {
        private readonly string _OptionType = string.Empty;
        private MISReportServiceClient _MISReportProxy = null;

        public CrossMonthCompare(string OptionType)
        {
            InitializeComponent();
            _OptionType = OptionType;
            _CurrActionControl = navCrud;
            // OkFunc always reports true. A failed date check only shows its message.
            navCrud.OkFunc = () => { RefreshTurnover(); return true; };
            // ParseExact throws FormatException unless the company's financial dates are exactly
            // in dd/MM/yyyy form.
            dtpFromDate.DateTime = DateTime.ParseExact(CurrentCompany.FinStartdate, "dd/MM/yyyy", new CultureInfo("en-GB"));
            dtpToDate.DateTime = DateTime.ParseExact(CurrentCompany.FinEnddate, "dd/MM/yyyy", new CultureInfo("en-GB"));
            FillCriteria();
        }

        #region Service

        private void FillCriteria()
        {
            ShowTimer = true;
            _MISReportProxy = ServiceFactory.CreateMISReportClient();
            _MISReportProxy.getCrossMonthDetailsCompleted += new EventHandler<getCrossMonthDetailsCompletedEventArgs>(_MISReportProxy_getCrossMonthDetailsCompleted);
            _MISReportProxy.getCrossMonthDetailsAsync(_OptionType);
        }

        /// <summary>
        /// The handler detaches from the client that raised the event, not from the field, because
        /// the field may already hold a newer client.
        /// </summary>
        private void _MISReportProxy_getCrossMonthDetailsCompleted(object sender, getCrossMonthDetailsCompletedEventArgs e)
        {
            ((MISReportServiceClient)sender).getCrossMonthDetailsCompleted -= new EventHandler<getCrossMonthDetailsCompletedEventArgs>(_MISReportProxy_getCrossMonthDetailsCompleted);
            ShowTimer = false;
            List<ListContainer> containers = null;
            // The containers are indexed only when the error check and the decompression both
            // succeed. On any failure the combos keep whatever source they already had.
            if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.Execute(e.Result, out containers, true))
            {
                // Slots 0 to 6 follow the order in which the service packs its lists. If either
                // side is reordered, a list binds to the wrong combo or fails to decode as the
                // requested type.
                ccboExchange.ItemsSource = DeCompressor.Execute<List<ExchangeMaster>>(containers[0].ListItem);
                ccboBookType.ItemsSource = DeCompressor.Execute<List<Booktype>>(containers[1].ListItem);
                ccboProduct.ItemsSource = DeCompressor.Execute<List<ProductMaster>>(containers[2].ListItem);
                ccboFirm.ItemsSource = DeCompressor.Execute<List<FirmMasterEntity>>(containers[3].ListItem);
                ccboBranch.ItemsSource = DeCompressor.Execute<List<GetBranchMaster>>(containers[4].ListItem);
                ccboRegion.ItemsSource = DeCompressor.Execute<List<GetRegionMaster>>(containers[5].ListItem);
                ccboZone.ItemsSource = DeCompressor.Execute<List<GetZonalMaster>>(containers[6].ListItem);
            }
        }

        /// <summary>
        /// Each filter is the codes of the selected items joined with commas; an empty selection
        /// means the entire list (the tnEntire* flag is 1 and its filter empty).
        /// </summary>
        private void RefreshTurnover()
        {
            // Equal dates pass, so a single-day range is allowed. When the check fails, nothing is
            // sent.
            if (dtpFromDate.DateTime > dtpToDate.DateTime)
            {
                MyMessageHelper.ShowMessage("From Date should be less than or equal to To Date", "Cross Month Compare", (Control)dtpFromDate);
                return;
            }
            string exchange = Codes<ExchangeMaster>(ccboExchange, p => p.CODE), bookType = Codes<Booktype>(ccboBookType, p => p.Code),
                product = Codes<ProductMaster>(ccboProduct, p => p.NPRODUCTCODE), firm = Codes<FirmMasterEntity>(ccboFirm, p => p.CUSERFIRMCODE),
                zone = Codes<GetZonalMaster>(ccboZone, p => p.CZOCODE), region = Codes<GetRegionMaster>(ccboRegion, p => p.CROCODE),
                branch = Codes<GetBranchMaster>(ccboBranch, p => p.BRANCHCODE);
            // The grid is emptied first so old rows don't show while the request runs or after it
            // fails.
            grdCrossMonth.ItemsSource = null;
            ShowTimer = true;
            // A new client is created for each request and the field is overwritten, so Dispose
            // reaches only the latest client.
            _MISReportProxy = ServiceFactory.CreateMISReportClient();
            _MISReportProxy.GetTurnoverCompleted += new EventHandler<GetTurnoverCompletedEventArgs>(_MISReportProxy_GetTurnoverCompleted);
            // Arguments are positional. Each Entire flag is computed from the same string that is
            // sent as its filter, and the fixed zeros and empty strings are the same on every call
            // from this screen.
            _MISReportProxy.GetTurnoverAsync(Entire(exchange), exchange, Entire(bookType), bookType, 0, 0, dtpFromDate.DateTime, dtpToDate.DateTime,
                Entire(firm), 0, 0, CurrentCompany.BackEnd, string.Empty, string.Empty, 0, 0, 0, firm, Entire(zone), zone, Entire(region), region,
                Entire(branch), branch, string.Empty, string.Empty, "MONTHWISECROSS", "NONE,NONE,NONE,NONE,NONE", Entire(product), product, 0);
        }

        private static string Codes<T>(ComboBoxEdit vCombo, Func<T, object> vCode)
        {
            string lcCodes = string.Empty;
            foreach (T item in vCombo.SelectedItems)
            {
                // Each code is written with a trailing comma, and the last comma is cut below. For
                // example, codes 10 and 20 build "10,20," and return "10,20". A null code adds
                // nothing between its commas. An empty selection returns an empty string.
                lcCodes = string.Concat(lcCodes, vCode(item), ",");
            }
            if (lcCodes.Length > 0)
            {
                lcCodes = lcCodes.Substring(0, lcCodes.Length - 1);
            }
            return lcCodes;
        }

        private static int Entire(string vFilter)
        {
            // Returns 1 for a blank or whitespace filter, which means the whole list. Any
            // selection gives 0, and the code list travels in the filter argument next to this
            // flag.
            return string.IsNullOrWhiteSpace(vFilter) ? 1 : 0;
        }

        private void _MISReportProxy_GetTurnoverCompleted(object sender, GetTurnoverCompletedEventArgs e)
        {
            ((MISReportServiceClient)sender).GetTurnoverCompleted -= new EventHandler<GetTurnoverCompletedEventArgs>(_MISReportProxy_GetTurnoverCompleted);
            ShowTimer = false;
            List<ListContainer> containers = null;
            if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.Execute(e.Result, out containers, true))
            {
                grdCrossMonth.ItemsSource = DeCompressor.Execute<List<ClientBiFurcationSC>>(containers[0].ListItem);
            }
        }

        #endregion

        #region IBaseControl Members

        public string GetTitle()
        {
            return "Cross Month Compare";
        }

        public Control DefaultFocusableControl
        {
            get { return dtpFromDate; }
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
        /// Both handlers are detached before Abort so that a reply arriving afterwards does not
        /// reach this control.
        /// </summary>
        public void Dispose()
        {
            if (_MISReportProxy != null)
            {
                _MISReportProxy.getCrossMonthDetailsCompleted -= new EventHandler<getCrossMonthDetailsCompletedEventArgs>(_MISReportProxy_getCrossMonthDetailsCompleted);
                _MISReportProxy.GetTurnoverCompleted -= new EventHandler<GetTurnoverCompletedEventArgs>(_MISReportProxy_GetTurnoverCompleted);
                _MISReportProxy.Abort();
                _MISReportProxy = null;
            }
            grdCrossMonth.ItemsSource = null;
        }

        #endregion
    }
}
