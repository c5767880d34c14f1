using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Dxp.Classes.Utils;
using Melnotro.Sdk.DxpAppServer;

namespace Melnotro.Designer.Mechatronic.Utils
{
    public class WebUtils
    {
        public static IWebProxy GetClientWebProxy(string url, IWebProxy proxyOverride = null)
        {
            // proxyOverride is not forwarded; null is always passed.
            return ClientUtils.GetClientWebProxy(url, null);
        }

        public static IWebProxy GetClientWebProxy(Uri url, IWebProxy proxyOverride = null)
        {
            return ClientUtils.GetClientWebProxy(url, null);
        }

        public static HttpClient CreateRestClient(string apiendpoint, string sessionId,
            IErrorHandlingService errorHandlingService)
        {
            //---
            // ERROR s100 (SSL/TLS secure channel)
            // https://stackoverflow.com/a/4337028
            //---
            var req = new HttpClient(
                new HttpClientHandler
                {
                    Proxy = GetClientWebProxy(apiendpoint),
                    ServerCertificateCustomValidationCallback = CertificateCheck.Callback
                });

            // A null sessionId leaves the header off entirely; an empty one is still sent.
            if (sessionId != null)
                req.DefaultRequestHeaders.Add("SessionID", sessionId);

            // Since the ClientUtils injects ',' character into the UA (which is a violation of standards), we're replacing it with a ' ' char. to fix the multi-value behaviour. Otherwise, all headers except the first one will be scrapped.
            // (we don't control the _unit test env.)
            if (errorHandlingService != null && !req.DefaultRequestHeaders.UserAgent.TryParseAdd(errorHandlingService.ProductInformation.Replace(',', ' ')))
                errorHandlingService.Logger.Debug("Cannot attach header to '" + apiendpoint + "' request");

            return req;
        }
    }
}
