namespace Melnotro.VersionControl.Contracts.Interfaces.ViewModels
{
    /// <summary>
    /// The view model of the version-control preferences' the local history page.
    /// </summary>
    public interface IPreferencesLocalHistoryViewModel : IPreferencesViewModel
    {
    }
}
