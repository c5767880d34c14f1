using Melnotro.Pcb.DataModel.Wrappers;

namespace Melnotro.Pcb.DataModel.Common
{
    /// <summary>
    /// Fields the contour maker and the via read from other objects: a pad's thermal relief (air
    /// gap, conductor width, entries) as the rules give it, whether a via is blind.
    /// </summary>
    internal static class GetField
    {
        public static int GetPadReliefAirGap(Pad aPad) => aPad.GetState_Calculated_ReliefAirGap();

        public static int GetPadReliefConductorWidth(Pad aPad) => aPad.GetState_Calculated_ReliefConductorWidth();

        public static int GetPadReliefEntries(Pad aPad) => aPad.GetState_Calculated_ReliefEntries();

        /// <summary>
        /// A blind via runs from an outer signal layer to an inner one.
        /// </summary>
        public static bool GetViaIsBlind(Via aVia)
        {
            if (!aVia.IsBlindOrBuried())
                return false;
            var low = aVia.vLowLayer;
            var high = aVia.vHighLayer;
            return low.IsTopLayer() || low.IsBottomLayer() || high.IsTopLayer() || high.IsBottomLayer();
        }
    }
}
