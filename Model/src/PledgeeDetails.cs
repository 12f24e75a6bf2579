using System;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class PledgeeDetails : ModelBase<PledgeeDetails>
    {
        /// <summary>
        /// dtdtrans is a string, not a DateTime, so it holds the date text exactly as supplied.
        /// </summary>
        public string dtdtrans { get; set; }
        public string CDPID { get; set; }
        public string CPLEDGEENAME { get; set; }
        public string CDPCODE { get; set; }
        public string DPIDCODE { get; set; }
    }
}
