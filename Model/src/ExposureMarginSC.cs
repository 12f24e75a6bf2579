namespace Model
{
    /// <summary>
    /// Plain property bag with no validation. Every property accepts any value, and string members
    /// default to null until set.
    /// </summary>
    public class ExposureMarginSC
    {
        // NSRNO is an int field
        public int NSRNO { get; set; }

        public string CSYMBOL { get; set; }

        // NMVMMARGIN is a numeric field
        public double NMVMMARGIN { get; set; }

        /// <summary>
        /// A string here, while MCXContract keeps its record-found value as an int, so the two
        /// cannot be compared directly.
        /// </summary>
        public string CRECORDFOUND { get; set; }

        public string Exchange { get; set; }

        public double NMARKPOSITION { get; set; }
        public double NCLIPOSITION { get; set; }
        public double NFIIPOSITION { get; set; }


    }
}
