/*
 * Fetches OpenID Connect discovery documents and their signing keys, caching them per absolute
 * configuration URL. The shared Instance combines the library retriever, an HTTP retriever that
 * accepts plain http, and a memory cache. The async path leaves downloading and key extraction to
 * the library retriever. The sync path downloads the document and the JWKS itself through
 * SharedHttpClient. Both paths use the same cache key, so an entry created by one path serves the
 * other.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.IdentityModel.Protocols;
using Microsoft.IdentityModel.Protocols.OpenIdConnect;
using Microsoft.IdentityModel.Tokens;

namespace Melnotro.Sdk.Ids.Jwt
{
	internal class OpenIdConfigurationManager
	{
		//https://datatracker.ietf.org/doc/html/rfc8414 section 3
		//https://datatracker.ietf.org/doc/html/rfc8414 section 3.1
		private const string RFC8414_OPENID_CONFIGURATION_PATH = ".well-known/openid-configuration";
		
		/// <summary>
		/// RequireHttps is false so that http endpoints can be read. Enforcing https is left to
		/// BuildConfigurationUrl when forceHttps is set.
		/// </summary>
		public static OpenIdConfigurationManager Instance { get; } = new OpenIdConfigurationManager(
			new OpenIdConnectConfigurationRetriever(),
			new HttpDocumentRetriever(SharedHttpClient.Instance) { RequireHttps = false },
			new MemoryCacheAdaptor<OpenIdConnectConfiguration>()
		);
		
		private readonly MemoryCacheAdaptor<OpenIdConnectConfiguration> configurationCache;
		private readonly IConfigurationRetriever<OpenIdConnectConfiguration> configurationRetriever;
		private readonly IDocumentRetriever httpRetriever;

		public OpenIdConfigurationManager(
			IConfigurationRetriever<OpenIdConnectConfiguration> configurationRetriever,
			IDocumentRetriever httpRetriever,
			MemoryCacheAdaptor<OpenIdConnectConfiguration> configurationCache)
		{
			this.configurationRetriever = configurationRetriever;
			this.httpRetriever = httpRetriever;
			this.configurationCache = configurationCache;
		}


		public Task<OpenIdConnectConfiguration> GetConfigurationAsync(Uri configurationUrl)
		{
			return configurationCache.GetOrCreateAsync(
				configurationUrl.AbsoluteUri,
				entry =>
				{
					// The lifetime is the library's default refresh interval plus 0 to 59 random
					// minutes, since Next(60) excludes 60. This spreads out the refreshes of
					// different URLs.
					entry.AbsoluteExpirationRelativeToNow =
						BaseConfigurationManager.DefaultAutomaticRefreshInterval + TimeSpan.FromMinutes(new Random().Next(60));
					return configurationRetriever.GetConfigurationAsync(configurationUrl.AbsoluteUri, httpRetriever, CancellationToken.None);
				}
			);
		}
		public OpenIdConnectConfiguration GetConfiguration(Uri configurationUrl)
		{
			return configurationCache.GetOrCreate(
				configurationUrl.AbsoluteUri, 
				entry =>
				{
					entry.AbsoluteExpirationRelativeToNow =
						BaseConfigurationManager.DefaultAutomaticRefreshInterval + TimeSpan.FromMinutes(new Random().Next(60));
					var configuration = new OpenIdConnectConfiguration(SharedHttpClient.GetString(configurationUrl));
					// Keys are loaded only when the document names a jwks_uri. Otherwise no key
					// set is attached.
					if (!string.IsNullOrEmpty(configuration.JwksUri))
					{
						configuration.JsonWebKeySet = (new JsonWebKeySet(SharedHttpClient.GetString(new Uri(configuration.JwksUri))));
						foreach (var issuerSigningKey in configuration.JsonWebKeySet.GetSigningKeys())
						{
							configuration.SigningKeys.Add(issuerSigningKey);
						}
					}
					return configuration;
				}
			);
		}
		public static Uri BuildConfigurationUrl(Uri identityEndpoint, bool forceHttps)
		{
			var configurationUrl = new Uri(identityEndpoint, RFC8414_OPENID_CONFIGURATION_PATH);
			if (forceHttps && configurationUrl.Scheme != Uri.UriSchemeHttps)
			{
				return new UriBuilder(configurationUrl) { Scheme = Uri.UriSchemeHttps, Port = -1 }.Uri;
			}

			return configurationUrl;
		}

	}
	
}
