/*
 * Holds one row of values, many in pairs marked by CR and DR prefixes, as a model object that
 * protobuf-net can serialize. Each public property wraps a private backing field. It reads that
 * field directly and writes it through SetValue, inherited from ModelBase, so whatever that base
 * method does on assignment applies to every property alike. Only the public properties are
 * serialized, since the backing fields are private. Numbers and dates are split between nullable
 * types, which can carry an absent value, and plain doubles, which read as 0 when never set.
 */
using ProtoBuf;
using System;

namespace Model
{
    /// <summary>
    /// With ImplicitFields.AllPublic, protobuf-net numbers the public members itself, in
    /// alphabetical order of name. Adding, removing or renaming a property can therefore shift the
    /// numbers of other members and break reading of data written before the change.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class getClientBillZoom : ModelBase<getClientBillZoom>
    {
        /// <summary>
        /// This is nullable, so a missing value stays null and stays distinct from zero after a
        /// round trip.
        /// </summary>
        private double? _nCRAMOUNT;
        public double? NCRAMOUNT
        {
            get { return _nCRAMOUNT; }
            // The field is passed by reference so SetValue can assign it itself; writing the field
            // directly would skip whatever the base method does on change.
            set { SetValue(ref _nCRAMOUNT, value); }
        }

        private double? _nCRQUANTITY;
        public double? NCRQUANTITY
        {
            get { return _nCRQUANTITY; }
            set { SetValue(ref _nCRQUANTITY, value); }
        }

        private double? _nCRRATE;
        public double? NCRRATE
        {
            get { return _nCRRATE; }
            set { SetValue(ref _nCRRATE, value); }
        }

        /// <summary>
        /// Dates are nullable too, so an unset date is null rather than DateTime.MinValue.
        /// </summary>
        private DateTime? _dCREDITDATE;
        public DateTime? DCREDITDATE
        {
            get { return _dCREDITDATE; }
            set { SetValue(ref _dCREDITDATE, value); }
        }

        /// <summary>
        /// Strings may be null, and no property here checks or trims the value it is given.
        /// </summary>
        private string _cCRMARKER;
        public string CCRMARKER
        {
            get { return _cCRMARKER; }
            set { SetValue(ref _cCRMARKER, value); }
        }

        private string _cSCRIPCODE;
        public string CSCRIPCODE
        {
            get { return _cSCRIPCODE; }
            set { SetValue(ref _cSCRIPCODE, value); }
        }

        private string _cSCRIPNAME;
        public string CSCRIPNAME
        {
            get { return _cSCRIPNAME; }
            set { SetValue(ref _cSCRIPNAME, value); }
        }

        private string _cDRMARKER;
        public string CDRMARKER
        {
            get { return _cDRMARKER; }
            set { SetValue(ref _cDRMARKER, value); }
        }

        private double? _nDRAMOUNT;
        public double? NDRAMOUNT
        {
            get { return _nDRAMOUNT; }
            set { SetValue(ref _nDRAMOUNT, value); }
        }

        private double? _nDRQUANTITY;
        public double? NDRQUANTITY
        {
            get { return _nDRQUANTITY; }
            set { SetValue(ref _nDRQUANTITY, value); }
        }

        private double? _nDRRATE;
        public double? NDRRATE
        {
            get { return _nDRRATE; }
            set { SetValue(ref _nDRRATE, value); }
        }

        private DateTime? _dDEBITDATE;
        public DateTime? DDEBITDATE
        {
            get { return _dDEBITDATE; }
            set { SetValue(ref _dDEBITDATE, value); }
        }

        private string _cEXCHCODE;
        public string CEXCHCODE
        {
            get { return _cEXCHCODE; }
            set { SetValue(ref _cEXCHCODE, value); }
        }

        private string _cBOOKTYPECODE;
        public string CBOOKTYPECODE
        {
            get { return _cBOOKTYPECODE; }
            set { SetValue(ref _cBOOKTYPECODE, value); }
        }

        /// <summary>
        /// From here on several numbers are plain doubles, so an unset one reads as 0 and cannot be
        /// told apart from a real zero.
        /// </summary>
        private double _nSETTLEMENT;
        public double NSETTLEMENT
        {
            get { return _nSETTLEMENT; }
            set { SetValue(ref _nSETTLEMENT, value); }
        }

        private double _nCRTRANNO;
        public double NCRTRANNO
        {
            get { return _nCRTRANNO; }
            set { SetValue(ref _nCRTRANNO, value); }
        }

        private double _nDRTRANNO;
        public double NDRTRANNO
        {
            get { return _nDRTRANNO; }
            set { SetValue(ref _nDRTRANNO, value); }
        }

        private string _cBOOKTYPE;
        public string CBOOKTYPE
        {
            get { return _cBOOKTYPE; }
            set { SetValue(ref _cBOOKTYPE, value); }
        }

        private string _cCLIENTCODE;
        public string CCLIENTCODE
        {
            get { return _cCLIENTCODE; }
            set { SetValue(ref _cCLIENTCODE, value); }
        }

        private string _cNOTINCLCR;
        public string CNOTINCLCR
        {
            get { return _cNOTINCLCR; }
            set { SetValue(ref _cNOTINCLCR, value); }
        }

        private string _cNOTINCLDR;
        public string CNOTINCLDR
        {
            get { return _cNOTINCLDR; }
            set { SetValue(ref _cNOTINCLDR, value); }
        }

        private double _nMULTIPLY;
        public double NMULTIPLY
        {
            get { return _nMULTIPLY; }
            set { SetValue(ref _nMULTIPLY, value); }
        }

        private string _cOPTIONTYPE;
        public string COPTIONTYPE
        {
            get { return _cOPTIONTYPE; }
            set { SetValue(ref _cOPTIONTYPE, value); }
        }

        private double _nSTRIKEPRICE;
        public double NSTRIKEPRICE
        {
            get { return _nSTRIKEPRICE; }
            set { SetValue(ref _nSTRIKEPRICE, value); }
        }

        /// <summary>
        /// Unlike the strike price above it, this is nullable, so an unset expiry is null while an
        /// unset strike price is 0.
        /// </summary>
        private DateTime? _dEXPIRYDATE;
        public DateTime? DEXPIRYDATE
        {
            get { return _dEXPIRYDATE; }
            set { SetValue(ref _dEXPIRYDATE, value); }
        }

        /// <summary>
        /// The last two members are plain doubles as well and default to 0.
        /// </summary>
        private double _nCREDITBROK;
        public double NCREDITBROK
        {
            get { return _nCREDITBROK; }
            set { SetValue(ref _nCREDITBROK, value); }
        }

        private double _nDEBITBROK;
        public double NDEBITBROK
        {
            get { return _nDEBITBROK; }
            set { SetValue(ref _nDEBITBROK, value); }
        }
    }
}
