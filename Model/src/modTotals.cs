using System;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modTotals : ModelBase<modTotals>
    {
        /// <summary>
        /// Held as double, so summed amounts can differ in the last decimal.
        /// </summary>
        public double NDEBITTOTAL { get; set; }
        public double NCREDITTOTAL { get; set; }
        public double NNETTOTAL { get; set; }
    }
}
