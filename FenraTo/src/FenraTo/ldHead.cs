/*
 * Collects shared constants for the accounting and trading code. These cover account-code
 * prefixes, system account and branch identifiers padded to ten characters, two-character
 * trade-type markers, numeric entry limits, weekday and date bounds, and display and automation
 * message texts. There are no methods and no state; every member is const. Const values are copied
 * into each compiled use, so an assembly that reads them must be rebuilt before a changed value
 * reaches it.
 */
using System;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using DevExpress.Xpf.Ribbon;
using AppControls;

namespace FenraTo
{
    /// <summary>
    /// Has no instance members; every member is a const read through the type name, so creating an
    /// instance gains nothing.
    /// </summary>
    public class ldHead
    {
        /// <summary>
        /// Plain lower-case text, unlike the upper-case SYS identifiers below; string equality is
        /// case-sensitive, so "Master" would not match it.
        /// </summary>
        public const string MASTERSEEK = "master";                                      // master seek
	    /// <summary>
	    /// Each prefix is three characters ending in a hyphen. A full code appends seven digits, as
	    /// LASTBROKERCODE shows for the broker prefix, giving ten characters in all.
	    /// </summary>
	    public const string ACCOUNTCODE = "Fa-";                                         // Account Code Prefix

	    public const string CLIENTCODE = "In-";                                          // Client Code Prefix
	    public const string BROKER_CODE = "Br-";                                         // Broker Code Prefix
	    public const string SCRIP_CODE = "Co-";                                          // Scrip Code Prefix
	    public const string DP_CODE = "Dp-";                                             // Dp Code Prefix
        /// <summary>
        /// From here on, the identifiers hold their digits followed by trailing spaces up to ten
        /// characters, e.g. "SYS14" plus five spaces. An ordinal comparison with an unpadded or
        /// trimmed "SYS14" fails, so both sides must keep the padding or both be trimmed.
        /// </summary>
        public const string BOMBAYCODE = "SYS14     ";                                  // Bombay Branch Identifier
	    public const string NATIONCODE = "SYS18     ";                                  // NSE Branch Identifier
	    public const string CUSTODYCODE = "SYS27     ";                                 // Custody Branch Identifier
	    public const string AHMEDABADCODE = "SYS17     ";                               // Ahmedabad Branch Identifier
	    public const string CALCUTTACODE = "SYS22     ";                                // Calcutta Branch Identifier

	    public const string BANGALORECODE = "SYS28     ";                               // Bangalore Branch Identifier
	    public const string OTCCODE = "SYS29     ";                                      // Otc Branch Identifier
	    public const string INTERCODE = "SYS30     ";                                   // Inter Branch Identifier
	    public const string POONACODE = "SYS16     ";                                    // Poona Branch Identifier

	    public const string DEMATMAIN = "SYS19     ";                                   // demat Main Branch Identifier
	    public const string DIRECTPAYOUT = "SYS20     ";                                // Direct Payout and Receipt Branch Identifier

	    public const string COCHINCODE = "SYS50     ";                                  // Cochin Branch Identifier
	    public const string HYDERABADCODE = "SYS52     ";                               // Hyderabad Branch Identifier
	    public const string DELHICODE = "SYS53     ";                                   // Delhi Branch Identifier

	    /// <summary>
	    /// Unlike its neighbours this code is nine characters with no padding, so it matches only
	    /// where the compared value is unpadded too.
	    /// </summary>
	    public const string NSDLPOOLTOPOOL = "SYSPOOL62";                              // NSDL Pool to Pool Branch Code
	    public const string NCDEXCODE = "SYS65     ";                                  // NCDEX Branch Code
	    public const string ACDEXCODE = "SYS67     ";                                  // ACDEX Branch Code
	    public const string MCDEXCODE = "SYS68     ";                                  // MCDEX Branch Code
	    public const string DGCXCODE = "SYS69     ";                                   // DGCX Branch Code
	    public const string NIGCODE = "SYS70     ";                                    // NGN Branch Code
	    public const string ICEXCODE = "SYS71     ";                                   // ICEX Branch Code
	    public const string GBOTCODE = "SYS72     ";                                   // Global Board of Trade Branch Code
	    public const string USECODE = "SYS73     ";                                    // United Stock Exchange Code
	    public const string ACECODE = "SYS74     ";                                    // Agro Commodities Exchange Code
	    public const string KENYACODE = "SYS75     ";                                  // Kenya Branch Code

