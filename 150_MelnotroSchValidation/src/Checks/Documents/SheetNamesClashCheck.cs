/*
 * Reports schematics whose names collide when case is ignored. It walks the project's schematics
 * once and remembers the first schematic seen under each name.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Compilation.Errors;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Validation.Violations.Documents;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Checks.Documents;

public class SheetNamesClashCheck : SchematicViolationCheck
{
    public SheetNamesClashCheck() : base(TErrorKind.eErrSameNameDxpDocumentsDifferentSchematicsDataFiles)
    {
    }

    public override void Visit(ProjectData project)
    {
        var dictionary = new Dictionary<string, SchematicData>(StringComparer.OrdinalIgnoreCase);
        foreach (var schematic in project.Schematics.Values)
        {
            var name = schematic.GetName();
            // Each later duplicate is paired with that first schematic. So Main, main and MAIN
            // yield two violations, both naming the first one seen.
            if (dictionary.TryGetValue(name, out var firstSchematic))
            {
                AddViolation(new SheetNamesClash(TErrorKind.eErrSameNameDxpDocumentsDifferentSchematicsDataFiles, firstSchematic, schematic), 
                    NoErcsCollectiveInfo.Empty);
            }
            else
            {
                dictionary.Add(name, schematic);
            }
        }
    }
}
