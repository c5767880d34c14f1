/*
 * Holds one provider's OAuth endpoints, client credentials, redirect address and scope, set in
 * code or deserialized from JSON, and read by CloudStorage to build the authorization URL and the
 * token request.
 */
namespace SelsaRix.OAuthForm.Models
{
    public class OAuthConfiguration
    {
        public OAuthConfiguration()
        {
        }

        #region Public Properties

        public string BaseUrl { get; set; }
        public string AppID { get; set; }
        public string AppSecret { get; set; }
        public string OAuthURL { get; set; }
        public string OAuthRedirect { get; set; }
        public string OAuthTokenUrl { get; set; }
        public string Scope { get; set; }

        #endregion
    }
}
