using System;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class ExchBookTypeEntity : ModelBase<ExchBookTypeEntity>
    {
        public string EXCHCODE { get; set; }
        public string BOOKTYPE { get; set; }
        public string GROUPCODE { get; set; }
        /// <summary>
        /// NSelect is a bool despite its N prefix; it defaults to false.
        /// </summary>
        public bool NSelect { get; set; }
    }
}
