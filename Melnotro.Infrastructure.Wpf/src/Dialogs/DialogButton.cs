namespace Melnotro.Infrastructure.Wpf.Dialogs
{
    /// <summary>
    /// One button of a dialog (used for the default button and for explicit button lists).
    /// </summary>
    public enum DialogButton
    {
        OK,
        Yes,
        No,
        Cancel
    }
}
