/*
 * Builds per-page output file names by inserting a page suffix between a file's name and its
 * extension, keeping its directory.
 */
using System.IO;
using Melnotro.Designer.PcbDrawing.Contracts;

namespace Melnotro.Designer.PcbDrawing.Importers.Implementation
{
    internal static class ExportNaming
    {
        private const string PageFileNameSuffix = " - page{0}";

        public static string GetPageFileName(string fileName, DrawingDocumentPage page)
        {
            return AddFileNameSuffix(fileName, string.Format(PageFileNameSuffix, page.HumanlyIndex));
        }

        private static string AddFileNameSuffix(string filename, string suffix)
        {
            // A root path has no directory name, so "" is used and Combine returns the bare name.
            // Example: C:\out\board.png, page index 2, gives C:\out\board - page2.png.
            string directory = Path.GetDirectoryName(filename);
            if (directory == null)
            {
                directory = "";
            }

            string pureName = Path.GetFileNameWithoutExtension(filename);
            string extension = Path.GetExtension(filename);

            return Path.Combine(directory, pureName + suffix + extension);
        }
    }
}
