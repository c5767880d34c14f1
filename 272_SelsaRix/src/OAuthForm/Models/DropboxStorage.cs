/*
 * Loads the Dropbox OAuth settings from an embedded Base64 JSON string, reports the Dropbox type,
 * and opts out of the embedded browser so the listener form handles the redirect.
 */
using System;

using SelsaRix.GarmeTia;
using SelsaRix.UploaderStorage;

namespace SelsaRix.OAuthForm.Models
{
    public class DropboxStorage : CloudStorage
    {
        public DropboxStorage()
            : base()
        {
            // CloudStorage members read Configuration without checks, so this string must decode
            // to a valid object.
            Configuration = SelsaRix.GarmeTia.Utils.DeserializeJSON<OAuthConfiguration>(Utils.Base64Decode("BASE64_DROPBOX_OAUTH_CONFIGURATION"));
        }

        public override bool IsIESupported
        {
            get
            {
                return false;
            }
        }
        public override EStorageType Type
        {
            get { return EStorageType.Dropbox; }
        }


    }
}
