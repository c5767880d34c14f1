namespace Melnotro.Infrastructure.Wpf
{
    /// <summary>
    /// Paths of view models: the view ids from the root view model down, joined by '/'
    /// ("Document/Stackup"). A null or empty part is left out.
    /// </summary>
    public static class ViewModelPath
    {
        public const char Separator = '/';

        public static string Combine(string basePath, string part)
        {
            if (string.IsNullOrEmpty(part))
                return basePath;
            if (string.IsNullOrEmpty(basePath))
                return part;
            return basePath.TrimEnd(Separator) + Separator + part.TrimStart(Separator);
        }
    }
}
