namespace VaultExplorer.Common.Interfaces.Services
{
    /// <summary>The local file system as the explorer's downloads use it.</summary>
    public interface IFileSystemService
    {
        bool DirectoryExists(string path);

        /// <summary>Makes the folder (with its parents); false when it could not be made.</summary>
        bool CreateDirectory(string path);
    }
}
