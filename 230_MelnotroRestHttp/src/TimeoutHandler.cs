/*
 * Enforces a per-request timeout inside the handler chain, preferring a timeout stored on the
 * request over the handler's default, and reports expiry as TimeoutException rather than as
 * cancellation.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Melnotro.Rest.Http
{
    internal sealed class TimeoutHandler : DelegatingHandler
    {
        private readonly TimeSpan? defaultTimeout;

        public TimeoutHandler(HttpMessageHandler innerHandler, TimeSpan? defaultTimeout)
            : base(innerHandler)
        {
            this.defaultTimeout = defaultTimeout;
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            // The linked source is disposed when the send finishes; using accepts a null source,
            // and the caller's token is then used as is.
            using var cts = GetCancellationTokenSource(request, cancellationToken);
            try
            {
                return await base.SendAsync(request, cts?.Token ?? cancellationToken).ConfigureAwait(false);
            }
            catch (OperationCanceledException x) when (!cancellationToken.IsCancellationRequested)
            {
                // The filter tells the two cancellations apart: if the caller's token is not
                // cancelled, the cancel came from CancelAfter and is reported as a timeout, while
                // caller cancellation propagates unchanged.
                throw new TimeoutException($"RequestTimeout expired while invoking {request.Method}.", x);
            }
        }

        private CancellationTokenSource GetCancellationTokenSource(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            // For example, a 5-second timeout on the request wins over a 30-second default; with
            // neither, or with an infinite one, no linked source is created.
            var timeout = request.GetTimeout() ?? defaultTimeout;
            if (!timeout.HasValue || timeout == Timeout.InfiniteTimeSpan)
                return null;

            var result = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
            result.CancelAfter(timeout.Value);
            return result;
        }
    }
}
