/*
 * Adds a fixed User-Agent header to every outgoing HTTP request of a WCF client. The header value
 * is given once to the constructor and written in BeforeSendRequest; replies pass through
 * unchanged.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;

namespace Melnotro.Designer.Mechatronic.Core.Utils
{
    public class AddUserAgentClientMessageInspector : IClientMessageInspector
    {
        private string userAgent;

        public AddUserAgentClientMessageInspector(string userAgent)
        {
            this.userAgent = userAgent;
        }
        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            HttpRequestMessageProperty httpRequestMessage;
            const string userAgentHeader = "User-Agent";
            // If the message already carries an HTTP request property, it is reused so that its
            // other headers stay; otherwise a new property is created and attached.
            if (request.Properties.Count == 0 || request.Properties[HttpRequestMessageProperty.Name] == null)
            {
                httpRequestMessage = new HttpRequestMessageProperty();
                httpRequestMessage.Headers[userAgentHeader] = userAgent;
                request.Properties.Add(HttpRequestMessageProperty.Name, httpRequestMessage);
            }
            else
            {
                httpRequestMessage = (HttpRequestMessageProperty)request.Properties[HttpRequestMessageProperty.Name];
                httpRequestMessage.Headers[userAgentHeader] = userAgent;

            }
            // No correlation state is needed, because AfterReceiveReply does nothing.
            return null;
        }

        public void AfterReceiveReply(ref Message reply, object correlationState)
        {

        }
    }
}
