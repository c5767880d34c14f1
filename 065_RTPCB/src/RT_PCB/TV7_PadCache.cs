using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// V7 pad cache: the fields of TV6_PadCache in the same order, then the bottom solder mask
    /// expansion and whether it is used separately, which callers read from the V7 cache. Pack = 1
    /// as in TV6_PadCache.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TV7_PadCache
    {
        public TPlaneConnectionStyle PlaneConnectionStyle;
        public int ReliefConductorWidth;
        public short ReliefEntries;
        public int ReliefAirGap;
        public int PowerPlaneReliefExpansion;
        public int PowerPlaneClearance;
        public int PasteMaskExpansion;
        public int SolderMaskExpansion;
        public ushort Planes;
        public TCacheState PlaneConnectionStyleValid;
        public TCacheState ReliefConductorWidthValid;
        public TCacheState ReliefEntriesValid;
        public TCacheState ReliefAirGapValid;
        public TCacheState PowerPlaneReliefExpansionValid;
        public TCacheState PasteMaskExpansionValid;
        public TCacheState SolderMaskExpansionValid;
        public TCacheState PowerPlaneClearanceValid;
        public TCacheState PlanesValid;
        public int SolderMaskBottomExpansion;
        /// <summary>Whether the bottom solder-mask expansion is used apart from the shared one.</summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool UseSeparateExpansions;
    }
}
