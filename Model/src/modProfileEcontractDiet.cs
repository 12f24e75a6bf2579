using System;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modProfileEcontractDiet : ModelBase<modProfileEcontractDiet>
    {
        public bool IsReadOnly { get; set; }
        public bool ContractActivation { get; set; }
        /// <summary>
        /// EConfirm is an int, unlike the bool flags beside it.
        /// </summary>
        public int EConfirm { get; set; }
        public bool SegmentActivation { get; set; }
    }
}
