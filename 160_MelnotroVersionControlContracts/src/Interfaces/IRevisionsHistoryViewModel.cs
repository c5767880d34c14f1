/*
 * Combines context menu and notification handling with two commands, a read-only current file
 * name, and refresh by document path or by changed file names.
 */
using System.Windows.Input;
using RT_ClientServerInterface;
using RT_VcsInterfaces;

namespace Melnotro.VersionControl.Contracts.Interfaces
{
    public interface IRevisionsHistoryViewModel : IContextMenuHandler, INotificationHandler
    {
        string CurrentFileName { get; }
        ICommand CompareCommand { get; }
        ICommand OpenRevisionCommand { get; }

        void Refresh(string fullDocumentPath);
        void FocusProject(IVcsProject vcsProject);
        void RevisionsChanged(string[] fileNames);

    }

}
