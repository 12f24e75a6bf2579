using ProtoBuf;

namespace Model.Authentication
{
    /// <summary>A financial year of a firm and the data service that holds it.</summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class FirmEntity
    {
        public string FinancialYear { get; set; }
        public string ServiceName { get; set; }
        public string FinancialYearService { get; set; }
    }
}
