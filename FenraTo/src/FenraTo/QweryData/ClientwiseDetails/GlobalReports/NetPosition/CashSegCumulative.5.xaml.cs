/*
 * Drives a cash-segment report screen: it checks the date range, sends one of several asynchronous
 * query-service requests chosen by the report option code, and binds the result either to the main
 * grid or to a separate report tab. GetDetails is the hub; the client-list completion handler, the
 * market-date editor close and the cumulative report action all reach it. Each request subscribes
 * its completion handler on the shared proxy RYZ just before or after starting the call, and the
 * two handlers shown remove themselves first thing. QFZ carries the tab/print flow:
 * CumulativeReportAmtOrDetailed sets it, GetDetails reads it as closeTabPage to send the "Print"
 * user state, and the cost-basis handler clears it.
 */
namespace FenraTo.QweryData.ClientwiseDetails.GlobalReports.NetPosition
{
    using AppControls;
    using DevExpress.Xpf.Core;
    using DevExpress.Xpf.Editors;
    using DevExpress.Xpf.Grid;
    using DevExpress.Xpf.LayoutControl;
    using Model;
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;

    public partial class CashSegCumulative : BaseControl, IBaseControl
    {
        /// <summary>
        /// Validates the VWZ..BWZ range through Helper.DateCheck against the company period for
        /// GLCHRG and the global period for every other option; on failure it turns ShowTimer off,
        /// because no request will follow to turn it off, and returns false.
        /// </summary>
        public bool DateCheck()
        {
            if (this.OptionType == "GLCHRG")
            {
                if (!Helper.DateCheck(this.VWZ, this.BWZ, CurrentCompany.Startdate, CurrentCompany.Enddate))
                {
                    base.ShowTimer = false;
                    return false;
                }
            }
            else if (!Helper.DateCheck(this.VWZ, this.BWZ, CurrentCompany.GlobalStartdate, CurrentCompany.GlobalEnddate))
            {
                base.ShowTimer = false;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds and sends the request for optionType; the result arrives later in the matching
        /// completion handler, so this method only prepares filters and starts the call.
        /// </summary>
        private void GetDetails(string optionType, bool IsPrinting)
        {
            // QFZ is read once here so the whole request follows one flow even if QFZ changes
            // before the call is sent.
            bool closeTabPage = this.QFZ;
            if (!base.ShowTimer)
            {
                base.ShowTimer = true;
            }
            // When the PAN box IJZ is collapsed, a PAN left in the export parameter LDZ is cleared
            // so it cannot filter this query; e.g. IJZ collapsed and LDZ.tcPANNumber non-blank
            // gives an empty tcPANNumber, while a null LDZ is skipped.
            if (!(((this.IJZ.Visibility != Visibility.Collapsed) || (this.LDZ == null)) || string.IsNullOrWhiteSpace(this.LDZ.tcPANNumber)))
            {
                this.LDZ.tcPANNumber = string.Empty;
            }
            // The same rule for CFZ, which holds the PAN copied from the selected client and is
            // sent with the cash-segment requests.
            if ((this.IJZ.Visibility == Visibility.Collapsed) && !string.IsNullOrWhiteSpace(this.CFZ))
            {
                this.CFZ = string.Empty;
            }
            // Runs before any request is built so _ClientFilter and the other filter fields hold
            // values for this option.
            this.SetClientFilter(optionType);
            if (IsPrinting)
            {
                // Controls stay disabled until a completion handler re-enables them.
                base.EnableControls(false);
            }
            // The firm and owner-name columns follow the CWZ check box for the two cost-basis
            // options; an indeterminate (null) check state leaves the columns as they were.
            if ((optionType == "ORCTUR") || (optionType == "ORCPUR"))
            {
                if (this.CWZ.IsChecked == true)
                {
                    this.AJZ.Columns["firmnameColumn"].Visible = true;
                    this.AJZ.Columns["oownnameColumn"].Visible = true;
                }
                else if (this.CWZ.IsChecked == false)
                {
                    this.AJZ.Columns["firmnameColumn"].Visible = false;
                    this.AJZ.Columns["oownnameColumn"].Visible = false;
                }
            }
            // The editors' display text must match day, three-letter month, four-digit year in
            // en-GB form, or ParseExact throws; parsing happens before DateCheck, so a malformed
            // date throws even when the range check would fail.
            DateTime fromDate = DateTime.ParseExact(this.VWZ.DisplayText, "dd-MMM-yyyy", new CultureInfo("en-GB"));
            DateTime toDate = DateTime.ParseExact(this.BWZ.DisplayText, "dd-MMM-yyyy", new CultureInfo("en-GB"));
            DateTime mktdate = DateTime.ParseExact(this.SWZ.DisplayText, "dd-MMM-yyyy", new CultureInfo("en-GB"));
            if (this.DateCheck())
            {
                // tnSpotData is always 0 here and is passed unchanged to both cash-plus and
                // cash-segment requests.
                int tnSpotData = 0;
                // The proxy is fetched again for each request and stored in RYZ, which the
                // completion handlers use to unsubscribe.
                this.RYZ = ClientProvider.QueryDataService;
                if (closeTabPage)
                {
                    // In the tab/print flow the client and scrip filters are emptied so the report
                    // covers all clients and scrips.
                    this._ClientFilter = this.tcScripFilter = string.Empty;
                }
                if (optionType == "GLCFIN" || optionType == "PAY" || optionType == "GLCHRG")
                {
                    // These options use the editors' DateTime values directly rather than the
                    // parsed display text, and pass closeTabPage through to the service.
                    this.RYZ.getCashPlustTransactionAsync(this.tnEntireExchange, this.ODZ, this.tnBookType, this.ZFZ, this.FFZ, this.WFZ, this.VWZ.DateTime, this.BWZ.DateTime, this.tnIgnoreFirmnumber, this.objClientListCriteria.AngleSelection, this.tnDataSessionId, CurrentCompany.BackEnd, this.VDZ, this.BDZ, this.tnIgnoreexchange, this.SDZ, this.GFZ, this.IFZ, this.YFZ, this._ClientFilter, this.JFZ, this.KFZ, this.tcScripFilter, optionType, tnSpotData, this.CFZ, this.XFZ, closeTabPage);
                    this.RYZ.getCashPlustTransactionCompleted += new EventHandler<FenraTo.QueryDataProxy.getCashPlustTransactionCompletedEventArgs>(this._QueryDataProxy_getCashPlustTransactionCompleted);
                }
                else if (optionType == "DRV CW")
                {
                    // tcParamName tells the service which filter parameter this request targets:
                    // the firm filter in the tab/print flow, the client filter otherwise.
                    string tcParamName = string.Empty;
                    if (closeTabPage)
                    {
                        this._ClientFilter = string.Empty;
                        tcParamName = "tcFirmFilter";
                    }
                    else
                    {
                        tcParamName = "tcClientfilter";
                    }
                    // num2 becomes 1 only when CWZ is checked; unchecked or indeterminate gives 0.
                    int num2 = 0;
                    if (this.CWZ.IsChecked == true)
                    {
                        num2 = 1;
                    }
                    // The scrip filter is always emptied for this option, whatever flow is in use.
                    this.tcScripFilter = string.Empty;
                    this.RYZ.getDerBillBreakupAsync(this.tnEntireExchange, this.ODZ, this.tnBookType, this.ZFZ, this.FFZ, this.WFZ, fromDate, toDate, this.tnIgnoreFirmnumber, this.objClientListCriteria.AngleSelection, this.tnDataSessionId, CurrentCompany.BackEnd, this.VDZ, this.BDZ, this.tnIgnoreexchange, this.SDZ, this.GFZ, this.YFZ, this._ClientFilter, this.RFZ, this.DFZ, mktdate, this.JFZ, this.KFZ, this.tcScripFilter, num2, tcParamName);
                    this.RYZ.getDerBillBreakupCompleted += new EventHandler<FenraTo.QueryDataProxy.getDerBillBreakupCompletedEventArgs>(this._QueryDataProxy_getDerBillBreakupCompleted);
                }
                else if (optionType == "ORCTUR" || optionType == "ORCPUR")
                {
                    // Same 1/0 mapping from CWZ as above, sent as the show-transaction-type flag.
                    int tnShowTransType = 0;
                    if (this.CWZ.IsChecked == true)
                    {
                        tnShowTransType = 1;
                    }
                    // In print mode the client filter is cleared and the request is sent with the
                    // "Print" user state.
                    if (!closeTabPage)
                    {
                        this.RYZ.getCashSegmentCostBasisDetailsCompleted += new EventHandler<FenraTo.QueryDataProxy.getCashSegmentCostBasisDetailsCompletedEventArgs>(this._QueryDataProxy_getCashSegmentCostBasisDetailsCompleted);
                        this.RYZ.getCashSegmentCostBasisDetailsAsync(this.tnEntireExchange, this.ODZ, this.tnBookType, this.ZFZ, this.FFZ, this.WFZ, fromDate, toDate, this.tnIgnoreFirmnumber, this.objClientListCriteria.AngleSelection, this.tnDataSessionId, CurrentCompany.BackEnd, this._ClientFilter, this.BDZ, this.SDZ, this.JFZ, this.DFZ, mktdate, this.KFZ, tnShowTransType, "QRY");
                    }
                    else
                    {
                        this._ClientFilter = string.Empty;
                        this.RYZ.getCashSegmentCostBasisDetailsCompleted += new EventHandler<FenraTo.QueryDataProxy.getCashSegmentCostBasisDetailsCompletedEventArgs>(this._QueryDataProxy_getCashSegmentCostBasisDetailsCompleted);
                        this.RYZ.getCashSegmentCostBasisDetailsAsync(this.tnEntireExchange, this.ODZ, this.tnBookType, this.ZFZ, this.FFZ, this.WFZ, fromDate, toDate, this.tnIgnoreFirmnumber, this.objClientListCriteria.AngleSelection, this.tnDataSessionId, CurrentCompany.BackEnd, this._ClientFilter, this.BDZ, this.SDZ, this.JFZ, this.DFZ, mktdate, this.KFZ, tnShowTransType, "Print");
                    }
                }
                else
                {
                    // Every option not matched above falls here; optionType is passed twice, UWZ
                    // becomes a bool, CWZ becomes 1 or 0, and the user state "QRY" or "Print"
                    // picks where the completion handler puts the rows.
                    if (!closeTabPage)
                    {
                        this.RYZ.getCashSegmentDetailsAsync(this.tnEntireExchange, this.ODZ, this.tnBookType, this.ZFZ, this.FFZ, this.WFZ, fromDate, toDate, this.tnIgnoreFirmnumber, this.objClientListCriteria.AngleSelection, this.tnDataSessionId, CurrentCompany.BackEnd, this.VDZ, this.BDZ, this.tnIgnoreexchange, this.SDZ, this.GFZ, this.YFZ, this._ClientFilter, this.RFZ, this.DFZ, mktdate, this.JFZ, this.KFZ, this.tcScripFilter, optionType, tnSpotData, string.Empty, this.CFZ, this.XFZ, optionType, this.UWZ.IsChecked == true, (this.CWZ.IsChecked == true) ? 1 : 0, closeTabPage, "QRY");
                        this.RYZ.getCashSegmentDetailsCompleted += new EventHandler<FenraTo.QueryDataProxy.getCashSegmentDetailsCompletedEventArgs>(this._QueryDataProxy_getCashSegmentDetailsCompleted);
                    }
                    else
                    {
                        this._ClientFilter = this.tcScripFilter = string.Empty;
                        this.RYZ.getCashSegmentDetailsAsync(this.tnEntireExchange, this.ODZ, this.tnBookType, this.ZFZ, this.FFZ, this.WFZ, fromDate, toDate, this.tnIgnoreFirmnumber, this.objClientListCriteria.AngleSelection, this.tnDataSessionId, CurrentCompany.BackEnd, this.VDZ, this.BDZ, this.tnIgnoreexchange, this.SDZ, this.GFZ, this.YFZ, this._ClientFilter, this.RFZ, this.DFZ, mktdate, this.JFZ, this.KFZ, this.tcScripFilter, optionType, tnSpotData, string.Empty, this.CFZ, this.XFZ, optionType, this.UWZ.IsChecked == true, (this.CWZ.IsChecked == true) ? 1 : 0, closeTabPage, "Print");
                        this.RYZ.getCashSegmentDetailsCompleted += new EventHandler<FenraTo.QueryDataProxy.getCashSegmentDetailsCompletedEventArgs>(this._QueryDataProxy_getCashSegmentDetailsCompleted);
                    }
                }
            }
        }

        /// <summary>
        /// Handles the cost-basis result; the handler detaches itself first so the next request,
        /// which subscribes again, does not fire it twice.
        /// </summary>
        private void _QueryDataProxy_getCashSegmentCostBasisDetailsCompleted(object sender, FenraTo.QueryDataProxy.getCashSegmentCostBasisDetailsCompletedEventArgs e)
        {
            this.RYZ.getCashSegmentCostBasisDetailsCompleted -= new EventHandler<FenraTo.QueryDataProxy.getCashSegmentCostBasisDetailsCompletedEventArgs>(this._QueryDataProxy_getCashSegmentCostBasisDetailsCompleted);
            base.IsLoading = false;
            base.ShowTimer = false;
            if (this.RYZ != null)
            {
                // Reset before Decompress writes its out value into this field, so a failed
                // decompress never leaves a previous result bound.
                this.listNetFinalCostPrice = new System.Collections.Generic.List<CashSegmentCostPriceSC>();
                this.KJZ.IsReadOnly = false;
                this.KJZ.IsEnabled = true;
                // The grid is filled only when ErrorHandle accepts e.Error and the result
                // decompresses; otherwise the else branch clears the grid and re-enables the
                // screen.
                if (DeCompressor.ErrorHandle(e.Error) && DeCompressor.Decompress<System.Collections.Generic.List<CashSegmentCostPriceSC>>(e.Result, out this.listNetFinalCostPrice, true))
                {
                    // The "QRY" state binds rows to the main grid AJZ; "Print" binds them to the
                    // report control EFZ in a new tab.
                    if (e.UserState.Equals("QRY"))
                    {
                        base.EnableControls(true);
                        this.ButtonDisable(true);
                        this.ZWZ = new System.Collections.Generic.List<CashSegmentCostPriceSC>();
                        // For GLCMRG the CLIENTTYPE column is shown at position 6 only when
                        // AngleSelection is 910, and hidden for any other value.
                        if (this.OptionType == "GLCMRG")
                        {
                            if (this.objClientListCriteria.AngleSelection == 910)
                            {
                                this.AJZ.Columns["CLIENTTYPE"].Visible = true;
                                this.AJZ.Columns["CLIENTTYPE"].VisibleIndex = 6;
                            }
                            else
                            {
                                this.AJZ.Columns["CLIENTTYPE"].Visible = false;
                            }
                        }
                        // The DRV CW checks run only on a non-empty list; each warning appears
                        // once however many rows match, e.g. three rows with empty CLIENTNAME and
                        // null ParDesc still give one message.
                        if ((this.OptionType == "DRV CW") && (this.listNetFinalCostPrice != null) && (this.listNetFinalCostPrice.Count > 0))
                        {
                            this.AJZ.ItemsSource = this.listNetFinalCostPrice;
                            if (this.listNetFinalCostPrice.Where<CashSegmentCostPriceSC>(p => ((p.CLIENTNAME == string.Empty) && (p.ParDesc == null))).Count<CashSegmentCostPriceSC>() > 0)
                            {
                                MyMessageHelper.ShowMessage("ClientName is not mapped for this clientcode or PartyDescription for this PartyName", null);
                            }
                            if (this.listNetFinalCostPrice.Where<CashSegmentCostPriceSC>(p => (p.TransdetRemark == null)).Count<CashSegmentCostPriceSC>() > 0)
                            {
                                // A null remark on any row also sets the report header text, so
                                // the warning appears in printed output as well as in the message
                                // box.
                                this.LJZ.CustomReportHeader = "Remark are mapped to null for this Date Ranges";
                                MyMessageBox box = MyMessageHelper.ShowMessage("Remark are mapped to null for this Date Ranges", null);
                            }
                        }
                        else
                        {
                            this.AJZ.ItemsSource = this.listNetFinalCostPrice;
                        }
                        // Collapses WWZ after the query so the grid has the room.
                        this.WWZ.IsCollapsed = true;
                    }
                    else if (e.UserState.Equals("Print"))
                    {
                        if (this.OptionType == "DRV PR")
                        {
                            base.EnableControls(true);
                        }
                        this.QFZ = false;
                        this.EFZ.GridControl.ItemsSource = this.listNetFinalCostPrice;
                        // The two-decimal template goes on AMTVATBROK when that column exists,
                        // else on SERVICETAX; OTHERS is checked separately, so a grid can get the
                        // template on two columns at most.
                        if (this.EFZ.GridControl.Columns.Contains(this.EFZ.GridControl.Columns["AMTVATBROK"]))
                        {
                            this.EFZ.GridControl.Columns["AMTVATBROK"].DisplayTemplate = base.Resources["templatereportHeaderCashNumberFormat2"] as ControlTemplate;
                        }
                        else if (this.EFZ.GridControl.Columns.Contains(this.EFZ.GridControl.Columns["SERVICETAX"]))
                        {
                            this.EFZ.GridControl.Columns["SERVICETAX"].DisplayTemplate = base.Resources["templatereportHeaderCashNumberFormat2"] as ControlTemplate;
                        }
                        if (this.EFZ.GridControl.Columns.Contains(this.EFZ.GridControl.Columns["OTHERS"]))
                        {
                            this.EFZ.GridControl.Columns["OTHERS"].DisplayTemplate = base.Resources["templatereportHeaderCashNumberFormat2"] as ControlTemplate;
                        }
                        // Opens the bound grid in a new tab titled with the screen's TitleHint
                        // followed by "Report".
                        DXTabItem item = base.AddTabItem(this.EFZ.GridControl, string.Format("{0} Report", base.TitleHint));
                        this.QFZ = false;
                        bool flag = this.EFZ.GridControl.Focus();
                    }
                }
                else
                {
                    // On error or failed decompress the screen is unlocked and the grid emptied
                    // rather than left with stale rows.
                    base.EnableControls(true);
                    this.ButtonDisable(true);
                    this.AJZ.ItemsSource = null;
                }
            }
        }

        /// <summary>
        /// Wires the toolbar NGZ and the browse button FJZ to this screen's handlers; each delegate
        /// returns bool, and the buttons do nothing until this has run.
        /// </summary>
        private void cashSegmentUserControl1_QueryAction()
        {
            this.NGZ.RefreshFunc = new Func<bool>(this.RefreshForm);
            this.NGZ.PrintFunc = new Func<bool>(this.PrintForm);
            this.NGZ.ExportToExcelFunc = new Func<bool>(this.ExportToExcel);
            this.NGZ.InfoFunc = new Func<bool>(this.ShowInfo);
            this.NGZ.BrowseFunc = new Func<bool>(this.BrowseData);
            this.NGZ.SendMailFunc = new Func<bool>(this.SendEmail);
            this.FJZ.myButtonFunc = new Func<bool>(this.cmdbrowseCash_Click);
        }

        /// <summary>
        /// Opens the report control EFZ in an untitled tab, selects tab index 1, and sets QFZ so
        /// the following GetDetails call takes the tab/print path with its cleared filters.
        /// </summary>
        private void CumulativeReportAmtOrDetailed()
        {
            this.InitializeBrowsePopup();
            this.QFZ = true;
            string title = string.Empty;
            base.AddTabItem(this.EFZ, title);
            base.SelectedTabIndex = 1;
            // EFZ's buttons stay disabled while the request is pending.
            this.EFZ.EnableButton(false);
            this.GetDetails(this.OptionType, false);
            base.ShowTimer = true;
        }

        /// <summary>
        /// Re-queries when the market-date editor closes unless UFZ is set; the client-list handler
        /// sets UFZ to false before its own query. The grid is emptied first so old rows are not
        /// shown beside the new market date.
        /// </summary>
        private void dtpMarket_CloseEditor()
        {
            if (!this.UFZ)
            {
                this.AJZ.ItemsSource = null;
                this.GetDetails(this.OptionType, false);
            }
        }

        /// <summary>
        /// Needs a client name in KJZ or a PAN in IJZ; with both blank it only shows a message and
        /// sends nothing.
        /// </summary>
        private void ExportNetPositionRpt()
        {
            if (string.IsNullOrWhiteSpace(this.KJZ.Text) && string.IsNullOrWhiteSpace(this.IJZ.Text))
            {
                MyMessageBox box = MyMessageHelper.ShowMessage("Please Enter Either Client Name or PAN Number to get data", null);
            }
            else
            {
                // A fresh CashSegListParam is filled from the same filter fields GetDetails uses,
                // so it reflects the filters as they stand now; GetDetails later reads this same
                // LDZ to clear its PAN.
                this.LDZ = new CashSegListParam();
                this.LDZ.tnEntireExchange = this.tnEntireExchange;
                this.LDZ.tcEXchangeCode = this.ODZ;
                this.LDZ.tnEntirebooktype = this.tnBookType;
                this.LDZ.tcBooktypeCode = this.ZFZ;
                this.LDZ.tnStartsettlement = this.FFZ;
                this.LDZ.tnEndsettlement = this.WFZ;
                // Same en-GB day-month-year parsing as GetDetails; a mismatch throws before
                // anything is sent.
                this.LDZ.tdStartdate = DateTime.ParseExact(this.VWZ.DisplayText, "dd-MMM-yyyy", new CultureInfo("en-GB"));
                this.LDZ.tdEnddate = DateTime.ParseExact(this.BWZ.DisplayText, "dd-MMM-yyyy", new CultureInfo("en-GB"));
                this.LDZ.tdMarketDate = DateTime.ParseExact(this.SWZ.DisplayText, "dd-MMM-yyyy", new CultureInfo("en-GB"));
                this.LDZ.tnIgnorefirmnumber = this.tnIgnoreFirmnumber;
                this.LDZ.tnAngleselection = this.objClientListCriteria.AngleSelection;
                this.LDZ.tnDatasessionid = this.tnDataSessionId;
                this.LDZ.tcMainstring = this.VDZ;
                this.LDZ.tcSubstring = this.BDZ;
                this.LDZ.tnIgnoreexchange = this.tnIgnoreexchange;
                this.LDZ.tchavingfilter = this.SDZ;
                this.LDZ.tcCashTransactiontype = this.GFZ;
                this.LDZ.tcFoTransactiontype = this.IFZ;
                this.LDZ.tcFirmFilter = this.JFZ;
                this.LDZ.tcClientfilter = this._ClientFilter;
                this.LDZ.tcProductfilter = this.KFZ;
                this.LDZ.tcScripFilter = this.tcScripFilter;
                // The export always uses the "NETPOS" back-end code rather than
                // CurrentCompany.BackEnd.
                this.LDZ.tcBackend = "NETPOS";
                this.LDZ.OptType = this.OptionType;
                base.ShowTimer = true;
                this.DO = ClientProvider.ReportDataService;
                // The UWZ and CWZ flags are mapped the same way as in the cash-segment query so
                // export and screen agree.
                this.DO.ExportNetPositionRptAsync(this.objClientListCriteria, this.LDZ, string.Empty, this.UWZ.IsChecked == true, (this.CWZ.IsChecked == true) ? 1 : 0);
                this.DO.ExportNetPositionRptCompleted += new EventHandler<FenraTo.ReportDataProxy.ExportNetPositionRptCompletedEventArgs>(this._ReportDataProxy_ExportNetPositionRptCompleted);
            }
        }

        /// <summary>
        /// Returns the book type from AWZ and caches it in DWZ; only an exactly empty text gives
        /// "ALL", so whitespace text still takes the edit value.
        /// </summary>
        private string GetBookType()
        {
            if (Convert.ToString(this.AWZ.Text) != string.Empty)
            {
                this.DWZ = Convert.ToString(this.AWZ.EditValue);
            }
            else
            {
                this.DWZ = "ALL";
            }
            return this.DWZ;
        }

        /// <summary>
        /// Handles the client list; it detaches itself, clears VDZ and resets listClients before
        /// decompressing into it.
        /// </summary>
        private void _QueryDataProxy_getCashSegClientListCompleted(object sender, FenraTo.QueryDataProxy.getCashSegClientListCompletedEventArgs e)
        {
            this.RYZ.getCashSegClientListCompleted -= new EventHandler<FenraTo.QueryDataProxy.getCashSegClientListCompletedEventArgs>(this._QueryDataProxy_getCashSegClientListCompleted);
            this.VDZ = string.Empty;
            this.listClients = new System.Collections.Generic.List<ClientEntity>();
            base.ShowTimer = false;
            if (DeCompressor.ErrorHandle(this, e.Error) && DeCompressor.Decompress<System.Collections.Generic.List<ClientEntity>>(e.Result, out this.listClients, false))
            {
                // With MFZ set the list feeds the payment search instead of filling the client
                // fields.
                if (this.MFZ)
                {
                    this.PaymentListSearch();
                }
                else
                {
                    // AFZ sets the enabled state of all six toolbar buttons at once.
                    bool flag = this.AFZ;
                    this.NGZ.EnableButton(ActionButtonType.Refresh, flag);
                    this.NGZ.EnableButton(ActionButtonType.Print, flag);
                    this.NGZ.EnableButton(ActionButtonType.ExportToExcel, flag);
                    this.NGZ.EnableButton(ActionButtonType.Info, flag);
                    this.NGZ.EnableButton(ActionButtonType.Browse, flag);
                    this.NGZ.EnableButton(ActionButtonType.SendMail, flag);
                    this.KJZ.ItemsSource = this.listClients;
                    // The code, account and address fields are filled from the first client in the
                    // list, and TotalCount reports how many were returned.
                    this.IJZ.Text = this.listClients[0].OOWNCODE;
                    this.QJZ.Text = this.EJZ.Text = this.listClients[0].FIBSACCT;
                    this.NGZ.TotalCount = this.listClients.Count;
                    this.FillAddress(this.listClients[0], true);
                    // The report runs from here only when a code is in IJZ and AFZ is false; PAN
                    // and branch code are copied into CFZ and XFZ for GetDetails.
                    if (((this.IJZ.Text != null) && (this.IJZ.Text != string.Empty)) && !this.AFZ)
                    {
                        this.CFZ = this.listClients[0].PANNumber;
                        this.XFZ = this.listClients[0].BRCODE;
                        // With no PAN the query runs at once, with UFZ cleared so a later
                        // market-date change can reload.
                        if (string.IsNullOrWhiteSpace(this.listClients[0].PANNumber))
                        {
                            this.UFZ = false;
                            this.GetDetails(this.OptionType, false);
                        }
                        else
                        {
                            if (!(MySettings.CallingAssembly == "CashDPSegmentUserControl"))
                            {
                                // With a PAN, the Closed handler is attached before the
                                // confirmation opens so the answer reaches PanConfirmationClosed;
                                // GetDetails is not called here in that case.
                                EventHandler handler = new EventHandler(this.PanConfirmationClosed);
                                MyMessageHelper.Closed += handler;
                                MyMessageBox box = MyMessageHelper.ShowConfirmation(string.Format("Do you want to display data only for Mentioned PAN Number : {0} ?", "XXXXX"));
                            }
                            else
                            {
                                // For the CashDPSegmentUserControl caller only a notice is shown
                                // and no query is started.
                                MyMessageBox box2 = MyMessageHelper.ShowConfirmation("PAN Number Based Reporting Not Applicable for Cash Segment");
                            }
                        }
                    }
                }
            }
            else
            {
                // On failure the toolbar is disabled and the client account and address are
                // cleared.
                this.ButtonDisable(false);
                this.QJZ.Text = string.Empty;
                this.HideClientAddress();
            }
        }
    }
}
