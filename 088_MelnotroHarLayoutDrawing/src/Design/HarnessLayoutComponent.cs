/*
 * Models a harness component in the layout drawing with its pins, associated parts and
 * wiring-diagram origin id. The data constructor first builds the associated parts, if the data
 * object owns any, then reads the origin id, and last wraps each data pin in a HarnessLayoutPin
 * that points back to this component. The copy constructor reuses the associated-part list but
 * builds fresh pins bound to the copy, so GetSubObject and GetSubObjects hand out pins that belong
 * to the copy.
 */
using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Design.Interfaces;
using Melnotro.Har.LayoutDrawing.DesignUtils;
using Melnotro.Har.LayoutDrawing.DesignUtils.Interfaces;
using Melnotro.Har.LayoutDrawing.Design.Interfaces;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Rt_Schematic;

namespace Melnotro.Har.LayoutDrawing.Design
{
    public class HarnessLayoutComponent : HarnessComponentBase, IHasWiringDiagramOrigin
    {
	    public Layer2Id WiringDiagramOriginId { get; }

        public IReadOnlyList<HarnessLayoutPin> Pins { get; }

        public IReadOnlyList<HarnessLayoutAssociatedPart> AssociatedParts { get; }

        public override IReadOnlyList<IHarnessPin> HarnessPins => Pins;

        public override IReadOnlyList<IHarnessAssociatedPart> HarnessAssociatedParts => AssociatedParts;

        protected override string DebuggerDisplay => $"HarnessLayoutComponent {Designator} ({Id})";

        public HarnessLayoutComponent(Layer2Id id, ISchDataHarnessComponent dataObject, IEnumerable<ISchDataHarnessPin> dataPins, string designator = null)
			: base(id, dataObject, designator)
        {
            if (dataObject is ISchDataHarnessAssociatedPartsOwner associatedPartsOwner)
            {
                // Each associated part is named from the component's designator text and its
                // 1-based position. A component J1 with two parts gives J1_Associated1 and
                // J1_Associated2.
                AssociatedParts = associatedPartsOwner.AssociatedParts
                    .Select((item, index) => new HarnessLayoutAssociatedPart(
                            new Layer2Id(item.GetUniqueId()),
                            this,
                            item,
                            $"{((ISchDataLabel)((ISchDataDesignatorOwner)dataObject).GetDesignator()).GetText()}_Associated{index + 1}"))
                    .ToList();
            }
            else
            {
                // An empty list rather than null, so AssociatedParts can always be enumerated.
                AssociatedParts = new List<HarnessLayoutAssociatedPart>();
            }

            var container = (ISchDataContainer)dataObject;
            WiringDiagramOriginId = container.HasWiringDiagramOrigin() ? new Layer2Id(container.WiringDiagramOriginUniqueId) : Layer2Id.Empty;

			// Pins are assigned last, and each pin receives this component as its owner.
			Pins = dataPins.Select(dataPin => new HarnessLayoutPin(new Layer2Id(dataPin.GetUniqueId()), dataPin, this)).ToList();
        }

        public HarnessLayoutComponent(HarnessLayoutComponent harnessComponent)
	        : base(harnessComponent)
        {
	        // Unlike Pins, the associated-part list is shared with the source, not rebuilt.
	        AssociatedParts = harnessComponent.AssociatedParts;
	        WiringDiagramOriginId = harnessComponent.WiringDiagramOriginId;
	        // Each pin is rebuilt so that it refers to the copy rather than to the source
	        // component.
	        Pins = harnessComponent.Pins.Select(pin => new HarnessLayoutPin(pin, this)).ToList();
        }

        public override void Accept(IObjectVisitor visitor)
        {
	        (visitor as IHarnessLayoutDrawingObjectsVisitor)?.Visit(this);
        }

        public override IHarnessComponent CreateComponent(ISchDataHarnessComponent dataComponent, string designator)
        {
	        // A new associated part is built by the layout utility from the data component and the
	        // designator it is given.
	        return HarnessLayoutComponentUtils.CreateAssociatedPart(dataComponent, designator);
        }

        public override HarnessPinBase GetSubObject(Layer2Id subObjectId)
        {
	        // Returns the first pin whose id matches, or null when no pin has that id.
	        return Pins.FirstOrDefault(pin => pin.Id == subObjectId);
        }

        public override IEnumerable<HarnessPinBase> GetSubObjects()
        {
	        return Pins;
        }
    }
}
