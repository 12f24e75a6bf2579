namespace Model
{
    /// <summary>The voucher a cash/bank receipt-payment view shows (its DataContext): the voucher asked for and the option that asked, then the header, totals and narrations filled from the loaded voucher.</summary>
    public class modCashBankRecDispParam : ModelBase<modCashBankRecDispParam>
    {
        /// <summary>
        /// This type carries no ProtoContract, unlike the row types in this folder. Each setter
        /// passes the property's own name as a string literal that nothing ties to the property, so
        /// a rename must update the literal too.
        /// </summary>
        private string _VoucherNo;
        public string VoucherNo
        {
            get { return _VoucherNo; }
            set { this.SetValue<string>(ref _VoucherNo, value, "VoucherNo"); }
        }
        private string _OptionName;
        public string OptionName
        {
            get { return _OptionName; }
            set { this.SetValue<string>(ref _OptionName, value, "OptionName"); }
        }
        /// <summary>
        /// VoucherDate is text, unlike CBDATE in modCashBankRecPayZoom, which is a DateTime. It is
        /// shown exactly as set and sorts as text.
        /// </summary>
        private string _VoucherDate;
        public string VoucherDate
        {
            get { return _VoucherDate; }
            set { this.SetValue<string>(ref _VoucherDate, value, "VoucherDate"); }
        }
        private string _HoBranch;
        public string HoBranch
        {
            get { return _HoBranch; }
            set { this.SetValue<string>(ref _HoBranch, value, "HoBranch"); }
        }
        private string _Exchange;
        public string Exchange
        {
            get { return _Exchange; }
            set { this.SetValue<string>(ref _Exchange, value, "Exchange"); }
        }
        private string _ChequeDD;
        public string ChequeDD
        {
            get { return _ChequeDD; }
            set { this.SetValue<string>(ref _ChequeDD, value, "ChequeDD"); }
        }
        private string _CashBankCode;
        public string CashBankCode
        {
            get { return _CashBankCode; }
            set { this.SetValue<string>(ref _CashBankCode, value, "CashBankCode"); }
        }
        private string _BankName;
        public string BankName
        {
            get { return _BankName; }
            set { this.SetValue<string>(ref _BankName, value, "BankName"); }
        }
        /// <summary>
        /// The totals are strings, so their format is whatever the filler wrote. Parse them before
        /// doing any arithmetic.
        /// </summary>
        private string _NetTotal;
        public string NetTotal
        {
            get { return _NetTotal; }
            set { this.SetValue<string>(ref _NetTotal, value, "NetTotal"); }
        }
        private string _DebitTotal;
        public string DebitTotal
        {
            get { return _DebitTotal; }
            set { this.SetValue<string>(ref _DebitTotal, value, "DebitTotal"); }
        }
        private string _CreditTotal;
        public string CreditTotal
        {
            get { return _CreditTotal; }
            set { this.SetValue<string>(ref _CreditTotal, value, "CreditTotal"); }
        }
        /// <summary>
        /// The narration is split over four fixed properties. Text beyond the fourth has nowhere to
        /// go.
        /// </summary>
        private string _Narration1;
        public string Narration1
        {
            get { return _Narration1; }
            set { this.SetValue<string>(ref _Narration1, value, "Narration1"); }
        }
        private string _Narration2;
        public string Narration2
        {
            get { return _Narration2; }
            set { this.SetValue<string>(ref _Narration2, value, "Narration2"); }
        }
        private string _Narration3;
        public string Narration3
        {
            get { return _Narration3; }
            set { this.SetValue<string>(ref _Narration3, value, "Narration3"); }
        }
        private string _Narration4;
        public string Narration4
        {
            get { return _Narration4; }
            set { this.SetValue<string>(ref _Narration4, value, "Narration4"); }
        }
    }
}
