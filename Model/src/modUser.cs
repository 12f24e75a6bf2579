using ProtoBuf;

namespace Model
{
    /// <summary>The signed-in user's session: firm, year, branch and credentials; sent with every service request.</summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modUser
    {
        /// <summary>
        /// Unlike the other models this does not derive from ModelBase.
        /// </summary>
        public string UserName { get; set; }
        public string Password { get; set; }
        public string DataString { get; set; }
        public string FirmNumber { get; set; }
        public string CompanyName { get; set; }
        public string FinancialYear { get; set; }
        public string BranchID { get; set; }
        public string LocalMacIp { get; set; }
        public string ExchangeType { get; set; }
        public string PANNumber { get; set; }
        /// <summary>
        /// Unsent bool flags deserialize as false.
        /// </summary>
        public bool tlOleclass { get; set; }
        public bool isCommodityFirm { get; set; }
        public bool IgnoreDecimal { get; set; }
        public string VersionNo { get; set; }
        public string FromEmailAddress { get; set; }
        public string FromEmailDisplayName { get; set; }
        public string CompanyAddress1 { get; set; }
        public string CompanyAddress2 { get; set; }
        public string ComplianceOfficer { get; set; }
        public string ComplianceEmail { get; set; }
        public string CompliancePhone { get; set; }
    }
}
