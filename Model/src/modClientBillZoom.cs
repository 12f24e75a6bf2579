using System;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modClientBillZoom : ModelBase<modClientBillZoom>
    {
        /// <summary>
        /// The credit and debit fields are nullable, so a row can fill one side only. Treat null
        /// explicitly, since it is not zero, when summing.
        /// </summary>
        public double? NCRAMOUNT { get; set; }
        public double? NCRQUANTITY { get; set; }
        public double? NCRRATE { get; set; }
        public DateTime? DCREDITDATE { get; set; }
        public string CCRMARKER { get; set; }
        public string CSCRIPCODE { get; set; }
        public string CSCRIPNAME { get; set; }
        public string CDRMARKER { get; set; }
        public double? NDRAMOUNT { get; set; }
        public double? NDRQUANTITY { get; set; }
        public double? NDRRATE { get; set; }
        public DateTime? DDEBITDATE { get; set; }
        public string CEXCHCODE { get; set; }
        public string CBOOKTYPECODE { get; set; }
        /// <summary>
        /// NSETTLEMENT is a double here while the zoom's display parameter holds Settlement as a
        /// string.
        /// </summary>
        public double NSETTLEMENT { get; set; }
        public double NCRTRANNO { get; set; }
        public double NDRTRANNO { get; set; }
        public string CBOOKTYPE { get; set; }
        public string CCLIENTCODE { get; set; }
        public string CNOTINCLCR { get; set; }
        public string CNOTINCLDR { get; set; }
        public double NMULTIPLY { get; set; }
        public string COPTIONTYPE { get; set; }
        public double NSTRIKEPRICE { get; set; }
        /// <summary>
        /// DEXPIRYDATE is nullable, unlike the non-nullable ExpiryDate in TransactionEntity.
        /// </summary>
        public DateTime? DEXPIRYDATE { get; set; }
        public double NCREDITBROK { get; set; }
        public double NDEBITBROK { get; set; }
    }
}
