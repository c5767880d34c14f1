namespace Melnotro.Vcs.Git.Services;

/// <summary>
/// Provides persistent storage service
/// </summary>
public interface ISettingsService 
{
    /// <summary>
    /// Working copy paths are stored per remote address, which acts as the key.
    /// </summary>
    string GetWorkingCopyPath(string remoteAddress);
    void SaveWorkingCopyPath(string remoteAddress, string workingCopyPath);    
}
