using System.Collections.Generic;
using Rt_Schematic;
using rt_basic;
using TSize = Rt_Schematic.TSize;

namespace Melnotro.Sch.DataModel.EngineObjects.Interfaces.BaseObjects
{
    public interface IConnectionsArrayExt : IConnectionsArray
    {
        /// <summary>
        /// Replaces the connections with one entry per location, each carrying rotation, size,
        /// mirroring and net-name visibility.
        /// </summary>
        void UpdateConnections(IEnumerable<(TLocation location, int rotation, TSize size, bool isMirrored, bool showNetName)> connectionsDetails);
    }
}
