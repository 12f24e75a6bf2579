// Stand-in for the DevExpress report service client (namespace
// DevExpress.DocumentServices.ServiceModel.Client), which no registry serves. Written from the
// client's caller (BriroRex/Reports/ReportServiceFactory.cs): the contract its channel is made for,
// the client that holds that channel and the factory interface. The report server and its
// renderer are not rebuilt.
using System;

namespace DevExpress.DocumentServices.ServiceModel.Client
{
    /// <summary>
    /// The report service's contract; the channel to it is made by ChannelFactory. (This assembly
    /// does not reference System.ServiceModel, so the contract attribute is not written here.)
    /// </summary>
    public interface IAsyncReportService
    {
    }

    public interface IReportServiceClient : IDisposable
    {
        IAsyncReportService Channel { get; }
    }

    /// <summary>Makes a client of the report service for a report preview.</summary>
    public interface IReportServiceClientFactory
    {
        IReportServiceClient Create();
    }

    /// <summary>A client over one channel to the report service; disposing it closes the channel.</summary>
    public class ReportServiceClient : IReportServiceClient
    {
        public ReportServiceClient(IAsyncReportService channel)
        {
            Channel = channel;
        }

        public IAsyncReportService Channel { get; private set; }

        public void Dispose()
        {
            IDisposable channel = Channel as IDisposable;
            if (channel != null)
                channel.Dispose();
        }
    }
}
