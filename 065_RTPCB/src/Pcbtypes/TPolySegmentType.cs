/*
 * Byte enum with two distinct values, 0 and 1, and four aliases.
 */
namespace Pcbtypes
{
    public enum TPolySegmentType : byte
    {
        ePolySegmentLine = 0,
        ePolySegmentArc = 1,
        /// <summary>
        /// These aliases repeat 1 and 0 under other names, so First and Last still span just two
        /// values.
        /// </summary>
        eSegmentArc = ePolySegmentArc,
        eSegmentLine = ePolySegmentLine,
        pstArc = ePolySegmentArc,
        pstSegment = ePolySegmentLine,
    }

    public static class TPolySegmentTypeConsts
    {
        public const TPolySegmentType First = TPolySegmentType.ePolySegmentLine;
        public const TPolySegmentType Last = TPolySegmentType.ePolySegmentArc;
    }
}
