using System.Collections.Generic;
using RT_ClientServerInterface;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.ProjectServices
{
    /// <summary>
    /// The objects navigated to in a project, in order, each kept as the history notification that
    /// navigates to it again, naming the document it was shown in. Compiling the project resets it.
    /// </summary>
    internal class NavigationHistory : INavigationHistory
    {
        private readonly List<HistoryNotification> entries = new List<HistoryNotification>();

        public void Reset()
        {
            entries.Clear();
        }

        public void AddDMObject(IDMObject argDMObject, TNavigationActionSet argActionSet)
        {
            string documentToShow = (argDMObject as IDocument)?.DM_FullPath() ?? argDMObject?.DM_OwnerDocumentFullPath();
            entries.Add(new HistoryNotification(RT_ClientServerInterface.Consts.cNavigationHistory, argDMObject, argActionSet, documentToShow));
        }
    }
}
