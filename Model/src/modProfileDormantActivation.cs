using System;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modProfileDormantActivation : ModelBase<modProfileDormantActivation>
    {
        public bool IsReadOnly { get; set; }
        /// <summary>
        /// ActDormant (bool) and ActiveDormant (string) are separate serialized fields.
        /// </summary>
        public bool ActDormant { get; set; }
        public string ActiveDormant { get; set; }
    }
}
