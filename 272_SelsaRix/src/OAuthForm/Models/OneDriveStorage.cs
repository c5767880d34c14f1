/*
 * Loads the OneDrive OAuth settings from an embedded Base64 JSON string, reports the OneDrive
 * type, and opts out of the embedded browser; CloudStorage gives its token reply an absolute
 * expiry.
 */
using System;
using SelsaRix.GarmeTia;
using SelsaRix.UploaderStorage;

namespace SelsaRix.OAuthForm.Models
{
    class OneDriveStorage : CloudStorage
    {
        public OneDriveStorage()
            : base()
        {
            Configuration = Utils.DeserializeJSON<OAuthConfiguration>(Utils.Base64Decode("BASE64_ONEDRIVE_OAUTH_CONFIGURATION"));
        }
        public override EStorageType Type { get { return EStorageType.OneDrive; } }
        public override bool IsIESupported
        {
            get
            {
                return false;
            }
        }

    }
}
