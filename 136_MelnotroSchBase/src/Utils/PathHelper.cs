using System.IO;

namespace Melnotro.Sch.Base.Utils
{
    /// <summary>
    /// Path parts of document and library paths, callable as extensions of the path.
    /// </summary>
    public static class PathHelper
    {
        public static bool IsPathRooted(this string path)
        {
            return Path.IsPathRooted(path);
        }

        public static string GetFileName(this string path)
        {
            return Path.GetFileName(path);
        }

        public static string GetFileNameWithoutExtension(this string path)
        {
            return Path.GetFileNameWithoutExtension(path);
        }

        public static string GetExtension(this string path)
        {
            return Path.GetExtension(path);
        }

        public static string GetDirectoryName(this string path)
        {
            return Path.GetDirectoryName(path);
        }

        /// <summary>
        /// The path with a directory separator at its end (as given when it has one).
        /// </summary>
        public static string AddPathSeparator(this string path)
        {
            if (string.IsNullOrEmpty(path) || path.EndsWith("\\") || path.EndsWith("/"))
                return path;
            return path + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// The project path as the compilers keep it: a document in no project (no path) belongs to the
        /// free documents project.
        /// </summary>
        public static string ManageProjectPath(this string projectPath)
        {
            return string.IsNullOrEmpty(projectPath) ? "Free Documents" : projectPath;
        }

        /// <summary>
        /// Whether the project path names the free documents project (the compiler's "Free Documents").
        /// </summary>
        public static bool IsFreeDocumentsProject(this string projectPath)
        {
            return string.Equals(projectPath, "Free Documents", System.StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Whether the folder lies below the other one (not the folder itself).
        /// </summary>
        public static bool IsSubdirectoryOfAnother(string path, string otherPath)
        {
            if (string.IsNullOrEmpty(path) || string.IsNullOrEmpty(otherPath))
                return false;
            var parent = AddPathSeparator(Path.GetFullPath(otherPath));
            var child = AddPathSeparator(Path.GetFullPath(path));
            return child.Length > parent.Length && child.StartsWith(parent, System.StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// True for a non-empty name without the characters a file name may not hold.
        /// </summary>
        public static bool IsValidFileName(string name)
        {
            return !string.IsNullOrWhiteSpace(name) && name.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) < 0;
        }

        /// <summary>
        /// A file's path from the folder of a base file (a project file) when the file lies below
        /// it, else the file's path as given.
        /// </summary>
        public static string GetRelativeFilePath(string filePath, string basePath)
        {
            string baseDirectory = Path.GetDirectoryName(basePath) ?? string.Empty;
            if (baseDirectory.Length != 0 && filePath.Length > baseDirectory.Length &&
                filePath.StartsWith(baseDirectory, System.StringComparison.OrdinalIgnoreCase) &&
                (filePath[baseDirectory.Length] == '\\' || filePath[baseDirectory.Length] == '/'))
            {
                return filePath.Substring(baseDirectory.Length + 1);
            }

            return filePath;
        }

        /// <summary>
        /// The path of an assembly file in a folder.
        /// </summary>
        public static string GetAssemblyFilePath(string folder, string assemblyFileName)
        {
            return System.IO.Path.Combine(folder ?? string.Empty, assemblyFileName);
        }
    }
}
