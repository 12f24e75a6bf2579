/*
 * Holds the filter choices for a finance report as a protobuf contract, pairing each scope
 * selector with a flag saying whether its specific-value input applies. Setting a selector
 * recomputes its flag. For branch, exchange, operation and segment, a value of 1 disables the
 * specific input; for group, product and client confirmation, 1 enables it. Every assignment to
 * the Criteria string is parsed into CriteriaEnum. Tracked properties go through the inherited
 * SetValue under their own name, and the many auto-properties do not.
 */
using System;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class FinanceFilterCriteria : ModelBase<FinanceFilterCriteria>
    {
        
        private int _QueryFilterCriteria;

        
        private int _EntireBranch;

        
        public int AngleSelectionClient { get; set; }
        
        private bool _EnableBranch;

        
        public int tnParticularExchange { get; set; }
        
        private string _BranchCode;

        public int QueryFilterCriteria
        {
            get { return _QueryFilterCriteria; }
            set { SetValue<int>(ref _QueryFilterCriteria, value, "QueryFilterCriteria"); }
        }

        /// <summary>
        /// Storing the selector also pushes its inverse into EnableBranch: 1 gives false, and any
        /// other number, such as 0 or 2, gives true.
        /// </summary>
        public int EntireBranch
        {
            get { return _EntireBranch; }
            set { SetValue<int>(ref _EntireBranch, value, "EntireBranch"); EnableBranch = value == 1 ? false : true; }
        }

        /// <summary>
        /// Unlike the other flags, the getter ignores _EnableBranch and recomputes from
        /// EntireBranch, so it always matches the current selector, even after a direct assignment
        /// here.
        /// </summary>
        public bool EnableBranch
        {
            get { return this.EntireBranch == 1 ? false : true; }
            set { SetValue<bool>(ref _EnableBranch, value, "EnableBranch"); }
        }

        public string BranchCode
        {
            get { return _BranchCode; }
            set { SetValue<string>(ref _BranchCode, value, "BranchCode"); }
        }

        
        private int _EntireExchange;

        
        private bool _EnableExchange;

        
        private string _ExchangeName;

        /// <summary>
        /// Uses the same inverse rule as EntireBranch, but EnableExchange returns its stored field.
        /// Assigning EnableExchange after this setter therefore overrides the derived value until
        /// EntireExchange is set again.
        /// </summary>
        public int EntireExchange
        {
            get { return _EntireExchange; }
            set { SetValue<int>(ref _EntireExchange, value, "EntireExchange"); EnableExchange = value == 1 ? false : true; }
        }

        public bool EnableExchange
        {
            get { return _EnableExchange; }
            set { SetValue<bool>(ref _EnableExchange, value, "EnableExchange"); }
        }

        public string ExchangeName
        {
            get { return _ExchangeName; }
            set { SetValue<string>(ref _ExchangeName, value, "ExchangeName"); }
        }

        private int _EntireOperation;
        
        private bool _EnableOperation;
        
        private string _OperationName;

        /// <summary>
        /// Follows the EntireExchange pattern: 1 makes EnableOperation false, and anything else
        /// makes it true.
        /// </summary>
        public int EntireOperation
        {
            get { return _EntireOperation; }
            set { SetValue<int>(ref _EntireOperation, value, "EntireOperation"); EnableOperation = value == 1 ? false : true; }
        }

        public bool EnableOperation
        {
            get { return _EnableOperation; }
            set { SetValue<bool>(ref _EnableOperation, value, "EnableOperation"); }
        }

        public string OperationName
        {
            get { return _OperationName; }
            set { SetValue<string>(ref _OperationName, value, "OperationName"); }
        }

        private int _GroupSelection;

        private bool _EnableGroup;

        private string _GroupName;

        /// <summary>
        /// The mapping runs the other way from the Entire selectors: 1 turns EnableGroup on, and 0
        /// or any other value turns it off.
        /// </summary>
        public int GroupSelection
        {
            get { return _GroupSelection; }
            set { SetValue<int>(ref _GroupSelection, value, "GroupSelection"); EnableGroup = value == 1 ? true : false; }
        }

        public bool EnableGroup
        {
            get { return _EnableGroup; }
            set { SetValue<bool>(ref _EnableGroup, value, "EnableGroup"); }
        }

        public string GroupName
        {
            get { return _GroupName; }
            set { SetValue<string>(ref _GroupName, value, "GroupName"); }
        }

        private int _ProductSelection;

        private bool _EnableProduct;
        
        public string ProductName { get; set; }
        
        

        /// <summary>
        /// Uses the GroupSelection rule, so only 1 sets EnableProduct to true. ProductName and
        /// ProductCode are plain properties and are not touched by this setter.
        /// </summary>
        public int ProductSelection
        {
            get { return _ProductSelection; }
            set { SetValue<int>(ref _ProductSelection, value, "ProductSelection"); EnableProduct = value == 1 ? true : false; }
        }

        public bool EnableProduct
        {
            get { return _EnableProduct; }
            set { SetValue<bool>(ref _EnableProduct, value, "EnableProduct"); }
        }
        
        public int ProductCode { get; set; }

        public int FamilySelection { get; set; }
        public int EntireAccounts { get; set; }

        public string PrintOUtMode { get; set; }
        
        public int EntireAlphabeticalSelect { get; set; }
        
        public int EntireRange { get; set; }
        
        public string StartCode { get; set; }
        
        public string EndCode { get; set; }


        private int _EntireSegment;

        
        private bool _EnableSegment;

        /// <summary>
        /// Uses the same inverse rule as EntireBranch: 1 makes EnableSegment false. SegmentName is
        /// independent and is left as it is.
        /// </summary>
        public int EntireSegment
        {
            get { return _EntireSegment; }
            set { SetValue<int>(ref _EntireSegment, value, "EntireSegment"); EnableSegment = value == 1 ? false : true; }
        }

        public bool EnableSegment
        {
            get { return _EnableSegment; }
            set { SetValue<bool>(ref _EnableSegment, value, "EnableSegment"); }
        }

        
        
        
        
        public string SegmentName { get; set; }

        private int _IncludeMargin;
        
        public int IncludeMargin
        {
            get { return _IncludeMargin; }
            set { SetValue<int>(ref _IncludeMargin, value, "IncludeMargin"); }
        }

        public int IgnoreFirmNumber { get; set; }

        
        
        
        
        public int SingleLineNarr { get; set; }

        
        
        
        
        public int PrintWithoutTxn { get; set; }

        
        
        
        
        public int ExcludeEConfirmation { get; set; }

        


        private string _SortingBy;

        public string SortingBy
        {
            get { return _SortingBy; }
            set { SetValue<string>(ref _SortingBy, value, "SortingBy"); }
        }

        
        
        
        
        public string  SplMsg { get; set; }

        
        
        
        
        public int OrderBy { get; set; }

        
        
        
        
        public string SebiNumber { get; set; }

        
        
        
        
        public string FirmCodes { get; set; }

        
        
        
        private DateTime _StartDate;


        /// <summary>
        /// Start and end dates are stored independently with no ordering check, and both hold
        /// DateTime.MinValue until set.
        /// </summary>
        public DateTime StartDate
        {
            get { return _StartDate; }
            set { SetValue<DateTime>(ref _StartDate, value, "StartDate"); }
        }

        
        private DateTime _EndDate;


        public DateTime EndDate
        {
            get { return _EndDate; }
            set { SetValue<DateTime>(ref _EndDate, value, "EndDate"); }
        }

        
        private int _FinConfirmation;

        
        private bool _EnableClient;

        /// <summary>
        /// Drives EnableClient positively, like GroupSelection: 1 yields true and other values
        /// yield false. OnlyClient below is a separate plain property linked to neither.
        /// </summary>
        public int FinConfirmation
        {
            get { return _FinConfirmation; }
            set { SetValue<int>(ref _FinConfirmation , value, "FinConfirmation"); EnableClient = value == 1 ? true : false; }
        }

        public bool EnableClient
        {
            get { return _EnableClient; }
            set { SetValue<bool>(ref _EnableClient, value, "EnableClient"); }
        }

        
        
        
        
        public int OnlyClient { get; set; }

        private string _Criteria;
        

        /// <summary>
        /// The raw text is stored first, then mapped to CriteriaEnum by its upper-invariant form,
        /// so "family" and "Family" both give Family and "sub group" gives SubGroup. Blank or
        /// whitespace text gives Empty. Null, or unrecognised text such as "SUBGROUP" without the
        /// space, leaves CriteriaEnum at whatever it held before.
        /// </summary>
        public string Criteria
        {
            get { return _Criteria; }
            set
            {
                SetValue<string>(ref _Criteria, value, "Criteria");

                // This null guard covers the whole if/else chain below, which is why a null
                // Criteria never reaches the blank check.
                if (value!=null)
                  
                    if (value.ToUpperInvariant() == "FAMILY")
                   
                    {
                        CriteriaEnum = ClientCriteria.Family;
                    }
                    else if (value.ToUpperInvariant() == "INTRODUCER")
                    { CriteriaEnum = ClientCriteria.Introducer; }
                    else if (value.ToUpperInvariant() == "DEALER")
                    { CriteriaEnum = ClientCriteria.Dealer; }
                    else if (value.ToUpperInvariant() == "SUB GROUP")
                    { CriteriaEnum = ClientCriteria.SubGroup; }
                    else if (String.IsNullOrWhiteSpace(value)) { CriteriaEnum = ClientCriteria.Empty; }
            }
        }

        
        private ClientCriteria _CriteriaEnum;

        
        /// <summary>
        /// Can also be set directly, and doing so does not update Criteria, so the two can disagree
        /// until Criteria is assigned again.
        /// </summary>
        public ClientCriteria CriteriaEnum
        {
            get { return _CriteriaEnum; }
            set { SetValue(ref _CriteriaEnum, value, "CriteriaEnum"); }
        }

        
        
        
        
        public int nOnlyActiveClients { get; set; }
        
    }
}
