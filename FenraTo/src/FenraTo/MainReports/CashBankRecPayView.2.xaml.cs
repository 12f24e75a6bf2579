/*
 * Shows one cash or bank receipt or payment voucher. When the control loads, it builds the grid
 * columns. Refresh_Click then asks the report service for the voucher named in the bound parameter
 * object. The completion handler unpacks two lists from the reply. It copies header values into
 * the parameter object, works out the totals and fills the grid with the line rows. Moving focus
 * in the grid copies that row's narrations into the same object, and the proxy field links the
 * request to Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Model;
using AppControls;
using FenraTo.MainReportProxy;
using BriroRex;


namespace FenraTo.MainReports
{
    /// <summary>
    /// Interaction logic for CashBankRecPayView.xaml
    /// </summary>
    public partial class CashBankRecPayView : BaseControl, IBaseControl
    {
        public modCashBankRecDispParam CashBankRecDispParam
        {
            get { return this.DataContext as modCashBankRecDispParam; }
            // Setting null first makes the bindings update even when the same instance is assigned
            // again.
            set
            {
                this.DataContext = null;
                this.DataContext = value;
            }
        }

        public string _tcVoucherNo = string.Empty;
        public string _tcOptionName = string.Empty;

        /// <summary>
        /// Kept in a field so that the completion handler can unsubscribe from it and Dispose can
        /// abort it.
        /// </summary>
        private MainReportServiceClient _MainReportProxy = null;

        public CashBankRecPayView()
        {
            InitializeComponent();
        }

        private void GridColumnGenerator()
        {
            SearchBox SearchMaster = new SearchBox();
               
            // These six pipe-separated strings are read in parallel, nine entries each. For
            // example, the fourth entry of each gives caption Dr.Amt, field CBDEBIT, width 90,
            // format N2, editable and summed.
            string _cFieldCaption = "Account Code|Account Name|Dr/Cr|Dr.Amt|Cr.Amt|Bank Name|Account #|Cheque #|Jorder";            
            string _cFieldWidth = "95|296|45|90|91|296|91|65|30";
            string _cFieldFormat = "C|C|C|N2|N2|C|C|C|C";
            string _cFieldName = "CBOOWNCODE|CBNAME|CBPOS|CBDEBIT|CBCREDIT|BANKNAME|BANKACCOUNTNUMBER|CHEQUE|JORDER";
            string _cAllowEdit = "Y|Y|Y|Y|Y|Y|Y|Y|N";
            string _cAllowSum = "N|N|N|Y|Y|N|N|N|N";


            SearchMaster.Generate(_cFieldCaption, _cFieldName, _cAllowEdit, _cFieldWidth, _cFieldFormat, _cAllowSum, grCashBankRecPay, "");

        }

        public void Refresh_Click()
        {
            // The completion handler turns the timer off again.
            ShowTimer = true;
            _MainReportProxy = ServiceFactory.CreateMainReportClient();
            // "Screen" travels as the user state, and the handler only fills the screen when it
            // gets this value back.
            _MainReportProxy.getCashBankRecPayZoomAsync(CashBankRecDispParam.VoucherNo, CashBankRecDispParam.OptionName, "Screen");
            // Each refresh creates a new proxy, and the handler removes itself, so one handler is
            // attached per request.
            _MainReportProxy.getCashBankRecPayZoomCompleted += _MainReportProxy_getCashBankRecPayZoomCompleted;
        }


        private void grVwCashBankRecPayView_FocusedRowChanged(object sender, DevExpress.Xpf.Grid.FocusedRowChangedEventArgs e)
        {
            // The four narration fields follow the focused line row and are left unchanged when no
            // row is focused.
            if (grCashBankRecPay.GetFocusedRow() != null)
            {
                CashrepaZoom _CashrepaZoom = grCashBankRecPay.CurrentItem as CashrepaZoom;

                CashBankRecDispParam.Narration1 = _CashrepaZoom.NARRATION1;
                CashBankRecDispParam.Narration2 = _CashrepaZoom.NARRATION2;
                CashBankRecDispParam.Narration3 = _CashrepaZoom.NARRATION3;
                CashBankRecDispParam.Narration4 = _CashrepaZoom.NARRATION4;
            }
        }


        /// <summary>
        /// Fills the parameter object and the grid from the service reply.
        /// </summary>
        void _MainReportProxy_getCashBankRecPayZoomCompleted(object sender, getCashBankRecPayZoomCompletedEventArgs e)
        {
            // Unsubscribing first makes the handler run once for this proxy.
            _MainReportProxy.getCashBankRecPayZoomCompleted -= _MainReportProxy_getCashBankRecPayZoomCompleted;
            ShowTimer = false; 
            List<ListContainer> _IList = null;
                       

            // Nothing is shown unless ErrorHandle returns true and Execute then unpacks the result
            // into a list.
            if (DeCompressor.ErrorHandle(this, e.Error, ""))
            {
                if (DeCompressor.Execute(e.Result, out _IList))
                {
                    if (_IList != null)
                    {
                        if (e.UserState.Equals("Screen"))
                        {
                            // Item 0 of the reply holds the voucher header rows, and item 1 holds
                            // the voucher line rows.
                            List<modCashBankRecPayZoom> _CashBankRecPayZoom = DeCompressor.Execute<List<modCashBankRecPayZoom>>(_IList[0].ListItem);
                            List<CashrepaZoom> _CashrepaZoom = DeCompressor.Execute<List<CashrepaZoom>>(_IList[1].ListItem);

                            // Only the first header row is used. A voucher that is not found
                            // comes back with no rows, and the screen is then left as it is.
                            if (_CashBankRecPayZoom.Count == 0 || _CashrepaZoom.Count == 0)
                                return;
                            CashBankRecDispParam.VoucherDate = _CashBankRecPayZoom.FirstOrDefault().CBDATE.ToString("dd/MM/yyyy");
                            CashBankRecDispParam.VoucherNo =  _CashBankRecPayZoom.FirstOrDefault().CBNUMBER ;
                            CashBankRecDispParam.HoBranch =  _CashBankRecPayZoom.FirstOrDefault().BRANCHCODE ;
                            CashBankRecDispParam.Exchange =  _CashBankRecPayZoom.FirstOrDefault().EXCHANGE ;
                            CashBankRecDispParam.ChequeDD = _CashBankRecPayZoom.FirstOrDefault().CHEQUE;
                            CashBankRecDispParam.CashBankCode =  _CashBankRecPayZoom.FirstOrDefault().CBOOWNCODE;
                            CashBankRecDispParam.BankName = _CashBankRecPayZoom.FirstOrDefault().CBANKNAME;
                            // With n2 formatting, an amount of 1234.5 shows as 1,234.50 under
                            // comma grouping.
                            CashBankRecDispParam.NetTotal = _CashBankRecPayZoom.FirstOrDefault().CBAMOUNT.ToString("n2");

                            // Numbers starting with "RE" put the header amount in DebitTotal, and
                            // all other numbers put it in CreditTotal. This check needs a voucher
                            // number of at least two characters.
                            if (_CashBankRecPayZoom.FirstOrDefault().CBNUMBER.Substring(0, 2) == "RE")
                            {
                                CashBankRecDispParam.DebitTotal = _CashBankRecPayZoom.FirstOrDefault().CBAMOUNT.ToString("n2");
                            }
                            else
                            {
                                CashBankRecDispParam.CreditTotal = _CashBankRecPayZoom.FirstOrDefault().CBAMOUNT.ToString("n2");
                            }
                            
                            // The first line row's CBPOS decides which total is recomputed, and
                            // the result overwrites the total set just above. For example, "Dr"
                            // lines with debits of 100 and 250.5 give a DebitTotal of 350.50.
                            if (_CashrepaZoom.FirstOrDefault().CBPOS == "Dr")
                            {
                                double debitTot = 0;
                                debitTot = debitTot + _CashrepaZoom.Sum(item => item.CBDEBIT);
                                CashBankRecDispParam.DebitTotal = debitTot.ToString("n2");
                            }
                            else
                            {
                                double creditTot = 0;
                                creditTot = creditTot + _CashrepaZoom.Sum(item => item.CBCREDIT);
                                CashBankRecDispParam.CreditTotal = creditTot.ToString("n2");
                            }

                            // The first line row's narrations are shown until a grid row gets
                            // focus.
                            CashBankRecDispParam.Narration1 = _CashrepaZoom.FirstOrDefault().NARRATION1;
                            CashBankRecDispParam.Narration2 = _CashrepaZoom.FirstOrDefault().NARRATION2;
                            CashBankRecDispParam.Narration3 = _CashrepaZoom.FirstOrDefault().NARRATION3;
                            CashBankRecDispParam.Narration4 = _CashrepaZoom.FirstOrDefault().NARRATION4;
                                                                                        

                            // The focus handler relies on this binding when it reads CurrentItem
                            // as CashrepaZoom.
                            grCashBankRecPay.ItemsSource = _CashrepaZoom;

                            // The bound Count - 1 stops before the last column. With the nine
                            // generated columns, that is the Jorder column.
                            for (int i = 0; i < grCashBankRecPay.Columns.Count - 1; i++)
                            {
                                if (grCashBankRecPay.Columns[i].FieldName == "CBDEBIT") 
                                {
                                    // The templates come from this control's own resources by key.
                                    // Both the account name and bank name columns share
                                    // NameTemplate.
                                    grCashBankRecPay.Columns[i].DisplayTemplate = (ControlTemplate)this.Resources["DrColumnTemplate"];
                                }

                                if (grCashBankRecPay.Columns[i].FieldName == "CBCREDIT" ) 
                                {
                                    grCashBankRecPay.Columns[i].DisplayTemplate = (ControlTemplate)this.Resources["CrColumnTemplate"];
                                }
                                if (grCashBankRecPay.Columns[i].FieldName == "CBNAME") 
                                {
                                    grCashBankRecPay.Columns[i].DisplayTemplate = (ControlTemplate)this.Resources["NameTemplate"];
                                }
                                if (grCashBankRecPay.Columns[i].FieldName == "BANKNAME") 
                                {
                                    grCashBankRecPay.Columns[i].DisplayTemplate = (ControlTemplate)this.Resources["NameTemplate"];
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the fixed title text for this screen.
        /// </summary>
        public string GetTitle()
        {
            return "Cash Bank Rec Pay Zoom";
        }

        /// <summary>
        /// Voucher date box is the control offered for first focus.
        /// </summary>
        public Control DefaultFocusableControl
        {
            get { return dVoucherDate; }
        }
        
        /// <summary>
        /// Aborts the service call only if a refresh has created a proxy.
        /// </summary>
        public void Dispose()
        {
            if (_MainReportProxy != null)
            { _MainReportProxy.Abort(); }
        }


        /// <summary>
        /// This screen has no backstage control, so it returns null.
        /// </summary>
        public MyBackStage GetBackStageControl()
        {
            return null;
        }

        /// <summary>
        /// No CRUD toolbar is offered here, so it returns null.
        /// </summary>
        public Operations GetCRUDControl()
        {
            return null; 
        }

        public void IntializeCRUD()
        {
        }

         /// <summary>
         /// No Excel parameters are supplied, so it returns null.
         /// </summary>
         public object GetExcelParameters()
        {
            return null; 
        }

        private void BaseControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Removing the handler keeps the columns from being generated a second time if the
            // control loads again.
            this.Loaded -= BaseControl_Loaded;
            GridColumnGenerator();
        }
    }
}
