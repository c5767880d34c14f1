/*
 * Extends the comparison context with a length unit and an X/Y origin.
 */
using TeldeZa.Contracts;

namespace TeldeZa.PcbObjectModel.Context
{
    public interface IPcbObjectModelContext : IComparisonContext
    {
        LengthUnit LengthUnit { get; }
        double OriginX { get; }
        double OriginY { get; }
    }
}
