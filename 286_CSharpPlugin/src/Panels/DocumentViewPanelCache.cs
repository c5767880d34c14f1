/*
 * Keeps one view per document for a single panel: GetView builds a view through the supplied
 * creator the first time a document is asked for and returns that stored view afterwards, and
 * ReleaseView drops it.
 */
using RT_ClientServerInterface;

namespace CSharpPlugin.Panels
{
    /// <summary>
    /// Hack class that works around an issue with handling the Viewer3D document view.
    /// </summary>
    public class DocumentViewPanelCache
    {
        private readonly string panelId;
        private readonly System.Func<IServerDocument, IServerView> viewCreator;
        private System.Collections.Generic.Dictionary<IServerDocument, IServerView> views = new System.Collections.Generic.Dictionary<IServerDocument, IServerView>();

        public DocumentViewPanelCache(string panelId, System.Func<IServerDocument, IServerView> viewCreator)
        {
            this.panelId = panelId;
            this.viewCreator = viewCreator;
        }

        public void ReleaseView(IServerDocument document)
        {
            // The entry is only dropped when the document reports a view under this panel's id;
            // otherwise the stored view is kept.
            if(document.GetViewByName(panelId) == null)
            {
                return;
            }

            views.Remove(document);
        }

        public IServerView GetView(IServerDocument document)
        {
            if(!views.ContainsKey(document))
            {
                views[document] = viewCreator.Invoke(document);
            }
            return views[document];
        }
    }
}
