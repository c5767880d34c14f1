/*
 * Base for nets, Net-kind logical objects that group pins. Subclasses decide how pins are stored,
 * and this class adds bulk adding and a name.
 */
using System;
using System.Collections.Generic;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Nets
{
    public abstract class BaseNet : ParametrizedObject
    {
        public BaseNet(int id) : base(id)
        {
        }

        public override LogicalObjectKind Kind { get { return LogicalObjectKind.Net; } }

        public string DefinedName { get; set; }

        public string Name 
        { 
            get 
            { 
                // Without a defined name, the name is recomputed from the pins through NetHelper
                // on every read.
                if (string.IsNullOrEmpty(DefinedName))
                    return NetHelper.GetPinsExternalNetNames(this);
                return DefinedName; 
            } 
        }

        public abstract IEnumerable<Pin> Pins { get; }
        public abstract int PinCount { get; }

        public void AddPins(IEnumerable<Pin> pins)
        {
            // Both overloads add one pin at a time through the subclass's AddPin, so its limits
            // apply to each pin.
            pins.Foreach(AddPin);
        }

        public void AddPins(params Pin[] pins)
        {
            pins.Foreach(AddPin);
        }

        public abstract void AddPin(Pin pin);

        public abstract void RemovePin(Pin pin);

        public abstract bool Contains(Pin pin, bool exact = false);

        public override void Assign(BaseLogicalObject source, Func<int> getId)
        {
            var typedSource = (BaseNet)source;

            // Copies only the defined name, leaving subclasses to copy their pins.
            DefinedName = typedSource.DefinedName;
        }
    }
}
