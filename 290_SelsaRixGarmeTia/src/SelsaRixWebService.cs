using System;
using System.Collections.Generic;
using System.Net;
using RestSharp;
using SelsaRix.ConfigurationStore.Models;
using SelsaRix.GarmeTia.Models;
using SelsaRix.GarmeTia.Models.User;
using SelsaRix.GarmeTia.Properties;
using SelsaRix.InternalLogger;

namespace SelsaRix.GarmeTia
{
    /// <summary>
    /// The client of the SelsaRix web API: it signs in with login and password (or a token kept by
    /// <see cref="Utils.SaveTokenInTemp"/>), keeps the access token and calls the API's endpoints
    /// (the paths are the Resources API_v1_* strings, relative to the API url).
    /// Declared here with the members that 290 and 273 call.
    /// </summary>
    public partial class SelsaRixWebService
    {
        private string _password;
        private string _baseUrl;
        private DateTime _expiresAt;

        public SelsaRixWebService(string login, string password, string baseUrl)
        {
            Login = login;
            _password = password;
            _baseUrl = baseUrl;
        }

        public SelsaRixWebService(ConfigurationModel configuration)
            : this(configuration.UserLogin, configuration.UserPassword, configuration.UrlApi)
        {
        }

        public string Login { get; private set; }
        public string Token { get; private set; }
        public string RefreshToken { get; private set; }

        /// <summary>
        /// The access token. Without <paramref name="isForceLogin"/> a valid token in hand or kept for
        /// the login is taken; otherwise (or when there is none) a new one is asked for with login
        /// and password. Returns null when the API refuses.
        /// </summary>
        public string GetToken(bool isForceLogin)
        {
            if (!isForceLogin)
            {
                if (!string.IsNullOrEmpty(Token) && IsTokenValid())
                    return Token;
                var kept = Utils.GetTokenFromMem(Login);
                if (kept != null)
                {
                    SetTokenData(kept.Item1, kept.Item2, kept.Item3);
                    if (IsTokenValid())
                        return Token;
                }
            }
            if (string.IsNullOrEmpty(Login) || string.IsNullOrEmpty(_password))
                return null;
            var request = new RestRequest(Resources.API_v1_Token_EndPoint, Method.POST);
            request.AddJsonBody(new CredentialsRequest { Login = Login, Password = _password });
            return ReadToken(Execute(request)) ? Token : null;
        }

        public bool IsTokenValid()
        {
            return !string.IsNullOrEmpty(Token) && DateTime.Now < _expiresAt;
        }

        public void SetTokenData(string accessToken, DateTime expiresAt, string refreshToken)
        {
            Token = accessToken;
            _expiresAt = expiresAt;
            RefreshToken = refreshToken;
        }

        /// <summary>Asks the API at <paramref name="url"/> for a new token with the refresh token.</summary>
        public bool RefreshAccessToken(string url)
        {
            if (string.IsNullOrEmpty(RefreshToken))
                return false;
            if (!string.IsNullOrEmpty(url))
                _baseUrl = url;
            var request = new RestRequest(Resources.API_v1_Renew_Token_EndPoint, Method.POST);
            request.AddJsonBody(new Dictionary<string, string> { { "refresh_token", RefreshToken } });
            return ReadToken(Execute(request));
        }

        /// <summary>
        /// Signs in with the given login, password and API url; <paramref name="pluginInfo"/>
        /// (the add-in's name and version) goes with the request as the user agent.
        /// </summary>
        public bool Autorize(string login, string password, string baseUrl, string pluginInfo)
        {
            Login = login;
            _password = password;
            _baseUrl = baseUrl;
            var request = new RestRequest(Resources.API_v1_Token_EndPoint, Method.POST);
            if (!string.IsNullOrEmpty(pluginInfo))
                request.AddHeader("User-Agent", pluginInfo);
            request.AddJsonBody(new CredentialsRequest { Login = login, Password = password });
            return ReadToken(Execute(request));
        }

