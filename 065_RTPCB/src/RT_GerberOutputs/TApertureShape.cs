/*
 * Lists the aperture shapes, with First and Last constants that bound the shape range for loops
 * and range checks.
 */
namespace RT_GerberOutputs
{
    /// <summary>
    /// No member has an explicit value, so the values run from eApertureRound as 0 to
    /// eApertureCustomShape as 8. Inserting a member renumbers every member after it.
    /// </summary>
    public enum TApertureShape
    {
        eApertureRound,
        eApertureRectangle,
        eApertureOctagon,
        eApertureRoundedRectangle,
        eApertureRoundRelief,
        eApertureOvalRelief,
        eApertureSteldeZaief,
        eApertureRectRelief,
        eApertureCustomShape
    }

    /// <summary>
    /// First and Last are fixed constants. A member appended after eApertureCustomShape stays
    /// outside the First to Last range until Last is changed to it.
    /// </summary>
    public static class TApertureShapeConsts
    {
        public const TApertureShape First = TApertureShape.eApertureRound;

        public const TApertureShape Last = TApertureShape.eApertureCustomShape;
    }
}
