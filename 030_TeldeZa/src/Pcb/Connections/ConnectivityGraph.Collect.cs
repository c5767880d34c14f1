using System.Linq;
using TeldeZa.Helpers;

using RtPcb = RT_PCB;

namespace TeldeZa.Pcb.Connections
{
    /// <summary>
    /// Fills the vertex list in the two consecutive blocks the connectivity checks read: the net's
    /// terminators (pads and regions) first, then its routing items (tracks, arcs, vias, fills and
    /// the polygons handed in).
    /// </summary>
    public partial class ConnectivityGraph
    {
        private void CollectTerminators()
        {
            foreach (var prim in net.GetGroupObjects(null, RtPcb.TObjectId.ePadObject, RtPcb.TObjectId.eRegionObject))
                AddVertex(prim);
            lastTerminatorIndex = vertices.Count - 1;
        }

        private void CollectRoutingItems()
        {
            firstItemIndex = vertices.Count;
            foreach (var prim in net.GetGroupObjects(null, RtPcb.TObjectId.eTrackObject, RtPcb.TObjectId.eArcObject,
                RtPcb.TObjectId.eViaObject, RtPcb.TObjectId.eFillObject))
                AddVertex(prim);
            foreach (var polygon in polyList ?? Enumerable.Empty<RtPcb.IPCB_Polygon>())
                AddVertex(polygon);
            lastItemIndex = vertices.Count - 1;
        }
    }
}
