/*
 * Pairs a layer with its thermal relief data, packed with no padding between the two.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TPadViaThermalReliefItem
    {
        public Basic.TV7_Layer ThermalReliefLayer;
        public TPadViaThermalReliefData ThermalReliefData;
    }
}
