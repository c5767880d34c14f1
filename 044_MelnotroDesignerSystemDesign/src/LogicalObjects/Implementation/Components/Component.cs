using System;
using System.Collections.Generic;
using System.Linq;

using Melnotro.Designer.SystemDesign.Helpers;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components
{
    using Interfaces;

    /// <summary>
    /// Specifies a device in the system instance diagram. Each device has a part number 
    /// that is defined in the Device Catalog as Component. A device is made up of pins. 
    /// The device can be specific to WireHarnessComponents or a standard device like connectors.
    /// </summary>
    public class Component : ParametrizedObject, IContainer<Pin>
    {
        /// <summary>
        /// Designator of the component.
        /// </summary>
        public string Designator { get; set; }

        /// <summary>
        /// Comment of the component.
        /// </summary>
        public string Comment { get; set; }

        /// <summary>
        /// Gets either a pin can be added to the device.
        /// </summary>
        public virtual bool CanAddPin => true;

        /// <summary>
        /// This kind is the one the container and cloner use to classify the object.
        /// </summary>
        public override LogicalObjectKind Kind => LogicalObjectKind.Component;

        /// <summary>
        /// Pin is the only item kind added here, so other kinds depend on the base class.
        /// </summary>
        public Component(int id) : base(id)
        {
        }

        /// <summary>
        /// Used in device catalog for defining pin order in inserted component
        /// </summary>
        public int Order { get; init; }

        /// <summary>
        /// Adds Pin to the item kinds the base container accepts for this component.
        /// </summary>
        protected override bool IsItemKindSupported(LogicalObjectKind kind)
        {
            return base.IsItemKindSupported(kind) || kind.InSet(LogicalObjectKind.Pin);
        }

        #region IContainer<Pin> Members

        /// <summary>
        /// The method is virtual so single-pin components can put limits on adding and removing.
        /// </summary>
        public virtual void AddItem(Pin item)
        {
            ((LogicalObjectContainer)this).AddItem(item);
        }

        public virtual void RemoveItem(Pin item)
        {
            ((LogicalObjectContainer)this).RemoveItem(item);
        }

        public void AddRange(IEnumerable<Pin> items)
        {
            // Each pin goes through the virtual AddItem, so subclass limits still apply.
            items.Foreach(AddItem);
        }

        public IEnumerable<Pin> Pins => GetItems(LogicalObjectKind.Pin).Cast<Pin>();

        IEnumerable<Pin> IContainer<Pin>.Items => Pins;

        #endregion

        /// <summary>
        /// PinCount and GetPin work on the same Pin-kind item list as Pins, so an index lines up
        /// with the order of that enumeration.
        /// </summary>
        public int PinCount => ItemCount(LogicalObjectKind.Pin);

        /// <summary>
        /// Retrieves a pin of a specified index from the component.
        /// </summary>
        public Pin GetPin(int index)
        {
            return (Pin) GetItem(LogicalObjectKind.Pin, index);
        }

        #region BaseLogicalObject members implementation

        /// <summary>
        /// Copies only Designator and Comment beyond the base data. Order is init-only and is not
        /// copied here, so subclasses pass it through CreateClone.
        /// </summary>
        public override void Assign(BaseLogicalObject source, Func<int> getId)
        {
            base.Assign(source, getId);

            // The cast throws if the source is not a Component.
            var src = (Component) source;
            Designator = src.Designator;
            Comment = src.Comment;
        }

        protected override BaseLogicalObject CreateClone(int id)
        {
            return new Component(id);
        }

        #endregion
    }
}
