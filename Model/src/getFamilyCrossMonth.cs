/*
 * Holds one flat record of text keys, client counts, twelve blocks of per-prefix figures and five
 * overall totals, for serialization with protobuf-net. Every property is a plain get/set over its
 * own private field, with no validation, defaults or derived values, so what a caller or
 * deserializer assigns is exactly what is read back. With ImplicitFields.AllPublic, protobuf-net
 * serializes the public properties, ignores the private fields, and numbers members by sorted name
 * rather than by declaration order. The blocks APR through MAR each repeat the same twenty-six
 * suffixes, so a change to one block usually has to be repeated in the other eleven.
 */
using ProtoBuf;

namespace Model
{
    /// <summary>
    /// ImplicitFields.AllPublic makes protobuf-net pick up every public field and property without
    /// a ProtoMember attribute, numbering them in alphabetical order of member name from tag 1.
    /// Among the 347 public properties declared here, CBRANCHCODE sorts first and NZONALCLIENTS
    /// sorts last, so their tags come from that sort and not from where they appear in the file.
    /// Adding, removing or renaming any property shifts the tag of every property that sorts after
    /// it. For example, a new CAGENTCODE would take tag 1 and push CBRANCHCODE to 2, so data
    /// written before the change would be read into the wrong members.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class getFamilyCrossMonth : ModelBase<getFamilyCrossMonth>
    {
        /// <summary>
        /// The string columns start out null on a new instance and stay null after deserialization
        /// if the payload carries no value for them. Callers that concatenate, compare or display
        /// them need to handle null as well as empty text.
        /// </summary>
        string _cfamilycode; public string CFAMILYCODE { get => _cfamilycode; set => _cfamilycode = value; }
        /// <summary>
        /// Each code column and its name column are independent properties, so setting CFAMILYCODE
        /// does not look up or change CFAMILYNAME. A record can therefore carry a code with a stale
        /// or missing name.
        /// </summary>
        string _cfamilyname; public string CFAMILYNAME { get => _cfamilyname; set => _cfamilyname = value; }
        string _cbranchcode; public string CBRANCHCODE { get => _cbranchcode; set => _cbranchcode = value; }
        string _cbranchname; public string CBRANCHNAME { get => _cbranchname; set => _cbranchname = value; }
        string _cclientcode; public string CCLIENTCODE { get => _cclientcode; set => _cclientcode = value; }
        string _cclientname; public string CCLIENTNAME { get => _cclientname; set => _cclientname = value; }
        /// <summary>
        /// CTEAMLEADERCODE, CTEAMLEADERNAME and the separate CTEAMLEADER below are three unrelated
        /// storage slots. Assigning one leaves the other two as they were, so code that reads one
        /// of them sees nothing written to the others.
        /// </summary>
        string _cteamleadercode; public string CTEAMLEADERCODE { get => _cteamleadercode; set => _cteamleadercode = value; }
        string _cteamleadername; public string CTEAMLEADERNAME { get => _cteamleadername; set => _cteamleadername = value; }
        string _cdealername; public string CDEALERNAME { get => _cdealername; set => _cdealername = value; }
        /// <summary>
        /// CPREVIOUSYEAR is held as text, not as a number. Any arithmetic or range check on it
        /// needs a parse first, and comparing two values as strings orders them by character rather
        /// than by numeric value.
        /// </summary>
        string _cpreviousyear; public string CPREVIOUSYEAR { get => _cpreviousyear; set => _cpreviousyear = value; }
        /// <summary>
        /// CROCODE/CRONAME and CZOCODE/CZONAME form two more code-and-name pairs, with the same
        /// independence as the pairs above.
        /// </summary>
        string _crocode; public string CROCODE { get => _crocode; set => _crocode = value; }
        string _croname; public string CRONAME { get => _croname; set => _croname = value; }
        string _czocode; public string CZOCODE { get => _czocode; set => _czocode = value; }
        string _czoname; public string CZONAME { get => _czoname; set => _czoname = value; }
        /// <summary>
        /// CTERMCODE, CEXCHLEVEL, CSUBBROKCODE and CSUBFAMILY are free text with no checked format
        /// or allowed set of values in this class.
        /// </summary>
        string _ctermcode; public string CTERMCODE { get => _ctermcode; set => _ctermcode = value; }
        string _cexchlevel; public string CEXCHLEVEL { get => _cexchlevel; set => _cexchlevel = value; }
        /// <summary>
        /// Setting CSUBBROKCODE has no effect on the numeric SUBBROKERAGE columns further down. Any
        /// link between them is kept by whoever fills the record.
        /// </summary>
        string _csubbrokcode; public string CSUBBROKCODE { get => _csubbrokcode; set => _csubbrokcode = value; }
        string _csubfamily; public string CSUBFAMILY { get => _csubfamily; set => _csubfamily = value; }
        /// <summary>
        /// CDEALERCODE is declared apart from CDEALERNAME, which sits earlier in the list. Under
        /// alphabetical tagging, that declaration order makes no difference to serialization.
        /// </summary>
        string _cdealercode; public string CDEALERCODE { get => _cdealercode; set => _cdealercode = value; }
        string _cteamleader; public string CTEAMLEADER { get => _cteamleader; set => _cteamleader = value; }
        /// <summary>
        /// CINTRODUCERCODE and CINTRODUCERNAME pair with NINTROCLIENTS below only by name. No
        /// property here keeps them consistent.
        /// </summary>
        string _cintroducercode; public string CINTRODUCERCODE { get => _cintroducercode; set => _cintroducercode = value; }
        string _cintroducername; public string CINTRODUCERNAME { get => _cintroducername; set => _cintroducername = value; }
        /// <summary>
        /// CRELATIONSHIPCODE is the last of the 23 string columns. Everything from here to the end
        /// of the class is a double.
        /// </summary>
        string _crelationshipcode; public string CRELATIONSHIPCODE { get => _crelationshipcode; set => _crelationshipcode = value; }
        /// <summary>
        /// The seven client-count columns are doubles, so they can hold fractions, negatives and
        /// NaN as well as whole numbers. A double represents every whole number exactly up to 2^53,
        /// so counts below that range round-trip without loss. A value such as 3.0 reads back as
        /// 3.0, but casting to int truncates toward zero, so 2.9 would become 2.
        /// </summary>
        double _nfamilyclients; public double NFAMILYCLIENTS { get => _nfamilyclients; set => _nfamilyclients = value; }
        /// <summary>
        /// NCLIENTS is separate from NFAMILYCLIENTS and the per-level counts. No property here
        /// checks or enforces any sum or ordering between them, for example that branch counts add
        /// up to a regional count.
        /// </summary>
        double _nclients; public double NCLIENTS { get => _nclients; set => _nclients = value; }
        double _nbranchclients; public double NBRANCHCLIENTS { get => _nbranchclients; set => _nbranchclients = value; }
        /// <summary>
        /// NINTROCLIENTS and NTEAMCLIENTS are plain doubles like the other counts and start at 0.0
        /// on a new instance.
        /// </summary>
        double _nintroclients; public double NINTROCLIENTS { get => _nintroclients; set => _nintroclients = value; }
        double _nteamclients; public double NTEAMCLIENTS { get => _nteamclients; set => _nteamclients = value; }
        double _nregionclients; public double NREGIONCLIENTS { get => _nregionclients; set => _nregionclients = value; }
        /// <summary>
        /// NZONALCLIENTS sorts last of all public names, so under AllPublic it takes the highest
        /// implicit tag. Adding any property whose name sorts after it would leave its tag
        /// unchanged, while the new property would take the next number.
        /// </summary>
        double _nzonalclients; public double NZONALCLIENTS { get => _nzonalclients; set => _nzonalclients = value; }

        /// <summary>
        /// The APR block sets the layout that the eleven blocks below repeat: three NORMAL columns,
        /// CLIENTTRADES, DELIVERY columns, then FUT, OPT, CURRFUT and CURROPT each with BROK,
        /// TURNOVER and REFUND, then GROSSBROK, GROSSTURNOVER, SUBBROKERAGE, INCLAMOUNT,
        /// NETBROKERAGE, PERCENTAGE and NETPERCENTAGE. That makes twenty-six doubles per block.
        /// </summary>
        double _naprnormalbrok; public double NAPRNORMALBROK { get => _naprnormalbrok; set => _naprnormalbrok = value; }
        double _naprnormalturnover; public double NAPRNORMALTURNOVER { get => _naprnormalturnover; set => _naprnormalturnover = value; }
        double _naprnormalrefund; public double NAPRNORMALREFUND { get => _naprnormalrefund; set => _naprnormalrefund = value; }
        /// <summary>
        /// CLIENTTRADES sits among money-like columns but is stored the same way as they are. Whole
        /// trade counts round-trip exactly as doubles, as described for the client counts above.
        /// </summary>
        double _naprclienttrades; public double NAPRCLIENTTRADES { get => _naprclienttrades; set => _naprclienttrades = value; }
        /// <summary>
        /// The delivery refund column is spelled DELREFUND, not DELIVERYREFUND, in every block.
        /// Code that builds property names from a prefix and a suffix must use that spelling or the
        /// lookup will miss.
        /// </summary>
        double _naprdeliverybrok; public double NAPRDELIVERYBROK { get => _naprdeliverybrok; set => _naprdeliverybrok = value; }
        double _naprdeliveryturnover; public double NAPRDELIVERYTURNOVER { get => _naprdeliveryturnover; set => _naprdeliveryturnover = value; }
        double _naprdelrefund; public double NAPRDELREFUND { get => _naprdelrefund; set => _naprdelrefund = value; }
        /// <summary>
        /// FUT, OPT, CURRFUT and CURROPT each repeat the BROK, TURNOVER and REFUND trio. Their
        /// names differ only in the middle segment, so copy-and-paste edits across these lines are
        /// easy to get wrong.
        /// </summary>
        double _naprfutbrok; public double NAPRFUTBROK { get => _naprfutbrok; set => _naprfutbrok = value; }
        double _naprfutturnover; public double NAPRFUTTURNOVER { get => _naprfutturnover; set => _naprfutturnover = value; }
        double _naprfutrefund; public double NAPRFUTREFUND { get => _naprfutrefund; set => _naprfutrefund = value; }
        double _naproptbrok; public double NAPROPTBROK { get => _naproptbrok; set => _naproptbrok = value; }
        double _naproptturnover; public double NAPROPTTURNOVER { get => _naproptturnover; set => _naproptturnover = value; }
        double _naproptrefund; public double NAPROPTREFUND { get => _naproptrefund; set => _naproptrefund = value; }
        /// <summary>
        /// The CURRFUT and CURROPT names contain FUT and OPT as substrings. A search or reflection
        /// filter such as "contains FUT" matches both NAPRFUTBROK and NAPRCURRFUTBROK unless it
        /// anchors on the prefix.
        /// </summary>
        double _naprcurrfutbrok; public double NAPRCURRFUTBROK { get => _naprcurrfutbrok; set => _naprcurrfutbrok = value; }
        double _naprcurrfutturnover; public double NAPRCURRFUTTURNOVER { get => _naprcurrfutturnover; set => _naprcurrfutturnover = value; }
        double _naprcurrfutrefund; public double NAPRCURRFUTREFUND { get => _naprcurrfutrefund; set => _naprcurrfutrefund = value; }
        double _naprcurroptbrok; public double NAPRCURROPTBROK { get => _naprcurroptbrok; set => _naprcurroptbrok = value; }
        double _naprcurroptturnover; public double NAPRCURROPTTURNOVER { get => _naprcurroptturnover; set => _naprcurroptturnover = value; }
        double _naprcurroptrefund; public double NAPRCURROPTREFUND { get => _naprcurroptrefund; set => _naprcurroptrefund = value; }
        /// <summary>
        /// GROSSBROK and GROSSTURNOVER are stored values, not sums. Changing NAPRNORMALBROK or any
        /// other component leaves NAPRGROSSBROK as it was until it is assigned too.
        /// </summary>
        double _naprgrossbrok; public double NAPRGROSSBROK { get => _naprgrossbrok; set => _naprgrossbrok = value; }
        double _naprgrossturnover; public double NAPRGROSSTURNOVER { get => _naprgrossturnover; set => _naprgrossturnover = value; }
        /// <summary>
        /// NAPRSUBBROKERAGE, NAPRINCLAMOUNT and NAPRNETBROKERAGE are three independent stored
        /// doubles. If a caller expects, say, net to equal gross minus sub-brokerage, that must
        /// hold when the values are assigned: with gross 1000 and sub-brokerage 200,
        /// NAPRNETBROKERAGE still reads 0.0 until something sets it to 800.
        /// </summary>
        double _naprsubbrokerage; public double NAPRSUBBROKERAGE { get => _naprsubbrokerage; set => _naprsubbrokerage = value; }
        double _naprinclamount; public double NAPRINCLAMOUNT { get => _naprinclamount; set => _naprinclamount = value; }
        double _naprnetbrokerage; public double NAPRNETBROKERAGE { get => _naprnetbrokerage; set => _naprnetbrokerage = value; }
        /// <summary>
        /// Both percentage columns hold whatever number is assigned. Nothing here divides one
        /// column by another or fixes whether 12.5 or 0.125 is the convention, so consumers must
        /// agree on the scale with the producer. A division done elsewhere with a zero turnover
        /// would give NaN or infinity, and these setters accept those values unchanged.
        /// </summary>
        double _naprpercentage; public double NAPRPERCENTAGE { get => _naprpercentage; set => _naprpercentage = value; }
        /// <summary>
        /// NAPRNETPERCENTAGE closes the APR block. The next block starts again at NORMALBROK under
        /// the MAY prefix.
        /// </summary>
        double _naprnetpercentage; public double NAPRNETPERCENTAGE { get => _naprnetpercentage; set => _naprnetpercentage = value; }

        /// <summary>
        /// The MAY block has the same twenty-six suffixes in the same order as APR. Adding a suffix
        /// to one block without the others breaks that symmetry for any code that walks the blocks
        /// by name.
        /// </summary>
        double _nmaynormalbrok; public double NMAYNORMALBROK { get => _nmaynormalbrok; set => _nmaynormalbrok = value; }
        double _nmaynormalturnover; public double NMAYNORMALTURNOVER { get => _nmaynormalturnover; set => _nmaynormalturnover = value; }
        double _nmaynormalrefund; public double NMAYNORMALREFUND { get => _nmaynormalrefund; set => _nmaynormalrefund = value; }
        /// <summary>
        /// NMAYCLIENTTRADES follows the same pattern as NAPRCLIENTTRADES, one per block, each an
        /// independent double.
        /// </summary>
        double _nmayclienttrades; public double NMAYCLIENTTRADES { get => _nmayclienttrades; set => _nmayclienttrades = value; }
        double _nmaydeliverybrok; public double NMAYDELIVERYBROK { get => _nmaydeliverybrok; set => _nmaydeliverybrok = value; }
        double _nmaydeliveryturnover; public double NMAYDELIVERYTURNOVER { get => _nmaydeliveryturnover; set => _nmaydeliveryturnover = value; }
        double _nmaydelrefund; public double NMAYDELREFUND { get => _nmaydelrefund; set => _nmaydelrefund = value; }
        double _nmayfutbrok; public double NMAYFUTBROK { get => _nmayfutbrok; set => _nmayfutbrok = value; }
        double _nmayfutturnover; public double NMAYFUTTURNOVER { get => _nmayfutturnover; set => _nmayfutturnover = value; }
        double _nmayfutrefund; public double NMAYFUTREFUND { get => _nmayfutrefund; set => _nmayfutrefund = value; }
        double _nmayoptbrok; public double NMAYOPTBROK { get => _nmayoptbrok; set => _nmayoptbrok = value; }
        double _nmayoptturnover; public double NMAYOPTTURNOVER { get => _nmayoptturnover; set => _nmayoptturnover = value; }
        double _nmayoptrefund; public double NMAYOPTREFUND { get => _nmayoptrefund; set => _nmayoptrefund = value; }
        double _nmaycurrfutbrok; public double NMAYCURRFUTBROK { get => _nmaycurrfutbrok; set => _nmaycurrfutbrok = value; }
        double _nmaycurrfutturnover; public double NMAYCURRFUTTURNOVER { get => _nmaycurrfutturnover; set => _nmaycurrfutturnover = value; }
        double _nmaycurrfutrefund; public double NMAYCURRFUTREFUND { get => _nmaycurrfutrefund; set => _nmaycurrfutrefund = value; }
        double _nmaycurroptbrok; public double NMAYCURROPTBROK { get => _nmaycurroptbrok; set => _nmaycurroptbrok = value; }
        double _nmaycurroptturnover; public double NMAYCURROPTTURNOVER { get => _nmaycurroptturnover; set => _nmaycurroptturnover = value; }
        double _nmaycurroptrefund; public double NMAYCURROPTREFUND { get => _nmaycurroptrefund; set => _nmaycurroptrefund = value; }
        /// <summary>
        /// As in every block, NMAYGROSSBROK is not derived from the MAY component columns above it.
        /// </summary>
        double _nmaygrossbrok; public double NMAYGROSSBROK { get => _nmaygrossbrok; set => _nmaygrossbrok = value; }
        double _nmaygrossturnover; public double NMAYGROSSTURNOVER { get => _nmaygrossturnover; set => _nmaygrossturnover = value; }
        double _nmaysubbrokerage; public double NMAYSUBBROKERAGE { get => _nmaysubbrokerage; set => _nmaysubbrokerage = value; }
        double _nmayinclamount; public double NMAYINCLAMOUNT { get => _nmayinclamount; set => _nmayinclamount = value; }
        double _nmaynetbrokerage; public double NMAYNETBROKERAGE { get => _nmaynetbrokerage; set => _nmaynetbrokerage = value; }
        double _nmaypercentage; public double NMAYPERCENTAGE { get => _nmaypercentage; set => _nmaypercentage = value; }
        double _nmaynetpercentage; public double NMAYNETPERCENTAGE { get => _nmaynetpercentage; set => _nmaynetpercentage = value; }

        /// <summary>
        /// The JUN block has the same layout as APR.
        /// </summary>
        double _njunnormalbrok; public double NJUNNORMALBROK { get => _njunnormalbrok; set => _njunnormalbrok = value; }
        double _njunnormalturnover; public double NJUNNORMALTURNOVER { get => _njunnormalturnover; set => _njunnormalturnover = value; }
        double _njunnormalrefund; public double NJUNNORMALREFUND { get => _njunnormalrefund; set => _njunnormalrefund = value; }
        double _njunclienttrades; public double NJUNCLIENTTRADES { get => _njunclienttrades; set => _njunclienttrades = value; }
        double _njundeliverybrok; public double NJUNDELIVERYBROK { get => _njundeliverybrok; set => _njundeliverybrok = value; }
        double _njundeliveryturnover; public double NJUNDELIVERYTURNOVER { get => _njundeliveryturnover; set => _njundeliveryturnover = value; }
        double _njundelrefund; public double NJUNDELREFUND { get => _njundelrefund; set => _njundelrefund = value; }
        double _njunfutbrok; public double NJUNFUTBROK { get => _njunfutbrok; set => _njunfutbrok = value; }
        double _njunfutturnover; public double NJUNFUTTURNOVER { get => _njunfutturnover; set => _njunfutturnover = value; }
        double _njunfutrefund; public double NJUNFUTREFUND { get => _njunfutrefund; set => _njunfutrefund = value; }
        double _njunoptbrok; public double NJUNOPTBROK { get => _njunoptbrok; set => _njunoptbrok = value; }
        double _njunoptturnover; public double NJUNOPTTURNOVER { get => _njunoptturnover; set => _njunoptturnover = value; }
        double _njunoptrefund; public double NJUNOPTREFUND { get => _njunoptrefund; set => _njunoptrefund = value; }
        double _njuncurrfutbrok; public double NJUNCURRFUTBROK { get => _njuncurrfutbrok; set => _njuncurrfutbrok = value; }
        double _njuncurrfutturnover; public double NJUNCURRFUTTURNOVER { get => _njuncurrfutturnover; set => _njuncurrfutturnover = value; }
        double _njuncurrfutrefund; public double NJUNCURRFUTREFUND { get => _njuncurrfutrefund; set => _njuncurrfutrefund = value; }
        double _njuncurroptbrok; public double NJUNCURROPTBROK { get => _njuncurroptbrok; set => _njuncurroptbrok = value; }
        double _njuncurroptturnover; public double NJUNCURROPTTURNOVER { get => _njuncurroptturnover; set => _njuncurroptturnover = value; }
        double _njuncurroptrefund; public double NJUNCURROPTREFUND { get => _njuncurroptrefund; set => _njuncurroptrefund = value; }
        /// <summary>
        /// NJUNGROSSBROK and NJUNGROSSTURNOVER are assigned directly, like their counterparts in
        /// the other blocks.
        /// </summary>
        double _njungrossbrok; public double NJUNGROSSBROK { get => _njungrossbrok; set => _njungrossbrok = value; }
        double _njungrossturnover; public double NJUNGROSSTURNOVER { get => _njungrossturnover; set => _njungrossturnover = value; }
        double _njunsubbrokerage; public double NJUNSUBBROKERAGE { get => _njunsubbrokerage; set => _njunsubbrokerage = value; }
        double _njuninclamount; public double NJUNINCLAMOUNT { get => _njuninclamount; set => _njuninclamount = value; }
        double _njunnetbrokerage; public double NJUNNETBROKERAGE { get => _njunnetbrokerage; set => _njunnetbrokerage = value; }
        double _njunpercentage; public double NJUNPERCENTAGE { get => _njunpercentage; set => _njunpercentage = value; }
        double _njunnetpercentage; public double NJUNNETPERCENTAGE { get => _njunnetpercentage; set => _njunnetpercentage = value; }

        /// <summary>
        /// The JUL block has the same layout as APR. Its prefix NJUL differs from NJUN by one
        /// letter, so a mistyped prefix still compiles and quietly uses the wrong block.
        /// </summary>
        double _njulnormalbrok; public double NJULNORMALBROK { get => _njulnormalbrok; set => _njulnormalbrok = value; }
        double _njulnormalturnover; public double NJULNORMALTURNOVER { get => _njulnormalturnover; set => _njulnormalturnover = value; }
        double _njulnormalrefund; public double NJULNORMALREFUND { get => _njulnormalrefund; set => _njulnormalrefund = value; }
        double _njulclienttrades; public double NJULCLIENTTRADES { get => _njulclienttrades; set => _njulclienttrades = value; }
        double _njuldeliverybrok; public double NJULDELIVERYBROK { get => _njuldeliverybrok; set => _njuldeliverybrok = value; }
        double _njuldeliveryturnover; public double NJULDELIVERYTURNOVER { get => _njuldeliveryturnover; set => _njuldeliveryturnover = value; }
        double _njuldelrefund; public double NJULDELREFUND { get => _njuldelrefund; set => _njuldelrefund = value; }
        double _njulfutbrok; public double NJULFUTBROK { get => _njulfutbrok; set => _njulfutbrok = value; }
        double _njulfutturnover; public double NJULFUTTURNOVER { get => _njulfutturnover; set => _njulfutturnover = value; }
        double _njulfutrefund; public double NJULFUTREFUND { get => _njulfutrefund; set => _njulfutrefund = value; }
        double _njuloptbrok; public double NJULOPTBROK { get => _njuloptbrok; set => _njuloptbrok = value; }
        double _njuloptturnover; public double NJULOPTTURNOVER { get => _njuloptturnover; set => _njuloptturnover = value; }
        double _njuloptrefund; public double NJULOPTREFUND { get => _njuloptrefund; set => _njuloptrefund = value; }
        double _njulcurrfutbrok; public double NJULCURRFUTBROK { get => _njulcurrfutbrok; set => _njulcurrfutbrok = value; }
        double _njulcurrfutturnover; public double NJULCURRFUTTURNOVER { get => _njulcurrfutturnover; set => _njulcurrfutturnover = value; }
        double _njulcurrfutrefund; public double NJULCURRFUTREFUND { get => _njulcurrfutrefund; set => _njulcurrfutrefund = value; }
        double _njulcurroptbrok; public double NJULCURROPTBROK { get => _njulcurroptbrok; set => _njulcurroptbrok = value; }
        double _njulcurroptturnover; public double NJULCURROPTTURNOVER { get => _njulcurroptturnover; set => _njulcurroptturnover = value; }
        double _njulcurroptrefund; public double NJULCURROPTREFUND { get => _njulcurroptrefund; set => _njulcurroptrefund = value; }
        double _njulgrossbrok; public double NJULGROSSBROK { get => _njulgrossbrok; set => _njulgrossbrok = value; }
        double _njulgrossturnover; public double NJULGROSSTURNOVER { get => _njulgrossturnover; set => _njulgrossturnover = value; }
        double _njulsubbrokerage; public double NJULSUBBROKERAGE { get => _njulsubbrokerage; set => _njulsubbrokerage = value; }
        double _njulinclamount; public double NJULINCLAMOUNT { get => _njulinclamount; set => _njulinclamount = value; }
        double _njulnetbrokerage; public double NJULNETBROKERAGE { get => _njulnetbrokerage; set => _njulnetbrokerage = value; }
        /// <summary>
        /// NJULPERCENTAGE and NJULNETPERCENTAGE follow the same scale and zero-turnover caveats as
        /// the APR percentages.
        /// </summary>
        double _njulpercentage; public double NJULPERCENTAGE { get => _njulpercentage; set => _njulpercentage = value; }
        double _njulnetpercentage; public double NJULNETPERCENTAGE { get => _njulnetpercentage; set => _njulnetpercentage = value; }

        /// <summary>
        /// The AUG block has the same layout as APR.
        /// </summary>
        double _naugnormalbrok; public double NAUGNORMALBROK { get => _naugnormalbrok; set => _naugnormalbrok = value; }
        double _naugnormalturnover; public double NAUGNORMALTURNOVER { get => _naugnormalturnover; set => _naugnormalturnover = value; }
        double _naugnormalrefund; public double NAUGNORMALREFUND { get => _naugnormalrefund; set => _naugnormalrefund = value; }
        double _naugclienttrades; public double NAUGCLIENTTRADES { get => _naugclienttrades; set => _naugclienttrades = value; }
        double _naugdeliverybrok; public double NAUGDELIVERYBROK { get => _naugdeliverybrok; set => _naugdeliverybrok = value; }
        double _naugdeliveryturnover; public double NAUGDELIVERYTURNOVER { get => _naugdeliveryturnover; set => _naugdeliveryturnover = value; }
        double _naugdelrefund; public double NAUGDELREFUND { get => _naugdelrefund; set => _naugdelrefund = value; }
        double _naugfutbrok; public double NAUGFUTBROK { get => _naugfutbrok; set => _naugfutbrok = value; }
        double _naugfutturnover; public double NAUGFUTTURNOVER { get => _naugfutturnover; set => _naugfutturnover = value; }
        double _naugfutrefund; public double NAUGFUTREFUND { get => _naugfutrefund; set => _naugfutrefund = value; }
        double _naugoptbrok; public double NAUGOPTBROK { get => _naugoptbrok; set => _naugoptbrok = value; }
        double _naugoptturnover; public double NAUGOPTTURNOVER { get => _naugoptturnover; set => _naugoptturnover = value; }
        double _naugoptrefund; public double NAUGOPTREFUND { get => _naugoptrefund; set => _naugoptrefund = value; }
        double _naugcurrfutbrok; public double NAUGCURRFUTBROK { get => _naugcurrfutbrok; set => _naugcurrfutbrok = value; }
        double _naugcurrfutturnover; public double NAUGCURRFUTTURNOVER { get => _naugcurrfutturnover; set => _naugcurrfutturnover = value; }
        double _naugcurrfutrefund; public double NAUGCURRFUTREFUND { get => _naugcurrfutrefund; set => _naugcurrfutrefund = value; }
        double _naugcurroptbrok; public double NAUGCURROPTBROK { get => _naugcurroptbrok; set => _naugcurroptbrok = value; }
        double _naugcurroptturnover; public double NAUGCURROPTTURNOVER { get => _naugcurroptturnover; set => _naugcurroptturnover = value; }
        double _naugcurroptrefund; public double NAUGCURROPTREFUND { get => _naugcurroptrefund; set => _naugcurroptrefund = value; }
        /// <summary>
        /// The AUG gross columns are spelled NAUGGROSS with a doubled G where the prefix meets the
        /// suffix. Name-building code that joins "NAUG" and "GROSSBROK" produces exactly this
        /// spelling.
        /// </summary>
        double _nauggrossbrok; public double NAUGGROSSBROK { get => _nauggrossbrok; set => _nauggrossbrok = value; }
        double _nauggrossturnover; public double NAUGGROSSTURNOVER { get => _nauggrossturnover; set => _nauggrossturnover = value; }
        double _naugsubbrokerage; public double NAUGSUBBROKERAGE { get => _naugsubbrokerage; set => _naugsubbrokerage = value; }
        double _nauginclamount; public double NAUGINCLAMOUNT { get => _nauginclamount; set => _nauginclamount = value; }
        double _naugnetbrokerage; public double NAUGNETBROKERAGE { get => _naugnetbrokerage; set => _naugnetbrokerage = value; }
        double _naugpercentage; public double NAUGPERCENTAGE { get => _naugpercentage; set => _naugpercentage = value; }
        double _naugnetpercentage; public double NAUGNETPERCENTAGE { get => _naugnetpercentage; set => _naugnetpercentage = value; }

        /// <summary>
        /// The SEP block has the same layout as APR. Its prefix NSEP also begins some non-block
        /// names, such as NSUBBROKERAGE, only as far as the leading N and S, so prefix matching
        /// should use all four letters.
        /// </summary>
        double _nsepnormalbrok; public double NSEPNORMALBROK { get => _nsepnormalbrok; set => _nsepnormalbrok = value; }
        double _nsepnormalturnover; public double NSEPNORMALTURNOVER { get => _nsepnormalturnover; set => _nsepnormalturnover = value; }
        double _nsepnormalrefund; public double NSEPNORMALREFUND { get => _nsepnormalrefund; set => _nsepnormalrefund = value; }
        double _nsepclienttrades; public double NSEPCLIENTTRADES { get => _nsepclienttrades; set => _nsepclienttrades = value; }
        double _nsepdeliverybrok; public double NSEPDELIVERYBROK { get => _nsepdeliverybrok; set => _nsepdeliverybrok = value; }
        double _nsepdeliveryturnover; public double NSEPDELIVERYTURNOVER { get => _nsepdeliveryturnover; set => _nsepdeliveryturnover = value; }
        double _nsepdelrefund; public double NSEPDELREFUND { get => _nsepdelrefund; set => _nsepdelrefund = value; }
        double _nsepfutbrok; public double NSEPFUTBROK { get => _nsepfutbrok; set => _nsepfutbrok = value; }
        double _nsepfutturnover; public double NSEPFUTTURNOVER { get => _nsepfutturnover; set => _nsepfutturnover = value; }
        double _nsepfutrefund; public double NSEPFUTREFUND { get => _nsepfutrefund; set => _nsepfutrefund = value; }
        double _nsepoptbrok; public double NSEPOPTBROK { get => _nsepoptbrok; set => _nsepoptbrok = value; }
        double _nsepoptturnover; public double NSEPOPTTURNOVER { get => _nsepoptturnover; set => _nsepoptturnover = value; }
        double _nsepoptrefund; public double NSEPOPTREFUND { get => _nsepoptrefund; set => _nsepoptrefund = value; }
        double _nsepcurrfutbrok; public double NSEPCURRFUTBROK { get => _nsepcurrfutbrok; set => _nsepcurrfutbrok = value; }
        double _nsepcurrfutturnover; public double NSEPCURRFUTTURNOVER { get => _nsepcurrfutturnover; set => _nsepcurrfutturnover = value; }
        double _nsepcurrfutrefund; public double NSEPCURRFUTREFUND { get => _nsepcurrfutrefund; set => _nsepcurrfutrefund = value; }
        double _nsepcurroptbrok; public double NSEPCURROPTBROK { get => _nsepcurroptbrok; set => _nsepcurroptbrok = value; }
        double _nsepcurroptturnover; public double NSEPCURROPTTURNOVER { get => _nsepcurroptturnover; set => _nsepcurroptturnover = value; }
        double _nsepcurroptrefund; public double NSEPCURROPTREFUND { get => _nsepcurroptrefund; set => _nsepcurroptrefund = value; }
        double _nsepgrossbrok; public double NSEPGROSSBROK { get => _nsepgrossbrok; set => _nsepgrossbrok = value; }
        double _nsepgrossturnover; public double NSEPGROSSTURNOVER { get => _nsepgrossturnover; set => _nsepgrossturnover = value; }
        double _nsepsubbrokerage; public double NSEPSUBBROKERAGE { get => _nsepsubbrokerage; set => _nsepsubbrokerage = value; }
        double _nsepinclamount; public double NSEPINCLAMOUNT { get => _nsepinclamount; set => _nsepinclamount = value; }
        double _nsepnetbrokerage; public double NSEPNETBROKERAGE { get => _nsepnetbrokerage; set => _nsepnetbrokerage = value; }
        /// <summary>
        /// NSEPPERCENTAGE has a doubled P where prefix and suffix meet, for the same reason as the
        /// AUG gross columns.
        /// </summary>
        double _nseppercentage; public double NSEPPERCENTAGE { get => _nseppercentage; set => _nseppercentage = value; }
        double _nsepnetpercentage; public double NSEPNETPERCENTAGE { get => _nsepnetpercentage; set => _nsepnetpercentage = value; }

        /// <summary>
        /// The OCT block has the same layout as APR.
        /// </summary>
        double _noctnormalbrok; public double NOCTNORMALBROK { get => _noctnormalbrok; set => _noctnormalbrok = value; }
        double _noctnormalturnover; public double NOCTNORMALTURNOVER { get => _noctnormalturnover; set => _noctnormalturnover = value; }
        double _noctnormalrefund; public double NOCTNORMALREFUND { get => _noctnormalrefund; set => _noctnormalrefund = value; }
        double _noctclienttrades; public double NOCTCLIENTTRADES { get => _noctclienttrades; set => _noctclienttrades = value; }
        double _noctdeliverybrok; public double NOCTDELIVERYBROK { get => _noctdeliverybrok; set => _noctdeliverybrok = value; }
        double _noctdeliveryturnover; public double NOCTDELIVERYTURNOVER { get => _noctdeliveryturnover; set => _noctdeliveryturnover = value; }
        double _noctdelrefund; public double NOCTDELREFUND { get => _noctdelrefund; set => _noctdelrefund = value; }
        double _noctfutbrok; public double NOCTFUTBROK { get => _noctfutbrok; set => _noctfutbrok = value; }
        double _noctfutturnover; public double NOCTFUTTURNOVER { get => _noctfutturnover; set => _noctfutturnover = value; }
        double _noctfutrefund; public double NOCTFUTREFUND { get => _noctfutrefund; set => _noctfutrefund = value; }
        double _noctoptbrok; public double NOCTOPTBROK { get => _noctoptbrok; set => _noctoptbrok = value; }
        double _noctoptturnover; public double NOCTOPTTURNOVER { get => _noctoptturnover; set => _noctoptturnover = value; }
        double _noctoptrefund; public double NOCTOPTREFUND { get => _noctoptrefund; set => _noctoptrefund = value; }
        double _noctcurrfutbrok; public double NOCTCURRFUTBROK { get => _noctcurrfutbrok; set => _noctcurrfutbrok = value; }
        double _noctcurrfutturnover; public double NOCTCURRFUTTURNOVER { get => _noctcurrfutturnover; set => _noctcurrfutturnover = value; }
        double _noctcurrfutrefund; public double NOCTCURRFUTREFUND { get => _noctcurrfutrefund; set => _noctcurrfutrefund = value; }
        double _noctcurroptbrok; public double NOCTCURROPTBROK { get => _noctcurroptbrok; set => _noctcurroptbrok = value; }
        double _noctcurroptturnover; public double NOCTCURROPTTURNOVER { get => _noctcurroptturnover; set => _noctcurroptturnover = value; }
        double _noctcurroptrefund; public double NOCTCURROPTREFUND { get => _noctcurroptrefund; set => _noctcurroptrefund = value; }
        /// <summary>
        /// NOCTGROSSBROK is stored, not computed, like every other gross column.
        /// </summary>
        double _noctgrossbrok; public double NOCTGROSSBROK { get => _noctgrossbrok; set => _noctgrossbrok = value; }
        double _noctgrossturnover; public double NOCTGROSSTURNOVER { get => _noctgrossturnover; set => _noctgrossturnover = value; }
        double _noctsubbrokerage; public double NOCTSUBBROKERAGE { get => _noctsubbrokerage; set => _noctsubbrokerage = value; }
        double _noctinclamount; public double NOCTINCLAMOUNT { get => _noctinclamount; set => _noctinclamount = value; }
        double _noctnetbrokerage; public double NOCTNETBROKERAGE { get => _noctnetbrokerage; set => _noctnetbrokerage = value; }
        double _noctpercentage; public double NOCTPERCENTAGE { get => _noctpercentage; set => _noctpercentage = value; }
        double _noctnetpercentage; public double NOCTNETPERCENTAGE { get => _noctnetpercentage; set => _noctnetpercentage = value; }

        /// <summary>
        /// The NOV block has the same layout as APR. Its prefix begins with two Ns, as in
        /// NNOVNORMALBROK, and NNOVNETPERCENTAGE below has a further NN at the suffix join.
        /// </summary>
        double _nnovnormalbrok; public double NNOVNORMALBROK { get => _nnovnormalbrok; set => _nnovnormalbrok = value; }
        double _nnovnormalturnover; public double NNOVNORMALTURNOVER { get => _nnovnormalturnover; set => _nnovnormalturnover = value; }
        double _nnovnormalrefund; public double NNOVNORMALREFUND { get => _nnovnormalrefund; set => _nnovnormalrefund = value; }
        double _nnovclienttrades; public double NNOVCLIENTTRADES { get => _nnovclienttrades; set => _nnovclienttrades = value; }
        double _nnovdeliverybrok; public double NNOVDELIVERYBROK { get => _nnovdeliverybrok; set => _nnovdeliverybrok = value; }
        double _nnovdeliveryturnover; public double NNOVDELIVERYTURNOVER { get => _nnovdeliveryturnover; set => _nnovdeliveryturnover = value; }
        double _nnovdelrefund; public double NNOVDELREFUND { get => _nnovdelrefund; set => _nnovdelrefund = value; }
        double _nnovfutbrok; public double NNOVFUTBROK { get => _nnovfutbrok; set => _nnovfutbrok = value; }
        double _nnovfutturnover; public double NNOVFUTTURNOVER { get => _nnovfutturnover; set => _nnovfutturnover = value; }
        double _nnovfutrefund; public double NNOVFUTREFUND { get => _nnovfutrefund; set => _nnovfutrefund = value; }
        double _nnovoptbrok; public double NNOVOPTBROK { get => _nnovoptbrok; set => _nnovoptbrok = value; }
        double _nnovoptturnover; public double NNOVOPTTURNOVER { get => _nnovoptturnover; set => _nnovoptturnover = value; }
        double _nnovoptrefund; public double NNOVOPTREFUND { get => _nnovoptrefund; set => _nnovoptrefund = value; }
        double _nnovcurrfutbrok; public double NNOVCURRFUTBROK { get => _nnovcurrfutbrok; set => _nnovcurrfutbrok = value; }
        double _nnovcurrfutturnover; public double NNOVCURRFUTTURNOVER { get => _nnovcurrfutturnover; set => _nnovcurrfutturnover = value; }
        double _nnovcurrfutrefund; public double NNOVCURRFUTREFUND { get => _nnovcurrfutrefund; set => _nnovcurrfutrefund = value; }
        double _nnovcurroptbrok; public double NNOVCURROPTBROK { get => _nnovcurroptbrok; set => _nnovcurroptbrok = value; }
        double _nnovcurroptturnover; public double NNOVCURROPTTURNOVER { get => _nnovcurroptturnover; set => _nnovcurroptturnover = value; }
        double _nnovcurroptrefund; public double NNOVCURROPTREFUND { get => _nnovcurroptrefund; set => _nnovcurroptrefund = value; }
        double _nnovgrossbrok; public double NNOVGROSSBROK { get => _nnovgrossbrok; set => _nnovgrossbrok = value; }
        double _nnovgrossturnover; public double NNOVGROSSTURNOVER { get => _nnovgrossturnover; set => _nnovgrossturnover = value; }
        double _nnovsubbrokerage; public double NNOVSUBBROKERAGE { get => _nnovsubbrokerage; set => _nnovsubbrokerage = value; }
        double _nnovinclamount; public double NNOVINCLAMOUNT { get => _nnovinclamount; set => _nnovinclamount = value; }
        /// <summary>
        /// NNOVNETBROKERAGE must be distinguished from the overall NNETBROKERAGE at the end of the
        /// class. Both begin with NN, and only the NOV letters tell them apart.
        /// </summary>
        double _nnovnetbrokerage; public double NNOVNETBROKERAGE { get => _nnovnetbrokerage; set => _nnovnetbrokerage = value; }
        double _nnovpercentage; public double NNOVPERCENTAGE { get => _nnovpercentage; set => _nnovpercentage = value; }
        double _nnovnetpercentage; public double NNOVNETPERCENTAGE { get => _nnovnetpercentage; set => _nnovnetpercentage = value; }

        /// <summary>
        /// The DEC block has the same layout as APR. Its names include NDECDELIVERYBROK and
        /// NDECDELREFUND, where DEC and DEL sit side by side.
        /// </summary>
        double _ndecnormalbrok; public double NDECNORMALBROK { get => _ndecnormalbrok; set => _ndecnormalbrok = value; }
        double _ndecnormalturnover; public double NDECNORMALTURNOVER { get => _ndecnormalturnover; set => _ndecnormalturnover = value; }
        double _ndecnormalrefund; public double NDECNORMALREFUND { get => _ndecnormalrefund; set => _ndecnormalrefund = value; }
        double _ndecclienttrades; public double NDECCLIENTTRADES { get => _ndecclienttrades; set => _ndecclienttrades = value; }
        double _ndecdeliverybrok; public double NDECDELIVERYBROK { get => _ndecdeliverybrok; set => _ndecdeliverybrok = value; }
        double _ndecdeliveryturnover; public double NDECDELIVERYTURNOVER { get => _ndecdeliveryturnover; set => _ndecdeliveryturnover = value; }
        double _ndecdelrefund; public double NDECDELREFUND { get => _ndecdelrefund; set => _ndecdelrefund = value; }
        double _ndecfutbrok; public double NDECFUTBROK { get => _ndecfutbrok; set => _ndecfutbrok = value; }
        double _ndecfutturnover; public double NDECFUTTURNOVER { get => _ndecfutturnover; set => _ndecfutturnover = value; }
        double _ndecfutrefund; public double NDECFUTREFUND { get => _ndecfutrefund; set => _ndecfutrefund = value; }
        double _ndecoptbrok; public double NDECOPTBROK { get => _ndecoptbrok; set => _ndecoptbrok = value; }
        double _ndecoptturnover; public double NDECOPTTURNOVER { get => _ndecoptturnover; set => _ndecoptturnover = value; }
        double _ndecoptrefund; public double NDECOPTREFUND { get => _ndecoptrefund; set => _ndecoptrefund = value; }
        double _ndeccurrfutbrok; public double NDECCURRFUTBROK { get => _ndeccurrfutbrok; set => _ndeccurrfutbrok = value; }
        double _ndeccurrfutturnover; public double NDECCURRFUTTURNOVER { get => _ndeccurrfutturnover; set => _ndeccurrfutturnover = value; }
        double _ndeccurrfutrefund; public double NDECCURRFUTREFUND { get => _ndeccurrfutrefund; set => _ndeccurrfutrefund = value; }
        double _ndeccurroptbrok; public double NDECCURROPTBROK { get => _ndeccurroptbrok; set => _ndeccurroptbrok = value; }
        double _ndeccurroptturnover; public double NDECCURROPTTURNOVER { get => _ndeccurroptturnover; set => _ndeccurroptturnover = value; }
        double _ndeccurroptrefund; public double NDECCURROPTREFUND { get => _ndeccurroptrefund; set => _ndeccurroptrefund = value; }
        /// <summary>
        /// NDECGROSSBROK and NDECGROSSTURNOVER are independent of the DEC component columns, as in
        /// the other blocks.
        /// </summary>
        double _ndecgrossbrok; public double NDECGROSSBROK { get => _ndecgrossbrok; set => _ndecgrossbrok = value; }
        double _ndecgrossturnover; public double NDECGROSSTURNOVER { get => _ndecgrossturnover; set => _ndecgrossturnover = value; }
        double _ndecsubbrokerage; public double NDECSUBBROKERAGE { get => _ndecsubbrokerage; set => _ndecsubbrokerage = value; }
        double _ndecinclamount; public double NDECINCLAMOUNT { get => _ndecinclamount; set => _ndecinclamount = value; }
        double _ndecnetbrokerage; public double NDECNETBROKERAGE { get => _ndecnetbrokerage; set => _ndecnetbrokerage = value; }
        double _ndecpercentage; public double NDECPERCENTAGE { get => _ndecpercentage; set => _ndecpercentage = value; }
        double _ndecnetpercentage; public double NDECNETPERCENTAGE { get => _ndecnetpercentage; set => _ndecnetpercentage = value; }

        /// <summary>
        /// The JAN block has the same layout as APR. Declaration order puts it after DEC, but under
        /// alphabetical tagging the JAN names sort before the JUL and JUN names.
        /// </summary>
        double _njannormalbrok; public double NJANNORMALBROK { get => _njannormalbrok; set => _njannormalbrok = value; }
        double _njannormalturnover; public double NJANNORMALTURNOVER { get => _njannormalturnover; set => _njannormalturnover = value; }
        double _njannormalrefund; public double NJANNORMALREFUND { get => _njannormalrefund; set => _njannormalrefund = value; }
        double _njanclienttrades; public double NJANCLIENTTRADES { get => _njanclienttrades; set => _njanclienttrades = value; }
        double _njandeliverybrok; public double NJANDELIVERYBROK { get => _njandeliverybrok; set => _njandeliverybrok = value; }
        double _njandeliveryturnover; public double NJANDELIVERYTURNOVER { get => _njandeliveryturnover; set => _njandeliveryturnover = value; }
        double _njandelrefund; public double NJANDELREFUND { get => _njandelrefund; set => _njandelrefund = value; }
        double _njanfutbrok; public double NJANFUTBROK { get => _njanfutbrok; set => _njanfutbrok = value; }
        double _njanfutturnover; public double NJANFUTTURNOVER { get => _njanfutturnover; set => _njanfutturnover = value; }
        double _njanfutrefund; public double NJANFUTREFUND { get => _njanfutrefund; set => _njanfutrefund = value; }
        double _njanoptbrok; public double NJANOPTBROK { get => _njanoptbrok; set => _njanoptbrok = value; }
        double _njanoptturnover; public double NJANOPTTURNOVER { get => _njanoptturnover; set => _njanoptturnover = value; }
        double _njanoptrefund; public double NJANOPTREFUND { get => _njanoptrefund; set => _njanoptrefund = value; }
        double _njancurrfutbrok; public double NJANCURRFUTBROK { get => _njancurrfutbrok; set => _njancurrfutbrok = value; }
        double _njancurrfutturnover; public double NJANCURRFUTTURNOVER { get => _njancurrfutturnover; set => _njancurrfutturnover = value; }
        double _njancurrfutrefund; public double NJANCURRFUTREFUND { get => _njancurrfutrefund; set => _njancurrfutrefund = value; }
        double _njancurroptbrok; public double NJANCURROPTBROK { get => _njancurroptbrok; set => _njancurroptbrok = value; }
        double _njancurroptturnover; public double NJANCURROPTTURNOVER { get => _njancurroptturnover; set => _njancurroptturnover = value; }
        double _njancurroptrefund; public double NJANCURROPTREFUND { get => _njancurroptrefund; set => _njancurroptrefund = value; }
        double _njangrossbrok; public double NJANGROSSBROK { get => _njangrossbrok; set => _njangrossbrok = value; }
        double _njangrossturnover; public double NJANGROSSTURNOVER { get => _njangrossturnover; set => _njangrossturnover = value; }
        /// <summary>
        /// NJANSUBBROKERAGE, NJANINCLAMOUNT and NJANNETBROKERAGE follow the same independence rule
        /// described for APR.
        /// </summary>
        double _njansubbrokerage; public double NJANSUBBROKERAGE { get => _njansubbrokerage; set => _njansubbrokerage = value; }
        double _njaninclamount; public double NJANINCLAMOUNT { get => _njaninclamount; set => _njaninclamount = value; }
        double _njannetbrokerage; public double NJANNETBROKERAGE { get => _njannetbrokerage; set => _njannetbrokerage = value; }
        double _njanpercentage; public double NJANPERCENTAGE { get => _njanpercentage; set => _njanpercentage = value; }
        double _njannetpercentage; public double NJANNETPERCENTAGE { get => _njannetpercentage; set => _njannetpercentage = value; }

        /// <summary>
        /// The FEB block has the same layout as APR.
        /// </summary>
        double _nfebnormalbrok; public double NFEBNORMALBROK { get => _nfebnormalbrok; set => _nfebnormalbrok = value; }
        double _nfebnormalturnover; public double NFEBNORMALTURNOVER { get => _nfebnormalturnover; set => _nfebnormalturnover = value; }
        double _nfebnormalrefund; public double NFEBNORMALREFUND { get => _nfebnormalrefund; set => _nfebnormalrefund = value; }
        double _nfebclienttrades; public double NFEBCLIENTTRADES { get => _nfebclienttrades; set => _nfebclienttrades = value; }
        double _nfebdeliverybrok; public double NFEBDELIVERYBROK { get => _nfebdeliverybrok; set => _nfebdeliverybrok = value; }
        double _nfebdeliveryturnover; public double NFEBDELIVERYTURNOVER { get => _nfebdeliveryturnover; set => _nfebdeliveryturnover = value; }
        double _nfebdelrefund; public double NFEBDELREFUND { get => _nfebdelrefund; set => _nfebdelrefund = value; }
        double _nfebfutbrok; public double NFEBFUTBROK { get => _nfebfutbrok; set => _nfebfutbrok = value; }
        double _nfebfutturnover; public double NFEBFUTTURNOVER { get => _nfebfutturnover; set => _nfebfutturnover = value; }
        double _nfebfutrefund; public double NFEBFUTREFUND { get => _nfebfutrefund; set => _nfebfutrefund = value; }
        double _nfeboptbrok; public double NFEBOPTBROK { get => _nfeboptbrok; set => _nfeboptbrok = value; }
        double _nfeboptturnover; public double NFEBOPTTURNOVER { get => _nfeboptturnover; set => _nfeboptturnover = value; }
        double _nfeboptrefund; public double NFEBOPTREFUND { get => _nfeboptrefund; set => _nfeboptrefund = value; }
        double _nfebcurrfutbrok; public double NFEBCURRFUTBROK { get => _nfebcurrfutbrok; set => _nfebcurrfutbrok = value; }
        double _nfebcurrfutturnover; public double NFEBCURRFUTTURNOVER { get => _nfebcurrfutturnover; set => _nfebcurrfutturnover = value; }
        double _nfebcurrfutrefund; public double NFEBCURRFUTREFUND { get => _nfebcurrfutrefund; set => _nfebcurrfutrefund = value; }
        double _nfebcurroptbrok; public double NFEBCURROPTBROK { get => _nfebcurroptbrok; set => _nfebcurroptbrok = value; }
        double _nfebcurroptturnover; public double NFEBCURROPTTURNOVER { get => _nfebcurroptturnover; set => _nfebcurroptturnover = value; }
        double _nfebcurroptrefund; public double NFEBCURROPTREFUND { get => _nfebcurroptrefund; set => _nfebcurroptrefund = value; }
        double _nfebgrossbrok; public double NFEBGROSSBROK { get => _nfebgrossbrok; set => _nfebgrossbrok = value; }
        double _nfebgrossturnover; public double NFEBGROSSTURNOVER { get => _nfebgrossturnover; set => _nfebgrossturnover = value; }
        /// <summary>
        /// NFEBSUBBROKERAGE is set separately from the FEB gross columns and from the overall
        /// NSUBBROKERAGE.
        /// </summary>
        double _nfebsubbrokerage; public double NFEBSUBBROKERAGE { get => _nfebsubbrokerage; set => _nfebsubbrokerage = value; }
        double _nfebinclamount; public double NFEBINCLAMOUNT { get => _nfebinclamount; set => _nfebinclamount = value; }
        double _nfebnetbrokerage; public double NFEBNETBROKERAGE { get => _nfebnetbrokerage; set => _nfebnetbrokerage = value; }
        double _nfebpercentage; public double NFEBPERCENTAGE { get => _nfebpercentage; set => _nfebpercentage = value; }
        double _nfebnetpercentage; public double NFEBNETPERCENTAGE { get => _nfebnetpercentage; set => _nfebnetpercentage = value; }

        /// <summary>
        /// The MAR block has the same layout as APR. Its prefix NMAR shares NMA with NMAY, so
        /// string matching on three characters cannot tell the two blocks apart.
        /// </summary>
        double _nmarnormalbrok; public double NMARNORMALBROK { get => _nmarnormalbrok; set => _nmarnormalbrok = value; }
        double _nmarnormalturnover; public double NMARNORMALTURNOVER { get => _nmarnormalturnover; set => _nmarnormalturnover = value; }
        double _nmarnormalrefund; public double NMARNORMALREFUND { get => _nmarnormalrefund; set => _nmarnormalrefund = value; }
        double _nmarclienttrades; public double NMARCLIENTTRADES { get => _nmarclienttrades; set => _nmarclienttrades = value; }
        double _nmardeliverybrok; public double NMARDELIVERYBROK { get => _nmardeliverybrok; set => _nmardeliverybrok = value; }
        double _nmardeliveryturnover; public double NMARDELIVERYTURNOVER { get => _nmardeliveryturnover; set => _nmardeliveryturnover = value; }
        double _nmardelrefund; public double NMARDELREFUND { get => _nmardelrefund; set => _nmardelrefund = value; }
        double _nmarfutbrok; public double NMARFUTBROK { get => _nmarfutbrok; set => _nmarfutbrok = value; }
        double _nmarfutturnover; public double NMARFUTTURNOVER { get => _nmarfutturnover; set => _nmarfutturnover = value; }
        double _nmarfutrefund; public double NMARFUTREFUND { get => _nmarfutrefund; set => _nmarfutrefund = value; }
        double _nmaroptbrok; public double NMAROPTBROK { get => _nmaroptbrok; set => _nmaroptbrok = value; }
        double _nmaroptturnover; public double NMAROPTTURNOVER { get => _nmaroptturnover; set => _nmaroptturnover = value; }
        double _nmaroptrefund; public double NMAROPTREFUND { get => _nmaroptrefund; set => _nmaroptrefund = value; }
        double _nmarcurrfutbrok; public double NMARCURRFUTBROK { get => _nmarcurrfutbrok; set => _nmarcurrfutbrok = value; }
        double _nmarcurrfutturnover; public double NMARCURRFUTTURNOVER { get => _nmarcurrfutturnover; set => _nmarcurrfutturnover = value; }
        double _nmarcurrfutrefund; public double NMARCURRFUTREFUND { get => _nmarcurrfutrefund; set => _nmarcurrfutrefund = value; }
        double _nmarcurroptbrok; public double NMARCURROPTBROK { get => _nmarcurroptbrok; set => _nmarcurroptbrok = value; }
        double _nmarcurroptturnover; public double NMARCURROPTTURNOVER { get => _nmarcurroptturnover; set => _nmarcurroptturnover = value; }
        double _nmarcurroptrefund; public double NMARCURROPTREFUND { get => _nmarcurroptrefund; set => _nmarcurroptrefund = value; }
        double _nmargrossbrok; public double NMARGROSSBROK { get => _nmargrossbrok; set => _nmargrossbrok = value; }
        double _nmargrossturnover; public double NMARGROSSTURNOVER { get => _nmargrossturnover; set => _nmargrossturnover = value; }
        double _nmarsubbrokerage; public double NMARSUBBROKERAGE { get => _nmarsubbrokerage; set => _nmarsubbrokerage = value; }
        double _nmarinclamount; public double NMARINCLAMOUNT { get => _nmarinclamount; set => _nmarinclamount = value; }
        /// <summary>
        /// NMARNETBROKERAGE and the two MAR percentages are the last per-prefix columns. The class
        /// ends with five totals that carry no prefix.
        /// </summary>
        double _nmarnetbrokerage; public double NMARNETBROKERAGE { get => _nmarnetbrokerage; set => _nmarnetbrokerage = value; }
        double _nmarpercentage; public double NMARPERCENTAGE { get => _nmarpercentage; set => _nmarpercentage = value; }
        double _nmarnetpercentage; public double NMARNETPERCENTAGE { get => _nmarnetpercentage; set => _nmarnetpercentage = value; }

        /// <summary>
        /// The five totals are stored values. Nothing here adds up the twelve blocks to produce
        /// them: if NAPRGROSSTURNOVER is 500 and NMAYGROSSTURNOVER is 300 with every other block at
        /// 0, NGROSSTURNOVER still reads 0.0 until something assigns 800. Any code that changes a
        /// block value and needs the totals to match must update these as well.
        /// </summary>
        double _ngrossturnover; public double NGROSSTURNOVER { get => _ngrossturnover; set => _ngrossturnover = value; }
        /// <summary>
        /// NGROSSBROK is the overall counterpart of the per-block GROSSBROK columns and has the
        /// same lack of derivation.
        /// </summary>
        double _ngrossbrok; public double NGROSSBROK { get => _ngrossbrok; set => _ngrossbrok = value; }
        /// <summary>
        /// NSUBBROKERAGE has no prefix, so name-based code that strips a three-letter prefix after
        /// the leading N would misread its first letters as a block prefix.
        /// </summary>
        double _nsubbrokerage; public double NSUBBROKERAGE { get => _nsubbrokerage; set => _nsubbrokerage = value; }
        /// <summary>
        /// NINCLAMOUNT is the overall counterpart of the per-block INCLAMOUNT columns, assigned
        /// directly like the rest.
        /// </summary>
        double _ninclamount; public double NINCLAMOUNT { get => _ninclamount; set => _ninclamount = value; }
        /// <summary>
        /// NNETBROKERAGE is the last declared property. Its position here has no effect on its
        /// protobuf tag, which comes from its place in the alphabetical order of all public names.
        /// </summary>
        double _nnetbrokerage; public double NNETBROKERAGE { get => _nnetbrokerage; set => _nnetbrokerage = value; }
    }
}
