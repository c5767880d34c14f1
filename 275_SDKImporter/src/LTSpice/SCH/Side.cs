/*
 * Side values, with sNone at zero and sMulti last.
 */
namespace SDKImporter.LTSpice.SCH
{
    public enum Side
    {
        sNone = 0,
        sLeft,
        sRight,
        sTop,
        sBottom,
        sMulti,
    }
}
