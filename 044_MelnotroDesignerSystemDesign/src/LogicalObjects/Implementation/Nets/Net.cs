/*
 * A net that holds any number of pins in a list, in the order they were added.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Nets
{
    public class Net : BaseNet
    {
        public Net(int id) : base(id)
        {
        }

        private readonly List<Pin> pins = new List<Pin>();

        public override IEnumerable<Pin> Pins
        {
            get
            {
                return pins;
            }
        }

        public override int PinCount
        {
            get
            {
                return pins.Count;
            }
        }

        public override void AddPin(Pin pin)
        {
            // There is no duplicate check, so the same pin can be listed twice.
            pins.Add(pin);
        }

        public override void RemovePin(Pin pin)
        {
            // Removes only the first equal occurrence, and a pin that is not present is ignored.
            pins.Remove(pin);
        }

        public override bool Contains(Pin pin, bool exact = false)
        {
            return pins.Contains(pin);
        }

        public override void Assign(BaseLogicalObject source, Func<int> getId)
        {
            base.Assign(source, getId);

            var netSource = (Net)source;

            // Appends the source's pins to any pins already held instead of replacing them, and
            // the Pin objects are shared with the source.
            AddPins(netSource.Pins);
        }

        protected override BaseLogicalObject CreateClone(int id)
        {
            return new Net(id: id);
        }
    }
}
