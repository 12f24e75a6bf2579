/*
 * Shows a popup grid of records related to one row that a caller passes in, which is a notional
 * profit/loss row, a transaction row or a delivery-status row. Each constructor sets exactly one
 * of the three entity fields, copies its client and scrip codes, binds it as the layout's data
 * context, wires the action bar, lays out the grid columns and then calls GetDefaultData.
 * GetDefaultData picks a request-type number from the entity kind and FormType, starts one async
 * service query and subscribes the matching completion handler. That handler decompresses the
 * result into a list field and binds it to the grid, sorted by ClientName. The same non-null
 * entity field later decides the export file name, and refresh reruns the same query.
 */
using A;
using AppControls;
using DevExpress.Xpf.LayoutControl;
using FenraTo.QueryDataProxy;
using Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Input;

namespace FenraTo.CustomControl
{
	public partial class NotionalTxnPopup : BaseControl, IBaseControl
	{
		#region Class Level Variables
		/// <summary>
		/// Set only by the first constructor. When non-null, GetDefaultData and ExportGridToExcel
		/// take their first branch, which queries transactions.
		/// </summary>
		NotionalProfitLossDerEntity indataentity = null;
		UltimateStatusDeliveryEntity indeliveryentity = null;

		/// <summary>
		/// Filled through the out parameter of DeCompressor.Execute in the completion handlers, and
		/// replaced on every refresh.
		/// </summary>
		List<TransactionEntity> _objTransactionList = null;
		List<NotionalProfitLossDerEntity> _objNotionalProfitLossDerEntityList = null;
		List<UltimateStatusDeliveryEntity> _objUltimateStatusDeliveryEntityList = null;

		/// <summary>
		/// Holds the caller's own criteria object, because the class type is assigned by reference.
		/// The FO branch of GetDefaultData rewrites its CashString and FoString in place. It stays
		/// null in the delivery-row constructor.
		/// </summary>
		NotionalPrfLossFilterCriteria objNotionalPrfLossFilterCriteria = null;
		UltimateStatusDeliveryCriteria inUltimateStatusDeliveryCriteria = null;
		TransactionEntity inTranEntity = null;
		string _clientCode;
		string _scripCode;
		FormTypeName _formType;
		#endregion

		#region FormEvents
        /// <summary>
        /// Rows for the shortcut-key panel, filled once by shortcut() in each constructor, so the
        /// list holds two rows.
        /// </summary>
        List<tbllds> buyrow = new List<tbllds>();
        /// <summary>
        /// The order matters. InitializeComponent must run before actionControl or layoutMain are
        /// touched. FormType must be set before FormatControls and FormatGridControlColumns, which
        /// branch on it. GetDefaultData runs last because it reads the codes and criteria set
        /// above. A null entity throws at the ClientCode line.
        /// </summary>
        public NotionalTxnPopup(NotionalProfitLossDerEntity _objNotionalProfitLossDerEntity, NotionalPrfLossFilterCriteria _objNotionalPrfLossFilterCriteria, FormTypeName _FormType)
		{
			this.InitializeComponent();
			_CurrActionControl = actionControl;
            shortcut();
			indataentity = _objNotionalProfitLossDerEntity;
			objNotionalPrfLossFilterCriteria = _objNotionalPrfLossFilterCriteria;
			FormType = _FormType;
			ClientCode = indataentity.ClientCode;
			ScripCode = indataentity.ScripCode;
			layoutMain.DataContext = indataentity;
			RegisterActionControlEvents();
			FormatControls();
			FormatGridControlColumns();
			GetDefaultData();
		}
		/// <summary>
		/// A transaction row opens the notional profit/loss query, using the second column layout.
		/// </summary>
		public NotionalTxnPopup(TransactionEntity _objTransactionEntity, NotionalPrfLossFilterCriteria _objNotionalPrfLossFilterCriteria, FormTypeName _FormType)
		{
			this.InitializeComponent();
			_CurrActionControl = actionControl;
            shortcut();
			inTranEntity = _objTransactionEntity;
			objNotionalPrfLossFilterCriteria = _objNotionalPrfLossFilterCriteria;
			FormType = _FormType;
			ClientCode = inTranEntity.ClientCode;
			ScripCode = inTranEntity.ScripCode;
			layoutMain.DataContext = inTranEntity;
			RegisterActionControlEvents();
			FormatControls();
			FormatGridControlColumns2();
			GetDefaultData();
		}

