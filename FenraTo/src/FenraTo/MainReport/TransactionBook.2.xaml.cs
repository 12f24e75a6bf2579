#region Namespaces

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;

using AppControls;

using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using DevExpress.Xpf.Printing;

using FenraTo.MainReportProxy;
using FenraTo.ReportDataProxy;
using BriroRex.Reports;
using FenraTo.EvnoNia;
using Model;
using AppControls.BriroRexHelp;
using DevExpress.XtraPrinting;

using FenraTo.AuthenticationProxy;
using FenraTo.QweryData.ClientwiseDetails.NotionalProfitLoss;
using Xceed.Wpf.Toolkit;
using DevExpress.DocumentServices.ServiceModel.Client;
using FenraTo.MainReport;

#endregion

/* DevExpress.Xpf.Editors.TextEditBase = Text Only
 * DevExpress.Xpf.Editors.BaseEdit = Text or Value
 */

namespace FenraTo.MainReport
{
    public partial class TransactionBook : BaseControl, IBaseControl
    {
        #region Variables

        /// <summary>
        /// Holds the preview most recently created by PrintReport; Dispose clears its DataContext
        /// before dropping it.
        /// </summary>
        private DocumentPreview documentPreview;
        /// <summary>
        /// Set to true by every BtnBasic_RefreshClick before it builds filters; while it is still
        /// false, PrepareExchangeOption rebuilds the exchange combo text from the ticked
        /// settlements before reading it.
        /// </summary>
        private bool FormatComboFlag;

        /// <summary>
        /// Client and scrip filters passed to getDematregisterAsync in the brShareRegis1441 mode;
        /// both start as empty strings.
        /// </summary>
        public string tcClientFilter = string.Empty;
        public string tcScripFilter = string.Empty;

        bool PageLoad = false;

        protected internal NotionalPrfLossFilterCriteria objNotPrfLossFilterCriteria = null;

        /// <summary>
        /// Settlement rows returned by getTransactionDetails for the chosen date; each row's
        /// NSelect flag records whether it is ticked in the exchange combo, and FormatComboString,
        /// the popup-closed handler, the Excel header and the brokerage requests all read that
        /// flag.
        /// </summary>
        List<SettlementMasterEntity> _listSettlementEntity = new List<SettlementMasterEntity>();
        List<TransactionBookSC> _TransactionBook = new List<TransactionBookSC>();
        List<DematSharesSC> _DematRe = new List<DematSharesSC>();
        List<getClientBrokerage> _BrokerageDetails = new List<getClientBrokerage>();
        /// <summary>
        /// Ticked subset of _listSettlementEntity, recomputed each time the combo text is rebuilt.
        /// </summary>
        List<SettlementMasterEntity> _listselected = null;
        /// <summary>
        /// Ticked settlements sent with each of the four brokerage summary requests in the
        /// brBrokerageD344 mode.
        /// </summary>
        List<SettlementMasterEntity> _Settlement = null;

        /// <summary>
        /// mSearchBox is replaced by a new SearchBox on each browse click, before
        /// GenerateBrowseWindow uses it to build the popup columns.
        /// </summary>
        private SearchBox mSearchBox, mGridGenrater = new SearchBox();
        /// <summary>
        /// Browse popup built on each browse click; while IsBrowseClick is true, the next completed
        /// handler binds its rows here instead of to grdTrnBook.
        /// </summary>
        private BrowsePopup frmNewBrowse = null;

        /// <summary>
        /// Parallel pipe-delimited column definitions: entry n of the header, field name, width,
        /// type code, visibility and summary strings all describe the same column, so an edit to
        /// one list must be matched in the others at the same position. GenerateBrowseWindow and
        /// GridColumnGenerator overwrite them, and the Excel export uses the remaining report
        /// fields.
        /// </summary>
        string OptionType = string.Empty, lcFieldHeader = string.Empty, lnColumnWidth = string.Empty, lcDataType = string.Empty,
        lcFieldName = string.Empty, lcColumnVisible = string.Empty, lcColumnSummary = string.Empty, sRepHdr = string.Empty,
        lcFieldname = string.Empty, lcColorStyle = string.Empty, lcStr = string.Empty, _Title = String.Empty, lcExcelName = string.Empty, lcExcelSheetName = string.Empty;

        /// <summary>
        /// Ecode feeds cboTransType in most modes and ccboOrderDataBy in the demat request mode;
        /// Status feeds ccboStatus in that mode only.
        /// </summary>
        List<GetTransactionType> Ecode = new List<GetTransactionType>();
        List<GetTransactionType> Status = new List<GetTransactionType>();

        /// <summary>
        /// TraTyp is the transaction type code chosen in PrepareExchangeOption; strInnerQuery is
        /// the filter fragment that method builds and returns.
        /// </summary>
        string TraTyp = String.Empty, strInnerQuery = String.Empty;

        /// <summary>
        /// Inclusive token range parsed from the two token boxes at refresh time and applied to the
        /// demat request rows in their completed handler.
        /// </summary>
        int tnTokenfrom = 0, tnTokento = 0;

        List<DematRequestSC> _DematReq = new List<DematRequestSC>();
        List<ModChatMessage> _ChatMess = new List<ModChatMessage>();

        /// <summary>
        /// Each request creates a fresh client and stores it here; completed handlers detach
        /// through this field, so they act on whichever client was stored last.
        /// </summary>
        MainReportServiceClient mClient = null;
        ReportDataServiceClient mWindowRep = null;
        AuthenticationServiceClient _Proxyauthentctn = null;
        /// <summary>
        /// Print-option dialog window and its content; both are set up by PrintClick and released
        /// when OK is clicked or the window closes.
        /// </summary>
        MyDxWindow dxBillPrint = null;
        BillPrintOption usrPrintOption = null;

        /// <summary>
        /// Options returned by the print dialog; OutputIndex selects which service serves the
        /// request and how its result is delivered.
        /// </summary>
        PrintOptionsSC _PrintOptionsSC = new PrintOptionsSC();

        /// <summary>
        /// IsBrowseClick routes the next result set into the browse popup and is reset by the
        /// handler that consumes it; Control records whether Ctrl was held during the last key
        /// event.
        /// </summary>
        bool IsBrowseClick = false, Control = false;
        /// <summary>
        /// Number of brokerage summary replies still expected; set to 4 before the four requests
        /// and counted down in mClient_getBrokerageCompleted.
        /// </summary>
        int _BrokeragePending = 0;

        /// <summary>
        /// Holds four extra brokerage grids; it is added to the layout only in the brBrokerageD344
        /// mode.
        /// </summary>
        TransaBrokMultiGrid MultiGridBrokForm = new TransaBrokMultiGrid();

        /// <summary>
        /// Rows for the shortcut help grid, filled by ShortCutBind.
        /// </summary>
        List<tbllds> lstShortcutInfo = new List<tbllds>();

        /// <summary>
        /// Filter fragments built with the "Sauda" and "Fosauda" aliases during the last
        /// brMainReport485 refresh; every drill-down screen opened from a row receives them.
        /// </summary>
        string _CashString = string.Empty, _FoString = string.Empty;
        /// <summary>
        /// Decompressed reply container shared by all handlers; each handler resets it to null
        /// before decompressing into it and reads its first item.
        /// </summary>
        List<ListContainer> mContainer = null;
        #endregion

        #region Constructor

        public TransactionBook(string pOptionType,bool PageLoad)
        {
            // Only stored here; none of the constructor steps below reads it.
            this.PageLoad = PageLoad;
            // Must run before any named XAML control is touched, because every following step
            // reads or sets one.
            InitializeComponent();

            // Marks the toolbar as the active action control, then binds its refresh, Excel,
            // print, browse and info delegates to this screen's handlers.
            _CurrActionControl = BtnBasic; CrudNavigation();

            // OptionType must be set before ShortCutBind and GridColumnGenerator, because both
            // branch on it.
            OptionType = pOptionType;
            ShortCutBind();

            // Defaults the transaction date to today; ExchBookSettleLoad at the end of the
            // constructor uses it to load the settlement list.
            dtTransaction.DateTime = DateTime.Now;

            GridColumnGenerator();

            // Share register mode: the transaction date and exchange combo are locked, and
            // BtnBasic_RefreshClick sends dtStart and dtEnd for this mode instead of
            // dtTransaction.
            if (OptionType == "brShareRegis1441")
            {
                cboTransType.Clear(); lblTransType.Visibility = Visibility.Visible;
                dtTransaction.IsEnabled = cboExchangeBooktype.IsEnabled = false;

                // These entries only fill the combo; PrepareExchangeOption maps none of them to a
                // code, and its share register branch never reads TraTyp.
                Ecode.Add(new GetTransactionType { TrType = "All" });
                Ecode.Add(new GetTransactionType { TrType = "Speed.nsdl.com" });
                Ecode.Add(new GetTransactionType { TrType = "DP 89" });
                Ecode.Add(new GetTransactionType { TrType = "DP 75" });
                Ecode.Add(new GetTransactionType { TrType = "Speed.cdsl.com" });
                Ecode.Add(new GetTransactionType { TrType = "Direct Payout" });
                Ecode.Add(new GetTransactionType { TrType = "DPD4" });
                Ecode.Add(new GetTransactionType { TrType = "Ben. to Client" });
                Ecode.Add(new GetTransactionType { TrType = "DPC9" });
                Ecode.Add(new GetTransactionType { TrType = "Gismo" });
                Ecode.Add(new GetTransactionType { TrType = "Manual" });
                Ecode.Add(new GetTransactionType { TrType = "Speede.nsdl.com" });
                Ecode.Add(new GetTransactionType { TrType = "Bonus Shares" });
                Ecode.Add(new GetTransactionType { TrType = "Rights Shares" });
                Ecode.Add(new GetTransactionType { TrType = "Split Shares" });

                // Binds both value and display to the TrType property, so cboTransType.Text is the
                // plain entry string that PrepareExchangeOption and the print requests compare or
                // send.
                cboTransType.ValueMember = cboTransType.DisplayMember = "TrType";
                // Sorting by TrType keeps "All" at index 0 for this list, because it sorts before
                // every other entry; SelectedIndex 0 then selects it.
                cboTransType.ItemsSource = Ecode.OrderBy(x => x.TrType).Distinct().ToList();
                cboTransType.SelectedIndex = 0;
                // Vertical resizing of the grid's layout item is turned off in every mode except
                // brBrokerageD344.
                grdTrnBook.SetValue(LayoutControl.AllowVerticalSizingProperty, false);
            }
            else if (OptionType == "brBrokerageD344")
            {
                // Brokerage mode: MultiGridBrokForm is placed inside layoutGroup1 so its four
                // summary grids appear with the main grid. "Custodian" and "Normal" map to the
                // codes C and N in PrepareExchangeOption.
                cboTransType.Clear(); layoutGroup1.Children.Add(MultiGridBrokForm); lblTransType.Visibility = Visibility.Visible;
                Ecode.Add(new GetTransactionType { TrType = "All" });
                Ecode.Add(new GetTransactionType { TrType = "Custodian" });
                Ecode.Add(new GetTransactionType { TrType = "Normal" });

                cboTransType.ValueMember = cboTransType.DisplayMember = "TrType";
                cboTransType.ItemsSource = Ecode.OrderBy(x => x.TrType).Distinct().ToList();
                cboTransType.SelectedIndex = 0;
                // This is the only mode that allows vertical resizing, which lets the user divide
                // the space between the main grid and the added summary grids.
                grdTrnBook.SetValue(LayoutControl.AllowVerticalSizingProperty, true);
            }
            else if (OptionType == "brMainReport485")
            {
                // Main report mode keeps the list in insertion order, unsorted.
                // PrepareExchangeOption maps Normal to N, B/F to B/, EX and AS to themselves,
                // Custodian to C, and All to an empty code that adds no type condition.
                cboTransType.Clear(); lblTransType.Visibility = Visibility.Visible;
                Ecode.Add(new GetTransactionType { TrType = "All" });
                Ecode.Add(new GetTransactionType { TrType = "Normal" });
                Ecode.Add(new GetTransactionType { TrType = "B/F" });
                Ecode.Add(new GetTransactionType { TrType = "EX" });
                Ecode.Add(new GetTransactionType { TrType = "AS" });
                Ecode.Add(new GetTransactionType { TrType = "Custodian" });

                cboTransType.ValueMember = cboTransType.DisplayMember = "TrType";
                cboTransType.ItemsSource = Ecode;
                cboTransType.SelectedIndex = 0;
                grdTrnBook.SetValue(LayoutControl.AllowVerticalSizingProperty, false);
            }
            else if (OptionType == "brShareRegisDemat")
            {
                // Demat request mode shows the token range, status, order-by and end-date fields,
                // relabels the date as a start date, and hides the settlement combo and date
                // search. With that combo left empty, BtnBasic_RefreshClick routes this mode
                // through its else branch.
                lytTokenFrom.Visibility = lytTokenTo.Visibility = lytStatus .Visibility = lblOrderDataBy .Visibility =  lblEndDate.Visibility = Visibility.Visible;
                lblTransDate.Label = "Start Date";
                lytDateSearch.Visibility = lblExchangeBooktype.Visibility =  Visibility.Collapsed;
                dtEndDate.DateTime = DateTime.Now;
                // Ecode is reused here for the ordering choice: index 0 keeps date order, and any
                // other index makes the completed handler sort by scrip name.
                ccboOrderDataBy.Clear();
                Ecode.Add(new GetTransactionType { TrType = "Datewise" });
                Ecode.Add(new GetTransactionType { TrType = "Companywise" } );
                ccboOrderDataBy.ValueMember = ccboOrderDataBy.DisplayMember = "TrType"; 
                ccboOrderDataBy.ItemsSource = Ecode.ToList();  
                ccboOrderDataBy.SelectedIndex = 0;
                // "ALL" is the one status value the completed handler treats as no filter; every
                // other entry is matched exactly against the rows' CSTATUS.
                Status.Add(new GetTransactionType { TrType = "ALL" }); 
                Status.Add(new GetTransactionType { TrType = "PARTIAL" });
                Status.Add(new GetTransactionType { TrType = "PENDING" });
                Status.Add(new GetTransactionType { TrType = "ACCEPTED" });
                Status.Add(new GetTransactionType { TrType = "REJECTED" });
                Status.Add(new GetTransactionType { TrType = "IN PROCESS" });
                ccboStatus.ValueMember = ccboStatus.DisplayMember = "TrType"; 
                ccboStatus.ItemsSource = Status.ToList(); 
                ccboStatus.SelectedIndex = 0;
                grdTrnBook.SetValue(LayoutControl.AllowVerticalSizingProperty, false);
                // Excel export is hidden in this mode, although BtnBasic_ExcelClick still has a
                // branch for it.
                BtnBasic.ShowExportToExcel = false;
            }
            else if (OptionType == "brChatReport")
            {
                // Chat mode uses dtTransaction and dtEndDate as a date range and hides the
                // settlement combo, date search and browse button.
                lblTransDate.Label = "Start Date";
                dtEndDate.DateTime = DateTime.Now;
                lblEndDate.Visibility = Visibility.Visible;
                lytDateSearch.Visibility = lblExchangeBooktype.Visibility = Visibility.Collapsed;
                grdTrnBook.SetValue(LayoutControl.AllowVerticalSizingProperty, false);
                BtnBasic.ShowBrowseData = false;
            }
            // Loads the settlement list for the default date; this method itself skips the demat
            // request and chat modes.
            ExchBookSettleLoad();
        }

        /// <summary>
        /// ShortCut Binding
        /// </summary>
        private void ShortCutBind()
        {
            // Each row holds an action label, its key and a description for the shortcut help
            // grid.
            lstShortcutInfo.Add(new tbllds() { STr1 = "Excel", STr2 = "Ctrl + X", STr3 = "Export to Excel" });
            lstShortcutInfo.Add(new tbllds() { STr1 = "Print File", STr2 = "Ctrl + P", STr3 = "Print Data" });
            lstShortcutInfo.Add(new tbllds() { STr1 = "Refresh", STr2 = "Ctrl + R", STr3 = "Refresh Data" });

            // The F2/F8/F9 drill-down rows are left out for the demat request mode, matching
            // grdTrnBook_KeyUp and tblTrnBook_RowDoubleClick, which ignore that mode.
            if (OptionType != "brShareRegisDemat")
            {
                lstShortcutInfo.Add(new tbllds() { STr1 = "Double Click + Zooming", STr2 = "F2", STr3 = "Scrip Code" });
                lstShortcutInfo.Add(new tbllds() { STr1 = "Double Click + Zooming", STr2 = "F8", STr3 = "Bought Code" });
                lstShortcutInfo.Add(new tbllds() { STr1 = "Double Click + Zooming", STr2 = "F9", STr3 = "Sold Code" });
            }

            // The Browse row is listed in every mode, including chat, where the browse button
            // itself is hidden.
            lstShortcutInfo.Add(new tbllds() { STr1 = "Browse", STr2 = "Ctrl + B", STr3 = "Browse Data" });

            ShortcutKeyInfo.FillGrid(lstShortcutInfo, true);
        }

