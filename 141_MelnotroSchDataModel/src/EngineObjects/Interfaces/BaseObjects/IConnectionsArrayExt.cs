using System.Collections.Generic;
using Rt_Schematic;
using rt_basic;

namespace Melnotro.Sch.DataModel.EngineObjects.Interfaces.BaseObjects
{
    public interface IConnectionsArrayExt : IConnectionsArray
    {
        /// <summary>
        /// Replaces the connections with one entry per location, each carrying its object count,
        /// size, and whether it is a manual junction and a pin connection.
        /// </summary>
        void UpdateConnections(IEnumerable<(TLocation location, int objectsCount, TSize size, bool isManualJunction, bool isPinConnection)> connectionsDetails);
    }
}
