/*
 * Models a harness component with its pins and associated BOM parts, built either from schematic
 * data objects or by copying another component. Every construction path runs through the private
 * constructor, which creates the associated parts. The calling constructor then fills Pins, either
 * from data pins or from ready-made pins. Pins also act as the component's sub-objects for lookup
 * by ID.
 */
using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Design.Interfaces;
using Melnotro.Har.WiringDiagram.DesignUtils;
using Melnotro.Har.WiringDiagram.DesignUtils.Interfaces;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using RT_SchDataModel;

namespace Melnotro.Har.WiringDiagram.Design
{
    public class HarnessComponent : HarnessComponentBase
    {
        /// <summary>
        /// Get a list of <see cref="HarnessPin"/> for this component
        /// </summary>
        public IReadOnlyList<HarnessPin> Pins { get; }
        /// <summary>
        /// Get the list of associated harness components (BOM) of this harness component
        /// </summary>
        public IReadOnlyList<HarnessAssociatedPart> AssociatedParts { get; }
        /// <inheritdoc/>
        public override IReadOnlyList<IHarnessPin> HarnessPins => Pins;
        /// <inheritdoc/>
        public override IReadOnlyList<IHarnessAssociatedPart> HarnessAssociatedParts => AssociatedParts;
        protected override string DebuggerDisplay => $"HarnessComponent {Designator} ({Id})";

        public HarnessComponent(Layer2Id id,
                        ISchDataHarnessComponent dataObject,
                        IEnumerable<ISchDataHarnessPin> dataPins,
                        string? designator = null)
            : this(id, dataObject, designator)
        {
            // Each pin's ID comes from its data object's unique ID, and the pin is owned by this
            // component.
            Pins = dataPins.Select(dataPin => new HarnessPin(new Layer2Id(dataPin.GetUniqueId()), dataPin, this)).ToList();
        }

        protected HarnessComponent(Layer2Id id,
                        ISchDataHarnessComponent dataObject,
                        IEnumerable<HarnessPin> pins,
                        string? designator = null)
            : this(id, dataObject, designator)
        {
            // The pins are copied into a new list, but the HarnessPin objects themselves are
            // reused as given.
            Pins = pins.ToList();
        }

        private HarnessComponent(Layer2Id id,
                                         ISchDataHarnessComponent dataObject,
                                         string? designator = null)
            : base(id, dataObject, designator)
        {
            if (dataObject is ISchDataHarnessAssociatedPartsOwner owner)
            {
                // Part designators come from the data object's own designator text, not from the
                // designator argument. For example, "J1" gives "J1_Associated1" and
                // "J1_Associated2".
                AssociatedParts = owner.AssociatedParts
                                       .Select((item, index) => new HarnessAssociatedPart(new Layer2Id(item.GetUniqueId()),
                                                                                          this,
                                                                                          item,
                                                                                          $"{dataObject.GetDesignator().GetText()}_Associated{index + 1}"))
                                       .ToList();
            }

            else
            {
                // A data object that owns no associated parts yields an empty list, so
                // AssociatedParts is never null.
                AssociatedParts = new List<HarnessAssociatedPart>();
            }
        }

        public HarnessComponent(HarnessComponent harnessComponent) : base(harnessComponent)
        {
            // The copy shares the source's AssociatedParts list, whose parts still reference the
            // source component. Pins, by contrast, are recreated with the copy as their owner.
            AssociatedParts = harnessComponent.AssociatedParts;
            Pins = harnessComponent.Pins.Select(pin => new HarnessPin(pin, this)).ToList();
        }

        public override void Accept(IObjectVisitor visitor)
        {
            (visitor as IHarnessWiringDiagramObjectsVisitor)?.Visit(this);
        }

        public override IHarnessComponent CreateComponent(ISchDataHarnessComponent dataComponent, string designator)
        {
            // The work is passed to HarnessComponentUtils; this instance's own state is not used.
            return HarnessComponentUtils.CreateAssociatedPart(dataComponent, designator);
        }

        /// <inheritdoc />
        public override HarnessPinBase? GetSubObject(Layer2Id subObjectId)
        {
            // Does a linear search and returns null when no pin has the given ID.
            return Pins.FirstOrDefault(pin => pin.Id == subObjectId);
        }

        /// <inheritdoc />
        public override IEnumerable<HarnessPinBase> GetSubObjects()
        {
            // Returns the Pins list itself, not a copy.
            return Pins;
        }
    }
}
