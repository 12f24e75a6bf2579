/*
 * Gives the partial class globtran a public parameterless constructor, so callers can create
 * instances with new globtran().
 */
using System.Data.SqlClient;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Net.Sockets;
using System.Net.Mail;
using System.Net.NetworkInformation;

using System.Security.Cryptography;
using System.Xml.Serialization;
using System.Security.Cryptography.Xml;
using Oracle.ManagedDataAccess.Client;

namespace globaltransaction
{
    public partial class globtran
    {
        /// <summary>
        /// The empty body sets no state, so a new instance holds only default or initializer
        /// values.
        /// </summary>
        public globtran() 
        {
        }
    }
}
