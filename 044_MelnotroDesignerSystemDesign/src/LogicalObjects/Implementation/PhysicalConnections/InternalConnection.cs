/*
 * A PinToPinConnection that reports the Internal connection type, and its assignment simply defers
 * to the base class.
 */
using System;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.PhysicalConnections
{
    public class InternalConnection : PinToPinConnection
    {
        public InternalConnection(int id) : base(id)
        {
        }

        /// <summary>
        /// Connection definitions in the harness source record and match only connections of this
        /// type.
        /// </summary>
        public override PhysicalConnectionType ConnectionType { get { return PhysicalConnectionType.Internal; } }


        public override void Assign(BaseLogicalObject source, Func<int> getId)
        {
            base.Assign(source, getId);
        }

        protected override BaseLogicalObject CreateClone(int id)
        {
            return new InternalConnection(id: id);
        }
    }
}
