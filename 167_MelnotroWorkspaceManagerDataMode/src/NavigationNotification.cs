/*
 * Carries a view notification code together with the data-model object that a navigation concerns
 * and the set of navigation actions requested for it; both are fixed at construction and only read
 * afterwards.
 */
using DXP;
using RT_ClientServerInterface;
using RT_NavigationXProbe;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class NavigationNotification : ViewNotification, INavigationNotification
    {
        private IDMObject fDMObject;
        private TNavigationActionSet fNavigationActionSet;

        public NavigationNotification(int aCode, IDMObject aDMObject, TNavigationActionSet aNavigationActionSet) : base(aCode)
        {
            fDMObject = aDMObject;
            fNavigationActionSet = aNavigationActionSet;
        }

        public IDMObject GetDMObject()
        {
            return fDMObject;
        }
        /// <summary>
        /// A document object reports its own full path; any other object reports the path of the
        /// document that owns it, so the stored object must be non-null.
        /// </summary>
        public string GetDocumentFullPath()
        {
            if (GetDMObject() is IDocument)
            {
                return ((IDocument)GetDMObject()).DM_FullPath();
            }
            return GetDMObject().DM_OwnerDocumentFullPath();
        }
        public TNavigationActionSet GetNavigationActionSet()
        {
            return fNavigationActionSet;
        }
    }
}
