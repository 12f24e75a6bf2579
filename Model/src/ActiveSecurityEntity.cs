using System;
using ProtoBuf;

namespace Model
{
    /// <summary>
    /// Protobuf tags follow alphabetical member order, so renaming or adding a member shifts them.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class ActiveSecurityEntity : ModelBase<ActiveSecurityEntity>
    {
        public string Symbol { get; set; }
        public string CompanyName { get; set; }
        public decimal TotalHoldingQty { get; set; }
        public decimal TotalHoldingValue { get; set; }
    }
}
