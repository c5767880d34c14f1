/*
 * File-system operations behind an interface: existence checks, creation, copying, deletion,
 * listing, read-only and emptiness tests, content hashing, modification dates and metadata paths.
 * WriteAllBytes, DeleteFolder and DeleteFile return a bool, while Copy, Remove and CreateDirectory
 * return nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection.Metadata.Ecma335;

namespace Melnotro.Vcs.Git.Contracts.Interfaces.Services
{
    public interface IFileSystemService
    {
        bool IsDirectoryExists(string path);
        void CreateDirectory(string path);
        bool DirectoryEmpty(string directory, string except = null);
        bool FileIsReadOnly(string fileName);
        bool WriteAllBytes(string fileName, byte[] data);
        bool DeleteFolder(string folderPath, bool recursive);
        /// <summary>
        /// Returns IQueryable, so callers can compose LINQ over the results; allDirectories
        /// defaults to false.
        /// </summary>
        IQueryable<string> GetFiles(string folderPath, bool allDirectories = false);
        bool DeleteFile(string fileName);
        bool IsFileExists(string fileName);
        void Copy(string oldName, string newName);
        void Remove(string fileName);
        void CreateEmptyFile(string fileName);
        IEnumerable<string> GetChildFolders(string path, bool recursive);
        string EnsureEndsWithSlash(string path);

        string CalculateFileContentHash(string filePath);
        DateTime GetFileModifiedDate(string filePath);

        string GetMetadataFilePath(string filePath);
    }
}
