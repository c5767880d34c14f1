/*
 * Packed sequential struct of cached pad settings; each value field has a TCacheState partner
 * named with a Valid suffix.
 */
using System.Runtime.InteropServices;

namespace Pcbtypes
{
    /// <summary>
    /// Pack = 1 removes padding: PlaneConnectionStyle is one byte at offset 0, ReliefConductorWidth
    /// is at 1, ReliefEntries is at 5 and ReliefAirGap is at 7.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TPadCache
    {
        public TPlaneConnectionStyle PlaneConnectionStyle;
        public int ReliefConductorWidth;
        public short ReliefEntries;
        public int ReliefAirGap;
        public int PowerPlaneReliefExpansion;
        public int PowerPlaneClearance;
        public int PasteMaskExpansion;
        public int SolderMaskExpansion;
        public object DoNotUse_Planes;
        public TCacheState PlaneConnectionStyleValid;
        public TCacheState ReliefConductorWidthValid;
        public TCacheState ReliefEntriesValid;
        public TCacheState ReliefAirGapValid;
        public TCacheState PowerPlaneReliefExpansionValid;
        public TCacheState PasteMaskExpansionValid;
        public TCacheState SolderMaskExpansionValid;
        /// <summary>
        /// The Valid partners match their value fields by name, not by position.
        /// </summary>
        public TCacheState PowerPlaneClearanceValid;
        public TCacheState PlanesValid;
    }
}
