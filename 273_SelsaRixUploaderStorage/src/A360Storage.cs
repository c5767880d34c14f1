/*
 * Uploads a local file to an A360 project folder and builds a browser link for it. Upload first
 * resolves the SelsaRix project through GetSelsaRixProject, which keeps it in _projectHash for
 * later calls. It then gets or creates a folder named after the caller's project name through
 * GetFolder, which keeps found folders in _itemHash. The file bytes go into a new storage object,
 * which becomes either the first version of a new item or a new version of an existing item with
 * that name. Share returns the link that Upload left on the file.
 */
using System;
using System.Linq;
using System.IO;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

using RestSharp;
using SelsaRix.UploaderStorage.A360;
using SelsaRix.GarmeTia;
using SelsaRix.InternalLogger;

namespace SelsaRix.UploaderStorage
{
    /// <summary>
    /// Uploads to the single "SelsaRix" project found on the user's hubs. Each upload goes into a
    /// per-project folder under that project's root folder, and existing files of the same name get
    /// a new version.
    /// </summary>
    public class A360Storage : IStorage
    {
        #region Private
        /// <summary>
        /// Upload fills the four placeholders with StringBuilder.Replace, and the last one receives
        /// shareId, which for an updated file also carries a '?version=N' suffix.
        /// </summary>
        private const string URL_TEMPLATE = "https://myhub.autodesk360.com/{httpHubId}/g/projects/{httpProjectId}/data/{base64FolderId}/{base64FileId}";

        /// <summary>
        /// Holds the SelsaRix project after the first successful lookup; it stays null while
        /// lookups throw, so each later call searches the hubs again.
        /// </summary>
        private A360Project _projectHash;
        private readonly A360API _api;
        /// <summary>
        /// Caches folders by a '&lt;rootFolderId&gt;_&lt;name&gt;' key so repeated uploads to the
        /// same project name skip the listing and creation calls.
        /// </summary>
        private QueueDictionary<string, A360Item> _itemHash = new QueueDictionary<string, A360Item>(10);
        #endregion

        /// <summary>
        /// Provider type
        /// </summary>
        public EStorageType Type
        {
            get { return EStorageType.A360; }
        }

        public A360Storage(SelsaRix.UploaderStorage.CloudConfiguration config)
        {
            _api = new A360API(config.access_token);
        }

        public void Dispose()
        {
        }
        /// <summary>
        /// Makes no service call and returns the link stored by Upload, so it gives a useful result
        /// only after Upload has run for that file object.
        /// </summary>
        public string Share(IStorageFile sFile)
        {
            return sFile.StorageLink;
        }
        public string Upload(IStorageFile sFile, string projectName)
        {
            string filePath = sFile.FilePath;
            A360Project project = GetSelsaRixProject();
            // The null-conditional chain yields a null root folder id when the project lacks that
            // relationship, and that value is passed on to GetFolder as is.
            string folderId = project.Relationships?.RootFolder?.Data?.Id;
            A360Item folder = GetFolder(project.Id, folderId, projectName);

            Log.Debug("A360Storage.Upload(). SelsaRix project has been received. hubName:'{0}'. hubId:'{1}'. rootFolderId:'{2}'. filePath:'{3}'.",
                project.Attributes?.Name, project.Id, folderId, filePath);

            string fileName = Path.GetFileName(filePath);
            // Looks for an item of the same name in the target folder; the result decides below
            // whether a new item is created or a new version is added.
            A360Item version = _api.GetContent(project.Id, folder.Id, "items:autodesk.core:File", fileName).FirstOrDefault();
            A360Item storage = _api.CreateFileStorage(project.Id, folder.Id, fileName);

            using (FileStream fileStream = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                // The whole file is read into one array and sent to the storage object in a single
                // request, with no chunking.
                using (BinaryReader binReader = new BinaryReader(fileStream))
                {
                    //File contents
                    byte[] bytes = binReader.ReadBytes((int)fileStream.Length);
                    _api.UploadFile(storage.Id, bytes);
                }
            }
            string shareId;
            // For a new file the created version's id is Base64-encoded as the share id; for an
            // existing file the share id uses the parent item's id from the update result plus
            // '?version=N', so the link points at that exact version.
            if (version == null)
            {
                version = _api.CreateNewFileVersion(storage.Id, project.Id, folder.Id, fileName);
                shareId = Utils.Base64Encode(@version.Id);
            }
            else
            {
                A360Item item = _api.UpdateFileVersion(storage.Id, project.Id, version.Id, fileName);
                shareId = Utils.Base64Encode(item.Relationships.Item.Data.Id);
                shareId += string.Format("?version={0}", item.Attributes.VersionNumber);
            }

            // Drops the first two characters of the project id and Base64-decodes the rest, giving
            // the text that the regex below splits into hub and project segments.
            string id = project.Id.Substring(2);
            id = Utils.Base64Decode(id);

            Log.Debug("A360Storage.Upload() Project Id decoded. id:'{0}'. result:'{1}'", project.Id, id);

            // Group 1 runs from a ':' up to the last '#', and group 2 is everything after that
            // '#'; for a decoded value 'x:H#P' the hub segment is 'H' and the project segment 'P'.
            // With no match the method throws and no link is produced.
            Regex projectIdReg = new Regex(":(.*)#(.*)$", RegexOptions.IgnoreCase);
            MatchCollection matches = projectIdReg.Matches(id);
            if (matches.Count == 0)
            {
                Log.Error("A360Storage.Upload() Incorrect projectId:'{0}'", id);
                throw new APIException("Incorrect projectId: '{0}'", id);
            }
            string httpHubId = matches[0].Groups[1].Value;
            string httpProjectId = matches[0].Groups[2].Value;
            string base64FolderId = Utils.Base64Encode(folder.Id);
            string link = new StringBuilder(URL_TEMPLATE)
                .Replace("{httpHubId}", httpHubId)
                .Replace("{httpProjectId}", httpProjectId)
                .Replace("{base64FolderId}", base64FolderId)
                .Replace("{base64FileId}", shareId).ToString();

            // StorageId holds the same four segments as the link, joined by '/', without the host
            // or the '/g/projects/' and '/data/' parts.
            sFile.StorageId = string.Format(
               httpHubId
               + "/" + httpProjectId
               + "/" + base64FolderId
               + "/" + shareId);
            sFile.StorageLink = link;

            Log.Debug("A360Storage.Upload() Link created. file:'{0}'. url:'{1}'", fileName, link);

            return link;
        }

