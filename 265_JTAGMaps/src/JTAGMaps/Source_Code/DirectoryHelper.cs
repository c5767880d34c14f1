using System.IO;

namespace JTAGMaps.Source_Code
{
    public static class DirectoryHelper
    {
        /// <summary>The extension's folder: the one this plug-in's assembly was loaded from.</summary>
        public static string GetJTAGMapsExtensionDirectory()
        {
            return Path.GetDirectoryName(typeof(DirectoryHelper).Assembly.Location);
        }
    }
}
