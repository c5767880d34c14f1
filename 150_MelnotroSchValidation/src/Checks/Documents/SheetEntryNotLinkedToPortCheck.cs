/*
 * Flags sheet entries on sheet symbols that match no port in the child document. The code relies
 * on this visit order: compiled data first, then each schematic, then that schematic's sheet
 * symbols. The first visit caches the schematics collection, the structure and the hierarchy mode.
 * The second records whether the current sheet lies in the main path. The symbol visit reads both.
 */
using Melnotro.Dxp.Classes;
using Melnotro.Sch.Compilation.Errors;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Compilation.ModelUtils;
using Melnotro.Sch.Core;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Interfaces;
using Melnotro.Sch.Core.ProjectUtils;
using Melnotro.Sch.SignalCreator.Project;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Validation.Violations.Documents;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Checks.Documents;

public class SheetEntryNotLinkedToPortCheck : SchematicViolationCheck
{
    private ISchematicsCollection schematics;
    private ProjectStructure structure;
    private TFlattenMode projectHierarchyMode;
    
    /// <summary>
    /// When false, the project is not in a hierarchical scope and no sheet entries are reported.
    /// </summary>
    private bool isOneOfHierarchicalScopes;
    private bool isSchematicInMainPath;

    public SheetEntryNotLinkedToPortCheck() : base(TErrorKind.eErrDocSheetEntryNotLinkedToChildDoc)
    {
    }

    public override void Visit(CompiledData compiledData)
    {
        schematics = compiledData.Project.Schematics;
        structure = compiledData.ProjectStructure;
        projectHierarchyMode = compiledData.HierarchyMode;
        isOneOfHierarchicalScopes = ProjectUtils.IsOneOfHierarchicalScopes(projectHierarchyMode);
    }

    public override void Visit(SchematicData schematic)
    {
        base.Visit(schematic);
        // Overwritten on every schematic visit, so it always describes the sheet whose symbols are
        // visited next.
        isSchematicInMainPath = structure.IsSchematicInMainPath(schematic.Id);
    }

    public override void Visit(SheetSymbol sheetSymbol)
    {
        if (!isOneOfHierarchicalScopes || !isSchematicInMainPath)
        {
            return;
        }
        
        foreach(SheetEntry sheetEntry in sheetSymbol.GetSheetEntries())
        {
             // Masked entries are skipped; port matching uses the hierarchy mode captured from the
             // compiled data.
             if (!Schematic.IsMasked(sheetEntry) && !StructureNavigator.HasSheetEntryAnyMatchingPorts(sheetEntry, schematics, projectHierarchyMode))
             {
                 AddViolation(new SheetEntryNotLinkedToPort(sheetEntry), Suppression.GetNoErcsCollectiveInfo(sheetEntry));
             }
        }
    }
}
