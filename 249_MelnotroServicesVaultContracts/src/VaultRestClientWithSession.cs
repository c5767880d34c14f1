/*
 * Vault client that sends a session id fixed at construction, by overriding the session hook that
 * the base vault client leaves returning null.
 */
using System.Net.Http;

namespace Melnotro.Services.Vault.Contracts
{
    public class VaultRestClientWithSession : VaultRestClient
    {
        private readonly string sessionId;

        /// <summary>
        /// Sets the API version to 1.0 and removes every "/?cls=soap" from the given URL to form
        /// the service URL; a null URL throws here.
        /// </summary>
        public VaultRestClientWithSession(string sessionId, string vaultServiceUrl)
            : this(sessionId, new VaultRestClientSettings
            {
                ApiVersion = "1.0",
                ServiceUrl = vaultServiceUrl.Replace("/?cls=soap", string.Empty),
            })
        {
        }

        public VaultRestClientWithSession(string sessionId, VaultRestClientSettings vaultRestClientSettings, HttpClient httpClient = null)
            : base(vaultRestClientSettings, httpClient)
        {
            this.sessionId = sessionId;
        }

        protected override string GetSessionId()
        {
            return sessionId;
        }
    }
}
