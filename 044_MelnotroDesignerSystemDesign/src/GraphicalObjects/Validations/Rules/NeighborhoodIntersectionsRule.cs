/*
 * Fails an item whose bounds intersect those of any sibling in the same host whose type is in the
 * constructor's list, while items not held by an ItemsHostDrawingDocumentItem pass.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Validations.Rules;

public sealed class NeighborhoodIntersectionsRule : Rule<DrawingDocumentItem>
{
    private const string ErrorMessage = "Item is intersects with neighbors";
    private readonly DrawingDocumentItemType[] neighborhoodTypes;
    public NeighborhoodIntersectionsRule(string propertyName, params DrawingDocumentItemType[] types)
        : base(propertyName, ErrorMessage)
    {
        this.neighborhoodTypes = types;
    }

    public override bool Apply(DrawingDocumentItem item)
    {
        if (item.Parent is ItemsHostDrawingDocumentItem host)
        {
            var itemRect = item.GetBounds();
            // The item itself is excluded. An empty type list or no matching siblings leaves the
            // set empty, and All over an empty set passes.
            var neighborSet = host.Children.Where(i => i != item && neighborhoodTypes.Contains(i.ItemType)).ToArray();
            return neighborSet.All(i => !i.GetBounds().IntersectsWith(itemRect));
        }
        return true;
    }
}
