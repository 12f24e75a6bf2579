/*
 * Holds application-wide static values for the current company, the tab theme colours, the version
 * and the user. Fields initialised from BriroRex.User._Current copy its value once, when the type
 * is initialised, and keep that copy. The read-only properties instead read the current user
 * object each time they are used. Most other fields start as fixed defaults or empty strings and
 * can be assigned by other code, as App_Startup does for LocalMachIp and RakshakDataString.
 */
using System;
using System.Windows.Media;

namespace FenraTo
{
    public class CurrentCompany
    {
        public static string Firmnumber { get { return BriroRex.User._Current.FirmNumber; } }
        public static string Companyname { get { return BriroRex.User._Current.CompanyName; } }
        public static string ReportURI=string.Empty;
        /// <summary>
        /// Unlike Firmnumber and Companyname, this is a field, so it keeps the financial year seen
        /// at type initialisation even if the current user changes later.
        /// </summary>
        public static string FinancialYear = BriroRex.User._Current.FinancialYear;
        public static string FromEmailAddress { get { return BriroRex.User._Current.FromEmailAddress; } }

        public static string BranchId = "H.O.";
        public static string BackEnd = "Oracle";
        public static string Startdate = string.Empty;
        public static string Enddate = string.Empty;
        public static string FinStartdate = "01/04/2011";
        public static string FinEnddate = "31/03/2013";
        public static string GlobalStartdate = string.Empty;
        public static string GlobalEnddate = string.Empty;
        public static string BranchFilter="";
        public static string ZoneFilter="";
        public static string FamilyFilter="";
        public static string Countryname = "INDIA";
        public static string CEXCHCODE = "NSE";
        public static string CBOOKTYPECODE = "NORMAL";
        public static string NVALLAN = "2012174";
        public static string AllowSPLJv = "N";
        public static string coraddress = "";
        public static string telephone=string.Empty;
        public static string emailID = string.Empty;
        public static string WebSite = string.Empty;
        /// <summary>
        /// Captured once at type initialisation in day/month/year form, so it does not advance
        /// while the application keeps running.
        /// </summary>
        public static string sysDate = DateTime.Now.ToString("dd/MM/yyyy");
        public static string CCOMPLIANCEOFFICER = "";
        public static string CCOMPLIANCEEMAILID = "";
        public static string CCOMPLIANCECONTACT = "";
        public static string FromEmailDisplayName = "";
        public static string PANNumber = "";
        public static string address1="";
        public static string address2 = "";
        public static bool CRUNDATE = true;
        public static bool CRUNTIME = true;
    }
    public class ThemeColor
    {
        public static Color TabFillUnSelected;
        public static Color TabFillUnSelected1;
        public static Color TabFillSelected;
        public static Color TabSelectedFg;
        public static SolidColorBrush TabBackGroundFill;
        public static SolidColorBrush TabForeGroundFill;
    }
    public class AppResources
    {
        public static string XLVersion = "1.1.1";
        public static string SoftwareVersion = global::BriroRex.User._Current.VersionNo;
        public static bool BriroRex = true;
    }
    public class CurrentUser
    {
        public static string DataString = BriroRex.User._Current.DataString;
        public static string Userid = BriroRex.User._Current.UserName;
        public static string UserPassword = BriroRex.User._Current.Password;
       
        
        public static string LocalMachIp = string.Empty;

        public static string RakshakDataString = string.Empty;
        /// <summary>
        /// Static initialisers run in textual order, so Userid and UserPassword are already set
        /// when these copies are taken; later changes to Userid are not reflected here.
        /// </summary>
        public static string RakshakUserid = Userid;
        public static string RakshakUserPassword = UserPassword;
         

    }
}
