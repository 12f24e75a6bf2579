/*
 * Holds one process-wide flag, ChkZoomCalled, which any code can read or set.
 */
namespace FenraTo.MainReports
{
    public static class ChkZoom
    {
        private static bool chkZoomCalled;

        public static bool ChkZoomCalled
        {
            get { return chkZoomCalled; }
            set { chkZoomCalled = value; }
        }
    }
}
