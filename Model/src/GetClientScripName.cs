using System;
using ProtoBuf;

namespace Model
{
    /// <summary>
    /// Fields are numbered by name order, so renaming one can shift the others.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class GetClientScripName : ModelBase<GetClientScripName>
    {
        public string SEARCHCODE { get; set; }
        public string SEARCHNAME { get; set; }
        public string SEARCHBRANCH { get; set; }
        public string SEARCHBRANCHNAME { get; set; }
    }
}
