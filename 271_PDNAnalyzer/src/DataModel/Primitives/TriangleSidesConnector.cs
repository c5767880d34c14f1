/*
 * Represents a triangle edge between two points, each with a scalar value. The constructor
 * collects the equipotential levels whose absolute value falls between the two end values.
 * GetInterpolatedPoint places a given potential on the edge by linear interpolation.
 */
using System;
using System.Collections.Generic;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Objects;
using PDNAnalyzer.Contracts.Helpers;

namespace PDNAnalyzer.DataModel.Primitives
{
    public class TriangleSidesConnector
    {
        public List<IEquipotentialLineViewDescription> FoundedGroups { get; }
        public HashSet<IEquipotentialLineViewDescription> FoundedGroupsSet { get; }
        public Vector3D PointA { get; }
        public double ValueA { get; }
        public Vector3D PointB { get; }
        public double ValueB { get; }

        public TriangleSidesConnector(Vector3D pointA, double valueA, Vector3D pointB, double valueB, IEnumerable<IEquipotentialLineViewDescription> potentialGroups)
        {
            PointA = pointA;
            ValueA = valueA;
            PointB = pointB;
            ValueB = valueB;
            var endPointMin = Math.Min(valueA, valueB);
            var endPointMax = Math.Max(valueA, valueB);

            FoundedGroups = new List<IEquipotentialLineViewDescription>();
            FoundedGroupsSet = new HashSet<IEquipotentialLineViewDescription>();
            var isFound = false;
            // Scanning stops at the first miss after a hit, so only one contiguous run of levels
            // is taken. With end values 1.0 and 2.0 and levels 0.5, 1.2, 1.8, 2.5, 1.5, it takes
            // 1.2 and 1.8, stops at 2.5, and never sees 1.5.
            foreach (var group in potentialGroups)
            {
                if (MathHelper.InRange(endPointMin, endPointMax, group.AbsoluteValue))
                {
                    FoundedGroups.Add(group);
                    FoundedGroupsSet.Add(group);
                    isFound = true;
                }
                else
                {
                    if (isFound)
                    {
                        return;
                    }
                }
            }
        }

        public Vector3D GetInterpolatedPoint(double potential)
        {
            // If both ends have the same value, the next division would be by zero, so PointB is
            // returned instead.
            if (Math.Abs(ValueB - ValueA) <= double.Epsilon)
            {
                return PointB;
            }

            // wb is the fraction of the way from A to B: with ValueA 1, ValueB 3 and potential 2,
            // wb is 0.5, the midpoint. It is not clamped, so a potential outside the end values
            // lands beyond the edge.
            var wb = (potential - ValueA) / (ValueB - ValueA);
            var vec = Vector3D.Vec3Sub(PointB, PointA);
            return Vector3D.Vec3Add(PointA, Vector3D.Vec3Scaled(vec, wb));
        }
    }
}
