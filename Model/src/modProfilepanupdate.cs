using System;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modProfilepanupdate : ModelBase<modProfilepanupdate>
    {
        public bool IsReadOnly { get; set; }
        /// <summary>
        /// PanUpdation (string) and PanUpdat (bool) are distinct serialized fields.
        /// </summary>
        public string PanUpdation { get; set; }
        public bool IsPoaActivate { get; set; }
        public bool PanUpdat { get; set; }
    }
}
