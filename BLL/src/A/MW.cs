/*
 * Two assembly-wide static string-to-int dictionaries, each null until some code assigns it.
 */
using System.Collections.Generic;

namespace A
{
    internal class MW
    {
        internal static Dictionary<string, int> DN;
        internal static Dictionary<string, int> NN;
    }
}
