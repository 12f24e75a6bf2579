/*
 * Holds six string values as a protobuf-net message; every public property is serialized, with
 * field tags assigned implicitly from the alphabetical order of the property names, so renaming or
 * adding a property changes the tags that earlier serialized data relies on.
 */
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class PayReqClientStatusCheck : ModelBase<PayReqClientStatusCheck>
    {
        /// <summary>
        /// Private backing fields are skipped under AllPublic; only the public properties reach the
        /// serialized form.
        /// </summary>
        private string _clDetailActive;
        private string _acctgencStatus;
        private string _debarredUser18;
        private string _accountdetailsPan;
        private string _payReqCSTATUS;
        private string _payReqENTRYDONEAT;

        public string ClDetailActive { get => _clDetailActive; set => _clDetailActive = value; }
        public string AcctgencStatus { get => _acctgencStatus; set => _acctgencStatus = value; }
        public string DebarredUser18 { get => _debarredUser18; set => _debarredUser18 = value; }
        public string AccountdetailsPan { get => _accountdetailsPan; set => _accountdetailsPan = value; }
        public string PayReqCSTATUS { get => _payReqCSTATUS; set => _payReqCSTATUS = value; }
        public string PayReqENTRYDONEAT { get => _payReqENTRYDONEAT; set => _payReqENTRYDONEAT = value; }

        /// <summary>
        /// Explicit public parameterless constructor that leaves every value null until a caller or
        /// the deserializer sets it.
        /// </summary>
        public PayReqClientStatusCheck()
        {
            
        }
    }
}
