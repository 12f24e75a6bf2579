using System;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modProfileNominationDpChange : ModelBase<modProfileNominationDpChange>
    {
        public bool IsReadOnly { get; set; }
        public bool NomineeDpChange { get; set; }
        public string NomineeDpName { get; set; }
        public string NomineeDpRelationShip { get; set; }
        public string NomineeDpPan { get; set; }
        /// <summary>
        /// Non-nullable DateTime: an unset date holds DateTime.MinValue.
        /// </summary>
        public DateTime NomineeDpDate { get; set; }
        public string NomineeDpAddress1 { get; set; }
        public string NomineeDpAddress2 { get; set; }
        public string NomineeDpAddress3 { get; set; }
        public string NomineeDpCountry { get; set; }
        public string NomineeDpState { get; set; }
        public string NomineeDpCity { get; set; }
        /// <summary>
        /// Nullable, so an absent pin code stays null instead of 0. As an int it cannot keep
        /// leading zeros.
        /// </summary>
        public int? NomineeDpPinCode { get; set; }
        public string NomineeDpResi { get; set; }
        public string NomineeDpFax { get; set; }
        public string NomineeDpMobile { get; set; }
        /// <summary>
        /// NomineeDpMinor is an int flag, not a bool.
        /// </summary>
        public int NomineeDpMinor { get; set; }
        public string NomineeDpPrimaryEmail { get; set; }
    }
}