		/// <summary>
		/// A delivery row uses its own criteria type. The delivery branch of GetDefaultData reads
		/// only inUltimateStatusDeliveryCriteria, so the null notional criteria is never read on
		/// this path.
		/// </summary>
		public NotionalTxnPopup(UltimateStatusDeliveryEntity _objUltimateStatusDerEntity, UltimateStatusDeliveryCriteria _objUltimateStatusDeliveryCriteria, FormTypeName _FormType)
		{
			this.InitializeComponent();
			_CurrActionControl = actionControl;
            shortcut();
			indeliveryentity = _objUltimateStatusDerEntity;
			inUltimateStatusDeliveryCriteria = _objUltimateStatusDeliveryCriteria;
			FormType = _FormType;
			ClientCode = indeliveryentity.ClientCode;
			ScripCode = indeliveryentity.ScripCode;
			layoutMain.DataContext = indeliveryentity;
			RegisterActionControlEvents();
			FormatControls();
			FormatGridControlColumns2();
			GetDefaultData();
		}

        #endregion

		#region Class Level Properties
		/// <summary>
		/// Read by FormatControls, both column layouts, GetDefaultData, the notional-result handler
		/// and the export branches.
		/// </summary>
		public FormTypeName FormType
		{
			get { return _formType; }
			set { _formType = value; }
		}
		/// <summary>
		/// Copied from the entity at construction and passed to every query. The notional-result
		/// handler also matches on it for SPOT.
		/// </summary>
		public string ClientCode
		{
			get { return _clientCode; }
			set { _clientCode = value; }
		}
		/// <summary>
		/// Sent to the transaction and delivery queries. The notional-result handler matches on it
		/// for Cash and FO.
		/// </summary>
		public string ScripCode
		{
			get { return _scripCode; }
			set { _scripCode = value; }
		}
        #endregion

		#region ControlEvents
		/// <summary>
		/// Only the K key is handled: it hides the shortcut panel that DisplayShortCutKeys shows.
		/// Exceptions are logged with the method name instead of being thrown on.
		/// </summary>
		private void Form_Keydown(object sender, KeyEventArgs e)
		{
			try
			{
				switch (e.Key)
				{
					case Key.K:
                        base.ShowShortcutKeyInfo = false;
						break;
				}
			}
			catch (Exception objException)
			{
				FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(objException.Message, objException.StackTrace, MethodBase.GetCurrentMethod().Name);
			}
		}
        /// <summary>
        /// Reached through actionControl.InfoFunc, wired in RegisterActionControlEvents.
        /// </summary>
        private void DisplayShortCutKeys() // shortkeys
        {
            base.ShowShortcutKeyInfo = true;
        }

		/// <summary>
		/// Each call creates a fresh service client in GetDefaultData, so the grid's ItemsSource is
		/// replaced when the new result arrives.
		/// </summary>
		private void RefreshData()
		{
			GetDefaultData();
		}
		/// <summary>
		/// Starts from a format template filled with strClient, UqID and the company's financial
		/// year. When strClient equals the key ExportGridToExcel passes for SPOT, the client and
		/// scrip parts come from the spot text boxes, which FormatControls shows only for SPOT;
		/// otherwise they come from the regular ones. The date part comes from dtDate.
		/// </summary>
		private string GetFileName(string strClient, string UqID)
		{

			string strFileName = string.Empty;
			strFileName = string.Format(CK.K("hloj"), strClient, UqID, CurrentCompany.FinancialYear);
			if (strClient == CK.K("hejl"))
			{
				strFileName = strFileName + string.Format(CK.K("jfpe"), strClient, txtSpotClient.Text);
				strFileName = strFileName + string.Format(CK.K("jfpf"), strClient, txtSpotScrip.Text);
			}
			else
			{
				strFileName = strFileName + string.Format(CK.K("jfpe"), strClient, txtClient.Text);
				strFileName = strFileName + string.Format(CK.K("jfpf"), strClient, txtScrip.Text);
			}
			strFileName = strFileName + string.Format(CK.K("jfpg"), dtDate.DateTime.ToString(CK.K("jfph")));
			return strFileName;
		}

