using System;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class ManualSpanPnenatyJV : ModelBase<ManualSpanPnenatyJV>
    {
        public DateTime DTRANSACTIONDATE { get; set; }
        public string CCLIENTCODE { get; set; }
        public string CCLIENTNAME { get; set; }
        public string CFAMILY { get; set; }
        public string CBRANCHCODE { get; set; }
        public string CSUBFAMILY { get; set; }
        public string CDEALERCODE { get; set; }
        public string CTEAMLEADER { get; set; }
        public string CINTRODUCERCODE { get; set; }
        public string CRELATIONSHIPCODE { get; set; }
        /// <summary>
        /// Rank, margins and penalty are int. Assigning a double needs an explicit cast, which
        /// truncates toward zero: 12.9 becomes 12.
        /// </summary>
        public int NSETTLERANK { get; set; }
        public string CMORETHAN5 { get; set; }
        public string CCONTI3TIMES { get; set; }
        public int NNSEFMAR { get; set; }
        public int NNSEFMARCOLL { get; set; }
        public int NNSEFSHORTMAR { get; set; }
        public int NPENALTY { get; set; }
        public string CEMAILADDRESS { get; set; }
        public string CTERMCODE { get; set; }
        public string Exchange { get; set; }
    }
}
