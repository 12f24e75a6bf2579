/*
 * Builds the client that the DevExpress document services use to reach the report service over
 * WCF. The service address comes from settings, or else is derived from the running application's
 * host. Create builds a large-quota HTTP binding, chooses transport security from that address,
 * opens a channel with a custom behavior built from the current user, and wraps it in a Client.
 */
using DevExpress.DocumentServices.ServiceModel.Client;
using System;
using System.Linq;
using System.ServiceModel;
using FenraTo;

namespace BriroRex.Reports
{
    public class ReportServiceFactory : IReportServiceClientFactory
    {
        public static string ServiceURI
        {
            get
            {
                string uri = MySettings.ReportServicePath;
                if (string.IsNullOrWhiteSpace(uri))
                {
                    Uri dUri = new Uri((System.Windows.Application.Current as App).Host + "/Services/LDReportService.svc");
                    uri = dUri.ToString().ToLower();
                    if (uri.Contains("brirorex.web")) uri = uri.Replace("brirorex.web", "brirorex.report");
                    if (uri.Contains("lddiet.web")) uri = uri.Replace("lddiet.web", "lddiet.report");
                }
                return uri; 
            }
        }
        private static ReportServiceFactory _ReportServiceFactory = null;
        public static ReportServiceFactory Instance
        {
            get
            {
                // Created on first access and reused after that.
                if (_ReportServiceFactory == null)
                {
                    _ReportServiceFactory = new ReportServiceFactory();
                }
                return _ReportServiceFactory;
            }
        }
        public IReportServiceClient Create()
        {
            // Quotas are raised to the maximum so large streamed report responses are not rejected
            // for size.
            var reportHttpBinding = new System.ServiceModel.BasicHttpBinding(System.ServiceModel.BasicHttpSecurityMode.None)
            {
                MaxBufferSize = int.MaxValue,
                MaxReceivedMessageSize = 2147483647,
                TransferMode = TransferMode.StreamedResponse,
                OpenTimeout = TimeSpan.FromHours(24),
                CloseTimeout = TimeSpan.FromHours(24),
                ReceiveTimeout = TimeSpan.FromHours(24),
                SendTimeout = TimeSpan.FromHours(24),
                EnableHttpCookieContainer = true
            };
            reportHttpBinding.ReaderQuotas.MaxBytesPerRead = Int32.MaxValue;
            reportHttpBinding.ReaderQuotas.MaxArrayLength = Int32.MaxValue;
            reportHttpBinding.ReaderQuotas.MaxStringContentLength = Int32.MaxValue;
            // ServiceURI is computed again on each read. Any address containing "https" switches
            // the binding to transport security.
            if (ServiceURI.Contains("https"  ))
                reportHttpBinding.Security.Mode = BasicHttpSecurityMode.Transport;
            else
                reportHttpBinding.Security.Mode = BasicHttpSecurityMode.None;
            var add = new EndpointAddress(ServiceURI);
            // The factory's endpoint uses this same binding, so these 35-minute timeouts replace
            // the 24-hour values set above.
            IAsyncReportService reportService = new ChannelFactory<IAsyncReportService>(
                reportHttpBinding
           , add)
           { Endpoint = { Binding = { OpenTimeout = TimeSpan.FromMinutes(35), ReceiveTimeout=TimeSpan.FromMinutes(35),SendTimeout=TimeSpan.FromMinutes(35),CloseTimeout=TimeSpan.FromMinutes(35) }, Behaviors = { new LdCustomBehavior(User._Current) } } }
                .CreateChannel();
            // Only the channel reaches the base client.
            return new Client(reportService,add.Uri.AbsolutePath );
        }
    }
    public class Client : ReportServiceClient
    {
        public Client(IAsyncReportService channel,string add):base(channel)
        {

        }
    }
}
