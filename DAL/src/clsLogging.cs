namespace DAL
{
    /// <summary>
    /// Status codes at the start of a session's gcErrormessage.
    /// </summary>
    internal static class clsLogging
    {
        /// <summary>Success, as ErrorHelper.HasError reads it.</summary>
        internal const string SUCCESS = "0;";
    }
}
