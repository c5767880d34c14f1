using System.Collections.Generic;
using Melnotro.Pcb.DataModel.Wrappers;

namespace Melnotro.Pcb.Tools.Placement;

/// <summary>
/// The two components a swap works on: the two selected ones, or two the user picks.
/// </summary>
public partial class CompTool
{
    private readonly Board fBoard;

    /// <summary>
    /// Exactly two selected components are swapped once. Otherwise the user picks a first and a
    /// second component, and after the swap is asked for the next pair; false when a pick is
    /// cancelled.
    /// </summary>
    private bool SelectComponents(out Comp comp1, out Comp comp2, out bool swapAgain)
    {
        comp1 = null;
        comp2 = null;
        var selected = new List<Comp>();
        fBoard.ProcessAllComponents(p =>
        {
            if (p.Selected && p is Comp comp)
                selected.Add(comp);
        });
        swapAgain = selected.Count != 2;
        if (!swapAgain)
        {
            comp1 = selected[0];
            comp2 = selected[1];
            return true;
        }

        var picked = new Comp[2];
        for (int pass = 1; pass <= 2; pass++)
        {
            int x = 0, y = 0;
            if (!iBoard.ChooseLocation(ref x, ref y, GetPromtForPass(pass)))
                return false;
            Comp found = null;
            fBoard.ProcessAllComponents(p =>
            {
                int lx = 0, ly = 0, hx = 0, hy = 0;
                if (found != null || p is not Comp comp || comp == picked[0])
                    return;
                p.GetState_BoundingRectangle(ref lx, ref ly, ref hx, ref hy);
                if (x >= lx && x <= hx && y >= ly && y <= hy)
                    found = comp;
            });
            if (found == null)
            {
                pass--;
                continue;
            }
            picked[pass - 1] = found;
            found.Selected = true;
        }
        comp1 = picked[0];
        comp2 = picked[1];
        return true;
    }
}
