namespace genericfunctions
{
    /// <summary>
    /// Branch codes the session's branch id is compared with (genfunction.16); the head office id is
    /// the one genfunction.24 compares gcBranchid with.
    /// </summary>
    public static class ldbrancodes
    {
        public const string ho = ".*HO.";
    }
}
