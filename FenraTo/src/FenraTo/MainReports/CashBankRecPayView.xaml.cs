/*
 * Shows one cash or bank receipt or payment voucher as a read-only zoom. Refresh_Click asks the
 * main report service for the voucher named in the bound parameter object. The completion handler
 * unpacks the compressed header and line lists and copies header fields, totals and narrations
 * onto that parameter object. It then binds the lines to the grid. Moving the focused grid row
 * swaps the narrations shown for that row's own, and Dispose aborts any proxy left from the last
 * request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using DevExpress.Xpf.Grid;
using AppControls;
using Model;
using FenraTo.MainReportProxy;

namespace FenraTo.MainReports
{
    /// <summary>
    /// Interaction logic for CashBankRecPayView.xaml
    /// </summary>
    public partial class CashBankRecPayView : BaseControl, IBaseControl
    {
        public string _tcVoucherNo = string.Empty;
        public string _tcOptionName = string.Empty;
        /// <summary>
        /// Set by each Refresh_Click and kept so the completion handler can detach itself and
        /// Dispose can abort the channel; it stays null until the first refresh.
        /// </summary>
        MainReportServiceClient MainReportProxy = null;

        public CashBankRecPayView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The view's DataContext, typed; reading gives null when the context is some other type.
        /// </summary>
        public modCashBankRecDispParam CashBankRecDispParam
        {
            get { return this.DataContext as modCashBankRecDispParam; }
            set
            {
                // Clearing first makes the bindings re-evaluate even when the same instance is
                // assigned again.
                this.DataContext = null;
                this.DataContext = value;
            }
        }

        /// <summary>
        /// Builds a SearchBox over the grid from the screen's message strings; it runs once, from
        /// the Loaded handler.
        /// </summary>
        void SetFocusOnGrid()
        {
            SearchBox sp = new SearchBox();

            string sheadgeneral = EntryScreenMessages.HeadGeneral;
            string screate = EntryScreenMessages.Create;
            string seditvoucher = EntryScreenMessages.EditVoucher;
            string stheme = EntryScreenMessages.Theme;
            string sai = EntryScreenMessages.AI;
            string sIdentifier = EntryScreenMessages.Identifier;


            sp.Generate(sheadgeneral, stheme, sai, screate, seditvoucher, sIdentifier, grVwCashBankRecPayView, String.Empty);
        }


        /// <summary>
        /// Starts the load; the voucher number and option name are read from CashBankRecDispParam,
        /// so it must be set before this is called.
        /// </summary>
        public void Refresh_Click()
        {
            ShowTimer = true;
            MainReportProxy = ProxyManager.GetMainReportServiceProxy();
            // OperationState goes along as the user state and comes back as e.UserState, which the
            // completion handler checks before reading any data.
            MainReportProxy.getCashBankRecPayZoomAsync(CashBankRecDispParam.VoucherNo, CashBankRecDispParam.OptionName, EntryScreenMessages.OperationState);
            // A handler is attached per request and removed again on completion, so repeated
            // refreshes do not stack handlers.
            MainReportProxy.getCashBankRecPayZoomCompleted += new EventHandler<getCashBankRecPayZoomCompletedEventArgs>(_MainReportProxy_getCashBankRecPayZoomCompleted);
        }

        /// <summary>
        /// Replaces the four narration fields with those of the newly focused line, so the
        /// narration area follows the selection.
        /// </summary>
        private void grVwCashBankRecPayView_FocusedRowChanged(object sender, DevExpress.Xpf.Grid.FocusedRowChangedEventArgs e)
        {
            if (grVwCashBankRecPayView.GetFocusedRow() != null)
            {
                var objcashbankrecpay = grVwCashBankRecPayView.CurrentItem as CashrepaZoom;
                CashBankRecDispParam.Narration1 = objcashbankrecpay.NARRATION1;
                CashBankRecDispParam.Narration2 = objcashbankrecpay.NARRATION2;
                CashBankRecDispParam.Narration3 = objcashbankrecpay.NARRATION3;
                CashBankRecDispParam.Narration4 = objcashbankrecpay.NARRATION4;
            }
        }

        private void _MainReportProxy_getCashBankRecPayZoomCompleted(object sender, getCashBankRecPayZoomCompletedEventArgs e)
        {
            // Removing an equal delegate detaches the one added in Refresh_Click, so this handler
            // runs once per request.
            MainReportProxy.getCashBankRecPayZoomCompleted -= new EventHandler<getCashBankRecPayZoomCompletedEventArgs>(_MainReportProxy_getCashBankRecPayZoomCompleted);
            ShowTimer = false;

            List<ListContainer> objListContainer = null;

            // Continues only when ErrorHandle accepts e.Error and the result decompresses into the
            // container list.
            if (DeCompressor.ErrorHandle(this, e.Error, string.Empty) && DeCompressor.Decompress<List<ListContainer>>(e.Result, out objListContainer, true))
            {
                //Completed Received Object contains all the transaction results
                List<CashrepaZoom> objcashbankrecpayzoom = null;
                List<modCashBankRecPayZoom> objcashbankrecpayzoom_parm = null;

                if (objListContainer != null)
                {

                    // Results carrying any other user state are ignored.
                    if (e.UserState.Equals(EntryScreenMessages.OperationState))
                    {
                        // Container 0 holds the voucher header rows and container 1 holds its line
                        // rows.
                        objcashbankrecpayzoom_parm = DeCompressor.Decompress<List<modCashBankRecPayZoom>>(objListContainer[0].ListItem);
                        objcashbankrecpayzoom = DeCompressor.Decompress<List<CashrepaZoom>>(objListContainer[1].ListItem);

                        // Only the first header row is read. A voucher that is not found comes
                        // back with no rows, and the screen is then left as it is.
                        if (objcashbankrecpayzoom_parm.Count == 0 || objcashbankrecpayzoom.Count == 0)
                            return;
                        // The voucher date is shown as text, for example "2023/04/09".
                        CashBankRecDispParam.VoucherDate = objcashbankrecpayzoom_parm.FirstOrDefault().CBDATE.ToString("yyyy/MM/dd");
                        CashBankRecDispParam.VoucherNo = objcashbankrecpayzoom_parm.FirstOrDefault().CBNUMBER;
                        CashBankRecDispParam.HoBranch = objcashbankrecpayzoom_parm.FirstOrDefault().BRANCHCODE;
                        CashBankRecDispParam.Exchange = objcashbankrecpayzoom_parm.FirstOrDefault().EXCHANGE;
                        CashBankRecDispParam.ChequeDD = objcashbankrecpayzoom_parm.FirstOrDefault().CHEQUE;
                        CashBankRecDispParam.CashBankCode = objcashbankrecpayzoom_parm.FirstOrDefault().CBOOWNCODE;
                        CashBankRecDispParam.BankName = objcashbankrecpayzoom_parm.FirstOrDefault().CBANKNAME;
                        // "#0.00" always gives two decimals and at least one integer digit, so
                        // 1250.5 becomes "1250.50" and 0.5 becomes "0.50".
                        CashBankRecDispParam.NetTotal = objcashbankrecpayzoom_parm.FirstOrDefault().CBAMOUNT.ToString("#0.00");
                        // The first two characters of the voucher number decide the side. When
                        // they equal RecState, the header amount goes to the debit total,
                        // otherwise to the credit total. CBNUMBER must be at least two characters
                        // long here.
                        if (objcashbankrecpayzoom_parm.FirstOrDefault().CBNUMBER.Substring(0, 2) == EntryScreenMessages.RecState)
                        {
                            CashBankRecDispParam.DebitTotal = objcashbankrecpayzoom_parm.FirstOrDefault().CBAMOUNT.ToString("#0.00");
                        }
                        else
                        {
                            CashBankRecDispParam.CreditTotal = objcashbankrecpayzoom_parm.FirstOrDefault().CBAMOUNT.ToString("#0.00");
                        }


                        // The first line's CBPOS picks one side, and the sum of all lines then
                        // replaces the total set from the header. For example, lines with CBDEBIT
                        // 100 and 25.5 give "125.50". The other total keeps its header value or
                        // its earlier value.
                        if (objcashbankrecpayzoom.FirstOrDefault().CBPOS == EntryScreenMessages.DebitPOS)
                        {
                            double dDebit = 0;
                            dDebit = dDebit + objcashbankrecpayzoom.Sum(i => i.CBDEBIT);
                            CashBankRecDispParam.DebitTotal = dDebit.ToString("#0.00");
                        }
                        else
                        {
                            double dCredit = 0;
                            dCredit = dCredit + objcashbankrecpayzoom.Sum(i => i.CBCREDIT);
                            CashBankRecDispParam.CreditTotal = dCredit.ToString("#0.00");
                        }
                        // The narrations start out as those of the first line, and the focused-row
                        // handler later replaces them.
                        CashBankRecDispParam.Narration1 = objcashbankrecpayzoom.FirstOrDefault().NARRATION1;
                        CashBankRecDispParam.Narration2 = objcashbankrecpayzoom.FirstOrDefault().NARRATION2;
                        CashBankRecDispParam.Narration3 = objcashbankrecpayzoom.FirstOrDefault().NARRATION3;
                        CashBankRecDispParam.Narration4 = objcashbankrecpayzoom.FirstOrDefault().NARRATION4;


                        //Pass Them To Grids Grid
                        grVwCashBankRecPayView.ItemsSource = objcashbankrecpayzoom;
                        // Assigns comma and brace display templates from the view's resources to
                        // columns chosen by field name, once the lines are bound.
                        for (int tnIndex = 0; tnIndex < grVwCashBankRecPayView.Columns.Count - 1; tnIndex++)
                        {
                            if (grVwCashBankRecPayView.Columns[tnIndex].FieldName == EntryScreenMessages.Center)
                            {
                                grVwCashBankRecPayView.Columns[tnIndex].DisplayTemplate = (System.Windows.Controls.ControlTemplate)this.Resources[EntryScreenMessages.MyDisplayTemplatebracefix];

                            }
                            if (grVwCashBankRecPayView.Columns[tnIndex].FieldName == EntryScreenMessages.Reference)
                            {
                                grVwCashBankRecPayView.Columns[tnIndex].DisplayTemplate = (System.Windows.Controls.ControlTemplate)this.Resources[EntryScreenMessages.MyDisplayTemplatecommafix];
                            }
                            if (grVwCashBankRecPayView.Columns[tnIndex].FieldName == EntryScreenMessages.CBDEBIT)
                            {
                                grVwCashBankRecPayView.Columns[tnIndex].DisplayTemplate = (System.Windows.Controls.ControlTemplate)this.Resources[EntryScreenMessages.MyDisplayTemplatecomma];
                            }
                            if (grVwCashBankRecPayView.Columns[tnIndex].FieldName == EntryScreenMessages.CBCREDIT)
                            {
                                grVwCashBankRecPayView.Columns[tnIndex].DisplayTemplate = (System.Windows.Controls.ControlTemplate)this.Resources[EntryScreenMessages.MyDisplayTemplatecomma];
                            }

                        }
                    }
                }
            }
        }
        /// <summary>
        /// The title comes from the shared message strings.
        /// </summary>
        public string GetTitle()
        {
            return EntryScreenMessages.CashBankRecPayView;
        }

        /// <summary>
        /// The control that receives focus when the view is activated.
        /// </summary>
        public System.Windows.Controls.Control DefaultFocusableControl
        {
            get { return txMasterRefZoomZoom; }
        }

        /// <summary>
        /// Aborting the channel ends any call still open. Nothing is done when no refresh has been
        /// made.
        /// </summary>
        public void Dispose()
        {
            if (MainReportProxy != null)
            {
                MainReportProxy.Abort();
            }
        }

        /// <summary>
        /// This view has no backstage, CRUD toolbar or Excel export, so these members return null
        /// or do nothing.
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

        private void BaseControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Detaching first means the search box is built only once, even if the control is
            // loaded again.
            this.Loaded -= new RoutedEventHandler(BaseControl_Loaded);
            SetFocusOnGrid();
        }  
    }
}
