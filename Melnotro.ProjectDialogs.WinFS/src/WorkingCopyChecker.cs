using System;
using System.IO;
using System.Linq;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Dto;

namespace Melnotro.ProjectDialogs.WinFS
{
    /// <summary>
    /// Whether a folder can take a working copy: its path must be a valid, rooted folder path and
    /// no file may stand there; a folder that already holds something is reported as not empty.
    /// </summary>
    internal class WorkingCopyChecker : IWorkingCopyChecker
    {
        public WorkingCopyCheckResult Check(string dir)
        {
            var result = new WorkingCopyCheckResult { Dir = dir };
            if (string.IsNullOrWhiteSpace(dir) || dir.IndexOfAny(Path.GetInvalidPathChars()) >= 0 || !Path.IsPathRooted(dir))
                result.Error = $"'{dir}' is not a valid folder path.";
            else if (File.Exists(dir))
                result.Error = $"'{dir}' is a file.";
            else
                result.IsDirNotEmpty = Directory.Exists(dir) && Directory.EnumerateFileSystemEntries(dir).Any();
            return result;
        }

        /// <summary>When a file of the folder (or its subfolders) was last written; the earliest time without files.</summary>
        public DateTime GetNewestFileDateTime(string dir) =>
            Directory.Exists(dir)
                ? Directory.EnumerateFiles(dir, "*", SearchOption.AllDirectories).Select(File.GetLastWriteTime).DefaultIfEmpty(DateTime.MinValue).Max()
                : DateTime.MinValue;
    }
}
