using System;
using ProtoBuf;

namespace Model
{
    /// <summary>
    /// Numbered implicitly by member name order, so renaming or adding a property renumbers those
    /// after it.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class DematSharesSC : ModelBase<DematSharesSC>
    {
        public double NTRANSACTION { get; set; }
        public DateTime DDEMATDATE { get; set; }
        public string CSCRIPCODE { get; set; }
        public string CEXCHCODE { get; set; }
        public string CBOOKTYPECODE { get; set; }
        public double NSETTLEMENT { get; set; }
        public string CSCRIPNAME { get; set; }
        public string CISINCODE { get; set; }
        public string CRECCLIENTCODE { get; set; }
        public string CRECCLIENTNAME { get; set; }
        public string CRECDEPOSITORY { get; set; }
        public string CRECDPCODE { get; set; }
        public string CRECDPID { get; set; }
        public double NRECDEMATTRANSACT { get; set; }
        public string RGROUP { get; set; }
        public double RVALLAN { get; set; }
        public double NRECQTY { get; set; }
        public string CGIVCLIENTCODE { get; set; }
        public string CGIVCLIENTNAME { get; set; }
        public string CGIVDEPOSITORY { get; set; }
        public double NGIVQTY { get; set; }
        public string CGIVDPCODE { get; set; }
        public string CGIVDPID { get; set; }
        public string CTRANSFERFLAG { get; set; }
        /// <summary>
        /// DTRANSFERDATE is not nullable. An unset transfer date reads DateTime.MinValue.
        /// </summary>
        public DateTime DTRANSFERDATE { get; set; }
        /// <summary>
        /// NCHEQUENO is a double, so integers above 2^53 (9,007,199,254,740,992) cannot all be held
        /// exactly.
        /// </summary>
        public double NCHEQUENO { get; set; }
        public double NGIVDEMATTRANSACT { get; set; }
        public string GGROUP { get; set; }
        public double NTRFVALLAN { get; set; }
        public string CGIVBRANCHCODE { get; set; }
        public string CGIVDEALERCODE { get; set; }
        public string CGIVFAMILY { get; set; }
        public string CGIVINTRODUCERCODE { get; set; }
        public string CGIVRELATIONSHIPCODE { get; set; }
        public string CGIVSUBFAMILY { get; set; }
        public string CGIVTEAMLEADER { get; set; }
        public string CRECBRANCHCODE { get; set; }
        public string CRECDEALERCODE { get; set; }
        public string CRECFAMILY { get; set; }
        public string CRECINTRODUCERCODE { get; set; }
        public string CRECRELATIONSHIPCODE { get; set; }
        public string CRECSUBFAMILY { get; set; }
        public string CRECTEAMLEADER { get; set; }
        public string CBOOKTYPE { get; set; }
        public string CGIVDEPOSITORYNAME { get; set; }
        public string CRECBOOKTYPE { get; set; }
        public string CRECDEPOSITORYNAME { get; set; }
        public string CTRFBOOKTYPE { get; set; }
    }
}
