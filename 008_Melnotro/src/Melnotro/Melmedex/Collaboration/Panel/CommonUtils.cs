using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using RT_VcsInterfaces;

namespace Melnotro.Melmedex.Collaboration.Panel
{
    /// <summary>
    /// The panel's shared helpers: the host's version-control manager, the pulled simulation
    /// archives and how long ago a message was sent (in no file; written from the panel's callers).
    /// </summary>
    public static class CommonUtils
    {
        /// <summary>The host's version-control manager (its "VersionControl" module); null without one.</summary>
        public static IVcsManager VcsManager => VCS.GlobalVars.VcsManager;

        /// <summary>Whether the file opens as a zip archive.</summary>
        public static bool IsZipFileValid(string filePath)
        {
            try
            {
                using (var archive = ZipFile.OpenRead(filePath))
                {
                    return archive.Entries != null;
                }
            }
            catch (InvalidDataException)
            {
                return false;
            }
            catch (IOException)
            {
                return false;
            }
        }

        /// <summary>
        /// Unpacks the archive into a folder of its own beside it (named after it) and returns the
        /// unpacked files.
        /// </summary>
        public static string[] UnpackZipFile(string filePath)
        {
            var folder = Path.Combine(Path.GetDirectoryName(filePath), Path.GetFileNameWithoutExtension(filePath));
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }

            ZipFile.ExtractToDirectory(filePath, folder);
            return Directory.GetFiles(folder, "*", SearchOption.AllDirectories);
        }

        /// <summary>How long before now the UTC time was, in its largest whole unit ("3 hours ago").</summary>
        public static string GetTimeAgo(DateTime utcTime)
        {
            var span = DateTime.UtcNow - utcTime;
            if (span.TotalMinutes < 1)
            {
                return "just now";
            }

            var (count, unit) =
                span.TotalHours < 1 ? ((int)span.TotalMinutes, "minute") :
                span.TotalDays < 1 ? ((int)span.TotalHours, "hour") :
                span.TotalDays < 30 ? ((int)span.TotalDays, "day") :
                span.TotalDays < 365 ? ((int)(span.TotalDays / 30), "month") :
                ((int)(span.TotalDays / 365), "year");
            return count + " " + unit + (count == 1 ? "" : "s") + " ago";
        }
    }
}
