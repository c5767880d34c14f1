/*
 * Validates tokens against one identity endpoint fixed at construction, and optionally pins the
 * issuer as well. Parameters are built on first use and kept in one field for the validator's
 * lifetime, and the token argument is ignored. Volatile read and write publish the built object to
 * other threads without locking. Racing first calls may each fetch and build, and the last write
 * stays.
 */
using System;
using System.IdentityModel.Tokens.Jwt;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.IdentityModel.Tokens;

namespace Melnotro.Sdk.Ids.Jwt.Validators
{
	internal sealed class StaticOpenIdJwtValidator : BaseJwtValidator
	{
		private readonly Uri configurationUrl;
		private readonly string issuer;
		private TokenValidationParameters cachedValidationParameters;

		/// <summary>
		/// With the default forceHttps, an http endpoint is rewritten to https on the default port.
		/// A null issuer turns off the issuer check.
		/// </summary>
		public StaticOpenIdJwtValidator(Uri identityEndpoint, string issuer = null, bool forceHttps = true)
		{
			this.issuer = issuer;
			configurationUrl = OpenIdConfigurationManager.BuildConfigurationUrl(identityEndpoint, forceHttps);
		}
		
		protected override async Task<TokenValidationParameters> GetValidationParametersAsync(JwtSecurityToken token)
		{
			var localValidationParams = Volatile.Read(ref cachedValidationParameters);
			if (localValidationParams != null)
			{
				return localValidationParams;
			}
			

			var configuration = await OpenIdConfigurationManager.Instance.GetConfigurationAsync(configurationUrl).ConfigureAwait(false);
			localValidationParams = GenerateValidationParameters(configuration.SigningKeys, issuer);

			Volatile.Write(ref cachedValidationParameters,localValidationParams );

			return localValidationParams;
		}

		protected override TokenValidationParameters GetValidationParameters(JwtSecurityToken token)
		{
			
			var localValidationParams = Volatile.Read(ref cachedValidationParameters);
			if (localValidationParams != null)
			{
				return localValidationParams;
			}
			

			var configuration = OpenIdConfigurationManager.Instance.GetConfiguration(configurationUrl);
			localValidationParams =  GenerateValidationParameters(configuration.SigningKeys, issuer);
			Volatile.Write(ref cachedValidationParameters, localValidationParams);
			
			return localValidationParams;
		}
	}
}
