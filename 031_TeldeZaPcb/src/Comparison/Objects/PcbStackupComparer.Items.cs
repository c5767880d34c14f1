/*
 * Identifies the stackup with the constant "Stackup" as its handle, kind and display kind. As a
 * result, any two stackup descriptions share the same handle.
 */
namespace TeldeZa.Pcb.Comparison.Objects;

using TeldeZa.Contracts;
using TeldeZa.Pcb.Types;

using RT_PCB;

internal partial class PcbStackupComparer<TObj>(PcbComparer parent, IComparisonContext context)
    : PcbObjectComparer<TObj>(parent, context)
    where TObj : PcbStackupDescription
{
    protected override string GetHandle(TObj obj)
    {
        return "Stackup";
    }

    protected override string GetDisplayKind(TObj obj)
    {
        return "Stackup";
    }

    protected override string GetKind(TObj obj)
    {
        return "Stackup";
    }
}
