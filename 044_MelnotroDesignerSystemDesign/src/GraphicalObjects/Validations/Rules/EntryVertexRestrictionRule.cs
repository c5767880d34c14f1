/*
 * Fails a module entry whose dock point IsVertex places at a corner of its parent's bounds within
 * half a grid step, while parentless items, other item types and inline-connection entries pass.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Extensions;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Validations.Rules;

public class EntryVertexRestrictionRule : Rule<DrawingDocumentItem>
{
    private const string ErrorMessage = "Item is located in the vertex";
    public EntryVertexRestrictionRule(string propertyName)
        : base(propertyName, ErrorMessage)
    {
    }

    public override bool Apply(DrawingDocumentItem item)
    {
        if (item.Parent != null && item is ModuleEntryDocumentItem entryItem && !entryItem.IsInlineConnection)
        {
            // For example, a grid size of 10 gives a tolerance of 5. With no document, the
            // tolerance falls to 0.
            var tolerance = (item.Parent.Document?.DocumentOptions.GridSize ?? 0) / 2;
            return !item.Parent.GetBounds().IsVertex(entryItem.DockParentPoint, tolerance);
        }
        return true;
    }
}
