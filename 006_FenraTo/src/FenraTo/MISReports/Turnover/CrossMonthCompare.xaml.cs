using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Controls;
using AppControls;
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
            navCrud.OkFunc = () => { RefreshTurnover(); return true; };
            dtpFromDate.DateTime = DateTime.ParseExact(CurrentCompany.FinStartdate, "dd/MM/yyyy", new CultureInfo("en-GB"));
            dtpToDate.DateTime = DateTime.ParseExact(CurrentCompany.FinEnddate, "dd/MM/yyyy", new CultureInfo("en-GB"));
            FillCriteria();
        }

        #region Service

        private void FillCriteria()
        {
            ShowTimer = true;
            _MISReportProxy = ServiceFactory.CreateMISReportClient();
            _MISReportProxy.BegingetCrossMonthDetails(_OptionType, ar =>
            {
                Exception error = null;
                clsZipFile result = null;
                try { result = _MISReportProxy.EndgetCrossMonthDetails(ar); }
                catch (Exception ex) { error = ex; }
                Dispatcher.BeginInvoke(new Action(() => CrossMonthDetailsCompleted(result, error)));
            }, null);
        }

        private void CrossMonthDetailsCompleted(clsZipFile vResult, Exception vError)
        {
            ShowTimer = false;
            List<ListContainer> containers = null;
            if (DeCompressor.ErrorHandle(this, vError, "") && DeCompressor.Execute(vResult, out containers, true))
            {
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
        /// An empty selection means the entire list (the tnEntire* flag is 1 and its filter empty).
        /// </summary>
        private void RefreshTurnover()
        {
            if (dtpFromDate.DateTime > dtpToDate.DateTime)
            {
                MyMessageHelper.ShowMessage("From Date should be less than or equal to To Date", "Cross Month Compare", (Control)dtpFromDate);
                return;
            }
            string exchange = ccboExchange.Text, bookType = ccboBookType.Text, product = ccboProduct.Text, firm = ccboFirm.Text,
                zone = ccboZone.Text, region = ccboRegion.Text, branch = ccboBranch.Text;
            grdCrossMonth.ItemsSource = null;
            ShowTimer = true;
            _MISReportProxy = ServiceFactory.CreateMISReportClient();
            _MISReportProxy.BeginGetTurnover(Entire(exchange), exchange, Entire(bookType), bookType, 0, 0, dtpFromDate.DateTime, dtpToDate.DateTime,
                Entire(firm), 0, 0, CurrentCompany.BackEnd, string.Empty, string.Empty, 0, 0, 0, firm, Entire(zone), zone, Entire(region), region,
                Entire(branch), branch, string.Empty, string.Empty, "MONTHWISECROSS", "NONE,NONE,NONE,NONE,NONE", Entire(product), product, 0, ar =>
            {
                Exception error = null;
                clsZipFile result = null;
                try { result = _MISReportProxy.EndGetTurnover(ar); }
                catch (Exception ex) { error = ex; }
                Dispatcher.BeginInvoke(new Action(() => TurnoverCompleted(result, error)));
            }, null);
        }

        private static int Entire(string vFilter)
        {
            return string.IsNullOrWhiteSpace(vFilter) ? 1 : 0;
        }

        private void TurnoverCompleted(clsZipFile vResult, Exception vError)
        {
            ShowTimer = false;
            List<ListContainer> containers = null;
            if (DeCompressor.ErrorHandle(this, vError, "") && DeCompressor.Execute(vResult, out containers, true))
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

        public void Dispose()
        {
            if (_MISReportProxy != null)
            {
                _MISReportProxy.Abort();
                _MISReportProxy = null;
            }
            grdCrossMonth.ItemsSource = null;
        }

        #endregion
    }
}
