namespace DAL
{
    /// <summary>
    /// Values the data classes share.
    /// </summary>
    internal static class Constants
    {
        /// <summary>Main-menu name under which OptionHistory records a user's screen actions.</summary>
        internal const string USER_UPDATE = "USER UPDATE";
        /// <summary>Name of the ref-cursor output parameter: DALHelper's default cursor name.</summary>
        internal static readonly string TABLENAME = DALHelper.strOutputCursor;
    }
}
