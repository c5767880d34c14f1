/*
 * Endpoint behavior that, when applied on the client side, registers an
 * AddUserAgentClientMessageInspector carrying the configured User-Agent string. Only the client
 * hook does anything; the binding-parameter, dispatch and validation hooks are empty.
 */
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Channels;

namespace Melnotro.Designer.Mechatronic.Core.Utils
{
    public class AddUserAgentEndpointBehavior : IEndpointBehavior
    {
        string userAgent;

        public AddUserAgentEndpointBehavior(string userAgent)
        {
            this.userAgent = userAgent;
        }

        public void ApplyClientBehavior(System.ServiceModel.Description.ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            // Each call adds a new inspector instance that carries the same header value.
            clientRuntime.ClientMessageInspectors.Add(new AddUserAgentClientMessageInspector(userAgent));
        }

        public void AddBindingParameters(System.ServiceModel.Description.ServiceEndpoint endpoint, System.ServiceModel.Channels.BindingParameterCollection bindingParameters) { }

        public void ApplyDispatchBehavior(System.ServiceModel.Description.ServiceEndpoint endpoint, System.ServiceModel.Dispatcher.EndpointDispatcher endpointDispatcher) { }

        public void Validate(System.ServiceModel.Description.ServiceEndpoint endpoint) { }
    }
}
