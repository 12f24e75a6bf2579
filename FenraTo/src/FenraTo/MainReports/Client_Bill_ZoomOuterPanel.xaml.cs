/*
 * A WPF report panel that loads a client's bill entries from the main report service and shows
 * them in a grid. GridColumnGenerator builds the grid columns for a form type and then calls
 * fnClientBill. fnClientBill reads parameters from the pipe-delimited cClientBillZoom string and
 * the date boxes, then issues an asynchronous service call. The completion handler decompresses
 * the rows, shows the net debit/credit total and binds the grid. Double-click, Ctrl+Enter or F9 on
 * a row opens a transaction detail tab on the parent page. The toolbar's export and info actions
 * are wired in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using AppControls;

namespace FenraTo.MainReports
{
    public partial class ClientBillZoom : BaseControl, IBaseControl
    {
        #region Properties and Initializings

        /// <summary>
        /// Set when Ctrl goes down in the grid so that a later Enter key-up counts as Ctrl+Enter.
        /// </summary>
        private bool _isCtrlPressed = false;
        /// <summary>
        /// Pipe-delimited parameters that must be set before GridColumnGenerator or fnClientBill
        /// runs. Fields 0, 2, 4, 6, 7, 8 and 9 are read, so at least ten fields are needed.
        /// </summary>
        public string cClientBillZoom = string.Empty;
        MainReportProxy.MainReportServiceClient serviceProxy = null;

        string cSubHead = string.Empty;
        string cColumn1 = string.Empty;
        string cColumn2 = string.Empty;
        string cColumn3 = string.Empty;
        string cColumn4 = string.Empty;
        string cColumn5 = string.Empty;

        SearchBox searchBox = null;

        /// <summary>
        /// Host page that receives the transaction detail tab; row drill-down needs it to be passed
        /// to the constructor.
        /// </summary>
        private BaseControl ParentPage = null;
        FenraTo.MainReport.TransactionDetail TransDetails = null;
        private Model.modTransactionEntityDispParam TransDet = null;

        public Model.modClientBillZoomDisplayParam ClientBillZoomDisplayParam
        {
            get { return this.DataContext as Model.modClientBillZoomDisplayParam; }
            set
            {
                // Clearing DataContext first makes bindings refresh even when the same instance is
                // assigned again.
                this.DataContext = null;
                this.DataContext = value;
            }
        }

        #endregion

        public ClientBillZoom(BaseControl ParentPage = null)
        {
            InitializeComponent();
            // Fills the shortcut help grid before the action control is wired.
            ShortcutKeysCollection();
            if (ParentPage != null)
                this.ParentPage = ParentPage;

            _CurrActionControl = ActionCtrl;
            ControlAssociation();
        }

        #region Form Events

        private void Form_Keydown(object sender, KeyEventArgs e)
        {
            try
            {
                switch (e.Key)
                {
                    case Key.K:
                        {
                            // K hides the shortcut key help.
                            ShowShortcutKeyInfo = false;
                            ShowShortCuts = false;
                            break;
                        }
                    default:
                        break;
                }

            }
            catch (Exception ex)
            {
                // Any error is logged rather than propagated.
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        private void grClientBillZoomView_RowDoubleClick(object sender, DevExpress.Xpf.Grid.RowDoubleClickEventArgs e)
        {
            fnDisplayBillZoomDetails();
        }

        private void grClientBillZoomView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.LeftCtrl || e.Key == Key.RightCtrl)
            {
                _isCtrlPressed = true;
            }
        }

        private void grClientBillZoomView_KeyUp(object sender, KeyEventArgs e)
        {
            // Ctrl+Enter is detected by pairing the flag set in KeyDown with an Enter key-up; the
            // flag is cleared after use.
            if (e.Key == Key.Enter & _isCtrlPressed == true)
            {
                fnDisplayBillZoomDetails();
                _isCtrlPressed = false;
            }
            else if (e.Key == Key.F9)
            {
                fnDisplayBillZoomDetails();
            }
        }

        private void ShortcutKeysCollection()
        {

            List<tbllds> lstShortCutInfo = new List<tbllds>();
            lstShortCutInfo.Add(new tbllds { STr1 = "Ctrl + Enter", STr2 = "View Transaction Zoom", STr3 = "Menu Shortcut Key" });
            lstShortCutInfo.Add(new tbllds { STr1 = "F9", STr2 = "View Transaction Zoom", STr3 = "Toolbar Shortcut Key" });

            ShortcutKeyInfo.FillGrid(lstShortCutInfo, true);
        }

        #endregion

        #region Common Functions

        private void fnExport()
        {
            base.ShowTimer = true;
            base.Cursor = Cursors.Wait;
            DevExpress.Xpf.Grid.GridControl grExport = grClientBillZoomView;

            // The header line for the spreadsheet combines the financial year, date range, client
            // code and name, bank, book type and settlement, and ends with a pipe.
            string pExcelHead = "From " + CurrentCompany.FinancialYear + ", " + dtFdate.Text + " to " + dtTdate.Text + " , Client : " + lbCode.Content + " ( " + lbHeader.Content + " ) , Bank A/c Code : " + txtExchange.Text + " , Book Type : " + txtBookType.Text + " , Settlement # : " + txtSettlementNo.Text + "|";

            string cPTItle = string.Empty;
            string cPSubTitle = string.Empty;

            // Exports only when the grid has data bound; otherwise the user is told the data is
            // not loaded.
            if (grExport.ItemsSource != null)
            {
                string cMessage = ExportToExcel.ExportDataGrid(grExport, "Transaction Zoom", AppResources.ScreenCaption, pExcelHead, CurrentCompany.Companyname, cPTItle, cPSubTitle, AppResources.XLVersion);
                Cursor = Cursors.Arrow;
                ShowTimer = false;
            }
            else
            {
                MyMessageBox pMessBx = MyMessageHelper.ShowMessage("Sorry,data is not loaded");
                ShowTimer = false;
            }
        }

        private void ShortcutInfo()
        {
            ShowShortcutKeyInfo = true;
        }

        public void GridColumnGenerator(string FormType)
        {
            // A new SearchBox is made and all header strings are reset on each call, so a previous
            // form type's columns do not carry over.
            searchBox = new SearchBox();
            cSubHead = string.Empty;
            cColumn1 = string.Empty;
            cColumn2 = string.Empty;
            cColumn3 = string.Empty;
            cColumn4 = string.Empty;
            cColumn5 = string.Empty;
            // Only "CDSC" and "CNSC" define headers; any other form type passes an empty header
            // list.
            if (FormType == "CDSC")
            {
                cSubHead = "Null,Book Type,Combination Detail,Scrip,Payin By,Alpha Code,Early Pay-In,Slip No,BOID Details,Depository,PoolA/c#,Pay In Date,Order No,Trade No,ISIN,Chargeable Qty,Unpaid Qty,Delivered Qty,FreeDelivered Qty,Blocked Qty,Transaction Status,Days(s),Rate,Scrip Valuation,Brokerage,Settlement Holding Charges,Filler 2,Trxn.Type,BillType,SaudaDate,SauDa#,BranchCode,TrxnSubType,ProCli,OldBookType,NewBookType,BeneficiaryChargeType,BeneficiaryAccountNumber";
            }
            else if (FormType == "CNSC")
            {
                cSubHead = "Null,Book Type,Combination Detail,Scrip,Exh,Settl#,Sec.No,BuySell Type,Early Pay-In,Qty,Brokerage,Scrip Valuation,Comp. Pay-In,BrokerageIGST,CGST,SGST,IGST,CESS,CurrentMarketRate";
            }

            searchBox.Generate(cSubHead, cColumn3, cColumn4, cColumn1, cColumn2, cColumn5, grClientBillZoomView, "");
            // These lines expect Generate to have created columns named "cBank" and "cBookType".
            grClientBillZoomView.Columns["cBank"].DisplayTemplate = Resources["DisplayTemplateBank"] as ControlTemplate;
            grClientBillZoomView.Columns["cBookType"].DisplayTemplate = Resources["DisplayTemplateName"] as ControlTemplate;
            // Loading runs after the columns exist so the returned rows bind to them.
            fnClientBill();
        }

        private void ControlAssociation()
        {
            // The action control calls these delegates for its export and info buttons; each
            // returns true.
            ActionCtrl.ExportToExcelFunc = ExportToExcelAction;
            ActionCtrl.InfoFunc = ShortcutInfoAction;
        }

        private bool ExportToExcelAction()
        {
            fnExport();
            return true;
        }

        private bool ShortcutInfoAction()
        {
            ShortcutInfo();
            return true;
        }

        #endregion

        #region Load Data From WCF

        public void fnClientBill()
        {
            // Runs only when the parameter string is non-empty.
            if (cClientBillZoom != string.Empty || cClientBillZoom != "")
            {
                string[] cClientBillValues = cClientBillZoom.Split('|');
                string[] Cliendata = cClientBillValues;

                int pBranchBelongsTo = 0;
                string cClientCode = Cliendata[0];
                int cCltBelongsTo = 0;
                string cBookTypeVal = Cliendata[9];
                // Field 2 supplies both book type numbers; Convert.ToInt32 throws if it is not
                // numeric, as do fields 7 and 2 for the settlement and book type.
                int pBookType = Convert.ToInt32(Cliendata[2]);
                int pBookTypeImmediate = Convert.ToInt32(Cliendata[2]);
                int pNBankBelongsTo = 0;
                int pNSettlement = Convert.ToInt32(Cliendata[7]);
                int pBankAcctCode = 0;
                string cSettType = "N";
                string cBankAccNo = "";
                int cB2bTrxnNo = 1;
                bool Partialdel = false;
                bool pBrokCCVatTagging = true;
                string cAlphaCode = Cliendata[4];
                string cSAccType = Cliendata[6];
                string pAccParam = "SHOWALLACCOUNTS";
                string pMainAcc = Cliendata[8];
                base.ShowTimer = true;
                string cSlip = "";
                string cSortCode = "";
                string cMarketType = "";
                bool cObligationSplitReq = false;
                string BillzoomCr = "";

                // Exactly one of the Cr and Dr filters is built, depending on whether the book
                // type value is "BGC". Single quotes are doubled. For example, code X, value A'B
                // and book type 3 give "AND X = 'A''B' AND NBOOKTYPE = 3 AND CDRCR = 'Cr'".
                if (cBookTypeVal != "BGC") { BillzoomCr = string.Format("AND {0} = '{1}' AND NBOOKTYPE = {2} AND CDRCR = 'Cr'", cClientCode.Replace("'", "''"), cBookTypeVal.Replace("'", "''"), pBookType); }
                string BillzoomDr1 = "";
                if (cBookTypeVal == "BGC") { BillzoomDr1 = string.Format("AND {0} = '{1}' AND NBOOKTYPE = {2} AND CDRCR = 'Dr'", cClientCode.Replace("'", "''"), cBookTypeVal.Replace("'", "''"), pBookType); }

                // Removes the book type clause, so the example becomes "AND X = 'A''B' AND CDRCR =
                // 'Cr'"; an empty filter stays empty.
                string clientcr = BillzoomCr.Replace("AND NBOOKTYPE = " + pBookType + " ", "");
                string clientdr = BillzoomDr1.Replace("AND NBOOKTYPE = " + pBookType + " ", "");
                int cSegment = 1;
                // Both date boxes must hold dd/MM/yyyy text, or ParseExact throws.
                DateTime dtStartDate = DateTime.ParseExact(dtFdate.Text, "dd/MM/yyyy", new System.Globalization.CultureInfo("en-GB"));
                DateTime dtEndDate = DateTime.ParseExact(dtTdate.Text, "dd/MM/yyyy", new System.Globalization.CultureInfo("en-GB"));

                bool pCombinationLevel = false;

                serviceProxy = A.JJ.JZ();
                serviceProxy.GetClientBillAsync(pBranchBelongsTo, cClientCode, cCltBelongsTo, cBookTypeVal, pBookType, pBookTypeImmediate, pNBankBelongsTo, pNSettlement, pBankAcctCode, cAlphaCode, cSlip, cSortCode, cMarketType, cObligationSplitReq, BillzoomCr, BillzoomDr1, clientcr, clientdr, cSegment, dtStartDate, dtEndDate, "", "", pCombinationLevel);
                // The handler removes itself on completion, so repeated loads do not stack
                // subscriptions.
                serviceProxy.GetClientBillCompleted += _MainReportProxy_GetClientBillCompleted;
            }
        }

        private void _MainReportProxy_GetClientBillCompleted(object sender, MainReportProxy.GetClientBillCompletedEventArgs e)
        {
            serviceProxy.GetClientBillCompleted -= _MainReportProxy_GetClientBillCompleted;

            List<Model.GetClientBill> result = new List<Model.GetClientBill>();
            base.ShowTimer = false;
            // Rows are shown only when there is no service error and the result decompresses
            // successfully.
            if (DeCompressor.ErrorHandle(e.Error, ""))
            {
                if (DeCompressor.FZ(e.Result, out result, false))
                {
                    // Net is debits minus credits. For example, debits 1500.5 and credits 2000
                    // give -499.5, shown as "499.50 (Cr)". A zero net leaves the label empty.
                    double Charges = Convert.ToDouble(result.Sum(item => item.NDRAMOUNT));
                    double Collections = Convert.ToDouble(result.Sum(item => item.NCRAMOUNT));
                    double val = Charges - Collections;
                    string VALUE = string.Empty;
                    if (val > 0)
                    {
                        VALUE = val.ToString("N2") + " (Dr)";
                    }
                    else if (val < 0)
                    {
                        VALUE = val.ToString("N2").Replace("-", "") + " (Cr)";
                    }
                    propBillzoom.Content = VALUE;
                    grClientBillZoomView.ItemsSource = result;
                }
            }
        }

        #endregion

        private void fnDisplayBillZoomDetails()
        {
            if (grClientBillZoomView.SelectedItem == null)
                return;
            Model.GetClientBill pStatusDetails = (Model.GetClientBill)grClientBillZoomView.SelectedItem;

            int Trans = 0;

            // The credit transaction number is preferred; the debit number is used only when the
            // credit number is zero.
            if (pStatusDetails.NCRTRANSNO != 0 | pStatusDetails.NCRTRANSNO > 0)
                Trans = Convert.ToInt32(pStatusDetails.NCRTRANSNO);
            else if (pStatusDetails.NDRTRANSNO != 0 | pStatusDetails.NDRTRANSNO > 0)
                Trans = Convert.ToInt32(pStatusDetails.NDRTRANSNO);

            if (Trans != 0)
            {
                TransDetails = new FenraTo.MainReport.TransactionDetail();
                TransDet = new Model.modTransactionEntityDispParam { Exchange = txtExchange.Text, BookType = txtBookType.Text, Settlement = txtSettlementNo.Text, StartDate = dtFdate.Text, EndDate = dtTdate.Text };
                TransDetails.TransactionEntityDispParam = TransDet;
                // The detail view expects client|scrip|exchange|settlement|book type|transaction
                // number.
                TransDetails.cTransactionZoom = pStatusDetails.CCLIENTCODE + "|" + pStatusDetails.CSCRIPCODE + "|" + pStatusDetails.CEXCH + "|" + pStatusDetails.NSETTLEMENT + "|" + pStatusDetails.CBOOKTYPECODE + "|" + Trans;
                // Details are loaded before the tab is added to the parent page.
                TransDetails.fnTransactionDetails();
                DevExpress.Xpf.Core.DXTabItem TransD = ParentPage.AddTabItem(TransDetails, "Transactions");
            }
            else
            {
                // Rows with neither transaction number set cannot be opened.
                base.ShowInformation("Please select the data Properly!");
                return;
            }
        }

        private void _MainReportProxy_getoleBilldisplayCompleted(object sender, MainReportProxy.getoleBilldisplayCompletedEventArgs e)
        {
            List<Model.modClientBillZoom> result = new List<Model.modClientBillZoom>();
            base.ShowTimer = false;
            if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.FZ(e.Result, out result, true))
            {
                if (result != null)
                {
                    // Here the net total and book type name come from the event arguments rather
                    // than being computed from the rows.
                    propBillzoom.Content = e.BillZoomTotalNet;
                    grClientBillZoomView.ItemsSource = result;
                    grClientBillZoomView.Focus();
                    txtBookType.Text = e.BookTypeName;
                }
            }
        }

        #region IBaseControl Members

        public string GetTitle()
        {
            return "Client Bill Zoom";
        }

        public System.Windows.Controls.Control DefaultFocusableControl
        {
            get { return txtExchange; }
        }

        public void Dispose()
        {
            cClientBillZoom = null;

            searchBox = null;
            cSubHead = null;
            cColumn1 = null;
            cColumn2 = null;
            cColumn3 = null;
            cColumn4 = null;
            cColumn5 = null;

            // Detaches the grid and form key handlers and stops the service client, so a disposed
            // panel receives no further events.
            tvClientBillZoomView.RowDoubleClick -= grClientBillZoomView_RowDoubleClick;
            tvClientBillZoomView.KeyDown -= grClientBillZoomView_KeyDown;
            tvClientBillZoomView.KeyUp -= grClientBillZoomView_KeyUp;
            this.KeyDown -= new System.Windows.Input.KeyEventHandler(this.Form_Keydown);

            if (serviceProxy != null)
            {
                serviceProxy.getoleBilldisplayCompleted -= _MainReportProxy_getoleBilldisplayCompleted;
                serviceProxy.Abort();
            }

            TransDetails = null;
            TransDet = null;

        }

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
