using System.IO;
using System.Linq;

namespace VaultExplorer.Common.Utils
{
    /// <summary>
    /// The explorer's file and folder helpers: a name made safe for a path, a relative path, a folder
    /// deleted with all it holds.
    /// </summary>
    public static class FileHelper
    {
        /// <summary>The name without the characters a path may not hold.</summary>
        public static string RemoveInvalidCharsFromPath(string name)
        {
            var invalid = Path.GetInvalidFileNameChars();
            return new string((name ?? string.Empty).Where(c => !invalid.Contains(c)).ToArray());
        }

        /// <summary>True for a path with no drive and no network root (an empty one too).</summary>
        public static bool IsPathRelative(string path) => DXP.RtUtils.IsPathRelative(path);

        /// <summary>Deletes the folder with its files and subfolders; a missing folder is left as it is.</summary>
        public static void DeleteDirectoryRecursive(string path)
        {
            if (!string.IsNullOrEmpty(path) && Directory.Exists(path))
                Directory.Delete(path, true);
        }
    }
}
