/*
 * Protobuf-serialized chat message record with send time, sender, message text and recipient,
 * mapped implicitly from public properties.
 */
using ProtoBuf;
using System;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]

    public class ModChatMessage : ModelBase<ModChatMessage>
    {
        public DateTime DSENDONDATE { get; set; }
        public string CSENDBYUSER { get; set; }
        public string CMESSAGEDETAILS { get; set; }
        public string CSENDTO { get; set; }

    }
}