        /// <summary>
        /// Function For Assigning Buttons to Functions
        /// </summary>

        void CrudNavigation()
        {
            // Each delegate calls its handler and then returns true, so the toolbar sees every
            // action as completed.
            BtnBasic.RefreshFunc = () => { BtnBasic_RefreshClick(); return true; };
            BtnBasic.ExportToExcelFunc = () => { BtnBasic_ExcelClick(); return true; };
            BtnBasic.PrintFunc = () => { PrintClick(); return true;};
            BtnBasic.BrowseFunc = () => { BrowseClick(); return true; };
            BtnBasic.InfoFunc = () => { InfoClick(); return true; };
        }

        #endregion

        #region Function

        /// <summary>
        /// Function used to Generate Browse Window
        /// </summary>
        private void GenerateBrowseWindow()
        {
            // Builds a fresh popup and sets the column strings for the browse grid, which differ
            // from the main grid's: the main report browse has no Buy Indicator column and gives
            // no quantity summaries, and the share register browse has no DP ID columns. The chat
            // mode has no branch here; its constructor hides the browse button.
            frmNewBrowse = new BrowsePopup();

            if (OptionType == "brMainReport485")
            {
                // 42 base columns. Example at position 13: header "Strike Price", field
                // NSTRIKEPRICE, type code N4, width 60 and visible; each of the other strings
                // gives its own entry for that column at the same position.
                lcFieldHeader = "Exch|Book Type|Settlement|Order #|Order Time|Trade #|Trade Time|Terminal #|CTCL Terminal #|Transaction Type|Scrip Code|Scrip Name|Strike Price|O.T.|Market Rate|Bought Code|Bought Name|Bought Branch Code|Quantity|Rate|Sold Code" +
                                "|Sold Name|Sold Branch Code|Quantity|Rate|Sold Family Code|Sold Sub Family Code|Sold Dealer Code|Sold Team Leader|Sold Introducer Code|Sold Relationship Code|Sold Terminal Id|Sold CTCL Order No.|Bought Family Code|Bought Sub Family|Bought Dealer Code|" +
                                "Bought Team Leader|Bought Introducer Code|Bought Relationship Code|Bought CTCL Order No.|Brok-Cont|Value-Brok";
                lcDataType = "C|C|N|C|C|C|C|C|C|C|C|C|N4|N|N4|C|C|C|C|N4|C|C|C|N|N4|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|N|N2";
                lcFieldName = "CEXCHCODE|CBOOKTYPE|NSETTLEMENT|CORDERNUMBER|CORDERTIME|CTRADENUMBER|CTRADETIME|CSELLERTERMINAL|CBUYERCTCLTERMINALID|CSAUDATYPE|CSCRIPCODE|CSCRIPNAME|NSTRIKEPRICE|COPTIONTYPE|NMARKETRATE|CBUYERCODE|CBUYERCLIENTNAME|CBUYERBRANCHCODE|NBUYQUANTITY|NBUYFINAL_RAT1|CSELLERCODE" +
                                "|CSELLERCLIENTNAME|CSELLERBRANCHCODE|NSELLQUANTITY|NSELLFINAL_RAT1|CSELLERFAMILY|CSELLERSUBFAMILY|CSELLERDEALERCODE|CSELLERTEAMLEADER|CSELLERINTRODUCERCODE|CSELLERRELATIONSHIPCODE|CSELLERCTCLTERMINALID|CSELLERCTCLORDERNUMBER|CBUYERFAMILY|CBUYERSUBFAMILY|CBUYERDEALERCODE|" +
                                "CBUYERTEAMLEADER|CBUYERINTRODUCERCODE|CBUYERRELATIONSHIPCODE|CBUYERCTCLORDERNUMBER|NBROKPERCONTRACT|NVALUEBROKERAGE";
                lnColumnWidth = "48|84|77|130|68|130|68|70|130|90|90|200|60|38|100|90|200|68|90|100|90|200|68|90|100|50|60|60|60|60|60|60|60|60|60|60|60|60|60|60|90|90";
                lcColumnVisible = "Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y";
                // Only the last two base columns, Brok-Cont and Value-Brok, are marked for a
                // summary.
                lcColumnSummary = "N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|Y|Y";
                // Client Family Branch Column Added
                lcFieldHeader += "|B.Familyname|B.Subfamilyname|B.Dealername|B.Teamleadername|B.Introducername|B.Relationshipname|"+ 
                                 "B.Nationalheadcode|B.Nationalheadname|B.Regionalheadcode|B.Regionalheadname|B.Regionalmanagercode|"+ 
                                 "B.Regionalmanagername|B.Areamanagercode|B.Areamanagername|B.Branchmanagercode|B.Branchmanagername|"+ 
                                 "B.Clusterheadcode|B.Clusterheadname|B.Teammanagercode|B.Teammanagername|B.Branchname|B.Rocode|"+
                                 "B.Zocode|B.Roname|B.Zoname|B.Special ND";
                // The buyer block above and this seller block add 26 header entries each; every
                // appended string starts with '|' so it joins the previous list without creating
                // an empty entry.
                lcFieldHeader += "|S.Familyname|S.Subfamilyname|S.Dealername|S.Teamleadername|S.Introducername|S.Relationshipname|"+  
                                 "S.Nationalheadcode|S.Nationalheadname|S.Regionalheadcode|S.Regionalheadname|S.Regionalmanagercode|"+  
                                 "S.Regionalmanagername|S.Areamanagercode|S.Areamanagername|S.Branchmanagercode|S.Branchmanagername|"+  
                                 "S.Clusterheadcode|S.Clusterheadname|S.Teammanagercode|S.Teammanagername|S.Branchname|S.Rocode|"+
                                 "S.Zocode|S.Roname|S.Zoname|S.Special ND";
                // Twelve contract-detail columns close the list, making 64 added columns in all
                // after the 42 base ones.
                lcFieldHeader += "|BuySell|Multiplier|Booktype Code|Base Unit|Unit Of Measurement|Unit Of Trading|TradeAbleLot|"+ 
                                 "Price Numerator|Price Denominator|Gen.Numerator|Gen.Denominator|Internal BookCode";

                // The matching additions to the type, width, visibility and summary lists give
                // every added column type C, width 100, hidden and unsummed.
                lcDataType += "|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C";
                lcFieldName += "|CBUYERFAMILYNAME|CBUYERSUBFAMILYNAME|CBUYERDEALERNAME|CBUYERTEAMLEADERNAME|CBUYERINTRODUCERNAME"+ 
                               "|CBUYERRELATIONSHIPNAME|CBUYERNATIONALHEADCODE|CBUYERNATIONALHEADNAME|CBUYERREGIONALHEADCODE|"+ 
                               "CBUYERREGIONALHEADNAME|CBUYERREGIONALMANAGERCODE|CBUYERREGIONALMANAGERNAME|CBUYERAREAMANAGERCODE|"+ 
                               "CBUYERAREAMANAGERNAME|CBUYERBRANCHMANAGERCODE|CBUYERBRANCHMANAGERNAME|CBUYERCLUSTERHEADCODE|"+ 
                               "CBUYERCLUSTERHEADNAME|CBUYERTEAMMANAGERCODE|CBUYERTEAMMANAGERNAME|CBUYERBRANCHNAME|CBUYERREGIONCODE"+
                               "|CBUYERZONALCODE|CBUYERREGIONNAME|CBUYERZONALNAME|CBUYERSPECIALIND";
                lcFieldName += "|CSELLERFAMILYNAME|CSELLERSUBFAMILYNAME|CSELLERDEALERNAME|CSELLERTEAMLEADERNAME|CSELLERINTRODUCERNAME"+ 
                               "|CSELLERRELATIONSHIPNAME|CSELLERNATIONALHEADCODE|CSELLERNATIONALHEADNAME|CSELLERREGIONALHEADCODE|"+ 
                               "CSELLERREGIONALHEADNAME|CSELLERREGIONALMANAGERCODE|CSELLERREGIONALMANAGERNAME|CSELLERAREAMANAGERCODE|"+ 
                               "CSELLERAREAMANAGERNAME|CSELLERBRANCHMANAGERCODE|CSELLERBRANCHMANAGERNAME|CSELLERCLUSTERHEADCODE|"+ 
                               "CSELLERCLUSTERHEADNAME|CSELLERTEAMMANAGERCODE|CSELLERTEAMMANAGERNAME|CSELLERBRANCHNAME|CSELLERREGIONCODE"+
                               "|CSELLERZONALCODE|CSELLERREGIONNAME|CSELLERZONALNAME|CSELLERSPECIALIND";
                lcFieldName += "|CBUYSELL|CMULTIPLIER|CBOOKTYPECODE|NBASEUNIT|CUNITOFMEASUREMENT|CUNITOFTRADING|NTRADEABLELOT|NPRICENUMERATOR"+ 
                               "|NPRICEDENOMINATOR|NGENERALNUMERATOR|NGENERALDENOMINATOR|CINTERNALBOOKCODE";

                lnColumnWidth += "|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100";
                lcColumnVisible += "|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N";
                lcColumnSummary += "|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N";
            }
            else if (OptionType == "brBrokerageD344")
            {
                // Brokerage browse: 40 columns with no Transaction Type column, ending in the
                // single Brokerage column NBROKERAGE.
                lcFieldHeader = "Exch|Book Type|Settlement|Order #|Order Time|Trade #|Trade Time|Terminal #|CTCL Terminal #|Scrip Code|Scrip Name|Strike Price|O.T.|Market Rate|Bought Code|Bought Name|Bought Branch Code|Quantity|Rate|Sold Code|Sold Name"+
                                "|Sold Branch Code|Quantity|Rate|Sold Family Code|Sold Sub Family Code|Sold Dealer Code|Sold Team Leader|Sold Introducer Code|Sold Relationship Code|Sold Terminal Id|Sold CTCL Order No.|Bought Family Code|Bought Sub Family|Bought Dealer Code|"+
                                "Bought Team Leader|Bought Introducer Code|Bought Relationship Code|Bought CTCL Order No.|Brokerage";
                lnColumnWidth = "48|84|77|130|68|130|68|70|130|90|200|60|38|100|90|200|68|90|100|90|200|68|90|100|50|60|60|60|60|60|60|60|60|60|60|60|60|60|60|90";
                lcDataType = "C|C|N|C|C|C|C|C|C|C|C|N|N|N4|C|C|C|N3|N4|C|C|C|N3|N4|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|N4";
                lcFieldName = "CEXCHCODE|CBOOKTYPE|NSETTLEMENT|CORDERNUMBER|CORDERTIME|CTRADENUMBER|CTRADETIME|CSELLERTERMINAL|CBUYERCTCLTERMINALID|CSCRIPCODE|CSCRIPNAME|NSTRIKEPRICE|COPTIONTYPE|NMARKETRATE|CBUYERCODE|CBUYERCLIENTNAME|CBUYERBRANCHCODE|NBUYQUANTITY|NBUYFINAL_RAT1|CSELLERCODE"+
                              "|CSELLERCLIENTNAME|CSELLERBRANCHCODE|NSELLQUANTITY|NSELLFINAL_RAT1|CSELLERFAMILY|CSELLERSUBFAMILY|CSELLERDEALERCODE|CSELLERTEAMLEADER|CSELLERINTRODUCERCODE|CSELLERRELATIONSHIPCODE|CSELLERCTCLTERMINALID|CSELLERCTCLORDERNUMBER|CBUYERFAMILY|CBUYERSUBFAMILY|CBUYERDEALERCODE|"+
                              "CBUYERTEAMLEADER|CBUYERINTRODUCERCODE|CBUYERRELATIONSHIPCODE|CBUYERCTCLORDERNUMBER|NBROKERAGE";
                // Positions 1 to 24 are visible, 25 to 39 (Sold Family Code through Bought CTCL
                // Order No.) are hidden, and 40 (Brokerage) is visible.
                lcColumnVisible = "Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|Y";
                lcColumnSummary = "N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N";
            }
            else if (OptionType == "brShareRegis1441")
            {
                // Share register browse with a single DP Code and DP Name pair per side; the main
                // grid version in GridColumnGenerator adds DP ID columns.
                lcFieldHeader = "Exch|Book Type|Settlement|Date|Scrip Code|Scrip Name|ISIN Code|R. Depo.|R. Code|Received From|Quantity|Rec. BookType|Rec. Settlement|DP Code|DP Name|Transaction|G. Code|Given To|G. Depo|Quantity|Trf. Booktype|Trf. Settlement" +
                                "|DP Code|DP Name|Flag|Ex. Date|Serial|Transaction|R. Family|R. Branch Code|R. Sub Family|R. Dealer Code|R. Team Leader|R. Introducer Code|R.Relationship Code|R.Dp Id|R. Group|G. Family|G. Sub Family|G. Branch Code|G. Sub Family|G. Dealer Code|" +
                                "G. Team Leader|G. Introducer Code|G. Realationship Code|G. Dp Id|G. Group";
                lnColumnWidth = "48|84|77|70|90|200|100|60|90|150|60|100|60|90|200|90|90|200|50|90|100|60|90|200|50|70|60|90|60|60|60|60|60|60|60|60|60|60|60|60|60|60|60|60|60|60|60";
                lcDataType = "C|C|N|DT|C|C|C|C|C|C|N3|N|C|C|N|C|C|C|C|N|C|C|C|C|C|DT|C|N|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C";
                lcFieldName = "CEXCHCODE|CBOOKTYPE|NSETTLEMENT|DDEMATDATE|CSCRIPCODE|CSCRIPNAME|CISINCODE|CRECDEPOSITORY|CRECCLIENTCODE|CRECCLIENTNAME|NRECQTY|CRECBOOKTYPE|RVALLAN|CRECDPCODE|CRECDEPOSITORYNAME|NRECDEMATTRANSACT|CGIVCLIENTCODE"+
                              "|CGIVCLIENTNAME|CGIVDEPOSITORY|NGIVQTY|CTRFBOOKTYPE|NTRFVALLAN|CGIVDPCODE|CGIVDEPOSITORYNAME|CTRANSFERFLAG|DTRANSFERDATE|NCHEQUENO|NGIVDEMATTRANSACT|CRECFAMILY|CRECBRANCHCODE|CRECSUBFAMILY|CRECDEALERCODE|CRECTEAMLEADER|CRECINTRODUCERCODE"+
                              "|CRECRELATIONSHIPCODE|CRECDPID|RGROUP|CGIVFAMILY|CGIVBRANCHCODE|CGIVSUBFAMILY|CGIVDEALERCODE|CGIVTEAMLEADER|CGIVINTRODUCERCODE|CGIVRELATIONSHIPCODE|CGIVDPID|GGROUP";
                // The leading columns are visible; the trailing family, branch, dealer, group and
                // similar columns are hidden.
                lcColumnVisible = "Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N";
                lcColumnSummary = "N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N";
            }
            else if (OptionType == "brShareRegisDemat")
            {
                // Demat request browse: 17 visible columns with no hierarchy columns, unlike the
                // main grid, which appends 31 hidden ones.
                lcFieldHeader = "Token Number|Request Date|Client Code|Client Name|Branch Code|Scrip Code|Scrip Name|Ben. Qty.|Requested Qty.|Released Qty|Market Rate|Client Dp Code|Client Dp Id|Entry Done By|Entry Done On|Remark|Status";
                lnColumnWidth = "70|90|80|200|100|80|150|80|80|80|80|80|80|80|80|80|80";
                lcDataType = "N|DT|C|C|C|C|C|N2|N2|N2|N2|C|C|C|DT|C|C";
                lcFieldName = "NTOKENNUMBER|DREQUESTDATE|CCLIENTCODE|CCLIENTNAME|CBRANCHCODE|CSCRIPCODE|CSCRIPNAME|NBENQTY|NREQUESTEDQTY|NQUANTITYTGIVEN|NMARKETRATE|CCLIENTDPCODE|CCLIENTDPID|CENTRYDONEBY|DENTRYDONEON|CREMARK|CSTATUS";
                lcColumnVisible = "Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y";
                lcColumnSummary = "N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N";
            }

            // Generate creates the popup grid's columns from the six parallel strings, so
            // mSearchBox must already be set; BrowseClick creates it just before calling this
            // method.
            mSearchBox.Generate(lcFieldHeader, lcFieldName, lcColumnVisible, lnColumnWidth, lcDataType, lcColumnSummary, frmNewBrowse.GridControl, "");
        }

