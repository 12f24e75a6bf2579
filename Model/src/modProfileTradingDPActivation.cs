using System;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modProfileTradingDPActivation : ModelBase<modProfileTradingDPActivation>
    {
        public bool IsReadOnly { get; set; }
        public bool TrdActivation { get; set; }
        public bool DpActivation { get; set; }
        /// <summary>
        /// Non-nullable DateTime: an unset closure date holds DateTime.MinValue.
        /// </summary>
        public DateTime TradingDtClousre { get; set; }
        public DateTime DPDtClousre { get; set; }
        public bool IsDPReadOnly { get; set; }
        public bool BMApproval { get; set; }
    }
}
