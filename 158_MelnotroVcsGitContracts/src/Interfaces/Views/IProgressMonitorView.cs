/*
 * Window contract that adds a Show method to IWindow's dialog, close and data context.
 */
namespace Melnotro.Vcs.Git.Contracts.Interfaces.Views
{
    public interface IProgressMonitorView : IWindow
    {
        void Show();
    }
}
