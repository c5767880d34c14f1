/*
 * Compares radial diameter dimensions, inheriting the radial comparer's AngleStep property and
 * changing only the reported kind string.
 */
using TeldeZa.Contracts;
using RT_PCB;

namespace TeldeZa.Pcb.Comparison.Dimensions;

internal class PcbRadialDiameterDimensionComparer<TObj>(PcbComparer parent, IComparisonContext context)
    : PcbRadialDimensionComparer<TObj>(parent, context)
    where TObj : IPCB_RadialDiameterDimension
{
    protected override string? GetKind(TObj obj) => "RadialDiameterDimension";
}
