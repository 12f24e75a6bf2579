using System;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modProfileSmsType : ModelBase<modProfileSmsType>
    {
        /// <summary>
        /// IsReadOnly is public, so it is serialized with the flag.
        /// </summary>
        public bool IsReadOnly { get; set; }
        public bool SMSTypeActivate { get; set; }
    }
}