	    public const string PROLOSSHARE = "SYS51     ";                                // Pro Loss Share Branch Code
        public const string DAILYMARGINACCOUNT = "SYS46     ";                       // Daily Margin Account
	    public const string DAILYVOLATILEACCNT = "SYS47     ";                         // Daily Volatile Account

        /// <summary>
        /// Ordinal string order works on such codes because the digits are zero-padded:
        /// "Br-0000031" sorts before this value and "Br-0000100" after it.
        /// </summary>
        public const string LASTBROKERCODE = "Br-0000032";                              // last permanent broker code

        /// <summary>
        /// Trade-type markers are exactly two characters; the single-letter ones carry a trailing
        /// space, so "N" alone does not equal NORMALSAUDATYPE.
        /// </summary>
        public const string NORMALSAUDATYPE = "N ";
		public const string CUSTODIANSAUDA = "C ";
		public const string EXCERCISEDSAUDA = "EX";
		public const string ASSIGNEDSAUDA = "AS";
		public const string BROUGHTFORWARD = "B/";
		public const string CARRYFORWARD = "C/";
		public const string COMPULSORYCARRY = "CC";
		public const string MARGINSAUDA = "M/";
		public const string MARGINTRADING = "T/";
		public const string MARGINTRADINGREVERSE = "TR";
		public const string INTERESTINDICATOR = "IT";
		public const string BADLASAUDA = "BA";
		/// <summary>
		/// The two lock markers mirror each other, "/~" and "~/", so a test against one never
		/// matches the other.
		/// </summary>
		public const string PURCHASE_LOCK = "/~";
		public const string SALES_LOCK = "~/";
		public const string CLIENT_INACTIVE = "::";
		public const string DELIVERYMARK = "D*";
        /// <summary>
        /// Bill system accounts use the same ten-character padded form; the one-digit ones carry
        /// six trailing spaces, e.g. "SYS1" plus six spaces.
        /// </summary>
        public const string BILLBROKERAGE = "SYS1      ";
        public const string BILLCONTROL = "SYS3      ";
        public const string BILLSERVICE = "SYS12     ";
	    public const string BILLTURNOVER = "SYS24     ";
        public const string BILLSTAMP = "SYS25     ";
        public const string BILLOTHER = "SYS26     ";
        public const string BILLMARGIN = "SYS4      ";
        public const string ORACLEBACKEND = "Oracle";
        public const string ONEBROKSIGN = "%";
	    public const string MANDIBADLA = "MANDIBADLA";                      // Mandi Badla Account
	    public const string ALBMGROUPCODE	= "NL";
	    public const string PROTAXPL = "SYS54     ";                        // TAX Structure
	    public const string PROTAXBS = "SYS55     ";                        // TAX Structure
        public const string PCSPANMARGINAC = "SYS57     ";               // system account to transfers spanmargin to party trading deposit
        public const string MARTRADINTEREST = "SYS58     ";              // system account to transfers charges to party trading interest account

        /// <summary>
        /// Also two-character markers, the same width as the trade types above.
        /// </summary>
        public const string ALBMPREVBF = "A~";
	    public const string ALBMCURRCF = "~~";

        // Prous Codes
        public const string PROUSORDERCODE = "Codewise";              // Code wise for orderwise Prous
        public const string OPTIONPREMIUMINDICATOR = "P/";
        /// <summary>
        /// Five characters with no padding, unlike the padded SYS identifiers above, so an equality
        /// test against a padded ten-character value does not match without trimming.
        /// </summary>
        public const string MTMARGIN = "SYS61";

