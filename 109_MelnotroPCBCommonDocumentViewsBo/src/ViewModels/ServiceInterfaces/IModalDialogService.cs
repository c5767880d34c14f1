/*
 * Opens a NotifyPropertyBase view model as a modal dialog and returns a bool result.
 */
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels.ServiceInterfaces
{
    public interface IModalDialogService
    {
        bool Open(NotifyPropertyBase viewModel);
    }
}
