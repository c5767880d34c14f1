/*
 * An outgoing HTTP handler that replaces the User-Agent header with the host application name when
 * one is available.
 */
namespace Melnotro.Rest.Http.HostApplicationName;

using Microsoft.Extensions.DependencyInjection;
using IServiceProvider = System.IServiceProvider;

internal sealed class HostApplicationNameSupportMessageHandler(IServiceProvider serviceProvider) : DelegatingHandler
{
    private const string UserAgentHeaderName = "User-Agent";
    /// <summary>
    /// Resolved once, when the handler is constructed. If nothing is registered it is null, and
    /// requests pass through unchanged.
    /// </summary>
    private readonly IHostApplicationNameAccessor accessor = serviceProvider.GetService<IHostApplicationNameAccessor>();

    protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
    {
        if (accessor?.HostApplicationName is not null)
        {
            // Existing User-Agent values are cleared first so the application name replaces them
            // rather than being appended.
            request.Headers.UserAgent.Clear();

            request.Headers.Add(UserAgentHeaderName, accessor.HostApplicationName.Value);
        }

        return await base.SendAsync(request, cancellationToken);
    }
}
