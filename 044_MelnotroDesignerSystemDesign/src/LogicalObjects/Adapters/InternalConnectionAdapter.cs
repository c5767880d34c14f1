/*
 * Gives an internal connection the ISdInternalConnection interface. Its designator, net, both
 * entries and parameters come unchanged from PhysicalConnectionAdapter, and it adds no members.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.PhysicalConnections;

using Rt_SystemDesign.Interfaces;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Adapters
{
    internal class InternalConnectionAdapter : PhysicalConnectionAdapter<InternalConnection>, ISdInternalConnection
    {
        internal InternalConnectionAdapter(InternalConnection adaptedObject)
            : base(adaptedObject)
        {
        }
    }
}
