/*
 * Declares two protobuf-serializable data models that hold values only and contain no calculation
 * logic. In GetClientBill, the upper group of properties sets its value through the inherited
 * SetValue. Each setter passes its backing field by reference together with a property-name
 * string. The lower group of auto-properties does not make that call. GetSebiRegJurisdiction mixes
 * both styles in the same way. The two classes share no state, and neither depends on the other
 * being filled first.
 */
using ProtoBuf;
using System;

namespace Model
{
    /// <summary>
    /// ImplicitFields.AllPublic makes protobuf-net serialize public properties and fields without
    /// explicit tags, assigning tag numbers by member name in alphabetical order. Adding, renaming
    /// or removing a public member therefore shifts the tags of members that sort after it, and
    /// data written with the old member set will no longer read back into the same members. The
    /// base type's generic argument is a different type from this class.
    /// </summary>
    [ProtoContractAttribute(ImplicitFields = ImplicitFields.AllPublic)]
    public class GetClientBill : ModelBase<getClientBillZoom>
    {
        /// <summary>
        /// Every setter in this group hands SetValue the field by ref plus a name string. When
        /// copying this pattern for a new property, that string has to be edited along with the
        /// field, because the compiler does not check that it matches the property.
        /// </summary>
        public string CCLIENTNAME
        {
            get { return _CCLIENTNAME; }
            set { base.SetValue(ref _CCLIENTNAME, value, "CCLIENTNAME"); }
        }
        private string _CCLIENTNAME;
        public string CEXCH
        {
            get { return _CEXCH; }
            set { base.SetValue(ref _CEXCH, value, "CEXCH"); }
        }
        private string _CEXCH;
        public string CBOOKTYPE
        {
            get { return _CBOOKTYPE; }
            set { base.SetValue(ref _CBOOKTYPE, value, "CBOOKTYPE"); }
        }
        private string _CBOOKTYPE;
        /// <summary>
        /// Non-nullable double, so an unset value reads as 0 and cannot be told apart from a
        /// genuine zero settlement.
        /// </summary>
        public double NSETTLEMENT
        {
            get { return _NSETTLEMENT; }
            set { base.SetValue(ref _NSETTLEMENT, value, "NSETTLEMENT"); }
        }
        private double _NSETTLEMENT;
        /// <summary>
        /// Nullable, so a missing date stays null, unlike DBILLDATE below.
        /// </summary>
        public DateTime? DCREDITDATE
        {
            get { return _DCREDITDATE; }
            set { base.SetValue(ref _DCREDITDATE, value, "DCREDITDATE"); }
        }
        private DateTime? _DCREDITDATE;
        /// <summary>
        /// Non-nullable DateTime: when nothing is assigned it reads as DateTime.MinValue rather
        /// than null, so callers testing for "no bill date" must compare against that value.
        /// </summary>
        public DateTime DBILLDATE
        {
            get { return _DBILLDATE; }
            set { base.SetValue(ref _DBILLDATE, value, "DBILLDATE"); }
        }
        private DateTime _DBILLDATE;
        /// <summary>
        /// The CR-prefixed amount, quantity and rate are nullable doubles and mirror the
        /// DR-prefixed trio further down. Code reading them needs to handle null, for example with
        /// GetValueOrDefault(), before doing arithmetic.
        /// </summary>
        public double? NCRAMOUNT
        {
            get { return _NCRAMOUNT; }
            set { base.SetValue(ref _NCRAMOUNT, value, "NCRAMOUNT"); }
        }
        private double? _NCRAMOUNT;
        public double? NCRQTY
        {
            get { return _NCRQTY; }
            set { base.SetValue(ref _NCRQTY, value, "NCRQTY"); }
        }
        private double? _NCRQTY;
        public double? NCRRATE
        {
            get { return _NCRRATE; }
            set { base.SetValue(ref _NCRRATE, value, "NCRRATE"); }
        }
        private double? _NCRRATE;
        public string CCRMARKER
        {
            get { return _CCRMARKER; }
            set { base.SetValue(ref _CCRMARKER, value, "CCRMARKER"); }
        }
        private string _CCRMARKER;
        public string CSCRIPCODE
        {
            get { return _CSCRIPCODE; }
            set { base.SetValue(ref _CSCRIPCODE, value, "CSCRIPCODE"); }
        }
        private string _CSCRIPCODE;
        public string CSCRIPNAME
        {
            get { return _CSCRIPNAME; }
            set { base.SetValue(ref _CSCRIPNAME, value, "CSCRIPNAME"); }
        }
        private string _CSCRIPNAME;
        public string PCSCRIPNAME
        {
            get { return _PCSCRIPNAME; }
            set { base.SetValue(ref _PCSCRIPNAME, value, "PCSCRIPNAME"); }
        }
        private string _PCSCRIPNAME;
        public double NMULTIPLY
        {
            get { return _NMULTIPLY; }
            set { base.SetValue(ref _NMULTIPLY, value, "NMULTIPLY"); }
        }
        private double _NMULTIPLY;
        public string COPTIONTYPE
        {
            get { return _COPTIONTYPE; }
            set { base.SetValue(ref _COPTIONTYPE, value, "COPTIONTYPE"); }
        }
        private string _COPTIONTYPE;
        public double NSTRIKPRICE
        {
            get { return _NSTRIKPRICE; }
            set { base.SetValue(ref _NSTRIKPRICE, value, "NSTRIKPRICE"); }
        }
        private double _NSTRIKPRICE;
        public DateTime? DEXPIRYDATE
        {
            get { return _DEXPIRYDATE; }
            set { base.SetValue(ref _DEXPIRYDATE, value, "DEXPIRYDATE"); }
        }
        private DateTime? _DEXPIRYDATE;
        /// <summary>
        /// Paired with NCRAMOUNT. Both sides can be null at once, so a sum of the two propagates
        /// null unless each side is defaulted first.
        /// </summary>
        public double? NDRAMOUNT
        {
            get { return _NDRAMOUNT; }
            set { base.SetValue(ref _NDRAMOUNT, value, "NDRAMOUNT"); }
        }
        private double? _NDRAMOUNT;
        public double? NDRQTY
        {
            get { return _NDRQTY; }
            set { base.SetValue(ref _NDRQTY, value, "NDRQTY"); }
        }
        private double? _NDRQTY;
        public double? NDRRATE
        {
            get { return _NDRRATE; }
            set { base.SetValue(ref _NDRRATE, value, "NDRRATE"); }
        }
        private double? _NDRRATE;
        /// <summary>
        /// Nullable date stored the same way as DCREDITDATE. It is the DR-side counterpart of that
        /// field, so both are read and written the same way.
        /// </summary>
        public DateTime? DDREDITDATE
        {
            get { return _DDREDITDATE; }
            set { base.SetValue(ref _DDREDITDATE, value, "DDREDITDATE"); }
        }
        private DateTime? _DDREDITDATE;
        /// <summary>
        /// The transaction numbers are doubles, not integers. Comparing or formatting them as
        /// identifiers may need a conversion.
        /// </summary>
        public double NCRTRANSNO
        {
            get { return _NCRTRANSNO; }
            set { base.SetValue(ref _NCRTRANSNO, value, "NCRTRANSNO"); }
        }
        private double _NCRTRANSNO;
        public double NDRTRANSNO
        {
            get { return _NDRTRANSNO; }
            set { base.SetValue(ref _NDRTRANSNO, value, "NDRTRANSNO"); }
        }
        private double _NDRTRANSNO;
        public string CBOOKTYPECODE
        {
            get { return _CBOOKTYPECODE; }
            set { base.SetValue(ref _CBOOKTYPECODE, value, "CBOOKTYPECODE"); }
        }
        private string _CBOOKTYPECODE;
        public string CCLIENTCODE
        {
            get { return _CCLIENTCODE; }
            set { base.SetValue(ref _CCLIENTCODE, value, "CCLIENTCODE"); }
        }
        private string _CCLIENTCODE;
        /// <summary>
        /// NCRINCL and NDRINCL are doubles, while the NCRNOTINCL and NDRNOTINCL members below are
        /// strings. Values moved between the two pairs need explicit parsing or formatting.
        /// </summary>
        public double NCRINCL
        {
            get { return _NCRINCL; }
            set { base.SetValue(ref _NCRINCL, value, "NCRINCL"); }
        }
        private double _NCRINCL;
        public double NDRINCL
        {
            get { return _NDRINCL; }
            set { base.SetValue(ref _NDRINCL, value, "NDRINCL"); }
        }
        private double _NDRINCL;
        /// <summary>
        /// Typed as string despite the N prefix that the other numeric members use. Assigning a
        /// number here requires converting it to text first.
        /// </summary>
        public string NCRNOTINCL
        {
            get { return _NCRNOTINCL; }
            set { base.SetValue(ref _NCRNOTINCL, value, "NCRNOTINCL"); }
        }
        private string _NCRNOTINCL;
        public string NDRNOTINCL
        {
            get { return _NDRNOTINCL; }
            set { base.SetValue(ref _NDRNOTINCL, value, "NDRNOTINCL"); }
        }
        private string _NDRNOTINCL;
        public double NCRBROK
        {
            get { return _NCRBROK; }
            set { base.SetValue(ref _NCRBROK, value, "NCRBROK"); }
        }
        private double _NCRBROK;
        public double NDRBROK
        {
            get { return _NDRBROK; }
            set { base.SetValue(ref _NDRBROK, value, "NDRBROK"); }
        }
        private double _NDRBROK;
        public string CDRMARKER
        {
            get { return _CDRMARKER; }
            set { base.SetValue(ref _CDRMARKER, value, "CDRMARKER"); }
        }

