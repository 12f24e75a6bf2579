/*
 * Declares part of the partial genfunction class, with only an empty constructor.
 */
using Oracle.ManagedDataAccess.Client;
using System.Net.Mail;

namespace genericfunctions
{
    public partial class genfunction
    {
        /// <summary>
        /// Does no setup, so instances need no arguments.
        /// </summary>
        public genfunction()
        {
        }
    }
}
