/*
 * Declares part of the partial class cashjournal, with an empty parameterless constructor.
 */
using System.Windows.Forms;
using Oracle.ManagedDataAccess.Client;

namespace cashandjournal
{
    public partial class cashjournal
    {
        public cashjournal()
        {
        }
    }
}
