/*
 * Holds one record of client, branch, dealer and contact identifiers together with a large set of
 * numeric amounts, limits, percentages and two dates, as a data carrier with no calculation of its
 * own. protobuf-net serializes instances in implicit-field mode, which picks up every public
 * property without explicit tags. The properties come in two kinds. Auto-properties store a value
 * directly. The others keep a private backing field and pass it by reference, with the property's
 * name, to the inherited SetValue of ModelBase. No getter reads any member but its own field, so
 * each value stays exactly what the caller or deserializer last assigned.
 */
using ProtoBuf;
using System;

namespace Model
{
    /// <summary>
    /// With ImplicitFields.AllPublic, protobuf-net serializes every public field and property and
    /// numbers them by the alphabetical order of their names, not by declaration order or region.
    /// Adding, removing or renaming any public member therefore shifts the field numbers of every
    /// member that sorts after it, and data written before such a change no longer maps onto the
    /// same properties. The private backing fields further down are not public and are not
    /// serialized themselves; only the properties are.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class ModelRelRiskFact : ModelBase<ModelRelRiskFact>
    {
        #region implicit

        /// <summary>
        /// Members in this first region are auto-properties: an assignment stores the value
        /// straight into a compiler-generated field and never passes through SetValue. Whatever
        /// SetValue does on a change therefore does not happen for these members, whether a caller
        /// sets them or protobuf-net fills them while deserializing.
        /// </summary>
        public double NFREEPOASTOCK
        {
            get;
            set;
        }

        /// <summary>
        /// Stored independently of NFREEPOASTOCK. Nothing in this class derives one from the other
        /// or checks that one stays at or below the other, so they can disagree freely.
        /// </summary>
        public double NFREEPOASTOCKBHCUT
        {
            get;
            set;
        }

        public double NFUNDEDSTOCK
        {
            get;
            set;
        }

        public double NMTFMARGIN
        {
            get;
            set;
        }

        /// <summary>
        /// Like every double here, this accepts any value including negatives, NaN and infinity,
        /// because no setter in this class validates or clamps its input.
        /// </summary>
        public double NDERIVATIVESNOTIONAL
        {
            get;
            set;
        }

        /// <summary>
        /// A separate member from CCLICATEGORY in the second region, with its own storage and its
        /// own field number. Setting one leaves the other untouched, so code that fills this one
        /// and reads CCLICATEGORY sees null.
        /// </summary>
        public string CCLIENTCATEGORY
        {
            get;
            set;
        }

        public string CCOMPANYNAME
        {
            get;
            set;
        }

        /// <summary>
        /// Free-form text: no set of allowed values is enforced here, and null or an empty string
        /// is kept exactly as given.
        /// </summary>
        public string CSTATUS
        {
            get; set;
        }

        /// <summary>
        /// Independent of NINTEREST further down. Neither is copied into the other, and both
        /// serialize as distinct fields.
        /// </summary>
        public double NACCRUEDINTEREST
        {
            get; set;
        }

        /// <summary>
        /// Not the same member as NADHOCCHARGES in the second region, which differs only by the
        /// trailing S and goes through SetValue. A value assigned here is invisible to readers of
        /// that property, and the reverse holds too.
        /// </summary>
        public double NADHOCCHARGE
        {
            get; set;
        }

        public double NBILLAMOUNT
        {
            get; set;
        }

        public double NCOLLATERAL
        {
            get; set;
        }

        public double NCOLLATERALBHCUT
        {
            get; set;
        }

        public double NDEMATSTOCK
        {
            get; set;
        }

        public double NDEMATSTOCKBHCUT
        {
            get; set;
        }

        public double NDPCHARGES
        {
            get; set;
        }

        public double NFINANCEAMOUNT
        {
            get; set;
        }

        public double NFREEMARGIN
        {
            get; set;
        }

        public double NMARGINAMOUNT
        {
            get; set;
        }

        /// <summary>
        /// NMARGINPER and NMARGINPERCENTAGE are two unrelated doubles. No scale is enforced for
        /// either, so one caller may store 0.25 and another 25 for the same idea, and this class
        /// cannot tell them apart.
        /// </summary>
        public double NMARGINPER
        {
            get; set;
        }

        public double NMARGINPERCENTAGE
        {
            get; set;
        }

        public double NMARGINREQUIRED
        {
            get; set;
        }

        public double NPENDINGACCEPTED
        {
            get; set;
        }

        public double NTOTALMARGIN
        {
            get; set;
        }

        /// <summary>
        /// Independent of NUNREALIZEDBAL further down: the two are stored, serialized and read
        /// separately, and neither is derived from the other.
        /// </summary>
        public double NUNREALIZEDAMOUNT
        {
            get; set;
        }

        #endregion implicit

        #region Model

        /// <summary>
        /// From here on, each property keeps its value in a private backing field and never stores
        /// it directly. The setter hands the field by reference, the new value and the property
        /// name to the inherited SetValue so the field can be updated in place. The getter returns
        /// the field directly, so reads never pass through SetValue.
        /// </summary>
        private double _NDEMATCHARGES;

        public double NDEMATCHARGES
        {
            get { return _NDEMATCHARGES; }
            // The name literal must match the property name exactly. It is an ordinary string the
            // compiler does not check, so renaming a property without its literal would pass a
            // stale name to SetValue.
            set { SetValue(ref _NDEMATCHARGES, value, "NDEMATCHARGES"); }
        }

        /// <summary>
        /// String members in this region accept null and empty alike. No trimming, casing or
        /// validation happens before the value reaches SetValue.
        /// </summary>
        private String _CCLIENTCODE;

        public String CCLIENTCODE
        {
            get { return _CCLIENTCODE; }
            set { SetValue(ref _CCLIENTCODE, value, "CCLIENTCODE"); }
        }

        private String _CCLIENTNAME;

        public String CCLIENTNAME
        {
            get { return _CCLIENTNAME; }
            set { SetValue(ref _CCLIENTNAME, value, "CCLIENTNAME"); }
        }

        private String _CBRANCHCODE;

        public String CBRANCHCODE
        {
            get { return _CBRANCHCODE; }
            set { SetValue(ref _CBRANCHCODE, value, "CBRANCHCODE"); }
        }

        private String _CFAMILY;

        public String CFAMILY
        {
            get { return _CFAMILY; }
            set { SetValue(ref _CFAMILY, value, "CFAMILY"); }
        }

        private String _CSUBCODE;

        public String CSUBCODE
        {
            get { return _CSUBCODE; }
            set { SetValue(ref _CSUBCODE, value, "CSUBCODE"); }
        }

        private String _CTERMCODE;

        public String CTERMCODE
        {
            get { return _CTERMCODE; }
            set { SetValue(ref _CTERMCODE, value, "CTERMCODE"); }
        }

        private String _CSUBFAMILY;

        public String CSUBFAMILY
        {
            get { return _CSUBFAMILY; }
            set { SetValue(ref _CSUBFAMILY, value, "CSUBFAMILY"); }
        }

        private String _CDEALERCODE;

        public String CDEALERCODE
        {
            get { return _CDEALERCODE; }
            set { SetValue(ref _CDEALERCODE, value, "CDEALERCODE"); }
        }

        private String _CTEAMLEADER;

        public String CTEAMLEADER
        {
            get { return _CTEAMLEADER; }
            set { SetValue(ref _CTEAMLEADER, value, "CTEAMLEADER"); }
        }

        private String _CINTRODUCERCODE;

        public String CINTRODUCERCODE
        {
            get { return _CINTRODUCERCODE; }
            set { SetValue(ref _CINTRODUCERCODE, value, "CINTRODUCERCODE"); }
        }

        private String _CRELATIONSHIPCODE;

        public String CRELATIONSHIPCODE
        {
            get { return _CRELATIONSHIPCODE; }
            set { SetValue(ref _CRELATIONSHIPCODE, value, "CRELATIONSHIPCODE"); }
        }

        /// <summary>
        /// The four reply strings from here on have parallel names, but nothing in this class moves
        /// a value from the CPREVIOUSDAY members into the CDAYBEFORE ones. Any such shift from one
        /// slot to the other is left to the code that fills the object.
        /// </summary>
        private String _CPREVIOUSDAYBRANCHREPLY;

        public String CPREVIOUSDAYBRANCHREPLY
        {
            get { return _CPREVIOUSDAYBRANCHREPLY; }
            set { SetValue(ref _CPREVIOUSDAYBRANCHREPLY, value, "CPREVIOUSDAYBRANCHREPLY"); }
        }

        private String _CPREVIOUSDAYRMCREPLY;

        public String CPREVIOUSDAYRMCREPLY
        {
            get { return _CPREVIOUSDAYRMCREPLY; }
            set { SetValue(ref _CPREVIOUSDAYRMCREPLY, value, "CPREVIOUSDAYRMCREPLY"); }
        }

        private String _CDAYBEFOREBRANCHREPLY;

        public String CDAYBEFOREBRANCHREPLY
        {
            get { return _CDAYBEFOREBRANCHREPLY; }
            set { SetValue(ref _CDAYBEFOREBRANCHREPLY, value, "CDAYBEFOREBRANCHREPLY"); }
        }

        private String _CDAYBEFORERMCREPLY;

        public String CDAYBEFORERMCREPLY
        {
            get { return _CDAYBEFORERMCREPLY; }
            set { SetValue(ref _CDAYBEFORERMCREPLY, value, "CDAYBEFORERMCREPLY"); }
        }

        /// <summary>
        /// Stored separately from CBRANCHCODE; setting one never updates the other, so the two can
        /// hold different codes for the same record.
        /// </summary>
        private String _CDEALERBRANCHCODE;

        public String CDEALERBRANCHCODE
        {
            get { return _CDEALERBRANCHCODE; }
            set { SetValue(ref _CDEALERBRANCHCODE, value, "CDEALERBRANCHCODE"); }
        }

        private String _CRELDEALERCODE;

        public String CRELDEALERCODE
        {
            get { return _CRELDEALERCODE; }
            set { SetValue(ref _CRELDEALERCODE, value, "CRELDEALERCODE"); }
        }

        private String _CEMPLOYEENAME;

        public String CEMPLOYEENAME
        {
            get { return _CEMPLOYEENAME; }
            set { SetValue(ref _CEMPLOYEENAME, value, "CEMPLOYEENAME"); }
        }

        /// <summary>
        /// The phone members are strings rather than numbers, so leading zeros, plus signs, spaces
        /// and separators survive unchanged, and an absent number stays null rather than becoming
        /// zero.
        /// </summary>
        private String _CENGPHONE;

        public String CENGPHONE
        {
            get { return _CENGPHONE; }
            set { SetValue(ref _CENGPHONE, value, "CENGPHONE"); }
        }

        private String _CMOBILE;

        public String CMOBILE
        {
            get { return _CMOBILE; }
            set { SetValue(ref _CMOBILE, value, "CMOBILE"); }
        }

        private String _COFFPHONE;

        public String COFFPHONE
        {
            get { return _COFFPHONE; }
            set { SetValue(ref _COFFPHONE, value, "COFFPHONE"); }
        }

        private String _CEMPLOYEENO;

        public String CEMPLOYEENO
        {
            get { return _CEMPLOYEENO; }
            set { SetValue(ref _CEMPLOYEENO, value, "CEMPLOYEENO"); }
        }

        private String _CFIRMNAME;

        public String CFIRMNAME
        {
            get { return _CFIRMNAME; }
            set { SetValue(ref _CFIRMNAME, value, "CFIRMNAME"); }
        }

        private String _CCTCLBRANCHCODE;

        public String CCTCLBRANCHCODE
        {
            get { return _CCTCLBRANCHCODE; }
            set { SetValue(ref _CCTCLBRANCHCODE, value, "CCTCLBRANCHCODE"); }
        }

        /// <summary>
        /// Single stored double with no link to NTOTALMARGIN, NNETMARGIN or any other margin
        /// member. Each margin value here is only as current as its last assignment.
        /// </summary>
        private double _NGLOBALMARGIN;

        public double NGLOBALMARGIN
        {
            get { return _NGLOBALMARGIN; }
            set { SetValue(ref _NGLOBALMARGIN, value, "NGLOBALMARGIN"); }
        }

        /// <summary>
        /// Counterpart of CCLIENTCATEGORY in the first region. This one goes through SetValue and
        /// that one does not, so they differ in behaviour as well as storage.
        /// </summary>
        private String _CCLICATEGORY;

        public String CCLICATEGORY
        {
            get { return _CCLICATEGORY; }
            set { SetValue(ref _CCLICATEGORY, value, "CCLICATEGORY"); }
        }

        private String _CBDRCODE;

        public String CBDRCODE
        {
            get { return _CBDRCODE; }
            set { SetValue(ref _CBDRCODE, value, "CBDRCODE"); }
        }

        private double _NINTEREST;

        public double NINTEREST
        {
            get { return _NINTEREST; }
            set { SetValue(ref _NINTEREST, value, "NINTEREST"); }
        }

        /// <summary>
        /// Separate from the auto-property NADHOCCHARGE above. Only assignments to this one reach
        /// SetValue, and the two values are never merged.
        /// </summary>
        private double _NADHOCCHARGES;

        public double NADHOCCHARGES
        {
            get { return _NADHOCCHARGES; }
            set { SetValue(ref _NADHOCCHARGES, value, "NADHOCCHARGES"); }
        }

        private double _NPISAMOUNT;

        public double NPISAMOUNT
        {
            get { return _NPISAMOUNT; }
            set { SetValue(ref _NPISAMOUNT, value, "NPISAMOUNT"); }
        }

        private double _NPENCHQACCEPT;

        public double NPENCHQACCEPT
        {
            get { return _NPENCHQACCEPT; }
            set { SetValue(ref _NPENCHQACCEPT, value, "NPENCHQACCEPT"); }
        }

        /// <summary>
        /// Held as a string, unlike DMINDATE and DMAXDATE. It is neither parsed nor validated here,
        /// so its format is whatever the producer wrote, and comparing it with the DateTime members
        /// first needs an explicit parse.
        /// </summary>
        private String _CNEXTDATE;

        public String CNEXTDATE
        {
            get { return _CNEXTDATE; }
            set { SetValue(ref _CNEXTDATE, value, "CNEXTDATE"); }
        }

        /// <summary>
        /// Stored as given: the class does not force a sign, so callers must not assume the value
        /// is negative or positive from the name alone.
        /// </summary>
        private double _NNEGATIVEMARGIN;

        public double NNEGATIVEMARGIN
        {
            get { return _NNEGATIVEMARGIN; }
            set { SetValue(ref _NNEGATIVEMARGIN, value, "NNEGATIVEMARGIN"); }
        }

        /// <summary>
        /// Typed as double even though the name reads as a code. A value such as 12 round-trips as
        /// 12.0 and prints as 12 with default formatting, but text with leading zeros or letters
        /// cannot be held at all.
        /// </summary>
        private double _NPRODUCTCODE;

        public double NPRODUCTCODE
        {
            get { return _NPRODUCTCODE; }
            set { SetValue(ref _NPRODUCTCODE, value, "NPRODUCTCODE"); }
        }

        private double _NLEDBAL;

        public double NLEDBAL
        {
            get { return _NLEDBAL; }
            set { SetValue(ref _NLEDBAL, value, "NLEDBAL"); }
        }

        private double _NUNREALIZEDBAL;

        public double NUNREALIZEDBAL
        {
            get { return _NUNREALIZEDBAL; }
            set { SetValue(ref _NUNREALIZEDBAL, value, "NUNREALIZEDBAL"); }
        }

        private double _NMFNOTIONAL;

        public double NMFNOTIONAL
        {
            get { return _NMFNOTIONAL; }
            set { SetValue(ref _NMFNOTIONAL, value, "NMFNOTIONAL"); }
        }

        /// <summary>
        /// The stock members from here through NCOLLBRELSTOCKS repeat one naming pattern across the
        /// BEN, POA, MF and COLL groups, with and without B and REL. Each is an independent double,
        /// and no subtotal or grand total is computed from them.
        /// </summary>
        private double _NBENSTOCKS;

        public double NBENSTOCKS
        {
            get { return _NBENSTOCKS; }
            set { SetValue(ref _NBENSTOCKS, value, "NBENSTOCKS"); }
        }

        private double _NBENBSTOCKS;

        public double NBENBSTOCKS
        {
            get { return _NBENBSTOCKS; }
            set { SetValue(ref _NBENBSTOCKS, value, "NBENBSTOCKS"); }
        }

        private double _NBENRELSTOCKS;

        public double NBENRELSTOCKS
        {
            get { return _NBENRELSTOCKS; }
            set { SetValue(ref _NBENRELSTOCKS, value, "NBENRELSTOCKS"); }
        }

        private double _NBENBRELSTOCKS;

        public double NBENBRELSTOCKS
        {
            get { return _NBENBRELSTOCKS; }
            set { SetValue(ref _NBENBRELSTOCKS, value, "NBENBRELSTOCKS"); }
        }

        /// <summary>
        /// The NMAXPOS limits are stored values only. Nothing here compares any stock member
        /// against them or rejects a value that exceeds a limit.
        /// </summary>
        private double _NMAXPOSBHCUTLIMIT;

        public double NMAXPOSBHCUTLIMIT
        {
            get { return _NMAXPOSBHCUTLIMIT; }
            set { SetValue(ref _NMAXPOSBHCUTLIMIT, value, "NMAXPOSBHCUTLIMIT"); }
        }

        private double _NMAXPOSSTOCKLIMIT;

        public double NMAXPOSSTOCKLIMIT
        {
            get { return _NMAXPOSSTOCKLIMIT; }
            set { SetValue(ref _NMAXPOSSTOCKLIMIT, value, "NMAXPOSSTOCKLIMIT"); }
        }

        private double _NPOASTOCKS;

        public double NPOASTOCKS
        {
            get { return _NPOASTOCKS; }
            set { SetValue(ref _NPOASTOCKS, value, "NPOASTOCKS"); }
        }

        private double _NPOABSTOCKS;

        public double NPOABSTOCKS
        {
            get { return _NPOABSTOCKS; }
            set { SetValue(ref _NPOABSTOCKS, value, "NPOABSTOCKS"); }
        }

        private double _NPOARELSTOCKS;

        public double NPOARELSTOCKS
        {
            get { return _NPOARELSTOCKS; }
            set { SetValue(ref _NPOARELSTOCKS, value, "NPOARELSTOCKS"); }
        }

        private double _NPOABRELSTOCKS;

        public double NPOABRELSTOCKS
        {
            get { return _NPOABRELSTOCKS; }
            set { SetValue(ref _NPOABRELSTOCKS, value, "NPOABRELSTOCKS"); }
        }

        private double _NMFSTOCKS;

        public double NMFSTOCKS
        {
            get { return _NMFSTOCKS; }
            set { SetValue(ref _NMFSTOCKS, value, "NMFSTOCKS"); }
        }

        private double _NMFBSTOCKS;

        public double NMFBSTOCKS
        {
            get { return _NMFBSTOCKS; }
            set { SetValue(ref _NMFBSTOCKS, value, "NMFBSTOCKS"); }
        }

        private double _NMFPOASTOCKS;

        public double NMFPOASTOCKS
        {
            get { return _NMFPOASTOCKS; }
            set { SetValue(ref _NMFPOASTOCKS, value, "NMFPOASTOCKS"); }
        }

        private double _NMFPOABSTOCKS;

        public double NMFPOABSTOCKS
        {
            get { return _NMFPOABSTOCKS; }
            set { SetValue(ref _NMFPOABSTOCKS, value, "NMFPOABSTOCKS"); }
        }

        private double _NMFRELSTOCKS;

        public double NMFRELSTOCKS
        {
            get { return _NMFRELSTOCKS; }
            set { SetValue(ref _NMFRELSTOCKS, value, "NMFRELSTOCKS"); }
        }

        private double _NMFBRELSTOCKS;

        public double NMFBRELSTOCKS
        {
            get { return _NMFBRELSTOCKS; }
            set { SetValue(ref _NMFBRELSTOCKS, value, "NMFBRELSTOCKS"); }
        }

        private double _NMFPOARELSTOCKS;

        public double NMFPOARELSTOCKS
        {
            get { return _NMFPOARELSTOCKS; }
            set { SetValue(ref _NMFPOARELSTOCKS, value, "NMFPOARELSTOCKS"); }
        }

        private double _NMFPOABRELSTOCKS;

        public double NMFPOABRELSTOCKS
        {
            get { return _NMFPOABRELSTOCKS; }
            set { SetValue(ref _NMFPOABRELSTOCKS, value, "NMFPOABRELSTOCKS"); }
        }

        private double _NCOLLSTOCKS;

        public double NCOLLSTOCKS
        {
            get { return _NCOLLSTOCKS; }
            set { SetValue(ref _NCOLLSTOCKS, value, "NCOLLSTOCKS"); }
        }

        private double _NCOLLBSTOCKS;

        public double NCOLLBSTOCKS
        {
            get { return _NCOLLBSTOCKS; }
            set { SetValue(ref _NCOLLBSTOCKS, value, "NCOLLBSTOCKS"); }
        }

        private double _NCOLLRELSTOCKS;

        public double NCOLLRELSTOCKS
        {
            get { return _NCOLLRELSTOCKS; }
            set { SetValue(ref _NCOLLRELSTOCKS, value, "NCOLLRELSTOCKS"); }
        }

        private double _NCOLLBRELSTOCKS;

        public double NCOLLBRELSTOCKS
        {
            get { return _NCOLLBRELSTOCKS; }
            set { SetValue(ref _NCOLLBRELSTOCKS, value, "NCOLLBRELSTOCKS"); }
        }

        /// <summary>
        /// Not recomputed from the stock members above. After any of them changes, this total keeps
        /// its old value until the caller assigns it again.
        /// </summary>
        private double _NTOTALSTOCK;

        public double NTOTALSTOCK
        {
            get { return _NTOTALSTOCK; }
            set { SetValue(ref _NTOTALSTOCK, value, "NTOTALSTOCK"); }
        }

        /// <summary>
        /// Stored apart from NCOLLATERAL, NFREEMARGIN and the other margin figures. No member in
        /// this class adds this into any of them.
        /// </summary>
        private double _NCASHMARGIN;

        public double NCASHMARGIN
        {
            get { return _NCASHMARGIN; }
            set { SetValue(ref _NCASHMARGIN, value, "NCASHMARGIN"); }
        }

        /// <summary>
        /// Defaults to DateTime.MinValue when never set, which is the value a reader sees on a
        /// record whose date was not filled. Nothing requires DMINDATE to be earlier than DMAXDATE.
        /// </summary>
        private DateTime _DMINDATE;

        public DateTime DMINDATE
        {
            get { return _DMINDATE; }
            set { SetValue(ref _DMINDATE, value, "DMINDATE"); }
        }

        private DateTime _DMAXDATE;

        public DateTime DMAXDATE
        {
            get { return _DMAXDATE; }
            set { SetValue(ref _DMAXDATE, value, "DMAXDATE"); }
        }

        /// <summary>
        /// Not derived from DMINDATE and DMAXDATE: for a range ten days long it still holds
        /// whatever was last assigned, not 10. Being a double, it can hold fractional days.
        /// </summary>
        private double _NTOTALDAYS;

        public double NTOTALDAYS
        {
            get { return _NTOTALDAYS; }
            set { SetValue(ref _NTOTALDAYS, value, "NTOTALDAYS"); }
        }

        private double _NBILLMARGIN;

        public double NBILLMARGIN
        {
            get { return _NBILLMARGIN; }
            set { SetValue(ref _NBILLMARGIN, value, "NBILLMARGIN"); }
        }

        private double _NFONOTIONAL;

        public double NFONOTIONAL
        {
            get { return _NFONOTIONAL; }
            set { SetValue(ref _NFONOTIONAL, value, "NFONOTIONAL"); }
        }

        /// <summary>
        /// The net, B and REL margin members that follow are each assigned on their own. None is
        /// computed from a gross exposure or haircut member, so consistency between them depends
        /// entirely on the producer.
        /// </summary>
        private double _NNETMARGIN;

        public double NNETMARGIN
        {
            get { return _NNETMARGIN; }
            set { SetValue(ref _NNETMARGIN, value, "NNETMARGIN"); }
        }

        private double _NNETRELMARGIN;

        public double NNETRELMARGIN
        {
            get { return _NNETRELMARGIN; }
            set { SetValue(ref _NNETRELMARGIN, value, "NNETRELMARGIN"); }
        }

        private double _NGROSSRELEXPOSURE;

        public double NGROSSRELEXPOSURE
        {
            get { return _NGROSSRELEXPOSURE; }
            set { SetValue(ref _NGROSSRELEXPOSURE, value, "NGROSSRELEXPOSURE"); }
        }

        private double _NNETBRELMARGIN;

        public double NNETBRELMARGIN
        {
            get { return _NNETBRELMARGIN; }
            set { SetValue(ref _NNETBRELMARGIN, value, "NNETBRELMARGIN"); }
        }

        private double _NGERELBHAIRCUT;

        public double NGERELBHAIRCUT
        {
            get { return _NGERELBHAIRCUT; }
            set { SetValue(ref _NGERELBHAIRCUT, value, "NGERELBHAIRCUT"); }
        }

        private double _NPERRELMARGIN;

        public double NPERRELMARGIN
        {
            get { return _NPERRELMARGIN; }
            set { SetValue(ref _NPERRELMARGIN, value, "NPERRELMARGIN"); }
        }

        private double _NPERBRELMARGIN;

        public double NPERBRELMARGIN
        {
            get { return _NPERBRELMARGIN; }
            set { SetValue(ref _NPERBRELMARGIN, value, "NPERBRELMARGIN"); }
        }

        private double _NNETBMARGIN;

        public double NNETBMARGIN
        {
            get { return _NNETBMARGIN; }
            set { SetValue(ref _NNETBMARGIN, value, "NNETBMARGIN"); }
        }

        /// <summary>
        /// NNETMARGINSTOCKLIMIT and NNETMARGINSTOCKLIMITBHCUT are separate stored limits. Neither
        /// is applied or compared against any margin or stock value inside this class.
        /// </summary>
        private double _NNETMARGINSTOCKLIMIT;

        public double NNETMARGINSTOCKLIMIT
        {
            get { return _NNETMARGINSTOCKLIMIT; }
            set { SetValue(ref _NNETMARGINSTOCKLIMIT, value, "NNETMARGINSTOCKLIMIT"); }
        }

        private double _NNETMARGINSTOCKLIMITBHCUT;

        public double NNETMARGINSTOCKLIMITBHCUT
        {
            get { return _NNETMARGINSTOCKLIMITBHCUT; }
            set { SetValue(ref _NNETMARGINSTOCKLIMITBHCUT, value, "NNETMARGINSTOCKLIMITBHCUT"); }
        }

        private double _NFOEXPOSURE;

        public double NFOEXPOSURE
        {
            get { return _NFOEXPOSURE; }
            set { SetValue(ref _NFOEXPOSURE, value, "NFOEXPOSURE"); }
        }

        /// <summary>
        /// Not kept equal to NAPPROVEDOSSALES plus NNONAPPROVEDOSSALES, or to the liquid and
        /// non-liquid pair. With approved at 300 and non-approved at 200, this reads 500 only if
        /// the caller also assigned 500.
        /// </summary>
        private double _NOSSALES;

        public double NOSSALES
        {
            get { return _NOSSALES; }
            set { SetValue(ref _NOSSALES, value, "NOSSALES"); }
        }

        /// <summary>
        /// Gross exposure is independent of NFOEXPOSURE, NFDEXPOSURE and NGROSSRELEXPOSURE.
        /// Updating any of those leaves this value unchanged.
        /// </summary>
        private double _NGROSSEXPOSURE;

        public double NGROSSEXPOSURE
        {
            get { return _NGROSSEXPOSURE; }
            set { SetValue(ref _NGROSSEXPOSURE, value, "NGROSSEXPOSURE"); }
        }

        private double _NGEBHAIRCUT;

        public double NGEBHAIRCUT
        {
            get { return _NGEBHAIRCUT; }
            set { SetValue(ref _NGEBHAIRCUT, value, "NGEBHAIRCUT"); }
        }

        /// <summary>
        /// The approved, non-approved, liquid and non-liquid members repeat from here for the POA,
        /// BEN and COLL groups in several variants. Each is a separate double, and none is derived
        /// from the others or from the matching stock members above.
        /// </summary>
        private double _NPOABAPPROVED;

        public double NPOABAPPROVED
        {
            get { return _NPOABAPPROVED; }
            set { SetValue(ref _NPOABAPPROVED, value, "NPOABAPPROVED"); }
        }

        private double _NPOABNONAPPROVED;

        public double NPOABNONAPPROVED
        {
            get { return _NPOABNONAPPROVED; }
            set { SetValue(ref _NPOABNONAPPROVED, value, "NPOABNONAPPROVED"); }
        }

        private double _NPOAAPPROVED;

        public double NPOAAPPROVED
        {
            get { return _NPOAAPPROVED; }
            set { SetValue(ref _NPOAAPPROVED, value, "NPOAAPPROVED"); }
        }

        private double _NPOANONAPPROVED;

        public double NPOANONAPPROVED
        {
            get { return _NPOANONAPPROVED; }
            set { SetValue(ref _NPOANONAPPROVED, value, "NPOANONAPPROVED"); }
        }

        private double _NPOABLIQUID;

        public double NPOABLIQUID
        {
            get { return _NPOABLIQUID; }
            set { SetValue(ref _NPOABLIQUID, value, "NPOABLIQUID"); }
        }

        private double _NPOABNONLIQUID;

        public double NPOABNONLIQUID
        {
            get { return _NPOABNONLIQUID; }
            set { SetValue(ref _NPOABNONLIQUID, value, "NPOABNONLIQUID"); }
        }

        private double _NPOALIQUID;

        public double NPOALIQUID
        {
            get { return _NPOALIQUID; }
            set { SetValue(ref _NPOALIQUID, value, "NPOALIQUID"); }
        }

        private double _NPOANONLIQUID;

        public double NPOANONLIQUID
        {
            get { return _NPOANONLIQUID; }
            set { SetValue(ref _NPOANONLIQUID, value, "NPOANONLIQUID"); }
        }

        private double _NBENBAPPROVED;

        public double NBENBAPPROVED
        {
            get { return _NBENBAPPROVED; }
            set { SetValue(ref _NBENBAPPROVED, value, "NBENBAPPROVED"); }
        }

        private double _NBENBNONAPPROVED;

        public double NBENBNONAPPROVED
        {
            get { return _NBENBNONAPPROVED; }
            set { SetValue(ref _NBENBNONAPPROVED, value, "NBENBNONAPPROVED"); }
        }

        private double _NBENAPPROVED;

        public double NBENAPPROVED
        {
            get { return _NBENAPPROVED; }
            set { SetValue(ref _NBENAPPROVED, value, "NBENAPPROVED"); }
        }

        private double _NBENNONAPPROVED;

        public double NBENNONAPPROVED
        {
            get { return _NBENNONAPPROVED; }
            set { SetValue(ref _NBENNONAPPROVED, value, "NBENNONAPPROVED"); }
        }

        private double _NBENBLIQUID;

        public double NBENBLIQUID
        {
            get { return _NBENBLIQUID; }
            set { SetValue(ref _NBENBLIQUID, value, "NBENBLIQUID"); }
        }

        private double _NBENBNONLIQUID;

        public double NBENBNONLIQUID
        {
            get { return _NBENBNONLIQUID; }
            set { SetValue(ref _NBENBNONLIQUID, value, "NBENBNONLIQUID"); }
        }

        private double _NBENLIQUID;

        public double NBENLIQUID
        {
            get { return _NBENLIQUID; }
            set { SetValue(ref _NBENLIQUID, value, "NBENLIQUID"); }
        }

        private double _NBENNONLIQUID;

        public double NBENNONLIQUID
        {
            get { return _NBENNONLIQUID; }
            set { SetValue(ref _NBENNONLIQUID, value, "NBENNONLIQUID"); }
        }

        /// <summary>
        /// The four OSSALES breakdowns are plain stored values. The approved and non-approved pair
        /// and the liquid and non-liquid pair may each sum to something other than NOSSALES.
        /// </summary>
        private double _NAPPROVEDOSSALES;

        public double NAPPROVEDOSSALES
        {
            get { return _NAPPROVEDOSSALES; }
            set { SetValue(ref _NAPPROVEDOSSALES, value, "NAPPROVEDOSSALES"); }
        }

        private double _NNONAPPROVEDOSSALES;

        public double NNONAPPROVEDOSSALES
        {
            get { return _NNONAPPROVEDOSSALES; }
            set { SetValue(ref _NNONAPPROVEDOSSALES, value, "NNONAPPROVEDOSSALES"); }
        }

        private double _NLIQUIDOSSALES;

        public double NLIQUIDOSSALES
        {
            get { return _NLIQUIDOSSALES; }
            set { SetValue(ref _NLIQUIDOSSALES, value, "NLIQUIDOSSALES"); }
        }

        private double _NNONLIQUIDOSSALES;

        public double NNONLIQUIDOSSALES
        {
            get { return _NNONLIQUIDOSSALES; }
            set { SetValue(ref _NNONLIQUIDOSSALES, value, "NNONLIQUIDOSSALES"); }
        }

        private double _NCOLLBAPPROVED;

        public double NCOLLBAPPROVED
        {
            get { return _NCOLLBAPPROVED; }
            set { SetValue(ref _NCOLLBAPPROVED, value, "NCOLLBAPPROVED"); }
        }

        private double _NCOLLBNONAPPROVED;

        public double NCOLLBNONAPPROVED
        {
            get { return _NCOLLBNONAPPROVED; }
            set { SetValue(ref _NCOLLBNONAPPROVED, value, "NCOLLBNONAPPROVED"); }
        }

        private double _NCOLLAPPROVED;

        public double NCOLLAPPROVED
        {
            get { return _NCOLLAPPROVED; }
            set { SetValue(ref _NCOLLAPPROVED, value, "NCOLLAPPROVED"); }
        }

        private double _NCOLLNONAPPROVED;

        public double NCOLLNONAPPROVED
        {
            get { return _NCOLLNONAPPROVED; }
            set { SetValue(ref _NCOLLNONAPPROVED, value, "NCOLLNONAPPROVED"); }
        }

        private double _NCOLLBLIQUID;

        public double NCOLLBLIQUID
        {
            get { return _NCOLLBLIQUID; }
            set { SetValue(ref _NCOLLBLIQUID, value, "NCOLLBLIQUID"); }
        }

        private double _NCOLLBNONLIQUID;

        public double NCOLLBNONLIQUID
        {
            get { return _NCOLLBNONLIQUID; }
            set { SetValue(ref _NCOLLBNONLIQUID, value, "NCOLLBNONLIQUID"); }
        }

        private double _NCOLLLIQUID;

        public double NCOLLLIQUID
        {
            get { return _NCOLLLIQUID; }
            set { SetValue(ref _NCOLLLIQUID, value, "NCOLLLIQUID"); }
        }

        private double _NCOLLNONLIQUID;

        public double NCOLLNONLIQUID
        {
            get { return _NCOLLNONLIQUID; }
            set { SetValue(ref _NCOLLNONLIQUID, value, "NCOLLNONLIQUID"); }
        }

        /// <summary>
        /// The REL members mirror the block above, with NON placed before REL in the negative
        /// forms, as in NPOABNONRELAPPROVED. Because protobuf-net numbers members alphabetically,
        /// these exact spellings also fix each member's field number, so they cannot be changed
        /// without affecting serialized data.
        /// </summary>
        private double _NPOABRELAPPROVED;

        public double NPOABRELAPPROVED
        {
            get { return _NPOABRELAPPROVED; }
            set { SetValue(ref _NPOABRELAPPROVED, value, "NPOABRELAPPROVED"); }
        }

        private double _NPOABNONRELAPPROVED;

        public double NPOABNONRELAPPROVED
        {
            get { return _NPOABNONRELAPPROVED; }
            set { SetValue(ref _NPOABNONRELAPPROVED, value, "NPOABNONRELAPPROVED"); }
        }

        private double _NPOARELAPPROVED;

        public double NPOARELAPPROVED
        {
            get { return _NPOARELAPPROVED; }
            set { SetValue(ref _NPOARELAPPROVED, value, "NPOARELAPPROVED"); }
        }

        private double _NPOANONRELAPPROVED;

        public double NPOANONRELAPPROVED
        {
            get { return _NPOANONRELAPPROVED; }
            set { SetValue(ref _NPOANONRELAPPROVED, value, "NPOANONRELAPPROVED"); }
        }

        private double _NPOABRELLIQUID;

        public double NPOABRELLIQUID
        {
            get { return _NPOABRELLIQUID; }
            set { SetValue(ref _NPOABRELLIQUID, value, "NPOABRELLIQUID"); }
        }

        private double _NPOABNONRELLIQUID;

        public double NPOABNONRELLIQUID
        {
            get { return _NPOABNONRELLIQUID; }
            set { SetValue(ref _NPOABNONRELLIQUID, value, "NPOABNONRELLIQUID"); }
        }

        private double _NPOARELLIQUID;

        public double NPOARELLIQUID
        {
            get { return _NPOARELLIQUID; }
            set { SetValue(ref _NPOARELLIQUID, value, "NPOARELLIQUID"); }
        }

        private double _NPOANONRELLIQUID;

        public double NPOANONRELLIQUID
        {
            get { return _NPOANONRELLIQUID; }
            set { SetValue(ref _NPOANONRELLIQUID, value, "NPOANONRELLIQUID"); }
        }

        /// <summary>
        /// BEN REL breakdowns follow the same pattern as the POA ones above and share their rule:
        /// independent values with no cross-checks among approved, non-approved, liquid and
        /// non-liquid.
        /// </summary>
        private double _NBENBRELAPPROVED;

        public double NBENBRELAPPROVED
        {
            get { return _NBENBRELAPPROVED; }
            set { SetValue(ref _NBENBRELAPPROVED, value, "NBENBRELAPPROVED"); }
        }

        private double _NBENBNONRELAPPROVED;

        public double NBENBNONRELAPPROVED
        {
            get { return _NBENBNONRELAPPROVED; }
            set { SetValue(ref _NBENBNONRELAPPROVED, value, "NBENBNONRELAPPROVED"); }
        }

        private double _NBENRELAPPROVED;

        public double NBENRELAPPROVED
        {
            get { return _NBENRELAPPROVED; }
            set { SetValue(ref _NBENRELAPPROVED, value, "NBENRELAPPROVED"); }
        }

        private double _NBENNONRELAPPROVED;

        public double NBENNONRELAPPROVED
        {
            get { return _NBENNONRELAPPROVED; }
            set { SetValue(ref _NBENNONRELAPPROVED, value, "NBENNONRELAPPROVED"); }
        }

        private double _NBENBRELLIQUID;

        public double NBENBRELLIQUID
        {
            get { return _NBENBRELLIQUID; }
            set { SetValue(ref _NBENBRELLIQUID, value, "NBENBRELLIQUID"); }
        }

        private double _NBENBNONRELLIQUID;

        public double NBENBNONRELLIQUID
        {
            get { return _NBENBNONRELLIQUID; }
            set { SetValue(ref _NBENBNONRELLIQUID, value, "NBENBNONRELLIQUID"); }
        }

        private double _NBENRELLIQUID;

        public double NBENRELLIQUID
        {
            get { return _NBENRELLIQUID; }
            set { SetValue(ref _NBENRELLIQUID, value, "NBENRELLIQUID"); }
        }

        private double _NBENNONRELLIQUID;

        public double NBENNONRELLIQUID
        {
            get { return _NBENNONRELLIQUID; }
            set { SetValue(ref _NBENNONRELLIQUID, value, "NBENNONRELLIQUID"); }
        }

        /// <summary>
        /// COLL REL breakdowns complete the grid. As with the other groups, nothing here sums them
        /// into NCOLLRELSTOCKS or NCOLLBRELSTOCKS.
        /// </summary>
        private double _NCOLLBRELAPPROVED;

        public double NCOLLBRELAPPROVED
        {
            get { return _NCOLLBRELAPPROVED; }
            set { SetValue(ref _NCOLLBRELAPPROVED, value, "NCOLLBRELAPPROVED"); }
        }

        private double _NCOLLBNONRELAPPROVED;

        public double NCOLLBNONRELAPPROVED
        {
            get { return _NCOLLBNONRELAPPROVED; }
            set { SetValue(ref _NCOLLBNONRELAPPROVED, value, "NCOLLBNONRELAPPROVED"); }
        }

        private double _NCOLLRELAPPROVED;

        public double NCOLLRELAPPROVED
        {
            get { return _NCOLLRELAPPROVED; }
            set { SetValue(ref _NCOLLRELAPPROVED, value, "NCOLLRELAPPROVED"); }
        }

        private double _NCOLLNONRELAPPROVED;

        public double NCOLLNONRELAPPROVED
        {
            get { return _NCOLLNONRELAPPROVED; }
            set { SetValue(ref _NCOLLNONRELAPPROVED, value, "NCOLLNONRELAPPROVED"); }
        }

        private double _NCOLLBRELLIQUID;

        public double NCOLLBRELLIQUID
        {
            get { return _NCOLLBRELLIQUID; }
            set { SetValue(ref _NCOLLBRELLIQUID, value, "NCOLLBRELLIQUID"); }
        }

        private double _NCOLLBNONRELLIQUID;

        public double NCOLLBNONRELLIQUID
        {
            get { return _NCOLLBNONRELLIQUID; }
            set { SetValue(ref _NCOLLBNONRELLIQUID, value, "NCOLLBNONRELLIQUID"); }
        }

        private double _NCOLLRELLIQUID;

        public double NCOLLRELLIQUID
        {
            get { return _NCOLLRELLIQUID; }
            set { SetValue(ref _NCOLLRELLIQUID, value, "NCOLLRELLIQUID"); }
        }

        private double _NCOLLNONRELLIQUID;

        public double NCOLLNONRELLIQUID
        {
            get { return _NCOLLNONRELLIQUID; }
            set { SetValue(ref _NCOLLNONRELLIQUID, value, "NCOLLNONRELLIQUID"); }
        }

        /// <summary>
        /// Percentage-style members such as this one, NPERBMARGIN, NPERRELMARGIN and NPERBRELMARGIN
        /// carry no range check, so values below zero or above one hundred are stored unchanged.
        /// </summary>
        private double _NPERMARGIN;

        public double NPERMARGIN
        {
            get { return _NPERMARGIN; }
            set { SetValue(ref _NPERMARGIN, value, "NPERMARGIN"); }
        }

        /// <summary>
        /// Free text with no fixed set of values; null is kept as null and passed to SetValue like
        /// any other value.
        /// </summary>
        private String _CSCHEMETYPE;

        public String CSCHEMETYPE
        {
            get { return _CSCHEMETYPE; }
            set { SetValue(ref _CSCHEMETYPE, value, "CSCHEMETYPE"); }
        }

        private double _NPERBMARGIN;

        public double NPERBMARGIN
        {
            get { return _NPERBMARGIN; }
            set { SetValue(ref _NPERBMARGIN, value, "NPERBMARGIN"); }
        }

        /// <summary>
        /// NMAXSTOCKPER and NMAXSTOCKBHCUTPER are stored limits only. Neither is applied to any
        /// stock member in this class.
        /// </summary>
        private double _NMAXSTOCKPER;

        public double NMAXSTOCKPER
        {
            get { return _NMAXSTOCKPER; }
            set { SetValue(ref _NMAXSTOCKPER, value, "NMAXSTOCKPER"); }
        }

        private double _NMAXSTOCKBHCUTPER;

        public double NMAXSTOCKBHCUTPER
        {
            get { return _NMAXSTOCKBHCUTPER; }
            set { SetValue(ref _NMAXSTOCKBHCUTPER, value, "NMAXSTOCKBHCUTPER"); }
        }

        /// <summary>
        /// NBHLEVEL and NBHBLEVEL are two independent doubles. Neither bounds nor derives the other
        /// or any haircut member above.
        /// </summary>
        private double _NBHLEVEL;

        public double NBHLEVEL
        {
            get { return _NBHLEVEL; }
            set { SetValue(ref _NBHLEVEL, value, "NBHLEVEL"); }
        }

        private double _NBHBLEVEL;

        public double NBHBLEVEL
        {
            get { return _NBHBLEVEL; }
            set { SetValue(ref _NBHBLEVEL, value, "NBHBLEVEL"); }
        }

        /// <summary>
        /// NTILLDATEBAL and NTILLMARBAL are stored as given. Neither is recomputed from NLEDBAL,
        /// NUNREALIZEDBAL or the margin members.
        /// </summary>
        private double _NTILLDATEBAL;

        public double NTILLDATEBAL
        {
            get { return _NTILLDATEBAL; }
            set { SetValue(ref _NTILLDATEBAL, value, "NTILLDATEBAL"); }
        }

        private double _NTILLMARBAL;

        public double NTILLMARBAL
        {
            get { return _NTILLMARBAL; }
            set { SetValue(ref _NTILLMARBAL, value, "NTILLMARBAL"); }
        }

        /// <summary>
        /// Kept apart from NGROSSEXPOSURE and NFOEXPOSURE. Nothing in this class adds this exposure
        /// into either of them.
        /// </summary>
        private double _NFDEXPOSURE;

        public double NFDEXPOSURE
        {
            get { return _NFDEXPOSURE; }
            set { SetValue(ref _NFDEXPOSURE, value, "NFDEXPOSURE"); }
        }

        /// <summary>
        /// Held as a plain string with no format check, so null, empty or malformed text is stored
        /// and serialized exactly as given.
        /// </summary>
        private String _CTCLIPADDRESS;

        public String CTCLIPADDRESS
        {
            get { return _CTCLIPADDRESS; }
            set { SetValue(ref _CTCLIPADDRESS, value, "CTCLIPADDRESS"); }
        }

        #endregion Model
    }
}
