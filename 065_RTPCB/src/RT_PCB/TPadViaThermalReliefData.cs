using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// Thermal relief of a pad or via on one layer, as TPadViaThermalReliefItem carries it. The two
    /// widths are int board coordinates; Pack = 1 as in TPadViaThermalReliefItem.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TPadViaThermalReliefData
    {
        public TThermalReliefDefinedType DefinedType;
        public TPlaneConnectStyle ConnectStyle;
        public int AirGapWidth;
        public int ConductorWidth;
        public TPolygonReliefAngle Rotation;
        public uint Entries;
        [MarshalAs(UnmanagedType.I1)]
        public bool ConductorByPadEdge;
        [MarshalAs(UnmanagedType.I1)]
        public bool UseCustomRelief;
    }
}
