/*
 * Holds report input and output models: a large set of filter and output settings, a set of totals
 * kept as strings, and a shortage criteria object that can copy itself. Two List subclasses fill
 * themselves in their constructors with fixed choices. One holds four order-by names, and the
 * other holds three transaction types, each pairing a code with display text. Every ProtoContract
 * class here uses ImplicitFields.AllFields, so protobuf-net serializes fields rather than
 * properties. Some setters route through SetValue from ModelBase and others write the field
 * directly, so each property's path depends on how it is declared.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

#region Client Total Filter
namespace Model
{
    /// <summary>
    /// Because AllFields assigns protobuf numbers by sorting field names, adding or renaming any of
    /// this class's many fields can renumber the others on the wire.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class NotionalPrfLossFilterCriteria : ModelBase<NotionalPrfLossFilterCriteria>
    {
        /// <summary>
        /// These three are public fields. Code that assigns them directly skips the SetValue call
        /// that their properties make.
        /// </summary>
        public string _OOWNCODE;
        public string _FIBSACCT;
        public string _SortingBy;
        private string _OperatorCriteria;
        private string _ReportType;
        private string _FileName;


        #region Client Settings Angle
        /// <summary>
        /// These are stored as int rather than bool, so any integer is accepted. Nothing in this
        /// class limits their range.
        /// </summary>
        private int _EntireAccounts;
        private int _EntireAlphabeticalSelect;
        private int _EntireRange;

        private string _StartCode;
        private string _EndCode;

        #endregion
        #region Client Output Angle
        /// <summary>
        /// Like the settings above, these output choices are plain fields whose properties assign
        /// them without SetValue.
        /// </summary>
        private int _OSDetail;
        private int _PrintbouncedContract;
        private int _OnlyFailures;
        private string _DigitalFilter;
        private string _ExchangeBookType;
        private int _PageSkipPerClient;
        private string _FileLocation;
        private string _OptionParam;
        #endregion
        #region Client Filter

        /// <summary>
        /// Both dates default to DateTime.MinValue until set. Unlike
        /// ShortageDeliveryEntity.TransactionDate, their setters do not replace that value.
        /// </summary>
        private DateTime _TransactionDate;
        private DateTime _EndDate;


        /// <summary>
        /// The property name is passed to SetValue as a string literal rather than through nameof.
        /// Renaming the property leaves this text unchanged unless it is edited by hand.
        /// </summary>
        public string SortingBy { get { return _SortingBy; } set { SetValue(ref _SortingBy, value, "SortingBy"); } }




        /// <summary>
        /// TransactionDate and EndDate use plain setters, so they never reach SetValue.
        /// </summary>
        public DateTime TransactionDate { get => _TransactionDate; set => _TransactionDate = value; }
        public DateTime EndDate { get => _EndDate; set => _EndDate = value; }

        /// <summary>
        /// OOWNCODE and FIBSACCT expose the public fields above, but they pass through SetValue
        /// only when set via the property.
        /// </summary>
        public string OOWNCODE
        {
            get { return _OOWNCODE; }
            set { SetValue(ref _OOWNCODE, value, "OOWNCODE"); }
        }

        public string FIBSACCT
        {
            get { return _FIBSACCT; }
            set { SetValue(ref _FIBSACCT, value, "FIBSACCT"); }
        }
        private string _CashString;
        private string _FoString;
        private int _ClientListAngleSelection;
        private int _NotationalAngleSelection;

        public string CashString { get => _CashString; set => _CashString = value; }
        public string FoString { get => _FoString; set => _FoString = value; }
        public int ClientListAngleSelection { get => _ClientListAngleSelection; set => _ClientListAngleSelection = value; }
        public int NotationalAngleSelection { get => _NotationalAngleSelection; set => _NotationalAngleSelection = value; }

        #endregion
        #region Proporties 


        #region Client Settings oppriopitess
        /// <summary>
        /// These Client Settings properties map one-to-one onto the private fields declared in the
        /// first region.
        /// </summary>
        public int EntireAccounts { get => _EntireAccounts; set => _EntireAccounts = value; }
        public int EntireAlphabeticalSelect { get => _EntireAlphabeticalSelect; set => _EntireAlphabeticalSelect = value; }
        public int EntireRange { get => _EntireRange; set => _EntireRange = value; }

        public string StartCode { get => _StartCode; set => _StartCode = value; }
        public string EndCode { get => _EndCode; set => _EndCode = value; }
        #endregion

        #region Client Output Angle
        public string FileLocation { get => _FileLocation; set => _FileLocation = value; }
        public int OSDetail { get => _OSDetail; set => _OSDetail = value; }
        public int PrintbouncedContract { get => _PrintbouncedContract; set => _PrintbouncedContract = value; }
        public int OnlyFailures { get => _OnlyFailures; set => _OnlyFailures = value; }
        public string DigitalFilter { get => _DigitalFilter; set => _DigitalFilter = value; }
        public string ExchangeBookType { get => _ExchangeBookType; set => _ExchangeBookType = value; }
        public int PageSkipPerClient { get => _PageSkipPerClient; set => _PageSkipPerClient = value; }
        public string OptionParam { get => _OptionParam; set => _OptionParam = value; }
        #endregion
        /// <summary>
        /// OperatorCriteria, ReportType and FileName go through SetValue, while NoOfCopies below
        /// does not.
        /// </summary>
        public string OperatorCriteria
        {
            get { return _OperatorCriteria; }
            set { SetValue(ref _OperatorCriteria, value, "OperatorCriteria"); }
        }
        public string ReportType
        {
            get { return _ReportType; }
            set { SetValue(ref _ReportType, value, "ReportType"); }
        }

        /// <summary>
        /// NoOfCopies writes its field with no range check, so zero or negative counts are kept as
        /// given.
        /// </summary>
        private int _NoOfCopies;
        public int NoOfCopies
        {
            get { return _NoOfCopies; }
            set { _NoOfCopies = value; }
        }
        public string FileName
        {
            get { return _FileName; }
            set { SetValue(ref _FileName, value, "FileName"); }
        }

        private FormTypeName _FormType;
        public FormTypeName FormType { get => _FormType; set => _FormType = value; }
        /// <summary>
        /// StockExchangeCode is an Int32 here but a string in ShortageDeliveryEntity. Copying a
        /// value between the two needs an explicit conversion.
        /// </summary>
        private Int32 _StockExchangeCode;
        public Int32 StockExchangeCode
        {
            get { return _StockExchangeCode; }
            set { _StockExchangeCode = value; }
        }
        /// <summary>
        /// These four filter strings have no initializer and read as null until assigned.
        /// </summary>
        private string _Nodelstring;
        private string _Physicalstring;
        private string _Dematstring;
        private string _Settlementstring;

        public string Nodelstring { get => _Nodelstring; set => _Nodelstring = value; }
        public string Physicalstring { get => _Physicalstring; set => _Physicalstring = value; }
        public string Dematstring { get => _Dematstring; set => _Dematstring = value; }
        public string Settlementstring { get => _Settlementstring; set => _Settlementstring = value; }







        /// <summary>
        /// The tc client range and filter strings start as string.Empty rather than null. A freshly
        /// built criteria object therefore returns empty text from these getters until they are
        /// set.
        /// </summary>
        private string _tcStartclientcode = string.Empty;

        /// <summary>
        /// Unlike StartCode and EndCode, which use plain setters, every tc property here routes
        /// through SetValue with its own name as a literal.
        /// </summary>
        public string tcStartclientcode
        {
            get { return _tcStartclientcode; }
            set { SetValue(ref _tcStartclientcode, value, "tcStartclientcode"); }
        }

        private string _tcEndclientcode = string.Empty;

        public string tcEndclientcode
        {
            get { return _tcEndclientcode; }
            set { SetValue(ref _tcEndclientcode, value, "tcEndclientcode"); }
        }

        private string _tcStartclientname = string.Empty;

        public string tcStartclientname
        {
            get { return _tcStartclientname; }
            set { SetValue(ref _tcStartclientname, value, "tcStartclientname"); }
        }

        private string _tcEndclientname = string.Empty;

        public string tcEndclientname
        {
            get { return _tcEndclientname; }
            set { SetValue(ref _tcEndclientname, value, "tcEndclientname"); }
        }

        private string _tcClientfilter = string.Empty;

        public string tcClientfilter
        {
            get { return _tcClientfilter; }
            set { SetValue(ref _tcClientfilter, value, "tcClientfilter"); }
        }
        /// <summary>
        /// These filter strings and StartDate are plain fields with direct setters. StartDate reads
        /// as DateTime.MinValue until assigned.
        /// </summary>
        private string _BillFilterString;
        private string _DrCashString;
        private string _FoDString;
        private string _CrCashString;
        private string _FoCString;
        private DateTime _StartDate;
        /// <summary>
        /// Pickltp and tlBrowsedata default to false.
        /// </summary>
        private bool _Pickltp;

        public string BillFilterString { get => _BillFilterString; set => _BillFilterString = value; }
        public string DrCashString { get => _DrCashString; set => _DrCashString = value; }
        public string FoDString { get => _FoDString; set => _FoDString = value; }
        public string CrCashString { get => _CrCashString; set => _CrCashString = value; }
        public string FoCString { get => _FoCString; set => _FoCString = value; }
        public DateTime StartDate { get => _StartDate; set => _StartDate = value; }
        public bool Pickltp { get => _Pickltp; set => _Pickltp = value; }
        private bool _tlBrowsedata;

        public bool tlBrowsedata
        {
            get { return _tlBrowsedata; }
            set { _tlBrowsedata = value; }
        }
        /// <summary>
        /// BuySell holds free text. Nothing in this class restricts which strings it accepts.
        /// </summary>
        private string _BuySell;

        public string BuySell { get => _BuySell; set => _BuySell = value; }

        /// <summary>
        /// FinEndDate uses a plain setter and also starts at DateTime.MinValue.
        /// </summary>
        private DateTime _FinEndDate;

        public DateTime FinEndDate
        {
            get { return _FinEndDate; }
            set { _FinEndDate = value; }
        }

        #endregion Proporties


    }
    #endregion
    #region Reports
    /// <summary>
    /// All totals are kept as strings, so any number formatting happens before assignment, and
    /// arithmetic on them needs parsing first. The class derives from no base type, so none of its
    /// setters goes through SetValue.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class TotalNotionalProfitLoss
    {
        private string _PuchaseValTotal;
        private string _SalesValTotal;
        private string _NetValTotal;
        private string _MarketValTotal;
        private string _NetProfitLossTotal;
        private string _NetProfitLossType;

        public string PuchaseValTotal { get => _PuchaseValTotal; set => _PuchaseValTotal = value; }
        public string SalesValTotal { get => _SalesValTotal; set => _SalesValTotal = value; }
        public string NetValTotal { get => _NetValTotal; set => _NetValTotal = value; }
        public string MarketValTotal { get => _MarketValTotal; set => _MarketValTotal = value; }
        public string NetProfitLossTotal { get => _NetProfitLossTotal; set => _NetProfitLossTotal = value; }
        public string NetProfitLossType { get => _NetProfitLossType; set => _NetProfitLossType = value; }
    }
    #region Short Delivery
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class OrderByShortage
    {
        private string _OrderByName;

        public string OrderByName
        {
            get { return _OrderByName; }
            set { _OrderByName = value; }
        }

    }
    /// <summary>
    /// This list is not a ProtoContract itself, although each element is. A new instance always
    /// holds the same four names in this order, with Company-Client at index 0.
    /// </summary>
    public class ListOfOrderByShortage : List<OrderByShortage>
    {
        public ListOfOrderByShortage()
        {
            // Each name is a plain string, so matching it elsewhere depends on exact spelling and
            // case.
            this.Add(new OrderByShortage { OrderByName = "Company-Client" });
            this.Add(new OrderByShortage { OrderByName = "Client-Company" });

            this.Add(new OrderByShortage { OrderByName = "Company-Code" });
            this.Add(new OrderByShortage { OrderByName = "Code-Company" });
        }
    }
    /// <summary>
    /// All backing fields of the criteria properties are public. Direct field writes bypass
    /// SetValue and skip the MinValue substitution done in TransactionDate.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class ShortageDeliveryEntity : ModelBase<ShortageDeliveryEntity>
    {
        public DateTime _TransactionDate;

        /// <summary>
        /// With AllFields, these public fields, and the private ones further down, are what
        /// protobuf-net serializes. Their names, not the property names, decide the numbering
        /// order.
        /// </summary>
        public string _ExchangeCode;
        public string _MultipleExchange;
        public string _MultipleGroup;
        public string _BookType;
        public Int32 _Settlement;
        public string _OperationName;
        public string _TransactionType;
        public string _TransactionTypeName;
        public string _OperatorCriteria;
        public Int32 _ShortageToFromExch;
        public Int32 _ExcludeVBClients;
        public string _StockExchangeCode;
        public string _NodelFilter;
        /// <summary>
        /// _PhysicalFiletr, _DematFiler and _SettlementFiler back PhysicalFilter, DematFilter and
        /// SettlementFilter. Any code that reaches the fields directly must use these names exactly
        /// as written.
        /// </summary>
        public string _PhysicalFiletr;
        public string _DematFiler;
        public string _SettlementFiler;
        public Int32 _OnlyMismatch;
        /// <summary>
        /// AngleSelection and OnlyMismatch are Int32 flags with no range limits in this class.
        /// </summary>
        public Int32 _AngleSelection;
        public bool _FutureGroup;
        public string _ZipFileName;
        public string _ProductFilter;
        public DateTime _MarketDate;




        /// <summary>
        /// tdTransferdate, tdPayoutdate and tnIncludemarginqty use plain setters and are never
        /// passed through SetValue.
        /// </summary>
        private DateTime _tdTransferdate;

        public DateTime tdTransferdate
        {
            get { return _tdTransferdate; }
            set { _tdTransferdate = value; }
        }

        private DateTime _tdPayoutdate;

        public DateTime tdPayoutdate
        {
            get { return _tdPayoutdate; }
            set { _tdPayoutdate = value; }
        }
        private Int32 _tnIncludemarginqty;

        public Int32 tnIncludemarginqty
        {
            get { return _tnIncludemarginqty; }
            set { _tnIncludemarginqty = value; }
        }





        public string ExchangeCode
        {
            get { return _ExchangeCode; }
            set { SetValue(ref _ExchangeCode, value, "ExchangeCode"); }
        }
        public string BookType
        {
            get { return _BookType; }
            set { SetValue(ref _BookType, value, "BookType"); }
        }
        public Int32 Settlement
        {
            get { return _Settlement; }
            set { SetValue(ref _Settlement, value, "Settlement"); }
        }
        public string OperationName
        {
            get { return _OperationName; }
            set { SetValue(ref _OperationName, value, "OperationName"); }
        }
        public string TransactionType
        {
            get { return _TransactionType; }
            set { SetValue(ref _TransactionType, value, "TransactionType"); }
        }
        public string OperatorCriteria
        {
            get { return _OperatorCriteria; }
            set { SetValue(ref _OperatorCriteria, value, "OperatorCriteria"); }
        }
        public Int32 ShortageToFromExch
        {
            get { return _ShortageToFromExch; }
            set { SetValue(ref _ShortageToFromExch, value, "ShortageToFromExch"); }
        }
        public DateTime TransactionDate
        {

            get { return _TransactionDate; }
            set
            {
                // DateTime.MinValue is also default(DateTime), so assigning an unset date stores
                // the current local time instead. For example, setting MinValue at 10:15 stores
                // that day at 10:15. Deserialization under AllFields writes the field directly, so
                // this substitution does not happen there.
                if (value == DateTime.MinValue) value = DateTime.Now;

                // SetValue runs after the substitution, so this setter never hands it
                // DateTime.MinValue.
                SetValue(ref _TransactionDate, value, "TransactionDate");
            }
        }
        public string StockExchangeCode
        {
            get { return _StockExchangeCode; }
            set { SetValue(ref _StockExchangeCode, value, "StockExchangeCode"); }
        }
        public string NodelFilter
        {
            get { return _NodelFilter; }
            set { SetValue(ref _NodelFilter, value, "NodelFilter"); }
        }
        public string PhysicalFilter
        {
            get { return _PhysicalFiletr; }
            set { SetValue(ref _PhysicalFiletr, value, "PhysicalFilter"); }
        }
        public string DematFilter
        {
            get { return _DematFiler; }
            set { SetValue(ref _DematFiler, value, "DematFilter"); }
        }
        public string SettlementFilter
        {
            get { return _SettlementFiler; }
            set { SetValue(ref _SettlementFiler, value, "SettlementFilter"); }
        }
        public Int32 OnlyMismatch
        {
            get { return _OnlyMismatch; }
            set { SetValue(ref _OnlyMismatch, value, "OnlyMismatch"); }
        }
        public string MultipleExchange
        {
            get { return _MultipleExchange; }
            set { SetValue(ref _MultipleExchange, value, "MultipleExchange"); }
        }
        public string MultipleGroup
        {
            get { return _MultipleGroup; }
            set { SetValue(ref _MultipleGroup, value, "MultipleGroup"); }
        }
        public bool FutureGroup
        {
            get { return _FutureGroup; }
            set { SetValue(ref _FutureGroup, value, "FutureGroup"); }
        }
        public Int32 AngleSelection
        {
            get { return _AngleSelection; }
            set { SetValue(ref _AngleSelection, value, "AngleSelection"); }
        }
        public string TransactionTypeName
        {
            get { return _TransactionTypeName; }
            set { SetValue(ref _TransactionTypeName, value, "TransactionTypeName"); }
        }
        public string ZipFileName { get { return _ZipFileName; } set { SetValue(ref _ZipFileName, value, "ZipFileName"); } }
        public string ProductFilter
        {
            get { return _ProductFilter; }
            set { SetValue(ref _ProductFilter, value, "ProductFilter"); }
        }

        /// <summary>
        /// MarketDate has no MinValue substitution, unlike TransactionDate, so an unset value stays
        /// DateTime.MinValue.
        /// </summary>
        public DateTime MarketDate
        {
            get { return _MarketDate; }
            set { SetValue(ref _MarketDate, value, "MarketDate"); }
        }

        /// <summary>
        /// ReportType and NoOfCopies skip SetValue, unlike most properties in this class.
        /// </summary>
        private string _ReportType;

        public string ReportType
        {
            get { return _ReportType; }
            set { _ReportType = value; }
        }

        private Int32 _NoOfCopies;

        public Int32 NoOfCopies
        {
            get { return _NoOfCopies; }
            set { _NoOfCopies = value; }
        }



        private string _OrderBy;
        public string OrderBy { get => _OrderBy; set => _OrderBy = value; }

        /// <summary>
        /// CreateCopy just returns Clone, so both give the same shallow copy.
        /// </summary>
        public ShortageDeliveryEntity CreateCopy()
        {
            return this.Clone();
        }

        /// <summary>
        /// MemberwiseClone copies each field value into a new object without running any
        /// constructor. Every field declared in this class is a string, DateTime, Int32 or bool, so
        /// changing one of those on the copy leaves the source unchanged. Because this method is
        /// declared with new, it is picked only when the call is made through a
        /// ShortageDeliveryEntity-typed reference.
        /// </summary>
        public new ShortageDeliveryEntity Clone()
        {
            return (ShortageDeliveryEntity)this.MemberwiseClone();
        }
    }
    /// <summary>
    /// The backing fields are named _TransactionType and _TransactionTypeName. Under AllFields,
    /// those field names rather than TxnType and TxnTypeText decide serialization order.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class TransactionType
    {
        private string _TransactionType;

        public string TxnType
        {
            get { return _TransactionType; }
            set { _TransactionType = value; }
        }
        private string _TransactionTypeName;

        public string TxnTypeText
        {
            get { return _TransactionTypeName; }
            set { _TransactionTypeName = value; }
        }
    }
    public class TransactionTypeList : List<TransactionType>
    {
        /// <summary>
        /// A new instance always holds three entries: Inward shown as Sales, Outward shown as
        /// Purchase, and Both shown as BOTH. Code comparing TxnType must match these exact strings.
        /// </summary>
        public TransactionTypeList()
        {
            this.Add(new TransactionType { TxnType = "Inward", TxnTypeText = "Sales" });
            this.Add(new TransactionType { TxnType = "Outward", TxnTypeText = "Purchase" });
            this.Add(new TransactionType { TxnType = "Both", TxnTypeText = "BOTH" });
        }
    }

    /// <summary>
    /// Pairs a text label with an integer code, and both setters call SetValue.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class OutputCriteriaForShortage : ModelBase<OutputCriteriaForShortage>
    {
        private string _OutputCriteriaText;
        private int _OutputCriteriaInt;

        public string OutputCriteriaText
        {
            get { return _OutputCriteriaText; }
            set
            {
                _OutputCriteriaText = value;
                SetValue(ref _OutputCriteriaText, value, "OutputCriteriaText");
            }
        }
        public int OutputCriteriaInt
        {
            get { return _OutputCriteriaInt; }
            set
            {
                _OutputCriteriaInt = value;
                SetValue(ref _OutputCriteriaInt, value, "OutputCriteriaInt");
            }
        }
    }
    #endregion
}
#endregion
