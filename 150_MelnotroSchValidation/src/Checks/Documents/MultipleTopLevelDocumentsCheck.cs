/*
 * Reports one violation when a hierarchical project has more than one top-level schematic. Visit
 * reads the schematics listed under the empty id. If there are two or more, it collects all of
 * them. It also picks one as the preferred top document: the one with the most direct child
 * schematics, with ties going to the alphanumerically smaller name.
 */
using System.Collections.Generic;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.ProjectUtils;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Validation.Violations.Documents;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Checks.Documents;

public class MultipleTopLevelDocumentsCheck : SchematicViolationCheck
{
    public MultipleTopLevelDocumentsCheck() : base(TErrorKind.eErrMultipleTopLevelDocs)
    {
    }

    public override void Visit(CompiledData compiledData)
    {
        // Flat projects have no top-level sheet to choose, so the check does nothing there.
        if (!ProjectUtils.IsOneOfHierarchicalScopes(compiledData.HierarchyMode))
        {
            return;
        }

        var structure = compiledData.ProjectStructure;
        var schematics = compiledData.Project.Schematics;

        var schematicEntryInfos = 
            structure.GetSchematicEntriesWithIgnores()[Layer2Base.Design.Layer2Id.Empty].GetChildSchematicsInfos();
        
        // Zero or one top-level sheet is valid, so nothing is reported.
        if (schematicEntryInfos.Count <= 1)
            return;

        var schematicsData = new List<SchematicData>(schematicEntryInfos.Count);
        int max = 0;
        SchematicData? bestSchematic = null;
        
        foreach (var info in schematicEntryInfos)
        {
            var schData = schematics.Get(info.ChildSchematicId);
            var childCount = structure.GetSchematicChildSchematicsInfos(schData.Id, false).Count;
            schematicsData.Add(schData);

            // The first entry is always taken. With A and B both having 2 children, B replaces A
            // only if A's name compares greater. A later sheet with 3 children replaces either.
            if (bestSchematic is null || max < childCount || 
                max == childCount && Base.Utils.AlphaNumericComparatorFast.CompareStr(bestSchematic.GetName(), schData.GetName()) > 0)
            {
                bestSchematic = schData;
                max = childCount;
            }
        }
        
        AddViolation(new MultipleTopLevelDocuments(bestSchematic, schematicsData), NoErcsCollectiveInfo.Empty);
    }
}
