/*
 * Drives a client-list screen where the user picks firms, exchanges, book types, products, a
 * settlement range and dates, and then either loads matching clients into a grid or opens a
 * print-options dialog. SetBasedOnOptionTransaction builds the grid columns for the current
 * option. ShowData checks the filters and then hands off to FetchData. GetData packs the filters
 * into a CashSegListParam and, depending on OptionType, starts one of several asynchronous service
 * calls whose completion handlers are wired by name. SetGOData picks a print title and
 * OpenPrintWindow shows a CashSegmentCumulativeFile in a modal window. These paths share
 * OptionType, objClientListCriteria, LDZ, the service proxies DO, FO and RYZ, and the flags MFZ
 * and AFZ.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using AppControls;
using Model;
using FenraTo.ReportDataProxy;
using FenraTo.QueryDataProxy;
using DevExpress.Xpf.Editors.Validation;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.LookUp;
using DevExpress.Xpf.Editors;
using System.Windows.Interop;
using FenraTo.AuthenticationProxy;
using System.ServiceModel;


namespace FenraTo.QweryData.ClientwiseDetails.GlobalReports.NetPosition
{
    /// <summary>    
    /// Interaction logic for CashSegCumulative.xaml    
    /// </summary>
    public partial class CashSegCumulative : BaseControl, IBaseControl
    {
        /// <summary>
        /// Sets the eleven filter controls reached through BFZ to the same enabled state, lbStatus.
        /// </summary>
        private void EnableFilterControls(Boolean lbStatus)
        {
            BFZ.JWZ.IsEnabled = BFZ.KWZ.IsEnabled = BFZ.IWZ.IsEnabled = BFZ.HWZ.IsEnabled = BFZ.PWZ.IsEnabled = BFZ.NWZ.IsEnabled = lbStatus;
            BFZ.VWZ.IsEnabled = BFZ.BWZ.IsEnabled = BFZ.SWZ.IsEnabled = BFZ.KJZ.IsEnabled = BFZ.EJZ.IsEnabled = lbStatus;
        }

        private void SetBasedOnOptionTransaction(string option)
        {
            // Clears all six column specs and creates a new SearchBox, so the += appends in the
            // else branch start from empty text and never build on a spec from an earlier call.
            EO = HO = NFZ = KO = WO = IO = string.Empty;
            MO = new SearchBox();


            // Remiser, DalvezoRemiser and Pan bind columns to plain field names; every other
            // option binds to the search-style field names in the else branch.
            if (option == "Remiser" | option == "DalvezoRemiser" | option == "Pan")
            {
                // Each spec is a pipe-delimited string handed unchanged to Generate. Only the
                // company-name spec carries a 1 in its fifth segment.
                WO = "Session|Session Name|60|65||";
                IO = "UserFirmCode|Firm Code|125|55||";
                KO = "Username|User Name|170|80||";
                NFZ = "CompanyName|Company Name|200|110|1|";
                EO = "CompanyType|Company Type|150|80||";
                // DalvezoRemiser shows a UCC column where the other two plain-field options show
                // the branch code.
                if (option == "DalvezoRemiser")
                    HO = "UCC|UCC No|130|75||";
                else
                    HO = "BranchCode|Branch Code|120|65||";
            }
            else
            {
                WO += "SessionSearch|Session Name|60|65||";
                IO += "CUSERFIRMCODESEARCH|Firm Code|125|55||";
                KO += "CUSERNAMEOPEN|User Name|170|80||";
                NFZ += "CCOMPANYNAME|Company Name|200|110|1|";
                EO += "COMPANYTYPESEARCH|Company Type|150|80||";
                HO += "CBRANCHCODE|Branch Code|120|65||";
            }

            // Generate takes the specs in the order WO, IO, HO, NFZ, KO, EO, which is not the
            // order they are assigned above, and builds them into the BFZ.AJZ grid.
            MO.Generate(WO, IO, HO, NFZ, KO, EO, BFZ.AJZ, "");

            // For these options a DATE cell holding DateTime.MinValue is treated as null and shown
            // as empty text. This needs the DATE column to exist in AJZ once Generate has run.
            if (option == "Remiser" || option == "DalvezoRemiser" || option == "BackendFO" || option == "Backend" || option == "ExchangeWise")
            {
                (BFZ.AJZ.Columns["DATE"] as GridColumn).EditSettings.NullValue = DateTime.MinValue;
                (BFZ.AJZ.Columns["DATE"] as GridColumn).EditSettings.NullText = string.Empty;
            }
        }

        /// <summary>
        /// For the two ClientMaster options, six filters are always disabled whatever llStatus is,
        /// and five follow it. For any other non-blank OptionType, eight controls follow llStatus
        /// while KWZ, IWZ and HWZ keep their current state. A blank or null OptionType changes
        /// nothing. This works on this control's own fields, not on BFZ's.
        /// </summary>
        public void EnableControls(Boolean llStatus)
        {
            if (OptionType == "CashSegmentCumulatClientMaster" || OptionType == "FOSegmentCumulatClientMaster")
            {
                this.JWZ.IsEnabled = this.KWZ.IsEnabled = this.IWZ.IsEnabled = this.HWZ.IsEnabled = this.PWZ.IsEnabled = this.NWZ.IsEnabled = false;
                this.SWZ.IsEnabled = this.BWZ.IsEnabled = this.VWZ.IsEnabled = this.KJZ.IsEnabled = this.EJZ.IsEnabled = llStatus;
                return;
            }

            if (!String.IsNullOrWhiteSpace(OptionType))
            {
                this.JWZ.IsEnabled = this.PWZ.IsEnabled = this.NWZ.IsEnabled = llStatus;
                this.VWZ.IsEnabled = this.BWZ.IsEnabled = this.SWZ.IsEnabled = this.KJZ.IsEnabled = this.EJZ.IsEnabled = llStatus;
            }
        }

        /// <summary>
        /// RemiserDownload is the only option that gets its own tab header. Every other value, null
        /// included, shows "Client List".
        /// </summary>
        private void SetTabHeader(string option)
        {
            if (option == "RemiserDownload")
            {
                TabHeader = "Remiser Download";
            }
            else
            {
                TabHeader = "Client List";
            }            
        }

        /// <summary>
        /// Makes BFZ.NGZ the current action bar and routes its export and info callbacks to this
        /// control. Of the buttons it sets, only Print is enabled. It also hides the navigation,
        /// mail, browse and print extras, collapses DJZ, and disables the filter and option
        /// controls, which EnableControls can turn back on.
        /// </summary>
        private void SetActionButton()
        {
            BFZ.NGZ.ExportToExcelFunc = this.ExportToExcel;
            BFZ._CurrActionControl = BFZ.NGZ;

            BFZ.NGZ.EnableButton(ActionButtonType.NService, false);
            BFZ.NGZ.EnableButton(ActionButtonType.Save, false);
            BFZ.NGZ.EnableButton(ActionButtonType.Refresh, false);
            BFZ.NGZ.EnableButton(ActionButtonType.Cancel, false);
            BFZ.NGZ.EnableButton(ActionButtonType.Print, true);

            BFZ.NGZ.ShowNavigation = BFZ.NGZ.ShowSendMail = BFZ.NGZ.ShowBrowseData = BFZ.NGZ.ShowPrint = false;
            BFZ.NGZ.InfoFunc = this.ShowInfo;

            BFZ.NGZ.EnableButton(ActionButtonType.Info, false);

            BFZ.DJZ.Visibility = Visibility.Collapsed;
            BFZ.PWZ.IsEnabled = BFZ.NWZ.IsEnabled = BFZ.KWZ.IsEnabled = BFZ.JWZ.IsEnabled = false;
            BFZ.BWZ.IsEnabled = BFZ.SWZ.IsEnabled = BFZ.VWZ.IsEnabled = BFZ.IJZ.IsEnabled = BFZ.CJZ.IsEnabled = BFZ.CWZ.IsEnabled = BFZ.UWZ.IsEnabled = false;
        }

        /// <summary>
        /// Turns Print, NService, Export and Find on or off together on this control's own NGZ.
        /// ShowData uses it to switch them off after a failed check.
        /// </summary>
        private void EnableActionButton(Boolean lbEnable)
        {
            NGZ.EnableButton(ActionButtonType.Print, lbEnable);
            NGZ.EnableButton(ActionButtonType.NService, lbEnable);
            NGZ.EnableButton(ActionButtonType.Export, lbEnable);
            NGZ.EnableButton(ActionButtonType.Find, lbEnable);
        }

        /// <summary>
        /// Returns "Booktype" when KWZ's text is exactly empty and an empty string otherwise, so a
        /// caller can test for a non-empty result. Whitespace-only text counts as filled.
        /// </summary>
        private String CheckSegment()
        {
            string lcMsg = string.Empty;

            if (KWZ.Text == string.Empty)
            {
                lcMsg = "Booktype";
            }
            return lcMsg;
        }

        // Method to display List in the combobox based on the key event pressed
        private void ComboBoxKeyEvent(object sender, KeyEventArgs e)
        {
            // The direct cast needs the sender to be a Control and throws InvalidCastException
            // otherwise. Keys other than Space are ignored.
            Control control = (Control)sender;
            if (e.Key == Key.Space)
            {
                if (control is ComboBoxEdit)
                {
                    ComboBoxEdit combobox = (ComboBoxEdit)control;
                    // Space closes the popup only when it is open and the editor is read-only. An
                    // editable editor whose popup is open gets ShowPopup again instead.
                    if (combobox.IsPopupOpen && combobox.IsReadOnly)
                        combobox.ClosePopup();
                    else
                        combobox.ShowPopup();
                }
                else if (control is LookUpEditBase)
                {
                    LookUpEditBase lookup = (LookUpEditBase)control;
                    if (lookup.IsPopupOpen && lookup.IsReadOnly)
                        lookup.ClosePopup();
                    else
                        lookup.ShowPopup();
                }
            }
        }

        //  Method to Show Short Key Info from the Option Button
        private void RefreshShowShortcutKeyInfo()
        {
            // Only raises the ShowShortcutKeyInfo flag. Whatever reacts to it does the display.
            ShowShortcutKeyInfo = true;
        }

        private void SetGOData()
        {
            // MFZ is set before the date check and stays true even when DateCheck fails and no
            // window opens.
            MFZ = true;
            // The criteria take the current OptionType before SetOptionData runs, so anything that
            // reads the criteria sees the option being printed.
            objClientListCriteria.OptionType = OptionType;
            SetOptionData(OptionType);
            if (DateCheck() == true)
            {
                dxNetPrint = new MyDxWindow();
                // Several options share the "Segment Wise" and "FO Segment Client Master" titles.
                // A new MyDxWindow is created on every call before the title is chosen.
                switch (OptionType)
                {
                    case "Remiser":
                        // For Remiser the title depends on AppResources.BriroRex. Options
                        // without a case keep whatever title LFZ already holds.
                        if (AppResources.BriroRex)
                            LFZ = "Remiser Download(<      UCC      >) - Print Option";
                        else
                            LFZ = "Remiser Download(Session+CompanyName) - Print Option";
                        break;
                    case "CashSegmentCumulatClientMaster":
                        LFZ = "Cash Segment Client Master - Print Option";
                        break;
                    case "Pan":
                        LFZ = "PAN - Print Option";
                        break;
                    case "FOSegmentCumulatClientMaster":
                        LFZ = "FO Segment Client Master - Print Option";
                        break;
                    case "CashBillWise":
                        LFZ = "Segment Wise - Print Option";
                        break;
                    case "SubStatement":
                        LFZ = "Segment Wise - Print Option";
                        break;
                    case "DerivatiesSubBrokerPositionSc":
                        LFZ = "FO Segment Client Master - Print Option";
                        break;
                    case "DerivativeBillBreakup":
                        LFZ = "Segment Wise - Print Option";
                        break;
                    case "Backend":
                        LFZ = "Segment Wise - Print Option";
                        break;
                    case "BackendFO":
                        LFZ = "Segment Wise - Print Option";
                        break;
                    case "ExchangeWise":
                        LFZ = "Segment Wise - Print Option";
                        break;
                    case "RemiserDownload":
                        LFZ = "Remiser Download";
                        break;
                }
                OpenPrintWindow();
            }
        }

        private void OpenPrintWindow()
        {
            // The code compares the number of items offered with the number selected. When every
            // item is selected the print view gets "All" instead of the joined text. For example,
            // 5 firms with 5 selected gives "All", and 3 selected gives PWZ.Text.
            int lnCount = (PWZ.ItemsSource as IList<FirmMasterEntity>).Count;
            string lcFirmcode = lnCount == this.PWZ.SelectedItems.Count ? "All" : this.PWZ.Text;

            // The same all-or-text rule is applied to exchanges, book types and products. lnCount
            // is reused for each one.
            lnCount = (JWZ.ItemsSource as IList<ExchangeMaster>).Count;
            string lcExchangecode = lnCount == this.JWZ.SelectedItems.Count ? "All" : this.JWZ.Text;

            lnCount = (KWZ.ItemsSource as IList<Booktype>).Count;
            string lcBooktypecode = lnCount == this.KWZ.SelectedItems.Count ? "All" : this.KWZ.Text;

            lnCount = (NWZ.ItemsSource as IList<ProductMaster>).Count;
            string lcProductcode = lnCount == this.NWZ.SelectedItems.Count ? "All" : this.NWZ.Text;

            // The print view gets this control itself, the four code strings, the two settlement
            // texts and the two dates from VWZ and BWZ.
            HFZ = new CashSegmentCumulativeFile(OptionType, (CashSegCumulative)this,
                 lcFirmcode, lcExchangecode, lcBooktypecode, lcProductcode,
                 this.IWZ.Text, this.HWZ.Text, this.VWZ.DateTime, this.BWZ.DateTime, string.Empty);

            // LFZ is the title chosen in SetGOData, so this method expects SetGOData to have
            // created dxNetPrint first.
            dxNetPrint.Title = LFZ;
            dxNetPrint.Top = 0;
            dxNetPrint.Left = 0;
            dxNetPrint.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            dxNetPrint.ResizeMode = ResizeMode.NoResize;
            dxNetPrint.SizeToContent = SizeToContent.WidthAndHeight;
            dxNetPrint.HorizontalAlignment = HorizontalAlignment.Left;
            dxNetPrint.VerticalAlignment = VerticalAlignment.Center;
            dxNetPrint._CurrMyButton = HFZ.OIZ;
            dxNetPrint.Content = HFZ;
            // ShowDialog blocks until the user closes the print window.
            dxNetPrint.ShowDialog();
            dxNetPrint.Closed += new EventHandler(delegate
            {
                dxNetPrint = null;
            });
        }

        private void NetPosPrint()
        {
            // Printing from here means running the same client fetch as GetData.
            GetData();
        }

        // Method to get List of clients based on the selected criteria
        private void GetData()
        {
            // The timer is started before the request is built, and the completion handlers run
            // later.
            ShowTimer = true;
            SetOptionData(OptionType);
            _ClientFilter = tcScripFilter = String.Empty;
            LDZ = new CashSegListParam();
            LDZ.tnEntireExchange = tnEntireExchange;
            // A code is sent only when the matching "entire" flag is 0. With the flag at 1, the
            // exchange and the book type go as empty strings. The book type code comes from ZFZ,
            // not from KWZ's text.
            LDZ.tcEXchangeCode = LDZ.tnEntireExchange == 0 ? this.JWZ.Text : "";
            LDZ.tnEntirebooktype = tnBookType;
            LDZ.tcBooktypeCode = LDZ.tnEntirebooktype == 0 ? ZFZ : "";

            // int.Parse and DateTime.Parse throw on text they cannot parse. ShowData checks the
            // settlement texts with TryParse before it calls FetchData.
            LDZ.tnStartsettlement = int.Parse(IWZ.Text);
            LDZ.tnEndsettlement = int.Parse(HWZ.Text);
            LDZ.tdStartdate = DateTime.Parse(VWZ.DisplayText);
            LDZ.tdEnddate = DateTime.Parse(BWZ.DisplayText);
            LDZ.tnIgnorefirmnumber = 1;
            LDZ.tnDatasessionid = 0;
            LDZ.tcBackend = "EBC";
            LDZ.tcMainstring = LDZ.tcSubstring = LDZ.tchavingfilter = LDZ.tcCashTransactiontype = LDZ.tcFoTransactiontype = LDZ.tcProductfilter = string.Empty;
            LDZ.tnIgnoreexchange = 0;
            LDZ.tlIgnorebroughtforward = false;
            // SelectedItemValue must be a FirmMasterEntity. Only its CUSERFIRMCODE is passed as
            // the firm filter.
            LDZ.tcFirmFilter = (PWZ.SelectedItemValue as FirmMasterEntity).CUSERFIRMCODE;
            LDZ.tnIgnoreExtra = 0;
            LDZ.tnMarkethistory = 0;
            LDZ.tdMarketDate = DateTime.Parse(SWZ.DisplayText);
            LDZ.OptType = OptionType;
            LDZ.tnAngleselection = objClientListCriteria.AngleSelection;

            // CDZ keeps the criteria object that this request was sent with.
            CDZ = objClientListCriteria;
            DO = ServiceProxy.GetReportDataService();

            // Remiser and Pan send the criteria and parameter objects whole and return early.
            // ExchangeWise uses the query service. DerivativeBackend and every other option call
            // the report service with the parameter fields listed one by one.
            if (OptionType == "Remiser" || OptionType == "Pan")
            {
                DO.GetCashSegmentReportAllClientsAsync(objClientListCriteria, LDZ);
                DO.GetCashSegmentReportAllClientsCompleted += new EventHandler<GetCashSegmentReportAllClientsCompletedEventArgs>(_ReportDataProxy_GetCashSegmentReportAllClientsCompleted);
                return;
            }

            if (OptionType == "ExchangeWise")
            {
                FO = ServiceProxy.GetAuthenticationService();
                // ExchangeWise first calls OptionHistoryAsync on the authentication service and
                // then starts the query-service request.
                FO.OptionHistoryAsync("SPRESET","", 431);
                RYZ = ServiceProxy.GetQueryDataService();
                RYZ.GetSubBrokStatementAllClientsAsync(objClientListCriteria, LDZ);
                RYZ.GetSubBrokStatementAllClientsCompleted += new EventHandler<GetSubBrokStatementAllClientsCompletedEventArgs>(_QueryDataProxy_GetSubBrokStatementAllClientsCompleted);
            }
            else if (OptionType == "DerivativeBackend")
            {
                FO = ServiceProxy.GetAuthenticationService();
                FO.OptionHistoryAsync("VIEW", "FETCH CLIENTS", 1006);
                // The last argument becomes 1 when CWZ is checked and 0 when it is unchecked or
                // indeterminate.
                DO.getDerBillBreakupAllClientsAsync(LDZ.tnEntireExchange, LDZ.tcEXchangeCode, LDZ.tnEntirebooktype, LDZ.tcBooktypeCode, LDZ.tnStartsettlement, LDZ.tnEndsettlement, LDZ.tdStartdate,
                                                            LDZ.tdEnddate, LDZ.tnIgnorefirmnumber, LDZ.tnAngleselection, LDZ.tnDatasessionid, LDZ.tcBackend, LDZ.tcMainstring, LDZ.tcSubstring, LDZ.tnIgnoreexchange, LDZ.tchavingfilter, LDZ.tcCashTransactiontype,
                                                            LDZ.tlIgnorebroughtforward, _ClientFilter, LDZ.tnIgnoreExtra, LDZ.tnMarkethistory, LDZ.tdMarketDate, LDZ.tcFirmFilter, LDZ.tcProductfilter, tcScripFilter, CWZ.IsChecked == true ? 1 : 0);
                DO.getDerBillBreakupAllClientsCompleted += new EventHandler<getDerBillBreakupAllClientsCompletedEventArgs>(_ReportDataProxy_getDerBillBreakupAllClientsCompleted);
            }
            else
            {
                // Unlike the derivative call, this call also passes OptType, a fixed 1, PAN and
                // branch fields from LDZ that are not assigned in this method, an empty string,
                // and UWZ's checked state as a bool.
                DO.getCashSegmentAllClientsAsync(LDZ.tnEntireExchange, LDZ.tcEXchangeCode, LDZ.tnEntirebooktype, LDZ.tcBooktypeCode, LDZ.tnStartsettlement, LDZ.tnEndsettlement, LDZ.tdStartdate,
                                                    LDZ.tdEnddate, LDZ.tnIgnorefirmnumber, LDZ.tnAngleselection, LDZ.tnDatasessionid, LDZ.tcBackend, LDZ.tcMainstring, LDZ.tcSubstring, LDZ.tnIgnoreexchange, LDZ.tchavingfilter,
                                                    LDZ.tcCashTransactiontype, LDZ.tlIgnorebroughtforward, _ClientFilter, LDZ.tnIgnoreExtra, LDZ.tnMarkethistory, LDZ.tdMarketDate, LDZ.tcFirmFilter, LDZ.tcProductfilter, tcScripFilter, LDZ.OptType,
                                                    1, LDZ.tcPANNumber, LDZ.tcBranchCode, string.Empty, UWZ.IsChecked == true, CWZ.IsChecked == true ? 1 : 0);
                DO.getCashSegmentAllClientsCompleted += new EventHandler<getCashSegmentAllClientsCompletedEventArgs>(_ReportDataProxy_getCashSegmentAllClientsCompleted);
            }
        }

        private void ShowData()
        {
            // Before any check runs, this resets the grid, marks AFZ true and MFZ false, drops
            // listClients, hides IJZ and QJZ, clears four text fields, and shows and enables KJZ.
            this.AJZ.ItemsSource = null;
            AFZ = true;
            MFZ = false;
            listClients = null;
            this.IJZ.Visibility = this.QJZ.Visibility = Visibility.Collapsed;
            this.IJZ.Text = this.EJZ.Text = this.QJZ.Text = this.KJZ.Text = string.Empty;
            this.KJZ.Visibility = this.EJZ.Visibility = Visibility.Visible;
            this.KJZ.IsEnabled = true;
            var lcmsg = string.Empty;

            // The first blank field in this order decides the message. For example, if both PWZ
            // and NWZ are blank, the user sees "Client Code is required".
            if (string.IsNullOrWhiteSpace(this.PWZ.Text))
                lcmsg = "Client Code";
            else if (string.IsNullOrWhiteSpace(this.JWZ.Text))
                lcmsg = "Exchange Code";
            else if (string.IsNullOrWhiteSpace(this.NWZ.Text))
                lcmsg = "Product Code";
            else if (string.IsNullOrWhiteSpace(this.KWZ.Text))
                lcmsg = "Booktype";

            // Every failure path stops the timer, empties the grid and disables the four action
            // buttons, so no stale results can be exported or printed.
            if (lcmsg != "")
            {
                MyMessageBox myMessageBox = MyMessageHelper.ShowMessage(lcmsg + " is required", null);
                this.ShowTimer = false;
                this.AJZ.ItemsSource = null;
                EnableActionButton(false);
            }
            else
            {
                int fromdate;
                int todate;
                // Both settlement texts must parse as integers. If IWZ fails, HWZ is not parsed at
                // all.
                if (!int.TryParse(this.IWZ.Text, out fromdate) || !int.TryParse(this.HWZ.Text, out todate))
                {
                    MyMessageHelper.ShowMessage("Settlement is required", null);
                    this.ShowTimer = false;
                    this.AJZ.ItemsSource = null;
                    EnableActionButton(false);
                }
                else if (fromdate > todate)
                {
                    MyMessageHelper.ShowMessage("Fromdate is greater than Todate", null);
                    this.ShowTimer = false;
                    this.AJZ.ItemsSource = null;
                    EnableActionButton(false);
                }
                else
                    FetchData();
            }
        }

    }
}
