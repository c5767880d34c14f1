/*
 * Creates an HttpClient for REST calls that carries the session and product identity on every
 * request.
 */
using System.Net.Http;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Sdk.DxpAppServer;

namespace Melnotro.Designer.Mechatronic.Utils
{
    public class WebUtils
    {
        /// <summary>
        /// The proxy is picked per endpoint. Commas in the product string become spaces before
        /// User-Agent parsing, and a rejected value is only logged at debug level, leaving that
        /// header off.
        /// </summary>
        public static HttpClient CreateRestClient(string apiendpoint, string sessionId, IErrorHandlingService errorHandlingService)
        {
            var client = new HttpClient(
                new HttpClientHandler() { Proxy = ClientUtils.GetClientWebProxy(apiendpoint, null) }
                , true); // dispose handler together with the client
            client.DefaultRequestHeaders.Add("SessionID", sessionId);
            if (!client.DefaultRequestHeaders.UserAgent.TryParseAdd(errorHandlingService.ProductInformation.Replace(',', ' ')))
                errorHandlingService.Logger.Debug($"Cannot attach header to '{apiendpoint}' request");
            return client;
        }
    }
}