        /// <summary>
        /// Json Column Generator
        /// </summary>
        private void GridColumnGenerator()
        {
            // Clears existing columns first, so running this again does not stack a second set of
            // columns on the grid.
            grdTrnBook.Columns.Clear(); 
            if (OptionType == "brMainReport485")
            {
                // The main grid version adds a hidden Buy Indicator column (NBUYINDICATOR) and
                // widens Strike Price to 100.
                lcFieldHeader = "Exch|Book Type|Settlement|Order #|Order Time|Trade #|Trade Time|Terminal #|CTCL Terminal #|Transaction Type|Scrip Code|Scrip Name|Strike Price|O.T.|Market Rate|Bought Code|Bought Name|Bought Branch Code|Quantity|Rate|Sold Code" +
                                "|Sold Name|Sold Branch Code|Quantity|Rate|Sold Family Code|Sold Sub Family Code|Sold Dealer Code|Sold Team Leader|Sold Introducer Code|Sold Relationship Code|Sold Terminal Id|Sold CTCL Order No.|Bought Family Code|Bought Sub Family|Bought Dealer Code|" +
                                "Bought Team Leader|Bought Introducer Code|Bought Relationship Code|Bought CTCL Order No.|Brok-Cont|Value-Brok|Buy Indicator";
                lcDataType = "C|C|N|C|C|C|C|C|C|C|C|C|N4|N|N4|C|C|C|N0|N4|C|C|C|N0|N4|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|N|N2|N";
                lcFieldName = "CEXCHCODE|CBOOKTYPE|NSETTLEMENT|CORDERNUMBER|CORDERTIME|CTRADENUMBER|CTRADETIME|CSELLERTERMINAL|CBUYERCTCLTERMINALID|CSAUDATYPE|CSCRIPCODE|CSCRIPNAME|NSTRIKEPRICE|COPTIONTYPE|NMARKETRATE|CBUYERCODE|CBUYERCLIENTNAME|CBUYERBRANCHCODE|NBUYQUANTITY|NBUYFINAL_RAT1|CSELLERCODE" +
                                "|CSELLERCLIENTNAME|CSELLERBRANCHCODE|NSELLQUANTITY|NSELLFINAL_RAT1|CSELLERFAMILY|CSELLERSUBFAMILY|CSELLERDEALERCODE|CSELLERTEAMLEADER|CSELLERINTRODUCERCODE|CSELLERRELATIONSHIPCODE|CSELLERCTCLTERMINALID|CSELLERCTCLORDERNUMBER|CBUYERFAMILY|CBUYERSUBFAMILY|CBUYERDEALERCODE|" +
                                "CBUYERTEAMLEADER|CBUYERINTRODUCERCODE|CBUYERRELATIONSHIPCODE|CBUYERCTCLORDERNUMBER|NBROKPERCONTRACT|NVALUEBROKERAGE|NBUYINDICATOR";
                lnColumnWidth = "48|84|77|130|68|130|68|70|130|90|90|200|100|38|100|90|200|68|90|100|90|200|68|90|100|50|60|60|60|60|60|60|60|60|60|60|60|60|60|60|90|90|90";
                // Positions 26 to 40, the sold and bought family through CTCL order number
                // columns, are hidden; 41 and 42 are shown and 43 is hidden.
                lcColumnVisible = "Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|Y|Y|N";
                // Summaries are on positions 19 and 24 (the bought and sold quantities) and 41 and
                // 42 (the two brokerage columns); position 43, Buy Indicator, has none.
                lcColumnSummary = "N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|Y|N|N|N|N|Y|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|Y|Y|N";


                // Client Family Branch Column Added
                lcFieldHeader += "|B.Familyname|B.Subfamilyname|B.Dealername|B.Teamleadername|B.Introducername|B.Relationshipname|" +
                                 "B.Nationalheadcode|B.Nationalheadname|B.Regionalheadcode|B.Regionalheadname|B.Regionalmanagercode|" +
                                 "B.Regionalmanagername|B.Areamanagercode|B.Areamanagername|B.Branchmanagercode|B.Branchmanagername|" +
                                 "B.Clusterheadcode|B.Clusterheadname|B.Teammanagercode|B.Teammanagername|B.Branchname|B.Rocode|" +
                                 "B.Zocode|B.Roname|B.Zoname|B.Special ND";
                // Same buyer, seller and contract-detail blocks as the browse version, all hidden
                // with width 100.
                lcFieldHeader += "|S.Familyname|S.Subfamilyname|S.Dealername|S.Teamleadername|S.Introducername|S.Relationshipname|" +
                                 "S.Nationalheadcode|S.Nationalheadname|S.Regionalheadcode|S.Regionalheadname|S.Regionalmanagercode|" +
                                 "S.Regionalmanagername|S.Areamanagercode|S.Areamanagername|S.Branchmanagercode|S.Branchmanagername|" +
                                 "S.Clusterheadcode|S.Clusterheadname|S.Teammanagercode|S.Teammanagername|S.Branchname|S.Rocode|" +
                                 "S.Zocode|S.Roname|S.Zoname|S.Special ND";
                lcFieldHeader += "|BuySell|Multiplier|Booktype Code|Base Unit|Unit Of Measurement|Unit Of Trading|TradeAbleLot|" +
                                 "Price Numerator|Price Denominator|Gen.Numerator|Gen.Denominator|Internal BookCode";

                lcDataType += "|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C";
                lcFieldName += "|CBUYERFAMILYNAME|CBUYERSUBFAMILYNAME|CBUYERDEALERNAME|CBUYERTEAMLEADERNAME|CBUYERINTRODUCERNAME" +
                               "|CBUYERRELATIONSHIPNAME|CBUYERNATIONALHEADCODE|CBUYERNATIONALHEADNAME|CBUYERREGIONALHEADCODE|" +
                               "CBUYERREGIONALHEADNAME|CBUYERREGIONALMANAGERCODE|CBUYERREGIONALMANAGERNAME|CBUYERAREAMANAGERCODE|" +
                               "CBUYERAREAMANAGERNAME|CBUYERBRANCHMANAGERCODE|CBUYERBRANCHMANAGERNAME|CBUYERCLUSTERHEADCODE|" +
                               "CBUYERCLUSTERHEADNAME|CBUYERTEAMMANAGERCODE|CBUYERTEAMMANAGERNAME|CBUYERBRANCHNAME|CBUYERREGIONCODE" +
                               "|CBUYERZONALCODE|CBUYERREGIONNAME|CBUYERZONALNAME|CBUYERSPECIALIND";
                lcFieldName += "|CSELLERFAMILYNAME|CSELLERSUBFAMILYNAME|CSELLERDEALERNAME|CSELLERTEAMLEADERNAME|CSELLERINTRODUCERNAME" +
                               "|CSELLERRELATIONSHIPNAME|CSELLERNATIONALHEADCODE|CSELLERNATIONALHEADNAME|CSELLERREGIONALHEADCODE|" +
                               "CSELLERREGIONALHEADNAME|CSELLERREGIONALMANAGERCODE|CSELLERREGIONALMANAGERNAME|CSELLERAREAMANAGERCODE|" +
                               "CSELLERAREAMANAGERNAME|CSELLERBRANCHMANAGERCODE|CSELLERBRANCHMANAGERNAME|CSELLERCLUSTERHEADCODE|" +
                               "CSELLERCLUSTERHEADNAME|CSELLERTEAMMANAGERCODE|CSELLERTEAMMANAGERNAME|CSELLERBRANCHNAME|CSELLERREGIONCODE" +
                               "|CSELLERZONALCODE|CSELLERREGIONNAME|CSELLERZONALNAME|CSELLERSPECIALIND";
                lcFieldName += "|CBUYSELL|CMULTIPLIER|CBOOKTYPECODE|NBASEUNIT|CUNITOFMEASUREMENT|CUNITOFTRADING|NTRADEABLELOT|NPRICENUMERATOR" +
                               "|NPRICEDENOMINATOR|NGENERALNUMERATOR|NGENERALDENOMINATOR|CINTERNALBOOKCODE";

                lnColumnWidth += "|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100";
                lcColumnVisible += "|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N";
                lcColumnSummary += "|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N";
            }
            else if (OptionType == "brBrokerageD344")
            {
                // Identical to the brokerage browse definition, so the popup and the main grid
                // show the same columns.
                lcFieldHeader = "Exch|Book Type|Settlement|Order #|Order Time|Trade #|Trade Time|Terminal #|CTCL Terminal #|Scrip Code|Scrip Name|Strike Price|O.T.|Market Rate|Bought Code|Bought Name|Bought Branch Code|Quantity|Rate|Sold Code|Sold Name" +
                                "|Sold Branch Code|Quantity|Rate|Sold Family Code|Sold Sub Family Code|Sold Dealer Code|Sold Team Leader|Sold Introducer Code|Sold Relationship Code|Sold Terminal Id|Sold CTCL Order No.|Bought Family Code|Bought Sub Family|Bought Dealer Code|" +
                                "Bought Team Leader|Bought Introducer Code|Bought Relationship Code|Bought CTCL Order No.|Brokerage";
                lnColumnWidth = "48|84|77|130|68|130|68|70|130|90|200|60|38|100|90|200|68|90|100|90|200|68|90|100|50|60|60|60|60|60|60|60|60|60|60|60|60|60|60|90";
                lcDataType = "C|C|N|C|C|C|C|C|C|C|C|N|N|N4|C|C|C|N3|N4|C|C|C|N3|N4|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|N4";
                lcFieldName = "CEXCHCODE|CBOOKTYPE|NSETTLEMENT|CORDERNUMBER|CORDERTIME|CTRADENUMBER|CTRADETIME|CSELLERTERMINAL|CBUYERCTCLTERMINALID|CSCRIPCODE|CSCRIPNAME|NSTRIKEPRICE|COPTIONTYPE|NMARKETRATE|CBUYERCODE|CBUYERCLIENTNAME|CBUYERBRANCHCODE|NBUYQUANTITY|NBUYFINAL_RAT1|CSELLERCODE" +
                              "|CSELLERCLIENTNAME|CSELLERBRANCHCODE|NSELLQUANTITY|NSELLFINAL_RAT1|CSELLERFAMILY|CSELLERSUBFAMILY|CSELLERDEALERCODE|CSELLERTEAMLEADER|CSELLERINTRODUCERCODE|CSELLERRELATIONSHIPCODE|CSELLERCTCLTERMINALID|CSELLERCTCLORDERNUMBER|CBUYERFAMILY|CBUYERSUBFAMILY|CBUYERDEALERCODE|" +
                              "CBUYERTEAMLEADER|CBUYERINTRODUCERCODE|CBUYERRELATIONSHIPCODE|CBUYERCTCLORDERNUMBER|NBROKERAGE";
                lcColumnVisible = "Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|Y";
                lcColumnSummary = "N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N";
            }
            else if (OptionType == "brShareRegis1441")
            {
                // The main share register grid adds R. DP ID (CRECDPID) and G.DP ID (CGIVDPID)
                // next to each DP code, and leaves out the R.Dp Id and G. Dp Id hierarchy columns
                // of the browse version.
                lcFieldHeader = "Exch|Book Type|Settlement|Date|Scrip Code|Scrip Name|ISIN Code|R. Depo.|R. Code|Received From|Quantity|Rec. BookType|Rec. Settlement|R. DP Code|R. DP ID|R. DP Name|Transaction|G. Code|Given To|G. Depo|Quantity|Trf. Booktype|Trf. Settlement" +
                                "|G. DP Code|G.DP ID|G. DP Name|Flag|Ex. Date|Serial|Transaction|R. Family|R. Branch Code|R. Sub Family|R. Dealer Code|R. Team Leader|R. Introducer Code|R.Relationship Code|R. Group|G. Family|G. Sub Family|G. Branch Code|G. Dealer Code|" +
                                "G. Team Leader|G. Introducer Code|G. Realationship Code|G. Group";
                lnColumnWidth = "48|84|77|70|90|200|100|60|90|150|60|100|60|90|90|200|90|90|200|50|90|100|60|90|90|200|50|70|60|90|60|60|60|60|60|60|60|60|60|60|60|60|60|60|60|60";
                lcDataType = "C|C|N|DT|C|C|C|C|C|C|N3|N|C|C|C|N|C|C|C|C|N|C|C|C|C|C|C|DT|C|N|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C";
                lcFieldName = "CEXCHCODE|CBOOKTYPE|NSETTLEMENT|DDEMATDATE|CSCRIPCODE|CSCRIPNAME|CISINCODE|CRECDEPOSITORY|CRECCLIENTCODE|CRECCLIENTNAME|NRECQTY|CRECBOOKTYPE|RVALLAN|CRECDPCODE|CRECDPID|CRECDEPOSITORYNAME|NRECDEMATTRANSACT|CGIVCLIENTCODE"+
                              "|CGIVCLIENTNAME|CGIVDEPOSITORY|NGIVQTY|CTRFBOOKTYPE|NTRFVALLAN|CGIVDPCODE|CGIVDPID|CGIVDEPOSITORYNAME|CTRANSFERFLAG|DTRANSFERDATE|NCHEQUENO|NGIVDEMATTRANSACT|CRECFAMILY|CRECBRANCHCODE|CRECSUBFAMILY|CRECDEALERCODE|CRECTEAMLEADER|CRECINTRODUCERCODE"+
                              "|CRECRELATIONSHIPCODE|RGROUP|CGIVFAMILY|CGIVSUBFAMILY|CGIVBRANCHCODE|CGIVDEALERCODE|CGIVTEAMLEADER|CGIVINTRODUCERCODE|CGIVRELATIONSHIPCODE|GGROUP";
                // The first 30 columns are visible; the receiving and giving hierarchy columns
                // after them are hidden.
                lcColumnVisible = "Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N";
                lcColumnSummary = "N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N";
            }
            else if (OptionType == "brShareRegisDemat")
            {
                lcFieldHeader = "Token Number|Request Date|Client Code|Client Name|Branch Code|Scrip Code|Scrip Name|Ben. Qty.|Requested Qty.|Released Qty|Market Rate|Client Dp Code|Client Dp Id|Entry Done By|Entry Done On|Remark|Status";
                lnColumnWidth = "70|90|80|200|100|80|150|80|80|80|80|80|80|80|80|80|80";
                lcDataType = "N|DT|C|C|C|C|C|N2|N2|N2|N2|C|C|C|DT|C|C";
                lcFieldName = "NTOKENNUMBER|DREQUESTDATE|CCLIENTCODE|CCLIENTNAME|CBRANCHCODE|CSCRIPCODE|CSCRIPNAME|NBENQTY|NREQUESTEDQTY|NQUANTITYTGIVEN|NMARKETRATE|CCLIENTDPCODE|CCLIENTDPID|CENTRYDONEBY|DENTRYDONEON|CREMARK|CSTATUS";
                lcColumnVisible = "Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y";
                lcColumnSummary = "N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N";
                //Client Family Branch Column Added
                lcFieldHeader += "|Family Name|Subfamily Name|Dealer Name|Teamleader Name|Introducer Name|Relationship Name|Nationalhead Code|Nationalhead Name|";
                // The header additions run over three lines; each line ends with '|' where the
                // next begins without one, so the pieces join into a single list of 31 headers.
                lcFieldHeader += "Regionalhead Code|Regionalhead Name|Regionalmanager Code|Regionalmanager Name|Areamanager Code|Areamanager Name|Branchmanager Code|";
                lcFieldHeader += "Branchmanager Name|Clusterhead Code|Clusterhead Name|Teammanager Code|Teammanager Name|Region Code|Region Name|Zonal Code|Zonal Name|Branch Name|Term Code|Dealer Code|Sub Family|Teamleader|Introducer Code|Relationship Code";
                // Field names follow the same split across three lines, one per added header, in
                // the same order.
                lcFieldName += "|Cfamilyname|Csubfamilyname|Cdealername|Cteamleadername|Cintroducername|Crelationshipname|Cnationalheadcode|Cnationalheadname|";
                lcFieldName += "Cregionalheadcode|Cregionalheadname|Cregionalmanagercode|Cregionalmanagername|Careamanagercode|Careamanagername|Cbranchmanagercode|";
                lcFieldName += "Cbranchmanagername|Cclusterheadcode|Cclusterheadname|Cteammanagercode|Cteammanagername|Cregioncode|Cregionname|Czonalcode|Czonalname|Cbranchname|CTERMCODE|CDEALERCODE|CSUBFAMILY|CTEAMLEADER|CINTRODUCERCODE|CRELATIONSHIPCODE";
                // All 31 added columns are hidden, width 100, type C and unsummed.
                lcColumnVisible += "|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N";
                lnColumnWidth += "|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100";
                lcDataType += "|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C";
                lcColumnSummary += "|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N";
            }
            else if (OptionType == "brChatReport")
            {
                // Chat mode grid: send date, sender, message text and recipient.
                lcFieldHeader = "Send On Date|User Name|Message Details|Send To";
                lcFieldName = "DSENDONDATE|CSENDBYUSER|CMESSAGEDETAILS|CSENDTO";
                lnColumnWidth = "150|130|650|100";
                lcDataType = "TT|C|C|C|C";
                lcColumnVisible = "Y|Y|Y|Y|Y";
                lcColumnSummary = "N|N|N|N|N";
            }
            // This SearchBox exists only for the Generate call and is disposed when the block
            // ends; the columns it creates stay on grdTrnBook.
            using (SearchBox mGridGenrater = new SearchBox())
            {
                // Generate builds the grid columns from the six parallel strings, so position n of
                // each list must describe the same column.
                mGridGenrater.Generate(lcFieldHeader, lcFieldName, lcColumnVisible, lnColumnWidth, lcDataType, lcColumnSummary, grdTrnBook, "");
            }

            // These lookups by field name depend on Generate having created COPTIONTYPE and
            // NSTRIKEPRICE, which of the lists here only the brMainReport485 ones contain.
            if (OptionType == "brMainReport485")
            {
                // Display templates come from the control's XAML resources; BrowseClick applies
                // the same two templates to the popup grid.
                grdTrnBook.Columns["COPTIONTYPE"].DisplayTemplate = Resources["OpnTypColumnTemplate2"] as ControlTemplate;
                grdTrnBook.Columns["COPTIONTYPE"].EditSettings.NullValue = "0";
                grdTrnBook.Columns["COPTIONTYPE"].EditSettings.NullText = string.Empty;
                grdTrnBook.Columns["NSTRIKEPRICE"].DisplayTemplate = Resources["OpnTypColumnTemplate1"] as ControlTemplate;
            }
        }

