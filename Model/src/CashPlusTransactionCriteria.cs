/*
 * Holds the selection and output settings for a cash transaction report as one object that
 * protobuf-net can serialize. It shares the ModelBase base class. Only SortingBy routes its setter
 * through the base class's SetValue. Every other property reads and writes its own private field
 * directly.
 */
using ProtoBuf;
using System;

namespace Model
{

    /// <summary>
    /// With ImplicitFields.AllPublic, protobuf-net serializes every public field and property and
    /// numbers them by sorted member name, so renaming or adding a public member can change the
    /// wire layout.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CashPlusTransactionCriteria : ModelBase<CashPlusTransactionCriteria>
    {
        /// <summary>
        /// These public fields are serialized on their own. _OOWNCODE and _FIBSACCT are separate
        /// from the OOWNCODE and FIBSACCT properties, so setting one does not change the other.
        /// </summary>
        public string _OOWNCODE;
        public string _FIBSACCT;
        public string _SortingBy;



        int entireAccounts;
        public int EntireAccounts { get => entireAccounts; set => entireAccounts = value; }

        int entireAlphabeticalSelect;
        public int EntireAlphabeticalSelect { get => entireAlphabeticalSelect; set => entireAlphabeticalSelect = value; }


        int entireRange;
        public int EntireRange { get => entireRange; set => entireRange = value; }



        string startCode;
        public string StartCode { get => startCode; set => startCode = value; }


        string endCode;
        public string EndCode { get => endCode; set => endCode = value; }

        int pageSkipPerClient;
        public int PageSkipPerClient { get => pageSkipPerClient; set => pageSkipPerClient = value; }




        public string SortingBy
        {
            get
            {
                return _SortingBy;
            }
            // SetValue receives the backing field by ref along with the name "SortingBy", so
            // _SortingBy is written only through the base class.
            set
            {
                SetValue(ref _SortingBy, value, "SortingBy");
            }
        }




        /// <summary>
        /// When never set, this holds DateTime.MinValue, because DateTime is a value type.
        /// </summary>
        DateTime transactionDate;
        public DateTime TransactionDate { get => transactionDate; set => transactionDate = value; }


        string oOWNCODE;
        public string OOWNCODE { get => oOWNCODE; set => oOWNCODE = value; }


        string fIBSACCT;
        public string FIBSACCT { get => fIBSACCT; set => fIBSACCT = value; }


        string cashString;
        public string CashString { get => cashString; set => cashString = value; }


        string foString;
        public string FoString { get => foString; set => foString = value; }

        int clientListAngleSelection;
        public int ClientListAngleSelection { get => clientListAngleSelection; set => clientListAngleSelection = value; }



        int notationalAngleSelection;
        public int NotationalAngleSelection { get => notationalAngleSelection; set => notationalAngleSelection = value; }




        string operatorCriteria;
        public string OperatorCriteria { get => operatorCriteria; set => operatorCriteria = value; }


        string reportType;
        public string ReportType { get => reportType; set => reportType = value; }


        int noOfCopies;
        public int NoOfCopies { get => noOfCopies; set => noOfCopies = value; }



        string fileName;
        public string FileName { get => fileName; set => fileName = value; }


        string optionType;
        public string OptionType { get => optionType; set => optionType = value; }


    }
}