		/// <summary>
		/// The entity kind picks the file id and sheet key, and FormType picks the prefix passed to
		/// GetFileName. A FormType outside Cash, FO and SPOT leaves name empty. A delivery-row
		/// popup matches no branch, so both name and strSheet stay empty strings.
		/// </summary>
		private void ExportGridToExcel()
		{
			string name = string.Empty;
			string strSheet = string.Empty;

			if (indataentity != null)
			{
				if (FormType == FormTypeName.Cash)
				name = GetFileName(CK.K("jfmd"), CK.K("jfpj"));
                
                else if (FormType == FormTypeName.FO)
                    name = GetFileName(CK.K("jfos"), CK.K("jfpj"));
                else if (FormType == FormTypeName.SPOT)
					name = GetFileName(CK.K("hejl"), CK.K("jfpj"));
				strSheet = CK.K("jfpj");
			}
			else if (inTranEntity != null)
			{
				if (FormType == FormTypeName.Cash)
                    name = GetFileName(CK.K("jfmd"), CK.K("jfpk"));
				
                else if (FormType == FormTypeName.FO)
					name = GetFileName(CK.K("jfos"), CK.K("jfpk"));
				else if (FormType == FormTypeName.SPOT)
					name = GetFileName(CK.K("hejl"), CK.K("jfpk"));

				// In this branch the sheet key differs from the key used for the file id, while
				// the notional branch uses one key for both.
				strSheet = CK.K("jfpl");
			}
			string strFullPath = ExportToExcel.ExportDataGrid(gridData, strSheet, strSheet, name, CurrentCompany.Companyname, CK.K("jbbh"), CK.K("jeeq"), AppResources.XLVersion, 0, null);
		}
		private void RegisterActionControlEvents()
		{
			// Each lambda returns true after doing its work.
			actionControl.RefreshFunc = () => { RefreshData(); return true; };
			actionControl.ExportToExcelFunc = () => { ExportGridToExcel(); return true; };
            actionControl.InfoFunc = () => { DisplayShortCutKeys(); return true; };
		}
		#endregion

