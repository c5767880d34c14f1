/*
 * Extension methods that convert schematic data-model locations into Point values: a pin's end
 * location, a synthetic end point for an inline harness splice, and each vertex of a vertex list
 * in order.
 */
using System.Collections.Generic;
using System;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Validation;
using Rt_Schematic;
using RT_SchDataModel;
using rt_basic;
using Melnotro.Sch.Base.Utils;

namespace Melnotro.Sch.Layer2Base.Extensions
{
    public static class Layer1Extensions
    {
        public static Point GetEndLocationAsPoint(this ISchDataPin pin)
        {
            return pin.GetEndLocation().ToPoint();
        }

        public static Point GetInlineLocation(this ISchDataHarnessSplice harnessSplice)
        {
            // Check for any other non-inline harness splice styles supported in the future
            // Currently there is a single harness splice style(inline)
            if (harnessSplice.Style != THarnessSpliceStyle.eInline)
            {
                // Any non-inline style is rejected before the location or orientation is read.
                throw new ArgumentException($"Unhandled value for harness-splice style: {harnessSplice.Style}");
            }

            // Calculate the inline splice simulated pin-to-pin coordinates
            // Every inline splice is considered a pin with a short fixed length
            // measured from its location in the direction of its orientation
            TLocation harnessSpliceLocation = harnessSplice.GetLocation();
            // Each orientation offsets the splice location by 1000000 along one axis. A splice at
            // (200, 300) gives (1000200, 300) at 0, (200, 1000300) at 90, (-999800, 300) at 180
            // and (200, -999700) at 270.
            Point simulatedInlinePinEndLocation;
            switch (harnessSplice.GetOrientation())
            {
                case TRotationBy90.eRotate0:
                    simulatedInlinePinEndLocation = new Point(harnessSpliceLocation.X + 1000000, harnessSpliceLocation.Y);
                    break;
                case TRotationBy90.eRotate90:
                    simulatedInlinePinEndLocation = new Point(harnessSpliceLocation.X, harnessSpliceLocation.Y + 1000000);
                    break;
                case TRotationBy90.eRotate180:
                    simulatedInlinePinEndLocation = new Point(harnessSpliceLocation.X - 1000000, harnessSpliceLocation.Y);
                    break;
                case TRotationBy90.eRotate270:
                    simulatedInlinePinEndLocation = new Point(harnessSpliceLocation.X, harnessSpliceLocation.Y - 1000000);
                    break;
                default:
                    // A rotation outside the four quarter turns ends in an exception rather than a
                    // default point.
                    throw new ArgumentOutOfRangeException($"Unhandled value for harness-splice orientation: {harnessSplice.GetOrientation()}");
            }

            return simulatedInlinePinEndLocation;
        }

        public static IEnumerable<Point> GetPoints(this ISchDataVertices vertices)
        {
            // Vertices are read by 1-based index, from 1 through Count inclusive, with Count taken
            // once when enumeration begins. The iterator is lazy, so nothing is read until the
            // caller enumerates, and an empty list yields no points.
            for (int verticesCount = vertices.Count(), i = 1; i <= verticesCount; i++)
            {
                yield return vertices.GetLocation(i).ToPoint();
            }
        }


    }
}
