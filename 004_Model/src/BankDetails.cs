using System;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class BankDetails : ModelBase<BankDetails>
    {
        public string BankCode { get; set; }
        public string BankName { get; set; }
        public string ActiveDormant { get; set; }
        public string Auth { get; set; }
        public DateTime AuthDateTime { get; set; }
        public string AuthMobile { get; set; }
        public string AuthName { get; set; }
        public string AuthPan { get; set; }
        public string AuthPhone { get; set; }
        public string AuthType { get; set; }
        public string AuthoRelation { get; set; }
        public string CCLIENTBOID { get; set; }
        public string CDPID { get; set; }
        public string ClientCountry { get; set; }
        public string ClientCountryCode { get; set; }
        public string ClientProofCode { get; set; }
        public string ClientProofDesc { get; set; }
        public string ClientState { get; set; }
        public string ClientStateCode { get; set; }
        public bool ContractActivation { get; set; }
        public string CorrosCountry { get; set; }
        public string CorrosCountryCode { get; set; }
        public string CorrosProofCode { get; set; }
        public string CorrosProofDesc { get; set; }
        public string CorrosState { get; set; }
        public string CorrossStateCode { get; set; }
        public string DPCode { get; set; }
        public string DPName { get; set; }
        public bool DietActivation { get; set; }
        public int DietClient { get; set; }
        public string DocsubmissionCode { get; set; }
        public string DocsubmissionDesc { get; set; }
        public string DpID { get; set; }
        public int EConfirm { get; set; }
        public int GSTStateCode { get; set; }
        public string GenderCode { get; set; }
        public string GenderDesc { get; set; }
        public string IDProofDesc { get; set; }
        public string IDProofDoc { get; set; }
        public string IfscName { get; set; }
        public bool IsReadOnly { get; set; }
        public string MaritalStatusCode { get; set; }
        public string MaritalStatusDesc { get; set; }
        public string MicrCode { get; set; }
        public int MobileClient { get; set; }
        public string NationalityCode { get; set; }
        public string NationalityDesc { get; set; }
        public string NomineeCountry { get; set; }
        public string NomineeCountryCode { get; set; }
        public string NomineeGuardianCountry { get; set; }
        public string NomineeGuardianCountryCode { get; set; }
        public string NomineeGuardianState { get; set; }
        public string NomineeGuardianStateCode { get; set; }
        public string NomineeState { get; set; }
        public string NomineeStateCode { get; set; }
        public string OccupationCode { get; set; }
        public string OccupationDesc { get; set; }
        public string PanUpdation { get; set; }
        public string ProdCode { get; set; }
        public string ProdName { get; set; }
        public string RTGSName { get; set; }
        public bool SMSTypeActivate { get; set; }
        public bool SegmentActivation { get; set; }
        public string ServiceState { get; set; }
        public string ServiceStateCode { get; set; }
        public int TabletClient { get; set; }
        public string UccServiceReq { get; set; }
        public int WebPortalClient { get; set; }
    }
}
