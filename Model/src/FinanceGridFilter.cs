/*
 * Plain data types for a financial statement screen: a filter object, statement totals, a
 * per-client ledger report, email and file settings, and lists that come with fixed dropdown
 * choices. Most classes carry ProtoContract with ImplicitFields.AllPublic, so protobuf-net
 * serializes their public members without per-member attributes. FinancialGridFilter and
 * FinancialReportEntity raise PropertyChanged from some of their setters so bound views refresh.
 * Their auto-properties and all the other classes do not notify. Each List subclass fills its
 * items in its constructor, so a new instance is ready to bind at once.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;
namespace Model
{
    /// <summary>
    /// With AllPublic, protobuf-net numbers the public fields and properties in alphabetical order
    /// of name, so adding or renaming any public member here shifts the tags and breaks reading of
    /// data serialized before the change.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class FinancialGridFilter : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with the given name only when a handler is attached, which avoids
        /// a NullReferenceException when nothing listens; the string must match the property name
        /// exactly or a binding will not see the update.
        /// </summary>
        void OnChanegd(string p)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(p));
            }

        }
        /// <summary>
        /// The backing field is public, so code that writes it directly changes the value without
        /// raising PropertyChanged; only the property setter notifies.
        /// </summary>
        public string _OOWNCODE;
        /// <summary>
        /// The setter raises the event on every assignment, even when the new value equals the old
        /// one.
        /// </summary>
        public string OOWNCODE
        {
            set
            {
                    _OOWNCODE = value;
                OnChanegd("OOWNCODE");
            }
            get
            {
                return _OOWNCODE;
            }

        }

        public string _FIBSACCT;
        public string FIBSACCT
        {
            set
            {
                  _FIBSACCT = value;
                OnChanegd("FIBSACCT");
            }
            get
            {
                return _FIBSACCT;
            }
        }


        /// <summary>
        /// Until assigned, this and _EndDate hold default(DateTime), which is DateTime.MinValue.
        /// </summary>
        public DateTime _StartDate;
        public DateTime StartDate
        {
            set
            {
              _StartDate = value;
                OnChanegd("StartDate");
            }
            get
            {
                return _StartDate;
            }
        }

        public DateTime _EndDate;
        public DateTime EndDate
        {
            set
            {
              _EndDate = value;
                OnChanegd("EndDate");
            }
            get
            {
                return _EndDate;
            }
        }

        /// <summary>
        /// Stored as an int rather than a bool, and notifies like the string properties above it.
        /// </summary>
        public int _OnlyClient;
        public int OnlyClient
        {
            set
            {

                _OnlyClient = value;
                OnChanegd("OnlyClient");
            }
            get
            {
                return _OnlyClient;
            }
        }
        /// <summary>
        /// The auto-properties from here on raise no PropertyChanged, so a bound view shows only
        /// the value it read first unless it is refreshed another way.
        /// </summary>
        public int IgnoreFirmNumber { get; set; }
        public int AngleSelection { get; set; }
        public int DataSessionID { get; set; }
        public string strBackEnd { get; set; }
        public string strDbFalias { get; set; }
        public string strMain { get; set; }
        public string strSub { get; set; }
        public string ExchangeName { get; set; }
        public string BranchCode { get; set; }
        public string FirmCodes { get; set; }
        public string PanNo { get; set; }

        public int IgnoreStartDate { get; set; }
        public int IgnoreExchange { get; set; }
        public int PerticularExchange { get; set; }
        public int PerticularBranch { get; set; }


        /// <summary>
        /// Unlike the other backing fields in this class, this one is private, so every change goes
        /// through the notifying setter.
        /// </summary>
        private string _SortingBy;
        public string SortingBy
        {
            set
            {
                _SortingBy = value;
                OnChanegd("SortingBy");
            }
            get
            {
                return _SortingBy;
            }

        }
        public int tnEconfirmFlag { get; set; }
        public int tnOnlyactiveclients { get; set; }
        public string PreFinancialYear { get; set; }
    }


    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class ClientSubInfo
    {
        public string ClientSubOwnCode { get; set; }
        public string ClientFOMarac { get; set; }
        public string ClientMarac { get; set; }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class FinancialStatementTotals
    {
        /// <summary>
        /// The debit, credit and opening totals are held as text, and only FinalTotal is numeric,
        /// so any arithmetic on the others needs parsing first.
        /// </summary>
        public string DrAmtTotal { get; set; }
        public string CrAmtTotal { get; set; }
        public string FinalCrDrAmtTotal { get; set; }
        public string AmtType { get; set; }
        public double FinalTotal { get; set; }
        public string OpeningCrDrAmtTotal { get; set; }
        public string OpeningAmtType { get; set; }
    }


    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class FinancialCriteria
    {
        public string  Criteria     {get;set;}
       
    }

    /// <summary>
    /// The constructor adds three entries in a fixed order, and the first one is a single space
    /// rather than a name.
    /// </summary>
    public class FinancialCriteriaList : List<FinancialCriteria>
    {
        public FinancialCriteriaList()
        {
          Add(new FinancialCriteria{Criteria =" "});
          Add(new FinancialCriteria { Criteria = "Family"});
        Add(new FinancialCriteria { Criteria = "Sub Group" });


        }

    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class FinancialSegments
    {
        public string SegmentName { get; set; }
      
    }

    /// <summary>
    /// Three entries in a fixed order, with "All" first.
    /// </summary>
    public class FinancialSegmentsList : List<FinancialSegments>
    {
        public FinancialSegmentsList()
        {
          Add(new FinancialSegments{SegmentName ="All"});
          Add(new FinancialSegments { SegmentName = "Cash" });
        Add(new FinancialSegments { SegmentName = "Derivatives" });

        }

    }




    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class FinancialSorting
    {
        public string SortingBy { get; set; }
        public string SortingField { get; set; }
    }

    /// <summary>
    /// Each entry pairs a display label with a field name: for example, "Codewise" maps to
    /// "OOWNCODE", which is also the name of a FinancialGridFilter property.
    /// </summary>
    public class FinancialSortingList : List<FinancialSorting>
    {
        public FinancialSortingList()
        {
            Add(new FinancialSorting { SortingBy = "Alphabetical", SortingField = "FIBSACCT" });
            Add(new FinancialSorting { SortingBy = "Codewise", SortingField = "OOWNCODE" });
            Add(new FinancialSorting { SortingBy = "Branchwise", SortingField = "BRCODE" });
            Add(new FinancialSorting { SortingBy = "Groupwise", SortingField = "GROUPCODE" });
        }

    }




    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class FinanceGridCriteria
    {
        public string GridCriteriaName { get; set; }
    }

    /// <summary>
    /// Adds fifteen entries whose insertion order is the order a bound list shows them: single
    /// types first, then pairs joined with '+', then the cheque and balance choices.
    /// </summary>
    public class FinanceGridCriteriaList : List<FinanceGridCriteria>
    {
        public FinanceGridCriteriaList()
        {
            Add(new FinanceGridCriteria { GridCriteriaName = "All" });
            Add(new FinanceGridCriteria { GridCriteriaName = "Bills" });
            Add(new FinanceGridCriteria { GridCriteriaName = "Journal" });
            Add(new FinanceGridCriteria { GridCriteriaName = "Receipt" });
            Add(new FinanceGridCriteria { GridCriteriaName = "Payment" });

            Add(new FinanceGridCriteria { GridCriteriaName = "Other than Bill" });
            Add(new FinanceGridCriteria { GridCriteriaName = "Receipt+Payment" });
            Add(new FinanceGridCriteria { GridCriteriaName = "Payment+Journal" });
            Add(new FinanceGridCriteria { GridCriteriaName = "Receipt+Journal" });
            Add(new FinanceGridCriteria { GridCriteriaName = "Receipt+Bill" });
            Add(new FinanceGridCriteria { GridCriteriaName = "Payment+Bill" });
            Add(new FinanceGridCriteria { GridCriteriaName = "Journal+Bill" });
            Add(new FinanceGridCriteria { GridCriteriaName = "Cleared Cheque" });
            Add(new FinanceGridCriteria { GridCriteriaName = "UnCleared Cheque" });
            Add(new FinanceGridCriteria { GridCriteriaName = "Clear Balance" });
           
        }

    }




    /// <summary>
    /// Holds a message's addresses, text and attachment path as plain strings, with no checks on
    /// them.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class EmailParameter
    {
        public string FromAddress { get; set; }
        public string ToAddress { get; set; }
        public string CcAddress { get; set; }
        public string BccAddress { get; set; }
        public string Subject { get; set; }
        public string Message { get; set; }
        public string AttachmentPath { get; set; }
    }

    /// <summary>
    /// Pairs a file name with print-style counts and a selected-client number, all stored as given.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class FileDetailsFinStatement
    {
        public string FileName { get; set; }
        public int NoOfCopies { get; set; }
        public int PageSkip { get; set; }
        public int SelectedClient { get; set; }

    }



   /// <summary>
   /// Pairs a client-type label with its integer id.
   /// </summary>
   [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class FinClientType
    {
        public string ClientType { get; set; }

        public int ClientTypeID { get; set; }
    }


   /// <summary>
   /// Groups one client's code and name with a list of ledger rows, and notifies when any of the
   /// three properties is assigned.
   /// </summary>
   [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
   public class FinancialReportEntity : INotifyPropertyChanged
   {
       public event PropertyChangedEventHandler PropertyChanged;

       void OnChanegd(string p)
       {
           if (PropertyChanged != null)
           {
               PropertyChanged(this, new PropertyChangedEventArgs(p));
           }

       }
       /// <summary>
       /// The private field names differ from the property names; the notification always passes
       /// the property name that bindings use.
       /// </summary>
       private string _CCode;
       public string CCLIENTCODE
       {
           set
           {
               _CCode = value;
               OnChanegd("CCLIENTCODE");
           }
           get
           {
               return _CCode;
           }

       }

       private string _CName;
       public string CCLIENTNAME
       {
           set
           {
               _CName = value;
               OnChanegd("CCLIENTNAME");
           }
           get
           {
               return _CName;
           }

       }


       /// <summary>
       /// Only assigning a new list raises PropertyChanged; adding to or removing from the existing
       /// List&lt;T&gt; does not notify, so a view needs the list reassigned to refresh.
       /// </summary>
       private List<FinancialStatementEntity> _list;
       public List<FinancialStatementEntity> ListLedger
       {
           set
           {
               _list = value;
               OnChanegd("ListLedger");
           }
           get
           {
               return _list;
           }

       }
   }

   /// <summary>
   /// Carries one client code with an exchange, a segment and an activation value, all as strings.
   /// </summary>
   [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class ClientSegmentSC
    {
        public string CCLIENTCODE{get;set;}   
        public string CEXCHANGE{get;set;}     
        public string CSEGMENT{get;set;}      
        public string CACTIVATION{ get; set; }
    }

    /// <summary>
    /// Has the same shape as FinancialSorting, but no list type with preset entries is declared for
    /// it here.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CostCalcSorting
    {
        public string SortingBy { get; set; }
        public string SortingField { get; set; }
    }

  

}
