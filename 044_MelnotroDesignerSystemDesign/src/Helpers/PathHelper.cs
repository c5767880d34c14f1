using System;
using System.IO;

namespace Melnotro.Designer.SystemDesign.Helpers
{
    /// <summary>
    /// Paths of a document's sources kept relative to the document (or project) file they belong to.
    /// </summary>
    public static class PathHelper
    {
        /// <summary>
        /// The path a relative path names from the folder of the given file; a rooted, null or empty
        /// path is returned as it is.
        /// </summary>
        public static string GetAbsolutePath(string baseFileName, string path)
        {
            if (string.IsNullOrEmpty(path) || Path.IsPathRooted(path))
            {
                return path;
            }

            return Path.GetFullPath(Path.Combine(GetDirectoryName(baseFileName), path));
        }

        /// <summary>
        /// The path of the target from the folder of the given file; without a base file, or for a
        /// target on another drive, the target as it is.
        /// </summary>
        public static string GetRelativePath(string baseFileName, string path)
        {
            string baseDirectory = GetDirectoryName(baseFileName);
            if (string.IsNullOrEmpty(baseDirectory) || string.IsNullOrEmpty(path) || !Path.IsPathRooted(path))
            {
                return path;
            }

            var baseUri = new Uri(baseDirectory.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar);
            var pathUri = new Uri(path);
            if (baseUri.Scheme != pathUri.Scheme || !string.Equals(Path.GetPathRoot(baseDirectory), Path.GetPathRoot(path), StringComparison.OrdinalIgnoreCase))
            {
                return path;
            }

            return Uri.UnescapeDataString(baseUri.MakeRelativeUri(pathUri).ToString()).Replace('/', Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// The folder of a file; empty for a bare file name, a null or an empty path.
        /// </summary>
        public static string GetDirectoryName(string fileName)
        {
            return string.IsNullOrEmpty(fileName) ? string.Empty : Path.GetDirectoryName(fileName) ?? string.Empty;
        }

        /// <summary>
        /// A source path as it is stored: its text without surrounding blanks, empty for none.
        /// </summary>
        public static string GetPath(string path)
        {
            return string.IsNullOrWhiteSpace(path) ? string.Empty : path.Trim();
        }

        public static string GetFileName(string path)
        {
            return Path.GetFileName(path);
        }
    }
}
