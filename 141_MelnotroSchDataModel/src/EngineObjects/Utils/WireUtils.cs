/*
 * Reorders the crossover points of each segment of a wire by their distance from the segment's
 * start vertex. List.Sort comparisons receive only two indices, so the wire, the current segment
 * index and its start and end vertices are kept in static fields for the comparison methods to
 * read. Because of this, calls must not overlap across threads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using rt_basic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils
{
    public static class WireUtils
    {
        private static IWire currentWire;
        private static int vertexIndex;
        private static TLocation v1;
        private static TLocation v2;

        public static void OrderCrossOverArray(IWire wire)
        {
            currentWire = wire;

            ICrossOversArray crossArray = wire.GetState_CrossOversArray();
            try
            {
                int vertexCount = wire.GetState_VerticesCount();
                // Vertices are 1-based, and segment i runs from vertex i to i+1, so a wire with 4
                // vertices has segments 1 to 3.
                for (vertexIndex = 1; vertexIndex < vertexCount; vertexIndex++)
                {
                    v1 = wire.GetState_Vertex(vertexIndex);
                    v2 = wire.GetState_Vertex(vertexIndex + 1);

                    int crossOverCount = crossArray.GetState_SegmentCrossOverCount(vertexIndex);
                    // Crossover slots are 1-based. The indices are sorted first and the locations
                    // are read out afterwards.
                    List<int> crossOverIndices = new List<int>(Enumerable.Range(1, crossOverCount));
                    // Only axis-aligned segments are sorted. Crossovers on a diagonal segment are
                    // rewritten in their existing order.
                    if (v1.X == v2.X) // vertical
                    {
                        crossOverIndices.Sort(SortVertically);
                    }
                    else if (v1.Y == v2.Y) // horizontal
                    {
                        crossOverIndices.Sort(SortHorizontally);
                    }

                    LocationArray locArray = new LocationArray();
                    foreach (int index in crossOverIndices)
                    {
                        locArray.AddLocation(crossArray.GetState_SegmentCrossOverAt(vertexIndex, index));
                    }

                    // The count is reset to 0 and each location is appended by raising the count
                    // and writing at the new count, so slot k receives the k-th sorted location.
                    crossArray.SetState_SegmentCrossOverCount(vertexIndex, 0);

                    int locationCount = locArray.GetLocationCount();
                    for (int locationIndex = 1; locationIndex <= locationCount; locationIndex++)
                    {
                        crossArray.SetState_SegmentCrossOverCount(vertexIndex, crossArray.GetState_SegmentCrossOverCount(vertexIndex) + 1);
                        crossArray.SetState_SegmentCrossOverAt(vertexIndex, crossArray.GetState_SegmentCrossOverCount(vertexIndex), locArray.GetLocation(locationIndex));
                    }
                }
            }
            finally
            {
                // currentWire is cleared even if an exception occurs, while the vertex fields keep
                // their last values.
                currentWire = null;
            }
        }

        private static int SortVertically(int x, int y)
        {
            TLocation loc1 = currentWire.GetState_CrossOversArray().GetState_SegmentCrossOverAt(vertexIndex, x);
            TLocation loc2 = currentWire.GetState_CrossOversArray().GetState_SegmentCrossOverAt(vertexIndex, y);
            // Vertical segments sort by |Y - v1.Y|. With v1.Y = 0 and crossovers at Y 30 and 10,
            // the one at 10 comes first. Equal distances return 0, and List.Sort is not stable, so
            // tied crossovers may swap.
            if (Math.Abs(loc1.Y - v1.Y) < Math.Abs(loc2.Y - v1.Y))
            {
                return -1;
            }
            else if (Math.Abs(loc1.Y - v1.Y) > Math.Abs(loc2.Y - v1.Y))
            {
                return 1;
            }
            return 0;
        }

        private static int SortHorizontally(int x, int y)
        {
            TLocation loc1 = currentWire.GetState_CrossOversArray().GetState_SegmentCrossOverAt(vertexIndex, x);
            TLocation loc2 = currentWire.GetState_CrossOversArray().GetState_SegmentCrossOverAt(vertexIndex, y);
            // Horizontal segments sort by |X - v1.X| in the same way.
            if (Math.Abs(loc1.X - v1.X) < Math.Abs(loc2.X - v1.X))
            {
                return -1;
            }

            if (Math.Abs(loc1.X - v1.X) > Math.Abs(loc2.X - v1.X))
            {
                return 1;
            }

            return 0;
        }
    }
}
