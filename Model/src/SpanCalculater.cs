using System;
using ProtoBuf;

namespace Model
{
    /// <summary>
    /// Protobuf tags follow name order, so renaming a member can renumber the others.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class SpanCalculater : ModelBase<SpanCalculater>
    {
        public string Symbol { get; set; }
        public double Span { get; set; }
        public double MVM { get; set; }
        public double TotalSpan { get; set; }
        public int Type { get; set; }
    }
}
