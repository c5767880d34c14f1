using System.Linq;
using TeldeZa.Helpers;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers
{
    internal partial class DrillLayerPairChangesApplier
    {
        /// <summary>
        /// True when a via of the board spans the pair's two layers (in either order) with the
        /// pair's drill kind.
        /// </summary>
        private bool HaveViasMatchingDrillPair(IPCB_DrillLayerPair layerPair)
        {
            var start = EdpHelper.GetStartLayer(layerPair).ID;
            var end = EdpHelper.GetEndLayer(layerPair).ID;
            return DestinationBoard.GetBoardObjects(null, null, TObjectId.eViaObject).OfType<IPCB_Via>().Any(via =>
                via.GetState_DrillLayerPairType() == layerPair.GetState_DrillLayerPairType() &&
                ((via.GetState_LowLayer().ID == start && via.GetState_HighLayer().ID == end) ||
                 (via.GetState_LowLayer().ID == end && via.GetState_HighLayer().ID == start)));
        }
    }
}
