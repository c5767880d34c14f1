/*
 * Supplies the Box OAuth settings with absolute authorization and token URLs and no base URL or
 * scope, and reports the BoxCom type. It keeps the default embedded-browser flow, so the code is
 * read from the navigated address.
 */
using System;
using SelsaRix.UploaderStorage;

namespace SelsaRix.OAuthForm.Models
{
    class BoxcomStorage : CloudStorage
    {
        #region Constructors

        public BoxcomStorage()
            : base()
        {
            Configuration = new OAuthConfiguration();
            // A full URL because BaseUrl is unset; for the same reason, GetTokenByCode posts to
            // the root of the token URL.
            Configuration.OAuthURL = "https://account.box.com/api/oauth2/authorize?response_type=code";
            Configuration.OAuthTokenUrl = "https://api.box.com/oauth2/token";
            Configuration.OAuthRedirect = "http://localhost";
            Configuration.AppID = "YOUR_BOX_CLIENT_ID";
            Configuration.AppSecret = "YOUR_BOX_CLIENT_SECRET";
        }

        #endregion

        #region Public Property

        public override EStorageType Type { get { return EStorageType.BoxCom; } }

        #endregion
    }
}
