/*
 * Gives split board region lines their comparison identity: kind "SplitLine", display kind "Split
 * Line", no name, and a handle from PcbHandles. The properties are registered in the other
 * partial.
 */
namespace TeldeZa.Pcb.Comparison.Objects;

using TeldeZa.Contracts;
using TeldeZa.Helpers;

using RT_PCB;

internal partial class PcbSplitLineComparer<TObj>(PcbComparer parent, IComparisonContext context)
    : PcbObjectComparer<TObj>(parent, context)
    where TObj : IPCB_SplitBoardRegionLine
{
    protected override string GetKind(TObj obj)
    {
        return "SplitLine";
    }

    protected override string GetDisplayKind(TObj obj)
    {
        return "Split Line";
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
