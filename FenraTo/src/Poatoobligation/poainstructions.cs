/*
 * Gives this partial class an empty public parameterless constructor.
 */
using Oracle.ManagedDataAccess.Client;

namespace Poatoobligation
{
    public partial class poainstructions
    {

        /// <summary>
        /// With an empty body, construction runs only field initializers, if any.
        /// </summary>
        public poainstructions()
        {

        }
    }
}
