using System;
using System.IO;

namespace Melnotro.Melmedex.Exporter
{
    public static class FileUtils
    {
        /// <summary>
        /// Deletes a folder if it exists.
        /// </summary>
        /// <param name="folderPath">The path to the folder to delete</param>
        /// <exception cref="Exception">Thrown when the folder exists but cannot be deleted</exception>
        public static void DeleteFolderIfExists(string folderPath)
        {
            if (!Directory.Exists(folderPath))
                return;

            try
            {
                // Recursive, so all contents are removed along with the folder.
                Directory.Delete(folderPath, true); // true = recursive delete
            }
            catch (Exception)
            {
                throw new Exception($"Cannot delete folder \"{folderPath}\". Check that you have rights to delete this folder and it's not locked.");
            }
        }

        /// <summary>
        /// Creates a folder if it doesn't exist.
        /// </summary>
        /// <param name="folderPath">The path to the folder to create</param>
        /// <exception cref="Exception">May throw exceptions from Directory.CreateDirectory</exception>
        public static void CreateFolderIfNotExist(string folderPath)
        {
            // CreateDirectory also builds any missing parent folders. Null or empty paths pass the
            // Exists check and then throw from CreateDirectory.
            if (!Directory.Exists(folderPath))
                Directory.CreateDirectory(folderPath);
        }
    }
}
