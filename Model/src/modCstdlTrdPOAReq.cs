using System;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modCstdlTrdPOAReq : ModelBase<modCstdlTrdPOAReq>
    {
        /// <summary>
        /// IsExitingRecord and IsDeletedRecord are independent flags. Nothing here stops both from
        /// being true.
        /// </summary>
        public bool IsExitingRecord { get; set; }
        public string cClientcode { get; set; }
        public string cScripcode { get; set; }
        public string cDpcode { get; set; }
        public string cDpid { get; set; }
        public string cIsincode { get; set; }
        public string cScripname { get; set; }
        public string cBranchcode { get; set; }
        public double nRequestedQty { get; set; }
        public double nStkpickup { get; set; }
        public string cStatus { get; set; }
        public string cCategory { get; set; }
        public double nMaxqtyallowed { get; set; }
        public double nBidRate { get; set; }
        public double nStockValue { get; set; }
        public double nStkavailable { get; set; }
        public string Exchange { get; set; }
        /// <summary>
        /// RowId defaults to 0 when the sender leaves it unset.
        /// </summary>
        public int RowId { get; set; }
        public bool IsDeletedRecord { get; set; }
        public double nLedgerBalance { get; set; }
    }
}
