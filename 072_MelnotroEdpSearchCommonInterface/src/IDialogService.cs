using RT_ClientServerInterface;

namespace Melnotro.Edp.Search.Common.Interfaces;

/// <summary>
/// The design host's questions to the user that the searches ask.
/// </summary>
public interface IDialogService
{
    /// <summary>
    /// Asks a yes/no question that also offers "yes to all" and "no to all".
    /// </summary>
    TDialogResult ConfirmYesNoEx(string message);
}
