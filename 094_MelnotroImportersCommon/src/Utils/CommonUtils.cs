namespace Melnotro.Importers.Common.Utils
{
    /// <summary>
    /// Path helpers the importers share.
    /// </summary>
    public static class CommonUtils
    {
        /// <summary>
        /// The path with one directory separator at its end; a path that already ends in one is
        /// returned as it is.
        /// </summary>
        public static string IncludeTrailingPathDelimiter(string path)
        {
            if (path == null)
                throw new ArgumentNullException(nameof(path));

            if (path.EndsWith(Path.DirectorySeparatorChar.ToString()) || path.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
                return path;

            return path + Path.DirectorySeparatorChar;
        }
    }
}
