using System.IO;

namespace Melnotro.Sch.Base.Utils
{
    /// <summary>
    /// Path parts of document and library paths, callable as extensions of the path.
    /// </summary>
    public static class PathHelper
    {
        public static bool IsPathRooted(this string path)
        {
            return Path.IsPathRooted(path);
        }

        public static string GetFileName(this string path)
        {
            return Path.GetFileName(path);
        }

        public static string GetFileNameWithoutExtension(this string path)
        {
            return Path.GetFileNameWithoutExtension(path);
        }

        public static string GetExtension(this string path)
        {
            return Path.GetExtension(path);
        }

        public static string GetDirectoryName(this string path)
        {
            return Path.GetDirectoryName(path);
        }
    }
}
