/*
 * Holds one flag, ChkZoomCalled, that any code can read or set and that starts as false.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Bars;
using DevExpress.Data;
using DevExpress.Utils;
using System.ServiceModel;
using AppControls;
using Model;
using FenraTo.MainReportProxy;
using FenraTo.LDCompressor;
using FenraTo.LDErrorWriter;

namespace FenraTo.MainReports
{
    public static class ChkZoom
    {
        /// <summary>
        /// Static backing field, so a single value is shared by every caller.
        /// </summary>
        static bool __lnChkZoomCalled;

        public static bool ChkZoomCalled
        {
            get { return __lnChkZoomCalled; }
            set { __lnChkZoomCalled = value; }
        }
    }
}
