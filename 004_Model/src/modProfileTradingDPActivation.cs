using System;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modProfileTradingDPActivation : ModelBase<modProfileTradingDPActivation>
    {
        public string SBCity { get; set; }
        public string SBCountry { get; set; }
        public string SBState { get; set; }
        public string SBCountryCode { get; set; }
        public string SBStateCode { get; set; }
        public string SBCityCode { get; set; }
        public string SBPincode { get; set; }
        public bool IsReadOnly { get; set; }
        public DateTime TrdDPUpdDate { get; set; }
        public string TrdDPUpdUser { get; set; }
        public string TrdDpSBAddress { get; set; }
        public bool TrdActivation { get; set; }
        public bool DpActivation { get; set; }
        public DateTime TradingDtClousre { get; set; }
        public DateTime DPDtClousre { get; set; }
        public bool IsDPReadOnly { get; set; }
        public bool BMApproval { get; set; }
        public string PanUpdation { get; set; }
    }
}
