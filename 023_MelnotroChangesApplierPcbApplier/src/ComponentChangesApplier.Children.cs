using System.Collections.Generic;
using System.Linq;
using TeldeZa.Helpers;
using RT_Comparison.Interfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers;

internal partial class ComponentChangesApplier
{
    /// <summary>
    /// After a footprint came from the library: its children that no child change names (by
    /// handle) are taken off the component and the board; those named stay, so the child appliers
    /// update them instead of adding them twice.
    /// </summary>
    private void UpdateChildObjects(IPCB_Component comp, ICMP_ObjectDifference changes)
    {
        var handles = new HashSet<string>(GetChildrenChanges(changes).Select(c => c.GetHandle()));
        foreach (var child in comp.GetGroupObjects().ToList())
        {
            if (child == comp.GetState_Name() || child == comp.GetState_Comment() || handles.Contains(PcbHandles.GetHandle(child)))
                continue;

            comp.RemovePCBObject(child);
            DestinationBoard.RemovePCBObject(child);
        }
    }

    private IEnumerable<IPCB_ComponentBody> GetComponentBodies(IPCB_Component comp)
    {
        if (comp == null)
            return Enumerable.Empty<IPCB_ComponentBody>();

        return comp.GetGroupObjects(null, TObjectId.eComponentBodyObject).OfType<IPCB_ComponentBody>().ToList();
    }
}
