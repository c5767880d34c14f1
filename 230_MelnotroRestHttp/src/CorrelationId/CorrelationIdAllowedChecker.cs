/*
 * Decides whether a correlation id may be attached to an outgoing request, based on the request
 * URI's host.
 */
namespace Melnotro.Rest.Http.CorrelationId;

public class CorrelationIdAllowedChecker
{
    private const string AllowedHost = "vendor.example";
    private const string AllowedHostSuffix = $".{AllowedHost}";

    /// <summary>
    /// A null URI is refused. Relative, non-DNS (such as IP) and loopback URIs are allowed. A DNS
    /// host passes only as "vendor.example" or a subdomain: "api.vendor.example" passes, but
    /// "myvendor.example" fails because the suffix needs the leading dot.
    /// </summary>
    public static bool IsCorrelationIdAllowed(Uri? requestUri)
    {
        if (requestUri is null)
        {
            return false;
        }

        if (!requestUri.IsAbsoluteUri)
        {
            return true;
        }

        if (requestUri.HostNameType != UriHostNameType.Dns)
        {
            return true;
        }

        if (requestUri.IsLoopback)
        {
            return true;
        }

        return IsHostAllowed(requestUri);
    }

    private static bool IsHostAllowed(Uri requestUri)
        => requestUri.Host.Equals(AllowedHost, StringComparison.OrdinalIgnoreCase)
           || requestUri.Host.EndsWith(AllowedHostSuffix, StringComparison.OrdinalIgnoreCase);
}
