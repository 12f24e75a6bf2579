// Stand-in for LDLicence.ApexClass, the licence check that DAL's login
// (BriroRex.DAL.Authentication.DALLogin) runs before it reads the firm list. The licence server it
// asks can't be had, so the check stays in force by always refusing: no key, nothing passes it.
namespace LDLicence
{
    public class ApexClass
    {
        private const string NoLicenceServerMessage = "The licence could not be validated: the licence server is not available.";

        /// <summary>
        /// Asks the licence server whether the user may work on the database named by dataString.
        /// There is no licence server here, so the answer is always false, with the reason in
        /// message.
        /// </summary>
        public bool CheckLicence(string userName, string password, string dataString, ref string message)
        {
            message = NoLicenceServerMessage;
            return false;
        }
    }
}
