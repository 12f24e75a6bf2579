// Stand-in for the DevExpress WPF PDF viewer (namespace DevExpress.Xpf.PdfViewer), which no registry
// serves. Written from this project's callers only (KeystoneOptions/113_DigitalContractView): a control
// that holds the document source (a Uri, a path or a stream) it is given; no PDF rendering of its own.
using System.Windows;
using System.Windows.Controls;
using DevExpress.Internal;

namespace DevExpress.Xpf.PdfViewer
{
    public class PdfViewerControl : Control
    {
        public static readonly DependencyProperty DocumentSourceProperty = Dp.Reg<PdfViewerControl, object>("DocumentSource");

        public object DocumentSource { get => GetValue(DocumentSourceProperty); set => SetValue(DocumentSourceProperty, value); }
    }
}
