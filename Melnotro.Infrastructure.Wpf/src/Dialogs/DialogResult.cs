namespace Melnotro.Infrastructure.Wpf.Dialogs
{
    /// <summary>
    /// The button that closed a dialog; Undefined when the dialog was closed otherwise.
    /// </summary>
    public enum DialogResult
    {
        Undefined,
        OK,
        Yes,
        No,
        Cancel
    }
}
