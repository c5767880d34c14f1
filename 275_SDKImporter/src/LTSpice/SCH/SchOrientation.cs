/*
 * Orientation codes for the LTSpice schematic namespace, with the same members in the same order
 * as the Common.Geometry enum.
 */
using SDKImporter.Common.Geometry;

namespace SDKImporter.LTSpice.SCH
{
    internal enum SchOrientation
    {
        UNKNOWN,
        R0,
        R90,
        R180,
        R270,
        MX,
        MY,
        MXR90,
        MYR90
    }
}
