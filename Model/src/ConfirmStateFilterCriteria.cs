/*
 * Holds confirmation-print criteria as a protobuf contract whose members are picked up from its
 * fields, not from declared numbers. Five values live in public fields, wrapped by properties that
 * pass their own name to the inherited SetValue. The remaining values are plain auto-properties
 * that never call SetValue.
 */
using System;
using ProtoBuf;

namespace Model
{
    /// <summary>
    /// Because fields are included implicitly, renaming, adding or removing one can change how
    /// earlier serialized data maps back onto this class.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class ConfirmStateFilterCriteria : ModelBase<ConfirmStateFilterCriteria>
    {
        /// <summary>
        /// These backing fields are public, so code can write them directly and skip the SetValue
        /// call made by the matching property.
        /// </summary>
        public int _OSDetails;

        public int _MergeCommonTxn;

        public int _ExchTurn;

        public int _IgnorEConfirm;

        public string _SendOptionTo;

        public int EntireAccounts { get; set; }

        public int EntireAlphabeticalSelect { get; set; }

        public int EntireRange { get; set; }

        public string StartCode { get; set; }

        public string EndCode { get; set; }

        public int PageSkipPerClient { get; set; }

        public DateTime TransactionDate { get; set; }

        public string CashString { get; set; }

        public string FoString { get; set; }

        public int NotationalAngleSelection { get; set; }

        public string OperatorCriteria { get; set; }

        public int NoOfCopies { get; set; }

        public string FileName { get; set; }

        public int OSDetails
        {
            get { return _OSDetails; }
            set { _OSDetails = value; SetValue<int>(ref _OSDetails, value, "OSDetails"); }
        }

        public int MergeCommonTxn
        {
            get { return _MergeCommonTxn; }
            set { _MergeCommonTxn = value; SetValue<int>(ref _MergeCommonTxn, value, "MergeCommonTxn"); }
        }

        public int ExchTurn
        {
            get { return _ExchTurn; }
            set { SetValue<int>(ref _ExchTurn, value, "ExchTurn"); }
        }

        public int IgnorEConfirm
        {
            get { return _IgnorEConfirm; }
            set { SetValue<int>(ref _IgnorEConfirm, value, "IgnorEConfirm"); }
        }

        public string SendOptionTo
        {
            get { return _SendOptionTo; }
            set { SetValue<string>(ref _SendOptionTo, value, "SendOptionTo"); }
        }
    }
}
