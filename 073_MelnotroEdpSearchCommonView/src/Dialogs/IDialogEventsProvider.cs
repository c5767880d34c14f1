namespace Melnotro.Edp.Search.Common.View.Dialogs;

/// <summary>
/// A search panel shown in a dialog: asks the dialog to accept (e.g. on a double click of a result).
/// </summary>
public interface IDialogEventsProvider
{
    event Action DialogAcceptRequested;
}