        private string _CDRMARKER;
        /// <summary>
        /// The backing fields from here through _NSPECPROLOSS are public rather than private. Under
        /// AllPublic, protobuf-net picks them up as members in their own right, separate from their
        /// properties.
        /// </summary>
        public string CBUYINDICATOR
        {
            get { return _CBUYINDICATOR; }
            set { base.SetValue(ref _CBUYINDICATOR, value, "CBUYINDICATOR"); }
        }
        public string _CBUYINDICATOR;
        public string CSELLINDICATOR
        {
            get { return _CSELLINDICATOR; }
            set { base.SetValue(ref _CSELLINDICATOR, value, "CSELLINDICATOR"); }
        }
        public string _CSELLINDICATOR;
        /// <summary>
        /// Numeric codes in this block are doubles with a default of 0. A zero read back cannot
        /// show whether the value was ever set.
        /// </summary>
        public double NPRODUCTCODE
        {
            get { return _NPRODUCTCODE; }
            set { base.SetValue(ref _NPRODUCTCODE, value, "NPRODUCTCODE"); }
        }
        public double _NPRODUCTCODE;
        public double NSELLMARKET
        {
            get { return _NSELLMARKET; }
            set { base.SetValue(ref _NSELLMARKET, value, "NSELLMARKET"); }
        }
        public double _NSELLMARKET;
        public double NBUYMARKET
        {
            get { return _NBUYMARKET; }
            set { base.SetValue(ref _NBUYMARKET, value, "NBUYMARKET"); }
        }
        public double _NBUYMARKET;
        public double NSELLDELQTY
        {
            get { return _NSELLDELQTY; }
            set { base.SetValue(ref _NSELLDELQTY, value, "NSELLDELQTY"); }
        }
        public double _NSELLDELQTY;
        public double NBUYDELQTY
        {
            get { return _NBUYDELQTY; }
            set { base.SetValue(ref _NBUYDELQTY, value, "NBUYDELQTY"); }
        }
        public double _NBUYDELQTY;
        public double NSPECPROLOSS
        {
            get { return _NSPECPROLOSS; }
            set { base.SetValue(ref _NSPECPROLOSS, value, "NSPECPROLOSS"); }
        }
        public double _NSPECPROLOSS;
        /// <summary>
        /// From here on the members are auto-properties. Assigning them never calls SetValue, so
        /// whatever the base class does inside SetValue does not happen for these values.
        /// </summary>
        public string Ctermcode { get; set; }
        public string Cfamily { get; set; }
        public string Cbranchcode { get; set; }
        public string Csubfamily { get; set; }
        public string Cdealercode { get; set; }
        public string Cteamleader { get; set; }
        public string Cintroducercode { get; set; }
        public string Crelationshipcode { get; set; }
        public string Cregioncode { get; set; }
        public string Cregionname { get; set; }
        public string Czonalcode { get; set; }
        public string Czonalname { get; set; }
        public string Cbranchname { get; set; }
        public string Cfamilyname { get; set; }
        public string Csubfamilyname { get; set; }
        public string Cdealername { get; set; }
        public string Cteamleadername { get; set; }
        public string Cintroducername { get; set; }
        public string Crelationshipname { get; set; }
        public string Cnationalheadcode { get; set; }
        public string Cnationalheadname { get; set; }
        public string Cregionalheadcode { get; set; }
        public string Cregionalheadname { get; set; }
        public string Cregionalmanagercode { get; set; }
        public string Cregionalmanagername { get; set; }
        public string Careamanagercode { get; set; }
        public string Careamanagername { get; set; }
        public string Cbranchmanagercode { get; set; }
        public string Cbranchmanagername { get; set; }
        public string Cclusterheadcode { get; set; }
        public string Cclusterheadname { get; set; }
        public string Cteammanagercode { get; set; }
        public string Cteammanagername { get; set; }
        /// <summary>
        /// Bill number is plain text. The bill date next to it is a nullable DateTime here, whereas
        /// GetSebiRegJurisdiction stores its CBillDate as a string, so copying between the two
        /// classes needs a format or parse step.
        /// </summary>
        public string CBillnumber { get; set; }
        public DateTime? CBillDate { get; set; }
        /// <summary>
        /// Non-nullable double that defaults to 0 when not populated.
        /// </summary>
        public double NLedgerBalance { get; set; }
        public string CBranchAddress1 { get; set; }
        public string CBranchAddress2 { get; set; }
        public string CBranchAddress3 { get; set; }
        public string CBranchName { get; set; }
        public string CAddress1 { get; set; }
        public string CAddress2 { get; set; }
        public string City { get; set; }

    }

