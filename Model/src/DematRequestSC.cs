using System;
using ProtoBuf;

namespace Model
{
    /// <summary>
    /// Public members are numbered implicitly in name order, so renaming or adding one can renumber
    /// the rest.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class DematRequestSC : ModelBase<DematRequestSC>
    {
        public string CCLIENTCODE { get; set; }
        public string CCLIENTNAME { get; set; }
        public string CBRANCHCODE { get; set; }
        public string CTERMCODE { get; set; }
        public string CDEALERCODE { get; set; }
        public string CSUBFAMILY { get; set; }
        public string CTEAMLEADER { get; set; }
        public string CINTRODUCERCODE { get; set; }
        public string CRELATIONSHIPCODE { get; set; }
        public DateTime DREQUESTDATE { get; set; }
        public int NTOKENNUMBER { get; set; }
        public string CSCRIPCODE { get; set; }
        public string CSCRIPNAME { get; set; }
        public int NPRODUCTCODE { get; set; }
        public double NBENQTY { get; set; }
        public double NREQUESTEDQTY { get; set; }
        public double NMARKETRATE { get; set; }
        public string CBENDPCODE { get; set; }
        public string CBENDPID { get; set; }
        public string CCLIENTDPCODE { get; set; }
        public string CCLIENTDPID { get; set; }
        public string CMAKERCHEQUER { get; set; }
        public string CENTRYDONEBY { get; set; }
        public DateTime DENTRYDONEON { get; set; }
        public string CENTRYMACHINEIP { get; set; }
        public string CCHECKEDBY { get; set; }
        /// <summary>
        /// DREQUESTDATE, DENTRYDONEON and DCHECKEDON are not nullable, so an unset DCHECKEDON holds
        /// DateTime.MinValue, not null.
        /// </summary>
        public DateTime DCHECKEDON { get; set; }
        public string CCHECKEDMACHINEIP { get; set; }
        public string CREMARK { get; set; }
        public string CSTATUS { get; set; }
        public int NINACTIVE { get; set; }
        public double NQUANTITYTGIVEN { get; set; }
        /// <summary>
        /// From here the names switch to mixed case. Both the field numbering and the
        /// Serialization.Client property keys depend on the exact spelling.
        /// </summary>
        public string Cregioncode { get; set; }
        public string Czonalcode { get; set; }
        public string Cregionname { get; set; }
        public string Czonalname { get; set; }
        public string Cbranchname { get; set; }
        public string Cfamilyname { get; set; }
        public string Csubfamilyname { get; set; }
        public string Cteamleadername { get; set; }
        public string Cintroducername { get; set; }
        public string Crelationshipname { get; set; }
        public string Cdealername { get; set; }
        public string Cnationalheadcode { get; set; }
        public string Cnationalheadname { get; set; }
        public string Cregionalheadcode { get; set; }
        public string Cregionalheadname { get; set; }
        public string Cregionalmanagercode { get; set; }
        public string Cregionalmanagername { get; set; }
        public string Careamanagercode { get; set; }
        public string Careamanagername { get; set; }
        public string Cbranchmanagercode { get; set; }
        public string Cbranchmanagername { get; set; }
        public string Cclusterheadcode { get; set; }
        public string Cclusterheadname { get; set; }
        public string Cteammanagercode { get; set; }
        public string Cteammanagername { get; set; }
    }
}
