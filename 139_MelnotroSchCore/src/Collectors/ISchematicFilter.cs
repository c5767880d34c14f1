/*
 * Per-sheet predicate that limits which schematics a lookup reads.
 */
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Collectors
{
    public interface ISchematicFilter
    {
        bool Accepts(Layer2Id schematicId);
        bool CanAcceptSomething { get; }
    }
}
