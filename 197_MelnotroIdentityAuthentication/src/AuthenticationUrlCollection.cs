/*
 * Derives each service endpoint from the configuration once, at construction, and exposes the
 * endpoints as properties. A property throws ArgumentNullException when its base URL was empty.
 * Construction does not fail on empty settings, so a missing URL only fails when a call needs it.
 * A malformed non-empty URL, however, throws UriFormatException here.
 */
using System;

namespace Melnotro.Identity.Authentication
{
    internal sealed class AuthenticationUrlCollection : IAuthenticationUrlCollection
    {
        private readonly Uri? connectTokenUrl;
        private readonly Uri? connectTokenItarUrl;
        private readonly Uri? clientScopesUrl;
        private readonly Uri? authCompleteUrl;
        private readonly Uri? actionWaitUrl;
        private readonly Uri? connectAuthorizeUrl;
        private readonly Uri? connectEndSessionUrl;

        public AuthenticationUrlCollection(IAuthenticationClientConfiguration configuration)
        {
            // The token, scopes, auth-complete, authorize and end-session URLs all hang off
            // AuthServiceUrl; only the Itar token URL comes from ItarServiceUrl.
            connectTokenUrl = !string.IsNullOrEmpty(configuration.AuthServiceUrl) ? Helper.CombineUrl(configuration.AuthServiceUrl, "connect/token") : null;
            connectTokenItarUrl = !string.IsNullOrEmpty(configuration.ItarServiceUrl) ? Helper.CombineUrl(configuration.ItarServiceUrl, "connect/token") : null;
            clientScopesUrl = !string.IsNullOrEmpty(configuration.AuthServiceUrl) ? Helper.CombineUrl(configuration.AuthServiceUrl, "api/ClientScopes") : null;
            authCompleteUrl = !string.IsNullOrEmpty(configuration.AuthServiceUrl) ? Helper.CombineUrl(configuration.AuthServiceUrl, "api/AuthComplete") : null;
            connectAuthorizeUrl = !string.IsNullOrEmpty(configuration.AuthServiceUrl) ? Helper.CombineUrl(configuration.AuthServiceUrl, "connect/authorize") : null;
            connectEndSessionUrl = !string.IsNullOrEmpty(configuration.AuthServiceUrl) ? Helper.CombineUrl(configuration.AuthServiceUrl, "connect/endsession") : null;

            // Whitespace-only counts as unset here, unlike the IsNullOrEmpty checks above.
            if (!string.IsNullOrWhiteSpace(configuration.ActionWaitServiceUrl))
            {
                var waitUrl = configuration.ActionWaitServiceUrl;
                // Appends /await unless the URL already ends with it. A base ending in /wait or
                // /wait/ both become /wait/await, because CombineUrl keeps exactly one slash at
                // the join.
                actionWaitUrl = waitUrl.EndsWith("/await") ? new Uri(waitUrl) : Helper.CombineUrl(waitUrl, "/await");
            }
        }

        /// <summary>
        /// Each getter throws on every access while its URL is unset, so the error shows up at
        /// first use, for example ActionWaitUrl inside Await.
        /// </summary>
        public Uri ConnectAuthorizeUrl => connectAuthorizeUrl ?? throw new ArgumentNullException(nameof(ConnectAuthorizeUrl));
        public Uri ConnectEndSessionUrl => connectEndSessionUrl ?? throw new ArgumentNullException(nameof(ConnectEndSessionUrl));
        public Uri ConnectTokenUrl => connectTokenUrl ?? throw new ArgumentNullException(nameof(ConnectTokenUrl));
        public Uri ConnectTokenItarUrl => connectTokenItarUrl ?? throw new ArgumentNullException(nameof(ConnectTokenItarUrl));
        public Uri AuthCompleteUrl => authCompleteUrl ?? throw new ArgumentNullException(nameof(AuthCompleteUrl));
        public Uri ClientScopesUrl => clientScopesUrl ?? throw new ArgumentNullException(nameof(ClientScopesUrl));
        public Uri ActionWaitUrl => actionWaitUrl ?? throw new ArgumentNullException(nameof(ActionWaitUrl));
    }
}