        /// <summary>
        /// Formatting the ComboBox String
        /// </summary>
        private void FormatComboString()
        {
            // Recomputes the ticked settlements; if any are ticked, Helper.ExchBookSettle rewrites
            // the combo and its out values are discarded, since only its effect on the combo is
            // used here.
            _listselected = _listSettlementEntity.Where(p => p.NSelect.Equals(true)).ToList();
            if (_listselected.Count > 0)
            {
                string StOPTION_, StOPT_DAYS_;
                int NSORTCODE_;
                Helper.ExchBookSettle(cboExchangeBooktype, out StOPTION_, out StOPT_DAYS_, out NSORTCODE_, "");
            }
            else
            {
                // With nothing ticked the combo is emptied, which makes the next refresh or print
                // show the "Exchange / Booktype Cannot be Left Empty" message.
                cboExchangeBooktype.ItemsSource = null;
                cboExchangeBooktype.Text = string.Empty;
            }
        }

        /// <summary>
        /// function used to create and Send the 
        /// BrowsePopup To Main Window For Preview CashBook Order Entry Details
        /// </summary>
        private void BrowseClick()
        {
            // A new SearchBox is needed before GenerateBrowseWindow calls Generate on it.
            mSearchBox = new SearchBox();
            // IsBrowseClick is set before the refresh below, so the completed handler binds its
            // rows to the popup instead of to grdTrnBook.
            GenerateBrowseWindow(); IsBrowseClick = true; string lcTitle = fnGenerateTitle();
            // Report codes are set on the popup's grid for these two modes only and are used as
            // given.
            if (OptionType == "brShareRegisDemat") frmNewBrowse.dgvBrowse.ReportCode = "469";
            if (OptionType == "brMainReport485") frmNewBrowse.dgvBrowse.ReportCode = "470";
            // Opens the popup as a new tab with a title chosen by OptionType.
            AddTabItem(frmNewBrowse, lcTitle);
            if (OptionType == "brMainReport485")
            {
                // The popup columns were created by GenerateBrowseWindow, so the option type and
                // strike price templates can be attached here just as on the main grid.
                frmNewBrowse.GridControl.Columns["COPTIONTYPE"].DisplayTemplate = Resources["OpnTypColumnTemplate2"] as ControlTemplate;
                frmNewBrowse.GridControl.Columns["NSTRIKEPRICE"].DisplayTemplate = Resources["OpnTypColumnTemplate1"] as ControlTemplate;
            }
            // Runs the normal refresh with the current filters; because IsBrowseClick is true,
            // that refresh also leaves grdTrnBook's current rows bound.
            BtnBasic_RefreshClick();
        }

        /// <summary>
        /// Title for Browse Window
        /// </summary>
        /// <returns></returns>
        string fnGenerateTitle()
        {
            // Titles used for browse tabs; brChatReport matches no branch and gets an empty title,
            // as its browse button is hidden.
            string lcTitle = string.Empty;
            if (OptionType == "brMainReport485")
                lcTitle = "Transaction Details Browse Window";
            else if (OptionType == "brBrokerageD344")
                lcTitle = "Transaction wise Brokerage";
            else if (OptionType == "brShareRegis1441")
                lcTitle = "Share Inward/ Outward Book(Demat Shares)";
            else if (OptionType == "brShareRegisDemat")
            {
                // In the demat request mode the first tab's header is renamed too; this cast
                // assumes that item is a DXTabItem.
                lcTitle = "Demat Register";
                ((DevExpress.Xpf.Core.DXTabItem)TabControl.Items[0]).Header = "Demat Register Report";
            }
            return lcTitle;
        }

        /// <summary>
        /// Builds one filter fragment from the exchange combo text. Settlements whose group is FU
        /// or YF, or whose settlement part is YE, go to any alias other than "Demat" or "Sauda";
        /// all other settlements go to those two aliases. Calling it with "Sauda" and then
        /// "Fosauda" therefore splits the ticked settlements into two disjoint filters.
        /// </summary>
        private string PrepareExchangeOption(string _Alias)
        {
            // strInnerQuery is a field, so it is emptied first; otherwise each call would append
            // to the previous call's result.
            strInnerQuery = string.Empty;

            // Maps the visible transaction type to the code added as a saudatype condition; "All"
            // maps to an empty code, which adds no condition. An entry that matches none of these
            // leaves TraTyp as it was.
            if (cboTransType.Text == "All")
                TraTyp = string.Empty;
            else if (cboTransType.Text == "Normal")
                TraTyp = "N";
            else if (cboTransType.Text == "Custodian")
                TraTyp = "C";
            else if (cboTransType.Text == "B/F")
                TraTyp = "B/";
            else if (cboTransType.Text == "EX")
                TraTyp = "EX";
            else if (cboTransType.Text == "AS")
                TraTyp = "AS";

            // BtnBasic_RefreshClick sets FormatComboFlag before calling this method, so the combo
            // text is rebuilt here only when no refresh has run yet, for example when printing
            // first.
            if (!FormatComboFlag)
            {
                FormatComboString();
            }

            string lcOption;
            string[] lcOptions;
            string[] lcSplit;

            // The text is expected as ';'-separated entries, each made of '-'-separated exchange,
            // group and settlement parts, e.g. "X1-AB-101;X2-FU-7".
            lcOption = cboExchangeBooktype.Text;
            lcOptions = lcOption.Split(';');

            if (lcOptions.Length > 0)
            {
                foreach (string lcs1 in lcOptions)
                {
                    lcSplit = lcs1.Split('-');
                    // Entries without a '-' are skipped.
                    if (lcSplit.Length > 1)
                    {
                        if (OptionType == "brShareRegis1441")
                        {
                            // Share register: the "Demat" alias keeps entries outside FU/YF/YE,
                            // and any other alias keeps only those entries; no transaction type
                            // condition is used here.
                            if (_Alias.ToUpperInvariant() == "DEMAT")
                            {
                                // Example: for "X1-AB-101" this appends " ( Demat.Exchcode = 'X1'
                                // and Demat.Egroup = 'AB' and Demat.Vallan = 101 ) or"; the
                                // exchange and group parts are trimmed, the settlement part is
                                // inserted as split.
                                if (lcSplit[1].Trim() != "FU" & lcSplit[1].Trim() != "YF" & lcSplit[2].Trim() != "YE")
                                    strInnerQuery += string.Format(" ( {0}.Exchcode = '{1}' and {2}.Egroup = '{3}' and {4}.Vallan = {5} ) or",
                                      _Alias, lcSplit[0].Trim(), _Alias, lcSplit[1].Trim(), _Alias, lcSplit[2]);
                            }
                            else
                            {
                                if (lcSplit[1].Trim() == "FU" || lcSplit[1].Trim() == "YF" || lcSplit[2].Trim() == "YE")
                                    strInnerQuery += string.Format(" ( {0}.Exchcode = '{1}' and {2}.Egroup = '{3}' and {4}.Vallan = {5} ) or",
                                    _Alias, lcSplit[0].Trim(), _Alias, lcSplit[1].Trim(), _Alias, lcSplit[2]);
                            }
                        }
                        else if (OptionType == "brBrokerageD344")
                        {
                            // Brokerage mode uses the same split, with "Sauda" as the alias for
                            // entries outside FU/YF/YE.
                            if (_Alias.ToUpperInvariant() == "SAUDA")
                            {
                                if (lcSplit[1].Trim() != "FU" & lcSplit[1].Trim() != "YF" & lcSplit[2].Trim() != "YE")
                                {
                                    // A non-empty TraTyp adds a saudatype condition to each entry,
                                    // e.g. " and Sauda.saudatype ='C'" for Custodian.
                                    if (TraTyp != string.Empty)
                                        strInnerQuery += string.Format(" ( {0}.Exchcode = '{1}' and {2}.Egroup = '{3}' and {4}.Vallan = {5} and {6}.saudatype ='{7}' ) or",
                               _Alias, lcSplit[0].Trim(), _Alias, lcSplit[1].Trim(), _Alias, lcSplit[2], _Alias, TraTyp);
                                    else
                                        strInnerQuery += string.Format(" ( {0}.Exchcode = '{1}' and {2}.Egroup = '{3}' and {4}.Vallan = {5} ) or",
                                    _Alias, lcSplit[0].Trim(), _Alias, lcSplit[1].Trim(), _Alias, lcSplit[2]);
                                }
                            }
                            else
                            {
                                // Any alias other than "Sauda" takes only the FU, YF or YE
                                // entries.
                                if (lcSplit[1].Trim() == "FU" || lcSplit[1].Trim() == "YF" || lcSplit[2].Trim() == "YE")
                                {
                                    if (TraTyp != string.Empty)
                                        strInnerQuery += string.Format(" ( {0}.Exchcode = '{1}' and {2}.Egroup = '{3}' and {4}.Vallan = {5} and {6}.saudatype ='{7}' ) or",
                          _Alias, lcSplit[0].Trim(), _Alias, lcSplit[1].Trim(), _Alias, lcSplit[2], _Alias, TraTyp);
                                    else
                                        strInnerQuery += string.Format(" ( {0}.Exchcode = '{1}' and {2}.Egroup = '{3}' and {4}.Vallan = {5} ) or",
                                    _Alias, lcSplit[0].Trim(), _Alias, lcSplit[1].Trim(), _Alias, lcSplit[2]);
                                }
                            }
                        }
                        else if (OptionType == "brMainReport485")
                        {
                            // Same rules as the brokerage branch, with the main report's wider
                            // transaction type list feeding TraTyp.
                            if (_Alias.ToUpperInvariant() == "SAUDA")
                            {
                                if (lcSplit[1].Trim() != "FU" & lcSplit[1].Trim() != "YF" & lcSplit[2].Trim() != "YE")
                                {
                                    if (TraTyp != string.Empty)
                                        strInnerQuery += string.Format(" ( {0}.Exchcode = '{1}' and {2}.Egroup = '{3}' and {4}.Vallan = {5} and {6}.saudatype ='{7}' ) or",
                           _Alias, lcSplit[0].Trim(), _Alias, lcSplit[1].Trim(), _Alias, lcSplit[2], _Alias, TraTyp);
                                    else
                                        strInnerQuery += string.Format(" ( {0}.Exchcode = '{1}' and {2}.Egroup = '{3}' and {4}.Vallan = {5} ) or",
                                    _Alias, lcSplit[0].Trim(), _Alias, lcSplit[1].Trim(), _Alias, lcSplit[2]);
                                }
                            }
                            else
                            {
                                // Any alias other than "Sauda" takes only the FU, YF or YE
                                // entries.
                                if (lcSplit[1].Trim() == "FU" || lcSplit[1].Trim() == "YF" || lcSplit[2].Trim() == "YE")
                                {
                                    if (TraTyp != string.Empty)
                                        strInnerQuery += string.Format(" ( {0}.Exchcode = '{1}' and {2}.Egroup = '{3}' and {4}.Vallan = {5} and {6}.saudatype ='{7}' ) or",
                            _Alias, lcSplit[0].Trim(), _Alias, lcSplit[1].Trim(), _Alias, lcSplit[2], _Alias, TraTyp);
                                    else
                                        strInnerQuery += string.Format(" ( {0}.Exchcode = '{1}' and {2}.Egroup = '{3}' and {4}.Vallan = {5} ) or",
                                    _Alias, lcSplit[0].Trim(), _Alias, lcSplit[1].Trim(), _Alias, lcSplit[2]);
                                }
                            }
                        }
                    }
                }
                // Drops the trailing "or" and wraps the clauses. Example with TraTyp "N", alias
                // "Sauda" and "X1-AB-101;X2-FU-7": only the first entry qualifies, and the result
                // is " and ( ( Sauda.Exchcode = 'X1' and Sauda.Egroup = 'AB' and Sauda.Vallan =
                // 101 and Sauda.saudatype ='N' ) ) ".
                if (strInnerQuery.Length > 0)
                    strInnerQuery = string.Format(" and ({0}) ", strInnerQuery.Substring(0, strInnerQuery.Length - 2));
            }
            // Returns an empty string when no entry qualifies for this alias.
            return strInnerQuery;
        }

        /// <summary>
        /// ShortcutKeyInfo Window
        /// </summary>
        private void InfoClick()
        {
            // Shows the shortcut panel filled by ShortCutBind; pressing K without Ctrl hides it
            // again in Form_Keydown.
            ShowShortcutKeyInfo = true;
        }

        /// <summary>
        /// Window Loaded at PageLoad for BindSettlement
        /// </summary>
        private void ExchBookSettleLoad()
        {
            // The demat request and chat modes have no settlement list, so nothing is loaded for
            // them.
            if (OptionType != "brShareRegisDemat" && OptionType != "brChatReport")
            {
                if (dtTransaction.DisplayText != null)
                {
                    // Both the displayed date and the company's start and end date strings are
                    // parsed with the current culture; a date outside the company's range stops
                    // the load with a message and focus on the date box.
                    if (DateTime.Parse(dtTransaction.DisplayText) < DateTime.Parse(CurrentCompany.Startdate))
                    {
                        MyMessageHelper.ShowMessage("Transaction Date is Less than opening date", "Transaction Date Problem", dtTransaction);
                        return;
                    }
                    else if (DateTime.Parse(dtTransaction.DisplayText) > DateTime.Parse(CurrentCompany.Enddate))
                    {
                        MyMessageHelper.ShowMessage("Transaction Date is Greater than Closing date", "Transaction Date Problem", dtTransaction);
                        return;
                    }

                    // A new client is created for each load; the handler here is the "1" variant,
                    // while DateSearchClick_Click uses the other handler for the same call.
                    mClient = ServiceFactory.CreateMainReportClient();
                    mClient.getTransactionDetailsCompleted += new EventHandler<getTransactionDetailsCompletedEventArgs>(mClient_getTransactionDetailsCompleted1);
                    mClient.getTransactionDetailsAsync(dtTransaction.DateTime);
                    // Clears the grid and shows the busy indicator until the settlement list
                    // arrives.
                    grdTrnBook.ItemsSource = null; ShowTimer = true;
                }
            }
        }

