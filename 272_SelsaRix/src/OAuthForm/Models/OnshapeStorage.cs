/*
 * Loads the Onshape OAuth settings from an embedded Base64 JSON string, reports the Onshape type,
 * and opts out of the embedded browser so the listener form receives the redirect. The
 * OnshapeDemoC variant derives from it.
 */
using SelsaRix.UploaderStorage;

namespace SelsaRix.OAuthForm.Models
{
    public class OnshapeStorage : CloudStorage
    {
        #region Constructors

        public OnshapeStorage()
            : base()
        {
            Configuration = SelsaRix.GarmeTia.Utils.DeserializeJSON<OAuthConfiguration>(SelsaRix.GarmeTia.Utils.Base64Decode("BASE64_ONSHAPE_OAUTH_CONFIGURATION"));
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
        public override EStorageType Type { get { return EStorageType.Onshape; } }

        #endregion
    }
}