    /// <summary>
    /// Passes its own type as the generic argument to ModelBase, unlike GetClientBill. It uses the
    /// same AllPublic implicit-tag rule, so the member-naming caution above applies here too.
    /// </summary>
    [ProtoContractAttribute(ImplicitFields = ImplicitFields.AllPublic)]
    public class GetSebiRegJurisdiction : ModelBase< GetSebiRegJurisdiction>
    {
        /// <summary>
        /// These two auto-properties bypass SetValue, while the registration, jurisdiction and bill
        /// members below go through it.
        /// </summary>
        public string CCINNUMBER { get; set; }
        public string CLEARINGNO { get; set; }
        /// <summary>
        /// The property name is CEXCHCODE but the backing field is _CEXCH. The string handed to
        /// SetValue is "CEXCHCODE", so it follows the property name, not the field name.
        /// </summary>
        public string CEXCHCODE
        {
            get { return _CEXCH; }
            set { base.SetValue(ref _CEXCH, value, "CEXCHCODE"); }
        }
        private string _CEXCH;
        public string CSEBIREGNO
        {
            get { return _CSEBIREGNO; }
            set { base.SetValue(ref _CSEBIREGNO, value, "CSEBIREGNO"); }
        }
        private string _CSEBIREGNO;
        public string JURIDICATION
        {
            get { return _JURIDICATION; }
            set { base.SetValue(ref _JURIDICATION, value, "JURIDICATION"); }
        }
        private string _JURIDICATION;
        public string PANGIR
        {
            get { return _PANGIR; }
            set { base.SetValue(ref _PANGIR, value, "PANGIR"); }
        }
        private string _PANGIR;
        public string CBillnumber
        {
            get { return _CBillnumber; }
            set { base.SetValue(ref _CBillnumber,value, "CBillnumber"); }
        }
        private string _CBillnumber;
        /// <summary>
        /// Held as a string, so no date validation or parsing happens on assignment. Whatever text
        /// is set is stored and serialized as given.
        /// </summary>
        public string CBillDate
        {
            get { return _CBillDate; }
            set { base.SetValue(ref _CBillDate, value, "CBillDate"); }
        }
        private string _CBillDate;
        /// <summary>
        /// Integer auto-property that defaults to 0 and is assigned directly without SetValue.
        /// </summary>
        public int NPrintLedgerBalance { get; set; }

    }

}
