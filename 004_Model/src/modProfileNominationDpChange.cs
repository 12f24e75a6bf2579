using System;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modProfileNominationDpChange : ModelBase<modProfileNominationDpChange>
    {
        public bool IsReadOnly { get; set; }
        public DateTime NomineeRegDate { get; set; }
        public string NomineeName { get; set; }
        public string NomineePerAddress { get; set; }
        public string NomineeCorrAddress { get; set; }
        public string NomineeStatus { get; set; }
        public string NomineeGuardian { get; set; }
        public string NomineePerc { get; set; }
        public string NomineeCMaker { get; set; }
        public string NomineeCChecker { get; set; }
        public DateTime NomineeDActiveDate { get; set; }
        public string NomineeAttested { get; set; }
        public string NomineeAttestorCode { get; set; }
        public string NomineeHolder { get; set; }
        public string NomineeReason { get; set; }
        public string NomineeCRelationShip { get; set; }
        public string NomineeEmail { get; set; }
        public string NomineeMobileNumber { get; set; }
        public string NomineeCity { get; set; }
        public string NomineeState { get; set; }
        public string NomineeStateCode { get; set; }
        public string NomineeCityCode { get; set; }
        public string NomineeCountry { get; set; }
        public string NomineeCountryCode { get; set; }
        public string NomineePincode { get; set; }
        public DateTime NomineeGuardRegDate { get; set; }
        public string NomineeGuardName { get; set; }
        public string NomineeGuardPerAddress { get; set; }
        public string NomineeGuardCorrAddress { get; set; }
        public string NomineeGuardStatus { get; set; }
        public string NomineeGuardHolder { get; set; }
        public string NomineeGuardReason { get; set; }
        public string NomineeGuardCRelationShip { get; set; }
        public string NomineeGuardEmail { get; set; }
        public string NomineeGuardMobileNumber { get; set; }
        public string NomineeGuardCity { get; set; }
        public string NomineeGuardState { get; set; }
        public string NomineeGuardStateCode { get; set; }
        public string NomineeGuardCityCode { get; set; }
        public string NomineeGuardCountry { get; set; }
        public string NomineeGuardCountryCode { get; set; }
        public string NomineeGuardPincode { get; set; }
        public string NomineeGuardDob { get; set; }
        public string NomineeGuardAge { get; set; }
        public string NomineeDob { get; set; }
        public string NomineeAge { get; set; }
        public bool NomineeDpChange { get; set; }
        public string NomineeDpName { get; set; }
        public string NomineeDpRelationShip { get; set; }
        public string NomineeDpPan { get; set; }
        public DateTime NomineeDpDate { get; set; }
        public string NomineeDpAddress1 { get; set; }
        public string NomineeDpAddress2 { get; set; }
        public string NomineeDpAddress3 { get; set; }
        public string NomineeDpCountry { get; set; }
        public string NomineeDpState { get; set; }
        public string NomineeDpCity { get; set; }
        public int? NomineeDpPinCode { get; set; }
        public string NomineeDpResi { get; set; }
        public string NomineeDpFax { get; set; }
        public string NomineeDpMobile { get; set; }
        public int NomineeDpMinor { get; set; }
        public string NomineeDpPrimaryEmail { get; set; }
        public string NomineeDpPrefix { get; set; }
        public int? NomineeDpUID { get; set; }
        public string NomineeDpVID { get; set; }
        public string NomineeDpSharePer { get; set; }
        public string PanUpdation { get; set; }
    }
}
