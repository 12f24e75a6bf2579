/*
 * Shows a grid of transaction rows for one zoom selection, plus a shortcut-key panel on request.
 * The constructor builds the grid columns from parallel pipe-delimited strings, wires the info
 * button and loads the shortcut rows. A caller sets cTransactionZoom and then calls
 * fnTransactionDetails. That method splits the string, builds a where-clause for each of two table
 * aliases through PrepareExchangeOption, and starts an asynchronous service call whose completion
 * handler fills the grid. The proxy is kept in a field so Dispose can abort a pending call and
 * detach the handler.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.ServiceModel;
using System.Diagnostics;
using System.Reflection;

using AppControls;
using FenraTo.QueryDataProxy;

using DevExpress.Xpf.Grid;
using System.Globalization;
using Model;
using FenraTo.QweryData.ClientwiseDetails.NotionalProfitLoss;
using DevExpress.Xpf.Editors;

namespace FenraTo.MainReport
{
    /// <summary>
    /// This Control Helps to view TransactionDetails
    /// </summary>
    public partial class TransactionDetail : BaseControl, IBaseControl
    {
        /// <summary>
        /// Pipe-delimited zoom input read by fnTransactionDetails and PrepareExchangeOption: fields
        /// 0 and 1 are the from and to dates, 2 the exchange code, 3 the Vallan value, 4 the group
        /// and 5 the Transaction value. Dispose sets it to null.
        /// </summary>
        public string cTransactionZoom = string.Empty;
        protected internal NotionalPrfLossFilterCriteria objNotPrfLossFilterCriteria;

        #region Private Veriable
        private NotionalProfitLossClientFile objNotionalProfitLossClientFile = null;
        /// <summary>
        /// Created anew by each fnTransactionDetails call and kept so Dispose can abort the latest
        /// call and detach its completion handler.
        /// </summary>
        private QueryDataServiceClient _QueryDataProxy = null;
        /// <summary>
        /// Set by Form_Keydown to whether Ctrl was held for the current key.
        /// </summary>
        private bool Control=false;

        /// <summary>
        /// Rows for the shortcut-key panel, filled once by ShortCutBind.
        /// </summary>
        List<tbllds> lstShortcutInfo = new List<tbllds>();
        #endregion

        #region Properties
        /// <summary>
        /// The setter clears DataContext before assigning so WPF re-evaluates the bindings even
        /// when the same object is assigned again, since assigning an unchanged value raises no
        /// change.
        /// </summary>
        public modTransactionEntityDispParam TransactionEntityDispParam { get { return this.DataContext as modTransactionEntityDispParam; } set { this.DataContext = null; this.DataContext = value; } }
        #endregion

        public TransactionDetail()
        {
            // InitializeComponent must run first because navCrud, grClTransZoom and
            // ShortcutKeyInfo are created by it and used by the calls below.
            this.InitializeComponent();
            _CurrActionControl = navCrud;
            this.GridColumnGenerator();
            this.ButtonNavigation();
            ShortCutBind();
            // Pressing K closes both the shortcut panel and the shortcut-key info panel whatever
            // modifier is held. Form_Keydown, by contrast, closes only ShowShortCuts and only
            // without Ctrl.
            KeyDown +=delegate(object s, KeyEventArgs e)
                        {
                            switch (e.Key)
                            {
                                case Key.K:
                                    this.ShowShortcutKeyInfo = false;
                                    this.ShowShortCuts = false;
                                    break;
                            }
                        };
        }

        /// <summary>
        /// This method helps to generate the grid columns
        /// </summary>
        public void GridColumnGenerator()
        {
            try
            {
                // Clearing first means the column set comes only from the strings below.
                grClTransZoom.Columns.Clear();

                // The six strings below are parallel lists of 49 entries each, and entry i of
                // every string describes the same column. For example, entry 20 pairs caption "/
                // Price" with field StrikePrice, display flag Y, width 70, format N4 and summary
                // flag N. Adding or removing a column therefore means editing all six strings at
                // the same position.
                string sDispName = "Terminal Code|Branch Code|Family|Sub Code|Sub Family|";
                sDispName += "Dealer Code|Team Leader|Introducer Code|Relationship Code|";
                sDispName += "Product Code|Transaction Date|Exchange|BookType|Settlement|Scrip Code|Scrip Name|Client Code|Client Name|*|/ Price|";
                sDispName += "OT|Instruction Type|Base Unit|Unit Of Measurement|Unit Of Trading|";
                sDispName += "Tradeable Lot|Price Numerator|Price Denominator|General Numerator|General DeNominator|Expiry Date|BS|";
                sDispName += "TT|IE|Order Number|Order Time|Trade Number|Trade Time|Term. Code|Ctcl Terminal|";
                sDispName += "Quantity|Market Rate|Net Rate|Brokerage|Brok Contarct|Value Brokerage|Amount|Trading Member Code|Ctcl Order Number";

                string sFieldName = "TermCode|BrCode|Family|SubCode|SubFamily|";
                sFieldName += "DealerCode|TeamLeader|IntroCode|RelationCode|";
                sFieldName += "ProductCode|TransactionDate|ExchangeName|BookType|Settlement|ScripCode|ScripName|ClientCode|ClientName|Multiplier|StrikePrice|";
                sFieldName += "Optiontype|InstructionType|BaseUnit|UnitOfMeasurement|UnitOfTrading|";
                sFieldName += "TradeablLot|PriceNumerator|PriceDenominator|GeneralNumerator|GeneralDeNominator|ExpiryDate|BuySell|";
                sFieldName += "Saudatype|Specialind|OrderNumber|OrderTime|TradeNumber|TradeTime|STerminal|CtclTerminalID|";
                sFieldName += "Quantity|MarketRate|NetRate|TotalBrok|BrokPerContarct|ValueBrokerage|Amount|TradingMemberCode|CtclOrderNumber";

                string sDispFlag = "N|N|N|N|N|";
                sDispFlag += "N|N|N|N|";
                sDispFlag += "N|N|N|N|N|Y|Y|Y|Y|Y|Y|";
                sDispFlag += "Y|N|N|N|N|";
                sDispFlag += "N|N|N|N|N|Y|Y|";
                sDispFlag += "Y|Y|Y|Y|Y|Y|Y|Y|";
                sDispFlag += "Y|Y|Y|Y|N|N|Y|N|N";

                string sWidth = "80|80|80|80|80|";
                sWidth += "80|80|80|80|";
                sWidth += "80|80|90|80|87|110|150|80|150|40|70|";
                sWidth += "30|80|80|80|80|";
                sWidth += "80|80|80|80|80|80|40|";
                sWidth += "40|40|120|100|120|100|100|100|";
                sWidth += "100|100|100|100|100|100|100|100|100";

                string sDisplayFormat = "C|C|C|C|C|";
                sDisplayFormat += "C|C|C|C|";
                sDisplayFormat += "N|D|C|C|C|C|C|C|C|N|N4|";
                sDisplayFormat += "C|C|N|N|N|";
                sDisplayFormat += "C|N|N|N|N|DT|C|";
                sDisplayFormat += "C|C|C|C|C|C|C|C|";
                sDisplayFormat += "N3|N4|N4|N2|N2|N2|N2|C|C";

                string sSummaryType = "N|N|N|N|N|";
                sSummaryType += "N|N|N|N|";
                sSummaryType += "N|N|N|N|N|N|N|N|N|N|N|";
                sSummaryType += "N|N|N|N|N|";
                sSummaryType += "N|N|N|N|N|N|N|";
                sSummaryType += "N|N|N|N|N|N|N|N|";
                // Here the Y entries fall on Quantity, BrokPerContarct, ValueBrokerage and Amount.
                sSummaryType += "Y|N|N|N|Y|Y|Y|N|N";

                SearchBox sBox = new SearchBox();
                // SearchBox builds the columns into grClTransZoom from the parallel strings, and
                // the instance is dropped right after.
                sBox.Generate(sDispName, sFieldName, sDispFlag, sWidth, sDisplayFormat, sSummaryType, grClTransZoom, "");
                sBox = null;
                // These lookups go by the field names in sFieldName, so renaming Optiontype,
                // StrikePrice, Saudatype or ExpiryDate above means renaming it here too. Any
                // exception is only logged by the catch.
                this.grClTransZoom.Columns["Optiontype"].DisplayTemplate = this.Resources["OpnTypColumnTemplate1"] as ControlTemplate;
                this.grClTransZoom.Columns["StrikePrice"].DisplayTemplate = this.Resources["OpnTypColumnTemplate2"] as ControlTemplate;
                this.grClTransZoom.Columns["Saudatype"].DisplayTemplate = this.Resources["TransactionTypeColumn1"] as ControlTemplate;
                // An ExpiryDate equal to DateTime.MinValue is treated as the null value and shown
                // as empty text rather than as a date.
                this.grClTransZoom.Columns["ExpiryDate"].EditSettings.NullValue = DateTime.MinValue;
                this.grClTransZoom.Columns["ExpiryDate"].EditSettings.NullText = "";
            }
            catch (Exception ex)
            {
                // Errors are logged, not rethrown, so the control still loads with whatever
                // columns were built before the failure.
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodInfo.GetCurrentMethod().Name);
            }
        }

        private void ShortCutBind()
        {
            // Each row holds the description, key and action text for one shortcut.
            lstShortcutInfo.Add(new tbllds { STr1 = "Grid Dbl click + Zooming Opt", STr2 = "F9", STr3 = "Client Bill Zoom" });
            lstShortcutInfo.Add(new tbllds { STr1 = "Excel", STr2 = "Ctrl + X", STr3 = "Export to Excel" });
            this.ShortcutKeyInfo.FillGrid(lstShortcutInfo, true);
        }

        private void ButtonNavigation()
        {
            // navCrud's info button opens the shortcut-key info panel through this delegate.
            this.navCrud.InfoFunc = delegate
            {
                InfoClick();
                return true;
            };
        }

        /// <summary>
        ///  This method helps to on form key down to active shortcut keys
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form_Keydown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                #region Toggle Control
                // Any Ctrl combination, including Ctrl+Shift, counts as Ctrl because only the
                // Control bit is tested.
                if ((Keyboard.Modifiers & ModifierKeys.Control) != 0)
                    Control = true;
                else
                    Control = false;
                #endregion
                if (Control == false)
                {
                    switch (e.Key)
                    {
                        case Key.K:
                            this.ShowShortCuts = false;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// This method helps to show the Shortcut key information
        /// </summary>
        private void InfoClick()
        {
            this.ShowShortcutKeyInfo = true;
        }

        /// <summary>
        /// This method helps for invoking service and get transaction details
        /// </summary>
        public void fnTransactionDetails()
        {
            try
            {
                // Both tests compare against the same empty string, so an empty value skips the
                // service call.
                if (cTransactionZoom != String.Empty || cTransactionZoom != "")
                {
                    // Only fields 0 and 1 are read here. PrepareExchangeOption splits the same
                    // string again for fields 2 to 5, and fewer than six fields makes it throw,
                    // which lands in the catch below so getTransactionsAsync is not called.
                    string[] sInputValues = cTransactionZoom.Split('|');
                    string sFromDate = sInputValues[0];
                    string sToDate = sInputValues[1];
                    bool sSummary = false;
                    this.ShowTimer = true;
                    _QueryDataProxy = ServiceFactory.CreateQueryDataClient();
                    
                    // For any group, only one of the two PrepareExchangeOption results is
                    // non-empty, so the filter goes either to the Sauda alias or to the Fosauda
                    // alias. The remaining arguments are fixed values.
                    _QueryDataProxy.getTransactionsAsync(1, sFromDate, sToDate, "", "", "", "",
                        PrepareExchangeOption("Sauda"), PrepareExchangeOption("Fosauda"),
                        0, String.Empty, String.Empty, String.Empty, String.Empty, sSummary);
                    // The handler is attached to this new proxy, and the completion handler
                    // detaches it again.
                    _QueryDataProxy.getTransactionsCompleted += new EventHandler<getTransactionsCompletedEventArgs>(_QueryDataProxy_getTransactionsCompleted);
                }
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// This method helps to prepare exchange option details
        /// </summary>
        /// <param name="_Alias"></param>
        /// <returns></returns>
        private string PrepareExchangeOption(string _Alias)
        {
            string sOP = string.Empty;
            // Split always returns at least one element, so the length check passes for any
            // non-null string, while indexes 2 to 5 need at least six fields.
            string[] sZParamArray = cTransactionZoom.Split('|');
            if (sZParamArray.Length > 0)
            {
                // Check if the group could be sauda related to make a default where clause
                if (_Alias.ToUpperInvariant() == "SAUDA")
                {
                    // Don't apply default transaction criteria in case of futures and options
                    if ((sZParamArray[4].Trim() != "FU") && (sZParamArray[4].Trim() != "YF") && (sZParamArray[4].Trim() != "YA"))
                    {
                        // Text fields go through SqlText and numeric fields through SqlNumber
                        // before being placed into the clause. Example: fields NSE, 3, EQ, 12 give
                        // " ( Sauda.Exchcode = 'NSE' and Sauda.Egroup = 'EQ' and Sauda.Vallan = 3
                        // and Sauda.Transaction = 12 ) or".
                        sOP += string.Format(" ( {0}.Exchcode = '{1}' and {2}.Egroup = '{3}' and {4}.Vallan = {5} and {6}.Transaction = {7} ) or",
                                          _Alias, SqlText(sZParamArray[2].Trim()), _Alias, SqlText(sZParamArray[4].Trim()), _Alias, SqlNumber(sZParamArray[3]), _Alias, SqlNumber(sZParamArray[5]));
                    }
                }
                else
                {
                    // Check if the group is not sauda and is f&o and make a default where clause
                    if ((sZParamArray[4].Trim() == "FU") || (sZParamArray[4].Trim() == "YF") || (sZParamArray[4].Trim() == "YA"))
                    {
                        // This builds the same clause as above for the non-Sauda alias, but only
                        // for groups FU, YF and YA, the opposite of the Sauda branch.
                        sOP += string.Format(" ( {0}.Exchcode = '{1}' and {2}.Egroup = '{3}' and {4}.Vallan = {5} and {6}.Transaction = {7} ) or",
                                          _Alias, SqlText(sZParamArray[2].Trim()), _Alias, SqlText(sZParamArray[4].Trim()), _Alias, SqlNumber(sZParamArray[3]), _Alias, SqlNumber(sZParamArray[5]));
                    }
                }

                // Format the where clause
                if (sOP.Length > 0)
                    sOP = String.Format(" and ({0}) ", sOP.Substring(0, sOP.Length - 2));
            }
            return sOP;
        }

        /// <summary>
        /// This method helps to escape a value used inside a quoted sql literal
        /// </summary>
        /// <param name="sValue"></param>
        /// <returns></returns>
        private static string SqlText(string sValue)
        {
            // Doubling each single quote keeps the value inside its quotes; for example A'B
            // becomes A''B. Null becomes an empty string.
            return sValue == null ? string.Empty : sValue.Replace("'", "''");
        }

        /// <summary>
        /// This method helps to allow only a plain number as an unquoted sql value
        /// </summary>
        /// <param name="sValue"></param>
        /// <returns></returns>
        private static string SqlNumber(string sValue)
        {
            decimal dValue;
            // After trimming, only an optional leading sign, digits and one decimal point pass.
            // "-12.5" is accepted, while "1,000", "1e3" or an empty string give NULL.
            if (sValue != null && decimal.TryParse(sValue.Trim(), NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out dValue))
                return sValue.Trim();
            return "NULL";
        }

        /// <summary>
        /// For getting the result of transaction details, will be filled in the grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _QueryDataProxy_getTransactionsCompleted(object sender, getTransactionsCompletedEventArgs e)
        {
            // Unsubscribing from the raising proxy means a repeat call does not leave this handler
            // attached to the old proxy.
            QueryDataServiceClient oProxy = sender as QueryDataServiceClient;
            if (oProxy != null)
                oProxy.getTransactionsCompleted -= new EventHandler<getTransactionsCompletedEventArgs>(_QueryDataProxy_getTransactionsCompleted);
            // The busy indicator is hidden before the result is checked, so it also clears when
            // the call failed.
            this.ShowTimer = false;

            List<TransactionEntity> transactionEntities = null;
            // The grid is filled only when both DeCompressor checks return true; otherwise it
            // keeps its previous rows.
            if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.Execute<List<TransactionEntity>>(e.Result, out transactionEntities, true))
            {
                this.grClTransZoom.ItemsSource = transactionEntities;
                this.grClTransZoom.Focus();
            }
        }

        /// <summary>
        /// This method helps to get the Title for Menu
        /// </summary>
        /// <returns></returns>
        public string GetTitle()
        {
            return "Transaction Details";
        }

        /// <summary>
        /// Gets you the control which has to be focused by default in this usercontrol 
        /// </summary>
        public Control DefaultFocusableControl
        {
            // Returns null, so no control in this view is named for default focus.
            get { return null ; }
        }

        public void Dispose()
        {
            cTransactionZoom = null;
            if (_QueryDataProxy != null)
            {
                // Abort ends any pending call on the latest proxy. Removing the handler is
                // harmless when the completion handler has already removed it, since removing an
                // unattached delegate does nothing.
                _QueryDataProxy.Abort();
                _QueryDataProxy.getTransactionsCompleted -= new EventHandler<getTransactionsCompletedEventArgs>(_QueryDataProxy_getTransactionsCompleted);
            }
        }

        /// <summary>
        /// This IBaseControl member and the three below it return null or do nothing, so this view
        /// offers no backstage, CRUD or Excel parameters.
        /// </summary>
        public AppControls.MyBackStage GetBackStageControl()
        {
            return null;
        }
        public AppControls.Operations GetCRUDControl()
        {
            return null;
        }
        public object GetExcelParameters()
        {
            return null;
        }
        public void IntializeCRUD()
        {
        }      
    }
}
