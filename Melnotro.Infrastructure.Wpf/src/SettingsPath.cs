namespace Melnotro.Infrastructure.Wpf
{
    /// <summary>
    /// Keys of view settings, in the form of the settings section keys: rooted, parts joined by
    /// '/' ("/MaterialLibrary/MainGrid"). A null or empty part is left out.
    /// </summary>
    public static class SettingsPath
    {
        public const char Separator = '/';

        public static string Combine(string basePath, string part)
        {
            var root = string.IsNullOrEmpty(basePath) ? Separator.ToString() : basePath.TrimEnd(Separator) + Separator;
            if (string.IsNullOrEmpty(part))
                return string.IsNullOrEmpty(basePath) ? root : basePath;
            return root + part.TrimStart(Separator);
        }
    }
}
