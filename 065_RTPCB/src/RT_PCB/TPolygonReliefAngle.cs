namespace RT_PCB
{
    /// <summary>
    /// Numeric values follow declaration order, not the angle. For example, ePolygonReliefAngle_0
    /// is 2 and ePolygonReliefAngle_135 is 3.
    /// </summary>
    public enum TPolygonReliefAngle : byte
    {
        ePolygonReliefAngle_45,
        ePolygonReliefAngle_90,
        ePolygonReliefAngle_0,
        ePolygonReliefAngle_135,
        e180,
        e270,
        // A kind that 038 reads and this enum lacked (before the aliases, so it takes the next value).
        PolygonRelief5Degrees,
        e0 = ePolygonReliefAngle_0,
        e90 = ePolygonReliefAngle_90,

        // Another version's names that 038 reads: aliases of the kinds they name.
        PolygonRelief0Degrees = ePolygonReliefAngle_0,
        PolygonRelief45Degrees = ePolygonReliefAngle_45,
        PolygonRelief90Degrees = ePolygonReliefAngle_90,

        // Names 181 reads: aliases of the kinds they name, then kinds of its own at the end.
        ePolygonReliefAngle45 = ePolygonReliefAngle_45,
        ePolygonReliefAngle90 = ePolygonReliefAngle_90,
        ePolygonReliefAngle22 = 7,
        ePolygonReliefAngle67 = 8,
        // The Allegro importer's (093) relief angle of thermals that are not diagonal.
        ePolygonReliefAngle_30Degrees = 9
    }

    /// <summary>
    /// The range runs 0 to 3 by position, so Last is the 135 member, not the largest angle below
    /// it.
    /// </summary>
    public static class TPolygonReliefAngleConsts
    {
        public const TPolygonReliefAngle First = TPolygonReliefAngle.ePolygonReliefAngle_45;
        public const TPolygonReliefAngle Last = TPolygonReliefAngle.ePolygonReliefAngle_30Degrees;
    }
}
