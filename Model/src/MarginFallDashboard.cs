/*
 * Carries one client's margin-shortfall row: six string identifiers followed by many double
 * amounts grouped by a repeated set of segment codes (NSEF, NSEC, MCXC, BSEC, MCX, NCDX). Each
 * public property simply reads or assigns its private field. Unlike CapitalMTMEntity, there is no
 * SetValue call, no GridColumn attribute and no validation. The ProtoContract attribute makes all
 * these public properties the protobuf-net serialized shape. Nothing here derives one value from
 * another, so totals such as NTOTALSHORTFALL hold whatever the filler assigned.
 */
using System.ComponentModel.DataAnnotations;
using ProtoBuf;

namespace Model
{
    /// <summary>
    /// protobuf-net with ImplicitFields.AllPublic assigns tags by alphabetical order of the public
    /// property names, not by declaration order. A new or renamed property, such as one gaining an
    /// N prefix, reorders the tags and breaks reading of earlier serialized rows.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class MarginFallDashboard : ModelBase<MarginFallDashboard>
    {

        /// <summary>
        /// Identity columns, all strings; they stay null until set, since nothing initializes them.
        /// </summary>
        private string _cROCODE;
        private string _cBRANCHCODE;
        private string _cFAMILYCODE;
        private string _cSUBGROUPCODE;
        private string _cCLIENTCODE;
        private string _cCLIENTNAME;
        /// <summary>
        /// All amounts are doubles that start at 0 when never assigned, so a missing value cannot
        /// be told apart from a real zero.
        /// </summary>
        private double _nFINBALANCE;
        private double _nCOLLATVALUE;
        /// <summary>
        /// Each segment code gets four fields in the same order: SPAN, SHORTFALL, an OFPENALTY
        /// value and a PENALTYAMT value. For the first four segments the penalty fields use
        /// shortened prefixes (PNF/NF, PNC/NC, PMC/MC, PBC/BC) instead of the segment code, so
        /// match them by position.
        /// </summary>
        private double _nNSEFSPAN;
        private double _nNSEFSHORTFALL;
        private double _nPNFOFPENALTY;
        private double _nNFPENALTYAMT;
        private double _nNSECSPAN;
        private double _nNSECSHORTFALL;
        private double _nPNCOFPENALTY;
        private double _nNCPENALTYAMT;
        private double _nMCXCSPAN;
        private double _nMCXCSHORTFALL;
        private double _nPMCOFPENALTY;
        private double _nMCPENALTYAMT;
        private double _nBSECSPAN;
        private double _nBSECSHORTFALL;
        private double _nPBCOFPENALTY;
        private double _nBCPENALTYAMT;
        private double _nMCXSPAN;
        private double _nMCXSHORTFALL;
        private double _nMCXOFPENALTY;
        private double _nMCXPENALTYAMT;
        private double _nNCDXSPAN;
        private double _nNCDXSHORTFALL;
        private double _nNCDXOFPENALTY;
        private double _nNCDXPENALTYAMT;
        /// <summary>
        /// One option-premium field per segment, in the same segment order as the groups above.
        /// </summary>
        private double _nNSEFOPTPREMIUM;
        private double _nNSECOPTPREMIUM;
        private double _nMCXCOPTPREMIUM;
        private double _nBSECOPTPREMIUM;
        private double _nMCXOPTPREMIUM;
        private double _nNCDXOPTPREMIUM;
        /// <summary>
        /// From MCXC onward these doubles use a _c prefix, the same prefix the string fields use,
        /// so go by the type, not the prefix. The same holds for the penalty, 3DAY/MONTH and TEMP
        /// fields below.
        /// </summary>
        private double _nSEFMTMPL;
        private double _nSECMTMPL;
        private double _cMCXCMTMPL;
        private double _cBSECMTMPL;
        private double _cMCXMTMPL;
        private double _cNCDXMTMPL;
        /// <summary>
        /// A second penalty field per segment, separate from the OFPENALTY and PENALTYAMT values
        /// above; nothing here relates them.
        /// </summary>
        private double _nSEFPENALTY;
        private double _nSECPENALTY;
        private double _cMCXCPENALTY;
        private double _cBSECPENALTY;
        private double _cMCXPENALTY;
        private double _cNCDXPENALTY;
        /// <summary>
        /// A 3DAY and a MONTH value for each segment, in the same segment order.
        /// </summary>
        private double _nSEF3DAY;
        private double _nSEFMONTH;
        private double _nSEC3DAY;
        private double _nSECMONTH;
        private double _cMCXC3DAY;
        private double _cMCXCMONTH;
        private double _cBSEC3DAY;
        private double _cBSECMONTH;
        private double _cMCX3DAY;
        private double _cMCXMONTH;
        private double _cNCDX3DAY;
        private double _cNCDXMONTH;
        /// <summary>
        /// TEMPFINAL, one TEMP field per segment and REMOVECOL are exposed through public
        /// properties, so they are serialized like every other amount.
        /// </summary>
        private double _cTEMPFINAL;
        private double _cTEMPNSEF;
        private double _cTEMPNSEC;
        private double _cTEMPMCXC;
        private double _cTEMPBSEC;
        private double _cTEMPMCX;
        private double _cTEMPNCDX;
        private double _cREMOVECOL;
        /// <summary>
        /// Stored independently of the per-segment SHORTFALL fields. No code here sums them, so
        /// keep it consistent when filling a row.
        /// </summary>
        private double _nTOTALSHORTFALL;


        /// <summary>
        /// Properties assign the backing fields directly. With no SetValue call, changes here do
        /// not pass through the base class the way CapitalMTMEntity's setters do.
        /// </summary>
        public string CROCODE { get => _cROCODE; set => _cROCODE = value; }
        public string CBRANCHCODE { get => _cBRANCHCODE; set => _cBRANCHCODE = value; }
        public string CFAMILYCODE { get => _cFAMILYCODE; set => _cFAMILYCODE = value; }
        public string CSUBGROUPCODE { get => _cSUBGROUPCODE; set => _cSUBGROUPCODE = value; }
        public string CCLIENTCODE { get => _cCLIENTCODE; set => _cCLIENTCODE = value; }
        public string CCLIENTNAME { get => _cCLIENTNAME; set => _cCLIENTNAME = value; }
        public double NFINBALANCE { get => _nFINBALANCE; set => _nFINBALANCE = value; }
        public double NCOLLATVALUE { get => _nCOLLATVALUE; set => _nCOLLATVALUE = value; }
        public double NNSEFSPAN { get => _nNSEFSPAN; set => _nNSEFSPAN = value; }
        public double NNSEFSHORTFALL { get => _nNSEFSHORTFALL; set => _nNSEFSHORTFALL = value; }
        public double NPNFOFPENALTY { get => _nPNFOFPENALTY; set => _nPNFOFPENALTY = value; }
        public double NNFPENALTYAMT { get => _nNFPENALTYAMT; set => _nNFPENALTYAMT = value; }
        public double NNSECSPAN { get => _nNSECSPAN; set => _nNSECSPAN = value; }
        public double NNSECSHORTFALL { get => _nNSECSHORTFALL; set => _nNSECSHORTFALL = value; }
        public double NPNCOFPENALTY { get => _nPNCOFPENALTY; set => _nPNCOFPENALTY = value; }
        public double NNCPENALTYAMT { get => _nNCPENALTYAMT; set => _nNCPENALTYAMT = value; }
        public double NMCXCSPAN { get => _nMCXCSPAN; set => _nMCXCSPAN = value; }
        public double NMCXCSHORTFALL { get => _nMCXCSHORTFALL; set => _nMCXCSHORTFALL = value; }
        public double NPMCOFPENALTY { get => _nPMCOFPENALTY; set => _nPMCOFPENALTY = value; }
        public double NMCPENALTYAMT { get => _nMCPENALTYAMT; set => _nMCPENALTYAMT = value; }
        public double NBSECSPAN { get => _nBSECSPAN; set => _nBSECSPAN = value; }
        public double NBSECSHORTFALL { get => _nBSECSHORTFALL; set => _nBSECSHORTFALL = value; }
        public double NPBCOFPENALTY { get => _nPBCOFPENALTY; set => _nPBCOFPENALTY = value; }
        public double NBCPENALTYAMT { get => _nBCPENALTYAMT; set => _nBCPENALTYAMT = value; }
        public double NMCXSPAN { get => _nMCXSPAN; set => _nMCXSPAN = value; }
        public double NMCXSHORTFALL { get => _nMCXSHORTFALL; set => _nMCXSHORTFALL = value; }
        public double NMCXOFPENALTY { get => _nMCXOFPENALTY; set => _nMCXOFPENALTY = value; }
        public double NMCXPENALTYAMT { get => _nMCXPENALTYAMT; set => _nMCXPENALTYAMT = value; }
        public double NNCDXSPAN { get => _nNCDXSPAN; set => _nNCDXSPAN = value; }
        public double NNCDXSHORTFALL { get => _nNCDXSHORTFALL; set => _nNCDXSHORTFALL = value; }
        public double NNCDXOFPENALTY { get => _nNCDXOFPENALTY; set => _nNCDXOFPENALTY = value; }
        public double NNCDXPENALTYAMT { get => _nNCDXPENALTYAMT; set => _nNCDXPENALTYAMT = value; }
        public double NNSEFOPTPREMIUM { get => _nNSEFOPTPREMIUM; set => _nNSEFOPTPREMIUM = value; }
        public double NNSECOPTPREMIUM { get => _nNSECOPTPREMIUM; set => _nNSECOPTPREMIUM = value; }
        public double NMCXCOPTPREMIUM { get => _nMCXCOPTPREMIUM; set => _nMCXCOPTPREMIUM = value; }
        public double NBSECOPTPREMIUM { get => _nBSECOPTPREMIUM; set => _nBSECOPTPREMIUM = value; }
        public double NMCXOPTPREMIUM { get => _nMCXOPTPREMIUM; set => _nMCXOPTPREMIUM = value; }
        public double NNCDXOPTPREMIUM { get => _nNCDXOPTPREMIUM; set => _nNCDXOPTPREMIUM = value; }
        public double NSEFMTMPL { get => _nSEFMTMPL; set => _nSEFMTMPL = value; }
        public double NSECMTMPL { get => _nSECMTMPL; set => _nSECMTMPL = value; }
        /// <summary>
        /// Public names for the later segments drop the N that the field and earlier property names
        /// carry (MCXCMTMPL, not NMCXCMTMPL). Serialization orders tags by these public names, so
        /// renaming them changes the wire layout.
        /// </summary>
        public double MCXCMTMPL { get => _cMCXCMTMPL; set => _cMCXCMTMPL = value; }
        public double BSECMTMPL { get => _cBSECMTMPL; set => _cBSECMTMPL = value; }
        public double MCXMTMPL { get => _cMCXMTMPL; set => _cMCXMTMPL = value; }
        public double NCDXMTMPL { get => _cNCDXMTMPL; set => _cNCDXMTMPL = value; }
        public double NSEFPENALTY { get => _nSEFPENALTY; set => _nSEFPENALTY = value; }
        public double NSECPENALTY { get => _nSECPENALTY; set => _nSECPENALTY = value; }
        public double MCXCPENALTY { get => _cMCXCPENALTY; set => _cMCXCPENALTY = value; }
        public double BSECPENALTY { get => _cBSECPENALTY; set => _cBSECPENALTY = value; }
        public double MCXPENALTY { get => _cMCXPENALTY; set => _cMCXPENALTY = value; }
        public double NCDXPENALTY { get => _cNCDXPENALTY; set => _cNCDXPENALTY = value; }
        public double NSEF3DAY { get => _nSEF3DAY; set => _nSEF3DAY = value; }
        public double NSEFMONTH { get => _nSEFMONTH; set => _nSEFMONTH = value; }
        public double NSEC3DAY { get => _nSEC3DAY; set => _nSEC3DAY = value; }
        public double NSECMONTH { get => _nSECMONTH; set => _nSECMONTH = value; }
        public double MCXC3DAY { get => _cMCXC3DAY; set => _cMCXC3DAY = value; }
        public double MCXCMONTH { get => _cMCXCMONTH; set => _cMCXCMONTH = value; }
        public double BSEC3DAY { get => _cBSEC3DAY; set => _cBSEC3DAY = value; }
        public double BSECMONTH { get => _cBSECMONTH; set => _cBSECMONTH = value; }
        public double MCX3DAY { get => _cMCX3DAY; set => _cMCX3DAY = value; }
        public double MCXMONTH { get => _cMCXMONTH; set => _cMCXMONTH = value; }
        public double NCDX3DAY { get => _cNCDX3DAY; set => _cNCDX3DAY = value; }
        public double NCDXMONTH { get => _cNCDXMONTH; set => _cNCDXMONTH = value; }
        public double TEMPFINAL { get => _cTEMPFINAL; set => _cTEMPFINAL = value; }
        public double TEMPNSEF { get => _cTEMPNSEF; set => _cTEMPNSEF = value; }
        public double TEMPNSEC { get => _cTEMPNSEC; set => _cTEMPNSEC = value; }
        public double TEMPMCXC { get => _cTEMPMCXC; set => _cTEMPMCXC = value; }
        public double TEMPBSEC { get => _cTEMPBSEC; set => _cTEMPBSEC = value; }
        public double TEMPMCX { get => _cTEMPMCX; set => _cTEMPMCX = value; }
        public double TEMPNCDX { get => _cTEMPNCDX; set => _cTEMPNCDX = value; }
        public double REMOVECOL { get => _cREMOVECOL; set => _cREMOVECOL = value; }
        public double NTOTALSHORTFALL { get => _nTOTALSHORTFALL; set => _nTOTALSHORTFALL = value; }

    }
}
