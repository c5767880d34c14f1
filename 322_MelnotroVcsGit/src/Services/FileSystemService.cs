/*
 * Thin wrappers over System.IO for the provider. WriteAllBytes, DeleteFolder and DeleteFile turn
 * any exception into false, while the other calls let exceptions through. The class also hashes
 * file contents, reads UTC write times and maps a file to the path of its metadata file beside it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Melnotro.Vcs.Git.Contracts.Interfaces.Services;

namespace Melnotro.Vcs.Git.Services;

/// <summary>
/// The file operations of the Git provider. A file's merge metadata (FileMetadata) is kept beside
/// it, in "&lt;folder&gt;/.vcsmeta/&lt;file name&gt;.json".
/// </summary>
public class FileSystemService : IFileSystemService
{
    private const string MetadataFolderName = ".vcsmeta";

    public bool IsDirectoryExists(string path) => Directory.Exists(path);

    public void CreateDirectory(string path) => Directory.CreateDirectory(path);

    public bool DirectoryEmpty(string directory, string except = null)
    {
        // True when the folder has no entries other than one named except, compared by name and
        // case-insensitively. With except null, any entry counts. A missing folder throws.
        return !Directory.EnumerateFileSystemEntries(directory)
            .Any(e => except == null || !string.Equals(Path.GetFileName(e), except, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// A missing file counts as not read-only.
    /// </summary>
    public bool FileIsReadOnly(string fileName) => File.Exists(fileName) && new FileInfo(fileName).IsReadOnly;

    public bool WriteAllBytes(string fileName, byte[] data)
    {
        try
        {
            File.WriteAllBytes(fileName, data);
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    public bool DeleteFolder(string folderPath, bool recursive)
    {
        try
        {
            Directory.Delete(folderPath, recursive);
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    public IQueryable<string> GetFiles(string folderPath, bool allDirectories = false)
    {
        return Directory.EnumerateFiles(folderPath, "*", allDirectories ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly)
            .AsQueryable();
    }

    /// <summary>
    /// File.Delete does not throw for a missing file, so that case also returns true.
    /// </summary>
    public bool DeleteFile(string fileName)
    {
        try
        {
            File.Delete(fileName);
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    public bool IsFileExists(string fileName) => File.Exists(fileName);

    /// <summary>
    /// An existing target file is overwritten.
    /// </summary>
    public void Copy(string oldName, string newName) => File.Copy(oldName, newName, true);

    /// <summary>
    /// Unlike DeleteFile, this lets errors propagate to the caller.
    /// </summary>
    public void Remove(string fileName) => File.Delete(fileName);

    public void CreateEmptyFile(string fileName) => File.WriteAllBytes(fileName, new byte[0]);

    public IEnumerable<string> GetChildFolders(string path, bool recursive)
    {
        return Directory.EnumerateDirectories(path, "*", recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
    }

    public string EnsureEndsWithSlash(string path)
    {
        // Null, empty or already-terminated paths come back unchanged; C:\p becomes C:\p\ on
        // Windows.
        if (string.IsNullOrEmpty(path) || path.EndsWith("\\") || path.EndsWith("/"))
            return path;
        return path + Path.DirectorySeparatorChar;
    }

    public string CalculateFileContentHash(string filePath)
    {
        using var stream = File.OpenRead(filePath);
        using var sha = SHA256.Create();
        // The SHA-256 of the file's bytes, as 64 uppercase hex characters with the dashes removed.
        return BitConverter.ToString(sha.ComputeHash(stream)).Replace("-", string.Empty);
    }

    public DateTime GetFileModifiedDate(string filePath) => File.GetLastWriteTimeUtc(filePath);

    public string GetMetadataFilePath(string filePath)
    {
        // Trace: C:\p\a.txt maps to C:\p\.vcsmeta\a.txt.json. A path with no directory part
        // combines from empty, giving .vcsmeta\a.txt.json.
        return Path.Combine(Path.GetDirectoryName(filePath) ?? string.Empty, MetadataFolderName, Path.GetFileName(filePath) + ".json");
    }
}
