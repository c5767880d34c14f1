/*
 * Answers whether an object or a segment is masked from compilation by delegating to the matching
 * IsMasked overload of the given schematic.
 */
using Melnotro.Sch.Core.Design;

namespace Melnotro.Sch.Core.Model.ScrapCompile
{
    public static class CompileMaskPropertiesCalculator
    {
        public static bool CalculateCompilationMasked(CoreObject coreObject, SchematicData schematic)
        {
            return schematic.IsMasked(coreObject);
        }

        public static bool CalculateCompilationMaskedSegment(Segment segment, SchematicData schematic)
        {
            return schematic.IsMasked(segment);
        }
    }
}
