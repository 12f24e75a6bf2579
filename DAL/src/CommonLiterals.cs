namespace DAL
{
    /// <summary>
    /// File names and formats the data classes share.
    /// </summary>
    internal static class CommonLiterals
    {
        /// <summary>Path of a file in a folder: {0} the folder (ending in a separator), {1} the file name.</summary>
        internal const string STR_CONSTANTPATH = "{0}{1}";
        /// <summary>Name of the information log that dalBillSummary appends to.</summary>
        internal const string STR_INFOFILE = "Info";
        internal const string STR_INFOFILETXT = ".txt";
    }
}
