using ProtoBuf;

namespace Model
{
    /// <summary>A company of the group, as listed for a firm change.</summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class AllCompanies
    {
        public string Firmnumber { get; set; }
        public string FirmName { get; set; }
        public bool isCommodityFirm { get; set; }
    }
}