		#region QueryExecution
		/// <summary>
		/// Bound only for transaction-row popups. After binding the sorted list, it preselects the
		/// first row whose ScripCode matches (Cash, FO) or whose ClientCode matches (SPOT). The
		/// match is searched in result order, not grid order. When nothing matches, the selection
		/// is left as the grid sets it.
		/// </summary>
		private void objService_getNotionalProfitLossCompleted(object sender, QueryDataProxy.getNotionalProfitLossCompletedEventArgs e)
		{
			if (DeCompressor.ErrorHandle(e.Error, ""))
			{
				if (DeCompressor.Execute<List<NotionalProfitLossDerEntity>>(e.Result, out _objNotionalProfitLossDerEntityList, false))
				{
					gridData.ItemsSource = _objNotionalProfitLossDerEntityList.OrderBy(o => o.ClientName);

					if (FormType == FormTypeName.Cash || FormType == FormTypeName.FO)
					{
						List<NotionalProfitLossDerEntity> objNotionalProfitLossDerEntityList = _objNotionalProfitLossDerEntityList.Where(o => o.ScripCode.Equals(ScripCode)).ToList<NotionalProfitLossDerEntity>();
                        if (objNotionalProfitLossDerEntityList.Count > 0)
                            gridData.SelectedItem = objNotionalProfitLossDerEntityList[0];
					}
					else if (FormType == FormTypeName.SPOT)
					{
						List<NotionalProfitLossDerEntity> objNotionalProfitLossDerEntityList = _objNotionalProfitLossDerEntityList.Where(o => o.ClientCode.Equals(ClientCode)).ToList<NotionalProfitLossDerEntity>();
                        if (objNotionalProfitLossDerEntityList.Count > 0)
                            gridData.SelectedItem = objNotionalProfitLossDerEntityList[0];
                    }

				}
			}
		}
		/// <summary>
		/// Subscribed only in the indataentity branch of GetDefaultData. Before binding, it pushes
		/// the originating row's client code and name into the grid view. That view must be a
		/// MyTableView, or the cast throws.
		/// </summary>
		private void objService_getTransactionsCompleted(object sender, QueryDataProxy.getTransactionsCompletedEventArgs e)
		{
			if (DeCompressor.ErrorHandle(e.Error, ""))
			{
				if (DeCompressor.Execute<List<TransactionEntity>>(e.Result, out _objTransactionList, false))
				{
					if (indataentity != null)
					{
						((MyTableView)gridData.View).ClientCode = indataentity.ClientCode;
						((MyTableView)gridData.View).ClientName = indataentity.ClientName;
					}
					gridData.ItemsSource = _objTransactionList.OrderBy(o => o.ClientName);
				}
			}
		}

		/// <summary>
		/// Delivery results are bound sorted by ClientName with no preselection.
		/// </summary>
		private void objService_getNetFinalDeliveryCompleted(object sender, QueryDataProxy.getNetFinalDeliveryCompletedEventArgs e)
		{
			if (DeCompressor.ErrorHandle(e.Error, ""))
			{
				if (DeCompressor.Execute<List<UltimateStatusDeliveryEntity>>(e.Result, out _objUltimateStatusDeliveryEntityList, false))
				{
					gridData.ItemsSource = _objUltimateStatusDeliveryEntityList.OrderBy(o => o.ClientName);
				}
			}
		}
		#endregion


