/*
 * Gives board sheets their comparison identity: the fixed kind "Sheet", no name, and a handle from
 * PcbHandles.
 */
namespace TeldeZa.Pcb.Comparison.Objects;

using TeldeZa.Contracts;
using TeldeZa.Helpers;

using RT_PCB;

internal partial class PcbSheetComparer<TObj>(PcbComparer parent, IComparisonContext context)
    : PcbObjectComparer<TObj>(parent, context)
    where TObj : IPCB_Sheet
{
    protected override string GetKind(TObj obj)
    {
        return "Sheet";
    }

    protected override string GetName(TObj obj)
    {
        return null;
    }

    protected override string GetHandle(TObj obj)
    {
        return PcbHandles.GetHandle(obj);
    }
}
