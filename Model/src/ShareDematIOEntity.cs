/*
 * Holds one row of per-scrip quantity and value figures for a client as a serializable model
 * object, using string identifiers and double amounts. Each value sits in a private field and is
 * exposed through a same-named property whose getter and setter only read and write that field,
 * with no checks or conversion. Under the protobuf-net contract with ImplicitFields.AllFields, the
 * private fields are what gets serialized, not the properties.
 */
using ProtoBuf;

namespace Model
{
    /// <summary>
    /// ImplicitFields.AllFields makes protobuf-net serialize every field, private ones included,
    /// and number them by sorting the field names alphabetically. Adding, removing or renaming a
    /// field here can therefore shift the wire numbers and break reading data that was written with
    /// the old layout.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class ShareDematIOEntity : ModelBase<ShareDematIOEntity>
    {
        /// <summary>
        /// None of these fields has an initializer. Strings start as null and doubles as 0 until
        /// something assigns them.
        /// </summary>
        private string cBENDPCODE;
        private string cBENDPID;
        private string cMARGINACCOUNT;
        private string cSCRIPCODE;
        private string cSCRIPNAME;
        private string cCLIENTCODE;
        private string cCLIENTNAME;
        /// <summary>
        /// NILLIQUID and NAPPROVED are declared as string, unlike the double fields that follow, so
        /// callers read and write them as text.
        /// </summary>
        private string nILLIQUID;
        private string nAPPROVED;
        private double nMARKETRATE;
        private double nVALFACTOR;
        private double nEXHAIRCUT;
        private double nBENQUANTITY;
        private double nBENMARKETVALUE;
        private double nBENFACTORVALUE;
        private double nEXBENFACTORVALUE;
        private double nPLEDGEQUANTITY;
        private double nPLEDGEMARKETVALUE;
        private double nPLEDGEFACTORVALUE;
        private double nEXPLEDFACTORVALUE;
        private double nNETQUANTITY;
        private double nNETMARKETVALUE;
        private double nNETFACTORVALUE;
        private double nEXNETFACTORVALUE;
        private string cISINCODE;

        /// <summary>
        /// None of these setters calls SetValue from ModelBase. Each assignment goes straight to
        /// its field.
        /// </summary>
        public string CBENDPCODE { get => cBENDPCODE; set => cBENDPCODE = value; }
        public string CBENDPID { get => cBENDPID; set => cBENDPID = value; }
        public string CMARGINACCOUNT { get => cMARGINACCOUNT; set => cMARGINACCOUNT = value; }
        public string CSCRIPCODE { get => cSCRIPCODE; set => cSCRIPCODE = value; }
        public string CSCRIPNAME { get => cSCRIPNAME; set => cSCRIPNAME = value; }
        public string CCLIENTCODE { get => cCLIENTCODE; set => cCLIENTCODE = value; }
        public string CCLIENTNAME { get => cCLIENTNAME; set => cCLIENTNAME = value; }
        public string NILLIQUID { get => nILLIQUID; set => nILLIQUID = value; }
        public string NAPPROVED { get => nAPPROVED; set => nAPPROVED = value; }
        public double NMARKETRATE { get => nMARKETRATE; set => nMARKETRATE = value; }
        public double NVALFACTOR { get => nVALFACTOR; set => nVALFACTOR = value; }
        public double NEXHAIRCUT { get => nEXHAIRCUT; set => nEXHAIRCUT = value; }
        public double NBENQUANTITY { get => nBENQUANTITY; set => nBENQUANTITY = value; }
        public double NBENMARKETVALUE { get => nBENMARKETVALUE; set => nBENMARKETVALUE = value; }
        public double NBENFACTORVALUE { get => nBENFACTORVALUE; set => nBENFACTORVALUE = value; }
        public double NEXBENFACTORVALUE { get => nEXBENFACTORVALUE; set => nEXBENFACTORVALUE = value; }
        public double NPLEDGEQUANTITY { get => nPLEDGEQUANTITY; set => nPLEDGEQUANTITY = value; }
        public double NPLEDGEMARKETVALUE { get => nPLEDGEMARKETVALUE; set => nPLEDGEMARKETVALUE = value; }
        public double NPLEDGEFACTORVALUE { get => nPLEDGEFACTORVALUE; set => nPLEDGEFACTORVALUE = value; }
        public double NEXPLEDFACTORVALUE { get => nEXPLEDFACTORVALUE; set => nEXPLEDFACTORVALUE = value; }
        public double NNETQUANTITY { get => nNETQUANTITY; set => nNETQUANTITY = value; }
        public double NNETMARKETVALUE { get => nNETMARKETVALUE; set => nNETMARKETVALUE = value; }
        public double NNETFACTORVALUE { get => nNETFACTORVALUE; set => nNETFACTORVALUE = value; }
        public double NEXNETFACTORVALUE { get => nEXNETFACTORVALUE; set => nEXNETFACTORVALUE = value; }
        public string CISINCODE { get => cISINCODE; set => cISINCODE = value; }
    }
}
