namespace Model
{
    /// <summary>The criteria a transaction-detail pane shows (its DataContext): exchange, book type, settlement and the period, as the zooming screen passes them.</summary>
    public class modTransactionEntityDispParam : ModelBase<modTransactionEntityDispParam>
    {
        /// <summary>
        /// This model has no ProtoContract, unlike the others, so protobuf does not serialize it.
        /// </summary>
        private string _Exchange;
        public string Exchange
        {
            get { return _Exchange; }
            // The property name is passed as a literal, so renaming the property needs this string
            // changed too.
            set { this.SetValue<string>(ref _Exchange, value, "Exchange"); }
        }
        private string _BookType;
        public string BookType
        {
            get { return _BookType; }
            set { this.SetValue<string>(ref _BookType, value, "BookType"); }
        }
        private string _Settlement;
        public string Settlement
        {
            get { return _Settlement; }
            set { this.SetValue<string>(ref _Settlement, value, "Settlement"); }
        }
        /// <summary>
        /// Dates are kept as plain strings, and no format is checked here.
        /// </summary>
        private string _StartDate;
        public string StartDate
        {
            get { return _StartDate; }
            set { this.SetValue<string>(ref _StartDate, value, "StartDate"); }
        }
        private string _EndDate;
        public string EndDate
        {
            get { return _EndDate; }
            set { this.SetValue<string>(ref _EndDate, value, "EndDate"); }
        }
    }
}
