using ProtoBuf;

namespace Model.Authentication
{
    /// <summary>One menu entry of the signed-in user, with its rights; IcommandName names the MenuViewModel command that opens it.</summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class MenuSC
    {
        public string ID { get; set; }
        public bool IsAuthorized { get; set; }
        public bool canCreate { get; set; }
        public bool canDelete { get; set; }
        public bool canUpdate { get; set; }
        public string COPERATORNAME { get; set; }
        public bool IsQuickLaunch { get; set; }
        public string MenuCaption { get; set; }
        public string MenuName { get; set; }
        public int ParentID { get; set; }
        public string Size { get; set; }
        public int Order { get; set; }
        public string Description { get; set; }
        public string ImageName { get; set; }
        public string IcommandName { get; set; }
    }
}
