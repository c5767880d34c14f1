/*
 * Measures a file cache folder, deletes it, or schedules its deletion; by default the folder is
 * VaultsFileCache under the all-users application data folder. Deletion first removes every file
 * and deletes the folder tree only if all of them were removed. Files that are locked or denied
 * leave the folder and the marker in place and make the result false. Scheduling writes an empty
 * marker file beside the folder; the marker's presence reports a pending deletion, and only a
 * complete deletion removes it.
 */
using System.IO;
using System.Linq;
using Melnotro.Edp.ComponentSearch.Interfaces.CachingService;

namespace Melnotro.Edp.ComponentSearch.ServerWrapper.CachingService
{
    /// <summary>
    /// The revision file cache the server sources keep below the all-users application data
    /// folder (VaultsFileCache, 071's file caching service); a marker file asks for its deletion at
    /// the next start.
    /// </summary>
    public class DbCachingManager : IDbCachingManager
    {
        private const string DeletionMarker = "DeleteOnStart";

        public DbCachingManager()
            : this(Path.Combine(Search.Common.X2.Utils.GetSpecialFolderMelnotroAllUserApplicationData(), "VaultsFileCache"))
        {
        }

        public DbCachingManager(string cachePath)
        {
            CachePath = cachePath;
        }

        public string CachePath { get; }

        /// <summary>
        /// The marker sits next to the folder, not inside it, so deleting the folder leaves it:
        /// "C:\Data\VaultsFileCache" gives "C:\Data\VaultsFileCache.DeleteOnStart".
        /// </summary>
        private string MarkerPath => CachePath + "." + DeletionMarker;

        public bool IsDeletionPending => File.Exists(MarkerPath);

        public long GetCacheSize()
            => Directory.Exists(CachePath)
                ? new DirectoryInfo(CachePath).EnumerateFiles("*", SearchOption.AllDirectories).Sum(f => f.Length)
                : 0;

        public bool DeleteCache()
        {
            bool deleted = true;
            if (Directory.Exists(CachePath))
            {
                // ToList collects the whole file list before any deletion, so the enumeration does
                // not walk a folder while it is being changed.
                foreach (var file in Directory.EnumerateFiles(CachePath, "*", SearchOption.AllDirectories).ToList())
                {
                    try
                    {
                        File.Delete(file);
                    }
                    catch (IOException)
                    {
                        deleted = false;
                    }
                    catch (System.UnauthorizedAccessException)
                    {
                        deleted = false;
                    }
                }

                if (deleted)
                {
                    Directory.Delete(CachePath, true);
                }
            }

            if (deleted && File.Exists(MarkerPath))
            {
                File.Delete(MarkerPath);
            }

            return deleted;
        }

        public void MarkForDeletion() => File.WriteAllText(MarkerPath, string.Empty);
    }
}
