using ProtoBuf;

namespace Model.Authentication
{
    /// <summary>A firm the user may sign in to.</summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class FirmListEntity
    {
        public string FirmName { get; set; }
        public string FirmNumber { get; set; }
        public string BranchCode { get; set; }
        public bool isCommodityFirm { get; set; }
    }
}
