/*
 * Extends the base associated part with the wiring-diagram origin id of the underlying data part.
 * The id is taken at construction or copied from another part.
 */
using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Design.Interfaces;
using Melnotro.Har.LayoutDrawing.Design.Interfaces;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;
using Rt_Schematic;

namespace Melnotro.Har.LayoutDrawing.Design;

public sealed class HarnessLayoutAssociatedPart : HarnessAssociatedPartBase, IHasWiringDiagramOrigin
{
    public Layer2Id WiringDiagramOriginId { get; }

    public HarnessLayoutAssociatedPart(Layer2Id id, IHarnessAssociatedPartsOwner ownerObject, ISchDataHarnessComponent part, string designator)
        : base(id, ownerObject, part, designator)
    {
        // The harness part must also be an ISchDataContainer, or this cast throws
        // InvalidCastException. With no origin, the id is Layer2Id.Empty.
        var container = (ISchDataContainer)part;
        WiringDiagramOriginId = container.HasWiringDiagramOrigin() ? new Layer2Id(container.WiringDiagramOriginUniqueId) : Layer2Id.Empty;
    }

    public HarnessLayoutAssociatedPart(HarnessLayoutAssociatedPart associatedPart)
        : base(associatedPart)
    {
        WiringDiagramOriginId = associatedPart.WiringDiagramOriginId;
    }
}
