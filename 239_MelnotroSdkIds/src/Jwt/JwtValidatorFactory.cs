using System;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Sdk.Ids.Jwt.Validators;

namespace Melnotro.Sdk.Ids.Jwt
{
    /// <summary>
    /// Builds token validators either from IDS client configuration or from a fixed identity
    /// endpoint.
    /// </summary>
    public static class JwtValidatorFactory
    {
        /// <summary>
        /// Creates JWT validator using IDS <code>api/clientconfig</code> endpoint.
        /// IDS context is retrieved from <paramref name="url"/>
        /// </summary>
        /// <param name="url">IDS endpoint</param>
        /// <param name="cancellation">Cancellation</param>
        /// <returns>Initialized JWT validator</returns>
        public static async Task<IJwtValidator> FromIdsUrlAsync(Uri url, CancellationToken cancellation = default(CancellationToken))
        {
            // Returns null when the configuration request fails with a non-success status.
            return FromIdsUrl(await IdsConfigurationManager.Instance.GetConfigurationAsync(url, cancellation).ConfigureAwait(false));
        }

        /// <summary>
        /// Creates JWT validator using IDS <code>api/clientconfig</code> endpoint.
        /// IDS context is retrieved from <paramref name="url"/>
        /// <remarks>This method is synchronous.</remarks>
        /// </summary>
        /// <param name="url">IDS endpoint</param>
        /// <returns>Initialized JWT validator</returns>
        public static IJwtValidator FromIdsUrl(Uri url)
        {
            return FromIdsUrl(IdsConfigurationManager.Instance.GetConfiguration(url));
        }

        /// <summary>
        /// Creates JWT validator using IDS Identity endpoint JWKS
        /// </summary>
        /// <param name="identityEndpoint">IDS Identity endpoint</param>
        /// <param name="issuer">Issuer whitelist</param>
        /// <param name="forceHttps">Whether to force HTTPS when communicating with IDS</param>
        public static IJwtValidator FromIdentityEndpoint(Uri identityEndpoint, string issuer = null, bool forceHttps = true)
        {
            return new StaticOpenIdJwtValidator(identityEndpoint, issuer, forceHttps);
        }

        private static IJwtValidator FromIdsUrl(OAuthConfig config)
        {
            // Without configuration there is no validator, so callers must handle null.
            if (config == null)
            {
                return null;
            }

            // An empty or missing UnifiedLoginUrl selects the dynamic validator. Otherwise the
            // value must be an absolute URL, since new Uri throws on a relative or malformed
            // string.
            IJwtValidator validator = string.IsNullOrEmpty(config.UnifiedLoginUrl)
                ? new DynamicOpenIdJwtValidator(config.AcceptedTokenIssuers)
                : new DynamicOpenIdJwtValidatorWithStaticConfiguration(
                      config.AcceptedTokenIssuers,
                      new Uri(config.UnifiedLoginUrl));

            return validator;
        }
    }
}
