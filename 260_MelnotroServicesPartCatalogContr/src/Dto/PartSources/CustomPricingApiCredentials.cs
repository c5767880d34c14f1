/*
 * Holds the credentials for a custom pricing API. The credential type, client id and user name are
 * inherited from CustomPricingApiCredentialsPublicInfo, and the secret, password and API key are
 * added here. Validate checks only the fields that the chosen CredentialsType needs. It returns
 * one ValidationResult per missing field, with that field named as the result's member, and
 * ignores the fields of other types.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartSources
{
    public class CustomPricingApiCredentials : CustomPricingApiCredentialsPublicInfo, IValidatableObject
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        public string? ClientSecret { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        public string? Password { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        public string? ApiKey { get; set; }

        /// <summary>
        /// Checks only the fields needed by the chosen credential type. Undefined stops with a single
        /// error.
        /// </summary>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            if (CredentialsType == CustomPricingApiCredentialType.Undefined)
            {
                yield return new ValidationResult(
                    "Unknown CredentialsType.",
                    new[] { nameof(CredentialsType) });

                yield break;
            }

            // The ApiKey type needs the API key and nothing else.
            if (CredentialsType == CustomPricingApiCredentialType.ApiKey)
            {
                if (string.IsNullOrEmpty(ApiKey))
                {
                    yield return GetEmptyFieldValidationResult(nameof(ApiKey));

                    yield break;
                }
            }
            else if (CredentialsType == CustomPricingApiCredentialType.ClientSecret)
            {
                // The ClientSecret type checks ClientId and ClientSecret separately, so an empty
                // ClientId together with an empty ClientSecret yields two results.
                if (string.IsNullOrEmpty(ClientId))
                {
                    yield return GetEmptyFieldValidationResult(nameof(ClientId));
                }

                if (string.IsNullOrEmpty(ClientSecret))
                {
                    yield return GetEmptyFieldValidationResult(nameof(ClientSecret));
                }

                yield break;
            }
            else if (CredentialsType == CustomPricingApiCredentialType.UserPass)
            {
                // The UserPass type checks UserName and Password in the same way. Any other enum
                // value matches no branch and yields no results.
                if (string.IsNullOrEmpty(UserName))
                {
                    yield return GetEmptyFieldValidationResult(nameof(UserName));
                }

                if (string.IsNullOrEmpty(Password))
                {
                    yield return GetEmptyFieldValidationResult(nameof(Password));
                }
            }
        }

        /// <summary>
        /// For example, the ApiKey type with no key gives the message "ApiKey is empty for
        /// CredentialsType=ApiKey." with ApiKey as the member name.
        /// </summary>
        private ValidationResult GetEmptyFieldValidationResult(string fieldName)
        {
            return new ValidationResult(
                $"{fieldName} is empty for {nameof(CredentialsType)}={CredentialsType}.",
                new[] { fieldName });
        }
    }
}
