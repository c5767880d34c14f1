/*
 * Carries the length unit and board origin that converters use to format lengths and coordinates.
 */
using TeldeZa.Contracts;

namespace TeldeZa.PcbObjectModel.Context
{
    internal class PcbObjectModelContext : IPcbObjectModelContext
    {
        public LengthUnit LengthUnit { get; set; }
        public double OriginX { get; set; }
        public double OriginY { get; set; }
    }
}
