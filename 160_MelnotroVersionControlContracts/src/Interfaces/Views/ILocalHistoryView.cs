namespace Melnotro.VersionControl.Contracts.Interfaces.Views
{
    /// <summary>
    /// The view of the local history list; its dialog shows it with its view model as data context.
    /// </summary>
    public interface ILocalHistoryView
    {
    }
}
