/*
 * A menu item that carries a DocumentItem. When clicked, it passes that document to the given
 * action instead of passing the menu item.
 */
using Melnotro.Controls.Wpf;

using VaultExplorer.Common.Entities.SDK;

using EventHandler = System.EventHandler;

namespace Plugins.RevisionAspects.Previews.Wpf.DesignObjects;

public class DocumentActionMenuItem
    : MenuItemAdapter
{
    public DocumentItem Document
        { get; set; }

    public DocumentActionMenuItem(
            string               caption,
            Action<DocumentItem> handler
        )
        : base(
                caption,
                 ( s, e ) =>
                 {
                     // Relies on the sender being this item. Document is read at click time, so it
                     // can be reassigned between clicks, and null is passed if it was never set.
                     handler( ( (DocumentActionMenuItem)s ).Document );
                 }
              )
    {
    }
}