        public void SetReferences(IEnumerable<IStorageFile> references, Action<IStorageFile> updateReferenceProvider)
        {
        }

        /// <summary>
        /// Finds the project named exactly "SelsaRix", checking the personal hub first, and throws
        /// if no hub has one.
        /// </summary>
        private A360Project GetSelsaRixProject()
        {
            if (_projectHash != null)
            {
                Log.Trace("A360Storage.GetSelsaRixProject(). Project has been found in hash. id:'{0}'. name:'{1}'", _projectHash.Id, _projectHash.Attributes.Name);
                return _projectHash;
            }

            List<A360Hub> hubs = _api.GetHubs(null);
            if (hubs == null || hubs.Count == 0)
            {
                throw new APIException("No hubs defined");
            }

            Log.Debug("A360Storage.GetSelsaRixProject(). Hubs has been received. count:'{0}'.", hubs.Count);

            A360Hub personalHub = hubs.FirstOrDefault(h => "hubs:autodesk.a360:PersonalHub".Equals(h?.Attributes?.Extension?.Type));
            if (personalHub != null)
            {
                // Moves the personal hub to the front so a SelsaRix project there wins over one of
                // the same name in a shared hub.
                hubs.Remove(personalHub);
                hubs.Insert(0, personalHub);
            }

            A360Project project = null;
            foreach (A360Hub hub in hubs)
            {
                // The exact, case-sensitive name check keeps only a project called 'SelsaRix'; the
                // first hub in the reordered list that has one wins.
                project = _api.GetProjects(hub.Id, "SelsaRix").FirstOrDefault(p => "SelsaRix".Equals(p?.Attributes?.Name));
                if (project != null)
                {
                    Log.Debug("SelsaRix project has been founded in hubName:'{0}'.hubId:'{1}'. nubTyep:'{2}'", hub.Attributes?.Name, hub.Id, hub.Type);
                    break;
                }
            }

            // Throwing here leaves _projectHash null, so a later upload retries the full search.
            _projectHash = project ?? throw new APIException("SelsaRix project is not defined");
            return project;
        }

        private A360Item GetFolder(string projectId, string rootFolderId, string name)
        {
            Log.Debug("A360Storage.GetFolder() Start. projectId:'{0}'. rootFolderId:'{1}'. name:'{2}'", projectId, rootFolderId, name);

            A360Item folder = null;
            // For root 'R1' and name 'Job' the key is 'R1_Job', so the same name under another
            // project root is cached separately.
            string key = string.Format("{0}_{1}", rootFolderId, name);
            if (_itemHash.TryGetValue(key, out folder))
            {
                Log.Trace("A360Storage.GetFolder(). Folder has been found in hash. id:'{0}'. name:'{1}'", folder.Id, folder.Attributes.Name);
                return folder;
            }


            // Only folder-typed entries with this name are requested; the first one is reused, and
            // a new folder is created only when none comes back.
            folder = _api.GetContent(projectId, rootFolderId, "folders:autodesk.core:Folder", name).FirstOrDefault();
            if (folder == null)
            {
                folder = _api.CreateNewFolder(projectId, rootFolderId, name);
                if (folder == null)
                {
                    throw new APIException("Cannot create folder:'{0}'", name);
                }
            }

            _itemHash.Add(key, folder);
            Log.Debug("A360Storage.GetFolder() Finished. projectId:'{0}'. rootFolderId:'{1}'. name:'{2}'", projectId, rootFolderId, name);

            return folder;
        }
    }
}
