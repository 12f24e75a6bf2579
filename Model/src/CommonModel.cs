/*
 * Plain data classes for brokerage rows, login selection, print options, settlement closing and
 * its grid rows, book types, layout strings and SMS settings and sends, all marked for
 * protobuf-net serialization. Every class uses ImplicitFields.AllPublic, so protobuf-net numbers
 * the public fields and properties itself, in alphabetical order of their names. Renaming, adding
 * or removing a public member can therefore shift those numbers, and data written before the
 * change would be read into the wrong members. Private backing fields are not serialized, only the
 * public properties that wrap them. No class holds logic beyond storing values, apart from
 * PrintOptionsSC, whose string setters go through the base class SetValue.
 */
using System;
using ProtoBuf;
using System.ComponentModel.DataAnnotations;

namespace Model
{
   /// <summary>
   /// Holds one row of client-related codes, an exchange, a trade date and nine amounts stored as
   /// double. Its protobuf tags follow the alphabetical order of the property names, not the order
   /// the properties are declared, so reordering the properties below changes nothing on the wire,
   /// but renaming one can.
   /// </summary>
   [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class tblonoffbrk
    {
        private string mcClientcode;
        private string mcClientname;
        private string mcTerminalcode;
        private string mcBranchcode;
        private string mcOnlinetrades;
        private string mcDealer;
        private string mcFamilycode;
        private string mcSubfamily;
        private string mcIntroducer;
        private string mcExchange;
        /// <summary>
        /// DateTime is a value type, so a Trandate that was never set reads as DateTime.MinValue
        /// rather than null.
        /// </summary>
        private DateTime mcTrandate;
        private double mnNormalbrok;
        private double mnDeliverybrok;
        private double mnFutbrok;
        private double mnOptbrok;
        private double mnCurrfutbrok;
        private double mnCurroptbrok;
        private double mnGrossbrok;
        private double mnSubbrokerage;
        private double mnNetbrokerage;
        /// <summary>
        /// Protobuf-net can create an instance through this parameterless constructor before it
        /// fills the properties. It leaves every string null, the date at DateTime.MinValue and
        /// every amount at 0.
        /// </summary>
        public tblonoffbrk() { }
        public string Clientcode
        {
            get { return mcClientcode; }
            set { mcClientcode = value; }
        }
        public string Clientname
        {
            get { return mcClientname; }
            set { mcClientname = value; }
        }
        public string Terminalcode
        {
            get { return mcTerminalcode; }
            set { mcTerminalcode = value; }
        }
        public string Branchcode
        {
            get { return mcBranchcode; }
            set { mcBranchcode = value; }
        }
        public string Onlinetrades
        {
            get { return mcOnlinetrades; }
            set { mcOnlinetrades = value; }
        }
        public string Dealer
        {
            get { return mcDealer; }
            set { mcDealer = value; }
        }
        public string Familycode
        {
            get { return mcFamilycode; }
            set { mcFamilycode = value; }
        }
        public string Subfamily
        {
            get { return mcSubfamily; }
            set { mcSubfamily = value; }
        }
        public string Introducer
        {
            get { return mcIntroducer; }
            set { mcIntroducer = value; }
        }
        public string Exchange
        {
            get { return mcExchange; }
            set { mcExchange = value; }
        }
        public DateTime Trandate
        {
            get { return mcTrandate; }
            set { mcTrandate = value; }
        }
        public double Normalbrok
        {
            get { return mnNormalbrok; }
            set { mnNormalbrok = value; }
        }
        public double Deliverybrok
        {
            get { return mnDeliverybrok; }
            set { mnDeliverybrok = value; }
        }
        public double Futbrok
        {
            get { return mnFutbrok; }
            set { mnFutbrok = value; }
        }
        public double Optbrok
        {
            get { return mnOptbrok; }
            set { mnOptbrok = value; }
        }
        public double Currfutbrok
        {
            get { return mnCurrfutbrok; }
            set { mnCurrfutbrok = value; }
        }
        public double Curroptbrok
        {
            get { return mnCurroptbrok; }
            set { mnCurroptbrok = value; }
        }
        public double Grossbrok
        {
            get { return mnGrossbrok; }
            set { mnGrossbrok = value; }
        }
        public double Subbrokerage
        {
            get { return mnSubbrokerage; }
            set { mnSubbrokerage = value; }
        }
        public double Netbrokerage
        {
            get { return mnNetbrokerage; }
            set { mnNetbrokerage = value; }
        }
    }
    /// <summary>
    /// Holds three independent strings with no checks between them; each stays null until it is
    /// set.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class LoginFirmSeleSC
    {
        public LoginFirmSeleSC()
        {
        }
        public string fayear { get;set; }

        public string cservicename { get; set; }

        public string fayearService { get; set; }
    }
    /// <summary>
    /// Print settings in which four string properties store through SetValue from ModelBase, while
    /// the ints and flags are plain auto-properties. Whatever SetValue does on assignment therefore
    /// applies only to PrintOption, AlphaSelFrom, AlphaSelTo and UdsSelTxt.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class PrintOptionsSC : ModelBase<PrintOptionsSC>
    {
        public PrintOptionsSC()
        {
        }
        private string _PrintOption;
        private string _UdsSelTxt;
        private string _AlphaSelFrom;
        private string _AlphaSelTo;
        /// <summary>
        /// OutputIndex and NoofCopies default to 0 and accept any int, including negative values.
        /// </summary>
        public int OutputIndex { get; set; }

        public string cFileName { get; set; }

        public int NoofCopies { get; set; }

        public string PrintOption
        {
            get { return _PrintOption; }
            set { SetValue(ref _PrintOption, value); }
        }

        /// <summary>
        /// The five flags are independent booleans, and nothing here keeps them mutually exclusive,
        /// so callers must set exactly the combination they mean.
        /// </summary>
        public bool IsReportOrderAlpha { get; set; }

        public bool IsClientEntire{ get; set; }

        public bool IsCompanyEntire{ get; set; }

        public bool IsRangeSelected{ get; set; }

        public bool IsAlphabeticalSelected{ get; set; }

        /// <summary>
        /// AlphaSelFrom and AlphaSelTo are stored exactly as given, with no check that orders them
        /// or limits their length.
        /// </summary>
        public string AlphaSelFrom
        {
            get { return _AlphaSelFrom; }
            set { SetValue(ref _AlphaSelFrom,value); }
        }

        public string AlphaSelTo
        {
            get { return _AlphaSelTo; }
            set { SetValue(ref _AlphaSelTo, value); }
        }

        public string UdsSelTxt
        {
            get { return _UdsSelTxt; }
            set { SetValue(ref _UdsSelTxt, value); }
        }
    }
    /// <summary>
    /// Holds the input for one settlement close. Provisional, Reversal, Auction and CloseOut each
    /// come as a separate string and int, stored independently, so nothing here keeps the two
    /// values of a pair in step.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class SettlementClose
    {
        public SettlementClose()
        {

        }

        public string Exchange { get; set; }

        public string BookType { get; set; }

        public int Settlement { get; set; }

        public string BuyInAcc { get; set; }

        /// <summary>
        /// Marketdt stays DateTime.MinValue if it is never set.
        /// </summary>
        public DateTime Marketdt { get; set; }

        public string Provisionalstr { get; set; }

        public int Provisionalint { get; set; }

        public string Reversalstr { get; set; }

        public int Reversalint { get; set; }

        public string Auctionstr { get; set; }

        public int Auctionint { get; set; }

        public string CloseOutstr { get; set; }

        public int CloseOutint { get; set; }

        public bool ShowMismatch { get; set; }
    }
    /// <summary>
    /// Holds one result row with upper-case property names; the quantities, market rate, mismatch
    /// and valuation are doubles. The alphabetical protobuf tags match the declared order except at
    /// the end, where TEAMLEADER sorts before TERMCODE and so gets the lower tag.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class SettlementGrid
    {
        public SettlementGrid()
        {

        }

        public double AUCTPURCHQTY { get; set; }

        public double AUCTSELLQTY { get; set; }

        public string BRANCHCODE { get; set; }

        public string CLIENTCODE { get; set; }

        public string CLIENTNAME { get; set; }

        public double CLOSPURCHQTY { get; set; }

        public double CLOSSELLQTY { get; set; }

        public string DEALERCODE { get; set; }

        public double DELQTY { get; set; }

        public string FAMILYCODE { get; set; }

        public string INTRODUCERCODE { get; set; }

        public double MARKETRATE { get; set; }

        public double MISMATCH { get; set; }

        public string POAFLAG { get; set; }

        public double PROVPURCHQTY { get; set; }

        public string RELATIONSHIPCODE { get; set; }

        public double REVPURCHQTY { get; set; }

        public double REVSELLQTY { get; set; }

        public string SCRIPCODE { get; set; }

        public string SCRIPNAME { get; set; }

        public string SUBFAMILY { get; set; }

        public string TERMCODE { get; set; }

        public string TEAMLEADER { get; set; }

        public double VALUATION { get; set; }
    }
    /// <summary>
    /// Carries the same BookType, Code and GroupCode properties as Booktype, plus SegmentPermitted.
    /// Those three names sort ahead of SegmentPermitted, so they get the same tags here as in
    /// Booktype, and SegmentPermitted takes the fourth.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class SettlementBooktype
    {
        public SettlementBooktype()
        {
        }

        public string BookType { get; set; }

        public string Code { get; set; }

        public string GroupCode { get; set; }

        public string SegmentPermitted { get; set; }
    }
    /// <summary>
    /// Three general string slots behind plain properties, all left null by the constructor.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class LayoutValue
    {
        private string _Str1;
        private string _Str2;
        private string _Str3;
        public string STR1
        {
            get { return _Str1; }
            set { _Str1 = value; }
        }

        public string STR2
        {
            get { return _Str2; }
            set { _Str2 = value; }
        }

        public string STR3
        {
            get { return _Str3; }
            set { _Str3 = value; }
        }

        public LayoutValue()
        {

        }
    }
    /// <summary>
    /// No constructor is written, so the compiler's default parameterless one is what
    /// deserialization uses.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class Booktype
    {
        public string BookType { get; set; }

        public string Code { get; set; }

        public string GroupCode { get; set; }
    }
    /// <summary>
    /// Settings for one SMS provider. Every value is a plain string except nFeedid, which defaults
    /// to 0, and every property is serialized like the others.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class SMSModel
    {
        public string cSmsproviderlink { get; set; }
        public string cSmsuseridcaption { get; set; }
        public string cSmsuserid { get; set; }
        public string cSmsuserpwdcaption { get; set; }
        public string cSmsuserpwd { get; set; }
        public string cPhonenocaption { get; set; }
        public string cTextcaption { get; set; }
        public string cMessagesender { get; set; }
        public int nFeedid { get; set; }
    }
    /// <summary>
    /// One message row per client. NSelect is a bool that defaults to false, and CSTATUS is a free
    /// string with no fixed set of values in this class.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class SMSSEND
    {
        public string CCLIENTCODE { get; set; }

        public string CCLIENTNAME { get; set; }

        public string CMOBILE { get; set; }

        public string CMESSAGE { get; set; }

        public string CSTATUS { get; set; }

        public bool NSelect { get; set; }
    }
}
