using System.IO;

namespace Melnotro.VersionControl.Contracts.Interfaces
{
    /// <summary>
    /// The file system as the version-control services see it: files and folders are checked,
    /// copied and moved through it.
    /// </summary>
    public interface IFileSystemService
    {
        bool IsFileExists(string fileName);
        bool IsDirectoryExists(string path);
        string GetFileName(string path);

        /// <summary>
        /// The folder that holds the path; with withSlash it ends with a directory separator. Null
        /// for a root or an empty path.
        /// </summary>
        string GetParentFolder(string path, bool withSlash);
        void CopyFile(string sourceFileName, string destinationFileName);
        void CopyDirectory(DirectoryInfo sourceFolder, string destinationFolder);
        void FileMove(string sourceFileName, string destinationFileName);
    }
}
