/*
 * Carries a flat set of selection and output settings: codes, ranges, dates, sort choices, copy
 * count and file names. protobuf-net can serialize it. Some setters pass through the base class's
 * SetValue with the property's name, while others assign their field directly, so only the former
 * take part in whatever the base does on a change. No member checks, derives or combines values;
 * callers set them and read them back.
 */
using System;

using ProtoBuf;

namespace Model
{
    /// <summary>
    /// With ImplicitFields.AllPublic, every public field and public property is a contract member.
    /// protobuf-net numbers these implicit members in alphabetical order of name, so adding or
    /// renaming any public member can shift the numbers of others and stop data written earlier
    /// from reading back correctly.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CashSegmentClientEntitySC : ModelBase<CashSegmentClientEntitySC>
    {
        int _intAngleSelection;
        int _intClientAngleSelection;
        int _entireAccounts;
        int _entireAlphabeticalSelect;
        int _entireRange;
        string _strStartCode;
        string _strEndCode;
        string _strReportType;
        int _noOfCopies;
        string _fileName;
        string _optionType;
        DateTime _transDate;
        string _cashString;
        string _foString;
        int _assignmentAngleSelection;
        int _notationalAngleSelection;
        string _operatorCriteria;
        string _oOWNCODE;
        private DateTime _ddpStartDate;
        private DateTime _ddpEndDate;
        private DateTime _ddpMktDate;
        private int _ProductCode;
        private int _intPageSkipPerClient;
        /// <summary>
        /// Being public, this field and _SortingCostCalcBy are serialized alongside their
        /// properties SortingBy and SortingCostCalcBy. Assigning either field directly skips the
        /// SetValue call those properties make.
        /// </summary>
        public string _SortingBy;
        public string _SortingCostCalcBy;
        private string _FIBSACCT;
        private string _FirmNumber;
        private string _BrCode;
        public string OOWNCODE
        {
            get { return _oOWNCODE; }
            // The name passed to SetValue is the property's name, not the field's. This holds for
            // each SetValue call here.
            set { SetValue(ref _oOWNCODE, value, nameof(OOWNCODE)); }

        }
        public string FIBSACCT
        {
            get { return _FIBSACCT; }
            set { SetValue(ref _FIBSACCT, value, nameof(FIBSACCT)); }

        }
        public string BrCode
        {
            get { return _BrCode; }
            set { SetValue(ref _BrCode, value, nameof(BrCode)); }

        }
        public int AngleSelection
        {
            get { return _intAngleSelection; }
            // This setter and the other plain setters below write the field without SetValue, so
            // the base class sees no change through them.
            set { _intAngleSelection = value; }
        }
        public int ClientAngleSelection
        {
            get { return _intClientAngleSelection; }
            set { _intClientAngleSelection = value; }
        }
        public int EntireAccounts
        {
            get { return _entireAccounts; }
            set { _entireAccounts = value; }
        }
        public int EntireAlphabeticalSelect
        {
            set { _entireAlphabeticalSelect = value; }
            get { return _entireAlphabeticalSelect; }
        }
        public int EntireRange
        {
            set { _entireRange = value; }
            get { return _entireRange; }
        }
        public string StartCode
        {
            set { _strStartCode = value; }
            get { return _strStartCode; }
        }
        public string EndCode
        {
            set { _strEndCode = value; }
            get { return _strEndCode; }
        }
        public string ReportType
        {
            set { _strReportType = value; }
            get { return _strReportType; }
        }

        public int NoOfCopies
        {
            get { return _noOfCopies; }
            set { _noOfCopies = value; }
        }
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }
        public string OptionType
        {
            get { return _optionType; }
            set { _optionType = value; }
        }
        public DateTime TransactionDate
        {
            get { return _transDate; }
            set { _transDate = value; }
        }

        public string CashString
        {
            get { return _cashString; }
            set { _cashString = value; }
        }
        public string FoString
        {
            get { return _foString; }
            set { _foString = value; }
        }
        public int ClientListAngleSelection
        {
            // The value is kept in _assignmentAngleSelection. No other member reads or writes that
            // field.
            get { return _assignmentAngleSelection; }
            set { _assignmentAngleSelection = value; }
        }

        public int NotationalAngleSelection
        {
            get { return _notationalAngleSelection; }
            set { _notationalAngleSelection = value; }
        }
        public string OperatorCriteria
        {
            get { return _operatorCriteria; }
            set { _operatorCriteria = value; }
        }
        /// <summary>
        /// Unset DateTime members keep default(DateTime), that is DateTime.MinValue, not null. A
        /// caller can't tell "not chosen" from a real value unless it checks for MinValue.
        /// </summary>
        public DateTime StartDate
        {

            get { return _ddpStartDate; }
            set { SetValue(ref _ddpStartDate, value, nameof(StartDate)); }

        }
        public DateTime EndDate
        {

            get { return _ddpEndDate; }
            set { SetValue(ref _ddpEndDate, value, nameof(EndDate)); }

        }
        public DateTime MktDate
        {

            get { return _ddpMktDate; }
            set { SetValue(ref _ddpMktDate, value, nameof(MktDate)); }

        }
        public int ProductCode
        {
            get { return _ProductCode; }
            set { SetValue(ref _ProductCode, value, nameof(ProductCode)); }
        }
        public int PageSkipPerClient
        {
            get { return _intPageSkipPerClient; }
            set { _intPageSkipPerClient = value; }
        }
        public string SortingBy
        {

            get { return _SortingBy; }
            set { SetValue(ref _SortingBy, value, nameof(SortingBy)); }

        }
        public string CUSERFIRMCODE
        {
            get { return _FirmNumber; }
            // The backing field is _FirmNumber, but SetValue receives "CUSERFIRMCODE" as the name.
            set { SetValue(ref _FirmNumber, value, nameof(CUSERFIRMCODE)); }
        }
        /// <summary>
        /// These auto-properties and EntirePDFFileName have no SetValue call and no backing field
        /// declared above.
        /// </summary>
        public string SelectedBookType { get; set; }
        public string SelectedExchange { get; set; }
        public string SelectedSettlement { get; set; }
        public string SortingCostCalcBy
        {

            get { return _SortingCostCalcBy; }
            set { SetValue(ref _SortingCostCalcBy, value, nameof(SortingCostCalcBy)); }

        }
        /// <summary>
        /// No code here links this value to FileName; each is set on its own.
        /// </summary>
        public string EntirePDFFileName { get; set; }
    }
}
