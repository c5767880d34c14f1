/*
 * Treats two viewports as equal when they show the same visible layer IDs in any order. For
 * example, layers [3, 1] and [1, 3] match after sorting. Two missing lists are equal, and a list
 * compared with a missing one is not.
 */
using TeldeZa.Helpers;
using Basic;
using RT_PCB;
using System.Collections.Generic;

namespace TeldeZa.Pcb.Comparison.Values;

internal class DesignViewVisibleLayersComparer : IEqualityComparer<IPCB_Viewport>
{
    public bool Equals(IPCB_Viewport designView1, IPCB_Viewport designView2)
    {
        List<TV7_Layer> layers1 = designView1.GetVisibleLayersAsList();
        List<TV7_Layer> layers2 = designView2.GetVisibleLayersAsList();

        if (layers1 == null && layers2 == null)
        {
            return true;
        }

        if (layers1 == null || layers2 == null)
        {
            return false;
        }

        // Counts are compared first, so [1, 1, 2] against [1, 2] fails here rather than in the
        // loop.
        if (layers1.Count != layers2.Count)
        {
            return false;
        }

        // Both lists are sorted in place by layer ID so the loop can compare them position by
        // position.
        layers1.Sort((l1, l2) => l1.ID.CompareTo(l2.ID));
        layers2.Sort((l1, l2) => l1.ID.CompareTo(l2.ID));

        for (var i = 0; i < layers1.Count; i++)
        {
            if (layers1[i].ID != layers2[i].ID)
            {
                return false;
            }
        }

        return true;
    }

    public int GetHashCode(IPCB_Viewport obj)
    {
        return obj.GetHashCode();
    }
}
