using System;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modProfileDietActivation : ModelBase<modProfileDietActivation>
    {
        /// <summary>
        /// IsReadOnly is public, so it is serialized along with the data.
        /// </summary>
        public bool IsReadOnly { get; set; }
        public bool DietActivation { get; set; }
    }
}
