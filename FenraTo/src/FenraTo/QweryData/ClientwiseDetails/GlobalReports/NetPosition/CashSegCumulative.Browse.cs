/*
 * Loads position and transaction reports for the selected client through asynchronous
 * query-service calls, and shows the rows in the main grid, a zoom window's grid or a browse tab.
 * FinalCashSegmentCumul gathers the filter fields and picks one of three service calls by
 * OptionType. It subscribes that call's completion handler right after starting it, and each of
 * the four handlers here removes itself, turns the timer off, decodes the result and binds it.
 * IsBrowseClick is the shared switch: BrowseClick sets it, the request reads it to clear the
 * client and scrip filters and to pick a mode string, and the completion handler routes rows to
 * the browse tab and then resets it. The client-list handler fills the account fields, then either
 * starts the report at once or first goes through a PAN confirmation. EmailClick builds listParam
 * and requests an export, and the export handler opens a mail dialog addressed from the matching
 * client entry.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using DevExpress.Xpf.Editors;
using AppControls;
using FenraTo.QueryDataProxy;
using FenraTo.ReportDataProxy;
using FenraTo.Common;
using Model;
using DevExpress.Xpf.Ribbon;
using System.Linq;
using DevExpress.Xpf.Bars;
using DevExpress.Utils;

namespace FenraTo.QweryData.ClientwiseDetails.GlobalReports.NetPosition
{
    public partial class CashSegCumulative : BaseControl
    {
        /// <summary>
        /// Builds and sends the report request for OptionType. Cglobal229, Scgcade276 and
        /// SubBrokerW431 go to the transaction call, glnocade2594 goes to the bill-breakup call,
        /// and every other type goes to the segment-details call. Results arrive later in the
        /// matching Completed handler, not in this method.
        /// </summary>
        private void FinalCashSegmentCumul(string OptionType, bool ZoomOption)
        {
            // Captured at entry and sent as the last argument of the transaction and
            // segment-details calls, so those calls see true only when BrowseClick started the
            // request.
            bool lnignorebrought = this.IsBrowseClick;
            // Starts the busy timer for this request; the completion handlers switch it off again.
            if (!ShowTimer)
                ShowTimer = true;

            // With the account-code field hidden, no PAN may be carried over, so a PAN left in the
            // email parameters by an earlier export is dropped.
            if ((ctxtAccCode.Visibility == System.Windows.Visibility.Collapsed && listParam != null))
            {
                if ((!string.IsNullOrWhiteSpace(listParam.tcPANNumber)))
                    listParam.tcPANNumber = string.Empty;
            }

            // The same rule for the field that the transaction and segment-details calls send as
            // the PAN argument.
            if ((ctxtAccCode.Visibility == System.Windows.Visibility.Collapsed) && (!string.IsNullOrWhiteSpace(tcPANNumber)))
            {
                tcPANNumber = string.Empty;
            }

            // Runs before any request field below is read, so whatever it sets for this OptionType
            // is in place when the service is called.
            SelectionCriteria(OptionType);
            // Both callers in this file pass false, so the controls stay enabled while the request
            // is pending.
            if (ZoomOption)
                this.EnableControls(false);

            // The text must be in dd/MM/yyyy form or ParseExact throws FormatException. With
            // en-GB, a display text of 05/03 followed by a year is read as day 5 of month 3. The
            // bill-breakup and segment-details calls use these parsed values, while the
            // transaction call passes the pickers' DateTime values directly.
            DateTime dtpfromdate = DateTime.ParseExact(ddpFromDate.DisplayText, "dd/MM/yyyy", new System.Globalization.CultureInfo("en-GB"));
            DateTime dtptodate = DateTime.ParseExact(ddpToDate.DisplayText, "dd/MM/yyyy", new System.Globalization.CultureInfo("en-GB"));
            DateTime dtpmktdate = DateTime.ParseExact(ddpMktDate.DisplayText, "dd/MM/yyyy", new System.Globalization.CultureInfo("en-GB"));

            // When the date check fails, no request is sent.
            if (this.DateCheck())
            {
                // Sent as zero to the transaction and segment-details calls.
                int tnokcancel = 0;
                // A new client is created for each request. Each handler detaches through this
                // field, so it removes itself from the latest client created.
                _QueryDataProxy = ServiceFactory.CreateQueryDataClient();
                
                // A browse request goes out with the client and scrip filters cleared.
                if (IsBrowseClick)
                {
                    tcScripFilter =  this._ClientFilter = string.Empty;
                }

                // These three report types need the transaction rows, and their result is a
                // compressed container, not a plain list.
                if (OptionType == "Cglobal229"  ||
                    OptionType == "Scgcade276" ||
                    OptionType== "SubBrokerW431")
                {
                    // The async call returns at once. Its result is handled by
                    // _QueryDataProxy_getCashPlustTransactionCompleted, which is subscribed on the
                    // next statement.
                    _QueryDataProxy.getCashPlustTransactionAsync(
                                                                 tnEntireExchange,
                                                                 tcExchangeCode,
                                                                 tnBookType,
                                                                 tcBookType,
                                                                 lnSettlementfrom,
                                                                 lnSettlementto,
                                                                 ddpFromDate.DateTime,
                                                                 ddpToDate.DateTime,
                                                                 tnIgnoreFirmnumber,
                                                                 objClientListCriteria.AngleSelection,
                                                                 tnDataSessionId,
                                                                 CurrentCompany.BackEnd,
                                                                 tcMainstring,
                                                                 tcSubstring,
                                                                 tnIgnoreexchange,
                                                                 tchavingfilter,
                                                                 tcTransactiontype,
                                                                 tcFoTransactiontype,
                                                                 tlIgnorebroughtforward,
                                                                 this._ClientFilter,
                                                                 tcFirmFilter,
                                                                 tcProductfilter,
                                                                 tcScripFilter,
                                                                 OptionType,
                                                                 tnokcancel,
                                                                 this.tcPANNumber,
                                                                 tcBranchCode,
                                                                 lnignorebrought);

                    // Subscribed once per request on the fresh client. The handler removes this
                    // subscription when it runs.
                    _QueryDataProxy.getCashPlustTransactionCompleted += new EventHandler<getCashPlustTransactionCompletedEventArgs>(_QueryDataProxy_getCashPlustTransactionCompleted);
                }
                else if (OptionType == "glnocade2594")
                {
                    // The mode string the bill-breakup call receives: "Browse" for a browse
                    // request and "Grid" otherwise.
                    string result = string.Empty;
                    if (this.IsBrowseClick)
                    {
                        this._ClientFilter = string.Empty;
                        result = "Browse";
                    }
                    else
                        result = "Grid";
                    // Set to 1 only when the pickup box is checked; unchecked or indeterminate
                    // (null) gives 0.
                    int tcpickupintheprev = 0;
                    if (chkpickup.IsChecked.GetValueOrDefault() && chkpickup.IsChecked.HasValue)
                        tcpickupintheprev = 1;
                    // The bill breakup is always requested without a scrip filter, whether or not
                    // it is a browse.
                    tcScripFilter = string.Empty;
                    // Unlike the other two calls, this one takes no OptionType, PAN or branch
                    // code, but it does take the pickup flag and the mode string.
                    _QueryDataProxy.getDerBillBreakupAsync(
                                                            tnEntireExchange,
                                                            tcExchangeCode,
                                                            tnBookType,
                                                            tcBookType,
                                                            lnSettlementfrom,
                                                            lnSettlementto,
                                                            dtpfromdate,
                                                            dtptodate,
                                                            tnIgnoreFirmnumber,
                                                            objClientListCriteria.AngleSelection,
                                                            tnDataSessionId,
                                                            CurrentCompany.BackEnd,
                                                            tcMainstring,
                                                            tcSubstring,
                                                            tnIgnoreexchange,
                                                            tchavingfilter,
                                                            tcTransactiontype,
                                                            tlIgnorebroughtforward,
                                                            this._ClientFilter,
                                                            tnIgnoreExtra,
                                                            tnMarkethistory,
                                                            dtpmktdate,
                                                            tcFirmFilter,
                                                            tcProductfilter,
                                                            tcScripFilter,
                                                            tcpickupintheprev,
                                                            result);
                    // Handled by _QueryDataProxy_getDerBillBreakupCompleted, which is subscribed
                    // after the call starts, as with the other two requests.
                    _QueryDataProxy.getDerBillBreakupCompleted += new EventHandler<getDerBillBreakupCompletedEventArgs>(_QueryDataProxy_getDerBillBreakupCompleted);
                }
                else
                {
                    // The two segment-details calls below differ only in their final mode
                    // argument: "Refresh" for a grid load and "Brow" for a browse.
                    if (!IsBrowseClick)
                    {
                        // OptionType is passed in two argument positions. The include flag is true
                        // only when chkinclude is checked, and the pickup flag is 1 only when
                        // chkpickup is checked.
                        _QueryDataProxy.getCashSegmentDetailsAsync(
                                                                  tnEntireExchange,
                                                                  tcExchangeCode,
                                                                  tnBookType,
                                                                  tcBookType,
                                                                  lnSettlementfrom,
                                                                  lnSettlementto,
                                                                  dtpfromdate,
                                                                  dtptodate,
                                                                  tnIgnoreFirmnumber,
                                                                  objClientListCriteria.AngleSelection,
                                                                  tnDataSessionId,
                                                                  CurrentCompany.BackEnd,
                                                                  tcMainstring,
                                                                  tcSubstring,
                                                                  tnIgnoreexchange,
                                                                  tchavingfilter,
                                                                  tcTransactiontype,
                                                                  tlIgnorebroughtforward,
                                                                  this._ClientFilter,
                                                                  tnIgnoreExtra,
                                                                  tnMarkethistory,
                                                                  dtpmktdate,
                                                                  tcFirmFilter,
                                                                  tcProductfilter,
                                                                  tcScripFilter,
                                                                  OptionType,
                                                                  tnokcancel,
                                                                  string.Empty,
                                                                  tcPANNumber,
                                                                  tcBranchCode,
                                                                  OptionType,
                                                                  (chkinclude.IsChecked.GetValueOrDefault() && chkinclude.IsChecked.HasValue),
                                                                  ((chkpickup.IsChecked.GetValueOrDefault() && chkpickup.IsChecked.HasValue) ? 1 : 0),
                                                                  lnignorebrought,"Refresh");
                        // The handler binds the rows to the main grid, because IsBrowseClick is
                        // false on this path.
                        _QueryDataProxy.getCashSegmentDetailsCompleted += new EventHandler<FenraTo.QueryDataProxy.getCashSegmentDetailsCompletedEventArgs>(_QueryDataProxy_getCashSegmentDetailsCompleted);
                    }
                    else
                    {
                        // Clears both filters again, as already done above for browse requests, so
                        // the browse call never carries them.
                        tcScripFilter = this._ClientFilter = string.Empty;
                        _QueryDataProxy.getCashSegmentDetailsAsync(
                                                                    tnEntireExchange,
                                                                    tcExchangeCode,
                                                                    tnBookType,
                                                                    tcBookType,
                                                                    lnSettlementfrom,
                                                                    lnSettlementto,
                                                                    dtpfromdate,
                                                                    dtptodate,
                                                                    tnIgnoreFirmnumber,
                                                                    objClientListCriteria.AngleSelection,
                                                                    tnDataSessionId,
                                                                    CurrentCompany.BackEnd,
                                                                    tcMainstring,
                                                                    tcSubstring,
                                                                    tnIgnoreexchange,
                                                                    tchavingfilter,
                                                                    tcTransactiontype,
                                                                    tlIgnorebroughtforward,
                                                                    this._ClientFilter,
                                                                    tnIgnoreExtra,
                                                                    tnMarkethistory,
                                                                    dtpmktdate,
                                                                    tcFirmFilter,
                                                                    tcProductfilter,
                                                                    tcScripFilter,
                                                                    OptionType,
                                                                    tnokcancel,
                                                                    string.Empty,
                                                                    tcPANNumber,
                                                                    tcBranchCode,
                                                                    OptionType,
                                                                    (chkinclude.IsChecked.GetValueOrDefault() && chkinclude.IsChecked.HasValue),
                                                                    ((chkpickup.IsChecked.GetValueOrDefault() && chkpickup.IsChecked.HasValue) ? 1 : 0),
                                                                    lnignorebrought,"Brow");
                        // The handler sees IsBrowseClick still true, binds the rows to the browse
                        // tab and then resets the flag.
                        _QueryDataProxy.getCashSegmentDetailsCompleted += new EventHandler<FenraTo.QueryDataProxy.getCashSegmentDetailsCompletedEventArgs>(_QueryDataProxy_getCashSegmentDetailsCompleted);
                    }
                }
            }
        }

        /// <summary>
        /// Connects the toolbar actions and the search button to the click methods of this class.
        /// Each delegate runs its method and then reports true.
        /// </summary>
        private void ButtonNavigation()
        {

            navCrud.RefreshFunc = () =>
            {
                RefreshClick();

                return true;
            };

            navCrud.PrintFunc = () =>
            {
                PrintClick();

                return true;
            };
            navCrud.ExportToExcelFunc = () =>
            {
                ExcelClick();

                return true;
            };
            navCrud.InfoFunc = () =>
            {
                InfoClick();
                return true;
            };

            navCrud.BrowseFunc = () =>
            {
                BrowseClick();
                return true;
            };
            navCrud.SendMailFunc = () =>
            {
                EmailClick();
                return true;
            };
            
            butSearch.myButtonFunc = () =>
            {
                butSearch_Click();
                return true;
            };
        }

        /// <summary>
        /// Opens the browse tab for the current OptionType and requests its rows. Column generation
        /// and the flag come first, because FinalCashSegmentCumul and the completion handler both
        /// read IsBrowseClick.
        /// </summary>
        private void BrowseClick()
        {
            GridBrowseColumnGenerator();
            // Must be set before FinalCashSegmentCumul runs. Otherwise the request keeps its
            // filters, sends "Refresh" or "Grid", and its rows go to the main grid instead of this
            // tab.
            IsBrowseClick = true;
            string lctit = string.Empty;
            // An option type not listed here leaves the title empty and keeps the previous
            // ReportCode. For Cglobal229 outside BriroRex the ReportCode is also left as it was.
            switch (OptionType)
            {
                case "Cglobal229":
                    if (AppResources.BriroRex)
                    {
                        // The report code is set on the browse grid only; the main grid is not
                        // touched.
                        frmNewBrowse.dgvBrowse.ReportCode = "475";
                        lctit = "Global Transactions Browse Window";
                    }
                    else
                    {
                        lctit = "Global Transactions (Cash Segment) Browse Window";
                    }
                    break;
                case "glnocade235":
                    frmNewBrowse.dgvBrowse.ReportCode = "474";
                    lctit = "Global Net Outstanding Position Browse Window";
                    break;
                case "Scgcade276":
                    frmNewBrowse.dgvBrowse.ReportCode = "476";
                    lctit = "Global Transaction (Scripwise) Browse Window";
                    break;
                case "glnocade237":
                    frmNewBrowse.dgvBrowse.ReportCode = "477";
                    lctit = "Cash Global Detail Net Outstanding Position Browse Window";
                    break;
                case "scnofo283":
                    frmNewBrowse.dgvBrowse.ReportCode = "478";
                    lctit = "Cash Global Detail Net Outstanding Position Browse Window";
                    break;
                case "scnofo281":
                    frmNewBrowse.dgvBrowse.ReportCode = "479";
                    lctit = "Global Net Outstanding Position for Cash Segment Browse Window";
                    break;
                case "scnofo285":
                    frmNewBrowse.dgvBrowse.ReportCode = "480";
                    lctit = "Global Net Outstanding Position for Der. Segment Browse Window";
                    break;
                case "glnocade239":
                    frmNewBrowse.dgvBrowse.ReportCode = "473";
                    lctit = "Global Net Outstanding Position for Der. Segment Browse Window";
                    break;
                case "SubBrokerW431":
                    frmNewBrowse.dgvBrowse.ReportCode = "472";
                    lctit = "Sub Brokerage Statement Browse Window";
                    break;
                case "glnocade241":
                    frmNewBrowse.dgvBrowse.ReportCode = "481";
                    lctit = "Client Wise Cash + Derivatives Segment Browse Window";
                    break;
                case "glnocade2594":
                    frmNewBrowse.dgvBrowse.ReportCode = "482";
                    lctit = "Derivatives Bill Breakup Browse Window";
                    break;
            }
            // The tab is added and then selected as index 1. Its buttons stay disabled until a
            // completion handler fills the grid and enables them again.
            this.AddTabItem(frmNewBrowse, lctit);
            SelectedTabIndex = 1;
            frmNewBrowse.EnableButton(false);
            // Passing false leaves the main controls enabled while the browse data loads.
            FinalCashSegmentCumul(OptionType, false);
            this.ShowTimer = true;
        }

        /// <summary>
        /// Reloads the main grid with the same criteria. Nothing happens while lPanError is set,
        /// which occurs after the user declines the PAN confirmation.
        /// </summary>
        private void RefreshClick()
        {
            if (!lPanError)
            {
                // The old rows are dropped first, so the grid stays empty until the completion
                // handler binds the new result.
                grConCashSegCul.ItemsSource = null;
                FinalCashSegmentCumul(OptionType, false);
            }
        }

        /// <summary>
        /// Exports the current report for mailing. The request parameters are copied into
        /// listParam, and the export handler later reads OptType from it to choose the subject.
        /// </summary>
        private void EmailClick()
        {
            // Either the lookup or the text account field must hold a code; when both are blank or
            // whitespace, the export is not started.
            if (string.IsNullOrWhiteSpace(leAccCode.Text) && string.IsNullOrWhiteSpace(ctxtAccCode.Text))
            {
                MyMessageHelper.ShowMessage("Account Code Cannot be Left Empty", null);
                return;
            }
            // A fresh listParam replaces any earlier one, so its PAN is unset until set elsewhere;
            // FinalCashSegmentCumul clears it when the account field is hidden.
            listParam = new CashSegListParam();
            listParam.tnEntireExchange = tnEntireExchange;
            listParam.tcEXchangeCode = tcExchangeCode;
            listParam.tnEntirebooktype = tnBookType;
            listParam.tcBooktypeCode = tcBookType;
            listParam.tnStartsettlement = lnSettlementfrom;
            listParam.tnEndsettlement = lnSettlementto;
            // Parsed with the same dd/MM/yyyy en-GB rule as the query, and it throws in the same
            // way on text that does not match.
            listParam.tdStartdate = DateTime.ParseExact(ddpFromDate.DisplayText, "dd/MM/yyyy", new System.Globalization.CultureInfo("en-GB"));
            listParam.tdEnddate = DateTime.ParseExact(ddpToDate.DisplayText, "dd/MM/yyyy", new System.Globalization.CultureInfo("en-GB"));
            listParam.tdMarketDate = DateTime.ParseExact(ddpMktDate.DisplayText, "dd/MM/yyyy", new System.Globalization.CultureInfo("en-GB"));
            listParam.tnIgnorefirmnumber = tnIgnoreFirmnumber;
            listParam.tnAngleselection = objClientListCriteria.AngleSelection;
            listParam.tnDatasessionid = tnDataSessionId;
            listParam.tcMainstring = tcMainstring;
            listParam.tcSubstring = tcSubstring;
            listParam.tnIgnoreexchange = tnIgnoreexchange;
            listParam.tchavingfilter = tchavingfilter;
            listParam.tcCashTransactiontype = tcTransactiontype;
            listParam.tcFoTransactiontype = tcFoTransactiontype;
            listParam.tcFirmFilter = tcFirmFilter;
            listParam.tcClientfilter = _ClientFilter;
            listParam.tcProductfilter = tcProductfilter;
            listParam.tcScripFilter = tcScripFilter;
            // The backend is the literal "Oracle" here, whereas the query calls pass
            // CurrentCompany.BackEnd.
            listParam.tcBackend = "Oracle";
            listParam.OptType = OptionType;

            ShowTimer = true;
            _ReportDataProxy = ServiceFactory.CreateReportDataClient();
            // Flags are derived as in the query: the include flag is true only when chkinclude is
            // checked, and the pickup flag is 1 when chkpickup is checked and 0 otherwise.
            _ReportDataProxy.ExportNetPositionRptAsync(objClientListCriteria, listParam, string.Empty, (chkinclude.IsChecked.GetValueOrDefault() && chkinclude.IsChecked.HasValue), ((chkpickup.IsChecked.GetValueOrDefault() && chkpickup.IsChecked.HasValue) ? 1 : 0));
            // The completion handler uses listClients and objClientListCriteria to address the
            // mail, so both must still describe the exported client when it runs.
            _ReportDataProxy.ExportNetPositionRptCompleted += new EventHandler<ExportNetPositionRptCompletedEventArgs>(_ReportDataProxy_ExportNetPositionRptCompleted);
        }

        /// <summary>
        /// Receives the client list and sets up the form for the first client. When a print is
        /// pending it opens the print window instead. Otherwise it may start the report, either at
        /// once or after a PAN check.
        /// </summary>
        private void _QueryDataProxy_getCashSegClientListCompleted(object sender, getCashSegClientListCompletedEventArgs e)
        {
            _QueryDataProxy.getCashSegClientListCompleted -= new EventHandler<getCashSegClientListCompletedEventArgs>(_QueryDataProxy_getCashSegClientListCompleted);
            // The main filter string is cleared once the client list has arrived.
            tcMainstring = string.Empty;
            listClients = new List<ClientEntity>();
            ShowTimer = false;
            bool btemp = false;
            // The && stops early: on a service error Execute is not called, and the else branch
            // resets the client fields.
            if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.Execute(e.Result, out listClients))
            {
                if (IsPrintClick)
                {
                    ShowPrintWindow();

                }
                else
                {
                    // The New, Modify, Delete, Print, Email and Browse buttons are enabled only
                    // when the load came from an OK click.
                    btemp = IsOkClick;
                    navCrud.EnableButton(ActionButtonType.New, btemp);
                    navCrud.EnableButton(ActionButtonType.Modify, btemp);
                    navCrud.EnableButton(ActionButtonType.Delete, btemp);
                    navCrud.EnableButton(ActionButtonType.Print, btemp);
                    navCrud.EnableButton(ActionButtonType.Email, btemp);
                    navCrud.EnableButton(ActionButtonType.Browse, btemp);

                    leAccCode.ItemsSource = listClients;
                    // The code reads index 0, so the decoded list must hold at least one client;
                    // an empty list throws here.
                    ctxtAccCode.Text = listClients[0].OOWNCODE;
                    ctxtAccName.Text = txtAccName.Text = listClients[0].FIBSACCT;
                    navCrud.TotalCount = listClients.Count;
                    // The first client becomes the selected one, and its PAN and branch code are
                    // stored below for the report request.
                    SetClientcode(listClients[0]);
                    // On an OK-click load the report is not started from here.
                    if ((ctxtAccCode.Text != null || ctxtAccCode.Text != string.Empty) && !IsOkClick)
                    {
                        tcPANNumber = listClients[0].PANNumber;
                        tcBranchCode = listClients[0].BRCODE;
                        // A client without a PAN gets the report at once. A client with a PAN goes
                        // through the confirmation below first.
                        if (string.IsNullOrWhiteSpace(listClients[0].PANNumber))
                        {
                            lPanError=false;
                            FinalCashSegmentCumul(OptionType, false);
                        }
                        else
                        {
                            //PAN Details
                          
                                if (AppControls.MySettings.CallingAssembly != "LorvoLin")
                                {
                                    // The handler is added before the confirmation is shown, so it
                                    // sees that confirmation's close, and removes itself when it runs.
                                    EventHandler _handler = null;
                                    // Accepting the confirmation clears lPanError and opens a
                                    // modal PAN dialog for the first client's PAN. Declining it
                                    // sets lPanError, which makes RefreshClick do nothing.
                                    _handler = (src1, res) =>
                                    {
                                        MyMessageHelper.Closed -= _handler;
                                        if (MyMessageHelper.CloseFlag == true)
                                        {
                                            lPanError=false;
                                            MyDxWindow lcWindow = new MyDxWindow
                                            {
                                                WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen,
                                                ResizeMode = System.Windows.ResizeMode.NoResize,
                                                SizeToContent = System.Windows.SizeToContent.WidthAndHeight,
                                                VerticalAlignment = System.Windows.VerticalAlignment.Center,
                                                HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                                                Title = "Client PAN Details"
                                            };
                                            // The PAN form receives its host window. Its OK and
                                            // Close events are routed to
                                            // objClientPANForm_OkClickEvent and
                                            // objClientPANForm_CloseEvent.
                                            objClientPANForm = new FenraTo.Common.ClientPAN(listClients[0].PANNumber, lcWindow);
                                            lcWindow.Content = objClientPANForm;
                                            lcWindow._CurrActionControl = objClientPANForm.navCrud;
                                            objClientPANForm.OkClickEvent += new EventHandler(objClientPANForm_OkClickEvent);
                                            objClientPANForm.CloseEvent += new EventHandler(objClientPANForm_CloseEvent);
                                            // ShowDialog blocks until the PAN window closes, so
                                            // the rest of the close handler runs after the user
                                            // has finished with it.
                                            lcWindow.ShowDialog();
                                        }
                                        else
                                        {
                                            lPanError = true;
                                        }
                                    };
                                    MyMessageHelper.Closed += _handler;
                                    MyMessageHelper.ShowConfirmation(string.Format("Client does not exist to your branch. Please Enter PAN Number", "Client Mapping Problem"));
                                }
                                else
                                {
                                // Under the LorvoLin assembly no PAN entry is offered, only the
                                // message.
                                MyMessageHelper.ShowConfirmation("Data does not exist for the Client Selected by you.");
                            }
                        }
                    }
                }

            }
            else
            {
                // Failure path: buttons are disabled and the selected client's name and state are
                // cleared.
                this.EnableButtons(false);
                ctxtAccName.Text = string.Empty;
                this.ClearClient();
            }

        }

        /// <summary>
        /// Binds segment-details rows to the browse tab or to the main grid. It sets the report
        /// header and enables the buttons only when decoding succeeds.
        /// </summary>
        private void _QueryDataProxy_getCashSegmentDetailsCompleted(object sender, FenraTo.QueryDataProxy.getCashSegmentDetailsCompletedEventArgs e)
        {
            _QueryDataProxy.getCashSegmentDetailsCompleted -= new EventHandler<FenraTo.QueryDataProxy.getCashSegmentDetailsCompletedEventArgs>(_QueryDataProxy_getCashSegmentDetailsCompleted);
            // On a service error Execute is skipped, so this empty list is what gets bound and the
            // target grid is cleared.
            listNetFinalDel = new List<CashSegmentCumulativeSC>();
            ShowTimer = false;

            if (frmNewBrowse != null)
            {
                ShowTimer = false;
            }
            if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.Execute(e.Result, out listNetFinalDel))
            {
                // The header takes its client and period from the criteria and the date pickers at
                // the time the result arrives, not when the request was sent.
                grVwCashSegment.ClientCode = objClientListCriteria.OOWNCODE;
                grVwCashSegment.ClientName = objClientListCriteria.FIBSACCT;
                grVwCashSegment.RptStartDate = ddpFromDate.DateTime.ToString("dd/MM/yyyy");
                grVwCashSegment.RptEndDate = ddpToDate.DateTime.ToString("dd/MM/yyyy");
                EnableButtons(true);
                // On a load not started by an OK click, Email and Browse stay off even after
                // EnableButtons(true).
                if (!IsOkClick)
                {
                    navCrud.EnableButton(ActionButtonType.Email, false);
                    navCrud.EnableButton(ActionButtonType.Browse, false);
                }
            }

            // Resetting the flag here means the next Refresh or request goes back to the main
            // grid.
            if (IsBrowseClick)
            {                
                frmNewBrowse.GridControl.ItemsSource = listNetFinalDel;
                IsBrowseClick = false;
                frmNewBrowse.EnableButton(true);
            }
            else
                grConCashSegCul.ItemsSource = listNetFinalDel;
        }

        /// <summary>
        /// Decodes a transaction result in two stages: first the container list, then the zip-file
        /// list held in its first item, then the large deserialisation into rows. It then routes
        /// the rows to the browse tab, the zoom window or the main grid.
        /// </summary>
        private void _QueryDataProxy_getCashPlustTransactionCompleted(object sender, getCashPlustTransactionCompletedEventArgs e)
        {
            _QueryDataProxy.getCashPlustTransactionCompleted -= new EventHandler<getCashPlustTransactionCompletedEventArgs>(_QueryDataProxy_getCashPlustTransactionCompleted);
            List<ListContainer> compFiles = null;
            List<clsZipFile> compFilesActual = null;
            // Left null when decoding fails, so the chosen grid gets null and the client-name
            // filling below is skipped by the ?. operator.
            listTransFinalDel = null;
            ShowTimer = false;
            if (frmNewBrowse != null)
                ShowTimer = false;
            // In zoom mode the zoom window receives the client code and name. Otherwise the
            // buttons are enabled before the result is checked, so they are on even after an
            // error.
            if (ZoomCalled)
            {
                _frmZoom.ctxtAccCode.Text= objClientListCriteria.OOWNCODE;
                _frmZoom.ctxtAccName.Text= objClientListCriteria.FIBSACCT;
            }
            else
                EnableButtons(true);
            if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.Execute(e.Result, out compFiles, true))
            {
                // Only the first container is read, so a successful result must hold at least one.
                compFilesActual = DeCompressor.Execute<List<clsZipFile>>(compFiles[0].ListItem);
                listTransFinalDel = DeCompressor.DeSerializeLarge<CashTransactionSegSC>(compFilesActual, true);
                grVwCashSegment.ClientCode = objClientListCriteria.OOWNCODE;
                grVwCashSegment.ClientName = objClientListCriteria.FIBSACCT;
                grVwCashSegment.RptStartDate = ddpFromDate.DateTime.ToString("dd/MM/yyyy");
                grVwCashSegment.RptEndDate = ddpToDate.DateTime.ToString("dd/MM/yyyy");
            }

            if (IsBrowseClick)
            {
                frmNewBrowse.GridControl.ItemsSource = listTransFinalDel;
                IsBrowseClick = false;
                frmNewBrowse.EnableButton(true);
                // Browse rows get names and branch codes from listClients. For scnofo281 the
                // client code is matched against CSCRIPCODE and the name goes into CSCRIPNAME.
                if (OptionType == "scnofo281")
                {
                    listTransFinalDel?.ForEach(delegate(CashTransactionSegSC p)
                    {
                        // Takes the first client whose code equals the row's code exactly. A row
                        // with no match keeps its values.
                        ClientEntity lcReqd = listClients.Where(lcClient => lcClient.OOWNCODE == p.CSCRIPCODE).FirstOrDefault();
                        if (lcReqd == null) return;
                        p.CSCRIPNAME = lcReqd.FIBSACCT;
                        p.CBRANCHCODE = lcReqd.BRCODE;
                    });
                }
                else
                {
                    listTransFinalDel?.ForEach(delegate(CashTransactionSegSC p)
                    {
                        // Example: a row whose COWNCODE is A1 takes CCLIENTNAME and CBRANCHCODE
                        // from the client whose OOWNCODE is A1.
                        ClientEntity lcReqd = listClients.Where(lcClient => lcClient.OOWNCODE == p.COWNCODE).FirstOrDefault();
                        if (lcReqd == null) return;
                        p.CCLIENTNAME = lcReqd.FIBSACCT;
                        p.CBRANCHCODE = lcReqd.BRCODE;
                    });
                }

            }
            else
            {
                // Outside browse, the rows go to the zoom window's grid when a zoom is open, and
                // to the main grid otherwise.
                if (ZoomCalled)
                    _frmZoom.grConCashSegCul.ItemsSource = listTransFinalDel;
                else
                    grConCashSegCul.ItemsSource = listTransFinalDel;
            }
        }

        /// <summary>
        /// Opens the mail dialog for a finished export. The export file path becomes the
        /// attachment, and the subject is chosen by the report type saved in listParam.
        /// </summary>
        private void _ReportDataProxy_ExportNetPositionRptCompleted(object sender, ExportNetPositionRptCompletedEventArgs e)
        {
            _ReportDataProxy.ExportNetPositionRptCompleted -= new EventHandler<ExportNetPositionRptCompletedEventArgs>(_ReportDataProxy_ExportNetPositionRptCompleted);
            ShowTimer = false;
            // On an error no dialog opens. This overload of ErrorHandle is called without the
            // control.
            if (DeCompressor.ErrorHandle(e.Error, ""))
            {
                EmailParameter lcreport = new EmailParameter();
                lcreport.AttachmentPath = e.Result;
                // Each known type gets its own subject followed by the client code. A type not in
                // this chain leaves the subject unset.
                if (listParam.OptType == "glnocade235")
                    lcreport.Subject = string.Format("Client wise Cash Segment (Cumulative) : {0} ", objClientListCriteria.OOWNCODE);
                else if (listParam.OptType == "glnocade1NEW")
                    lcreport.Subject = string.Format("Exchange wise Cash Segment (Cumulative) : {0} ", objClientListCriteria.OOWNCODE);
                else if (listParam.OptType == "glnocade237")
                    lcreport.Subject = string.Format("Client wise Cash Segment (Detail) : {0} ", objClientListCriteria.OOWNCODE);
                else if (listParam.OptType == "glnocade2NEW")
                    lcreport.Subject = string.Format("Exchange wise Cash Segment (Detail) : {0} ", objClientListCriteria.OOWNCODE);
                else if (listParam.OptType == "glnocade239")
                    lcreport.Subject = string.Format(" Client wise Derivatives Cash Segment : {0} ", objClientListCriteria.OOWNCODE);
                else if (listParam.OptType == "glnocade3NEW")
                    lcreport.Subject = string.Format("Exchange wise Derivatives Cash Segment : {0} ", objClientListCriteria.OOWNCODE);
                else if (listParam.OptType == "scnofo283")
                    lcreport.Subject = string.Format("Cash Global Detail Net Outstanding Position : {0} ", objClientListCriteria.OOWNCODE);
                else if (listParam.OptType == "SubBrokerW431")
                    lcreport.Subject = string.Format("Sub Brokerage Statement : {0} ", objClientListCriteria.OOWNCODE);
                else if (listParam.OptType == "scnofo281")
                    lcreport.Subject = string.Format("Global Net Outstanding Position for Cash Segment : {0} ", objClientListCriteria.OOWNCODE);
                else if (listParam.OptType == "scnofo285")
                    lcreport.Subject = string.Format("Global Net Outstanding Position for Der. Segment : {0} ", objClientListCriteria.OOWNCODE);
                else if (listParam.OptType == "glnocade2594")
                    lcreport.Subject = string.Format("Derivatives Bill Breakup : {0} ", objClientListCriteria.OOWNCODE);
                else if (listParam.OptType == "Cglobal229")
                    lcreport.Subject = string.Format("Global Transaction : {0} ", objClientListCriteria.OOWNCODE);
                // Codes are compared after trimming both sides. First throws when no loaded client
                // matches the criteria code.
                ClientEntity lcReqd = listClients.Where(p => p.OOWNCODE.Trim().Equals(objClientListCriteria.OOWNCODE.Trim())).First();
                // An empty address becomes null, so a client with only a To address ends up with
                // null Cc and Bcc.
                lcreport.ToAddress = lcReqd.TOMailAddress != string.Empty ? lcReqd.TOMailAddress : null;
                lcreport.CcAddress = lcReqd.CCMailAddress != string.Empty ? lcReqd.CCMailAddress : null;
                lcreport.BccAddress = lcReqd.BCCMailAddress != string.Empty ? lcReqd.BCCMailAddress : null;

                MyDxWindow lcWindow = new MyDxWindow
                {
                    WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen,
                    ResizeMode = System.Windows.ResizeMode.NoResize,
                    SizeToContent = System.Windows.SizeToContent.WidthAndHeight,
                    VerticalAlignment = System.Windows.VerticalAlignment.Center,
                    HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                    Title = "Send Email"
                };
                // The dialog receives the mail parameters and its host window. ShowDialog keeps
                // the form blocked until it closes.
                SendEmailOptions lcPopUp = new SendEmailOptions(lcreport, lcWindow);
                lcWindow.Content = lcPopUp;
                lcWindow._CurrActionControl = lcPopUp.navCrud;
                lcWindow.ShowDialog();
            }
        }
    }
}
