using System;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modProfileSegment : ModelBase<modProfileSegment>
    {
        /// <summary>
        /// RowNo and Flag are ints, and all five public properties are serialized.
        /// </summary>
        public int RowNo { get; set; }
        public string Exch { get; set; }
        public string SegmentDet { get; set; }
        public int Flag { get; set; }
        public int Old_cFlag { get; set; }
    }
}
