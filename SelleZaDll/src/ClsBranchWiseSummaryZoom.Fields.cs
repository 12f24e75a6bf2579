namespace SelleZaDll.Apex.SelleZa.Dll
{
    /// <summary>
    /// The fields of ClsBranchWiseSummaryZoom that its other piece reads and sets and no file
    /// declared.
    /// </summary>
    public sealed partial class ClsBranchWiseSummaryZoom : SpanCalculate
    {
        /// <summary>The segment code the check looks at.</summary>
        private string segmentCode;

        /// <summary>The status flag or error message ValidateClientWiseSpan leaves.</summary>
        private string statusMessage;
    }
}
