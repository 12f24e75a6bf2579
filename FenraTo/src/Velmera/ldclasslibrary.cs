/*
 * Opens an Oracle session and keeps the connection and login context (firm, financial year,
 * branch, user, login date) in public fields of this partial class. CCMInitconnection builds the
 * connection string, opens gcConn, then copies its arguments into those fields. Callers check the
 * result: on success the method returns "C" and also stores it in gcErrormessage, while every
 * failure returns null and leaves a readable message in gcErrormessage.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Net.Mail;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Threading;
using System.Timers;
using Microsoft.VisualBasic.CompilerServices;
using Oracle.ManagedDataAccess.Client;
using System.Security.Cryptography.X509Certificates;
using System.Dynamic;
namespace Velmera
{
    public partial class ldclasslibrary
    {
        /// <summary>
        /// Result channel for CCMInitconnection: "C" after a successful call, otherwise an error
        /// text; Oracle failures append to whatever it already holds.
        /// </summary>
        public string gcErrormessage;
        public string gcRegioncode = string.Empty;
        public string gcZonalcode = string.Empty;
        public string gcBranchid;
        public int gnCloudcomputing;
        public string gcBranchcode;
        public string gcFirmnumber;
        public int gnFinancialyear;
        public string[] gaSubbranchho;
        public string[] gaSubbranchclient;
        public string[] gaSubbranchcode;
        public string[] gaRegionfilter;
        public string[] gaZonalfilter;
        public string gcOracledmpdir;
        public string gcFinancialyear;
        public string gcChilkatkey = "CHILKAT_UNLOCK_CODE";
        public int gnHaspidnumber;
        public bool glTerminalServices;
        private int gnApplyincomplet;
        public string gcUserid;
        public string gcPassword;
        public string gcSqlsource;
        public string gcWarningmessage = string.Empty;
        public int gnSubho;
        public int gnClientfilter;
        public int gnFamilyfilter;
        public int gnSubFamilyfilter;
        public int gnDealerfilter;
        public int gnTeamleaderfilter;
        public int gnIntroducerfilter;
        public int gnRelationshipfilter;
        public int gnCurDealerfilter;
        public int gnCrossdealerfilter;
        public int gnIndividuallogin;
        public int gnRelationfilter;
        public int gnNationalheadfilter;
        public int gnRegionalheadfilter;
        public int gnRegionalmanagerfilter;
        public int gnAreamanagerfilter;
        public int gnBranchmanagerfilter;
        public int gnClustermanagerfilter;
        public int gnTeammanagerfilter;
        public DateTime gdlogindate;
        public string gcGlobalonMarket;
        public string gcLoginipaddress;
        public double gnTotalrecords;
        public double gnRecordsover;
        public double gnErrorrecords;
        /// <summary>
        /// Replaced by a new connection on each CCMInitconnection call, so anything holding the
        /// earlier instance keeps the old object.
        /// </summary>
        public OracleConnection gcConn = new OracleConnection();
        public OracleDataAdapter moDataadapter = new OracleDataAdapter();
        public DataSet moDataset = new DataSet();
        public bool glOleclass;
        public bool glEnablesecurity;
        public bool glRestrictAuditlogofLDBO;
        public string gcReportorder = string.Empty;
        public string gcIgnoredecimal = string.Empty;
        public string gcRunningbalance = string.Empty;
        public string gcGlobalosonly = string.Empty;
        public string gcFinancialsorting = string.Empty;
        public string gcEncrkey = string.Empty;
        public string gcEncrdata = string.Empty;
        /// <summary>
        /// Returns "C" or null; the connection is opened before any argument is checked, so a null
        /// return can still leave gcConn open and some fields already set.
        /// </summary>
        public string CCMInitconnection(string tcSqlsource, string tcSqluser, string tcSQlpassword, string tcFirmnumber, string tcFinancialyear, string tcExtension, string tcDatadirectory, int tndatasessionid, DateTime tdlogindate, string tcBranchid, bool tlOleclass, string tcIpaddress, int tnCloudcomputing)
        {
            string ConstructedExternalServerConnectionString = null;
            try
            {
                // Example: source "ORCL", user "U1", password "P" gives "Data Source=ORCL;User
                // Id=U1;Password=P;Connection Timeout=0".
                ConstructedExternalServerConnectionString = "Data Source=" + tcSqlsource + ";User Id=" + tcSqluser + ";Password=" + tcSQlpassword + ";Connection Timeout=0";
                gcConn = new OracleConnection(ConstructedExternalServerConnectionString);
                gcConn.Open();
                this.gcSqlsource = tcSqlsource;
                this.gcPassword = tcSQlpassword;
                this.gcFirmnumber = tcFirmnumber;
                this.gcFinancialyear = tcFinancialyear;
                // The financial year text must start with four digits: "20192020" gives 2019; a
                // shorter or non-numeric value throws and is reported by the general catch, after
                // the fields above are already set.
                this.gnFinancialyear = Convert.ToInt32(tcFinancialyear.Substring(0, 4));
                this.gdlogindate = tdlogindate;
                this.gcUserid = tcSqluser;
                // In OLE class mode a branch is required; a blank one returns null here, before
                // gcBranchid or glOleclass is updated.
                if (tlOleclass)
                {
                    if (string.IsNullOrWhiteSpace(tcBranchid))
                    {
                        gcErrormessage = "UNABLE TO INITIALIZE NULL BRANCH";
                        return null;
                    }
                }
                if (!string.IsNullOrWhiteSpace(tcBranchid))
                {
                    this.gcBranchid = tcBranchid;
                    // The branch code drops the first character: "B01" becomes "01", and a
                    // one-character id becomes an empty string.
                    this.gcBranchcode = tcBranchid.Substring(1);
                }
                else
                {
                    // With no branch given, both branch fields fall back to "99".
                    this.gcBranchid = "99";
                    this.gcBranchcode = "99";
                }
                this.gnCloudcomputing = tnCloudcomputing;
                this.gcGlobalonMarket = "OS";
                this.glOleclass = tlOleclass;
                // A connection that breaks right after opening is reported as a drop and returns
                // null, even though the login fields were already stored.
                if (gcConn.State == ConnectionState.Broken)
                {
                    gcErrormessage = "CONNECTION DROPPED : PLEASE RE-LOGIN";
                    return null;
                }
                // "C" is the success marker callers compare against; it is both stored and
                // returned.
                gcErrormessage = "C";
                return gcErrormessage;
            }
            catch (OracleException ex)
            {
                // Each recognised Oracle error number maps to a fixed message appended to
                // gcErrormessage; any other number appends the provider's own message text.
                if (ex.Number == 19) this.gcErrormessage += " 30-MAR-20 Max number of ACTIVE Sessions has been reached. Please disconnect an ACTIVE session.";
                else if (ex.Number == 1005) gcErrormessage += " 30-MAR-20 Null password given; logon denied";
                else if (ex.Number == 1014 || ex.ErrorCode == 1090) gcErrormessage += " 30-MAR-20 Unable to Access Server Location/Instance/User Name/Password (OR) make sure that DATA FILES are physically Located in Servers harddisk";
                else if (ex.Number == 1017) gcErrormessage += " 30-MAR-20 Invalid User ID/Password ";
                else if (ex.Number == 1033) gcErrormessage += " 30-MAR-20 Unable to operate/use Financial Year Folder";
                else if (ex.Number == 1045) gcErrormessage += " 30-MAR-20 Must be logged on as INTERNAL";
                else if (ex.Number == 1925) gcErrormessage += " 30-MAR-20 Must Sign-on to Server Database";
                else if (ex.Number == 12154) gcErrormessage += " 30-MAR-20 TNS:Could not resolve service name  No Such Server ";
                else if (ex.Number == 12203) gcErrormessage += " 30-MAR-20 TNS:Unable to connect to destination  No Such Server";
                else if (ex.Number == 28000) gcErrormessage += " 30-MAR-20 the account is locked (PLEASE CONTACT SERVER ADMINISTRATOR TO UNLOCK YOUR ACCOUNT)";
                else if (ex.Number == 28001) gcErrormessage += " 30-MAR-20 the password has expired";
                else if (ex.Number == 28002) gcErrormessage += " 30-MAR-20 the password will expire within X days";
                else gcErrormessage = gcErrormessage + " 30-MAR-20 " + ex.Message;
                // Every Oracle failure returns null, so callers read the reason only from
                // gcErrormessage.
                return null;
            }
            catch (Exception ex)
            {
                // Stays 0 when the stack trace carries no line information, and the message then
                // reports "Line: 0".
                int r = 0;
                // The number after the first "line " in the stack trace is taken as the failing
                // line.
                if (Regex.IsMatch(ex.StackTrace, "line \\d+"))
                    if (Regex.Match(ex.StackTrace, "line \\d+").Index > 0)
                        int.TryParse(Regex.Match(ex.StackTrace, "line (\\d+)").Groups[1].Value, out r);
                // The message overwrites gcErrormessage rather than appending, and names the
                // method through reflection so the text stays correct if it is renamed.
                gcErrormessage = "ASPX Catch Error: " + ex.Message + System.Environment.NewLine + " in Method: " + MethodBase.GetCurrentMethod().Name + " Line: " + r;
                // Non-Oracle failures, such as a bad financial year string, also return null.
                return null;
            }
        }
    }
}
