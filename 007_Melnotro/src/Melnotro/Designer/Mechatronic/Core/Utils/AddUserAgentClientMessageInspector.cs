/*
 * WCF client message inspector that writes a fixed User-Agent header onto each outgoing request.
 * AddUserAgentEndpointBehavior adds it to a client runtime and passes its own string to the
 * constructor. Replies are left untouched, and no correlation state is produced.
 */
using System.ServiceModel;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Channels;

namespace Melnotro.Designer.Mechatronic.Core.Utils
{
    public class AddUserAgentClientMessageInspector : IClientMessageInspector
    {
        string userAgent;

        public AddUserAgentClientMessageInspector(string userAgent)
        {
            this.userAgent = userAgent;
        }

        public object BeforeSendRequest(ref System.ServiceModel.Channels.Message request, IClientChannel channel)
        {

            // Taken when the message has no properties or lacks the HTTP request property; a new
            // property carrying the header is created and attached.
            if (request.Properties.Count == 0 || request.Properties[HttpRequestMessageProperty.Name] == null)
            {
                HttpRequestMessageProperty httpRequestMessageProperty = new HttpRequestMessageProperty();
                httpRequestMessageProperty.Headers["User-Agent"] = userAgent;
                request.Properties.Add(HttpRequestMessageProperty.Name, httpRequestMessageProperty);
            }
            else
            {
                // Property already exists and can be safely cast to HttpRequestMessageProperty.
                HttpRequestMessageProperty httpRequestMessageProperty = (HttpRequestMessageProperty)request.Properties[HttpRequestMessageProperty.Name];
                // Overwrites any User-Agent value already on the existing property instead of
                // adding a second header.
                httpRequestMessageProperty.Headers["User-Agent"] = userAgent;
            }

            // No correlation state is needed, because AfterReceiveReply does nothing.
            return null;
        }

        public void AfterReceiveReply(ref System.ServiceModel.Channels.Message reply, object correlationState)
        {
        }
    }
}
