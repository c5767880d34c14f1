using System.Runtime.InteropServices;

namespace PCBCoord
{
    /// <summary>
    /// The host's board coordinate (a track's width): an int in the host's coordinate unit, cast
    /// to and from int and added and subtracted as one.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TPCBCoord
    {
        public int Value;

        public static explicit operator TPCBCoord(int value) => new TPCBCoord { Value = value };

        public static explicit operator int(TPCBCoord coord) => coord.Value;

        public static TPCBCoord operator +(TPCBCoord a, TPCBCoord b) => new TPCBCoord { Value = a.Value + b.Value };

        public static TPCBCoord operator -(TPCBCoord a, TPCBCoord b) => new TPCBCoord { Value = a.Value - b.Value };
    }
}
