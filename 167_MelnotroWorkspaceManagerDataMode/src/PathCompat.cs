using System;
using System.IO;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// net48 lacks Path.GetRelativePath (the project's documents and outputs kept relative to its
    /// folder): the path of a file or folder relative to a folder, as 094's importers compute it.
    /// </summary>
    internal static class PathCompat
    {
        public static string GetRelativePath(string relativeTo, string path)
        {
            string folder = Path.GetFullPath(relativeTo);
            if (!folder.EndsWith(Path.DirectorySeparatorChar.ToString()))
                folder += Path.DirectorySeparatorChar;
            var baseUri = new Uri(folder);
            var pathUri = new Uri(Path.GetFullPath(path));
            if (baseUri.Scheme != pathUri.Scheme)
                return path;
            string relative = Uri.UnescapeDataString(baseUri.MakeRelativeUri(pathUri).ToString());
            return relative.Replace('/', Path.DirectorySeparatorChar);
        }
    }
}
