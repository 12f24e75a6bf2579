/*
 * Turns any caught exception or message text into a thrown CustomException, so that data-access
 * callers raise one exception type. Every method here except FormatError and GetCodeLocation
 * throws on every path and never returns normally. The ExceptionType argument marks the text as
 * Error, Exception or Message. FormatError strips the Oracle application-error prefix from text
 * before it is shown.
 */
using System;
using Model;
using Oracle.ManagedDataAccess.Client;


namespace DAL
{
    public static class DALException
    {
        /// <summary>
        /// Used in catch blocks. Oracle error 20001 is treated as a message that database code
        /// raised on purpose, so its own text becomes the header. Any other Oracle error uses the
        /// Detail argument as the header.
        /// </summary>
        public static void SendException(this Exception vDetails, string Detail = "")
        {
            if (vDetails is OracleException)
            {
                OracleException vOExc = vDetails as OracleException;
                if (vOExc.Number == 20001)
                {
                    throw new CustomException(vOExc.Message, Convert.ToString(vDetails));
                }
                else
                    throw new CustomException(Detail, Convert.ToString(vDetails), ExceptionType.Exception);
            }
            else if (vDetails is IndexOutOfRangeException)
            {
                // The detail names where the failure arose, e.g. "Error Finding DataError Was
                // Found @ DAL.dalCommon.GetContractInformation", then a newline and the full
                // exception text.
                throw new CustomException("DAL Error", "Error Finding Data" + GetCodeLocation(vDetails) + Environment.NewLine + Convert.ToString(vDetails), ExceptionType.Error);
            }
            else if (vDetails is CustomException)
            {
                // An exception that is already the common type passes through as it is instead of
                // being wrapped a second time.
                throw vDetails;
            }
            else
                throw new CustomException(vDetails);//This Throws back the Actual Error
        }

        public static void SendException(string vHeader, string vDetails)
        {
            vHeader = FormatError(vHeader);
            vDetails = FormatError(vDetails);
            throw new CustomException(vHeader, vDetails, ExceptionType.Error);
        }

        public static void SendMessage(string vHeader)
        {
            vHeader = FormatError(vHeader);
            throw new CustomException(vHeader, string.Empty, ExceptionType.Message);
        }
        public static void SendMessage(string vHeader, string vDetails)
        {
            vHeader = FormatError(vHeader);
            vDetails = FormatError(vDetails);
            throw new CustomException(vHeader, vDetails, ExceptionType.Message);
        }
        public static string FormatError(string vErrorDel)
        {
            string vReturnError = string.Empty;
            // Removes every "ORA-20001:" occurrence, e.g. "ORA-20001: Invalid code" becomes "
            // Invalid code" with its leading space kept.
            vReturnError = vErrorDel.Replace("ORA-20001:", string.Empty).Replace("ORA-20001:", string.Empty).Replace("ORA-20001:", string.Empty);
            return vReturnError;
        }

        private static string GetCodeLocation(Exception vException)
        {
            // TargetSite is null when the throwing method is unknown; a fixed text then replaces
            // the location.
            System.Reflection.MethodBase vMethbase = vException.TargetSite;
            return vMethbase != null ? string.Format("Error Was Found @ {0}.{1}.{2}", vMethbase.ReflectedType.Namespace, vMethbase.DeclaringType.Name, vMethbase.Name) : "Error Was Found @ Unkown Method";
        }

    }
}
