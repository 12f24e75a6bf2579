namespace SelleZaDll.Apex.SelleZa.Dll
{
    /// <summary>
    /// The field of ClsBranchWiseSummary that its other piece sets and no file declared.
    /// </summary>
    public sealed partial class ClsBranchWiseSummary : SpanCalculate
    {
        /// <summary>The status message SetMessage leaves.</summary>
        private string statusMessage;
    }
}
