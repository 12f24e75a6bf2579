using System;
using ProtoBuf;

namespace Model.LiveMarginReport
{
    /// <summary>
    /// This type lives in Model.LiveMarginReport, so its base, the same ModelBase the other types
    /// use, is named in full.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modAdndPstnCmbData : Model.ModelBase<modAdndPstnCmbData>
    {
        public string StringValueMember { get; set; }
        public string StringDisplayMember { get; set; }
        public double DoubleDisplayMember { get; set; }
        public DateTime DateValueMember { get; set; }
        public double DoubleValueMember { get; set; }
    }
}
