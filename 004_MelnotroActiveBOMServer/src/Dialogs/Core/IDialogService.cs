using Melnotro.ActiveBOM.Server.Common.TaskDialog;

namespace Melnotro.ActiveBOM.Server.Dialogs.Core
{
    public interface IDialogService
    {
        /// <summary>
        /// Returns the window's dialog result, or null if it has none.
        /// </summary>
        bool? ShowModalWindowFor(object viewModel);
        SelectionOption ShowTaskDialog(Options options);
    }
}
