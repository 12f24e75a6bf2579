/*
 * Completion handlers for asynchronous report requests behind a client-wise cash and derivative
 * position screen. Each handler detaches itself from its event, turns off the busy timer, and
 * checks e.Error through DeCompressor or MyMessageHelperEx. It then unpacks the result and either
 * binds it to a grid, exports a grid to Excel, or opens an email dialog for an exported file.
 * State is shared through fields: listNetFinalDel and listTransFinalDel hold the rows, and QFZ and
 * VFZ pick which grid receives them. OptionType (or LDZ.OptType) selects the labels, columns and
 * sort order, and VWZ and BWZ give the date range shown in titles.
 */
namespace FenraTo.QweryData.ClientwiseDetails.GlobalReports.NetPosition
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using FenraTo.Base;
    using Model;
    using FenraTo.Common;
    using AppControls;
    using FenraTo.QueryDataProxy;
    using System.ServiceModel;
    using FenraTo.AuthenticationProxy;
    using FenraTo.ReportDataProxy;
    using DevExpress.Xpf.Grid;
    using DevExpress.Xpf.Grid.Printing;
    using DevExpress.Xpf.Grid.Native;
    using DevExpress.Xpf.Core;
    using System.Windows.Resources;
    using System.IO;
    using BriroRex;

    public partial class CashSegCumulative : BaseControl
    {
        private void _QueryDataProxy_getCashSegmentDetailsCompleted(object sender, getCashSegmentDetailsCompletedEventArgs e)
        {
            // Detaching first means this handler runs once per subscription; each new request must
            // attach it again, and without the removal a re-attached handler would fire once for
            // every earlier attachment.
            RYZ.getCashSegmentDetailsCompleted -= _QueryDataProxy_getCashSegmentDetailsCompleted;
            // Starts from an empty list so that a failed call binds an empty grid further down
            // instead of leaving the previous rows showing.
            listNetFinalDel = new List<CashSegmentCumulativeSC>();
            ShowTimer = false;
            if (EFZ != null)
            {
                ShowTimer = false;
            }

            // ExtractData runs only when ErrorHandle returns true, because && short-circuits; on
            // success its out argument replaces the empty list set above.
            if (DeCompressor.ErrorHandle(this,e.Error,"") && DeCompressor.ExtractData(e.Result, out listNetFinalDel, false))
            {
   
                LJZ.ClientCode = objClientListCriteria.OOWNCODE;
                LJZ.ClientName = objClientListCriteria.FIBSACCT;
                // Both dates use two-digit day, month and year joined by hyphens.
                LJZ.RptStartDate = VWZ.DateTime.ToString("dd-MM-yy");               
                LJZ.RptEndDate = BWZ.DateTime.ToString("dd-MM-yy");
                LZD(true);
              
                // When AFZ is false, the PDF and email actions on NGZ are turned off after a
                // successful load.
                if (!AFZ)
                {
                    NGZ.EnableButton(ActionButtonType.PrintPDF, false);
                    NGZ.EnableButton(ActionButtonType.Email, false);

                }
   
            }
            // This binding runs even after an error, so the grid then shows the empty list. When
            // QFZ is set, the rows go to EFZ's grid and QFZ is cleared, so the next result falls
            // through to AJZ unless the flag is raised again.
            if (QFZ)
            {

                EFZ.GridControl.ItemsSource = listNetFinalDel;
                QFZ = false;
                EFZ.EnableButton(true);
            }
            else
                AJZ.ItemsSource = listNetFinalDel;
    
        }

        private void _QueryDataProxy_getCashPlustTransactionCompleted(object sender, getCashPlustTransactionCompletedEventArgs e)
        {
            RYZ.getCashPlustTransactionCompleted -= _QueryDataProxy_getCashPlustTransactionCompleted;
            List<ListContainer> listcountainer =null;
            List<clsZipFile> lstFirst=null;
            // Cleared to null so that a failed call binds no rows; the ?. calls below skip the
            // date formatting in that case.
            listTransFinalDel = null;
            ShowTimer = false;
            if (EFZ != null)
                ShowTimer = false;
            // VFZ routes the client code and name into BFZ's text boxes and later routes the rows
            // into BFZ's grid; otherwise LZD(true) runs on this control.
            if (VFZ)
            {
                BFZ.IJZ.Text = objClientListCriteria.OOWNCODE;
                BFZ.QJZ.Text = objClientListCriteria.FIBSACCT;
            }
            else
            {
                LZD(true);
            }

          // The payload is a list of containers, and only the first one is read. Its ListItem is
          // unzipped into file entries, which are then deserialized into transaction rows. An
          // empty container list would throw at index 0.
          if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.ExtractData(e.Result, out listcountainer, true))             
            {
              lstFirst = DeCompressor.ReadZipFile(listcountainer[0].ListItem);                             
             listTransFinalDel = DeCompressor.DeSerializeLarge<CashTransactionSegSC>(lstFirst, true);

                LJZ.ClientCode = objClientListCriteria.OOWNCODE;
                LJZ.ClientName = objClientListCriteria.FIBSACCT;
                LJZ.RptStartDate = VWZ.DateTime.ToString("dd-MM-yy");
                LJZ.RptEndDate = BWZ.DateTime.ToString("dd-MM-yy");

            }
            if (QFZ)
            {

                EFZ.GridControl.ItemsSource = listTransFinalDel;
                QFZ = false;
                EFZ.EnableButton(true);
                // The date strings are parsed by Convert.ToDateTime under the current culture and
                // rewritten in "MMM dd, yyyy" form; empty strings stay empty. A non-empty value
                // that does not parse throws a FormatException. Bargain turnover rows format
                // TransDate, and every other option formats SALEBILLDATE.
                if (OptionType == "BargainTurnOverRatio")
                {
                    listTransFinalDel?.ForEach(p => p.TransDate = p.TransDate = p.TransDate != "" ? Convert.ToDateTime(p.TransDate).ToString("MMM dd, yyyy")
                    : "");

                }
                else
                {
                    listTransFinalDel?.ForEach(p => p.SALEBILLDATE = p.SALEBILLDATE = p.SALEBILLDATE != "" ? Convert.ToDateTime(p.SALEBILLDATE).ToString("MMM dd, yyyy")
                        : "");
                }

            }
            else
            {
                // With QFZ clear, VFZ picks BFZ's grid over this control's own AJZ.
                if (VFZ)
                    BFZ.AJZ.ItemsSource = listTransFinalDel;
                else
                    AJZ.ItemsSource = listTransFinalDel;
            }
     

        }

        private void _ReportDataProxy_ExportNetPositionRptCompleted(object sender, ExportNetPositionRptCompletedEventArgs e)
        {
            DO.ExportNetPositionRptCompleted -= _ReportDataProxy_ExportNetPositionRptCompleted;
           
            ShowTimer = false;
            // On success, e.Result is used directly as the attachment path of the exported file.
            if (DeCompressor.ErrorHandle(e.Error, ""))
            {
                EmailParameter emailParameter = new EmailParameter();
                emailParameter.AttachmentPath = e.Result;
          
                  // The subject is the report title for LDZ.OptType followed by the client code;
                  // an OptType not in this chain leaves Subject unset.
                  if (LDZ.OptType == "CashSegmentReportAllClients")
                    emailParameter.Subject = string.Format("CASH SEGMENT REPORT - {0}", objClientListCriteria.OOWNCODE);
                else if (LDZ.OptType == "MarkToMarket")
                    emailParameter.Subject = string.Format("MARK TO MARKET REPORT - {0}", objClientListCriteria.OOWNCODE);
                else if (LDZ.OptType == "NotionalTurnOverProfitLossSheet")
                    emailParameter.Subject = string.Format("NOTIONAL TURNOVER PROFIT & LOSS SHEET - {0}", objClientListCriteria.OOWNCODE);
                else if (LDZ.OptType == "NotionalTurnOverProfitLossSheetSummary")
                    emailParameter.Subject = string.Format("NOTIONAL TURNOVER PROFIT & LOSS SHEET SUMMARY - {0}", objClientListCriteria.OOWNCODE);
                else if (LDZ.OptType == "CashSalesTransaction")
                    emailParameter.Subject = string.Format("CASH SALES TRANSACTION - {0}", objClientListCriteria.OOWNCODE);
                else if (LDZ.OptType == "DerSegmentSummaryPositionCumulative")
                    emailParameter.Subject = string.Format("DERIVATIVE SUMMARY POSITION CUMULATIVE - {0}", objClientListCriteria.OOWNCODE);
                else if (LDZ.OptType == "CashSummaryPositionRangeChart")
                    emailParameter.Subject = string.Format("CASH SUMMARY POSITION RANGE CHART - {0}", objClientListCriteria.OOWNCODE);
                else if (LDZ.OptType == "CashSummaryPositionChart")
                    emailParameter.Subject = string.Format("CASH SUMMARY POSITION CHART - {0}", objClientListCriteria.OOWNCODE);
                else if (LDZ.OptType == "CashSegmentSummaryPositionCumulative")
                    emailParameter.Subject = string.Format("CASH SUMMARY POSITION CUMULATIVE - {0}", objClientListCriteria.OOWNCODE);
                else if (LDZ.OptType == "DerTrans")
                    emailParameter.Subject = string.Format("DERIVATIVE TRANSACTION - {0}", objClientListCriteria.OOWNCODE);
                else if (LDZ.OptType == "BargainTurnOverRatio")
                    emailParameter.Subject = string.Format("BARGAIN TURNOVER RATIO - {0}", objClientListCriteria.OOWNCODE);
                else if (LDZ.OptType == "DerSummaryPositionRangeChart")
                    emailParameter.Subject = string.Format("DERIVATIVE SUMMARY POSITION RANGE CHART - {0}", objClientListCriteria.OOWNCODE);
                else if (LDZ.OptType == "DerSummaryPositionChart")
                    emailParameter.Subject = string.Format("DERIVATIVE SUMMARY POSITION CHART - {0}", objClientListCriteria.OOWNCODE);
                else if (LDZ.OptType == "CashSegmentSummaryReportAllClients")
                    emailParameter.Subject = string.Format("CASH SEGMENT SUMMARY REPORT - {0}", objClientListCriteria.OOWNCODE);
             
                // Takes the entry in listClients whose Code matches the current company code;
                // First throws InvalidOperationException when there is none.
                var client = listClients.Where(p => p.Code == CurrentCompany.CompanyCode).First();
                // Empty address strings are turned into null, so an empty field reaches the email
                // form as no address rather than a blank one.
                emailParameter.ToAddress = client.TOMailAddress != string.Empty ? client.TOMailAddress : null;
                emailParameter.CcAddress = client.CCMailAddress != string.Empty ? client.CCMailAddress : null;
                emailParameter.BccAddress = client.BCCMailAddress != string.Empty ? client.BCCMailAddress : null;

                MyDxWindow win = new MyDxWindow()
                {

                    WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    ResizeMode = ResizeMode.NoResize,
                    SizeToContent = SizeToContent.WidthAndHeight,
                    VerticalAlignment = VerticalAlignment.Center,
                    HorizontalAlignment = HorizontalAlignment.Center,
                    Title = "Send Email"

                };
                // The email form is hosted in a centred, fixed-size modal window that sizes to its
                // content; ShowDialog blocks until the window closes.
                var included = new SendEmailOptions(emailParameter, win);
                win.Content = included; win._CurrActionControl = included.XZ;
                var result = win.ShowDialog();
            }
        }

        private void _QueryDataProxy_GetSubBrokStatementAllClientsCompleted(object sender, GetSubBrokStatementAllClientsCompletedEventArgs e)
        {
            RYZ.GetSubBrokStatementAllClientsCompleted -= _QueryDataProxy_GetSubBrokStatementAllClientsCompleted;
            List<ListContainer> ListContainer = null;
            List<clsZipFile> lstFirst = null;

            // A service error is shown directly, and the export below runs only when the call
            // succeeded.
            if (e.Error != null)
            {
                ShowTimer = false;
                MyMessageHelperEx.ShowServiceError(this, e.Error);
            }
            else
            {

                if (DeCompressor.ErrorHandle(this, e.Error, "")&& DeCompressor.ExtractData(e.Result, out ListContainer, true))
                {
                    // Same unpacking as the transaction handler: the first container is unzipped
                    // and then deserialized into CashTransactionSegSC rows.
                    lstFirst = DeCompressor.ReadZipFile(ListContainer[0].ListItem);
                    listTransFinalDel = DeCompressor.DeSerializeLarge<CashTransactionSegSC>(lstFirst, true);


                    var temp = ListHelperS.copy<CashTransactionSegSC>(listTransFinalDel);

                  // The grid has to hold the rows before ExportDataGrid runs, because the export
                  // reads from the grid control, not from the list.
                  var      GridControl = AJZ;
                    GridControl.ItemsSource = listTransFinalDel;

                    string title = string.Empty;
                    title = "Financial Year :" + CurrentCompany.FinancialYear + "     ";

                    string heading = "";

                    heading = "DERIVATIVE_TRANSACTION";
                    // The resulting title reads "Financial Year :<year>     Date : <from text>  To
                    // <to text>", taking the text of VWZ and BWZ.
                    title = title + "Date : " + VWZ.DisplayText + "  To  " + BWZ.DisplayText;

                    XLVersion XLVersion = AppResources.XLVersion;
                    ExportToExcel.ExportDataGrid(GridControl, heading, "BODY", title, User._Current.CompanyName, "", "",XLVersion );
                }
            }
        }

        private void _ReportDataProxy_GetCashSegmentReportAllClientsCompleted(object sender, GetCashSegmentReportAllClientsCompletedEventArgs e)
        {

            ShowTimer = false;
            DO.GetCashSegmentReportAllClientsCompleted -= _ReportDataProxy_GetCashSegmentReportAllClientsCompleted;
            if (e.Error != null)
            {
                MyMessageHelperEx.ShowServiceError(this, e.Error);
            }
            else
            {
                // The summary-for-all-clients option produces a file rather than rows. A handler
                // attached to MyMessageHelper.Closed opens the file once the confirmation is
                // dismissed.
                if (OptionType == "CashSegmentSummaryReportAllClients")
                {

                    FO = AuthHelper.SimpleServiceClient();
                    FO.OptionHistoryAsync("Clientwise", "Cash Segment Summary Report All Clients", 235);

                    AB = e.CsvFileName;
                    LB = e.Result.ZipName;
                    EventHandler handler = delegate
                    {
                        // If the file named by AB exists it is opened directly; otherwise
                        // FileEx.Zip is given AB and LB's absolute URI, and the returned path is
                        // reopened as a csv.
                        if (File.Exists(AB))
                            FileEx.OpenFile(AB);
                        else
                        {
                            // new Uri throws UriFormatException when LB is not an absolute URI.
                            Uri uri = new Uri(LB);
                            var eof = FileEx.Zip(AB, uri.AbsoluteUri);
                            // Drops the last six characters of the returned path and appends
                            // "csv"; for example, "rep.abcdef" becomes "rep.csv".
                            FileEx.OpenFile(eof.Substring(0, eof.Length - 6) + "csv");
                        }
                    };
                    MyMessageHelper.Closed += handler;
                    MyMessageBox MsgBox = MyMessageHelper.ShowConfirmation("Cash Segment Summary Report All Clients Completed... Click to view the report... ");
                }
                else
                {
                    // This local shadows the field of the same name, so the extracted rows bind to
                    // the grid while the field keeps whatever it held before.
                    List<CashTransactionSegSC> listNetFinalDel;
                    var tt = DeCompressor.ExtractData(e.Result, out listNetFinalDel, true);
                    var temp = ListHelperS.copy<CashTransactionSegSC>(listTransFinalDel);
                    var      GridControl = AJZ;
                    GridControl.ItemsSource = listNetFinalDel;
                    string title = string.Empty;
                    title = "Financial Year :" + CurrentCompany.FinancialYear + "     ";
                    string heading = "";
                    // DerTrans exports under a derivative heading, and every other option uses the
                    // cash heading.
                    heading = OptionType == "DerTrans" ? "DERIVATIVE_TRANSACTION" : "CASH_TRANSACTION";
                    title = title + "Date : " + VWZ.DisplayText + "  To  " + BWZ.DisplayText;

                    XLVersion XLVersion = AppResources.XLVersion;
                    ExportToExcel.ExportDataGrid(GridControl, heading, "BODY", title, User._Current.CompanyName, "", "", XLVersion);
                }
            }
        }

        private void _ReportDataProxy_getCashSegmentAllClientsCompleted(object sender, getCashSegmentAllClientsCompletedEventArgs e)
        {
            DO.getCashSegmentAllClientsCompleted -= _ReportDataProxy_getCashSegmentAllClientsCompleted;
            ShowTimer = false;
            if (e.Error != null)
            {
                MyMessageHelperEx.ShowServiceError(this, e.Error);
            }
            else
            {
                // Each listed OptionType records its own module, caption and numeric identifier
                // through OptionHistoryAsync; any other type records nothing.
                FO = AuthHelper.SimpleServiceClient();
                if (OptionType == "CashSegmentReportAllClients")
                    FO.OptionHistoryAsync("Clientwise", "Cash segment Report All Clients", 235);
                else if (OptionType == "MarkToMarket")
                    FO.OptionHistoryAsync("Clientwise", "Mark to Market - Report All Clients", 1498);
                else if (OptionType == "NotionalTurnOverProfitLossSheet")
                    FO.OptionHistoryAsync("Clientwise", "Mark to Market - Bill Wise Report All Clients", 1453);
                else if (OptionType == "CashSalesTransaction")
                    FO.OptionHistoryAsync("Clientwise", "Cash Segment Summary Position Cumulative - Report All Clients", 237);
                else if (OptionType == "CashSummaryPositionRangeChart")
                    FO.OptionHistoryAsync("Clientwise", "Cash Summary Position Range Chart - Report All Clients", 239);
                else if (OptionType == "BargainTurnOverRatio")
                    FO.OptionHistoryAsync("Sales Tranasction", "Cash Sales Transaction Report", 281);
                else if (OptionType == "CashSegmentSummaryPositionCumulative")
                    FO.OptionHistoryAsync("Sales Tranasction", "Derivative Transaction Report", 283);
                else if (OptionType == "DerSummaryPositionRangeChart")
                    FO.OptionHistoryAsync("Sales Tranasction", "Derivative Summary Position Range Chart", 285);

                // The out variable declared here shadows the listNetFinalDel field; the rest of
                // the method works on this local list.
                var tt = DeCompressor.ExtractData(e.Result, out List<CashSegmentCumulativeSC> listNetFinalDel, true);

                // A null result becomes an empty list so the ForEach and OrderBy calls below
                // cannot fail on null.
                if (listNetFinalDel == null)
                    listNetFinalDel = new List<CashSegmentCumulativeSC>();

                var temp = ListHelperS.copy<CashSegmentCumulativeSC>(this.listNetFinalDel);
                var      GridControl = AJZ;
                GridColumn OOWNCODE = null;
                GridColumn FIBSACCT = null;


                // Each group sets its own column pair and sort keys; an OptionType outside both
                // groups gets no extra columns, no formatting and the server's row order.
                switch (OptionType)
                {
                    case "CashSegmentReportAllClients":
                    case "CashSalesTransaction":
                    case "CashSummaryPositionRangeChart":
                    case "BillWise":
                        // SETTVALU is parsed and rewritten with "N2", two decimals with group
                        // separators, so 1234.5 becomes "1,234.50" under an en-US culture; a
                        // non-numeric value throws.
                        listNetFinalDel.ForEach(p=>p.SETTVALU = Convert.ToDecimal(p.SETTVALU).ToString("N2"));
                        OOWNCODE = new GridColumn() { FieldName = "S_OOWNCODE", Header = "Code", Width = 100, Visible = true };
                        FIBSACCT = new GridColumn() { FieldName = "S_FIBSACCT", Header = "Name", Width = 100, Visible = true };

                        // Sorted by client code, then OPT_NONOPT, then SERIESPART; each ThenBy
                        // only orders rows that are tied on the keys before it.
                        listNetFinalDel = listNetFinalDel.OrderBy(p => p.OOWNCODE)
                             .ThenBy(p => p.OPT_NONOPT).
                            ThenBy(p => p.SERIESPART).ToList();
                        break;
                    case "BargainTurnOverRatio":
                    case "CashSegmentSummaryPositionCumulative":
                    case "DerSummaryPositionRangeChart":
                        listNetFinalDel.ForEach(p=>p.SETTVALU = Convert.ToDecimal(p.SETTVALU).ToString("N2"));
                        OOWNCODE = new GridColumn() { FieldName = "OOWNCODE", Header = "Code", Width = 100, Visible = true };
                        // In this group the second leading column shows TRADEDATE under the header
                        // "Trading Date", and rows are ordered by code, trade date and COMPSOURCE.
                        FIBSACCT = new GridColumn() { FieldName = "TRADEDATE", Header = "Trading Date", Width = 100, Visible = true };

                        listNetFinalDel = listNetFinalDel.OrderBy(p => p.OOWNCODE)
                            .ThenBy(p => p.TRADEDATE).ThenBy(p => p.COMPSOURCE).ToList();
                        break;
                }

                // Inserted at positions 0 and 1, so code and the second column lead the sheet
                // when the type defines them.
                if (OOWNCODE != null && FIBSACCT != null)
                {
                    GridControl.Columns.Insert(0, OOWNCODE);
                    GridControl.Columns.Insert(1, FIBSACCT);
                }
                // The sorted list is a new instance created by ToList, so it is bound here after
                // the columns are in place.
                GridControl.ItemsSource = listNetFinalDel;


                string title = string.Empty;
                if (OptionType == "DerTrans")
                    title = "Financial Year :" + CurrentCompany.FinancialYear + "     ";
                else
                {
                    // Three cash options label the title "ForDate" and the rest "UpToDate"; for
                    // example, MarkToMarket yields "As - UpToDate : <financial year>     Date :
                    // <from>  To  <to>".
                    string date = (OptionType == "CashSegmentReportAllClients" || OptionType == "CashSalesTransaction" || OptionType == "CashSummaryPositionRangeChart") ? "ForDate" : "UpToDate";
                    title = string.Format("As - {0} : {1}     ", date, CurrentCompany.FinancialYear);

                }
                string heading = OptionType == "DerTrans" ? "DERIVATIVE_TRANSACTION" : "CASH_TRANSACTION";
                title = title + "Date : " + VWZ.DisplayText + "  To  " + BWZ.DisplayText;
                XLVersion XLVersion = AppResources.XLVersion;

                ExportToExcel.ExportDataGrid(GridControl, heading, "BODY", title, User._Current.CompanyName, "", "", XLVersion);
            }

        }


        private void _ReportDataProxy_getDerBillBreakupAllClientsCompleted(object sender, getDerBillBreakupAllClientsCompletedEventArgs e)
        {

            DO.getDerBillBreakupAllClientsCompleted -= _ReportDataProxy_getDerBillBreakupAllClientsCompleted;
            ShowTimer = false;
            if (e.Error != null)
            {
                MyMessageHelperEx.ShowServiceError(this, e.Error);
            }
            else
            {
                List<NotionalProfitLossDerEntity> listNetFinalDel;
                // The boolean returned by ExtractData is not checked; a null list is replaced with
                // an empty one before it is formatted and sorted.
                var tt = DeCompressor.ExtractData(e.Result, out listNetFinalDel, true);
                if (listNetFinalDel == null)
                    listNetFinalDel = new List<NotionalProfitLossDerEntity>();

                var temp = ListHelperS.copy<NotionalProfitLossDerEntity>(listDervBillBreakupSc);
                var      GridControl = AJZ;
                GridColumn OOWNCODE = null;
                GridColumn FIBSACCT = null;
                // Same "N2" rewrite of SETTVALU as in the cash handler; a value that does not
                // parse as a decimal throws.
                listNetFinalDel.ForEach(p => p.SETTVALU = Convert.ToDecimal(p.SETTVALU).ToString("N2"));
                OOWNCODE = new GridColumn() { FieldName = "S_CLIECODE", Header = "Code", Width = 100, Visible = true };
                FIBSACCT = new GridColumn() { FieldName = "S_CLIENT_NAME", Header = "Name", Width = 100, Visible = true };

                // Rows are ordered by CODE and then by SERIESPART before they are bound.
                listNetFinalDel = listNetFinalDel.OrderBy(p => p.CODE)
                         .ThenBy(p => p.SERIESPART)
                         .ToList();


                // Unlike the cash handler, the code and name columns are inserted here with no
                // condition, at positions 0 and 1 of AJZ.
                AJZ.Columns.Insert(0, OOWNCODE);
                AJZ.Columns.Insert(1, FIBSACCT);
                GridControl.ItemsSource = listNetFinalDel;


                string title = string.Empty;

                title = "Financial Year :" + CurrentCompany.FinancialYear + "     ";

                string heading = "";
                heading = "";
                title = title + "Date : " + VWZ.DisplayText + "  To  " + BWZ.DisplayText;
                XLVersion XLVersion = AppResources.XLVersion;

                // The empty heading is passed for both the heading and the body arguments of the
                // export.
                ExportToExcel.ExportDataGrid(GridControl, heading, heading, title, User._Current.CompanyName, "", "", XLVersion);
            }

        }
    }
}
