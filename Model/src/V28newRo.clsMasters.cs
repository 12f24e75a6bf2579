/*
 * Defines a flat record of strings and ints (code, name, address, pin code, row number, user
 * action) that protobuf-net can serialize.
 */
using ProtoBuf;

namespace Model
{
    #region IntroducerMaster
    /// <summary>
    /// Protobuf-net numbers the public properties by name order here, so adding or renaming one can
    /// shift the others' field numbers and break reading of earlier serialized data.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class FullIntroducerMaster
    {
        public string CFIRMNUMBER { get; set; }
        public string CFINANCIALYEAR { get; set; }
        public string CCODE { get; set; }
        public string CNAME { get; set; }
        public string CADDRESS1 { get; set; }
        public string CADDRESS2 { get; set; }
        public string CADDRESS3 { get; set; }
        public string CCITY { get; set; }
        public int NPINCODE { get; set; }
        public string CSTATE { get; set; }
        public string CCOUNTRY { get; set; }
        public int NROWNUMBER { get; set; }
        public string USERACTION { get; set; }
    }
    #endregion
}
