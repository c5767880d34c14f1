/*
 * Deletes files and directories without throwing, and resolves the assembly directory and parent
 * directories.
 */
using DXP;
using System.IO;

namespace CollaborativeEditing.Helpers
{
    public static class FileHelper
    {
        /// <summary>
        /// Returns false if the directory does not exist or Delete throws. For example, a
        /// non-recursive delete of a non-empty directory fails and returns false.
        /// </summary>
        public static bool SafeDirectoryDelete(string? dir, bool recursive)
        {
            if (!Directory.Exists(dir))
            {
                return false;
            }

            try
            {
                Directory.Delete(dir, recursive);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns false if the file is absent or File.Delete throws.
        /// </summary>
        public static bool SafeFileDelete(string? filePath)
        {
            if (!File.Exists(filePath))
            {
                return false;
            }

            try
            {
                File.Delete(filePath);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static string? GetExecutingAssemblyPath()
        {
            // Gives the directory of the running assembly's file, not the file path itself.
            return Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
        }

        public static string? GetParentDirectory(string? dir) => Directory.GetParent(dir).FullName;
    }
}
