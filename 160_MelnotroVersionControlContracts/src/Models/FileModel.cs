namespace Melnotro.VersionControl.Contracts.Models
{
    /// <summary>
    /// A file of the storage manager's file list.
    /// </summary>
    public class FileModel
    {
        /// <summary>The file's full path.</summary>
        public string FullName { get; set; }

        /// <summary>The folder that holds the file.</summary>
        public string Path { get; set; }
    }
}
