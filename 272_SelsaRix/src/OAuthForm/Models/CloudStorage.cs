/*
 * Defines the OAuth behaviour shared by the storage providers: each subclass fills a configuration
 * with endpoints and credentials and reports its type. The authorization address is built from
 * that configuration. A returned authorization code is exchanged for tokens with a form-encoded
 * POST to the token endpoint, and the JSON reply is deserialized into a CloudConfiguration.
 * Subclasses may override whether the embedded browser is used and how the token reply is parsed.
 */
using System;
using RestSharp;
using System.Net;
using SelsaRix.GarmeTia;
using SelsaRix.UploaderStorage;
using System.Web;

namespace SelsaRix.OAuthForm.Models
{
    public abstract class CloudStorage
    {
        #region Public Properties
        /// <summary>
        /// Program picks a provider by comparing command-line names with this value's enum name.
        /// </summary>
        public abstract EStorageType Type { get; }
        #endregion

        #region Public Methods

        /// <summary>
        /// Set by each subclass constructor; the members here read it without a null check.
        /// </summary>
        protected OAuthConfiguration Configuration { get; set; }
        /// <summary>
        /// True makes Program use the embedded browser window; false makes it use the local
        /// listener with the system browser.
        /// </summary>
        public virtual bool IsIESupported
        {
            get
            {
                return true;
            }
        }
        public virtual string OAuthRedirect 
        { 
            get
            {
                return Configuration.OAuthRedirect;
            }
        }
        /// <summary>
        /// Joins base URL, authorization path, client id and the URL-encoded redirect; the path
        /// must already hold a query string because the rest is joined with ampersands. A null
        /// BaseUrl formats as empty, so a full OAuthURL also works, and Scope is appended
        /// unencoded.
        /// </summary>
        public virtual string OAuthUrl
        {
            get
            {
                var result = string.Format("{0}{1}&client_id={2}&redirect_uri={3}", 
                    Configuration.BaseUrl, 
                    Configuration.OAuthURL,
                    Configuration.AppID,
                    HttpUtility.UrlEncode(Configuration.OAuthRedirect));
                if (!string.IsNullOrWhiteSpace(Configuration.Scope))
                {
                    result += string.Format("&scope={0}",
                        Configuration.Scope
                        );
                }
                return result;
            }
        }

        /// <summary>
        /// Throws when no token endpoint is configured or the code is blank, returns null for any
        /// non-200 reply or a null body, and otherwise returns the parsed tokens.
        /// </summary>
        public virtual CloudConfiguration GetTokenByCode(string oAuthCode)
        {
            if (string.IsNullOrWhiteSpace(Configuration.OAuthTokenUrl))
                throw new NotSupportedException(string.Format("CloudStorage GetToken is not supported for:'{0}'", Type));

            if (string.IsNullOrWhiteSpace(oAuthCode))
                throw new ArgumentNullException("oAuthCode can not be null or empty");

            // With a BaseUrl, the client targets it and posts to the token path; without one, the
            // token URL is the whole address and the request goes to "/", as for BoxCom.
            var host = string.IsNullOrWhiteSpace(Configuration.BaseUrl) ? Configuration.OAuthTokenUrl : Configuration.BaseUrl;
            var resource = string.IsNullOrWhiteSpace(Configuration.BaseUrl) ? "/" : Configuration.OAuthTokenUrl;
            var client = new RestClient(host);
            var request = new RestRequest(resource, Method.POST);

            request.AddHeader("Content-Type", "application/x-www-form-urlencoded");
            request.AddHeader("Accept", "application/json");
            request.AddParameter("grant_type", "authorization_code");
            request.AddParameter("code", oAuthCode);
            // Client id, secret and redirect are sent only when configured; OAuth expects the
            // redirect to match the one used for authorization.
            if (!string.IsNullOrWhiteSpace(Configuration.AppID))
            {
                request.AddParameter("client_id", Configuration.AppID);
            }
            if (!string.IsNullOrWhiteSpace(Configuration.AppSecret))
            {
                request.AddParameter("client_secret", Configuration.AppSecret);
            }
            if (!string.IsNullOrWhiteSpace(Configuration.OAuthRedirect))
            {
                request.AddParameter("redirect_uri", Configuration.OAuthRedirect);
            }
            // Adds TLS 1.2 to the process-wide set of allowed protocols without removing any
            // already enabled.
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
            IRestResponse response = client.Execute(request);
            if (HttpStatusCode.OK == response.StatusCode && response.Content != null)
            {
                var e = DeserializeGetTokenResponce(response.Content);
                // Only these two types get an absolute expiry, local time now plus expires_in
                // seconds, so an expires_in of 3600 gives one hour from now; other types keep the
                // default expires_at.
                if (Type == EStorageType.GoogleDrive || Type==EStorageType.OneDrive)
                    e.expires_at = DateTime.Now.AddSeconds(e.expires_in);
                return e;
            }
            return null;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Default deserialization to CloudConfiguration object
        /// </summary>
        /// <param name="responce"></param>
        /// <returns></returns>
        protected virtual CloudConfiguration DeserializeGetTokenResponce(string responce)
        {
            return Utils.DeserializeJSON<CloudConfiguration>(responce);
        }

        #endregion
    }
}
