using RT_VcsInterfaces;

namespace Melnotro.VersionControl.Contracts.Models
{
    /// <summary>
    /// Where a project is to be imported: the vault and the path within it.
    /// </summary>
    public class VcsImportData
    {
        public VcsImportData(IVcsDesignVault vault, string path)
        {
            Vault = vault;
            Path = path;
        }

        public IVcsDesignVault Vault { get; }

        public string Path { get; }
    }
}
