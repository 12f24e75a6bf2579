/*
 * Clicking the button builds a preview model for a report from the report service, then
 * PrintReport stores that model, binds it to a new document preview, starts document creation and
 * shows the preview in its own window.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.DocumentServices.ServiceModel.Client;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Printing;
using BriroRex.Reports;

namespace FenraTo
{
    /// <summary>
    /// Interaction logic for MainPage.xaml
    /// </summary>
    public partial class MainPage : UserControl
    {
        public MainPage()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            ReportServicePreviewModel rspModel = new ReportServicePreviewModel(){ReportName = "LorvoLin.Report.Report.SampleReport", ServiceClientFactory = ReportServiceFactory.Instance};
            rspModel.AutoShowParametersPanel = false;
            PrintReport(rspModel);
        }
        /// <summary>
        /// Replaced on each click, so it holds only the latest model.
        /// </summary>
        ReportServicePreviewModel _model;

        void PrintReport(ReportServicePreviewModel model)
        {
            _model = model;
            DocumentPreview preview = new DocumentPreview();
            preview.Model = _model;
            _model.CreateDocument();
            // Each click opens a separate window.
            DXWindow window = new DXWindow(){Content = preview};
            window.Show();
        }
    }
}
