/*
 * Forwards file and folder queries, copies and moves to System.IO behind IFileSystemService. Only
 * GetParentFolder and CopyDirectory add logic of their own.
 */
using System.IO;
using Melnotro.VersionControl.Contracts.Interfaces;

namespace Melnotro.VersionControl.DomainServices
{
    /// <summary>
    /// The local file system.
    /// </summary>
    public class FileSystemService : IFileSystemService
    {
        public bool IsFileExists(string fileName) => File.Exists(fileName);

        public bool IsDirectoryExists(string path) => Directory.Exists(path);

        public string GetFileName(string path) => Path.GetFileName(path);

        public string GetParentFolder(string path, bool withSlash)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }

            // Trailing separators are trimmed first so a folder path yields its own parent. For
            // example, C:\a\b\ becomes C:\a\b, whose directory name is C:\a. Without the trim the
            // result would be C:\a\b.
            var parent = Path.GetDirectoryName(path.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
            // A root has no parent: C:\ trims to C:, GetDirectoryName gives null, and null is
            // returned.
            if (string.IsNullOrEmpty(parent))
            {
                return null;
            }

            // withSlash adds exactly one separator, and none when the parent already ends with
            // one.
            return withSlash && !parent.EndsWith(Path.DirectorySeparatorChar.ToString()) ? parent + Path.DirectorySeparatorChar : parent;
        }

        public void CopyFile(string sourceFileName, string destinationFileName) => File.Copy(sourceFileName, destinationFileName);

        /// <summary>
        /// Copies the folder with all its files and subfolders to the destination, made if missing.
        /// </summary>
        public void CopyDirectory(DirectoryInfo sourceFolder, string destinationFolder)
        {
            // CreateDirectory does nothing when the folder exists. CopyTo without overwrite throws
            // IOException on a name already present, which stops the copy after the files copied
            // so far.
            Directory.CreateDirectory(destinationFolder);
            foreach (var file in sourceFolder.GetFiles())
            {
                file.CopyTo(Path.Combine(destinationFolder, file.Name));
            }

            foreach (var folder in sourceFolder.GetDirectories())
            {
                // Recurses depth first, building each subfolder's destination from its own name.
                CopyDirectory(folder, Path.Combine(destinationFolder, folder.Name));
            }
        }

        public void FileMove(string sourceFileName, string destinationFileName) => File.Move(sourceFileName, destinationFileName);
    }
}
