/*
 * Each of the three getters builds a file name from the theme and tries it under the
 * MELNOTRO64_HOME folder. If the variable is unset or the file is absent there, the relative path
 * is returned and resolves against the process's current directory. App.LoadResources checks that
 * the returned paths exist.
 */
using System;
using System.IO;

namespace Melnotro.License.FrameViews
{
    /// <summary>
    /// Resolves theme resource file paths, preferring the MELNOTRO64_HOME folder when the file
    /// exists there.
    /// </summary>
    public static class MelnotroEnvironmentHelper
    {
        private static readonly string MelnotroHomePath;

        /// <summary>
        /// The variable is read once at type initialization; later changes to it have no effect for
        /// the rest of the process.
        /// </summary>
        static MelnotroEnvironmentHelper()
        {
            MelnotroHomePath = Environment.GetEnvironmentVariable("MELNOTRO64_HOME");
        }

        public static string GetWpfResourcesPath(string theme)
        {
            var resultFilePath = $@"System\Themes\Melnotro{theme}\WpfResources.xaml";
            if (MelnotroHomePath == null)
            {
                return resultFilePath;
            }

            var resultPath = Path.Combine(MelnotroHomePath, resultFilePath);

            // With theme "Dark" and home "C:\N", this returns
            // "C:\N\System\Themes\MelnotroDark\WpfResources.xaml" if it exists, otherwise the
            // relative path.
            if (!File.Exists(resultPath))
            {
                resultPath = resultFilePath;
            }

            return resultPath;
        }

        public static string GetColorsResourcesPath(string theme)
        {
            // With theme "Dark" the relative path is "System\Themes\Colors-MelnotroDarkGray.xml".
            var resultFilePath = $@"System\Themes\Colors-Melnotro{theme}Gray.xml";
            if (MelnotroHomePath == null)
            {
                return resultFilePath;
            }

            var resultPath = Path.Combine(MelnotroHomePath, resultFilePath);

            if (!File.Exists(resultPath))
            {
                resultPath = resultFilePath;
            }

            return resultPath;
        }

        public static string GetElementsResourcesPath(string theme)
        {
            // With theme "Dark" the relative path is "System\Themes\Elements-MelnotroDark.xml".
            var resultFilePath = $@"System\Themes\Elements-Melnotro{theme}.xml";
            if (MelnotroHomePath == null)
            {
                return resultFilePath;
            }

            var resultPath = Path.Combine(MelnotroHomePath, resultFilePath);

            if (!File.Exists(resultPath))
            {
                resultPath = $@"System\Themes\Elements-Melnotro{theme}.xml";
            }

            return resultPath;
        }
    }
}
