/*
 * Compares original dimensions using only the inherited dimension properties, reporting their kind
 * as StandardDimension rather than the class name.
 */
using TeldeZa.Contracts;
using RT_PCB;

namespace TeldeZa.Pcb.Comparison.Dimensions;

internal class PcbOriginalDimensionComparer<TObj>(PcbComparer parent, IComparisonContext context)
    : PcbDimensionComparer<TObj>(parent, context)
    where TObj : IPCB_OriginalDimension
{
    protected override string? GetKind(TObj obj) => "StandardDimension";
}
