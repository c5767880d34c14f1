/*
 * Compares two paths' roots ignoring case and surrounding whitespace, for example "C:\a" and
 * "c:\b" share the root and give true.
 */
using System.IO;

namespace CSharpPlugin.Utils
{
    internal static class PathUtils
    {
        public static bool SameDrive(string firstPath, string secondPath)
        {
            return Path.GetPathRoot(firstPath).SameText(Path.GetPathRoot(secondPath));
        }
    }
}
