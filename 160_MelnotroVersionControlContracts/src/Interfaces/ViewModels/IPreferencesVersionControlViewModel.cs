namespace Melnotro.VersionControl.Contracts.Interfaces.ViewModels
{
    /// <summary>
    /// The view model of the version-control preferences' the providers page.
    /// </summary>
    public interface IPreferencesVersionControlViewModel : IPreferencesViewModel
    {
        /// <summary>The selected provider's own options page.</summary>
        RT_ClientServerInterface.IOptionsPage ProviderSettingsViewer { get; }
    }
}
