using System;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modProfileSegment : ModelBase<modProfileSegment>
    {
        public int NCOMMONCLIENTNUMBER { get; set; }
        public string COWNCODE { get; set; }
        public string CEXCHANGECODE { get; set; }
        public string CBENACCOUNT { get; set; }
        public int RowNo { get; set; }
        public string Exch { get; set; }
        public string SegmentDet { get; set; }
        public int Flag { get; set; }
        public bool IsReadOnly { get; set; }
        public int Old_cFlag { get; set; }
        public int RealCode { get; set; }
        public string RealName { get; set; }
        public string cFormnumber { get; set; }
        public double nCount { get; set; }
    }
}
