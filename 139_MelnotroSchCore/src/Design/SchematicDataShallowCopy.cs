/*
 * Copies a SchematicData under a new owning ProjectData in the NeedsAnyChanges state, while
 * OriginalState still returns the source schematic's original state.
 */
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Layer2Base.Design.TransformationStates;

namespace Melnotro.Sch.Core.Design;
public sealed class SchematicDataShallowCopy : SchematicData
{
    public override SchematicDataState OriginalState { get; }

    public SchematicDataShallowCopy(SchematicData schematic, ProjectData owner)
        : base(schematic, owner, SchematicDataState.NeedsAnyChanges)
    {
        OriginalState = schematic.OriginalState;
    }
}
