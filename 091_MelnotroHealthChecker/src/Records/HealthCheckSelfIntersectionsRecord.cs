/*
 * Record of self-intersection points in a primitive. It copies each point out of the given
 * wrappers into its own list at construction.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Melnotro.HealthChecker.Records
{
    using Geometry;

    [ExcludeFromCodeCoverage]
    public class HealthCheckSelfIntersectionsRecord
        : HealthCheckPrimitiveRecord, RT_PCB.IPCB_HealthCheckSelfIntersectionsRecord
    {
        private readonly List<RT_PCB.TCoordPoint> intersections;

        /// <summary>
        /// The foreach loop throws if argIntersections is null. Points added to the caller's list
        /// afterwards do not appear here.
        /// </summary>
        public HealthCheckSelfIntersectionsRecord(RT_PCB.THealthCheckId argCheckId, int argViolationsCount, 
            RT_PCB.IPCB_Primitive argPrimitive, IList<GeometryUtilities.InterfacedCoordPoint> argIntersections)
            : base(argCheckId, argViolationsCount, argPrimitive)
        {
            intersections = new List<RT_PCB.TCoordPoint>();

            foreach (var intersection in argIntersections)
            {
                intersections.Add(intersection.Point);
            }
        }

        /// <summary>
        /// Returns the stored violation count, not the number of points in the list.
        /// </summary>
        public int GetCount() => GetViolationsCount();

        public RT_PCB.TCoordPoint GetPoint(int argPos) => intersections[argPos];
    }
}
