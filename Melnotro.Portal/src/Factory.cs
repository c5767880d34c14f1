using System;
using System.Collections.Generic;
using System.Net.Http;
using Newtonsoft.Json.Linq;

namespace Melnotro.Portal
{
    /// <summary>
    /// Entry to the cloud portal's sign-in for programs that run without a user at hand (the
    /// component synchronizer).
    /// </summary>
    public class Factory
    {
        /// <param name="nonInteractive">True when no sign-in window may be shown, as for the synchronizer.</param>
        public Factory(bool nonInteractive)
        {
            NonInteractive = nonInteractive;
        }

        public bool NonInteractive { get; }

        /// <summary>
        /// Exchanges <paramref name="refreshToken"/> for an access token with an OAuth 2.0
        /// refresh_token grant at &lt;auth service&gt;/connect/token; for ITAR accounts
        /// (<paramref name="itarServiceUrl"/> given) the ITAR service issues the token. With
        /// <paramref name="isSecure"/> only an https service is used. False with the reason in
        /// <paramref name="error"/> when the exchange fails.
        /// </summary>
        public bool SynchronizerExchangeRefreshToAccessToken(string authServiceUrl, string itarServiceUrl, string refreshToken, bool isSecure, out string accessToken, out string error)
        {
            accessToken = null;
            error = null;
            try
            {
                var serviceUrl = string.IsNullOrEmpty(itarServiceUrl) ? authServiceUrl : itarServiceUrl;
                var tokenUri = new Uri(serviceUrl.TrimEnd('/') + "/connect/token");
                if (isSecure && tokenUri.Scheme != Uri.UriSchemeHttps)
                {
                    error = $"The authentication service '{serviceUrl}' is not a secure (https) address.";
                    return false;
                }

                using (var httpClient = new HttpClient())
                using (var content = new FormUrlEncodedContent(new Dictionary<string, string>
                {
                    ["grant_type"] = "refresh_token",
                    ["refresh_token"] = refreshToken
                }))
                using (var response = httpClient.PostAsync(tokenUri, content).Result)
                {
                    var text = response.Content.ReadAsStringAsync().Result;
                    if (!response.IsSuccessStatusCode)
                    {
                        error = $"Token exchange failed ({(int)response.StatusCode}): {text}";
                        return false;
                    }

                    accessToken = (string)JObject.Parse(text)["access_token"];
                    if (string.IsNullOrEmpty(accessToken))
                    {
                        error = "Token exchange returned no access token.";
                        return false;
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                error = ex.GetBaseException().Message;
                return false;
            }
        }
    }
}
