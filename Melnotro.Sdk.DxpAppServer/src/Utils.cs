using System.IO;

namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// File helpers of the client library.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// Copies a folder with its files and subfolders into the destination (made when missing),
        /// overwriting files of the same name.
        /// </summary>
        public static void DirectoryCopy(string sourceDirName, string destDirName)
        {
            Directory.CreateDirectory(destDirName);
            foreach (var file in Directory.GetFiles(sourceDirName))
                File.Copy(file, Path.Combine(destDirName, Path.GetFileName(file)), true);
            foreach (var dir in Directory.GetDirectories(sourceDirName))
                DirectoryCopy(dir, Path.Combine(destDirName, Path.GetFileName(dir)));
        }
    }
}
