/*
 * Shared base for the wire and internal connection adapters, exposing a physical connection's
 * designator, net and two entries.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.PhysicalConnections;

using Rt_SystemDesign.Interfaces;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Adapters
{
    internal class PhysicalConnectionAdapter<T>
        : ParametrizedObjectAdapter<T>, ISdPhysicalConnection
        where T : PhysicalConnection
    {
        internal PhysicalConnectionAdapter(T adaptedObject)
            : base(adaptedObject)
        {
        }

        public string GetDesignator()
        {
            return AdaptedObject.Designator;
        }

        public ISdNet GetNet()
        {
            return AdaptedObject.Net == null ? null : AdapterFactory.GetAdapter<ISdNet>(AdaptedObject.Net);
        }

        /// <summary>
        /// Recomputed through PhysicalConnectionHelper on every access, so GetEntry1 and GetEntry2
        /// each call the helper up to twice and see the connection's current state.
        /// </summary>
        private EntriesConnection EntriesConnection =>
            PhysicalConnectionHelper.GetEntriesConnection(AdaptedObject);

        public ISdEntry GetEntry1()
        {
            // Returns null when the helper finds no entries connection or the connection has no
            // first entry. The null-conditional keeps a missing connection from throwing.
            return EntriesConnection?.Entry1 == null ? null : AdapterFactory.GetAdapter<ISdEntry>(EntriesConnection.Entry1);
        }

        public ISdEntry GetEntry2()
        {
            return EntriesConnection?.Entry2 == null ? null : AdapterFactory.GetAdapter<ISdEntry>(EntriesConnection.Entry2);
        }
    }
}
