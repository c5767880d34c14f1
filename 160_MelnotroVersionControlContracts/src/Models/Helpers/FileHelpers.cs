using System;
using System.IO;

namespace Melnotro.VersionControl.Contracts.Models.Helpers
{
    /// <summary>
    /// Compares paths the way the file system does on Windows: ignoring case and either directory
    /// separator, a folder with or without its trailing separator.
    /// </summary>
    public static class FileHelpers
    {
        public static bool IsSameFile(this string path1, string path2)
        {
            if (path1 == null || path2 == null)
            {
                return path1 == path2;
            }

            return string.Equals(Unify(path1), Unify(path2), StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsSameFolder(string folder1, string folder2)
        {
            if (folder1 == null || folder2 == null)
            {
                return folder1 == folder2;
            }

            return string.Equals(Unify(folder1).TrimEnd('\\'), Unify(folder2).TrimEnd('\\'), StringComparison.OrdinalIgnoreCase);
        }

        private static string Unify(string path) => path.Replace(Path.AltDirectorySeparatorChar, '\\').Replace('/', '\\');
    }
}
