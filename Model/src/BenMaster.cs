/*
 * A code and ID pair whose property setters route each write through the inherited SetValue,
 * passing the property's own name as the last argument.
 */
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllPublic)]
    public class BenMaster : ModelBase<BenMaster>
    {
        
        public string _BenDPCode; public string _BenDPID;

        public string BenDPCode { get { return _BenDPCode; } set { this.SetValue(ref _BenDPCode, value, "BenDPCode"); } }

        public string BenDPID { get { return _BenDPID; } set { this.SetValue(ref _BenDPID, value, "BenDPID"); } }

     

    }
}
