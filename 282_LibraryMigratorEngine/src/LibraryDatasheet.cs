using System.IO;
using System.Security.Cryptography;

namespace LibraryMigrator.Engine
{
    /// <summary>
    /// A datasheet that a library's components name (a description and a file path or a link): the
    /// file's name, size and content hash are read when the path is a file that exists; the item and
    /// revision it is released as, and its release state, are set by the migrator.
    /// </summary>
    public class LibraryDatasheet
    {
        public LibraryDatasheet(string description, string url)
        {
            Description = description ?? string.Empty;
            URL = url ?? string.Empty;
            IsFile = !string.IsNullOrEmpty(URL) && !IsLink(URL);
            IsAbsent = IsFile && !File.Exists(URL);
            if (IsFile)
            {
                FileName = Path.GetFileName(URL);
                Caption = Path.GetFileNameWithoutExtension(URL);
            }
            if (IsFile && !IsAbsent)
            {
                FileSize = new FileInfo(URL).Length.ToString();
                using (var md5 = MD5.Create())
                using (var stream = File.OpenRead(URL))
                {
                    FileHash = System.BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", string.Empty);
                }
                Hash = FileHash;
            }
        }

        public string Description { get; }
        public string URL { get; }
        public bool IsFile { get; }
        public bool IsAbsent { get; }
        public string FileName { get; }
        public string Caption { get; }
        public string FileSize { get; }
        public string FileHash { get; }
        public string Hash { get; }

        public string ItemGuid { get; set; }
        public string ItemHrid { get; set; }
        public string RevisionGuid { get; set; }
        public string FolderGuid { get; set; }
        public bool IsReleased { get; set; }
        public bool IsMustBeReleased { get; set; }
        public bool IsMigrated { get; set; }

        private static bool IsLink(string url)
        {
            return url.StartsWith("http://", System.StringComparison.OrdinalIgnoreCase)
                || url.StartsWith("https://", System.StringComparison.OrdinalIgnoreCase)
                || url.StartsWith("www.", System.StringComparison.OrdinalIgnoreCase);
        }
    }
}
