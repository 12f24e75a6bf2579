/*
 * Stores one client's figures for an interest calculation as a set of properties. Each setter
 * hands its backing field by reference, together with the property's name, to SetValue from the
 * ModelBase<SpanInterestCalculationSC> base. The class does no arithmetic itself: margin, stock
 * value, balance, interest and day-count members are all plain stored values that callers fill in.
 * Because the protobuf-net contract serializes public members, the properties rather than the
 * underscore backing fields travel on the wire, and deserializing assigns through the same
 * setters.
 */
using ProtoBuf;
using System;

namespace Model
{
    /// <summary>
    /// With ImplicitFields.AllPublic, protobuf-net picks up the public properties, skips the
    /// private backing fields, and assigns tags in alphabetical order of member names. A new public
    /// property that sorts between existing ones shifts the tag of every member after it, so data
    /// written earlier would no longer line up.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class SpanInterestCalculationSC : ModelBase<SpanInterestCalculationSC>
    {
        /// <summary>
        /// Each property follows one pattern: a private backing field, a getter that returns it,
        /// and a setter that passes the field by ref to SetValue, which lets SetValue assign the
        /// field directly.
        /// </summary>
        private string _CFIRMNUMBER;
        public string CFIRMNUMBER
        {
            get { return _CFIRMNUMBER; }
            set
            {
                // The name is a string literal rather than nameof, so the compiler does not check
                // it; renaming a property means updating this text by hand, and the same holds for
                // every setter below.
                SetValue(ref _CFIRMNUMBER, value, "CFIRMNUMBER");
            }
        }

        private string _CCLIENTCODE;
        public string CCLIENTCODE
        {
            get => _CCLIENTCODE;
            set
            {
                SetValue(ref _CCLIENTCODE, value, "CCLIENTCODE");
            }
        }
        private string _CCLIENTNAME;
        public string CCLIENTNAME
        {
            get => _CCLIENTNAME;
            set
            {
                SetValue(ref _CCLIENTNAME, value, "CCLIENTNAME");
            }
        }
        private string _CBRANCHCODE;
        public string CBRANCHCODE
        {
            get => _CBRANCHCODE;
            set { SetValue(ref _CBRANCHCODE, value, "CBRANCHCODE"); }
        }
        private string _CDEALERCODE;
        public string CDEALERCODE
        {
            get => _CDEALERCODE;
            set { SetValue(ref _CDEALERCODE, value, "CDEALERCODE"); }
        }
        private string _CFAMILYCODE;
        public string CFAMILYCODE
        {
            get => _CFAMILYCODE;
            set { SetValue(ref _CFAMILYCODE, value, "CFAMILYCODE"); }
        }
        private string _CSUBCODE;
        public string CSUBCODE
        {
            get => _CSUBCODE;
            set { SetValue(ref _CSUBCODE, value, "CSUBCODE"); }
        }
        private string _CTEAMLEADERCODE;
        public string CTEAMLEADERCODE
        {
            get => _CTEAMLEADERCODE;
            set { SetValue(ref _CTEAMLEADERCODE, value, "CTEAMLEADERCODE"); }
        }
        private string _CINTRODUCERCODE;
        public string CINTRODUCERCODE
        {
            get => _CINTRODUCERCODE;
            set { SetValue(ref _CINTRODUCERCODE, value, "CINTRODUCERCODE"); }
        }
        private string _CRELATIONSHIPCODE;
        public string CRELATIONSHIPCODE
        {
            get => _CRELATIONSHIPCODE;
            set { SetValue(ref _CRELATIONSHIPCODE, value, "CRELATIONSHIPCODE"); }
        }
        /// <summary>
        /// DateTime is a value type, so an unset DDTOFTRAN holds DateTime.MinValue rather than
        /// null, and code reading it cannot tell an unset date from that value.
        /// </summary>
        private DateTime _DDTOFTRAN;
        public DateTime DDTOFTRAN
        {
            get => _DDTOFTRAN;
            set { SetValue(ref _DDTOFTRAN, value, "DDTOFTRAN"); }
        }
        /// <summary>
        /// The double members are non-nullable and start at 0, so a record built without them reads
        /// as zero rather than as missing.
        /// </summary>
        private double _NMARGIN;
        public double NMARGIN
        {
            get => _NMARGIN;
            set { SetValue(ref _NMARGIN, value, "NMARGIN"); }
        }
        private double _NNIFTYPERCENT;
        public double NNIFTYPERCENT
        {
            get => _NNIFTYPERCENT;
            set { SetValue(ref _NNIFTYPERCENT, value, "NNIFTYPERCENT"); }
        }
        private double _NNIFTYSTOCKVALUE;
        public double NNIFTYSTOCKVALUE
        {
            get => _NNIFTYSTOCKVALUE;
            set { SetValue(ref _NNIFTYSTOCKVALUE, value, "NNIFTYSTOCKVALUE"); }
        }
        private double _NNONNIFTYSTOCKVALUE;
        public double NNONNIFTYSTOCKVALUE
        {
            get => _NNONNIFTYSTOCKVALUE;
            set { SetValue(ref _NNONNIFTYSTOCKVALUE, value, "NNONNIFTYSTOCKVALUE"); }
        }
        private double _NFOCOLVALUE;
        public double NFOCOLVALUE
        {
            get => _NFOCOLVALUE;
            set { SetValue(ref _NFOCOLVALUE, value, "NFOCOLVALUE"); }
        }
        private double _NBALANCE;
        public double NBALANCE
        {
            get => _NBALANCE;
            set { SetValue(ref _NBALANCE, value, "NBALANCE"); }
        }
        private double _NDRAMOUNT;
        public double NDRAMOUNT
        {
            get => _NDRAMOUNT;
            set { SetValue(ref _NDRAMOUNT, value, "NDRAMOUNT"); }
        }
        private double _NCRAMOUNT;
        public double NCRAMOUNT
        {
            get => _NCRAMOUNT;
            set { SetValue(ref _NCRAMOUNT, value, "NCRAMOUNT"); }
        }
        private double _NSPANINTEREST;
        public double NSPANINTEREST
        {
            get => _NSPANINTEREST;
            set { SetValue(ref _NSPANINTEREST, value, "NSPANINTEREST"); }
        }
        private double _CHARGEINTEREST;
        public double CHARGEINTEREST
        {
            get => _CHARGEINTEREST;
            set { SetValue(ref _CHARGEINTEREST, value, "CHARGEINTEREST"); }
        }
        private double _NDPCINTEREST;
        public double NDPCINTEREST
        {
            get => _NDPCINTEREST;
            set { SetValue(ref _NDPCINTEREST, value, "NDPCINTEREST"); }
        }
        private double _NINTONACBAL;
        public double NINTONACBAL
        {
            get => _NINTONACBAL;
            set { SetValue(ref _NINTONACBAL, value, "NINTONACBAL"); }
        }
        /// <summary>
        /// Like DDTOFTRAN, DNEXTDT starts at DateTime.MinValue. No code in this class derives
        /// NNODAYS from the two dates, so setting either date leaves NNODAYS as it was.
        /// </summary>
        private DateTime _DNEXTDT;
        public DateTime DNEXTDT
        {
            get => _DNEXTDT;
            set { SetValue(ref _DNEXTDT, value, "DNEXTDT"); }
        }
        private double _NNODAYS;
        public double NNODAYS
        {
            get => _NNODAYS;
            set { SetValue(ref _NNODAYS, value, "NNODAYS"); }
        }
        /// <summary>
        /// TOTALINTEREST is stored, not computed: no code in this class sums NSPANINTEREST,
        /// NDPCINTEREST, NINTONACBAL or CHARGEINTEREST into it. A caller that changes one of those
        /// must also set this member if the total is to match.
        /// </summary>
        private double _TOTALINTEREST;
        public double TOTALINTEREST
        {
            get => _TOTALINTEREST;
            set { SetValue(ref _TOTALINTEREST, value, "TOTALINTEREST"); }
        }
        private double _NDPCVALUE;
        public double NDPCVALUE
        {
            get => _NDPCVALUE;
            set { SetValue(ref _NDPCVALUE, value, "NDPCVALUE"); }
        }
        private double _NDPCINT;
        public double NDPCINT
        {
            get => _NDPCINT;
            set { SetValue(ref _NDPCINT, value, "NDPCINT"); }
        }
        private double _NNIFTYBENSTOCK;
        public double NNIFTYBENSTOCK
        {
            get => _NNIFTYBENSTOCK;
            set { SetValue(ref _NNIFTYBENSTOCK, value, "NNIFTYBENSTOCK"); }
        }
        private double _NNIFTYPOASTOCK;
        public double NNIFTYPOASTOCK
        {
            get => _NNIFTYPOASTOCK;
            set { SetValue(ref _NNIFTYPOASTOCK, value, "NNIFTYPOASTOCK"); }
        }
        private double _NNONNIFTYBENSTOCK;
        public double NNONNIFTYBENSTOCK
        {
            get => _NNONNIFTYBENSTOCK;
            set { SetValue(ref _NNONNIFTYBENSTOCK, value, "NNONNIFTYBENSTOCK"); }
        }
        private double _NNONNIFTYPOASTOCK;
        public double NNONNIFTYPOASTOCK
        {
            get => _NNONNIFTYPOASTOCK;
            set { SetValue(ref _NNONNIFTYPOASTOCK, value, "NNONNIFTYPOASTOCK"); }
        }
        /// <summary>
        /// Address, pin and phone values are strings, so leading zeros and separators are kept
        /// exactly as supplied.
        /// </summary>
        private string _CADDRESS1;
        public string CADDRESS1
        {
            get => _CADDRESS1;
            set { SetValue(ref _CADDRESS1, value, "CADDRESS1"); }
        }
        private string _CADDRESS2;
        public string CADDRESS2
        {
            get => _CADDRESS2;
            set { SetValue(ref _CADDRESS2, value, "CADDRESS2"); }
        }
        private string _CADDRESS3;
        public string CADDRESS3
        {
            get => _CADDRESS3;
            set { SetValue(ref _CADDRESS3, value, "CADDRESS3"); }
        }
        private string _CCITY;
        public string CCITY
        {
            get => _CCITY;
            set { SetValue(ref _CCITY, value, "CCITY"); }
        }
        private string _CPINCODE;
        public string CPINCODE
        {
            get => _CPINCODE;
            set { SetValue(ref _CPINCODE, value, "CPINCODE"); }
        }
        private string _CSTATE;
        public string CSTATE
        {
            get => _CSTATE;
            set { SetValue(ref _CSTATE, value, "CSTATE"); }
        }
        private string _CMOBILE;
        public string CMOBILE
        {
            get => _CMOBILE;
            set { SetValue(ref _CMOBILE, value, "CMOBILE"); }
        }
        private string _CTEL1;
        public string CTEL1
        {
            get => _CTEL1;
            set { SetValue(ref _CTEL1, value, "CTEL1"); }
        }
    }
}
