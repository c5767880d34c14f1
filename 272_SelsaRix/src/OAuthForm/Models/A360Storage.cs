/*
 * Supplies the A360 provider's OAuth settings: a base URL with relative authorization and token
 * paths, a fixed local redirect on port 8888, and a read/write scope. It reports the A360 type and
 * opts out of the embedded browser, so Program uses the listener form.
 */
using System;
using SelsaRix.OAuthForm.Models;
using SelsaRix.UploaderStorage;

namespace SelsaRix.OAuthForm.Models
{
    class A360Storage : CloudStorage
    {
        #region Constructors

        public A360Storage()
            : base()
        {
            Configuration = new OAuthConfiguration();
            Configuration.BaseUrl = "https://developer.api.autodesk.com";
            // Stored already percent-encoded because OAuthUrl appends Scope unchanged.
            Configuration.Scope = "data%3Aread%20data%3Awrite";
            Configuration.OAuthURL = "/authentication/v1/authorize?response_type=code";
            Configuration.OAuthTokenUrl = "/authentication/v1/gettoken";
            // HttpListenerForm listens on this address, so this port must be free when the form
            // starts.
            Configuration.OAuthRedirect = "http://localhost:8888/SelsaRix";
            Configuration.AppID = "YOUR_A360_CLIENT_ID";
            Configuration.AppSecret = "YOUR_A360_CLIENT_SECRET";
        }

        #endregion

        #region Public Methods
        public override bool IsIESupported
        {
            get
            {
                return false;
            }
        }
        public override EStorageType Type { get { return EStorageType.A360; } }

        #endregion
    }
}
