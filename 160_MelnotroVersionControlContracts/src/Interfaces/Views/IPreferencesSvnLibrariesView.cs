namespace Melnotro.VersionControl.Contracts.Interfaces.Views
{
    /// <summary>
    /// The view of the version-control preferences' the SVN libraries page.
    /// </summary>
    public interface IPreferencesSvnLibrariesView : IPreferencesView
    {
    }
}
