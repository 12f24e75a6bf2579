using System;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class PoaMarginPledgeRequestSC : ModelBase<PoaMarginPledgeRequestSC>
    {
        public string CCLIENTCODE { get; set; }
        public string CBRANCHCODE { get; set; }
        public string CTERMINALCODE { get; set; }
        public string CCLIENTNAME { get; set; }
        public string CSCRIPCODE { get; set; }
        public string CISINCODE { get; set; }
        public string CSCRIPNAME { get; set; }
        public string CPOADPCODE { get; set; }
        public string CPOADPID { get; set; }
        public DateTime DTRANSACTIONDATE { get; set; }
        public double NFREEQUANTITY { get; set; }
        /// <summary>
        /// NPRODCTCODE keeps this spelling, which fixes both its place in the alphabetical field
        /// order and its Serialization.Client key.
        /// </summary>
        public int NPRODCTCODE { get; set; }
        public double NEARMARKQUANTITY { get; set; }
        public double NALLOWABLE { get; set; }
        public double NVALFACTOR { get; set; }
        public double NMARKETRATE { get; set; }
        public double NEARMARKVALUE { get; set; }
        public double NENTEREDQUANTITY { get; set; }
        /// <summary>
        /// nPoastock is int among double quantities, so a fractional value must be cast and loses
        /// its fraction.
        /// </summary>
        public int nPoastock { get; set; }
        public double NNEWENTEREDVALUE { get; set; }
        public DateTime DREQUESTDATE { get; set; }
        public double NREQUESTEDQTY { get; set; }
        public double NACCEPETEDQTY { get; set; }
        public string CPRFNUMBER { get; set; }
        public DateTime DENTRYDONEDATE { get; set; }
        /// <summary>
        /// These dates are not nullable, so an unset one holds DateTime.MinValue rather than null.
        /// </summary>
        public DateTime DCLOSUREDATE { get; set; }
        public string CSEGMENTTYPE { get; set; }
        public int NERRORCODE { get; set; }
        public string CERRORMESSAGE { get; set; }
        public string CSTATUS { get; set; }
        public string CENTRYDONEAT { get; set; }
        public string CUSERNAME { get; set; }
        public string CMACHINEIP { get; set; }
        public string cDpid { get; set; }
        public string cDpcode { get; set; }
        public string cPledgeedpid { get; set; }
        public string cPledgordpcode { get; set; }
        public double nReturnedqty { get; set; }
    }
}
