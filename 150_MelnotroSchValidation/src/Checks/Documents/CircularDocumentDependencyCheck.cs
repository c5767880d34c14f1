/*
 * Detects cycles in the schematic hierarchy with a depth-first walk over the child schematics
 * supplied by the project structure. Every schematic is tried as a root. The local visited set
 * holds the ids on the current path, while visitedSchematicsIds records schematics already
 * expanded, so each is walked at most once across all roots. When a child is already on the
 * current path, one violation naming the parent and the child is added and the walk of that parent
 * stops.
 */
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Interfaces;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Project;
using Melnotro.Sch.SignalCreator.ProjectUtils;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Validation.Violations.Documents;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Checks.Documents;

public class CircularDocumentDependencyCheck : SchematicViolationCheck
{
    public CircularDocumentDependencyCheck() : base(new[] { TErrorKind.eCircularDocumentDependency })
    {
    }

    public override void Visit(CompiledData compiledData)
    {
        ISchematicsCollection schematicsCollection = compiledData.Project.Schematics;
        // Holds only the ids on the current recursion path; each id is removed again on the way
        // back.
        var visited = new HashSet<Layer2Id>(schematicsCollection.Count);
        visitedSchematicsIds.EnsureCapacity(schematicsCollection.Count);
        // The structure must be built before Check runs, because Check reads every child list from
        // it.
        structure = new ProjectStructureBuilder(schematicsCollection, compiledData.ProjectOptions).Build();

        foreach (var schematicData in schematicsCollection.Values)
        {
            visited.Add(schematicData.Id);
            Check(schematicData, schematicsCollection, visited);
            visited.Remove(schematicData.Id);
        }
    }

    private void Check(SchematicData schematicData, ISchematicsCollection schematics,
        HashSet<Layer2Id> visited)
    {
        // A schematic that was already expanded returns at once, which limits the work to one
        // expansion per schematic over the whole project.
        if (!visitedSchematicsIds.Add(schematicData.Id))
        {
            return;
        }

        foreach (var childInfo in structure.GetSchematicChildSchematicsInfos(schematicData.Id, false))
        {
            var childData = schematics.Get(childInfo.ChildSchematicId);
            // For A→B→A, the path set holds A and B when B's child A comes up; adding A fails, so
            // the violation names B as parent and A as child.
            if (!visited.Add(childData.Id))
            {
                AddViolation(new CircularDocumentDependency(schematicData, childData), NoErcsCollectiveInfo.Empty);
                // The return skips the remaining children of this schematic; the caller still
                // removes this schematic's own id from the path.
                return;
            }

            Check(childData, schematics, visited);
            visited.Remove(childData.Id);
        }
    }

    private ProjectStructure structure = null!;
    private readonly HashSet<Layer2Id> visitedSchematicsIds = new HashSet<Layer2Id>();
}
