/*
 * Geometry helpers for a Connection: filtering its junctions by location, finding which segment
 * holds a point, and formatting a wire's vertices for diagnostics. Both junction filters are lazy
 * iterators that call GetJunctions once per enumeration and keep the first junction at each
 * location they count as a duplicate.
 */
using System.Collections.Generic;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Extensions;
using Point = Melnotro.Sch.Base.Geometry.Point;

namespace Melnotro.Sch.Core.Extensions
{
    public static class ConnectionExtensions
    {
        /// <summary>
        /// Keeps a junction only when no earlier junction shares its Location, by scanning all
        /// earlier ones; for example, locations A, B, A yield A, B.
        /// </summary>
        public static IEnumerable<Junction> GetUniqueJunctions(this Connection connection)
        {
            var junctions = connection.GetJunctions();
            for (var jctIdx = 0; jctIdx < junctions.Count; jctIdx++)
            {
                var isDuplicate = false;
                var jct = junctions[jctIdx];
                for (var jctIdx2 = 0; jctIdx2 < jctIdx; jctIdx2++)
                {
                    if (jct.Location == junctions[jctIdx2].Location)
                    {
                        isDuplicate = true;
                        break;
                    }
                }

                if (isDuplicate)
                    continue;

                yield return jct;
            }
        }
        
        /// <summary>
        /// Drops a junction only when the nearest earlier junction it considers has the same
        /// Location, so A, A, B, A yields A, B, A. With ignoreAutoJunctions set, auto junctions are
        /// neither yielded nor compared against.
        /// </summary>
        public static IEnumerable<Junction> GetJunctionsWithoutConsecutiveDuplicates(this Connection connection, bool ignoreAutoJunctions)
        {           
            var junctions = connection.GetJunctions();
            for (var jctIdx = 0; jctIdx < junctions.Count; jctIdx++)
            {
                var isDuplicate = false;
                var jct = junctions[jctIdx];
                if (ignoreAutoJunctions && jct is AutoJunction)
                    continue;
                for (var jctIdx2 = jctIdx - 1; jctIdx2 >= 0; jctIdx2--)
                {
                    if (ignoreAutoJunctions && junctions[jctIdx2] is AutoJunction)
                        continue;
                    if (jct.Location != junctions[jctIdx2].Location)
                        break;
                    isDuplicate = true;
                    break;
                }

                if (isDuplicate)
                    continue;

                yield return jct;
            }
        }

        /// <summary>
        /// Returns the zero-based position among GetSegments(false) of the first segment containing
        /// location within delta, or -1 when no segment does.
        /// </summary>
        public static int FindSegmentIdx(this Connection connection, Point location, int delta = 1)
        {
            var segIdx = 0;
            foreach (var seg in connection.GetSegments(false))
            {
                if (seg.Contains(location, delta))
                    return segIdx;
                segIdx++;
            }   
            return -1;
        }

        public static string GetVerticesInfo(this Melnotro.Sch.Interfaces.Objects.ISchDataWire wire)
        {
            var vertices = wire.GetVertices();
            var info = $" {string.Join(",", vertices.GetPoints())} ";
            // The cached count is appended only when the owner is an ISch_Wire, so the real and
            // cached vertex counts can be compared.
            if (wire.GetOwner() is Rt_Schematic.ISch_Wire schWire)
            {
                info += $"({vertices.Count()} [real count] vs {schWire.GetState_VerticesCount()} [cached count]) ";
            }
            return info;
        }
    }
}
