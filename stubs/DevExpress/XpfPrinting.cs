// Stand-in for the DevExpress WPF printing library (namespace DevExpress.Xpf.Printing), which no
// registry serves. Written from this project's callers only. The report server and its renderer are
// not rebuilt: a preview model holds the report name and parameters and opens a client of the report
// service through the factory it is given; making the document then fails with CreateDocumentError,
// since no renderer is part of this build. A preview control shows nothing of its own.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using DevExpress.DocumentServices.ServiceModel.Client;

namespace DevExpress.Xpf.Printing
{
    /// <summary>Links a printable control (a grid view) to a report document.</summary>
    public class PrintableControlLink
    {
        public PrintableControlLink(object printableControl)
        {
            PrintableControl = printableControl;
        }

        public object PrintableControl { get; }
    }

    public class FaultEventArgs : EventArgs
    {
        public FaultEventArgs(Exception fault)
        {
            Fault = fault;
        }

        public Exception Fault { get; }
    }

    /// <summary>A parameter of a report: its value and whether the parameters panel shows it.</summary>
    public class ReportParameter
    {
        public ReportParameter(string name)
        {
            Name = name;
            Visible = true;
        }

        public string Name { get; }
        public object Value { get; set; }
        public bool Visible { get; set; }
    }

    /// <summary>The parameters of a report by name; a name not yet known is added when first used.</summary>
    public class ReportParameterCollection
    {
        readonly Dictionary<string, ReportParameter> parameters = new Dictionary<string, ReportParameter>(StringComparer.Ordinal);

        public ReportParameter this[string name]
        {
            get
            {
                if (!parameters.TryGetValue(name, out var p))
                    parameters[name] = p = new ReportParameter(name);
                return p;
            }
        }

        public IEnumerable<ReportParameter> All => parameters.Values;
    }

    /// <summary>The preview model of a report made by the report service.</summary>
    public class ReportServicePreviewModel
    {
        public ReportServicePreviewModel()
        {
            Parameters = new ReportParameterCollection();
        }

        /// <summary>The report's name on the report service.</summary>
        public string ReportName { get; set; }

        public IReportServiceClientFactory ServiceClientFactory { get; set; }

        public bool AutoShowParametersPanel { get; set; }

        public ReportParameterCollection Parameters { get; }

        public event EventHandler<FaultEventArgs> CreateDocumentError;

        /// <summary>
        /// Asks the report service for the document. A client is opened through ServiceClientFactory;
        /// the document cannot be made here (no renderer), so CreateDocumentError is raised.
        /// </summary>
        public void CreateDocument()
        {
            Exception fault;
            if (ServiceClientFactory == null || string.IsNullOrEmpty(ReportName))
                fault = new InvalidOperationException("A report name and a report service client factory are needed to make a document.");
            else
            {
                try
                {
                    using (ServiceClientFactory.Create())
                    {
                    }
                    fault = new NotSupportedException("The report renderer is not part of this build; report '" + ReportName + "' was not made.");
                }
                catch (Exception e)
                {
                    fault = e;
                }
            }
            CreateDocumentError?.Invoke(this, new FaultEventArgs(fault));
        }
    }

    /// <summary>Shows the document of its Model.</summary>
    public class DocumentPreview : Control
    {
        public static readonly DependencyProperty ModelProperty =
            DependencyProperty.Register("Model", typeof(object), typeof(DocumentPreview), new PropertyMetadata(null));

        public object Model { get => GetValue(ModelProperty); set => SetValue(ModelProperty, value); }
    }
}
