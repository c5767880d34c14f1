/*
 * Accepts tokens from a fixed set of issuers and discovers each issuer's signing keys from that
 * issuer's own discovery document. The issuer is read from the not-yet-verified token and must
 * match an allowed entry exactly. Parameters are cached per issuer for the life of the validator,
 * independent of when the discovery cache expires.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.Threading.Tasks;
using Microsoft.IdentityModel.Tokens;

namespace Melnotro.Sdk.Ids.Jwt.Validators
{
	public class DynamicOpenIdJwtValidator : BaseJwtValidator
	{
		private readonly HashSet<string> issuers;
		private readonly ConcurrentDictionary<string, TokenValidationParameters> cachedValidationParameters;

		public DynamicOpenIdJwtValidator(IEnumerable<string> validIssuers)
		{
			issuers = new HashSet<string>(validIssuers);
			cachedValidationParameters = new ConcurrentDictionary<string, TokenValidationParameters>();
		}

		protected override async Task<TokenValidationParameters> GetValidationParametersAsync(JwtSecurityToken token)
		{
			var issuer = token.Issuer;
			if (string.IsNullOrEmpty(issuer))
			{
				return null;
			}

			if (!issuers.Contains(issuer))
			{
				return null;
			}

			if (cachedValidationParameters.TryGetValue(issuer, out var validationParameters))
			{
				return validationParameters;
			}

			// Concurrent first calls may each fetch and build. TryAdd keeps the first entry, but
			// each caller returns the parameters it built itself.
			var configuration = await OpenIdConfigurationManager.Instance.GetConfigurationAsync(ConfigurationUrl(issuer)).ConfigureAwait(false);
			validationParameters = GenerateValidationParameters(configuration.SigningKeys, issuer);
			cachedValidationParameters.TryAdd(issuer, validationParameters);

			return validationParameters;
		}

		protected override TokenValidationParameters GetValidationParameters(JwtSecurityToken token)
		{
			var issuer = token.Issuer;
			if (string.IsNullOrEmpty(issuer))
			{
				return null;
			}

			if (!issuers.Contains(issuer))
			{
				return null;
			}

			if (cachedValidationParameters.TryGetValue(issuer, out var validationParameters))
			{
				return validationParameters;
			}

			var configuration = OpenIdConfigurationManager.Instance.GetConfiguration(ConfigurationUrl(issuer));
			validationParameters = GenerateValidationParameters(configuration.SigningKeys, issuer);
			cachedValidationParameters.TryAdd(issuer, validationParameters);
			return validationParameters;
		}

		protected virtual Uri ConfigurationUrl(string issuer)
		{
			return OpenIdConfigurationManager.BuildConfigurationUrl(new Uri(issuer, UriKind.Absolute), true);
		}
	}
}
