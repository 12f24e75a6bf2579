/*
 * Holds one row of account data split by firm: OOWNCODE and ACCTNAME, branch, family, dealer,
 * introducer, relationship and zone codes and names, DR and CR amounts for four numbered firm
 * slots plus an others pair, and net DR and CR totals. Every property stores its value in a
 * private field and writes it only through the base class's SetValue with its own name as a
 * string. The class computes no amount, so each total holds whatever the filling code assigns.
 */
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.Contracts;
using ProtoBuf;

namespace Model
{
    /// <summary>
    /// Unlike FinancialSummarySC, this class carries no ProtoContract attribute of its own.
    /// </summary>
    public class getMultiFirmTrialBalance : ModelBase<getMultiFirmTrialBalance>
    {
        private string _OOWNCODE;
        private string _ACCTNAME;
        private string _CBRANCHCODE;
        private string _CFAMILYCODE;
        private string _CTERMCODE;
        private string _CSUBFAMILY;
        private string _CDEALERCODE;
        private string _CTEAMLEADER;
        private string _CINTRODUCERCODE;
        private string _CRELATIONSHIPCODE;
        private string _CBRANCHNAME;
        private string _CROCODE;
        private string _CRONAME;
        private string _CZOCODE;
        private string _CZONAME;
        /// <summary>
        /// Firm amounts occupy exactly four fixed DR and CR slots. A fifth firm has no slot of its
        /// own, and the class never moves any amount into NOTHERSDR or NOTHERSCR by itself.
        /// </summary>
        private double _NFIRM1DR;
        private double _NFIRM1CR;
        private double _NFIRM2DR;
        private double _NFIRM2CR;
        private double _NFIRM3DR;
        private double _NFIRM3CR;
        private double _NFIRM4DR;
        private double _NFIRM4CR;
        private double _NOTHERSDR;
        private double _NOTHERSCR;
        /// <summary>
        /// NNETDRTOTAL and NNETCRTOTAL are plain stored values that no setter updates. Setting
        /// NFIRM1DR to 100 leaves NNETDRTOTAL at its previous value, 0 on a fresh instance, until
        /// it is assigned separately.
        /// </summary>
        private double _NNETDRTOTAL;
        private double _NNETCRTOTAL;

        /// <summary>
        /// Each name string given to SetValue repeats the property name verbatim, so renaming a
        /// property means changing its string in the same setter.
        /// </summary>
        public string OOWNCODE { get { return _OOWNCODE; } set { SetValue(ref _OOWNCODE, value, "OOWNCODE"); } }
        public string ACCTNAME { get { return _ACCTNAME; } set { SetValue(ref _ACCTNAME, value, "ACCTNAME"); } }
        public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, "CBRANCHCODE"); } }
        public string CFAMILYCODE { get { return _CFAMILYCODE; } set { SetValue(ref _CFAMILYCODE, value, "CFAMILYCODE"); } }
        public string CTERMCODE { get { return _CTERMCODE; } set { SetValue(ref _CTERMCODE, value, "CTERMCODE"); } }
        public string CSUBFAMILY { get { return _CSUBFAMILY; } set { SetValue(ref _CSUBFAMILY, value, "CSUBFAMILY"); } }
        public string CDEALERCODE { get { return _CDEALERCODE; } set { SetValue(ref _CDEALERCODE, value, "CDEALERCODE"); } }
        public string CTEAMLEADER { get { return _CTEAMLEADER; } set { SetValue(ref _CTEAMLEADER, value, "CTEAMLEADER"); } }
        public string CINTRODUCERCODE { get { return _CINTRODUCERCODE; } set { SetValue(ref _CINTRODUCERCODE, value, "CINTRODUCERCODE"); } }
        public string CRELATIONSHIPCODE { get { return _CRELATIONSHIPCODE; } set { SetValue(ref _CRELATIONSHIPCODE, value, "CRELATIONSHIPCODE"); } }
        public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, "CBRANCHNAME"); } }
        public string CROCODE { get { return _CROCODE; } set { SetValue(ref _CROCODE, value, "CROCODE"); } }
        public string CRONAME { get { return _CRONAME; } set { SetValue(ref _CRONAME, value, "CRONAME"); } }
        public string CZOCODE { get { return _CZOCODE; } set { SetValue(ref _CZOCODE, value, "CZOCODE"); } }
        public string CZONAME { get { return _CZONAME; } set { SetValue(ref _CZONAME, value, "CZONAME"); } }
        public double NFIRM1DR { get { return _NFIRM1DR; } set { SetValue(ref _NFIRM1DR, value, "NFIRM1DR"); } }
        public double NFIRM1CR { get { return _NFIRM1CR; } set { SetValue(ref _NFIRM1CR, value, "NFIRM1CR"); } }
        public double NFIRM2DR { get { return _NFIRM2DR; } set { SetValue(ref _NFIRM2DR, value, "NFIRM2DR"); } }
        public double NFIRM2CR { get { return _NFIRM2CR; } set { SetValue(ref _NFIRM2CR, value, "NFIRM2CR"); } }
        public double NFIRM3DR { get { return _NFIRM3DR; } set { SetValue(ref _NFIRM3DR, value, "NFIRM3DR"); } }
        public double NFIRM3CR { get { return _NFIRM3CR; } set { SetValue(ref _NFIRM3CR, value, "NFIRM3CR"); } }
        public double NFIRM4DR { get { return _NFIRM4DR; } set { SetValue(ref _NFIRM4DR, value, "NFIRM4DR"); } }
        public double NFIRM4CR { get { return _NFIRM4CR; } set { SetValue(ref _NFIRM4CR, value, "NFIRM4CR"); } }
        public double NOTHERSDR { get { return _NOTHERSDR; } set { SetValue(ref _NOTHERSDR, value, "NOTHERSDR"); } }
        public double NOTHERSCR { get { return _NOTHERSCR; } set { SetValue(ref _NOTHERSCR, value, "NOTHERSCR"); } }
        public double NNETDRTOTAL { get { return _NNETDRTOTAL; } set { SetValue(ref _NNETDRTOTAL, value, "NNETDRTOTAL"); } }
        public double NNETCRTOTAL { get { return _NNETCRTOTAL; } set { SetValue(ref _NNETCRTOTAL, value, "NNETCRTOTAL"); } }

    }
}
