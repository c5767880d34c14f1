using RT_ClientServerInterface;

namespace Melnotro.VersionControl.Contracts.Interfaces
{
    /// <summary>
    /// The version control options page's settings (the providers' enabled flags and each
    /// provider's own page).
    /// </summary>
    public interface IVersionControlOptionsFormDataManager : IOptionsFormDataManager
    {
    }
}
