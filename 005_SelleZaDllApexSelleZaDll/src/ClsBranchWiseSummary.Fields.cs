namespace SelleZaDll.Apex.SelleZa.Dll
{
    /// <summary>
    /// The field of ClsBranchWiseSummary that its other piece sets and no file declared (its name
    /// is the obfuscated one the piece uses).
    /// </summary>
    public sealed partial class ClsBranchWiseSummary : SpanCalculate
    {
        /// <summary>The status message SetMessage leaves.</summary>
        private string ce6bdb9285464dfe705e6d0f09ee90e70;
    }
}
