namespace Melnotro.VersionControl.Contracts.Interfaces.Views
{
    /// <summary>
    /// The view of the add-project, commit and update dialogs; its dialog shows it with its view model as data context.
    /// </summary>
    public interface IAddProjectToVcsView
    {
    }
}
