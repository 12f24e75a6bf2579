/*
 * Holds one flat cash-collateral record shared by several report shapes: a client code, summary
 * totals, valuation lines per scrip, collateral detail and a chain of hierarchy code and name
 * pairs. protobuf-net serializes it through implicit public members. Only CClientCode routes its
 * setter through the base SetValue. Every other property reads and writes its field or
 * auto-property directly, so it gets none of that base handling. A row filled for one report
 * leaves the other reports' members at their defaults: null strings, zero numbers and
 * DateTime.MinValue dates.
 */
using ProtoBuf;


using System;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modCashCollateral : ModelBase<modCashCollateral>
    {
        /// <summary>
        /// The backing field is public, so code that writes _CClientCode directly skips SetValue;
        /// writing CClientCode keeps the base class involved.
        /// </summary>
        public string _CClientCode;
        public string CClientCode
        {
            get
            {
                return _CClientCode;
            }

            set
            {
                // The name is passed as a literal, so renaming the property without updating this
                // string leaves SetValue receiving the old name.
                SetValue(ref _CClientCode, value, "CClientCode");
            }
        }
        #region getCollateralsummary
        /// <summary>
        /// These are summary totals for expired collateral. The setter stores the value as given
        /// with no SetValue call, and nothing in this class computes it from the detail rows.
        /// </summary>
        public double _NExpiredColTotal;
        public double NExpiredColTotal { get { return _NExpiredColTotal; } set { _NExpiredColTotal = value; } }
        public double _NExpiredExtimatedTotal;
        public double NExpiredExtimatedTotal { get { return _NExpiredExtimatedTotal; } set { _NExpiredExtimatedTotal = value; } }
        #endregion
        #region getValuationreport
        /// <summary>
        /// Valuation lines name a scrip by code and name, alongside that scrip's quantity, haircut,
        /// market rate and total collateral value.
        /// </summary>
        public string _CSCRIPCODE;
        public string CSCRIPCODE { get { return _CSCRIPCODE; } set { _CSCRIPCODE = value; } }
        public string _CSCRIPNAME;
        public string CSCRIPNAME { get { return _CSCRIPNAME; } set { _CSCRIPNAME = value; } }

        /// <summary>
        /// NQUANTITY is int while the other amounts are double, so a double source needs an
        /// explicit cast to assign it.
        /// </summary>
        public int _NQUANTITY;
        public int NQUANTITY { get { return _NQUANTITY; } set { _NQUANTITY = value; } }
        public double _NHAIRCUT;
        public double NHAIRCUT { get { return _NHAIRCUT; } set { _NHAIRCUT = value; } }
        public double _NMKTRATE;
        public double NMKTRATE { get { return _NMKTRATE; } set { _NMKTRATE = value; } }
        public double _NTOTCOLLVAL;
        /// <summary>
        /// NTOTCOLLVAL is stored as supplied and is not worked out from NQUANTITY, NMKTRATE and
        /// NHAIRCUT, so those values can disagree if a caller sets them separately.
        /// </summary>
        public double NTOTCOLLVAL { get { return _NTOTCOLLVAL; } set { _NTOTCOLLVAL = value; } }
        #endregion
        /// <summary>
        /// These collateral-detail fields are public, and their properties below only pass values
        /// through, so setting a field or its property has the same effect.
        /// </summary>
        public string _CClientName;
        public string _CFamilyName;
        public string _CBranchCode;
        public string _CTermCode;
        public string _CDealerCode;
        public string _CTeamLeader;
        public string _CIntroducer;
        public string _CRelationship;
        public string _CSubFamily;
        /// <summary>
        /// DateTime is a value type, so an unset date reads as DateTime.MinValue rather than null,
        /// and a missing date can't be told apart from that minimum.
        /// </summary>
        public DateTime _DColRecDate;
        public string _CExchCode;
        public string _CBookType;
        public string _CInstrumentType;
        public string _CInstName;
        public DateTime _DInstDate;
        public double _NCollValue;
        public DateTime _DExpiryDate;
        public string _CIssueBank;
        /// <summary>
        /// NEstValue is kept separately from NCollValue; neither is derived from the other in this
        /// class.
        /// </summary>
        public double _NEstValue;
        public string _Ccollateral;

        public string CClientName
        {
            get
            {
                return _CClientName;
            }

            set
            {
                _CClientName = value;
            }
        }

        /// <summary>
        /// CFamilyName differs from Cfamilyname further down only by letter case. C# treats them as
        /// two members, so a case-insensitive lookup by name would match both.
        /// </summary>
        public string CFamilyName
        {
            get
            {
                return _CFamilyName;
            }

            set
            {
                _CFamilyName = value;
            }
        }

        public string CBranchCode
        {
            get
            {
                return _CBranchCode;
            }

            set
            {
                _CBranchCode = value;
            }
        }

        public string CTermCode
        {
            get
            {
                return _CTermCode;
            }

            set
            {
                _CTermCode = value;
            }
        }

        public string CDealerCode
        {
            get
            {
                return _CDealerCode;
            }

            set
            {
                _CDealerCode = value;
            }
        }

        public string CTeamLeader
        {
            get
            {
                return _CTeamLeader;
            }

            set
            {
                _CTeamLeader = value;
            }
        }

        public string CIntroducer
        {
            get
            {
                return _CIntroducer;
            }

            set
            {
                _CIntroducer = value;
            }
        }

        public string CRelationship
        {
            get
            {
                return _CRelationship;
            }

            set
            {
                _CRelationship = value;
            }
        }

        public string CSubFamily
        {
            get
            {
                return _CSubFamily;
            }

            set
            {
                _CSubFamily = value;
            }
        }

        /// <summary>
        /// Dates pass straight through with no kind or time-zone conversion and keep whatever
        /// DateTimeKind the caller set.
        /// </summary>
        public DateTime DColRecDate
        {
            get
            {
                return _DColRecDate;
            }

            set
            {
                _DColRecDate = value;
            }
        }

        public string CExchCode
        {
            get
            {
                return _CExchCode;
            }

            set
            {
                _CExchCode = value;
            }
        }

        public string CBookType
        {
            get
            {
                return _CBookType;
            }

            set
            {
                _CBookType = value;
            }
        }

        public string CInstrumentType
        {
            get
            {
                return _CInstrumentType;
            }

            set
            {
                _CInstrumentType = value;
            }
        }

        public string CInstName
        {
            get
            {
                return _CInstName;
            }

            set
            {
                _CInstName = value;
            }
        }

        public DateTime DInstDate
        {
            get
            {
                return _DInstDate;
            }

            set
            {
                _DInstDate = value;
            }
        }

        public double NCollValue
        {
            get
            {
                return _NCollValue;
            }

            set
            {
                _NCollValue = value;
            }
        }

        /// <summary>
        /// This class never compares DExpiryDate with the current date, so it does not mark any row
        /// as expired itself.
        /// </summary>
        public DateTime DExpiryDate
        {
            get
            {
                return _DExpiryDate;
            }

            set
            {
                _DExpiryDate = value;
            }
        }

        public string CIssueBank
        {
            get
            {
                return _CIssueBank;
            }

            set
            {
                _CIssueBank = value;
            }
        }

        public double NEstValue
        {
            get
            {
                return _NEstValue;
            }

            set
            {
                _NEstValue = value;
            }
        }

        public string Ccollateral
        {
            get
            {
                return _Ccollateral;
            }

            set
            {
                _Ccollateral = value;
            }
        }

        /// <summary>
        /// The remaining members are auto-properties, mostly in code and name pairs for region,
        /// zone, branch and the management chain; none of them is filled or checked from the codes
        /// above.
        /// </summary>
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
        /// <summary>
        /// Each manager code has its own name property, and nothing keeps a code and its name in
        /// step, so updating one leaves the other unchanged.
        /// </summary>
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
    }
}
