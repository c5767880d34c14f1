using System;
using System.IO;
using System.Linq;
using DXP;
using RT_ClientServerInterface;

namespace Melnotro.Vcs.SVN.Unicode
{
    /// <summary>
    /// The SVN provider's helpers (not in the first commit; written from their callers): paths and
    /// repository addresses (slashes, sub-folders, relative paths, file: URLs), working copies, the
    /// user's Yes/No/Cancel answer and the advanced option that makes the chosen SVN version the
    /// one for all actions.
    /// </summary>
    public static class SVNUtil
    {
        private static readonly char[] Delimiters = { '\\', '/' };

        public static string SlashesToBackSlashes(string path) => path?.Replace('/', '\\');

        public static string BackSlashesToSlashes(string path) => path?.Replace('\\', '/');

        /// <summary>The path without one trailing slash or backslash.</summary>
        public static string RemoveSlash(string path) =>
            !string.IsNullOrEmpty(path) && Delimiters.Contains(path[path.Length - 1]) ? path.Substring(0, path.Length - 1) : path;

        public static string IncludeTrailingPathDelimiter(string path) =>
            string.IsNullOrEmpty(path) || Delimiters.Contains(path[path.Length - 1]) ? path : path + Path.DirectorySeparatorChar;

        /// <summary>
        /// The sub-directory appended to the directory with one separator between them ("a" and
        /// "b/c" give "a/b/c"); an empty side gives the other.
        /// </summary>
        public static string AppendSubDirectory(string directory, string subDirectory, char separator = '/')
        {
            if (string.IsNullOrEmpty(subDirectory))
                return directory ?? string.Empty;
            if (string.IsNullOrEmpty(directory))
                return subDirectory;
            return RemoveSlash(directory) + separator + subDirectory.TrimStart(Delimiters);
        }

        /// <summary>
        /// The path of <paramref name="destinationPath"/> relative to the folder
        /// <paramref name="basePath"/> (both ending in a delimiter for folders): "..\" for each
        /// folder of the base that the destination does not share. Paths on different roots give
        /// the destination.
        /// </summary>
        public static string ExtractRelativePath(string basePath, string destinationPath)
        {
            var baseParts = basePath.Split(Delimiters);
            var destinationParts = destinationPath.Split(Delimiters);
            if (!string.Equals(baseParts[0], destinationParts[0], StringComparison.OrdinalIgnoreCase))
                return destinationPath;
            int common = 0;
            while (common < baseParts.Length - 1 && common < destinationParts.Length - 1 &&
                   string.Equals(baseParts[common], destinationParts[common], StringComparison.OrdinalIgnoreCase))
                common++;
            var up = string.Concat(Enumerable.Repeat(".." + Path.DirectorySeparatorChar, baseParts.Length - 1 - common));
            return up + string.Join(Path.DirectorySeparatorChar.ToString(), destinationParts.Skip(common));
        }

        public static string URLDecode(string url) => url == null ? null : Uri.UnescapeDataString(url);

        /// <summary>A file: URL's path as a local path: escapes decoded, slashes as the system's separators.</summary>
        public static string FileUrlToLocalPath(string path) =>
            URLDecode(path)?.Replace('/', Path.DirectorySeparatorChar).Replace('\\', Path.DirectorySeparatorChar);

        /// <summary>A local path as a file: URL's path: forward slashes, each segment escaped.</summary>
        public static string LocalPathToFileUrl(string path) =>
            string.Join("/", BackSlashesToSlashes(path ?? string.Empty).Split('/').Select(s => s.EndsWith(":") ? s : Uri.EscapeDataString(s)));

        /// <summary>
        /// Whether the URL lies in the repository at the address: the same address, or one of its
        /// sub-folders (compared without regard to case, slashes or escapes).
        /// </summary>
        public static bool StartsURL(string repositoryAddress, string url)
        {
            if (string.IsNullOrEmpty(repositoryAddress) || string.IsNullOrEmpty(url))
                return false;
            var root = RemoveSlash(BackSlashesToSlashes(URLDecode(repositoryAddress)));
            var candidate = BackSlashesToSlashes(URLDecode(url));
            return candidate.StartsWith(root, StringComparison.OrdinalIgnoreCase) &&
                   (candidate.Length == root.Length || candidate[root.Length] == '/');
        }

        public static int StrToIntDef(string value, int defaultValue) => int.TryParse(value, out var result) ? result : defaultValue;

        /// <summary>Whether the folder is in an SVN working copy: it or a folder above it holds .svn.</summary>
        public static bool CheckIfDirIsSVN(string directory)
        {
            for (var folder = string.IsNullOrEmpty(directory) ? null : new DirectoryInfo(directory); folder != null; folder = folder.Parent)
            {
                if (Directory.Exists(Path.Combine(folder.FullName, SVNConsts.SVNDir)))
                    return true;
            }
            return false;
        }

        /// <summary>The file's path with the letter case it is stored under; the path itself when it is not on disk.</summary>
        public static string GetTrueFilePath(string fileName)
        {
            string stored = null;
            return FindFileInFolderBranch_ReturnStoredName(Path.GetFileName(fileName), Path.GetDirectoryName(fileName), ref stored) ? stored : fileName;
        }

        /// <summary>
        /// Finds the file in the folder without regard to letter case; the full path it is stored
        /// under goes to <paramref name="storedName"/>.
        /// </summary>
        public static bool FindFileInFolderBranch_ReturnStoredName(string fileName, string folder, ref string storedName)
        {
            if (string.IsNullOrEmpty(fileName) || string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
                return false;
            var found = Directory.GetFiles(folder).FirstOrDefault(f => string.Equals(Path.GetFileName(f), fileName, StringComparison.OrdinalIgnoreCase));
            if (found == null)
                return false;
            storedName = found;
            return true;
        }

        /// <summary>The user's answer to a Yes/No/Cancel question; anything but Yes or No is Cancel.</summary>
        public static TaskDialogResult ConfirmNoYesCancel(string text)
        {
            switch (DXP.Utils.ConfirmNoYesCancel(text))
            {
                case TDialogResult.mrYes:
                    return TaskDialogResult.Yes;
                case TDialogResult.mrNo:
                    return TaskDialogResult.No;
                default:
                    return TaskDialogResult.Cancel;
            }
        }

        /// <summary>The advanced option VCS.UseDefinedSVNProvider: the chosen SVN version serves all actions, not only checkouts.</summary>
        public static bool UseDefinedSVNProvider()
        {
            var options = IClientHelper.GetInternalOptions(GlobalVars.Client);
            return options != null && options.OptionExists(SVNConsts.AdvancedOptionVCSUseDefinedSVNProvider) &&
                   options.ReadBoolean(SVNConsts.AdvancedOptionVCSUseDefinedSVNProvider);
        }
    }
}
