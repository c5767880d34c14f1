using System.Collections.Generic;
using System.Linq;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.Entries;

namespace Melnotro.Designer.SystemDesign.UI.DataWrappers.PhysicalConnectionWrapper;

/// <summary>
/// Groups an entry's pin connections by the part (component) of their first pins: one mated-part
/// record a part, in the order the parts first appear, with its pins and the pins they are mated with.
/// </summary>
public static class MattedPartsGrouper
{
    public static DrawingObjectMatedPartsAdapter[] GroupParts(IEnumerable<PhysicalConnectionWrapperBase> wrappers,
        LogicalConnection connection, DrawingDocumentItem item, MatedPartsAdapterParams parameters)
    {
        return wrappers
            .Where(wrapper => wrapper.FirstPin?.Component != null)
            .GroupBy(wrapper => wrapper.FirstPin.Component)
            .Select(group => new DrawingObjectMatedPartsAdapter(group.Key, group.ToArray(),
                item as ItemsHostDrawingDocumentItem))
            .ToArray();
    }
}
