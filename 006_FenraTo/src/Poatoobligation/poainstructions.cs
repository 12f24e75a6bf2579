using Oracle.ManagedDataAccess.Client;
using Renci.SshNet;
using Renci.SshNet.Common;
using Renci.SshNet.Sftp;

namespace Poatoobligation
{
    public partial class poainstructions
    {

        /// <summary>
        /// Parameterless constructor does nothing; instances start with default field values.
        /// </summary>
        public poainstructions()
        {

        }
    }
}
