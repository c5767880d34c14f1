/*
 * Builds HttpClient instances that carry the configured User-Agent header. The parameterless
 * overload uses a handler whose server certificate check is delegated to
 * CertificateCheck.Callback; the other overload accepts any handler.
 */
using System.Net.Http;
using DXP;

namespace Workflow.Util;

public class HttpClientFactory
{
    public string UserAgentHeader { get; set; }

    public HttpClient BuildHttpClient()
    {
        var result = BuildHttpClient(new HttpClientHandler
        {
            ServerCertificateCustomValidationCallback = CertificateCheck.Callback,
        });
        return result;
    }

    public HttpClient BuildHttpClient(HttpMessageHandler handler)
    {
        var httpClient = new HttpClient(handler);

        SetUserAgent(httpClient);

        return httpClient;
    }

    private void SetUserAgent(HttpClient client)
    {
        // UserAgentHeader is read when a client is built, so changing it later does not affect
        // clients that already exist.
        client.DefaultRequestHeaders.Add("User-Agent", UserAgentHeader);
    }
}
