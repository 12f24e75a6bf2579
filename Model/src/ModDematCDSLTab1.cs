/*
 * Describes one row of a CDSL demat tab as a model deriving from ModelBase, with itself as the
 * type argument. Each property is a plain pass-through to a private field. DataAnnotations Display
 * attributes give each property the caption used by data-bound controls that honour them. The last
 * five (EXCHCODE, GROUPCODE, NALLAN, errorflag and Flag) set AutoGenerateField = false, so such
 * controls leave them out of generated columns, while they stay readable and writable in code.
 * Numbers are double throughout except Flag, which is int.
 */
using System.ComponentModel.DataAnnotations;



namespace Model

{
    /// <summary>
    /// Declares no constructor, so the implicit parameterless one runs and every property keeps its
    /// default (null or zero) until assigned.
    /// </summary>
    public class ModDematCDSLTab1 : ModelBase<ModDematCDSLTab1>

    {

        /// <summary>
        /// The Display attribute below belongs to the property, not this field, so captions attach
        /// to the public member that binding sees.
        /// </summary>
        private string clientOCode;



        /// <summary>

        /// Parameter

        /// </summary>

        [Display(Name = "Client Code")]

        public string CLIENTOCODE

        {

            get { return clientOCode; }

            set { clientOCode = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private string clientName;

        /// <summary>
        /// Display only supplies metadata. It does not validate or limit what the setter accepts,
        /// so a null or empty name is stored as is.
        /// </summary>
        [Display(Name = "Client Name")]

        public string CLIENTNAME

        {

            get { return clientName; }

            set { clientName = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private string compCode;

        [Display(Name = "Scrip Code")]

        public string COMPCODE

        {

            get { return compCode; }

            set { compCode = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private string shortScrip;

        [Display(Name = "Scrip Name")]

        public string SHORTSCRIP

        {

            get { return shortScrip; }

            set { shortScrip = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private double serial;

        /// <summary>
        /// Double here but string in ModCusaCDSL. A serial of 12 moves to that type only after
        /// formatting it as "12".
        /// </summary>
        [Display(Name = "Serial")]

        public double SERIAL

        {

            get { return serial; }

            set { serial = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private string trfEGroup;

        [Display(Name = "Trf. Group")]

        public string TRFEGROUP

        {

            get { return trfEGroup; }

            set { trfEGroup = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private double trfVallan;

        /// <summary>
        /// Double here but int in ModCusaCDSL. A value such as 3.7 survives in this model but
        /// becomes 3 if truncated by an (int) cast when copied across.
        /// </summary>
        [Display(Name = "Trf. Settl.")]

        public double TRFVALLAN

        {

            get { return trfVallan; }

            set { trfVallan = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private string dpCode;

        [Display(Name = "DP Code")]

        public string DPCODE

        {

            get { return dpCode; }

            set { dpCode = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private string dpId;

        [Display(Name = "DP Id")]

        public string DPID

        {

            get { return dpId; }

            set { dpId = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private string isinCode;

        [Display(Name = "ISIN Code")]

        public string ISINCODE

        {

            get { return isinCode; }

            set { isinCode = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private double givQty;

        [Display(Name = "Giv. Qty.")]

        public double GIVQTY

        {

            get { return givQty; }

            set { givQty = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private double nCdslUsn;

        /// <summary>
        /// As a double, this value is exact only for whole numbers up to 2^53, and any fraction
        /// assigned is kept rather than rejected.
        /// </summary>
        [Display(Name = "CDSL Usn")]

        public double NCDSLUSN

        {

            get { return nCdslUsn; }

            set { nCdslUsn = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private string transferFlag;

        /// <summary>
        /// Free text with no set of allowed values enforced here. Any string, including null, is
        /// stored.
        /// </summary>
        [Display(Name = "Trf. Flag")]

        public string TRANSFERFLAG

        {

            get { return transferFlag; }

            set { transferFlag = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private string recDepository;

        /// <summary>
        /// RECDEPOSITORY and GIVDEPOSITORY are independent strings. Nothing in the class requires
        /// them to match or differ.
        /// </summary>
        [Display(Name = "Rec. Dep.")]

        public string RECDEPOSITORY

        {

            get { return recDepository; }

            set { recDepository = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private string givDepository;

        [Display(Name = "Giv. Dep.")]

        public string GIVDEPOSITORY

        {

            get { return givDepository; }

            set { givDepository = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private double transaction;

        [Display(Name = "Transaction")]

        public double TRANSACTION

        {

            get { return transaction; }

            set { transaction = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private double subTrans;

        [Display(Name = "Sub Trf.")]

        public double SUBTRANS

        {

            get { return subTrans; }

            set { subTrans = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private string poolToPool;

        [Display(Name = "Pool To Pool")]

        public string POOLTOPOOL

        {

            get { return poolToPool; }

            set { poolToPool = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private string cPrefix;

        [Display(Name = "Prefix")]

        public string CPREFIX

        {

            get { return cPrefix; }

            set { cPrefix = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private double nOriginatedFrom;

        /// <summary>
        /// Kept as double, so a code assigned here carries no integer check.
        /// </summary>
        [Display(Name = "Org. From")]

        public double NORIGINATEDFROM

        {

            get { return nOriginatedFrom; }

            set { nOriginatedFrom = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private string fromDpCode;

        [Display(Name = "From Dp Code")]

        public string FROMDPCODE

        {

            get { return fromDpCode; }

            set { fromDpCode = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private string fromDpId;

        [Display(Name = "From Dp Id")]

        public string FROMDPID

        {

            get { return fromDpId; }

            set { fromDpId = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private string cBenAccount;

        [Display(Name = "Ben Account")]

        public string CBENACCOUNT

        {

            get { return cBenAccount; }

            set { cBenAccount = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private double nSerialCount;

        [Display(Name = "Serial Account")]

        public double NSERIALCOUNT

        {

            get { return nSerialCount; }

            set { nSerialCount = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private string exchCode;

        [Display(Name = "Exchange", AutoGenerateField = false)]

        public string EXCHCODE

        {

            get { return exchCode; }

            set { exchCode = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private string groupCode;

        [Display(Name = "Booktype", AutoGenerateField = false)]

        public string GROUPCODE

        {

            get { return groupCode; }

            set { groupCode = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private double nAllan;

        [Display(Name = "Settle", AutoGenerateField = false)]

        public double NALLAN

        {

            get { return nAllan; }

            set { nAllan = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private string errorFlag;

        /// <summary>
        /// The property name is all lower case while its field is camel case. Reflection lookups by
        /// name are case-sensitive by default, so binding paths must spell it errorflag.
        /// </summary>
        [Display(Name = "Error", AutoGenerateField = false)]

        public string errorflag

        {

            get { return errorFlag; }

            set { errorFlag = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private int flag;

        /// <summary>
        /// An int, whereas the NSDL tab model also carries NFLAG as a double. Each tab model keeps
        /// its own flag types, so values need conversion when copied between them.
        /// </summary>
        [Display(Name = "Flag", AutoGenerateField = false)]

        public int Flag

        {

            get { return flag; }

            set { flag = value; }

        }

    }

}
