namespace genericfunctions
{
    /// <summary>
    /// Branch codes the session's branch id is compared with (genfunction.getMargindetails); the head office id is
    /// the one genfunction.getBulkdealdetails compares gcBranchid with.
    /// </summary>
    public static class ldbrancodes
    {
        public const string ho = ".*HO.";
    }
}
