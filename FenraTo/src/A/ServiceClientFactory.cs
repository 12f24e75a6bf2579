/*
 * Builds WCF client proxies for each remote service the application calls, all using one
 * BasicHttpBinding recipe. Each public Create method asks CreateBinding for a fresh binding and
 * turns a service path into an absolute address with BuildServiceUrl. Report data may instead take
 * its address from a setting. Each method then wraps the binding and address in a generated client
 * and attaches an LdCustomBehavior built from User._Current. The host string read from the running
 * App decides both the address prefix and whether transport security is turned on. Nothing is
 * cached: every call returns a new proxy that the caller is responsible for closing.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Net;
using BriroRex;
using System.ServiceModel.Description;
using A;

namespace FenraTo
{
    /// <summary>
    /// Static factory with no fields; the only state it changes outside its own objects is the
    /// process-wide ServicePointManager configuration set in CreateBinding.
    /// </summary>
    class ServiceFactory
    {
        /// <summary>
        /// Returns a new binding on every call, so editing a value here affects proxies created
        /// afterwards but not ones already handed out.
        /// </summary>
        static BasicHttpBinding CreateBinding()
        {
            BasicHttpBinding basicHttpBinding = new BasicHttpBinding();
            // Message, buffer, array and string limits are all raised to int.MaxValue so large
            // replies are not rejected by the default quotas; MaxBufferSize may not exceed
            // MaxReceivedMessageSize, which holds because both are equal.
            basicHttpBinding.MaxReceivedMessageSize = int.MaxValue;
            basicHttpBinding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            basicHttpBinding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            basicHttpBinding.MaxBufferSize = int.MaxValue;

            // Every timeout is one day, so a stalled call can wait up to 24 hours before failing
            // instead of using the binding defaults.
            basicHttpBinding.OpenTimeout = TimeSpan.FromHours(24);
            basicHttpBinding.CloseTimeout = TimeSpan.FromHours(24);
            basicHttpBinding.ReceiveTimeout = TimeSpan.FromHours(24);
            basicHttpBinding.SendTimeout = TimeSpan.FromHours(24);

            // Requests stay buffered while responses are streamed, so large results are read as
            // they arrive rather than held whole in memory.
            basicHttpBinding.TransferMode = TransferMode.StreamedResponse;

            // Lowercasing makes the host test below case-insensitive; App.Current must be an App
            // for this cast to succeed.
            string lowerCaseHost = ((App)App.Current).Host.ToLower();

            // Transport security and the certificate callback are applied only when the host
            // contains this string; otherwise the binding keeps its default security mode.
            if (lowerCaseHost.Contains(CK.ZZ(185987)))
            {
                // ServicePointManager is static, so this protocol choice applies to every later
                // HTTP connection in the process, not just to this binding.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls
                    | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                // Registered on the shared ServicePointManager, so it is consulted for server
                // certificates on the process's connections, not only for this proxy.
                ServicePointManager.ServerCertificateValidationCallback += ValidateServerCertificate;
                // Transport mode requires the endpoint address to use https, which ties this
                // choice to the scheme of the host string.
                basicHttpBinding.Security.Mode = BasicHttpSecurityMode.Transport;
            }
            
            return basicHttpBinding;
        }

        /// <summary>
        /// Concatenates host and path with no separator added, after deleting every occurrence of
        /// the CK.ZZ(254518) string from the path; the host keeps its original casing here.
        /// </summary>
        static string BuildServiceUrl(string relativePath)
        {
            return ((App)App.Current).Host + relativePath.Replace(CK.ZZ(254518), "");
        }



        /// <summary>
        /// Builds the authentication proxy; the other Create methods follow the same steps,
        /// differing only in the client type and the service path.
        /// </summary>
        public static FenraTo.AuthenticationProxy.AuthenticationServiceClient CreateAuthenticationClient()
        {
            BasicHttpBinding basicHttpBinding = CreateBinding();
            var endpointAddress = new EndpointAddress(BuildServiceUrl(CK.ZZ(254523)));
            var proxy = new FenraTo.AuthenticationProxy.AuthenticationServiceClient(basicHttpBinding, endpointAddress);
            proxy.Endpoint.Address = endpointAddress;
            // These timeouts are applied after CreateBinding's, so they decide the proxy's final
            // values; changing only CreateBinding's timeouts would not take effect.
            proxy.Endpoint.Binding.OpenTimeout = TimeSpan.FromHours(24);
            proxy.Endpoint.Binding.ReceiveTimeout = TimeSpan.FromHours(24);
            proxy.Endpoint.Binding.SendTimeout = TimeSpan.FromHours(24);
            proxy.Endpoint.Binding.CloseTimeout = TimeSpan.FromHours(24);

            // The behavior is constructed with the value User._Current holds at the moment the
            // proxy is created.
            proxy.Endpoint.Behaviors.Add(new LdCustomBehavior(User._Current));


            return proxy;
        }

        /// <summary>
        /// Same construction as CreateAuthenticationClient, for the path from CK.ZZ(254598).
        /// </summary>
        public static FenraTo.QueryDataProxy.QueryDataServiceClient CreateQueryDataClient()
        {
            BasicHttpBinding basicHttpBinding = CreateBinding();
            var endpointAddress = new EndpointAddress(BuildServiceUrl(CK.ZZ(254598)));
            var proxy = new FenraTo.QueryDataProxy.QueryDataServiceClient(basicHttpBinding, endpointAddress);
            proxy.Endpoint.Address = endpointAddress;
            proxy.Endpoint.Binding.OpenTimeout = TimeSpan.FromHours(24);
            proxy.Endpoint.Binding.ReceiveTimeout = TimeSpan.FromHours(24);
            proxy.Endpoint.Binding.SendTimeout = TimeSpan.FromHours(24);
            proxy.Endpoint.Binding.CloseTimeout = TimeSpan.FromHours(24);
            proxy.Endpoint.Behaviors.Add(new LdCustomBehavior(User._Current));

            return proxy;
        }

        /// <summary>
        /// Same construction, for the path from CK.ZZ(254663).
        /// </summary>
        public static FenraTo.MasterProxy.MasterServiceClient CreateMasterClient()
        {
            BasicHttpBinding basicHttpBinding = CreateBinding();
            var endpointAddress = new EndpointAddress(BuildServiceUrl(CK.ZZ(254663)));
            var proxy = new FenraTo.MasterProxy.MasterServiceClient(basicHttpBinding, endpointAddress);
            proxy.Endpoint.Address = endpointAddress;
            proxy.Endpoint.Binding.OpenTimeout = TimeSpan.FromHours(24);
            proxy.Endpoint.Binding.ReceiveTimeout = TimeSpan.FromHours(24);
            proxy.Endpoint.Binding.SendTimeout = TimeSpan.FromHours(24);
            proxy.Endpoint.Binding.CloseTimeout = TimeSpan.FromHours(24);
            proxy.Endpoint.Behaviors.Add(new LdCustomBehavior(User._Current));

            return proxy;
        }

        /// <summary>
        /// Same construction, for the path from CK.ZZ(254722).
        /// </summary>
        public static FenraTo.DayToDayProxy.DayToDayServiceClient CreateDayToDayClient()
        {
            BasicHttpBinding basicHttpBinding = CreateBinding();
            var endpointAddress = new EndpointAddress(BuildServiceUrl(CK.ZZ(254722)));
            var proxy = new FenraTo.DayToDayProxy.DayToDayServiceClient(basicHttpBinding, endpointAddress);
            proxy.Endpoint.Address = endpointAddress;
            proxy.Endpoint.Binding.OpenTimeout = TimeSpan.FromHours(24);
            proxy.Endpoint.Binding.ReceiveTimeout = TimeSpan.FromHours(24);
            proxy.Endpoint.Binding.SendTimeout = TimeSpan.FromHours(24);
            proxy.Endpoint.Binding.CloseTimeout = TimeSpan.FromHours(24);
            proxy.Endpoint.Behaviors.Add(new LdCustomBehavior(User._Current));

            return proxy;
        }

        /// <summary>
        /// Same construction, for the path from CK.ZZ(254785).
        /// </summary>
        public static FenraTo.MainReportProxy.MainReportServiceClient CreateMainReportClient()
        {
            BasicHttpBinding basicHttpBinding = CreateBinding();
            var endpointAddress = new EndpointAddress(BuildServiceUrl(CK.ZZ(254785)));
            var proxy = new FenraTo.MainReportProxy.MainReportServiceClient(basicHttpBinding, endpointAddress);
            proxy.Endpoint.Address = endpointAddress;
            proxy.Endpoint.Binding.OpenTimeout = TimeSpan.FromHours(24);
            proxy.Endpoint.Binding.ReceiveTimeout = TimeSpan.FromHours(24);
            proxy.Endpoint.Binding.SendTimeout = TimeSpan.FromHours(24);
            proxy.Endpoint.Binding.CloseTimeout = TimeSpan.FromHours(24);
            proxy.Endpoint.Behaviors.Add(new LdCustomBehavior(User._Current));

            return proxy;
        }


        /// <summary>
        /// The only factory whose address can come from configuration: a non-blank ReportWCFPath is
        /// used directly, otherwise the address is derived from the App host.
        /// </summary>
        public static FenraTo.ReportDataProxy.ReportDataServiceClient CreateReportDataClient()
        {
            BasicHttpBinding basicHttpBinding = CreateBinding();

            // Lowercasing happens before the blank test, so a configured path is always used in
            // lowercase; the setting must be non-null for ToLower to run.
            string reportPath=MySettings.ReportWCFPath.ToLower();

            // An empty or whitespace-only setting falls back to the host-derived address.
            if (string.IsNullOrWhiteSpace(reportPath))
            {
                reportPath = BuildServiceUrl(CK.ZZ(254852)).ToLower();

                // On the fallback address, every occurrence of one fixed substring is swapped for
                // another; because the URL is already lowercase, the match ignores the original
                // host's casing.
                if (reportPath.Contains(CK.ZZ(254919))) reportPath = reportPath.Replace(CK.ZZ(254919), CK.ZZ(254948));
            }

            // The binding's security mode was chosen from the App host in CreateBinding, not from
            // this address, so a configured path needs a scheme consistent with that choice.
            var endpointAddress = new EndpointAddress(reportPath);
            var proxy = new FenraTo.ReportDataProxy.ReportDataServiceClient(basicHttpBinding, endpointAddress);
            proxy.Endpoint.Address = endpointAddress;
            proxy.Endpoint.Binding.OpenTimeout = TimeSpan.FromHours(24);
            proxy.Endpoint.Binding.ReceiveTimeout = TimeSpan.FromHours(24);
            proxy.Endpoint.Binding.SendTimeout = TimeSpan.FromHours(24);
            proxy.Endpoint.Binding.CloseTimeout = TimeSpan.FromHours(24);
            proxy.Endpoint.Behaviors.Add(new LdCustomBehavior(User._Current));

            return proxy;
        }

        /// <summary>
        /// Same construction, for the path from CK.ZZ(254983).
        /// </summary>
        public static FenraTo.HelperProxy.HelperServiceClient CreateHelperClient()
        {
            BasicHttpBinding basicHttpBinding = CreateBinding();
            var endpointAddress = new EndpointAddress(BuildServiceUrl(CK.ZZ(254983)));
            var proxy = new FenraTo.HelperProxy.HelperServiceClient(basicHttpBinding, endpointAddress);
            proxy.Endpoint.Address = endpointAddress;
            proxy.Endpoint.Binding.OpenTimeout = TimeSpan.FromHours(24);
            proxy.Endpoint.Binding.ReceiveTimeout = TimeSpan.FromHours(24);
            proxy.Endpoint.Binding.SendTimeout = TimeSpan.FromHours(24);
            proxy.Endpoint.Binding.CloseTimeout = TimeSpan.FromHours(24);
            proxy.Endpoint.Behaviors.Add(new LdCustomBehavior(User._Current));

            return proxy;
        }

        /// <summary>
        /// Same construction, for the path from CK.ZZ(255042).
        /// </summary>
        public static FenraTo.MISReportProxy.MISReportServiceClient CreateMISReportClient()
        {
            BasicHttpBinding basicHttpBinding = CreateBinding();
            var endpointAddress = new EndpointAddress(BuildServiceUrl(CK.ZZ(255042)));
            var proxy = new FenraTo.MISReportProxy.MISReportServiceClient(basicHttpBinding, endpointAddress);
            proxy.Endpoint.Address = endpointAddress;
            proxy.Endpoint.Binding.OpenTimeout = TimeSpan.FromHours(24);
            proxy.Endpoint.Binding.ReceiveTimeout = TimeSpan.FromHours(24);
            proxy.Endpoint.Binding.SendTimeout = TimeSpan.FromHours(24);
            proxy.Endpoint.Binding.CloseTimeout = TimeSpan.FromHours(24);
            proxy.Endpoint.Behaviors.Add(new LdCustomBehavior(User._Current));

            return proxy;
        }

        /// <summary>
        /// Same construction, for the path from CK.ZZ(255107).
        /// </summary>
        public static FenraTo.LiveMarginReportProxy.LiveMarginReportServiceClient CreateLiveMarginReportClient()
        {
            BasicHttpBinding basicHttpBinding = CreateBinding();
            var endpointAddress = new EndpointAddress(BuildServiceUrl(CK.ZZ(255107)));
            var proxy = new FenraTo.LiveMarginReportProxy.LiveMarginReportServiceClient(basicHttpBinding, endpointAddress);
            proxy.Endpoint.Address = endpointAddress;
            proxy.Endpoint.Binding.OpenTimeout = TimeSpan.FromHours(24);
            proxy.Endpoint.Binding.ReceiveTimeout = TimeSpan.FromHours(24);
            proxy.Endpoint.Binding.SendTimeout = TimeSpan.FromHours(24);
            proxy.Endpoint.Binding.CloseTimeout = TimeSpan.FromHours(24);
            proxy.Endpoint.Behaviors.Add(new LdCustomBehavior(User._Current));

            return proxy;
        }

        /// <summary>
        /// Returns true only when SslPolicyErrors is None, so a name mismatch, a chain error or a
        /// missing certificate each make this check reject the server.
        /// </summary>
        static bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }
    }
}
