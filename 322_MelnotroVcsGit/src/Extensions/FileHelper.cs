using System;
using System.IO;

namespace Melnotro.Vcs.Git.Extensions;

internal static class FileHelper
{
    /// <summary>
    /// Reset readonly attribute and try delete
    /// </summary>
    private static bool ResetReadOnlyAttribute(string filePath)
    {
        try
        {
            // Setting Normal clears ReadOnly, which would otherwise make the delete throw
            // UnauthorizedAccessException.
            var fileInfo = new FileInfo(filePath)
            {
                Attributes = FileAttributes.Normal
            };

            // The file is deleted here already, so callers that only want the attribute reset
            // still lose the file.
            fileInfo.Delete();
            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Deletes file ignoring all exceptions during operation
    /// </summary>
    /// <returns>Return true if file was actually deleted, False for other cases</returns>
    public static bool SafeFileDelete(string filePath)
    {
        if (!File.Exists(filePath))
            return false;

        // Its result is ignored; if this already removed the file, the File.Delete below is a
        // no-op on a missing path and still reports true.
        ResetReadOnlyAttribute(filePath);

        try
        {
            File.Delete(filePath);
            return true;
        }
        catch
        {
        }

        return false;
    }

    /// <summary>
    /// Recursively deletes directory (with nested subdirectories) ignoring all exceptions during operation
    /// </summary>
    public static void SafeDirectoryDelete(string dir)
    {
        if (!Directory.Exists(dir))
            return;

        // Children go first because Directory.Delete without the recursive flag fails on a
        // non-empty folder.
        foreach (var subDir in Directory.EnumerateDirectories(dir))
            SafeDirectoryDelete(subDir);

        // Each file is removed as a side effect of the attribute reset, leaving the folder empty
        // for the non-recursive delete.
        foreach (var file in Directory.EnumerateFiles(dir))
            ResetReadOnlyAttribute(file);

        try
        {
            // If any file or subfolder survived, this throws and the folder stays; the caller gets
            // no signal.
            Directory.Delete(dir);
        }
        catch
        {
        }
    }

    /// <summary>
    /// Copies the content of directory to another directory (Recursively includes all subdirectories and content)
    /// </summary>
    /// <remarks>The code is copies from <see href="https://learn.microsoft.com/en-us/dotnet/standard/io/how-to-copy-directories"/></remarks>
    public static void CopyDirectory(string sourceDir, string destDir, bool recursive = true)
    {
        // Check if the source directory exists
        if (!Directory.Exists(sourceDir))
            throw new DirectoryNotFoundException($"Source directory \"{sourceDir}\" not found");

        // Create the destination directory
        if (!Directory.Exists(destDir))
            Directory.CreateDirectory(destDir);

        // Get information about the source directory
        var dir = new DirectoryInfo(sourceDir);

        // Get the files in the source directory and copy to the destination directory
        foreach (var file in dir.GetFiles())
        {
            var targetFilePath = Path.Combine(destDir, file.Name);
            // CopyTo without overwrite throws IOException when the target file exists, aborting
            // the rest of the copy.
            file.CopyTo(targetFilePath);
        }

        // If recursive and copying subdirectories, recursively call this method
        if (recursive)
        {
            foreach (var subDir in dir.GetDirectories())
            {
                var newDestinationDir = Path.Combine(destDir, subDir.Name);
                // Recursion always passes true, so the flag only matters at the top level.
                CopyDirectory(subDir.FullName, newDestinationDir, true);
            }
        }
    }
}
