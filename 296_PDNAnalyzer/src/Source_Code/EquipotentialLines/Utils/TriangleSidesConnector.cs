/*
 * Holds one side of a triangle with a value at each end. The constructor collects the potential
 * groups whose AbsValue lies between the two values by Math.InRange. It stops at the first miss
 * after a hit, so only one run of consecutive matches in the given order is kept.
 * GetInterpolatedPoint places a potential on the side by linear interpolation.
 */
using PDNAnalyzer.Data.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using Math = PDNAnalyzer.Data.Common.Math;

namespace PDNAnalyzer.Source_Code.EquipotentialLines.Utils
{
    class TriangleSidesConnector
    {
        public Vector3D PointA { get; private set; }
        public double ValueA { get; private set; }
        public Vector3D PointB { get; private set; }
        public double ValueB { get; private set; }

        public List<OneLineDescription> FoundedGroups { get; private set; }
        /// <summary>
        /// Holds the same groups as FoundedGroups, for membership lookups.
        /// </summary>
        public HashSet<OneLineDescription> FoundedGroupsSet { get; private set; }

        public TriangleSidesConnector(
            Vector3D pointA, double valueA, Vector3D pointB, double valueB, List<OneLineDescription> potentialGroups)
        {
            this.PointA = pointA;
            this.ValueA = valueA;
            this.PointB = pointB;
            this.ValueB = valueB;
            double minValue = System.Math.Min(valueA, valueB);
            double maxValue = System.Math.Max(valueA, valueB);
            FoundedGroups = new List<OneLineDescription>();
            FoundedGroupsSet = new HashSet<OneLineDescription>();
            bool needReturn = false;
            foreach (OneLineDescription pg in potentialGroups)
                if (Math.InRange(minValue, maxValue, pg.AbsValue))
                {
                    FoundedGroups.Add(pg);
                    FoundedGroupsSet.Add(pg);
                    needReturn = true;
                }
                else if (needReturn)
                    return;
        }

        /// <summary>
        /// Example: ValueA 1, ValueB 3 and potential 2 give a rate of 0.5, the midpoint. Equal end
        /// values return PointB.
        /// </summary>
        public Vector3D GetInterpolatedPoint(double potential)
        {
            if (System.Math.Abs(ValueB - ValueA) <= double.Epsilon)
                return PointB;
            double rate = (potential - ValueA) / (ValueB - ValueA);
            Vector3D ovector = Vector3D.Vec3Sub(PointB, PointA);
            return Vector3D.Vec3Add(PointA, Vector3D.Vec3Scaled(ovector, rate));
        }
    }
}