        /// <summary>First step of a multi-factor sign-in at the login service <paramref name="authUrl"/>.</summary>
        public SessionTokenInfo Authenticate(string login, string password, string authUrl)
        {
            var client = new RestClient(authUrl);
            var request = new RestRequest("/api/v1/authn", Method.POST);
            request.AddJsonBody(new CredentialsRequest { Login = login, Password = password });
            var response = client.Execute(request);
            if (response.StatusCode != HttpStatusCode.OK || string.IsNullOrEmpty(response.Content))
            {
                Log.Warn("SelsaRixWebService.Authenticate(). status:'{0}'", response.StatusCode);
                return null;
            }
            return Utils.DeserializeJSON<SessionTokenInfo>(response.Content);
        }

        public Profile GetUserProfileInfo()
        {
            var response = ExecuteAuthorized(new RestRequest(Resources.API_v1_UserProfile_EndPoint, Method.GET));
            return Utils.DeserializeJSON<Profile>(response.Content);
        }

        public IdentityProvider RetrieveIdentityProviderInfo(string companyId)
        {
            var request = new RestRequest(Resources.API_v1_IdentityProvider_EndPoint, Method.GET);
            request.AddQueryParameter("companyId", companyId);
            var response = Execute(request);
            return response.StatusCode == HttpStatusCode.OK ? Utils.DeserializeJSON<IdentityProvider>(response.Content) : null;
        }

        /// <summary>True when the API url answers at all.</summary>
        public bool CheckConnection()
        {
            if (!Utils.CheckHTTPURL(_baseUrl) && !Utils.CheckHTTPSURL(_baseUrl))
                return false;
            var response = Execute(new RestRequest("/", Method.GET));
            return response.ResponseStatus == ResponseStatus.Completed;
        }

        public void ImportPartCatalogThumbnails(string id, Dictionary<string, byte[]> images)
        {
            ImportThumbnails(Resources.API_v1_ImportPartCatalog_EndPoint, id, images);
        }

        public void ImportBOMThumbnails(string id, IDictionary<string, byte[]> images)
        {
            ImportThumbnails(Resources.API_v1_ImportBOM_EndPoint, id, images);
        }

        public void ImportCustomObjectThumbnails(string id, Dictionary<string, byte[]> images)
        {
            ImportThumbnails(Resources.API_v1_ImportCustomObject, id, images);
        }

        private void ImportThumbnails(string endPoint, string id, IDictionary<string, byte[]> images)
        {
            var request = new RestRequest(endPoint.TrimEnd('/') + "/" + id + "/thumbnails", Method.POST);
            foreach (var image in images)
                request.AddFile("files", image.Value, image.Key);
            ExecuteAuthorized(request);
        }

        private IRestResponse Execute(IRestRequest request)
        {
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
            return new RestClient(_baseUrl).Execute(request);
        }

        /// <summary>Sends with the access token; a 401 raises <see cref="APIUnauthorizedException"/>.</summary>
        private IRestResponse ExecuteAuthorized(IRestRequest request)
        {
            var token = GetToken(false);
            if (!string.IsNullOrEmpty(token))
                request.AddHeader("Authorization", "Bearer " + token);
            var response = Execute(request);
            if (response.StatusCode == HttpStatusCode.Unauthorized)
                throw new APIUnauthorizedException("Unauthorized: {0}", request.Resource);
            if ((int)response.StatusCode >= 400 || response.ResponseStatus != ResponseStatus.Completed)
                throw new APIException(string.Format("{0} {1}: {2}", request.Method, request.Resource, response.StatusCode));
            return response;
        }

        /// <summary>Takes the token of a token response and keeps it for the login.</summary>
        private bool ReadToken(IRestResponse response)
        {
            if (response.StatusCode != HttpStatusCode.OK || string.IsNullOrEmpty(response.Content))
            {
                Log.Warn("SelsaRixWebService. token request failed. status:'{0}'", response.StatusCode);
                return false;
            }
            var info = Utils.DeserializeJSON<AccessTokenInfo>(response.Content);
            if (string.IsNullOrEmpty(info.access_token))
                return false;
            SetTokenData(info.access_token, DateTime.Now.AddSeconds(info.expires_in), info.refresh_token);
            Utils.SaveTokenInTemp(Login, Token, _expiresAt, RefreshToken);
            return true;
        }
    }
}
