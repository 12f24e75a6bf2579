/*
 * Holds one row of account data as typed properties: CODE and ACCTNAME, opening, movement and net
 * amounts, three per-day DR and CR totals, finaldr and finalcr, DrCrCombine, and branch, family,
 * dealer, zone and hierarchy codes with names. The properties declared with backing fields read
 * those fields directly and write them only through the base class's SetValue, passing the
 * property name as a string. The trailing auto-properties store values directly and do not call
 * SetValue. No member derives one amount from another, so every figure holds exactly what the
 * caller set.
 */
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.Contracts;
using ProtoBuf;

namespace Model
{
    /// <summary>
    /// With ImplicitFields.AllPublic, protobuf-net numbers public members by the alphabetical order
    /// of their names. Adding, removing or renaming a public property here can therefore shift the
    /// tags of others and stop older serialized data from reading back correctly.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class FinancialSummarySC : ModelBase<FinancialSummarySC>
    {
        /// <summary>
        /// These are the backing fields for the SetValue-based properties below. Each one is read
        /// directly by its getter and changed only by handing it by ref to SetValue in its setter.
        /// </summary>
        private string _CODE;
        private string _ACCTNAME;
        private double _OPENDR;
        private double _OPENCR;
        private double _DRAMOUNT;
        private double _CRAMOUNT;
        private double _DRNETFIG;
        private double _CRNETFIG;
        private string _CBRANCHCODE;
        private string _CBRANCHNAME;
        private string _CFAMILYCODE;
        private string _CTERMCODE;
        private string _CSUBFAMILY;
        private string _CDEALERCODE;
        private string _CTEAMLEADER;
        private string _CROCODE;
        private string _CRONAME;
        private string _CZOCODE;
        private string _CZONAME;
        private string _CINTRODUCERCODE;
        private string _CRELATIONSHIPCODE;
        private double _DAY1TOTALDR;
        private double _DAY2TOTALDR;
        private double _DAY3TOTALDR;
        private double _DAY1TOTALCR;
        private double _DAY2TOTALCR;
        private double _DAY3TOTALCR;
        private double _finaldr;
        private double _finalcr;
        private string _DrCrCombine;
        private string _CMobileNo;

        /// <summary>
        /// Each setter passes a name string that must match its property name exactly, including
        /// the lower case of finaldr and finalcr. Only the string ties the call to the property, so
        /// a rename must also update that string.
        /// </summary>
        public string CODE { get { return _CODE; } set { SetValue(ref _CODE, value, "CODE"); } }
        public string ACCTNAME { get { return _ACCTNAME; } set { SetValue(ref _ACCTNAME, value, "ACCTNAME"); } }
        public double OPENDR { get { return _OPENDR; } set { SetValue(ref _OPENDR, value, "OPENDR"); } }
        public double OPENCR { get { return _OPENCR; } set { SetValue(ref _OPENCR, value, "OPENCR"); } }
        public double DRAMOUNT { get { return _DRAMOUNT; } set { SetValue(ref _DRAMOUNT, value, "DRAMOUNT"); } }
        public double CRAMOUNT { get { return _CRAMOUNT; } set { SetValue(ref _CRAMOUNT, value, "CRAMOUNT"); } }
        public double DRNETFIG { get { return _DRNETFIG; } set { SetValue(ref _DRNETFIG, value, "DRNETFIG"); } }
        public double CRNETFIG { get { return _CRNETFIG; } set { SetValue(ref _CRNETFIG, value, "CRNETFIG"); } }
        public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, "CBRANCHCODE"); } }
        public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, "CBRANCHNAME"); } }
        public string CFAMILYCODE { get { return _CFAMILYCODE; } set { SetValue(ref _CFAMILYCODE, value, "CFAMILYCODE"); } }
        public string CTERMCODE { get { return _CTERMCODE; } set { SetValue(ref _CTERMCODE, value, "CTERMCODE"); } }
        public string CSUBFAMILY { get { return _CSUBFAMILY; } set { SetValue(ref _CSUBFAMILY, value, "CSUBFAMILY"); } }
        public string CDEALERCODE { get { return _CDEALERCODE; } set { SetValue(ref _CDEALERCODE, value, "CDEALERCODE"); } }
        public string CTEAMLEADER { get { return _CTEAMLEADER; } set { SetValue(ref _CTEAMLEADER, value, "CTEAMLEADER"); } }
        public string CROCODE { get { return _CROCODE; } set { SetValue(ref _CROCODE, value, "CROCODE"); } }
        public string CRONAME { get { return _CRONAME; } set { SetValue(ref _CRONAME, value, "CRONAME"); } }
        public string CZOCODE { get { return _CZOCODE; } set { SetValue(ref _CZOCODE, value, "CZOCODE"); } }
        public string CZONAME { get { return _CZONAME; } set { SetValue(ref _CZONAME, value, "CZONAME"); } }
        public string CINTRODUCERCODE { get { return _CINTRODUCERCODE; } set { SetValue(ref _CINTRODUCERCODE, value, "CINTRODUCERCODE"); } }
        public string CRELATIONSHIPCODE { get { return _CRELATIONSHIPCODE; } set { SetValue(ref _CRELATIONSHIPCODE, value, "CRELATIONSHIPCODE"); } }
        /// <summary>
        /// The three per-day DR and CR pairs are separate doubles. Nothing here sums them into
        /// finaldr or finalcr, so setting DAY1TOTALDR to 100 leaves finaldr at 0 on a fresh
        /// instance until it is set on its own.
        /// </summary>
        public double DAY1TOTALDR { get { return _DAY1TOTALDR; } set { SetValue(ref _DAY1TOTALDR, value, "DAY1TOTALDR"); } }
        public double DAY2TOTALDR { get { return _DAY2TOTALDR; } set { SetValue(ref _DAY2TOTALDR, value, "DAY2TOTALDR"); } }
        public double DAY3TOTALDR { get { return _DAY3TOTALDR; } set { SetValue(ref _DAY3TOTALDR, value, "DAY3TOTALDR"); } }
        public double DAY1TOTALCR { get { return _DAY1TOTALCR; } set { SetValue(ref _DAY1TOTALCR, value, "DAY1TOTALCR"); } }
        public double DAY2TOTALCR { get { return _DAY2TOTALCR; } set { SetValue(ref _DAY2TOTALCR, value, "DAY2TOTALCR"); } }
        public double DAY3TOTALCR { get { return _DAY3TOTALCR; } set { SetValue(ref _DAY3TOTALCR, value, "DAY3TOTALCR"); } }
        public double finaldr { get { return _finaldr; } set { SetValue(ref _finaldr, value, "finaldr"); } }
        public double finalcr { get { return _finalcr; } set { SetValue(ref _finalcr, value, "finalcr"); } }
        /// <summary>
        /// DrCrCombine is a string kept beside numeric amounts, so any text built from the figures
        /// is produced outside this class and stored as given.
        /// </summary>
        public string DrCrCombine { get { return _DrCrCombine; } set { SetValue(ref _DrCrCombine, value, "DrCrCombine"); } }
        public string CMobileNo { get { return _CMobileNo; } set { SetValue(ref _CMobileNo, value, "CMobileNo"); } }

        /// <summary>
        /// These auto-properties skip SetValue, so assigning one passes no property name to the
        /// base class the way the properties above do. To give one the same handling, turn it into
        /// a backing field with a SetValue setter.
        /// </summary>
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

    }
}