        #region Methods
        /// <summary>
        /// Both rows are added before FillGrid, which receives the whole list at once.
        /// </summary>
        private void shortcut()
        {
            buyrow.Add(new tbllds { STr1 = "Ctrl+S", STr2 = "Export", STr3 = "ToExcel" });
            buyrow.Add(new tbllds { STr1 = "Alt+N", STr2 = "Goes to", STr3 = "Next Grid Column" });
            ShortcutKeyInfo.FillGrid(buyrow, true);
        }
		/// <summary>
		/// Request type by entity kind and FormType. For a notional row: Cash 1, FO 2, SPOT 3. For
		/// a transaction or delivery row: Cash 2, FO 3, SPOT 5. Any other FormType leaves 0. So a
		/// transaction row with SPOT sends 5 to getNotionalProfitLossAsync.
		/// </summary>
		private void GetDefaultData()
		{
			bool isWebSearch = false;
			QueryDataServiceClient objService = ServiceFactory.CreateQueryDataClient();
			int intRequestType = 0;

			if (indataentity != null)
			{
				if (FormType == FormTypeName.Cash)
					intRequestType = 1;

				if (FormType == FormTypeName.FO)
				{
					intRequestType = 2;
					// The IsNullOrWhiteSpace checks keep Replace off null strings. Because the
					// criteria object is shared, every refresh runs Replace again on the
					// already-rewritten text.
					if (!string.IsNullOrWhiteSpace(objNotionalPrfLossFilterCriteria.CashString))
						objNotionalPrfLossFilterCriteria.CashString = objNotionalPrfLossFilterCriteria.CashString.Replace(CK.K("jfpm"), CK.K("jfpn"));
					if (!string.IsNullOrWhiteSpace(objNotionalPrfLossFilterCriteria.FoString))
						objNotionalPrfLossFilterCriteria.FoString = objNotionalPrfLossFilterCriteria.FoString.Replace(CK.K("jfqm"), CK.K("jfqn"));
				}

				if (FormType == FormTypeName.SPOT)
					intRequestType = 3;

				// The notional row supplies the client, scrip and exchange codes. The slots not
				// used here get empty strings.
				objService.getTransactionsAsync(intRequestType, ClientCode, ScripCode, string.Empty, string.Empty, string.Empty, string.Empty, objNotionalPrfLossFilterCriteria.CashString, objNotionalPrfLossFilterCriteria.FoString, indataentity.StockExchangeCode, "", "", "", "", isWebSearch);
				objService.getTransactionsCompleted += new EventHandler<QueryDataProxy.getTransactionsCompletedEventArgs>(objService_getTransactionsCompleted);
			}
			else if (inTranEntity != null)
			{
				if (FormType == FormTypeName.Cash)
					intRequestType = 2;

				if (FormType == FormTypeName.FO)
					intRequestType = 3;

				if (FormType == FormTypeName.SPOT)
					intRequestType = 5;

				// Only ClientCode is sent, with no scrip. The completion handler then selects the
				// row for this popup's scrip or client.
				objService.getNotionalProfitLossAsync(intRequestType, ClientCode, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, objNotionalPrfLossFilterCriteria.CashString, objNotionalPrfLossFilterCriteria.FoString, string.Empty, string.Empty, false);
				objService.getNotionalProfitLossCompleted += new EventHandler<QueryDataProxy.getNotionalProfitLossCompletedEventArgs>(objService_getNotionalProfitLossCompleted);

			}
			else if (indeliveryentity != null)
			{
				if (FormType == FormTypeName.Cash)
					intRequestType = 2;

				if (FormType == FormTypeName.FO)
					intRequestType = 3;

				if (FormType == FormTypeName.SPOT)
					intRequestType = 5;

				// All filters except client and scrip come from the delivery criteria passed to
				// the third constructor.
				objService.getNetFinalDeliveryAsync(intRequestType, inUltimateStatusDeliveryCriteria.FirmNumber, inUltimateStatusDeliveryCriteria.POADate, inUltimateStatusDeliveryCriteria.OpCriteria, ClientCode, ScripCode, inUltimateStatusDeliveryCriteria.CurrentFirm, inUltimateStatusDeliveryCriteria.ProductCode, string.Empty, string.Empty);
				objService.getNetFinalDeliveryCompleted += new EventHandler<QueryDataProxy.getNetFinalDeliveryCompletedEventArgs>(objService_getNetFinalDeliveryCompleted);
			}
		}

