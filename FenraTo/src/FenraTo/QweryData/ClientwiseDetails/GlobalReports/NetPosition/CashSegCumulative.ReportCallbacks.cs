/*
 * Handles the completion callbacks of asynchronous report service calls for a cash-segment report
 * control and turns their results into grid contents and Excel or CSV exports. Each service
 * handler first detaches itself from its proxy event, so it runs once per subscription and the
 * caller must attach it again before each call. It then clears the busy indicator and stops on a
 * service error. Results arrive compressed and are unpacked with DeCompressor into entity lists,
 * which are remapped against listClients, sorted, bound to grConCashSegCul and passed to
 * ExportToExcel with a header built from the financial year and the two date pickers. OptionType
 * selects the branch, title, usage-log entry and report code, and GetTitle also sets the grid
 * view's ReportCode as a side effect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using FenraTo.QueryDataProxy;
using Microsoft.Win32;

using Model;
using AppControls;
using FenraTo.ReportDataProxy;
using System.ServiceModel;
using FenraTo.AuthenticationProxy;
namespace FenraTo.QweryData.ClientwiseDetails.GlobalReports.NetPosition
{
    public partial class CashSegCumulative : BaseControl
    {
        #region Brokerage Button and Grid Events
        /// <summary>
        /// The sub-brokerage result is unpacked in two stages: first a list of ListContainer, then
        /// the ListItem of its first container holds zip chunks that DeSerializeLarge merges into
        /// listTransFinalDel. The code assumes at least one container, since listInfo[0] is read
        /// without a count check.
        /// </summary>
        private void _QueryDataProxy_GetSubBrokStatementAllClientsCompleted(object sender, GetSubBrokStatementAllClientsCompletedEventArgs e)
        {
            // Detaching before any other work means a second request needs a fresh subscription;
            // if a handler stayed attached and was added again, one completion would run it twice.
            _QueryDataProxy.GetSubBrokStatementAllClientsCompleted -= _QueryDataProxy_GetSubBrokStatementAllClientsCompleted;
            ShowTimer = false;
            List<ListContainer> listInfo = null;
            List<clsZipFile> listZip = null;
            if (e.Error != null)
            {
                ShowTimer = false;
                MyMessageHelperEx.ShowServiceError(this, e.Error);
                return;
            }

            // Both calls must succeed for anything to be bound or exported; if either returns
            // false the handler ends with the timer already off and the grid unchanged.
            if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.Execute<List<ListContainer>>(e.Result, out listInfo))
            {
                listZip = DeCompressor.Execute<List<clsZipFile>>(listInfo[0].ListItem);

                listTransFinalDel = DeCompressor.DeSerializeLarge<CashTransactionSegSC>(listZip);
                var List = ListHelperS.copy(listTransFinalDel); var GridControl = grConCashSegCul; DevExpress.Xpf.Grid.GridColumn Code = null; DevExpress.Xpf.Grid.GridColumn Name = null;
                // The grid is bound to the same field that was just filled, and the export below
                // reads its rows from the grid control rather than from the list.
                grConCashSegCul.ItemsSource = listTransFinalDel;
                string rptHead = string.Empty;
                // The header is two parts joined by "|", for example "Subbrokerage Statement For
                // F.Y.<year>|Date From: <from> To: <to>", using the pickers' display text as shown
                // on screen.
                rptHead = "Subbrokerage Statement For F.Y." + CurrentCompany.FinancialYear + "|";
                string filename = "SubBrok";
                rptHead += "Date From: " + ddpFromDate.DisplayText + " To: " + ddpToDate.DisplayText;
                ExportToExcel.ExportDataGrid(grConCashSegCul, filename, "Remissier", rptHead, BriroRex.User._Current.CompanyName, "", "", AppResources.XLVersion, 0, () =>
                {
                });
            }
        }

        /// <summary>
        /// Two outcomes depend on OptionType. For Cglobal229 the result is a named CSV file that is
        /// downloaded only if the user confirms. Any other option sends the decompressed rows to
        /// the grid and to Excel.
        /// </summary>
        private void _ReportDataProxy_GetCashSegmentReportAllClientsCompleted(object sender, GetCashSegmentReportAllClientsCompletedEventArgs e)
        {
            ShowTimer = false;
            _ReportDataProxy.GetCashSegmentReportAllClientsCompleted -= _ReportDataProxy_GetCashSegmentReportAllClientsCompleted;
            if (e.Error != null)
            {
                MyMessageHelperEx.ShowServiceError(this, e.Error);
                return;
            }
            if (OptionType == "Cglobal229")
            {
                _Proxyauthentctn = ServiceFactory.CreateAuthenticationClient();
                // A usage entry is logged through a new authentication client before the
                // confirmation is shown.
                _Proxyauthentctn.OptionHistoryAsync("ClwiReport", "Global Transactions - Excel Click", 235);
                // The names are kept in fields because the download runs later, from the dialog's
                // Closed handler, after this method has returned.
                CsvFileName = e.CsvFileName; ListFileName = e.Result.ZipName;
                EventHandler csvClosed = null;
                // The handler is declared as null first so the lambda can refer to itself and
                // detach from the shared MyMessageHelper.Closed event; otherwise a later,
                // unrelated confirmation would trigger this download again.
                csvClosed = (a, b) =>
                {
                    MyMessageHelper.Closed -= csvClosed;
                    if (MyMessageHelper.Result == MessageBoxResult.Yes)
                    {
                        //Export to Csv
                        DownloadFileData.DownloadFilename(this, CsvFileName);
                    }
                };
                // Subscribing before ShowConfirmation ensures the Closed event is not missed when
                // the dialog closes.
                MyMessageHelper.Closed += csvClosed; MyMessageHelper.ShowConfirmation("Would you like to Export to Csv ?");
            }
            else
            {
                //Export to Excel
                List<CashTransactionSegSC> GridSource = null;
                // The Boolean result is not checked here, so the grid is bound to whatever Execute
                // leaves in GridSource.
                DeCompressor.Execute<List<CashTransactionSegSC>>(e.Result, out GridSource);

                var List = ListHelperS.copy(listTransFinalDel);
                var GridControl = grConCashSegCul; DevExpress.Xpf.Grid.GridColumn Code = null; DevExpress.Xpf.Grid.GridColumn Name = null;
                GridControl.ItemsSource = GridSource;
                string rptHead = string.Empty;
                rptHead = "Subbrokerage Statement For F.Y." + CurrentCompany.FinancialYear + "|";
                // SubBrokerW431 produces a file named "SubBrok" and every other option
                // "ClientGlobal".
                var filename = (OptionType == "SubBrokerW431") ? "SubBrok" : "ClientGlobal";
                rptHead += "Date From: " + ddpFromDate.DisplayText + " To: " + ddpToDate.DisplayText;
                ExportToExcel.ExportDataGrid(GridControl, filename, "Remissier", rptHead, BriroRex.User._Current.CompanyName, "", "", AppResources.XLVersion, 0, () =>
                {
                });
            }
        }
        /// <summary>
        /// Handles the cumulative, detail and derivative cash-segment results. It logs the Excel
        /// click for six known options, maps internal codes to display codes, adds code and name
        /// columns, sorts, and exports.
        /// </summary>
        private void _ReportDataProxy_getCashSegmentAllClientsCompleted(object sender, getCashSegmentAllClientsCompletedEventArgs e)
        {
            _ReportDataProxy.getCashSegmentAllClientsCompleted -= _ReportDataProxy_getCashSegmentAllClientsCompleted;
            ShowTimer = false;
            if (e.Error != null)
            {
                MyMessageHelperEx.ShowServiceError(this, e.Error);
                return;
            }
            // A new authentication client replaces _Proxyauthentctn on every completion, even when
            // no option below matches and nothing is logged.
            _Proxyauthentctn = ServiceFactory.CreateAuthenticationClient();

            if (OptionType == "glnocade235")
                _Proxyauthentctn.OptionHistoryAsync("ClwiReport", "Client wise Cash Segment (Cumulative) - Excel Click", 235);
            else if (OptionType == "glnocade237")
                _Proxyauthentctn.OptionHistoryAsync("ClwiReport", "Client wise Cash Segment (Detail) - Excel Click", 237);
            else if (OptionType == "glnocade239")
                _Proxyauthentctn.OptionHistoryAsync("ClwiReport", "Client wise Derivatives Cash Segment - Excel Click", 239);
            else if (OptionType == "scnofo281")
                _Proxyauthentctn.OptionHistoryAsync("ScwiReport", "Scrip wise Cash Segment (Cumulative) - Excel Click", 281);
            else if (OptionType == "scnofo283")
                _Proxyauthentctn.OptionHistoryAsync("ScwiReport", "Scrip wise Cash Segment (Detail) - Excel Click", 283);
            else if (OptionType == "scnofo285")
                _Proxyauthentctn.OptionHistoryAsync("ScwiReport", "Scrip wise Derivatives Cash Segment - Excel Click", 285);
            List<CashSegmentCumulativeSC> GridSource = null;
            DeCompressor.Execute<List<CashSegmentCumulativeSC>>(e.Result, out GridSource);
            #region New Logic
            // A null result becomes an empty list so that ForEach and OrderBy below run without
            // special cases.
            if (GridSource == null)
                GridSource = new List<CashSegmentCumulativeSC>();
            var List = ListHelperS.copy(listNetFinalDel); var GridControl = grConCashSegCul; DevExpress.Xpf.Grid.GridColumn Code = null; DevExpress.Xpf.Grid.GridColumn Name = null;
            // The client-wise branch also covers glnocade241, which gets no usage-log entry above.
            // Each row's CCLIENTCODE is matched against OPMTICODE in listClients. On the first
            // match the code becomes OOWNCODE and the name becomes FIBSACCT; rows with no match
            // keep their original values.
            if (OptionType == "glnocade235" || OptionType == "glnocade237" || OptionType == "glnocade239" || OptionType == "glnocade241")
            {
                //Is Client Wise
                GridSource.ForEach(p =>
                { var client = listClients.Where(x => x.OPMTICODE == p.CCLIENTCODE).FirstOrDefault(); if (client == null) return; p.CCLIENTCODE = client.OOWNCODE; p.CCLIENTNAME = client.FIBSACCT; });
                Code = new DevExpress.Xpf.Grid.GridColumn() { FieldName = "CCLIENTCODE", Header = "Client Code", Width = 100, Visible = true };
                Name = new DevExpress.Xpf.Grid.GridColumn() { FieldName = "CCLIENTNAME", Header = "Client Name", Width = 100, Visible = true };
                // Rows sort by client name, then client code, then scrip name, so two clients
                // sharing a name are kept apart by code.
                GridSource = GridSource.OrderBy(X => X.CCLIENTNAME).ThenBy(Y => Y.CCLIENTCODE).ThenBy(Z => Z.CSCRIPNAME).ToList();
            }
            else if (OptionType == "scnofo281" || OptionType == "scnofo283" || OptionType == "scnofo285")
            {
                //Is Scrip Wise
                GridSource.ForEach(p =>
                { var scriptemp = listClients.Where(x => x.OPMTICODE == p.CSCRIPCODE).FirstOrDefault(); if (scriptemp == null) return; p.CSCRIPCODE = scriptemp.OOWNCODE; p.CSCRIPNAME = scriptemp.FIBSACCT; });
                // The scrip-wise branch resolves CSCRIPCODE through the same listClients lookup by
                // OPMTICODE and rewrites the scrip code and name the same way.
                Code = new DevExpress.Xpf.Grid.GridColumn() { FieldName = "CSCRIPCODE", Header = "Scrip Code", Width = 100, Visible = true };
                Name = new DevExpress.Xpf.Grid.GridColumn() { FieldName = "CSCRIPNAME", Header = "Scrip Name", Width = 100, Visible = true };
                GridSource = GridSource.OrderBy(X => X.CSCRIPNAME).ThenBy(Y => Y.CSCRIPCODE).ThenBy(Z => Z.CCLIENTNAME).ToList();
            }

            // Options outside both branches, such as SubBrokerW431, leave Code and Name null, so
            // the grid keeps only its existing columns.
            if (Code != null && Name != null)
            {
                // Inserting at index 0 and then 1 places code first and name second, ahead of all
                // existing columns.
                GridControl.Columns.Insert(0, Code);
                GridControl.Columns.Insert(1, Name);
            }
            GridControl.ItemsSource = GridSource;

            string rptHead = string.Empty;

            if (OptionType == "SubBrokerW431")
                rptHead = "Subbrokerage Statement For F.Y." + CurrentCompany.FinancialYear + "|";
            else
                rptHead = string.Format("{0} Net Outstanding Postion For F.Y. : {1}|", (OptionType == "glnocade235" || OptionType == "glnocade237" || OptionType == "glnocade239") ? "Client" : "Scrip", CurrentCompany.FinancialYear);

            string ReportType = (OptionType == "SubBrokerW431") ? "SubBrok" : "ClientGlobal";
            rptHead += "Date From: " + ddpFromDate.DisplayText + " To: " + ddpToDate.DisplayText;
            ExportToExcel.ExportDataGrid(GridControl, ReportType, "NetPosition", rptHead, BriroRex.User._Current.CompanyName, "", "", AppResources.XLVersion, 0, () =>
            {
            });
            #endregion
        }
        /// <summary>
        /// Always treated as client-wise, with no OptionType check and no usage logging. ClientCode
        /// is remapped through listClients, then rows sort by name, code and scrip, and export
        /// under "DerBillBrok".
        /// </summary>
        private void _ReportDataProxy_getDerBillBreakupAllClientsCompleted(object sender, getDerBillBreakupAllClientsCompletedEventArgs e)
        {
            _ReportDataProxy.getDerBillBreakupAllClientsCompleted -= _ReportDataProxy_getDerBillBreakupAllClientsCompleted;
            ShowTimer = false;
            if (e.Error != null)
            {
                MyMessageHelperEx.ShowServiceError(this, e.Error);
                return;
            }
            List<NotionalProfitLossDerEntity> GridSource = null;
            DeCompressor.Execute<List<NotionalProfitLossDerEntity>>(e.Result, out GridSource);
            #region New Logic
            if (GridSource == null)
                GridSource = new List<NotionalProfitLossDerEntity>();
            var List = ListHelperS.copy(listDervBillBreakupSc); var GridControl = grConCashSegCul; DevExpress.Xpf.Grid.GridColumn Code = null; DevExpress.Xpf.Grid.GridColumn Name = null;
            //Is Client Wise
            GridSource.ForEach(p =>
            { var client = listClients.Where(x => x.OPMTICODE == p.ClientCode).FirstOrDefault(); if (client == null) return; p.ClientCode = client.OOWNCODE; p.ClientName = client.FIBSACCT; });
            Code = new DevExpress.Xpf.Grid.GridColumn() { FieldName = "ClientCode", Header = "Client Code", Width = 100, Visible = true };
            Name = new DevExpress.Xpf.Grid.GridColumn() { FieldName = "ClientName", Header = "Client Name", Width = 100, Visible = true };
            GridSource = GridSource.OrderBy(X => X.ClientName).ThenBy(Y => Y.ClientCode).ThenBy(Z => Z.ScripName).ToList();

            // These columns are inserted on every completion with no check for an earlier insert.
            GridControl.Columns.Insert(0, Code);
            GridControl.Columns.Insert(1, Name);
            GridControl.ItemsSource = GridSource;
            string rptHead = string.Empty;

            rptHead = "Derivative Bill Breakup For F.Y." + CurrentCompany.FinancialYear + "|";

            string ReportType = "DerBillBrok";
            rptHead += "Date From: " + ddpFromDate.DisplayText + " To: " + ddpToDate.DisplayText;
            ExportToExcel.ExportDataGrid(GridControl, ReportType, "DerBillBrok", rptHead, BriroRex.User._Current.CompanyName, "", "", AppResources.XLVersion, 0, () =>
            {
            });
            #endregion
        }
        /// <summary>
        /// Loads derivative bill-breakup rows into listDervBillBreakupSc. The account lookup is
        /// re-enabled before the error check, so it becomes editable again even when the call
        /// fails.
        /// </summary>
        private void _QueryDataProxy_getDerBillBreakupCompleted(object sender, getDerBillBreakupCompletedEventArgs e)
        {
            _QueryDataProxy.getDerBillBreakupCompleted -= _QueryDataProxy_getDerBillBreakupCompleted;
            ShowTimer = false;
            listDervBillBreakupSc = new List<NotionalProfitLossDerEntity>();
            leAccCode.IsReadOnly = false; leAccCode.IsEnabled = true;
            // This ErrorHandle overload takes no control, and Execute gets an extra false
            // argument. Controls and buttons are re-enabled only when both succeed.
            if (DeCompressor.ErrorHandle(e.Error, "") && DeCompressor.Execute<List<NotionalProfitLossDerEntity>>(e.Result, out listDervBillBreakupSc, false))
            {
                EnableControls(true);
                EnableButtons(true);
                // An empty result binds nothing, and whatever the target grid held before stays
                // visible.
                if (listDervBillBreakupSc.Count > 0)
                {
                    // UserState is the token passed with the asynchronous call and must not be
                    // null. "Grid" sends rows to the main grid with view metadata; any other value
                    // sends them to the frmNewBrowse popup grid, which then receives focus.
                    if (e.UserState.Equals("Grid"))
                    {
                        grVwCashSegment.ClientCode = objClientListCriteria.OOWNCODE;
                        grVwCashSegment.ClientName = objClientListCriteria.FIBSACCT;
                        // Both dates are passed to the view as dd/MM/yyyy strings rather than
                        // DateTime values.
                        grVwCashSegment.RptStartDate = ddpFromDate.DateTime.ToString("dd/MM/yyyy");
                        grVwCashSegment.RptEndDate = ddpToDate.DateTime.ToString("dd/MM/yyyy");
                        grConCashSegCul.ItemsSource = listDervBillBreakupSc;
                    }
                    else { IsBrowseClick = false; frmNewBrowse.EnableButton(true); frmNewBrowse.GridControl.ItemsSource = listDervBillBreakupSc; IsBrowseClick = false; frmNewBrowse.GridControl.Focus(); }
                }
            }
        }


        #endregion
        #region GetTitle & DefaultFocusableControl Property

        /// <summary>
        /// Maps OptionType to a window title. Five cases also set grVwCashSegment.ReportCode, so
        /// calling this method changes the view's state. An unknown option returns an empty string
        /// and leaves ReportCode as it was.
        /// </summary>
        public string GetTitle()
        {
            string strTitle = string.Empty;
            switch (OptionType)
            {
                case "Cglobal229":
                    // The wording depends on the AppResources.BriroRex flag. When the flag is
                    // off, the title gets a "(Cash Segment)" suffix.
                    if (AppResources.BriroRex)
                        strTitle = "Global Transactions";
                    else
                        strTitle = "Global Transactions (Cash Segment)";
                    break;
                case "glnocade235":
                    grVwCashSegment.ReportCode = "33";
                    strTitle = "Global Net Outstanding Position";
                    break;
                case "Scgcade276":
                    strTitle = "Global Transaction (Scripwise)";
                    break;
                case "glnocade237":
                    grVwCashSegment.ReportCode = "35";
                    strTitle = "Cash Global Detail Net Outstanding Position";
                    break;
                case "scnofo283":
                    strTitle = "Cash Global Detail Net Outstanding Position";
                    break;
                case "scnofo281":
                    grVwCashSegment.ReportCode = "38";
                    strTitle = "Global Net Outstanding Position for Cash Segment";
                    break;
                case "scnofo285":
                    strTitle = "Global Net Outstanding Position for Der. Segment";
                    break;
                case "glnocade239":
                    grVwCashSegment.ReportCode = "24";
                    strTitle = "Global Net Outstanding Position for Der. Segment";
                    break;
                case "SubBrokerW431":
                    strTitle = "Sub Brokerage Statement";
                    break;
                case "glnocade241":
                    strTitle = "Client Wise Cash + Derivatives for Segment";
                    break;
                case "glnocade2594":
                    grVwCashSegment.ReportCode = "1001";
                    strTitle = "Derivatives Bill Breakup";
                    break;
                default:
                    break;
            }
            return strTitle;
        }

        /// <summary>
        /// Returns null, so the control names no element to receive initial focus.
        /// </summary>
        public System.Windows.Controls.Control DefaultFocusableControl
        {
            get
            {
                return null;
            }
        }
        #endregion
    }
}
