/*
 * Subclasses DevExpress's ReportServicePreviewModel without adding any members.
 */
using DevExpress.Xpf.Printing;

namespace FenraTo
{
    public class ReportPreviewModel : DevExpress.Xpf.Printing.ReportServicePreviewModel
    {
        public ReportPreviewModel()
        {

        }

    }
}
