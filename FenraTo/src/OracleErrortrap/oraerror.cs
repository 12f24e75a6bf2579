using System;

namespace OracleErrortrap
{
    /// <summary>
    /// The product's Oracle error trap, written from its callers (tranposplus.CopyTradeFiletoServer, genfunction.CopyFiletoServer):
    /// after an OracleException they hand it the exception's message and the session, and then log
    /// whatever the session's gcErrormessage holds.
    /// </summary>
    public class oraerror
    {
        /// <summary>Puts the Oracle error text into the session's gcErrormessage, in its ERROR format.</summary>
        public static void Oraclegenericerror(string tcMessage, Velmera.ldclasslibrary loVelmera)
        {
            loVelmera.gcErrormessage = "ERROR     : " + (tcMessage ?? string.Empty).Trim();
        }
    }
}