        /// <summary>
        /// This Event Fired When Getting Result From The Service
        /// While Click The Button ReportClickEvent
        /// Used To Bind Grid Income Statement
        /// </summary>
        void mClient_getTransactionDetailsCompleted(object sender, getTransactionDetailsCompletedEventArgs e)
        {
            // Detaches first, so a later call on the same client does not run this handler twice.
            mClient.getTransactionDetailsCompleted -= mClient_getTransactionDetailsCompleted;
            mContainer = null;

            // Continues only when ErrorHandle accepts e.Error and the reply decompresses; the
            // settlement list is read from the first container item.
            if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.Execute(e.Result, out mContainer, true))
            {
                _listSettlementEntity = DeCompressor.Execute<List<SettlementMasterEntity>>(mContainer[0].ListItem);  
                if (_listSettlementEntity != null && _listSettlementEntity.Count > 0)
                {
                    cboExchangeBooktype.ItemsSource = _listSettlementEntity;
                    // Every settlement is ticked after a date change, so FormatComboString builds
                    // the combo text from all of them.
                    foreach (var x in _listSettlementEntity) x.NSelect = true;
                    FormatComboString();

                }
            }
            else
            {
                // On a failed call or decompression the combo is emptied and focus goes back to
                // the date; BeginInvoke queues the focus call on the dispatcher after the current
                // work.
                cboExchangeBooktype.ItemsSource = null;
                cboExchangeBooktype.Text = string.Empty;
                Dispatcher.BeginInvoke(new Action(() => { dtTransaction.Focus(); }));
            }
            ShowTimer = false;
        }

        void mClient_getTransactionDetailsCompleted1(object sender, getTransactionDetailsCompletedEventArgs e)
        {
            // Detaches, then clears the busy flag before any result handling, so the indicator
            // stops even if an exception follows.
            mClient.getTransactionDetailsCompleted -= mClient_getTransactionDetailsCompleted1;
            mContainer = null; ShowTimer = false;
            try
            {
                // Unlike the other handler, ErrorHandle is not used: with a non-null e.Error
                // nothing is shown and the combo keeps its earlier contents.
                if (e.Error == null)
                    if (DeCompressor.Execute(e.Result, out mContainer, true))
                        {
                            _listSettlementEntity = DeCompressor.Execute<List<SettlementMasterEntity>>(mContainer[0].ListItem);  
                            if (_listSettlementEntity != null && _listSettlementEntity.Count > 0)
                            {
                                cboExchangeBooktype.ItemsSource = _listSettlementEntity;
                                foreach (var x in _listSettlementEntity) x.NSelect = true;
                                FormatComboString();
                            }
                        }
            }
            catch (Exception ex)
            {
                // Exceptions while binding clear the combo, refocus the date and are written to
                // the error log.
                cboExchangeBooktype.ItemsSource = null;
                cboExchangeBooktype.Text = string.Empty;
                Dispatcher.BeginInvoke(new Action(() => { dtTransaction.Focus(); }));
                EvnoNia.EvnoNia.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }

        void mClient_getBrokerageCompleted(object sender, getBrokerageCompletedEventArgs e)
        {
            // The four brokerage replies share this handler on one client; the pre-decrement
            // detaches it on the fourth reply. Example: replies one to three leave 3, 2 and 1 with
            // the handler attached, the fourth reaches 0 and detaches it.
            if (--_BrokeragePending <= 0) mClient.getBrokerageCompleted -= mClient_getBrokerageCompleted;
            mContainer = null;

            if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.Execute(e.Result, out mContainer, true))
            {
                _BrokerageDetails = DeCompressor.Execute<List<getClientBrokerage>>(mContainer[0].ListItem);   
                if (_BrokerageDetails != null && _BrokerageDetails.Count > 0)
                {
                    // The UserState tag given as the last getBrokerageAsync argument decides which
                    // summary grid receives this reply.
                    if (e.UserState.ToString() == "Settlement")
                    {
                        MultiGridBrokForm.grdTrnBokerage.ItemsSource = _BrokerageDetails.ToList();
                        MultiGridBrokForm.grdTrnBokerage.ShowLoadingPanel = false;
                    }
                    if (e.UserState.ToString() == "Terminal")
                    {
                        // Terminal results are ordered by exchange, book type, settlement and then
                        // terminal before binding.
                        MultiGridBrokForm.grdTrnBokMultiTerminal.ItemsSource = _BrokerageDetails.OrderBy(x => x.ExchCode)
                             .ThenBy(x => x.BookType)
                             .ThenBy(x => x.NVallan)
                               .ThenBy(x => x.STerminal).ToList();
                        MultiGridBrokForm.grdTrnBokMultiTerminal.ShowLoadingPanel = false;
                    }
                    if (e.UserState.ToString() == "Scrip")
                    {
                        MultiGridBrokForm.grdTrnBokMultiSecurity.ItemsSource = _BrokerageDetails.ToList();
                        MultiGridBrokForm.grdTrnBokMultiSecurity.ShowLoadingPanel = false;
                    }
                    if (e.UserState.ToString() == "Client")
                    {
                        MultiGridBrokForm.grdTrnBokMultiClient.ItemsSource = _BrokerageDetails.ToList();
                        MultiGridBrokForm.grdTrnBokMultiClient.ShowLoadingPanel = false;

                        // The busy flag is cleared and focus moves to the main grid's first column
                        // on the "Client" reply, whether or not it is the last to arrive.
                        ShowTimer = false;
                        grdTrnBook.Focus();
                        grdTrnBook.CurrentColumn = grdTrnBook.Columns[0];
                    }
                }
                else
                {
                    // An empty reply stops the busy flag and turns off the loading panels of all
                    // four summary grids, not only the grid this reply was meant for.
                    ShowTimer = false;

                    MultiGridBrokForm.grdTrnBokerage.ShowLoadingPanel =
                    MultiGridBrokForm.grdTrnBokMultiClient.ShowLoadingPanel =
                    MultiGridBrokForm.grdTrnBokMultiSecurity.ShowLoadingPanel =
                    MultiGridBrokForm.grdTrnBokMultiTerminal.ShowLoadingPanel = false;
                }
            }
            else
            {
                // A failed or undecodable reply also turns off all four loading panels and the
                // busy flag.
                MultiGridBrokForm.grdTrnBokerage.ShowLoadingPanel =
                MultiGridBrokForm.grdTrnBokMultiClient.ShowLoadingPanel =
                MultiGridBrokForm.grdTrnBokMultiSecurity.ShowLoadingPanel =
                MultiGridBrokForm.grdTrnBokMultiTerminal.ShowLoadingPanel = false;

                ShowTimer = false;
            }
        }

