/*
 * Flags ports on child sheets that match no sheet entry in any parent sheet symbol. The
 * CompiledData visit must run first, because it stores the structure and schematics collection
 * that each port visit reads.
 */
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Compilation.ModelUtils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Interfaces;
using Melnotro.Sch.SignalCreator.Project;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Validation.Violations.Documents;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Checks.Documents;

public class PortNotLinkedToSheetSymbolCheck : SchematicViolationCheck
{
    private ProjectStructure structure;
    private ISchematicsCollection schematics;

    public PortNotLinkedToSheetSymbolCheck() : base(TErrorKind.eErrDocPortNotLinkedToParentSheetEntries)
    {
    }

    public override void Visit(CompiledData compiledData)
    {
        structure = compiledData.ProjectStructure;
        schematics = compiledData.Project.Schematics;
    }

    public override void Visit(Port port)
    {
        // Ports on sheets without a parent schematic are skipped; only sheets with at least one
        // parent are expected to link to sheet entries.
        if (structure.GetSchematicParentSchematicsInfos(port.GetSchematicId(), false).Count > 0 && 
            !StructureNavigator.HasPortAnyMatchingSheetEntries(port, structure, schematics))
        {
            AddViolation(new PortNotLinkedToSheetSymbol(port), Suppression.GetNoErcsCollectiveInfo(port));
        }
    }
}
