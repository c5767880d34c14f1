/*
 * Abstraction for showing a modal window bound to a view model and for showing task dialogs.
 */
using static Melnotro.ActiveBOM.Server.Common.TaskDialog;

namespace Melnotro.ActiveBOM.Server.Dialogs.Core
{
    using Options = Melnotro.ActiveBOM.Server.Common.TaskDialog.Options;

    public interface IDialogService
    {
        bool? ShowModalWindowFor(object viewModel);
        SelectionOption ShowTaskDialog(Options options);
    }
}
