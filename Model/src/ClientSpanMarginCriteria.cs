/*
 * Holds the selection state for a span-margin report and two smaller criteria objects, all
 * serialized by protobuf-net. Under ImplicitFields.AllPublic every public field and property is
 * written, and field numbers follow the alphabetical order of member names. Adding or renaming a
 * public member can therefore renumber others and break data written earlier. On
 * ClientSpanMarginCriteria, assigning FormType recomputes the lookup labels and both angle
 * selections, and assigning TransactionDate rebuilds ClientListFilter. A direct assignment to one
 * of those derived properties lasts only until the next such assignment.
 */
using ProtoBuf;
using System;
using System.Globalization;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class ClientSpanMarginCriteria : ModelBase<ClientSpanMarginCriteria>
    {
        public string _OOWNCODE;
        public string _FIBSACCT;
        public FormTypeName _FormType;
        public DateTime _TransactionDate;

        /// <summary>
        /// Private fields are skipped by ImplicitFields.AllPublic; their values travel only through
        /// the matching public properties, which store them with no checks.
        /// </summary>
        private int _AngleSelection;
        private int _ClientAngleSelection;
        private int _EntireAccounts;
        private int _EntireAlphabeticalSelect;
        private int _EntireRange;
        private string _StartCode;
        private string _EndCode;
        private int _PageSkipPerClient;
        private string _ReportType;
        private int _NoOfCopies;
        private string _FileName;

        public string OOWNCODE
        {
            get { return _OOWNCODE; }
            set
            {
                // Goes through the base class's SetValue with the property name, unlike the plain
                // properties below that write their fields directly.
                SetValue(ref _OOWNCODE, value, "OOWNCODE");
            }
        }
        public string FIBSACCT
        {
            get { return _FIBSACCT; }
            set
            {
                SetValue(ref _FIBSACCT, value, "FIBSACCT");
            }
        }
        /// <summary>
        /// Overwritten by the FormType setter, so a value set here holds only until FormType is
        /// next assigned.
        /// </summary>
        public int AngleSelection { get { return _AngleSelection; } set { _AngleSelection = value; } }
        public int ClientAngleSelection { get { return _ClientAngleSelection; } set { _ClientAngleSelection = value; } }
        public int EntireAccounts { get { return _EntireAccounts; } set { _EntireAccounts = value; } }
        public int EntireAlphabeticalSelect { get { return _EntireAlphabeticalSelect; } set { _EntireAlphabeticalSelect = value; } }
        public int EntireRange { get { return _EntireRange; } set { _EntireRange = value; } }
        public string StartCode { get { return _StartCode; } set { _StartCode = value; } }
        public string EndCode { get { return _EndCode; } set { _EndCode = value; } }
        public int PageSkipPerClient { get { return _PageSkipPerClient; } set { _PageSkipPerClient = value; } }
        public string ReportType { get { return _ReportType; } set { _ReportType = value; } }
        public int NoOfCopies { get { return _NoOfCopies; } set { _NoOfCopies = value; } }
        public string FileName { get { return _FileName; } set { _FileName = value; } }
        public FormTypeName FormType
        {
            get { return _FormType; }
            set
            {
                // The checks below read FormType back through the getter after SetValue, not the
                // incoming value.
                SetValue(ref _FormType, value, "FormType");
                // Every derived value is a two-way choice on FO: FO yields Account Code, Account
                // Name, width 750, ClientAngleSelection 18 and AngleSelection 1, while any other
                // FormTypeName yields the scrip labels, 400, 19 and 2.
                this.LabelAccCode = FormType == FormTypeName.FO ? "Account Code" : "Scrip Code";
                this.NullTextAcc = FormType == FormTypeName.FO ? "Account Name" : "Scrip Name";
                this.LookUpMaxWidth = FormType == FormTypeName.FO ? 750 : 400;
                this.ClientAngleSelection = FormType == FormTypeName.FO ? 18 : 19;
                this.AngleSelection = FormType == FormTypeName.FO ? 1 : 2;
            }
        }
        public DateTime TransactionDate
        {
            get { return _TransactionDate; }
            set
            {
                // The dd-MMM-yyyy format keeps only day, month and year, so any time of day on the
                // assigned value never reaches the filter text.
                SetValue(ref _TransactionDate, value, "TransactionDate");
                // Every assignment replaces ClientListFilter, which drops any value set earlier.
                // The text starts with "and" and ends with a space so it can follow other
                // conditions. ToString uses the invariant culture, so the month abbreviation is
                // the same whatever the machine's language setting.
                this.ClientListFilter = $"and (Spanbreak.dtoftran='{this.TransactionDate.ToString("dd-MMM-yyyy", CultureInfo.InvariantCulture)}') ";
            }
        }
        /// <summary>
        /// Has a public setter, so a direct assignment replaces the text built by TransactionDate
        /// until that property is set again.
        /// </summary>
        public string ClientListFilter { get; set; }
        public string ClientFilter { get; set; }
        public string ScripFilter { get; set; }
        public string LabelAccCode { get; set; }
        public string NullTextAcc { get; set; }
        /// <summary>
        /// FormType writes only 750 or 400 here, but any double can be assigned directly.
        /// </summary>
        public double LookUpMaxWidth { get; set; }
        public string tcMainstring { get; set; }
        public bool tlBrowsedata { get; set; }
        public DateTime FinDate { get; set; }
    }
    /// <summary>
    /// Unlike ClientSpanMarginCriteria it has no base class, so every setter just stores its value
    /// and nothing is derived.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class ClientFilterCriteria
    {
        private int _EntireAccounts;
        private int _EntireAlphabeticalSelect;
        private int _RangeSelect;
        private int _UDSSelect;
        private string _StartCode;
        private string _EndCode;
        private string _StartName;
        private string _EndName;

        public int EntireAccounts { get { return _EntireAccounts; } set { _EntireAccounts = value; } }
        public int EntireAlphabeticalSelect { get { return _EntireAlphabeticalSelect; } set { _EntireAlphabeticalSelect = value; } }
        public int RangeSelect { get { return _RangeSelect; } set { _RangeSelect = value; } }
        public int UDSSelect { get { return _UDSSelect; } set { _UDSSelect = value; } }
        public string StartCode { get { return _StartCode; } set { _StartCode = value; } }
        public string EndCode { get { return _EndCode; } set { _EndCode = value; } }
        public string StartName { get { return _StartName; } set { _StartName = value; } }
        public string EndName { get { return _EndName; } set { _EndName = value; } }
    }
    /// <summary>
    /// Carries one settlement number; an unassigned value stays 0.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class SettleDtsSC
    {
        private int _Settlement;

        public int Settlement { get { return _Settlement; } set { _Settlement = value; } }
    }
}
