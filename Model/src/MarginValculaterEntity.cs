using System;
using ProtoBuf;

namespace Model.LiveMarginReport
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class MarginValculaterEntity : Model.ModelBase<MarginValculaterEntity>
    {
        public string Scripcode { get; set; }
        public double Strikeprice { get; set; }
        public string Ot { get; set; }
        /// <summary>
        /// Expdate is not nullable; an unset expiry reads DateTime.MinValue.
        /// </summary>
        public DateTime Expdate { get; set; }
        /// <summary>
        /// Quantities are int, so a cast from a double quantity truncates: 7.9 becomes 7.
        /// </summary>
        public int Netqty { get; set; }
        public double Netval { get; set; }
        public int Comqty { get; set; }
        public double Mktrt { get; set; }
        public double Bod { get; set; }
        public double Bodval { get; set; }
        public int Buyqty { get; set; }
        public double Buyval { get; set; }
        public int Sellqty { get; set; }
        public double Sellval { get; set; }
        public double Spanmrgn { get; set; }
        public double Mvm { get; set; }
        public double Mtm { get; set; }
    }
}
