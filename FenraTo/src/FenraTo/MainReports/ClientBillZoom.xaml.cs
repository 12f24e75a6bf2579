/*
 * Shows one client's bill lines in a grid and opens a transaction-detail tab for a chosen line. A
 * caller sets cClientBillZoom and the date, exchange, book type and settlement fields, then calls
 * GridColumnGenerator. GridColumnGenerator builds the columns for a cash or derivative layout and
 * then calls fnClientBill. fnClientBill parses the parameter string and starts an asynchronous
 * service call; the completion handler binds the rows and shows the net amount. Double-click,
 * Ctrl+Enter or F9 on a row calls ZoomOption, which hands that row's keys to a TransactionDetail
 * tab on ParentPage.
 */
using DevExpress.Xpf.Printing;
using FenraTo.MainReport;
using FenraTo.LDErrorWriter;
using Model;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FenraTo.MainReports;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Editors;
using AppControls;
using FenraTo.MainReportProxy;


namespace FenraTo.MainReports
{
    /// <summary>
    /// Interaction logic for ClientBillZoom.xaml
    /// </summary>
    public partial class ClientBillZoom : BaseControl, IBaseControl
    {
        /// <summary>
        /// The setter clears DataContext before assigning, so bindings are re-evaluated even when
        /// the same instance is assigned again.
        /// </summary>
        public modClientBillZoomDisplayParam ClientBillZoomDisplayParam
        {
            get
            {
                return DataContext as modClientBillZoomDisplayParam;
            }
            set
            {
                DataContext = null;
                DataContext = value;
            }
        }
        /// <summary>
        /// Pipe-separated parameters read by fnClientBill: index 0 is the exchange, 1 the segment,
        /// 2 a number used for both amount and client type, 4 the account code and 7 the sub-broker
        /// summary flag, so at least eight fields are needed.
        /// </summary>
        public string cClientBillZoom = string.Empty;
        private BaseControl ParentPage = null;
        /// <summary>
        /// Set when Ctrl goes down in the grid and cleared only after Ctrl+Enter triggers a zoom.
        /// </summary>
        bool _CtrlPressed = false;
        /// <summary>
        /// Replaced by a new client on every fetch; Dispose aborts the latest one.
        /// </summary>
        MainReportServiceClient _MainReportProxy = null;

        /// <summary>
        /// Parallel pipe-separated column specs: position n in each string describes the same grid
        /// column.
        /// </summary>
        string lcFieldHeader = string.Empty, lnColumnWidth = string.Empty, lcDataType = string.Empty, lcFieldName = string.Empty, lcColumnVisible = string.Empty, lcColumnSummary = string.Empty;

        SearchBox grdColumnGenerate = null;

        TransactionDetail sTransactionDetail = null;

        modTransactionEntityDispParam _modClientBillZoomDisplayParam = null;

        List<tbllds> lstShortcutInfo = new List<tbllds>();

        /// <summary>
        /// InitializeComponent must run first, because ShortCutBind fills the ShortcutKeyInfo grid
        /// and ButtonNavigation assigns navCrud delegates. ParentPage is kept only when given;
        /// ZoomOption needs it to open the detail tab.
        /// </summary>
        public ClientBillZoom(BaseControl ParentPage = null)
        {
            InitializeComponent();
            ShortCutBind();
            if (null != ParentPage)
                this.ParentPage = ParentPage;
            _CurrActionControl = navCrud;
            ButtonNavigation();

        }

        private void Form_Keydown(object sender, KeyEventArgs e)
        {
            try
            {
                // Only K is handled; it hides both the shortcut-info panel and the shortcut list.
                switch(e.Key) 
		{
		    case Key.K:
		         ShowShortcutKeyInfo = false;
			 ShowShortCuts = false;
		         break;
		}
            }
            catch (Exception objException)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(objException.Message, objException.StackTrace,
                                               MethodBase.GetCurrentMethod().Name);
            }
        }

        void grClientBillZoomView_RowDoubleClick(object sender, RowDoubleClickEventArgs e)
        {
            ZoomOption();
        }

