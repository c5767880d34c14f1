/*
 * Identifies substacks for comparison by Id when one is set, and otherwise by Name. Both the kind
 * and the display kind are "Substack".
 */
namespace TeldeZa.Pcb.Comparison.Objects;

using TeldeZa.Contracts;
using TeldeZa.Pcb.Types;

using RT_PCB;

internal partial class PcbSubstackComparer<TObj>(PcbComparer parent, IComparisonContext context)
    : PcbObjectComparer<TObj>(parent, context)
    where TObj : PcbSubstackDescription
{
    protected override string GetHandle(TObj obj)
    {
        if(!string.IsNullOrEmpty(obj.Id))
        {
            // The Id is upper-cased with the invariant culture, so "ab12" and "AB12" give the same
            // handle, "AB12".
            return obj.Id.ToUpperInvariant();
        }

        // A null or empty Id falls back to the name as given. For example, Id "" with Name "Flex"
        // gives the handle "Flex".
        return obj.Name;
    }

    protected override string GetDisplayKind(TObj obj)
    {
        return "Substack";
    }

    protected override string GetName(TObj obj)
    {
        return obj.Name;
    }

    protected override string GetKind(TObj obj)
    {
        return "Substack";
    }
}
