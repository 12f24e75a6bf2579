/*
 * Holds one contract record as plain auto-properties, with no methods, checks or links between
 * fields. Text values are strings, a few values are ints and the rest are doubles. Every property
 * can be read and set freely, so any parsing, validation or conversion happens in the code that
 * fills or reads an instance.
 */
namespace Model
{
    public class MCXContract
    {
        /// <summary>
        /// Every string property starts as null until it is assigned, so code reading an instance
        /// must allow for a missing value rather than expect an empty string.
        /// </summary>
        public string cRectype { get; set; }
        public string cContcode { get; set; }
        public string cComAsset { get; set; }
        public string cSymbol { get; set; }
        public string cComgroup { get; set; }
        public string cOptiontype { get; set; }
        public string cContdesc { get; set; }
        public string cQuotmet { get; set; }
        public string cFiller2 { get; set; }
        public string cNearmonth { get; set; }
        public string cFarmonth { get; set; }
        public string cContstart { get; set; }
        public string cContend { get; set; }
        public string cTendstart { get; set; }
        public string cTendend { get; set; }
        public string cDelstart { get; set; }
        public string cDelend { get; set; }
        public string cExpprddt { get; set; }
        public string cMarind { get; set; }
        public string cSpreadben { get; set; }
        public string cRecdelete { get; set; }
        public string cRemarks { get; set; }
        public string cCurcode { get; set; }
        public string cReserved { get; set; }
        public string cDelunit { get; set; }
        public string cPromth { get; set; }
        public string cExpdate { get; set; }

        // Integer Fields
        public int nInstid { get; set; }
        public int nUnderid { get; set; }

        // Numeric Fields
        public double nStrikeprice { get; set; }
        /// <summary>
        /// These values are doubles, so they can carry binary floating-point rounding. An
        /// unassigned one reads as 0 and cannot be told apart from a real zero.
        /// </summary>
        public double nBaseprice { get; set; }
        public double nQuotunit { get; set; }
        public double nAucbuy { get; set; }
        public double nAucsell { get; set; }
        public double nFiller2 { get; set; }
        public double nTradelot { get; set; }
        public double nPricetick { get; set; }
        public double nRegbuymar { get; set; }
        public double nRegselmar { get; set; }
        public double nSpbuymar { get; set; }
        public double nSpsellmar { get; set; }
        public double nTenbuymar { get; set; }
        public double nTensellmar { get; set; }
        public double nDelbuymar { get; set; }
        public double nDelsellmar { get; set; }
        public double nLimitall { get; set; }
        public double nLimitforall { get; set; }
        public double nLimitforown { get; set; }
        public double nLimpercli { get; set; }
        public double nLimperown { get; set; }
        public double nPricenumerator { get; set; }
        public double nPricedenominator { get; set; }
        public double nGeneralnumerator { get; set; }
        public double nGeneraldenominator { get; set; }
        public double nLotnum { get; set; }
        public double nLotdenom { get; set; }
        public double nDeclot { get; set; }
        public double nBlockdeal { get; set; }
        public double nDelwgt { get; set; }
        public double nTgpid { get; set; }
        public double nMatno { get; set; }
        public double nProp { get; set; }

        /// <summary>
        /// Stored as an int, unlike the block of doubles above it, and it reads 0 until set.
        /// </summary>
        public int nnSptype { get; set; }

        /// <summary>
        /// Kept as an int, while ExposureMarginSC keeps its record-found value as the string
        /// CRECORDFOUND. Code that moves this value between the two types must convert it.
        /// </summary>
        public int nRecordfound { get; set; }
    }
}
