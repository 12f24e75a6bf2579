// Values not in the source: the report texts and formats that UltimateStatusDelDOSPrint reads from
// ConfigAppValue are not in the source and the code does not show them. Like the product's hidden
// strings, none is invented: each member throws.
using System;

namespace BLL.DosReports.QweryData.ClientWiseDetails.GlobalReports
{
    internal static class ConfigAppValue
    {
        static string Hidden(string name)
        {
            throw new NotSupportedException("The values of ConfigAppValue are not in the source (ConfigAppValue." + name + ").");
        }

        internal static string ThreeDecFormat { get { return Hidden("ThreeDecFormat"); } }
        internal static string ddMMMyyyy { get { return Hidden("ddMMMyyyy"); } }
    }
}
