/*
 * Byte enum of relief angles whose values are not in angle order: 0 is the 45 member and 2 is the
 * 0 member.
 */
namespace Pcbtypes
{
    public enum TPolygonReliefAngle : byte
    {
        ePolygonReliefAngle_45 = 0,
        ePolygonReliefAngle_90 = 1,
        ePolygonReliefAngle_0 = 2,
        ePolygonReliefAngle_135 = 3,
        /// <summary>
        /// These are aliases for values 2 and 1, so Last stays the 135 member at 3.
        /// </summary>
        e0 = ePolygonReliefAngle_0,
        e90 = ePolygonReliefAngle_90,
    }

    public static class TPolygonReliefAngleConsts
    {
        public const TPolygonReliefAngle First = TPolygonReliefAngle.ePolygonReliefAngle_45;
        public const TPolygonReliefAngle Last = TPolygonReliefAngle.ePolygonReliefAngle_135;
    }
}
