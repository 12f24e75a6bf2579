namespace SelleZaDll.Apex.SelleZa.Dll
{
    /// <summary>
    /// The fields of ClsBranchWiseSummaryZoom that its other piece reads and sets and no file
    /// declared (their names are the obfuscated ones the piece uses).
    /// </summary>
    public sealed partial class ClsBranchWiseSummaryZoom : SpanCalculate
    {
        /// <summary>The segment code the check looks at.</summary>
        private string cdf5c4cf6c6dfcb7ab7e4dbec842e56f6;

        /// <summary>The status flag or error message ValidateClientWiseSpan leaves.</summary>
        private string ce6bdb9285464dfe705e6d0f09ee90e70;
    }
}
