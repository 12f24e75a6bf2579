using System;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modProfileExposureScheme : ModelBase<modProfileExposureScheme>
    {
        public bool IsReadOnly { get; set; }
        public bool ExposureSchemeActivated { get; set; }
        /// <summary>
        /// These are ints, so an unset value cannot be told apart from 0.
        /// </summary>
        public int HighMultiplier { get; set; }
        public int Marginplus { get; set; }
        public int PTSTClient { get; set; }
    }
}
