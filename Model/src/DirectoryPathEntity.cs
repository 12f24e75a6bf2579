using ProtoBuf;

namespace Model
{
    /// <summary>
    /// A folder on the server, e.g. where a mailed PDF is kept (dalLDClassLibrary.InsertEmailLog).
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class DirectoryPathEntity : ModelBase<DirectoryPathEntity>
    {
        public string DirPath { get; set; }
    }
}
