using System.Collections.Generic;

namespace Melnotro.Data.Dimensional
{
    /// <summary>A unit designator a text matched, with the units written so.</summary>
    public class DimUnitPattern
    {
        public DimUnitPattern(string designator, IReadOnlyList<IDimUnit> units)
        {
            Designator = designator;
            Units = units;
        }

        public string Designator { get; }

        public IReadOnlyList<IDimUnit> Units { get; }
    }
}
