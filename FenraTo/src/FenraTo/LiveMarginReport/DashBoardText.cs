namespace FenraTo.LiveMarginReport
{
    /// <summary>
    /// Texts of the live margin dashboards. HotkeysCount is the hot-key hint that ClientSnapShot
    /// shows on Ctrl; its twin copy (ClientSnapShot.2.xaml.cs) writes "V" at the same place.
    /// </summary>
    public static class DashBoardText
    {
        public const string HotkeysCount = "V";
    }
}
