using System;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modProfileDPDetails : ModelBase<modProfileDPDetails>
    {
        public string DPCode { get; set; }
        public string DpID { get; set; }
        public string DPName { get; set; }
        /// <summary>
        /// DefaultDP and DeleteDP are int flags rather than bools.
        /// </summary>
        public int DefaultDP { get; set; }
        public string cddpiflag { get; set; }
        public string cPoaGiven { get; set; }
        public int DeleteDP { get; set; }
        /// <summary>
        /// IsUpdate is serialized too, like every public property.
        /// </summary>
        public bool IsUpdate { get; set; }
    }
}
