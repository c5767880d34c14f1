/*
 * SSH form state: a private key path and a SecureString passphrase.
 */
using System.Security;

namespace Melnotro.Vcs.Git.Contracts.Interfaces.ViewModels
{
    public interface ISshAuthViewModel
    {
        SecureString Passphrase { get; set; }
        string PrivateKeyPath { get; set; }
    }
}
