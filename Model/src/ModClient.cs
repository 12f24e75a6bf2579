using ProtoBuf;

namespace Model
{
    /// <summary>
    /// The client picked on a screen (code, name, internal code and branch), handed to the
    /// services that read that client's details.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class ModClient : ModelBase<ModClient>
    {
        public string clientCode { get; set; }
        public string clientName { get; set; }
        public string InternalCode { get; set; }
        public string BranchCode { get; set; }
        public string BranchName { get; set; }
        public string PANNumber { get; set; }
    }
}
