/*
 * File-system helpers: recursive folder deletion, moving a file with optional overwrite, and a
 * check for a zero-length file.
 */
using System.IO;

namespace Melnotro.Designer.Mechatronic
{
    public static class IoUtilities
    {
        /// <summary>
        /// Every exception is swallowed, so the folder can be left partly deleted with nothing
        /// reported; callers that need to know can check Directory.Exists afterwards.
        /// </summary>
        public static void DeleteFolderAndItsContents(string folderPath)
        {
            try
            {
                var directory = new DirectoryInfo(folderPath);
                foreach (FileInfo file in directory.GetFiles()) file.Delete();
                foreach (DirectoryInfo subDirectory in directory.GetDirectories())
                {
                    DeleteFolderAndItsContents(subDirectory.FullName);
                    // The recursive call normally removes the subfolder already, so this Delete
                    // runs only if it is still there.
                    if (Directory.Exists(subDirectory.FullName))
                    {
                        subDirectory.Delete();
                    }
                }
                Directory.Delete(folderPath);
            }
            catch
            {
            }
        }

        public static void MoveFile(string sourceFileName, string destFileName, bool force)
        {
            // Without force, File.Move throws IOException if the destination exists.
            if (force && File.Exists(destFileName))
            {
                File.Delete(destFileName);
            }
            File.Move(sourceFileName, destFileName);
        }

        public static bool IsEmptyFile(string filePath)
        {
            // Throws FileNotFoundException if the file does not exist.
            return new FileInfo(filePath).Length == 0;
        }
    }
}
