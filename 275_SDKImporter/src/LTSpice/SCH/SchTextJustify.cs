/*
 * Text anchor positions combining lower, center and upper with left, center and right, plus
 * UNKNOWN.
 */
namespace SDKImporter.LTSpice.SCH
{
    internal enum SchTextJustify
    {
        UNKNOWN,
        LOWERCENTER,
        LOWERRIGHT,
        LOWERLEFT,
        CENTERLEFT,
        CENTERRIGHT,
        CENTERCENTER,
        UPPERLEFT,
        UPPERRIGHT,
        UPPERCENTER

    }
}
