using System;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modProfileNominationDpGuardian : ModelBase<modProfileNominationDpGuardian>
    {
        public bool IsReadOnly { get; set; }
        /// <summary>
        /// ImplicitFields serializes all six public properties, including IsReadOnly.
        /// </summary>
        public bool NomineeDpGuardianChange { get; set; }
        public string NomineeDpGuardianPan { get; set; }
        public string NomineeDpGuardianCountry { get; set; }
        public string NomineeDpGuardianState { get; set; }
        public string NomineeDpGuardianCity { get; set; }
    }
}
