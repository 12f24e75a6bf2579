// Values not in the source: the column names that bllCashCollateral reads from ClsTables.Columns
// are not in the source and the code does not show them. None is invented: each member throws.
using System;

namespace BLL
{
    /// <summary>
    /// Table metadata used by bllCashCollateral. Only the nested Columns class is declared here.
    /// </summary>
    internal static class ClsTables
    {
        /// <summary>
        /// Column keys for bllCashCollateral. Every member throws on read, so any query or row
        /// access built from them fails before it reaches the data.
        /// </summary>
        internal static class Columns
        {
            /// <summary>
            /// Never returns. The message names the member, for example
            /// "ClsTables.Columns.NQUANTITY", so the failing column read can be identified.
            /// </summary>
            static string Hidden(string name)
            {
                throw new NotSupportedException("The values of ClsTables.Columns are not in the source (ClsTables.Columns." + name + ").");
            }

            internal static string CBOOKTYPE { get { return Hidden("CBOOKTYPE"); } }
            internal static string CBRANCHCODE { get { return Hidden("CBRANCHCODE"); } }
            internal static string CCLIENTCODE { get { return Hidden("CCLIENTCODE"); } }
            internal static string CCLIENTNAME { get { return Hidden("CCLIENTNAME"); } }
            internal static string CCOLLATERAL { get { return Hidden("CCOLLATERAL"); } }
            internal static string CDEALERCODE { get { return Hidden("CDEALERCODE"); } }
            internal static string CEXCHCODE { get { return Hidden("CEXCHCODE"); } }
            internal static string CFAMILYNAME { get { return Hidden("CFAMILYNAME"); } }
            internal static string CINTRODUCER { get { return Hidden("CINTRODUCER"); } }
            internal static string CRELATIONSHIP { get { return Hidden("CRELATIONSHIP"); } }
            internal static string CSCRIPCODE { get { return Hidden("CSCRIPCODE"); } }
            internal static string CSCRIPTNAME { get { return Hidden("CSCRIPTNAME"); } }
            internal static string CSUBFAMILY { get { return Hidden("CSUBFAMILY"); } }
            internal static string CTEAMLEADER { get { return Hidden("CTEAMLEADER"); } }
            internal static string CTERMCODE { get { return Hidden("CTERMCODE"); } }
            internal static string DCOLRECDATE { get { return Hidden("DCOLRECDATE"); } }
            internal static string DENDDATE { get { return Hidden("DENDDATE"); } }
            internal static string NHAIRCUT { get { return Hidden("NHAIRCUT"); } }
            internal static string NMKTRATE { get { return Hidden("NMKTRATE"); } }
            internal static string NQUANTITY { get { return Hidden("NQUANTITY"); } }
            internal static string NTOTCOLLVAL { get { return Hidden("NTOTCOLLVAL"); } }
        }
    }
}
