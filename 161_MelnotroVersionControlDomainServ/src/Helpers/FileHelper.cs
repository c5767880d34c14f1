/*
 * Deletes files and directory trees while swallowing failures, reporting success as a bool only
 * for single files.
 */
using System;
using System.IO;

namespace Melnotro.VersionControl.DomainServices.Helpers
{
    internal static class FileHelper
    {
        /// <summary>
        /// Resets the attributes to Normal and then deletes the file through FileInfo; any
        /// exception gives false.
        /// </summary>
        private static bool ResetReadOnlyAttribute(string filePath)
        {
            try
            {
                new FileInfo(filePath) { Attributes = FileAttributes.Normal }.Delete();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// A path that does not exist gives false at once; otherwise the result comes from the
        /// second File.Delete call, and any exception there gives false.
        /// </summary>
        public static bool SafeFileDelete(string filePath)
        {
            if (!File.Exists(filePath))
            {
                return false;
            }

            ResetReadOnlyAttribute(filePath);

            try
            {
                File.Delete(filePath);
                return true;
            }
            catch
            {
                // Nothing to do here.
                return false;
            }
        }

        /// <summary>
        /// Recurses into subfolders first and removes their files through ResetReadOnlyAttribute,
        /// so that each Directory.Delete, which is not recursive, meets an emptied folder; a folder
        /// that still cannot be deleted is left in place silently.
        /// </summary>
        public static void SafeDirectoryDelete(string dir)
        {
            if (Directory.Exists(dir))
            {
                foreach (string subDir in Directory.EnumerateDirectories(dir))
                {
                    SafeDirectoryDelete(subDir);
                }

                foreach (string file in Directory.EnumerateFiles(dir))
                {
                    ResetReadOnlyAttribute(file);
                }

                try
                {
                    Directory.Delete(dir);
                }
                catch (Exception)
                {
                    // Nothing to do here.
                }
            }
        }
    }
}
