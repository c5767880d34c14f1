/*
 * Adds per-call HTTP headers to WCF client endpoints. Header providers, keyed by header name, are
 * collected in a context and attached to the endpoint through an endpoint behavior. A message
 * inspector then evaluates them just before each request is sent. The Authorization provider
 * formats a session id, taken first from an ambient override scoped by a disposable and then from
 * a caller-supplied function. Attaching to an endpoint that already has the behavior merges the
 * new providers into its existing context, so a later provider replaces an earlier one with the
 * same header name.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Threading;
using Melnotro.Designer.Mechatronic.Utils;

namespace Melnotro.Designer.Mechatronic.Utils
{
    /// <summary>
    /// Extension methods that register an Authorization provider on a client or endpoint, and that
    /// let a caller replace the session id for the current async flow for a while.
    /// </summary>
    public static class AuthHttpHeaderSessionExtensions
    {
        /// <summary>
        /// Automatically attach 'Authorization' header to the web request, which can be used by the target servers to authenticate the caller.
        ///
        /// Note:
        ///  - Without this attachment, basic server-server authentication cannot be implemented.
        /// </summary>
        private static readonly AsyncLocal<string> SessionIdOverride = new AsyncLocal<string>();

        /// <summary>
        /// Disposing restores the value captured when the scope began, so nested scopes unwind in
        /// order: with an outer override 'A' and an inner 'B', disposing the inner scope brings the
        /// value back to 'A'.
        /// </summary>
        private sealed class RestoreSessionOverrideWhenDisposed : IDisposable
        {
            readonly string previousSessionId;

            public RestoreSessionOverrideWhenDisposed(string previousSessionId)
            {
                this.previousSessionId = previousSessionId;
            }

            public void Dispose()
            {
                SessionIdOverride.Value = previousSessionId;
            }
        }

        public static void WithAuthHttpHeader<TChannel>(this ClientBase<TChannel> client, Func<string> getSessionIdFunc)
            where TChannel : class
        {
            if (client == null)
                throw new ArgumentNullException("client");

            // Passes the client's endpoint on, so the header goes on every call made through that
            // client.
            WithAuthHttpHeader(client.Endpoint, getSessionIdFunc);
        }

        public static void WithAuthHttpHeader(this ServiceEndpoint endpoint, Func<string> getSessionIdFunc)
        {
            if (endpoint == null)
                throw new ArgumentNullException("endpoint");

            // Endpoints with other schemes, such as net.tcp, are left alone because the header
            // travels in the HTTP request property.
            if (endpoint.Address.Uri.Scheme != Uri.UriSchemeHttps && endpoint.Address.Uri.Scheme != Uri.UriSchemeHttp)
                return;

            // The per-session Authorization header is evaluated inside the WCF request pipeline, for every call.
            var context = new DynamicHttpHeadersCtx();
            context.HeaderNameToValueProviders.Add("Authorization", () =>
                {
                    // An override that is set wins over the function. An empty-string override is
                    // not null, so it does not fall through and yields no header. With session
                    // 'abc' the header value is 'AFSSessionID abc'. With no override and a null
                    // function, no header is sent.
                    var sessionId = SessionIdOverride.Value ?? getSessionIdFunc?.Invoke();
                    if (!string.IsNullOrEmpty(sessionId))
                        return $"AFSSessionID {sessionId}";

                    return null;
                });

            // done installing
            endpoint.AttachDynamicHttpHeaders(context);
        }

        /// <summary>
        /// Because the value is an AsyncLocal, it applies to the current execution context and to
        /// async work started from it. Changes made inside child flows do not flow back to the
        /// caller. Dispose the result, for example in a using block, to restore the previous value.
        /// </summary>
        public static IDisposable WithAuthHttpHeaderSessionOverride(string sessionIdOverride)
        {
            var previousSessionId = SessionIdOverride.Value;
            SessionIdOverride.Value = sessionIdOverride;
            return new RestoreSessionOverrideWhenDisposed(previousSessionId);
        }
    }

    /// <summary>
    /// Sets header values from dynamically evaluated providers. The providers are re-invoked for every call.
    /// </summary>
    public class DynamicHttpHeadersBehavior : IEndpointBehavior
    {
        // Key -> Header Name, Value -> Context Accessor
        public DynamicHttpHeadersCtx Context { get; }

        /// <summary>
        /// A null argument gets a fresh empty context, so Context is never null.
        /// </summary>
        public DynamicHttpHeadersBehavior(DynamicHttpHeadersCtx context = null)
        {
            Context = context ?? new DynamicHttpHeadersCtx();
        }

        /// <summary>
        /// https://social.msdn.microsoft.com/Forums/en-US/646dc568-e3cc-4b62-9f09-4c6d295d9308/wcf-how-to-inject-a-custom-http-header-into-every-service-request
        /// </summary>
        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            // The inspector holds this behavior's context object itself, so providers merged in
            // later are used on the following calls.
            clientRuntime.ClientMessageInspectors.Add(new DynamicHttpHeadersInspector(Context));
        }

        /// <summary>
        /// The remaining IEndpointBehavior members do nothing, so the behavior affects only the
        /// client side.
        /// </summary>
        public void AddBindingParameters(ServiceEndpoint ep, BindingParameterCollection bp)
        { }

        public void ApplyDispatchBehavior(ServiceEndpoint ep, EndpointDispatcher ed)
        { }

        public void Validate(ServiceEndpoint ep)
        { }
    }

    public static class DynamicHttpHeadersBehaviorExtensions
    {
        public static void AttachDynamicHttpHeaders(this ServiceEndpoint endpoint, DynamicHttpHeadersCtx context)
        {
            if (endpoint == null)
                throw new ArgumentNullException("endpoint");
            if (context == null)
                throw new ArgumentNullException("context");

            // Only the first behavior of this type is used, so each endpoint shares one header
            // context across all attachments.
            var existingBehavior = endpoint.EndpointBehaviors.OfType<DynamicHttpHeadersBehavior>().FirstOrDefault();
            if (existingBehavior == null)
            {
                endpoint.EndpointBehaviors.Add(new DynamicHttpHeadersBehavior(context));
            }
            else
            {
                // Specialize the inherited header providers by this child-endpoint evaluation providers
                existingBehavior.Context.MergeFrom(context);
            }
        }

        public static void AttachDynamicHttpHeaders<TChannel>(this ClientBase<TChannel> client, DynamicHttpHeadersCtx context) where TChannel : class
        {
            if (client == null)
                throw new ArgumentNullException("client");

            AttachDynamicHttpHeaders(client.Endpoint, context);
        }
    }

    public class DynamicHttpHeadersCtx
    {
        /// <summary>
        /// Key -> Header Name, Value -> Context Accessor
        /// </summary>
        public System.Collections.Generic.Dictionary<string, Func<string>> HeaderNameToValueProviders { get; } = new System.Collections.Generic.Dictionary<string, Func<string>>();

        public void MergeFrom(DynamicHttpHeadersCtx other)
        {
            // ToList takes a snapshot of other's entries first, so merging a context into itself
            // does not change the collection being enumerated. Keys use the dictionary's default
            // case-sensitive comparer, so 'authorization' and 'Authorization' remain separate
            // entries.
            other.HeaderNameToValueProviders.ToList().ForEach(r =>
            {
                HeaderNameToValueProviders[r.Key] = r.Value;
            });
        }
    }

    public class DynamicHttpHeadersInspector : IClientMessageInspector
    {
        readonly DynamicHttpHeadersCtx context;

        public DynamicHttpHeadersInspector(DynamicHttpHeadersCtx context)
        {
            this.context = context;
        }

        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            // With no providers, the message is sent without an HTTP request property being added.
            if (context.HeaderNameToValueProviders.Count == 0)
                return null;

            // Reuses an HTTP request property that is already present, keeping headers set
            // elsewhere. Otherwise a new one is added under the standard property name.
            if (!request.Properties.TryGetValue(HttpRequestMessageProperty.Name, out object httpRequestMessageObject) || !(httpRequestMessageObject is HttpRequestMessageProperty requestMessageProperty))
            {
                requestMessageProperty = new HttpRequestMessageProperty();
                request.Properties.Add(HttpRequestMessageProperty.Name, requestMessageProperty);
            }

            foreach (var pair in context.HeaderNameToValueProviders)
            {
                var headerName = pair.Key;
                // A null provider, or a null or empty value, skips that header and keeps any
                // existing value. Headers.Set replaces any value already stored under the same
                // name instead of adding a second one.
                var headerValue = pair.Value?.Invoke();

                if (!string.IsNullOrEmpty(headerValue))
                    requestMessageProperty.Headers.Set(headerName, headerValue);
            }

            return null;
        }

        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
        }
    }
}
