// Values not in the source: the report texts and formats that UltimateStatusDelDOSPrint and
// SpanMarginDOSPrint read from ReportConst are not in the source and the code does not show them.
// Like the product's hidden strings, none is invented: each member throws.
using System;

namespace BLL.DosReports.QweryData.ClientWiseDetails.GlobalReports
{
    /// <summary>
    /// Report texts and print formats for UltimateStatusDelDOSPrint and SpanMarginDOSPrint. Every
    /// member throws NotSupportedException on read, so report output that uses any of them stops at
    /// the first such read.
    /// </summary>
    internal static class ReportConst
    {
        /// <summary>
        /// Never returns. The message names the member, for example "ReportConst.stTotal", so a
        /// failed print points at the text it needed.
        /// </summary>
        static string Hidden(string name)
        {
            throw new NotSupportedException("The values of ReportConst are not in the source (ReportConst." + name + ").");
        }

        /// <summary>
        /// Even the blank and spacing members throw, so no part of a report layout can be built
        /// from this class.
        /// </summary>
        internal static string lcStEmpty { get { return Hidden("lcStEmpty"); } }
        internal static string lcStSpac { get { return Hidden("lcStSpac"); } }
        internal static string snCondensecmpresson { get { return Hidden("snCondensecmpresson"); } }
        internal static string stGrandTotal { get { return Hidden("stGrandTotal"); } }
        internal static string stSpanMarginClient { get { return Hidden("stSpanMarginClient"); } }
        internal static string stSpanMarginHeading { get { return Hidden("stSpanMarginHeading"); } }
        internal static string stSpanMarginHeadingScrip { get { return Hidden("stSpanMarginHeadingScrip"); } }
        internal static string stSpanMarginReportHeading { get { return Hidden("stSpanMarginReportHeading"); } }
        internal static string stSpanMarginReportHeadingScrip { get { return Hidden("stSpanMarginReportHeadingScrip"); } }
        internal static string stSpanMarginReportNumber { get { return Hidden("stSpanMarginReportNumber"); } }
        internal static string stSpanMarginScrip { get { return Hidden("stSpanMarginScrip"); } }
        internal static string stTotal { get { return Hidden("stTotal"); } }
        internal static string stUltimateStatusDate { get { return Hidden("stUltimateStatusDate"); } }
        internal static string stUltimateStatusHeading { get { return Hidden("stUltimateStatusHeading"); } }
        internal static string stUltimateStatusHeadingDP { get { return Hidden("stUltimateStatusHeadingDP"); } }
        internal static string stUltimateStatusHeadingNSE { get { return Hidden("stUltimateStatusHeadingNSE"); } }
        internal static string stUltimateStatusReportHeading { get { return Hidden("stUltimateStatusReportHeading"); } }
        internal static string stUltimateStatusReportHeadingDP { get { return Hidden("stUltimateStatusReportHeadingDP"); } }
        internal static string stUltimateStatusReportNumber { get { return Hidden("stUltimateStatusReportNumber"); } }
    }
}
