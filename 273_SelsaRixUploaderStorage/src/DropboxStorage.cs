/*
 * Uploads a local file to Dropbox at '/<name>' or '/<projectName>/<name>', overwriting any file
 * already at that path, and returns that path. Upload uses a single request for files up to
 * ChunkSize and an upload session otherwise, and it blocks on the async helpers with Wait. Share
 * reuses the first shared link listed for StorageId and creates a public link only when none
 * exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.IO;

using Dropbox.Api;
using Dropbox.Api.Files;
using Dropbox.Api.Sharing;

namespace SelsaRix.UploaderStorage
{
    public class DropboxStorage : IStorage
    {
        #region Private
        /// <summary>
        /// 4 MiB is both the single-request limit and the session chunk size; a file of exactly
        /// 4194304 bytes still goes up in one request.
        /// </summary>
        const int ChunkSize = 4 * 1024 * 1024;
        DropboxClient _client;
        #endregion

        /// <summary>
        /// Provider type
        /// </summary>
        public EStorageType Type
        {
            get { return EStorageType.Dropbox; }
        }

        public DropboxStorage(CloudConfiguration config)
        {
            _client = new DropboxClient(config.access_token);
        }

        public void Dispose()
        {
            if (_client != null)
            {
                _client.Dispose();
            }
        }

        public string Upload(IStorageFile sFile, string projectName)
        {
            string filePath = sFile.FilePath;
            string remotePath;
            // A null, empty or blank project name puts the file at the Dropbox root.
            if (string.IsNullOrWhiteSpace(projectName))
            {
                remotePath = string.Format("/{0}", Path.GetFileName(filePath));
            }
            else
            {
                remotePath = string.Format("/{0}/{1}", projectName, Path.GetFileName(filePath));
            }

            using (FileStream fileStream = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                if (fileStream.Length <= ChunkSize)
                {
                    UploadSmallFile(remotePath, fileStream).Wait();
                }
                else
                {
                    UploadBigFile(remotePath, fileStream).Wait();
                }
            }

            return remotePath;
        }
        public void SetReferences(IEnumerable<IStorageFile> references, Action<IStorageFile> updateReferenceProvider)
        {
        }

        private async Task UploadSmallFile(string remotePath, FileStream stream)
        {
            // Autorename is off and the mode is overwrite, so the file at remotePath is replaced
            // rather than kept beside a renamed copy.
            await _client.Files.UploadAsync(remotePath, WriteMode.Overwrite.Instance, false, null, false, stream);
        }
        /// <summary>
        /// Only called for files longer than ChunkSize, so the first chunk only starts the session
        /// and a later chunk reaches the finish branch. For a 10 MiB file, 4 MiB starts the
        /// session, the next 4 MiB is appended at offset 4 MiB, and the last 2 MiB at offset 8 MiB
        /// finishes it.
        /// </summary>
        private async Task UploadBigFile(string remotePath, FileStream stream)
        {
            byte[] buffer = new byte[ChunkSize];
            ulong bytesSent = 0;
            string sessionId = null;
            while (true)
            {
                int bytesRead = stream.Read(buffer, 0, ChunkSize);
                // The MemoryStream covers only bytesRead bytes of the shared buffer, so a short
                // last chunk sends no stale bytes from the previous read.
                using (MemoryStream memStream = new MemoryStream(buffer, 0, bytesRead))
                {
                    if (bytesSent == 0)
                    {
                        sessionId = (await _client.Files.UploadSessionStartAsync(false, memStream)).SessionId;
                    }
                    else
                    {
                        UploadSessionCursor cursor = new UploadSessionCursor(sessionId, bytesSent);
                        // The chunk is appended while the bytes sent plus this chunk are still
                        // short of the file length; the chunk that reaches the length finishes the
                        // session and commits it to remotePath.
                        if ((ulong)((long)bytesSent + bytesRead) < (ulong)stream.Length)
                        {
                            await _client.Files.UploadSessionAppendV2Async(cursor, false, memStream);
                        }
                        else
                        {
                            await _client.Files.UploadSessionFinishAsync(cursor, new CommitInfo(remotePath, WriteMode.Overwrite.Instance, false), memStream);
                            break;
                        }
                    }

                    bytesSent += (ulong)bytesRead;
                }
            }
        }
        public string Share(IStorageFile sFile)
        {
            string path = sFile.StorageId;
            string pageToken = null;
            // Only the first page of links is read, because no cursor is passed, and the
            // direct-only flag is set for this path.
            ListSharedLinksResult links = _client.Sharing.ListSharedLinksAsync(path, pageToken, true).Result;
            if (links.Links.Count() == 0)
            {
                SharedLinkSettings settings = new SharedLinkSettings(new RequestedVisibility().AsPublic, null, null);
                return _client.Sharing.CreateSharedLinkWithSettingsAsync(path, settings).Result.Url;
            }

            return links.Links[0].Url;
        }
    }
}
