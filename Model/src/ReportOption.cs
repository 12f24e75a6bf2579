namespace Model.DosReports
{
    /// <summary>
    /// The layouts of the cash segment DOS report, compared with the criteria's OptionType text;
    /// each value is its own name.
    /// </summary>
    public static class ReportOption
    {
        public const string All = "All";
        public const string Detail = "Detail";
        public const string ExchWise = "ExchWise";
        public const string ScripWise = "ScripWise";
        public const string Summary = "Summary";
        public const string SummaryCustomScrip = "SummaryCustomScrip";
        public const string SummaryDetail = "SummaryDetail";
    }
}
