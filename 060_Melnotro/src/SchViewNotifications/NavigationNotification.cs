/*
 * Navigation notification that carries one document object and the navigation actions to apply. It
 * reports the document path for that object. A cross-probe subclass reports an explicit source
 * document path instead and uses the default action set.
 */
using RT_ClientServerInterface;
using RT_NavigationXProbe;
using RT_Workspace;

namespace SchViewNotifications
{
    public class NavigationNotification : DXP.ViewNotification, INavigationNotification
    {
        readonly IDMObject dmObject = null;
        readonly TNavigationActionSet actionSet;

        public NavigationNotification(int code, IDMObject dmObject, TNavigationActionSet actionSet) : base(code)
        {
            this.dmObject = dmObject;
            this.actionSet = actionSet;
        }

        public virtual string GetDocumentFullPath()
        {
            // A document object gives its own full path. Any other object, or a document whose
            // DM_FullPath returns null, falls back to the path of the document that owns it.
            return (dmObject as IDocument)?.DM_FullPath() ?? dmObject.DM_OwnerDocumentFullPath();
        }

        public IDMObject GetDMObject()
        {
            return dmObject;
        }

        public TNavigationActionSet GetNavigationActionSet()
        {
            return actionSet;
        }
    }

    public class CrossProbeNotification : NavigationNotification
    {
        private string crossProbeSourceDocument = null;

        public CrossProbeNotification(int code, IDMObject dmObject, string sourceDocument) :
            base(code, dmObject, default(TNavigationActionSet))
        {
            crossProbeSourceDocument = sourceDocument;
        }

        /// <summary>
        /// Returns the source document given to the constructor, whatever document owns the object.
        /// </summary>
        public override string GetDocumentFullPath()
        {
            return (crossProbeSourceDocument);
        }
    }
}
