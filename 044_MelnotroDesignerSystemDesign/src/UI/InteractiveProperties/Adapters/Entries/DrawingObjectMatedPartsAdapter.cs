using System.Collections.Generic;
using System.Linq;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.UI.DataWrappers.PhysicalConnectionWrapper;
using Rt_SystemDesign;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.Entries;

/// <summary>
/// One part of an entry with its pins (from pins) and the pins they are mated with (to pins), for
/// the properties panel's mated parts list; the entry adapters map the pins of a selected record.
/// </summary>
public class DrawingObjectMatedPartsAdapter : DrawingObjectSupplementalAdapter<Component>, IDrawingObjectMatedPartMap
{
    private readonly PhysicalConnectionWrapperBase[] wrappers;

    public DrawingObjectMatedPartsAdapter(Component part, PhysicalConnectionWrapperBase[] wrappers,
        ItemsHostDrawingDocumentItem host) : base(host)
    {
        Part = part;
        this.wrappers = wrappers;
    }

    public Component Part { get; }

    public IEnumerable<Pin> FromPins => wrappers.Select(wrapper => wrapper.FirstPin).ToArray();

    public IEnumerable<Pin> ToPins => wrappers.Select(wrapper => wrapper.LastPin).Where(pin => pin != null).ToArray();
}
