namespace Melnotro.VersionControl.Contracts.Interfaces.ViewModels
{
    /// <summary>
    /// The view model of the version-control preferences' the design repositories page.
    /// </summary>
    public interface IPreferencesDesignRepositoriesViewModel : IPreferencesViewModel
    {
        /// <summary>Reads the registered repositories again when something changed while the page was away.</summary>
        void Initialize();
    }
}
