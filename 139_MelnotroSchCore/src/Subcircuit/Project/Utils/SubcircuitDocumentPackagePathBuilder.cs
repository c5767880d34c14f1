/*
 * Places each subcircuit in a folder named by its id under the base path, creating the folder if
 * needed. Inside it, the builder picks the first free numbered name, starting at 1.SchDoc. If
 * 1.SchDoc and 2.SchDoc already exist, it returns 3.SchDoc. The depth is ignored, so each save of
 * the same id gets the next free number.
 */
using System.IO;
using Melnotro.Sch.Base.Utils;

namespace Melnotro.Sch.Core.Subcircuit.Project.Utils
{
    internal class SubcircuitDocumentPackagePathBuilder: ISubcircuitDocumentPathBuilder
    {
        private const string SubcircuitFileNameExt = ".SchDoc";

        public string GetSubcircuitFilePath(string basePath, string subcircuitId, int depth)
        {
            var fullPath = PathHelper.AddPathSeparator(Path.Combine(PathHelper.AddPathSeparator(basePath), subcircuitId));
            Directory.CreateDirectory(fullPath);
            return GetNextNumberedSubcircuitFileName(fullPath, string.Empty);
        }

        private string GetNextNumberedSubcircuitFileName(string filePath, string fileNamePrefix)
        {
            string fileName;
            int number = 0;

            // Tries numbers upward from 1 until no file of that name exists. A name is only
            // checked, not reserved, until the caller writes the file.
            do
            {
                number++;
                fileName = CreateNumberedSubcircuitFileName(filePath, fileNamePrefix, number);
            }
            while (File.Exists(fileName));

            return fileName;
        }

        private string CreateNumberedSubcircuitFileName(string filePath, string fileNamePrefix, int number)
        {
            return Path.Combine(filePath, $"{fileNamePrefix}{number}{SubcircuitFileNameExt}");
        }
    }
}
