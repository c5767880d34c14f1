/*
 * Unpacks a zipped report into a results folder and renames its top folder to a unique report
 * name. Every entry is checked to stay inside the target folder. Existing files or folders at
 * entry paths are deleted before extraction, and the path of the html entry is remembered. The
 * first entry's top-level folder is then moved to the report name and the html path is rewritten
 * to match. When a suffix is needed, reportName is updated in place.
 */
using System;
using System.IO;
using System.IO.Compression;

namespace SIAnalyzer.Helpers
{
    public static class ReportHelper
    {
        public static string ExtractTemplateArchive(string setSolverResultsFolder, ref string reportName,
            byte[] reportArchive)
        {
            string generatedHtml = null;
            string resultFolder = null;

            using (var memory = new MemoryStream(reportArchive))
            using (var archive = new ZipArchive(memory, ZipArchiveMode.Read))
            {
                foreach (var entry in archive.Entries)
                {
                    var entryPath = $"{setSolverResultsFolder}/{entry.FullName}";
                    if (!IsInsideFolder(setSolverResultsFolder, entryPath))
                        throw new IOException($"Archive entry '{entry.FullName}' is outside the target folder.");

                    if (Path.GetExtension(entryPath) == ".html")
                        generatedHtml = entryPath;

                    // Only the first entry's leading folder is used, so all entries are expected
                    // to lie under that one folder.
                    if (string.IsNullOrEmpty(resultFolder))
                        resultFolder = entry.FullName.Substring(0, entry.FullName.IndexOf('/'));

                    // ExtractToDirectory throws when a file already exists, so earlier results at
                    // the same paths are removed first.
                    if (File.Exists(entryPath))
                        File.Delete(entryPath);

                    if (Directory.Exists(entryPath))
                        Directory.Delete(entryPath, true);
                }
                
                archive.ExtractToDirectory(setSolverResultsFolder);
            }
            
            if (string.IsNullOrEmpty(generatedHtml))
                return null;

            // Replace the general report/generatedHTML path to the latest generated report path
            if (!Directory.Exists(setSolverResultsFolder + "/" + resultFolder))
                return null;
            
            var dirInfo = new DirectoryInfo(setSolverResultsFolder + "/" + resultFolder);
            
            var name = reportName;
            var targetDirectory = setSolverResultsFolder + "/" + reportName;
            var i = 0;
            // Suffixes count from 0: if Report exists, the code tries Report_(0), then Report_(1),
            // and so on.
            while (Directory.Exists(targetDirectory))
            {
                reportName = $"{name}_({i++})";
                targetDirectory = setSolverResultsFolder + "/" + reportName;
            }

            dirInfo.MoveTo(targetDirectory);
            generatedHtml =
                generatedHtml.Replace(setSolverResultsFolder + "/" + resultFolder,
                    setSolverResultsFolder + "/" + reportName);

            return generatedHtml;
        }

        private static bool IsInsideFolder(string baseFolder, string path)
        {
            var basePath = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
            // The trailing separator keeps a sibling such as results2 from matching the base
            // folder results. The length check rejects the base folder itself.
            basePath = basePath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            var fullPath = Path.GetFullPath(path);
            return fullPath.Length > basePath.Length &&
                   fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }
    }
}
