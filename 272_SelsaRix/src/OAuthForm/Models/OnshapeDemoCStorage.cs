/*
 * Reuses the Onshape provider's behaviour, including opting out of the embedded browser, but
 * replaces its settings with a separate embedded Base64 JSON configuration and reports the
 * OnshapeDemoC type.
 */
using System;
using SelsaRix.UploaderStorage;

namespace SelsaRix.OAuthForm.Models
{
    public class OnshapeDemoCStorage : OnshapeStorage
    {
        #region Constructors

        public OnshapeDemoCStorage()
            : base()
        {
            // Overwrites the configuration the base constructor already loaded.
            Configuration = SelsaRix.GarmeTia.Utils.DeserializeJSON<OAuthConfiguration>(SelsaRix.GarmeTia.Utils.Base64Decode("BASE64_ONSHAPE_DEMO_C_OAUTH_CONFIGURATION"));
        }

        #endregion

        #region Public Methods

        public override EStorageType Type { get { return EStorageType.OnshapeDemoC; } }

        #endregion
    }
}
