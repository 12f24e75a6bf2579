using System;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modProfileThirdpartyAuth : ModelBase<modProfileThirdpartyAuth>
    {
        /// <summary>
        /// IsReadOnly is public, so it is serialized with the flag.
        /// </summary>
        public bool IsReadOnly { get; set; }
        public bool Authorization { get; set; }
    }
}
