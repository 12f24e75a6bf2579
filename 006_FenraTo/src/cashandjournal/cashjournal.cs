using System.Windows.Forms;
using Oracle.ManagedDataAccess.Client;
using Oracle.ManagedDataAccess.Types;

namespace cashandjournal
{
    public partial class cashjournal
    {
        public cashjournal()
        {
        }
    }
}
