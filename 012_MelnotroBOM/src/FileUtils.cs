/*
 * Thin wrappers around System.IO and one Windows API call for file chores: creating a file
 * together with its folders, scheduling a delete for the next reboot, picking an unused temporary
 * name, and converting between relative and absolute paths.
 */
using System;
using System.IO;
using WindowsApi;

namespace Melnotro.BOM
{
    public static class FileUtils
    {
        /// <summary>
        /// Creates missing parent folders first; File.Create then overwrites any existing file and
        /// returns an open stream that the caller must dispose.
        /// </summary>
        public static FileStream CreateWithDirectories(string path)
        {
            var dir = Path.GetDirectoryName(path);
            if (!String.IsNullOrEmpty(dir))
            {
                Directory.CreateDirectory(dir);
            }

            return File.Create(path);
        }

        public static bool MarkDeleteAfterReboot(string fileName)
        {
            //defer deletion in case of open state
            return WinApi.MoveFileEx(fileName, null, MoveFileFlags.DelayUntilReboot);
        }

        /// <summary>
        /// Retries random names until none exists on disk; the file itself is not created here.
        /// </summary>
        public static string GetTempFileName(string extension)
        {
            string result;
            do
            {
                result = Path.Combine(Path.GetTempPath(), Path.ChangeExtension(Path.GetRandomFileName(), extension));
            } while (File.Exists(result));

            return result;
        }

        public static string GetRelativePath(string fullPath, string basePath)
        {
            // Require trailing backslash for path
            if (!basePath.EndsWith("\\"))
                basePath += "\\";

            // Without the trailing backslash Uri treats the last base segment as a file, so base
            // C:\a\b with C:\a\b\c.txt would give b\c.txt instead of c.txt.
            Uri baseUri = new Uri(basePath);
            Uri fullUri = new Uri(fullPath);

            return Uri.UnescapeDataString(baseUri.MakeRelativeUri(fullUri).ToString()).Replace(@"/", @"\");
        }

        // Combines two path (base and relative path) to form an absolute path.
        public static string GetAbsolutePath(string basePath, string relativePath)
        {
            return Path.GetFullPath(Path.Combine(basePath, relativePath));
        }

        public static bool TryGetDirectoryName(string path, out string directoryPath) {
            try
            {
                directoryPath = Path.GetDirectoryName(path);
                return true;
            }
            catch (ArgumentException)
            {
                directoryPath = null;
                return false;
            }
        }
    }
}
