/*
 * Holds three string settings for protobuf-net serialization; the auto-properties store values
 * directly, with no SetValue call.
 */
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class ProfileSettingSC : ModelBase<ProfileSettingSC>
    {
        public string CGLOBALOSONLY { get; set; }
        public string CGLOBALONMARKET { get; set; }
        public string CEMAILADDRESS { get; set; }

    }
}
