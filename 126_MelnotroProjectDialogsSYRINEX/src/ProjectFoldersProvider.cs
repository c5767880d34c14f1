/*
 * Answers folder queries from a server folder tree fetched through IFoldersProvider in one of two
 * request modes, full or not including all child objects. For each mode, one AsyncLazy wrapper
 * holds the tree and a second flattens it into a dictionary keyed by folder GUID, ignoring case.
 * Every lookup goes through GetFolderFromTreeAsync, which picks the map for the requested mode.
 * Subfolder listing, type filtering and path building all read through that map, so one call never
 * mixes the two modes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Common.Wpf;
using Melnotro.ProjectDialogs.SYRINEX.Utils;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Dto;
using Melnotro.Sdk.DxpAppServer.Common.Constants;

namespace Melnotro.ProjectDialogs.SYRINEX
{
    internal class ProjectFoldersProvider : IProjectFoldersProvider
    {
        private readonly IFoldersProvider folderProvider;
        private readonly AsyncLazy<ServerFolder> getFoldersTreeAsync;
        private readonly AsyncLazy<Dictionary<string, ServerFolder>> getTreeMapAsync;
        private readonly AsyncLazy<ServerFolder> getFoldersTreeNotIncludeAllChildObjectsInRequestAsync;
        private readonly AsyncLazy<Dictionary<string, ServerFolder>> getTreeMapNotIncludeAllChildObjectsInRequestAsync;

        public ProjectFoldersProvider(IFoldersProvider folderProvider)
        {
            this.folderProvider = folderProvider;
            getFoldersTreeAsync = new AsyncLazy<ServerFolder>(folderProvider.GetFoldersTreeAsync);
            // GetTreeMap awaits the tree wrapper above, so requesting the map is what starts the
            // matching tree fetch.
            getTreeMapAsync = new AsyncLazy<Dictionary<string, ServerFolder>>(GetTreeMap);
            getFoldersTreeNotIncludeAllChildObjectsInRequestAsync = new AsyncLazy<ServerFolder>(folderProvider.GetFoldersTreeNotIncludeAllChildObjectsInRequestAsync);
            getTreeMapNotIncludeAllChildObjectsInRequestAsync = new AsyncLazy<Dictionary<string, ServerFolder>>(GetTreeMapNotIncludeAllChildObjectsInRequest);
        }

        public async Task<List<ServerFolder>> GetSubfoldersAsync(string folderGuid, bool notIncludeAllChildObjectsInRequest)
        {
            var folder = await GetFolderFromTreeAsync(folderGuid, notIncludeAllChildObjectsInRequest);
            // A GUID that is not in the map gives an empty list rather than null.
            return folder?.Subfolders ?? new List<ServerFolder>();
        }

        public async Task<List<ServerFolder>> GetSubfoldersWithProjectsAsync(string folderGuid)
        {
            // This always reads the full-request tree, whatever mode other calls use.
            var subfolders = await GetSubfoldersAsync(folderGuid, false);
            if (subfolders.Count == 0) return subfolders;

            // A subfolder is kept when its own type or any descendant's type equals the given
            // GUID.
            return subfolders
                .Where(subfolder => HasChildFolderOfType(subfolder, "9A7DAAEA-CA99-43D5-B8B4-FCAB074F82AD"))
                .ToList();
        }

        public async Task<string> GetFolderPathAsync(string folderGuid, bool notIncludeAllChildObjectsInRequest)
        {
            var folderPath = new System.Text.StringBuilder();
            // Walks from the folder up through ParentGuid, putting each HRID in front. For
            // example, starting at B, whose parent is A, whose parent is Root, the path grows "B",
            // then "A\B", then "Root\A\B". The walk stops when a ParentGuid is null or empty.
            while (!string.IsNullOrEmpty(folderGuid))
            {
                var folder = await GetFolderFromTreeAsync(folderGuid, notIncludeAllChildObjectsInRequest);
                // A GUID that is not in the map ends the walk, so an unknown start gives "" and a
                // break partway up leaves only the lower part of the path.
                if (folder == null)
                {
                    break;
                }

                if (folderPath.Length == 0)
                {
                    folderPath.Append(folder.HRID);
                }
                else
                {
                    folderPath.Insert(0, folder.HRID + "\\");
                }
                folderGuid = folder.ParentGuid;
            }

            return folderPath.ToString();
        }

        private static bool HasChildFolderOfType(ServerFolder folder, string folderTypeGuid)
        {
            // A folder of the requested type counts by itself. Otherwise the search recurses
            // depth-first and stops at the first match.
            if (string.Equals(folder.FolderTypeGuid, folderTypeGuid, System.StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            return folder.Subfolders.Any(subfolder => HasChildFolderOfType(subfolder, folderTypeGuid));
        }

        private async Task<Dictionary<string, ServerFolder>> GetTreeMap()
        {
            var folderTree = await getFoldersTreeAsync;
            return MapFolder(folderTree);
        }

        private async Task<Dictionary<string, ServerFolder>> GetTreeMapNotIncludeAllChildObjectsInRequest()
        {
            var folderTree = await getFoldersTreeNotIncludeAllChildObjectsInRequestAsync;
            return MapFolder(folderTree);
        }

        private Dictionary<string, ServerFolder> MapFolder(ServerFolder rootFolder)
        {
            // The root comes first, followed by what SelectManyRecursive yields from its
            // subfolders. ToDictionary throws if two folders share a GUID, and GUIDs that differ
            // only in case count as the same.
            return new[] { rootFolder }.Concat(rootFolder.Subfolders.SelectManyRecursive(subfolder => subfolder.Subfolders))
                                        .ToDictionary(folder => folder.GUID, folder => folder, System.StringComparer.OrdinalIgnoreCase);
        }

        private async Task<ServerFolder> GetFolderFromTreeAsync(string folderGuid, bool notIncludeAllChildObjectsInRequest)
        {
            if (folderGuid == null)
            {
                // GetFolderPathAsync never reaches this because its loop skips null and empty
                // GUIDs. A null GUID passed to GetSubfoldersAsync does reach it.
                throw new System.ArgumentNullException(nameof(folderGuid));
            }

            Dictionary<string, ServerFolder> treeMap;
            if (notIncludeAllChildObjectsInRequest)
            {
                treeMap = await getTreeMapNotIncludeAllChildObjectsInRequestAsync;
            }
            else
            {
                treeMap = await getTreeMapAsync;
            }

            // A missing GUID returns null, which the callers turn into an empty list or a stopped
            // path.
            return treeMap.TryGetValue(folderGuid, out var subfolder) ? subfolder : null;
        }
    }
}
