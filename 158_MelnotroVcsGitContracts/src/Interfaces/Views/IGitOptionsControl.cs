namespace Melnotro.Vcs.Git.Contracts.Interfaces.Views
{
    /// <summary>
    /// The Git page of the version-control preferences.
    /// </summary>
    public interface IGitOptionsControl
    {
    }
}
