/*
 * Defines a disposable top-level view model that holds the current screen view model and marks the
 * start and end of long work.
 */
using System;

namespace CollaborativeEditing.Interfaces.ViewModels
{
    public interface IMainViewModel : IDisposable
    {
        void SetCurrentView(ICollaborativeEditingViewModel viewModel);

        ICollaborativeEditingViewModel GetCurrentView();

        void BeginProcess();

        void EndProcess();
    }
}
