using System;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modProfilePOAActivation : ModelBase<modProfilePOAActivation>
    {
        public DateTime? POARegdDate { get; set; }
        public string POAName { get; set; }
        public string POAPerAddress { get; set; }
        public string POACorrAddress { get; set; }
        public string POAStatus { get; set; }
        public string POAHolder { get; set; }
        public string POAReason { get; set; }
        public string POACRelationShip { get; set; }
        public string POAEmail { get; set; }
        public string POAMobileNumber { get; set; }
        public string POASBState { get; set; }
        public string POASBCity { get; set; }
        public string POASBCountry { get; set; }
        public string POASBPincode { get; set; }
        public string POASBStateCode { get; set; }
        public string POASBCityCode { get; set; }
        public string POASBCountryCode { get; set; }
        public string POACTYPE { get; set; }
        public DateTime? POAValidDate { get; set; }
        public string ClientName { get; set; }
        public string dateofbirth { get; set; }
        public string PoaName { get; set; }
        public string PoaID { get; set; }
        public string ClientCommonClientNo { get; set; }
        public string BankDetails { get; set; }
        public string BoAdressCode { get; set; }
        public string BoactivationFlag { get; set; }
        public string FirstHolderPAN { get; set; }
        public string PHPan { get; set; }
        public string NationalityList { get; set; }
        public string LoginNation { get; set; }
        public string LoginCountry { get; set; }
        public string CLIENTSETTING { get; set; }
        public string cFlagBankRequest { get; set; }
        public string CCLIENTNEWINDORGSL { get; set; }
        public string Mod_Disable { get; set; }
        public int HolderID { get; set; }
        public string PoaType { get; set; }
        public string PoaOptionType { get; set; }
        public DateTime ActDateTime { get; set; }
        public DateTime DeActDateTime { get; set; }
        public int DeletePOA { get; set; }
        public double MobileNoDP { get; set; }
        public string SMSFlagDP { get; set; }
        public string ClientBOId { get; set; }
        public string POAFlag { get; set; }
    }
}
