/*
 * A plain data carrier with no logic of its own. It holds a client code, a transaction date,
 * numeric ledger, day-count and interest amounts, and string grouping codes.
 */
using System.ComponentModel.DataAnnotations;
using ProtoBuf;
using System;

namespace Model
{
    /// <summary>
    /// AllPublic serializes every public member without explicit tags, and protobuf-net numbers
    /// them in name order. Adding or renaming a member can therefore shift tags and break data
    /// written earlier.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class ArbitrageinterestSC
    {
        public String CCLIENTCODE { get; set; }
        public DateTime DTRANDATE { get; set; }
        public Double NLEDGERDEBIT { get; set; }
        public Double NLEDGERCREDIT { get; set; }
        public Double NLEDBALANCE { get; set; }
        public Double NNOOFDAYS { get; set; }
        public Double NCHARGEINTEREST { get; set; }
        public Double NCREDITINTEREST { get; set; }
        public String CCLIENTNAME { get; set; }
        public String CTERMCODE { get; set; }
        public String CFAMILY { get; set; }
        public String CBRANCHCODE { get; set; }
        public String CSUBFAMILY { get; set; }
        public String CDEALERCODE { get; set; }
        public String CTEAMLEADER { get; set; }
        public String CINTRODUCERCODE { get; set; }
        public String CRELATIONSHIPCODE { get; set; }
        public Double NINTEREST { get; set; }

        public ArbitrageinterestSC()
        {
        }
    }
}
