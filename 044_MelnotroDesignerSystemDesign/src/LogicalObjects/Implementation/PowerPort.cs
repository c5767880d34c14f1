/*
 * A PowerPort-kind logical object with no data of its own, and cloning creates a new PowerPort
 * with the given id.
 */
using System;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Implementation
{
    public class PowerPort : BaseLogicalObject
    {
        public PowerPort(int id) : base(id)
        {
        }

        public override LogicalObjectKind Kind { get { return LogicalObjectKind.PowerPort; } }

        public override void Assign(BaseLogicalObject source, Func<int> getId)
        {
        }

        protected override BaseLogicalObject CreateClone(int id)
        {
            return new PowerPort(id: id);
        }
    }
}
