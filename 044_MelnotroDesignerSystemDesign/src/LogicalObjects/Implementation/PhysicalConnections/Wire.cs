/*
 * A PinToPinConnection that reports the Wire connection type. Assignment defers to the base class,
 * and clones are created as Wire so the type survives copying.
 */
using System;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.PhysicalConnections
{
    public class Wire : PinToPinConnection
    {
        public Wire(int id) : base(id)
        {
        }

        public override PhysicalConnectionType ConnectionType { get { return PhysicalConnectionType.Wire; } }

        public override void Assign(BaseLogicalObject source, Func<int> getId)
        {
            base.Assign(source, getId);
        }

        protected override BaseLogicalObject CreateClone(int id)
        {
            return new Wire(id: id);
        }
    }
}
