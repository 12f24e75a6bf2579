using System;
using ProtoBuf;

namespace Model
{
    /// <summary>
    /// Public members get protobuf tags in alphabetical name order, so renaming a member shifts
    /// them.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class ActiveContractEntity : ModelBase<ActiveContractEntity>
    {
        public string Contract { get; set; }
        public decimal Quantity { get; set; }
        public decimal Value { get; set; }
    }
}
