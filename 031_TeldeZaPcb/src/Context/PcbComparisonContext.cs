/*
 * Holds mutable comparison settings: the length unit and integer X and Y origin.
 */
using TeldeZa.Contracts;

namespace TeldeZa.Pcb.Context;

internal class PcbComparisonContext : IPcbComparisonContext, IComparisonContext
{
    public LengthUnit LengthUnit { get; set; }
    public int OriginX { get; set; }
    public int OriginY { get; set; }
}
