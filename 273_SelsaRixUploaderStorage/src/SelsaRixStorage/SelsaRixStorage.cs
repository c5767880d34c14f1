/*
 * Uploads files to SelsaRix cloud storage under a BOM id and returns a download link for them. The
 * constructor creates the web service client first, obtains an access token from it through
 * TryGetToken and hands that token to SelsaRixStorageAPI. SelsaRixStorageAPI then performs the
 * uploads and builds the links.
 */
using SelsaRix.InternalLogger;
using SelsaRix.GarmeTia;
using System;
using System.IO;

namespace SelsaRix.UploaderStorage.SelsaRixStorage
{
    public class SelsaRixStorage : IStorage
    {
        private readonly SelsaRixStorageAPI _storageApi;
        private readonly SelsaRixWebService _api;

        public EStorageType Type { get { return EStorageType.SelsaRixStorage; } }

        public SelsaRixStorage(string login, string password, string baseURL)
        {
            _api = new SelsaRixWebService(login, password, baseURL);
            // The token can be null when authorization fails, and the API client is created with
            // it anyway.
            string accessToken = TryGetToken(login, password, baseURL);
            _storageApi = new SelsaRixStorageAPI(baseURL, accessToken);
        }

        /// <summary>
        /// Returns a token, or null on failure. An APIUnauthorizedException triggers one
        /// re-authorization with the same credentials followed by GetToken(false), and any other
        /// exception is logged and swallowed. An empty login or base URL throws instead of
        /// returning null.
        /// </summary>
        private string TryGetToken(string login, string password, string baseUrl)
        {
            if (string.IsNullOrEmpty(login) || string.IsNullOrEmpty(baseUrl))
            {
                Log.Error("SelsaRixStorage.CheckConnection(). Credentials cannot be empty or null.");
                throw new NullReferenceException("SelsaRixStorage.CheckConnection(). Credentials cannot be empty or null");
            }

            try
            {
                return _api.GetToken(true);
            }
            catch (APIUnauthorizedException ex)
            {
                Log.Error("SelsaRixStorage.CheckConnection(). Failed to get token for account '{0}' and url '{1}' with the message: '{2}'. Trying to retry.", login, baseUrl, ex.Message);

                if (!_api.Autorize(login, password, baseUrl, null))
                {
                    Log.Error("SelsaRixStorage.CheckConnection(). Failed to authorize for account '{0}': ", login);
                    return null;
                }

                Log.Info("SelsaRixStorage.CheckConnection(). Managed to authorize as '{0}'. Attempting to reaquire access token", login);

                string accessToken = _api.GetToken(false);

                if (string.IsNullOrEmpty(accessToken))
                {
                    Log.Error("SelsaRixStorage.CheckConnection(). Failed to reaquire access token for account '{0}'", login);
                    return null;
                }

                return accessToken;
            }
            catch (Exception ex)
            {
                Log.Error("SelsaRixStorage.CheckConnection(). Error while getting token for account '{0}'. Message: '{1}'", login, ex.Message);
            }

            return null;
        }

        public void Dispose()
        {
        }

        public void SetReferences(System.Collections.Generic.IEnumerable<IStorageFile> references, System.Action<IStorageFile> updateReferenceProvider)
        {
        }

        public string Share(IStorageFile storageFile)
        {
            return storageFile.StorageId;
        }

        /// <summary>
        /// A null file returns null without touching storage. Otherwise the whole file is read into
        /// memory and uploaded under its BomId, with a display name from Utils.GetMappingValue. An
        /// exception from the upload propagates to the caller. The returned link depends only on
        /// the file name and BomId.
        /// </summary>
        public string Upload(IStorageFile storageFile, string remotePath)
        {
            if (storageFile == null)
            {
                return null;
            }

            string filePath = storageFile.FilePath;
            string fileName = Path.GetFileName(filePath);

            using (FileStream fileStream = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                using (BinaryReader reader = new BinaryReader(fileStream))
                {
                    // The stream length is cast to int because ReadBytes takes an int count.
                    byte[] content = reader.ReadBytes((int)fileStream.Length);
                    var uploadResult = _storageApi.UploadFile(content, fileName, storageFile.BomId, Utils.GetMappingValue(storageFile.BomId, Path.GetFileNameWithoutExtension(fileName)));
                }
            }

            return _storageApi.GetDownloadLink(fileName, storageFile.BomId);
        }
    }
}
