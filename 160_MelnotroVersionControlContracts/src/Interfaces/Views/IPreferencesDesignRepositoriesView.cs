namespace Melnotro.VersionControl.Contracts.Interfaces.Views
{
    /// <summary>
    /// The view of the version-control preferences' the design repositories page.
    /// </summary>
    public interface IPreferencesDesignRepositoriesView : IPreferencesView
    {
    }
}
