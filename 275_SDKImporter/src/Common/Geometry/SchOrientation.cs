/*
 * Orientation codes held by Display.Orientation; UNKNOWN is the zero default.
 */
namespace SDKImporter.Common.Geometry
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
