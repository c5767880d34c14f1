using System.Runtime.InteropServices;

namespace PCBCoord
{
    /// <summary>
    /// The host's board coordinate (a track's width): an int in the host's coordinate unit, taken
    /// from an int as it is, cast back to int, added and subtracted as one and divided into an int.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TPCBCoord
    {
        public int Value;

        public static implicit operator TPCBCoord(int value) => new TPCBCoord { Value = value };

        public static explicit operator int(TPCBCoord coord) => coord.Value;

        public static TPCBCoord operator +(TPCBCoord a, TPCBCoord b) => new TPCBCoord { Value = a.Value + b.Value };

        public static TPCBCoord operator -(TPCBCoord a, TPCBCoord b) => new TPCBCoord { Value = a.Value - b.Value };

        public static int operator /(TPCBCoord a, int divisor) => a.Value / divisor;
    }
}
