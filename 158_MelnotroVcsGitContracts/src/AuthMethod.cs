namespace Melnotro.Vcs.Git.Contracts
{
    /// <summary>
    /// WipShare and Vault are credential kinds alongside Basic and SSH.
    /// </summary>
    public enum AuthMethod
    {
        Basic,
        SSH,
        Vault,
        WipShare
    }
}
