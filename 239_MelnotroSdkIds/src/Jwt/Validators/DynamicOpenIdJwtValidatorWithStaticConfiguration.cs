/*
 * Keeps the base class's issuer allow-list and per-issuer cache, but reads every issuer's keys
 * from one discovery URL built from unifiedLoginRootUrl, keeping its scheme.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.Sdk.Ids.Jwt.Validators
{
	public sealed class DynamicOpenIdJwtValidatorWithStaticConfiguration : DynamicOpenIdJwtValidator
	{
		private readonly Uri configurationUrl;

		public DynamicOpenIdJwtValidatorWithStaticConfiguration(IEnumerable<string> validIssuers, Uri unifiedLoginRootUrl) : base(validIssuers)
		{
			configurationUrl = OpenIdConfigurationManager.BuildConfigurationUrl(unifiedLoginRootUrl, false);
		}

		protected override Uri ConfigurationUrl(string issuer)
		{
			return configurationUrl;
		}
	}
}
