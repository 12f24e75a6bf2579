// Values not in the source: the report texts and formats that UltimateStatusDelDOSPrint reads from
// ReportConst are not in the source and the code does not show them. Like the product's hidden
// strings, none is invented: each member throws.
using System;

namespace BLL.DosReports.QweryData.ClientWiseDetails.GlobalReports
{
    internal static class ReportConst
    {
        static string Hidden(string name)
        {
            throw new NotSupportedException("The values of ReportConst are not in the source (ReportConst." + name + ").");
        }

        internal static string lcStEmpty { get { return Hidden("lcStEmpty"); } }
        internal static string lcStSpac { get { return Hidden("lcStSpac"); } }
        internal static string snCondensecmpresson { get { return Hidden("snCondensecmpresson"); } }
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
