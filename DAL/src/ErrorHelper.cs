using Velmera;
using Model;

namespace DAL
{
    public class ErrorHelper
    {
        /// <summary>
        /// Start of the message the report engines leave when a query returned no rows (e.g.
        /// "No Rows return from RkCapitalDashboard"): not an error.
        /// </summary>
        public const string _NODATAFOUND = "No Rows";
        /// <summary>
        /// Header of the fault raised when a call into the dalvezo library reports an error.
        /// </summary>
        public static string DAL_CallDalvezoDal()
        {
            return "Error in the dalvezo data library";
        }
        public ErrorHelper()
        {

        }
        /// <summary>
        /// CHECK AND THROW ERROR
        /// </summary>
        public static bool HasError(string vErrDetails)
        {
            // Input shorter than 2 characters throws here; "0;" at the start means success.
            if (string.IsNullOrWhiteSpace(vErrDetails) || vErrDetails.Substring(0, 2) == ("0;")) return false;
            // SendMessage always throws, so true is never returned. Substring(3) drops "1;" plus
            // one more character and throws on input shorter than 3.
            DALException.SendMessage(vErrDetails.Substring(3));
            return true;
        }
        public static bool HasError(string vErrDetails, out string vFormatedError)
        {
            vFormatedError = string.Empty;
            if (string.IsNullOrWhiteSpace(vErrDetails) || vErrDetails.Substring(0, 2) == ("0;")) return false;
            // Does not throw; the message is formatted and handed back instead.
            vFormatedError= ODBCError.ErrorList(vErrDetails);
            return true;
        }
    }
}
