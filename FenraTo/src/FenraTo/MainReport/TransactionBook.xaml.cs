/*
 * Drives one report screen whose filters, grid columns, service calls and print path are all
 * chosen by the option-type string given to the constructor (PRW, FUTURE, DOS, MUTUAL FUND, CHAT
 * or BANK PFTCNF). For PRW, FUTURE and DOS the constructor first requests the settlement list for
 * the chosen date, and the settlements ticked in cboExchangeBooktype later become the filter
 * strings built by GetSettlementFilter. Refresh, print and search actions each create a service
 * client, hook a Completed handler and start an async call; each handler unhooks itself, unpacks
 * the reply through DeCompressor and binds rows to grdTrnBook, the browse popup or a search
 * window. Shared fields carry state between these steps: isBrowseMode routes the next reply to the
 * popup, cashFilter and foFilter feed the notional P&L tabs, and pendingBrokerageReplies counts
 * the four FUTURE brokerage replies. Dispose unhooks handlers and clears fields and controls,
 * leaving most control fields null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AppControls;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using DevExpress.Xpf.Printing;
using FenraTo.AuthenticationProxy;
using FenraTo.MainReportProxy;
using FenraTo.QweryData.ClientwiseDetails.NotionalProfitLoss;
using BriroRex;
using BriroRex.Reports;
using Model;
namespace FenraTo.MainReport
{
	public partial class TransactionBook : BaseControl, IBaseControl
	{
		/// <summary>
		/// Holds only the most recent report preview, created by ShowReportPreview, so that Dispose
		/// can clear its DataContext.
		/// </summary>
		DocumentPreview documentPreview;
		/// <summary>
		/// Set by BtnBasic_RefreshClick and not cleared anywhere in this class; once it is set,
		/// GetSettlementFilter stops re-running ApplyExchangeBookSelection before it reads the
		/// combo text.
		/// </summary>
		bool refreshStarted;

		/// <summary>
		/// Row wrapper for the option combos: every combo here binds both DisplayMember and
		/// ValueMember to TrType, so each entry is one of these objects rather than a bare string.
		/// </summary>
		public class GetTransactionType
		{
			private string _TrType;

			public string TrType
			{
				get { return _TrType; }
				set { _TrType = value; }
			}
		}

		/// <summary>
		/// Built in SendSms from the bound pledge rows and set back to null as soon as the SMS grid
		/// has taken the list.
		/// </summary>
		List<Model.SMSSEND> smsList = null;
		LDSendSMS sendSmsControl = null;
		/// <summary>
		/// Set to 1 by the client-code search button and to 2 by the scrip-code search button; it
		/// decides which column set, which service call and which model type the search window
		/// handlers use.
		/// </summary>
		int searchMode = 0;
		/// <summary>
		/// Filled from the second result container of the BANK PFTCNF pledge reply and written to
		/// disk by ExportFile; it is replaced only when a reply has that second container.
		/// </summary>
		byte[] exportFileBytes = null;
		List<Model.ListContainer> clientNameContainers = null;
		List<Model.GetClientScripName> clientScripNames = null;
		LDSearchWindow searchWindow = null;
		/// <summary>
		/// Separate from mainReportClient: it carries the BANK PFTCNF load, the code-to-name
		/// lookups and the search window queries, and a new instance replaces it on each of those
		/// calls.
		/// </summary>
		MainReportServiceClient reportClient = null;
		/// <summary>
		/// Rows of the BANK PFTCNF load; SendSms expects grdTrnBook to hold exactly this list type.
		/// </summary>
		List<Model.ModPledgeReplLdgebalanceSC> pledgeList = new List<Model.ModPledgeReplLdgebalanceSC>();
		/// <summary>
		/// Not assigned anywhere in this class.
		/// </summary>
		MasterProxy.MasterServiceClient masterClient = null;
		protected internal NotionalPrfLossFilterCriteria objNotPrfLossFilterCriteria = null;

		List<Model.SettlementMasterEntity> settlementList = new List<Model.SettlementMasterEntity>();
		List<Model.TransactionBookSC> transactionList = new List<Model.TransactionBookSC>();
		List<Model.DematSharesSC> dematSharesList = new List<Model.DematSharesSC>();
		List<Model.getClientBrokerage> brokerageList = new List<Model.getClientBrokerage>();
		AppControls.SearchBox searchBox = new AppControls.SearchBox();
		BrowsePopup browsePopup = null;
		/// <summary>
		/// Holds the entries of cboTransactionType for PRW, FUTURE and DOS, and the entries of
		/// cboOrderBy for MUTUAL FUND.
		/// </summary>
		List<GetTransactionType> transactionTypes = new List<GetTransactionType>();
		/// <summary>
		/// Entries of cboStatus; for BANK PFTCNF the selected index, not the text, is what the
		/// service receives, so the order of this list is part of the request.
		/// </summary>
		List<GetTransactionType> statusTypes = new List<GetTransactionType>();
		List<Model.DematRequestSC> dematRequestList = new List<Model.DematRequestSC>();
		List<Model.ModChatMessage> chatMessages = new List<Model.ModChatMessage>();
		/// <summary>
		/// Created for every option type but placed in the layout only for FUTURE, where its four
		/// grids receive the brokerage replies.
		/// </summary>
		TransaBrokMultiGrid brokerageGrid = new TransaBrokMultiGrid();
		/// <summary>
		/// Text rows for the shortcut help grid, filled once by FillShortcutKeys.
		/// </summary>
		List<AppControls.tbllds> shortcutKeys = new List<AppControls.tbllds>();
		/// <summary>
		/// Settlements with NSelect set, recomputed from settlementList whenever the exchange/book
		/// selection is applied or the combo popup closes.
		/// </summary>
		List<Model.SettlementMasterEntity> selectedSettlements = null;
		/// <summary>
		/// Snapshot of the ticked settlements sent with all four FUTURE brokerage requests, so
		/// every request uses the same selection.
		/// </summary>
		List<Model.SettlementMasterEntity> brokerageSettlements = null;

		/// <summary>
		/// Public so that a caller can narrow the PRW refresh; both are passed unchanged to
		/// getDematregisterAsync.
		/// </summary>
		public string tcClientFilter = string.Empty;
		public string tcScripFilter = string.Empty;
		string optionType = string.Empty;
		bool pageLoad = false;
		/// <summary>
		/// These six strings describe grid columns and are handed to SearchBox.Generate in the same
		/// argument order used by ClientGridColumnGenerator; GenerateGridColumns and
		/// GenerateBrowseColumns overwrite them per option type.
		/// </summary>
		string gridColumnHeaders = string.Empty;
		string columnMaxWidth = string.Empty;
		string visibleIndex = string.Empty;
		string gridColumnFieldNames = string.Empty;
		string columnWidth = string.Empty;
		string columnType = string.Empty;
		/// <summary>
		/// Header text, titles and file/sheet names computed by ExportToExcelGrid just before the
		/// export call.
		/// </summary>
		string excelFilterText = string.Empty;
		string excelTitle = string.Empty;
		string excelSubTitle = string.Empty;
		string excelResult = string.Empty;
		string reportTitle = string.Empty;
		string excelFileName = string.Empty;
		string excelSheetName = string.Empty;
		/// <summary>
		/// Trade-type clause chosen from cboTransactionType by GetSettlementFilter and appended by
		/// AppendSettlement for FUTURE and DOS.
		/// </summary>
		string tradeTypeFilter = string.Empty;
		string settlementFilter = string.Empty;
		/// <summary>
		/// Inclusive token range parsed on a MUTUAL FUND refresh and applied later in the demat
		/// request reply handler, which reads these fields rather than the text boxes.
		/// </summary>
		int tokenFrom = 0;
		int tokenTo = 0;
		/// <summary>
		/// Counts outstanding FUTURE brokerage replies: set to 4 before the four requests and
		/// decremented by each reply, and the shared handler is unhooked when it reaches zero.
		/// </summary>
		int pendingBrokerageReplies = 0;
		/// <summary>
		/// Replaced by a new client on each refresh, date search or print request; the Completed
		/// handlers unsubscribe through this field, so they must run before the next request
		/// overwrites it.
		/// </summary>
		MainReportServiceClient mainReportClient = null;
		/// <summary>
		/// Used for the message board print and the print option that goes to a report preview.
		/// </summary>
		ReportDataProxy.ReportDataServiceClient reportDataClient = null;
		AuthenticationServiceClient authenticationClient = null;
		MyDxWindow printWindow = null;
		BillPrintOption usrPrintOption = null;
		Model.PrintOptionsSC printOptions = new Model.PrintOptionsSC();
		AppControls.SearchBox columnGenerator = new AppControls.SearchBox();
		/// <summary>
		/// Set by ShowBrowsePopup; the next PRW, DOS or MUTUAL FUND reply that carries rows binds
		/// them to the popup grid instead of grdTrnBook and clears the flag, so it stays set until
		/// such a reply arrives.
		/// </summary>
		bool isBrowseMode = false;
		bool isCtrlPressed = false;
		/// <summary>
		/// Assigned only in the DOS refresh; every notional P&amp;L tab opened from this screen
		/// receives these two strings as its cash and F&amp;O filters.
		/// </summary>
		string cashFilter = string.Empty;
		string foFilter = string.Empty;
		/// <summary>
		/// Reused by every reply handler as the out target of DeCompressor.Execute; the first
		/// container holds the rows and, for the BANK PFTCNF load, an optional second container
		/// holds export bytes.
		/// </summary>
		List<Model.ListContainer> resultContainers = null;

		#region constructor
		/// <summary>
		/// The controls must exist before anything touches them, so InitializeComponent runs first;
		/// the option-type branch then shows or hides filter items and fills the combos, and only
		/// PRW, FUTURE and DOS load the settlement list at the end.
		/// </summary>
		public TransactionBook(string pOptionType, bool PageLoad)
		{
			pageLoad = PageLoad;
			InitializeComponent();

			// The action bar must be registered and its functions assigned before any branch below
			// changes the bar's Show flags.
			_CurrActionControl = actionControl;
			AssignActionFunctions();
			// Set before FillShortcutKeys and GenerateGridColumns, because both branch on
			// optionType.
			optionType = pOptionType;
			FillShortcutKeys();
			dtFromDate.DateTime = DateTime.Now;
			GenerateGridColumns();
			// PRW keeps the date and exchange combo read-only and offers the pay-in/pay-out style
			// transaction types.
			if (optionType == "PRW")
			{
				cboTransactionType.Clear();
				liTransactionType.Visibility = Visibility.Visible;
				cboExchangeBooktype.IsEnabled = dtFromDate.IsEnabled = false;
				transactionTypes.Add(new GetTransactionType() {TrType="ALL"});
				transactionTypes.Add(new GetTransactionType() {TrType="PAY-IN" });
				transactionTypes.Add(new GetTransactionType() {TrType="PAY-OUT" });
				transactionTypes.Add(new GetTransactionType() {TrType="DELIVERY" });
				transactionTypes.Add(new GetTransactionType() {TrType="RECEIPT" });
				transactionTypes.Add(new GetTransactionType() {TrType="FUTURE PAY-IN" });
				transactionTypes.Add(new GetTransactionType() {TrType="FUTURE PAY-OUT" });
				transactionTypes.Add(new GetTransactionType() {TrType="FUTURE DELIVERY" });
				transactionTypes.Add(new GetTransactionType() {TrType="FUTURE RECEIPT" });
				transactionTypes.Add(new GetTransactionType() {TrType="OPTION PAY-IN" });
				transactionTypes.Add(new GetTransactionType() {TrType="OPTION PAY-OUT" });
				transactionTypes.Add(new GetTransactionType() {TrType="OPTION/INDEX PAY-IN" });
				transactionTypes.Add(new GetTransactionType() {TrType="OPTION/INDEX PAY-OUT" });
				transactionTypes.Add(new GetTransactionType() {TrType="" });
				transactionTypes.Add(new GetTransactionType() {TrType="" });
				cboTransactionType.ValueMember = cboTransactionType.DisplayMember = "TrType";
				// The entries are sorted by TrType and index 0 is selected after sorting; Distinct
				// compares GetTransactionType instances by reference because the class does not
				// override Equals, so no entry is removed.
				cboTransactionType.ItemsSource = transactionTypes.OrderBy((GetTransactionType type) => type.TrType).Distinct().ToList();
				cboTransactionType.SelectedIndex = 0;
				grdTrnBook.SetValue(LayoutControl.AllowVerticalSizingProperty, (object)false);
			}
			else if (optionType == "FUTURE")
			{
				cboTransactionType.Clear();
				// Only FUTURE puts brokerageGrid into the grid group, and it enables vertical
				// sizing for the grid item in that group.
				int childIndex = lgGridGroup.Children.Add(brokerageGrid);
				liTransactionType.Visibility = Visibility.Visible;
				transactionTypes.Add(new GetTransactionType() {TrType = "ALL" });
				transactionTypes.Add(new GetTransactionType() {TrType = "BUY" });
				transactionTypes.Add(new GetTransactionType() {TrType = "SELL" });
				cboTransactionType.ValueMember = cboTransactionType.DisplayMember = "TrType";
				cboTransactionType.ItemsSource = transactionTypes.OrderBy((GetTransactionType type) => type.TrType).Distinct().ToList();
				cboTransactionType.SelectedIndex = 0;
				grdTrnBook.SetValue(LayoutControl.AllowVerticalSizingProperty, (object)true);
			}
			else if (optionType == "DOS")
			{
				cboTransactionType.Clear();
				liTransactionType.Visibility = Visibility.Visible;
				transactionTypes.Add(new GetTransactionType() {TrType="ALL" });
				transactionTypes.Add(new GetTransactionType() {TrType="SELL" });
				transactionTypes.Add(new GetTransactionType() {TrType="LONG" });
				transactionTypes.Add(new GetTransactionType() {TrType="SHORT" });
				transactionTypes.Add(new GetTransactionType() {TrType="C/CHARGE" });
				transactionTypes.Add(new GetTransactionType() {TrType="BUY" });
				cboTransactionType.ValueMember = cboTransactionType.DisplayMember = "TrType";
				// Unlike PRW and FUTURE, this list is bound unsorted, so index 0 is ALL, the first
				// entry added.
				cboTransactionType.ItemsSource = transactionTypes;
				cboTransactionType.SelectedIndex = 0;
				grdTrnBook.SetValue(LayoutControl.AllowVerticalSizingProperty, (object)false);
			}
			else if (optionType == "MUTUAL FUND")
			{
				// MUTUAL FUND swaps the exchange/book selector for a date range, a token range, a
				// status filter and an order-by choice; the service call sends only the dates and
				// the other filters are applied when the reply arrives.
				liTokenFrom.Visibility = liTokenTo.Visibility = liStatus.Visibility = liOrderBy.Visibility = liToDate.Visibility = Visibility.Visible;
				liFromDate.Label = "Transaction Date";
				liSearch.Visibility = liExchangeBookType.Visibility = Visibility.Collapsed;
				dtToDate.DateTime = DateTime.Now;
				cboOrderBy.Clear();
				transactionTypes.Add(new GetTransactionType() { TrType = "" });
				transactionTypes.Add(new GetTransactionType() { TrType = "" });
				cboOrderBy.ValueMember = cboOrderBy.DisplayMember = "TrType";
				// The order-by combo reuses transactionTypes; the reply handler only checks
				// whether index 0 is selected, so its entry texts do not reach the service.
				cboOrderBy.ItemsSource = transactionTypes.ToList();
				cboOrderBy.SelectedIndex = 0;
				statusTypes.Add(new GetTransactionType() {TrType="ALL" });
				statusTypes.Add(new GetTransactionType() {TrType="DR" });
				statusTypes.Add(new GetTransactionType() {TrType="MR" });
				statusTypes.Add(new GetTransactionType() {TrType="PURCHASE" });
				statusTypes.Add(new GetTransactionType() {TrType="JV" });
				statusTypes.Add(new GetTransactionType() {TrType="SALE" });
				cboStatus.ValueMember = cboStatus.DisplayMember = "TrType";
				cboStatus.ItemsSource = statusTypes.ToList();
				cboStatus.SelectedIndex = 0;
				grdTrnBook.SetValue(LayoutControl.AllowVerticalSizingProperty, (object)false);
				actionControl.ShowExportToExcel = false;
			}
			else if (optionType == "CHAT")
			{
				// CHAT needs only a date range, so the exchange selector and search item are
				// hidden; with the exchange text empty, refresh goes to the CHAT branch.
				liFromDate.Label = "Transaction Date";
				dtToDate.DateTime = DateTime.Now;
				liToDate.Visibility = Visibility.Visible;
				liExchangeBookType.Visibility = liSearch.Visibility = Visibility.Collapsed;
				grdTrnBook.SetValue(LayoutControl.AllowVerticalSizingProperty, (object)false);

				actionControl.ShowBrowseData = false;
			}
			else if (optionType == "BANK PFTCNF")
			{
				// BANK PFTCNF shows client, scrip, status and ignore-date inputs; the status combo
				// is relabelled "Order No" and its selected index is sent as a number on refresh
				// and print.
				chkIgnoreDt.IsChecked = true;
				liExchangeBookType.Visibility = liSearch.Visibility = Visibility.Collapsed;
				liFromDate.Visibility = Visibility.Visible;
				liToDate.Visibility = Visibility.Visible;
				liStatus.Visibility = Visibility.Visible;
				liClientCode.Visibility = Visibility.Visible;
				liClientName.Visibility = Visibility.Visible;
				liScripCode.Visibility = Visibility.Visible;
				liScripName.Visibility = Visibility.Visible;
				liIgnoreDate.Visibility = Visibility.Visible;
				cboStatus.Width = 200.0;
				liFromDate.Label = "From";
				liStatus.Label = "Order No";
				liToDate.Label = "To";
				cboStatus.HorizontalAlignment = HorizontalAlignment.Left;
				// ParseExact with "dd/MM/yyyy" throws a FormatException if the company end date
				// string is in any other layout.
				dtToDate.EditValue = DateTime.ParseExact(CurrentCompany.GlobalEnddate, "dd/MM/yyyy", new System.Globalization.CultureInfo("en-IN"));
				liStatus.Width = 270.0;

				statusTypes.Add(new GetTransactionType() {TrType="ALL" });
				statusTypes.Add(new GetTransactionType() {TrType="RX ORDER" });
				statusTypes.Add(new GetTransactionType() {TrType="DX ORDER" });
				statusTypes.Add(new GetTransactionType() {TrType="RX ORDER TRADE" });
				statusTypes.Add(new GetTransactionType() {TrType="DX ORDER PROFIT" });
				statusTypes.Add(new GetTransactionType() {TrType="DX ORDER LOSS/CHARGE" });
				statusTypes.Add(new GetTransactionType() {TrType="R ORDER PROFIT" });
				cboStatus.ValueMember = cboStatus.DisplayMember = "TrType";
				cboStatus.ItemsSource = statusTypes.ToList();
				cboStatus.SelectedIndex = 0;
				grdTrnBook.SetValue(LayoutControl.AllowVerticalSizingProperty, (object)false);

				actionControl.ShowBrowseData = false;
				// This is the only option type here that turns on SMS, export-to-file and print in
				// the action bar.
				actionControl.ShowExportToExcel = actionControl.ShowExport = actionControl.ShowSMS = actionControl.ShowPrint = true;

				// A search window is created now with its Closed and SearchDone handlers; the code
				// and scrip search buttons later replace it with a fresh one.
				searchWindow = new LDSearchWindow();
				searchWindow.Closed += new EventHandler(mClientSearch_Closed);
				searchWindow.SearchDone += new AppControls.LDSearchWindow.WorkDoneEventHandler(searchWindow_SearchDone);
			}
			// BANK PFTCNF has no exchange/book selector, so the settlement list is not requested
			// for it; LoadTransactionDetails also skips MUTUAL FUND and CHAT itself.
			if (optionType != "BANK PFTCNF") LoadTransactionDetails();
		}
		#endregion

		/// <summary>
		/// The F9, F2 and F8 rows are left out for MUTUAL FUND, matching grdTrnBook_KeyUp, which
		/// ignores those keys for that option type.
		/// </summary>
		private void FillShortcutKeys()
		{
			shortcutKeys.Add(new AppControls.tbllds() { STr1 = "CTRL + M", STr2 = "Menu", STr3 = "Display Menu" });
			shortcutKeys.Add(new AppControls.tbllds() { STr1 = "Alt + R", STr2 = "Refresh", STr3 = "Refresh Transaction Data" });
			shortcutKeys.Add(new AppControls.tbllds() { STr1 = "Alt + E", STr2 = "Export", STr3 = "Export Transaction Data to Excel" });
			if (optionType != "MUTUAL FUND")
			{
				shortcutKeys.Add(new AppControls.tbllds() { STr1 = "F9", STr2 = "Show NOT P&L", STr3 = "Show NOT P&L Details For Child Client" });
				shortcutKeys.Add(new AppControls.tbllds() { STr1 = "F2", STr2 = "Show NOT P&L", STr3 = "Show NOT P&L Details For Parent Client" });
				shortcutKeys.Add(new AppControls.tbllds() { STr1 = "F8", STr2 = "Ledger Card", STr3 = "Show Ledger Card of Child Client" });
			}
			shortcutKeys.Add(new AppControls.tbllds() { STr1 = "Alt + S", STr2 = "SMS", STr3 = "Send SMS to Client" });

			ShortcutKeyInfo.FillGrid(shortcutKeys, true);
		}

		/// <summary>
		/// Each action bar button calls one of these Func&lt;bool&gt; wrappers; every wrapper runs
		/// its action and returns true whatever the action did.
		/// </summary>
		void AssignActionFunctions()
		{
			actionControl.RefreshFunc = new Func<bool>(BasicView_RefreshClick);
			actionControl.ExportToExcelFunc = new Func<bool>(ExportParty_ExportClick);
			actionControl.PrintFunc = new Func<bool>(PrintParty_PrintClick);
			actionControl.BrowseFunc = new Func<bool>(PartyFilter_Click);
			actionControl.InfoFunc = new Func<bool>(Info_Click);
			actionControl.ExportFunc = new Func<bool>(PartyExport_Click);
			actionControl.SMSFunc = new Func<bool>(SMS_Click);
		}

		private bool BasicView_RefreshClick()
		{
			BtnBasic_RefreshClick();
			return true;
		}
		private bool ExportParty_ExportClick()
		{
			ExportToExcelGrid();
			return true;
		}
		private bool PrintParty_PrintClick()
		{
			PrintReport();
			return true;
		}
		private bool PartyFilter_Click()
		{
			ShowBrowsePopup();
			return true;
		}
		private bool Info_Click()
		{
			ShowInfo();
			return true;
		}
		private bool PartyExport_Click()
		{
			ExportFile();
			return true;
		}
		private bool SMS_Click()
		{
			SendSms();
			return true;
		}

		/// <summary>
		/// Expects grdTrnBook to hold the List&lt;ModPledgeReplLdgebalanceSC&gt; bound by the BANK
		/// PFTCNF load, the only option that shows the SMS button; any other list type makes the
		/// 'as' cast yield null.
		/// </summary>
		void SendSms()
		{
			if (grdTrnBook.ItemsSource != null)
			{
				sendSmsControl = new LDSendSMS();
				sendSmsControl.Width = 1060; sendSmsControl.Height = 600;
				sendSmsControl.nReportCode = 1; sendSmsControl.btnSrchCnfm.IsEnabled = true; sendSmsControl.btnSrchCnfm.IsChecked = false;
				sendSmsControl.GridControl.ShowLoadingPanel = true;
				smsList = null;
				// Only rows with a mobile number, CSENDSMS equal to "Yes" and a message become SMS
				// rows, each preselected and sorted by client name; for example 5 pledge rows of
				// which 2 lack a mobile give 3 SMS rows.
				smsList = (grdTrnBook.ItemsSource as List<Model.ModPledgeReplLdgebalanceSC>).Where((Model.ModPledgeReplLdgebalanceSC row)
					=> row.CMOBILE != "" && row.CSENDSMS == "Yes" && row.CSMSMESSAGE != "")
					.Select((Model.ModPledgeReplLdgebalanceSC row) => new Model.SMSSEND()
					{
						CCLIENTCODE = row.CCLIENTCODE,
						CCLIENTNAME = row.CCLIENTNAME,
						CMOBILE = row.CMOBILE,
						CMESSAGE = row.CSMSMESSAGE,
						CSTATUS = "", NSelect = true
					}).OrderBy((Model.SMSSEND sms) => sms.CCLIENTNAME).ToList();
				// The grid keeps its own reference to the list, so clearing smsList right after
				// does not empty the grid.
				sendSmsControl.GridControl.ItemsSource = smsList; smsList = null;
				sendSmsControl.GridControl.ShowLoadingPanel = false;
				DXTabItem tiSmsMailBook = AddTabItem(sendSmsControl, "SMS");
			}
			else
			{
				var w = MyMessageHelper.ShowMessage("No data to send SMS.");
			}
		}

		/// <summary>
		/// A new BrowsePopup is built on every call; CHAT and BANK PFTCNF have no branch here, so
		/// the column strings keep whatever values the last GenerateGridColumns or
		/// GenerateBrowseColumns call left in them.
		/// </summary>
		private void GenerateBrowseColumns()
		{
			browsePopup = new BrowsePopup();
			if (optionType == "DOS")
			{
				gridColumnHeaders = ""; visibleIndex = ""; gridColumnFieldNames = ""; columnMaxWidth = ""; columnWidth = ""; columnType = "";
			}
			else if (optionType == "FUTURE")
			{
				gridColumnHeaders = ""; columnMaxWidth = ""; visibleIndex = ""; gridColumnFieldNames = ""; columnWidth = ""; columnType = "";
			}
			else if (optionType == "PRW")
			{
				gridColumnHeaders = ""; columnMaxWidth = ""; visibleIndex = ""; gridColumnFieldNames = ""; columnWidth = ""; columnType = "";
			}
			else if (optionType == "MUTUAL FUND")
			{
				gridColumnHeaders = ""; columnMaxWidth = ""; visibleIndex = ""; gridColumnFieldNames = ""; columnWidth = ""; columnType = "";
			}
			columnGenerator.Generate(gridColumnHeaders, gridColumnFieldNames, columnWidth, columnMaxWidth, visibleIndex, columnType, browsePopup.GridControl, "");
		}

		/// <summary>
		/// Columns are cleared and rebuilt from the option-specific column strings, using a
		/// throwaway SearchBox inside a using block so it is disposed once the columns exist.
		/// </summary>
		private void GenerateGridColumns()
		{
			grdTrnBook.Columns.Clear();
			if (optionType == "DOS")
			{
				gridColumnHeaders = ""; visibleIndex = ""; gridColumnFieldNames = ""; columnMaxWidth = ""; columnWidth = ""; columnType = "";
			}
			else if (optionType == "FUTURE")
			{
				gridColumnHeaders = ""; columnMaxWidth = ""; visibleIndex = ""; gridColumnFieldNames = ""; columnWidth = ""; columnType = "";
			}
			else if (optionType == "PRW")
			{
				gridColumnHeaders = ""; columnMaxWidth = ""; visibleIndex = ""; gridColumnFieldNames = ""; columnWidth = ""; columnType = "";
			}
			else if (optionType == "MUTUAL FUND")
			{
				gridColumnHeaders = ""; columnMaxWidth = ""; visibleIndex = ""; gridColumnFieldNames = ""; columnWidth = ""; columnType = "";
			}
			else if (optionType == "BANK PFTCNF")
			{
				gridColumnHeaders = ""; visibleIndex = ""; gridColumnFieldNames = ""; columnMaxWidth = ""; columnWidth = ""; columnType = "";
			}
			else if (optionType == "CHAT")
			{
				gridColumnHeaders = ""; gridColumnFieldNames = "Chat"; columnMaxWidth = ""; visibleIndex = ""; columnWidth = ""; columnType = "";
			}
			using (AppControls.SearchBox generator = new AppControls.SearchBox())
			{
				generator.Generate(gridColumnHeaders, gridColumnFieldNames, columnWidth, columnMaxWidth, visibleIndex, columnType, grdTrnBook, "");
			}
			// The DOS templates can only be attached after Generate has created the column; the
			// second DisplayTemplate assignment replaces the first.
			if (optionType == "DOS")
			{
				grdTrnBook.Columns[""].DisplayTemplate = Resources["browsebody"] as ControlTemplate;
				grdTrnBook.Columns[""].EditSettings.NullValue = "";
				grdTrnBook.Columns[""].EditSettings.NullText = string.Empty;
				grdTrnBook.Columns[""].DisplayTemplate = Resources["dgeEvents"] as ControlTemplate;
			}
		}

		/// <summary>
		/// Collects the ticked settlements; if any are ticked the combo goes to
		/// Helper.ExchBookSettle (its return and out values are not used here), otherwise items and
		/// text are cleared, which makes a later refresh for PRW, FUTURE or DOS ask for an
		/// exchange.
		/// </summary>
		private void ApplyExchangeBookSelection()
		{
			selectedSettlements = settlementList.Where((Model.SettlementMasterEntity item) => item.NSelect.Equals(true)).ToList();
			if (selectedSettlements.Count > 0)
			{
				string settleText = string.Empty; int exchangeCount = 0;
				string asOnDate = Helper.ExchBookSettle(cboExchangeBooktype, out settleText, out settleText, out exchangeCount, "");
			}
			else
			{
				cboExchangeBooktype.ItemsSource = null;
				cboExchangeBooktype.Text = string.Empty;
			}
		}

		/// <summary>
		/// isBrowseMode is set before the refresh so BtnBasic_RefreshClick leaves grdTrnBook bound
		/// and the reply handler sends the new rows to the popup tab instead.
		/// </summary>
		private void ShowBrowsePopup()
		{
			columnGenerator = new AppControls.SearchBox();
			GenerateBrowseColumns();
			isBrowseMode = true;
			string title = GetBrowseTitle();
			// MUTUAL FUND and DOS set the popup grid's report code before the tab is added.
			if (optionType == "MUTUAL FUND") browsePopup.dgvBrowse.ReportCode = "";
			if (optionType == "DOS") browsePopup.dgvBrowse.ReportCode = "";
			DXTabItem browseTab = AddTabItem(browsePopup, title);
			if (optionType == "DOS")
			{
				browsePopup.GridControl.Columns[""].DisplayTemplate = Resources["browsebody"] as ControlTemplate;
				browsePopup.GridControl.Columns[""].DisplayTemplate = Resources["dgeEvents"] as ControlTemplate;
			}
			BtnBasic_RefreshClick();
		}

		/// <summary>
		/// Besides returning the popup title, this renames the first tab for BANK PFTCNF and MUTUAL
		/// FUND; that cast requires TabControl.Items[0] to be a DXTabItem.
		/// </summary>
		private string GetBrowseTitle()
		{
			string title = string.Empty;
			if (optionType == "DOS") title = "";
			else if (optionType == "FUTURE") title = "Future Statement";
			else if (optionType == "PRW") title = "Profit with Order";
			else if (optionType == "BANK PFTCNF")
			{
				title = "Transaction Book";
				((DXTabItem)TabControl.Items[0]).Header = "Transaction Book";
			}
			else if (optionType == "MUTUAL FUND")
			{
				title = "";
				((DXTabItem)TabControl.Items[0]).Header = "";
			}
			return title;
		}

		/// <summary>
		/// Builds one filter string from the exchange/book combo text: the text is split on ';'
		/// into books and each book on '-' into parts, so "A-B-C;D-E-F" yields the parts A,B,C and
		/// D,E,F, which AppendSettlement formats with the given prefix.
		/// </summary>
		private string GetSettlementFilter(string prefix)
		{
			// The method rewrites the shared settlementFilter field on every call, so callers such
			// as the FUTURE refresh that want two prefixes must call it twice and use each return
			// value rather than the field.
			settlementFilter = string.Empty;
			// Maps the transaction-type text to the trade-type clause; ALL clears it, so
			// AppendSettlement then uses the format without a trade type.
			if (cboTransactionType.Text == "ALL") tradeTypeFilter = string.Empty;
			else if (cboTransactionType.Text == "SELL") tradeTypeFilter = "";
			else if (cboTransactionType.Text == "BUY") tradeTypeFilter = "";
			else if (cboTransactionType.Text == "LONG") tradeTypeFilter = "";
			else if (cboTransactionType.Text == "SHORT") tradeTypeFilter = "SHORT";
			else if (cboTransactionType.Text == "C/CHARGE") tradeTypeFilter = "C/CHARGE";
			// Before the first refresh the tick state is re-applied to the combo, so the text
			// split below reflects the current selection.
			if (!refreshStarted)
			{
				ApplyExchangeBookSelection();
			}
			string[] books = cboExchangeBooktype.Text.Split(';');
			if (books.Length > 0)
			{
				foreach (string book in books)
				{
					string[] parts = book.Split('-');
					if (parts.Length > 1)
					{
						// PRW appends without the trade type, while FUTURE and DOS pass true so a
						// chosen trade type is appended; any other option type appends nothing.
						if (optionType == "PRW")
						{
							if (prefix.ToUpperInvariant() == "")
							{
								if (parts[1].Trim() != "" & parts[1].Trim() != "" & parts[2].Trim() != "")
									AppendSettlement(prefix, parts, false);
							}
							else if (parts[1].Trim() == "" || parts[1].Trim() == "" || parts[2].Trim() == "")
							{
								AppendSettlement(prefix, parts, false);
							}
						}
						else if (optionType == "FUTURE" || optionType == "DOS")
						{
							if (prefix.ToUpperInvariant() == "")
							{
								if (parts[1].Trim() != "" & parts[1].Trim() != "" & parts[2].Trim() != "")
									AppendSettlement(prefix, parts, true);
							}
							else if (parts[1].Trim() == "" || parts[1].Trim() == "" || parts[2].Trim() == "")
							{
								AppendSettlement(prefix, parts, true);
							}
						}
					}
				}
				// The last two characters of the accumulated text are dropped before the whole
				// list is passed through the final format.
				if (settlementFilter.Length > 0) settlementFilter = string.Format("", settlementFilter.Substring(0, settlementFilter.Length - 2));
			}
			return settlementFilter;
		}

		/// <summary>
		/// Appends one book to settlementFilter using the prefix and the first three parts;
		/// parts[0] and parts[1] are trimmed, parts[2] is used as it stands.
		/// </summary>
		private void AppendSettlement(string prefix, string[] parts, bool withTradeType)
		{
			if (withTradeType && tradeTypeFilter != string.Empty)
				settlementFilter += string.Format("", prefix, parts[0].Trim(), prefix, parts[1].Trim(), prefix, parts[2], prefix, tradeTypeFilter);
			else
				settlementFilter += string.Format("", prefix, parts[0].Trim(), prefix, parts[1].Trim(), prefix, parts[2]);
		}

		private void ShowInfo()
		{
			base.ShowShortcutKeyInfo = true;
		}

		/// <summary>
		/// Checks that the chosen date lies between the company start and end dates, then requests
		/// the settlement list through the handler with the try/catch; DateTime.Parse uses the
		/// current culture and throws a FormatException on text it cannot read.
		/// </summary>
		private void LoadTransactionDetails()
		{
			if (optionType != "MUTUAL FUND" && optionType != "CHAT")
			{
				if (dtFromDate.DisplayText != null)
				{
					if (DateTime.Parse(dtFromDate.DisplayText) < DateTime.Parse(CurrentCompany.Startdate))
					{
						var w = MyMessageHelper.ShowMessage("Selected date does not belongs to selected financial year.", "Selection", (Control)dtFromDate);
						return;
					}
					if (DateTime.Parse(dtFromDate.DisplayText) > DateTime.Parse(CurrentCompany.Enddate))
					{
						var w = MyMessageHelper.ShowMessage("Selected date from datagride does not belongs to logged dates.", "Selection", (Control)dtFromDate);
						return;
					}
					mainReportClient = ServiceFactory.CreateMainReportClient();
					mainReportClient.getTransactionDetailsCompleted += new EventHandler<getTransactionDetailsCompletedEventArgs>(mClient_getTransactionDetailsCompleted1);
					// The grid is cleared and the timer shown as soon as the request is sent, so
					// no rows from the previous date remain visible while the reply is pending.
					mainReportClient.getTransactionDetailsAsync(dtFromDate.DateTime);
					grdTrnBook.ItemsSource = null;
					base.ShowTimer = true;
				}
			}
		}

		/// <summary>
		/// Only BANK PFTCNF has export bytes; they come from the last load reply and are written as
		/// they are to the file the user picks.
		/// </summary>
		private void ExportFile()
		{
			if (optionType == "BANK PFTCNF")
			{
				if (exportFileBytes == null || exportFileBytes.Length == 0)
				{
					var w = MyMessageHelper.ShowMessage("");
				}
				else
				{
					Microsoft.Win32.SaveFileDialog saveDialog = new Microsoft.Win32.SaveFileDialog();
					saveDialog.DefaultExt = "";
					saveDialog.Filter = "";
					saveDialog.FileName = "";
					// ShowDialog returns a nullable bool; GetValueOrDefault treats both cancel and
					// null as "do not save".
					bool? result = saveDialog.ShowDialog();
					if (result.GetValueOrDefault())
					{
						System.IO.BinaryWriter writer = new System.IO.BinaryWriter(saveDialog.OpenFile());
						writer.Write(exportFileBytes);
						writer.Close();
						var w = MyMessageHelper.ShowMessage("");
					}
				}
			}
		}

		/// <summary>
		/// Unhooks every handler this screen may have attached and clears lists, strings, controls
		/// and resources; most control fields are null afterwards, so nothing in this class can run
		/// on the instance again.
		/// </summary>
		public void Dispose()
		{
			shortcutKeys.Clear();
			shortcutKeys = null;
			settlementList = null;
			transactionList = null;
			dematSharesList = null;
			brokerageList = null;
			transactionTypes = null;
			statusTypes = null;
			dematRequestList = null;
			chatMessages = null;
			selectedSettlements = null;
			objNotPrfLossFilterCriteria = null;
			resultContainers = null;
			brokerageSettlements = null;

			if (documentPreview != null)
			{
				documentPreview.DataContext = null;
				documentPreview = null;
			}
			tokenFrom = tokenTo = 0;
			tcClientFilter = tcScripFilter = optionType = gridColumnHeaders = columnMaxWidth = visibleIndex = gridColumnFieldNames
				= columnWidth = columnType = excelFilterText = excelTitle = excelSubTitle = excelResult = reportTitle
				= excelFileName = excelSheetName = tradeTypeFilter = settlementFilter = cashFilter = foFilter = null;
			if (mainReportClient != null)
			{
				// Removing a handler that is not attached does nothing, so both
				// getTransactionDetails handlers can be removed whichever one was used; new
				// delegates built from the same method compare equal, which is why these removals
				// match the earlier additions.
				mainReportClient.getTransactionDetailsCompleted -= new EventHandler<getTransactionDetailsCompletedEventArgs>(mClient_getTransactionDetailsCompleted);
				mainReportClient.getTransactionDetailsCompleted -= new EventHandler<getTransactionDetailsCompletedEventArgs>(mClient_getTransactionDetailsCompleted1);
				mainReportClient.getSaudaregisterRefreshCompleted -= new EventHandler<getSaudaregisterRefreshCompletedEventArgs>(mClient_getSaudaregisterRefreshCompleted);
				mainReportClient.getChatMessageDetailsCompleted -= new EventHandler<getChatMessageDetailsCompletedEventArgs>(mClient_getChatMessageDetailsCompleted);
				mainReportClient.getBrokerageCompleted -= new EventHandler<getBrokerageCompletedEventArgs>(mClient_getBrokerageCompleted);
				mainReportClient.getDosSaudaregisterCompleted -= new EventHandler<getDosSaudaregisterCompletedEventArgs>(mClient_getDosSaudaregisterCompleted);

				mainReportClient.Abort(); mainReportClient = null;
			}
			if (reportDataClient != null)
			{
				reportDataClient.MessageBoardReportCompleted -= new EventHandler<ReportDataProxy.MessageBoardReportCompletedEventArgs>(mWindowRep_MessageBoardReportCompleted);
				reportDataClient.getDosSaudaregisterCompleted -= new EventHandler<ReportDataProxy.getDosSaudaregisterCompletedEventArgs>(mWindowRep_getDosSaudaregisterCompleted);
				reportDataClient.Abort(); reportDataClient = null;
			}
			if (authenticationClient != null)
			{
				authenticationClient.Abort(); authenticationClient = null;
			}

			if (printWindow != null) { printWindow.Closed -= new EventHandler(dxBillPrint_Closed); printWindow = null; }
			if (usrPrintOption != null) { usrPrintOption.Loaded -= new RoutedEventHandler(usrPrintOption_Loaded); usrPrintOption.OkClickEvent -= new EventHandler(usrPrintOption_OkClickEvent); usrPrintOption = null; }
			if (printOptions != null) printOptions = null;
			if (columnGenerator != null) columnGenerator = null;
			if (searchBox != null) searchBox = null;
			if (browsePopup != null) { browsePopup.GridControl.ItemsSource = null; browsePopup = null; }

			if (brokerageGrid != null) brokerageGrid = null;

			grdTrnBook.KeyUp -= new KeyEventHandler(grdTrnBook_KeyUp);
			cboExchangeBooktype.PopupClosed -= new ClosePopupEventHandler(cboExchangeBooktype_PopupClosed);
			KeyUp -= new KeyEventHandler(Form_Keydown);
			tblTrnBook.RowDoubleClick -= new RowDoubleClickEventHandler(tblTrnBook_RowDoubleClick);
			btnDateSearch.Click -= new MouseButtonEventHandler(DateSearchClick_Click);

			cboTransactionType.ItemsSource = cboStatus.ItemsSource = cboOrderBy.ItemsSource = cboExchangeBooktype.ItemsSource = grdTrnBook.ItemsSource = null;
			grdTrnBook.Columns.Clear();
			actionControl = null;
			btnDateSearch = null;
			cboExchangeBooktype = null;
			cboTransactionType = cboOrderBy = cboStatus = null;
			dtStartDate = dtEndDate = dtToDate = dtFromDate = null;
			grdTrnBook = null;
			lgGridGroup = null; liActions = null;
			layoutMain.Children.Clear(); layoutMain = null;
			layoutRoot.Children.Clear();
			layoutRoot.DataContext = null;
			layoutRoot = null;
			liToDate = liExchangeBookType = liOrderBy = liFromDate = liTransactionType = liSearch = liStatus = liTokenFrom = liTokenTo = liStartDate = liEndDate = null;
			txtTokenFrom = txtTokenTo = null;
			tblTrnBook = null;

			// The named resource entries are cleared one by one before the whole dictionary is
			// cleared and detached.
			base.Resources["flxThisMonthSelTrans"] = base.Resources["dgeEvents"] = base.Resources["browsebody"] = null;
			base.Resources.Clear();
			base.Resources = null;
			base.DataContext = null;
			base.Content = null;
		}
		/// <summary>
		/// The date picker takes the first focus when the screen opens.
		/// </summary>
		public Control DefaultFocusableControl => (Control)dtFromDate;
		/// <summary>
		/// The remaining IBaseControl members either return null or do nothing for this screen.
		/// </summary>
		public AppControls.MyBackStage GetBackStageControl()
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

		public EventHandler<getClientScripCompanyCompletedEventArgs> mClient_getClientScripCompanyCompleted { get; set; }

		/// <summary>
		/// Returns the report title per option type and, for CHAT and MUTUAL FUND, also renames the
		/// first tab; the same reportTitle field is later overwritten by PrintReport.
		/// </summary>
		public string GetTitle()
		{
			if (optionType == "DOS") reportTitle = "";
			else if (optionType == "FUTURE") reportTitle = "Future Statement";
			else if (optionType == "PRW") reportTitle = "Profit with Order";
			else if (optionType == "BANK PFTCNF") reportTitle = "Transaction Book";
			else if (optionType == "CHAT")
			{
				reportTitle = "Message Board";
				((DXTabItem)TabControl.Items[0]).Header = "Message Board";
			}
			else if (optionType == "MUTUAL FUND")
			{
				reportTitle = "";
				((DXTabItem)TabControl.Items[0]).Header = "";
			}
			return reportTitle;
		}

		/// <summary>
		/// The branch depends on whether the exchange/book combo has text: PRW, FUTURE and DOS need
		/// a selection there, while CHAT, MUTUAL FUND and BANK PFTCNF rely on it staying empty,
		/// since their exchange item is hidden and never filled.
		/// </summary>
		public void BtnBasic_RefreshClick()
		{
			refreshStarted = true;
			if (!string.IsNullOrEmpty(cboExchangeBooktype.Text))
			{
				// In browse mode the main grid keeps its rows, because the reply goes to the
				// popup.
				if (!isBrowseMode) grdTrnBook.ItemsSource = null;
				mainReportClient = ServiceFactory.CreateMainReportClient();
				if (optionType == "PRW")
				{
					mainReportClient.getDematregisterCompleted += new EventHandler<getDematregisterCompletedEventArgs>(mClient_getDematregisterCompleted);
					// PRW sends the "DP" settlement filter together with the transaction type, the
					// start and end dates and the public client and scrip filters.
					mainReportClient.getDematregisterAsync(GetSettlementFilter("DP"), cboTransactionType.Text, dtStartDate.DateTime, dtEndDate.DateTime, tcScripFilter, tcClientFilter, true);
					base.ShowTimer = true;
				}
				if (optionType == "FUTURE")
				{
					mainReportClient.getSaudaregisterRefreshCompleted += new EventHandler<getSaudaregisterRefreshCompletedEventArgs>(mClient_getSaudaregisterRefreshCompleted);
					// The FU filter is computed first and the DR filter second, since arguments
					// are evaluated left to right; the main grid and all four brokerage grids show
					// loading panels and the brokerage grids are emptied until the follow-up
					// brokerage replies arrive.
					mainReportClient.getSaudaregisterRefreshAsync(1, GetSettlementFilter("FU"), GetSettlementFilter("DR"), dtFromDate.DateTime);
					grdTrnBook.ShowLoadingPanel = true;
					brokerageGrid.grdTrnBokerage.ShowLoadingPanel = true;
					brokerageGrid.grdTrnBokMultiTerminal.ShowLoadingPanel = true;
					brokerageGrid.grdTrnBokMultiClient.ShowLoadingPanel = true;
					brokerageGrid.grdTrnBokMultiSecurity.ShowLoadingPanel = true;
					brokerageGrid.grdTrnBokerage.ItemsSource = null;
					brokerageGrid.grdTrnBokMultiClient.ItemsSource = null;
					brokerageGrid.grdTrnBokMultiSecurity.ItemsSource = null;
					brokerageGrid.grdTrnBokMultiTerminal.ItemsSource = null;
					base.ShowTimer = true;
				}
				if (optionType == "DOS")
				{
					// DOS keeps both filter strings in fields so that notional P&L tabs opened
					// later from its rows receive the same filters.
					cashFilter = GetSettlementFilter("FU"); foFilter = GetSettlementFilter("DR");
					mainReportClient.getSaudaregisterRefreshCompleted += new EventHandler<getSaudaregisterRefreshCompletedEventArgs>(mClient_getSaudaregisterRefreshCompleted);
					mainReportClient.getSaudaregisterRefreshAsync(1, cashFilter, foFilter, dtFromDate.DateTime);
					base.ShowTimer = true;
				}
			}
			else
			{
				if (optionType == "CHAT")
				{
					// The CHAT request is not sent when the from date is after the to date.
					if (dtFromDate.DateTime > dtToDate.DateTime) { MyMessageHelper.ShowMessage("From Date should be less than or equal to To Date", "Report", (Control)dtFromDate); return; }
					mainReportClient = ServiceFactory.CreateMainReportClient();
					mainReportClient.getChatMessageDetailsCompleted += new EventHandler<getChatMessageDetailsCompletedEventArgs>(mClient_getChatMessageDetailsCompleted);
					mainReportClient.getChatMessageDetailsAsync(dtFromDate.DateTime, dtToDate.DateTime);
					grdTrnBook.ItemsSource = null;
					base.ShowTimer = true;
				}
				if (optionType == "MUTUAL FUND")
				{
					// Tokens are parsed only when both boxes have text; Convert.ToInt32 throws on
					// non-numeric text, and the values kept in tokenFrom and tokenTo are applied
					// later by the reply handler.
					if (!string.IsNullOrEmpty(txtTokenFrom.Text) && !string.IsNullOrEmpty(txtTokenTo.Text))
					{
						tokenFrom = System.Convert.ToInt32(txtTokenFrom.DisplayText);
						tokenTo = System.Convert.ToInt32(txtTokenTo.DisplayText);
						if (tokenFrom > tokenTo)
						{
							// This message does not stop the request; for example, from 10 and to
							// 5 still sends it, and the reply filter then keeps only tokens that
							// are at least 10 and at most 5.
							MyMessageBox msg = MyMessageHelper.ShowMessage("NTR From should be less than or equal to NTR To.", "Report", (Control)txtTokenFrom);
						}
					}
					mainReportClient = ServiceFactory.CreateMainReportClient();
					mainReportClient.getDematRequestRegisterCompleted += new EventHandler<getDematRequestRegisterCompletedEventArgs>(mClient_getDematRequestRegisterCompleted);
					mainReportClient.getDematRequestRegisterAsync(dtFromDate.DateTime, dtToDate.DateTime);
					base.ShowTimer = true;
				}
				if (optionType == "BANK PFTCNF")
				{
					// The contract and order numbers come from the client and scrip code boxes
					// (blank becomes an empty string); the status index is sent as nBuySell and
					// the from date is passed twice, once as a single date and once as the start
					// of the range.
					int nDepartment = 0, nIsLocal = 1;
					string strContractNo = string.IsNullOrWhiteSpace(ctxtClientCode.Text) ? "" : ctxtClientCode.Text;
					string strOrderNumber = string.IsNullOrWhiteSpace(ctxtScripCode.Text) ? "" : ctxtScripCode.Text;
					int nBuySell = cboStatus.SelectedIndex;
					bool ISignoreClientDates = chkIgnoreDt.IsChecked.GetValueOrDefault() ? true : false;

					IsLoading = true;
					int nClientCode = 0, nMobileNo = 0, nEmail = 0;

					reportClient = ServiceFactory.CreateMainReportClient();
					reportClient.getOTPPledgeConfitmatonCompleted += new EventHandler<getOTPPledgeConfitmatonCompletedEventArgs>(_MainReportProxy_getOTPPledgeConfitmatonCompleted);
					reportClient.getOTPPledgeConfitmatonAsync(nIsLocal, strContractNo, strOrderNumber, dtFromDate.DateTime,
																"Report", nBuySell, dtFromDate.DateTime, dtToDate.DateTime, ISignoreClientDates, nDepartment, nClientCode, nMobileNo, nEmail);
				}
				// Reached only when the exchange/book text is empty, so these three option types
				// ask the user to pick an exchange.
				if ((optionType == "PRW") || (optionType == "FUTURE") || (optionType == "DOS"))
				{
					MyMessageBox msg = MyMessageHelper.ShowMessage("Select ONE Exchange", "Report", (Control)dtFromDate);
				}
			}
		}
		/// <summary>
		/// Exports whatever grdTrnBook currently holds; the header text lists each ticked
		/// settlement as " EXCH:GROUP:VALLAN ,", so two ticked settlements give " A:G1:5 , B:G2:7
		/// ,".
		/// </summary>
		private void ExportToExcelGrid()
		{
			if (grdTrnBook.ItemsSource != null)
			{
				base.Cursor = Cursors.Wait; string lexpBank = string.Empty;
				if (optionType != "BANK PFTCNF")
				{
					List<Model.SettlementMasterEntity> selected = settlementList.Where((Model.SettlementMasterEntity item) => item.NSelect.Equals(true)).ToList();
					for (int i = 0; i < selected.Count; i++)
					{
						lexpBank += $" {selected[i].EXCHCODE}:{selected[i].GROUPNAME}:{selected[i].VALLAN} ,";
					}
				}
				if (optionType == "DOS")
				{
					// DOS also records an option-history entry through the authentication client;
					// no Completed handler is attached to that call.
					authenticationClient = ServiceFactory.CreateAuthenticationClient();
					authenticationClient.OptionHistoryAsync("Default Transaction Book", "DOS", 485);

					excelFilterText = "Date (Financial Year) : " + CurrentCompany.FinancialYear + " Bill No : " + lexpBank + " (As on : " + dtFromDate.DateTime.ToString("dd/MM/yyyy")
						+ ") Exchbk/Sett Type : " + cboTransactionType.Text;
					excelTitle = "Daily Order Statement"; excelSubTitle = " "; excelFileName = "Dos_"; excelSheetName = "Transaction Book";
				}
				else if (optionType == "FUTURE")
				{
					excelFilterText = "Date (Financial Year) : " + CurrentCompany.FinancialYear + " Bill No : " + lexpBank + " (As on : " + dtFromDate.DateTime.ToString("dd/MM/yyyy")
						+ ") Exchbk/Sett Type : " + cboTransactionType.Text;
					excelTitle = "Future Statement"; excelSubTitle = " ";
					excelFileName = "Future_"; excelSheetName = "Transaction Book";
				}
				else if (optionType == "PRW")
				{
					excelFilterText = "Date (Financial Year) : " + CurrentCompany.FinancialYear + " Bill No : " + lexpBank + " (As on : " + dtFromDate.DateTime.ToString("dd/MM/yyyy")
						+ ") Exchbk/Sett Type : " + cboTransactionType.Text;
					excelTitle = "Profit With Order"; excelSubTitle = " ";
					excelFileName = "PWO_"; excelSheetName = "Transaction Book";
				}
				else if (optionType == "MUTUAL FUND")
				{
					// MUTUAL FUND shows the order-by value and a from/to range in place of the
					// as-on date and bill list.
					excelFilterText = "Date (Financial Year) : " + CurrentCompany.FinancialYear
						+ " (From : " + dtFromDate.DateTime.ToString("dd/MM/yyyy") + " To : " + dtToDate.DateTime.ToString("dd/MM/yyyy") + ") Exchbk/Sett Type : "
						+ (cboOrderBy.EditValue);
					excelTitle = "Mutual Fund Statement"; excelSubTitle = " ";
					excelFileName = "MutualFund_"; excelSheetName = "Transaction Book";
				}
				else if (optionType == "CHAT")
				{
					excelFilterText = "Date (Financial Year) : " + CurrentCompany.FinancialYear
						+ " (From : " + dtFromDate.DateTime.ToString("dd/MM/yyyy") + " To : " + dtToDate.DateTime.ToString("dd/MM/yyyy");
					excelTitle = "Chat"; excelSubTitle = " ";
					excelFileName = "ChatMsg_"; excelSheetName = "Transaction Book";
				}
				else if (optionType == "BANK PFTCNF")
				{
					excelFilterText = "Date (Financial Year) : " + CurrentCompany.FinancialYear
						+ " (From : " + dtFromDate.DateTime.ToString("dd/MM/yyyy") + " To : " + dtToDate.DateTime.ToString("dd/MM/yyyy");
					excelTitle = "Contract Note Printing"; excelSubTitle = " ";
					excelFileName = "BillSheetRegister_"; excelSheetName = "Transaction Book";
				}
				// The cursor returns to the arrow only after ExportDataGrid returns.
				excelResult = ExportToExcel.ExportDataGrid(grdTrnBook, excelFileName, excelSheetName, excelFilterText, CurrentCompany.Companyname, excelTitle, excelSubTitle, AppResources.XLVersion);
				base.Cursor = Cursors.Arrow;
			}
			else
			{
				var g = MyMessageHelper.ShowMessage("Your Grid Does Not Has Any Data", "Transaction Book", (Control)dtFromDate);
			}
		}

		/// <summary>
		/// Reply for the date search button: on success with rows, every settlement is ticked by
		/// default before the selection is applied; on an error or failed unpacking the combo is
		/// cleared and focus is sent back to the date picker.
		/// </summary>
		private void mClient_getTransactionDetailsCompleted(object sender, getTransactionDetailsCompletedEventArgs e)
		{
			mainReportClient.getTransactionDetailsCompleted -= new EventHandler<getTransactionDetailsCompletedEventArgs>(mClient_getTransactionDetailsCompleted);
			resultContainers = null;
			if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.Execute(e.Result, out resultContainers))
			{
				settlementList = DeCompressor.Execute<List<Model.SettlementMasterEntity>>(resultContainers[0].ListItem);
				// A successful but empty reply leaves the combo's earlier items in place.
				if (settlementList != null && settlementList.Count > 0)
				{
					cboExchangeBooktype.ItemsSource = settlementList;
					foreach (Model.SettlementMasterEntity settlement in settlementList) settlement.NSelect = true;
					ApplyExchangeBookSelection();
				}
			}
			else
			{
				cboExchangeBooktype.ItemsSource = null;
				cboExchangeBooktype.Text = string.Empty;
				// Focus is queued with BeginInvoke so it happens after the current handler
				// finishes rather than during it.
				Dispatcher.BeginInvoke(new Action(() => { dtFromDate.Focus(); }));
			}
			base.ShowTimer = false;
		}

		/// <summary>
		/// Reply for the constructor's load: unlike the date-search handler it checks e.Error
		/// itself, so a reply carrying an error changes nothing, and only an exception thrown while
		/// unpacking clears the combo, refocuses the date and is written to the error log.
		/// </summary>
		private void mClient_getTransactionDetailsCompleted1(object sender, getTransactionDetailsCompletedEventArgs e)
		{
			mainReportClient.getTransactionDetailsCompleted -= new EventHandler<getTransactionDetailsCompletedEventArgs>(mClient_getTransactionDetailsCompleted1);
			resultContainers = null;
			// The timer is stopped before any unpacking, so it goes off even when the catch block
			// runs.
			base.ShowTimer = false;
			try
			{
				if (e.Error == null)
				{
					if (DeCompressor.Execute(e.Result, out resultContainers))
					{
						settlementList = DeCompressor.Execute<List<Model.SettlementMasterEntity>>(resultContainers[0].ListItem);
						if (settlementList != null && settlementList.Count > 0)
						{
							cboExchangeBooktype.ItemsSource = settlementList;
							foreach (Model.SettlementMasterEntity settlement in settlementList) settlement.NSelect = true;
							ApplyExchangeBookSelection();
						}
					}
				}
			}
			catch (Exception ex)
			{
				cboExchangeBooktype.ItemsSource = null;
				cboExchangeBooktype.Text = string.Empty;
				Dispatcher.BeginInvoke(new Action(() => { dtFromDate.Focus(); }));
				LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// One handler serves all four FUTURE brokerage replies; the user-state tag chooses the
		/// grid. With the counter at 4, the first three replies leave it at 3, 2 and 1 and stay
		/// subscribed, and the fourth brings it to 0 and unhooks the handler.
		/// </summary>
		private void mClient_getBrokerageCompleted(object sender, getBrokerageCompletedEventArgs e)
		{
			if (--pendingBrokerageReplies <= 0)
				mainReportClient.getBrokerageCompleted -= new EventHandler<getBrokerageCompletedEventArgs>(mClient_getBrokerageCompleted);
			resultContainers = null;
			if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.Execute(e.Result, out resultContainers))
			{
				brokerageList = DeCompressor.Execute<List<Model.getClientBrokerage>>(resultContainers[0].ListItem);
				if (brokerageList != null && brokerageList.Count > 0)
				{
					if (e.UserState.ToString() == "OUT")
					{
						brokerageGrid.grdTrnBokerage.ItemsSource = brokerageList.ToList(); brokerageGrid.grdTrnBokerage.ShowLoadingPanel = false;
					}
					if (e.UserState.ToString() == "CLIENT")
					{
						// The CLIENT reply is sorted by exchange code, then book type, then
						// NVallan, then terminal before it is bound to the terminal grid.
						brokerageGrid.grdTrnBokMultiTerminal.ItemsSource = brokerageList.OrderBy((Model.getClientBrokerage item)
						=> item.ExchCode).ThenBy((Model.getClientBrokerage item) => item.BookType)
						.ThenBy((Model.getClientBrokerage item) => item.NVallan).ThenBy((Model.getClientBrokerage item) => item.STerminal).ToList(); brokerageGrid.grdTrnBokMultiTerminal.ShowLoadingPanel = false;
					}
					if (e.UserState.ToString() == "DP")
					{
						brokerageGrid.grdTrnBokMultiSecurity.ItemsSource = brokerageList.ToList(); brokerageGrid.grdTrnBokMultiSecurity.ShowLoadingPanel = false;
					}
					// The SCRIP reply is the one that stops the timer and puts focus on the first
					// column of the main grid, whether or not the other three replies have already
					// arrived.
					if (e.UserState.ToString() == "SCRIP")
					{
						brokerageGrid.grdTrnBokMultiClient.ItemsSource = brokerageList.ToList(); brokerageGrid.grdTrnBokMultiClient.ShowLoadingPanel = false;
						base.ShowTimer = false;
						grdTrnBook.Focus();
						grdTrnBook.CurrentColumn = grdTrnBook.Columns[0];
					}
				}
				else
				{
					// An empty or failed brokerage reply turns off all four loading panels, not
					// only the one its tag names.
					base.ShowTimer = false;
					brokerageGrid.grdTrnBokerage.ShowLoadingPanel = brokerageGrid.grdTrnBokMultiTerminal.ShowLoadingPanel = brokerageGrid.grdTrnBokMultiSecurity.ShowLoadingPanel = brokerageGrid.grdTrnBokMultiClient.ShowLoadingPanel = false;
				}
			}
			else
			{
				brokerageGrid.grdTrnBokerage.ShowLoadingPanel = brokerageGrid.grdTrnBokMultiTerminal.ShowLoadingPanel = brokerageGrid.grdTrnBokMultiSecurity.ShowLoadingPanel = brokerageGrid.grdTrnBokMultiClient.ShowLoadingPanel = false;
				base.ShowTimer = false;
			}
		}

		/// <summary>
		/// PRW reply: the timer stops first, then the rows go to the popup when browse mode is set,
		/// otherwise to grdTrnBook with focus on its first column.
		/// </summary>
		private void mClient_getDematregisterCompleted(object sender, MainReportProxy.getDematregisterCompletedEventArgs e)
		{
			mainReportClient.getDematregisterCompleted -= new EventHandler<getDematregisterCompletedEventArgs>(mClient_getDematregisterCompleted);
			base.ShowTimer = false;
			resultContainers = null;
			if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.Execute(e.Result, out resultContainers))
			{
				dematSharesList = DeCompressor.Execute<List<Model.DematSharesSC>>(resultContainers[0].ListItem);
				if (dematSharesList != null && dematSharesList.Count > 0)
				{
					if (isBrowseMode) { browsePopup.GridControl.ItemsSource = dematSharesList.ToList(); isBrowseMode = false; }
					else
					{
						grdTrnBook.ItemsSource = dematSharesList.ToList(); bool focused = grdTrnBook.Focus();
						grdTrnBook.CurrentColumn = grdTrnBook.Columns[0];
					}
				}
				else
				{
					MyMessageBox msg = MyMessageHelper.ShowMessage("No data available for the selected date range", "Report", (Control)dtFromDate);
				}
			}
		}
		/// <summary>
		/// Reply for FUTURE and DOS refreshes; the handler unsubscribes from mainReportClient
		/// before the FUTURE branch below replaces that field with a new client.
		/// </summary>
		private void mClient_getSaudaregisterRefreshCompleted(object sender, getSaudaregisterRefreshCompletedEventArgs e)
		{
			mainReportClient.getSaudaregisterRefreshCompleted -= new EventHandler<getSaudaregisterRefreshCompletedEventArgs>(mClient_getSaudaregisterRefreshCompleted);
			int brokerageType = 0; if (grdTrnBook != null) grdTrnBook.ShowLoadingPanel = false;
			resultContainers = null;
			if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.Execute(e.Result, out resultContainers))
			{
				transactionList = DeCompressor.Execute<List<Model.TransactionBookSC>>(resultContainers[0].ListItem);
				if (transactionList != null && transactionList.Count > 0)
				{
					// FUTURE binds the trade rows to grdTrnBook whatever isBrowseMode holds,
					// leaves the timer running and starts four brokerage requests on a fresh
					// client, each with its own type number and a tag that the brokerage handler
					// uses to pick its grid.
					if (optionType == "FUTURE")
					{
						grdTrnBook.ItemsSource = transactionList;
						mainReportClient = ServiceFactory.CreateMainReportClient();
						brokerageSettlements = settlementList.Where((Model.SettlementMasterEntity item) => item.NSelect).ToList();
						brokerageType = 1;
						// The counter is set before any request is sent, so a fast reply cannot
						// decrement it before it holds 4.
						pendingBrokerageReplies = 4;
						mainReportClient.getBrokerageCompleted += new EventHandler<getBrokerageCompletedEventArgs>(mClient_getBrokerageCompleted);
						mainReportClient.getBrokerageAsync(brokerageSettlements, dtFromDate.DateTime, brokerageType, cboTransactionType.Text, "OUT");
						brokerageType = 3;
						mainReportClient.getBrokerageAsync(brokerageSettlements, dtFromDate.DateTime, brokerageType, cboTransactionType.Text, "CLIENT");
						brokerageType = 4;
						mainReportClient.getBrokerageAsync(brokerageSettlements, dtFromDate.DateTime, brokerageType, cboTransactionType.Text, "SCRIP");
						brokerageType = 5;
						mainReportClient.getBrokerageAsync(brokerageSettlements, dtFromDate.DateTime, brokerageType, cboTransactionType.Text, "DP");
					}
					else
					{
						// DOS (and any other option type reaching this handler) stops the timer
						// and binds to the popup or the main grid depending on browse mode.
						base.ShowTimer = false;
						if (isBrowseMode)
						{
							browsePopup.GridControl.ItemsSource = transactionList; isBrowseMode = false;
						}
						else
						{
							grdTrnBook.ItemsSource = transactionList; bool focused = grdTrnBook.Focus();
							grdTrnBook.CurrentColumn = grdTrnBook.Columns[0];
						}
					}
				}
				else
				{
					base.ShowTimer = false;
					MyMessageHelper.ShowMessage("No data available for the selected date range", "Report", (Control)dtFromDate);
				}
			}
			else base.ShowTimer = false;
		}

		/// <summary>
		/// MUTUAL FUND reply: the service returns every request in the date range and this handler
		/// applies ordering, token range and status filters on the client side.
		/// </summary>
		private void mClient_getDematRequestRegisterCompleted(object sender, MainReportProxy.getDematRequestRegisterCompletedEventArgs e)
		{
			mainReportClient.getDematRequestRegisterCompleted -= new EventHandler<getDematRequestRegisterCompletedEventArgs>(mClient_getDematRequestRegisterCompleted);
			base.ShowTimer = false;
			resultContainers = null;
			if (DeCompressor.ErrorHandle(e.Error, "") && DeCompressor.Execute(e.Result, out resultContainers))
			{
				dematRequestList = DeCompressor.Execute<List<Model.DematRequestSC>>(resultContainers[0].ListItem);
				if (dematRequestList != null && dematRequestList.Count > 0)
				{
					// Rows are sorted by request date first; a non-zero order-by index then sorts
					// by scrip name, and since LINQ OrderBy is stable, rows with the same scrip
					// keep their date order.
					List<Model.DematRequestSC> requests = dematRequestList.OrderBy((Model.DematRequestSC item) => item.DREQUESTDATE).ToList();
					if (cboOrderBy.SelectedIndex != 0)
						requests = requests.OrderBy((Model.DematRequestSC item) => item.CSCRIPNAME).ToList();
					// The range is inclusive and uses the values parsed at refresh; with 100 and
					// 200 it keeps tokens 100 through 200.
					if (!string.IsNullOrWhiteSpace(txtTokenFrom.Text) && !string.IsNullOrWhiteSpace(txtTokenTo.Text))
						requests = requests.Where((Model.DematRequestSC item) => (item.NTOKENNUMBER >= tokenFrom) && (item.NTOKENNUMBER <= tokenTo)).ToList();
					if (cboStatus.Text != "ALL")
					{
						// The displayed status is upper-cased and compared exactly with CSTATUS,
						// so choosing PURCHASE keeps only rows whose CSTATUS is "PURCHASE".
						string status = cboStatus.DisplayText.ToString().ToUpper();
						requests = requests.Where((Model.DematRequestSC item) => item.CSTATUS == status).ToList();
					}

					if (isBrowseMode) { browsePopup.GridControl.ItemsSource = requests.ToList(); isBrowseMode = false; }
					else
					{
						// Only the main grid gets this date format on its second column;
						// DateTime.MinValue counts as null and is shown blank.
						grdTrnBook.Columns[1].EditSettings = new DevExpress.Xpf.Editors.Settings.TextEditSettings();
						grdTrnBook.Columns[1].EditSettings.DisplayFormat = "dd/MM/yyyy";
						((DevExpress.Xpf.Editors.Settings.TextEditSettings)grdTrnBook.Columns[1].EditSettings).MaskUseAsDisplayFormat = true;
						grdTrnBook.Columns[1].EditSettings.NullValue = DateTime.MinValue;
						grdTrnBook.Columns[1].EditSettings.NullText = String.Empty;
						grdTrnBook.ItemsSource = requests.ToList(); bool focused = grdTrnBook.Focus();
						grdTrnBook.CurrentColumn = grdTrnBook.Columns[0];
					}

				}
				else
				{
					MyMessageBox msg = MyMessageHelper.ShowMessage("No data available for the selected date range", "Report", (Control)dtFromDate);
				}
			}
			else return;
		}
		/// <summary>
		/// CHAT reply: rows are bound directly, and an empty reply clears the grid before showing
		/// the no-data message.
		/// </summary>
		private void mClient_getChatMessageDetailsCompleted(object sender, getChatMessageDetailsCompletedEventArgs e)
		{
			mainReportClient.getChatMessageDetailsCompleted -= new EventHandler<getChatMessageDetailsCompletedEventArgs>(mClient_getChatMessageDetailsCompleted);
			base.ShowTimer = false; resultContainers = null;
			if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.Execute(e.Result, out resultContainers))
			{
				chatMessages = DeCompressor.Execute<List<Model.ModChatMessage>>(resultContainers[0].ListItem);
				if (chatMessages != null && chatMessages.Count > 0) grdTrnBook.ItemsSource = chatMessages;
				else
				{
					grdTrnBook.ItemsSource = null; MyMessageBox msg = MyMessageHelper.ShowMessage("No data available for the selected date range", "Report", (Control)dtFromDate);
				}
			}
		}
		/// <summary>
		/// Print reply from mainReportClient: BANK PFTCNF with output index 2 opens a report
		/// preview, and output indexes 0, 1 and 3 send the returned zip to PrintFactory with modes
		/// 1, 2 and 4; other option types never reach this handler with index 2, because OK sends
		/// them through reportDataClient.
		/// </summary>
		private void mClient_getDosSaudaregisterCompleted(object sender, getDosSaudaregisterCompletedEventArgs e)
		{
			base.ShowTimer = false; base.IsLoading = false;
			mainReportClient.getDosSaudaregisterCompleted -= new EventHandler<getDosSaudaregisterCompletedEventArgs>(mClient_getDosSaudaregisterCompleted);
			// A reply with neither an error nor a result shows the no-data message; otherwise
			// ErrorHandle decides whether to go on.
			if (e.Error != null || e.Result != null)
			{
				if (DeCompressor.ErrorHandle(this, e.Error, ""))
				{
					if (optionType == "BANK PFTCNF" && printOptions.OutputIndex == 2)
					{
						string n_OutputType = e.p_OutputType;
						ReportPreviewModel previewModel = new ReportPreviewModel
						{
							ReportName = "getTransactionHistory",
							ServiceClientFactory = ReportServiceFactory.Instance
						};

						previewModel.Parameters["nOutputtype"].Value = n_OutputType;
						previewModel.Parameters["nOutputtype"].Visible = false;

						previewModel.Parameters["pFromDate"].Value = dtFromDate.DateTime.ToString("dd/MM/yyyy");

						previewModel.Parameters["pToDate"].Value = dtToDate.DateTime.ToString("dd/MM/yyyy");

						previewModel.Parameters["pTrType"].Value = optionType;

						ReportProgressBar.ShowReport(previewModel, this, "");
					}
					else
					{
						if (printOptions.OutputIndex == 0)
						{
							PrintFactory.PrintData(e.Result.ZipName, e.Result.ZipStream, 1);
						}
						else if (printOptions.OutputIndex == 1)
						{
							PrintFactory.PrintData(e.Result.ZipName, e.Result.ZipStream, 2);
						}
						else if (printOptions.OutputIndex == 3)
						{
							PrintFactory.PrintData(e.Result.ZipName, e.Result.ZipStream, 4);
						}
					}
				}
			}
			else
			{
				MyMessageHelper.ShowMessage("No data available for the selected date range", "Report", (Control)dtFromDate);
			}
		}
		/// <summary>
		/// BANK PFTCNF load reply: the grid is cleared first, the first container becomes the
		/// pledge rows, and a second container, when present, becomes the bytes ExportFile writes;
		/// exceptions turn off the loading state and are logged.
		/// </summary>
		private void _MainReportProxy_getOTPPledgeConfitmatonCompleted(object sender, getOTPPledgeConfitmatonCompletedEventArgs e)
		{
			try
			{
				reportClient.getOTPPledgeConfitmatonCompleted -= new EventHandler<getOTPPledgeConfitmatonCompletedEventArgs>(_MainReportProxy_getOTPPledgeConfitmatonCompleted);
				IsLoading = false;
				grdTrnBook.ShowLoadingPanel = false;
				grdTrnBook.ItemsSource = null;
				resultContainers = new List<ListContainer>();
				if (DeCompressor.ErrorHandle(e.Error, "") && DeCompressor.Execute(e.Result, out resultContainers))
				{
					if (resultContainers != null)
					{
						if (optionType == "BANK PFTCNF")
						{
							pledgeList = new List<ModPledgeReplLdgebalanceSC>();
							pledgeList = DeCompressor.Execute<List<ModPledgeReplLdgebalanceSC>>(resultContainers[0].ListItem);
							if (pledgeList.Count > 0 && pledgeList != null)
							{
								grdTrnBook.ItemsSource = pledgeList; bool focused = grdTrnBook.Focus();
							}
							else { MyMessageBox msg = MyMessageHelper.ShowMessage("No Records Found"); }
							if (resultContainers.Count > 1) exportFileBytes = resultContainers[1].ListItem;
						}
					}
				}
			}
			catch (Exception ex)
			{
				grdTrnBook.ShowLoadingPanel = false;
				IsLoading = false;
				LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// F9, F2 and F8 open a notional P&amp;L tab for the selected trade row, except for MUTUAL
		/// FUND or when the selected item is not a TransactionBookSC.
		/// </summary>
		void grdTrnBook_KeyUp(object sender, KeyEventArgs e)
		{
			if (optionType != "MUTUAL FUND" && grdTrnBook.SelectedItem is Model.TransactionBookSC)
			{
				switch (e.Key)
				{
					// F9 uses the seller side: NSELLINDICATOR 1 opens the buyer form with the
					// current exchange text and the "(B)" title, and any other value opens the
					// seller form with the "(S)" title.
					case Key.F9:
						if (!(grdTrnBook.GetFocusedRow() == null))
						{
							Model.TransactionBookSC selectedRow = ((Model.TransactionBookSC)grdTrnBook.SelectedItem);
							if (!selectedRow.CSELLERCODE.Equals(""))
							{
								NotionalProfitLossDerScreen notionalScreen = new NotionalProfitLossDerScreen(selectedRow.NSELLINDICATOR == 1 ? "BUYER" : "SELLER", true);
								string tabTitle = string.Empty;
								if (selectedRow.NSELLINDICATOR == 1)
								{
									tabTitle = "Notional P&L(B)";
									notionalScreen.FormType = FormTypeName.NotionalPLBuyer;
									notionalScreen.cboExchangeBooktype.Text = cboExchangeBooktype.Text;
								}
								else tabTitle = "Notional P&L(S)";
								// Every notional tab gets its code, name, date and exchange text
								// from this screen, has its date, exchange and code inputs locked,
								// and is refreshed before the tab is added, so it opens already
								// loaded.
								notionalScreen.txtAccCode.ItemsSource = null;
								notionalScreen.txtAccCode.DisplayMember = null;
								notionalScreen.objNotPrfLossFilterCriteria.OOWNCODE = selectedRow.CSELLERCODE;
								notionalScreen.objNotPrfLossFilterCriteria.FIBSACCT = selectedRow.CSELLERCLIENTNAME;
								notionalScreen.objNotPrfLossFilterCriteria.TransactionDate = dtFromDate.DateTime;
								notionalScreen.objNotPrfLossFilterCriteria.ExchangeBookType = cboExchangeBooktype.Text;
								notionalScreen.txtAccCode.Text = selectedRow.CSELLERCODE;
								notionalScreen.lcClientCode = selectedRow.CSELLERCODE;
								notionalScreen.lcClientName = selectedRow.CSELLERCLIENTNAME;
								notionalScreen.dtTransaction.IsEnabled = notionalScreen.cboExchangeBooktype.IsEnabled = false;
								notionalScreen.txtAccCode.IsReadOnly = true;
								notionalScreen.layoutGroup2.Visibility = notionalScreen.layoutGroup22.Visibility = Visibility.Collapsed;
								// cashFilter and foFilter are only assigned by the DOS refresh, so
								// tabs opened from other option types receive whatever those
								// fields currently hold.
								notionalScreen.objNotPrfLossFilterCriteria.CashString = cashFilter;
								notionalScreen.objNotPrfLossFilterCriteria.FoString = foFilter;
								notionalScreen.RefreshClick();
								AddTabItem(notionalScreen, tabTitle);
							}
							else
							{
								var w = MyMessageHelper.ShowMessageAlert("Seller Client Code is Empty !");
							}
						}
						break;
					// F2 opens the scrip-level screen keyed by the row's scrip code and name
					// instead of a client code.
					case Key.F2:
						if (!(grdTrnBook.GetFocusedRow() == null))
						{
							Model.TransactionBookSC selectedRow = ((Model.TransactionBookSC)grdTrnBook.SelectedItem);
							if (!selectedRow.CSCRIPCODE.Equals(""))
							{
								NotionalProfitLossDerScreen notionalScreen = new NotionalProfitLossDerScreen("Notional P&L(SL)", true);
								notionalScreen.txtAccCode.ItemsSource = null;
								notionalScreen.txtAccCode.DisplayMember = null;
								notionalScreen.objNotPrfLossFilterCriteria.OOWNCODE = selectedRow.CSCRIPCODE;
								notionalScreen.objNotPrfLossFilterCriteria.FIBSACCT = selectedRow.CSCRIPNAME;
								notionalScreen.objNotPrfLossFilterCriteria.TransactionDate = dtFromDate.DateTime;
								notionalScreen.objNotPrfLossFilterCriteria.ExchangeBookType = cboExchangeBooktype.Text;
								notionalScreen.txtAccCode.Text = selectedRow.CSCRIPCODE;
								notionalScreen.dtTransaction.IsEnabled = notionalScreen.cboExchangeBooktype.IsEnabled = false;
								notionalScreen.txtAccCode.IsReadOnly = true;
								notionalScreen.layoutGroup2.Visibility = notionalScreen.layoutGroup22.Visibility = Visibility.Collapsed;
								notionalScreen.objNotPrfLossFilterCriteria.CashString = cashFilter;
								notionalScreen.objNotPrfLossFilterCriteria.FoString = foFilter;
								notionalScreen.RefreshClick();
								AddTabItem(notionalScreen, "Notional P&L(Sc)");
							}
							else
							{
								var w = MyMessageHelper.ShowMessageAlert("Script Code is Empty !");
							}
						}
						break;
					// F8 mirrors F9 for the buyer side, using the buyer code, buyer name and
					// NBUYINDICATOR.
					case Key.F8:
						if (!(grdTrnBook.GetFocusedRow() == null))
						{
							Model.TransactionBookSC selectedRow = ((Model.TransactionBookSC)grdTrnBook.SelectedItem);
							if (!selectedRow.CBUYERCODE.Equals(""))
							{
								NotionalProfitLossDerScreen notionalScreen = new NotionalProfitLossDerScreen(selectedRow.NBUYINDICATOR == 1 ? "BUYER" : "SELLER", true);
								string tabTitle = string.Empty;
								if (selectedRow.NBUYINDICATOR == 1)
								{
									tabTitle = "Notional P&L(B)";
									notionalScreen.FormType = FormTypeName.NotionalPLBuyer;
									notionalScreen.cboExchangeBooktype.Text = cboExchangeBooktype.Text;
								}
								else tabTitle = "Notional P&L(S)";
								notionalScreen.txtAccCode.ItemsSource = null;
								notionalScreen.txtAccCode.DisplayMember = null;
								notionalScreen.objNotPrfLossFilterCriteria.OOWNCODE = selectedRow.CBUYERCODE;
								notionalScreen.objNotPrfLossFilterCriteria.FIBSACCT = selectedRow.CBUYERCLIENTNAME;
								notionalScreen.objNotPrfLossFilterCriteria.TransactionDate = dtFromDate.DateTime;
								notionalScreen.objNotPrfLossFilterCriteria.ExchangeBookType = cboExchangeBooktype.Text;
								notionalScreen.txtAccCode.Text = selectedRow.CBUYERCODE;
								notionalScreen.lcClientCode = selectedRow.CBUYERCODE;
								notionalScreen.lcClientName = selectedRow.CBUYERCLIENTNAME;
								notionalScreen.dtTransaction.IsEnabled = notionalScreen.cboExchangeBooktype.IsEnabled = false;
								notionalScreen.txtAccCode.IsReadOnly = true;
								notionalScreen.layoutGroup2.Visibility = notionalScreen.layoutGroup22.Visibility = Visibility.Collapsed;
								notionalScreen.objNotPrfLossFilterCriteria.CashString = cashFilter;
								notionalScreen.objNotPrfLossFilterCriteria.FoString = foFilter;
								notionalScreen.RefreshClick();
								AddTabItem(notionalScreen, tabTitle);
							}
							else
							{
								var w = MyMessageHelper.ShowMessageAlert("Buyer Client Code is Empty !");
							}
						}
						break;
					default:
						break;
				}
			}
		}

		#region events

		/// <summary>
		/// Runs after the user ticks or unticks settlements in the combo popup; with no items it
		/// does nothing, and with none ticked it clears only the text, keeping the items so the
		/// user can tick again.
		/// </summary>
		private void cboExchangeBooktype_PopupClosed(object sender, ClosePopupEventArgs e)
		{
			if (cboExchangeBooktype.ItemsSource == null)
			{
				return;
			}

			selectedSettlements = new List<Model.SettlementMasterEntity>();
			selectedSettlements = settlementList.Where((Model.SettlementMasterEntity item) => item.NSelect.Equals(true)).ToList();
			if (selectedSettlements.Count > 0)
			{
				string nexpBank = string.Empty; int exchCnt = 0;
				string tex_AsonDate = Helper.ExchBookSettle(cboExchangeBooktype, out nexpBank, out nexpBank, out exchCnt, "");
			}
			else
			{
				cboExchangeBooktype.Text = string.Empty;
			}
		}

		/// <summary>
		/// Same date checks and request as LoadTransactionDetails, but the reply goes to the
		/// handler that reports errors through DeCompressor.ErrorHandle.
		/// </summary>
		private void DateSearchClick_Click(object sender, RoutedEventArgs e)
		{
			if (optionType != "MUTUAL FUND" && optionType != "CHAT")
			{
				if (dtFromDate.DisplayText != null)
				{
					if (DateTime.Parse(dtFromDate.DisplayText) < DateTime.Parse(CurrentCompany.Startdate))
					{
						var w = MyMessageHelper.ShowMessage("Selected date does not belongs to selected financial year.", "Selection", (Control)dtFromDate);
						return;
					}
					if (DateTime.Parse(dtFromDate.DisplayText) > DateTime.Parse(CurrentCompany.Enddate))
					{
						var w = MyMessageHelper.ShowMessage("Selected date from datagride does not belongs to logged dates.", "Selection", (Control)dtFromDate);
						return;
					}
					mainReportClient = ServiceFactory.CreateMainReportClient();
					mainReportClient.getTransactionDetailsCompleted += new EventHandler<getTransactionDetailsCompletedEventArgs>(mClient_getTransactionDetailsCompleted);
					mainReportClient.getTransactionDetailsAsync(dtFromDate.DateTime);
					grdTrnBook.ItemsSource = null;
					base.ShowTimer = true;
				}
			}
		}
		/// <summary>
		/// Hooked to KeyUp, as Dispose shows; K pressed without Ctrl hides both the shortcut info
		/// and the shortcuts panel.
		/// </summary>
		void Form_Keydown(object sender, KeyEventArgs e)
		{
			try
			{
				if ((Keyboard.Modifiers & ModifierKeys.Control) != 0)
				{
					isCtrlPressed = true;
				}
				else isCtrlPressed = false;
				if (!isCtrlPressed)
					switch (e.Key)
					{
						case Key.K:
							base.ShowShortcutKeyInfo = false; base.ShowShortCuts = false;
							break;
						default:
							break;
					}
			}
			catch (Exception e1)
			{
				LDErrorWriter.LDErrorWriter.WriteToErrorLog(e1.Message, e1.StackTrace, MethodBase.GetCurrentMethod().Name);
			}
		}

		#endregion
		/// <summary>
		/// A double-click on the seller name, scrip name or buyer name column opens the same
		/// notional P&amp;L tabs as F9, F2 and F8; clicks on any other column are ignored.
		/// </summary>
		private void tblTrnBook_RowDoubleClick(object sender, RowDoubleClickEventArgs e)
		{

			if (optionType != "MUTUAL FUND")
			{
				// DOS skips this empty-grid check, but the selected-item type check below still
				// applies.
				if ((optionType != "DOS") && (grdTrnBook.ItemsSource == null))
					return;
				if (e.HitInfo.Column.FieldName != "CSELLERCLIENTNAME" && e.HitInfo.Column.FieldName != "CSCRIPNAME" && e.HitInfo.Column.FieldName != "CBUYERCLIENTNAME") { return; }
				if (!(grdTrnBook.GetFocusedRow() == null) && grdTrnBook.SelectedItem is Model.TransactionBookSC)
				{
					string tabTitle = string.Empty;
					Model.TransactionBookSC selectedRow = ((Model.TransactionBookSC)grdTrnBook.SelectedItem);
					if (e.HitInfo.Column.FieldName == "CSELLERCLIENTNAME")
					{
						if (string.IsNullOrEmpty(selectedRow.CSELLERCODE)) return;
						NotionalProfitLossDerScreen notionalScreen = new NotionalProfitLossDerScreen(selectedRow.NSELLINDICATOR == 1 ? "BUYER" : "SELLER", true);
						if (selectedRow.NSELLINDICATOR == 1)
						{
							tabTitle = "Notional P&L(B)";
							notionalScreen.FormType = FormTypeName.NotionalPLBuyer;
							notionalScreen.cboExchangeBooktype.Text = cboExchangeBooktype.Text;
						}
						else tabTitle = "Notional P&L(S)";
						notionalScreen.txtAccCode.ItemsSource = null;
						notionalScreen.txtAccCode.DisplayMember = null;
						notionalScreen.objNotPrfLossFilterCriteria.OOWNCODE = selectedRow.CSELLERCODE;
						notionalScreen.objNotPrfLossFilterCriteria.FIBSACCT = selectedRow.CSELLERCLIENTNAME;
						notionalScreen.txtAccCode.Text = selectedRow.CSELLERCODE;
						notionalScreen.lcClientCode = selectedRow.CSELLERCODE;
						notionalScreen.lcClientName = selectedRow.CSELLERCLIENTNAME;
						notionalScreen.objNotPrfLossFilterCriteria.TransactionDate = dtFromDate.DateTime;
						notionalScreen.objNotPrfLossFilterCriteria.ExchangeBookType = cboExchangeBooktype.Text;
						notionalScreen.dtTransaction.IsEnabled = notionalScreen.cboExchangeBooktype.IsEnabled = false;
						notionalScreen.txtAccCode.IsReadOnly = true;
						notionalScreen.layoutGroup2.Visibility = notionalScreen.layoutGroup22.Visibility = Visibility.Collapsed;
						notionalScreen.objNotPrfLossFilterCriteria.CashString = cashFilter;
						notionalScreen.objNotPrfLossFilterCriteria.FoString = foFilter;
						notionalScreen.RefreshClick();
						AddTabItem(notionalScreen, tabTitle);
					}
					else if (e.HitInfo.Column.FieldName == "CSCRIPNAME")
					{
						// The scrip and buyer branches build the notional screen before checking
						// the code, so an empty code returns after the screen has been created but
						// before it is shown.
						NotionalProfitLossDerScreen notionalScreen = new NotionalProfitLossDerScreen("Notional P&L(SL)", true);
						if (string.IsNullOrEmpty(selectedRow.CSCRIPCODE)) return;
						tabTitle = "Notional P&L(Sc)";
						notionalScreen.txtAccCode.ItemsSource = null;
						notionalScreen.txtAccCode.DisplayMember = null;
						notionalScreen.objNotPrfLossFilterCriteria.OOWNCODE = selectedRow.CSCRIPCODE;
						notionalScreen.objNotPrfLossFilterCriteria.FIBSACCT = selectedRow.CSCRIPNAME;
						notionalScreen.objNotPrfLossFilterCriteria.TransactionDate = dtFromDate.DateTime;
						notionalScreen.objNotPrfLossFilterCriteria.ExchangeBookType = cboExchangeBooktype.Text;
						notionalScreen.txtAccCode.Text = selectedRow.CSCRIPCODE;
						notionalScreen.dtTransaction.IsEnabled = notionalScreen.cboExchangeBooktype.IsEnabled = false;
						notionalScreen.txtAccCode.IsReadOnly = true;
						notionalScreen.layoutGroup2.Visibility = notionalScreen.layoutGroup22.Visibility = Visibility.Collapsed;
						notionalScreen.objNotPrfLossFilterCriteria.CashString = cashFilter;
						notionalScreen.objNotPrfLossFilterCriteria.FoString = foFilter;
						notionalScreen.RefreshClick();
						DXTabItem scripTab = AddTabItem(notionalScreen, tabTitle);
					}
					else if (e.HitInfo.Column.FieldName == "CBUYERCLIENTNAME")
					{
						NotionalProfitLossDerScreen notionalScreen = new NotionalProfitLossDerScreen(selectedRow.NBUYINDICATOR == 1 ? "BUYER" : "SELLER", true);
						if (string.IsNullOrEmpty(selectedRow.CBUYERCODE)) return;
						if (selectedRow.NBUYINDICATOR == 1)
						{
							tabTitle = "Notional P&L(B)";
							notionalScreen.FormType = FormTypeName.NotionalPLBuyer;
							notionalScreen.cboExchangeBooktype.Text = cboExchangeBooktype.Text;
						}
						else tabTitle = "Notional P&L(S)";
						notionalScreen.txtAccCode.ItemsSource = null;
						notionalScreen.txtAccCode.DisplayMember = null;
						notionalScreen.objNotPrfLossFilterCriteria.OOWNCODE = selectedRow.CBUYERCODE;
						notionalScreen.objNotPrfLossFilterCriteria.FIBSACCT = selectedRow.CBUYERCLIENTNAME;
						notionalScreen.objNotPrfLossFilterCriteria.TransactionDate = dtFromDate.DateTime;
						notionalScreen.objNotPrfLossFilterCriteria.ExchangeBookType = cboExchangeBooktype.Text;
						notionalScreen.txtAccCode.Text = selectedRow.CBUYERCODE;
						notionalScreen.lcClientCode = selectedRow.CBUYERCODE;
						notionalScreen.lcClientName = selectedRow.CBUYERCLIENTNAME;
						notionalScreen.dtTransaction.IsEnabled = notionalScreen.cboExchangeBooktype.IsEnabled = false;
						notionalScreen.txtAccCode.IsReadOnly = true;
						notionalScreen.layoutGroup2.Visibility = notionalScreen.layoutGroup22.Visibility = Visibility.Collapsed;
						notionalScreen.objNotPrfLossFilterCriteria.CashString = cashFilter;
						notionalScreen.objNotPrfLossFilterCriteria.FoString = foFilter;
						notionalScreen.RefreshClick();
						AddTabItem(notionalScreen, tabTitle);
					}
				}

			}
		}
		#region other functions

		/// <summary>
		/// Ignoring dates disables both date pickers; the checkbox state itself is what the BANK
		/// PFTCNF load and print send to the service.
		/// </summary>
		void chkIgnoreDt_Checked(object sender, RoutedEventArgs e)
		{
			dtFromDate.IsEnabled = false;
			dtToDate.IsEnabled = false;
		}

		void chkIgnoreDt_Unchecked(object sender, RoutedEventArgs e)
		{
			dtFromDate.IsEnabled = true;
			dtToDate.IsEnabled = true;
		}

		#endregion

		#region Client Search

		/// <summary>
		/// Opens a fresh modal search window in client mode, replacing the one built by the
		/// constructor, with the client column set generated before it is shown.
		/// </summary>
		private void ctxtClientCode_DefaultButtonClick(object sender, RoutedEventArgs e)
		{
			searchMode = 1;
			searchWindow = new LDSearchWindow();
			searchWindow.RadioButtonChecked += new EventHandler(mClientSearch_RadioButtonChecked);
			searchWindow.SearchDone += new AppControls.LDSearchWindow.WorkDoneEventHandler(searchWindow_SearchDone);
			searchWindow.Closed += new EventHandler(mClientSearch_Closed);
			ClientGridColumnGenerator();
			searchWindow.ShowDialog();
			// The title is assigned after ShowDialog returns.
			searchWindow.Title = "IZI Search";
		}

		/// <summary>
		/// SearchDone is removed and added again, so one subscription stays in place while the
		/// radio-button subscription is dropped, and the window's rows are cleared.
		/// </summary>
		void mClientSearch_Closed(object sender, EventArgs e)
		{
			searchWindow.SearchDone -= new AppControls.LDSearchWindow.WorkDoneEventHandler(searchWindow_SearchDone);
			searchWindow.RadioButtonChecked -= new EventHandler(mClientSearch_RadioButtonChecked);
			searchWindow.SearchDone += new AppControls.LDSearchWindow.WorkDoneEventHandler(searchWindow_SearchDone);
			searchWindow.ItemsSource = string.Empty;
		}

		/// <summary>
		/// On completion the selected grid row is read as a client in mode 1 and as a scrip
		/// otherwise, and its code and name are copied into the matching pair of text boxes; a
		/// selection of the wrong type leaves both boxes unchanged.
		/// </summary>
		private void searchWindow_SearchDone(bool searchCompleted)
		{
			if (searchCompleted)
			{
				if (searchMode == 1)
				{
					Model.getClientlisttable client = searchWindow.TableView.DataControl.SelectedItem as Model.getClientlisttable;
					if (client != null)
					{
						ctxtClientCode.Text = client.OOWNCODE;
						txtClientName.Text = client.FIBSACCT;
					}
				}
				else
				{
					Model.GetClientScripCompany scrip = searchWindow.TableView.DataControl.SelectedItem as Model.GetClientScripCompany;
					if (scrip != null)
					{
						ctxtScripCode.Text = scrip.OOWNCODE;
						txtScripName.Text = scrip.FIBSACCT;
					}
				}
				searchWindow.Hide();
				searchWindow.DataContext = null;
				searchCompleted = false;
			}
		}

		/// <summary>
		/// Looks up the name for a typed client code; each lost-focus creates a new client with its
		/// own anonymous handler, which shows the first SEARCHNAME or blanks the name when the
		/// lookup returns no rows.
		/// </summary>
		private void ctxtClientCode_LostFocus(object sender, RoutedEventArgs e)
		{
			if (!string.IsNullOrWhiteSpace(ctxtClientCode.Text))
			{
				reportClient = ServiceFactory.CreateMainReportClient();
				reportClient.GetClientScripnNameCompleted += delegate (object src, GetClientScripnNameCompletedEventArgs ex)
				{
					clientNameContainers = null;
					columnGenerator.GridControl.ShowLoadingPanel = false;
					if (DeCompressor.ErrorHandle(ex.Error, "") && DeCompressor.Execute(ex.Result, out clientNameContainers))
					{
						clientScripNames = DeCompressor.Execute<List<GetClientScripName>>(clientNameContainers[0].ListItem);
						if (clientScripNames.Count() > 0)
						{
							txtClientName.Text = clientScripNames[0].SEARCHNAME;
						}
						else
						{
							txtClientName.Text = "";
						}
					}
				};
				reportClient.GetClientScripnNameAsync("GetClientScripNameDer", this.ctxtClientCode.Text);
			}
		}

		#endregion

		#region Scrip Search

		/// <summary>
		/// The six pipe-separated lists are read position by position, so entry i of each list
		/// describes one column: "CLIENT NAME" binds FIBSACCT at width 160. The grid filter is
		/// cleared so a filter from an earlier search does not hide the new rows.
		/// </summary>
		public void ClientGridColumnGenerator()
		{
			try
			{
				searchWindow.Columns.Clear(); searchWindow.GridControl.FilterString = string.Empty;
				string wGridColumnHeaders = "UCC CODE|CLIENT NAME|MOB1|MOB2|PAN NO|EMAIL";
				string wGridColumnFieldNames = "OOWNCODE|FIBSACCT|MOBILE|MOBILE2|CPANNO|CEMAIL";
				string wColumnWidth = "100|160|80|80|80|150";
				string wColumnMaxWidth = "0|0|0|0|0|0";
				string wVisibleIndex = "0|1|2|3|4|5";
				string wColumnType = "1|1|1|1|1|1";
				columnGenerator.Generate(wGridColumnHeaders, wGridColumnFieldNames,
							wColumnWidth, wColumnMaxWidth, wVisibleIndex, wColumnType, searchWindow.GridControl, "");
			}
			catch (Exception ex)
			{
				LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
			}
		}
		/// <summary>
		/// Same layout as the client columns with five positions: "SCRIP NAME" binds FIBSACCT at
		/// width 250, and the fourth column, CONTRACT DATE, is the only one whose type entry
		/// differs from the rest.
		/// </summary>
		public void ScripGridColumnGenerator()
		{
			try
			{
				searchWindow.Columns.Clear(); searchWindow.GridControl.FilterString = string.Empty;
				string wGridColumnHeaders = "SCRIP CODE|SCRIP NAME|EXCHANGE|CONTRACT DATE|VALUE";
				string wGridColumnFieldNames = "OOWNCODE|FIBSACCT|EXCHCODE|CONTDATE|VALLAN";
				string wColumnWidth = "90|250|75|90|90";
				string wColumnMaxWidth = "0|0|0|0|0";
				string wVisibleIndex = "0|1|2|3|4";
				string wColumnType = "1|1|1|2|1";
				columnGenerator.Generate(wGridColumnHeaders, wGridColumnFieldNames,
							wColumnWidth, wColumnMaxWidth, wVisibleIndex, wColumnType, searchWindow.GridControl, "");
			}
			catch (Exception ex)
			{
				LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Same lookup as the client-code box, with the scrip code and the scrip name box.
		/// </summary>
		private void ctxtScripCode_LostFocus(object sender, RoutedEventArgs e)
		{
			if (!string.IsNullOrWhiteSpace(ctxtScripCode.Text))
			{
				reportClient = ServiceFactory.CreateMainReportClient();
				reportClient.GetClientScripnNameCompleted += delegate (object src, GetClientScripnNameCompletedEventArgs ex)
				{
					clientNameContainers = null;
					columnGenerator.GridControl.ShowLoadingPanel = false;
					if (DeCompressor.ErrorHandle(ex.Error, "") && DeCompressor.Execute(ex.Result, out clientNameContainers))
					{
						clientScripNames = DeCompressor.Execute<List<GetClientScripName>>(clientNameContainers[0].ListItem);
						if (clientScripNames.Count() > 0)
						{
							txtScripName.Text = clientScripNames[0].SEARCHNAME;
						}
						else
						{
							txtScripName.Text = "";
						}
					}
				};
				reportClient.GetClientScripnNameAsync("GetClientScripNameDer", this.ctxtScripCode.Text);
			}
		}

		/// <summary>
		/// Same as the client search button but in scrip mode, with the scrip column set.
		/// </summary>
		private void ctxtScripCode_DefaultButtonClick(object sender, RoutedEventArgs e)
		{
			searchMode = 2;
			searchWindow = new LDSearchWindow();
			searchWindow.RadioButtonChecked += new EventHandler(mClientSearch_RadioButtonChecked);
			searchWindow.SearchDone += new AppControls.LDSearchWindow.WorkDoneEventHandler(searchWindow_SearchDone);
			searchWindow.Closed += new EventHandler(mClientSearch_Closed);
			ScripGridColumnGenerator();
			searchWindow.ShowDialog();
			searchWindow.Title = "IZI Search";
		}

		/// <summary>
		/// Runs when a radio button in the search window is checked; its Content text picks the
		/// filter (no content counts as ALL), and the columns are regenerated before the query is
		/// sent.
		/// </summary>
		void mClientSearch_RadioButtonChecked(object sender, EventArgs e)
		{
			reportClient = ServiceFactory.CreateMainReportClient();
			int nMode = 58;
			int nIsLocal = 0;
			if (searchMode == 1)
			{
				ClientGridColumnGenerator();
			}
			else
			{
				ScripGridColumnGenerator();
			}
			string lfiltrCondn = "";
			string lClicked = "";
			if ((sender as ContentControl).Content != null)
			{
				lClicked = (sender as ContentControl).Content.ToString();
			}
			else
			{
				lClicked = "ALL";
			}
			if (searchMode == 1)
			{
				// In client mode ACTIVE sends nothing; ALL allows NSTATUS 0 or 1, SUSPENDED
				// selects NSTATUS 2, and any other label is compared with CSTATUS, so a label X
				// gives " CSTATUS = 'X'  ".
				if (lClicked != "INACTIVE" && lClicked != "ACTIVE")
				{
					if (lClicked == "ALL")
						lfiltrCondn = " (NSTATUS = 0 OR NSTATUS = 1) ";
					else if (lClicked == "SUSPENDED")
						lfiltrCondn = " NSTATUS = 2 ";
					else
						lfiltrCondn = " CSTATUS = '" + lClicked + "'  ";

					reportClient.getClientlisttableOTPCompleted += new EventHandler<getClientlisttableOTPCompletedEventArgs>(_MainReportProxy_getClientlisttableOTPCompleted);
					reportClient.getClientlisttableOTPAsync(nMode, nIsLocal, string.Empty, string.Empty, lfiltrCondn, "", "", "EXCEPTE_MOBILE");
					searchWindow.GridControl.ShowLoadingPanel = true;
				}
				// INACTIVE sends the query with the filter condition still at its initial value.
				if (lClicked == "INACTIVE")
				{
					reportClient.getClientlisttableOTPCompleted += new EventHandler<getClientlisttableOTPCompletedEventArgs>(_MainReportProxy_getClientlisttableOTPCompleted);
					reportClient.getClientlisttableOTPAsync(nMode, nIsLocal, string.Empty, string.Empty, lfiltrCondn, "", "", "EXCEPTE_MOBILE");
					searchWindow.GridControl.ShowLoadingPanel = true;
				}
			}
			else
			{
				// In scrip mode any label other than ALL, SUSPENDED, ACTIVE or INACTIVE becomes a
				// book-type condition, so a label X gives "AND CBOOKTYPE = 'X'  ".
				if (lClicked != "INACTIVE" && lClicked != "ACTIVE")
				{
					if (lClicked == "ALL")
						lfiltrCondn = "";
					else if (lClicked == "SUSPENDED")
						lfiltrCondn = "";
					else
						lfiltrCondn = "AND CBOOKTYPE = '" + lClicked + "'  ";

					reportClient = ServiceFactory.CreateMainReportClient();
					reportClient.getClientScripCompanyCompleted += new EventHandler<getClientScripCompanyCompletedEventArgs>(_MainReportProxy_getClientScripCompanyCompleted);
					reportClient.getClientScripCompanyAsync(lfiltrCondn, "", "EXCEPTE_MOBILE");
					searchWindow.GridControl.ShowLoadingPanel = true;
				}
				if (lClicked == "INACTIVE")
				{
					reportClient.getClientScripCompanyCompleted += new EventHandler<getClientScripCompanyCompletedEventArgs>(_MainReportProxy_getClientScripCompanyCompleted);
					reportClient.getClientScripCompanyAsync(lfiltrCondn, "", "EXCEPTE_MOBILE");
					searchWindow.GridControl.ShowLoadingPanel = true;
				}

			}
		}

		/// <summary>
		/// Scrip search reply: it acts only on replies tagged "EXCEPTE_MOBILE" and binds the rows
		/// with duplicates removed, sorted by name.
		/// </summary>
		private void _MainReportProxy_getClientScripCompanyCompleted(object sender, getClientScripCompanyCompletedEventArgs e)
		{
			try
			{
				IsLoading = false;
				List<ListContainer> containers = null;
				if (DeCompressor.ErrorHandle(e.Error, "") && DeCompressor.Execute(e.Result, out containers))
				{
					List<GetClientScripCompany> scrips = DeCompressor.Execute<List<GetClientScripCompany>>(containers[0].ListItem);
					if (Convert.ToString(e.UserState) == "EXCEPTE_MOBILE")
					{
						searchWindow.Columns.Clear();
						ScripGridColumnGenerator();
						if (scrips.Count > 0)
						{
							searchWindow.ItemsSource = scrips.Distinct().OrderBy((GetClientScripCompany item) => item.FIBSACCT).ToList();
						}
						else
						{
							MyMessageBox msg = MyMessageHelper.ShowMessage("Sorry No Records for Expression.", "IZI Search", null);

						}
						searchWindow.GridControl.ShowLoadingPanel = false;
					}
				}
			}
			catch (Exception ex)
			{
				IsLoading = false;
				LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Client search reply: in client mode it binds client rows sorted by name, and in any
		/// other mode it unpacks the reply as scrip rows and binds those instead.
		/// </summary>
		private void _MainReportProxy_getClientlisttableOTPCompleted(object sender, getClientlisttableOTPCompletedEventArgs e)
		{
			try
			{
				IsLoading = false;
				List<ListContainer> containers = null;
				if (searchMode == 1)
				{
					if (DeCompressor.ErrorHandle(e.Error, "") && DeCompressor.Execute(e.Result, out containers))
					{
						List<Model.getClientlisttable> clients = DeCompressor.Execute<List<Model.getClientlisttable>>(containers[0].ListItem);
						if (Convert.ToString(e.UserState) == "EXCEPTE_MOBILE")
						{
							if (clients.Count > 0)
							{
								if (searchMode == 1)
								{
									searchWindow.ItemsSource = clients.Distinct().OrderBy((Model.getClientlisttable item) => item.FIBSACCT).ToList();
								}
							}
							else
							{
								if (searchMode == 1)
								{
									searchWindow.ItemsSource = null;
								}
								MyMessageBox msg = MyMessageHelper.ShowMessage("Sorry No Records for Expression.", "IZI Search", null);
							}
							if (searchMode == 1) searchWindow.GridControl.ShowLoadingPanel = false;
						}
					}
				}
				else
				{
					if (DeCompressor.ErrorHandle(e.Error, "") && DeCompressor.Execute(e.Result, out containers))
					{
						List<GetClientScripCompany> scrips = DeCompressor.Execute<List<GetClientScripCompany>>(containers[0].ListItem);
						if (Convert.ToString(e.UserState) == "EXCEPTE_MOBILE")
						{
							searchWindow.Columns.Clear();
							ScripGridColumnGenerator();
							if (scrips != null && scrips.Count > 0)
							{
								searchWindow.ItemsSource = scrips.Distinct().OrderBy((GetClientScripCompany item) => item.FIBSACCT).ToList();
							}
							else
							{
								MyMessageBox msg = MyMessageHelper.ShowMessage("Sorry No Records for Expression.", "IZI Search", null);

							}
							searchWindow.GridControl.ShowLoadingPanel = false;
						}
					}
				}
			}
			catch (Exception ex)
			{
				IsLoading = false;
				LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
			}
		}
		#endregion

		#region Print and Export
		/// <summary>
		/// CHAT prints through the message-board report service; the other option types open a
		/// print-option dialog, but only DOS and BANK PFTCNF get it, and the rest see an error
		/// message.
		/// </summary>
		private void PrintReport()
		{
			string lfilterHeaderText = string.Empty;
			if (optionType == "CHAT")
			{
				if (dtFromDate.DateTime > dtToDate.DateTime)
				{
					MyMessageBox msg = MyMessageHelper.ShowMessage("From Date should be less than or equal to To Date", "Report", (Control)dtFromDate);
					return;
				}
				reportDataClient = ServiceFactory.CreateReportDataClient();
				reportDataClient.MessageBoardReportCompleted += new EventHandler<ReportDataProxy.MessageBoardReportCompletedEventArgs>(mWindowRep_MessageBoardReportCompleted);
				reportDataClient.MessageBoardReportAsync(dtFromDate.DateTime, dtToDate.DateTime);
				base.ShowTimer = true;
			}
			else
			{
				if (optionType == "DOS")
				{
					reportTitle = "Daily Order Statement";
					lfilterHeaderText = "";
				}
				if (optionType == "FUTURE")
				{
					reportTitle = "Future Statement";
					lfilterHeaderText = "";
				}
				if (optionType == "PRW")
				{
					reportTitle = "Profit with Order";
					lfilterHeaderText = "";
				}
				if (optionType == "BANK PFTCNF")
				{
					reportTitle = "Contract Note Printing";
					lfilterHeaderText = "";
				}

				printWindow = new MyDxWindow();
				printWindow.Top = printWindow.Left = 0;
				printWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
				printWindow.ResizeMode = ResizeMode.NoResize;
				printWindow.SizeToContent = SizeToContent.WidthAndHeight;
				printWindow.Title = reportTitle + " Print";

				usrPrintOption = new BillPrintOption();
				usrPrintOption.Loaded += new RoutedEventHandler(usrPrintOption_Loaded);
				usrPrintOption.CaptionTxt.Text = lfilterHeaderText;
				if (optionType == "DOS" || optionType == "BANK PFTCNF")
				{
					usrPrintOption.lgCompany.Visibility = Visibility.Collapsed;
					usrPrintOption.lgClient.Visibility = Visibility.Collapsed;
					usrPrintOption.lgSorting.Visibility = Visibility.Collapsed;
					usrPrintOption.Height = 130;
					usrPrintOption.Width = 630;
					usrPrintOption.OkClickEvent += new EventHandler(usrPrintOption_OkClickEvent);
					printWindow.Closed += new EventHandler(dxBillPrint_Closed);
					printWindow.Content = usrPrintOption;
					printWindow._CurrActionControl = usrPrintOption.ctrlAction;
					printWindow.Width = 630;

					// The focus call is queued before ShowDialog, so it runs once the modal
					// window's message loop is processing.
					Dispatcher.BeginInvoke(new Action(() =>
					{
						this.usrPrintOption.ccboOutput.Focus();
					}));

					// The dialog is modal; the chosen options come back through
					// usrPrintOption_OkClickEvent.
					Nullable<bool> dialogResult = printWindow.ShowDialog();
				}
				else
				{
					var w = MyMessageHelper.ShowError("Print is not available for this report.");
				}
			}
		}
		/// <summary>
		/// Fills the output combo from the "ComboFill" resource, leaving out the export-to-PDF
		/// option.
		/// </summary>
		private void usrPrintOption_Loaded(object sender, RoutedEventArgs e)
		{
			usrPrintOption.ccboOutput.ItemsSource = (from item in (usrPrintOption.Resources["ComboFill"] as PrintComboSC).PrintOutputSC
								   select item).Where((Model.ComboBoxData item) => item.CValueMember != PrintOutputSC.ExportToPDF.ToString()).ToList();
			var operation = this.Dispatcher.BeginInvoke(new Action(() =>
			{
				this.usrPrintOption.ccboOutput.Focus();
			}));
		}

		/// <summary>
		/// Builds a message-board preview whose output type and date range are passed as hidden
		/// parameters, then opens it in a new tab.
		/// </summary>
		void mWindowRep_MessageBoardReportCompleted(object sender, ReportDataProxy.MessageBoardReportCompletedEventArgs e)
		{
			reportDataClient.MessageBoardReportCompleted -= new EventHandler<ReportDataProxy.MessageBoardReportCompletedEventArgs>(mWindowRep_MessageBoardReportCompleted);
			base.ShowTimer = false;
			if (e.Error != null || e.Result != null)
			{
				if (DeCompressor.ErrorHandle(this, e.Error, ""))
				{
					string n_OutputType = e.p_OutputType;
					ReportPreviewModel previewModel = new ReportPreviewModel
					{
						ReportName = "getMessageBoardReport",
						ServiceClientFactory = ReportServiceFactory.Instance
					};
					previewModel.Parameters["nOutputtype"].Value = n_OutputType;
					previewModel.Parameters["nOutputtype"].Visible = false;

					previewModel.Parameters["pFromDate"].Value = dtFromDate.DateTime.ToString("dd/MM/yyyy");
					previewModel.Parameters["pFromDate"].Visible = false;

					previewModel.Parameters["pToDate"].Value = dtToDate.DateTime.ToString("dd/MM/yyyy");
					previewModel.Parameters["pToDate"].Visible = false;

					ShowReportPreview(previewModel, "Message Board");
				}
			}
			else
			{
				MyMessageHelper.ShowMessage("No data available for the selected date range", "Report", (Control)dtFromDate);
			}
		}

		/// <summary>
		/// Clearing the reference lets Dispose skip a window that is already closed.
		/// </summary>
		private void dxBillPrint_Closed(object sender, EventArgs e)
		{
			printWindow = null;
		}
		/// <summary>
		/// The sender must be a PrintOptionsSC or the cast throws. The window closes first, then
		/// the request is sent; _ExchangeBookType equals the output index for 0 and 1, so 0 gives 0
		/// and 3 gives 1.
		/// </summary>
		void usrPrintOption_OkClickEvent(object sender, EventArgs e)
		{
			printOptions = (Model.PrintOptionsSC)sender;
			usrPrintOption = null; printWindow.Content = null;
			printWindow.Close();
			base.ShowTimer = true;
			int isIgnoreDates = 0;
			int _ExchangeBookType = 1;
			if (printOptions.OutputIndex != 0 && printOptions.OutputIndex != 1)
				_ExchangeBookType = 1;
			else _ExchangeBookType = System.Convert.ToInt32(printOptions.OutputIndex);
			// BANK PFTCNF sends the code boxes, the to date as an as-on string, the status index
			// as text and the ignore-dates flag, and the reply arrives in
			// mClient_getDosSaudaregisterCompleted.
			if (optionType == "BANK PFTCNF")
			{
				int nIsLocal = 1;
				string asOnDate = dtToDate.DateTime.ToString("dd/MM/yyyy");
				string strContractNo = string.IsNullOrWhiteSpace(ctxtClientCode.Text) ? "" : ctxtClientCode.Text;
				string strOrderNumber = string.IsNullOrWhiteSpace(ctxtScripCode.Text) ? "" : ctxtScripCode.Text;
				string nPurpose = Convert.ToString(cboStatus.SelectedIndex);
				isIgnoreDates = chkIgnoreDt.IsChecked.GetValueOrDefault() ? 1 : 0;
				base.IsLoading = true;

				mainReportClient = ServiceFactory.CreateMainReportClient();
				mainReportClient.getDosSaudaregisterCompleted += new EventHandler<getDosSaudaregisterCompletedEventArgs>(mClient_getDosSaudaregisterCompleted);
				mainReportClient.getDosSaudaregisterAsync(nIsLocal, strContractNo, strOrderNumber, dtFromDate.DateTime, asOnDate,
												nPurpose, printOptions.OutputIndex, _ExchangeBookType, printOptions.cFileName, optionType, isIgnoreDates);
			}
			else
			{
				// The other option types need an exchange selection; output index 2 goes to the
				// report data service for a preview, and every other index goes to the main report
				// service, whose reply prints the returned file.
				if (!string.IsNullOrEmpty(cboExchangeBooktype.Text))
				{
					if (printOptions.OutputIndex != 2)
					{
						mainReportClient = ServiceFactory.CreateMainReportClient();
						mainReportClient.getDosSaudaregisterCompleted += new EventHandler<getDosSaudaregisterCompletedEventArgs>(mClient_getDosSaudaregisterCompleted);
						mainReportClient.getDosSaudaregisterAsync(1, GetSettlementFilter("FU"), GetSettlementFilter("DR"), dtFromDate.DateTime, cboExchangeBooktype.Text, cboTransactionType.Text, printOptions.OutputIndex, _ExchangeBookType, printOptions.cFileName, optionType, isIgnoreDates);
					}
					else
					{
						reportDataClient = ServiceFactory.CreateReportDataClient();
						reportDataClient.getDosSaudaregisterCompleted += new EventHandler<ReportDataProxy.getDosSaudaregisterCompletedEventArgs>(mWindowRep_getDosSaudaregisterCompleted);
						reportDataClient.getDosSaudaregisterAsync(1, GetSettlementFilter("FU"), GetSettlementFilter("DR"), dtFromDate.DateTime, cboExchangeBooktype.Text, cboTransactionType.Text, printOptions.OutputIndex, _ExchangeBookType, printOptions.cFileName, optionType, isIgnoreDates);
					}
				}
				else
				{
					base.ShowTimer = false;
					MyMessageBox msg = MyMessageHelper.ShowMessage("Select ONE Exchange", "Report", (Control)dtFromDate);
				}
			}
		}

		/// <summary>
		/// The tab title counts tabs before the new one is added, so with 2 tabs open and the name
		/// "DOS" it reads "DOS Report 2"; documentPreview then points at this latest preview.
		/// </summary>
		void ShowReportPreview(ReportPreviewModel previewModel, string reportName)
		{
			documentPreview = new DocumentPreview();
			documentPreview.Model = previewModel;
			previewModel.CreateDocument();
			DXTabItem previewTab = AddTabItem(documentPreview, string.Format(reportName + " Report {0}", TabControl.Items.Count));
		}

		/// <summary>
		/// Preview reply for the non-BANK print path: the company, financial year, address, as-on
		/// date, instrument type and report type are passed as hidden report parameters, and the
		/// tab is titled DOS whatever the option type.
		/// </summary>
		void mWindowRep_getDosSaudaregisterCompleted(object sender, ReportDataProxy.getDosSaudaregisterCompletedEventArgs e)
		{
			reportDataClient.getDosSaudaregisterCompleted -= new EventHandler<ReportDataProxy.getDosSaudaregisterCompletedEventArgs>(mWindowRep_getDosSaudaregisterCompleted);
			base.ShowTimer = false;
			if (DeCompressor.ErrorHandle(this, e.Error, "") && e.Result != null)
			{
				string n_OutputType = e.p_OutputType;
				ReportPreviewModel previewModel = new ReportPreviewModel
				{
					ReportName = "getTransactionHistory",
					ServiceClientFactory = ReportServiceFactory.Instance
				};

				previewModel.Parameters["nOutputtype"].Value = n_OutputType;
				previewModel.Parameters["nOutputtype"].Visible = false;

				previewModel.Parameters["pCompanyName"].Value = CurrentCompany.Companyname;
				previewModel.Parameters["pCompanyName"].Visible = false;

				previewModel.Parameters["pFinancialYear"].Value = CurrentCompany.FinancialYear;
				previewModel.Parameters["pFinancialYear"].Visible = false;

				previewModel.Parameters["pCompanyAddress"].Value = CurrentCompany.address1 + " ," + CurrentCompany.address2;
				previewModel.Parameters["pCompanyAddress"].Visible = false;

				previewModel.Parameters["pAsOnDate"].Value = dtFromDate.DateTime.ToString("dd/MM/yyyy");
				previewModel.Parameters["pAsOnDate"].Visible = false;

				previewModel.Parameters["pInstType"].Value = cboTransactionType.Text;
				previewModel.Parameters["pInstType"].Visible = false;

				previewModel.Parameters["pReportType"].Value = cboExchangeBooktype.Text;
				previewModel.Parameters["pReportType"].Visible = false;

				previewModel.Parameters["pTrType"].Value = "";

				ShowReportPreview(previewModel, "DOS");
			}
			else
			{
				MyMessageBox msg = MyMessageHelper.ShowMessage("No data available for the selected date range", "Report", (Control)dtFromDate);
			}
		}
		#endregion
	}
}
