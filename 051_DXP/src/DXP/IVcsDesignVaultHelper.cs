using RT_VcsInterfaces;

namespace DXP
{
    /// <summary>
    /// Calls on a version-control design vault (a repository) given as an argument.
    /// </summary>
    public static class IVcsDesignVaultHelper
    {
        public static TRepositoryType GetRepositoryType(IVcsDesignVault designVault) => designVault.GetRepositoryType();
    }
}
