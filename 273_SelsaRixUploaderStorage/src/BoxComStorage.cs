/*
 * Uploads a local file to Box under a SelsaRix folder and a subfolder named by remotePath, and
 * returns the Box file id. GetOrCreateFolder resolves each folder level and caches results in
 * _itemHash by parent id and name, so only the first upload to a path lists or creates folders. An
 * existing file with the same name in the target folder gets a new version; otherwise a new file
 * is created. Files up to ChunkSize are sent whole, while larger files are sent part by part
 * through an upload session and then committed with a SHA-1 digest of the whole file.
 */
using SelsaRix.UploaderStorage.BoxCom;
using SelsaRix.GarmeTia;
using SelsaRix.InternalLogger;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Linq;

namespace SelsaRix.UploaderStorage
{
    /// <summary>
    /// Stores uploads under /SelsaRix/&lt;remotePath&gt; on Box. Files of 20 MiB or less go up in
    /// one request; larger ones go through an upload session.
    /// </summary>
    public class BoxComStorage : IStorage
    {
        #region Private

        /// <summary>
        /// A file of exactly 20971520 bytes is still sent in one request, while one of 20971521
        /// bytes takes the session path.
        /// </summary>
        private const long ChunkSize = 20971520;
        private QueueDictionary<string, BoxComItem> _itemHash;
        #endregion

        private readonly BoxComAPI _api;

        /// <summary>
        /// Provider type
        /// </summary>
        public EStorageType Type
        {
            get { return EStorageType.BoxCom; }
        }

        public BoxComStorage(CloudConfiguration config)
        {
            _api = new BoxComAPI(config.access_token);
            _itemHash = new QueueDictionary<string, BoxComItem>(10);
        }

