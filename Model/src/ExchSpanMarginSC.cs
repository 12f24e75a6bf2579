/*
 * Holds a flat set of public auto-properties with no constructor, logic or validation, so other
 * code sets and reads every value. The class passes itself as the type argument to ModelBase, so
 * whatever that base class offers is typed to this class. A member that is never set keeps its
 * default: null for strings, zero for numbers, false for bools and DateTime.MinValue for
 * non-nullable dates.
 */
using System;

namespace Model
{
    /// <summary>
    /// No member here overrides or calls anything from the base class; all state lives in the
    /// properties below.
    /// </summary>
    public class ExchSpanMarginSC : ModelBase<ExchSpanMarginSC>
    {
        #region Model

        #region Primary Properties

        /// <summary>
        /// String properties do no trimming, case folding or null checks, so code that compares
        /// them must handle null and casing itself.
        /// </summary>
        public string EXCHCODE { get; set; }
        public string GROUPCODE { get; set; }
        public string GROUPNAME { get; set; }
        /// <summary>
        /// The four TRF-prefixed properties further down have the same names and types as EXCHCODE,
        /// GROUPNAME, GROUPCODE and VALLAN, but nothing in this class copies values between the two
        /// sets.
        /// </summary>
        public int VALLAN { get; set; }
        public int SETTLEVALLAN { get; set; }
        public string OPERATION { get; set; }
        public string CSEGMENTPERMITTED { get; set; }
        /// <summary>
        /// Being non-nullable, an unset TDTRANSACTIONDATE reads as DateTime.MinValue rather than
        /// null, so callers cannot tell "not given" from a real value by a null check.
        /// </summary>
        public DateTime TDTRANSACTIONDATE { get; set; }
        public string TCEXCHMARGINFILE { get; set; }
        public string NEWFILENAME { get; set; }
        /// <summary>
        /// These are binary doubles, so a decimal fraction such as 0.1 is stored inexactly and sums
        /// of several factors can drift slightly.
        /// </summary>
        public double TNEXTRAMARGIN { get; set; }
        public double corpfactor { get; set; }
        public double personalfactor { get; set; }
        public double nSebiMtfHaircut { get; set; }
        public double elmrate { get; set; }
        public int niftyscrip { get; set; }
        public string cSebimtfapplicable { get; set; }
        public int nImpactcost { get; set; }
        /// <summary>
        /// Int flags like this accept any integer, not only 0 or 1, since no setter limits the
        /// range.
        /// </summary>
        public int TNAPPLYREVERSEMARGIN { get; set; }
        public int TNSCRIPVARMARGIN { get; set; }
        public int TNBENMARGINCREDIT { get; set; }
        public int TNMCXCURPREMIUM { get; set; }
        /// <summary>
        /// Nselect is a bool while most switch-like members in this class are ints, so the two
        /// styles must not be mixed up when mapping values.
        /// </summary>
        public bool Nselect { get; set; }
        public int IgnoreBrokerage { get; set; }
        public string ErrorFlag { get; set; }
        /// <summary>
        /// Nullable, so null means no value was given, unlike the non-nullable dates.
        /// </summary>
        public DateTime? TDCLOSEOUT { get; set; }
        public int NSEPERATEFILE { get; set; }
        public string COOWNCODE { get; set; }
        public string FIBSACCT { get; set; }
        public string CSCRIPCODE { get; set; }
        public string CSCRIPNAME { get; set; }
        public int NAPPROVEDSCRIPS { get; set; }
        public int NCOLLSCRIPS { get; set; }
        public int NEXCHHAIRCUT { get; set; }
        public int NAPPCOLHAIRCUT { get; set; }
        public int NT2TSCRIP { get; set; }
        public int NMUTUALFUNDHC { get; set; }
        public int NNIFTYSCRIP { get; set; }
        public double NVALUFACTR { get; set; }
        public DateTime? DOPDATE { get; set; }
        public DateTime? DCLDATE { get; set; }
        public string CODE { get; set; }
        public int NOMNESYSFILE { get; set; }
        public int NINTCODE { get; set; }
        public double NPREVYRSETT { get; set; }
        public int NEXPDEMDATA { get; set; }
        public int NDIRECTTRANS { get; set; }
        public int PRODCAT { get; set; }
        public int Nproductcode { get; set; }
        public string Cproddesc { get; set; }
        public int NCLUBCOMMISIN { get; set; }
        public int NENTIRESERIES { get; set; }
        /// <summary>
        /// Both ends of the range are long, and nothing checks that NSTARTSERIES is not greater
        /// than NENDSERIES.
        /// </summary>
        public long NSTARTSERIES { get; set; }
        public long NENDSERIES { get; set; }
        public int NDIRECTCDSLNSDL { get; set; }
        public int NSTOCKHOLTRANS { get; set; }
        public int NSPEEDAUTOUPLOAD { get; set; }
        public int NBENACCTRANSF { get; set; }
        public int NCDSLPOCKENBL { get; set; }
        public int NNSDLEDPM { get; set; }
        public int NPHYBATCHTRF { get; set; }
        public int NPRIFXFORMAT { get; set; }
        public string CCERTIFICATESUB { get; set; }
        public string CORDERBY { get; set; }
        /// <summary>
        /// Non-nullable like TDTRANSACTIONDATE, so it defaults to DateTime.MinValue.
        /// </summary>
        public DateTime DEXCUTIONDT { get; set; }
        public int NREASONCODE { get; set; }
        public string CREASONNNAME { get; set; }
        public string CNINERESON { get; set; }
        public string CDEPOSITORY { get; set; }
        /// <summary>
        /// Each of these nine bools shares its name, after the first letter, with one of the nine
        /// strings that follow, but the class does not enforce any link between a bool and its
        /// string.
        /// </summary>
        public bool BSAUDAFILE { get; set; }
        public bool BNODELIVERYFILE { get; set; }
        public bool BHAVALAFILE { get; set; }
        public bool BDAILYMARGINFILE { get; set; }
        public bool BVOLATILITYFILE { get; set; }
        public bool BBILLFILE { get; set; }
        public bool BSHAREIOFILE { get; set; }
        public bool BFINANCIALPOSTING { get; set; }
        public bool BDEMATIOFILE { get; set; }
        public string CSAUDAFILE { get; set; }
        public string CNODELIVERYFILE { get; set; }
        public string CHAVALAFILE { get; set; }
        public string CDAILYMARGINFILE { get; set; }
        public string CVOLATILITYFILE { get; set; }
        public string CBILLFILE { get; set; }
        public string CSHAREIOFILE { get; set; }
        public string CFINANCIALPOSTING { get; set; }
        public string CDEMATIOFILE { get; set; }
        public string TrType { get; set; }
        public string Year { get; set; }
        public int TNINCLUDEMTMMARGIN { get; set; }
        public string tcExchmarginfile2 { get; set; }
        public string tcSpecialfile { get; set; }
        public string tcNewExchmarginfile2 { get; set; }
        public string tcNewSpecialfile { get; set; }
        public string cMainmember { get; set; }
        public string MemberCode { get; set; }
        public string MemberName { get; set; }
        public int tnIgnoreSebimtfstock { get; set; }
        public string tcOriginalPath { get; set; }
        public string tcMainFilename { get; set; }
        public string tcMainfilename2 { get; set; }
        public string tcMainSpecialfile { get; set; }
        public string tcOption { get; set; }
        public string FileDirectry { get; set; }
        public int tnNewformat { get; set; }
        public string tcMg17File { get; set; }
        public string tcNewMg17File { get; set; }
        public string tcMainMg17Filename { get; set; }
        public string TRFEXCHCODE { get; set; }
        public string TRFGROUPNAME { get; set; }
        public string TRFGROUPCODE { get; set; }
        public int TRFVALLAN { get; set; }
        public string tcCashexchangecode { get; set; }
        /// <summary>
        /// MethodType is a plain int with no enum or range check, so any integer is accepted.
        /// </summary>
        public int MethodType { get; set; }
        public string WapOperation { get; set; }
        public string cSampleFile { get; set; }
        public string cCurrentCol { get; set; }
        /// <summary>
        /// Last of the properties; another binary double, so it has the same rounding limits as the
        /// other doubles above.
        /// </summary>
        public double NMARKETRATE { get; set; }

        #endregion

        #endregion

    }
}
