/*
 * Shows a popup grid of detail rows for one client, stock exchange or scrip, opened from one of
 * three kinds of parent row. Each constructor stores the parent entity and its filter criteria,
 * copies ClientCode and ScripCode from it, binds the form to it, wires the navigation bar's
 * refresh, Excel and info actions, adjusts labels for the form type, builds the grid columns and
 * then calls FillGrid. FillGrid chooses the service query from whichever parent entity field is
 * non-null. The matching completion handler decompresses the result and binds it to
 * gridNotionalTxns, sorted by client name. Refresh reruns FillGrid, and Excel export builds its
 * header from the same choice of entity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using DevExpress.Xpf.Editors;
using FenraTo.QueryDataProxy;
using AppControls;
using FenraTo.LDErrorWriter;
using Model;
using System.ServiceModel;
using BriroRex.MainForm;
using System.Reflection;
using Modal.CommisionMaster;
using ShortcutKeyInformation;
            
namespace FenraTo.CustomControl
{
    public partial class NotionalTxnPopup : BaseControl, IBaseControl
    {
        #region ::PROPERTY::
        /// <summary>
        /// Decides the service option number, the editable-column pattern, which header labels are
        /// shown and the Excel header text; it must be set before the grid is generated or filled.
        /// </summary>
        public FormTypeName FormType { get; set; }
        /// <summary>
        /// Copied from the parent entity in each constructor and sent to the service as the client
        /// filter; for scrip forms it also picks the row to select.
        /// </summary>
        public string ClientCode { get; set; }
        /// <summary>
        /// Copied from the parent entity and sent as the scrip filter; for client and exchange
        /// forms it picks the row to select in the notional result.
        /// </summary>
        public string ScripCode { get; set; }
        #endregion
        /// <summary>
        /// Only one of the three parent entity fields is set, by the constructor that was used.
        /// FillGrid and ExcelClick test them in this order: notional, transaction, ultimate status.
        /// </summary>
        NotionalProfitLossDerEntity objNotionalProfitLossDerEntity = null;
        /// <summary>
        /// Shared with the caller. FillGrid rewrites its CashString and FoString in place for stock
        /// exchange forms.
        /// </summary>
        NotionalPrfLossFilterCriteria objNotionalPrfLossFilterCriteria = null;
        UltimateStatusDeliveryCriteria objUltimatStatusFilterCriteria = null;
        TransactionEntity objTransactionEntity = null;
        UltimateStatusDeliveryEntity objUltimateStatusEntity = null;
        #region ::Local Variables::
        /// <summary>
        /// Filled by the matching completion handler through DeCompressor.Execute, then bound to
        /// the grid in sorted order.
        /// </summary>
        List<TransactionEntity> _listTransactionEntity = null;
        List<NotionalProfitLossDerEntity> _listNotionalProfitLossDerEntity = null;
        List<UltimateStatusDeliveryEntity> _listUltimateStatusEntity = null;
        /// <summary>
        /// Rows shown by the shortcut-key info panel; ShortCutBind appends to it once per
        /// constructor call.
        /// </summary>
        List<tbllds> lstShortcutInfo = new List<tbllds>();
        #endregion

        #region ::FORM EVENTS::

        /// <summary>
        /// Opened from a notional profit/loss row, so the popup shows the underlying transactions.
        /// It builds the 48-column transaction grid and queries getTransactions.
        /// </summary>
        public NotionalTxnPopup(NotionalProfitLossDerEntity _objNotionalProfitLossDerEntity, NotionalPrfLossFilterCriteria _objNotionalPrfLossFilterCriteria, FormTypeName _FormType)
        {
            InitializeComponent();
            // Set straight after InitializeComponent, because navCrud only exists once the XAML
            // has loaded and the base class uses it as the action bar.
            base._CurrActionControl = this.navCrud;
            ShortCutBind();

            this.objNotionalProfitLossDerEntity = _objNotionalProfitLossDerEntity;
            this.objNotionalPrfLossFilterCriteria = _objNotionalPrfLossFilterCriteria;
            this.FormType = _FormType;
            // Throws if the passed entity is null, since its codes are read before any check.
            ClientCode = objNotionalProfitLossDerEntity.ClientCode;
            ScripCode = objNotionalProfitLossDerEntity.ScripCode;
            LayoutRoot.DataContext = objNotionalProfitLossDerEntity;
            CrudButtonFunk();
            // Runs after FormType is set, because both the label changes and the grid's editable
            // flags depend on it.
            VisibilityOfControls();
            TransactionGridGenerate();
            this.FillGrid();
        }
        /// <summary>
        /// Opened from a transaction row, so the popup shows the notional profit/loss position. It
        /// builds the 44-column notional grid and queries getNotionalProfitLoss.
        /// </summary>
        public NotionalTxnPopup(TransactionEntity _objTransactionEntity, NotionalPrfLossFilterCriteria _objNotionalPrfLossFilterCriteria, FormTypeName _FormType)
        {
            InitializeComponent();
            base._CurrActionControl = this.navCrud;
            ShortCutBind();

            this.objTransactionEntity = _objTransactionEntity;
            this.objNotionalPrfLossFilterCriteria = _objNotionalPrfLossFilterCriteria;
            this.FormType = _FormType;
            ClientCode = objTransactionEntity.ClientCode;
            ScripCode = objTransactionEntity.ScripCode;
            LayoutRoot.DataContext = objTransactionEntity;
            CrudButtonFunk();
            VisibilityOfControls();
            NotionalGridGenerate();
            this.FillGrid();
        }
        /// <summary>
        /// Opened from a net final delivery row. It uses the notional column layout and queries
        /// getNetFinalDelivery with its own delivery criteria instead of the notional filter
        /// criteria.
        /// </summary>
        public NotionalTxnPopup(UltimateStatusDeliveryEntity _objUltimateStatusDerEntity, UltimateStatusDeliveryCriteria _objUltimateStatusDeliveryCriteria, FormTypeName _FormType)
        {
            InitializeComponent();
            base._CurrActionControl = this.navCrud;
            ShortCutBind();

            this.objUltimateStatusEntity = _objUltimateStatusDerEntity;
            this.objUltimatStatusFilterCriteria = _objUltimateStatusDeliveryCriteria;
            this.FormType = _FormType;
            ClientCode = objUltimateStatusEntity.ClientCode;
            ScripCode = objUltimateStatusEntity.ScripCode;
            LayoutRoot.DataContext = objUltimateStatusEntity;
            CrudButtonFunk();
            VisibilityOfControls();
            NotionalGridGenerate();
            this.FillGrid();
        }
        private void Form_Keydown(object sender, KeyEventArgs e)
        {
            try
            {
                switch (e.Key)
                {
                    // Pressing K hides the shortcut-key info that InfoClick turns on.
                    case Key.K:
                        base.ShowShortcutKeyInfo = false;
                        break;

                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, with the handler's name taken through reflection; the
                // key press is otherwise ignored.
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }
        private void InfoClick()
        {
            base.ShowShortcutKeyInfo = true;
        }
        private void RefreshClick()
        {

            // Builds a new service client and repeats the same query with the current codes and
            // criteria.
            this.FillGrid();
        }
        /// <summary>
        /// Builds a pipe-separated header. For example, ("Client", "Transactions") gives "Client
        /// Wise Transactions for the Financial Year : FY |Client Name : N |Client Code : C |Date :
        /// dd/MM/yyyy|".
        /// </summary>
        private string GetExcelHeader(string _TypeName, string _FormName)
        {
            string str = string.Empty;

            str = string.Format("{0} Wise {1} for the Financial Year : {2} |", _TypeName, _FormName, CurrentCompany.FinancialYear);
            // Scrip forms read the scrip name and code boxes, which VisibilityOfControls makes
            // visible for that form type. Every other type reads the client boxes.
            if (_TypeName == "Scrip")
            {
                str += string.Format("{0} Name : {1} |", _TypeName, txtSName.Text);
                str += string.Format("{0} Code : {1} |", _TypeName, txtSCode.Text);
            }
            else
            {
                str += string.Format("{0} Name : {1} |", _TypeName, txtName.Text);
                str += string.Format("{0} Code : {1} |", _TypeName, txtCode.Text);
            }
            // The date comes from the dttxn editor, formatted day first.
            str += string.Format("Date : {0}|", dttxn.DateTime.ToString("dd/MM/yyyy"));
            return str;
        }
        private void ExcelClick()
        {
            string strHeader = string.Empty;
            string strExcelName = string.Empty;
            

            // For an ultimate status popup neither branch runs, so the header and the export name
            // stay empty strings.
            if (objNotionalProfitLossDerEntity != null)
            {
                if (this.FormType == FormTypeName.ClientTxn)
                    strHeader = GetExcelHeader("Client", "Transactions");
                else if (this.FormType == FormTypeName.StockExchangeTxn)
                    strHeader = GetExcelHeader("Stock Exchange", "Transactions");
                else if (this.FormType == FormTypeName.ScripTxn)
                    strHeader = GetExcelHeader("Scrip", "Transactions");
                // The export name follows the data in the grid: a notional parent gives a
                // transaction list, and a transaction parent gives net positions.
                strExcelName = "Transactions";
            }
            else if (objTransactionEntity != null)
            {
                if (this.FormType == FormTypeName.ClientTxn)
                    strHeader = GetExcelHeader("Client", "Net Outstanding Position");
                else if (this.FormType == FormTypeName.StockExchangeTxn)
                    strHeader = GetExcelHeader("Stock Exchange", "Net Outstanding Position");
                else if (this.FormType == FormTypeName.ScripTxn)
                    strHeader = GetExcelHeader("Scrip", "Net Outstanding Position");
                strExcelName = "NotionalProfit-Loss";
            }
            // Exports whatever gridNotionalTxns currently shows, so it reflects the last completed
            // query. strExcelName is passed for two of the parameters.
            string str = ExportToExcel.ExportDataGrid(this.gridNotionalTxns, strExcelName, strExcelName, strHeader, CurrentCompany.Companyname, "ScripName", "Cyan", AppResources.XLVersion, 0, null);
            
        }
        #endregion

        #region ::METHODS::
        #region ::CRUD FUNCTION::
        /// <summary>
        /// Hooks the navigation bar buttons to local actions. Each lambda returns true whatever the
        /// action does.
        /// </summary>
        private void CrudButtonFunk()
        {
            this.navCrud.RefreshFunc = (Func<bool>)(() =>
            {
                RefreshClick();
                return true;
            });
            this.navCrud.ExportToExcelFunc = (Func<bool>)(() =>
            {
                ExcelClick();
                return true;
            });
            this.navCrud.InfoFunc = (Func<bool>)(() =>
            {
                InfoClick();
                return true;
            });
        }
        #endregion

        /// <summary>
        /// For Client and Exchange forms, the row whose ScripCode equals this.ScripCode is
        /// selected. For Scrip forms, the match is on ClientCode. If no returned row matches,
        /// nothing is selected.
        /// </summary>
        private void objService_getNotionalProfitLossCompleted(object sender, getNotionalProfitLossCompletedEventArgs e)
        {
            // The grid is bound only when the error check passes and the payload decompresses into
            // the list. Otherwise the grid keeps its earlier contents.
            if (DeCompressor.ErrorHandle(e.Error, "") && DeCompressor.Execute(e.Result, out _listNotionalProfitLossDerEntity, false))
            {
                // The grid gets a deferred OrderBy over the list, sorted by ClientName, while the
                // selection below is searched in the unsorted list order.
                gridNotionalTxns.ItemsSource = _listNotionalProfitLossDerEntity.OrderBy(p => p.ClientName);
                if (FormType == FormTypeName.ClientTxn || FormType == FormTypeName.StockExchangeTxn)
                {
                    var _data = _listNotionalProfitLossDerEntity.Where(p => p.ScripCode.Equals(this.ScripCode)).ToList();
                    gridNotionalTxns.SelectedItem = _data.FirstOrDefault();
                }
                else if (this.FormType == FormTypeName.ScripTxn)
                {
                    var _data = _listNotionalProfitLossDerEntity.Where(p => p.ClientCode.Equals(this.ClientCode)).ToList();
                    gridNotionalTxns.SelectedItem = _data.FirstOrDefault();
                }
            }
        }
        /// <summary>
        /// Binds the transactions returned for a notional parent row.
        /// </summary>
        private void objService_getTransactionsCompleted(object sender, getTransactionsCompletedEventArgs e)
        {
            if (DeCompressor.ErrorHandle(e.Error, "") && DeCompressor.Execute(e.Result, out _listTransactionEntity, false))
            {
                // For a notional parent, the view must be a MyTableView; it receives the parent's
                // client code and name before the rows are bound.
                if (objNotionalProfitLossDerEntity != null)
                {
                    ((MyTableView)gridNotionalTxns.View).ClientCode = objNotionalProfitLossDerEntity.ClientCode;
                    ((MyTableView)gridNotionalTxns.View).ClientName = objNotionalProfitLossDerEntity.ClientName;
                }
                gridNotionalTxns.ItemsSource = _listTransactionEntity.OrderBy(p => p.ClientName);
            }
        }
        /// <summary>
        /// Binds the delivery rows sorted by client name and does nothing more when error handling
        /// or decompression fails.
        /// </summary>
        private void objService_getNetFinalDeliveryCompleted(object sender, getNetFinalDeliveryCompletedEventArgs e)
        {
            if (DeCompressor.ErrorHandle(e.Error, "") && DeCompressor.Execute(e.Result, out _listUltimateStatusEntity, false))
                gridNotionalTxns.ItemsSource = _listUltimateStatusEntity.OrderBy(p => p.ClientName);
        }
        #endregion

        #region ::FILL GRID::
        /// <summary>
        /// Adds the Excel and Refresh shortcut descriptions and passes them to the shortcut panel.
        /// Because the list field starts filled by its initializer and each constructor calls this
        /// once, each popup gets two rows.
        /// </summary>
        private void ShortCutBind()
        {
            lstShortcutInfo.Add(new tbllds { STr1 = "Excel", STr2 = "Ctrl + X", STr3 = "Export to Excel" });
            lstShortcutInfo.Add(new tbllds { STr1 = "Refresh", STr2 = "Ctrl + R", STr3 = "Refresh Data" });
            ShortcutKeyInfo.FillGrid(lstShortcutInfo, true);
        }
        private void FillGrid()
        {
            // Passed unchanged as the last argument of getTransactionsAsync; nothing in this file
            // changes it.
            bool isPoleIzaken = false;

            // A new client is made on each call, so each refresh subscribes its completion handler
            // to a fresh client and handlers do not pile up on one instance.
            QueryDataServiceClient objService = ServiceFactory.CreateQueryDataClient();
            // Stays 0 for any form type other than the three checked below.
            int intOPTion = 0;

            // Option numbers depend on the parent entity. A notional parent gives Client 1,
            // Exchange 2, Scrip 3. A transaction or delivery parent gives Client 2, Exchange 3,
            // Scrip 5.
            if (this.objNotionalProfitLossDerEntity != null)
            {
                if (FormType == FormTypeName.ClientTxn)
                    intOPTion = 1;
                if (FormType == FormTypeName.StockExchangeTxn)
                {
                    intOPTion = 2;

                    // Exchange forms switch the cash and F&O source strings to their Ex variants.
                    // The replacement is case-sensitive, so a second refresh leaves "Exsauda" and
                    // "Foexsauda" alone, because neither contains the search text again.
                    if (!string.IsNullOrWhiteSpace(objNotionalPrfLossFilterCriteria.CashString))
                        objNotionalPrfLossFilterCriteria.CashString = objNotionalPrfLossFilterCriteria.CashString.Replace("Sauda", "Exsauda");
                    if (!string.IsNullOrWhiteSpace(objNotionalPrfLossFilterCriteria.FoString))
                        objNotionalPrfLossFilterCriteria.FoString = objNotionalPrfLossFilterCriteria.FoString.Replace("Fosauda", "Foexsauda");
                }
                if (FormType == FormTypeName.ScripTxn)
                    intOPTion = 3;

                // Blank strings fill the unused filter slots. The exchange code comes from the
                // parent row, not from the criteria.
                objService.getTransactionsAsync(intOPTion, this.ClientCode, this.ScripCode, String.Empty, String.Empty, String.Empty, String.Empty, objNotionalPrfLossFilterCriteria.CashString, objNotionalPrfLossFilterCriteria.FoString, objNotionalProfitLossDerEntity.StockExchangeCode, "", "", "", "", isPoleIzaken);
                objService.getTransactionsCompleted += new EventHandler<getTransactionsCompletedEventArgs>(objService_getTransactionsCompleted);
            }
            else if (this.objTransactionEntity != null)
            {
                if (FormType == FormTypeName.ClientTxn)
                    intOPTion = 2;
                if (FormType == FormTypeName.StockExchangeTxn)
                    intOPTion = 3;
                if (FormType == FormTypeName.ScripTxn)
                    intOPTion = 5;
                // Only ClientCode and the cash and F&O strings from the criteria are sent;
                // ScripCode is not passed to this query.
                objService.getNotionalProfitLossAsync(intOPTion, this.ClientCode, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, objNotionalPrfLossFilterCriteria.CashString, objNotionalPrfLossFilterCriteria.FoString, String.Empty, String.Empty, false);
                objService.getNotionalProfitLossCompleted += new EventHandler<getNotionalProfitLossCompletedEventArgs>(objService_getNotionalProfitLossCompleted);
            }
            else if (this.objUltimateStatusEntity != null)
            {
                if (FormType == FormTypeName.ClientTxn)
                    intOPTion = 2;
                if (FormType == FormTypeName.StockExchangeTxn)
                    intOPTion = 3;
                if (FormType == FormTypeName.ScripTxn)
                    intOPTion = 5;
                // Firm, POA date, operation criteria, current firm and product code come from the
                // delivery criteria, and the codes come from the parent row.
                objService.getNetFinalDeliveryAsync(intOPTion, this.objUltimatStatusFilterCriteria.FirmNumber, this.objUltimatStatusFilterCriteria.POADate,
                    this.objUltimatStatusFilterCriteria.OpCriteria, this.ClientCode, this.ScripCode, this.objUltimatStatusFilterCriteria.CurrentFirm, this.objUltimatStatusFilterCriteria.ProductCode, String.Empty, String.Empty);
                objService.getNetFinalDeliveryCompleted += new EventHandler<getNetFinalDeliveryCompletedEventArgs>(objService_getNetFinalDeliveryCompleted);
            }
        }
        #endregion

        #region ::GRID GENERATION::

        /// <summary>
        /// Builds the transaction layout from parallel pipe-separated strings. Position i in the
        /// header, field, editable, width, summary and visibility strings all describe column i, so
        /// all six must keep the same 48 entries, indices 0 to 47.
        /// </summary>
        private void TransactionGridGenerate()
        {
            try
            {
                gridNotionalTxns.Columns.Clear();
                string strHeader = "Terminal Code|Branch Code|Family|Sub Code|Sub Family|";
                strHeader += "Dealer Code|Team Leader|Introducer Code|Relationship Code|";
                strHeader += "Product Code|Transaction Date|Exchange|BookType|Settlement|Scrip Code|Scrip Name|Client Code|Client Name|*|/ Price|";
                strHeader += "OT|Instruction Type|Base Unit|Unit Of Measurement|Unit Of Trading|";
                strHeader += "TradeablLot|Price Numerator|Price Denominator|General Numerator|General DeNominator|Expiry Date|BS|";
                strHeader += "TT|IE|Order Number|Order Time|Trade Number|Trade Time|Terminal Code|CTCL Terminal|";
                strHeader += "Quantity|Market Rate|Net Rate|Brok Contract|Value Brokerage|Amount|Trading Member Code|CTCL Order Number";

                string strFields = "TermCode|BrCode|Family|SubCode|SubFamily|";
                strFields += "DealerCode|TeamLeader|IntroCode|RelationCode|";
                strFields += "ProductCode|TransactionDate|ExchangeName|BookType|Settlement|ScripCode|ScripName|ClientCode|ClientName|Multiplier|StrikePrice|";  //Multiplier corresponds to *
                strFields += "Optiontype|InstructionType|BaseUnit|UnitOfMeasurement|UnitOfTrading|"; //Optiontype corresponds to OT
                strFields += "TradeablLot|PriceNumerator|PriceDenominator|GeneralNumerator|GeneralDeNominator|ExpiryDate|BuySell|";
                strFields += "Saudatype|Specialind|OrderNumber|OrderTime|TradeNumber|TradeTime|STerminal|CtclTerminalID|";
                strFields += "Quantity|MarketRate|NetRate|BrokPerContarct|ValueBrokerage|Amount|TradingMemberCode|CtclOrderNumber";

                string strEditable = "N|N|N|N|N|";
                strEditable += "N|N|N|N|";
                // Positions 14 to 17 are ScripCode, ScripName, ClientCode and ClientName. Scrip
                // forms mark the scrip pair N and the client pair Y, and other forms the reverse.
                if (this.FormType == FormTypeName.ScripTxn)
                    strEditable += "N|N|Y|Y|Y|N|N|Y|Y|Y|Y|";
                else
                    strEditable += "N|N|Y|Y|Y|Y|Y|N|N|Y|Y|";
                strEditable += "Y|N|N|N|N|";
                strEditable += "N|N|N|N|N|Y|Y|";
                strEditable += "Y|Y|Y|Y|Y|Y|Y|Y|";
                strEditable += "Y|Y|Y|N|N|Y|N|N";

                string strColWidth = "80|80|80|80|80|";
                strColWidth += "80|80|80|80|";
                strColWidth += "80|80|90|80|87|80|150|80|150|40|70|";
                strColWidth += "30|80|80|80|80|";
                strColWidth += "80|80|80|80|80|80|40|";
                strColWidth += "40|40|120|100|120|100|80|100|";
                strColWidth += "100|100|100|100|100|100|100|100";

                string strSummaryItemType = "C|C|C|C|C|";
                strSummaryItemType += "C|C|C|C|";
                strSummaryItemType += "N|D|C|C|C|C|C|C|C|N|N2|";
                strSummaryItemType += "C|C|N|N|N|";
                strSummaryItemType += "C|N|N|N|N|DT|C|";
                strSummaryItemType += "C|C|C|C|C|C|C|C|";
                strSummaryItemType += "N3|N4|N4|N2|N2|N2|C|C";

                string strIsVisible = "N|N|N|N|N|"; //index 0 - 4
                strIsVisible += "N|N|N|N|"; //index 5 - 8
                strIsVisible += "N|N|N|N|N|N|N|N|N|N|N|"; //index 9 - 19
                strIsVisible += "N|N|N|N|N|"; //index 20 - 24
                strIsVisible += "N|N|N|N|N|N|N|"; //index 25 - 31
                strIsVisible += "N|N|N|N|N|N|N|N|"; //index 32 - 39
                // Only Quantity (40), Brok Contract (43), Value Brokerage (44) and Amount (45) are
                // marked Y.
                strIsVisible += "Y|N|N|Y|Y|Y|N|N";//index 40 - 47

                SearchBox objSBox = new SearchBox();
                objSBox.Generate(strHeader, strFields, strEditable, strColWidth, strSummaryItemType, strIsVisible, gridNotionalTxns, "");
                objSBox = null;
                // Columns are looked up by field name, so renaming a field in strFields without
                // changing these lines throws and ends in the error message below.
                gridNotionalTxns.Columns["Optiontype"].DisplayTemplate = Resources["OpnTypColumnTemplate2"] as ControlTemplate;
                gridNotionalTxns.Columns["StrikePrice"].DisplayTemplate = Resources["OpnTypColumnTemplate1"] as ControlTemplate;
                // An expiry equal to DateTime.MinValue is treated as the editor's null value and
                // shown as empty text.
                gridNotionalTxns.Columns["ExpiryDate"].EditSettings.NullValue = DateTime.MinValue;
                gridNotionalTxns.Columns["ExpiryDate"].EditSettings.NullText = String.Empty;
            }
            catch (Exception ex)
            {
                // Any failure while building columns is shown to the user, and the grid may be
                // left partly built.
                MyMessageHelper.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Same parallel-string scheme as the transaction grid, with 44 columns, indices 0 to 43.
        /// Here the tail holds purchase, sales and net quantity/value/average, then market rate,
        /// market value and profit/loss.
        /// </summary>
        private void NotionalGridGenerate()
        {
            try
            {
                gridNotionalTxns.Columns.Clear();
                string strHeader = "Terminal Code|Branch Code|Family|Sub Code|Sub Family|";
                strHeader += "Dealer Code|Team Leader|Introducer Code|Relationship Code|";
                strHeader += "Product Code|Transaction Date|Exchange|BookType|Settlement|Scrip Code|Scrip Name|Client Code|Client Name|*|/ Price|";
                strHeader += "OT|Instruction Type|Base Unit|Unit Of Measurement|Unit Of Trading|";
                strHeader += "TradeablLot|Price Numerator|Price Denominator|General Numerator|General DeNominator|Expiry Date|Operation|";
                strHeader += "Purchase Qty|Purchase Value|Purchase Average|Sales Qty|Sales Value|Sales Average|";
                strHeader += "Net Qty|Net Value|Net Average|Market Rate|Market Value|Profit/Loss";

                string strFields = "TermCode|BrCode|Family|SubCode|SubFamily|";
                strFields += "DealerCode|TeamLeader|IntroCode|RelationCode|";
                strFields += "ProductCode|TransactionDate|ExchangeName|BookType|Settlement|ScripCode|ScripName|ClientCode|ClientName|Multiplier|StrikePrice|";  //Multiplier corresponds to *
                strFields += "Optiontype|InstructionType|BaseUnit|UnitOfMeasurement|UnitOfTrading|"; //Optiontype corresponds to OT
                strFields += "TradeablLot|PriceNumerator|PriceDenominator|GeneralNumerator|GeneralDeNominator|ExpiryDate|Operation|";
                strFields += "PurchaseQty|PurchaseValue|PurchaseAverage|SalesQty|SalesValue|SalesAverage|";
                strFields += "NetQty|NetValue|NetAverage|MarketRate|MarketValue|ProfitLoss";

                string strEditable = "N|N|N|N|N|";
                strEditable += "N|N|N|N|";
                // Same scrip/client swap of positions 14 to 17 as in the transaction grid.
                if (this.FormType == FormTypeName.ScripTxn)
                    strEditable += "N|N|Y|Y|Y|N|N|Y|Y|Y|Y|";
                else
                    strEditable += "N|N|Y|Y|Y|Y|Y|N|N|Y|Y|";
                strEditable += "Y|N|N|N|N|";
                strEditable += "N|N|N|N|N|Y|N|";
                strEditable += "Y|Y|Y|Y|Y|Y|";
                strEditable += "Y|Y|Y|Y|Y|Y";

                string strColWidth = "80|80|80|80|80|";
                strColWidth += "80|80|80|80|";
                strColWidth += "80|80|80|80|87|90|150|80|150|40|70|";
                strColWidth += "30|80|80|80|80|";
                strColWidth += "80|80|80|80|80|80|80|";
                strColWidth += "100|100|100|100|100|100|";
                strColWidth += "100|100|100|80|100|100";

                string strSummaryItemType = "C|C|C|C|C|";
                strSummaryItemType += "C|C|C|C|";
                strSummaryItemType += "N|D|C|C|C|C|C|C|C|N|N2|";
                strSummaryItemType += "C|C|N|N|N|";
                strSummaryItemType += "C|N|N|N|N|DT|C|";
                strSummaryItemType += "N3|N2|N4|N3|N2|N4|";
                strSummaryItemType += "N3|N2|N4|N2|N2|N2";

                string strIsVisible = "N|N|N|N|N|"; //index 0 - 4
                strIsVisible += "N|N|N|N|"; //index 5 - 8
                strIsVisible += "N|N|N|N|N|N|N|N|N|N|N|"; //index 9 - 19
                strIsVisible += "N|N|N|N|N|"; //index 20 - 24
                strIsVisible += "N|N|N|N|N|N|N|"; //index 25 - 31
                // The averages (34, 37, 40) and Market Rate (41) are marked N, and the quantities,
                // values, Market Value and Profit/Loss are marked Y.
                strIsVisible += "Y|Y|N|Y|Y|N|"; //index 32 - 37
                strIsVisible += "Y|Y|N|N|Y|Y";//index 38 - 43

                SearchBox objSBox = new SearchBox();
                objSBox.Generate(strHeader, strFields, strEditable, strColWidth, strSummaryItemType, strIsVisible, gridNotionalTxns, "");
                objSBox = null;
                // No display templates are set for the option columns here; only the MinValue
                // expiry is blanked.
                gridNotionalTxns.Columns["ExpiryDate"].EditSettings.NullValue = DateTime.MinValue;
                gridNotionalTxns.Columns["ExpiryDate"].EditSettings.NullText = String.Empty;
            }
            catch (Exception ex)
            {
                MyMessageHelper.ShowError(ex.Message);
            }
        }
        #endregion

        #region ::VISIBILITY::
        /// <summary>
        /// Scrip forms hide the client code and name items and show the scrip ones. Exchange forms
        /// reuse the client code item under a new label. Client forms keep the layout defined in
        /// XAML.
        /// </summary>
        private void VisibilityOfControls()
        {
            if (FormType == FormTypeName.ScripTxn)
            {
                lcCcode.Visibility = System.Windows.Visibility.Collapsed;
                lcCName.Visibility = System.Windows.Visibility.Collapsed;
                lcScode.Visibility = System.Windows.Visibility.Visible;
                lcSName.Visibility = System.Windows.Visibility.Visible;
            }
            else if (FormType == FormTypeName.StockExchangeTxn)
                lcCcode.Label = "Stock Exchange Code";
        }
        #endregion

        public string GetTitle()
        {
            // The title is fixed whatever the form type or parent entity.
            return "Client Transaction";
        }

        #region ::FRAME HEADER & MENU::
        public Control DefaultFocusableControl
        {
            // The transaction date editor receives the first focus.
            get { return this.dttxn; }
        }
        /// <summary>
        /// Releases nothing; the service clients created in FillGrid are not kept in fields.
        /// </summary>
        public void Dispose()
        {
        }
        /// <summary>
        /// These interface members return null or do nothing, so the popup supplies no back stage,
        /// CRUD control or Excel parameters through them.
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
        public object GetExcelParameters()
        {
            return null;
        }
        #endregion
    }
}
