/*
 * Computes the two end points of an inline splice from its location and its 90-degree orientation.
 * Each end sits 1000000 units from the splice: along the vertical axis for rotations of 0 and 180,
 * and along the horizontal axis for 90 and 270. As the rotation advances, the first and second
 * ends swap sides, so the first end turns with the splice.
 */
using System;
using Melnotro.Sch.Base.Geometry;
using Rt_Schematic;

namespace Melnotro.Har.WiringDiagram.Design.Extensions
{
    public static class HarnessInlineSpliceExtensions
    {
        public static (Point firstEndLocation, Point secondEndLocation) GetInlineEndsLocations(
            this HarnessInlineSplice inlineSplice)
        {
            var inlineLocation = inlineSplice.InlineLocation;
            // For example, a splice at (5, 5) with rotation 0 gives a first end of (5, 1000005)
            // and a second end of (5, -999995). At rotation 90 the same splice gives (-999995, 5)
            // and (1000005, 5).
            switch (inlineSplice.Orientation)
            {
                case TRotationBy90.eRotate0:
                {
                    var firstConnectionEndLocation = new Point(inlineLocation.X, inlineLocation.Y + 1000000);
                    var secondConnectionEndLocation = new Point(inlineLocation.X, inlineLocation.Y - 1000000);
                    return (firstConnectionEndLocation, secondConnectionEndLocation);
                }

                case TRotationBy90.eRotate90:
                {
                    var firstConnectionEndLocation = new Point(inlineLocation.X - 1000000, inlineLocation.Y);
                    var secondConnectionEndLocation = new Point(inlineLocation.X + 1000000, inlineLocation.Y);
                    return (firstConnectionEndLocation, secondConnectionEndLocation);
                }

                case TRotationBy90.eRotate180:
                {
                    var firstConnectionEndLocation = new Point(inlineLocation.X, inlineLocation.Y - 1000000);
                    var secondConnectionEndLocation = new Point(inlineLocation.X, inlineLocation.Y + 1000000);
                    return (firstConnectionEndLocation, secondConnectionEndLocation);
                }

                case TRotationBy90.eRotate270:
                {
                    var firstConnectionEndLocation = new Point(inlineLocation.X + 1000000, inlineLocation.Y);
                    var secondConnectionEndLocation = new Point(inlineLocation.X - 1000000, inlineLocation.Y);
                    return (firstConnectionEndLocation, secondConnectionEndLocation);
                }

                // Any orientation other than the four quarter turns throws, so callers never
                // receive a pair of end points for it.
                default:
                    throw new ArgumentOutOfRangeException(
                        $"Unhandled value for harness-splice orientation: {inlineSplice.Orientation}");
            }
        }
    }
}