        void mClient_getDematregisterCompleted(object sender, getDematregisterCompletedEventArgs e)
        {
            // Share register handler: detaches and clears the busy flag before reading the result.
            mClient.getDematregisterCompleted -= mClient_getDematregisterCompleted; ShowTimer = false;
            mContainer = null;

            if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.Execute(e.Result, out mContainer, true))
            {
                _DematRe = DeCompressor.Execute<List<DematSharesSC>>(mContainer[0].ListItem);   
                if (_DematRe != null && _DematRe.Count > 0)
                {
                    // During a browse, rows go to the popup and the flag is reset; otherwise they
                    // go to the main grid with focus on its first column.
                    if (IsBrowseClick)
                    {
                        frmNewBrowse.GridControl.ItemsSource = _DematRe.ToList(); IsBrowseClick = false;
                    }
                    else
                    {
                        grdTrnBook.ItemsSource = _DematRe.ToList();  
                        grdTrnBook.Focus();
                        grdTrnBook.CurrentColumn = grdTrnBook.Columns[0];
                    }
                }
                else
                {
                    // No rows for the filters: a message is shown with focus sent to the date box.
                    MyMessageHelper.ShowMessage("No data exist for the criteria selected by you", "No Data", dtTransaction);
                }
            }
        }

        void mClient_getSaudaregisterRefreshCompleted(object sender, getSaudaregisterRefreshCompletedEventArgs e)
        {
            // Shared by the main report and brokerage modes; it detaches from the current client
            // before the brokerage branch may replace that client.
            mClient.getSaudaregisterRefreshCompleted -= mClient_getSaudaregisterRefreshCompleted;

            // The loading panel turned on for the brokerage refresh is hidden here, whatever the
            // outcome.
            int SB_Type =0; if (this.grdTrnBook != null) this.grdTrnBook.ShowLoadingPanel = false;

            mContainer = null;

            if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.Execute(e.Result, out mContainer, true))
            {
                _TransactionBook = DeCompressor.Execute<List<TransactionBookSC>>(mContainer[0].ListItem);
                if (_TransactionBook != null && _TransactionBook.Count > 0)
                {
                    if (OptionType == "brBrokerageD344")
                    {
                        // Brokerage mode binds the transaction rows at once, then starts four
                        // summary requests on a new client.
                        grdTrnBook.ItemsSource = _TransactionBook;  
                        mClient = ServiceFactory.CreateMainReportClient();
                        _Settlement = _listSettlementEntity.Where(row => row.NSelect == true).ToList();

                        // The pending count is set to 4 and the handler attached once before the
                        // four calls, so the shared handler can count every reply. Each call
                        // carries its own SB_Type value (1, 3, 4 or 5) and a tag naming the target
                        // grid; the busy flag stays on until the "Client" reply.
                        SB_Type = 1; _BrokeragePending = 4;
                        mClient.getBrokerageCompleted += new EventHandler<getBrokerageCompletedEventArgs>(mClient_getBrokerageCompleted);
                        mClient.getBrokerageAsync(_Settlement, dtTransaction.DateTime, SB_Type, cboTransType.Text, "Settlement");

                        SB_Type = 3;
                        mClient.getBrokerageAsync(_Settlement, dtTransaction.DateTime, SB_Type, cboTransType.Text, "Terminal");

                        SB_Type = 4;
                        mClient.getBrokerageAsync(_Settlement, dtTransaction.DateTime, SB_Type, cboTransType.Text, "Client");

                        SB_Type = 5;
                        mClient.getBrokerageAsync(_Settlement, dtTransaction.DateTime, SB_Type, cboTransType.Text, "Scrip");
                    }
                    else
                    {
                        ShowTimer = false;

                        // Other modes bind the rows to the popup during a browse, or to the main
                        // grid with focus on its first column.
                        if (IsBrowseClick)
                        {
                            frmNewBrowse.GridControl.ItemsSource = _TransactionBook; IsBrowseClick = false;
                        }
                        else
                        {
                            grdTrnBook.ItemsSource = _TransactionBook;
                            grdTrnBook.Focus();
                            grdTrnBook.CurrentColumn = grdTrnBook.Columns[0];
                        }
                    }
                }
                else
                {
                    // An empty result clears the busy flag and reports that no data matched.
                    ShowTimer = false;
                    MyMessageHelper.ShowMessage("No data exist for the criteria selected by you", "No Data", dtTransaction);
                }
            }
            else
                ShowTimer = false;
        }

        /// <summary>
        /// DematRequestSC
        /// </summary>
        void mClient_getDematRequestRegisterCompleted(object sender, getDematRequestRegisterCompletedEventArgs e)
        {
            // Detaches, clears the busy flag, and uses the ErrorHandle overload that takes no
            // control.
            mClient.getDematRequestRegisterCompleted -= mClient_getDematRequestRegisterCompleted; ShowTimer = false;
            List<DematRequestSC> _Demat;
            mContainer = null;

            if (DeCompressor.ErrorHandle(e.Error, "") && DeCompressor.Execute(e.Result, out mContainer, true))
            {
                _DematReq = DeCompressor.Execute<List<DematRequestSC>>(mContainer[0].ListItem);
                if (_DematReq != null && _DematReq.Count > 0)
                {
                    // Rows are ordered by request date by default; any order-by choice other than
                    // index 0 re-sorts the full result by scrip name.
                    _Demat = _DematReq.OrderBy(j => j.DREQUESTDATE).ToList();
                    if (ccboOrderDataBy.SelectedIndex != 0) _Demat = _DematReq.OrderBy(j => j.CSCRIPNAME).ToList();
                    // With both token boxes filled, only tokens within the inclusive range parsed
                    // at refresh pass; e.g. 10 to 12 keeps tokens 10, 11 and 12. A reversed range
                    // lets no row through, and the grid is bound to an empty list without the "No
                    // data" message, because that count check ran before filtering.
                    if (!string.IsNullOrWhiteSpace(ntxtTokenfrom.Text) && !string.IsNullOrWhiteSpace(ntxtTokento.Text))
                        _Demat = _Demat.Where(x => x.NTOKENNUMBER >= tnTokenfrom && x.NTOKENNUMBER <= tnTokento).ToList();
                    if (ccboStatus.Text != "ALL")
                    {
                        // The status text is upper-cased and matched exactly against CSTATUS.
                        var lcStatus = ccboStatus.DisplayText.ToString().ToUpper();
                        _Demat = _Demat.Where(x => x.CSTATUS == lcStatus).ToList();
                    }
                        
                    if (IsBrowseClick)
                    {
                        frmNewBrowse.GridControl.ItemsSource = _Demat.ToList(); IsBrowseClick = false;
                    }
                    else
                    {
                        // On the main grid only, the Request Date column gets new text edit
                        // settings that show values as dd/MM/yyyy; the browse popup keeps its own
                        // column settings.
                        grdTrnBook.Columns[1].EditSettings = new DevExpress.Xpf.Editors.Settings.TextEditSettings();
                        grdTrnBook.Columns[1].EditSettings.DisplayFormat = "dd/MM/yyyy";
                        ((DevExpress.Xpf.Editors.Settings.TextEditSettings)this.grdTrnBook.Columns[1].EditSettings).MaskUseAsDisplayFormat = true;
                        grdTrnBook.Columns[1].EditSettings.NullValue = DateTime.MinValue;
                        grdTrnBook.Columns[1].EditSettings.NullText = String.Empty;

                        grdTrnBook.ItemsSource = _Demat.ToList();
                        grdTrnBook.Focus();
                        grdTrnBook.CurrentColumn = grdTrnBook.Columns[0];
                    }
                }
                else
                {
                    MyMessageHelper.ShowMessage("No data exist for the criteria selected by you", "No Data", dtTransaction);
                }
            }
        }

        /// <summary>
        /// MessageBoardSC
        /// </summary>
        void mClient_getChatMessageDetailsCompleted(object sender, getChatMessageDetailsCompletedEventArgs e)
        {
            // Chat handler: detaches and clears the busy flag before checking the reply.
            mClient.getChatMessageDetailsCompleted -= mClient_getChatMessageDetailsCompleted;
            ShowTimer = false;
            mContainer = null;

            if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.Execute(e.Result, out mContainer, true))
            {
                _ChatMess = DeCompressor.Execute<List<ModChatMessage>>(mContainer[0].ListItem);   
                // Chat rows always go to the main grid, since the chat mode has no browse; an
                // empty result also clears the grid.
                if (_ChatMess != null && _ChatMess.Count > 0)
                    grdTrnBook.ItemsSource = _ChatMess;
                else
                {
                    grdTrnBook.ItemsSource = null;
                    MyMessageHelper.ShowMessage("No Data Exist", "No Data", dtTransaction);
                }
            }
        }

        /// <summary>
        /// Complete function of GetdosCompleted
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void mClient_getDosSaudaregisterCompleted(object sender, MainReportProxy.getDosSaudaregisterCompletedEventArgs e)
        {
            // Handles print requests sent to the main report service.
            ShowTimer = false;
            mClient.getDosSaudaregisterCompleted -= mClient_getDosSaudaregisterCompleted;
            // Only when both the error and the result are null is the "No Data" message shown;
            // otherwise ErrorHandle decides whether to go on.
            if (e.Error != null || e.Result != null)
            {
                if (DeCompressor.ErrorHandle(this, e.Error, ""))
                {
                    // Output index 0, 1 or 3 hands the returned zip to PrintFactory with the mode
                    // value 1, 2 or 4. Index 2 never reaches this handler, because
                    // usrPrintOption_OkClickEvent sends it to the report data service, and any
                    // other index does nothing here.
                    if (_PrintOptionsSC.OutputIndex == 0)
                    {
                        PrintFactory.PrintData(e.Result.ZipName, e.Result.ZipStream, 1, "", "");
                    }
                    else if (_PrintOptionsSC.OutputIndex == 1)
                    {
                        PrintFactory.PrintData(e.Result.ZipName, e.Result.ZipStream, 2, "", "");
                    }
                    else if (_PrintOptionsSC.OutputIndex == 3)
                    {
                        PrintFactory.PrintData(e.Result.ZipName, e.Result.ZipStream, 4, "", "");
                    }
                }
            }
            else
            {
                MyMessageHelper.ShowMessage("No Data Exist for the criteria selected by You", "No Data", dtTransaction);
            }
        }

        #endregion

        #region Events
        /// <summary>
        /// KeyUp Event For FormatCode
        /// </summary>
        private void grdTrnBook_KeyUp(object sender, KeyEventArgs e)
        {
            // Drill-down keys work only on TransactionBookSC rows and not in the demat request
            // mode: F9 opens the seller, F2 the scrip and F8 the buyer.
            if (OptionType != "brShareRegisDemat" && grdTrnBook.SelectedItem is TransactionBookSC)
            {
                TransactionBookSC objSC;
                if (e.Key == Key.F9)
                {
                    if (grdTrnBook.GetFocusedRow() != null)
                    {
                        objSC = (TransactionBookSC)grdTrnBook.SelectedItem;
                        // An empty seller code gives an alert instead of a screen.
                        if (!objSC.CSELLERCODE.Equals(""))
                        {
                            // A seller indicator of 1 opens the exchange-transaction variant of
                            // the notional screen; any other value opens the client-wise variant.
                            NotionalProfitLossDerScreen ObjView = new NotionalProfitLossDerScreen((objSC.NSELLINDICATOR == 1) ? "brStockExchangeNotionalPr214" : "brClientWise211", true);
                            string lcTitle = string.Empty;
                            if (objSC.NSELLINDICATOR == 1)
                            {
                                lcTitle = "Exchange Transaction"; ObjView.FormType = FormTypeName.stockexchange;
                                ObjView.cboExchangeBooktype.Text = cboExchangeBooktype.Text;
                            }
                            else
                                lcTitle = "Client Cumulative Position";
                            // The account box is detached from its lookup list and given the
                            // seller code as plain text, together with the current date, exchange
                            // text and filter fragments.
                            ObjView.txtAccCode.ItemsSource = null;
                            ObjView.txtAccCode.DisplayMember = null;
                            ObjView.objNotPrfLossFilterCriteria.OOWNCODE = objSC.CSELLERCODE;
                            ObjView.objNotPrfLossFilterCriteria.FIBSACCT = objSC.CSELLERCLIENTNAME;
                            ObjView.objNotPrfLossFilterCriteria.TransactionDate = dtTransaction.DateTime;
                            ObjView.objNotPrfLossFilterCriteria.ExchangeBookType = cboExchangeBooktype.Text;
                            ObjView.txtAccCode.Text = objSC.CSELLERCODE;
                            ObjView.lcClientCode = objSC.CSELLERCODE; ObjView.lcClientName = objSC.CSELLERCLIENTNAME;
                            // The date, exchange combo and account box are locked and two layout
                            // groups collapsed, so the new tab keeps the filters of this row;
                            // RefreshClick starts its load before the tab is added.
                            ObjView.dtTransaction.IsEnabled = ObjView.cboExchangeBooktype.IsEnabled = false;
                            ObjView.txtAccCode.IsReadOnly = true;
                            ObjView.layoutGroup2.Visibility = ObjView.layoutGroup22.Visibility = Visibility.Collapsed;
                            // _CashString and _FoString are set only by a brMainReport485 refresh;
                            // in the brokerage mode they keep their start value.
                            ObjView.objNotPrfLossFilterCriteria.CashString = _CashString; ObjView.objNotPrfLossFilterCriteria.FoString = _FoString;
                            ObjView.RefreshClick();
                            AddTabItem(ObjView, lcTitle);
                        }
                        else MyMessageHelper.ShowMessageAlert("Seller Code does Not Exist.");
                    }
                }
                if (e.Key == Key.F2)
                {
                    if (grdTrnBook.GetFocusedRow() != null)
                    {
                        objSC = (TransactionBookSC)grdTrnBook.SelectedItem;
                        if (!objSC.CSCRIPCODE.Equals(""))
                        {
                            // Scrip drill-down always uses the scrip-wise variant and does not set
                            // lcClientCode or lcClientName.
                            NotionalProfitLossDerScreen ObjView = new NotionalProfitLossDerScreen("brScripWiseD264", true);

                            string lcTitle = string.Empty; lcTitle = "Company Wise Cumulative Position";
                            ObjView.txtAccCode.ItemsSource = null;
                            ObjView.txtAccCode.DisplayMember = null;
                            ObjView.objNotPrfLossFilterCriteria.OOWNCODE = objSC.CSCRIPCODE;
                            ObjView.objNotPrfLossFilterCriteria.FIBSACCT = objSC.CSCRIPNAME;
                            ObjView.objNotPrfLossFilterCriteria.TransactionDate = dtTransaction.DateTime;
                            ObjView.objNotPrfLossFilterCriteria.ExchangeBookType = cboExchangeBooktype.Text;
                            ObjView.txtAccCode.Text = objSC.CSCRIPCODE;
                            ObjView.dtTransaction.IsEnabled = ObjView.cboExchangeBooktype.IsEnabled = false;
                            ObjView.txtAccCode.IsReadOnly = true;
                            ObjView.layoutGroup2.Visibility = ObjView.layoutGroup22.Visibility = Visibility.Collapsed;
                            ObjView.objNotPrfLossFilterCriteria.CashString = _CashString; ObjView.objNotPrfLossFilterCriteria.FoString = _FoString;
                            ObjView.RefreshClick();
                            AddTabItem(ObjView, lcTitle);
                        }
                        else MyMessageHelper.ShowMessageAlert("Scrip Code does Not Exist.");
                    }
                }
                if (e.Key == Key.F8)
                {
                    if (grdTrnBook.GetFocusedRow() != null)
                    {
                        objSC = (TransactionBookSC)grdTrnBook.SelectedItem;
                        if (!objSC.CBUYERCODE.Equals(""))
                        {
                            // Buyer drill-down mirrors the F9 seller path, using NBUYINDICATOR and
                            // the buyer code and name.
                            NotionalProfitLossDerScreen ObjView = new NotionalProfitLossDerScreen((objSC.NBUYINDICATOR == 1) ? "brStockExchangeNotionalPr214" : "brClientWise211", true);
                            string lcTitle = string.Empty;
                            if (objSC.NBUYINDICATOR == 1)
                            {
                                lcTitle = "Exchange Transaction"; ObjView.FormType = FormTypeName.stockexchange;
                                ObjView.cboExchangeBooktype.Text = cboExchangeBooktype.Text;
                            }
                            else
                                lcTitle = "Client Cumulative Position";
                            ObjView.txtAccCode.ItemsSource = null;
                            ObjView.txtAccCode.DisplayMember = null;
                            ObjView.objNotPrfLossFilterCriteria.OOWNCODE = objSC.CBUYERCODE;
                            ObjView.objNotPrfLossFilterCriteria.FIBSACCT = objSC.CBUYERCLIENTNAME;
                            ObjView.objNotPrfLossFilterCriteria.TransactionDate = dtTransaction.DateTime;
                            ObjView.objNotPrfLossFilterCriteria.ExchangeBookType = cboExchangeBooktype.Text;
                            ObjView.txtAccCode.Text = objSC.CBUYERCODE;
                            ObjView.lcClientCode = objSC.CBUYERCODE; ObjView.lcClientName = objSC.CBUYERCLIENTNAME;
                            ObjView.dtTransaction.IsEnabled = ObjView.cboExchangeBooktype.IsEnabled = false;
                            ObjView.txtAccCode.IsReadOnly = true;
                            ObjView.layoutGroup2.Visibility = ObjView.layoutGroup22.Visibility = Visibility.Collapsed;
                            ObjView.objNotPrfLossFilterCriteria.CashString = _CashString; ObjView.objNotPrfLossFilterCriteria.FoString = _FoString;
                            ObjView.RefreshClick();
                            AddTabItem(ObjView, lcTitle);
                        }
                        else MyMessageHelper.ShowMessageAlert("Buyer Code does Not Exist.");
                    }
                }
            }
        }

        /// <summary>
        /// Refresh Button
        /// </summary>
        public void BtnBasic_RefreshClick()
        {
            // Set before any PrepareExchangeOption call below, so those calls do not rebuild the
            // combo text.
            FormatComboFlag = true;
            // The three settlement modes need a non-empty exchange combo; the demat request and
            // chat modes reach the else branch, because their combo is never filled.
            if (!string.IsNullOrEmpty(cboExchangeBooktype.Text))
            {
                // During a browse the main grid keeps its current rows.
                if (!IsBrowseClick) grdTrnBook.ItemsSource = null;
                mClient = ServiceFactory.CreateMainReportClient();

                if (OptionType == "brShareRegis1441")
                {
                    mClient.getDematregisterCompleted += new EventHandler<getDematregisterCompletedEventArgs>(mClient_getDematregisterCompleted);
                    // Share register sends its "Demat" filter with dtStart and dtEnd, the
                    // transaction type text and the scrip and client filters.
                    mClient.getDematregisterAsync(PrepareExchangeOption("Demat"),
                        cboTransType.Text, dtStart.DateTime, dtEnd.DateTime, tcScripFilter, tcClientFilter, true);
                    ShowTimer = true;
                }
                if (OptionType == "brBrokerageD344")
                {
                    mClient.getSaudaregisterRefreshCompleted += new EventHandler<getSaudaregisterRefreshCompletedEventArgs>(mClient_getSaudaregisterRefreshCompleted);
                    // The two aliases split the ticked settlements into two disjoint filter
                    // fragments sent together with the date.
                    mClient.getSaudaregisterRefreshAsync(1, PrepareExchangeOption("Sauda"), PrepareExchangeOption("Fosauda"), dtTransaction.DateTime);

                    // Loading panels go on for all five grids and the four summary grids are
                    // emptied; the sauda and brokerage handlers turn the panels off again.
                    grdTrnBook.ShowLoadingPanel = true;
                    MultiGridBrokForm.grdTrnBokerage.ShowLoadingPanel = true;
                    MultiGridBrokForm.grdTrnBokMultiTerminal.ShowLoadingPanel = true;
                    MultiGridBrokForm.grdTrnBokMultiClient.ShowLoadingPanel = true;
                    MultiGridBrokForm.grdTrnBokMultiSecurity.ShowLoadingPanel = true;

                    MultiGridBrokForm.grdTrnBokerage.ItemsSource = null;
                    MultiGridBrokForm.grdTrnBokMultiClient.ItemsSource = null;
                    MultiGridBrokForm.grdTrnBokMultiSecurity.ItemsSource = null;
                    MultiGridBrokForm.grdTrnBokMultiTerminal.ItemsSource = null;

                    ShowTimer = true;
                }
                if (OptionType == "brMainReport485")
                {

                    // Kept in fields so that drill-down tabs opened from rows get the same filters
                    // as this refresh.
                    _CashString = PrepareExchangeOption("Sauda"); _FoString = PrepareExchangeOption("Fosauda");

                    mClient.getSaudaregisterRefreshCompleted += new EventHandler<getSaudaregisterRefreshCompletedEventArgs>(mClient_getSaudaregisterRefreshCompleted);
                    mClient.getSaudaregisterRefreshAsync(1, _CashString, _FoString, dtTransaction.DateTime);
                    ShowTimer = true;
                }
            }
            else
            {
                if (OptionType == "brChatReport")
                {
                    // A start date after the end date stops the chat request.
                    if (dtTransaction.DateTime > dtEndDate.DateTime)
                    {
                        MyMessageHelper.ShowMessage("Start Date Cannot be Greater than End Date", "Message", dtTransaction);
                        return;
                    }
                    mClient = ServiceFactory.CreateMainReportClient();
                    mClient.getChatMessageDetailsCompleted += new EventHandler<getChatMessageDetailsCompletedEventArgs>(mClient_getChatMessageDetailsCompleted);
                    mClient.getChatMessageDetailsAsync(dtTransaction.DateTime, dtEndDate.DateTime);
                    grdTrnBook.ItemsSource = null; ShowTimer = true;
                }
                if (OptionType == "brShareRegisDemat")
                {
                    // Both token boxes must be filled before the range is parsed; the parsed
                    // values are then used by the completed handler's filter.
                    if (!string.IsNullOrEmpty(ntxtTokenfrom.Text) && !string.IsNullOrEmpty(ntxtTokento.Text))
                    {
                        tnTokenfrom = Convert.ToInt32(ntxtTokenfrom.DisplayText);
                        tnTokento = Convert.ToInt32(ntxtTokento.DisplayText);
                        if (tnTokenfrom > tnTokento) MyMessageHelper.ShowMessage("Start Token # can not be Greater than End Token #", "Message", ntxtTokenfrom);
                    }
                    // The demat request call sends only the date range; ordering, token and status
                    // filters are applied to the reply on the client side.
                    mClient = ServiceFactory.CreateMainReportClient();
                    mClient.getDematRequestRegisterCompleted += new EventHandler<getDematRequestRegisterCompletedEventArgs>(mClient_getDematRequestRegisterCompleted);
                    mClient.getDematRequestRegisterAsync(dtTransaction.DateTime,dtEndDate.DateTime);
                    ShowTimer = true;
                }
                // Settlement modes with an empty exchange combo only get a message.
                if (OptionType == "brShareRegis1441" || OptionType == "brBrokerageD344" || OptionType == "brMainReport485")
                    MyMessageHelper.ShowMessage("Exchange / Booktype Cannot be Left Empty", "Message", dtTransaction);
            }
        }

        /// <summary>
        /// Export The Grid To Excel
        /// </summary>

        private void BtnBasic_ExcelClick()
        {
           
            // Export runs only when the main grid has a bound source.
            if (grdTrnBook.ItemsSource != null)
            {
                this.Cursor = Cursors.Wait;
                string strBookType = string.Empty;
                // The ticked settlements are listed as "EXCH,GROUP,VALLAN; " per entry, e.g.
                // "X1,AB,101; X2,FU,7; ", for the report header.
                List<SettlementMasterEntity> listselected = _listSettlementEntity.Where(p => p.NSelect.Equals(true)).ToList();  
                for (int X = 0; X < listselected.Count; X++)
                {
                    strBookType += string.Format("{0},{1},{2}; ", listselected[X].EXCHCODE, listselected[X].GROUPNAME, listselected[X].VALLAN);
                }

                if (OptionType == "brMainReport485")
                {
                    // Only the main report mode records this Excel action through
                    // OptionHistoryAsync on a new authentication client.
                    _Proxyauthentctn = ServiceFactory.CreateAuthenticationClient();
                    _Proxyauthentctn.OptionHistoryAsync("MainReport", "Transaction Book - Sauda Register - Excel Click", 485);
                    sRepHdr = "Combined Transactions for the Financial Year : " + CurrentCompany.FinancialYear + "|Exchange/ BookType : " + strBookType + "|Transaction Date: "
                                    + dtTransaction.DateTime.ToString("dd/MM/yyyy") + "  Transaction Type: " + cboTransType.Text;
                    // Field names and colour styles pair by position: CORDERNUMBER with Cyan,
                    // CSELLERTERMINAL with Peach, NMARKETRATE with Yellow and NSELLFINAL_RAT1 with
                    // Pink.
                    lcFieldname = "CORDERNUMBER|CSELLERTERMINAL|NMARKETRATE|NSELLFINAL_RAT1";
                    lcColorStyle = "Cyan|Peach|Yellow|Pink"; lcExcelName = "CombinedTransaction.xml"; lcExcelSheetName = "Combined Transaction";
                }
                else if (OptionType == "brBrokerageD344")
                {
                    // Header parts are separated by '|' in every mode.
                    sRepHdr = "Transactions Wise Brokerage for the Financial Year : " + CurrentCompany.FinancialYear + "| Exchange/ BookType : " + strBookType + "|Transaction Date: "
                        + dtTransaction.DateTime.ToString("dd/MM/yyyy") + "  Transaction Type: " + cboTransType.Text;
                    lcFieldname = "CORDERNUMBER|CSELLERTERMINAL|NMARKETRATE|NBROKERAGE";
                    lcColorStyle = "Cyan|Peach|Yellow|Pink"; lcExcelName = "TransactionBro.xml"; lcExcelSheetName = "Transaction";
                }
                else if (OptionType == "brShareRegis1441")
                {
                    sRepHdr = "Demat Register for the Financial Year : " + CurrentCompany.FinancialYear + "| Exchange/ BookType : " + strBookType + "|Transaction Date: "
                                        + dtTransaction.DateTime.ToString("dd/MM/yyyy") + "  Transaction Type: " + cboTransType.Text;
                    lcFieldname = "CSCRIPCODE|CRECDEPOSITORY|CRECCLIENTNAME|CBOOKTYPECODE";
                    lcColorStyle = "Yellow|Cyan|Pink|Peach"; lcExcelName = "DematReg.xml"; lcExcelSheetName = "DematRegi";
                }
                else if (OptionType == "brShareRegisDemat")
                {
                    sRepHdr = "Demat Register Details for the Financial Year : " + CurrentCompany.FinancialYear + "| Start Date: "
                         + dtTransaction.DateTime.ToString("dd/MM/yyyy") + " End Date: " + dtEndDate.DateTime.ToString("dd/MM/yyyy") + " Order Data By: " + ccboOrderDataBy.EditValue;
                    lcFieldname = "CSCRIPNAME|CCLIENTNAME|NGIVQTY";
                    lcColorStyle = "Yellow|Cyan|Peach"; lcExcelName = "ShareReg.xml"; lcExcelSheetName = "ShareReg";
                }
                else if (OptionType == "brChatReport")
                {
                    sRepHdr = "Chat Message Details for the Financial Year : " + CurrentCompany.FinancialYear + "| Start Date: " +
                        dtTransaction.DateTime.ToString("dd/MM/yyyy") + " End Date: " + dtEndDate.DateTime.ToString("dd/MM/yyyy");

                    lcFieldname = "DSENDONDATE|CSENDBYUSER|CMESSAGEDETAILS|CSENDTO";
                    lcColorStyle = "Yellow|Cyan|Pink|Peach"; lcExcelName = "MessBoard.xml"; lcExcelSheetName = "MessBoard";
                }

                // Exports grdTrnBook with the mode's file name, sheet name, header and colour
                // pairs, and keeps the returned string in lcStr.
                lcStr = ExportToExcel.ExportDataGrid(grdTrnBook, lcExcelName, lcExcelSheetName, sRepHdr,
                    CurrentCompany.Companyname, lcFieldname, lcColorStyle, AppResources.XLVersion, 0, null);
                this.Cursor = Cursors.Arrow;
            }
            else
            {
                MyMessageHelper.ShowMessage("No records found for Export to Excel", "Export to Excel", dtTransaction);
            }
        }

        /// <summary>
        /// PopupClosed Event For Formatting ComboBoxString
        /// </summary>
        private void cboExchangeBooktype_PopupClosed(object sender, ClosePopupEventArgs e)
        {
            // Does nothing until a settlement list has been bound.
            if (cboExchangeBooktype.ItemsSource == null) return;

            _listselected = new List<SettlementMasterEntity>();
            // Recomputes the ticked rows after the user changes ticks in the popup.
            _listselected = _listSettlementEntity.Where(p => p.NSelect.Equals(true)).ToList();  
            if (_listselected.Count > 0)
            {
                string StOPTION_, StOPT_DAYS_;
                int NSORTCODE_;
                // With at least one tick the combo text is rebuilt; its out values are not used.
                Helper.ExchBookSettle(cboExchangeBooktype, out StOPTION_, out StOPT_DAYS_, out NSORTCODE_, "");
            }
            else
            {
                // With no ticks only the text is cleared and the list stays bound, unlike
                // FormatComboString, so the user can tick settlements again.
                cboExchangeBooktype.Text = string.Empty;
            }
        }

        /// <summary>
        /// DateSearchClick Event For DateSearch
        /// </summary>
        private void DateSearchClick_Click(object sender, RoutedEventArgs e)
        {
            // Same date checks as ExchBookSettleLoad, but the reply goes to
            // mClient_getTransactionDetailsCompleted, which reports errors through ErrorHandle.
            if (OptionType != "brShareRegisDemat" && OptionType != "brChatReport")
            {
                if (dtTransaction.DisplayText != null)
                {
                    if (DateTime.Parse(dtTransaction.DisplayText) < DateTime.Parse(CurrentCompany.Startdate))
                    {
                        MyMessageHelper.ShowMessage("Transaction Date is Less than opening date", "Transaction Date Problem", dtTransaction);
                        return;
                    }
                    else if (DateTime.Parse(dtTransaction.DisplayText) > DateTime.Parse(CurrentCompany.Enddate))
                    {
                        MyMessageHelper.ShowMessage("Transaction Date is Greater than Closing date", "Transaction Date Problem", dtTransaction);
                        return;
                    }

                    // A new client is created and the grid cleared while the settlement list for
                    // the new date loads.
                    mClient = ServiceFactory.CreateMainReportClient();
                    mClient.getTransactionDetailsCompleted += new EventHandler<getTransactionDetailsCompletedEventArgs>(mClient_getTransactionDetailsCompleted);
                    mClient.getTransactionDetailsAsync(dtTransaction.DateTime);
                    grdTrnBook.ItemsSource = null; ShowTimer = true;
                }
            }
        }

        /// <summary>
        /// Keydown Event For Most Key Usage
        /// </summary>
        private void Form_Keydown(object sender, KeyEventArgs e)
        {
            try
            {
                // Control records whether Ctrl is held for this key.
                if ((Keyboard.Modifiers & ModifierKeys.Control) != 0) Control = true; else Control = false;
                if (!Control)
                {
                    switch (e.Key)
                    {
                        // Plain K hides both shortcut panels; Ctrl+K does nothing here.
                        case Key.K: ShowShortcutKeyInfo = false; ShowShortCuts = false; break;
                    }
                }
            }
            catch (Exception ex)
            {
                EvnoNia.EvnoNia.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Double click To Open New Tabs As Per Conditions
        /// </summary>
        private void tblTrnBook_RowDoubleClick(object sender, RowDoubleClickEventArgs e)
        {
            // The demat request mode has no drill-down; other modes except brMainReport485 need a
            // bound grid.
            if (OptionType != "brShareRegisDemat")
            {
                if (OptionType != "brMainReport485" && grdTrnBook.ItemsSource == null) return;
                // Only double clicks on the seller, scrip or buyer code columns open a tab.
                if ((e.HitInfo.Column.FieldName != "CSELLERCODE") && (e.HitInfo.Column.FieldName != "CSCRIPCODE") && (e.HitInfo.Column.FieldName != "CBUYERCODE")) return;

                if (grdTrnBook.GetFocusedRow() != null && grdTrnBook.SelectedItem is TransactionBookSC)
                {
                    string lcTitle = string.Empty;
                    TransactionBookSC objSC = (TransactionBookSC)grdTrnBook.SelectedItem;
                    if (e.HitInfo.Column.FieldName == "CSELLERCODE")
                    {
                        // An empty seller code returns silently, whereas F9 shows an alert.
                        if (string.IsNullOrEmpty(objSC.CSELLERCODE)) return;
                        // The seller indicator picks the exchange or client variant exactly as the
                        // F9 key path does.
                        NotionalProfitLossDerScreen ObjView = new NotionalProfitLossDerScreen((objSC.NSELLINDICATOR == 1) ? "brStockExchangeNotionalPr214" : "brClientWise211", true);

                        if (objSC.NSELLINDICATOR == 1)
                        {
                            lcTitle = "Exchange Transaction";
                            ObjView.FormType = FormTypeName.stockexchange;
                            ObjView.cboExchangeBooktype.Text = cboExchangeBooktype.Text;
                        }
                        else
                            lcTitle = "Client Cumulative Position";
                        ObjView.txtAccCode.ItemsSource = null;
                        ObjView.txtAccCode.DisplayMember = null;
                        ObjView.objNotPrfLossFilterCriteria.OOWNCODE = objSC.CSELLERCODE;
                        ObjView.objNotPrfLossFilterCriteria.FIBSACCT = objSC.CSELLERCLIENTNAME;
                        ObjView.txtAccCode.Text = objSC.CSELLERCODE;
                        ObjView.lcClientCode = objSC.CSELLERCODE; ObjView.lcClientName = objSC.CSELLERCLIENTNAME;
                        ObjView.objNotPrfLossFilterCriteria.TransactionDate = dtTransaction.DateTime;
                        ObjView.objNotPrfLossFilterCriteria.ExchangeBookType = cboExchangeBooktype.Text;
                        ObjView.dtTransaction.IsEnabled = ObjView.cboExchangeBooktype.IsEnabled = false;
                        ObjView.txtAccCode.IsReadOnly = true;
                        ObjView.layoutGroup2.Visibility = ObjView.layoutGroup22.Visibility = Visibility.Collapsed;
                        ObjView.objNotPrfLossFilterCriteria.CashString = _CashString; ObjView.objNotPrfLossFilterCriteria.FoString = _FoString;
                        ObjView.RefreshClick();
                        AddTabItem(ObjView, lcTitle);
                    }
                    else if (e.HitInfo.Column.FieldName == "CSCRIPCODE")
                    {
                        // Scrip double click mirrors F2, opening the scrip-wise screen for the
                        // row's scrip code.
                        NotionalProfitLossDerScreen ObjView = new NotionalProfitLossDerScreen("brScripWiseD264", true);

                        if (string.IsNullOrEmpty(objSC.CSCRIPCODE)) return;
                        lcTitle = "Company Wise Cumulative Position";
                        ObjView.txtAccCode.ItemsSource = null;
                        ObjView.txtAccCode.DisplayMember = null;
                        ObjView.objNotPrfLossFilterCriteria.OOWNCODE = objSC.CSCRIPCODE;
                        ObjView.objNotPrfLossFilterCriteria.FIBSACCT = objSC.CSCRIPNAME;
                        ObjView.objNotPrfLossFilterCriteria.TransactionDate = dtTransaction.DateTime;
                        ObjView.objNotPrfLossFilterCriteria.ExchangeBookType = cboExchangeBooktype.Text;
                        ObjView.txtAccCode.Text = objSC.CSCRIPCODE;
                        ObjView.dtTransaction.IsEnabled = ObjView.cboExchangeBooktype.IsEnabled = false;
                        ObjView.txtAccCode.IsReadOnly = true;
                        ObjView.layoutGroup2.Visibility = ObjView.layoutGroup22.Visibility = Visibility.Collapsed;
                        ObjView.objNotPrfLossFilterCriteria.CashString = _CashString; ObjView.objNotPrfLossFilterCriteria.FoString = _FoString;
                        ObjView.RefreshClick();
                        AddTabItem(ObjView, lcTitle);
                    }
                    else if (e.HitInfo.Column.FieldName == "CBUYERCODE")
                    {
                        // Buyer double click mirrors F8, using NBUYINDICATOR and the buyer fields.
                        NotionalProfitLossDerScreen ObjView = new NotionalProfitLossDerScreen((objSC.NBUYINDICATOR == 1) ? "brStockExchangeNotionalPr214" : "brClientWise211", true);

                        if (string.IsNullOrEmpty(objSC.CBUYERCODE)) return;
                        if (objSC.NBUYINDICATOR == 1)
                        {
                            lcTitle = "Exchange Transaction";
                            ObjView.FormType = FormTypeName.stockexchange;
                            ObjView.cboExchangeBooktype.Text = cboExchangeBooktype.Text;
                        }
                        else
                            lcTitle = "Client Cumulative Position";
                        ObjView.txtAccCode.ItemsSource = null;
                        ObjView.txtAccCode.DisplayMember = null;
                        ObjView.objNotPrfLossFilterCriteria.OOWNCODE = objSC.CBUYERCODE;
                        ObjView.objNotPrfLossFilterCriteria.FIBSACCT = objSC.CBUYERCLIENTNAME;
                        ObjView.objNotPrfLossFilterCriteria.TransactionDate = dtTransaction.DateTime;
                        ObjView.objNotPrfLossFilterCriteria.ExchangeBookType = cboExchangeBooktype.Text;
                        ObjView.txtAccCode.Text = objSC.CBUYERCODE;
                        ObjView.lcClientCode = objSC.CBUYERCODE; ObjView.lcClientName = objSC.CBUYERCLIENTNAME;
                        ObjView.dtTransaction.IsEnabled = ObjView.cboExchangeBooktype.IsEnabled = false;
                        ObjView.txtAccCode.IsReadOnly = true;
                        ObjView.layoutGroup2.Visibility = ObjView.layoutGroup22.Visibility = Visibility.Collapsed;
                        ObjView.objNotPrfLossFilterCriteria.CashString = _CashString; ObjView.objNotPrfLossFilterCriteria.FoString = _FoString;
                        ObjView.RefreshClick();
                        AddTabItem(ObjView, lcTitle);
                    }
                }
            }
        }
        #region Print
        /// <summary>
        /// PrintClick
        /// </summary>
        private void PrintClick()
        {
            string lcOptionForm;
            lcOptionForm = string.Empty;
            // Chat mode skips the print dialog and asks the report data service for the message
            // board report over the date range.
            if (OptionType == "brChatReport")
            {
                // A start date after the end date stops the request.
                if (dtTransaction.DateTime > dtEndDate.DateTime)
                {
                    MyMessageHelper.ShowMessage("Start Date Cannot be Greater than End Date", "Message", dtTransaction);
                    return;
                }
                mWindowRep = ServiceFactory.CreateReportDataClient();
                mWindowRep.MessageBoardReportCompleted += new EventHandler<MessageBoardReportCompletedEventArgs>(mWindowRep_MessageBoardReportCompleted);
                mWindowRep.MessageBoardReportAsync(dtTransaction.DateTime, dtEndDate.DateTime);
                ShowTimer = true;
            }
            else
            {
                // Title and file name are set per mode, but only brMainReport485 goes on to open
                // the dialog; the other modes end with an "Option Not Enable" error.
                if (OptionType == "brMainReport485")
                {
                    _Title = "Transaction Book"; lcOptionForm = "TRANSACTIONBOOK";
                }
                if (OptionType == "brBrokerageD344")
                {
                    _Title = "Transaction wise Brokerage"; lcOptionForm = "TRANSACTIONWISEBROKERAGE";
                }
                if (OptionType == "brShareRegis1441")
                {
                    _Title = "Share Inward/ Outward Book(Demat Shares)"; lcOptionForm = "SHAREINWARDOUTWARDBOOK";
                }

                // The dialog is centred and sized to its content; the top and left are set to 0
                // first.
                dxBillPrint = new MyDxWindow();
                dxBillPrint.Top = dxBillPrint.Left = 0;
                dxBillPrint.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                dxBillPrint.ResizeMode = ResizeMode.NoResize;
                dxBillPrint.SizeToContent = SizeToContent.WidthAndHeight;
                dxBillPrint.Title = _Title + " Report";

                usrPrintOption = new BillPrintOption();
                // The Loaded handler fills the output combo once the dialog content is ready.
                usrPrintOption.Loaded += new RoutedEventHandler(usrPrintOption_Loaded);
                usrPrintOption.ctxtFilename.Text = lcOptionForm;
                if (OptionType == "brMainReport485")
                {
                    // Company, client and report-output groups are hidden, and the dialog is fixed
                    // at 630 by 130.
                    usrPrintOption.lytGrpCompany.Visibility = System.Windows.Visibility.Collapsed;
                    usrPrintOption.lytGrpClient.Visibility = System.Windows.Visibility.Collapsed;
                    usrPrintOption.lytGrpReportOutput.Visibility = System.Windows.Visibility.Collapsed;
                    usrPrintOption.Height = 130; usrPrintOption.Width = 630;

                    // The OK handler sends the print request; the Closed handler releases
                    // dxBillPrint.
                    usrPrintOption.OkClickEvent += new EventHandler(usrPrintOption_OkClickEvent);
                    dxBillPrint.Closed += new EventHandler(dxBillPrint_Closed);
                    dxBillPrint.Content = usrPrintOption;
                    dxBillPrint._CurrActionControl = usrPrintOption.navPrintOk;
                    dxBillPrint.Width = 630;

                    // Focus is queued so it reaches the output combo after the dialog has been
                    // laid out.
                    Dispatcher.BeginInvoke(new Action(() => { usrPrintOption.ccboOutput.Focus(); }));

                    // ShowDialog blocks until the window closes, which the OK handler does itself.
                    dxBillPrint.ShowDialog();
                }
                else
                {
                    MyMessageHelper.ShowError("Option Not Enable"); return;
                }
            }
        }

        /// <summary>
        /// PrintInterface
        /// </summary>
        private void usrPrintOption_Loaded(object sender, RoutedEventArgs e)
        {
            // Lists every output choice except the one whose value member equals the ExportToPDF
            // name.
            usrPrintOption.ccboOutput.ItemsSource = ((usrPrintOption.Resources["ComboFill"] as PrintComboSC).PrintOutputSC).Select(Y => Y).
                Where(Z => Z.CValueMember != PrintOutputSC.ExportToPDF.ToString()).ToList();
            Dispatcher.BeginInvoke(new Action(() => { usrPrintOption.ccboOutput.Focus(); }));
        }

        void mWindowRep_MessageBoardReportCompleted(object sender, MessageBoardReportCompletedEventArgs e)
        {
            // A new delegate built from the same target and method compares equal, so this removes
            // the handler attached in PrintClick.
            mWindowRep.MessageBoardReportCompleted -= new EventHandler<MessageBoardReportCompletedEventArgs>(mWindowRep_MessageBoardReportCompleted);
            ShowTimer = false;
            // "No Data Exist" is shown only when both the error and the result are null.
            if (e.Error != null || e.Result != null)
            {
                if (DeCompressor.ErrorHandle(this, e.Error, ""))
                {

                    // p_OutputType from the reply is passed to the server report as the hidden
                    // ChatFile parameter.
                    string lcBillDescr1 = e.p_OutputType;

                    ReportPreviewModel model =
                            new ReportPreviewModel
                            {
                                ReportName = @"FenraTo.Web.RepChatMessage",
                                ServiceClientFactory = BriroRex.Reports.ReportServiceFactory.Instance
                            };

                    model.Parameters["ChatFile"].Value = lcBillDescr1;
                    model.Parameters["ChatFile"].Visible = false;
                    // Start and end dates go to the report as hidden dd/MM/yyyy strings.
                    model.Parameters["DateStart"].Value = dtTransaction.DateTime.ToString("dd/MM/yyyy");
                    model.Parameters["DateStart"].Visible = false;
                    model.Parameters["DateEnd"].Value = dtEndDate.DateTime.ToString("dd/MM/yyyy");
                    model.Parameters["DateEnd"].Visible = false;

                    //Open A New Tab
                    PrintReport(model, "Message Board Details");
                }
            }
            else
            {
                MyMessageHelper.ShowMessage("No Data Exist", "No Data", dtTransaction);
            }
        }
        /// <summary>
        /// Window closed
        /// </summary>
        private void dxBillPrint_Closed(object sender, EventArgs e)
        {
            // Dropping the reference lets the next PrintClick build a new window.
            dxBillPrint = null;
        }

        /// <summary>
        /// Ok Button Closed Event Fired
        /// </summary>
        void usrPrintOption_OkClickEvent(object sender, EventArgs e)
        {
            // The dialog passes its chosen options as the sender.
            _PrintOptionsSC = (PrintOptionsSC)sender;

            // The dialog is released and closed before the request starts, and the busy flag stays
            // on until a reply arrives.
            usrPrintOption = null;
            dxBillPrint.Content = null;
            dxBillPrint.Close();
            ShowTimer = true;

            // For output index 0 or 1 the copy count equals the index itself; any other index uses
            // 1. Example: index 0 gives 0, index 1 gives 1, index 3 gives 1.
            int lnCopies = (_PrintOptionsSC.OutputIndex == 0 || _PrintOptionsSC.OutputIndex == 1) ? Convert.ToInt32(_PrintOptionsSC.OutputIndex) : 1;
            if (!string.IsNullOrEmpty(cboExchangeBooktype.Text))
            {
                // Index 2 goes to the report data service for an on-screen preview; any other
                // index goes to the main report service, whose handler passes the returned zip to
                // PrintFactory.
                if ((_PrintOptionsSC.OutputIndex != 2))
                {
                    mClient = ServiceFactory.CreateMainReportClient();
                    mClient.getDosSaudaregisterCompleted += new EventHandler<MainReportProxy.getDosSaudaregisterCompletedEventArgs>(mClient_getDosSaudaregisterCompleted);
                    mClient.getDosSaudaregisterAsync(1, PrepareExchangeOption("Sauda"), PrepareExchangeOption("Fosauda"), dtTransaction.DateTime,
                        cboExchangeBooktype.Text, cboTransType.Text, _PrintOptionsSC.OutputIndex, lnCopies, _PrintOptionsSC.cFileName);
                }
                else
                {
                    mWindowRep = ServiceFactory.CreateReportDataClient();
                    mWindowRep.getDosSaudaregisterCompleted += new EventHandler<ReportDataProxy.getDosSaudaregisterCompletedEventArgs>(mWindowRep_getDosSaudaregisterCompleted);
                    mWindowRep.getDosSaudaregisterAsync(1, PrepareExchangeOption("Sauda"), PrepareExchangeOption("Fosauda"), dtTransaction.DateTime,
                       cboExchangeBooktype.Text, cboTransType.Text, _PrintOptionsSC.OutputIndex, lnCopies, _PrintOptionsSC.cFileName);
                }
            }
            else
            {
                // An empty exchange combo stops the request and clears the busy flag.
                ShowTimer = false;
                MyMessageHelper.ShowMessage("Exchange / Booktype Cannot be Left Empty", "Message", dtTransaction);
            }
        }

        /// <summary>
        /// Function used to create and print DocumentPreview
        /// </summary>
        /// <param name="model"></param>
        private void PrintReport(ReportPreviewModel model, string Tabname)
        {
            // Creating Document Tab
            documentPreview = new DocumentPreview();
            // The model is attached to the preview before CreateDocument, and the tab is added
            // afterwards.
            documentPreview.Model = model;
            model.CreateDocument();
            // The tab name ends with the current tab count; e.g. with 3 tabs open it becomes
            // "Transaction Book Report 3".
            AddTabItem(documentPreview, string.Format(Tabname + " {0}", TabControl.Items.Count));
        }

        void mWindowRep_getDosSaudaregisterCompleted(object sender, ReportDataProxy.getDosSaudaregisterCompletedEventArgs e)
        {
            // Detaches with an equal delegate and clears the busy flag before checking the reply.
            mWindowRep.getDosSaudaregisterCompleted -= new EventHandler<ReportDataProxy.getDosSaudaregisterCompletedEventArgs>(mWindowRep_getDosSaudaregisterCompleted);
            ShowTimer = false;
            // A preview is built only when ErrorHandle accepts the call and a result exists;
            // otherwise the "No Data" message is shown.
            if (DeCompressor.ErrorHandle(this, e.Error, "") && e.Result != null)
            {
                string lcBillDescr1 = e.p_OutputType;
                ReportPreviewModel model =
                new ReportPreviewModel
                {
                    ReportName = @"FenraTo.Web.TransactionBookWinRep",
                    ServiceClientFactory = BriroRex.Reports.ReportServiceFactory.Instance
                };

                // The reply's p_OutputType goes to the report as the hidden TransactionBook
                // parameter, along with company name, financial year, address, date, transaction
                // type and exchange text.
                model.Parameters["TransactionBook"].Value = lcBillDescr1;
                model.Parameters["TransactionBook"].Visible = false;

                model.Parameters["pcCompanyName"].Value = CurrentCompany.Companyname;
                model.Parameters["pcCompanyName"].Visible = false;

                model.Parameters["lcFinancialYear"].Value = CurrentCompany.FinancialYear;
                model.Parameters["lcFinancialYear"].Visible = false;

                model.Parameters["pcAddress"].Value = CurrentCompany.address1 + " " + CurrentCompany.address2;
                model.Parameters["pcAddress"].Visible = false;

                model.Parameters["Datetrans"].Value = dtTransaction.DateTime.ToString("dd/MM/yyyy");
                model.Parameters["Datetrans"].Visible = false;

                model.Parameters["lcTransType"].Value = cboTransType.Text;
                model.Parameters["lcTransType"].Visible = false;

                model.Parameters["lcBookExchVall"].Value = cboExchangeBooktype.Text;
                model.Parameters["lcBookExchVall"].Visible = false;

                // The report code is set without hiding it, so it keeps the visibility defined by
                // the report.
                model.Parameters["lcReportCode"].Value = "29";

                PrintReport(model, "Transaction Book Report");
            }
            else
                MyMessageHelper.ShowMessage("No Data Exist for the criteria selected by You", "No Data", dtTransaction);

        }
        #endregion

        #endregion

        public string GetTitle()
        {
            // Same titles as fnGenerateTitle plus the chat title; the chat and demat request modes
            // also rename the first tab, which is assumed to be a DXTabItem.
            if (OptionType == "brMainReport485") _Title = "Transaction Details";
            else if (OptionType == "brBrokerageD344") _Title = "Transaction wise Brokerage";
            else if (OptionType == "brShareRegis1441") _Title = "Share Inward/ Outward Book(Demat Shares)";
            else if (OptionType == "brChatReport")
            { _Title = "Message Board Details"; ((DevExpress.Xpf.Core.DXTabItem)TabControl.Items[0]).Header = "Message Board Details"; }
            else if (OptionType == "brShareRegisDemat")
            {
                _Title = "Demat Register";
                ((DevExpress.Xpf.Core.DXTabItem)TabControl.Items[0]).Header = "Demat Register Report";
            }
            return _Title;
        }
        public void Dispose()
        {
            // Clears the shortcut list, then drops every cached result list and filter object.
            lstShortcutInfo.Clear(); lstShortcutInfo = null; _listSettlementEntity = null; _TransactionBook = null;
            _DematRe = null; _BrokerageDetails = null;  Ecode = null; Status = null; _DematReq = null; _ChatMess = null;
            _listselected = null; objNotPrfLossFilterCriteria = null; mContainer = null; _Settlement = null;
            if (documentPreview != null) { documentPreview.DataContext = null; documentPreview = null; }
            tnTokenfrom = tnTokento = 0;
            // All string fields, OptionType included, are set to null, so no mode-dependent method
            // gives meaningful results after this.
            tcClientFilter = tcScripFilter = OptionType = lcFieldHeader = lnColumnWidth = lcDataType = lcFieldName =
                lcColumnVisible = lcColumnSummary = sRepHdr = lcFieldname = lcColorStyle = lcStr = _Title = lcExcelName = 
                lcExcelSheetName = TraTyp = strInnerQuery = _CashString = _FoString = null;

            // The handlers listed here are detached before Abort on each client, so those
            // completions cannot reach this control after its fields are nulled.
            if (mClient != null)
            {
                mClient.getTransactionDetailsCompleted -= new EventHandler<getTransactionDetailsCompletedEventArgs>(mClient_getTransactionDetailsCompleted);
                mClient.getTransactionDetailsCompleted -= new EventHandler<getTransactionDetailsCompletedEventArgs>(mClient_getTransactionDetailsCompleted1);
                mClient.getSaudaregisterRefreshCompleted -= new EventHandler<getSaudaregisterRefreshCompletedEventArgs>(mClient_getSaudaregisterRefreshCompleted);
                mClient.getChatMessageDetailsCompleted -= new EventHandler<getChatMessageDetailsCompletedEventArgs>(mClient_getChatMessageDetailsCompleted);
                mClient.getBrokerageCompleted -= new EventHandler<getBrokerageCompletedEventArgs>(mClient_getBrokerageCompleted);
                mClient.getDosSaudaregisterCompleted -= new EventHandler<MainReportProxy.getDosSaudaregisterCompletedEventArgs>(mClient_getDosSaudaregisterCompleted);
                mClient.Abort(); mClient = null;
            }
            if (mWindowRep != null)
            {
                mWindowRep.MessageBoardReportCompleted -= new EventHandler<MessageBoardReportCompletedEventArgs>(mWindowRep_MessageBoardReportCompleted);
                mWindowRep.getDosSaudaregisterCompleted -= new EventHandler<ReportDataProxy.getDosSaudaregisterCompletedEventArgs>(mWindowRep_getDosSaudaregisterCompleted);
                mWindowRep.Abort(); mWindowRep = null;
            }
            if (_Proxyauthentctn != null)
            {
                _Proxyauthentctn.Abort(); _Proxyauthentctn = null;
            }
            // The print dialog and its option control are detached from this screen's handlers
            // before their references are dropped.
            if (dxBillPrint != null)
            {
                dxBillPrint.Closed -= new EventHandler(dxBillPrint_Closed); dxBillPrint = null;
            }
            if (usrPrintOption != null)
            {
                usrPrintOption.Loaded -= new RoutedEventHandler(usrPrintOption_Loaded); usrPrintOption.OkClickEvent -= new EventHandler(usrPrintOption_OkClickEvent); usrPrintOption = null;
            }
            if (_PrintOptionsSC != null) _PrintOptionsSC = null;
            // Clear Object
            if (mSearchBox != null) mSearchBox = null; if (mGridGenrater != null) mGridGenrater = null;
            // The popup grid's source is cleared before the popup reference is dropped.
            if (frmNewBrowse != null) { frmNewBrowse.GridControl.ItemsSource = null; frmNewBrowse = null; }
            if (MultiGridBrokForm != null) MultiGridBrokForm = null;
            // Clear Events
            this.grdTrnBook.KeyUp -= new KeyEventHandler(grdTrnBook_KeyUp);
            this.cboExchangeBooktype.PopupClosed -= new ClosePopupEventHandler(cboExchangeBooktype_PopupClosed);
            this.KeyUp -= new KeyEventHandler(Form_Keydown);
            this.tblTrnBook.RowDoubleClick -= new RowDoubleClickEventHandler(tblTrnBook_RowDoubleClick);
            this.myBtn.Click -= new MouseButtonEventHandler(DateSearchClick_Click);
            // Clear View
            grdTrnBook.ItemsSource = null;
            // Item sources and columns are cleared before the control fields themselves are
            // nulled.
            cboExchangeBooktype.ItemsSource = cboTransType.ItemsSource = ccboStatus.ItemsSource = ccboOrderDataBy.ItemsSource = null;
            grdTrnBook.Columns.Clear(); 
            BtnBasic = null;
            myBtn = null; cboExchangeBooktype = null; cboTransType = ccboOrderDataBy = ccboStatus = null;
            dtStart = dtEnd = dtEndDate = dtTransaction = null;
            grdTrnBook = null;
            // Layout roots are emptied of children before being nulled, and the column templates
            // are removed from the resources before Resources is cleared.
            layoutGroup1 = null; layoutItem6 = null; LayoutRoot.Children.Clear(); LayoutRoot = null; 
            LayoutRoot1.Children.Clear(); LayoutRoot1.DataContext = null; LayoutRoot1 = null;
            lbldtEnd = lbldtStart = lytTokenTo = lytTokenFrom = lytStatus = lytDateSearch = lblTransType = lblTransDate = lblOrderDataBy
                    = lblExchangeBooktype = lblEndDate = null;
            ntxtTokenfrom = ntxtTokento = null;
            tblTrnBook = null;
            Resources["StringToColorConverNotional"] = Resources["OpnTypColumnTemplate1"] = Resources["OpnTypColumnTemplate2"] = null;
            Resources.Clear(); Resources = null; DataContext = null; Content = null;
        }
        /// <summary>
        /// Focus target used by the hosting shell; it is null once Dispose has run.
        /// </summary>
        public System.Windows.Controls.Control DefaultFocusableControl { get { return dtTransaction; } }
        /// <summary>
        /// The remaining IBaseControl members return null or do nothing for this screen.
        /// </summary>
        public MyBackStage GetBackStageControl() { return null; }
        public Operations GetCRUDControl() { return null; }
        public void IntializeCRUD() { }
        public object GetExcelParameters() { return null; }

        /// <summary>
        /// Single-property item used by the transaction type, order-by and status combos, which
        /// bind both value and display to TrType.
        /// </summary>
        public class GetTransactionType
        {
            public string TrType { get; set; }
        }
    }
}
