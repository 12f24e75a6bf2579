using System;
using ProtoBuf;

namespace Model
{
    /// <summary>
    /// Public members are tagged alphabetically, so adding or renaming one shifts later tags.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class BankDetails : ModelBase<BankDetails>
    {
        public string BankCode { get; set; }
        public string BankName { get; set; }
        public string IfscName { get; set; }
        public string MicrCode { get; set; }
    }
}
