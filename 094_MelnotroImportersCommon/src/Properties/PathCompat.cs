namespace Melnotro.Importers.Common.Utils
{
    /// <summary>
    /// net48 lacks Path.GetRelativePath (ImporterUtil's ids from paths): the path of one file
    /// relative to a folder.
    /// </summary>
    internal static class PathCompat
    {
        public static string GetRelativePath(string relativeTo, string path)
        {
            var baseUri = new Uri(Path.GetFullPath(CommonUtils.IncludeTrailingPathDelimiter(relativeTo)));
            var pathUri = new Uri(Path.GetFullPath(path));
            if (baseUri.Scheme != pathUri.Scheme)
                return path;

            var relative = Uri.UnescapeDataString(baseUri.MakeRelativeUri(pathUri).ToString());
            return relative.Replace('/', Path.DirectorySeparatorChar);
        }
    }
}
