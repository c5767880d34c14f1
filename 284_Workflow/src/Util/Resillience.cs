/*
 * Builds a Polly policy for HTTP calls and runs calls through it. Transient failures, such as 5xx,
 * 408 and network errors, are retried up to five times with linearly growing delays that start at
 * one second. A 30-second timeout wraps the retries, so it caps the whole sequence rather than
 * each attempt.
 */
using Polly;
using Polly.Contrib.WaitAndRetry;
using Polly.Extensions.Http;
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Workflow.Util {
    public static class Resillience {
        public static IAsyncPolicy<HttpResponseMessage> BasicHttpResillience()
        {
            IAsyncPolicy<HttpResponseMessage> linearRetry = HttpPolicyExtensions
                .HandleTransientHttpError()
                .WaitAndRetryAsync(Backoff.LinearBackoff(TimeSpan.FromSeconds(1), 5, 1));

            IAsyncPolicy timeout = Policy.TimeoutAsync(TimeSpan.FromSeconds(30));

            // The timeout is the outer policy. Its token is what reaches func, and func must
            // honour it for the timeout to take effect.
            IAsyncPolicy<HttpResponseMessage> strategy = timeout.WrapAsync(linearRetry);
            return strategy;
        }

        public static Task<HttpResponseMessage> ExecuteResillient(Func<CancellationToken, Task<HttpResponseMessage>> func)
        {
            // A fresh policy is built on every call, and the caller cannot cancel because only
            // CancellationToken.None is supplied.
            return BasicHttpResillience().ExecuteAsync(
                async cancellationToken => await func(cancellationToken),
                CancellationToken.None
                );
        }
    }
}
