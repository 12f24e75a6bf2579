namespace Model
{
    /// <summary>The bill a client bill zoom shows (its DataContext), as the financial zoom passes it.</summary>
    public class modClientBillZoomDisplayParam : ModelBase<modClientBillZoomDisplayParam>
    {
        /// <summary>
        /// This type has no ProtoContract. Each setter passes the property name as a string
        /// literal, so a rename must change the literal too.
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
        /// StartDate and EndDate are not nullable, so an unset one reads as DateTime.MinValue.
        /// Nothing here requires StartDate to be on or before EndDate.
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
        private string _Exchange;
        public string Exchange
        {
            get { return _Exchange; }
            set { this.SetValue<string>(ref _Exchange, value, "Exchange"); }
        }
        private string _BookType;
        public string BookType
        {
            get { return _BookType; }
            set { this.SetValue<string>(ref _BookType, value, "BookType"); }
        }
        /// <summary>
        /// Settlement is text here, while modClientBillZoom's NSETTLEMENT is a double.
        /// </summary>
        private string _Settlement;
        public string Settlement
        {
            get { return _Settlement; }
            set { this.SetValue<string>(ref _Settlement, value, "Settlement"); }
        }
        private string _BillNumber;
        public string BillNumber
        {
            get { return _BillNumber; }
            set { this.SetValue<string>(ref _BillNumber, value, "BillNumber"); }
        }
    }
}