        // Extra Charges Account to charges transfer
        public const string EXTRABROKCHARGE = "SYSEXBROK";
        /// <summary>
        /// The extra-charge account codes are unpadded and of uneven length, from SYSCESS at seven
        /// characters to ten for SYSEXCTURN, SYSCASHDEL and SYSPROCCHG. None of them share the
        /// fixed ten-character width of the padded identifiers.
        /// </summary>
        public const string EXTRACASHTURNCHARGE = "SYSEXCTURN";
        public const string EXTRAFUTTURNCHARGE = "SYSEXCFUT";
        public const string EXTRAOPTTURNCHARGE = "SYSEXCOPT";
        public const string EXTRAOPTSTRIKECHARGE = "SYSEXCSTR";
        public const string EXTRAOPTPREMIUMCHARGE = "SYSEXCPRE";
        public const string EXTRADELFROMCHARGE = "SYSDELFRM";
        public const string EXTRADELTOCHARGE = "SYSDELTO";
        public const string EXTRASTTTRDCASH = "SYSCASHTR";
        public const string EXTRASTTTRDDEL = "SYSCASHDEL";
        public const string EXTRASTTFUTCASH = "SYSFUTTR";

        public const string EXTRACESS = "SYSCESS";
        public const string EXTRADEMPDEL = "SYSDMPDEL";
        public const string EXTRADEMSDEL = "SYSDMSDEL";
        public const string EXTRAPROCESSCHARGE = "SYSPROCCHG";
        // end of ExtraChargesAccCodes


        // All numeric fields of only x Digits in Master can exceed Max/Min Values as specified below

	    public const int WHITEWIDTHLESS = 9;                   /* White Space less in Report */


	    /// <summary>
	    /// Evaluates to six integer digits and four decimals; DELLIMITRS below keeps the six
	    /// integer digits but only two decimals.
	    /// </summary>
	    public const double MAXLIMITRS = 999999.9999;
        public const double DELLIMITRS = 999999.99;
	    /// <summary>
	    /// Largest value five digits can hold.
	    /// </summary>
	    public const int MAXLIMITDAYS = 99999;
	    /// <summary>
	    /// 9.99999999999E+9 is 9999999999.99: ten integer digits and two decimals.
	    /// </summary>
	    public const double MAXTURRS = 9.99999999999E+9;
	    /// <summary>
	    /// 9.999999999E+9 is 9999999999: ten integer digits with no fractional part, unlike
	    /// MAXTURRS.
	    /// </summary>
	    public const double MAXCOMQTY = 9.999999999E+9;
	    /// <summary>
	    /// MAX_BROK_INIT below is 2.40, so the initial ceiling sits 0.10 under this allowed
	    /// maximum; the Nigeria ceiling is lower still at 1.35.
	    /// </summary>
	    public const double MAX_BROK_ALLOW = 2.50;
        public const double MAX_BROK_NIGERIA_ALLOW = 1.35;
	    public const double MAX_BROK_INIT = 2.40;
	    /// <summary>
	    /// Written as an int literal but typed double, so it holds 100.0.
	    /// </summary>
	    public const double MAXCONTBROKERAGE = 100;

	    /// <summary>
	    /// Upper-case English day names. DayOfWeek.ToString() yields mixed case such as "Monday",
	    /// so comparing against it needs a case-insensitive match.
	    /// </summary>
	    public const string BSTARTDAY = "MONDAY";
	    public const string NSTARTDAY = "WEDNESDAY";
	    public const string PSTARTDAY = "MONDAY";
	    public const string GSTARTDAY = "WEDNESDAY";
	    public const string ISTARTDAY = "WEDNESDAY";
	    public const string OSTARTDAY = "FRIDAY";
	    public const string CSTARTDAY = "THURSDAY";
	    public const string ASTARTDAY = "FRIDAY";

        public const int VARDAYS = 1;


