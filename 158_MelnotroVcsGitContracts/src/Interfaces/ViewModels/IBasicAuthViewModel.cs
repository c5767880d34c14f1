/*
 * Basic-auth form state: a user name and a password held as a SecureString.
 */
using System.Security;

namespace Melnotro.Vcs.Git.Contracts.Interfaces.ViewModels
{
    public interface IBasicAuthViewModel
    {
        string UserName { get; set; }
        SecureString Password { get; set; }
    }
}
