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
        WipShare,
        /// <summary>A remote reached without credentials.</summary>
        Anonymous,
        DXP,
        A365,
        Forward,
        auth_none = Anonymous,

        /// <summary>The name the credentials dialog uses for basic (user name and password) authentication over HTTPS.</summary>
        HTTPS = Basic
    }
}
