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
        e0 = ePolygonReliefAngle_0,
        e90 = ePolygonReliefAngle_90,
    }

    /// <summary>
    /// The range runs 0 to 3 by position, so Last is the 135 member, not the largest angle below
    /// it.
    /// </summary>
    public static class TPolygonReliefAngleConsts
    {
        public const TPolygonReliefAngle First = TPolygonReliefAngle.ePolygonReliefAngle_45;
        public const TPolygonReliefAngle Last = TPolygonReliefAngle.e270;
    }
}
