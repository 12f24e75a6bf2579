/*
 * Carries one record of margin data for a client and scrip, plus a set of C-prefixed code and name
 * strings, as a protobuf-net contract. Every property just stores and returns its private field,
 * so the class computes nothing. The difference and total columns hold whatever the code that
 * fills the record assigns. ImplicitFields.AllPublic numbers the public properties in alphabetical
 * order of their names. Inserting or renaming one shifts the numbers of those after it and breaks
 * reading data serialized before the change.
 */
using ProtoBuf;
namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class ClientSpanMarginEntity
    {
        /// <summary>
        /// Only the public properties are serialized; these private fields are never seen by
        /// protobuf-net directly.
        /// </summary>
        private string _ClientCode;
        private string _ClientName;
        private string _ScripCode;
        private string _ScripName;
        private string _TermCode;
        private string _BrCode;
        private string _Family;
        private string _SubCode;
        private string _SubFamily;
        private string _DealerCode;
        private string _TeamLeader;
        private string _IntroCode;
        private string _RelationCode;
        /// <summary>
        /// The three int fields default to 0; protobuf-net does not write a zero, and reading it
        /// back still gives 0, so an unset value and an explicit 0 look the same.
        /// </summary>
        private int _ProductCode;
        private int _Multiplier;
        private string _ExchangeName;
        private string _BookType;
        private string _BookTypeCode;
        private int _Settlement;
        private string _FOCode;
        private string _FOUnderlying;
        /// <summary>
        /// Margins come in triples of previous, current and difference for span, MVM and total,
        /// stored as decimal so sums over many records stay exact in base ten.
        /// </summary>
        private decimal _PrevSpan;
        private decimal _SpanMargin;
        private decimal _SpanDiff;
        private decimal _PrevMVM;
        private decimal _MVMMargin;
        private decimal _MVMDiff;
        private decimal _PrevTotal;
        private decimal _TotalMargin;
        private decimal _TotalDiff;
        private string _Cfamilyname;
        private string _Csubfamilyname;
        private string _Cdealername;
        private string _Cteamleadername;
        private string _Cintroducername;
        private string _Crelationshipname;
        private string _Cnationalheadcode;
        private string _Cnationalheadname;
        private string _Cregionalheadcode;
        private string _Cregionalheadname;
        private string _Cregionalmanagercode;
        private string _Cregionalmanagername;
        private string _Careamanagercode;
        private string _Careamanagername;
        private string _Cbranchmanagercode;
        private string _Cbranchmanagername;
        private string _Cclusterheadcode;
        private string _Cclusterheadname;
        private string _Cteammanagercode;
        private string _Cteammanagername;
        private string _Crocode;
        private string _Croname;
        private string _Czocode;
        private string _Czoname;
        private string _Cbranchname;
        /// <summary>
        /// No property validates its value, so null, empty or padded codes are kept exactly as
        /// assigned and reach the serialized form unchanged.
        /// </summary>
        public string ClientCode { get { return _ClientCode; } set { _ClientCode = value; } }
        public string ClientName { get { return _ClientName; } set { _ClientName = value; } }
        public string ScripCode { get { return _ScripCode; } set { _ScripCode = value; } }
        public string ScripName { get { return _ScripName; } set { _ScripName = value; } }
        public string TermCode { get { return _TermCode; } set { _TermCode = value; } }
        public string BrCode { get { return _BrCode; } set { _BrCode = value; } }
        public string Family { get { return _Family; } set { _Family = value; } }
        public string SubCode { get { return _SubCode; } set { _SubCode = value; } }
        public string SubFamily { get { return _SubFamily; } set { _SubFamily = value; } }
        public string DealerCode { get { return _DealerCode; } set { _DealerCode = value; } }
        public string TeamLeader { get { return _TeamLeader; } set { _TeamLeader = value; } }
        public string IntroCode { get { return _IntroCode; } set { _IntroCode = value; } }
        public string RelationCode { get { return _RelationCode; } set { _RelationCode = value; } }
        public int ProductCode { get { return _ProductCode; } set { _ProductCode = value; } }
        /// <summary>
        /// Multiplier is stored as given; nothing in this class applies it to any margin value.
        /// </summary>
        public int Multiplier { get { return _Multiplier; } set { _Multiplier = value; } }
        public string ExchangeName { get { return _ExchangeName; } set { _ExchangeName = value; } }
        public string BookType { get { return _BookType; } set { _BookType = value; } }
        public string BookTypeCode { get { return _BookTypeCode; } set { _BookTypeCode = value; } }
        public int Settlement { get { return _Settlement; } set { _Settlement = value; } }
        public string FOCode { get { return _FOCode; } set { _FOCode = value; } }
        public string FOUnderlying { get { return _FOUnderlying; } set { _FOUnderlying = value; } }
        /// <summary>
        /// PrevSpan, SpanMargin and SpanDiff are not tied together: with PrevSpan 100 and
        /// SpanMargin 120, SpanDiff holds 20 only if the filling code wrote 20, and changing either
        /// input later leaves it as it was.
        /// </summary>
        public decimal PrevSpan { get { return _PrevSpan; } set { _PrevSpan = value; } }
        public decimal SpanMargin { get { return _SpanMargin; } set { _SpanMargin = value; } }
        public decimal SpanDiff { get { return _SpanDiff; } set { _SpanDiff = value; } }
        /// <summary>
        /// The MVM triple follows the same rule, each value set on its own.
        /// </summary>
        public decimal PrevMVM { get { return _PrevMVM; } set { _PrevMVM = value; } }
        public decimal MVMMargin { get { return _MVMMargin; } set { _MVMMargin = value; } }
        public decimal MVMDiff { get { return _MVMDiff; } set { _MVMDiff = value; } }
        /// <summary>
        /// TotalMargin is likewise not derived from SpanMargin and MVMMargin, so a later change to
        /// either does not update it.
        /// </summary>
        public decimal PrevTotal { get { return _PrevTotal; } set { _PrevTotal = value; } }
        public decimal TotalMargin { get { return _TotalMargin; } set { _TotalMargin = value; } }
        public decimal TotalDiff { get { return _TotalDiff; } set { _TotalDiff = value; } }
        /// <summary>
        /// The remaining C-prefixed members are plain strings; a null one is left out of the
        /// serialized form and reads back as null.
        /// </summary>
        public string Cfamilyname { get { return _Cfamilyname; } set { _Cfamilyname = value; } }
        public string Csubfamilyname { get { return _Csubfamilyname; } set { _Csubfamilyname = value; } }
        public string Cdealername { get { return _Cdealername; } set { _Cdealername = value; } }
        public string Cteamleadername { get { return _Cteamleadername; } set { _Cteamleadername = value; } }
        public string Cintroducername { get { return _Cintroducername; } set { _Cintroducername = value; } }
        public string Crelationshipname { get { return _Crelationshipname; } set { _Crelationshipname = value; } }
        /// <summary>
        /// Codes and names sit in separate properties with no link between them, so updating a code
        /// does not change its paired name.
        /// </summary>
        public string Cnationalheadcode { get { return _Cnationalheadcode; } set { _Cnationalheadcode = value; } }
        public string Cnationalheadname { get { return _Cnationalheadname; } set { _Cnationalheadname = value; } }
        public string Cregionalheadcode { get { return _Cregionalheadcode; } set { _Cregionalheadcode = value; } }
        public string Cregionalheadname { get { return _Cregionalheadname; } set { _Cregionalheadname = value; } }
        public string Cregionalmanagercode { get { return _Cregionalmanagercode; } set { _Cregionalmanagercode = value; } }
        public string Cregionalmanagername { get { return _Cregionalmanagername; } set { _Cregionalmanagername = value; } }
        public string Careamanagercode { get { return _Careamanagercode; } set { _Careamanagercode = value; } }
        public string Careamanagername { get { return _Careamanagername; } set { _Careamanagername = value; } }
        public string Cbranchmanagercode { get { return _Cbranchmanagercode; } set { _Cbranchmanagercode = value; } }
        public string Cbranchmanagername { get { return _Cbranchmanagername; } set { _Cbranchmanagername = value; } }
        public string Cclusterheadcode { get { return _Cclusterheadcode; } set { _Cclusterheadcode = value; } }
        public string Cclusterheadname { get { return _Cclusterheadname; } set { _Cclusterheadname = value; } }
        public string Cteammanagercode { get { return _Cteammanagercode; } set { _Cteammanagercode = value; } }
        public string Cteammanagername { get { return _Cteammanagername; } set { _Cteammanagername = value; } }
        public string Crocode { get { return _Crocode; } set { _Crocode = value; } }
        public string Croname { get { return _Croname; } set { _Croname = value; } }
        public string Czocode { get { return _Czocode; } set { _Czocode = value; } }
        public string Czoname { get { return _Czoname; } set { _Czoname = value; } }
        /// <summary>
        /// Cbranchname is separate from BrCode; setting one leaves the other unchanged.
        /// </summary>
        public string Cbranchname { get { return _Cbranchname; } set { _Cbranchname = value; } }
    }
}
