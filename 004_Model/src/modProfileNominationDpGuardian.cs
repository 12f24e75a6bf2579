using System;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modProfileNominationDpGuardian : ModelBase<modProfileNominationDpGuardian>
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
        public bool NomineeDpGuardianChange { get; set; }
        public string NomineeDpGuardianName { get; set; }
        public string NomineeDpGuardianPan { get; set; }
        public DateTime NomineeDpGuardianBirthDate { get; set; }
        public string NomineeDpGuardianAddress1 { get; set; }
        public string NomineeDpGuardianAddress2 { get; set; }
        public string NomineeDpGuardianAddress3 { get; set; }
        public string NomineeDpGuardianCountry { get; set; }
        public string NomineeDpGuardianState { get; set; }
        public string NomineeDpGuardianCity { get; set; }
        public int? NomineeDpGuardianPinCode { get; set; }
        public string NomineeDpGuardianResi { get; set; }
        public string NomineeDpGuardianFax { get; set; }
        public string NomineeDpGuardianMobile { get; set; }
        public string NomineeDpGuardianRelation { get; set; }
        public string NomineeDpGuardianPrefix { get; set; }
        public int? NomineeDpGuardianUID { get; set; }
        public string NomineeDpGuardianSharePer { get; set; }
        public string NomineeDpGuardianVID { get; set; }
        public string NomineeDpPrimaryEmail { get; set; }
        public string PanUpdation { get; set; }
    }
}
