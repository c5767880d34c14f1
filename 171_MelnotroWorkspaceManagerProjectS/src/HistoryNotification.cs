/*
 * Navigation notification that reports the document path fixed at construction in place of
 * whatever the base class would report.
 */
using RT_Workspace;
using SchViewNotifications;

namespace Melnotro.WorkspaceManager.ProjectServices
{
    public class HistoryNotification : NavigationNotification
    {
        string documentToShow;

        public HistoryNotification(int aCode, IDMObject aDMObject, TNavigationActionSet anActionSet, string aDocumentToShow)
            : base(aCode, aDMObject, anActionSet)
        {
            documentToShow = aDocumentToShow;
        }

        public override string GetDocumentFullPath()
        {
            return documentToShow;
        }
    }
}
