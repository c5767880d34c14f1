using System.Collections.Generic;

namespace Melnotro.Sch.Interfaces.Design
{
    /// <summary>
    /// Takes the subcircuits out of a compiled schematic: those of one design item, or all the
    /// subcircuit capable components, each down to a depth.
    /// </summary>
    public interface ISchematicExtractor
    {
        IEnumerable<(ISubcircuitRepresentation objects, int depth)> ExtractObjectListsFromSchematics(string designItemId, int depth);

        IEnumerable<(ISubcircuitRepresentation objects, int depth)> ExtractAllObjectListsFromSchematics(int depth);
    }
}