        /// <summary>
        /// Dates are day/month/year text: "31/12/2999" below has 31 in the first field, so it
        /// parses only under a day-first format such as "dd/MM/yyyy". Read month-first it fails,
        /// and this value would become 4 January instead of 1 April.
        /// </summary>
        public const string BROKBEGINDATE  = "01/04/1980";         // Broker Effective Begin Date  
        public const string BROKLASTDATE = "31/12/2999";            // Broker Effective Last Date
        /// <summary>
        /// One day before BROKLASTDATE.
        /// </summary>
        public const string BROKLAST1DATE = "30/12/2999";             // Last Date Receipt Account Open
        public const int CUR_BATCH = 1;                           // CURRENT BATCH NO FOR LOGON
        public const int REPSECOND = 5;                        // REPORT REFRESH SECOND CONSTANT (100TTH' OF SEC)

        /*----------------------------------------------
         Constants for Display panel messages 
        ----------------------------------------------*/

        public const string MSG_SAVE = "Save Data";
        /// <summary>
        /// Texts shown in the display panel; they are plain sentences with no code prefix, unlike
        /// the OLE strings further down.
        /// </summary>
        public const string MSG_PERM = "Permanent Data Store";
        public const string MSG_DELE = "Delete Data";
        /// <summary>
        /// The two commit messages differ only in the entity named at the end, Client or Company.
        /// </summary>
        public const string MSG_ODBCCOMMIT = "Data on Server could not be committed. Run Check Client Existence in General Utilities";
        public const string MSG_ODBCCOMMIT1 = "Data on Server could not be committed. Run Check Company Existence in General Utilities";
        public const string MSG_SERVERDATA = "Server Data Problem";
        public const string MSG_EDITLOCK = "Record is in Use by another User. Cannot Edit";
        public const string MSG_DELELOCK = "Record is in Use by another User. Cannot Delete";
        public const string MSG_MODIFIED = "Record has been modified by another User";
        public const string MSG_CDXCORRUPT = "Index Files are Corrupted. Please Reindex all Files";
        public const string MSG_NOFILE = "Master Data File is not accessible to the User";
        public const string PRINTOUTPUT = "Report Printing Completed";
        /// <summary>
        /// Same text as OLE10 without its "$|-10|" prefix, so the two must be edited together to
        /// stay identical.
        /// </summary>
        public const string ITEMSMAXLIMIT = "Items Selected or deselected in Range or Uds cannot exceed 1024";
        public const string MSG_CANCEL = "Cancel Data Edition";
        public const string ADDCLIENTOPERATOR = "Addition of any details pertainning to Account Selected is not possible";
        public const string EDITCLIENTOPERATOR = "Edition of any details pertainning to Account Selected is not possible";
        public const string ADDEDITCLIENTOPERATOR = "Addition or Edition of any details pertainning to Account Selected is not possible";
        public const string DELETECLIENTOPERATOR = "Deletion of any details pertainning to Account Selected is not possible";
        public const string FILEOUTPUT = "File";        
        public const string MSG_AUTERROR = "Error # 9431 Corruption at Core Level Or Virus Present";
        public const string SQL_UNIQUEERROR = "Unique Key Violation on Sql Server. Please Contact System Support.";
        /// <summary>
        /// The paper prompts name 80, 90 or 132 columns; the 8090 prompt asks for 80-column paper
        /// for a 90-column report.
        /// </summary>
        public const string PAPERTYPE80 = "Insert 80 Column Paper in the Printer";
        public const string PAPERCONDENSE = "Insert 80 Column Paper and set Printer to condense mode";
        public const string PAPERTYPE8090 = "Insert 80 Column Paper in the Printer ( 90 Column Report )";
        public const string PAPERTYPE132 = "Insert 132 Column Paper and set Printer to condense mode";
        public const string PAPERDOS132 = "Insert 132 Column Paper in the Printer";

