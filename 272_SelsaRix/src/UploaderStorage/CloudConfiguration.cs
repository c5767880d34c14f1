/*
 * Token data from a provider's token endpoint, plus the storage type and a computed expiry; the
 * fields carry the OAuth response's own key names, so the JSON is deserialized and serialized
 * directly.
 */
using System;

namespace SelsaRix.UploaderStorage
{
    public class CloudConfiguration
    {
        public EStorageType storage_type;
        public string access_token;
        public string refresh_token;
        public string token_type;
        public long expires_in;
        public string scope;

        public DateTime expires_at;

        public CloudConfiguration()
        {
        }
    }
}
