/*
 * Holds one flat record of text codes, numeric quantities, amounts, prices and dates as a
 * protobuf-net serializable model that derives from ModelBase<CashSegmentCostPriceSC>. Nothing
 * here computes a value: each value sits in a private backing field and is exposed through a
 * property. The properties come in two kinds. One kind passes writes through the inherited
 * SetValue together with the property's name. The other kind assigns its field directly, so only
 * writes to the first kind reach whatever SetValue does. Because the contract serializes fields
 * rather than properties, deserialization fills the backing fields without running either kind of
 * setter.
 */
using ProtoBuf;
using System;

namespace Model
{
    /// <summary>
    /// ImplicitFields.AllFields makes protobuf-net serialize every field of this class, private
    /// ones included, without any per-member attributes. The serialized layout is therefore tied to
    /// the field set itself: adding, removing, renaming or retyping a backing field can change the
    /// wire format. Such a change can break data written earlier or exchanged with another build of
    /// this type.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CashSegmentCostPriceSC : ModelBase<CashSegmentCostPriceSC>
    {
        /// <summary>
        /// These backing fields are what actually gets serialized. Until a value is assigned,
        /// string fields are null and numeric fields are zero, so readers must treat null text and
        /// zero numbers as possibly meaning "never filled".
        /// </summary>
        private string _CCLIENTCODE;
        private string _CSCRIPCODE;
        private string _CSCRIPNAME;
        /// <summary>
        /// DateTime is a value type, so an unset date field holds DateTime.MinValue rather than
        /// null. There is no separate flag to tell a missing date from a real one.
        /// </summary>
        private DateTime _EXPIRYDATE;
        private string _CCLIENTNAME;
        private string _CEXCHCODE;
        private string _CBOOKTYPECODE;
        private string _CBOOKTYPE;
        private string _OPTIONTYPE;
        private double _NPURCHQTY;
        private double _NPURCHVALUE;
        private double _NSALESQTY;
        private double _NSALESVALUE;
        private double _NPURCHAVG;
        private double _NSALESAVG;
        private double _NPRVCLOSEPRICE;
        private double _NHIGHPRICE;
        private double _NLOWPRICE;
        private double _NOPENPRICE;
        private double _NLOWERCIRCUITLIMIT;
        private double _NUPPERCIRCUITLIMIT;
        private double _NSTRIKEPRICE;
        private double _NNOOFTRADES;
        private double _NVOLTRADEDTODAY;
        /// <summary>
        /// This is the only int among the numeric fields; all others are double. Code that copies
        /// or aggregates values generically across these fields must not assume double here.
        /// </summary>
        private int _NSETTLEMENT;
        private double _NVOLQUANTITY;
        private DateTime _DLASTUPDATEDATE;
        private double _N52WEEKLOW;
        private double _N52WEEKHIGH;
        private double _NMARKETVALUE;
        private double _NPROLOSS;
        private double _NOSSTOCK;
        private double _NOSSTOCKAVG;
        private double _NOSSTOCKVALUE;
        private double _NMARKETRATE;
        private double _NUNREALPRLO;
        private double _NPROFITLOSS1;
        private double _NOVERALLPRLO;
        private DateTime _DBUYDATE;
        private double _NBUYQUANTITY;
        private double _NBUYNETRATE;
        private double _NBOUGHTAMT;
        private DateTime _DSELLDATE;
        private double _NSELLQUANTITY;
        private double _NSELLNETRATE;
        private double _NSALESAMT;
        private double _NPROFITLOSS;
        private double _NSTOCKQUANTITY;
        private string _COPERATION;
        private string _CUNITOFTRADING;
        private string _CUNITOFMEASUREMENT;
        private string _CINSTRUTYP;
        private double _NBASEUNIT;
        private double _NTRADEABLELOT;
        private double _NPRICENUMERATOR;
        private double _NPRICEDENOMINATOR;
        private double _NGENERALNUMERATOR;
        private double _NGENERALDENOMINATOR;
        private double _NSHORTPRLO;
        private double _NLONGPRLO;
        private double _NSPECPRLO;
        private double _NCHARGES;
        /// <summary>
        /// Unlike the others, these two fields and cisincode below carry no leading underscore.
        /// Their properties use yet another casing, so a search by property name will not find the
        /// field. Because fields are what get serialized, renaming them to match the rest would
        /// itself change the contract.
        /// </summary>
        private double ncutoffRate;
        private double ncutofflongprlo;
        private double _NGROSSBOOKEDPROFIT;
        private double _NGROSSBOOKEDLOSS;
        private double _NGROSSMTM;
        private double _NGROSSRETURN;
        private double _NBROKERAGE;
        private double _NSTTCHARGES;
        private double _NOTHERCHARGES;
        private double _NNETRETURN;
        private string _CTERMCODE;
        private string _CBRANCHCODE;
        private string _CDEALERCODE;
        private string _CFAMILYCODE;
        private string _CSUBCODE;
        private string _CTEAMLEADERCODE;
        private string _CINTRODUCERCODE;
        private string _CSUBFAMILYCODE;
        private string _CRELATIONSHIPCODE;
        private double _NNOOFDAYS;
        private double _NBUYCHARGES;
        private double _NSELLCHARGES;
        private double _NOSBUYQUANTITY;
        private double _NOSBOUGHTAMT;
        private double _NOSSELLQUANTITY;
        private double _NOSSALESAMT;
        private double _BrokPlusPL;
        private double _NBOUGHTQTY;
        private double _NBOUGHTAMOUNT;
        private double _NSOLDQTY;
        private double _NSOLDAMOUNT;
        private double _NSHORTPRLOTOTAL;
        private double _NLONGPRLOTOTAL;
        private double _NSPECPRLOTOTAL;
        private double _NOSPURCHQTY;
        private double _NOSPURCHVALUE;
        private double _NOSSALESQTY;
        private double _NOSSALESVALUE;
        private double _NCUTOFFLONGPRLOTOTAL;
        private double _NERRORFLAG;
        /// <summary>
        /// This is the last declared field. A new field added after it is still subject to the
        /// serialization tag concerns described at the contract attribute.
        /// </summary>
        private string cisincode;

        /// <summary>
        /// Setters from here through NOVERALLPRLO hand the new value to the inherited SetValue by
        /// reference, along with a string naming the property. That string is typed by hand, so it
        /// must be kept equal to the property name; a mismatch passes the wrong name to SetValue
        /// without any compile error.
        /// </summary>
        public string CCLIENTCODE { get => _CCLIENTCODE; set => SetValue(ref _CCLIENTCODE, value, "CCLIENTCODE"); }
        public string CSCRIPCODE { get => _CSCRIPCODE; set => SetValue(ref _CSCRIPCODE, value, "CSCRIPCODE"); }
        public string CSCRIPNAME { get => _CSCRIPNAME; set => SetValue(ref _CSCRIPNAME, value, "CSCRIPNAME"); }
        public DateTime EXPIRYDATE { get => _EXPIRYDATE; set => SetValue(ref _EXPIRYDATE, value, "EXPIRYDATE"); }
        public string CCLIENTNAME { get => _CCLIENTNAME; set => SetValue(ref _CCLIENTNAME, value, "CCLIENTNAME"); }
        public string CEXCHCODE { get => _CEXCHCODE; set => SetValue(ref _CEXCHCODE, value, "CEXCHCODE"); }
        public string CBOOKTYPECODE { get => _CBOOKTYPECODE; set => SetValue(ref _CBOOKTYPECODE, value, "CBOOKTYPECODE"); }
        public string CBOOKTYPE { get => _CBOOKTYPE; set => SetValue(ref _CBOOKTYPE, value, "CBOOKTYPE"); }
        public string OPTIONTYPE { get => _OPTIONTYPE; set => SetValue(ref _OPTIONTYPE, value, "OPTIONTYPE"); }
        public double NPURCHQTY { get => _NPURCHQTY; set => SetValue(ref _NPURCHQTY, value, "NPURCHQTY"); }
        public double NPURCHVALUE { get => _NPURCHVALUE; set => SetValue(ref _NPURCHVALUE, value, "NPURCHVALUE"); }
        public double NSALESQTY { get => _NSALESQTY; set => SetValue(ref _NSALESQTY, value, "NSALESQTY"); }
        public double NSALESVALUE { get => _NSALESVALUE; set => SetValue(ref _NSALESVALUE, value, "NSALESVALUE"); }
        public double NPURCHAVG { get => _NPURCHAVG; set => SetValue(ref _NPURCHAVG, value, "NPURCHAVG"); }
        public double NSALESAVG { get => _NSALESAVG; set => SetValue(ref _NSALESAVG, value, "NSALESAVG"); }
        public double NPRVCLOSEPRICE { get => _NPRVCLOSEPRICE; set => SetValue(ref _NPRVCLOSEPRICE, value, "NPRVCLOSEPRICE"); }
        public double NHIGHPRICE { get => _NHIGHPRICE; set => SetValue(ref _NHIGHPRICE, value, "NHIGHPRICE"); }
        public double NLOWPRICE { get => _NLOWPRICE; set => SetValue(ref _NLOWPRICE, value, "NLOWPRICE"); }
        public double NOPENPRICE { get => _NOPENPRICE; set => SetValue(ref _NOPENPRICE, value, "NOPENPRICE"); }
        public double NLOWERCIRCUITLIMIT { get => _NLOWERCIRCUITLIMIT; set => SetValue(ref _NLOWERCIRCUITLIMIT, value, "NLOWERCIRCUITLIMIT"); }
        public double NUPPERCIRCUITLIMIT { get => _NUPPERCIRCUITLIMIT; set => SetValue(ref _NUPPERCIRCUITLIMIT, value, "NUPPERCIRCUITLIMIT"); }
        public double NSTRIKEPRICE { get => _NSTRIKEPRICE; set => SetValue(ref _NSTRIKEPRICE, value, "NSTRIKEPRICE"); }
        public double NNOOFTRADES { get => _NNOOFTRADES; set => SetValue(ref _NNOOFTRADES, value, "NNOOFTRADES"); }
        public double NVOLTRADEDTODAY { get => _NVOLTRADEDTODAY; set => SetValue(ref _NVOLTRADEDTODAY, value, "NVOLTRADEDTODAY"); }
        /// <summary>
        /// The SetValue call here works on an int field, unlike the double and string calls around
        /// it, so SetValue must accept that type too.
        /// </summary>
        public int NSETTLEMENT { get => _NSETTLEMENT; set => SetValue(ref _NSETTLEMENT, value, "NSETTLEMENT"); }
        public double NVOLQUANTITY { get => _NVOLQUANTITY; set => SetValue(ref _NVOLQUANTITY, value, "NVOLQUANTITY"); }
        public DateTime DLASTUPDATEDATE { get => _DLASTUPDATEDATE; set => SetValue(ref _DLASTUPDATEDATE, value, "DLASTUPDATEDATE"); }
        public double N52WEEKLOW { get => _N52WEEKLOW; set => SetValue(ref _N52WEEKLOW, value, "N52WEEKLOW"); }
        public double N52WEEKHIGH { get => _N52WEEKHIGH; set => SetValue(ref _N52WEEKHIGH, value, "N52WEEKHIGH"); }
        public double NMARKETVALUE { get => _NMARKETVALUE; set => SetValue(ref _NMARKETVALUE, value, "NMARKETVALUE"); }
        public double NPROLOSS { get => _NPROLOSS; set => SetValue(ref _NPROLOSS, value, "NPROLOSS"); }
        public double NOSSTOCK { get => _NOSSTOCK; set => SetValue(ref _NOSSTOCK, value, "NOSSTOCK"); }
        public double NOSSTOCKAVG { get => _NOSSTOCKAVG; set => SetValue(ref _NOSSTOCKAVG, value, "NOSSTOCKAVG"); }
        public double NOSSTOCKVALUE { get => _NOSSTOCKVALUE; set => SetValue(ref _NOSSTOCKVALUE, value, "NOSSTOCKVALUE"); }
        public double NMARKETRATE { get => _NMARKETRATE; set => SetValue(ref _NMARKETRATE, value, "NMARKETRATE"); }
        public double NUNREALPRLO { get => _NUNREALPRLO; set => SetValue(ref _NUNREALPRLO, value, "NUNREALPRLO"); }
        public double NPROFITLOSS1 { get => _NPROFITLOSS1; set => SetValue(ref _NPROFITLOSS1, value, "NPROFITLOSS1"); }
        public double NOVERALLPRLO { get => _NOVERALLPRLO; set => SetValue(ref _NOVERALLPRLO, value, "NOVERALLPRLO"); }
        /// <summary>
        /// From here through nCutofflongprlo, setters write the field directly and skip SetValue.
        /// Any side effect SetValue has in ModelBase does not happen for these values. Moving a
        /// property between the two styles changes that behaviour for anything depending on it.
        /// </summary>
        public DateTime DBUYDATE { get => _DBUYDATE; set => _DBUYDATE = value; }
        public double NBUYQUANTITY { get => _NBUYQUANTITY; set => _NBUYQUANTITY = value; }
        public double NBUYNETRATE { get => _NBUYNETRATE; set => _NBUYNETRATE = value; }
        public double NBOUGHTAMT { get => _NBOUGHTAMT; set => _NBOUGHTAMT = value; }
        public DateTime DSELLDATE { get => _DSELLDATE; set => _DSELLDATE = value; }
        public double NSELLQUANTITY { get => _NSELLQUANTITY; set => _NSELLQUANTITY = value; }
        public double NSELLNETRATE { get => _NSELLNETRATE; set => _NSELLNETRATE = value; }
        public double NSALESAMT { get => _NSALESAMT; set => _NSALESAMT = value; }
        public double NPROFITLOSS { get => _NPROFITLOSS; set => _NPROFITLOSS = value; }
        public double NSTOCKQUANTITY { get => _NSTOCKQUANTITY; set => _NSTOCKQUANTITY = value; }
        public string COPERATION { get => _COPERATION; set => _COPERATION = value; }
        public string CUNITOFTRADING { get => _CUNITOFTRADING; set => _CUNITOFTRADING = value; }
        public string CUNITOFMEASUREMENT { get => _CUNITOFMEASUREMENT; set => _CUNITOFMEASUREMENT = value; }
        public string CINSTRUTYP { get => _CINSTRUTYP; set => _CINSTRUTYP = value; }
        public double NBASEUNIT { get => _NBASEUNIT; set => _NBASEUNIT = value; }
        public double NTRADEABLELOT { get => _NTRADEABLELOT; set => _NTRADEABLELOT = value; }
        public double NPRICENUMERATOR { get => _NPRICENUMERATOR; set => _NPRICENUMERATOR = value; }
        public double NPRICEDENOMINATOR { get => _NPRICEDENOMINATOR; set => _NPRICEDENOMINATOR = value; }
        public double NGENERALNUMERATOR { get => _NGENERALNUMERATOR; set => _NGENERALNUMERATOR = value; }
        public double NGENERALDENOMINATOR { get => _NGENERALDENOMINATOR; set => _NGENERALDENOMINATOR = value; }
        public double NSHORTPRLO { get => _NSHORTPRLO; set => _NSHORTPRLO = value; }
        public double NLONGPRLO { get => _NLONGPRLO; set => _NLONGPRLO = value; }
        public double NSPECPRLO { get => _NSPECPRLO; set => _NSPECPRLO = value; }
        public double NCHARGES { get => _NCHARGES; set => _NCHARGES = value; }
        /// <summary>
        /// The property names nCutoffrate and nCutofflongprlo differ in casing from their fields
        /// ncutoffRate and ncutofflongprlo. Code binding by property name must use the property
        /// spelling exactly.
        /// </summary>
        public double nCutoffrate { get => ncutoffRate; set => ncutoffRate = value; }
        public double nCutofflongprlo { get => ncutofflongprlo; set => ncutofflongprlo = value; }
        /// <summary>
        /// This run of eight properties, through NNETRETURN, goes back to calling SetValue. It is
        /// therefore the second block whose writes reach the base class, after the one ending at
        /// NOVERALLPRLO.
        /// </summary>
        public double NGROSSBOOKEDPROFIT { get => _NGROSSBOOKEDPROFIT; set => SetValue(ref _NGROSSBOOKEDPROFIT, value, "NGROSSBOOKEDPROFIT"); }
        public double NGROSSBOOKEDLOSS { get => _NGROSSBOOKEDLOSS; set => SetValue(ref _NGROSSBOOKEDLOSS, value, "NGROSSBOOKEDLOSS"); }
        public double NGROSSMTM { get => _NGROSSMTM; set => SetValue(ref _NGROSSMTM, value, "NGROSSMTM"); }
        public double NGROSSRETURN { get => _NGROSSRETURN; set => SetValue(ref _NGROSSRETURN, value, "NGROSSRETURN"); }
        public double NBROKERAGE { get => _NBROKERAGE; set => SetValue(ref _NBROKERAGE, value, "NBROKERAGE"); }
        public double NSTTCHARGES { get => _NSTTCHARGES; set => SetValue(ref _NSTTCHARGES, value, "NSTTCHARGES"); }
        public double NOTHERCHARGES { get => _NOTHERCHARGES; set => SetValue(ref _NOTHERCHARGES, value, "NOTHERCHARGES"); }
        public double NNETRETURN { get => _NNETRETURN; set => SetValue(ref _NNETRETURN, value, "NNETRETURN"); }
        /// <summary>
        /// From here to the end of the class every setter is again a direct field assignment, so
        /// none of these writes pass through SetValue.
        /// </summary>
        public string CTERMCODE { get => _CTERMCODE; set => _CTERMCODE = value; }
        public string CBRANCHCODE { get => _CBRANCHCODE; set => _CBRANCHCODE = value; }
        public string CDEALERCODE { get => _CDEALERCODE; set => _CDEALERCODE = value; }
        public string CFAMILYCODE { get => _CFAMILYCODE; set => _CFAMILYCODE = value; }
        public string CSUBCODE { get => _CSUBCODE; set => _CSUBCODE = value; }
        public string CTEAMLEADERCODE { get => _CTEAMLEADERCODE; set => _CTEAMLEADERCODE = value; }
        public string CINTRODUCERCODE { get => _CINTRODUCERCODE; set => _CINTRODUCERCODE = value; }
        public string CSUBFAMILYCODE { get => _CSUBFAMILYCODE; set => _CSUBFAMILYCODE = value; }
        public string CRELATIONSHIPCODE { get => _CRELATIONSHIPCODE; set => _CRELATIONSHIPCODE = value; }
        public double NNOOFDAYS { get => _NNOOFDAYS; set => _NNOOFDAYS = value; }
        public double NBUYCHARGES { get => _NBUYCHARGES; set => _NBUYCHARGES = value; }
        public double NSELLCHARGES { get => _NSELLCHARGES; set => _NSELLCHARGES = value; }
        public double NOSBUYQUANTITY { get => _NOSBUYQUANTITY; set => _NOSBUYQUANTITY = value; }
        public double NOSBOUGHTAMT { get => _NOSBOUGHTAMT; set => _NOSBOUGHTAMT = value; }
        public double NOSSELLQUANTITY { get => _NOSSELLQUANTITY; set => _NOSSELLQUANTITY = value; }
        public double NOSSALESAMT { get => _NOSSALESAMT; set => _NOSSALESAMT = value; }
        /// <summary>
        /// BrokPlusPL is the only property in this class written in mixed case with a matching
        /// underscore field. Name-based lookups must match that spelling rather than the all-caps
        /// pattern used elsewhere.
        /// </summary>
        public double BrokPlusPL { get => _BrokPlusPL; set => _BrokPlusPL = value; }
        public double NBOUGHTQTY { get => _NBOUGHTQTY; set => _NBOUGHTQTY = value; }
        public double NBOUGHTAMOUNT { get => _NBOUGHTAMOUNT; set => _NBOUGHTAMOUNT = value; }
        public double NSOLDQTY { get => _NSOLDQTY; set => _NSOLDQTY = value; }
        public double NSOLDAMOUNT { get => _NSOLDAMOUNT; set => _NSOLDAMOUNT = value; }
        public double NSHORTPRLOTOTAL { get => _NSHORTPRLOTOTAL; set => _NSHORTPRLOTOTAL = value; }
        public double NLONGPRLOTOTAL { get => _NLONGPRLOTOTAL; set => _NLONGPRLOTOTAL = value; }
        public double NSPECPRLOTOTAL { get => _NSPECPRLOTOTAL; set => _NSPECPRLOTOTAL = value; }
        public double NOSPURCHQTY { get => _NOSPURCHQTY; set => _NOSPURCHQTY = value; }
        public double NOSPURCHVALUE { get => _NOSPURCHVALUE; set => _NOSPURCHVALUE = value; }
        public double NOSSALESQTY { get => _NOSSALESQTY; set => _NOSSALESQTY = value; }
        public double NOSSALESVALUE { get => _NOSSALESVALUE; set => _NOSSALESVALUE = value; }
        public double NCUTOFFLONGPRLOTOTAL { get => _NCUTOFFLONGPRLOTOTAL; set => _NCUTOFFLONGPRLOTOTAL = value; }
        /// <summary>
        /// NERRORFLAG is stored as a double like the amounts, not as a bool or int. Any code that
        /// tests it compares floating-point values.
        /// </summary>
        public double NERRORFLAG { get => _NERRORFLAG; set => _NERRORFLAG = value; }
        /// <summary>
        /// The property cIsincode wraps the field cisincode, which differs only by letter case.
        /// Both names must be kept as they are, because the field name belongs to the serialized
        /// contract and the property name to callers.
        /// </summary>
        public string cIsincode { get => cisincode; set => cisincode = value; }
    }



}
