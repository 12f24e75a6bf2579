/*
 * Carries one client row as a protobuf-net contract, with about forty public properties over
 * private backing fields. Most setters store the value as given, null strings included, with no
 * checks. NSelect is the one property whose setter goes through the ModelBase<getClientlisttable>
 * SetValue helper. A static flag, reachable as a field or through a property, is shared by all
 * instances. Nothing here fixes an order of calls, so properties can be set in any sequence.
 */
using ProtoBuf;
using System;
using System.ComponentModel.DataAnnotations;

namespace Model
{
    /// <summary>
    /// Wire members come from the public members themselves rather than from explicit per-property
    /// tags. Adding, removing or renaming a public property can therefore change how existing
    /// serialized data maps back onto this class.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class getClientlisttable : ModelBase<getClientlisttable>
    {
      /// <summary>
      /// These fields are private, so all outside access goes through the matching public
      /// properties below.
      /// </summary>
      private string _oOWNCODE;
		private string _fIBSACCT;
		private string _cSEGMENT;
		private string _bRCODE;
		private string _cTERMCODE;
		private string _fIBSTYPE;
		private string _cODE;
		private string _fAMILY;
		private string _sUBCODE;
		private string _gROUPCODE;
		private string _sUBFAMILY;
		private long _TOTALRECORDS;
		private string _cINTRODUCERCODE;
		private string _cRELATIONSHIPCODE;
		private string _dEALERCODE;
		private string _tEAMLEADER;
		private int _RECORDNUMBER;
		private string _TOMailAddress;
		private string _CCMailAddress;
		private string _BCCMailAddress;
		private string _cINTERNALCODE;
		private bool _StockExchange;
		private bool _NSelect;
		private string _address1;
		private string _address2;
		private string _address3;
		private string _state;
		private string _cityName;
		private string _pinCode;
		private string _country;
		private string _pANNumber;
		private string _zONE;
		private string _rEGION;
		private long _nHAIRCUT;
		private long _nVALFACTOR;
		private DateTime _BOOKDATE;
		private DateTime? _dRecordDate;
		private double _nPurchaseRate;
		private double _nCutOffRate;
		private string _cCutOffTime;
		private string _cOnlyLedgerBalance;
		private double _nBlockPercentage;
		private DateTime? _dEndDate;
		private string _CTEL1;
		private string _CMOBILE;

        /// <summary>
        /// Public and static, so one value is shared by every instance, and writing it directly has
        /// the same effect as using AllowRaisePropertyChangedEvents. It starts as true.
        /// </summary>
        public static bool _RaiseChange = true;

        /// <summary>
        /// A plain pass-through to _RaiseChange with no locking. Nothing in this class reads the
        /// value, so any effect lies with code that checks it.
        /// </summary>
        public static bool AllowRaisePropertyChangedEvents
        {
            get
            {
                return _RaiseChange;
            }
            set
            {
                _RaiseChange = value;
            }
        }
		public string OOWNCODE { get { return _oOWNCODE; } set { _oOWNCODE = value; } }
		public string FIBSACCT { get { return _fIBSACCT; } set { _fIBSACCT = value; } }
		public string CSEGMENT { get { return _cSEGMENT; } set { _cSEGMENT = value; } }
		public string BRCODE { get { return _bRCODE; } set { _bRCODE = value; } }
		public string CTERMCODE { get { return _cTERMCODE; } set { _cTERMCODE = value; } }
		public string FIBSTYPE { get { return _fIBSTYPE; } set { _fIBSTYPE = value; } }
		public string CODE { get { return _cODE; } set { _cODE = value; } }
		public string FAMILY { get { return _fAMILY; } set { _fAMILY = value; } }
		public string SUBCODE { get { return _sUBCODE; } set { _sUBCODE = value; } }
		public string GROUPCODE { get { return _gROUPCODE; } set { _gROUPCODE = value; } }
		public string SUBFAMILY { get { return _sUBFAMILY; } set { _sUBFAMILY = value; } }
		public long TOTALRECORDS { get { return _TOTALRECORDS; } set { _TOTALRECORDS = value; } }
		public string CINTRODUCERCODE { get { return _cINTRODUCERCODE; } set { _cINTRODUCERCODE = value; } }
		public string CRELATIONSHIPCODE { get { return _cRELATIONSHIPCODE; } set { _cRELATIONSHIPCODE = value; } }
		public string DEALERCODE { get { return _dEALERCODE; } set { _dEALERCODE = value; } }
		public string TEAMLEADER { get { return _tEAMLEADER; } set { _tEAMLEADER = value; } }
		public int RECORDNUMBER { get { return _RECORDNUMBER; } set { _RECORDNUMBER = value; } }
		/// <summary>
		/// Each mail field holds one string, and nothing here splits or checks multiple addresses.
		/// </summary>
		public string TOMailAddress { get { return _TOMailAddress; } set { _TOMailAddress = value; } }
		public string CCMailAddress { get { return _CCMailAddress; } set { _CCMailAddress = value; } }
		public string BCCMailAddress { get { return _BCCMailAddress; } set { _BCCMailAddress = value; } }
		public string CINTERNALCODE { get { return _cINTERNALCODE; } set { _cINTERNALCODE = value; } }
		public bool StockExchange { get { return _StockExchange; } set { _StockExchange = value; } }
		/// <summary>
		/// The only setter in this class that calls the base class's SetValue, passing the field by
		/// reference along with a name. The name is a plain string literal, so renaming the
		/// property does not update it.
		/// </summary>
		public bool NSelect { get { return _NSelect; } set { SetValue(ref _NSelect, value, "NSelect"); } }
		public string Address1 { get { return _address1; } set { _address1 = value; } }
		public string Address2 { get { return _address2; } set { _address2 = value; } }
		public string Address3 { get { return _address3; } set { _address3 = value; } }
		public string State { get { return _state; } set { _state = value; } }
		public string CityName { get { return _cityName; } set { _cityName = value; } }
		public string PinCode { get { return _pinCode; } set { _pinCode = value; } }
		public string Country { get { return _country; } set { _country = value; } }
		public string PANNumber { get { return _pANNumber; } set { _pANNumber = value; } }
		public string ZONE { get { return _zONE; } set { _zONE = value; } }
		public string REGION { get { return _rEGION; } set { _rEGION = value; } }
		/// <summary>
		/// NHAIRCUT and NVALFACTOR hold whole numbers as longs, while nPurchaseRate, nCutOffRate
		/// and nBlockPercentage further down are doubles.
		/// </summary>
		public long NHAIRCUT { get { return _nHAIRCUT; } set { _nHAIRCUT = value; } }
		public long NVALFACTOR { get { return _nVALFACTOR; } set { _nVALFACTOR = value; } }
		/// <summary>
		/// This date is not nullable, so an unset value reads as DateTime.MinValue. By contrast,
		/// dRecordDate and dEndDate are DateTime? and read as null when unset.
		/// </summary>
		public DateTime BOOKDATE { get { return _BOOKDATE; } set { _BOOKDATE = value; } }
		public DateTime? dRecordDate { get { return _dRecordDate; } set { _dRecordDate = value; } }
		public double nPurchaseRate { get { return _nPurchaseRate; } set { _nPurchaseRate = value; } }
		public double nCutOffRate { get { return _nCutOffRate; } set { _nCutOffRate = value; } }
		/// <summary>
		/// The cut-off time is kept as a string rather than a time type, so no format is enforced.
		/// </summary>
		public string cCutOffTime { get { return _cCutOffTime; } set { _cCutOffTime = value; } }
		public string cOnlyLedgerBalance { get { return _cOnlyLedgerBalance; } set { _cOnlyLedgerBalance = value; } }
		public double nBlockPercentage { get { return _nBlockPercentage; } set { _nBlockPercentage = value; } }
		public DateTime? dEndDate { get { return _dEndDate; } set { _dEndDate = value; } }
		public string CTEL1 { get { return _CTEL1; } set { _CTEL1 = value; } }
		public string CMOBILE { get { return _CMOBILE; } set { _CMOBILE = value; } }

    
    }
}
