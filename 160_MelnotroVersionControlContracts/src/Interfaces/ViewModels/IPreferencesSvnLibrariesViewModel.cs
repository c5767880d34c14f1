namespace Melnotro.VersionControl.Contracts.Interfaces.ViewModels
{
    /// <summary>
    /// The view model of the version-control preferences' the SVN libraries page.
    /// </summary>
    public interface IPreferencesSvnLibrariesViewModel : IPreferencesViewModel
    {
    }
}
