using System;
using System.IO;
using System.Linq;
using Melnotro.Comments.Contracts.Services;

namespace Melnotro.Comments.ServerModule.Services
{
    /// <summary>
    /// Keeps the design screenshots of comment threads on disk, one PNG file a thread in the user's
    /// local application data (Comments\Screenshots), and answers their size and removal.
    /// </summary>
    internal class DesignScreenshotService : IDesignScreenshotService
    {
        private readonly string folder = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Melnotro", "Comments", "Screenshots");

        public byte[] GetCommentThreadDesignScreenshot(string threadId)
        {
            var file = GetFile(threadId);
            return file != null && File.Exists(file) ? File.ReadAllBytes(file) : null;
        }

        /// <summary>The saved file's URL (file://), or null when there is nothing to save.</summary>
        public string SaveCommentThreadDesignScreenshot(string threadId, byte[] data)
        {
            var file = GetFile(threadId);
            if (file == null || data == null)
                return null;

            Directory.CreateDirectory(folder);
            File.WriteAllBytes(file, data);
            return new Uri(file).AbsoluteUri;
        }

        public void ClearCache()
        {
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        public long GetCacheSize()
        {
            return Directory.Exists(folder) ? new DirectoryInfo(folder).GetFiles().Sum(file => file.Length) : 0;
        }

        private string GetFile(string threadId)
        {
            return string.IsNullOrEmpty(threadId) ? null : Path.Combine(folder, string.Concat(threadId.Split(Path.GetInvalidFileNameChars())) + ".png");
        }
    }
}
