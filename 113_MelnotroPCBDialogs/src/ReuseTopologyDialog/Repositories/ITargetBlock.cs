/*
 * Matched fragments split into two block sets by whether routing was detected; each block lists
 * its components and lets one be swapped for another.
 */
using Melnotro.PCB.Dialogs.ReuseTopologyDialog.Models;
using System.Collections.Generic;

namespace Melnotro.PCB.Dialogs.ReuseTopologyDialog.Repositories
{
    public interface ITargetBlocksData
    {
        IEnumerable<ITargetBlock> TargetBlocksNoRouting { get; }
        IEnumerable<ITargetBlock> TargetBlocksRoutingDetected { get; }
    }
    public interface ITargetBlock
    {
        IEnumerable<PcbComponentModel> Components { get; }
        void SwitchComponent(PcbComponentModel oldModel, PcbComponentModel newModel);
    }
}
