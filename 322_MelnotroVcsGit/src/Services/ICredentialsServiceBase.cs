using System.Security;
using Melnotro.Vcs.Git.Contracts.Models;

namespace Melnotro.Vcs.Git.Services;

/// <summary>
/// Provides secure access to user credentials.
/// </summary>
public interface ICredentialsServiceBase<T>
{
    /// <summary>
    /// Gets user credentials for the specified repository.
    /// </summary>
    AuthSettings GetAuth(string key);

    /// <summary>
    /// Saves user credentials for the specified repository.
    /// </summary>
    bool SaveAuth(string remoteAddress, AuthSettings auth);

    /// <summary>
    /// Clears user credentials for the specified repository.
    /// </summary>
    void ClearSavedAuth(string remoteAddress);

    /// <summary>
    /// Returns the secret as a plain managed string, which stays in memory until collected.
    /// </summary>
    string UnsecureSecureString(SecureString secureString);
    SecureString CreateSecureString(string password);
}

public enum DiffTarget
{
    /// <summary>
    /// Selects which side of a conflict is compared: ours, theirs or the common base.
    /// </summary>
    Ours,
    Theirs,
    Base,
}
