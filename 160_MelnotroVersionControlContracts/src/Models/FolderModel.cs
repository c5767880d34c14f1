namespace Melnotro.VersionControl.Contracts.Models
{
    /// <summary>
    /// A folder of the storage manager's folder tree.
    /// </summary>
    public class FolderModel
    {
        /// <summary>The folder's full path.</summary>
        public string Path { get; set; }
    }
}
