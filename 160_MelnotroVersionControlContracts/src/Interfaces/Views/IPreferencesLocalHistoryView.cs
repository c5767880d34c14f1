namespace Melnotro.VersionControl.Contracts.Interfaces.Views
{
    /// <summary>
    /// The view of the version-control preferences' the local history page.
    /// </summary>
    public interface IPreferencesLocalHistoryView : IPreferencesView
    {
    }
}
