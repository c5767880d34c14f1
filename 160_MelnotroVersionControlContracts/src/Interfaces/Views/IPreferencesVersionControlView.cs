namespace Melnotro.VersionControl.Contracts.Interfaces.Views
{
    /// <summary>
    /// The view of the version-control preferences' the providers page.
    /// </summary>
    public interface IPreferencesVersionControlView : IPreferencesView
    {
    }
}
