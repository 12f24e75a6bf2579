namespace SelleZaDll.Apex.SelleZa.Dll
{
    /// <summary>String helpers the reports call as extension methods.</summary>
    internal static class StringExtensions
    {
        /// <summary>True when the value equals none of the given values.</summary>
        internal static bool NotIn(this string value, params string[] values)
        {
            return System.Array.IndexOf(values, value) < 0;
        }
    }
}
