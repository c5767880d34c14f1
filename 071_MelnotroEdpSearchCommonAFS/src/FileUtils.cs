/*
 * Directory helpers for the revision cache: they test whether a directory is empty and create a
 * new subdirectory with a random name.
 */
using System.Linq;
using System.IO;

namespace Melnotro.Edp.Search.Common.AFS
{
    internal static class FileUtils
    {
        public static bool IsDirectoryEmpty(string path)
        {
            // Any() stops at the first entry, so a full directory is never listed completely; a
            // path that does not exist throws DirectoryNotFoundException.
            return !Directory.EnumerateFileSystemEntries(path).Any();
        }

        public static bool IsNonEmptyDirectoryExists(string path)
        {
            return Directory.Exists(path) && !IsDirectoryEmpty(path);
        }

        public static string CreateRandomDirectory(string basePath)
        {
            string path = GetRandomDirectory(basePath);
            Directory.CreateDirectory(path);
            return path;
        }

        private static string GetRandomDirectory(string basePath)
        {
            string result;
            
            // Draws random names until one is not taken yet; the check and the later creation are
            // separate steps.
            do
            {
                result = Path.Combine(basePath, Path.GetRandomFileName());
            }
            while (Directory.Exists(result));

            return result;
        }
    }
}
