// Stand-in for LDLicence.DALLdap, the directory (LDAP) sign-in that DAL's login
// (BriroRex.DAL.Authentication.DALLogin) uses when the server runs with MultipleInstance=true. The
// directory server and its account mapping can't be had, so no one is signed in: both checks
// refuse and hand back nothing.
namespace LDLicence
{
    public class DALLdap
    {
        /// <summary>The database the signed-in user would be mapped to.</summary>
        public string DataString { get; set; }

        /// <summary>
        /// Single sign-on: finds the directory account of an e-mail address. Always refuses.
        /// </summary>
        public bool CheckforEmailId(string userName, out string vUserName, out string vEmailId, out string vPassword)
        {
            vUserName = string.Empty;
            vEmailId = string.Empty;
            vPassword = string.Empty;
            return false;
        }

        /// <summary>
        /// Checks a user and password against the directory at serverLocation. Always refuses,
        /// with every output empty, so the caller reports an invalid user id or password.
        /// </summary>
        public bool IsAuthenticated(string userName, string password, string serverLocation, string filterString, bool gmailLogin, string versionFolderName,
            out string vUserName, out string vPassword, out string vBranchId, out string vEmailId, out bool vMasterLogin)
        {
            vUserName = string.Empty;
            vPassword = string.Empty;
            vBranchId = string.Empty;
            vEmailId = string.Empty;
            vMasterLogin = false;
            return false;
        }
    }
}
