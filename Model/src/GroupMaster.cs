/*
 * Holds an account code, type and group as three protobuf-serialized strings with no logic.
 */
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GroupMaster
    {
         

        public string AcctCode { get; set; }

        public string AcctType { get; set; }

        public string AcctGroup { get; set; }
    }
}
