/*
 * Uploads local files into a per-project folder under the OneDrive app root and returns the
 * uploaded item's web URL. Upload strips the project name down to its base name and resolves the
 * folder through GetProjectFolder. It then sends the file in one request when it is smaller than
 * ChunkSize, or through a chunked upload session otherwise. Folder lookups go through _itemHash, a
 * bounded cache on this instance that holds both the app root, under the key "root", and the
 * project folders keyed by name. Repeated uploads to the same project therefore skip the listing
 * and creation calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SelsaRix.UploaderStorage.OneDrive;
using SelsaRix.UploaderStorage.OneDrive.Models;
using SelsaRix.InternalLogger;
using System.Security.Policy;

namespace SelsaRix.UploaderStorage
{
    public class OneDriveStorage : IStorage
    {
        /// <summary>
        /// 2 MB (2,097,152 bytes). This is both the size at which uploads switch to a chunked
        /// session and the buffer size for each chunk.
        /// </summary>
        private const int ChunkSize = 1024 * 1024 * 2; 
        private readonly OneDriveAPI _api;
        /// <summary>
        /// Holds at most 10 entries. Once full, the earliest added key is evicted, so a folder or
        /// the root may be fetched from the API again.
        /// </summary>
        private QueueDictionary<String, OneDriveItem> _itemHash = new QueueDictionary<string, OneDriveItem>(10);

        public EStorageType Type { get { return EStorageType.OneDrive; } }

        public OneDriveStorage(CloudConfiguration config)
        {
            _api = new OneDriveAPI(config.access_token);
        }

        public void Dispose()
        {
        }

        public string Share(IStorageFile sFile)
        {
            return sFile.StorageId; // It seems random IDs are great enough to share the file without explicit sharing
        }

        public string Upload(IStorageFile sFile, string projectName)
        {
            if (string.IsNullOrWhiteSpace(projectName))
            {
                Log.Error("OneDriveStorage.Upload(). projectName is empty:'{0}'", projectName);
                throw new ArgumentNullException("projectName cannot be null");
            }

            // Directory and extension are dropped, so "C:\x\Bracket.asm" and "Bracket" share the
            // folder "Bracket".
            projectName = Path.GetFileNameWithoutExtension(projectName);
            var pFolder = GetProjectFolder(projectName);
            OneDriveItem item = null;
            string filePath = sFile.FilePath;
            string fName = Path.GetFileName(filePath);
            using (var stream = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                // A file of exactly 2,097,152 bytes already takes the chunked path, while one byte
                // less goes in a single request.
                if (stream.Length >= ChunkSize) 
                    item = UploadBigFile(pFolder.Id, fName, stream);
                else
                    item = UploadSmallFile (pFolder.Id, fName, stream);
            }
            if (item != null) 
                return item.WebUrl;
            else
                return null;
        }

        /// <summary>
        /// Returns the folder named projectName directly under the app root, creating it when the
        /// listing has no folder with that exact, case-sensitive name. A file item with the same
        /// name does not count as a match.
        /// </summary>
        private OneDriveItem GetProjectFolder(string projectName)
        {
            OneDriveItem folder = null;
            
            // If we have it in cache - returns it
            if (_itemHash.TryGetValue(projectName, out folder))
            {
                Log.Trace("OneDriveStorage.GetProjectFolder(). Project folder has been found in hash. project:'{0}'. name:'{1}'. id:'{2}'", projectName, folder.Name, folder.Id);
                return folder;
            }
            OneDriveItem root = null;
            // The root shares the cache with project names under the literal key "root".
            if (!_itemHash.TryGetValue("root", out root))
            {
                root = _api.GetAppRootFolder();
                _itemHash.Add("root", root);
            }

            Log.Debug("OneDriveStorage.GetProjectFolder(). APP folder extracted. project:'{0}'. name:'{1}'. id:'{2}'", projectName, root.Name, root.Id);

            var items = _api.GetItems(root.Id, projectName);
            if (items != null)
                folder = items.FirstOrDefault(i => i.Folder != null && i.Name.Equals(projectName));
            if (folder == null)
            {
                folder = _api.CreateFolder(root.Id, projectName);
                Log.Debug("OneDriveStorage.GetProjectFolder(). New folder created. project:'{0}'. name:'{1}'. id:'{2}'", projectName, folder.Name, folder.Id);
            }
            Log.Debug("OneDriveStorage.GetProjectFolder(). Project folder has been extracted. project:'{0}'. name:'{1}'. id:'{2}'", projectName, folder.Name, folder.Id);
            
            // Keep in cache
            _itemHash.Add(projectName, folder);
            return folder;
        }

        /// <summary>
        /// Copies the whole remaining stream into memory and sends it as one upload request into
        /// the folder rootId.
        /// </summary>
        private OneDriveItem UploadSmallFile(string rootId, string fileName, FileStream fileStream)
        {
            using (var ms = new MemoryStream())
            {
                fileStream.CopyTo(ms);
                return _api.UploadFile(rootId, fileName, ms.ToArray());
            }
        }

        /// <summary>
        /// Sends the file to one upload session in sequential pieces of at most ChunkSize bytes,
        /// each tagged with the number of bytes sent before it. A 5,242,880-byte file goes as
        /// 2,097,152 bytes at offset 0, 2,097,152 bytes at 2,097,152 and 1,048,576 bytes at
        /// 4,194,304. The loop ends when UploadChunk returns an item or when the stream is
        /// exhausted.
        /// </summary>
        private OneDriveItem UploadBigFile(string rootId, string fileName, FileStream stream)
        {
            byte[] chunk = new byte[ChunkSize];
            long fileSize = stream.Length;

            OneDriveUploadSession session = _api.CreateUploadSession(rootId, fileName);
            if (session == null || string.IsNullOrWhiteSpace(session.UploadUrl))
            {
                Log.Error("OneDrive UploadSession initialization exception. fileName:'{0}'. rootId:'{1}'", fileName, rootId);
                throw new OneDriveAPIException("OneDrive UploadSession initialization exception");
            }

            long bCount = 0;
            long totalCount = 0;
            OneDriveItem responseItem = null;
            while (responseItem == null) // doesn't matter since we should end the loop when stored size == file size
            {
                bCount = stream.Read(chunk, 0, chunk.Length);
                if (0 >= bCount) 
                    break; // stream has been read
                // A short read is copied into a trimmed array so that exactly bCount bytes are
                // sent.
                if (bCount != chunk.Length) // Correction for the last chunk
                {
                    byte[] array = new byte[bCount];
                    Array.Copy(chunk, array, bCount);
                    chunk = array;
                }
                responseItem = _api.UploadChunk(session.UploadUrl, chunk, totalCount, fileSize);
                // The offset advances only after the call because each chunk is sent with the
                // offset at which it starts.
                totalCount += bCount;
            }
            return responseItem;
        }

        public void SetReferences(IEnumerable<IStorageFile> references, Action<IStorageFile> updateReferenceProvider)
        {
        }
    }
}
