using System.Linq;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Rules
{
    /// <summary>
    /// Finds the item whose edit covers an edited item among the items edited together (the
    /// multiple delete removes only such roots).
    /// </summary>
    public abstract class EditorGetRootRule
    {
        public abstract DrawingDocumentItem GetRoot(DrawingDocumentItem item, DrawingDocumentItem[] items);
    }

    /// <summary>
    /// An item's root is its parent when the parent is edited too; otherwise the item itself.
    /// </summary>
    public class EditGetRootAsParentRule : EditorGetRootRule
    {
        public override DrawingDocumentItem GetRoot(DrawingDocumentItem item, DrawingDocumentItem[] items)
        {
            return item.Parent != null && items.Contains(item.Parent) ? item.Parent : item;
        }
    }

    /// <summary>
    /// A connection's point or segment has its connection group as root when the group is edited
    /// too; otherwise the item itself.
    /// </summary>
    public class EditorGetConnectionRootRule : EditorGetRootRule
    {
        public override DrawingDocumentItem GetRoot(DrawingDocumentItem item, DrawingDocumentItem[] items)
        {
            return item is ConnectionDocumentItemBase connectionItem
                   && connectionItem.ConnectionGroup != null
                   && items.Contains(connectionItem.ConnectionGroup)
                ? connectionItem.ConnectionGroup
                : item;
        }
    }
}
