/*
 * Reads folders and item locations from the vault and turns them into ServerFolder objects for the
 * dialogs. Each public method gets a client from VaultClientProvider on the calling thread, then
 * runs the blocking query on the thread pool. Tree requests fetch a flat folder list and nest it
 * by parent GUID under a made-up root. Subfolder requests return a single level. Folder types are
 * resolved through Constants.FolderTypes.
 */
using Melnotro.ProjectDialogs.SYRINEX.Clients;
using Melnotro.ProjectDialogs.SYRINEX.Utils;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Dto;
using Melnotro.ProjectDialogs.Interfaces.Enums;
using Melnotro.Sdk.DxpAppServer;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Melnotro.ProjectDialogs.SYRINEX
{
    internal class FoldersProvider : IFoldersProvider
    {
        private readonly VaultClientProvider clientProvider;

        public FoldersProvider(VaultClientProvider vaultClientProvider)
        {
            clientProvider = vaultClientProvider;
        }

        public Task<Dictionary<string, string>> GetPathesAsync(IEnumerable<string> itemGuids)
        {
            // The client is taken before Task.Run so that VaultClientProvider's UI-thread check
            // sees the caller's thread rather than a pool thread.
            VaultClientSM client = clientProvider.GetClient();
            return Task.Run(() => DoGetPathes(client, itemGuids));
        }

        public Task<Dictionary<string, string>> GetGuidsAsync(IEnumerable<string> itemGuids)
        {
            VaultClientSM client = clientProvider.GetClient();
            return Task.Run(() => DoGetGuids(client, itemGuids));
        }

        public Task<ServerFolder> GetFoldersTreeAsync()
        {
            VaultClientSM client = clientProvider.GetClient();
            return Task.Run(() => DoGetFoldersTree(client));
        }

        public Task<ServerFolder> GetFoldersTreeNotIncludeAllChildObjectsInRequestAsync()
        {
            VaultClientSM client = clientProvider.GetClient();
            return Task.Run(() => DoGetFoldersTreeNotIncludeAllChildObjects(client));
        }

        public Task<List<ServerFolder>> GetSubfoldersAsync(string folderGuid)
        {
            VaultClientSM client = clientProvider.GetClient();
            return Task.Run(() => DoGetSubfolders(client, folderGuid));
        }

        private static ServerFolder ToDto(VaultFolder vaultFolder)
        {
            ServerFolder folder = new ServerFolder
            {
                GUID = vaultFolder.GUID,
                HRID = vaultFolder.HRID,
                Description = vaultFolder.Description,
                CREATEDAT = vaultFolder.CreatedAt,
                CreatedByName = vaultFolder.CreatedByName,
                LASTMODIFIEDAT = vaultFolder.LastModifiedAt,
                LastModifiedByName = vaultFolder.LastModifiedByName,
                ParentGuid = vaultFolder.ParentFolderGUID,
                FolderTypeGuid = vaultFolder.FolderTypeGUID
            };

            // Any folder-type GUID that is not found in the lookup becomes FolderType.Custom.
            if (Constants.FolderTypes.TryGetValue(vaultFolder.FolderTypeGUID, out FolderType type))
            {
                folder.Type = type;
            }
            else
            {
                folder.Type = FolderType.Custom;
            }

            return folder;
        }

        /// <summary>
        /// Collects the folders whose parent GUID equals parentGuid, ignoring case, and recurses
        /// into each one, so every call scans the whole list once. When starting from an empty
        /// parent, a folder whose parent is null matches nothing, so it and everything beneath it
        /// are left out of the tree.
        /// </summary>
        private static List<ServerFolder> FillFoldersRecursive(
            VaultFolderList vaultFolderList,
            string parentGuid)
        {
            var folders = new List<ServerFolder>();
            foreach (VaultFolder vaultFolder in vaultFolderList
                .Where(vaultFolder => string.Equals(vaultFolder.ParentFolderGUID, parentGuid, System.StringComparison.OrdinalIgnoreCase)))
            {
                ServerFolder folder = ToDto(vaultFolder);
                folder.Subfolders = FillFoldersRecursive(vaultFolderList, vaultFolder.GUID);
                folders.Add(folder);
            }

            return folders;
        }

        /// <summary>
        /// Maps each item GUID to the HRID of the folder that holds it, using two queries: the
        /// items by GUID, then only the distinct folders those items reference. An item whose
        /// folder is not returned is left out. If the same item GUID appears twice in the result,
        /// Add throws.
        /// </summary>
        private Dictionary<string, string> DoGetPathes(VaultClient client, IEnumerable<string> itemGuids)
        {
            var pathes = new Dictionary<string, string>();

            string condition = IEnumerableExtensions.ToGuidFilter(itemGuids);
            VaultItemList allItems = client.GetItems(condition);

            string folderConditions = IEnumerableExtensions.ToGuidFilter(
                new HashSet<string>(allItems.Select(item => item.FolderGUID), System.StringComparer.OrdinalIgnoreCase));

            VaultFolderList allFolders = client.GetFolders(folderConditions);

            foreach (var item in allItems)
            {
                var folder = allFolders.FirstOrDefault(
                    folder => string.Equals(folder.GUID, item.FolderGUID, System.StringComparison.OrdinalIgnoreCase));

                if (folder != null)
                {
                    pathes.Add(item.GUID, folder.HRID);
                }
            }

            return pathes;
        }

        private Dictionary<string, string> DoGetGuids(VaultClient client, IEnumerable<string> itemGuids)
        {
            var guids = new Dictionary<string, string>();

            string condition = IEnumerableExtensions.ToGuidFilter(itemGuids);
            VaultItemList allItems = client.GetItems(condition);

            // The set keeps the first spelling it sees, so items that point at one folder as ABC
            // and as abc both map to ABC.
            var folderGuids = new HashSet<string>(allItems.Select(item => item.FolderGUID), System.StringComparer.OrdinalIgnoreCase);
            foreach (var item in allItems)
            {
                string folderGuid = folderGuids.FirstOrDefault(
                    folderGuid => string.Equals(folderGuid, item.FolderGUID, System.StringComparison.OrdinalIgnoreCase));

                // A null FolderGUID is looked up in the set as null and skipped here. Only items
                // returned by the query appear in the result.
                if (folderGuid != null)
                {
                    guids.Add(item.GUID, folderGuid);
                }
            }

            return guids;
        }

        /// <summary>
        /// Loads all folders through the async call with an empty filter and the
        /// AttachUsernamesById option. ConfigureAwait(false) lets the rest of the method run
        /// without returning to a captured context.
        /// </summary>
        private async Task<ServerFolder> DoGetFoldersTreeNotIncludeAllChildObjects(VaultClient client)
        {
            var options = new VaultRequestOptions(VaultRequestOption.AttachUsernamesById);
            VaultFolderList allFolders = await client.GetFoldersAsync(string.Empty, options).ConfigureAwait(false);

            return FillFolders(allFolders);
        }

        private ServerFolder DoGetFoldersTree(VaultClient client)
        {
            VaultFolderList allFolders = client.GetAllFolders();

            return FillFolders(allFolders);
        }

        /// <summary>
        /// Places the top-level folders, those with an empty parent GUID, under a root with an
        /// empty GUID and the HRID Root folder. The root's other fields stay unset.
        /// </summary>
        private ServerFolder FillFolders(VaultFolderList allFolders)
        {
            List<ServerFolder> folders = FillFoldersRecursive(allFolders, string.Empty);

            var root = new ServerFolder
            {
                GUID = string.Empty,
                HRID = "Root folder",
                Subfolders = folders
            };

            return root;
        }

        private List<ServerFolder> DoGetSubfolders(VaultClient client, string folderGuid)
        {
            // A null or empty GUID selects the top-level folders. Otherwise single quotes in the
            // GUID are doubled so the value stays inside the quoted literal.
            string filter = string.IsNullOrEmpty(folderGuid)
                ? "PARENTFOLDERGUID IS NULL OR PARENTFOLDERGUID = ''"
                : "PARENTFOLDERGUID = '" + folderGuid.Replace("'", "''") + "'";

            VaultFolderList allFolders = client.GetFolders(filter);

            var folders = new List<ServerFolder>();
            // Only direct children are returned, and their Subfolders are not filled.
            foreach (VaultFolder vaultFolder in allFolders)
            {
                ServerFolder dto = ToDto(vaultFolder);
                folders.Add(dto);
            }

            return folders;
        }
    }
}
