/*
 * Shows a print preview of the report named TestRpt when the page's button is clicked.
 * Button_Click builds the preview model with its parameters panel hidden, and PrintPreview binds
 * it to a DocumentPreview, starts document creation and shows it in a new non-modal DXWindow.
 */
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Printing;
using BriroRex.Reports;
using System.Windows;
using System.Windows.Controls;

namespace FenraTo
{
    public partial class MainPage : UserControl
    {
        public MainPage()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            ReportServicePreviewModel _model =
            new ReportServicePreviewModel
            {
                ReportName = "TestRpt",
                ServiceClientFactory = ReportServiceFactory.Instance,
            };
            _model.AutoShowParametersPanel = false;
            PrintPreview(_model);
        }

        /// <summary>
        /// Keeps the most recent model. The parameter of the same name hides this field, so the
        /// assignment below needs the this qualifier.
        /// </summary>
        ReportServicePreviewModel previewModel;
        void PrintPreview(ReportServicePreviewModel previewModel)
        {
            this.previewModel = previewModel;
            DocumentPreview pre = new DocumentPreview();
            pre.Model = previewModel;
            previewModel.CreateDocument();
            DXWindow window = new DXWindow();
            window.Content = pre;
            window.Show();
        }

    }
}
