namespace DAL
{
    /// <summary>
    /// Messages the data classes share.
    /// </summary>
    internal static class CommonLogic
    {
        internal const string MSG_NOTSUPPORTED = "This option is not supported.";
    }
}
