/*
 * Attaches a client message inspector to a WCF endpoint. When the endpoint is applied, it adds an
 * LdMessageInspector built from the current session user, so every outgoing request carries that
 * user's identity header. The other IEndpointBehavior members are left empty.
 */
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel;
using Model;
using FenraTo;

namespace FenraTo
{
    public class LdCustomBehavior : IEndpointBehavior
    {

        public LdCustomBehavior(modUser User)
        {
        }

        #region IEndpointBehavior Members

        /// <summary>
        /// No binding parameters, server-side dispatch changes or validation are needed for this
        /// behaviour.
        /// </summary>
        public void AddBindingParameters(ServiceEndpoint endpoint, System.ServiceModel.Channels.BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            // The inspector is given BriroRex.User._Current at the moment the behaviour is
            // applied, not the constructor argument.
            clientRuntime.MessageInspectors.Add(new LdMessageInspector(BriroRex.User._Current));
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
        }

        public void Validate(ServiceEndpoint endpoint)
        {
        }
        #endregion
    }
}
