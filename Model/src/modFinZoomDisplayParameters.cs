namespace Model
{
    /// <summary>The account and period a financial zoom shows (its DataContext), and the debit, credit and net totals of the loaded ledger.</summary>
    public class modFinZoomDisplayParameters : ModelBase<modFinZoomDisplayParameters>
    {
        /// <summary>
        /// This type has no ProtoContract. Each setter repeats the property name as a string
        /// literal, which must follow any rename.
        /// </summary>
        private string _ClientCode;
        public string ClientCode
        {
            get { return _ClientCode; }
            set { this.SetValue<string>(ref _ClientCode, value, "ClientCode"); }
        }
        private string _ClientName;
        public string ClientName
        {
            get { return _ClientName; }
            set { this.SetValue<string>(ref _ClientName, value, "ClientName"); }
        }
        /// <summary>
        /// The dates are not nullable, so unset ones read as DateTime.MinValue. No ordering between
        /// them is enforced.
        /// </summary>
        private System.DateTime _StartDate;
        public System.DateTime StartDate
        {
            get { return _StartDate; }
            set { this.SetValue<System.DateTime>(ref _StartDate, value, "StartDate"); }
        }
        private System.DateTime _EndDate;
        public System.DateTime EndDate
        {
            get { return _EndDate; }
            set { this.SetValue<System.DateTime>(ref _EndDate, value, "EndDate"); }
        }
        /// <summary>
        /// The totals are strings, so they display as written. Parse them before comparing or
        /// summing.
        /// </summary>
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
        private string _NetTotal;
        public string NetTotal
        {
            get { return _NetTotal; }
            set { this.SetValue<string>(ref _NetTotal, value, "NetTotal"); }
        }
        /// <summary>
        /// DRCR is held apart from NetTotal, so a change to one does not touch the other.
        /// </summary>
        private string _DRCR;
        public string DRCR
        {
            get { return _DRCR; }
            set { this.SetValue<string>(ref _DRCR, value, "DRCR"); }
        }
    }
}