        private void grClientBillZoomView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.LeftCtrl || e.Key == Key.RightCtrl)
            {
                _CtrlPressed = true;
            }
        }

        private void grClientBillZoomView_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter zooms only while the Ctrl flag is set; F9 zooms on its own.
            if (e.Key == Key.Enter & _CtrlPressed)
            {
                ZoomOption();
                _CtrlPressed = false;
            }
            else if (e.Key == Key.F9)
            {
                ZoomOption();
            }
        }

        private void ShortCutBind()
        {
            // Each entry holds an action description, its key and a caption, and the list is shown
            // in the shortcut-info grid.
            lstShortcutInfo.Add(new tbllds { STr1 = "Grid Dbl click + Zooming Opt", STr2 = "F9", STr3 = "Client Bill Zoom" });
            lstShortcutInfo.Add(new tbllds { STr1 = "Excel", STr2 = "Ctrl + X", STr3 = "Export to Excel" });

            ShortcutKeyInfo.FillGrid(lstShortcutInfo, true);
        }

        private void ExcelFunction()
        {
            ShowTimer = true;
            Cursor = Cursors.Wait;
            DevExpress.Xpf.Grid.GridControl documentExpt = grClBillZoom;
            // The export title joins the current filter values, with a pipe character between its
            // parts.
            string Extitle = "Client Bill Details for the Financial Year: " + CurrentCompany.FinancialYear + "|Start Date :" + dtpStartDate.Text + " -:-  End Date :" + dtpToDate.Text + "|Account Name :" + ctxtAccountName.Content + " -:- Account Code :" + ctxtAccountCode.Content + "|Exchange :" + txtExch.Text + " -:- BookType :" + txtBkTyp.Text + " -:-  Settlement No. : " + txtSettlement.Text + "|";
            // Pipe-separated lists passed to the exporter: two column names and two colour names.
            string ExcelColumnIgnoreProperty = "CSCRIPCODE|CSCRIPNAME";
            string ExCelColorProperty = "Yellow|Cyan";
            // Export runs only when the grid has a source. Both branches restore the cursor and
            // timer, so neither path leaves the wait state on.
            if (documentExpt.ItemsSource != null)
            {
                string FileName = ExportToExcel.ExportDataGrid(documentExpt, "Client Bill Statement.xml", "ClBillState", Extitle, CurrentCompany.Companyname, ExcelColumnIgnoreProperty, ExCelColorProperty, AppResources.XLVersion, 0, null);
                Cursor = Cursors.Arrow;
                ShowTimer = false;
            }
            else
            {
                MyMessageHelper.ShowMessage("No records found for Export to Excel", null);
                Cursor = Cursors.Arrow;
                ShowTimer = false;
            }
        }
        private void InfoClick()
        {
            ShowShortcutKeyInfo = true;
        }

        /// <summary>
        /// Resets every column spec and chooses one by FormType. Any value other than "Cash" or
        /// "Derivate" leaves the specs empty but still calls Generate. Rows are fetched only after
        /// the columns exist.
        /// </summary>
        public void GridColumnGenerator(string FormType)
        {
            grdColumnGenerate = new SearchBox();
            lcFieldHeader = string.Empty;
            lnColumnWidth = string.Empty;
            lcDataType = string.Empty;
            lcFieldName = string.Empty;
            lcColumnVisible = string.Empty;
            lcColumnSummary = string.Empty;

            if (FormType == "Cash")
            {
                // Each string has 27 entries. For example, the fifth column is "TT", 30 wide, of
                // type C, bound to CCRMARKER and visible. Only NCRAMOUNT and NDRAMOUNT get
                // summaries, and the last 15 columns are hidden.
                lcFieldHeader = "Cr.Amount|(-)Quantity|Rate|Date|TT|S.Code|Security|TT|Dr.Amount|(+)Quantity|Rate|Date|Exch|BookType Code|Settlement No.|Cr.TranNo|Dr.TranNo|BookType|Client Code|Incl.Cr|Incl.Dr|Multiply|Option Type|Strike Price|Expiry Date|Cr. Brok|Dr. Brok";
                lnColumnWidth = "85|85|85|75|30|85|210|30|85|85|85|75|85|85|100|100|100|100|100|100|100|100|100|100|100|100|100";
                lcDataType = "N2|N3|N6|D|C|N|C|C|N2|N3|N6|D|C|C|N|N|N|C|C|C|C|N|C|N2|D|N2|N2";
                lcFieldName = "NCRAMOUNT|NCRQUANTITY|NCRRATE|DCREDITDATE|CCRMARKER|CSCRIPCODE|CSCRIPNAME|CDRMARKER|NDRAMOUNT|NDRQUANTITY|NDRRATE|DDEBITDATE|CEXCHCODE|CBOOKTYPECODE|NSETTLEMENT|NCRTRANNO|NDRTRANNO|CBOOKTYPE|CCLIENTCODE|CNOTINCLCR|CNOTINCLDR|NMULTIPLY|COPTIONTYPE|NSTRIKEPRICE|DEXPIRYDATE|NCREDITBROK|NDEBITBROK";
                lcColumnVisible = "Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N";
                lcColumnSummary = "Y|N|N|N|N|N|N|N|Y|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N";
            }
            else if (FormType == "Derivate")
            {
                // Here the credit date comes first and option fields (multiplier, option type,
                // strike, expiry) sit beside the security. The summaries fall on positions 2 and
                // 12, which are NCRAMOUNT and NDRAMOUNT, and the trailing CDRMARKER column is
                // visible.
                lcFieldHeader = "Date|Cr.Amount|(-)Quantity|Cr.Rate|TT|S.Code|Security|*|OT|/Price|Expiry Date|Dr.Amount|(+)Quantity|Rate|Date|Exch|BookType Code|Settlement No.|Cr.TranNo|Dr.TranNo|BookType|Client Code|Incl.Cr|Incl.Dr|Cr. Brok|Dr. Brok|TT";
                lnColumnWidth = "75|85|85|85|30|110|210|40|40|85|75|85|75|85|75|85|100|100|100|100|100|100|100|100|100|100|30";
                lcDataType = "D|N2|N3|N6|C|C|C|N|C|N|D|N2|N3|N6|D|C|C|N|N|N|C|C|C|C|N|N|C";
                lcFieldName = "DCREDITDATE|NCRAMOUNT|NCRQUANTITY|NCRRATE|CCRMARKER|CSCRIPCODE|CSCRIPNAME|NMULTIPLY|COPTIONTYPE|NSTRIKEPRICE|DEXPIRYDATE|NDRAMOUNT|NDRQUANTITY|NDRRATE|DDEBITDATE|CEXCHCODE|CBOOKTYPECODE|NSETTLEMENT|NCRTRANNO|NDRTRANNO|CBOOKTYPE|CCLIENTCODE|CNOTINCLCR|CNOTINCLDR|NCREDITBROK|NDEBITBROK|CDRMARKER";
                lcColumnVisible = "Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|N|N|N|N|N|N|N|N|N|N|N|N|Y";
                lcColumnSummary = "N|Y|N|N|N|N|N|N|N|N|N|Y|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N";
            }


            grdColumnGenerate.Generate(lcFieldHeader, lcFieldName, lcColumnVisible, lnColumnWidth, lcDataType, lcColumnSummary, grClBillZoom, "");

            // Both layouts contain COPTIONTYPE and CSCRIPNAME, so these lookups find a column in
            // either case. The templates come from the control's XAML resources.
            grClBillZoom.Columns["COPTIONTYPE"].DisplayTemplate = this.Resources["OpnTypColumnTemplate1"] as ControlTemplate;
            grClBillZoom.Columns["CSCRIPNAME"].DisplayTemplate = this.Resources["NetDelYellow"] as ControlTemplate; 
             fnClientBill();
        }
        private void ButtonNavigation()
        {
            navCrud.ExportToExcelFunc = delegate()
            {
                ExcelFunction();
                return true;
            };

            navCrud.InfoFunc = delegate()
            {
                InfoClick();
                return true;
            };
        }

        #region ---------------- SERVICE -------------
        public void fnClientBill()
        {
            // The fetch runs only when a parameter string has been set.
            if (cClientBillZoom != string.Empty || cClientBillZoom != "")
            {
                var cClientBillZoomValues = cClientBillZoom.Split('|');
                // Convert.ToInt32 throws FormatException if field 2 or 7 is not numeric. The
                // remaining numeric parameters stay fixed at zero.
                int cBlankString = 0, cFundsPayin = 0, nAmount = Convert.ToInt32(cClientBillZoomValues[2]), nSelectedClientType = Convert.ToInt32(cClientBillZoomValues[2]), nSubBrokerNormal = 0, nSubBrokerSummary = Convert.ToInt32(cClientBillZoomValues[7]), nSubBrokerType = 0;
                string cExchange = cClientBillZoomValues[0], cSegment = cClientBillZoomValues[1], cACode = cClientBillZoomValues[4];
                ShowTimer = true;
                string cCRAcctCondition = "", cDRAcctCondition = "", cCRAcctSubCondition = "";
                bool cSettledclients = false;
                string cCRCondition = string.Empty, cFoCRCondition = string.Empty;
                // Exactly one filter is filled: the FoDbill one for segment "FU", the Dbill one
                // otherwise. Single quotes are doubled so a value cannot end the SQL literal. For
                // example, exchange X, segment CM and amount 5 give " and ( ( Dbill.Exchcode = 'X'
                // and Dbill.Egroup = 'CM' and Dbill.Vallan =  5 ) )".
                if (cSegment != "FU") cCRCondition = string.Format(" and ( ( Dbill.Exchcode = '{0}' and Dbill.Egroup = '{1}' and Dbill.Vallan =  {2} ) )", cExchange.Replace("'", "''"), cSegment.Replace("'", "''"), nAmount);
                if (cSegment == "FU") cFoCRCondition = string.Format(" and ( ( FoDbill.Exchcode = '{0}' and FoDbill.Egroup = '{1}' and FoDbill.Vallan =  {2} ) )", cExchange.Replace("'", "''"), cSegment, nAmount);
                // The check filters are the same text with the table alias renamed; the empty one
                // stays empty.
                string cChkCondition = cCRCondition.Replace("Dbill", "Cbill");
                string cFoChkCondition = cFoCRCondition.Replace("FoDbill", "FoCbill");
                int cBkType = 1;
                // Both date boxes must hold exactly dd/MM/yyyy, or ParseExact throws
                // FormatException.
                DateTime cStartDate = DateTime.ParseExact(dtpStartDate.Text, "dd/MM/yyyy", new CultureInfo("en-GB"));
                DateTime cToDate = DateTime.ParseExact(dtpToDate.Text, "dd/MM/yyyy", new CultureInfo("en-GB"));
                bool cDetailSummary = false;
                _MainReportProxy = ServiceFactory.CreateMainReportClient();
                _MainReportProxy.GetClientBillAsync(cBlankString, cExchange, cFundsPayin, cSegment, nAmount, nSelectedClientType, nSubBrokerNormal, nSubBrokerSummary, nSubBrokerType, cACode, cCRAcctCondition, cCRAcctSubCondition, cDRAcctCondition, cSettledclients, cCRCondition, cFoCRCondition, cChkCondition, cFoChkCondition, cBkType, cStartDate, cToDate, "", "", cDetailSummary);
                // The handler detaches itself on completion, so repeated fetches do not stack
                // handlers.
                _MainReportProxy.GetClientBillCompleted += new EventHandler<FenraTo.MainReportProxy.GetClientBillCompletedEventArgs>(_MainReportProxy_GetClientBillCompleted);
            }
        }

        void _MainReportProxy_GetClientBillCompleted(object sender, FenraTo.MainReportProxy.GetClientBillCompletedEventArgs e)
        {
            _MainReportProxy.GetClientBillCompleted -= new EventHandler<FenraTo.MainReportProxy.GetClientBillCompletedEventArgs>(_MainReportProxy_GetClientBillCompleted);
            var clientBill = new List<GetClientBill>();
            ShowTimer = false;
            // Rows are bound only when there is no service error and the result decompresses into
            // the list.
            if (DeCompressor.ErrorHandle(e.Error, "") && DeCompressor.Execute(e.Result, out clientBill, false))
            {

                // The net is debits minus credits. For example, Dr 1500 and Cr 2000 give -500,
                // which is shown as "500.00 Cr". A net of exactly zero leaves the label empty.
                var billnetdr = Convert.ToDouble(clientBill.Sum(i => i.NDRAMOUNT));
                var billnetcr = Convert.ToDouble(clientBill.Sum(i => i.NCRAMOUNT));
                var netbill = billnetdr - billnetcr;
                string bill = string.Empty;
                if (netbill > 0)
                {
                    bill = netbill.ToString("N2") + " Dr";
                }
                else if (netbill < 0)
                {
                    bill = netbill.ToString("N2").Replace("-", "") + " Cr";
                }
                txtNet.Content = bill;
                grClBillZoom.ItemsSource = clientBill;
            }
        }
        #endregion

        /// <summary>
        /// Nothing happens without a selected row.
        /// </summary>
        private void ZoomOption()
        {
            if (grClBillZoom.SelectedItem == null)
                return;
            GetClientBill objRow = (GetClientBill)grClBillZoom.SelectedItem;
            var nTransno = 0;
            // A non-zero credit transaction number takes precedence; otherwise the debit one is
            // used. If both are zero, the zoom is refused.
            if (objRow.NCRTRANSNO != 0 | objRow.NCRTRANSNO > 0)
            {
                nTransno = Convert.ToInt32(objRow.NCRTRANSNO);
            }
            else if (objRow.NDRTRANSNO != 0 | objRow.NDRTRANSNO > 0)
            {
                nTransno = Convert.ToInt32(objRow.NDRTRANSNO);
            }
            if (nTransno != 0)
            {
                sTransactionDetail = new TransactionDetail();
                _modClientBillZoomDisplayParam = new modTransactionEntityDispParam
                {
                    Exchange = txtExch.Text,
                    BookType = txtBkTyp.Text,
                    Settlement = txtSettlement.Text,
                    StartDate = dtpStartDate.Text,
                    EndDate = dtpToDate.Text,
                };
                sTransactionDetail.TransactionEntityDispParam = _modClientBillZoomDisplayParam;
                // The detail view receives client, scrip, exchange, settlement, book type and
                // transaction number, separated by pipes in that order.
                sTransactionDetail.cTransactionZoom = objRow.CCLIENTCODE + "|" + objRow.CSCRIPCODE + "|" + objRow.CEXCH + "|" + objRow.NSETTLEMENT + "|" + objRow.CBOOKTYPECODE + "|" + nTransno;
                // Details are loaded before the tab is added to ParentPage.
                sTransactionDetail.fnTransactionDetails();
                ParentPage.AddTabItem(sTransactionDetail, "Transaction Details");
            }
            else
            {
                base.ShowInformation("Details does not Exist");
            }
        }

        /// <summary>
        /// Binds a different result shape: the net total and book type name come ready-made from
        /// the event arguments rather than being computed. A null list leaves the grid and labels
        /// unchanged.
        /// </summary>
        void _MainReportProxy_getoleBilldisplayCompleted(object sender, getoleBilldisplayCompletedEventArgs e)
        {
            List<modClientBillZoom> icopydll = new List<modClientBillZoom>();
            ShowTimer = false;
            if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.Execute(e.Result, out icopydll, true))
            {
                if (icopydll != null)
                {
                    txtNet.Content = e.BillZoomTotalNet;
                    grClBillZoom.ItemsSource = icopydll;
                    grClBillZoom.Focus();
                    txtBkTyp.Text = e.BookTypeName;
                }
            }
        }

        #region --------- ICommon -----------

        /// <summary>
        /// Caption used for the tab that hosts this control.
        /// </summary>
        public string GetTitle()
        {
            return "Client Bill Zoom Details";
        }

        /// <summary>
        /// Initial focus goes to the exchange box.
        /// </summary>
        public Control DefaultFocusableControl
        {
            get { return txtExch; }
        }

        /// <summary>
        /// Clears the parsed column specs and parameters and detaches the grid and form key
        /// handlers. The proxy is aborted only if a fetch ever created one.
        /// </summary>
        public void Dispose()
        {
            cClientBillZoom = null;
            grdColumnGenerate = null;
            lcFieldHeader = null;
            lnColumnWidth = null;
            lcDataType = null;
            lcFieldName = null;
            lcColumnVisible = null;
            lcColumnSummary = null;
            grClientBillZoomView.RowDoubleClick -= new RowDoubleClickEventHandler(grClientBillZoomView_RowDoubleClick);
            grClientBillZoomView.KeyDown -= new KeyEventHandler(grClientBillZoomView_KeyDown);
            grClientBillZoomView.KeyUp -= new KeyEventHandler(grClientBillZoomView_KeyUp);
            this.KeyDown -= Form_Keydown;
            if (_MainReportProxy != null)
            {
                _MainReportProxy.getoleBilldisplayCompleted -= _MainReportProxy_getoleBilldisplayCompleted;
                _MainReportProxy.Abort();
            }
            sTransactionDetail = null;
            _modClientBillZoomDisplayParam = null;
        }

        /// <summary>
        /// This control has no backstage panel.
        /// </summary>
        public MyBackStage GetBackStageControl()
        {
            return null;
        }

        /// <summary>
        /// No CRUD operations control is exposed.
        /// </summary>
        public Operations GetCRUDControl()
        {
            return null;
        }

        /// <summary>
        /// Left empty; the navigation delegates are set in ButtonNavigation instead.
        /// </summary>
        public void IntializeCRUD()
        {

        }

        #endregion

        #region ------------ Excel Parameters ------------

        /// <summary>
        /// No extra parameters are supplied for Excel export.
        /// </summary>
        public object GetExcelParameters()
        {
            return null;
        }

        #endregion
    }
}
