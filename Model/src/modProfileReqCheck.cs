/*
 * A plain request-check record of six auto-properties with no backing fields or SetValue calls,
 * which protobuf-net serializes in alphabetical order of the property names.
 */
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modProfileReqCheck : ModelBase<modProfileReqCheck>
    {
        #region Properties

        public int TransNumber { get; set; }
        public int CommonClientNo { get; set; }
        public string FirmNumber { get; set; }
        public int RequestCode { get; set; }
        public string RequestType { get; set; }
        public string StatusFlag { get; set; }


        #endregion
    }
}
