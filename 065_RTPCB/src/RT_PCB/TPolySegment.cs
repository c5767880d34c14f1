/*
 * Describes one polygon outline segment as a packed record. Kind picks line (0) or arc (1), and
 * its aliases share those two values.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
    public enum TPolySegmentType : byte
    {
        ePolySegmentLine,
        ePolySegmentArc,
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

	/// <summary>
	/// Pack = 1 removes all padding: Kind takes 1 byte, the five ints take 20 and the two doubles
	/// take 16. The record is 37 bytes, with vx at offset 1.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct TPolySegment
    {
        public TPolySegmentType Kind;
        public int vx;
        public int vy;
        public int cx;
        public int cy;
        public int Radius;
        public double Angle1;
        public double Angle2;
    }
}
