/*
 * Checks how IStorageHelper.CreateStorage picks a storage class from the storage type and builds
 * it from a queue's configuration. The configuration carries the cloud settings as a
 * CloudConfiguration serialized to JSON and then Base64-encoded, so the tests build the token the
 * same way. Without a token, creation must throw.
 */
using System;
using SelsaRix.GarmeTia;
using SelsaRix.UploaderStorage;
using SelsaRix.UploaderWcfServiceLibrary;
using Xunit;
using UploadConfiguration = SelsaRix.UploaderWcfServiceLibrary.Db.UploadConfiguration;

namespace Melnotro.Tests.SelsaRixUploader
{
    /// <summary>The storage a queue uploads to, chosen by its storage type (IStorageHelper).</summary>
    public class StorageSelectionTests
    {
        /// <summary>
        /// The StorageToken is Utils.ToJSON of a CloudConfiguration passed through
        /// Utils.Base64Encode, the form CreateStorage decodes.
        /// </summary>
        private static UploadConfiguration Configuration(EStorageType type) => new UploadConfiguration
        {
            SelsaRixUrl = "http://localhost/api",
            SelsaRixLogin = "me",
            StorageToken = Utils.Base64Encode(Utils.ToJSON(new CloudConfiguration { storage_type = type, access_token = "token" })),
        };

        [Theory]
        [InlineData(EStorageType.Dropbox, typeof(DropboxStorage))]
        [InlineData(EStorageType.Onshape, typeof(OnshapeStorage))]
        [InlineData(EStorageType.OnshapeDemoC, typeof(OnshapeStorage))]
        public void CloudStorageIsBuiltFromTheDecodedCloudConfiguration(EStorageType type, Type expected)
        {
            // OnshapeDemoC maps to the same OnshapeStorage class as Onshape, yet Type must still
            // report the requested value. The storage therefore keeps the type it was created
            // with.
            var storage = IStorageHelper.CreateStorage(type, Configuration(type), "bom-1");

            Assert.IsType(expected, storage);
            Assert.Equal(type, storage.Type);
        }

        [Fact]
        public void CloudStorageWithoutCloudConfigurationIsRefused()
        {
            var configuration = Configuration(EStorageType.Dropbox);
            configuration.StorageToken = null;

            // A null token leaves no cloud configuration to decode, which CreateStorage reports as
            // ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => IStorageHelper.CreateStorage(EStorageType.Dropbox, configuration, "bom-1"));
        }
    }
}
