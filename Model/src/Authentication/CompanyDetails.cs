using ProtoBuf;

namespace Model.Authentication
{
    /// <summary>The company's addresses and contacts, as printed on reports.</summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CompanyDetails
    {
        /// <summary>
        /// Tags follow alphabetical member order. Renaming or adding a property changes the tags of
        /// others and breaks data serialized before. Unlike the other entities, this class has no
        /// ModelBase base.
        /// </summary>
        public string address1 { get; set; }
        public string address2 { get; set; }
        public string address3 { get; set; }
        public string emailID { get; set; }
        public string telephoneNo { get; set; }
        public string faxNumber { get; set; }
        public string regAddress1 { get; set; }
        public string regAddress2 { get; set; }
        public string regAddress3 { get; set; }
        public string techTelephone { get; set; }
        public string techEmailID { get; set; }
        public string custTelephone { get; set; }
        public string custEmailID { get; set; }
        public string complianceOfficer { get; set; }
        public string complianceEmailID { get; set; }
        public string complianceContact { get; set; }
    }
}