		/// <summary>
		/// The columns are cleared first, so the layout is rebuilt rather than appended. Six
		/// parallel strings (search columns, where columns, headers, sort types, alignments and
		/// header alignments) are each concatenated from seven keyed pieces. SearchBox.Generate
		/// then builds the grid columns from them. Only the third header piece depends on SPOT.
		/// </summary>
		void FormatGridControlColumns()
		{
			try
			{
				gridData.Columns.Clear();
				string strSearchColList = string.Empty;
				strSearchColList = CK.K("jfqo");
				strSearchColList = strSearchColList + CK.K("jfqp");
				strSearchColList = strSearchColList + CK.K("jfpa");
				strSearchColList = strSearchColList + CK.K("jfqq");
				strSearchColList = strSearchColList + CK.K("jfqr");
				strSearchColList = strSearchColList + CK.K("jfqs");
				strSearchColList = strSearchColList + CK.K("jfqt");
				string strWhereColList = string.Empty;
				strWhereColList = CK.K("jfqu");
				strWhereColList = strWhereColList + CK.K("jfqv");
				strWhereColList = strWhereColList + CK.K("jfqw");
				strWhereColList = strWhereColList + CK.K("jfqx");
				strWhereColList = strWhereColList + CK.K("jfqy");
				strWhereColList = strWhereColList + CK.K("jfqz");
				strWhereColList = strWhereColList + CK.K("jfrk");
				string strHeader = CK.K("jfrl");
				strHeader += CK.K("jfrm");
				if (FormType == FormTypeName.SPOT)
					strHeader += CK.K("jfrn");
				else
					strHeader += CK.K("jfro");
				strHeader += CK.K("jfrp");
				strHeader += CK.K("jfrq");
				strHeader += CK.K("jfrr");
				strHeader += CK.K("jfrs");
				string strSortType = CK.K("jfrt");
				strSortType = strSortType + CK.K("jfru");
				strSortType = strSortType + CK.K("jfrv");
				strSortType = strSortType + CK.K("jfrw");
				strSortType = strSortType + CK.K("jfrx");
				strSortType = strSortType + CK.K("jfqy");
				strSortType = strSortType + CK.K("jfry");
				string strAlignment = CK.K("jfrz");
				strAlignment = strAlignment + CK.K("jcbp");
				strAlignment = strAlignment + CK.K("jfsa");
				strAlignment = strAlignment + CK.K("jfrz");
				strAlignment = strAlignment + CK.K("jeqf");
				strAlignment = strAlignment + CK.K("jeow");
				strAlignment = strAlignment + CK.K("jfpp");
				string strHeaderAlignment = CK.K("jfrz");
				strHeaderAlignment = strHeaderAlignment + CK.K("jfsd");
				strHeaderAlignment = strHeaderAlignment + CK.K("jcbp");
				strHeaderAlignment = strHeaderAlignment + CK.K("jfrz");
				strHeaderAlignment = strHeaderAlignment + CK.K("jeqf");
				strHeaderAlignment = strHeaderAlignment + CK.K("jfrz");
				strHeaderAlignment = strHeaderAlignment + CK.K("jeow");
				SearchBox objSearchBox = new SearchBox();
				objSearchBox.Generate(strSearchColList, strWhereColList, strHeader, strSortType, strAlignment, strHeaderAlignment, gridData, "");
				objSearchBox = null;
				// Columns are looked up by key after Generate has created them. A missing column
				// throws and is shown through the error box. A missing resource only assigns a
				// null template, because of the "as" cast.
				gridData.Columns[CK.K("jfsg")].DisplayTemplate = this.Resources[CK.K("jfsh")] as ControlTemplate;
				gridData.Columns[CK.K("jfsi")].DisplayTemplate = this.Resources[CK.K("jfsj")] as ControlTemplate;
				// Together these make a null date display as blank text.
				gridData.Columns[CK.K("jfsk")].EditSettings.NullValue = DateTime.MinValue;
				gridData.Columns[CK.K("jfsk")].EditSettings.NullText = string.Empty;
			}
			catch (Exception objError)
			{
				MyMessageBox objMsg = MyMessageHelper.ShowError(objError.Message);
			}
		}
		/// <summary>
		/// Same build as FormatGridControlColumns with different pieces, used for transaction and
		/// delivery rows. No display templates are applied; only the date column's null handling is
		/// set.
		/// </summary>
		void FormatGridControlColumns2()
		{
			try
			{
				gridData.Columns.Clear();
				string strSearchColList = string.Empty;
				strSearchColList = CK.K("jfqo");
				strSearchColList = strSearchColList + CK.K("jfqp");
				strSearchColList = strSearchColList + CK.K("jizs");
				strSearchColList = strSearchColList + CK.K("jfqq");
				strSearchColList = strSearchColList + CK.K("jkcc");
				strSearchColList = strSearchColList + CK.K("jkgq");
				strSearchColList = strSearchColList + CK.K("jljz_1");
				string strWhereColList = string.Empty;
				strWhereColList = CK.K("jfqu");
				strWhereColList = strWhereColList + CK.K("jfqv");
				strWhereColList = strWhereColList + CK.K("jljo");
				strWhereColList = strWhereColList + CK.K("jfqx");
				strWhereColList = strWhereColList + CK.K("jllg");
				strWhereColList = strWhereColList + CK.K("jllw");
				strWhereColList = strWhereColList + CK.K("jlms");
				string strHeader = CK.K("jfrl");
				strHeader += CK.K("jfrm");
				if (FormType == FormTypeName.SPOT)
					strHeader += CK.K("jfrn");
				else
					strHeader += CK.K("jjik");
				strHeader += CK.K("jihb");
				strHeader += CK.K("jkbl");
				strHeader += CK.K("jksg");
				strHeader += CK.K("jkjl");
				string strSortType = CK.K("jfrt");
				strSortType = strSortType + CK.K("jfru");
				strSortType = strSortType + CK.K("jikd");
				strSortType = strSortType + CK.K("jfrx");
				strSortType = strSortType + CK.K("jkmg");
				strSortType = strSortType + CK.K("jksw");
				strSortType = strSortType + CK.K("jktg");
				string strAlignment = CK.K("jfrz");
				strAlignment = strAlignment + CK.K("jcbp");
				strAlignment = strAlignment + CK.K("jfsa");
				strAlignment = strAlignment + CK.K("jfrz");
				strAlignment = strAlignment + CK.K("jeqf");
				strAlignment = strAlignment + CK.K("jeow");
				strAlignment = strAlignment + CK.K("jfpp");
				string strHeaderAlignment = CK.K("jfrz");
				strHeaderAlignment = strHeaderAlignment + CK.K("jfsd");
				strHeaderAlignment = strHeaderAlignment + CK.K("jcbp");
				strHeaderAlignment = strHeaderAlignment + CK.K("jfrz");
				strHeaderAlignment = strHeaderAlignment + CK.K("jeqf");
				strHeaderAlignment = strHeaderAlignment + CK.K("jktb");
				strHeaderAlignment = strHeaderAlignment + CK.K("jeow");
				SearchBox objSearchBox = new SearchBox();
				objSearchBox.Generate(strSearchColList, strWhereColList, strHeader, strSortType, strAlignment, strHeaderAlignment, gridData, "");
				objSearchBox = null;
				gridData.Columns[CK.K("jfsk")].EditSettings.NullValue = DateTime.MinValue;
				gridData.Columns[CK.K("jfsk")].EditSettings.NullText = string.Empty;
			}
			catch (Exception objError)
			{
				MyMessageBox objMsg = MyMessageHelper.ShowError(objError.Message);
			}
		}
		/// <summary>
		/// Initializes the forms control Controls
		/// </summary>
		void FormatControls()
		{
			// SPOT swaps the regular client and scrip items for the spot ones that GetFileName
			// reads in that case. FO only relabels the scrip item, and Cash keeps the defaults.
			if (FormType == FormTypeName.SPOT)
			{
				liScrip.Visibility = System.Windows.Visibility.Collapsed;
				liClient.Visibility = System.Windows.Visibility.Collapsed;
				liSpotScrip.Visibility = System.Windows.Visibility.Visible;
				liSpotClient.Visibility = System.Windows.Visibility.Visible;
			}
			else if (FormType == FormTypeName.FO)
				liScrip.Label = CK.K("jfkp");
		}
		/// <summary>
		/// The title is a single fixed keyed string, whatever the entity kind.
		/// </summary>
		public string GetTitle()
		{
			return CK.K("jfsl");
		}
		/// <summary>
		/// dtDate also supplies the date part of the export file name.
		/// </summary>
		public Control DefaultFocusableControl
		{
			get { return dtDate; }
		}
		#endregion

		#region Interface Implementation
		/// <summary>
		/// The interface members below do nothing or return null. Dispose does not unsubscribe the
		/// service handlers.
		/// </summary>
		public void Dispose()
		{ }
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
		#endregion
	}
}
