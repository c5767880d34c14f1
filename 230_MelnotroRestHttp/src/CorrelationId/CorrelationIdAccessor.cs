/*
 * Resolves the current correlation id, first from the current HTTP context and otherwise from the
 * trace correlation manager's activity id. The HTTP path expects a Guid stored in the request's
 * Items under "X-Correlation-ID".
 */
namespace Melnotro.Rest.Http.CorrelationId;

using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using System.Diagnostics;

internal sealed class CorrelationIdAccessor : ICorrelationIdAccessor
{
    private readonly IHttpContextAccessor httpContextAccessor;
    private readonly ILogger<CorrelationIdAccessor> logger;

    public CorrelationIdAccessor(IHttpContextAccessor httpContextAccessor, ILogger<CorrelationIdAccessor> logger)
    {
        this.httpContextAccessor = httpContextAccessor;
        this.logger = logger;
    }

    /// <summary>
    /// The fallback always builds a value, so this property is never null. When both sources are
    /// empty, it wraps Guid.Empty.
    /// </summary>
    public CorrelationId? CorrelationId => TryTakeFromHttContext() ?? TryTakeFromCorrelationManager();

    private CorrelationId? TryTakeFromHttContext()
    {
        if (httpContextAccessor.HttpContext == null)
        {
            // Without an HTTP context, a non-empty activity id is returned here. An empty one
            // yields null, and the fallback then wraps Guid.Empty.
            if (Trace.CorrelationManager.ActivityId != Guid.Empty)
            {
                return new CorrelationId(Trace.CorrelationManager.ActivityId);
            }
        }
        else
        {
            // A missing item, or a non-Guid item, returns null so the correlation manager's
            // activity id is used instead.
            if (httpContextAccessor.HttpContext.Items.TryGetValue("X-Correlation-ID", out var httpContextTraceId))
            {
                if (httpContextTraceId is Guid httpContextTraceIdGuid)
                {
                    return new CorrelationId(httpContextTraceIdGuid);
                }
                // Logs the item's runtime type and value so a wrongly typed entry can be
                // diagnosed. Execution then continues to the fallback.
                logger.LogError(
                    "HttpRequestCorrelationIdAccessor - CorrelationId getter. HttpContext.TraceIdentifier is not a GUID. " +
                    $"CorrelationIdType  = '{httpContextTraceId?.GetType()}'; CorrelationId = {httpContextTraceId}");
            }
        }

        return null;
    }

    private CorrelationId? TryTakeFromCorrelationManager()
        => new(Trace.CorrelationManager.ActivityId);
}
