/*
 * Turning sense of an arc; Arc.Rect returns null for UNKNOWN.
 */
namespace SDKImporter.Common.Geometry
{
    internal enum ArcDirection
    {
        [Name("UNKNOWN")]
        UNKNOWN,
        [Name("CCW")]
        CCW,
        [Name("CW")]
        CW
    }
}
