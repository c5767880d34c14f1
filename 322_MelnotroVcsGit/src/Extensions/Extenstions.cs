using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Media.Imaging;
using DXP;
using EDP;
using Melnotro.Vcs.Git.Contracts.Models;

namespace Melnotro.Vcs.Git.Extensions;

public static class Extenstions
{
    /// <summary>
    ///     Convert the bitmap data into WPF BitmapImage. The is used to bind the Bitmap into UI
    /// </summary>
    /// <param name="bmp">Bitmap/Image to be used</param>
    /// <returns></returns>
    public static BitmapImage ToBitmapImage(this System.Drawing.Bitmap bmp)
    {
        // Disposing the stream is fine only because OnLoad caching below reads the whole image
        // during EndInit.
        using var memory = new System.IO.MemoryStream();
        bmp.Save(memory, ImageFormat.Png);
        memory.Position = 0;

        var bitmapImage = new BitmapImage();
        bitmapImage.BeginInit();
        bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
        bitmapImage.StreamSource = memory;
        bitmapImage.EndInit();
        // Freezing makes the image read-only and usable from threads other than the one that
        // created it, as WPF bindings need.
        bitmapImage.Freeze();
        return bitmapImage;
    }

    /// <summary>
    /// Return converted path with Windows <see cref="Path.DirectorySeparatorChar"/>
    /// to Unix directory separator <see cref="Path.AltDirectorySeparatorChar"/>
    /// </summary>
    /// <remarks>
    /// This conversion is required to correctly compare file paths from Melnotro (uses Windows) path representation to Libgit2Sharp (uses Unix path representation)
    /// </remarks>
    public static string ToUnixPathSeparator(this string path)
    {
        if (string.IsNullOrEmpty(path))
            return path;

        // On Windows "C:\a\b.txt" becomes "C:/a/b.txt"; an existing forward slash is left
        // unchanged.
        return path.Replace(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
    }

    /// <summary>
    /// Return converted path with Unix <see cref="Path.AltDirectorySeparatorChar"/>
    /// to Windows directory separator <see cref="Path.DirectorySeparatorChar"/>
    /// </summary>
    /// <remarks>
    /// This conversion is required to correctly compare file paths from to Libgit2Sharp (uses Unix path representation) to Melnotro (uses Windows) path representation
    /// </remarks>
    public static string ToWindowsPathSeparator(this string path)
    {
        if (string.IsNullOrEmpty(path))
            return path;

        return path.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
    }

    /// <summary>
    /// Determine if a <paramref name="path"/> contains Windows <see cref="Path.DirectorySeparatorChar"/>
    /// </summary>
    public static bool IsPathUsingDirectorySeparatorChar(string path)
        => path.Contains(Path.DirectorySeparatorChar);

    /// <summary>
    /// Determine if a <paramref name="path"/> contains Unix <see cref="Path.AltDirectorySeparatorChar"/>
    /// </summary>
    public static bool IsPathUsingAltDirectorySeparatorChar(string path)
        => path.Contains(Path.AltDirectorySeparatorChar);

    /// <summary>
    /// Includes trailing symbol to end of directory path if one wasn't already added
    /// </summary>
    /// <remarks>
    /// This call performs same magic as <see cref="Path.TrimEndingDirectorySeparator"/> but in inverse mode
    /// </remarks>
    /// <seealso href="https://learn.microsoft.com/en-us/dotnet/api/system.io.path.trimendingdirectoryseparator"/>
    public static string IncludeTrailingBackslash(this string dir, char separatorChar)
    {
        if (string.IsNullOrEmpty(dir))
            return dir;

        // Only the given separator counts, so "C:/dir" with '\\' becomes "C:/dir\\".
        if (dir.Last() == separatorChar)
            return dir;

        return dir + separatorChar;
    }

    /// <summary>
    /// Takes a file path and converts it to a relative directory path to baseDir
    /// </summary>
    /// <param name="filePath">File path to convert. If path is not a file but a directory, make sure it ends in a backslash</param>
    /// <param name="baseDir">A fully qualified path to convert the file</param>
    /// <returns></returns>
    public static string ToRelativeFilePath(this string filePath, string baseDir)
    {
        if (string.IsNullOrEmpty(filePath) || string.IsNullOrEmpty(baseDir))
            return filePath;

        // A path with only backslashes keeps a backslash base; any forward slash switches the base
        // to '/', and a base and file that end up using different separators never match.
        if (IsPathUsingDirectorySeparatorChar(filePath) && !IsPathUsingAltDirectorySeparatorChar(filePath))
            baseDir = IncludeTrailingBackslash(baseDir, Path.DirectorySeparatorChar);
        else //its mixture, so we need to use the safest option
            baseDir = IncludeTrailingBackslash(baseDir, Path.AltDirectorySeparatorChar);

        // Prefix matching ignores case, as Windows paths do; a path outside baseDir comes back
        // unchanged.
        if (!filePath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
            return filePath;

        // With base "C:\\repo" and "C:\\repo\\src\\a.txt" the result is "src\\a.txt".
        var newpath = filePath.Substring(baseDir.Length);

        return newpath;
    }

    /// <summary>
    /// Converts a relative to a fully qualified path.
    /// </summary>
    /// <param name="filePath">Input filePath can be either directory or file path</param>
    /// <param name="baseDir">Base directory to retrieve file from</param>
    /// <returns></returns>
    public static string ToAbsoluteFilePath(this string filePath, string baseDir)
    {
        if (string.IsNullOrEmpty(filePath) || string.IsNullOrEmpty(baseDir))
            return filePath;

        // If filePath is already rooted, Path.Combine returns it unchanged and baseDir is dropped.
        return Path.Combine(baseDir, filePath);
    }

    public static void AddRange(this IVcsFileNames fileNames, IEnumerable<string> files)
    {
        foreach (var file in files)
            fileNames.Add(file);
    }

    public static IEnumerable<IDocument> GetProjectDocuments(this IProject project)
    {
        var logicalCount = project.DM_LogicalDocumentCount();

        // Logical documents come first, then generated ones; virtual documents are never yielded.
        for (var i = 0; i < logicalCount; i++)
        {
            var document = IProjectHelper.DM_LogicalDocuments(project, i);

            if (document.DM_IsVirtualDocument())
                continue;

            yield return document;
        }

        var generatedCount = project.DM_GeneratedDocumentCount();

        for (var i = 0; i < generatedCount; i++)
        {
            var document = IProjectHelper.DM_GeneratedDocuments(project, i);

            if (document.DM_IsVirtualDocument())
                continue;

            yield return document;
        }
    }

    public static TFileModificationKind ToSDKFileModificationKind(this FileModificationKind fileModification)
    {
        return fileModification switch
        {
            FileModificationKind.Invalid => TFileModificationKind.FileModificationKind_Invalid,
            FileModificationKind.Unknown => TFileModificationKind.FileModificationKind_Unknown,
            FileModificationKind.Modified => TFileModificationKind.FileModificationKind_Modified,
            FileModificationKind.Deleted => TFileModificationKind.FileModificationKind_Deleted,

            _ => throw new ArgumentOutOfRangeException($"New file modification kind was added {fileModification}")
        };
    }

    public static string ToDebugString(this TVCSStatusSet statusSet)
    {
        // An empty set joins to an empty string, reported as "none".
        var result = string.Join(", ", statusSet.GetValues());

        if (string.IsNullOrEmpty(result))
            return "none";

        return result;
    }

    public static string ToShortHash(this IVcsRevisionInfo revisionInfo)
    {
        var sha = revisionInfo?.GetRevision();

        if (!string.IsNullOrEmpty(sha))
            return sha[..6];

        return "none";
    }
}
