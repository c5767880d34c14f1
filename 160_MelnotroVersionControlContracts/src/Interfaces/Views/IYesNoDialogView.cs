namespace Melnotro.VersionControl.Contracts.Interfaces.Views
{
    /// <summary>
    /// The view of the yes / no dialog; its dialog shows it with its view model as data context.
    /// </summary>
    public interface IYesNoDialogView
    {
    }
}
