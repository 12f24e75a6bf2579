/*
 * Collects brokerage query filters (exchange, book type, settlement range, dates, zone, region,
 * branch, firm, product, transaction type) and sends them to query and report services. The result
 * appears in a grid, an Excel export, a print or file output, or a report preview. The OptionType
 * given to the constructor picks the report variant, which sets the grid columns, report number,
 * sort choices and the result list read back. OkClick from the print window and RefreshClick both
 * run OptionSelect, which validates input, builds filter fields and starts an async call. Its
 * completed handler unsubscribes itself, re-enables controls and shows the result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using AppControls;
using DevExpress.Data;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.LayoutControl;
using DevExpress.Xpf.Printing;
using FenraTo.QueryDataProxy;
using Model;
using BriroRex.Reports;
using FenraTo.QueryData.BrokerageDetails;
using System.Windows.Threading;
using FenraTo.AuthenticationProxy;
using FenraTo.ReportDataProxy;


namespace FenraTo.QueryData.BrokerageDetails
{
    /// <summary>
    /// Interaction logic for ClientWiseBrokerage.xaml
    /// </summary>
    public partial class ClientWiseBrokerage : BaseControl, IBaseControl
    {
        #region varible Declaration

        /// <summary>
        /// Search window shared by the range pick and the UDS pick. Its columns are rebuilt by
        /// GridUDSRangeColumnGenerator before each Show. Its SearchDone, RadioButtonChecked and
        /// Closed events are wired once in BaseControl_Loaded and removed in Dispose.
        /// </summary>
        private LDSearchWindow gcUds = new LDSearchWindow();
        private LayoutSC lcLayout = new LayoutSC();

        /// <summary>
        /// Master lists kept from getBrokergeDetailsCompleted. DataSelection uses them to cascade
        /// zone to region to branch, and exchange to book type, when popups close.
        /// </summary>
        List<Booktype> _BookType;
        List<GetRegionMaster> _Regioncode;
        List<GetBranchMaster> _Branchcode;
        List<GetZonalMaster> _ZonalMaster;
        List<ProductMaster> _prodMaster;
        List<ExchangeMaster> _ExchangMaster;

        /// <summary>
        /// Report number set by ChangeOption from OptionType. ExcelClick, FillPrintOption and the
        /// report preview parameters all branch on it, so it must be set before any of them run.
        /// </summary>
        string lcReportNo = string.Empty;
        string lcCodeHeading = string.Empty;
        string lcNameHeading = string.Empty;

        List<tbllds> lstShortcutInfo = new List<tbllds>();

        /// <summary>
        /// Each "entire" field is 1 when the matching filter covers everything and 0 when a filter
        /// string is sent. OptionSelect sets them from the enabled state of the matching control
        /// just before the service call.
        /// </summary>
        int lnEntireZone = 0;
        int lnEntireRegion = 0;
        int lnEntireBranch = 0;
        int tnEntireExchange = 0;
        int tnEntireproduct = 0;
        string OptionType = string.Empty;
        /// <summary>
        /// Filter strings sent to the service and reused afterwards by ExcelClick and the preview
        /// handler to build headings. An empty value there means "All ...", so these fields must be
        /// cleared whenever their "entire" flag is set.
        /// </summary>
        string lcZoneFilter = string.Empty;
        string lcRegionFilter = string.Empty;
        string lcBranchFilter = string.Empty;
        string lcExchangeFilter = string.Empty;
        string lcFirmFilter = string.Empty;
        string lcProductFilter = string.Empty;
        string lcBooktypeFilter = string.Empty;
        string tcSubString = string.Empty;
        string tcTransactiontype = string.Empty;
        string tcMainString = string.Empty;
        string lcReportSelect = string.Empty;
        /// <summary>
        /// tnDatasessionid, tcDbfalias and tcSubString are never assigned after declaration in this
        /// class. They are passed to the service as 0 and empty strings.
        /// </summary>
        int tnDatasessionid = 0;
        int tnIgnorefirmnumber = 0;
        int tnStartsettlement = 0;
        int tnEndSettlement = 0;
        int tnEntirebooktype = 1;
        /// <summary>
        /// Numeric selector sent with every query. OptionSelect derives it from OptionType, for
        /// example BrokerageD339 gives 5 and BrokerageD346 gives 2.
        /// </summary>
        int tnAngleselection = 0;
        public string lcIudsstring = string.Empty;
        /// <summary>
        /// Each chk*Flag is true when the user has turned off the matching "entire" checkbox, so
        /// the specific selector must be enabled. CheckEditClick reads these flags to restore
        /// enabled states after TextDisable switched everything off.
        /// </summary>
        bool chkExchFlag = false;
        bool chkBookFlag = false;
        bool chkProdFlag = false;
        bool chkRegionFlag = false;
        bool chkZoneFlag = false;
        bool chkBranchFlag = false;
        /// <summary>
        /// FirmFlag is only set here, so CheckEditClick always re-enables cbcFirm and ExcelClick
        /// always writes the firm combo text.
        /// </summary>
        bool FirmFlag = true;
        string lcMainHeading = string.Empty;
        string tcDbfalias = string.Empty;
        /// <summary>
        /// Sort or output keyword sent to the service. OkClick fills it from OptionType, the order
        /// combo, chkAscending, radAlpha and radCode, for example "DatewiseAsc" or "Alpha".
        /// </summary>
        string tnReportOutput = string.Empty;
        /// <summary>
        /// SQL fragment that narrows the query to chosen accounts or scrips. OkClick builds it,
        /// OptionSelect clears it for "Screen" runs, and chkAccount_Checked clears it when all
        /// accounts are chosen.
        /// </summary>
        string lcUdsSelection = string.Empty;
        /// <summary>
        /// Codes (OOWNCODE) behind the names shown in ctxtRange and ctxtRangeTo. gcUds_SearchDone
        /// fills them and OkClick uses them for the range comparison.
        /// </summary>
        string ctxtRangeCodeFrom = string.Empty;
        string ctxtRangeCodeTo = string.Empty;


        /// <summary>
        /// Service clients are created anew for each request. Dispose detaches handlers from
        /// whichever instances are still held and aborts them.
        /// </summary>
        QueryDataServiceClient loWebSrv = null;
        ReportDataServiceClient loRptBrokSrv = null;
        AuthenticationServiceClient _Proxyauthentctn = null;

        #endregion

        #region new declaration

        /// <summary>
        /// Modal print window hosting lyoutCtrl1. PrintClick creates it and dxNetPrint_Closed sets
        /// it back to null. OptionSelect closes it before a print or preview call.
        /// </summary>
        public MyDxWindow dxNetPrint = null;
        SearchBox grdColumnGenerate = new SearchBox();
        /// <summary>
        /// Parallel pipe-delimited column specs filled by the grid generators. Position n in each
        /// string describes column n: header, bound field, width, data type code, visibility Y/N
        /// and summary Y/N.
        /// </summary>
        string lcFieldHeader = string.Empty;
        string lcFieldName = string.Empty;
        string lnColumnWidth = string.Empty;
        string lcDataType = string.Empty;
        string lcColumnVisible = string.Empty;
        string lcColumnSummary = string.Empty;
        /// <summary>
        /// Set by Form_Keydown to whether Ctrl was held when the key went down.
        /// </summary>
        bool Control = false;
        #endregion

        #region Constructor

        /// <summary>
        /// Only stores the report variant. Column layout, headings and master data are built later
        /// in BaseControl_Loaded, so OptionType must be set here before Loaded fires.
        /// </summary>
        public ClientWiseBrokerage(string pOptionType)
        {
            InitializeComponent();
            // The search button's OK action runs the same path as a mouse click on it, OkClick.
            butSearch.OkFunc = () => { OkClick(); return true; };
            ShortCutBind();
            _CurrActionControl = BtnBasic;
            OptionType = pOptionType;

        }

        #endregion

        #region Key Events

        /// <summary>
        /// K without Ctrl hides the shortcut-key panel that InfoClick shows. Any other key, or K
        /// with Ctrl, is ignored here.
        /// </summary>
        private void Form_Keydown(object sender, KeyEventArgs e)
        {
            if ((Keyboard.Modifiers & ModifierKeys.Control) != 0)//Control Key Is Pressesd.
                Control = true;
            else
                Control = false;

            if (!Control)
            {
                switch (e.Key)
                {
                    case Key.K:
                        ShowShortcutKeyInfo = false;
                        ShowShortCuts = false;
                        break;
                }
            }
        }

        #endregion
        #region Help Click
        void InfoClick()
        {
            ShowShortcutKeyInfo = true;
        }
        #endregion

        #region Check Event for Exchange,Booktype,product

        /// <summary>
        /// Handles both states of the entire-exchange box; Dispose unsubscribes it from Checked and
        /// Unchecked. Checking it locks the exchange, book type and settlement inputs and forces
        /// entire book type on. Unchecking frees them and clears entire book type so a book type
        /// can be picked.
        /// </summary>
        private void chkEntireExch_Checked(object sender, RoutedEventArgs e)
        {
            if (chkEntireExch.IsChecked == true)
            {
                cbcExchange.IsEnabled = false;
                cbcBookType.IsEnabled = false;
                chkEntireBookType.IsChecked = true;
                chkEntireBookType.IsReadOnly = true;
                spnSettlement.IsEnabled = false;
                spnSettlementTo.IsEnabled = false;
                chkExchFlag = false;
            }
            else if (chkEntireExch.IsChecked == false)
            {
                cbcExchange.IsEnabled = true;
                chkEntireBookType.IsReadOnly = false;
                spnSettlement.IsEnabled = true;
                spnSettlementTo.IsEnabled = true;
                chkEntireBookType.IsChecked = false;
                chkExchFlag = true;
            }
        }

        /// <summary>
        /// Checking entire book type disables the book type selector. The flag records that it must
        /// stay disabled after CheckEditClick.
        /// </summary>
        private void chkEntireBookType_Checked(object sender, RoutedEventArgs e)
        {
            if (chkEntireBookType.IsChecked == true)
            {
                cbcBookType.IsEnabled = false;
                chkBookFlag = false;
            }
        }

        /// <summary>
        /// When all exchanges are selected, the entire-book-type box is put straight back to
        /// checked, so book types can only be narrowed once a specific exchange is chosen.
        /// Otherwise the book type combo is enabled.
        /// </summary>
        private void chkEntireBookType_Unchecked(object sender, RoutedEventArgs e)
        {
            if (chkEntireExch.IsChecked == true)
            {
                chkEntireBookType.IsEnabled = true;
                chkEntireBookType.IsChecked = true;
            }
            else
                cbcBookType.IsEnabled = true;
            chkBookFlag = true;
        }

        /// <summary>
        /// Serves both states, as Dispose shows. Checking entire product resets the product combo
        /// to its first item and disables it; unchecking enables it.
        /// </summary>
        private void chkProduct_Checked(object sender, RoutedEventArgs e)
        {
            if (chkProduct.IsChecked == true)
            {
                cbcProdCat.IsEnabled = false;
                cbcProdCat.SelectedIndex = 0;
                chkProdFlag = false;
            }
            else if (chkProduct.IsChecked == false)
            {
                cbcProdCat.IsEnabled = true;
                chkProdFlag = true;
            }
        }
        #endregion

        #region Checked Event for Branch Zone Region

        /// <summary>
        /// Serves both Checked and Unchecked. The lookup's enabled state becomes the source of
        /// truth in OptionSelect: disabled means every branch, enabled means the lookup text is
        /// sent as the branch filter.
        /// </summary>
        private void chkBranch_Checked(object sender, RoutedEventArgs e)
        {
            if (chkBranch.IsChecked == true)
            {
                leBranch.IsEnabled = false;
                chkBranchFlag = false;
            }
            else if (chkBranch.IsChecked == false)
            {
                leBranch.IsEnabled = true;
                chkBranchFlag = true;
            }
        }

        /// <summary>
        /// Selecting all zones before disabling keeps the zone combo text complete, which
        /// DataSelection uses when cascading regions and branches.
        /// </summary>
        private void chkZone_Checked(object sender, RoutedEventArgs e)
        {
            if (chkZone.IsChecked == true)
            {
                cbcZone.SelectAllItems();
                cbcZone.IsEnabled = false;
                chkZoneFlag = false;
            }
            else if (chkZone.IsChecked == false)
            {
                cbcZone.IsEnabled = true;
                chkZoneFlag = true;
            }
        }
        /// <summary>
        /// Checking "entire region" disables the region lookup and rebuilds the branch list from
        /// the current regions. For each region, NSelect is cleared and branches with the same
        /// CROCODE are added. The accumulated list becomes the branch source after each pass, and
        /// the branch text shows the first branch or, when none match, the first region code.
        /// </summary>
        private void chkRegion_Checked(object sender, RoutedEventArgs e)
        {
            leRegion.IsEnabled = false;
            chkRegionFlag = false;

            if (!string.IsNullOrWhiteSpace(leRegion.ItemsSource.ToString()))
            {

                List<GetBranchMaster> lstBranch = new List<GetBranchMaster>();

                foreach (var item in leRegion.ItemsSource as IEnumerable<GetRegionMaster>)
                {
                    item.NSelect = false;
                    lstBranch.AddRange(_Branchcode.Where(obj => obj.CROCODE == item.CROCODE).ToList());
                    leBranch.ItemsSource = lstBranch;
                    leBranch.Text = lstBranch.Count > 0 ? lstBranch.First().BRANCHCODE : _Regioncode.FirstOrDefault().CROCODE;
                }
            }
        }

        /// <summary>
        /// Re-enables the region lookup; the branch list built while it was checked is left as is.
        /// </summary>
        private void chkRegion_Unchecked(object sender, RoutedEventArgs e)
        {
            leRegion.IsEnabled = true;
            chkRegionFlag = true;

        }



        #endregion

        #region SelectedIndexChanged for Zone,Region,Branch,Exchange
        /// <summary>
        /// Each of these hands the current selection to DataSelection, which refills the dependent
        /// lookups from the stored master lists. Zone changes reach region and branch, region
        /// reaches branch, and exchange reaches book type.
        /// </summary>
        private void cbcZone_PopupClosed(object sender, ClosePopupEventArgs e)
        {
            DataSelection.cbcZoneSelectedValue(cbcZone, leRegion, _Regioncode, _Branchcode, leBranch, _ZonalMaster);
        }

        private void leRegion_PopupClosed(object sender, ClosePopupEventArgs e)
        {
            DataSelection.leRegionPopupClosed(leBranch, leRegion, _Branchcode, _Regioncode);
        }

        private void cbcZone_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            DataSelection.cbcZoneSelectedValue(cbcZone, leRegion, _Regioncode, _Branchcode, leBranch, _ZonalMaster);
        }

        private void leBranch_PopupClosed(object sender, ClosePopupEventArgs e)
        {
            DataSelection.leBranchPopupClosed(leBranch, leRegion, _Branchcode);
        }

        private void cbcExchange_PopupClosed(object sender, ClosePopupEventArgs e)
        {
            DataSelection.cbcExchangeSelectedValue(cbcExchange, cbcBookType, _BookType);
        }
        #endregion

        #region PopUp Events

        /// <summary>
        /// Focus is deferred so it lands after the popup content is shown.
        /// </summary>
        private void ClientBrokFile_Opened(object sender, EventArgs e)
        {
            this.DelayedExecute(() =>
            {
                cboOutPut.Focus();
            });
        }

        /// <summary>
        /// Closing the file popup restores the checkboxes and print options that OptionSelect and
        /// OkClick disabled.
        /// </summary>
        private void ClientBrokFile_Closed(object sender, EventArgs e)
        {
            TextEnable();
            DosEnableDisable(true);
        }

        #endregion

        #region Base Control Events
        /// <summary>
        /// Detaching itself first makes this setup run only once, even if the control is loaded
        /// again. The order matters: toolbar actions and search-window events are wired before
        /// FillDetails starts the master-data request.
        /// </summary>
        private void BaseControl_Loaded(object sender, RoutedEventArgs e)
        {
            Loaded -= BaseControl_Loaded;
            ShowTimer = true;
            CrudNavigation();

            gcUds.RadioButtonChecked += gc_RadioButtonChecked;
            gcUds.SearchDone += gcUds_SearchDone;
            gcUds.Closed += gcUds_Closed;
            GridColumnGenerator();
            FillDetails();

        }

        /// <summary>
        /// Returns focus to the output combo after the search window closes.
        /// </summary>
        void gcUds_Closed(object sender, EventArgs e)
        {
            cboOutPut.Focus();

        }
        private void butSearch_Click(object sender, MouseButtonEventArgs e)
        {
            OkClick();
        }


        #endregion

        # region shortcut

        /// <summary>
        /// Rows for the shortcut-key help grid. Each row holds an action, its key chord and a
        /// description.
        /// </summary>
        private void ShortCutBind()
        {
            lstShortcutInfo.Add(new tbllds { STr1 = "Excel", STr2 = "Ctrl + X", STr3 = "Export to Excel" });
            lstShortcutInfo.Add(new tbllds { STr1 = "Print File", STr2 = "Ctrl + P", STr3 = "Print Data" });
            lstShortcutInfo.Add(new tbllds { STr1 = "Refresh", STr2 = "Ctrl + R", STr3 = "Refresh Data" });
            ShortcutKeyInfo.FillGrid(lstShortcutInfo, true);
        }
        #endregion

        /// <summary>
        /// Restores enabled states after a query finishes, since TextDisable disabled every
        /// prefixed filter control. Each selector comes back enabled only if its flag says its
        /// "entire" box is off. Exchange and both settlement spinners share chkExchFlag. The dates
        /// are always re-enabled.
        /// </summary>
        public void CheckEditClick()
        {
            if (chkExchFlag == true)
            {
                cbcExchange.IsEnabled = true;
                spnSettlement.IsEnabled = true;
                spnSettlementTo.IsEnabled = true;

            }
            else
            {
                cbcExchange.IsEnabled = false;
                spnSettlement.IsEnabled = false;
                spnSettlementTo.IsEnabled = false;
            }
            if (chkBookFlag == true)
            {
                cbcBookType.IsEnabled = true;
            }
            else
            {
                cbcBookType.IsEnabled = false;
            }
            if (chkZoneFlag == true)
            {
                cbcZone.IsEnabled = true;
            }
            else
            {
                cbcZone.IsEnabled = false;
            }
            if (FirmFlag == true)
            {
                cbcFirm.IsEnabled = true;
            }
            else
            {
                cbcFirm.IsEnabled = false;
            }
            if (chkProdFlag == true)
            {
                cbcProdCat.IsEnabled = true;
            }
            else
            {
                cbcProdCat.IsEnabled = false;
            }
            if (chkBranchFlag == true)
            {
                leBranch.IsEnabled = true;
            }
            else
            {
                leBranch.IsEnabled = false;
            }
            if (chkRegionFlag == true)
            {
                leRegion.IsEnabled = true;
            }
            else
            {
                leRegion.IsEnabled = false;
            }

            ddpFromDate.IsEnabled = true; ;
            ddpToDate.IsEnabled = true;

        }

        # region Combobox Key event
        /// <summary>
        /// Space toggles the popup of a focused ComboBoxEdit: open closes it and closed opens it.
        /// Dispose shows this handler is attached to the combos and to leRegion.
        /// </summary>
        void ComboBoxKeyEvent(object sender, KeyEventArgs e)
        {
            Control ctrl = (Control)sender;

            if (e.Key == Key.Space)
            {
                if (ctrl is ComboBoxEdit)
                {
                    ComboBoxEdit cbc = (ComboBoxEdit)ctrl;
                    if (cbc.IsPopupOpen == true)
                        cbc.ClosePopup();
                    else
                        cbc.ShowPopup();
                }

                if (ctrl is LookUpEditBase)
                {
                    LookUpEditBase cbc = (LookUpEditBase)ctrl;
                    if (cbc.IsPopupOpen == true)
                        cbc.ShowPopup();
                    else
                        cbc.ClosePopup();
                }
            }
        }
        #endregion

        /// <summary>
        /// Validates filters, converts control state into the filter fields and starts one of three
        /// async calls chosen by UserState: "Print" for the DOS/file path, "Screen" for the grid,
        /// "Preview" for the report service. On a validation failure the grid is cleared and
        /// nothing is sent.
        /// </summary>
        public void OptionSelect(string UserState, string lcReportType = "")
        {
            string lcflagString = string.Empty;
            // Screen refreshes ignore any account range or UDS fragment from the print window and
            // query all accounts.
            if (UserState == "Screen")
                lcUdsSelection = string.Empty;

            int tnCopies = 0;
            string tcFileName = ctxtFilename.Text;
            // Convert.ToInt16 throws if the copies value is outside the Int16 range.
            tnCopies = Convert.ToInt16(spnCopies.Value);
            // Only the first empty enabled selector is reported, in this order: zone, region,
            // branch, firm, exchange, product, book type, transaction type. If zone and firm are
            // both empty, only "Zone cannot be left empty" appears. Disabled selectors are skipped
            // because a disabled selector means "all".
            if (string.IsNullOrWhiteSpace(cbcZone.Text) && cbcZone.IsEnabled)
            {
                lcflagString = "Zone";
            }
            else if (string.IsNullOrWhiteSpace(leRegion.Text) && leRegion.IsEnabled)
            {
                lcflagString = "Region";
            }
            else if (string.IsNullOrWhiteSpace(leBranch.Text) && leBranch.IsEnabled)
            {
                lcflagString = "Branch";
            }
            else if (string.IsNullOrWhiteSpace(cbcFirm.Text) && cbcFirm.IsEnabled)
            {
                lcflagString = "Firm";
            }
            else if (string.IsNullOrWhiteSpace(cbcExchange.Text) && cbcExchange.IsEnabled)
            {
                lcflagString = "Exchange";
            }
            else if (string.IsNullOrWhiteSpace(cbcProdCat.Text) && cbcProdCat.IsEnabled)
            {
                lcflagString = "Product";

            }
            else if (string.IsNullOrWhiteSpace(cbcBookType.Text) && cbcBookType.IsEnabled)
            {
                lcflagString = "Booktype";
            }
            else if (string.IsNullOrWhiteSpace(cbcTransactionType.Text) && cbcTransactionType.IsEnabled)
            {
                lcflagString = "Transaction Type";
            }

            if (lcflagString != string.Empty)
            {
                MyMessageHelper.ShowMessage(lcflagString + " cannot be left empty", null);
                ShowTimer = false;
                grConClientBrokData.ItemsSource = null;
                DosEnableDisable(true);
            }
            else
            {
                // Maps the report variant to the selector sent to the service. An OptionType
                // outside this list keeps the previous value, 0 on first use.
                if (OptionType == "BrokerageD339")
                {
                    tnAngleselection = 5;
                }
                else if (OptionType == "BrokerageD340")
                {
                    tnAngleselection = 4;
                }
                else if (OptionType == "SubBrokerW1284")
                {
                    tnAngleselection = 1;
                }
                else if (OptionType == "BrokerageD341")
                {
                    tnAngleselection = 3;
                }
                else if (OptionType == "BrokerageD343")
                {
                    tnAngleselection = 1;
                }
                else if (OptionType == "BrokerageD346")
                {
                    tnAngleselection = 2;
                }

                // int.Parse throws on empty or non-numeric spinner text. FillDetails seeds both
                // from the company settlement number.
                tnStartsettlement = int.Parse(spnSettlement.Text);
                tnEndSettlement = int.Parse(spnSettlementTo.Text);

                if (chkEntireExch.IsChecked == true)
                {
                    tnEntireExchange = 1;
                    lcExchangeFilter = string.Empty;
                }
                // With specific book types, each selected item contributes its GroupCode and
                // BookType. Picking (G1, B1) and (G2, B2) gives "G1,G2|B1,B2": exchanges before
                // the bar, book types after, in matching order. With nothing selected the filter
                // stays empty.
                if (chkEntireBookType.IsChecked == true)
                {
                    tnEntirebooktype = 1;
                    lcBooktypeFilter = string.Empty;
                }
                else
                {
                    tnEntirebooktype = 0;

                    string tcExch = string.Empty;
                    string tcBooktype = string.Empty;
                    string tcBookexch = string.Empty;

                    for (int lnCount = 0; lnCount <= cbcBookType.SelectedItems.Count - 1; lnCount++)
                    {
                        string tcExchForBook = ((Booktype)cbcBookType.SelectedItems[lnCount]).GroupCode;
                        string tcBooktypeForBook = ((Booktype)cbcBookType.SelectedItems[lnCount]).BookType;
                        tcExch = tcExch + tcExchForBook + ",";
                        tcBooktype = tcBooktype + tcBooktypeForBook + ",";

                    }
                    if (tcExch.Length > 0)
                        tcBookexch = tcExch.Substring(0, tcExch.Length - 1) + "|" + tcBooktype.Substring(0, tcBooktype.Length - 1);
                    lcBooktypeFilter = tcBookexch;
                }
                // Zone and region are judged by the combo's enabled state, not by the checkbox.
                // The combo text is sent as the filter, so a multi-select shows up as the combo's
                // joined text.
                if (cbcZone.IsEnabled == false)
                {
                    lnEntireZone = 1;
                    lcZoneFilter = string.Empty;
                }
                else if (cbcZone.IsEnabled == true)
                {
                    lnEntireZone = 0;
                    lcZoneFilter = cbcZone.Text;
                }
                if (leRegion.IsEnabled == false)
                {
                    lnEntireRegion = 1;
                    lcRegionFilter = string.Empty;
                }
                else if (leRegion.IsEnabled == true)
                {
                    lnEntireRegion = 0;
                    lcRegionFilter = leRegion.Text;
                }
                // Branch and exchange are decided together. A disabled exchange combo means every
                // exchange, whatever the branch state. When the branch lookup is enabled, its text
                // becomes the branch filter. When it is disabled, lcBranchFilter keeps its
                // previous value.
                if (leBranch.IsEnabled == false && cbcExchange.IsEnabled == false)
                {
                    lnEntireBranch = 1;
                    tnEntireExchange = 1;
                }
                else if (leBranch.IsEnabled == false && cbcExchange.IsEnabled == true)
                {
                    lnEntireBranch = 1;
                    tnEntireExchange = 0;
                    lcExchangeFilter = cbcExchange.Text;
                }
                else if (leBranch.IsEnabled == true)
                {
                    if (cbcExchange.IsEnabled == true)
                    {
                        lnEntireBranch = 0;
                        tnEntireExchange = 0;
                        lcExchangeFilter = cbcExchange.Text;
                        lcBranchFilter = leBranch.Text;
                    }
                    else
                    {
                        lnEntireBranch = 0;
                        lcBranchFilter = leBranch.Text;
                    }
                }
                // tnIgnorefirmnumber is 1 only when the chosen firm differs from the current
                // company's firm. A disabled firm combo sends 0 and an empty firm filter.
                if (cbcFirm.IsEnabled == false)
                {
                    tnIgnorefirmnumber = 0;
                    lcFirmFilter = string.Empty;
                }
                else if (cbcFirm.IsEnabled == true)
                {
                    // SelectedItemValue is expected to be a FirmMasterEntity. The firm list is
                    // loaded in getBrokergeDetailsCompleted.
                    FirmMasterEntity firmmaster = cbcFirm.SelectedItemValue as FirmMasterEntity;
                    if (firmmaster.CUSERFIRMCODE == CurrentCompany.Firmnumber)
                        tnIgnorefirmnumber = 0;
                    else
                        tnIgnorefirmnumber = 1;
                    lcFirmFilter = firmmaster.CUSERFIRMCODE;
                }
                // Selected product codes are joined with commas. Products 3 and 7 give
                // lcProductFilter "3,7" and lcIudsstring "And nProductcode in(3,7)". Screen and
                // preview calls receive both, while the print call receives only the code list.
                if (cbcProdCat.IsEnabled == false)
                {
                    tnEntireproduct = 1;
                    lcIudsstring = string.Empty;
                    lcProductFilter = string.Empty;
                }
                else if (cbcProdCat.IsEnabled == true)
                {
                    tnEntireproduct = 0;
                    string LcProductString = string.Empty;
                    string LcProductFilter = string.Empty;
                    for (int lnCount = 0; lnCount <= cbcProdCat.SelectedItems.Count - 1; lnCount++)
                    {
                        int tcproduct = ((ProductMaster)cbcProdCat.SelectedItems[lnCount]).NPRODUCTCODE;

                        LcProductString = LcProductString + tcproduct + ",";
                    }
                    if (LcProductString.Length > 0)
                        LcProductFilter = LcProductString.Substring(0, LcProductString.Length - 1);
                    lcIudsstring = "And nProductcode in(" + LcProductFilter + ")";
                    lcProductFilter = LcProductFilter;
                }

                DateTime tdFromDate = DateTime.Parse(ddpFromDate.DisplayText);
                DateTime tdToDate = DateTime.Parse(ddpToDate.DisplayText);

                // Days is negative only when To is before From, so equal dates pass.
                if ((tdToDate - tdFromDate).Days < 0)
                {
                    MyMessageHelper.ShowMessage("From Date cannot be greater than To Date", null);
                    grConClientBrokData.ItemsSource = null;

                }
                else if (tnStartsettlement > tnEndSettlement)
                {
                    MyMessageHelper.ShowMessage("Settlement From No. cannot be greater than End No.", null);
                    grConClientBrokData.ItemsSource = null;
                }
                else
                {
                    // Helper.DateCheck bounds the dates to the company's start and end dates. On
                    // failure the method returns silently with controls still enabled.
                    if (Helper.DateCheck(ddpFromDate, ddpToDate, CurrentCompany.Startdate, CurrentCompany.Enddate) == false)
                        return;

                    DateTime fdate = DateTime.Parse(ddpFromDate.DisplayText);
                    DateTime tdate = DateTime.Parse(ddpToDate.DisplayText);

                    // All prefixed filter controls are locked while the request runs. Each
                    // completed handler undoes this with TextEnable and CheckEditClick.
                    TextDisable();


                    ddpFromDate.IsEnabled = spnSettlementTo.IsEnabled = spnSettlement.IsEnabled = ddpToDate.IsEnabled = false;



                    loWebSrv = ServiceFactory.CreateQueryDataClient();

                    // The print path passes the print window's file name, copies and
                    // lcReportSelect. loWebSrv1_getDosFileCompleted hands the returned file to
                    // PrintFactory.
                    if (UserState == "Print")
                    {
                        ShowTimer = true;
                        dxNetPrint.Close();
                        loWebSrv.getDosFileAsync(tnEntireExchange, lcExchangeFilter, tnEntirebooktype, lcBooktypeFilter,
                       tnStartsettlement, tnEndSettlement, tdFromDate, tdToDate,
                       tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, CurrentCompany.BackEnd, tcDbfalias, lcUdsSelection, tcSubString
                       , cbcTransactionType.Text, lnEntireZone, lcZoneFilter, lnEntireRegion, lcRegionFilter, lnEntireBranch, lcBranchFilter, lcFirmFilter, lcProductFilter, tcFileName,
                       tnCopies, CurrentCompany.Companyname, tnReportOutput,CurrentCompany.CRUNDATE, CurrentCompany.CRUNTIME, lcReportNo, lcReportSelect, tnEntireproduct, lcProductFilter, OptionType, UserState);

                        loWebSrv.getDosFileCompleted += loWebSrv1_getDosFileCompleted;
                    }
                    else if (UserState == "Screen")
                    {
                        ShowTimer = true;
                        grConClientBrokData.ItemsSource = null;
                        loWebSrv.getBrokerageAsync(tnEntireExchange, lcExchangeFilter, tnEntirebooktype, lcBooktypeFilter,
                             tnStartsettlement, tnEndSettlement, fdate, tdate, tnIgnorefirmnumber, tnAngleselection,
                              tnDatasessionid, CurrentCompany.BackEnd, tcDbfalias,
                              lcIudsstring, lcUdsSelection,
                              cbcTransactionType.Text, lnEntireZone, lcZoneFilter, lnEntireRegion, lcRegionFilter,
                              lnEntireBranch, lcBranchFilter, lcFirmFilter, tnReportOutput, tnEntireproduct, lcProductFilter, OptionType, UserState);
                        loWebSrv.getBrokerageCompleted += loWebSrv_getBrokerageCompleted;
                    }
                    else if (UserState == "Preview")
                    {
                        ShowTimer = true;
                        dxNetPrint.Close();

                        loRptBrokSrv = ServiceFactory.CreateReportDataClient();
                        loRptBrokSrv.getBrokerageAsync(tnEntireExchange, lcExchangeFilter, tnEntirebooktype, lcBooktypeFilter,
                          tnStartsettlement, tnEndSettlement, fdate, tdate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, CurrentCompany.BackEnd,
                          tcDbfalias, lcUdsSelection, lcIudsstring,
                          cbcTransactionType.Text, lnEntireZone, lcZoneFilter, lnEntireRegion, lcRegionFilter, lnEntireBranch,
                          lcBranchFilter, lcFirmFilter, tnReportOutput, tnEntireproduct, lcProductFilter, OptionType, UserState);

                        loRptBrokSrv.getBrokerageCompleted += loRptBrokSrv_getBrokerageCompleted;
                    }
                }
            }
        }


        #region Methods

        /// <summary>
        /// Closing the data search window also closes the shared search window.
        /// </summary>
        public void SrchData_Closed(object sender, EventArgs e)
        {
            gcUds.Close();
        }

        /// <summary>
        /// Applies the picks from the search window. In range mode the first pick fills the From
        /// name and code and the next fills To. In UDS mode the picked codes are merged into
        /// ctxtUdsSelection. A cancelled search changes nothing.
        /// </summary>
        private void gcUds_SearchDone(bool completedWork)
        {
            if (completedWork)
            {
                if (radRange.IsChecked == true)
                {
                    ClientEntity item = gcUds.GridControl.SelectedItem as ClientEntity;

                    if (ctxtRange.Text == string.Empty)
                    {
                        ctxtRange.Text = item.FIBSACCT;
                        ctxtRangeCodeFrom = item.OOWNCODE;
                    }
                    else if (ctxtRange.Text != null)
                    {
                        // string.Compare here is culture-sensitive. If From is "BETA" and the new
                        // pick is "ALPHA", Compare returns a positive number, so To is cleared and
                        // the warning is shown.
                        if (string.Compare(ctxtRange.Text, item.FIBSACCT) > 0)
                        {
                            MyMessageHelper.ShowMessage("End Account Name Should be greater than Start Account Name", null);
                            ctxtRangeTo.Text = string.Empty;
                        }
                        else
                        {
                            ctxtRangeTo.Text = item.FIBSACCT;
                            ctxtRangeCodeTo = item.OOWNCODE;
                        }
                    }

                    // Focus is queued on the dispatcher so it lands after the search window has
                    // closed.
                    if (chkAccount.IsChecked == false)
                    {
                        base.Dispatcher.BeginInvoke((Action)(() =>
                        {
                            ctxtRange.Focus();
                        }));
                    }


                }
                else if (radUds.IsChecked == true)
                {
                    // molSelectedItems maps keys to lists of picked rows; every row from every
                    // list is flattened into l first.
                    List<ClientEntity> l = new List<ClientEntity>();
                    string tcqrystr = "";
                    for (Int16 i = 0; i < gcUds.molSelectedItems.Count; i++)
                    {
                        var item = gcUds.molSelectedItems.ElementAt(i);
                        foreach (var subItem in (item.Value as IList<object>))
                        {

                            l.Add(subItem as ClientEntity);
                        }
                    }
                    // A code is appended only if it is not already in the text box. With "C1"
                    // present and C1 and C2 picked, tcqrystr becomes "C2," and the box ends as
                    // "C1,C2". Any unselected row clears the box, so a later pick rebuilds it from
                    // scratch.
                    foreach (ClientEntity p in l)
                    {
                        if (p.NSelect == true)
                        {
                            bool Qrystr = ctxtUdsSelection.Text.Split(',').Contains(p.OOWNCODE);
                            if (Qrystr == false)
                                tcqrystr = tcqrystr + p.OOWNCODE + ",";
                        }
                        else
                        {
                            ctxtUdsSelection.Text = "";
                        }

                    }

                    if (tcqrystr.Length > 0)
                    {

                        string empty = string.Empty;
                        if (ctxtUdsSelection.Text != "")
                        {
                            empty = ctxtUdsSelection.Text + ",";
                        }
                        ctxtUdsSelection.Text = empty + tcqrystr.Substring(0, tcqrystr.Length - 1);

                    }



                }
                gcUds.Close();
                completedWork = false;
                cboOutPut.Focus();
            }
            else
            { }

        }

        /// <summary>
        /// Builds the report document from the model and shows it in a "Report" tab, adding the tab
        /// only if one with that name is not already open.
        /// </summary>
        private void PrintReport(ReportPreviewModel model)
        {
            DocumentPreview tcpreview = new DocumentPreview();
            tcpreview.Model = model;
            model.CreateDocument();

            if (ContainsTab("Report") == false)
                AddTabItem(tcpreview, "Report");
        }

        /// <summary>
        /// Connects the toolbar's refresh, Excel, print and info buttons to this control's
        /// handlers; each returns true after running.
        /// </summary>
        private void CrudNavigation()
        {
            BtnBasic.RefreshFunc = new Func<bool>(() =>
            {
                RefreshClick();
                return true;
            });


            BtnBasic.ExportToExcelFunc = new Func<bool>(() =>
            {
                ExcelClick();
                return true;
            });

            BtnBasic.PrintFunc = new Func<bool>(() =>
            {
                PrintClick();
                return true;
            });
            BtnBasic.InfoFunc = new Func<bool>(() =>
            {
                InfoClick();
                return true;
            });
        }

        /// <summary>
        /// Refresh reruns the query into the grid using the current filter controls.
        /// </summary>
        private void RefreshClick()
        {
            OptionSelect("Screen");

        }

        /// <summary>
        /// Exports the grid to Excel with a header built from the filters of the last query. Zone,
        /// region and branch show the stored filter text, but exchange, product and book type show
        /// the current combo text. Empty filters read "All ...". Exports nothing and shows a
        /// message when the grid has never been filled.
        /// </summary>
        private void ExcelClick()
        {
            string tcAllExchange = (lcExchangeFilter == string.Empty) ? ("All Exchange") : (cbcExchange.Text);
            string tcZone = (lcZoneFilter == string.Empty) ? ("All Zone") : (lcZoneFilter);
            string tcRegion = (lcRegionFilter == string.Empty) ? ("All Region") : (lcRegionFilter);
            string tcBranch = (lcBranchFilter == string.Empty) ? ("All Branch") : (lcBranchFilter);
            string tcProduct = (lcProductFilter == string.Empty) ? ("All Product") : (cbcProdCat.Text);
            string tcBooktype = (lcBooktypeFilter == string.Empty) ? ("All Book Type") : (cbcBookType.Text);
            string tcFirm = (FirmFlag == false) ? ("All Firm") : (cbcFirm.Text);


            int tnStartNumber = int.Parse(spnSettlement.Text);
            int tnEndNumber = int.Parse(spnSettlementTo.Text);
            // The settlement line appears only when a specific exchange was queried.
            string lcSettlement = (lcExchangeFilter == string.Empty) ? ("") : ("Settlement From : " + tnStartNumber + " Settlement To : " + tnEndNumber);

            string lcReportHeaderString = string.Empty;
            string lcExcelFileString = string.Empty;
            string lcExcelSheetString = string.Empty;


            // Report numbers come from ChangeOption. Two of them also log an option-history entry
            // through the authentication service before the export. An unlisted number leaves the
            // header, file and sheet names empty.
            switch (lcReportNo)
            {
                case "91":                      // Client Wise

                    _Proxyauthentctn = ServiceFactory.CreateAuthenticationClient();
                    _Proxyauthentctn.OptionHistoryAsync("MISDetail", "Client Wise Brokerage - Excel Click", 340);

                    lcReportHeaderString = "ClientWise Brokerage Details for the Financial Year: " + CurrentCompany.FinancialYear + "|";
                    lcExcelFileString = "ClientWiseBrok.xml";
                    lcExcelSheetString = "Clientwise Brokerage";
                    break;

                case "408":                      // Scrip Wise

                    lcReportHeaderString = "Scripwise Brokerage Details for the Financial Year: " + CurrentCompany.FinancialYear + "|";
                    lcExcelFileString = "ScripWiseBrok.xml";
                    lcExcelSheetString = "Scripwise Brokerage";
                    break;

                case "182":                      // Terminal Wise

                    lcReportHeaderString = "Terminalwise Brokerage Details for the Financial Year: " + CurrentCompany.FinancialYear + "|";
                    lcExcelFileString = "TerminalWiseBrok.xml";
                    lcExcelSheetString = "Terminalwise Brokerage";
                    break;

                case "092":                      // Settlement wise

                    lcReportHeaderString = "Settlementwise Brokerage Details for the Financial Year: " + CurrentCompany.FinancialYear + "|";
                    lcExcelFileString = "SettlementWiseBrok.xml";
                    lcExcelSheetString = "Settlementwise Brokerage";
                    break;

                case "094":                      // Daily Wise

                    lcReportHeaderString = "Daily Brokerage Details for the Financial Year: " + CurrentCompany.FinancialYear + "|";
                    lcExcelFileString = "DailyBrok.xml";
                    lcExcelSheetString = "Daily Brokerage";
                    break;

                case "304":                      // Level Distribution

                    _Proxyauthentctn = ServiceFactory.CreateAuthenticationClient();
                    _Proxyauthentctn.OptionHistoryAsync("MISDetail", "Refund Brokerage Level Wise Distribution - Excel Click", 284);

                    lcReportHeaderString = "Level Wise Brokerage Distribution Details for the Financial Year : " + CurrentCompany.FinancialYear + "|";
                    lcExcelFileString = "LevelBrok.xml";
                    lcExcelSheetString = "Level Distribution";
                    break;

            }

            // Sections are separated by "|". A result looks like "<heading>|Dates :01/04 To
            // :31/03|Exchange :All Exchange -:- Book Type :... -:- Firm :...|<settlement line>".
            string tcExportFilterString = lcReportHeaderString + "Dates :" + ddpFromDate.DisplayText + " To :" + ddpToDate.DisplayText + "|Exchange :" + tcAllExchange + " -:- Book Type :" + tcBooktype + " -:- Zone :" + tcZone + " -:- Region :" + tcRegion + " -:- Branch :" + tcBranch + " -:- Product :" + tcProduct + " -:- Transaction Type : " + cbcTransactionType.Text + " -:- Firm :" + tcFirm + "|" + lcSettlement;

            // Paired with the caption string below: AccountName goes with Cyan, Brokerage with
            // Yellow and BalanceBrok with Pink, by position. Both strings go to
            // ExportToExcel.ExportDataGrid.
            string tcFieldNames = "AccountName|Brokerage|BalanceBrok";
            string tcFieldCaptions = "Cyan|Yellow|Pink";

            if (grConClientBrokData.ItemsSource != null)
            {
                ShowTimer = true;
                string saveFileName = ExportToExcel.ExportDataGrid(grConClientBrokData, lcExcelFileString, lcExcelSheetString, tcExportFilterString, CurrentCompany.Companyname, tcFieldNames , tcFieldCaptions,  AppResources.XLVersion, 0, null);
                ShowTimer = false;
            }
            else
            {
                MyMessageHelper.ShowMessage("No records found for Export to Excel", null);
                ShowTimer = false;
            }
        }

        /// <summary>
        /// Clears any earlier account selection and opens the print-option window modally over the
        /// shared layout lyoutCtrl1. FillPrintOption resets the options first, and OkClick runs
        /// when the user confirms.
        /// </summary>
        private void PrintClick()
        {
            ntxtFrom.Text = ntxtTo.Text = ctxtRange.Text = ctxtRangeTo.Text = ctxtUdsSelection.Text = string.Empty;

            dxNetPrint = new MyDxWindow();

            dxNetPrint.Title = Title + " Print Window";
            dxNetPrint.Top = dxNetPrint.Left = 0;
            dxNetPrint.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            dxNetPrint.ResizeMode = ResizeMode.NoResize;
            dxNetPrint.SizeToContent = System.Windows.SizeToContent.WidthAndHeight;

            dxNetPrint.HorizontalAlignment = HorizontalAlignment.Left;
            dxNetPrint.VerticalAlignment = VerticalAlignment.Center;
            dxNetPrint.Content = lyoutCtrl1;

            dxNetPrint._CurrActionControl = butSearch;
            radUds.Checked += new RoutedEventHandler(radUds_Checked);

            FillPrintOption();
            dxNetPrint.Closed += new EventHandler(dxNetPrint_Closed);
            dxNetPrint.ShowDialog();

        }

        /// <summary>
        /// When the print window closes, the reference is dropped and controls are re-enabled. This
        /// lets a later PrintClick build a fresh window.
        /// </summary>
        void dxNetPrint_Closed(object sender, EventArgs e)
        {
            dxNetPrint = null;
            TextEnable();
            DosEnableDisable(true);
        }

        /// <summary>
        /// Fills the transaction-type combo with fixed choices and selects "All". OptionSelect
        /// sends the combo text as the transaction type.
        /// </summary>
        public List<tblld> GetTtype()
        {
            List<tblld> _TypeList = new List<tblld>();
            _TypeList.Add(new tblld { Str1 = "All" });
            _TypeList.Add(new tblld { Str1 = "Normal" });
            _TypeList.Add(new tblld { Str1 = "B/F" });
            _TypeList.Add(new tblld { Str1 = "Custodian" });
            _TypeList.Add(new tblld { Str1 = "Delivery" });
            cbcTransactionType.ValueMember = cbcTransactionType.DisplayMember = "Str1";
            cbcTransactionType.ItemsSource = _TypeList;
            cbcTransactionType.SelectedIndex = 0;
            return _TypeList;
        }
        #endregion
        #region Column Generate Code
        /// <summary>
        /// Rebuilds the result grid columns for the current OptionType from parallel pipe-delimited
        /// specs. SubBrokerW1284 has its own complete layout. Every other variant starts with its
        /// key columns, each string ending in "|", and then gets the same 12 amount columns.
        /// BrokerageD339 therefore has Scrip Code, Scrip Name and 12 amounts, 14 columns in all.
        /// </summary>
        private void GridColumnGenerator()
        {
            grConClientBrokData.Columns.Clear();

            lcFieldHeader = lcFieldName = lnColumnWidth = lcDataType = lcColumnVisible = lcColumnSummary = string.Empty;
            grdColumnGenerate = new SearchBox();
            // In this layout the amount columns and the name columns are marked "N2" and summed,
            // while most code and name columns stay hidden.
            if (OptionType == "SubBrokerW1284")
            {
                lcFieldHeader = "Client Code|Client Name|Exchange|Branch Code|Terminal Code|" +
                                "Family|Sub Code|Sub Family|Dealer Code|Teamleader Code|Introducer Code|Relationship Code|" +
                                "Branch Name|Region Code|Region Name|Zonal Code|Zonal Name|Normal Brok|Normal Refund|Del. Brok|Del. Refund|" +
                                "Fut. Brok|Fut. Refund|Opt. Brok|Opt. Refund|Curr. Fut. Brok|Curr. Fut. Refund|Curr. Opt. Brok|Curr. Opt. Refund|Gross Brok" +
                                "|Level 1|Level 2|Level 3|Level 4|Net Brokerage|Total Sub Brok";

                lcFieldHeader += "|Family Name|Subfamily Name|Dealer Name|Teamleader Name|Introducer Name|Relationship Name|Nationalhead Code|Nationalhead Name|" +
                                 "Regionalhead Code|Regionalhead Name|Regionalmanager Code|Regionalmanager Name|Areamanager Code|Areamanager Name|Branchmanager Code|" +
                                 "Branchmanager Name|Clusterhead Code|Clusterhead Name|Teammanager Code|Teammanager Name";


                lcFieldName = "Cclientcode|Cclientname|Cexchcode|Cbranchcode|Ctermcode|Cfamily|Cmainsubcode|Csubfamily|" +
                              "Cdealercode|Cteamleader|Cintroducercode|Crelationshipcode|Cbranchname|Crocode|Croname|Czocode|Czoname|Nnormalbrok|" +
                              "Nnormalrefund|Ndeliverybrok|Ndelrefund|Nfutbrok|Nfutrefund|Noptbrok|Noptrefund|Ncurrfutbrok|Ncurrfutrefund|Ncurroptbrok" +
                              "|Ncurroptrefund|Ngrossbrok|Nlevel1Subbrok|Nlevel2Subbrok|Nlevel3Subbrok|Nlevel4Subbrok|Nnetbrokerage|Ntotalsubbrokerage";

                lcFieldName += "|Cfamilyname|Csubfamilyname|Cdealername|Cteamleadername|Cintroducername|Crelationshipname|Cnationalheadcode|Cnationalheadname|" +
                               "Cregionalheadcode|Cregionalheadname|Cregionalmanagercode|Cregionalmanagername|Careamanagercode|Careamanagername|Cbranchmanagercode|" +
                               "Cbranchmanagername|Cclusterheadcode|Cclusterheadname|Cteammanagercode|Cteammanagername";

                lcDataType = "C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|N2|N2|N2|N2|N2|N2|N2|N2|N2|N2|N2|N2|N2|N2|N2|N2|N2|N2|N2";

                lcDataType += "|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C";


                lnColumnWidth = "90|250|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100";

                lnColumnWidth += "|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100";

                lcColumnVisible = "Y|Y|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|Y|Y|Y|Y|Y|Y|Y";

                lcColumnVisible += "|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N";

                lcColumnSummary = "N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y";

                lcColumnSummary += "|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N";
            }
            else
            {
                // An OptionType matching none of these branches leaves the strings empty, so only
                // the 12 shared amount columns are generated.
                if (OptionType == "BrokerageD340")
                {
                    lcFieldHeader = "Client Code|Client Name|Family Code|Sub Group Code|Sub Family|" +
                                 "Terminal Code|Dealer Code|Team Leader Code|Introducer Code|Relationship Code|Branch Code|Region Code|Region Name|Zonal Code|" +
                                 "Zonal Name|Branch Name|Family Name|Subfamily Name|Dealer Name|Teamleader Name|Introducer Name|Relationship Name|" +
                                 "Nationalhead Code|Nationalhead Name|Regionalhead Name|Regionalhead Name|Regionalmanager Code|Regionalmanager Name|" +
                                 "Areamanager Code|Areamanager Name|Branchmanager Code|Branchmanager Name|Clusterhead Code|Clusterhead Name|Teammanager Code|Teammanager Name|";

                    lnColumnWidth = "90|250|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|";
                    lcDataType = "C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|";
                    lcFieldName = "AccountCode|AccountName|FamilyCode|SubCode|SubFamily|CtermCode|" +
                                                      "CDealerCode|Teamleadercode|IntroCode|RelationshipCode|BranchCode|RegionCode|RegionName|" +
                                                      "ZonalCode|ZonalName|BranchName|Cfamilyname|Csubfamilyname|Cdealername|Cteamleadername|" +
                                                      "Cintroducername|Crelationshipname|Cnationalheadcode|Cnationalheadname|Cregionalheadcode|" +
                                                      "Cregionalheadname|Cregionalmanagercode|Cregionalmanagername|Careamanagercode|Careamanagername|" +
                                                      "Cbranchmanagercode|Cbranchmanagername|Cclusterheadcode|Cclusterheadname|Cteammanagercode|Cteammanagername|";
                    lcColumnVisible = "Y|Y|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|";
                    lcColumnSummary = "N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|";
                }
                else if (OptionType == "BrokerageD339")
                {
                    lcFieldHeader = "Scrip Code|Scrip Name|";
                    lnColumnWidth = "90|250|";
                    lcDataType = "C|C|";
                    lcFieldName = "AccountCode|AccountName|";
                    lcColumnVisible = "Y|Y|";
                    lcColumnSummary = "N|N|";
                }
                else if (OptionType == "BrokerageD341")
                {
                    lcFieldHeader = "Terminal|";
                    lnColumnWidth = "90|";
                    lcDataType = "N|";
                    lcFieldName = "STerminal|";
                    lcColumnVisible = "Y|";
                    lcColumnSummary = "N|";
                }
                else if (OptionType == "BrokerageD343")
                {
                    lcFieldHeader = "Exchange|Book Type|Settlement|EGroup|";
                    lnColumnWidth = "80|110|65|80|";
                    lcDataType = "C|C|N|C|";
                    lcFieldName = "ExchCode|BookType|NVallan|Egroup|";
                    lcColumnVisible = "Y|Y|Y|N|";
                    lcColumnSummary = "N|N|N|N|";
                }
                else if (OptionType == "BrokerageD346")
                {
                    lcFieldHeader = "Txn Date|";
                    lnColumnWidth = "80|";
                    lcDataType = "D|";
                    lcFieldName = "TxnDate|";
                    lcColumnVisible = "Y|";
                    lcColumnSummary = "N|";
                }
                // The shared tail: twelve amount columns, all visible and all with a summary. The
                // field names must match properties on the rows deserialized in
                // loWebSrv_getBrokerageCompleted.
                lcFieldHeader += "Normal Brok.|Normal Refund|Delivery Brok.|Delivery Refund|Futures Brok.|" +
                                   "Futures Refund|Options Brok.|Options Refund|Gross Brok.|Refund Amount|Incl. Taxes|Net Brok.";
                lnColumnWidth += "100|100|100|100|100|100|100|100|120|100|100|120";
                lcDataType += "N2|N2|N2|N2|N2|N2|N2|N2|N2|N2|N2|N2";
                lcFieldName += "NorBrok|Nnorrefund|DelBrok|Ndelrefund|FutBrok|Nfutrefund|OptBrok|" +
                                    "Noptrefund|Brokerage|Refund|InclTax|BalanceBrok";
                lcColumnVisible += "Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y";
                lcColumnSummary += "Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y";

            }
            grdColumnGenerate.Generate(lcFieldHeader, lcFieldName, lcColumnVisible, lnColumnWidth, lcDataType, lcColumnSummary, grConClientBrokData, "");
        }

        //Grid Generate
        public void GridUDSRangeColumnGenerator()
        {
            // Rebuilds the search-window columns before each Show. Range mode (radRange on,
            // chkAccount off) lists codes and names to pick single accounts. Otherwise the window
            // is titled UDS and gets a leading "Select" column bound to NSelect, which
            // gcUds_SearchDone reads. Scrip-wise reports show scrip code and name only.
            gcUds.Columns.Clear();

            lcFieldHeader = lcFieldName = lnColumnWidth = lcDataType = lcColumnVisible = lcColumnSummary = string.Empty;
            grdColumnGenerate = new SearchBox();

            if (radRange.IsChecked == true && chkAccount.IsChecked == false)
            {
                gcUds.Title = "Range Window";
                if (OptionType == "BrokerageD339")
                {
                    lcFieldHeader = "Scrip Code|Scrip Name";
                    lcFieldName = "OOWNCODE|FIBSACCT";
                    lnColumnWidth = "100|250";
                    lcDataType = "C|C";
                }
                else
                {
                    lcFieldHeader = "Client Code|Client Name|Branch Code|Terminal Code|Sub Family|Family|Dealer Code|Sub Code";
                    lcFieldName = "OOWNCODE|FIBSACCT|BRCODE|CTERMCODE|SUBFAMILY|FAMILY|DEALERCODE|SUBCODE";
                    lnColumnWidth = "100|250|100|120|100|100|100|100";
                    lcDataType = "C|C|C|C|C|C|C|C";

                }
            }
            else
            {
                gcUds.Title = "UDS Window";

                if (OptionType == "BrokerageD339")
                {
                    lcFieldHeader = "Select|Scrip Code|Scrip Name";
                    lcFieldName = "NSelect|OOWNCODE|FIBSACCT";
                    lnColumnWidth = "70|100|250";
                    lcDataType = "K|C|C";
                }
                else
                {
                    lcFieldHeader = "Select|Client Code|Client Name|Branch Code|Terminal Code|Sub Family|Family|Dealer Code|Sub Code";
                    lcFieldName = "NSelect|OOWNCODE|FIBSACCT|BRCODE|CTERMCODE|SUBFAMILY|FAMILY|DEALERCODE|SUBCODE";
                    lnColumnWidth = "70|100|250|100|120|100|100|100|100";
                    lcDataType = "K|C|C|C|C|C|C|C|C";
                }
            }
            // The visibility and summary strings always hold nine entries, one for each column of
            // the widest layout.
            lcColumnVisible = "Y|Y|Y|Y|Y|Y|Y|Y|Y";
            lcColumnSummary = "N|N|N|N|N|N|N|N|N";
            grdColumnGenerate.Generate(lcFieldHeader, lcFieldName, lcColumnVisible, lnColumnWidth, lcDataType, lcColumnSummary, gcUds.GridControl, "");
        }
        #endregion
        #region Change Option
        /// <summary>
        /// Sets the report code, headings, main heading, report number and default file name for
        /// the chosen variant. The terminal, settlement and daily variants also show the sort-order
        /// controls and hide the account-selection controls. getDefaultStream runs last on the
        /// view, after its ReportCode is set.
        /// </summary>
        public void ChangeOption(string OptionType)
        {
            switch (OptionType)
            {
                case "BrokerageD340":
                    grVwBrokerageView.ReportCode = "91";
                    lcCodeHeading = "Code";
                    lcNameHeading = "Client Name";
                    lcMainHeading = "CLIENT";
                    lcReportNo = "91";
                    ctxtFilename.Text = "CLIBROK";
                    break;
                case "BrokerageD339":
                    grVwBrokerageView.ReportCode = "408";
                    lcCodeHeading = "S.Code";
                    lcNameHeading = "Security Name";
                    lcMainHeading = "SCRIP";
                    lcReportNo = "408";
                    ctxtFilename.Text = "COMPBROK";
                    break;
                case "BrokerageD341":
                    grVwBrokerageView.ReportCode = "182";
                    lcCodeHeading = "Terminal #";
                    lcNameHeading = "Security Name";
                    lcMainHeading = "TERMINAL";
                    lcReportNo = "182";
                    ctxtFilename.Text = "TERMBROK";
                    lblOrder.Visibility = cboOrder.Visibility = lytascignore.Visibility = Visibility.Visible;
                    ChangeFileOption(Visibility.Collapsed);
                    break;
                case "BrokerageD343":
                    grVwBrokerageView.ReportCode = "092";
                    lcMainHeading = "SETTLEMENT";
                    lcReportNo = "092";
                    ctxtFilename.Text = "VALBROK";
                    lblOrder.Visibility = cboOrder.Visibility = lytascignore.Visibility = Visibility.Visible;
                    ChangeFileOption(Visibility.Collapsed);
                    break;
                case "BrokerageD346":
                    grVwBrokerageView.ReportCode = "094";
                    lcCodeHeading = "Date";
                    lcMainHeading = "DAILY";
                    lcReportNo = "094";
                    ctxtFilename.Text = "DAILBROK";
                    lblOrder.Visibility = cboOrder.Visibility = lytascignore.Visibility = Visibility.Visible;
                    ChangeFileOption(Visibility.Collapsed);
                    break;
                // This variant gives the grid view ReportCode "22" but uses lcReportNo "304". The
                // Excel and print paths key off "304".
                case "SubBrokerW1284":
                    grVwBrokerageView.ReportCode = "22";
                    lcCodeHeading = "Code";
                    lcNameHeading = "Client Name";
                    lcMainHeading = "LEVELBROK";
                    lcReportNo = "304";
                    ctxtFilename.Text = "LEVELBROK";
                    break;
            }
            grVwBrokerageView.getDefaultStream();
        }
        #endregion
        #region Files Option
        /// <summary>
        /// Shows or hides, as a group, the account-selection labels, range and UDS boxes in the
        /// print window, then queues focus back to the output combo.
        /// </summary>
        public void ChangeFileOption(Visibility flag)
        {
            lblReportOp.Visibility = lytactaplha.Visibility = lblAcctSel.Visibility = lytfromto.Visibility = lblActRange.Visibility =
                lblActRangeTo.Visibility = lblUds.Visibility = ctxtRange.Visibility = ctxtRangeTo.Visibility = ctxtUdsSelection.Visibility = flag;
            base.Dispatcher.BeginInvoke((Action)(() =>
            {
                cboOutPut.Focus();
            }));
        }
        #endregion

        /// <summary>
        /// Depth-first walk of the visual tree. A match is yielded before its own descendants, and
        /// descendants are searched even when the parent does not match.
        /// </summary>
        public IEnumerable<T> GetChildren<T>(DependencyObject d) where T : DependencyObject
        {
            foreach (var child in Enumerable.Range(0, System.Windows.Media.VisualTreeHelper.GetChildrenCount(d)).Select(n => System.Windows.Media.VisualTreeHelper.GetChild(d, n)))
            {
                if (child is T)
                    yield return (T)child;
                foreach (var item in GetChildren<T>(child))
                    yield return item;
            }
        }

        /// <summary>
        /// Disables filter controls found under lyoutCtrl by name prefix: "chk" checkboxes, "le"
        /// lookups, "cbc" combos, "ddp" date edits and "spn" spinners. Any control with a
        /// differently prefixed name is left alone.
        /// </summary>
        public void TextDisable()
        {
            foreach (var chk in GetChildren<CheckEdit>(lyoutCtrl))
            {
                if (string.IsNullOrWhiteSpace(chk.Name)) return;
                if (chk.Name.Substring(0, 3) == "chk")
                    chk.IsEnabled = false;
            }
            foreach (var le in GetChildren<DevExpress.Xpf.Grid.LookUp.LookUpEdit>(lyoutCtrl))
            {
                if (string.IsNullOrWhiteSpace(le.Name)) return;
                if (le.Name.Substring(0, 2) == "le")
                    le.IsEnabled = false;
            }
            foreach (var cbc in GetChildren<ComboBoxEdit>(lyoutCtrl))
            {
                if (string.IsNullOrWhiteSpace(cbc.Name)) return;
                if (cbc.Name.Substring(0, 3) == "cbc")
                    cbc.IsEnabled = false;
            }
            foreach (var ddp in GetChildren<DateEdit>(lyoutCtrl))
            {
                if (string.IsNullOrWhiteSpace(ddp.Name)) return;
                if (ddp.Name.Substring(0, 3) == "ddp")
                    ddp.IsEnabled = false;
            }
            foreach (var spn in GetChildren<SpinEdit>(lyoutCtrl))
            {
                if (string.IsNullOrWhiteSpace(spn.Name)) return;
                if (spn.Name.Substring(0, 3) == "spn")
                    spn.IsEnabled = false;
            }
        }

        /// <summary>
        /// Re-enables only the "chk" checkboxes, except chkFirm. The other prefixed controls are
        /// restored by CheckEditClick from the stored flags.
        /// </summary>
        public void TextEnable()
        {
            foreach (var chk in GetChildren<CheckEdit>(lyoutCtrl))
            {
                if (string.IsNullOrWhiteSpace(chk.Name)) return;
                if (chk.Name.Substring(0, 3) == "chk" && chk.Name != "chkFirm")
                    chk.IsEnabled = true;
            }


        }

        /// <summary>
        /// Enables or disables the print-window options together. The range and UDS radios ignore
        /// flag: they are enabled only when chkAccount is off and chkAlpha is on. Each text box
        /// follows its radio, and the code boxes are enabled whenever chkAccount is off.
        /// </summary>
        public void DosEnableDisable(bool flag)
        {
            ctxtFilename.IsEnabled = spnCopies.IsEnabled = flag;
            radAlpha.IsEnabled = radCode.IsEnabled = flag;
            chkAccount.IsEnabled = flag;
            cboOutPut.IsEnabled = flag;
            cboOrder.IsEnabled = flag;
            chkAscending.IsEnabled = flag;
            radRange.IsEnabled = chkAccount.IsChecked == false && chkAlpha.IsChecked == true ? (true) : (false);
            radUds.IsEnabled = chkAccount.IsChecked == false && chkAlpha.IsChecked == true ? (true) : (false);
            ctxtRange.IsEnabled = radRange.IsEnabled && radRange.IsChecked == true ? (true) : (false);
            ctxtRangeTo.IsEnabled = radRange.IsEnabled && radRange.IsChecked == true ? (true) : (false);
            ctxtUdsSelection.IsEnabled = radUds.IsEnabled && radUds.IsChecked == true ? (true) : (false);
            ntxtFrom.IsEnabled = chkAccount.IsChecked == true ? (false) : (true);
            ntxtTo.IsEnabled = chkAccount.IsChecked == true ? (false) : (true);
        }

        /// <summary>
        /// Sets the starting filter state: all exchanges and book types, zone, region, branch,
        /// product and settlement inputs locked, firm open. The settlements start at the company
        /// settlement number and the dates at the company start and end. ChangeOption must run here
        /// so lcReportNo and headings exist before any query.
        /// </summary>
        public void FillDetails()
        {
            chkEntireExch.IsChecked = chkEntireBookType.IsChecked = true;
            cbcProdCat.IsEnabled = cbcZone.IsEnabled = leBranch.IsEnabled = leRegion.IsEnabled = spnSettlement.IsEnabled = spnSettlementTo.IsEnabled = false;
            cbcFirm.IsEnabled = true;
            spnSettlement.Text = spnSettlementTo.Text = CurrentCompany.NVALLAN;
            ChangeOption(OptionType);
            ddpFromDate.EditValue = DateTime.Parse(CurrentCompany.Startdate);
            ddpToDate.EditValue = DateTime.Parse(CurrentCompany.Enddate);
            // Master lists arrive asynchronously. Until loWebSrv_getBrokergeDetailsCompleted runs,
            // the combos and the stored lists are empty or null.
            loWebSrv = ServiceFactory.CreateQueryDataClient();
            loWebSrv.getBrokergeDetailsAsync();
            loWebSrv.getBrokergeDetailsCompleted += new EventHandler<getBrokergeDetailsCompletedEventArgs>(loWebSrv_getBrokergeDetailsCompleted);
            GetTtype();
            this.DelayedExecute(() =>
            {
                chkEntireExch.Focus();
            });
            // The orange border marks the field that gets focus first.
            chkEntireExch.BorderBrush = new SolidColorBrush(Colors.Orange);
        }
        #region Crud
        /// <summary>
        /// Members required by IBaseControl. This screen provides no back stage, CRUD operations or
        /// Excel parameters, so these return null and IntializeCRUD does nothing.
        /// </summary>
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

        public Object GetExcelParameters()
        {
            return null;
        }
        #endregion

        #region WCF Events

        /// <summary>
        /// Handles the report-service reply for Window Preview. It restores the controls first,
        /// then on success builds a ReportPreviewModel. The report class is chosen by main heading,
        /// and the heading parameters describe the filters used.
        /// </summary>
        void loRptBrokSrv_getBrokerageCompleted(object sender, ReportDataProxy.getBrokerageCompletedEventArgs e)
        {
            loRptBrokSrv.getBrokerageCompleted -= loRptBrokSrv_getBrokerageCompleted;

            TextEnable();
            CheckEditClick();

            cbcTransactionType.IsEnabled = true;
            DosEnableDisable(true);
            ShowTimer = false;

            if (DeCompressor.ErrorHandle(this, e.Error, "") == true)
            {
                DosEnableDisable(true);

                // The service returns a .txt name; the report reads the .xml file of the same
                // name.
                string sFilePath = Convert.ToString(e.Result.ZipName).Replace(".txt", ".xml");
                string lcReportHeaderString = string.Empty;

                string tcAllExchange = (chkEntireExch.IsChecked == true) ? ("All Exchange") : (cbcExchange.Text);

                // Long filter lists are shortened for the heading. Zone, region and branch keep
                // three entries followed by "...", so "Z1,Z2,Z3,Z4" becomes "Z1,Z2,Z3...", and
                // three entries also get the suffix. Book type (split on ';') and product keep
                // two.
                string[] lcExchSplit = lcZoneFilter.Split(',');
                List<string> lcParamsList = new List<string>(lcExchSplit);
                string tcZone = string.Empty;
                if (lcParamsList.Count > 2)
                    tcZone = lcExchSplit[0] + "," + lcExchSplit[1] + "," + lcExchSplit[2] + "...";
                else
                    tcZone = lcZoneFilter;

                string[] lcRegionSplit = lcRegionFilter.Split(',');
                List<string> lcRegionList = new List<string>(lcRegionSplit);
                string tcRegion = string.Empty;
                if (lcRegionList.Count > 2)
                    tcRegion = lcRegionSplit[0] + "," + lcRegionSplit[1] + "," + lcRegionSplit[2] + "...";
                else
                    tcRegion = lcRegionFilter;

                string[] lcBranchSplit = lcBranchFilter.Split(',');
                List<string> lcBranchList = new List<string>(lcBranchSplit);
                string tcBranch = string.Empty;
                if (lcBranchList.Count > 2)
                    tcBranch = lcBranchSplit[0] + "," + lcBranchSplit[1] + "," + lcBranchSplit[2] + "...";
                else
                    tcBranch = lcBranchFilter;

                string[] lcBooktypeSplit = cbcBookType.Text.Split(';');
                List<string> lcBooktypeList = new List<string>(lcBooktypeSplit);
                string tcBooktype = string.Empty;
                if (lcBooktypeList.Count > 1)
                    tcBooktype = lcBooktypeSplit[0] + "," + lcBooktypeSplit[1] + "...";
                else
                    tcBooktype = cbcBookType.Text;

                string[] lcProductSplit = cbcProdCat.Text.Split(',');
                List<string> lcProductList = new List<string>(lcProductSplit);
                string tcProduct = string.Empty;
                if (lcProductList.Count > 1)
                    tcProduct = lcProductSplit[0] + "," + lcProductSplit[1] + "...";
                else
                    tcProduct = cbcProdCat.Text;

                string tcZonalFilter = (lcZoneFilter == string.Empty) ? ("All Zone") : (tcZone);
                string tcRegionFilter = (lcRegionFilter == string.Empty) ? ("All Region") : (tcRegion);
                string tcBranchFilter = (lcBranchFilter == string.Empty) ? ("All Branch") : (tcBranch);
                string tcProdCat = (cbcProdCat.IsEnabled == false) ? ("All Product") : (tcProduct);
                string tcBookType = (cbcBookType.IsEnabled == false) ? ("All Book Type") : (tcBooktype);
                // Despite the variable names, hdsettlementfrom receives the start settlement and
                // hdsettlementto the end. Both are blank when all exchanges were chosen.
                string tcEndExchNumber = (tcAllExchange == "All Exchange") ? ("") : (tnStartsettlement.ToString());
                string tcStartExchNumber = (tcAllExchange == "All Exchange") ? ("") : (tnEndSettlement.ToString());
                string tcFirm = (cbcFirm.IsEnabled == false) ? ("All Firm") : (cbcFirm.Text);

                ReportPreviewModel rep = new ReportPreviewModel();

                // Terminal and daily variants share one report class. Settlement and level
                // distribution each have their own, and the rest use the general brokerage report.
                if (lcMainHeading == "TERMINAL" || lcMainHeading == "DAILY")
                {
                    rep.ReportName = "FenraTo.Web.TerminalwiseBrok";
                    rep.ServiceClientFactory = ReportServiceFactory.Instance;
                }
                else if (lcMainHeading == "SETTLEMENT")
                {
                    rep.ReportName = "FenraTo.Web.SettlementwiseBrok";
                    rep.ServiceClientFactory = ReportServiceFactory.Instance;
                }
                else if (lcMainHeading == "LEVELBROK")
                {
                    rep.ReportName = "FenraTo.Web.LevelBrok";
                    rep.ServiceClientFactory = ReportServiceFactory.Instance;
                    TabHeader = "Level Distribution Report";
                }
                else
                {
                    rep.ReportName = "FenraTo.Web.Brok";
                    rep.ServiceClientFactory = ReportServiceFactory.Instance;
                }

                // lcFileName packs four values separated by commas: file path, report number, run
                // date and run time.
                rep.Parameters["lcFileName"].Value = string.Format("{0}", sFilePath) + "," + lcReportNo + "," + CurrentCompany.CRUNDATE + "," + CurrentCompany.CRUNTIME;
                rep.Parameters["hdReportNo"].Value = lcReportNo;
                rep.Parameters["pcCompanyName"].Value = CurrentCompany.Companyname;
                rep.Parameters["hdCompanyAdd1"].Value = CurrentCompany.address1;
                rep.Parameters["hdCompanyAdd2"].Value = CurrentCompany.address2;
                rep.Parameters["lcFinancialYear"].Value = CurrentCompany.FinancialYear;
                rep.Parameters["hdExchange"].Value = tcAllExchange;
                rep.Parameters["hdZone"].Value = tcZonalFilter;
                rep.Parameters["hdRegion"].Value = tcRegionFilter;
                rep.Parameters["hdBranch"].Value = tcBranchFilter;
                rep.Parameters["hdProduct"].Value = tcProdCat;
                rep.Parameters["hdBooktype"].Value = tcBookType;
                rep.Parameters["hdTransaction"].Value = cbcTransactionType.Text;
                rep.Parameters["hdsettlementfrom"].Value = tcEndExchNumber;
                rep.Parameters["hdsettlementto"].Value = tcStartExchNumber;
                rep.Parameters["hdstartdate"].Value = ddpFromDate.DisplayText;
                rep.Parameters["hdenddate"].Value = ddpToDate.DisplayText;
                rep.Parameters["hdFirmCode"].Value = tcFirm;
                rep.Parameters["hdCode"].Value = lcCodeHeading;
                rep.Parameters["hdName"].Value = lcNameHeading;
                if (OptionType == "SubBrokerW1284")
                    rep.Parameters["hdMainHeading"].Value = "LEVEL WISE DISTRIBUTION REPORT";
                else
                    rep.Parameters["hdMainHeading"].Value = lcMainHeading + " WISE BROKERAGE REPORT";

                ReportProgressBar.ShowReport(rep, this, "");
            }
        }

        /// <summary>
        /// Handles the grid query reply. Each variant reads its own slot of the returned container:
        /// BrokerageD340 slot 0, D339 slot 1, D341 slot 2, D343 slot 3, D346 slot 4, and
        /// SubBrokerW1284 slot 5 as LevelBrokSC rows. Data is applied only when UserState is
        /// "Screen".
        /// </summary>
        void loWebSrv_getBrokerageCompleted(object sender, QueryDataProxy.getBrokerageCompletedEventArgs e)
        {
            loWebSrv.getBrokerageCompleted -= loWebSrv_getBrokerageCompleted;

            TextEnable();
            CheckEditClick();

            cbcTransactionType.IsEnabled = true;
            DosEnableDisable(true);
            ShowTimer = false;

            List<ListContainer> lstcontainer = null;

            if (DeCompressor.ErrorHandle(this, e.Error, "") == true && DeCompressor.Execute(e.Result, e.Error, out lstcontainer))
            {
                // The view gets the date range as dd/MM/yyyy strings, for example 1 April 2024
                // becomes "01/04/2024".
                grVwBrokerageView.RptStartDate = ddpFromDate.DateTime.ToString("dd/MM/yyyy");
                grVwBrokerageView.RptEndDate = ddpToDate.DateTime.ToString("dd/MM/yyyy");

                List<getClientBrokerage> lstLedger;
                if (e.UserState.ToString() == "Screen")
                {
                    lstLedger = new List<getClientBrokerage>();

                    if (OptionType == "BrokerageD340")
                    {
                        grConClientBrokData.ItemsSource = (DeCompressor.Execute<List<getClientBrokerage>>(lstcontainer[0].ListItem));
                        lstLedger = (DeCompressor.Execute<List<getClientBrokerage>>(lstcontainer[0].ListItem));
                    }
                    else if (OptionType == "BrokerageD339")
                    {
                        grConClientBrokData.ItemsSource = (DeCompressor.Execute<List<getClientBrokerage>>(lstcontainer[1].ListItem));
                        lstLedger = (DeCompressor.Execute<List<getClientBrokerage>>(lstcontainer[1].ListItem));
                    }
                    else if (OptionType == "BrokerageD341")
                    {
                        grConClientBrokData.ItemsSource = (DeCompressor.Execute<List<getClientBrokerage>>(lstcontainer[2].ListItem));
                        lstLedger = (DeCompressor.Execute<List<getClientBrokerage>>(lstcontainer[2].ListItem));
                    }
                    else if (OptionType == "BrokerageD343")
                    {
                        grConClientBrokData.ItemsSource = (DeCompressor.Execute<List<getClientBrokerage>>(lstcontainer[3].ListItem));
                        lstLedger = (DeCompressor.Execute<List<getClientBrokerage>>(lstcontainer[3].ListItem));
                    }
                    else if (OptionType == "BrokerageD346")
                    {
                        grConClientBrokData.ItemsSource = (DeCompressor.Execute<List<getClientBrokerage>>(lstcontainer[4].ListItem));
                        lstLedger = (DeCompressor.Execute<List<getClientBrokerage>>(lstcontainer[4].ListItem));
                    }
                    else if (OptionType == "SubBrokerW1284")
                    {
                        grConClientBrokData.ItemsSource = (DeCompressor.Execute<List<LevelBrokSC>>(lstcontainer[5].ListItem));
                    }
                    // Totals are shown and the filter group is collapsed so the grid takes the
                    // space.
                    grVwBrokerageView.ShowTotalSummary = true;
                    lyoutgrp.IsCollapsed = true;
                }
            }
        }

        /// <summary>
        /// Fills the search window with the scrip list requested by gc_RadioButtonChecked. The
        /// loading panel is turned off and the old rows are removed even when the call fails.
        /// </summary>
        void loWebSrv_getCompanylisttableCompleted(object sender, getCompanylisttableCompletedEventArgs e)
        {
            loWebSrv.getCompanylisttableCompleted -= loWebSrv_getCompanylisttableCompleted;
            gcUds.GridControl.ShowLoadingPanel = false;
            gcUds.ItemsSource = "";
            List<ClientEntity> lst = new List<ClientEntity>();
            if (DeCompressor.ErrorHandle(this, e.Error, "") == true && DeCompressor.Execute(e.Result, e.Error, out lst))
                gcUds.ItemsSource = lst;

        }

        /// <summary>
        /// Same as the company-list handler, but for the client list used by every variant except
        /// scrip-wise.
        /// </summary>
        void loWebSrv_getClientlistableCompleted(object sender, getClientlisttableCompletedEventArgs e)
        {
            loWebSrv.getClientlisttableCompleted -= loWebSrv_getClientlistableCompleted;
            gcUds.GridControl.ShowLoadingPanel = false;
            gcUds.ItemsSource = "";
            List<ClientEntity> lst = new List<ClientEntity>();
            if (DeCompressor.ErrorHandle(this, e.Error, "") == true && DeCompressor.Execute(e.Result, e.Error, out lst))
                gcUds.ItemsSource = lst;
        }

        /// <summary>
        /// Handles the DOS/file print reply. The output combo text picks the PrintFactory mode:
        /// Printer 1, File 2, Dos Preview 4, anything else 0. The returned file name and stream are
        /// passed through unchanged.
        /// </summary>
        void loWebSrv1_getDosFileCompleted(object sender, getDosFileCompletedEventArgs e)
        {

            loWebSrv.getDosFileCompleted -= loWebSrv1_getDosFileCompleted;

            TextEnable();
            CheckEditClick();

            cbcTransactionType.IsEnabled = true;
            DosEnableDisable(true);
            cboOutPut.IsReadOnly = false;

            if (DeCompressor.ErrorHandle(this, e.Error, "") == true)
            {
                ShowTimer = false;
                int printOption = 0;

                if (cboOutPut.Text == "Printer")
                    printOption = 1;
                else if (cboOutPut.Text == "File")
                    printOption = 2;
                else if (cboOutPut.Text == "Dos Preview")
                    printOption = 4;

                PrintFactory.PrintData(e.Result.ZipName, e.Result.ZipStream, printOption, "", "");
            }
        }
        #region WCF Completed
        /// <summary>
        /// Loads the master lists from fixed container slots: 0 exchanges, 1 book types, 2
        /// products, 3 firms, 4 branches, 5 regions, 6 zones. Each slot is deserialized once for
        /// the combo and again for the stored list used by DataSelection. The zone popup handler is
        /// attached even when loading fails.
        /// </summary>
        void loWebSrv_getBrokergeDetailsCompleted(object sender, getBrokergeDetailsCompletedEventArgs e)
        {
            loWebSrv.getBrokergeDetailsCompleted -= loWebSrv_getBrokergeDetailsCompleted;

            List<ListContainer> lstcontainer = null;
            ShowTimer = false;
            if (DeCompressor.Execute(e.Result, e.Error, out lstcontainer))
            {
                cbcExchange.ItemsSource = DeCompressor.Execute<List<ExchangeMaster>>(lstcontainer[0].ListItem); ;
                _ExchangMaster = DeCompressor.Execute<List<ExchangeMaster>>(lstcontainer[0].ListItem);
                cbcExchange.ValueMember = cbcExchange.DisplayMember = "CODE";
                cbcExchange.SelectedIndex = 0;


                cbcProdCat.ItemsSource = DeCompressor.Execute<List<ProductMaster>>(lstcontainer[2].ListItem);
                _prodMaster = DeCompressor.Execute<List<ProductMaster>>(lstcontainer[2].ListItem);
                cbcProdCat.DisplayMember = "CPRODUCTDESCRIPTION";
                cbcProdCat.ValueMember = "NPRODUCTCODE";
                cbcProdCat.SelectedIndex = 0;

                cbcFirm.ItemsSource = DeCompressor.Execute<List<FirmMasterEntity>>(lstcontainer[3].ListItem);
                List<FirmMasterEntity> lstTemp = (List<FirmMasterEntity>)cbcFirm.ItemsSource;
                int lnCount = cbcFirm.Items.Count;
                // The firm whose code equals the current company firm number is selected. If
                // several match, the last one wins.
                for (int lnloop = 0; lnloop <= lstTemp.Count - 1; lnloop++)
                {
                    if (lstTemp[lnloop].CUSERFIRMCODE.ToString() == CurrentCompany.Firmnumber)
                        cbcFirm.SelectedIndex = lnloop;
                }

                // Book types are narrowed to those whose Code equals the selected exchange's CODE.
                // With several exchanges selected, each pass replaces the source, so the last
                // exchange's book types remain. _BookType keeps the full list for later cascades.
                for (int lnLoop = 0; lnLoop <= cbcExchange.SelectedItems.Count - 1; lnLoop++)
                {
                    ExchangeMaster cbcExchSelectedItem = (ExchangeMaster)cbcExchange.SelectedItems[lnLoop];
                    List<Booktype> lstBooktypeList = new List<Booktype>();
                    lstBooktypeList.AddRange(DeCompressor.Execute<List<Booktype>>(lstcontainer[1].ListItem).Where(BookType => BookType.Code == cbcExchSelectedItem.CODE).ToList());
                    cbcBookType.ItemsSource = lstBooktypeList;

                    cbcBookType.ValueMember = cbcBookType.DisplayMember = "BookType";
                    cbcBookType.SelectedIndex = 0;

                    _BookType = (DeCompressor.Execute<List<Booktype>>(lstcontainer[1].ListItem));
                }
                leBranch.ItemsSource = DeCompressor.Execute<List<GetBranchMaster>>(lstcontainer[4].ListItem);
                _Branchcode = DeCompressor.Execute<List<GetBranchMaster>>(lstcontainer[4].ListItem);
                // FirstOrDefault is followed straight by a property read, so an empty branch or
                // region list from the service throws here.
                leBranch.Text = _Branchcode.FirstOrDefault().BRANCHCODE;

                leBranch.SelectAllItems();
                //Region
                leRegion.ItemsSource = DeCompressor.Execute<List<GetRegionMaster>>(lstcontainer[5].ListItem);
                _Regioncode = DeCompressor.Execute<List<GetRegionMaster>>(lstcontainer[5].ListItem);

                leRegion.Text = _Regioncode.FirstOrDefault().CROCODE;



                cbcZone.ItemsSource = DeCompressor.Execute<List<GetZonalMaster>>(lstcontainer[6].ListItem);
                _ZonalMaster = DeCompressor.Execute<List<GetZonalMaster>>(lstcontainer[6].ListItem);
                // The zone handler is attached only after the zone source is set.
                cbcZone.SelectedIndexChanged += cbcZone_SelectedIndexChanged;
                cbcZone.DisplayMember = "CZOCODE";
                cbcZone.ValueMember = "CZONAME";
                cbcZone.SelectAllItems();
            }
            cbcZone.PopupClosed += cbcZone_PopupClosed;
        }


        /// <summary>
        /// Runs when the print window is confirmed. It checks the account inputs, picks the sort
        /// keyword for tnReportOutput and builds lcUdsSelection. It then calls OptionSelect in the
        /// mode matching the output combo: index 0 Printer, 1 File, 2 Dos Preview, 3 Window
        /// Preview. Finally it disables the print options.
        /// </summary>
        void OkClick()
        {
            // With both "all accounts" and "by name" off, selection is by code, so both code boxes
            // must be filled.
            if (chkAlpha.IsChecked == false && chkAccount.IsChecked == false)
            {
                if (ntxtFrom.Text == string.Empty || ntxtTo.Text == string.Empty)
                {
                    MyMessageHelper.ShowMessage("Start or End code cannot be Left Empty", null);
                    ShowTimer = false;
                    return;
                }
            }
            // Sort keywords follow the order lists that FillPrintOption builds for each report
            // number. For daily, index 0 is Datewise and 1 is Brokerage, so ascending index 1
            // gives "BrokAsc". Other variants use the Alpha or Code radio, and Code wins if both
            // are on.
            if (OptionType == "BrokerageD346")
            {
                if (chkAscending.IsChecked == false)
                {
                    if (cboOrder.SelectedIndex == 0)
                        tnReportOutput = "DatewiseDesc";
                    else if (cboOrder.SelectedIndex == 1)
                        tnReportOutput = "BrokDesc";
                }
                else if (chkAscending.IsChecked == true)
                {
                    if (cboOrder.SelectedIndex == 0)
                        tnReportOutput = "DatewiseAsc";
                    else if (cboOrder.SelectedIndex == 1)
                        tnReportOutput = "BrokAsc";
                }
            }
            else if (OptionType == "BrokerageD343")
            {
                if (chkAscending.IsChecked == false)
                {
                    if (cboOrder.SelectedIndex == 0)
                        tnReportOutput = "ExchBookDesc";
                    else if (cboOrder.SelectedIndex == 1)
                        tnReportOutput = "VallanExchDesc";
                    else if (cboOrder.SelectedIndex == 2)
                        tnReportOutput = "BookExchDesc";
                    else if (cboOrder.SelectedIndex == 3)
                        tnReportOutput = "BrokDesc";
                    else if (cboOrder.SelectedIndex == 4)
                        tnReportOutput = "NormalDesc";
                    else if (cboOrder.SelectedIndex == 5)
                        tnReportOutput = "DelDesc";
                }
                else if (chkAscending.IsChecked == true)
                {
                    if (cboOrder.SelectedIndex == 0)
                        tnReportOutput = "ExchBookAsc";
                    else if (cboOrder.SelectedIndex == 1)
                        tnReportOutput = "VallanExchAsc";
                    else if (cboOrder.SelectedIndex == 2)
                        tnReportOutput = "BookExchAsc";
                    else if (cboOrder.SelectedIndex == 3)
                        tnReportOutput = "BrokAsc";
                    else if (cboOrder.SelectedIndex == 4)
                        tnReportOutput = "NormalAsc";
                    else if (cboOrder.SelectedIndex == 5)
                        tnReportOutput = "DelAsc";
                }
            }
            else if (OptionType == "BrokerageD341")
            {
                if (chkAscending.IsChecked == false)
                {
                    if (cboOrder.SelectedIndex == 0)
                        tnReportOutput = "SterminalDesc";
                    else if (cboOrder.SelectedIndex == 1)
                        tnReportOutput = "BrokDesc";
                }
                else if (chkAscending.IsChecked == true)
                {
                    if (cboOrder.SelectedIndex == 0)
                        tnReportOutput = "SterminalAsc";
                    else if (cboOrder.SelectedIndex == 1)
                        tnReportOutput = "BrokAsc";
                }
            }
            else
            {
                if (radAlpha.IsChecked == true)
                {
                    tnReportOutput = "Alpha";
                }
                if (radCode.IsChecked == true)
                {
                    tnReportOutput = "Code";
                }
            }
            // Name-based selection needs both range names in range mode, or at least one code in
            // UDS mode.
            if (chkAccount.IsChecked == false && chkAlpha.IsChecked == true)
            {
                if (radRange.IsChecked == true)
                {
                    if (ctxtRange.Text == string.Empty || ctxtRangeTo.Text == string.Empty)
                    {
                        MyMessageHelper.ShowMessage("Start or End Account Names cannot be Left Empty", null);
                        ShowTimer = false;
                        return;
                    }
                }
                else if (radUds.IsChecked == true)
                {
                    if (ctxtUdsSelection.Text == string.Empty)
                    {
                        MyMessageHelper.ShowMessage("Start or End Account Code cannot be Left Empty in Uds", null);
                        ShowTimer = false;
                        return;
                    }
                }
            }


            // Later assignments overwrite earlier ones: a UDS list is replaced by a name range,
            // and both by a code range. Scrip-wise filters on Sauda.Compcode, the other variants
            // on Oowncode, or on Subcode for SubBrokerW939.
            string lcQryFrom = string.Empty;
            lcUdsSelection = string.Empty;
            if (OptionType == "BrokerageD339")
            {
                lcQryFrom = "Sauda";
                if (ctxtUdsSelection.Text != "")
                    lcUdsSelection = "And " + lcQryFrom + ".Compcode in('" + EscapeSqlValue(ctxtUdsSelection.Text).Replace(",", "','") + "')";
                if (ctxtRange.Text != string.Empty && ctxtRangeTo.Text != string.Empty)
                    lcUdsSelection = "And (" + lcQryFrom + ".Compcode >= '" + EscapeSqlValue(ctxtRangeCodeFrom) + "' and " + lcQryFrom + ".Compcode <= '" + EscapeSqlValue(ctxtRangeCodeTo) + "')";
                // A "_" or "%" in the From code switches to a LIKE match on From alone, ignoring
                // To. "AB%" gives "And (Sauda.Compcode like 'AB%')". Otherwise both codes bound an
                // inclusive range.
                if (ntxtFrom.Text != string.Empty && ntxtTo.Text != string.Empty)
                {
                    if (ntxtFrom.Text.Contains("_") || ntxtFrom.Text.Contains("%"))
                        lcUdsSelection = "And (" + lcQryFrom + ".Compcode like '" + EscapeSqlValue(ntxtFrom.Text.Trim()) + "')";
                    else
                        lcUdsSelection = "And (" + lcQryFrom + ".Compcode >= '" + EscapeSqlValue(ntxtFrom.Text.Trim()) + "' and " + lcQryFrom + ".Compcode <= '" + EscapeSqlValue(ntxtTo.Text.Trim()) + "')";
                }
            }
            else
            {
                if (OptionType == "SubBrokerW939")
                    lcQryFrom = "Subbrokerage";
                else
                    lcQryFrom = "Sauda";
                if (ctxtUdsSelection.Text != "")
                {
                    string lcUdsSelection_QryByNew = EscapeSqlValue(ctxtUdsSelection.Text);
                    // These two variants list codes as OR-ed equalities. "C1,C2" gives " and
                    // (Subbrokerage.Subcode ='C1' Or Subbrokerage.Subcode ='C2') ".
                    if (OptionType == "SubBrokerW939")
                        lcUdsSelection = " and (" + lcQryFrom + ".Subcode ='" + lcUdsSelection_QryByNew.Replace(",", "' Or " + lcQryFrom + ".Subcode ='") + "') ";
                    else if (OptionType == "SubBrokerW1542")
                        lcUdsSelection = " and (" + lcQryFrom + ".Oowncode ='" + lcUdsSelection_QryByNew.Replace(",", "' Or " + lcQryFrom + ".Oowncode ='") + "') ";
                    else
                        lcUdsSelection = "And " + lcQryFrom + ".Oowncode in('" + EscapeSqlValue(ctxtUdsSelection.Text).Replace(",", "','") + "')";
                }

                if (ctxtRange.Text != string.Empty && ctxtRangeTo.Text != string.Empty)
                    lcUdsSelection = "And (" + lcQryFrom + ".OOWNCODE >= '" + EscapeSqlValue(ctxtRangeCodeFrom) + "' and " + lcQryFrom + ".OOWNCODE <= '" + EscapeSqlValue(ctxtRangeCodeTo) + "')";
                if (ntxtFrom.Text != string.Empty && ntxtTo.Text != string.Empty)
                {
                    if (ntxtFrom.Text.Contains("_") || ntxtFrom.Text.Contains("%"))
                        lcUdsSelection = "And (" + lcQryFrom + ".Oowncode like '" + EscapeSqlValue(ntxtFrom.Text.Trim()) + "')";
                    else
                        lcUdsSelection = "And (" + lcQryFrom + ".Oowncode >= '" + EscapeSqlValue(ntxtFrom.Text.Trim()) + "' and " + lcQryFrom + ".Oowncode <= '" + EscapeSqlValue(ntxtTo.Text.Trim()) + "')";
                }
            }
            if (cboOutPut.SelectedIndex == 0)
            {
                OptionSelect("Print", "Print");
            }
            else if (cboOutPut.SelectedIndex == 1)
            {
                // File output needs a file name. When it is missing, the print options are
                // re-enabled and focus returns to the name box without a query.
                if (ctxtFilename.Text == "")
                {
                    MyMessageHelper.ShowMessage("File Name cannot be left empty", "Message", ctxtFilename);
                    DosEnableDisable(true);
                    ControlEnable();
                    ctxtFilename.IsReadOnly = false;
                    cboOutPut.IsReadOnly = false;
                    base.Dispatcher.BeginInvoke((Action)(() =>
                    {
                        ctxtFilename.Focus();
                    }));

                    return;
                }
                OptionSelect("Print", "File");
            }
            else if (cboOutPut.SelectedIndex == 2)
            {
                OptionSelect("Print", "Preview");
            }
            else if (cboOutPut.SelectedIndex == 3)
            {
                OptionSelect("Preview");
            }

            // Runs on every path that reaches it, locking the print options while the request is
            // out. The completed handlers re-enable them.
            DosEnableDisable(false);
        }

        /// <summary>
        /// Doubles single quotes so a value stays inside its quoted SQL literal. "O'Neil" becomes
        /// "O''Neil". Null is returned as null.
        /// </summary>
        private static string EscapeSqlValue(string tcValue)
        {
            return tcValue == null ? tcValue : tcValue.Replace("'", "''");
        }

        /// <summary>
        /// Resets the print window each time it opens. It fills the order list for the report
        /// (terminal, daily or the six-way settlement list) and sets the defaults: all accounts, by
        /// name, alphabetical, range mode. Output defaults to Window Preview, then ChangeOption
        /// reapplies the variant's visibility and file name.
        /// </summary>
        private void FillPrintOption()
        {
            List<tblld> OrderBy = new List<tblld>();
            if (lcReportNo == "182")
            {
                OrderBy.Add(new tblld { Str1 = "Terminal" });
                OrderBy.Add(new tblld { Str1 = "Brokerage" });
            }
            else if (lcReportNo == "094")
            {
                OrderBy.Add(new tblld { Str1 = "Datewise" });
                OrderBy.Add(new tblld { Str1 = "Brokerage" });
            }
            else
            {
                OrderBy.Add(new tblld { Str1 = "Exchange+Booktype+Vallan" });
                OrderBy.Add(new tblld { Str1 = "Vallan+Exchange+Booktype" });
                OrderBy.Add(new tblld { Str1 = "Booktype+Exchange+Vallan" });
                OrderBy.Add(new tblld { Str1 = "Brokerage" });
                OrderBy.Add(new tblld { Str1 = "Normal" });
                OrderBy.Add(new tblld { Str1 = "Delivery" });
            }
            cboOrder.ValueMember = "Str1";
            cboOrder.DisplayMember = "Str1";
            cboOrder.SelectedIndex = 0;
            cboOrder.ItemsSource = OrderBy;

            chkPageSkip.Visibility = Visibility.Collapsed;
            ctxtFilename.IsReadOnly = true;

            radAlpha.IsChecked = radRange.IsChecked = chkPageSkip.IsChecked = chkAccount.IsChecked = chkAlpha.IsChecked = true;
            radRange.IsEnabled = radUds.IsEnabled = false;

            List<tblld> _SelectOption = new List<tblld>();
            _SelectOption.Add(new tblld { Str1 = "Printer" });
            _SelectOption.Add(new tblld { Str1 = "File" });
            _SelectOption.Add(new tblld { Str1 = "Dos Preview" });
            _SelectOption.Add(new tblld { Str1 = "Window Preview" });
            cboOutPut.ValueMember = cboOutPut.DisplayMember = "Str1";
            cboOutPut.SelectedIndex = 3;
            cboOutPut.ItemsSource = _SelectOption;
            base.Dispatcher.BeginInvoke((Action)(() =>
            {
                cboOutPut.Focus();
            }));
            gcUds.ItemsSource = null;
            ChangeOption(OptionType);

        }
        #endregion

        /// <summary>
        /// Makes the print-window inputs read-only and disables the radios and account boxes.
        /// ControlEnable reverses only part of this.
        /// </summary>
        public void ControlDisable()
        {
            spnCopies.IsReadOnly = true;
            chkAlpha.IsReadOnly = true;
            chkPageSkip.IsReadOnly = true;
            ctxtFilename.IsReadOnly = true;
            ntxtFrom.IsReadOnly = true;
            ntxtTo.IsReadOnly = true;
            chkAccount.IsReadOnly = true;
            radAlpha.IsEnabled = false;
            radCode.IsEnabled = false;
            radRange.IsEnabled = false;
            radUds.IsEnabled = false;
            ctxtRange.IsEnabled = false;
            ctxtRangeTo.IsEnabled = false;
            ctxtUdsSelection.IsEnabled = false;
        }

        /// <summary>
        /// Makes the inputs editable again and enables only the Alpha and Code radios. The range
        /// and UDS controls are left to DosEnableDisable and the checkbox handlers.
        /// </summary>
        public void ControlEnable()
        {
            spnCopies.IsReadOnly = false;
            chkAlpha.IsReadOnly = false;
            chkPageSkip.IsReadOnly = false;
            ctxtFilename.IsReadOnly = false;
            ntxtFrom.IsReadOnly = false;
            ntxtTo.IsReadOnly = false;
            chkAccount.IsReadOnly = false;
            radAlpha.IsEnabled = true;
            radCode.IsEnabled = true;
        }

        #region ComboBox SelectedIndexChanged

        /// <summary>
        /// Printer and File set lcReportSelect; the two preview choices keep its previous value.
        /// With all accounts chosen, the range boxes stay disabled, and only UDS mode enables the
        /// UDS box. Copies and the editable file name are offered only for File output.
        /// </summary>
        private void cboOutPut_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            if (cboOutPut.SelectedIndex == 0 || cboOutPut.SelectedIndex == 1 || cboOutPut.SelectedIndex == 2 || cboOutPut.SelectedIndex == 3)
            {
                if (cboOutPut.SelectedIndex == 0)
                    lcReportSelect = "Printer";
                else if (cboOutPut.SelectedIndex == 1)
                    lcReportSelect = "File";
                if (radRange.IsChecked == true && chkAccount.IsChecked == true)
                {
                    ctxtUdsSelection.IsEnabled = ctxtRangeTo.IsEnabled = ctxtRange.IsEnabled = false;
                }
                else if (radUds.IsChecked == true && chkAccount.IsChecked == true)
                {
                    ctxtUdsSelection.IsEnabled = true;
                    ctxtRangeTo.IsEnabled = ctxtRange.IsEnabled = false;
                }
                if (cboOutPut.SelectedIndex == 1)
                {
                    lblNoOfCopies.IsEnabled = spnCopies.IsEnabled = true;
                    ctxtFilename.IsReadOnly = false;
                }
                else
                {
                    lblNoOfCopies.IsEnabled = spnCopies.IsEnabled = false;
                    ctxtFilename.IsReadOnly = true;
                }
            }
        }

        /// <summary>
        /// Switching to UDS mode clears and disables the name range.
        /// </summary>
        void radUds_Checked(object sender, RoutedEventArgs e)
        {
            ctxtUdsSelection.IsReadOnly = false;
            ctxtUdsSelection.IsEnabled = true;
            ctxtRange.IsEnabled = ctxtRangeTo.IsEnabled = false;
            if (ctxtRange.Text != "" || ctxtRangeTo.Text != "")
            {
                ctxtRange.Text = "";
                ctxtRangeTo.Text = "";
            }
        }

        /// <summary>
        /// The text of the radio clicked in the search window becomes the list filter, with "All"
        /// sent as "Refresh". Scrip-wise asks for the company list, the other variants for the
        /// client list, using the fixed arguments 8 and 23 as written.
        /// </summary>
        void gc_RadioButtonChecked(object sender, EventArgs e)
        {
            string lcName = ((ContentControl)sender).Content.ToString();
            int tcOption = 23;
            if (lcName == "All")
                lcName = "Refresh";

            loWebSrv = ServiceFactory.CreateQueryDataClient();
            gcUds.GridControl.ShowLoadingPanel = true;
            if (OptionType == "BrokerageD339")
            {
                loWebSrv.getCompanylisttableAsync(8, lcName);
                loWebSrv.getCompanylisttableCompleted += new EventHandler<getCompanylisttableCompletedEventArgs>(loWebSrv_getCompanylisttableCompleted);
            }
            else
            {
                loWebSrv.getClientlisttableAsync(tcOption, lcName);
                loWebSrv.getClientlisttableCompleted += new EventHandler<getClientlisttableCompletedEventArgs>(loWebSrv_getClientlistableCompleted);
            }
        }

        #endregion

        #region chkAccount

        /// <summary>
        /// "All accounts" wipes every account input, forces by-name mode on and disables all
        /// selection inputs. It also clears lcUdsSelection so no account fragment is sent.
        /// </summary>
        private void chkAccount_Checked(object sender, RoutedEventArgs e)
        {
            chkAlpha.IsChecked = true;
            ntxtFrom.Text = ntxtTo.Text = ctxtRange.Text = ctxtRangeTo.Text = ctxtUdsSelection.Text = "";
            chkAlpha.IsEnabled = radUds.IsEnabled = radRange.IsEnabled =
                ntxtFrom.IsEnabled = ntxtTo.IsEnabled = ctxtRange.IsEnabled = ctxtRangeTo.IsEnabled = ctxtUdsSelection.IsEnabled = false;
            lcUdsSelection = string.Empty;

        }

        /// <summary>
        /// Unchecking restores the name-mode inputs; the text box of whichever radio is on becomes
        /// editable.
        /// </summary>
        private void chkAccount_Unchecked(object sender, RoutedEventArgs e)
        {
            chkAlpha.IsEnabled = radRange.IsEnabled = radUds.IsEnabled = true;
            if (radRange.IsChecked == true)
                ctxtRange.IsEnabled = ctxtRangeTo.IsEnabled = true;
            else if (radUds.IsChecked == true)
                ctxtUdsSelection.IsEnabled = true;
        }

        #endregion

        #region chkAlpha

        /// <summary>
        /// By-name mode turns off the code boxes and clears them, then enables the range/UDS radios
        /// and the matching text boxes.
        /// </summary>
        private void chkAlpha_Checked(object sender, RoutedEventArgs e)
        {
            ntxtTo.IsEnabled = ntxtFrom.IsEnabled = false;
            ntxtFrom.Text = ntxtTo.Text = "";
            radRange.IsEnabled = radUds.IsEnabled = true;
            if (radRange.IsChecked == true)
                ctxtRange.IsEnabled = ctxtRangeTo.IsEnabled = true;
            else if (radUds.IsChecked == true)
                ctxtUdsSelection.IsEnabled = true;
        }

        /// <summary>
        /// By-code mode clears and disables every name-based input and enables the code boxes.
        /// </summary>
        private void chkAlpha_Unchecked(object sender, RoutedEventArgs e)
        {
            ntxtTo.IsEnabled = ntxtFrom.IsEnabled = true;
            ctxtRange.Text = ctxtRangeTo.Text = ctxtUdsSelection.Text = "";
            ctxtUdsSelection.IsEnabled = ctxtRange.IsEnabled = ctxtRangeTo.IsEnabled = radUds.IsEnabled = radRange.IsEnabled = false;
        }

        #endregion

        #region SearchButton Events

        /// <summary>
        /// Opens the search window in UDS mode only when the UDS radio is both on and enabled;
        /// columns are rebuilt first to include the Select column.
        /// </summary>
        private void SearchInfo_Click(object sender, RoutedEventArgs e)
        {
            if (radUds.IsChecked == true && radUds.IsEnabled)
            {
                ctxtUdsSelection.IsReadOnly = false;
                GridUDSRangeColumnGenerator();
                gcUds.Show();
            }
        }

        /// <summary>
        /// Clearing From makes gcUds_SearchDone treat the next pick as the From account.
        /// </summary>
        private void SearchRangeFrom_Click(object sender, RoutedEventArgs e)
        {
            if (radRange.IsChecked == true && radRange.IsEnabled)
            {
                if (ctxtRange.Text != "")
                    ctxtRange.Text = "";
                GridUDSRangeColumnGenerator();
                gcUds.Show();
            }
            if (chkAccount.IsChecked == false)
                base.Dispatcher.BeginInvoke((Action)(() =>
                {
                    ctxtRange.Focus();
                }));
        }

        /// <summary>
        /// Clearing To here does not affect which field gcUds_SearchDone fills. It fills From while
        /// From is empty and To otherwise.
        /// </summary>
        private void SearchRangeTo_Click(object sender, RoutedEventArgs e)
        {
            if (chkAccount.IsChecked == false)
                base.Dispatcher.BeginInvoke((Action)(() =>
                {
                    ctxtRangeTo.Focus();
                }));

            if (radRange.IsChecked == true && radRange.IsEnabled)
            {
                if (ctxtRangeTo.Text != "")
                    ctxtRangeTo.Text = "";
                GridUDSRangeColumnGenerator();
                gcUds.Show();
            }

        }

        #endregion
        #region Search Radio Events

        /// <summary>
        /// Switching to range mode clears and disables the UDS list and enables the range boxes.
        /// </summary>
        private void radRange_Checked(object sender, RoutedEventArgs e)
        {
            if (ctxtUdsSelection.Text != "")
            {
                ctxtUdsSelection.Text = "";
            }
            ctxtRange.IsEnabled = ctxtRangeTo.IsEnabled = true;
            ctxtUdsSelection.IsEnabled = false;
        }

        #endregion

        #region Key Event

        /// <summary>
        /// These key handlers move a purple border between the radio buttons on Tab and Shift+Tab
        /// to show which one is current. Tabbing off the last radio clears both borders.
        /// </summary>
        private void spnCopies_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Tab)
            {
                if (radAlpha.IsChecked == true)
                {
                    radAlpha.BorderBrush = new SolidColorBrush(Colors.Purple);
                    radCode.BorderBrush = new SolidColorBrush(Colors.Transparent);
                }

            }
        }

        /// <summary>
        /// Shift+Tab from Alpha clears its highlight and sends focus back to the copies spinner,
        /// queued on the dispatcher.
        /// </summary>
        private void radAlpha_KeyDown(object sender, KeyEventArgs e)
        {

            bool shift = false;
            if ((Keyboard.Modifiers & ModifierKeys.Shift) != 0)
                shift = true;
            if (shift == false)
            {
                if (e.Key == Key.Tab)
                {
                    if (radAlpha.IsFocused)
                    {
                        radCode.BorderBrush = new SolidColorBrush(Colors.Purple);
                        radAlpha.BorderBrush = new SolidColorBrush(Colors.Transparent);
                    }
                }
            }
            else if (shift == true)
            {
                if (e.Key == Key.Tab)
                {
                    radAlpha.BorderBrush = new SolidColorBrush(Colors.Transparent);
                    base.Dispatcher.BeginInvoke((Action)(() =>
                    {
                        spnCopies.Focus();
                    }));
                }
            }


        }

        private void radCode_KeyDown(object sender, KeyEventArgs e)
        {
            bool shift = false;
            if ((Keyboard.Modifiers & ModifierKeys.Shift) != 0)
                shift = true;
            if (shift == false)
            {
                if (e.Key == Key.Tab)
                {
                    if (radCode.IsFocused)
                    {
                        radCode.BorderBrush = new SolidColorBrush(Colors.Transparent);
                        radAlpha.BorderBrush = new SolidColorBrush(Colors.Transparent);
                    }
                }

            }
            else if (shift == true)
            {
                if (e.Key == Key.Tab)
                {
                    radAlpha.BorderBrush = new SolidColorBrush(Colors.Purple);
                    radCode.BorderBrush = new SolidColorBrush(Colors.Transparent);
                }
            }

        }

        private void radRange_KeyDown(object sender, KeyEventArgs e)
        {
            bool shift = false;
            if ((Keyboard.Modifiers & ModifierKeys.Shift) != 0)
                shift = true;
            if (shift == false)
            {
                if (e.Key == Key.Tab)
                {
                    if (radRange.IsFocused)
                    {
                        radUds.BorderBrush = new SolidColorBrush(Colors.Purple);
                        radRange.BorderBrush = new SolidColorBrush(Colors.Transparent);
                    }
                }
            }
            else if (shift == true)
            {
                // Shift+Tab from Range clears its highlight and moves focus straight to the From
                // code box.
                if (e.Key == Key.Tab)
                {
                    radRange.BorderBrush = new SolidColorBrush(Colors.Transparent);
                    ntxtFrom.Focus();
                }
            }

        }

        private void radUds_KeyDown(object sender, KeyEventArgs e)
        {
            bool shift = false;
            if ((Keyboard.Modifiers & ModifierKeys.Shift) != 0)
                shift = true;
            if (shift == false)
            {
                if (e.Key == Key.Tab)
                {
                    if (radUds.IsFocused)
                    {
                        radUds.BorderBrush = new SolidColorBrush(Colors.Transparent);
                        radRange.BorderBrush = new SolidColorBrush(Colors.Transparent);
                    }
                }
            }
            else if (shift == true)
            {
                if (e.Key == Key.Tab)
                {
                    radRange.BorderBrush = new SolidColorBrush(Colors.Purple);
                    radUds.BorderBrush = new SolidColorBrush(Colors.Transparent);
                }
            }

        }

        private void chkAccount_KeyDown(object sender, KeyEventArgs e)
        {
            bool shift = false;
            if ((Keyboard.Modifiers & ModifierKeys.Shift) != 0)
                shift = true;
            if (shift == true)
            {
                if (e.Key == Key.Tab)
                {
                    radCode.BorderBrush = new SolidColorBrush(Colors.Purple);
                    radAlpha.BorderBrush = new SolidColorBrush(Colors.Transparent);
                }
            }

        }

        private void ctxtRange_KeyDown(object sender, KeyEventArgs e)
        {
            bool shift = false;
            if ((Keyboard.Modifiers & ModifierKeys.Shift) != 0)
                shift = true;
            if (shift == true)
            {
                if (e.Key == Key.Tab)
                {
                    radUds.BorderBrush = new SolidColorBrush(Colors.Purple);
                    radRange.BorderBrush = new SolidColorBrush(Colors.Transparent);
                }
            }

        }
        #endregion
        #region Title

        /// <summary>
        /// Sets the tab header from OptionType and returns the same text; an unknown variant gives
        /// an empty title.
        /// </summary>
        public string GetTitle()
        {
            string lcHeaderString = string.Empty;
            if (this.OptionType == "BrokerageD340")
                lcHeaderString = "Client Wise Brokerage";
            else if (this.OptionType == "BrokerageD341")
                lcHeaderString = "Terminal Wise Brokerage";
            else if (this.OptionType == "BrokerageD343")
                lcHeaderString = "Settlement Wise Brokerage";
            else if (this.OptionType == "BrokerageD346")
                lcHeaderString = "Daily Wise Brokerage";
            else if (this.OptionType == "BrokerageD339")
                lcHeaderString = "Scrip Wise Brokerage";
            else if (this.OptionType == "SubBrokerW1284")
                lcHeaderString = "Refund Brokerage Level Wise Distribution";
            TabHeader = lcHeaderString;
            return lcHeaderString;
        }

        public Control DefaultFocusableControl => null;
        #endregion
        #endregion

        #region Dispose
        /// <summary>
        /// Detaches every handler attached in code or markup, aborts any service client still held
        /// and clears layout children. Control, list and filter references are set to null. After
        /// this the instance cannot run another query, since most members used by OptionSelect are
        /// null.
        /// </summary>
        public void Dispose()
        {
            lstShortcutInfo.Clear();
            lstShortcutInfo = null;

            // Handlers are removed before Abort so a reply still in flight does not reach this
            // disposed control.
            if (loWebSrv != null)
            {
                loWebSrv.getDosFileCompleted -= loWebSrv1_getDosFileCompleted;
                loWebSrv.getBrokerageCompleted -= loWebSrv_getBrokerageCompleted;
                loWebSrv.getCompanylisttableCompleted -= loWebSrv_getCompanylisttableCompleted;
                loWebSrv.getClientlisttableCompleted -= loWebSrv_getClientlistableCompleted;
                loWebSrv.getBrokergeDetailsCompleted -= loWebSrv_getBrokergeDetailsCompleted;
                loWebSrv.Abort();
                loWebSrv = null;
            }


            if (loRptBrokSrv != null)
            {
                loRptBrokSrv.getBrokerageCompleted -= loRptBrokSrv_getBrokerageCompleted;
                loRptBrokSrv.Abort();
                loRptBrokSrv = null;
            }

            if (_Proxyauthentctn != null)
            {
                _Proxyauthentctn.Abort();
                _Proxyauthentctn = null;
            }


            lygrpBranch.Children.Clear();
            lyoutgr1.Children.Clear();
            lyoutgrp.Children.Clear();
            lyoutgrp1.Children.Clear();
            lytactaplha.Children.Clear();
            lytascignore.Children.Clear();
            lytfromto.Children.Clear();
            lytProduct.Children.Clear();
            lytZone.Children.Clear();
            radio.Children.Clear();
            radio1.Children.Clear();
            lygrpBranch = lyoutgr1 = lyoutgrp = lyoutgrp1 = lytactaplha = lytascignore = lytfromto = lytProduct = lytZone = radio = radio1 = null;

            biClientBrok = null;

            ClientBrokFile.Opened -= ClientBrokFile_Opened;
            ClientBrokFile.Closed -= ClientBrokFile_Closed;

            ClientBrokFile.Content = null;
            ClientBrokFile = null;


            if (gcUds != null)
            {

                gcUds.SearchDone -= gcUds_SearchDone;
                gcUds.RadioButtonChecked -= gc_RadioButtonChecked;
                gcUds.Closed -= gcUds_Closed;

                gcUds.Columns.Clear();
                gcUds.ItemsSource = null;
                if (gcUds.GridControl != null)
                {
                    gcUds.GridControl.Columns.Clear();
                    gcUds.GridControl.ItemsSource = null;

                }
                gcUds = null;
            }

            grConClientBrokData.Columns.Clear();
            grConClientBrokData.ItemsSource = null;
            grConClientBrokData = null;


            grVwBrokerageView = null;


            leRegion.KeyDown -= ComboBoxKeyEvent;
            leRegion.PopupClosed -= leRegion_PopupClosed;
            leBranch.PopupClosed -= leBranch_PopupClosed;

            leBranch.PopupContentTemplate = leRegion.PopupContentTemplate = null;
            leBranch = leRegion = null;

            BtnBasic = null;

            bntRange.Click -= SearchRangeFrom_Click;
            btnAccrange.Click -= SearchRangeTo_Click;
            btnSearch.Click -= SearchInfo_Click;

            bntRange = btnAccrange = btnSearch = null;

            cboOutPut.KeyDown -= ComboBoxKeyEvent;
            cbcBookType.KeyDown -= ComboBoxKeyEvent;
            cbcExchange.KeyDown -= ComboBoxKeyEvent;
            cbcFirm.KeyDown -= ComboBoxKeyEvent;
            cbcProdCat.KeyDown -= ComboBoxKeyEvent;
            cbcTransactionType.KeyDown -= ComboBoxKeyEvent;
            cbcZone.KeyDown -= ComboBoxKeyEvent;
            cboOrder.KeyDown -= ComboBoxKeyEvent;
            cbcZone.PopupClosed -= cbcZone_PopupClosed;
            cbcExchange.PopupClosed -= cbcExchange_PopupClosed;
            cboOutPut.SelectedIndexChanged -= cboOutPut_SelectedIndexChanged;
            cbcExchange.StyleSettings = cbcProdCat.StyleSettings = cbcZone.StyleSettings = null;
            cbcZone.ItemTemplate = null;
            cbcExchange.ItemsSource = cbcBookType.ItemsSource = cbcFirm.ItemsSource = cbcProdCat.ItemsSource = cbcTransactionType.ItemsSource = cbcZone.ItemsSource = cboOrder.ItemsSource = cboOutPut.ItemsSource = null;
            cbcExchange = cbcBookType = cbcFirm = cbcProdCat = cbcTransactionType = cbcZone = cboOrder = cboOutPut = null;

            chkAccount.KeyDown -= chkAccount_KeyDown;
            chkEntireBookType.Checked -= chkEntireBookType_Checked;

            chkAccount.Checked -= chkAccount_Checked;
            chkAlpha.Checked -= chkAlpha_Checked;
            chkBranch.Checked -= chkBranch_Checked;
            chkEntireExch.Checked -= chkEntireExch_Checked;
            chkProduct.Checked -= chkProduct_Checked;
            chkRegion.Checked -= chkRegion_Checked;
            chkZone.Checked -= chkZone_Checked;

            chkAlpha.Unchecked -= chkAlpha_Unchecked;
            chkAccount.Unchecked -= chkAccount_Unchecked;
            chkBranch.Unchecked -= chkBranch_Checked;
            chkEntireBookType.Unchecked -= chkEntireBookType_Unchecked;
            chkEntireExch.Unchecked -= chkEntireExch_Checked;
            chkProduct.Unchecked -= chkProduct_Checked;
            chkRegion.Unchecked -= chkRegion_Unchecked;
            chkZone.Unchecked -= chkZone_Checked;

            chkAccount = chkAlpha = chkAscending = chkBranch = chkEntireBookType = chkEntireExch = chkFirm = chkPageSkip = chkProduct = chkRegion = chkZone = null;

            ctxtRangeTo.DataContext = ctxtUdsSelection.DataContext = null;
            ctxtRange.KeyDown -= ctxtRange_KeyDown;
            ctxtUdsSelection.KeyDown -= ctxtRange_KeyDown;
            ctxtFilename = ntxtFrom = ntxtTo = null;
            ctxtRange = ctxtRangeTo = ctxtUdsSelection = null;

            radAlpha.KeyDown -= radAlpha_KeyDown;
            radCode.KeyDown -= radCode_KeyDown;
            radRange.Checked -= radRange_Checked;
            radRange.KeyDown -= radRange_KeyDown;
            radUds.Checked -= radUds_Checked;
            radUds.KeyDown -= radUds_KeyDown;
            spnCopies.KeyDown -= spnCopies_KeyDown;

            radAlpha = radCode = radRange = radUds = null;


            spnCopies = spnSettlement = spnSettlementTo = null;

            ddpFromDate = ddpToDate = null;

            if (dxNetPrint != null)
            {
                dxNetPrint.Content = null;
                dxNetPrint = null;
            }

            lcLayout = null;
            // Numeric filter state goes back to 0, including tnEntirebooktype, which starts at 1
            // on a new instance.
            tnStartsettlement = tnEndSettlement = tnEntireproduct = tnEntireExchange = tnEntirebooktype
                = tnDatasessionid = tnAngleselection = lnEntireZone = lnEntireRegion = lnEntireBranch = tnIgnorefirmnumber = 0;

            lblZone = lblUds = lblTos = lblReportOp = lblRegion = lblProd = lblOutPut = lblOrder = lblNoOfCopies = lblFrom = lblFirm
                = lblFilename = lblExch = lblBranch = lblAsce = lblAlpha = lblActRangeTo = lblActRange = lblAcctSel = lblAccount = null;

            ctxtRangeCodeFrom = ctxtRangeCodeTo = lcIudsstring = lcUdsSelection = tnReportOutput = tcDbfalias
                = lcMainHeading
                = lcReportSelect = tcMainString = tcTransactiontype = tcSubString = lcBooktypeFilter = lcProductFilter =
            lcFirmFilter = lcExchangeFilter = lcBranchFilter = lcRegionFilter = lcZoneFilter = OptionType = lcNameHeading = lcNameHeading = lcCodeHeading = lcReportNo = null;

            _BookType = null;
            _Regioncode = null;
            _Branchcode = null;
            _ZonalMaster = null;
            _prodMaster = null;
            _ExchangMaster = null;

            butSearch.DataContext = null;
            butSearch = null;

            LayoutRoot1.DataContext = null;
            lyoutCtrl1.Children.Clear();
            lyoutCtrl.Children.Clear();
            LayoutRoot1.Children.Clear();

            LayoutRoot1 = null;
            lyoutCtrl1 = lyoutCtrl = null;
            DataContext = null;
            Content = null;
        }

        #endregion
    }
}