        /*----------------------------------------------
         OLE Automation SERVER RETURN STRING DEFINITON
        ----------------------------------------------*/
        public const string OLE0 = "$|0|Authentication File Check Failed";
        /// <summary>
        /// Automation return strings have three pipe-separated fields: a lead character, a numeric
        /// code that is zero or negative, then the message. For example, OLE1 splits into "$", "-1"
        /// and the text. The lead is "$" in all of them except OLE4.
        /// </summary>
        public const string OLE1 = "$|-1|Parameters Supplied are not of Correct Data Type";
        public const string OLE2 = "$|-2|Active Connection not Established. Establish using Initconnection method";
        public const string OLE3 = "$|-3|Data Directory Supplied is Invalid";
        /// <summary>
        /// Uses "#" as its lead character where every other entry uses "$", so a check on the first
        /// character alone separates it from the rest.
        /// </summary>
        public const string OLE4 = "#|-4|No Details exist for Criteria Selected";
        public const string OLE5 = "$|-5|File does not exist";
        public const string OLE6 = "$|-6|Parent Function should be invoked before calling Child Function";
        public const string OLE7 = "$|-7|Report File could not be Generated";
        /// <summary>
        /// Ends mid-phrase with a trailing space, so the text reads complete only once a value is
        /// appended; OLE26, OLE27, OLE28 and OLE32 end the same way.
        /// </summary>
        public const string OLE8 = "$|-8|Ldvar.mem File does not exist in ";
        public const string OLE9 = "$|-9|UDS Should have at least 1 Selection";
        public const string OLE10 = "$|-10|Items Selected or deselected in Range or Uds cannot exceed 1024";
        public const string OLE11 = "$|-11|Preprinted Setup has not been Done";
        public const string OLE12 = "$|-12|Bill Financial Posting has not taken Place";
        public const string OLE13 = "$|-13|Branch/H.O. Security Check not Enabled";
        public const string OLE14 = "$|-14|Connection to ORACLE Database could not be Established";
        public const string OLE15 = "$|-15|ASP has not been enabled";
        public const string OLE17 = "$|-16|";
        public const string OLE9999996 = "$|-9999996|Security code not Found";
        public const string OLE9999997 = "$|-9999997|Client code not Found";
        public const string OLE9999998 = "$|-9999998|Branch code not Found";
        public const string OLE9999995 = "$|-9999995|Account Group Type not Found";
        public const string OLE9999994 = "$|-9999994|Account Group Code not Found";
        public const string OLE9999993 = "$|-9999993|Account Type does not Exit";
        public const string OLE16 = "$|-16|Logon IP Address Security Check Failed";
        public const string OLE18 = "$|-18|Base Version of ASP Software does not Permit access to this module";
        public const string OLE19 = "$|-19|Standard Version of ASP Software does not Permit access to this module";
        public const string OLE20 = "$|-20|Table Privilege Granted. ASP logon cannot proceed";
        public const string OLE21 = "$|-21|Roles exceed Allowable for Standard Version of the Software";
        public const string OLE22 = "$|-22|Roles to be granted contains extra privileges";
        public const string OLE23 = "$|-23|Excessive Menu Security Rights Given";
        public const string OLE24 = "$|-24|Menu Level Security has not been enabled";
        public const string OLE25 = "$|-25|License for Branch to be activated has not been purchased";
        public const string OLE26 = "$|-26|Jobbing Brokerage Master does not contain ";
        public const string OLE27 = "$|-27|Delivery Brokerage Master does not contain ";
        public const string OLE28 = "$|-28|Option Writer Brokerage Master does not contain ";
        public const string OLE29 = "$|-29|Branch Code Cannot be Left Empty";
        public const string OLE30 = "$|-30|Detail Record does not exist";
        public const string OLE31 = "$|-31|Contract Generation has not taken place at H.O.";
        public const string OLE32 = "$|-32|Contract Generation has not taken place for ";
        public const string OLE33 = "$|-33|Contact Generation Parameter not properly Set at H.O. Please Contact H.O.";
        public const string OLE34 = "$|-34|Option not enabled for Diet Version";
    }
}
