using Melnotro.Vcs.Git.Contracts.Models;

namespace Melnotro.Vcs.Git.Services;

/// <summary>
/// The Git provider's stored credentials, per remote address.
/// </summary>
public interface ICredentialsService : ICredentialsServiceBase<AuthSettings>
{
}
