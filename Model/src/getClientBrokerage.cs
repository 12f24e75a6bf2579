/*
 * Carries one row of client brokerage data: account, branch and family identifiers, a set of code
 * and name pairs for dealers, team leaders, managers and heads, and double amounts for brokerage
 * and refunds by segment. Every property is a plain wrapper over its backing field with no
 * validation, derived values or change notification, so totals such as BalanceBrok or InclTax hold
 * whatever the caller assigns rather than being computed from the other amounts. The ProtoContract
 * lets protobuf-net serialize all public properties, and the class also inherits from ModelBase
 * closed over its own type.
 */
using ProtoBuf;
using System;

namespace Model
{
    /// <summary>
    /// Implicit public numbering follows member names, so inserting a property can renumber the
    /// ones that sort after it and make previously serialized rows load into the wrong members;
    /// keep the set of public members identical on both ends.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class getClientBrokerage : ModelBase<getClientBrokerage>
    {
        /// <summary>
        /// String properties accept null and start as null when never assigned, so an unset
        /// AccountCode is null rather than empty.
        /// </summary>
        string _AccountCode;
        public string AccountCode
        {
            get { return _AccountCode; }
            set { _AccountCode = value; }
        }
        string _AccountName;
        public string AccountName
        {
            get { return _AccountName; }
            set { _AccountName = value; }
        }
        string _BranchCode;
        public string BranchCode
        {
            get { return _BranchCode; }
            set { _BranchCode = value; }
        }
        /// <summary>
        /// Amounts are doubles, so sums over many rows can pick up binary rounding, for example 0.1
        /// plus 0.2 gives 0.30000000000000004; round when displaying or comparing.
        /// </summary>
        double _Brokerage;
        public double Brokerage
        {
            get { return _Brokerage; }
            set { _Brokerage = value; }
        }
        double _NorBrok;
        public double NorBrok
        {
            get { return _NorBrok; }
            set { _NorBrok = value; }
        }
        /// <summary>
        /// Each segment keeps a brokerage amount and a matching refund amount as separate fields
        /// (NorBrok with Nnorrefund, DelBrok with Ndelrefund, FutBrok with Nfutrefund, OptBrok with
        /// Noptrefund); nothing here keeps them consistent with Refund or Brokerage.
        /// </summary>
        double _Nnorrefund;
        public double Nnorrefund
        {
            get { return _Nnorrefund; }
            set { _Nnorrefund = value; }
        }
        double _DelBrok;
        public double DelBrok
        {
            get { return _DelBrok; }
            set { _DelBrok = value; }
        }
        double _Ndelrefund;
        public double Ndelrefund
        {
            get { return _Ndelrefund; }
            set { _Ndelrefund = value; }
        }
        double _FutBrok;
        public double FutBrok
        {
            get { return _FutBrok; }
            set { _FutBrok = value; }
        }
        double _Nfutrefund;
        public double Nfutrefund
        {
            get { return _Nfutrefund; }
            set { _Nfutrefund = value; }
        }
        double _OptBrok;
        public double OptBrok
        {
            get { return _OptBrok; }
            set { _OptBrok = value; }
        }
        double _Noptrefund;
        public double Noptrefund
        {
            get { return _Noptrefund; }
            set { _Noptrefund = value; }
        }
        /// <summary>
        /// Refund, BalanceBrok and InclTax are independent stored values; the class never
        /// recomputes them when the segment amounts change.
        /// </summary>
        double _Refund;
        public double Refund
        {
            get { return _Refund; }
            set { _Refund = value; }
        }
        double _BalanceBrok;
        public double BalanceBrok
        {
            get { return _BalanceBrok; }
            set { _BalanceBrok = value; }
        }
        double _InclTax;
        public double InclTax
        {
            get { return _InclTax; }
            set { _InclTax = value; }
        }
        double _BdBrok;
        public double BdBrok
        {
            get { return _BdBrok; }
            set { _BdBrok = value; }
        }
        /// <summary>
        /// Family and sub-family codes pair with the Cfamilyname and Csubfamilyname properties
        /// further down; the class does not look up or check one against the other.
        /// </summary>
        string _FamilyCode;
        public string FamilyCode
        {
            get { return _FamilyCode; }
            set { _FamilyCode = value; }
        }
        string _SubCode;
        public string SubCode
        {
            get { return _SubCode; }
            set { _SubCode = value; }
        }
        string _SubFamily;
        public string SubFamily
        {
            get { return _SubFamily; }
            set { _SubFamily = value; }
        }
        string _CtermCode;
        public string CtermCode
        {
            get { return _CtermCode; }
            set { _CtermCode = value; }
        }
        string _CDealerCode;
        public string CDealerCode
        {
            get { return _CDealerCode; }
            set { _CDealerCode = value; }
        }
        string _Teamleadercode;
        public string Teamleadercode
        {
            get { return _Teamleadercode; }
            set { _Teamleadercode = value; }
        }
        string _IntroCode;
        public string IntroCode
        {
            get { return _IntroCode; }
            set { _IntroCode = value; }
        }
        string _RelationshipCode;
        public string RelationshipCode
        {
            get { return _RelationshipCode; }
            set { _RelationshipCode = value; }
        }
        /// <summary>
        /// Albmbrok and Albmdel default to 0 when never set, so an unset amount cannot be told
        /// apart from a real zero.
        /// </summary>
        double _Albmbrok;
        public double Albmbrok
        {
            get { return _Albmbrok; }
            set { _Albmbrok = value; }
        }
        double _Albmdel;
        public double Albmdel
        {
            get { return _Albmdel; }
            set { _Albmdel = value; }
        }
        string _STerminal;
        public string STerminal
        {
            get { return _STerminal; }
            set { _STerminal = value; }
        }
        string _ExchCode;
        public string ExchCode
        {
            get { return _ExchCode; }
            set { _ExchCode = value; }
        }
        string _Egroup;
        public string Egroup
        {
            get { return _Egroup; }
            set { _Egroup = value; }
        }
        /// <summary>
        /// NVallan is an int, unlike the double amounts, so it holds no fractions and defaults to
        /// 0.
        /// </summary>
        int _NVallan;
        public int NVallan
        {
            get { return _NVallan; }
            set { _NVallan = value; }
        }
        string _BookType;
        public string BookType
        {
            get { return _BookType; }
            set { _BookType = value; }
        }
        string _Cfamilyname;
        public string Cfamilyname
        {
            get { return _Cfamilyname; }
            set { _Cfamilyname = value; }
        }
        string _Csubfamilyname;
        public string Csubfamilyname
        {
            get { return _Csubfamilyname; }
            set { _Csubfamilyname = value; }
        }
        /// <summary>
        /// Each hierarchy level is stored as a code property and a name property set independently,
        /// so a code can be present with a null name or the other way round.
        /// </summary>
        string _Cdealername;
        public string Cdealername
        {
            get { return _Cdealername; }
            set { _Cdealername = value; }
        }
        string _Cteamleadername;
        public string Cteamleadername
        {
            get { return _Cteamleadername; }
            set { _Cteamleadername = value; }
        }
        string _Cintroducername;
        public string Cintroducername
        {
            get { return _Cintroducername; }
            set { _Cintroducername = value; }
        }
        string _Crelationshipname;
        public string Crelationshipname
        {
            get { return _Crelationshipname; }
            set { _Crelationshipname = value; }
        }
        /// <summary>
        /// The levels from national head down to team manager follow the same code plus name
        /// pattern, with no link between levels in this class.
        /// </summary>
        string _Cnationalheadcode;
        public string Cnationalheadcode
        {
            get { return _Cnationalheadcode; }
            set { _Cnationalheadcode = value; }
        }
        string _Cnationalheadname;
        public string Cnationalheadname
        {
            get { return _Cnationalheadname; }
            set { _Cnationalheadname = value; }
        }
        string _Cregionalheadcode;
        public string Cregionalheadcode
        {
            get { return _Cregionalheadcode; }
            set { _Cregionalheadcode = value; }
        }
        string _Cregionalheadname;
        public string Cregionalheadname
        {
            get { return _Cregionalheadname; }
            set { _Cregionalheadname = value; }
        }
        string _Cregionalmanagercode;
        public string Cregionalmanagercode
        {
            get { return _Cregionalmanagercode; }
            set { _Cregionalmanagercode = value; }
        }
        string _Cregionalmanagername;
        public string Cregionalmanagername
        {
            get { return _Cregionalmanagername; }
            set { _Cregionalmanagername = value; }
        }
        string _Careamanagercode;
        public string Careamanagercode
        {
            get { return _Careamanagercode; }
            set { _Careamanagercode = value; }
        }
        string _Careamanagername;
        public string Careamanagername
        {
            get { return _Careamanagername; }
            set { _Careamanagername = value; }
        }
        string _Cbranchmanagercode;
        public string Cbranchmanagercode
        {
            get { return _Cbranchmanagercode; }
            set { _Cbranchmanagercode = value; }
        }
        string _Cbranchmanagername;
        public string Cbranchmanagername
        {
            get { return _Cbranchmanagername; }
            set { _Cbranchmanagername = value; }
        }
        string _Cclusterheadcode;
        public string Cclusterheadcode
        {
            get { return _Cclusterheadcode; }
            set { _Cclusterheadcode = value; }
        }
        string _Cclusterheadname;
        public string Cclusterheadname
        {
            get { return _Cclusterheadname; }
            set { _Cclusterheadname = value; }
        }
        string _Cteammanagercode;
        public string Cteammanagercode
        {
            get { return _Cteammanagercode; }
            set { _Cteammanagercode = value; }
        }
        string _Cteammanagername;
        public string Cteammanagername
        {
            get { return _Cteammanagername; }
            set { _Cteammanagername = value; }
        }
        /// <summary>
        /// TxnDate is a value type, so it can never be null and reads as DateTime.MinValue when
        /// never assigned; code filtering by date should treat that default as no date rather than
        /// a real transaction.
        /// </summary>
        DateTime _TxnDate;
        public DateTime TxnDate
        {
            get { return _TxnDate; }
            set { _TxnDate = value; }
        }
        /// <summary>
        /// Region, zonal and branch values again come as separate code and name strings with no
        /// check that they match.
        /// </summary>
        string _RegionCode;
        public string RegionCode
        {
            get { return _RegionCode; }
            set { _RegionCode = value; }
        }
        string _RegionName;
        public string RegionName
        {
            get { return _RegionName; }
            set { _RegionName = value; }
        }
        string _ZonalCode;
        public string ZonalCode
        {
            get { return _ZonalCode; }
            set { _ZonalCode = value; }
        }
        string _ZonalName;
        public string ZonalName
        {
            get { return _ZonalName; }
            set { _ZonalName = value; }
        }
        string _BranchName;
        public string BranchName
        {
            get { return _BranchName; }
            set { _BranchName = value; }
        }
        /// <summary>
        /// CexchLevel is declared last, but implicit field numbers follow name order, not
        /// declaration order, so its place in the class does not decide its wire position.
        /// </summary>
        string _CexchLevel;
        public string CexchLevel
        {
            get { return _CexchLevel; }
            set { _CexchLevel = value; }
        }

    }
}
