using System.Configuration;

namespace BriroRex
{
    // The host of the back-office services, read by ServiceFactory, LdUpload, ReportServiceFactory
    // and the screens; App.xaml.cs holds the rest of App.
    public partial class App
    {
        /// <summary>
        /// Built once when the App instance is created; if the DomainUrl key is missing the result
        /// is just "//", which is what LoadMenuWithoutLogin then sends as the host.
        /// </summary>
        public string Host = ConfigurationManager.AppSettings["DomainUrl"] + "//";
    }
}
