using System;

namespace SelleZaDll.Apex.SelleZa.Dll
{
    /// <summary>
    /// The SQL fragments ClsStackReport puts into its batch ({TABLE} and {ALIAS} are filled in by
    /// the report). Their text is not in the source: each throws NotSupportedException saying so.
    /// </summary>
    public sealed partial class ClsStackReport : ApexClass
    {
        private const string NotInSource = "ClsStackReport.{0} is not in the source: the product's SQL fragment is missing.";

        private static string csSys1
        {
            get { throw new NotSupportedException(string.Format(NotInSource, "csSys1")); }
        }

        private static string csSys2
        {
            get { throw new NotSupportedException(string.Format(NotInSource, "csSys2")); }
        }

        private static string clsJoin
        {
            get { throw new NotSupportedException(string.Format(NotInSource, "clsJoin")); }
        }
    }
}