        public void Dispose()
        {
        }
        public string Share(IStorageFile sFile)
        {
            // Only formats a URL from StorageId; it makes no API call and does not check that the
            // id exists.
            return string.Format("https://app.box.com/file/{0}", sFile.StorageId);
        }
        public string Upload(IStorageFile sFile, string remotePath)
        {
            string filePath = sFile.FilePath;
            // "0" is passed as the parent Id of the top-level "SelsaRix" folder, which is created
            // on first use.
            BoxComItem root = GetOrCreateFolder("0", "SelsaRix");
            BoxComItem folder = GetOrCreateFolder(root.Id, remotePath);
            Log.Debug("BoxComStorage Upload(). Project folder initialized. filePath:'{0}'. folderName:'{1}'. folderId:'{2}'", filePath, folder.Name, folder.Id);

            string fileName = Path.GetFileName(filePath);
            BoxComItem item = null;
            // Only files whose name matches exactly count as existing; a null listing is treated
            // as no match, so a new file is uploaded.
            List<BoxComItem> items = _api.GetFolderItems(folder.Id);
            if (items != null)
            {
                item = items.FirstOrDefault(i => BoxComItemType.File == i.Type && fileName.Equals(i.Name));
            }

            using (FileStream fileStream = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                using (BinaryReader binReader = new BinaryReader(fileStream))
                {
                    // Built from the same token as _api and used by both the single-request path
                    // and the session path.
                    BoxComUploadAPI uploadApi = new BoxComUploadAPI(_api.Token);
                    if (ChunkSize >= fileStream.Length)
                    {
                        Log.Debug("BoxComStorage Upload(). Small file upload started. filePath:'{0}'. fileSize:'{1}'", filePath, fileStream.Length);

                        // The cast to int stays in range because this branch only runs for files
                        // of at most ChunkSize bytes.
                        byte[] bytes = binReader.ReadBytes((int)fileStream.Length);
                        if (item == null)
                        {
                            item = uploadApi.UploadFile(bytes, fileName, folder.Id);
                        }
                        else
                        {
                            item = uploadApi.UploadFileVersion(bytes, item.Id);
                        }

                        Log.Debug("BoxComStorage Upload(). Small file upload finished. filePath:'{0}'. fileSize:'{1}'. fileId:'{2}'", filePath, fileStream.Length, item.Id);

                        return item.Id;
                    }

                    Log.Debug("BoxComStorage Upload(). Chunk file upload started. filePath:'{0}'. fileSize:'{1}'.", filePath, fileStream.Length);
                    BoxComSession session;
                    // An existing file gets a version session keyed by its id and a new file gets
                    // a file session keyed by its folder; both are given the total length up
                    // front.
                    if (item == null)
                    {
                        session = uploadApi.CreateFileUploadSession(fileName, folder.Id, fileStream.Length);
                    }
                    else
                    {
                        session = uploadApi.CreateVersionUploadSession(fileName, item.Id, fileStream.Length);
                    }

                    Log.Debug("BoxComStorage Upload(). Chunk session initialized. filePath:'{0}'. sessionId:'{1}'. totalParts:'{2}'", filePath, session.Id, session.TotalParts);

                    List<BoxComSessionPart> parts = new List<BoxComSessionPart>();
                    long fileLength = fileStream.Length;
                    long offset = 0;
                    // Each pass reads up to session.PartSize bytes and sends them with their start
                    // offset and the total length. Offset grows by the bytes actually read, so a
                    // short final part ends the loop; for example, 50 MiB with 8 MiB parts gives
                    // seven parts, the last one 2 MiB.
                    while (offset < fileLength)
                    {
                        byte[] bytes = binReader.ReadBytes(session.PartSize);
                        BoxComSessionPart part = uploadApi.UploadSessionChunk(session.Id, bytes, offset, fileLength);
                        // Parts are kept in send order because the commit call receives this list.
                        parts.Add(part);
                        Log.Debug("BoxComStorage Upload(). Chunk sended. filePath:'{0}'. partId:'{1}'. offset:'{2}'. size:'{3}'.", filePath, part.PartId, part.Offset, part.Size);
                        offset += bytes.Length;
                    }

                    using (SHA1CryptoServiceProvider sha1Provider = new SHA1CryptoServiceProvider())
                    {
                        // The loop left the stream at its end, so it is rewound before hashing;
                        // the commit receives the Base64 SHA-1 of the whole file, not of any
                        // single part.
                        fileStream.Position = 0;
                        string digest = Convert.ToBase64String(sha1Provider.ComputeHash(fileStream));
                        item = uploadApi.CommitFileUploadSession(session.Id, parts, digest);
                        Log.Debug("BoxComStorage Upload(). Chunk session commited. filePath:'{0}'. sessionId:'{1}'.", filePath, session.Id);
                    }

                    return item.Id;
                }
            }
        }
        public void SetReferences(IEnumerable<IStorageFile> references, Action<IStorageFile> updateReferenceProvider)
        {
        }

        private BoxComItem GetOrCreateFolder(string parentFolderId, string folderName)
        {
            BoxComItem folder = null;
            // The cache key is '<parentId>_<name>', for example '0_SelsaRix' for the top folder,
            // so the same folder name under different parents is cached separately.
            string key = string.Format("{0}_{1}", parentFolderId, folderName);
            if (_itemHash.TryGetValue(key, out folder))
            {
                Log.Trace("BoxComStorage.GetOrCreateFolder(). Folder has been found in hash. name:'{0}'. parent:'{1}'", folderName, parentFolderId);
                return folder;
            }

            List<BoxComItem> items = _api.GetFolderItems(parentFolderId);
            if (items != null)
            {
                // Only folder entries with exactly this name match; when the listing is null or
                // has no match, a new folder is created.
                folder = items.FirstOrDefault(i => BoxComItemType.Folder == i.Type && folderName.Equals(i.Name));
            }

            if (folder == null)
            {
                folder = _api.CreateFolder(folderName, parentFolderId);
                Log.Trace("BoxComStorage.GetOrCreateFolder(). New folder has been created. name:'{0}'. parent:'{1}'", folderName, parentFolderId);
            }

            // Found and created folders are both cached, so the next call with the same parent and
            // name makes no request.
            _itemHash.Add(key, folder);
            return folder;
        }
    }
}
