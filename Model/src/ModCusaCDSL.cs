/*
 * Holds one flat depository transfer record as plain get/set properties, each backed by its own
 * private field. No validation, conversion or logic sits between a property and its field. No
 * property reads another, so callers may set them in any order. A new instance starts with null in
 * every string and zero in every int and double. The types are fixed per property: codes and
 * identifiers are strings, TRFVALLAN, VALLAN and NPRODUCTCODE are int, and the quantities,
 * balances and market value are double.
 */
namespace Model

{
    /// <summary>
    /// Declares no base type, no constructor and no Display attributes, unlike the tab models
    /// beside it, so it gives no column captions to controls that read such metadata.
    /// </summary>
    public class ModCusaCDSL

    {

        /// <summary>
        /// Each backing field is reached only through its upper-case property, whose getter returns
        /// the stored value unchanged.
        /// </summary>
        private string isinCode;

        /// <summary>

        /// Parameter

        /// </summary>

        public string ISINCODE

        {

            get { return isinCode; }

            // Stores any string as given, including null or empty, with no trimming and no check
            // against the ISIN format.
            set { isinCode = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private string compCode;

        public string COMPCODE

        {

            get { return compCode; }

            set { compCode = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private string shortScrip;

        public string SHORTSCRIP

        {

            get { return shortScrip; }

            set { shortScrip = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private string serial;

        /// <summary>
        /// SERIAL is a string here but a double in ModDematCDSLTab1, so moving a serial between the
        /// two needs parsing or formatting, for example "12" to 12.0.
        /// </summary>
        public string SERIAL

        {

            get { return serial; }

            set { serial = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private string trfEGroup;

        public string TRFEGROUP

        {

            get { return trfEGroup; }

            set { trfEGroup = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private int trfVallan;

        /// <summary>
        /// TRFVALLAN is int here, while ModDematCDSLTab1 declares it as double. Copying from that
        /// type into this one needs an explicit cast, and (int)3.7 yields 3 because the cast
        /// truncates.
        /// </summary>
        public int TRFVALLAN

        {

            get { return trfVallan; }

            set { trfVallan = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private string clientOCode;

        public string CLIENTOCODE

        {

            get { return clientOCode; }

            set { clientOCode = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private string clientName;

        public string CLIENTNAME

        {

            get { return clientName; }

            set { clientName = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private int nProductCode;

        public int NPRODUCTCODE

        {

            get { return nProductCode; }

            set { nProductCode = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private double nCdslUsn;

        /// <summary>
        /// A double holds every whole number exactly only up to 2^53, so larger integral values
        /// stored here would lose their low digits.
        /// </summary>
        public double NCDSLUSN

        {

            get { return nCdslUsn; }

            set { nCdslUsn = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private string fromDpCode;

        public string FROMDPCODE

        {

            get { return fromDpCode; }

            set { fromDpCode = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private string fromDpId;

        public string FROMDPID

        {

            get { return fromDpId; }

            set { fromDpId = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private string dpId;

        public string DPID

        {

            get { return dpId; }

            set { dpId = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private string dpCode;

        public string DPCODE

        {

            get { return dpCode; }

            set { dpCode = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private double transaction;

        /// <summary>
        /// TRANSACTION and SUBTRANS share name and double type with the same properties in
        /// ModDematCDSLTab1, so they copy across without conversion.
        /// </summary>
        public double TRANSACTION

        {

            get { return transaction; }

            set { transaction = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private double subTrans;

        public double SUBTRANS

        {

            get { return subTrans; }

            set { subTrans = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private string givDepository;

        public string GIVDEPOSITORY

        {

            get { return givDepository; }

            set { givDepository = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private string cPrefix;

        public string CPREFIX

        {

            get { return cPrefix; }

            set { cPrefix = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private string exchCode;

        public string EXCHCODE

        {

            get { return exchCode; }

            set { exchCode = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private string eGroup;

        public string EGROUP

        {

            get { return eGroup; }

            set { eGroup = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private int vallan;

        public int VALLAN

        {

            get { return vallan; }

            set { vallan = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private double nNetQty;

        /// <summary>
        /// Quantities are double, so binary rounding applies. For example, 0.1 + 0.2 gives
        /// 0.30000000000000004, so compare with a tolerance or round before showing totals.
        /// </summary>
        public double NNETQTY

        {

            get { return nNetQty; }

            set { nNetQty = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private double nRunningBalance;

        /// <summary>
        /// Not derived from NNETQTY, GIVQTY or any other property inside this class. Whatever
        /// relation the balance has to them is whatever the caller assigns.
        /// </summary>
        public double NRUNNINGBALANCE

        {

            get { return nRunningBalance; }

            set { nRunningBalance = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private string cExchangeId;

        public string CEXCHANGEID

        {

            get { return cExchangeId; }

            set { cExchangeId = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private string cClearingCode;

        public string CCLEARINGCODE

        {

            get { return cClearingCode; }

            set { cClearingCode = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private string cDpMarketType;

        public string CDPMARKETTYPE

        {

            get { return cDpMarketType; }

            set { cDpMarketType = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private string cCdslBookTypeCode;

        /// <summary>
        /// Separate book-type codes for CDSL and NSDL sit side by side. The class does not require
        /// exactly one of them to be filled.
        /// </summary>
        public string CCDSLBOOKTYPECODE

        {

            get { return cCdslBookTypeCode; }

            set { cCdslBookTypeCode = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private string cNsdlBookTypeCode;

        public string CNSDLBOOKTYPECODE

        {

            get { return cNsdlBookTypeCode; }

            set { cNsdlBookTypeCode = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private string cNsdlClearingId;

        public string CNSDLCLEARINGID

        {

            get { return cNsdlClearingId; }

            set { cNsdlClearingId = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private double givQty;

        /// <summary>
        /// Same name and double type as GIVQTY in ModDematCDSLTab1, so a value assigns across
        /// directly.
        /// </summary>
        public double GIVQTY

        {

            get { return givQty; }

            set { givQty = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private double nTotEntries;

        /// <summary>
        /// A count held as double, matching NTOTENTRIES in ModDematNSDLTab1. Fractional values are
        /// stored as given.
        /// </summary>
        public double NTOTENTRIES

        {

            get { return nTotEntries; }

            set { nTotEntries = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private double nTotalGiveUp;

        public double NTOTALGIVEUP

        {

            get { return nTotalGiveUp; }

            set { nTotalGiveUp = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private double nMarketValue;

        /// <summary>
        /// Not computed from quantity or price here. It stays 0.0 until a caller sets it.
        /// </summary>
        public double NMARKETVALUE

        {

            get { return nMarketValue; }

            set { nMarketValue = value; }

        }

    }

}
