// Stand-in for Velmera.ldclasslibrary.Initconnection, which DAL.DBConnection calls and no file
// holds: the product's session and licence check (authentication file, logon IP security, version
// permits, branch licence: ldHead's OLE0, OLE16, OLE18, OLE19, OLE25). Its logic is not in the
// source, so it is not rebuilt and stays in force (see README, "Stand-ins"): it opens no session,
// leaves the reason in gcErrormessage, the way the product's libraries report a failure, and
// returns an empty string; DAL hands that message to the client as a fault (ErrorHelper.HasError).
using System;

namespace Velmera
{
    public partial class ldclasslibrary
    {
        public string Initconnection(string tcSqlsource, string tcSqluser, string tcSQlpassword, string tcFirmnumber, string tcFinancialyear, string tcExtension, string tcDatadirectory, int tndatasessionid, DateTime tdlogindate, string tcBranchid, bool tlOleclass, string tcIpaddress, int tnCloudcomputing)
        {
            gcErrormessage = "1; Velmera.ldclasslibrary.Initconnection: the product's session and licence check is not part of this build.";
            return string.Empty;
        }
    }
}
